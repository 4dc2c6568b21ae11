using DallaRen.Native;

namespace Bindings
{
    /// <summary>
    /// Pass-through constructors to JsObject. The annotation objects use the prototype form.
    /// </summary>
    internal class ScriptObjectBase : JsObject
    {
        internal ScriptObjectBase() { }
        internal ScriptObjectBase(object c, JsObject e) : base(c, e) { }
        internal ScriptObjectBase(JsObject e) : base(e) { }
    }
}
