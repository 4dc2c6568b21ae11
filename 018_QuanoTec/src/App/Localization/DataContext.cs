/*
 * Holds one script run's environment: a primary and a secondary database provider, references to
 * the request, session and global hashes, a log writer with its level, and a private hash store
 * for key/value access. The runtime context is looked up from the current HTTP item on first use
 * and kept in _Cur. The session, config and formatter are all reached through that context, by way
 * of GetContextInfo and its Definition and Settings members. LogMessage passes text to the
 * configured writer when one is set, and always to LogHelper as well.
 */
using com.jalvanix.ixritec.appcom.common.db;
using com.jalvanix.ixritec.appcom.common.framework;
using Storage;
using Core2;
using Core;
using DataAccess2;
using com.jalvanix.ixritec.appcom.common.util;

namespace App.Localization
{
    /// <summary>
    /// 运行的全局环境
    /// </summary>
    class DataContext : IDbProvider
    {
        /// <summary>
        /// Primary provider, returned both by GetPrimaryDb and by GetCurDb, so changing it with
        /// SetPrimaryDb changes what GetCurDb callers get.
        /// </summary>
        private BaseProvider _BaseProvider;

        /// <summary>
        /// Secondary provider, which the script class hands to scripts through its PlatDBObj
        /// member.
        /// </summary>
        private BaseProvider _PlatProvider;

        /// <summary>
        /// Filled lazily by GetRuntimeContext, and not refreshed once it holds a non-null value.
        /// </summary>
        private SystemDataCache _Cur;

        /// <summary>
        /// Request, session and global hashes are only stored here; they stay null until their
        /// setters are called, and script code reaches them through the script class's hash
        /// getters.
        /// </summary>
        private ZmHash _RequestHash;

        private ZmHash _SessionHash;

        private QuanoTec.Util.Com.DelLogWriter _WriteHandle;

        /// <summary>
        /// Passed as the third argument to the log writer; scripts read and change it through the
        /// VAR property.
        /// </summary>
        private int _LogLevel;

        private ZmHash _GlobalHash;

        public virtual void LogMessage(string strInfo)
        {
            // The writer is optional, but the LogHelper call below runs either way, so with a
            // writer set each message goes to both outputs.
            if (GetLogWriter() != null)
            {
                GetLogWriter()(QuanoTec.Util.Com.LogType.SystemInformation, strInfo, GetLogLevel());
            }
            LogHelper.Write(strInfo);
        }
        public string ResolveText(string strText)
        {
            return FlowHelper.TruncateFileName(strText);
        }
        internal BaseProvider GetPrimaryDb()
        {
            return _BaseProvider;
        }

        internal void SetPrimaryDb(BaseProvider value)
        {
            _BaseProvider = value;
        }

        public BaseProvider GetCurDb()
        {
            return GetPrimaryDb();
        }

        internal BaseProvider GetSecondaryDb()
        {
            return _PlatProvider;
        }

        internal void SetSecondaryDb(BaseProvider value)
        {
            _PlatProvider = value;
        }
        internal SystemDataCache GetRuntimeContext()
        {
            // If the item is missing or is not a SystemDataCache, the cast yields null and the
            // lookup is tried again on the next call.
            if (_Cur == null)
            {
                _Cur = HttpContextStatic.GetCurrentItem(ResourceKeys.akjo()) as SystemDataCache;
            }
            return _Cur;
        }
        internal PickListCache GetSession()
        {
            // Depends on GetRuntimeContext finding a SystemDataCache; with no context this
            // dereference throws NullReferenceException, and so do GetConfig, GetFormatter and
            // FormatText, which all go through here.
            return GetRuntimeContext().GetContextInfo();
        }

        internal EntityResolver GetConfig()
        {
            return GetSession().Definition;
        }
        internal CodeTableLookup GetFormatter()
        {
            return GetSession().Settings;
        }
        #region RunEnv
        public string FormatText(string strAction, object objValue)
        {
            // Formatting goes context, then GetContextInfo, then Settings, then LookupValue, with
            // strAction and objValue passed on unchanged.
            return GetFormatter().LookupValue(strAction, objValue);
        }
        #endregion
        public ZmHash GetRequestHash()
        {
            return _RequestHash;
        }
        public void SetRequestHash(ZmHash value)
        {
            _RequestHash = value;
        }
        public ZmHash GetSessionHash()
        {
            return _SessionHash;
        }
        public void SetSessionHash(ZmHash value)
        {
            _SessionHash = value;
        }
        public QuanoTec.Util.Com.DelLogWriter GetLogWriter()
        {
            return _WriteHandle;
        }
        public void SetLogWriter(QuanoTec.Util.Com.DelLogWriter value)
        {
            _WriteHandle = value;
        }
        public int GetLogLevel()
        {
            return _LogLevel;
        }
        public void SetLogLevel(int value)
        {
            _LogLevel = value;
        }
        public ZmHash GetGlobalHash()
        {
            return _GlobalHash;
        }
        internal void SetGlobalHash(ZmHash value)
        {
            _GlobalHash = value;
        }
        #region HashApi

        /// <summary>
        /// These four methods all work on hashStore, never on the request, session or global
        /// hashes.
        /// </summary>
        public ZmHash FindHash(string strKey)
        {
            return hashStore.GetHashValue(strKey);
        }
        public string ReadString(string strKey)
        {
            return hashStore.GetStringValue(strKey);
        }
        public void WriteString(string strKey, string strValue)
        {
            hashStore.SetValue(strKey, strValue);
        }
        public void WriteHash(string strKey, ZmHash objValue)
        {
            hashStore.SetValue(strKey, objValue);
        }
        #endregion

        /// <summary>
        /// Created with each DataContext and internal, so the script class's store getter can wrap
        /// this same instance for scripts.
        /// </summary>
        internal ZmHash hashStore = new ZmHash();
    }
}
