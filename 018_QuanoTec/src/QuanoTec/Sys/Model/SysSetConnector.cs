/*
 * Models one connector record. It holds identity fields, a script type and category, server,
 * database, login, host and address strings, and further options, connection details, retry count,
 * a secure flag and a timeout kept behind get/set method pairs. ReadData and WriteData copy each
 * field under matching keys, with enums going through the base TryReadEnum and WriteEnum.
 * WriteData also nests a full write of refConnector when it is set; ReadData leaves refConnector
 * untouched. Two static helpers turn a script type into a lowercase keyword and filter a list by
 * SerialNo.
 */
using System;
using System.Collections.Generic;
using QuanoTec.Sys.Model;
using System.Xml.Serialization;
using System.Xml;
using Core2;
using Storage;
using com.jalvanix.ixritec.appcom.common.framework;

namespace QuanoTec.Sys.Model
{
    [Serializable]
    [XmlRoot("SysSetConnector")]
    public class SysSetConnector : PackageRemarkModelBase
    {
        #region ==属性==
        // 端口系统数据库类型的条件；与隐藏的字符串一样，取值是自身的名字
        internal static readonly string PortSystemDBType = "PortSystemDBType";
        private string _code;

        /// <summary>
        /// 段标识
        /// </summary>
        [XmlAttribute]
        internal string Code
        {
            get { return this._code; }
            // TrimOrNull runs on each assignment here and in the other attribute-string setters,
            // so ReadData stores trimmed values.
            set { this._code = TextHelper.TrimOrNull(value); }
        }

        private string _title;

        /// <summary>
        /// 主查询SNO
        /// </summary>
        [XmlAttribute]
        internal string Title
        {
            get { return this._title; }
            set { this._title = TextHelper.TrimOrNull(value); }
        }

        private string _alias;

        /// <summary>
        /// 连接器别名
        /// </summary>
        [XmlAttribute]
        public string Alias
        {
            get { return this._alias; }
            set { this._alias = TextHelper.TrimOrNull(value); }
        }

        /// <summary>
        /// 连接器类型
        /// </summary>
        [XmlAttribute]
        internal int Sequence { get; set; }

        /// <summary>
        /// 脚本类型
        /// </summary>
        [XmlAttribute]
        public SetConnectorType ScriptType { get; set; }

        /// <summary>
        /// 分类
        /// </summary>
        [XmlAttribute]
        internal ConnectorCatagoryType ConnectorCategory { get; set; }

        private string _server;

        /// <summary>
        /// 模块
        /// </summary>
        [XmlAttribute]
        internal string Server
        {
            get { return this._server; }
            set { this._server = TextHelper.TrimOrNull(value); }
        }

        private string _database;

        /// <summary>
        /// 功能菜单
        /// </summary>
        [XmlAttribute]
        internal string Database
        {
            get { return this._database; }
            set { this._database = TextHelper.TrimOrNull(value); }
        }

        private string _userName;

        /// <summary>
        /// 页面名称
        /// </summary>
        [XmlAttribute]
        internal string UserName
        {
            get { return this._userName; }
            set { this._userName = TextHelper.TrimOrNull(value); }
        }

        private string _password;

        /// <summary>
        /// 操作
        /// </summary>
        [XmlAttribute]
        internal string Password
        {
            get { return this._password; }
            set { this._password = TextHelper.TrimOrNull(value); }
        }

        private string _host;

        /// <summary>
        /// 连线名
        /// </summary>
        [XmlAttribute]
        internal string Host
        {
            get { return this._host; }
            set { this._host = TextHelper.TrimOrNull(value); }
        }

        private string _address;

        /// <summary>
        /// 脚本
        /// </summary>
        [XmlAttribute]
        internal string Address
        {
            get { return this._address; }
            set { this._address = TextHelper.TrimOrNull(value); }
        }

        /// <summary>
        /// 模型参数
        /// </summary>
        private string _options;
        /// <summary>
        /// Options and the other method-backed strings below are stored exactly as given, without
        /// the trimming the attribute properties apply.
        /// </summary>
        internal string GetOptions() { return this._options; }
        internal void SetOptions(string value) { this._options = value; }

        private string _extension;

        /// <summary>
        /// XML模型
        /// </summary>
        [XmlAttribute]
        internal string Extension
        {
            get { return this._extension; }
            set { this._extension = TextHelper.TrimOrNull(value); }
        }

        /// <summary>
        /// SQL脚本
        /// </summary>
        private string _extraInfo;
        internal string GetExtraInfo() { return this._extraInfo; }
        internal void SetExtraInfo(string value) { this._extraInfo = value; }

        /// <summary>
        /// 服务器代码
        /// </summary>
        private int _retryCount;
        internal int GetRetryCount() { return this._retryCount; }
        /// <summary>
        /// Retry count, secure flag and timeout default to 0 or false until set, and ReadData
        /// always assigns them from the node.
        /// </summary>
        internal void SetRetryCount(int value) { this._retryCount = value; }

        private bool _isSecure;
        internal bool GetIsSecure() { return this._isSecure; }
        internal void SetIsSecure(bool value) { this._isSecure = value; }

        /// <summary>
        /// 表单参考路径1
        /// </summary>
        private string _connectionString;
        internal string GetConnectionString() { return this._connectionString; }
        internal void SetConnectionString(string value) { this._connectionString = value; }

        /// <summary>
        /// 表单参考路径2
        /// </summary>
        private string _providerName;
        internal string GetProviderName() { return this._providerName; }
        internal void SetProviderName(string value) { this._providerName = value; }

        /// <summary>
        /// 表单参考路径3
        /// </summary>
        private string _account;
        internal string GetAccount() { return this._account; }
        internal void SetAccount(string value) { this._account = value; }

        /// <summary>
        /// 表单参考路径4
        /// </summary>
        private string _version;
        internal string GetVersion() { return this._version; }
        internal void SetVersion(string value) { this._version = value; }

        /// <summary>
        /// 列表路径
        /// </summary>
        private int _timeout;
        internal int GetTimeout() { return this._timeout; }
        internal void SetTimeout(int value) { this._timeout = value; }
        #endregion
        /// <summary>
        /// Public to read but set only from inside the assembly; WriteData serializes it as a
        /// nested entry, and ReadData never assigns it.
        /// </summary>
        public SysSetConnector refConnector { get; internal set; }

        #region ==函数==
        internal static string GetScriptTypeKeyword(SetConnectorType setConnectorType)
        {
            // Lowercases the enum member's name with current-culture ToLower; a member named
            // AbcDef yields abcdef.
            return setConnectorType.ToString().ToLower();
        }

        internal static List<SysSetConnector> FilterBySno(List<SysSetConnector> lstSetConnector, string strsno)
        {
            // Builds a new list in input order and leaves the input unchanged. No match yields an
            // empty list, and a null input list throws in foreach.
            List<SysSetConnector> lstSetConn = new List<SysSetConnector>();
            foreach (SysSetConnector coSetconn in lstSetConnector)
            {
                // Plain string equality, so the match is case-sensitive, and a null strsno matches
                // connectors whose SerialNo is null.
                if (coSetconn.SerialNo == strsno)
                {
                    lstSetConn.Add(coSetconn);
                }
            }
            return lstSetConn;
        }

        /// <summary>
        /// 从Xml中获取数据
        /// </summary>
        /// <param name="xnode"></param>
        internal override void ReadData(IGetData xnode)
        {
            // The base class reads its own fields first, then this class's values follow under
            // their own keys.
            base.ReadData(xnode);
            this.Code = xnode.GetStringValue(ResourceKeys.bjbu());
            this.Title = xnode.GetStringValue(ResourceKeys.bahk());
            this.Alias = xnode.GetStringValue(ResourceKeys.ailu());
            this.Sequence = xnode.GetIntValue(ResourceKeys.bjbq());
            SetConnectorType enumscripttype;
            // When TryReadEnum returns false, ScriptType keeps its current value;
            // ConnectorCategory below works the same way.
            if (base.TryReadEnum<SetConnectorType>(xnode, ResourceKeys.bahf(), out enumscripttype)) { this.ScriptType = enumscripttype; }
            ConnectorCatagoryType enumcategory;
            if (base.TryReadEnum<ConnectorCatagoryType>(xnode, ResourceKeys.bjbh(), out enumcategory)) { this.ConnectorCategory = enumcategory; }
            this.Server = xnode.GetStringValue(ResourceKeys.bjdk());
            this.Database = xnode.GetStringValue(ResourceKeys.apfm());
            this.UserName = xnode.GetStringValue(ResourceKeys.bahh());
            this.Password = xnode.GetStringValue(ResourceKeys.bjbs());
            this.Host = xnode.GetStringValue(ResourceKeys.bahi());
            this.Address = xnode.GetStringValue(ResourceKeys.bahc());
            this.SetOptions(xnode.GetStringValue(ResourceKeys.bqop()));
            this.Extension = xnode.GetStringValue(ResourceKeys.bahj());
            this.SetExtraInfo(xnode.GetStringValue(ResourceKeys.bahd()));
            this.SetRetryCount(xnode.GetIntValue(ResourceKeys.bahe()));
            // The secure flag is read as a bool and written back as a bool in WriteData, so it
            // round-trips under the same key.
            this.SetIsSecure(xnode.GetBoolValue(ResourceKeys.atwo()));
            this.SetConnectionString(xnode.GetStringValue(ResourceKeys.bveb()));
            this.SetProviderName(xnode.GetStringValue(ResourceKeys.bsex()));
            this.SetAccount(xnode.GetStringValue(ResourceKeys.bsey()));
            this.SetVersion(xnode.GetStringValue(ResourceKeys.bsez()));
            // Timeout is read last, and WriteData also writes it last, before the optional nested
            // connector.
            this.SetTimeout(xnode.GetIntValue(ResourceKeys.bjbr()));
        }

        /// <summary>
        /// 转为SetData
        /// </summary>
        /// <param name="setdata"></param>
        internal override void WriteData(ISetData setdata)
        {
            base.WriteData(setdata);
            setdata.SetValue(ResourceKeys.bjbu(), this.Code);
            setdata.SetValue(ResourceKeys.bahk(), this.Title);
            setdata.SetValue(ResourceKeys.ailu(), this.Alias);
            // Sequence is written as an int under the same key ReadData uses with GetIntValue.
            setdata.SetValue(ResourceKeys.bjbq(), Sequence);
            // Both enums go through WriteEnum, matching the TryReadEnum calls in ReadData.
            base.WriteEnum(setdata, ResourceKeys.bahf(), this.ScriptType);
            base.WriteEnum(setdata, ResourceKeys.bjbh(), this.ConnectorCategory);
            setdata.SetValue(ResourceKeys.bjdk(), this.Server);
            setdata.SetValue(ResourceKeys.apfm(), this.Database);
            setdata.SetValue(ResourceKeys.bahh(), this.UserName);
            setdata.SetValue(ResourceKeys.bjbs(), this.Password);
            setdata.SetValue(ResourceKeys.bahi(), this.Host);
            setdata.SetValue(ResourceKeys.bahc(), this.Address);
            setdata.SetValue(ResourceKeys.bqop(), this.GetOptions());
            setdata.SetValue(ResourceKeys.bahj(), this.Extension);
            setdata.SetValue(ResourceKeys.bahd(), this.GetExtraInfo());
            setdata.SetValue(ResourceKeys.bahe(), this.GetRetryCount());
            setdata.SetValue(ResourceKeys.atwo(), this.GetIsSecure());
            setdata.SetValue(ResourceKeys.bveb(), this.GetConnectionString());
            setdata.SetValue(ResourceKeys.bsex(), this.GetProviderName());
            setdata.SetValue(ResourceKeys.bsey(), this.GetAccount());
            setdata.SetValue(ResourceKeys.bsez(), this.GetVersion());
            setdata.SetValue(ResourceKeys.bjbr(), this.GetTimeout());
            // Nothing is written for a null reference. Otherwise a child ISetData from
            // CreateISetData is filled by refConnector's own WriteData, which nests its own
            // refConnector in turn. The chain is written depth-first and ends at a connector whose
            // refConnector is null.
            if (this.refConnector != null)
            {
                ISetData sdata = setdata.CreateISetData();
                this.refConnector.WriteData(sdata);
                // The nested data is stored as one value under its own key, next to this
                // connector's flat fields.
                setdata.SetValue(ResourceKeys.bvec(), sdata);
            }
        }
        #endregion
    }
}
