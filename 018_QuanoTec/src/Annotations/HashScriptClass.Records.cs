/*
 * Script-callable native methods for a script class constructor. Most take the script `this`
 * object and a positional argument array, resolve the RequestBridge behind `this` through
 * ResolveOwner, and unpack arguments with `as` casts or value conversions. Each then calls one
 * bridge method, a Context() method or a static loader method, and wraps the result as a script
 * value. Lists go through HashListClass.WrapListIn, single hashes through a hash wrapper, and
 * numbers, booleans and strings through the matching Global classes. Methods with nothing to
 * return give back this constructor. Construct and CreateOwner create the RequestBridge instances
 * that later calls resolve.
 */
using DallaRen.Native;
using DallaRen.Expressions;
using static Core2.ResourceKeys;
using Annotations;

namespace Annotations
{
    internal partial class HashScriptClass : SnippetClassConstructor, App.Localization.IClassConstructor, DataAccess2.IClassConstructor
    {

        internal virtual JsInstance FillResultFromDb(JsDictionaryObject target, JsInstance[] args)
        {
            App.Wrappers.RequestBridge w = ResolveOwner(target);

            Bindings.ScriptDataAccess i = args[0] as Bindings.ScriptDataAccess;
            App.Scripting.ScriptHost l = args[1] as App.Scripting.ScriptHost;
            App.Wrappers.QueryTableObject n = args[2] as App.Wrappers.QueryTableObject;
            Containers.QueryTableListObject o = args[3] as Containers.QueryTableListObject;
            Containers.ConditionListObject p = args[4] as Containers.ConditionListObject;
            App.Wrappers.PagerObject q = args[5] as App.Wrappers.PagerObject;
            Containers.SorterListWrapper s = args[6] as Containers.SorterListWrapper;
            Containers.ParamListObject t = args[7] as Containers.ParamListObject;
            Bindings.HashObject v = args[8] as Bindings.HashObject;

            w.FillResultFromDbWithParams(i.GetProvider(), l.Result, n.Table, o.TableList, p.ConditionList, q.Pager, s.GetSorterList(), t.GetParamList(), v.GetHash());

            return this;
        }

        /// <summary>
        /// Passes the host's Result, a hash list, a pager and a sorter list to the bridge's
        /// FillPagedResult, then returns this constructor rather than any filled result.
        /// </summary>
        internal virtual JsInstance UpdateRecordByKeys(JsDictionaryObject target, JsInstance[] args)
        {
            App.Wrappers.RequestBridge p = ResolveOwner(target);

            App.Scripting.ScriptHost i = args[0] as App.Scripting.ScriptHost;
            App.Literals.HashListObject l = args[1] as App.Literals.HashListObject;
            App.Wrappers.PagerObject n = args[2] as App.Wrappers.PagerObject;
            Containers.SorterListWrapper o = args[3] as Containers.SorterListWrapper;

            p.FillPagedResult(i.Result, l.HashList(), n.Pager, o.GetSorterList());

            return this;
        }

        /// <summary>
        /// Takes only two arguments: a script host, whose Result is passed along, and a hash list
        /// that is unwrapped inline from args[1]; both go to FillResultList.
        /// </summary>
        internal virtual JsInstance UpdateRecordByName(JsDictionaryObject target, JsInstance[] args)
        {
            App.Wrappers.RequestBridge n = ResolveOwner(target);

            App.Scripting.ScriptHost i = args[0] as App.Scripting.ScriptHost;

            n.FillResultList(i.Result, (args[1] as App.Literals.HashListObject).HashList());

            return this;
        }

        /// <summary>
        /// SearchRecords and QueryRecords take the same five arguments in the same order and differ
        /// only in the bridge method called, SearchList3 or QueryHashList. Both wrap the returned
        /// list through HashListClass.WrapListIn.
        /// </summary>
        internal virtual JsInstance SearchRecords(JsDictionaryObject target, JsInstance[] args)
        {
            App.Wrappers.RequestBridge s = ResolveOwner(target);

            App.Wrappers.QueryTableObject i = args[0] as App.Wrappers.QueryTableObject;
            Containers.QueryTableListObject l = args[1] as Containers.QueryTableListObject;
            Containers.ConditionListObject n = args[2] as Containers.ConditionListObject;
            App.Wrappers.PagerObject o = args[3] as App.Wrappers.PagerObject;
            Containers.SorterListWrapper p = args[4] as Containers.SorterListWrapper;

            com.jalvanix.ixritec.appcom.common.framework.ZmHashList q = s.SearchList3(i.Table, l.TableList, n.ConditionList, o.Pager, p.GetSorterList());

            return App.Caching.HashListClass.WrapListIn(Global, q);
        }

        internal virtual JsInstance QueryRecords(JsDictionaryObject target, JsInstance[] args)
        {
            App.Wrappers.RequestBridge s = ResolveOwner(target);

            App.Wrappers.QueryTableObject i = args[0] as App.Wrappers.QueryTableObject;
            Containers.QueryTableListObject l = args[1] as Containers.QueryTableListObject;
            Containers.ConditionListObject n = args[2] as Containers.ConditionListObject;
            App.Wrappers.PagerObject o = args[3] as App.Wrappers.PagerObject;
            Containers.SorterListWrapper p = args[4] as Containers.SorterListWrapper;

            com.jalvanix.ixritec.appcom.common.framework.ZmHashList q = s.QueryHashList(i.Table, l.TableList, n.ConditionList, o.Pager, p.GetSorterList());

            return App.Caching.HashListClass.WrapListIn(Global, q);
        }

        /// <summary>
        /// The first argument is turned into a string through its native value and passed to
        /// GetCount, and the integer comes back as a script number.
        /// </summary>
        internal virtual JsInstance CountByName(JsDictionaryObject target, JsInstance[] args)
        {
            App.Wrappers.RequestBridge n = ResolveOwner(target);

            string i = args[0].NativeValue().ToString();


            return Global.NumberClass.CreateNumber(n.GetCount(i));
        }

        /// <summary>
        /// Returns, as a script number, the integer from the bridge's InsertReturnId for the given
        /// string.
        /// </summary>
        internal virtual JsInstance CountByCode(JsDictionaryObject target, JsInstance[] args)
        {
            App.Wrappers.RequestBridge n = ResolveOwner(target);


            int l = n.InsertReturnId(args[0].NativeValue().ToString());

            return Global.NumberClass.CreateNumber(l);
        }

        /// <summary>
        /// The string argument is passed to ExecHashList; ReadHashListBySql below has the same
        /// shape but calls ReadHashList.
        /// </summary>
        internal virtual JsInstance ExecHashListBySql(JsDictionaryObject target, JsInstance[] args)
        {
            App.Wrappers.RequestBridge n = ResolveOwner(target);

            string i = args[0].NativeValue().ToString();


            return App.Caching.HashListClass.WrapListIn(Global, n.ExecHashList(i));
        }

        /// <summary>
        /// Fetches one hash through ExecHash and wraps it with the App.Caching.HashScriptClass
        /// instance registered in Global, which is a different type from the class declared here.
        /// If Global holds no instance of that type, q is null and CreateWrapper throws.
        /// </summary>
        internal virtual JsInstance FindOneByName(JsDictionaryObject target, JsInstance[] args)
        {
            App.Wrappers.RequestBridge n = ResolveOwner(target);


            com.jalvanix.ixritec.appcom.common.framework.ZmHash l = n.ExecHash(args[0].NativeValue().ToString());

            App.Caching.HashScriptClass q = Global.GetInstance(App.Caching.HashScriptClass.TypeName) as App.Caching.HashScriptClass;

            return q.CreateWrapper(l);
        }

        internal virtual JsInstance ReadHashListBySql(JsDictionaryObject target, JsInstance[] args)
        {
            App.Wrappers.RequestBridge n = ResolveOwner(target);


            com.jalvanix.ixritec.appcom.common.framework.ZmHashList l = n.ReadHashList(args[0].NativeValue().ToString());

            return App.Caching.HashListClass.WrapListIn(Global, l);
        }

        /// <summary>
        /// Same as FindOneByName, except that the hash comes from ReadHash.
        /// </summary>
        internal virtual JsInstance FindOneByCode(JsDictionaryObject target, JsInstance[] args)
        {
            App.Wrappers.RequestBridge n = ResolveOwner(target);


            com.jalvanix.ixritec.appcom.common.framework.ZmHash l = n.ReadHash(args[0].NativeValue().ToString());


            return (Global.GetInstance(App.Caching.HashScriptClass.TypeName) as App.Caching.HashScriptClass).CreateWrapper(l);
        }

        /// <summary>
        /// Requires the native value of args[0] to be a RequestWrapper, and stores its request on
        /// the bridge through SetRequest. Unlike ImportItem, it does not accept a RequestWrapper
        /// passed directly as the script value.
        /// </summary>
        internal virtual JsInstance BindRequest(JsDictionaryObject target, JsInstance[] args)
        {
            App.Wrappers.RequestBridge l = ResolveOwner(target);

            Bindings.RequestWrapper i = args[0].NativeValue() as Bindings.RequestWrapper;

            l.SetRequest(i.Request);

            return this;
        }

        /// <summary>
        /// Maps the script `this` to its RequestBridge in up to three tries, stopping at the first
        /// hit: a direct cast, the fallback object of a ClassObject, then the ParentObject of a
        /// ClassConstructor. Returns null when none of these yields a RequestBridge; most callers
        /// dereference the result straight away.
        /// </summary>
        private App.Wrappers.RequestBridge ResolveOwner(JsDictionaryObject c)
        {
            App.Wrappers.RequestBridge p = c as App.Wrappers.RequestBridge;

            // 修复运行时下拿到的thisObj有不同情况的问题
            if(p == null && c is ClassObject)
            {
                p = (c as ClassObject).GetFallbackObject() as App.Wrappers.RequestBridge;
            }

            if(p == null && c is ClassConstructor)
            {
                ClassConstructor pp = c as ClassConstructor;
                if(pp != null)
                {
                    p = pp.ParentObject as App.Wrappers.RequestBridge;
                }
            }

            return p;
        }

        /// <summary>
        /// Accepts the request either as a RequestWrapper script value or as a value whose native
        /// value is one; the second form is tried only when args[0] is not null. The request then
        /// goes to ProcessRequest.
        /// </summary>
        internal virtual JsInstance ImportItem(JsDictionaryObject target, JsInstance[] args)
        {
            App.Wrappers.RequestBridge l = ResolveOwner(target);

            Bindings.RequestWrapper i = args[0] as Bindings.RequestWrapper;

            if(i == null && args[0] != null)
            {
                i = args[0].NativeValue() as Bindings.RequestWrapper;
            }

            l.ProcessRequest(i.Request);

            return this;
        }

        internal virtual JsInstance ReleaseResource(JsDictionaryObject target, JsInstance[] args)
        {
            App.Wrappers.RequestBridge l = ResolveOwner(target);

            args[0].ToStringValue();

            return this;
        }
        /// <summary>
        /// Each call builds a new RequestBridge on this constructor's prototype. Construct uses it
        /// for every script construction and ignores its arguments, member types and visitor.
        /// </summary>
        internal App.Wrappers.RequestBridge CreateOwner()
        {
            return new App.Wrappers.RequestBridge(GetPrototype());
        }

        /// <summary>
        /// 使用代码类型实例对象
        /// </summary>
        internal override JsObject Construct(JsInstance[] e, MemType[] cl, IZmScriptVisitor t)
        {
            return CreateOwner();
        }
        #region 自定义逻辑代码
        /// <summary>
        /// Looks up this class in a Global by ClassKey, and yields null when the entry is missing
        /// or of another type.
        /// </summary>
        internal static HashScriptClass FromGlobal(IGlobal c) { return c.GetInstance(ClassKey) as HashScriptClass; }
        /// <summary>
        /// Set once, when the type is initialised, from the resource key table.
        /// </summary>
        internal static string ClassKey = Core2.ResourceKeys.bbil();

        /// <summary>
        /// Exposes the resolved bridge as a provider holder. This compiles because RequestBridge
        /// converts to IDbProviderHolder, and a null from ResolveOwner is returned as is.
        /// </summary>
        public DataAccess2.IDbProviderHolder GetHolder(JsDictionaryObject c)
        {
            return ResolveOwner(c);
        }

        /// <summary>
        /// GetChildren and GetAllRecords both read from the bridge's Context(): the first wraps
        /// GetHashList, the second GetSessionHashList, each as a script list.
        /// </summary>
        private JsInstance GetChildren(JsDictionaryObject target, JsInstance[] args)
        {

            return App.Caching.HashListClass.WrapListIn(Global, ResolveOwner(target).Context().GetHashList());
        }

        private JsInstance GetAllRecords(JsDictionaryObject target, JsInstance[] args)
        {

            return App.Caching.HashListClass.WrapListIn(Global, ResolveOwner(target).Context().GetSessionHashList());
        }

        /// <summary>
        /// In the three setters the session key comes from the native value of args[0]. The value
        /// conversion (ToStringValue, ToInt32, or both plus an int) selects the SetSessionValue
        /// overload: (string, string), (string, int) or (string, string, int).
        /// </summary>
        private JsInstance SetStringValue(JsDictionaryObject target, JsInstance[] args)
        {
            App.Wrappers.RequestBridge i = ResolveOwner(target);

            string m = args[0].NativeValue().ToString();

            string l = args[1].ToStringValue();

            i.SetSessionValue(m, l);

            return this;
        }

        private JsInstance SetIntValue(JsDictionaryObject target, JsInstance[] args)
        {
            App.Wrappers.RequestBridge i = ResolveOwner(target);

            string m = args[0].NativeValue().ToString();

            int l = args[1].ToInt32();

            i.SetSessionValue(m, l);

            return this;
        }

        private JsInstance SetTypedValue(JsDictionaryObject target, JsInstance[] args)
        {
            App.Wrappers.RequestBridge i = ResolveOwner(target);

            string m = args[0].NativeValue().ToString();

            string s = args[1].ToStringValue();

            int l = args[2].ToInt32();

            i.SetSessionValue(m, s, l);

            return this;
        }

        /// <summary>
        /// Forwards five positional arguments to the context's StoreAccessToken: two strings, a
        /// hash, an int and a string. Returns this constructor.
        /// </summary>
        private JsInstance SaveRecordWithDetail(JsDictionaryObject target, JsInstance[] args)
        {
            App.Wrappers.RequestBridge i = ResolveOwner(target);

            string m = args[0].ToStringValue();

            string s = args[1].ToStringValue();

            Bindings.HashObject l = args[2] as Bindings.HashObject;

            int n = args[3].ToInt32();

            string o = args[4].ToStringValue();

            // ndl is overloaded on the context. The conversions applied to each argument (ToStringValue,
            // ToInt32, AsBoolean, GetHash) decide which overload binds, so changing one can bind a different
            // overload.
            i.Context().StoreAccessToken(m, s, l.GetHash(), n, o);

            return this;
        }

        /// <summary>
        /// args[0] must be a RequestWrapper. Its request and six strings from args 1–6 go to
        /// CheckGrantAccessToken, and the returned hash is wrapped for the script.
        /// </summary>
        private JsInstance AddFullRecord(JsDictionaryObject target, JsInstance[] args)
        {
            App.Wrappers.RequestBridge i = ResolveOwner(target);

            Bindings.RequestWrapper m = args[0] as Bindings.RequestWrapper;
            string l = args[1].ToStringValue();
            string n = args[2].ToStringValue();
            string o = args[3].ToStringValue();
            string p = args[4].ToStringValue();
            string q = args[5].ToStringValue();
            string s = args[6].ToStringValue();

            com.jalvanix.ixritec.appcom.common.framework.ZmHash t = i.Context().CheckGrantAccessToken(m.Request, l, n, o, p, q, s);

            return App.Caching.HashScriptClass.WrapHash(Global, t);
        }

        /// <summary>
        /// Calls CreateAccessToken with two strings, a hash, a string, a boolean from AsBoolean and
        /// a final string, then wraps the returned hash.
        /// </summary>
        private JsInstance AddRecordWithFlag(JsDictionaryObject target, JsInstance[] args)
        {
            App.Wrappers.RequestBridge q = ResolveOwner(target);

            string i = args[0].ToStringValue();

            string l = args[1].ToStringValue();

            Bindings.HashObject n = args[2] as Bindings.HashObject;

            string r = args[3].ToStringValue();

            bool o = args[4].AsBoolean();

            string p = args[5].ToStringValue();


            return App.Caching.HashScriptClass.WrapHash(Global, q.Context().CreateAccessToken(i, l, n.GetHash(), r, o, p));
        }

        /// <summary>
        /// Returns, wrapped, the hash that the context's VerifyAccessToken gives for the request in
        /// args[0].
        /// </summary>
        private JsInstance RemoveRecord(JsDictionaryObject target, JsInstance[] args)
        {
            App.Wrappers.RequestBridge n = ResolveOwner(target);

            Bindings.RequestWrapper i = args[0] as Bindings.RequestWrapper;


            return App.Caching.HashScriptClass.WrapHash(Global, n.Context().VerifyAccessToken(i.Request));
        }

        /// <summary>
        /// Wraps the hash that GetAccessToken returns for a single string key.
        /// </summary>
        private JsInstance GetRecordByName(JsDictionaryObject target, JsInstance[] args)
        {
            App.Wrappers.RequestBridge n = ResolveOwner(target);

            string i = args[0].ToStringValue();


            return App.Caching.HashScriptClass.WrapHash(Global, n.Context().GetAccessToken(i));
        }

        /// <summary>
        /// Returns, as a script boolean, IsAccessTokenValid for the hash in args[0].
        /// </summary>
        private JsInstance ExistsRecord(JsDictionaryObject target, JsInstance[] args)
        {
            App.Wrappers.RequestBridge n = ResolveOwner(target);

            Bindings.HashObject i = args[0] as Bindings.HashObject;

            bool l = n.Context().IsAccessTokenValid(i.GetHash());

            return Global.BooleanClass.CreateBoolean(l);
        }

        /// <summary>
        /// Arguments are ordered request, string, hash, boolean, hash. The string from
        /// FinishClientAuthorization is returned as a script string.
        /// </summary>
        private JsInstance BuildRecordText(JsDictionaryObject target, JsInstance[] args)
        {
            App.Wrappers.RequestBridge s = ResolveOwner(target);

            Bindings.RequestWrapper i = args[0] as Bindings.RequestWrapper;

            string l = args[1].ToStringValue();

            Bindings.HashObject n = args[2] as Bindings.HashObject;

            bool o = args[3].AsBoolean();

            Bindings.HashObject p = args[4] as Bindings.HashObject;


            return Global.StringClass.CreateString(s.Context().FinishClientAuthorization(i.Request, l, n.GetHash(), o, p.GetHash()));
        }

        /// <summary>
        /// Returns, as a script boolean, HasAuthorizeParams for the request in args[0].
        /// </summary>
        private JsInstance CheckRecord(JsDictionaryObject target, JsInstance[] args)
        {
            App.Wrappers.RequestBridge n = ResolveOwner(target);

            Bindings.RequestWrapper i = args[0] as Bindings.RequestWrapper;


            return Global.BooleanClass.CreateBoolean(n.Context().HasAuthorizeParams(i.Request));
        }

        /// <summary>
        /// Wraps the hash from GetAuthorizeParams for a request and two strings.
        /// </summary>
        private JsInstance FindRecordByKeys(JsDictionaryObject target, JsInstance[] args)
        {
            App.Wrappers.RequestBridge p = ResolveOwner(target);

            Bindings.RequestWrapper i = args[0] as Bindings.RequestWrapper;

            string l = args[1].ToStringValue();

            string n = args[2].ToStringValue();


            return App.Caching.HashScriptClass.WrapHash(Global, p.Context().GetAuthorizeParams(i.Request, l, n));
        }

        /// <summary>
        /// Stores a string, a hash and an int through StoreDefaultAccessToken, then returns this
        /// constructor.
        /// </summary>
        private JsInstance SetRecordValue(JsDictionaryObject target, JsInstance[] args)
        {
            App.Wrappers.RequestBridge o = ResolveOwner(target);

            string i = args[0].ToStringValue();

            Bindings.HashObject l = args[1] as Bindings.HashObject;

            int n = args[2].ToInt32();

            o.Context().StoreDefaultAccessToken(i, l.GetHash(), n);

            return this;
        }

        /// <summary>
        /// Passes a request and three strings to the context's SendBadRequestJson, then returns
        /// this constructor.
        /// </summary>
        private JsInstance UpdateRecordFields(JsDictionaryObject target, JsInstance[] args)
        {
            App.Wrappers.RequestBridge p = ResolveOwner(target);

            Bindings.RequestWrapper i = args[0] as Bindings.RequestWrapper;

            string l = args[1].ToStringValue();

            string n = args[2].ToStringValue();

            string o = args[3].ToStringValue();

            p.Context().SendBadRequestJson(i.Request, l, n, o);

            return this;
        }

        /// <summary>
        /// The loader-backed methods from here on never resolve an owner and ignore target. They
        /// call static methods and wrap the result, so their result does not depend on the script
        /// `this`.
        /// </summary>
        private JsInstance GetWorkflowData(JsDictionaryObject target, JsInstance[] args)
        {
            return App.Caching.HashScriptClass.WrapHash(Global, QuanoTec.Sys.Core.LoadGenData.GetWfData());
        }

        private JsInstance GetPointData(JsDictionaryObject target, JsInstance[] args)
        {
            return App.Caching.HashScriptClass.WrapHash(Global, QuanoTec.Sys.Core.LoadGenData.GetPointAppData());
        }

        /// <summary>
        /// The only loader method here that returns a list; GetAppPackage and CheckAppPackage take
        /// a package name from args[0].
        /// </summary>
        private JsInstance LoadAppPackages(JsDictionaryObject target, JsInstance[] args)
        {
            return App.Caching.HashListClass.WrapListIn(Global, QuanoTec.Sys.Core.LoadGenData.LoadAppPackageData());
        }

        private JsInstance GetAppPackage(JsDictionaryObject target, JsInstance[] args)
        {

            return App.Caching.HashScriptClass.WrapHash(Global, QuanoTec.Sys.Core.LoadGenData.GetAppPackageByName(args[0].ToStringValue()));
        }

        private JsInstance CheckAppPackage(JsDictionaryObject target, JsInstance[] args)
        {

            return Global.BooleanClass.CreateBoolean(QuanoTec.Sys.Core.LoadGenData.HasAppPackage(args[0].ToStringValue()));
        }

        /// <summary>
        /// Wraps the provider from FrameRegister.CreateProvider (a name and a hash) in a
        /// cache-store script object. RegisterFrameWithOptions wraps a message queue built from two
        /// strings, two booleans and a hash.
        /// </summary>
        private JsInstance RegisterFrame(JsDictionaryObject target, JsInstance[] args)
        {
            string i = args[0].ToStringValue();

            Bindings.HashObject l = args[1] as Bindings.HashObject;

            return Constructors.CacheStoreConstructor.Create(Global, QuanoTec.Sys.Formula.FrameRegister.CreateProvider(i, l.GetHash()));
        }

        private JsInstance RegisterFrameWithOptions(JsDictionaryObject target, JsInstance[] args)
        {
            string m = args[0].ToStringValue();

            string i = args[1].ToStringValue();

            bool l = args[2].AsBoolean();

            bool n = args[3].AsBoolean();

            Bindings.HashObject o = args[4] as Bindings.HashObject;

            return Constructors.MessageQueueConstructor.WrapQueueFromGlobal(Global, QuanoTec.Sys.Formula.FrameRegister.CreateMessageQueue(m, i, l, n, o.GetHash()));
        }

        private JsInstance GetNavExtConfig(JsDictionaryObject target, JsInstance[] args)
        {
            return App.Caching.HashScriptClass.WrapHash(Global, QuanoTec.Sys.Core.LoadGenData.GetNavExtDataConfig());
        }

        private JsInstance GetSysParam(JsDictionaryObject target, JsInstance[] args)
        {
            string i = args[0].ToStringValue();

            // When the requested name equals GetSetting().Name, the setting object itself is
            // passed instead of the string, which selects the other GetAppSysParamData overload.
            // Every other name is passed as a string.
            if (i == GetSetting().Name)
            {
                return App.Caching.HashScriptClass.WrapHash(Global, QuanoTec.Sys.Core.LoadGenData.GetAppSysParamData(GetSetting()));
            }

            return App.Caching.HashScriptClass.WrapHash(Global, QuanoTec.Sys.Core.LoadGenData.GetAppSysParamData(i));
        }

        private JsInstance GetBillCode(JsDictionaryObject target, JsInstance[] args)
        {
            string i = args[0].ToStringValue();
            // Follows the same rule as GetSysParam, but for bill-code data. If the setting's Name
            // is "A", then "A" takes the overload that receives the setting object, and "B" is
            // passed as a string.
            if (i == GetSetting().Name)
            {
                return App.Caching.HashScriptClass.WrapHash(Global, QuanoTec.Sys.Core.LoadGenData.GetAppBillCodeData(GetSetting()));
            }

            return App.Caching.HashScriptClass.WrapHash(Global, QuanoTec.Sys.Core.LoadGenData.GetAppBillCodeData(i));
        }
        #endregion
    }
}
