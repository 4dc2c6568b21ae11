/*
 * Native handlers back the data-access methods of script database objects, and each follows one
 * pattern. It casts the sender to ScriptDataAccess, reads positional arguments, calls the matching
 * provider method and wraps the native result for the script. Depending on the provider call,
 * results come back as strings, numbers, ints, hash lists, hashes or value holders. Argument count
 * and types are not checked here, so callers must pass at least as many arguments as each handler
 * reads, with parameter lists wherever a ParamListObject is expected.
 */
namespace Constructors
{
    internal partial class CacheStoreConstructor : DallaRen.Native.JsConstructor
    {
        private DallaRen.Native.JsInstance TimestampDiff(DallaRen.Native.JsDictionaryObject sender, DallaRen.Native.JsInstance[] arguments)
        {
            Bindings.ScriptDataAccess o = sender as Bindings.ScriptDataAccess;
            // Arguments are converted with ToStringValue here, while the other handlers use the
            // native value's ToString.
            string t = arguments[0].ToStringValue();
            string s = arguments[1].ToStringValue();
            string f = arguments[2].ToStringValue();
            return this.Global.StringClass.CreateString(o.GetProvider().SqlTimestampdiff(t, s, f));
        }
        private DallaRen.Native.JsInstance DeleteWhere2(DallaRen.Native.JsDictionaryObject sender, DallaRen.Native.JsInstance[] arguments)
        {
            Bindings.ScriptDataAccess o = sender as Bindings.ScriptDataAccess;
            string t = arguments[0].NativeValue().ToString();
            string s = arguments[1].NativeValue().ToString();
            return this.Global.NumberClass.CreateNumber(o.GetProvider().CurDeleteWhere(t, s));
        }
        private DallaRen.Native.JsInstance DeleteWhereParams2(DallaRen.Native.JsDictionaryObject sender, DallaRen.Native.JsInstance[] arguments)
        {
            Bindings.ScriptDataAccess o = sender as Bindings.ScriptDataAccess;
            string t = arguments[0].NativeValue().ToString();
            string s = arguments[1].NativeValue().ToString();
            // The third argument must be a parameter list object; the cast yields null for
            // anything else.
            Containers.ParamListObject f = arguments[2] as Containers.ParamListObject;
            return this.Global.NumberClass.CreateNumber(o.GetProvider().CurDeleteWhereParams(t, s, f.GetParamList()));
        }
        private DallaRen.Native.JsInstance UpdateWhereParams2(DallaRen.Native.JsDictionaryObject sender, DallaRen.Native.JsInstance[] arguments)
        {
            Bindings.ScriptDataAccess o = sender as Bindings.ScriptDataAccess;
            string t = arguments[0].NativeValue().ToString();
            Containers.ParamListObject s = arguments[1] as Containers.ParamListObject;
            string f = arguments[2].NativeValue().ToString();
            Containers.ParamListObject n = arguments[3] as Containers.ParamListObject;
            // The update's outcome is discarded, and the handler returns this constructor rather
            // than the sender or a count.
            o.GetProvider().CurUpdateWhereParams(t, s.GetParamList(), f, n.GetParamList());
            return this;
        }
        private DallaRen.Native.JsInstance ExecProcHashList(DallaRen.Native.JsDictionaryObject sender, DallaRen.Native.JsInstance[] arguments)
        {
            Bindings.ScriptDataAccess o = sender as Bindings.ScriptDataAccess;
            string t = arguments[0].NativeValue().ToString();
            Containers.ParamListObject s = arguments[1] as Containers.ParamListObject;
            // Stored-procedure results become script collections: a list of hashes here and a
            // single hash in ExecProcHash, and the multi-record result is also wrapped as one
            // hash.
            return App.Caching.HashListClass.WrapListIn(this.Global, o.GetProvider().CurExecProcHashListParams(t, s.GetParamList()));
        }
        private DallaRen.Native.JsInstance ExecProcHash(DallaRen.Native.JsDictionaryObject sender, DallaRen.Native.JsInstance[] arguments)
        {
            Bindings.ScriptDataAccess o = sender as Bindings.ScriptDataAccess;
            string t = arguments[0].NativeValue().ToString();
            Containers.ParamListObject s = arguments[1] as Containers.ParamListObject;
            return App.Caching.HashScriptClass.WrapHash(Global, o.GetProvider().CurExecProcHashParams(t, s.GetParamList()));
        }
        private DallaRen.Native.JsInstance ExecProcMultiRecord(DallaRen.Native.JsDictionaryObject sender, DallaRen.Native.JsInstance[] arguments)
        {
            Bindings.ScriptDataAccess o = sender as Bindings.ScriptDataAccess;
            string t = arguments[0].NativeValue().ToString();
            Containers.ParamListObject s = arguments[1] as Containers.ParamListObject;
            return App.Caching.HashScriptClass.WrapHash(Global, o.GetProvider().CurExecProcMutiRecordParams(t, s.GetParamList()));
        }
        private DallaRen.Native.JsInstance ExecProcScalar(DallaRen.Native.JsDictionaryObject sender, DallaRen.Native.JsInstance[] arguments)
        {
            Bindings.ScriptDataAccess o = sender as Bindings.ScriptDataAccess;
            string t = arguments[0].NativeValue().ToString();
            Containers.ParamListObject s = arguments[1] as Containers.ParamListObject;
            // The scalar may be any native object, so it is boxed in a generic value holder rather
            // than converted to a fixed script type.
            object h = o.GetProvider().CurExecProcScalarParams(t, s.GetParamList());
            return CodeValueConstructor.CreateValueHolder(Global, h);
        }
        private DallaRen.Native.JsInstance ExecProcNonQuery(DallaRen.Native.JsDictionaryObject sender, DallaRen.Native.JsInstance[] arguments)
        {
            Bindings.ScriptDataAccess o = sender as Bindings.ScriptDataAccess;
            string t = arguments[0].NativeValue().ToString();
            Containers.ParamListObject s = arguments[1] as Containers.ParamListObject;
            // The provider's integer is returned as a script int, unlike DeleteWhere2, which
            // returns a general number.
            int f = o.GetProvider().CurExecProcNonQueryParams(t, s.GetParamList());
            return this.Global.IntClass.CreateInstance(f);
        }
    }
}
