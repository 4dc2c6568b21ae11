/*
 * Gives the script engine access to the database, the cache and per-request lookups through
 * DataAccess2.IDbProvider. It resolves the current business database from the application
 * environment and reads the per-request context from the HTTP request items. Cache keys are built
 * from a table name and an optional suffix. Query rows from the provider are copied into a
 * PagedResult together with the pager and sorters that were used.
 */
using System;
using DallaRen.Expressions;
using DallaRen.Native;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.db;
using App.Wrappers;
using Core;
using Storage;
using QuanoTec;
using Newtonsoft.Json;
namespace App.Localization
{
    class DataService : DataAccess2.IDbProvider
    {

        /// <summary>
        /// Filled lazily by RequestState and reused for the life of this instance, so a later
        /// request served by the same instance still sees the cache read for the first one.
        /// </summary>
        private DataAccess2.SystemDataCache systemDataCache;

        public virtual void WriteLog(string message)
        {
            com.jalvanix.ixritec.appcom.common.util.LogHelper.Write(message);
        }
        public string FormatName(string c)
        {
            return FlowHelper.TruncateFileName(c);
        }
        internal BaseProvider CurrentDb()
        {
            return GetCurDb();
        }
        /// <summary>
        /// Resolved again on every call, so this object holds no database of its own.
        /// </summary>
        public BaseProvider GetCurDb()
        {
            return QuanoTec.Sys.Global.AppEnvironment.GetCurBusinessDb();
        }
        internal DataAccess2.SystemDataCache RequestState()
        {
            //Http请求上下文
            if (systemDataCache == null)
            {
                // A missing item, or one that is not a SystemDataCache, gives null; null is not
                // kept, so the lookup is retried on the next call.
                systemDataCache = com.jalvanix.ixritec.appcom.common.framework.HttpContextStatic.GetCurrentItem(Core2.ResourceKeys.akjo()) as DataAccess2.SystemDataCache;
            }
            return systemDataCache;
        }
        internal Core.PickListCache GetServices()
        {
            // GetServices, GetScopeContext and GetFormatter all go through RequestState, so they
            // need the request item to be present.
            return RequestState().GetContextInfo();
        }
        internal Storage.EntityResolver GetScopeContext()
        {
            return GetServices().Definition;
        }
        internal Storage.CodeTableLookup GetFormatter()
        {
            return GetServices().Settings;
        }
       
        public string FormatWithValue(string c, object pa)
        {
            // Resolves c through the per-request code table lookup and passes pa along unchanged.
            return GetFormatter().LookupValue(c, pa);
        }
        string tableName;
        public virtual string GetTableName()
        {
            return tableName;
        }
        public virtual void SetTableName(string a)
        {
            tableName = a;
        }
        string tableSuffix;
        public virtual string GetTableSuffix()
        {
            return tableSuffix;
        }
        public virtual void SetTableSuffix(string a)
        {
            tableSuffix = a;
        }
        string keyPrefix;
        public string GetKeyPrefix()
        {
            return keyPrefix;
        }
        public void SetKeyPrefix(string v)
        {
            this.keyPrefix = v;
        }
        public virtual String GetFullTableName()
        {
            // With table X and suffix S the result is X, then the separator from akgy, then S; a
            // null or empty suffix gives the bare table name, which may itself be null.
            if (!string.IsNullOrEmpty(GetTableSuffix()))
            {
                return GetTableName() + Core2.ResourceKeys.akgy() + GetTableSuffix();
            }
            else
            {
                return GetTableName();
            }
        }
        public ZmHash LoadHashByKey(string c)
        {
            return Storage.CacheAccess.GetHash(c);
        }
        public ZmHash LoadHashForKey(string e)
        {
            // Matches the key that SaveHash writes, so SaveHash(e, ...) followed by
            // LoadHashForKey(e) finds the same entry while the table name and suffix stay the
            // same.
            string key = GetFullTableName() + Core2.ResourceKeys.akgy() + e;
            return LoadHashByKey(key);
        }

        public void SaveHash(string e, ZmHash v, int r)
        {
            string key = GetFullTableName() + Core2.ResourceKeys.akgy() + e;
            StoreHash(key, v, r);
        }
        /// <summary>
        /// r is the lifetime in seconds handed to the cache.
        /// </summary>
        public void StoreHash(string k, ZmHash v, Int32 r)
        {
            Storage.CacheAccess.SetHashForSeconds(k, v, r);
        }
        /// <summary>
        /// 提供给引擎的查询函数
        /// </summary>
        public virtual void QueryEntities(App.Wrappers.PagedResult<object> list, ZmQueryTable ta, ZmQueryTableList jl, ZmQueryConditionList conditions, ZmPager pager, ZmSorterList sl)
        {
            // Always uses the current business database; call QueryEntitiesWith to query another
            // provider.
            BaseProvider provider = GetCurDb();
            QueryEntitiesWith(provider, list, ta, jl, conditions, pager, sl);
        }

        public virtual void QueryEntitiesWith(BaseProvider provider, App.Wrappers.PagedResult<object> list, ZmQueryTable ta, ZmQueryTableList jl, ZmQueryConditionList conditions, ZmPager pager, ZmSorterList sl)
        {
            // Rows are fetched with paging and sorting applied, entity names are set by the
            // provider, and the rows are then copied into list; the final state of list comes from
            // FillResultPaged, which sets Models, Pager and Sorters.
            ZmHashList indexSqlHashList = provider.SearchList(ta, jl, conditions, pager, sl);
            provider.HashListToEntityName(indexSqlHashList);
            FillResult(list, indexSqlHashList);
            FillResultPaged(list, indexSqlHashList, pager, sl);
        }
        public virtual void FillResultPaged(App.Wrappers.PagedResult<object> list, ZmHashList indexSqlHashList, ZmPager pager, ZmSorterList sl)
        {
            FillResult(list, indexSqlHashList);
            list.Pager = pager;
            list.Sorters = sl;
        }
        /// <summary>
        /// 提供给引擎的查询函数
        /// </summary>
        public virtual void FillResult(App.Wrappers.PagedResult<object> list, ZmHashList indexSqlHashList)
        {
            // Replaces any existing Models, so earlier contents of list are dropped; an empty hash
            // list leaves Models empty but not null.
            list.Models = new QuanoTec.Sys.Formula.ZmModelList<object>();
            foreach (ZmHash m in indexSqlHashList)
            {
                list.Models.Add(m);
            }
        }
    }
}
