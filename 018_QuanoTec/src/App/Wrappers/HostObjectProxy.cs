/*
 * Gives a script-visible object, built on a given prototype, direct access to a database context
 * and to a cache. Each database method passes its arguments unchanged to the MainDataAccess held
 * in hostContext, which it reads through the virtual GetHostContext, so a subclass that overrides
 * that accessor redirects every such call. The settings methods call static CacheAccess members
 * and share no state with the database side. The remaining helpers write entries into a ZmHash
 * under keys and values looked up from ResourceKeys, and some of them attach a nested hash.
 */
using com.jalvanix.ixritec.appcom.common.db;
using com.jalvanix.ixritec.appcom.common.framework;
using Core2;
using Storage;

namespace App.Wrappers
{
    internal class HostObjectProxy : DallaRen.Native.JsObject
    {
        /// <summary>
        /// Assigned only through SetHostContext, and both constructors call it; because that setter
        /// is virtual, a subclass override runs during construction, before the subclass
        /// constructor body.
        /// </summary>
        private DataAccess.MainDataAccess hostContext;

        /// <summary>
        /// Creates its own MainDataAccess, so each proxy built this way holds a separate context.
        /// </summary>
        internal HostObjectProxy(DallaRen.Native.JsObject prototype) : base(prototype)
        {
            SetHostContext(new DataAccess.MainDataAccess());
        }

        /// <summary>
        /// Shares the caller's context; with the default accessors a null context is stored as is
        /// and fails only when a data method calls into it.
        /// </summary>
        internal HostObjectProxy(DataAccess.MainDataAccess context, DallaRen.Native.JsObject prototype) : base(prototype)
        {
            SetHostContext(context);
        }

        /// <summary>
        /// Every data method reads the context through this virtual accessor rather than the field,
        /// so overriding it changes where all of them send their calls.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal virtual DataAccess.MainDataAccess GetHostContext()
        {
            return hostContext;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal virtual void SetHostContext(DataAccess.MainDataAccess context)
        {
            hostContext = context;
        }

        /// <summary>
        /// The SQL text is handed to ExecHsHash as given, and its single result hash is returned.
        /// </summary>
        internal ZmHash ExecHash(string sql)
        {
            return GetHostContext().ExecHsHash(sql);
        }

        internal void SetActiveRequest(ZmActiveRequest request)
        {
        }

        internal virtual ZmHashList ExecHashList(string sql)
        {
            return GetHostContext().ExecHsHashList(sql);
        }

        /// <summary>
        /// The returned int is whatever InsertAndGetId yields; nothing is counted here.
        /// </summary>
        internal virtual int ExecCount(string sql)
        {
            return GetHostContext().InsertAndGetId(sql);
        }

        internal virtual int ExecScalar(string sql)
        {
            // Returns the int result of ExecuteCommand unchanged.
            return GetHostContext().ExecuteCommand(sql);
        }

        internal virtual ZmHashList SearchList4(ZmQueryTable table, ZmQueryTableList joinTables, ZmQueryConditionList conditions, ZmPager pager, ZmSorterList sorters)
        {
            // All five query parts pass through untouched; any joining, paging and sorting happen
            // inside SearchList.
            return GetHostContext().SearchList(table, joinTables, conditions, pager, sorters);
        }

        /// <summary>
        /// isInsert is passed to SaveRecord, and the values and the keys each travel with their own
        /// parameter list.
        /// </summary>
        internal void RunSqlCommand(bool isInsert, string tableName, ZmStr2StrHash values, TalreViaParamList valueParams, ZmStr2StrHash keys, TalreViaParamList keyParams)
        {
            GetHostContext().SaveRecord(isInsert, tableName, values, valueParams, keys, keyParams);
        }

        /// <summary>
        /// This method and the four after it pass a hash or list together with the table, key field
        /// and field list; the bool flag is never read here.
        /// </summary>
        internal void WriteHashFields(ZmHash hash, string tableName, string keyField, string fields)
        {
            GetHostContext().FillHashValue(hash, tableName, keyField, fields);
        }

        internal void ApplyHashFields(ZmHash hash, string tableName, string keyField, string fields)
        {
            GetHostContext().SaveHash(hash, tableName, keyField, fields);
        }

        internal void MergeHashFields(ZmHash hash, string tableName, string keyField, string fields)
        {
            GetHostContext().InsertHash(hash, tableName, keyField, fields);
        }

        internal void WriteHashListFields(ZmHashList list, string tableName, string keyField, string fields, bool flag)
        {
            GetHostContext().UpdateList(list, tableName, keyField, fields, flag);
        }

        internal void MergeHashListFields(ZmHashList list, string tableName, string keyField, string fields, bool flag)
        {
            GetHostContext().InsertList(list, tableName, keyField, fields, flag);
        }

        internal void WriteHashKey(ZmHash hash, string tableName)
        {
            GetHostContext().UpdateHashById(hash, tableName);
        }

        internal virtual void UpdateHashList(ZmHashList list, bool flag, string tableName, ZmQueryConditionList conditions, TalreViaParamList valueParams, TalreViaParamList keyParams)
        {
            // Arguments reach MergeRecords in the same order they arrive.
            GetHostContext().MergeRecords(list, flag, tableName, conditions, valueParams, keyParams);
        }

        /// <summary>
        /// Settings go to static CacheAccess calls rather than hostContext, so every proxy reaches
        /// the same calls whatever its context.
        /// </summary>
        public void SetSetting(string key, string value)
        {
            CacheAccess.SetString(key, value);
        }

        public void SetIntSetting(string key, int value)
        {
            CacheAccess.SetInt(key, value);
        }

        public string GetSetting(string key)
        {
            return CacheAccess.GetString(key);
        }

        public void RemoveSetting(string key)
        {
            CacheAccess.Remove(key);
        }

        public int GetIntSetting(string key)
        {
            return CacheAccess.GetInt(key);
        }

        public ZmHash GetSettingHash(string key)
        {
            return CacheAccess.GetHash(key);
        }

        public ZmHashList GetSettingHashList(string key)
        {
            return CacheAccess.GetHashList(key);
        }

        /// <summary>
        /// The seconds argument is passed to SetIntForSeconds together with the value.
        /// </summary>
        public void SetIndexedSetting(string key, int value, int seconds)
        {
            CacheAccess.SetIntForSeconds(key, value, seconds);
        }

        public void SetScopedSetting(string key, string value, int seconds)
        {
            CacheAccess.SetStringForSeconds(key, value, seconds);
        }

        internal ZmHash CreateDefaultHash()
        {
            // Both keys receive the same ResourceKeys.akle value, which is the value
            // FillHashWithDefault writes under the first key.
            return new ZmHash{{ResourceKeys.akqt(), ResourceKeys.akle()}, {ResourceKeys.akqu(), ResourceKeys.akle()}};
        }

        internal void FillHashWithValue(ZmHash hash, string message)
        {
            // Uses Set for both keys; only the value written under the first key differs from
            // FillHashWithDefault.
            hash.Set(ResourceKeys.akqt(), ResourceKeys.aklf());
            hash.Set(ResourceKeys.akqu(), message);
        }

        internal void FillHashWithDefault(ZmHash hash, string message)
        {
            hash.Set(ResourceKeys.akqt(), ResourceKeys.akle());
            hash.Set(ResourceKeys.akqu(), message);
        }

        internal void FillNestedHash(ZmHash hash, string target, string first, string second)
        {
            // Writes three top-level values, then builds a fresh two-entry hash from first and
            // second and attaches it with Add.
            hash.Set(ResourceKeys.akqt(), ResourceKeys.blys());
            hash.Set(ResourceKeys.akqu(), ResourceKeys.bmeg());
            hash.Set(ResourceKeys.azmr(), target);
            ZmHash nested = new ZmHash();
            nested.Add(ResourceKeys.bmsa(), first);
            nested.Add(ResourceKeys.bmsb(), second);
            hash.Add(ResourceKeys.ajzn(), nested);
        }

        internal void FillDefaultHash(ZmHash hash)
        {
            hash.Set(ResourceKeys.akqt(), ResourceKeys.brys());
            hash.Set(ResourceKeys.akqu(), ResourceKeys.akix());
        }

        internal void FillRequestHash(ZmHash hash, string first, string second, string third, string fourth, ZmHash extra = null)
        {
            // Writes two fixed values, then builds a request hash from the four strings and extra
            // and stores it under bryw with Set.
            hash.Set(ResourceKeys.akqt(), ResourceKeys.aqxl());
            hash.Set(ResourceKeys.akqu(), ResourceKeys.bryt());
            ZmHash request = new ZmHash();
            request.Add(ResourceKeys.bryu(), first);
            request.Add(ResourceKeys.aiig(), second);
            request.Add(ResourceKeys.aqif(), third);
            request.Add(ResourceKeys.bryv(), fourth);
            // A null extra becomes an empty hash, so the request entry under ajvo is always
            // present.
            if (extra == null)
            {
                extra = new ZmHash();
            }

            request.Add(ResourceKeys.ajvo(), extra);
            hash.Set(ResourceKeys.bryw(), request);
        }

        internal ZmActiveRequest CreateActiveRequest()
        {
            return null;
        }

        internal ZmHash CreateHash(string first, string second)
        {
            return null;
        }

        internal void ApplyActiveRequest(ZmActiveRequest request)
        {
        }
    }
}
