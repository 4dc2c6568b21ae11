/*
 * Forwards data access, record saving, request handling and cache calls from script-facing code to
 * a BusinessDataService held in one field. It also builds status hashes, paged results and return
 * messages. Nearly every method is a one-line delegation to that service, to LoadGenData or to
 * CacheAccess, so the service must be set before any other member is used. Search results go from
 * the current provider's search into a ZmHashList, have their names mapped by the provider, and
 * are then copied into a PagedResult with the pager and sorters that produced them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DallaRen.Native;
using QuanoTec.Sys.Global;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.Core;
using com.jalvanix.ixritec.appcom.common.db;
using QuanoTec.Sys.Formula;
using Storage;
using static Core2.ResourceKeys;
using DataAccess;
using DataAccess2;
using App.Localization;

namespace App.Wrappers
{
    /// <summary>
    /// ProvideDb hands out the held service itself, so the IDbProviderHolder contract is met by the
    /// same object that serves every other call.
    /// </summary>
    internal class RequestBridge : JsObject, IBridgeContext, IDbProviderHolder
    {
        /// <summary>
        /// The only state the bridge keeps; every delegating member reads it through Context(), so
        /// replacing it with SetContext redirects all later calls.
        /// </summary>
        private BusinessDataService context;
        /// <summary>
        /// Starts with a fresh service of its own.
        /// </summary>
        internal RequestBridge(JsObject c) : base(c)
        {
            SetContext(new BusinessDataService());
        }
        /// <summary>
        /// Uses a service supplied by the caller instead of creating one, so the caller decides
        /// which service this bridge's calls reach.
        /// </summary>
        internal RequestBridge(BusinessDataService c, JsObject e) : base(e)
        {
            SetContext(c);
        }
        /// <summary>
        /// Virtual accessor; a subclass can override it to change which service every delegating
        /// member reaches.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal virtual BusinessDataService Context()
        {
            return context;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal virtual void SetContext(BusinessDataService c)
        {
            context = c;
        }
        /// <summary>
        /// Returns the service itself, so BusinessDataService must implement IDbProvider.
        /// </summary>
        public IDbProvider ProvideDb()
        {
            return Context();
        }
        internal ZmHash ExecHash(string c)
        {
            return Context().ExecHsHash(c);
        }
        /// <summary>
        /// Goes to the service's ProcessRequest; the two members below only store the request,
        /// through the service's StoreRequest.
        /// </summary>
        internal void SetRequest(ZmActiveRequest c)
        {
            Context().ProcessRequest(c);
        }
        internal void ProcessRequest(ZmActiveRequest c)
        {
            Context().StoreRequest(c);
        }
        internal virtual ZmHashList ReadHashList(string c)
        {
            return Context().ExecEntityList(c);
        }
        internal ZmHash ReadHash(string c)
        {
            return Context().ExecEntity(c);
        }
        internal virtual ZmHashList QueryHashList(ZmQueryTable c, ZmQueryTableList e, ZmQueryConditionList i, ZmPager l, ZmSorterList n)
        {
            return Context().SearchEntities(c, e, i, l, n);
        }
        internal virtual com.jalvanix.ixritec.appcom.common.framework.ZmHashList ExecHashList(string c)
        {
            return Context().ExecHsHashList(c);
        }
        internal virtual int InsertReturnId(string c)
        {
            return Context().InsertReturnId(c);
        }
        /// <summary>
        /// The value is whatever the service's ExecuteNonQuery returns for c; no rows are read
        /// here.
        /// </summary>
        internal virtual int GetCount(string c)
        {
            return Context().ExecuteNonQuery(c);
        }
        internal virtual ZmHashList SearchList3(ZmQueryTable c, ZmQueryTableList e, ZmQueryConditionList i, ZmPager l, ZmSorterList n)
        {
            return Context().SearchList(c, e, i, l, n);
        }
        /// <summary>
        /// Searches through the service's current provider, CurDb; use FillResultFromDb to run
        /// against another provider.
        /// </summary>
        internal virtual void FillResult(PagedResult<object> c, ZmQueryTable e, ZmQueryTableList i, ZmQueryConditionList l, ZmPager n, ZmSorterList o)
        {
            BaseProvider p = Context().CurDb;
            FillResultFromDb(p, c, e, i, l, n, o);
        }
        internal virtual void FillResultFromDb(BaseProvider c, PagedResult<object> e, ZmQueryTable i, ZmQueryTableList l, ZmQueryConditionList n, ZmPager o, ZmSorterList p)
        {
            // The provider runs the search and maps entity names on the hash list before the
            // hashes are copied into the result.
            ZmHashList q = c.SearchList(i, l, n, o, p);
            c.HashListToEntityName(q);
            FillResultList(e, q);
            // Pager and sorters are written back so the caller gets the paging state that went
            // with these rows.
            e.Pager = o;
            e.Sorters = p;
        }
        public virtual void FillResultWithParams(PagedResult<object> c, ZmQueryTable e, ZmQueryTableList i, ZmQueryConditionList l, ZmPager n, ZmSorterList o, TalreViaParamList p, ZmHash q)
        {
            FillResultFromDbWithParams(Context().CurDb, c, e, i, l, n, o, p, q);
        }
        /// <summary>
        /// Same flow as FillResultFromDb, but s is passed into the parameterised search,
        /// name-mapped like the rows, and then attached to the result as its Hash.
        /// </summary>
        public virtual void FillResultFromDbWithParams(BaseProvider c, PagedResult<object> e, ZmQueryTable i, ZmQueryTableList l, ZmQueryConditionList n, ZmPager o, ZmSorterList p, TalreViaParamList q, ZmHash s)
        {
            ZmHashList t = c.SearchListParams(i, l, n, o, p, q, s);
            c.HashListToEntityName(t);
            c.HashToEntityName(s);
            FillPagedResult(e, t, o, p);
            e.Hash = s;
        }
        public virtual void FillPagedResult(PagedResult<object> c, ZmHashList e, ZmPager i, ZmSorterList l)
        {
            FillResultList(c, e);
            c.Pager = i;
            c.Sorters = l;
        }
        /// <summary>
        /// Models is always replaced with a new list, so models from an earlier fill are dropped,
        /// and an empty e leaves an empty list rather than null.
        /// </summary>
        public virtual void FillResultList(PagedResult<object> c, ZmHashList e)
        {
            c.Models = new ZmModelList<object>();
            foreach (ZmHash l in e)
            {
                // Adds each ZmHash object itself; no copies are made.
                c.Models.Add(l);
            }
        }
        internal void RunQuery(bool c, string e, ZmStr2StrHash i, TalreViaParamList l, ZmStr2StrHash n, TalreViaParamList o)
        {
            Context().SaveRecord(c, e, i, l, n, o);
        }
        internal void SetRepositoryHash(ZmHash c, string e, string i, string l)
        {
            // The LoadGenData calls receive the held service as their first argument; this bridge
            // only supplies it.
            LoadGenData.RepositorySetHash(Context(), c, e, i, l);
        }
        internal void SaveGenData(ZmHash c, string e, string i, string l)
        {
            LoadGenData.ResolveRepositoryValue(Context(), c, e, i, l);
        }
        internal void SaveGenData(ZmHash c, string e, string i)
        {
            LoadGenData.LoadRepositoryHtml(Context(), c, e, i);
        }
        internal void SaveGenData(ZmHash c, string e, string i, string l, string n)
        {
            LoadGenData.SaveRepositoryValue(Context(), c, e, i, l, n);
        }
        internal void UpdateValues(ZmHash c, string e, string i, string l)
        {
            Context().SaveHashToStore(c, e, i, l);
        }
        internal void UpdateRecord(ZmHash c, string e, string i, string l)
        {
            Context().SaveHashWithKeys(c, e, i, l);
        }
        internal void UpdateRecords(ZmHashList c, string e, string i, string l, bool n)
        {
            Context().SaveHashList(c, e, i, l, n);
        }
        internal void UpdateRecords<T0>(List<T0> c, string e, string i, string l, bool n)
        {
            Context().SaveList(c, e, i, l, n);
        }
        internal void ReplaceRecords<T0>(List<T0> c, string e, string i, string l, bool n)
        {
            Context().SaveListToStore(c, e, i, l, n);
        }
        internal void ApplyHash(ZmHash c, string e)
        {
            Context().SaveHash(c, e);
        }
        internal virtual void ApplyQuery(ZmHashList c, bool e, string i, ZmQueryConditionList l, TalreViaParamList n, TalreViaParamList o)
        {
            Context().MergeTable(c, e, i, l, n, o);
        }
        /// <summary>
        /// Session-named members all go to CacheAccess; the overloads with a third int argument use
        /// its ForSeconds setters and pass that int on.
        /// </summary>
        public void SetSessionValue(string c, string e)
        {
            CacheAccess.SetString(c, e);
        }
        public void SetSessionValue(string c, int e)
        {
            CacheAccess.SetInt(c, e);
        }
        public string GetSessionValue(string c)
        {
            return CacheAccess.GetString(c);
        }
        public void RemoveSessionValue(string c)
        {
            CacheAccess.Remove(c);
        }
        public int GetSessionInt(string c)
        {
            return CacheAccess.GetInt(c);
        }
        public ZmHash GetSessionHash(string c)
        {
            return CacheAccess.GetHash(c);
        }
        public ZmHashList GetSessionHashList(string c)
        {
            return CacheAccess.GetHashList(c);
        }
        public void SetSessionValue(string c, int e, int i)
        {
            CacheAccess.SetIntForSeconds(c, e, i);
        }
        public void SetSessionValue(string c, string e, int i)
        {
            CacheAccess.SetStringForSeconds(c, e, i);
        }
        internal ZmHash GetCurrentHash()
        {
            return Context().CreateDefaultHash();
        }
        /// <summary>
        /// Set is used for both keys, so calling OK and then error on the same hash leaves only the
        /// last result and message.
        /// </summary>
        internal void SetStatusOk(ZmHash c, string e)
        {
            c.Set(ZH_RESULT(), ZH_SUCCESS());
            c.Set(ZH_MESSAGE(), e);
        }
        internal void SetStatusError(ZmHash c, string e)
        {
            c.Set(ZH_RESULT(), ZH_ERROR());
            c.Set(ZH_MESSAGE(), e);
        }
        /// <summary>
        /// Result, message and class name are written with Set, but the nested function hash is
        /// written with Add under ZH_CALLFUNCEXP, with the function name and its parameter string.
        /// </summary>
        internal void SetDetailRecord(ZmHash c, string e, string i, string l)
        {
            c.Set(ZH_RESULT(), YH_JAVA());
            c.Set(ZH_MESSAGE(), YH_WEB());
            c.Set(ZH_FULLCLASSNAME(), e);
            ZmHash n = new ZmHash();
            n.Add(ZH_FUNCNAME(), i);
            n.Add(ZH_FUNCPARAM(), l);
            c.Add(ZH_CALLFUNCEXP(), n);
        }
        internal void SetDefaultStatus(ZmHash c)
        {
            c.Set(ZH_RESULT(), YH_C_SHARP());
            c.Set(ZH_MESSAGE(), ZH_METHOD());
        }
        /// <summary>
        /// Marks the hash as an RPC call and nests class, assembly, function name, id and
        /// parameters under ZH_CALLFUNCEXEC.
        /// </summary>
        internal void SetPayloadRecord(ZmHash c, string e, string i, string l, string n, ZmHash o = null)
        {
            c.Set(ZH_RESULT(), ZH_RPC_FUNC());
            c.Set(ZH_MESSAGE(), ZH_RPC_CALL());
            ZmHash p = new ZmHash();
            p.Add(ZH_RPC_FULLCLASSNAME(), e);
            p.Add(ZH_ASSEMBLYNAME(), i);
            p.Add(ZH_RPC_FUNCNAME(), l);
            p.Add(ZH_RPC_UUID(), n);
            // A null o becomes an empty hash, so the nested record always holds a parameter entry.
            if (o == null)
            {
                o = new ZmHash();
            }
            p.Add(ZH_RPC_FUNCPARAM(), o);
            c.Set(ZH_CALLFUNCEXEC(), p);
        }
        /// <summary>
        /// Inbound goes through the service's ReadRequest, outbound through its PeekRequest.
        /// </summary>
        internal ZmActiveRequest GetInboundRequest()
        {
            return Context().ReadRequest();
        }
        internal ZmActiveRequest GetOutboundRequest()
        {
            return Context().PeekRequest();
        }
        internal ZmHash LookupHash(string c, string e)
        {
            return null;
        }
        internal void SetOutboundRequest(ZmActiveRequest c)
        {
            Context().StoreRequest(c);
        }
        internal virtual ZmHash SelectHash(ZmHash c, string e, string i, string l)
        {
            return Context().AddChildRecord(c, e, i, l);
        }
        internal virtual ZmHash SelectHashItem(ZmHash c, string e, string i, string l)
        {
            return Context().SetChildRecord(c, e, i, l);
        }
        /// <summary>
        /// l defaults to an empty string when the caller passes no fourth argument.
        /// </summary>
        internal virtual com.jalvanix.ixritec.appcom.common.framework.ZmHashList ApplyHashList(ZmHashList c, string e, string i, string l = "")
        {
            return Context().BuildTree(c, e, i, l);
        }
        internal string GetEnvironmentValue()
        {
            return AppEnvironment.CurProjectRunUrl();
        }
        /// <summary>
        /// Same call as GetInboundRequest; the query helpers below read from this request.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal ZmActiveRequest GetRequest()
        {
            return Context().ReadRequest();
        }
        internal string GetQueryString(string c)
        {
            return GetRequest().QueryString(c);
        }
        internal int GetQueryInt(string c)
        {
            return GetRequest().QueryInt(c);
        }
        internal bool IsCreateMode()
        {
            return GetRequest().IsCreateSave();
        }
        internal ZmReturnMsg OkResult()
        {
            return ZmReturnMsg.OkMsg();
        }
        internal ZmReturnMsg OkResultWithText(string c)
        {
            return ZmReturnMsg.OkMsg(c);
        }
        internal ZmReturnMsg OkResultOther(string c, object e)
        {
            // With e null the default-other text is used; a string is used as is; any other object
            // goes through ToString, so e = 42 gives "42".
            string i = ZH_DEFAULT_OTHER();
            if (e != null)
            {
                if (e is string)
                {
                    i = (string)e;
                }
                else
                {
                    i = e.ToString();
                }
            }
            return ZmReturnMsg.OkMsgOther(c, i);
        }
        /// <summary>
        /// OtherData is always assigned, with an empty string when e is omitted.
        /// </summary>
        internal ZmReturnMsg ErrorResult(string c, string e = "")
        {
            ZmReturnMsg i = ZmReturnMsg.ErrorMsg(c);
            i.OtherData = e;
            return i;
        }
        /// <summary>
        /// Collects the conditions, pager and sorters for a search from the current request pair.
        /// </summary>
        internal QueryParameters BuildQueryContext()
        {
            QueryParameters c = new QueryParameters();
            ZmActiveRequest e = GetOutboundRequest();
            // The tag is read from the request returned by GetRequest, while the post data and
            // paging below come from the outbound request.
            if (GetQueryString(ZH_TAG()) == ZH_SEARCHDATA())
            {
                // In search-data mode the conditions are built from the ZH_PARAMS list in the
                // posted hash, Data keeps the whole posted hash, and ExtraData takes its all-table
                // sub-hash.
                ZmHash i = e.GetPostHash();
                ZmHashList l = i.GetHashListValue(ZH_PARAMS());
                ZmQueryConditionList n = new ZmQueryConditionList();
                n.AddFromHashList(l);
                c.QueryConditions = n;
                c.Data = i;
                c.ExtraData = i.GetHashValue(ZH_SEARCHDATA_TABLE_ALL());
            }
            else
            {
                // For any other tag the outbound request supplies its own conditions, and Data and
                // ExtraData are left unset.
                c.QueryConditions = e.GetConditions();
            }
            // Pager and sorters come from the outbound request in both branches; an empty string
            // array is passed to GetSorter.
            c.Pager = e.GetPager();
            c.Sorters = e.GetSorter(new String[0]);
            return c;
        }
    }
}
