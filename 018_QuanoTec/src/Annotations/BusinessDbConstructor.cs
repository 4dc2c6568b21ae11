/*
 * Exposes a business-database handle to scripts as a class built on the cache-store constructor,
 * whose prototype carries the shared methods. Script construction yields an object with no
 * provider attached. Native code instead calls the static Create, which looks up the constructor
 * registered under ClassName2 and wraps an existing provider on the same prototype.
 */
namespace Annotations
{
    internal class BusinessDbConstructor : Constructors.CacheStoreConstructor
    {
        internal BusinessDbConstructor(DallaRen.Native.IGlobal global) : base(global)
        {
            this.SetFunctionName(ClassName2);
            this.DefineProperty(DallaRen.Native.JsFunction.PrototypeKey, global.ObjectClass.CreateWithConstructor(this), DallaRen.Native.PropertyAttributes.ReadOnly | DallaRen.Native.PropertyAttributes.DontEnum | DallaRen.Native.PropertyAttributes.DontDelete);
        }
        internal Bindings.ScriptDataAccess CreateDbObject()
        {
            return new Bindings.ScriptDataAccess(this.GetPrototype());
        }
        /// <summary>
        /// Arguments, types and visitor are all ignored, so every script-side construction gets a
        /// fresh wrapper on the shared prototype.
        /// </summary>
        internal override DallaRen.Native.JsObject Construct(DallaRen.Native.JsInstance[] arguments, DallaRen.Expressions.MemType[] types, DallaRen.Expressions.IZmScriptVisitor visitor)
        {
            return this.CreateDbObject();
        }
        internal static Bindings.ScriptDataAccess Create(DallaRen.Native.IGlobal global, com.jalvanix.ixritec.appcom.common.db.BaseProvider value)
        {
            return (global.GetInstance(ClassName2) as Constructors.CacheStoreConstructor).CreateWrapper(value);
        }
        internal Bindings.ScriptDataAccess CreateWrapper(com.jalvanix.ixritec.appcom.common.db.BaseProvider provider)
        {
            return new Bindings.ScriptDataAccess(provider, this.GetPrototype());
        }
        internal static string ClassName2 = Core2.ResourceKeys.bzwe();
    }
}
