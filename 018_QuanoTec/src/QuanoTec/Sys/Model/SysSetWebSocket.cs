/*
 * Describes one WebSocket configuration entry: connection settings, scheduling and interval
 * settings, the script texts run at each stage of a connection, a status, and database-query
 * settings. ReadData and WriteData move every value to and from IGetData/ISetData, each property
 * under the same PropConst key, or ResourceKeys key, in both directions. Both methods first let
 * the base class handle its own values. Enum values go through TryReadEnum and WriteEnum rather
 * than plain get/set calls. ExecSocketTimeSpan combines the interval number with its unit to give
 * the run interval as a TimeSpan.
 */
using System;
using System.Xml.Serialization;
using com.jalvanix.ixritec.appcom.common.framework;
using Storage;
using Core2;

namespace QuanoTec.Sys.Model
{
    [XmlRoot("SysSetWebSocket")]
    [Serializable()]
    public class SysSetWebSocket : PackageRemarkModelBase
    {
        private String _SetID;
        /// <summary>
        /// WebSocket池编号
        /// </summary>
        [XmlAttribute]
        internal String ServerUrl
        {
            get { return _SetID; }
            set { _SetID = value; }
        }

        private String _SetName;
        /// <summary>
        /// WebSocket池名称
        /// </summary> 
        [XmlAttribute]
        internal String Subprotocol
        {
            get { return _SetName; }
            set { _SetName = value; }
        }

        /// <summary>
        /// Stored under PropConst.CONST_LINKNUM. ExecSocketTimeSpan reads it as an interval count
        /// in the unit set by ExecSocketType.
        /// </summary>
        private int _LinkNum;
        /// <summary>
        /// 连接个数
        /// </summary>
        [XmlAttribute]
        internal Int32 ExecSocketInterval
        {
            get { return _LinkNum; }
            set { _LinkNum = value; }
        }

        private WebSocketSchedulerType _Scheduler;
        /// <summary>
        /// 调度类型
        /// </summary>
        [XmlAttribute]
        internal WebSocketSchedulerType SchedulerType
        {
            get { return _Scheduler; }
            set { _Scheduler = value; }
        }

        /// <summary>
        /// Picks the unit that ExecSocketTimeSpan applies to ExecSocketInterval: hour, minute or
        /// day, and seconds for anything else.
        /// </summary>
        private WebSocketExecSocketType _ExecSocketType;
        /// <summary>
        /// 释放连接类型
        /// </summary>
        [XmlAttribute]
        public WebSocketExecSocketType ExecSocketType
        {
            get { return _ExecSocketType; }
            set { _ExecSocketType = value; }
        }

        private WebSocketExecType _ExecType;
        /// <summary>
        /// 执行类型
        /// </summary>
        [XmlAttribute]
        internal WebSocketExecType ExecType
        {
            get { return _ExecType; }
            set { _ExecType = value; }
        }

        private String _LoginScript;
        /// <summary>
        /// 建立连接时执行的话术
        /// </summary>
        [XmlAttribute]
        internal String OpenScript
        {
            get { return _LoginScript; }
            // OpenScript, CloseScript, MessageScript and ErrorScript pass through
            // TextHelper.TrimOrNull on set. MainScript and the method-pair values below are stored
            // as given.
            set { _LoginScript = TextHelper.TrimOrNull(value); }
        }

        private String _LoginScriptValues;
        /// <summary>
        /// 建立连接时执行的话术参数
        /// </summary>
        [XmlAttribute]
        internal String CloseScript
        {
            get { return _LoginScriptValues; }
            set { _LoginScriptValues = TextHelper.TrimOrNull(value); }
        }

        private String _MessageScript;
        /// <summary>
        /// 接收数据时执行的话术
        /// </summary>
        [XmlAttribute]
        public String MessageScript
        {
            get { return _MessageScript; }
            set { _MessageScript = TextHelper.TrimOrNull(value); }
        }

        private String _MessageScriptValues;
        /// <summary>
        /// 接收数据时执行的话术参数
        /// </summary>
        [XmlAttribute]
        internal String ErrorScript
        {
            get { return _MessageScriptValues; }
            set { _MessageScriptValues= TextHelper.TrimOrNull(value); }
        }

        private WebSocketStatusType _WebSocketStatus;
        /// <summary>
        /// 状态
        /// </summary>
        [XmlAttribute]
        public WebSocketStatusType WebSocketStatus
        {
            get { return _WebSocketStatus; }
            set { _WebSocketStatus = value; }
        }

        private String _SocketServer;
        /// <summary>
        /// Web调度服务管理
        /// </summary>
        [XmlAttribute]
        internal String ExtraInfo
        {
            get { return _SocketServer; }
            set { _SocketServer = value; }
        }

        private String _ExtraParams;
        [XmlAttribute]
        internal String ExtraParams
        {
            get { return _ExtraParams; }
            set { _ExtraParams = value; }
        }

        /// <summary>
        /// MainScript and the get/set method pairs that follow carry no XmlAttribute mark; ReadData
        /// and WriteData move them like the other values.
        /// </summary>
        private String _MainScript;
        /// <summary>
        /// 主发送数据话术
        /// </summary>
        public String MainScript
        {
            get { return _MainScript; }
            set { _MainScript = value; }
        }

        private String _MainScriptValues;
        /// <summary>
        /// 主发送数据话术参数
        /// </summary>
        internal String GetCleanupScript()
        {
            return _MainScriptValues;
        }

        internal void SetCleanupScript(String value)
        {
            _MainScriptValues = value;
        }

        private String _DBSourceID;
        /// <summary>
        /// 数据库连接配置编号
        /// </summary>
        internal String GetStartScript()
        {
            return _DBSourceID;
        }

        internal void SetStartScript(String value)
        {
            _DBSourceID = value;
        }

        private String _DBQuerySQL;
        /// <summary>
        /// 查询SQL
        /// </summary>
        internal String GetStopScript()
        {
            return _DBQuerySQL;
        }

        internal void SetStopScript(String value)
        {
            _DBQuerySQL = value;
        }

        private String _DBValueColumns;
        /// <summary>
        /// 默认值列
        /// </summary>
        internal String GetPauseScript()
        {
            return _DBValueColumns;
        }

        internal void SetPauseScript(String value)
        {
            _DBValueColumns = value;
        }

        private String _DBMasterDataColumns;
        /// <summary>
        /// 主数据栏目列
        /// </summary>
        internal String GetResumeScript()
        {
            return _DBMasterDataColumns;
        }

        internal void SetResumeScript(String value)
        {
            _DBMasterDataColumns = value;
        }

        /// <summary>
        /// The retry-count pair is read and written under PropConst.CONST_INTERVALSECONDS in both
        /// ReadData and WriteData.
        /// </summary>
        private Int32 _QueryIntervalSeconds;
        /// <summary>        
        /// 查询间隔
        /// </summary>
        internal Int32 GetRetryCount()
        {
            return _QueryIntervalSeconds;
        }

        internal void SetRetryCount(Int32 value)
        {
            _QueryIntervalSeconds = value;
        }

        private string _AdaptProjectName;
        /// <summary>
        /// 引用工程编码
        /// </summary>
        internal string GetFailScript()
        {
            return _AdaptProjectName;
        }

        internal void SetFailScript(string value)
        {
            _AdaptProjectName = value;
        }

        private string _QueryDBSearchConditions;
        /// <summary>
        /// 查询条件描述：JSON格式
        /// </summary>
        internal string GetFinishScript()
        {
            return _QueryDBSearchConditions;
        }

        internal void SetFinishScript(string value)
        {
            _QueryDBSearchConditions = value;
        }

        private String _Alias;
        [XmlAttribute]
        public String Alias
        {
            get { return _Alias; }
            set { _Alias = value; }
        }

        
        /// <summary>
        /// Calls the base first so inherited values are in place. Plain string and int values are
        /// then overwritten with whatever d returns. Each enum is assigned only when TryReadEnum
        /// succeeds, so a missing or unreadable enum value keeps the property's current value.
        /// </summary>
        internal override void ReadData(IGetData d)
        {
            base.ReadData(d);
            this.ServerUrl = d.GetStringValue(PropConst.CONST_SETID);
            this.Subprotocol = d.GetStringValue(PropConst.CONST_SETNAME);
            this.ExecSocketInterval = d.GetIntValue(PropConst.CONST_LINKNUM);
            WebSocketSchedulerType varScheduler;
            if (this.TryReadEnum<WebSocketSchedulerType>(d,PropConst.CONST_SCHEDULER, out varScheduler))
            {
                this.SchedulerType = varScheduler;
            }
            WebSocketExecSocketType varExecSocketType;
            if (this.TryReadEnum<WebSocketExecSocketType>(d, PropConst.CONST_WebSOCKETEXECTYPE, out varExecSocketType))
            {
                this.ExecSocketType = varExecSocketType;
            }            
            WebSocketExecType varExecType;
            if (this.TryReadEnum<WebSocketExecType>(d, PropConst.CONST_EXECTYPE, out varExecType))
            {
                this.ExecType = varExecType;
            }
            this.OpenScript = d.GetStringValue(PropConst.CONST_LOGINSCRIPT);
            this.CloseScript = d.GetStringValue(PropConst.CONST_LOGINSCRIPTVALUES);
            this.MessageScript = d.GetStringValue(PropConst.CONST_MESSAGESCRIPT);
            this.ErrorScript = d.GetStringValue(PropConst.CONST_MESSAGESCRIPTVALUES);
            this.Alias = d.GetStringValue(PropConst.CONST_ALIAS);
            WebSocketStatusType varWebSocketStatus;
            if (this.TryReadEnum<WebSocketStatusType>(d, PropConst.CONST_WSENABLED, out varWebSocketStatus))
            {
                this.WebSocketStatus = varWebSocketStatus;
            }
            this.ExtraInfo = d.GetStringValue(PropConst.CONST_SOCKETSERVER);
            // The key comes from ResourceKeys.bqlv(), and WriteData writes ExtraParams back
            // through the same call.
            this.ExtraParams = d.GetStringValue(ResourceKeys.bqlv());
            this.MainScript = d.GetStringValue(PropConst.CONST_MAINSCRIPT);
            this.SetStartScript(d.GetStringValue(PropConst.CONST_DBSOURCEID));
            this.SetCleanupScript(d.GetStringValue(PropConst.CONST_MAINSCRIPTVALUES));
            this.SetStopScript(d.GetStringValue(PropConst.CONST_DBQUERYSQL));
            this.SetPauseScript(d.GetStringValue(PropConst.CONST_DBVALUECOLUMNS));
            this.SetResumeScript(d.GetStringValue(PropConst.CONST_DBMASTERDATACOLUMNS));
            this.SetRetryCount(d.GetIntValue(PropConst.CONST_INTERVALSECONDS));
            this.SetFailScript(d.GetStringValue(PropConst.CONST_ADAPTPROJECTNAME));
            this.SetFinishScript(d.GetStringValue(PropConst.CONST_QUERYDBSEARCHCONDITIONS));
        }

        /// <summary>
        /// Writes the same keys ReadData reads, so a write followed by a read restores every
        /// property. Enum values go through WriteEnum to match TryReadEnum on the read side.
        /// </summary>
        internal override void WriteData(ISetData d)
        {
            base.WriteData(d);
            d.SetValue(PropConst.CONST_SETID, this.ServerUrl);
            d.SetValue(PropConst.CONST_SETNAME, this.Subprotocol);
            d.SetValue(PropConst.CONST_LINKNUM, this.ExecSocketInterval);
            this.WriteEnum(d, PropConst.CONST_SCHEDULER, this.SchedulerType);
            this.WriteEnum(d, PropConst.CONST_WebSOCKETEXECTYPE, this.ExecSocketType);
            this.WriteEnum(d, PropConst.CONST_EXECTYPE, this.ExecType);
            d.SetValue(PropConst.CONST_LOGINSCRIPT, this.OpenScript);
            d.SetValue(PropConst.CONST_LOGINSCRIPTVALUES, CloseScript);
            d.SetValue(PropConst.CONST_MESSAGESCRIPT, this.MessageScript);
            d.SetValue(PropConst.CONST_MESSAGESCRIPTVALUES, this.ErrorScript);
            this.WriteEnum(d, PropConst.CONST_WSENABLED, this.WebSocketStatus);
            d.SetValue(PropConst.CONST_SOCKETSERVER, this.ExtraInfo);
            d.SetValue(ResourceKeys.bqlv(), this.ExtraParams);
            d.SetValue(PropConst.CONST_ALIAS, this.Alias);
            d.SetValue(PropConst.CONST_MAINSCRIPT, this.MainScript);
            d.SetValue(PropConst.CONST_DBSOURCEID, this.GetStartScript());
            d.SetValue(PropConst.CONST_DBQUERYSQL, this.GetStopScript());
            d.SetValue(PropConst.CONST_DBVALUECOLUMNS, this.GetPauseScript());
            d.SetValue(PropConst.CONST_DBMASTERDATACOLUMNS, this.GetResumeScript());
            d.SetValue(PropConst.CONST_INTERVALSECONDS, this.GetRetryCount());
            d.SetValue(PropConst.CONST_ADAPTPROJECTNAME, this.GetFailScript());
            d.SetValue(PropConst.CONST_QUERYDBSEARCHCONDITIONS, this.GetFinishScript());
            d.SetValue(PropConst.CONST_MAINSCRIPTVALUES, this.GetCleanupScript());
        }

        /// <summary>
        /// Turns ExecSocketInterval into a TimeSpan, using ExecSocketType as the unit. Interval 5
        /// with Minute gives 5 minutes, and 2 with Day gives 2 days. Any other type, including an
        /// undefined value, treats the number as seconds, so 90 gives 1 minute 30 seconds. A
        /// negative interval gives a negative span, and an hour or day count beyond TimeSpan's
        /// range makes TimeSpan.FromHours or FromDays throw OverflowException.
        /// </summary>
        public TimeSpan ExecSocketTimeSpan
        {
            get
            {
                switch (this.ExecSocketType)
                {
                    case WebSocketExecSocketType.Hour: return TimeSpan.FromHours(this.ExecSocketInterval);
                    case WebSocketExecSocketType.Minute: return TimeSpan.FromMinutes(this.ExecSocketInterval);
                    case WebSocketExecSocketType.Day:return TimeSpan.FromDays(this.ExecSocketInterval);
                    default:
                        return TimeSpan.FromSeconds(this.ExecSocketInterval);
                }                
            }
        }

        /// <summary>
        /// Lower-cases the enum's name, so Minute becomes "minute". A value with no named member
        /// comes out as its number in text.
        /// </summary>
        internal static string ExecSocketTypeName(WebSocketExecSocketType o)
        {
            
            return  o.ToString().ToLower();
        }

       
    }
}
