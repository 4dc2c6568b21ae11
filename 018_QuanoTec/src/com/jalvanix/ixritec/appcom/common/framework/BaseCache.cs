/*
 * Base for cache back ends: it holds the shared-cache flag, names the host, port and share config
 * keys, and builds hash, int and hash-list storage on top of string operations. Every typed getter
 * and setter converts to or from a string and goes through GetCacheString, SetCacheString or
 * SetCacheStringSeconds. These three return null or do nothing here, so a subclass that overrides
 * them gives all the typed methods real storage. ConvertCacheKey is a separate hook that prefixes
 * keys with the current project id.
 */
using System;

namespace com.jalvanix.ixritec.appcom.common.framework
{
    /// <summary>
    /// 缓存操作基类，提供缓存操作能力
    /// </summary>
    public class BaseCache
    {
        private bool iof;
        public const string CacheConfigDataKeyHost = "host";
        /// <summary>
        /// 支持缓存的共享
        /// </summary>
        public bool IsSharedCache {
            get {
                return iof;
            }
            set {
                iof = value;
            }
        }
        public const string CacheConfigDataKeyPort = "port";
        /// <summary>
        /// 当共享工程时给出存储的工程标识，避免不同工程数据冲突
        /// </summary>
        public virtual string ConvertCacheKey(string CacheKey)
        {
            // When sharing is on and a current project is set, the key is prefixed with the
            // project id followed by the ResourceKeys.akgy() text. For example, project 42 and key
            // "user" give "42", that text, then "user". Otherwise the key is returned unchanged.
            if (IsSharedCache && QuanoTec.Sys.Global.AppEnvironment.CurProject!=null) {
                return QuanoTec.Sys.Global.AppEnvironment.CurProject.ProjectId.ToString()+Core2.ResourceKeys.akgy()+CacheKey;
            }
            return CacheKey;
        }
        /// <summary>
        /// 当共享工程时还需要给出共享的标识
        /// 多个窗口共享时，需要配置这个共享标识
        /// </summary>
        public const string CacheConfigDataKeyShare = "share";
        /// <summary>
        /// 获取字符串类型缓存的值
        /// </summary>
        public virtual string GetCacheString(string CacheKey) {
            return null;
        }
        /// <summary>
        /// 设置字符串类型缓存数据
        /// </summary>
        public virtual void SetCacheString(string CacheKey, string objObject) { }
        /// <summary>
        /// 设置字符串类型缓存数据并执行超时周期
        /// </summary>
        /// <param name="CacheKey">字符串缓存的数据KEY值</param>
        /// <param name="objObject">缓存的数据</param>
        /// <param name="Seconds">超时缓存时间，如果为0为永久存储在缓存</param>
        public virtual void SetCacheStringSeconds(string CacheKey, string objObject, int Seconds)
        {

        }

        /// <summary>
        /// 获取Hash类型缓存的值
        /// </summary>
        public virtual ZmHash GetCacheHash(string CacheKey)
        {
            string json = GetCacheString(CacheKey);
            // Returns null when nothing is stored; an empty string still passes this check and
            // goes to the JSON parser.
            if (json != null)
            {
                return com.jalvanix.ixritec.appcom.common.util.JsonHelper.JsonToHash(json);
            }            
            return null;
        }

        /// <summary>
        /// 设置Hash类型缓存数据
        /// </summary>
        public virtual void SetCacheHash(string CacheKey, ZmHash hash)
        {
            string json = null;
            // A null hash is passed on as a null string rather than skipped, unlike
            // SetCacheHashList, which writes nothing for null.
            if (hash != null)
            {
                json = com.jalvanix.ixritec.appcom.common.util.JsonHelper.HashToJson(hash);
            }
            SetCacheString(CacheKey, json);
        }

        public virtual void SetCacheHashSeconds(string CacheKey, ZmHash hash, int Seconds)
        {
            string json = null;
            if (hash != null)
            {
                json = com.jalvanix.ixritec.appcom.common.util.JsonHelper.HashToJson(hash);
            }
            SetCacheStringSeconds(CacheKey, json, Seconds);
        }

        public virtual int GetCacheInt(string CacheKey)
        {
            string value = GetCacheString(CacheKey);
            // Missing and empty values both read as 0, so a stored 0 and an absent key look the
            // same. A non-numeric string makes Convert.ToInt32 throw a FormatException.
            if (com.jalvanix.ixritec.appcom.common.util.StringUtil.IsNullOrEmpty(value))
            {
                return 0;
            }
            return Convert.ToInt32(value);
        }

        public virtual void SetCacheInt(string CacheKey, int objObject)
        {
            SetCacheString(CacheKey, objObject.ToString()?? Core2.ResourceKeys.ahpr());
        }
        /// <summary>
        /// 设置int类型缓存数据并执行超时周期
        /// </summary>
        public virtual void SetCacheIntSeconds(string CacheKey, int objObject, int Seconds)
        {
            SetCacheStringSeconds(CacheKey, objObject.ToString()?? Core2.ResourceKeys.ahpr(), Seconds);
        }

        public virtual ZmHashList GetCacheHashList(string CacheKey)
        {
            string json = GetCacheString(CacheKey);
            // Unlike GetCacheHash, a missing or empty value gives a new empty list, never null.
            if (com.jalvanix.ixritec.appcom.common.util.StringUtil.IsNullOrEmpty(json))
            {
                return new ZmHashList();
            }
            return com.jalvanix.ixritec.appcom.common.util.JsonHelper.ParseHashList(json);
        }

        public virtual void SetCacheHashList(string CacheKey, ZmHashList objObject)
        {
            // A null list returns before any write, so this call leaves an existing entry
            // untouched; the timed variant below behaves the same way.
            if (objObject == null)
            {
                return;
            }
            SetCacheString(CacheKey, com.jalvanix.ixritec.appcom.common.util.JsonHelper.HashListToJson(objObject));
        }
        /// <summary>
        /// 设置hash列表类型缓存数据并执行超时周期
        /// </summary>
        public virtual void SetCacheHashListSeconds(string CacheKey, ZmHashList objObject, int Seconds)
        {
            if (objObject == null)
            {
                return;
            }
            SetCacheStringSeconds(CacheKey, com.jalvanix.ixritec.appcom.common.util.JsonHelper.HashListToJson(objObject), Seconds);
        }

        public virtual void RemoveCache(string CacheKey)
        {
        }
    }

}
