/*
 * Holds per-user session state: culture, account name, current user, authentication flag, client
 * details, session id, timestamps and project id, plus a free-form attribute dictionary. Most
 * members are plain get/set pairs with no checks; only the account name is trimmed. The culture id
 * is exposed under many getter names that all read one field. BaseInfo returns the same Attributes
 * dictionary, so a change made through either name shows through the other. Nothing here ties the
 * values together; each one is set by its callers.
 */
using System;
using System.Collections.Generic;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
using QuanoTec.Util.Com;
using Storage;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 用户会话
    /// </summary>
    [Serializable()]
    public class UserSession
	{
        /// <summary>
        /// Created with the session and never replaced here. BaseInfo hands out this same instance,
        /// not a copy.
        /// </summary>
        internal Dictionary<String,Object> Attributes = new Dictionary<String,Object>();
        private CultureInfo _CurrentCulture;
        /// <summary>
        /// 当前文化类型
        /// </summary>
        internal CultureInfo GetCulture()
        {
            return _CurrentCulture;
        }

        internal void SetCulture(CultureInfo value)
        {
            _CurrentCulture = value;
        }

        /// <summary>
        /// The single backing field for SetCultureId and every alias getter below, so one
        /// SetCultureId call changes what all of them return.
        /// </summary>
        private String _CultureId;
        internal String GetCultureId()
        {
            return _CultureId;
        }

        internal void SetCultureId(String value)
        {
            _CultureId = value;
        }

        // Callers read the culture id (the key the services take first) under these names too.
        internal String GetSessionKey() { return _CultureId; }
        internal String GetSessionTag() { return _CultureId; }
        internal String GetCultureTag() { return _CultureId; }
        internal String ConnectionName() { return _CultureId; }
        internal String GetConnectionName() { return _CultureId; }
        internal String GetRunEnv() { return _CultureId; }
        internal String GetDbKey() { return _CultureId; }
        internal String GetSessionCaller() { return _CultureId; }
        internal String GetConnectionKey() { return _CultureId; }
        internal String GetSessionId() { return _CultureId; }
        internal String CurrentView() { return _CultureId; }
        internal String GetContext() { return _CultureId; }
        internal String GetSysUser() { return _CultureId; }
        internal String GetSessionContext() { return _CultureId; }
        internal String GetReqCultureTag() { return _CultureId; }
        internal String GetOptSession() { return _CultureId; }
        /// <summary>
        /// The property form of the same culture id.
        /// </summary>
        internal String Lang { get { return _CultureId; } }
        /// <summary>
        /// Returns the live Attributes dictionary, so entries added through BaseInfo appear in
        /// Attributes as well.
        /// </summary>
        internal Dictionary<String, Object> BaseInfo { get { return Attributes; } }

        #region LoginName
        private String _LoginName;
        /// <summary>
        /// 登员名
        /// </summary>
        internal String GetAccount()
        {
            return _LoginName;
        }

        /// <summary>
        /// Input goes through TextHelper.TrimOrNull, unlike the other string setters here, which
        /// store the value as given.
        /// </summary>
        internal void SetAccount(String value)
        {
            _LoginName = TextHelper.TrimOrNull(value);
        }

        /// <summary>
        /// 当前用户
        /// </summary>
        public SysUser CurrentUser { get; set; }
        #endregion

        /// <summary>
        /// Starts false and changes only through SetIsAuthenticated. Nothing in this class derives
        /// it from CurrentUser or the account.
        /// </summary>
        private Boolean _IsAuthenticated;
        internal Boolean GetIsAuthenticated()
        {
            return _IsAuthenticated;
        }

        internal void SetIsAuthenticated(Boolean value)
        {
            _IsAuthenticated = value;
        }

        private Boolean _IsMobile;
        /// <summary>
        /// 是否为移动端
        /// </summary>
        public Boolean IsMobile
        {
            get { return _IsMobile; }
            set { _IsMobile = value; }
        }
        
        private String _ClientAgent;
        /// <summary>
        /// 代理类型
        /// </summary>
        internal String GetClientAgent()
        {
            return _ClientAgent;
        }

        internal void SetClientAgent(String value)
        {
            _ClientAgent = value;
        }

        private String _RemoteIP;
        /// <summary>
        /// 远程IP
        /// </summary>
        public String RemoteIP
        {
            get { return _RemoteIP; }
            set { _RemoteIP = value; }
        }



        private String _SessionID;
        /// <summary>
        /// 会员SessionID
        /// </summary>
        public String SessionID
        {
            get { return _SessionID; }
            set { _SessionID = value; }
        }


        /// <summary>
        /// The three timestamps are nullable and start null, so callers must handle a session with
        /// no recorded time.
        /// </summary>
        private Nullable<DateTime> _UserKeepAliveTime;
        /// <summary>
        /// 用户最后请求时间
        /// </summary>
        public Nullable<DateTime> UserKeepAliveTime
        {
            get { return _UserKeepAliveTime; }
            set { _UserKeepAliveTime = value; }
        }

        private Nullable<DateTime> _UserLoginTime;
        /// <summary>
        /// 用户登录时间
        /// </summary>
        public Nullable<DateTime> UserLoginTime
        {
            get { return _UserLoginTime; }
            set { _UserLoginTime = value; }
        }

        private Nullable<DateTime> _UserLastDataTime;
        /// <summary>
        /// 最后数据科处间
        /// </summary>
        internal Nullable<DateTime> GetLastAccessTime()
        {
            return _UserLastDataTime;
        }

        internal void SetLastAccessTime(Nullable<DateTime> value)
        {
            _UserLastDataTime = value;
        }

        /// <summary>
        /// Starts at 0 until a caller assigns a project.
        /// </summary>
        private int _ProjectId;
        /// <summary>
        /// 当前项目组
        /// </summary>
        public int ProjectId
        {
            get { return _ProjectId; }
            set { _ProjectId = value; }
        }




    }
}
