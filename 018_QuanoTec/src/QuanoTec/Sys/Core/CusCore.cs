/*
 * Generic service base whose helpers all forward to the model store returned by GetStore. The base
 * GetStore returns null, so a subclass must override it with its data-access object before any
 * helper is usable; ProjectTemplateService, SysProjectService and SysTaskService do so. The
 * helpers cover raw SQL, saving, updating and inserting records with field and condition hashes,
 * list queries with paging and sorting, lookup-list caches and single-model operations.
 */
using com.jalvanix.ixritec.appcom.common.util;
using com.jalvanix.ixritec.appcom.common.db;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Global;
using App.Wrappers;
using DataAccess;

namespace QuanoTec.Sys.Core
{
    /// <summary>
    /// 自定义业务通用层
    /// </summary>
    /// <typeparam name="M"></typeparam>
    public class CusCore<M> : MainService where M : CusModel, new()
    {

        /// <summary>
        /// 对自定义数据库表格操作
        /// </summary>
        internal virtual ModelServiceBase<M> GetStore() { return null; }

            /// <summary>
            /// Each helper calls GetStore again, so an override that builds a new object per call
            /// gives every helper call a fresh store.
            /// </summary>
            internal ZmHash QueryHash(string sql)
            {
                return GetStore().ExecHsHash(sql);
            }
            /// <summary>
            /// The store must also be a MainDataAccess; if it is not, the cast throws
            /// InvalidCastException.
            /// </summary>
            internal int ExecuteCommand(string sql)
            {
                return ((MainDataAccess)GetStore()).InsertAndGetId(sql);
            }
            internal object QueryScalar(string sql)
            {
                return GetStore().ExecScalar(sql);
            }
            internal ZmHashList QueryHashList(string sql)
            {
                return GetStore().ExecHsHashList(sql);
            }
            internal int RunSql(string sql)
            {
                return GetStore().ExecuteCommand(sql);
            }
            /// <summary>
            /// flag is passed through unchanged to SaveRecord, and its meaning is decided by the
            /// store.
            /// </summary>
            internal void ExecuteSqlWithOptions(bool flag, string sql, ZmStr2StrHash fields, TalreViaParamList fieldParams, ZmStr2StrHash where, TalreViaParamList whereParams)
            {
                GetStore().SaveRecord(flag, sql, fields, fieldParams, where, whereParams);
            }
            internal void ExecuteSqlWithHashes(string sql, ZmStr2StrHash fields, TalreViaParamList fieldParams, ZmStr2StrHash where, TalreViaParamList whereParams)
            {
                GetStore().UpdateRecord(sql, fields, fieldParams, where, whereParams);
            }

            /// <summary>
            /// This makes the same store call as ExecuteSqlWithHashes but passes null for both hash
            /// arguments, so only the parameter lists are supplied.
            /// </summary>
            internal void ExecuteSqlWithParams(string sql, TalreViaParamList fieldParams, TalreViaParamList whereParams)
            {
                GetStore().UpdateRecord(sql, null, fieldParams, null, whereParams);
            }
            internal void RunSqlWithHashes(string sql, ZmStr2StrHash fields, TalreViaParamList fieldParams, ZmStr2StrHash where, TalreViaParamList whereParams)
            {
                GetStore().InsertRecord(sql, fields, fieldParams, where, whereParams);
            }
            /// <summary>
            /// Virtual, so a subclass can replace how value and condition hashes are applied; the
            /// base returns the result of the store's ExecuteSql.
            /// </summary>
            internal virtual int ApplyHashes(ZmHash values, ZmHash where)
            {
                return GetStore().ExecuteSql(values, where);
            }
            /// <summary>
            /// 取得下拉列表数据源缓存字典
            /// </summary>
            /// <param name="plName"></param>
            /// <returns></returns>
            public ZmHash getSelectKeyValues(string plName)
            {
                // Looks up plName in the Tables of the store's list repository and casts the entry
                // to ZmHash.
                return (ZmHash)GetStore().GetListRepository().Tables[plName];
            }
            /// <summary>
            /// 执行自定义查询方法，并返回数据列表
            /// </summary>
            /// <param name="conditions"></param>
            /// <param name="pager"></param>
            /// <param name="sorters"></param>
            /// <returns></returns>
            internal ZmHashList SearchHashList(ZmQueryConditionList conditions, ZmPager pager, ZmSorterList sorters)
            {
                // conditions, pager and sorters are handed to the store's QueryList unchanged.
                return GetStore().QueryList(conditions, pager, sorters);
            }
            /// <summary>
            /// Forwards the key to the store method InsertAndGetId and returns its M result.
            /// </summary>
            internal M FindModel(string key)
            {
                return GetStore().InsertAndGetId(key);
            }
            /// <summary>
            /// Save and delete both forward to the store's OnResult overloads, one taking the model
            /// and one the key, and pass result along for the store to fill.
            /// </summary>
            internal void SaveModel(M model, ZmReturnMsg result)
            {
                GetStore().OnResult(model, result);
            }
            internal void UpdateModel(M model, ZmReturnMsg result)
            {
                // Forwards the model and result to the store's PrepareParams.
                GetStore().PrepareParams(model, result);
            }
            internal void DeleteByKey(string key, ZmReturnMsg result)
            {
                GetStore().OnResult(key, result);
            }
        }
    
}
