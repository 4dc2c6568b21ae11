/*
 * Runs SQL and record operations against a database provider chosen on each call from GetDatabase:
 * a database set through SetDatabase, or else the application's main business database. Most
 * methods only forward to GetDbProvider(). The others use the per-request SystemDataCache held in
 * the current HTTP context, or two helper repositories filled by EnsureRepositories, which has no
 * body in this class. Because the provider is resolved on every call, SetDatabase affects the
 * calls that follow on this instance.
 */
using DallaRen.Native;
using DallaRen.Expressions;
using static Core2.ResourceKeys;
using System.Text.RegularExpressions;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.db;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Model;

namespace DataAccess
{
    internal class MainDataAccess : MainDao, IDb
    {
        /// <summary>
        /// Null until SetDatabase is called; SetDatabase(null) switches back to the main business
        /// database.
        /// </summary>
        protected SysSetDatabase CustomDatabase;

        /// <summary>
        /// 当前数据库配置
        /// </summary>
        internal virtual SysSetDatabase GetDatabase()
        {
            if(CustomDatabase != null)
            {
                return CustomDatabase;
            }

            return QuanoTec.Sys.Global.AppEnvironment.MainBusinessDb;
        }

        /// <summary>
        /// 当前数据库配置
        /// </summary>
        internal virtual void SetDatabase(SysSetDatabase c)
        {
            CustomDatabase = c;
        }

        public ZmHash ExecHsHash(string sql)
        {
            return GetDbProvider().ExecHsHash(sql);
        }


        internal int InsertAndGetId(string c)
        {
            return GetDbProvider().InsertIdentity(c);
        }
        public object ExecScalar(string sql)
        {
            return GetDbProvider().ExecScalar(sql);
        }

        public ZmHashList ExecHsHashList(string sql)
        {
            return GetDbProvider().ExecHsHashList(sql);
        }

        internal int ExecuteCommand(string c)
        {
            return GetDbProvider().ExecNonQuery(c);
        }

        /// <summary>
        /// c chooses the path: true inserts and false updates, with the other arguments passed on
        /// unchanged and in the same order.
        /// </summary>
        internal void SaveRecord(bool c, string e, ZmStr2StrHash i, TalreViaParamList l, ZmStr2StrHash n, TalreViaParamList o)
        {
            if(c)
            {
                InsertRecord(e, i, l, n, o);
            }
            else
            {
                UpdateRecord(e, i, l, n, o);
            }
        }

        internal void UpdateRecord(string c, ZmStr2StrHash e, TalreViaParamList i, ZmStr2StrHash l, TalreViaParamList n)
        {
            GetDbProvider().Update(c, e, i, l, n);
        }
        internal void InsertRecord(string c, ZmStr2StrHash e, TalreViaParamList i, ZmStr2StrHash l, TalreViaParamList n)
        {
            GetDbProvider().Insert(c, e, i, l, n);
        }

        public virtual ZmHashList SearchList(ZmQueryTable mainTable, ZmQueryTableList subTables,
        ZmQueryConditionList queryCondition, ZmPager Pager, ZmSorterList Sorter)
        {
            return GetDbProvider().SearchList(mainTable, subTables, queryCondition, Pager, Sorter);
        }

        #region 自定义代码区域
        /// <summary>
        /// Cached after the first non-null lookup. A null result is not kept, so the HTTP context
        /// item is read again on the next call. The cache lives as long as this instance, so an
        /// instance that outlives a request keeps that request's context.
        /// </summary>
        DataAccess2.SystemDataCache contextCache;

        /// <summary>
        /// 请求上下文
        /// </summary>
        internal DataAccess2.SystemDataCache GetCurrentContext()
        {
            if(contextCache == null)
            {
                contextCache = HttpContextStatic.GetCurrentItem(Core2.ResourceKeys.akjo()) as DataAccess2.SystemDataCache;
            }

            return contextCache;
        }

        /// <summary>
        /// 请求上下文的逻辑上下文
        /// </summary>
        internal Core.PickListCache GetBusinessContext()
        {
            // If the HTTP context holds no such item, GetCurrentContext returns null and this line
            // throws NullReferenceException.
            return GetCurrentContext().GetContextInfo();
        }

        /// <summary>
        /// 辅助函数对象
        /// </summary>
        internal Storage.EntityResolver ItemRepository;

        internal Storage.CodeTableLookup BatchRepository;

        /// <summary>
        /// Each getter calls EnsureRepositories only while its own field is null. In this class
        /// that method does nothing, so both getters return null unless a derived class overrides
        /// it or the internal fields are assigned directly.
        /// </summary>
        internal Storage.EntityResolver GetHashRepository()
        {
            if(ItemRepository == null)
            {
                EnsureRepositories();
            }

            return ItemRepository;
        }

        internal Storage.CodeTableLookup GetListRepository()
        {
            if(BatchRepository == null)
            {
                EnsureRepositories();
            }

            return BatchRepository;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        protected virtual void EnsureRepositories()
        {
        }

        /// <summary>
        /// Reads the string under key e and stops if it is empty or contains anything other than
        /// word characters, dots and square brackets: "dbo.[Item_1]" passes, while "a b" and "a-b"
        /// return at once. A passing value is placed between two resource-key strings to build a
        /// query, which runs as a scalar. A non-null result is stored under key i; a null result
        /// leaves the hash unchanged.
        /// </summary>
        internal void FillHashValue(ZmHash c, string e, string i, string l)
        {
            string n = c.GetStringValue(e);

            if(string.IsNullOrEmpty(n) || !Regex.IsMatch(n, @"^[\w\.\[\]]+$"))
            {
                return;
            }

            string o = Core2.ResourceKeys.book() + n + Core2.ResourceKeys.aiyr();

            object p = ExecScalar(o);

            if(p != null)
            {
                c.SetValue(i, p);
            }
        }

        /// <summary>
        /// Forwards to the code-table lookup's MapListValues, passing the optional flag through;
        /// InsertList below forwards to the entity resolver's ResolveColumnValues instead.
        /// </summary>
        internal void UpdateList(ZmHashList c, string e, string i, string l, bool n = false)
        {
            GetListRepository().MapListValues(c, e, i, l, n);
        }

        internal void InsertList(ZmHashList c, string e, string i, string l, bool n = false)
        {
            GetHashRepository().ResolveColumnValues(c, e, i, l, n);
        }

        /// <summary>
        /// These hash helpers only choose a repository: LoadTableRows and MapValue go to the
        /// code-table lookup, and FillFromEntry goes to the entity resolver.
        /// </summary>
        internal void UpdateHashById(ZmHash c, string e)
        {
            GetListRepository().LoadTableRows(c, e);
        }

        internal void InsertHash(ZmHash c, string e, string i, string l)
        {
            GetListRepository().MapValue(c, e, i, l);
        }

        internal void SaveHash(ZmHash c, string e, string i, string l)
        {
            GetHashRepository().FillFromEntry(c, e, i, l);
        }

        internal virtual void MergeRecords(ZmHashList c, bool e, string i, ZmQueryConditionList l, TalreViaParamList n, TalreViaParamList o)
        {
            GetDbProvider().MergeTable(c, e, i, l, n, o);
        }

        /// <summary>
        /// 执行类
        /// </summary>
        internal BaseProvider GetDbProvider()
        {
            // Looked up on every call from the current GetDatabase() result; no provider is cached
            // on this instance.
            return QuanoTec.Sys.Global.AppEnvironment.GetCurDbByDb(GetDatabase());
        }
        #endregion

    }
}
