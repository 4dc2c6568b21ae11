/*
 * Reads configuration values from the JSON held in the default global's ResourceRoot. It also
 * builds database, cache and file-store providers through the framework register. Every value
 * lookup reloads and parses that JSON through LoadConfigHash, and dotted keys walk into nested
 * hashes. The typed getters turn a missing value into null, 0, false or an empty hash.
 */
namespace com.jalvanix.ixritec.appcom.common.framework
{
    using System;
    using com.jalvanix.ixritec.appcom.common.util;
    using Core2;

    public class ZmConfig
    {
        internal static string GetConfigString(string key)
        {
            object obj = GetConfigObject(key);
            if (obj == null)
            {
                return null;
            }
            return obj.ToString();
        }
        /// <summary>
        /// Only a missing value yields 0. Convert.ToInt32 throws when the stored value cannot be
        /// converted.
        /// </summary>
        internal static int GetConfigInt(string key)
        {
            object obj = GetConfigObject(key);
            if (obj == null)
            {
                return 0;
            }
            return System.Convert.ToInt32(obj);
        }
        public static bool GetBoolValue(string key)
        {
            object obj = GetConfigObject(key);
            if (obj == null)
            {
                return false;
            }
            return System.Convert.ToBoolean(obj);
        }
        public static ZmHash GetHashValue(string key)
        {
            // Returns an empty hash when the value is missing or is not a hash.
            ZmHash hash = GetConfigObject(key) as ZmHash;
            if(hash != null){
                return hash;
            }
            return new ZmHash();
        }
        internal static object GetConfigObject(string key)
        {
            // The whole config is loaded before the key is checked, so even an empty key costs a
            // load.
            ZmHash cfgHash = LoadConfigHash();
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }
            key = key.Trim();
            // For "db.main.port" the loop steps into hash "db", then "main", and reads "port" from
            // that hash.
            if (key.Contains('.'))
            {
                string[] keys = key.Split('.');
                key = keys[keys.Length - 1];
                for (int i = 0; i < keys.Length - 1; i++)
                {
                    cfgHash = cfgHash.GetHashValue(keys[i]);
                }
            }
            return cfgHash.GetVal(key);
        }
        private static ZmHash LoadConfigHash()
        {
            string gname = ResourceKeys.DefaultGlobalName();
            System.Text.StringBuilder sbErr = new System.Text.StringBuilder();
            QuanoTec.Sys.Model.SysGlobal sysGlobal = QuanoTec.Sys.Core.LoadGenData.LoadGlobalCache(gname, sbErr);
            ZmHash cfgHash = new ZmHash();
            // An empty ResourceRoot leaves an empty hash, so every lookup then misses.
            if (!string.IsNullOrEmpty(sysGlobal.ResourceRoot))
            {
                cfgHash = JsonHelper.JsonToHash(sysGlobal.ResourceRoot);
            }
            return cfgHash;
        }
        internal static string GetMainConnectionString(string key)
        {
            string cn = QuanoTec.Sys.Global.AppEnvironment.MainBusinessDb.ConnStr;
            return cn;
        }
        public static com.jalvanix.ixritec.appcom.common.db.BaseProvider getDb(string name)
        {
            QuanoTec.Sys.DAL.SysSetDatabaseDal dal = new QuanoTec.Sys.DAL.SysSetDatabaseDal();
            QuanoTec.Sys.Model.SysSetDatabase setModel = null;
            System.Text.StringBuilder sbErr = new System.Text.StringBuilder();
            // Throws when no database setting has this name; the message ends with the name.
            if (!dal.SelectByName(name, out setModel, ref sbErr))
            {
                throw new System.Exception(ResourceKeys.DatabaseNotFoundMessage() + name);
            }
            return QuanoTec.Sys.Formula.FrameRegister.GetDatabaseProvider(setModel);
        }
        public static BaseCache CreateCache(string cacheType, ZmHash curData)
        {
            BaseCache cache = QuanoTec.Sys.Formula.FrameRegister.CreateCache(cacheType, curData);
            // A null from the register means no cache of that type exists, so an in-memory cache
            // is built from the same data instead.
            if (cache == null)
            {
                return InMemoryCache.CreateByConfig(curData);
            }
            return cache;
        }
        internal static com.jalvanix.ixritec.appcom.common.db.BaseFileDb CreateFileDb(string typeName, ZmHash curData)
        {
            return QuanoTec.Sys.Formula.FrameRegister.CreateFileDb(typeName, curData);
        }
        internal static BaseCache CreateDefaultCache()
        {
            QuanoTec.Sys.Model.SysGlobal sys = QuanoTec.Sys.Global.AppEnvironment.CurGlobal;
            ZmHash curData = new ZmHash();
            // Uses the current global's owner as the cache type unless it is empty or names no
            // cache, and passes its contact and attempts values as the cache arguments and
            // connection. Unlike CreateCache, a null from the register is returned as is here.
            if (sys != null && !string.IsNullOrEmpty(sys.GetOwner()) && sys.GetOwner() != ResourceKeys.NoCacheType())
            {
                curData.Add(ResourceKeys.CacheArgsKey(), sys.GetContact());
                curData.Add(ResourceKeys.CacheConnKey(), sys.GetAttempts());
                return QuanoTec.Sys.Formula.FrameRegister.CreateCache(sys.GetOwner(), curData);
            }
            // With no usable cache type, an in-memory cache is built from an empty hash.
            return InMemoryCache.CreateByConfig(curData);
        }
    }
}
namespace Storage
{
    using System;

    internal class ReservedHolder
    {
        public ReservedHolder()
        {
        }
    }
}
