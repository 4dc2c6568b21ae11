/*
 * Keeps cached strings, ints, hashes and hash lists in one MemoryCache held in a static field, so
 * every InMemoryCache instance reads and writes the same entries. Each typed accessor passes the
 * key through the base class's ConvertCacheKey before touching the store, so readers and writers
 * agree on the stored key. Writes with a positive seconds value expire that long after being set;
 * the others never expire on a timer.
 */
using System;
using Microsoft.Extensions.Caching.Memory;
using com.jalvanix.ixritec.appcom.common.util;

namespace com.jalvanix.ixritec.appcom.common.framework
{
    /// <summary>
    /// InMemory cache
    /// </summary>
    public class InMemoryCache : BaseCache
    {
        /// <summary>
        /// Created once by the static constructor and shared by all instances; SetSharedCache
        /// replaces it for every instance at once.
        /// </summary>
        static MemoryCache sharedCache;

        internal static MemoryCache GetSharedCache()
        {
            return sharedCache;
        }

        internal static void SetSharedCache(MemoryCache cache)
        {
            sharedCache = cache;
        }

        static InMemoryCache()
        {
            SetSharedCache(new MemoryCache(new MemoryCacheOptions()));
        }
        public InMemoryCache()
        {
            IsSharedCache = true;
        }
        /// <summary>
        /// The config hash is not read; each call returns a new instance backed by the same shared
        /// cache.
        /// </summary>
        public static BaseCache CreateByConfig(ZmHash cacheConfig)
        {
            return new InMemoryCache();
        }

        #region local cache

        /// <summary>
        /// A missing key yields null.
        /// </summary>
        internal static object GetCacheValue(string CacheKey)
        {
            GetSharedCache().TryGetValue(CacheKey, out var ret);
            return ret;
        }

        internal static void SetCacheValue(string CacheKey, object value)
        {
            Microsoft.Extensions.Caching.Memory.CacheExtensions.Set(GetSharedCache(), CacheKey, value);
        }

        internal static void SetCacheValueSeconds(string CacheKey, object value, int Second)
        {
            if (Second > 0)
            {
                // The seconds are split into hours, minutes and seconds, so 3725 becomes 1 hour, 2
                // minutes and 5 seconds; Set with a TimeSpan makes the entry expire that long
                // after this write.
                TimeSpan time = new TimeSpan(Second / 60 / 60, Second / 60 % 60, Second % 60);
                Microsoft.Extensions.Caching.Memory.CacheExtensions.Set(GetSharedCache(), CacheKey, value, time);
            }
            else
            {
                // Zero or negative seconds store the entry with no timed expiry.
                Microsoft.Extensions.Caching.Memory.CacheExtensions.Set(GetSharedCache(), CacheKey, value);
            }
        }
        #endregion

        #region implement

        public override string GetCacheString(string CacheKey)
        {
            var cacheKey = ConvertCacheKey(CacheKey);
            var retData = GetCacheValue(cacheKey) as string;
            if (retData != null)
            {
                return retData;
            }

            // A value stored as something other than a string is converted with ZmUtil.toString
            // rather than returned as null.
            return com.jalvanix.ixritec.appcom.common.util.ZmUtil.toString(GetCacheValue(cacheKey));
        }

        public override void SetCacheString(string CacheKey, string objObject)
        {
            SetCacheValue(ConvertCacheKey(CacheKey), objObject);
        }
        public override void SetCacheStringSeconds(string CacheKey, string objObject, int Seconds)
        {
            SetCacheValueSeconds(ConvertCacheKey(CacheKey), objObject, Seconds);
        }



        public override ZmHash GetCacheHash(string CacheKey)
        {
            var retData = GetCacheValue(ConvertCacheKey(CacheKey)) as ZmHash;
            if (retData != null)
            {
                return retData;
            }

            // A missing entry or an entry of another type gives a new empty hash, not null.
            return new ZmHash();
        }

        public override void SetCacheHash(string CacheKey, ZmHash hash)
        {
            SetCacheValue(ConvertCacheKey(CacheKey), hash);
        }

        public override void SetCacheHashSeconds(string CacheKey, ZmHash hash, int Seconds)
        {
            SetCacheValueSeconds(ConvertCacheKey(CacheKey), hash, Seconds);
        }

        public override int GetCacheInt(string CacheKey)
        {
            var Obj = GetCacheValue(ConvertCacheKey(CacheKey));
            if (Obj is int)
            {
                return (int)Obj;
            }

            // Boxed ints are unboxed directly; any other value, null included, goes through
            // ZmUtil.toInt.
            return ZmUtil.toInt(Obj);
        }

        public override void SetCacheInt(string CacheKey, int objObject)
        {
            SetCacheValue(ConvertCacheKey(CacheKey), objObject);
        }
        public override void SetCacheIntSeconds(string CacheKey, int objObject, int Seconds)
        {
            SetCacheValueSeconds(ConvertCacheKey(CacheKey), objObject, Seconds);
        }

        public override ZmHashList GetCacheHashList(string CacheKey)
        {
            var retData = GetCacheValue(ConvertCacheKey(CacheKey)) as ZmHashList;
            if (retData != null)
            {
                return retData;
            }

            // As with hashes, a miss gives a new empty list rather than null.
            return new ZmHashList();
        }

        public override void SetCacheHashList(string CacheKey, ZmHashList objObject)
        {
            SetCacheValue(ConvertCacheKey(CacheKey), objObject);
        }
        public override void SetCacheHashListSeconds(string CacheKey, ZmHashList objObject, int Seconds)
        {
            // A null list is ignored here, while SetCacheHashList stores whatever it is given.
            if (objObject == null) return;
            SetCacheValueSeconds(ConvertCacheKey(CacheKey), objObject, Seconds);
        }

        public override void RemoveCache(string CacheKey)
        {
            var cacheKey = ConvertCacheKey(CacheKey);
            GetSharedCache().Remove(cacheKey);
        }

        #endregion
    }
}
