/*
 * Holds the settings gathered during initial setup. Site code, project code and template name
 * combine into resource keys. Four directory paths are marked as XML attributes and trimmed when
 * set. Connection details for a main business database and a configuration database are copied to
 * and from SysSetDatabase records. The Read…From and Write…To pairs for each database move the
 * same six values in opposite directions, and the two databases use separate properties so they
 * never overwrite each other.
 */
using System.Xml.Serialization;
using Core2;
using Storage;
using QuanoTec.Sys.Model;

namespace QuanoTec.Tools.SoftInit
{
    public class GlobalInitConfig
    {
        /// <summary>
        /// Set through SetTemplateName and read only by GetTemplateName, which BuildFullKey uses as
        /// the last segment of every key.
        /// </summary>
        private string templateName;
        private SysGlobal sysGlobal;
        private SysSetDatabase sysSetDatabase;
        private int profileIndex;
        private int sortOrder;
        private ProjectTemplate projectTemplate;
        /// <summary>
        /// The two database types are kept here, apart from the connection properties that the
        /// Read/Write methods copy.
        /// </summary>
        private DatabaseType mainBusDbType;
        private DatabaseType cfgDbType;
        private string defaultPath;
        private string backupPath;
        private string logPath;
        private string tempPath;
        /// <summary>
        /// Unlike the key columns below, the account table is reached through a method pair instead
        /// of a property.
        /// </summary>
        private SysSetTable accountTable;

        [XmlAttribute]
        internal string ProjectCode
        {
            get;
            set;
        }
        [XmlAttribute]
        internal string SiteCode
        {
            get;
            set;
        }
        [XmlAttribute]
        internal string DefaultPath
        {
            get
            {
                return defaultPath;
            }
            // Each path setter stores the result of TextHelper.TrimOrNull, not the raw input, so
            // the getter returns that value.
            set => defaultPath = TextHelper.TrimOrNull(value);
        }

        [XmlAttribute]
        internal string BackupPath
        {
            get
            {
                return backupPath;
            }
            set => backupPath = TextHelper.TrimOrNull(value);
        }
        [XmlAttribute]
        internal string LogPath
        {
            get
            {
                return logPath;
            }
            set => logPath = TextHelper.TrimOrNull(value);
        }
        [XmlAttribute]
        internal string TempPath
        {
            get
            {
                return tempPath;
            }
            set => tempPath = TextHelper.TrimOrNull(value);
        }

        internal string GetTemplateName()
        {
            return templateName;
        }

        internal void SetTemplateName(string c)
        {
            templateName = c;
        }

        internal SysGlobal GetSysGlobal()
        {
            return sysGlobal;
        }

        internal void SetSysGlobal(SysGlobal c)
        {
            sysGlobal = c;
        }

        /// <summary>
        /// The segments go in the order site, project, template, joined by
        /// ResourceKeys.KeySeparator(). With SiteCode "S1", ProjectCode "P1" and template "T1", the
        /// result is "S1", separator, "P1", separator, "T1". In C# a null part concatenates as
        /// empty, so a missing code leaves two separators side by side.
        /// </summary>
        internal string BuildFullKey()
        {
            return SiteCode + ResourceKeys.KeySeparator()
                + ProjectCode + ResourceKeys.KeySeparator() + GetTemplateName();
        }
        /// <summary>
        /// The log, temp and cache keys each append their own suffix to BuildFullKey. All three
        /// share the prefix and change whenever the site, project or template changes, so set those
        /// first.
        /// </summary>
        internal string BuildLogKey()
        {
            return BuildFullKey() + ResourceKeys.LogSuffix();
        }
        internal string BuildTempKey()
        {
            return BuildFullKey() + ResourceKeys.TempSuffix();
        }

        internal string BuildCacheKey()
        {
            return BuildFullKey() + ResourceKeys.CacheSuffix();
        }

        internal SysSetDatabase GetSysSetDatabase()
        {
            return sysSetDatabase;
        }
        internal void SetSysSetDatabase(SysSetDatabase c)
        {
            sysSetDatabase = c;
        }

        internal int GetProfileIndex()
        {
            return profileIndex;
        }
        internal void SetProfileIndex(int c)
        {
            profileIndex = c;
        }

        internal int GetSortOrder()
        {
            return sortOrder;
        }
        internal void SetSortOrder(int c)
        {
            sortOrder = c;
        }

        internal ProjectTemplate GetProjectTemplate()
        {
            return projectTemplate;
        }
        internal void SetProjectTemplate(ProjectTemplate c)
        {
            projectTemplate = c;
        }

        internal DatabaseType GetMainBusDbType()
        {
            return mainBusDbType;
        }
        internal void SetMainBusDbType(DatabaseType c)
        {
            mainBusDbType = c;
        }

        internal DatabaseType GetCfgDbType()
        {
            return cfgDbType;
        }
        internal void SetCfgDbType(DatabaseType c)
        {
            cfgDbType = c;
        }


        /// <summary>
        /// Copies data source, user, password, database name, port and the value from GetExtraOrder
        /// from the record into the MainBus properties. A null record throws on the first access.
        /// </summary>
        internal void ReadMainBusFrom(SysSetDatabase c)
        {
            MainBusDataSource = c.DbDataSource;
            MainBusUserName = c.DbUserName;
            MainBusUserPwd = c.DbUserPwd;
            MainBusDbName = c.DbDbName;
            MainBusDbPathType = c.GetExtraOrder();
            MainBusDbPort = c.DbPort;
        }

        /// <summary>
        /// Overwrites the same six fields on the given record with the current MainBus values. The
        /// path type is written back through SetExtraOrder.
        /// </summary>
        internal void WriteMainBusTo(SysSetDatabase c)
        {
            c.DbDataSource = MainBusDataSource;
            c.DbUserName = MainBusUserName;
            c.DbUserPwd = MainBusUserPwd;
            c.DbDbName = MainBusDbName;
            c.SetExtraOrder(MainBusDbPathType);
            c.DbPort = MainBusDbPort;
        }

        /// <summary>
        /// Does the same as ReadMainBusFrom, but fills the Cfg properties, so the configuration
        /// database can come from a different record.
        /// </summary>
        internal void ReadCfgFrom(SysSetDatabase c)
        {
            CfgDataSource = c.DbDataSource;
            CfgUserName = c.DbUserName;
            CfgUserPwd = c.DbUserPwd;
            CfgDbName = c.DbDbName;
            CfgDbPathType = c.GetExtraOrder();
            CfgDbPort = c.DbPort;
        }

        /// <summary>
        /// Mirrors WriteMainBusTo for the configuration database and writes only the Cfg
        /// properties.
        /// </summary>
        internal void WriteCfgTo(SysSetDatabase c)
        {
            c.DbDataSource = CfgDataSource;
            c.DbUserName = CfgUserName;
            c.DbUserPwd = CfgUserPwd;
            c.DbDbName = CfgDbName;
            c.SetExtraOrder(CfgDbPathType);
            c.DbPort = CfgDbPort;
        }
        
        /// <summary>
        /// The public getter with an internal setter makes these values read-only outside this
        /// assembly. The Read methods assign them.
        /// </summary>
        public string CfgDbName
        {
            get;
            internal set;
        }
        public string MainBusDbName
        {
            get;
            internal set;
        }
        public string MainBusDataSource
        {
            get;
            internal set;
        }
        public string CfgDataSource
        {
            get;
            internal set;
        }
        public string MainBusUserName
        {
            get;
            internal set;
        }
        public string CfgUserName
        {
            get;
            internal set;
        }
        public string MainBusUserPwd
        {
            get;
            internal set;
        }
        public string CfgUserPwd
        {
            get;
            internal set;
        }

        /// <summary>
        /// Filled from GetExtraOrder in ReadCfgFrom and written back through SetExtraOrder in
        /// WriteCfgTo.
        /// </summary>
        public int CfgDbPathType
        {
            get;
            internal set;
        }
        public int CfgDbPort
        {
            get;
            internal set;
        }

        public int MainBusDbPathType
        {
            get;
            internal set;
        }
        public int MainBusDbPort
        {
            get;
            internal set;
        }
        /// <summary>
        /// Neither BillTemplateType nor KeyType is read or written by any method of this class.
        /// </summary>
        public int BillTemplateType
        {
            get;
            internal set;
        }
        public int KeyType
        {
            get;
            internal set;
        }
        
        internal SysSetTable GetAccountTable()
        {
            return accountTable;
        }
        internal void SetAccountTable(SysSetTable c)
        {
            accountTable = c;
        }

        /// <summary>
        /// 账号标识字段
        /// </summary>
        public SysSetColumn AccountKeyColumn
        {
            get;
            internal set;
        }

        /// <summary>
        /// Paired with OauthClientKeyColumn, which names the key column in this table.
        /// </summary>
        public SysSetTable OauthClientTable
        {
            get;
            internal set;
        }
        /// <summary>
        /// 客户端ID字段
        /// </summary>
        public SysSetColumn OauthClientKeyColumn
        {
            get;
            internal set;
        }


        /// <summary>
        /// Paired with AuthLoginKeyColumn and AuthLoginAccountColumn, which name the columns used
        /// within this table.
        /// </summary>
        public SysSetTable AuthLoginTable
        {
            get;
            internal set;
        }
        /// <summary>
        /// 登录ID字段
        /// </summary>
        public SysSetColumn AuthLoginKeyColumn
        {
            get;
            internal set;
        }

        /// <summary>
        /// 账号列字段
        /// </summary>
        public SysSetColumn AuthLoginAccountColumn
        {
            get;
            internal set;
        }
    }
}
