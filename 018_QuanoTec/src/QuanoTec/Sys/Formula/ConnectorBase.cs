/*
 * Acts as database provider and helper base for connectors. It returns the current business
 * database, reads code-table values, and builds cache keys from the connector name and an optional
 * sub-key. Code-table lookups go through a chain: the context item fetched via HttpContextStatic,
 * then its context info, then Settings. The context item is fetched once and kept in a field.
 * Self-keyed cache calls prefix the given key with GetCacheKey and a separator before delegating
 * to Storage.CacheAccess.
 */
using com.jalvanix.ixritec.appcom.common.db;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;

namespace QuanoTec.Sys.Formula
{
    public class ConnectorBase : global::DataAccess2.IDbProvider
    {
        public virtual void log(string str)
        {
            LogHelper.Write(str);
        }

        public string getImageDisplay(string fileFullName)
        {
            return global::App.Localization.FlowHelper.TruncateFileName(fileFullName);
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal BaseProvider GetDbProvider()
        {
            return GetCurDb();
        }

        /// <summary>
        /// Not cached here: each call asks AppEnvironment again, so the result follows the current
        /// business database.
        /// </summary>
        public BaseProvider GetCurDb()
        {
            return QuanoTec.Sys.Global.AppEnvironment.GetCurBusinessDb();
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal global::DataAccess2.SystemDataCache GetContextItem()
        {
            // Fetched lazily and then kept. If the lookup returns null or a different type, the
            // field stays null and the next call tries again.
            if (this.contextItem == null)
            {
                this.contextItem = (HttpContextStatic.GetCurrentItem(global::Core2.ResourceKeys.akjo()) as global::DataAccess2.SystemDataCache);
            }
            return this.contextItem;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal global::Core.PickListCache GetSessionState()
        {
            return GetContextItem().GetContextInfo();
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal global::Storage.EntityResolver GetRepository()
        {
            return GetSessionState().Definition;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal global::Storage.CodeTableLookup GetKeyValueStore()
        {
            return GetSessionState().Settings;
        }

        /// <summary>
        /// Resolves the store through GetContextItem, GetContextInfo and Settings on every call, so
        /// a null context item makes it throw.
        /// </summary>
        public string selectKeyValuesData(string plName, object key)
        {
            return GetKeyValueStore().LookupValue(plName, key);
        }

        public virtual string ConnectorName
        {
            get
            {
                return this.connectorName;
            }
            set
            {
                this.connectorName = value;
            }
        }

        public virtual string SubKey
        {
            get
            {
                return this.subKey;
            }
            set
            {
                this.subKey = value;
            }
        }

        public string BaseUrl
        {
            get
            {
                return this.baseUrl;
            }
            set
            {
                this.baseUrl = value;
            }
        }

        /// <summary>
        /// Example: ConnectorName "Orders" with SubKey "eu" gives "Orders", the separator, then
        /// "eu". A null or empty SubKey gives just "Orders".
        /// </summary>
        public virtual string GetCacheKey()
        {
            if (!string.IsNullOrEmpty(this.SubKey))
            {
                return this.ConnectorName + global::Core2.ResourceKeys.akgy() + this.SubKey;
            }
            return this.ConnectorName;
        }

        public ZmHash GetCacheHash(string key)
        {
            return global::Storage.CacheAccess.GetHash(key);
        }

        public ZmHash GetCacheHashSelfKey(string key)
        {
            // With the example above and key "x", the full key is "Orders", separator, "eu",
            // separator, "x".
            string text = this.GetCacheKey() + global::Core2.ResourceKeys.akgy() + key;
            return this.GetCacheHash(text);
        }

        public void SetCacheSelfKey(string key, ZmHash val, int second)
        {
            // Builds the key exactly as GetCacheHashSelfKey does, so a value stored here is read
            // back by that method when given the same key argument.
            string text = this.GetCacheKey() + global::Core2.ResourceKeys.akgy() + key;
            SetCache(text, val, second);
        }

        public void SetCache(string key, ZmHash val, int second)
        {
            // The key and second are passed unchanged to SetHashForSeconds.
            global::Storage.CacheAccess.SetHashForSeconds(key, val, second);
        }

        private global::DataAccess2.SystemDataCache contextItem;

        private string connectorName;

        private string subKey;

        private string baseUrl;
    }
}
