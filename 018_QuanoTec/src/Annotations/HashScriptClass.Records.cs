using DallaRen.Native;
using DallaRen.Expressions;
using static Core2.ResourceKeys;
using Annotations;

namespace Annotations
{
    internal partial class HashScriptClass : SnippetClassConstructor, App.Localization.IClassConstructor, DataAccess2.IClassConstructor
    {

        /// <summary>
        /// Arguments are positional: data access, host, main table, table list, conditions, pager,
        /// sorters, params and hash, in that order. Each is cast with as, so a wrong type at any
        /// position gives null and the call below throws NullReferenceException.
        /// </summary>
        internal virtual JsInstance FillResultFromDb(JsDictionaryObject c, JsInstance[] e)
        {
            App.Wrappers.RequestBridge w = ResolveOwner(c);

            Bindings.ScriptDataAccess i = e[0] as Bindings.ScriptDataAccess;
            App.Scripting.ScriptHost l = e[1] as App.Scripting.ScriptHost;
            App.Wrappers.QueryTableObject n = e[2] as App.Wrappers.QueryTableObject;
            Containers.QueryTableListObject o = e[3] as Containers.QueryTableListObject;
            Containers.ConditionListObject p = e[4] as Containers.ConditionListObject;
            App.Wrappers.PagerObject q = e[5] as App.Wrappers.PagerObject;
            Containers.SorterListWrapper s = e[6] as Containers.SorterListWrapper;
            Containers.ParamListObject t = e[7] as Containers.ParamListObject;
            Bindings.HashObject v = e[8] as Bindings.HashObject;

            w.FillResultFromDbWithParams(i.GetProvider(), l.Result, n.Table, o.TableList, p.ConditionList, q.Pager, s.GetSorterList(), t.GetParamList(), v.GetHash());

            // The outcome goes into the host's Result() object; the return value is this class
            // object, not the data.
            return this;
        }

        /// <summary>
        /// Fills the host's Result() from a hash list, applying the pager and sorters. Unlike
        /// FillResultFromDb, no database provider is passed.
        /// </summary>
        internal virtual JsInstance UpdateRecordByKeys(JsDictionaryObject c, JsInstance[] e)
        {
            App.Wrappers.RequestBridge p = ResolveOwner(c);

            App.Scripting.ScriptHost i = e[0] as App.Scripting.ScriptHost;
            App.Literals.HashListObject l = e[1] as App.Literals.HashListObject;
            App.Wrappers.PagerObject n = e[2] as App.Wrappers.PagerObject;
            Containers.SorterListWrapper o = e[3] as Containers.SorterListWrapper;

            p.FillPagedResult(i.Result, l.HashList(), n.Pager, o.GetSorterList());

            return this;
        }

        /// <summary>
        /// Fills the host's Result() from a hash list, with no paging or sorting.
        /// </summary>
        internal virtual JsInstance UpdateRecordByName(JsDictionaryObject c, JsInstance[] e)
        {
            App.Wrappers.RequestBridge n = ResolveOwner(c);

            App.Scripting.ScriptHost i = e[0] as App.Scripting.ScriptHost;
            App.Literals.HashListObject l = e[1] as App.Literals.HashListObject;

            n.FillResultList(i.Result, l.HashList());

            return this;
        }

        /// <summary>
        /// Takes the same five positional arguments as QueryRecords. The two differ only in calling
        /// SearchList3 rather than QueryHashList on the owner.
        /// </summary>
        internal virtual JsInstance SearchRecords(JsDictionaryObject c, JsInstance[] e)
        {
            App.Wrappers.RequestBridge s = ResolveOwner(c);

            App.Wrappers.QueryTableObject i = e[0] as App.Wrappers.QueryTableObject;
            Containers.QueryTableListObject l = e[1] as Containers.QueryTableListObject;
            Containers.ConditionListObject n = e[2] as Containers.ConditionListObject;
            App.Wrappers.PagerObject o = e[3] as App.Wrappers.PagerObject;
            Containers.SorterListWrapper p = e[4] as Containers.SorterListWrapper;

            com.jalvanix.ixritec.appcom.common.framework.ZmHashList q = s.SearchList3(i.Table, l.TableList, n.ConditionList, o.Pager, p.GetSorterList());

            return App.Caching.HashListClass.WrapListIn(Global, q);
        }

        internal virtual JsInstance QueryRecords(JsDictionaryObject c, JsInstance[] e)
        {
            App.Wrappers.RequestBridge s = ResolveOwner(c);

            App.Wrappers.QueryTableObject i = e[0] as App.Wrappers.QueryTableObject;
            Containers.QueryTableListObject l = e[1] as Containers.QueryTableListObject;
            Containers.ConditionListObject n = e[2] as Containers.ConditionListObject;
            App.Wrappers.PagerObject o = e[3] as App.Wrappers.PagerObject;
            Containers.SorterListWrapper p = e[4] as Containers.SorterListWrapper;

            com.jalvanix.ixritec.appcom.common.framework.ZmHashList q = s.QueryHashList(i.Table, l.TableList, n.ConditionList, o.Pager, p.GetSorterList());

            return App.Caching.HashListClass.WrapListIn(Global, q);
        }

        internal virtual JsInstance CountByName(JsDictionaryObject c, JsInstance[] e)
        {
            App.Wrappers.RequestBridge n = ResolveOwner(c);

            // If NativeValue() returns null, ToString() throws, so the first argument is required.
            string i = e[0].NativeValue().ToString();

            int l = n.GetCount(i);

            return Global.NumberClass.CreateNumber(l);
        }

        internal virtual JsInstance CountByCode(JsDictionaryObject c, JsInstance[] e)
        {
            App.Wrappers.RequestBridge n = ResolveOwner(c);

            string i = e[0].NativeValue().ToString();

            int l = n.InsertReturnId(i);

            return Global.NumberClass.CreateNumber(l);
        }

        internal virtual JsInstance ExecHashListBySql(JsDictionaryObject c, JsInstance[] e)
        {
            App.Wrappers.RequestBridge n = ResolveOwner(c);

            // The script string is passed on unchanged as the statement text.
            string i = e[0].NativeValue().ToString();

            com.jalvanix.ixritec.appcom.common.framework.ZmHashList l = n.ExecHashList(i);

            return App.Caching.HashListClass.WrapListIn(Global, l);
        }

        internal virtual JsInstance FindOneByName(JsDictionaryObject c, JsInstance[] e)
        {
            App.Wrappers.RequestBridge n = ResolveOwner(c);

            string i = e[0].NativeValue().ToString();

            com.jalvanix.ixritec.appcom.common.framework.ZmHash l = n.ExecHash(i);

            // The wrapping class is looked up in the global object on every call. If the
            // registered instance is not an App.Caching.HashScriptClass, q is null and the next
            // line throws.
            App.Caching.HashScriptClass q = Global.GetInstance(App.Caching.HashScriptClass.TypeName) as App.Caching.HashScriptClass;

            return q.CreateWrapper(l);
        }

        internal virtual JsInstance ReadHashListBySql(JsDictionaryObject c, JsInstance[] e)
        {
            App.Wrappers.RequestBridge n = ResolveOwner(c);

            string i = e[0].NativeValue().ToString();

            com.jalvanix.ixritec.appcom.common.framework.ZmHashList l = n.ReadHashList(i);

            return App.Caching.HashListClass.WrapListIn(Global, l);
        }

        internal virtual JsInstance FindOneByCode(JsDictionaryObject c, JsInstance[] e)
        {
            App.Wrappers.RequestBridge n = ResolveOwner(c);

            string i = e[0].NativeValue().ToString();

            com.jalvanix.ixritec.appcom.common.framework.ZmHash l = n.ReadHash(i);

            App.Caching.HashScriptClass q = Global.GetInstance(App.Caching.HashScriptClass.TypeName) as App.Caching.HashScriptClass;

            return q.CreateWrapper(l);
        }

        internal virtual JsInstance BindRequest(JsDictionaryObject c, JsInstance[] e)
        {
            App.Wrappers.RequestBridge l = ResolveOwner(c);

            // Only the native value is accepted here, whereas ImportItem also takes the wrapper
            // object itself.
            Bindings.RequestWrapper i = e[0].NativeValue() as Bindings.RequestWrapper;

            l.SetRequest(i.Request);

            return this;
        }

        /// <summary>
        /// Tries three shapes of the script this object in turn: the bridge itself, a class
        /// object's fallback object, then a class constructor's parent object. Returns null when
        /// none of them yields a RequestBridge, so every caller here needs one of these shapes.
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

        internal virtual JsInstance ImportItem(JsDictionaryObject c, JsInstance[] e)
        {
            App.Wrappers.RequestBridge l = ResolveOwner(c);

            // Accepts either the wrapper object itself or a value whose native form is the
            // wrapper. A null first argument leaves i null.
            Bindings.RequestWrapper i = e[0] as Bindings.RequestWrapper;

            if(i == null && e[0] != null)
            {
                i = e[0].NativeValue() as Bindings.RequestWrapper;
            }

            l.ProcessRequest(i.Request);

            return this;
        }

        internal virtual JsInstance ReleaseResource(JsDictionaryObject c, JsInstance[] e)
        {
            App.Wrappers.RequestBridge l = ResolveOwner(c);

            e[0].ToStringValue();

            return this;
        }
        /// <summary>
        /// Each script-side construction gets a fresh bridge built on this class's prototype.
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
            // Constructor arguments are not used; every instance starts the same way.
            return CreateOwner();
        }
        #region 自定义逻辑代码
        /// <summary>
        /// Returns null when the instance registered under ClassKey is absent or of another type.
        /// </summary>
        internal static HashScriptClass FromGlobal(IGlobal c) { return c.GetInstance(ClassKey) as HashScriptClass; }
        internal static string ClassKey = Core2.ResourceKeys.bbil();

        /// <summary>
        /// Lets the data-access layer resolve the owner the same way script calls do; the bridge
        /// serves as its provider holder.
        /// </summary>
        public DataAccess2.IDbProviderHolder GetHolder(JsDictionaryObject c)
        {
            return ResolveOwner(c);
        }

        private JsInstance GetChildren(JsDictionaryObject c, JsInstance[] e)
        {
            com.jalvanix.ixritec.appcom.common.framework.ZmHashList m = ResolveOwner(c).Context().GetHashList();

            return App.Caching.HashListClass.WrapListIn(Global, m);
        }

        private JsInstance GetAllRecords(JsDictionaryObject c, JsInstance[] e)
        {
            com.jalvanix.ixritec.appcom.common.framework.ZmHashList m = ResolveOwner(c).Context().GetSessionHashList();

            return App.Caching.HashListClass.WrapListIn(Global, m);
        }

        /// <summary>
        /// This setter and the two below always take the key from the first argument. Each then
        /// calls the SetSessionValue overload matching its value: string, int, or string plus int.
        /// </summary>
        private JsInstance SetStringValue(JsDictionaryObject c, JsInstance[] e)
        {
            App.Wrappers.RequestBridge i = ResolveOwner(c);

            string m = e[0].NativeValue().ToString();

            string l = e[1].ToStringValue();

            i.SetSessionValue(m, l);

            return this;
        }

        private JsInstance SetIntValue(JsDictionaryObject c, JsInstance[] e)
        {
            App.Wrappers.RequestBridge i = ResolveOwner(c);

            string m = e[0].NativeValue().ToString();

            int l = e[1].ToInt32();

            i.SetSessionValue(m, l);

            return this;
        }

        private JsInstance SetTypedValue(JsDictionaryObject c, JsInstance[] e)
        {
            App.Wrappers.RequestBridge i = ResolveOwner(c);

            string m = e[0].NativeValue().ToString();

            string s = e[1].ToStringValue();

            int l = e[2].ToInt32();

            i.SetSessionValue(m, s, l);

            return this;
        }

        private JsInstance SaveRecordWithDetail(JsDictionaryObject c, JsInstance[] e)
        {
            App.Wrappers.RequestBridge i = ResolveOwner(c);

            string m = e[0].ToStringValue();

            string s = e[1].ToStringValue();

            Bindings.HashObject l = e[2] as Bindings.HashObject;

            int n = e[3].ToInt32();

            string o = e[4].ToStringValue();

            // ndl is overloaded on the context. The conversions applied to each argument (ToStringValue,
            // ToInt32, AsBoolean, GetHash) decide which overload binds, so changing one can bind a different
            // overload.
            i.Context().StoreAccessToken(m, s, l.GetHash(), n, o);

            return this;
        }

        private JsInstance AddFullRecord(JsDictionaryObject c, JsInstance[] e)
        {
            App.Wrappers.RequestBridge i = ResolveOwner(c);

            Bindings.RequestWrapper m = e[0] as Bindings.RequestWrapper;
            string l = e[1].ToStringValue();
            string n = e[2].ToStringValue();
            string o = e[3].ToStringValue();
            string p = e[4].ToStringValue();
            string q = e[5].ToStringValue();
            string s = e[6].ToStringValue();

            // Seven positional arguments: a request wrapper followed by six strings, in this
            // order.
            com.jalvanix.ixritec.appcom.common.framework.ZmHash t = i.Context().CheckGrantAccessToken(m.Request, l, n, o, p, q, s);

            return App.Caching.HashScriptClass.WrapHash(Global, t);
        }

        private JsInstance AddRecordWithFlag(JsDictionaryObject c, JsInstance[] e)
        {
            App.Wrappers.RequestBridge q = ResolveOwner(c);

            string i = e[0].ToStringValue();

            string l = e[1].ToStringValue();

            Bindings.HashObject n = e[2] as Bindings.HashObject;

            string r = e[3].ToStringValue();

            bool o = e[4].AsBoolean();

            string p = e[5].ToStringValue();

            com.jalvanix.ixritec.appcom.common.framework.ZmHash s = q.Context().CreateAccessToken(i, l, n.GetHash(), r, o, p);

            return App.Caching.HashScriptClass.WrapHash(Global, s);
        }

        private JsInstance RemoveRecord(JsDictionaryObject c, JsInstance[] e)
        {
            App.Wrappers.RequestBridge n = ResolveOwner(c);

            Bindings.RequestWrapper i = e[0] as Bindings.RequestWrapper;

            com.jalvanix.ixritec.appcom.common.framework.ZmHash l = n.Context().VerifyAccessToken(i.Request);

            return App.Caching.HashScriptClass.WrapHash(Global, l);
        }

        private JsInstance GetRecordByName(JsDictionaryObject c, JsInstance[] e)
        {
            App.Wrappers.RequestBridge n = ResolveOwner(c);

            string i = e[0].ToStringValue();

            com.jalvanix.ixritec.appcom.common.framework.ZmHash l = n.Context().GetAccessToken(i);

            return App.Caching.HashScriptClass.WrapHash(Global, l);
        }

        private JsInstance ExistsRecord(JsDictionaryObject c, JsInstance[] e)
        {
            App.Wrappers.RequestBridge n = ResolveOwner(c);

            Bindings.HashObject i = e[0] as Bindings.HashObject;

            // This ndl overload takes only the hash and answers with a boolean.
            bool l = n.Context().IsAccessTokenValid(i.GetHash());

            return Global.BooleanClass.CreateBoolean(l);
        }

        private JsInstance BuildRecordText(JsDictionaryObject c, JsInstance[] e)
        {
            App.Wrappers.RequestBridge s = ResolveOwner(c);

            Bindings.RequestWrapper i = e[0] as Bindings.RequestWrapper;

            string l = e[1].ToStringValue();

            Bindings.HashObject n = e[2] as Bindings.HashObject;

            bool o = e[3].AsBoolean();

            Bindings.HashObject p = e[4] as Bindings.HashObject;

            string q = s.Context().FinishClientAuthorization(i.Request, l, n.GetHash(), o, p.GetHash());

            return Global.StringClass.CreateString(q);
        }

        private JsInstance CheckRecord(JsDictionaryObject c, JsInstance[] e)
        {
            App.Wrappers.RequestBridge n = ResolveOwner(c);

            Bindings.RequestWrapper i = e[0] as Bindings.RequestWrapper;

            bool l = n.Context().HasAuthorizeParams(i.Request);

            return Global.BooleanClass.CreateBoolean(l);
        }

        private JsInstance FindRecordByKeys(JsDictionaryObject c, JsInstance[] e)
        {
            App.Wrappers.RequestBridge p = ResolveOwner(c);

            Bindings.RequestWrapper i = e[0] as Bindings.RequestWrapper;

            string l = e[1].ToStringValue();

            string n = e[2].ToStringValue();

            com.jalvanix.ixritec.appcom.common.framework.ZmHash o = p.Context().GetAuthorizeParams(i.Request, l, n);

            return App.Caching.HashScriptClass.WrapHash(Global, o);
        }

        private JsInstance SetRecordValue(JsDictionaryObject c, JsInstance[] e)
        {
            App.Wrappers.RequestBridge o = ResolveOwner(c);

            string i = e[0].ToStringValue();

            Bindings.HashObject l = e[1] as Bindings.HashObject;

            int n = e[2].ToInt32();

            o.Context().StoreDefaultAccessToken(i, l.GetHash(), n);

            return this;
        }

        private JsInstance UpdateRecordFields(JsDictionaryObject c, JsInstance[] e)
        {
            App.Wrappers.RequestBridge p = ResolveOwner(c);

            Bindings.RequestWrapper i = e[0] as Bindings.RequestWrapper;

            string l = e[1].ToStringValue();

            string n = e[2].ToStringValue();

            string o = e[3].ToStringValue();

            p.Context().SendBadRequestJson(i.Request, l, n, o);

            return this;
        }

        private JsInstance GetWorkflowData(JsDictionaryObject c, JsInstance[] e)
        {
            // Reads directly from LoadGenData, so the object the script called it on is not
            // consulted. The same holds for the package, frame and configuration helpers below.
            return App.Caching.HashScriptClass.WrapHash(Global, QuanoTec.Sys.Core.LoadGenData.GetWfData());
        }

        private JsInstance GetPointData(JsDictionaryObject c, JsInstance[] e)
        {
            return App.Caching.HashScriptClass.WrapHash(Global, QuanoTec.Sys.Core.LoadGenData.GetPointAppData());
        }

        private JsInstance LoadAppPackages(JsDictionaryObject c, JsInstance[] e)
        {
            return App.Caching.HashListClass.WrapListIn(Global, QuanoTec.Sys.Core.LoadGenData.LoadAppPackageData());
        }

        private JsInstance GetAppPackage(JsDictionaryObject c, JsInstance[] e)
        {
            string i = e[0].ToStringValue();

            return App.Caching.HashScriptClass.WrapHash(Global, QuanoTec.Sys.Core.LoadGenData.GetAppPackageByName(i));
        }

        private JsInstance CheckAppPackage(JsDictionaryObject c, JsInstance[] e)
        {
            string i = e[0].ToStringValue();

            return Global.BooleanClass.CreateBoolean(QuanoTec.Sys.Core.LoadGenData.HasAppPackage(i));
        }

        private JsInstance RegisterFrame(JsDictionaryObject c, JsInstance[] e)
        {
            string i = e[0].ToStringValue();

            Bindings.HashObject l = e[1] as Bindings.HashObject;

            // Returns a cache store wrapped around the provider that FrameRegister creates for
            // this name and hash.
            return Constructors.CacheStoreConstructor.Create(Global, QuanoTec.Sys.Formula.FrameRegister.CreateProvider(i, l.GetHash()));
        }

        private JsInstance RegisterFrameWithOptions(JsDictionaryObject c, JsInstance[] e)
        {
            string m = e[0].ToStringValue();

            string i = e[1].ToStringValue();

            bool l = e[2].AsBoolean();

            bool n = e[3].AsBoolean();

            Bindings.HashObject o = e[4] as Bindings.HashObject;

            // Argument order is two strings, two flags and a hash, passed straight to
            // CreateMessageQueue.
            return Constructors.MessageQueueConstructor.WrapQueueFromGlobal(Global, QuanoTec.Sys.Formula.FrameRegister.CreateMessageQueue(m, i, l, n, o.GetHash()));
        }

        private JsInstance GetNavExtConfig(JsDictionaryObject c, JsInstance[] e)
        {
            return App.Caching.HashScriptClass.WrapHash(Global, QuanoTec.Sys.Core.LoadGenData.GetNavExtDataConfig());
        }

        private JsInstance GetSysParam(JsDictionaryObject c, JsInstance[] e)
        {
            string i = e[0].ToStringValue();

            // When the requested name equals GetSetting().Name, the setting object itself is
            // passed instead of the string, which selects the other GetAppSysParamData overload.
            // Every other name is passed as a string.
            if (i == GetSetting().Name)
            {
                return App.Caching.HashScriptClass.WrapHash(Global, QuanoTec.Sys.Core.LoadGenData.GetAppSysParamData(GetSetting()));
            }

            return App.Caching.HashScriptClass.WrapHash(Global, QuanoTec.Sys.Core.LoadGenData.GetAppSysParamData(i));
        }

        private JsInstance GetBillCode(JsDictionaryObject c, JsInstance[] e)
        {
            string i = e[0].ToStringValue();
            // Same branching as GetSysParam, applied to bill codes.
            if (i == GetSetting().Name)
            {
                return App.Caching.HashScriptClass.WrapHash(Global, QuanoTec.Sys.Core.LoadGenData.GetAppBillCodeData(GetSetting()));
            }

            return App.Caching.HashScriptClass.WrapHash(Global, QuanoTec.Sys.Core.LoadGenData.GetAppBillCodeData(i));
        }
        #endregion
    }
}
