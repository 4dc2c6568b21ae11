/*
 * Common JsObject base for the annotation wrappers; each constructor form forwards to JsObject.
 */
using DallaRen.Native;

namespace Bindings
{
    internal class ScriptObjectBase : JsObject
    {
        internal ScriptObjectBase() { }
        internal ScriptObjectBase(object value, JsObject proto) : base(value, proto) { }
        internal ScriptObjectBase(JsObject proto) : base(proto) { }
    }
}
