/*
 * Holds one project's record: identity, naming and domain strings, two groups of database settings
 * prefixed Cfg and MainBus, and a list of SysRolePoint children. The same state is reached three
 * ways: getX/setX methods that store values as given, properties (many marked XmlAttribute) that
 * pass several strings through TextHelper.TrimOrNull, and auto-properties.
 * writeToData/readFormData copy the values to and from an ISetData/IGetData container, and
 * ToHash/FormHash do the same with a ZmHash; each calls the base class first and then recurses
 * into the role-point list. CfgConnStr and MainBusConnStr build connection strings on demand
 * through AppEnvironment.
 */
using System;
using System.Xml.Serialization;
using QuanoTec.Sys.Global;
using com.jalvanix.ixritec.appcom.common.framework;
using ResourceKeys = Core2.ResourceKeys;
using TextHelper = Storage.TextHelper;

namespace QuanoTec.Sys.Model
{
    public class SysProject : CusModel
    {
        // 字段名: the keys ToHash writes, used by ProjectTool for query conditions, sorters and updates.
        public static readonly string FIELD_Id = ResourceKeys.ProjectId();
        /// <summary>
        /// Each FIELD_ constant is read once, when the type is initialized, from the same
        /// ResourceKeys method that writeToData and ToHash use, so a filter built on these
        /// constants names the same key the object was written under. FIELD_Id takes the ProjectId
        /// key, so it refers to the projectId value and not to a separate id.
        /// </summary>
        public static readonly string FIELD_Name = ResourceKeys.Name();
        public static readonly string FIELD_PlatformId = ResourceKeys.PlatformId();
        public static readonly string FIELD_ProjectState = ResourceKeys.ProjectState();
        public static readonly string FIELD_CreateTime = ResourceKeys.CreateTime();

        /// <summary>
        /// Several int codes here (projectState, createType, dbType, mainBusDbType, platformId,
        /// templateId) have a companion *_text string. The class never derives one from the other:
        /// both are read and written as independent values, so a maintainer changing one must set
        /// the other too.
        /// </summary>
        private int projectState;
        private string projectState_text;
        private int appId;
        private string cfgUserPwd;
        private string cfgUserPwd_text;
        /// <summary>
        /// connStr is the backing field of the CfgDataSource property and is stored under the
        /// ConnStr key. CfgConnStr hands it to AppEnvironment as the data source, not as a finished
        /// connection string.
        /// </summary>
        private string connStr;
        private int createType;
        private string createType_text;
        /// <summary>
        /// dbType backs both getDbType/setDbType and the CfgDbType enum property, so an int set
        /// through one is what the other reads.
        /// </summary>
        private int dbType;
        private string dbType_text;
        private string defaultAppCodeName;
        private string defaultCategoryCodeName;
        private string defaultOpPackageName;
        private string domainDesign;
        private string cfgDbName;
        private string domainRun;
        private DateTime modifyTime;
        private string firstSpace;
        private DateTime createTime;
        private string mainBusDataSource;
        /// <summary>
        /// mainBusDbType backs the MainBusDbType enum property as well as
        /// getMainBusDbType/setMainBusDbType.
        /// </summary>
        private int mainBusDbType;
        private string mainBusDbType_text;
        private string cfgUserName;
        private string name;
        private int platformId;
        private string platformId_text;
        private string productSpace;
        private int projectId;
        private string remark;
        private int rNO;
        private int isCustomDb;
        private int templateId;
        private string templateId_text;
        private string title;
        /// <summary>
        /// The role-point children. The constructor gives this field a new empty list, and
        /// readFormData and FormHash add to it. Replacing it with null through the setter or
        /// property makes the foreach in writeToData and ToHash throw NullReferenceException.
        /// </summary>
        private ZmListBase <SysRolePoint> sysRolepoint;
        /// <summary>
        /// The getX/setX methods read and write the backing fields directly. Unlike the matching
        /// properties further down, they do no trimming, so setName(" a ") keeps the spaces while
        /// Name = " a " goes through TextHelper.TrimOrNull.
        /// </summary>
        public int getIsCustomDb() { return isCustomDb;}

        public void setIsCustomDb(int pIsCustomDb) {isCustomDb = pIsCustomDb;}

        public int getProjectState() { return projectState;}

        public void setProjectState(int pprojectState) {projectState = pprojectState;}

        public string getProjectState_text() { return projectState_text;}

        public void setProjectState_text(string pprojectState_text) {projectState_text = pprojectState_text;}

        public int getAppId() { return appId;}

        public void setAppId(int pAppId) {appId = pAppId;}

        public string getCfgUserPwd() { return cfgUserPwd;}

        public void setCfgUserPwd(string pCfgUserPwd) {cfgUserPwd = pCfgUserPwd;}

        public string getCfgUserPwd_text() { return cfgUserPwd_text;}

        public void setCfgUserPwd_text(string pCfgUserPwd_text) {cfgUserPwd_text = pCfgUserPwd_text;}

        public string getConnStr() { return connStr;}

        public void setConnStr(string pConnStr) {connStr = pConnStr;}

        public int getCreateType() { return createType;}

        public void setCreateType(int pCreateType) {createType = pCreateType;}

        public string getCreateType_text() { return createType_text;}

        public void setCreateType_text(string pCreateType_text) {createType_text = pCreateType_text;}

        public int getDbType() { return dbType;}

        public void setDbType(int pDbType) {dbType = pDbType;}

        public string getDbType_text() { return dbType_text;}

        public void setDbType_text(string pDbType_text) {dbType_text = pDbType_text;}

        public string getDefaultAppCodeName() { return defaultAppCodeName;}

        public void setDefaultAppCodeName(string pDefaultAppCodeName) {defaultAppCodeName = pDefaultAppCodeName;}

        public string getDefaultCategoryCodeName() { return defaultCategoryCodeName;}

        public void setDefaultCategoryCodeName(string pDefaultCategoryCodeName) {defaultCategoryCodeName = pDefaultCategoryCodeName;}

        public string getDefaultOpPackageName() { return defaultOpPackageName;}

        public void setDefaultOpPackageName(string pDefaultOpPackageName) {defaultOpPackageName = pDefaultOpPackageName;}

        public string getDomainDesign() { return domainDesign;}

        public void setDomainDesign(string pDomainDesign) {domainDesign = pDomainDesign;}

        public string getCfgDbName() { return cfgDbName;}

        public void setCfgDbName(string pCfgDbName) {cfgDbName = pCfgDbName;}

        public string getDomainRun() { return domainRun;}

        public void setDomainRun(string pDomainRun) {domainRun = pDomainRun;}

        public DateTime getModifyTime() { return modifyTime;}

        public void setModifyTime(DateTime pmodifyTime) {modifyTime = pmodifyTime;}

        public string getFirstSpace() { return firstSpace;}

        public void setFirstSpace(string pFirstSpace) {firstSpace = pFirstSpace;}

        public DateTime getCreateTime() { return createTime;}

        public void setCreateTime(DateTime pcreateTime) {createTime = pcreateTime;}

        public string getMainBusDataSource() { return mainBusDataSource;}

        public void setMainBusDataSource(string pmainBusDataSource) {mainBusDataSource = pmainBusDataSource;}

        public int getMainBusDbType() { return mainBusDbType;}

        public void setMainBusDbType(int pMainBusDbType) {mainBusDbType = pMainBusDbType;}

        public string getMainBusDbType_text() { return mainBusDbType_text;}

        public void setMainBusDbType_text(string pMainBusDbType_text) {mainBusDbType_text = pMainBusDbType_text;}

        public string getCfgUserName() { return cfgUserName;}

        public void setCfgUserName(string pCfgUserName) {cfgUserName = pCfgUserName;}

        public string getName() { return name;}

        public void setName(string pName) {name = pName;}

        public int getPlatformId() { return platformId;}

        public void setPlatformId(int pPlatformId) {platformId = pPlatformId;}

        public string getPlatformId_text() { return platformId_text;}

        public void setPlatformId_text(string pPlatformId_text) {platformId_text = pPlatformId_text;}

        public string getProductSpace() { return productSpace;}

        public void setProductSpace(string pProductSpace) {productSpace = pProductSpace;}

        public int getProjectId() { return projectId;}

        public void setProjectId(int pProjectId) {projectId = pProjectId;}

        public string getRemark() { return remark;}

        public void setRemark(string pRemark) {remark = pRemark;}

        public int getRNO() { return rNO;}

        public void setRNO(int pRNO) {rNO = pRNO;}

        public int getTemplateId() { return templateId;}

        public void setTemplateId(int pTemplateId) {templateId = pTemplateId;}

        public string getTemplateId_text() { return templateId_text;}

        public void setTemplateId_text(string pTemplateId_text) {templateId_text = pTemplateId_text;}

        public string getTitle() { return title;}

        public void setTitle(string pTitle) {title = pTitle;}

        /// <summary>
        /// SysRolepoint, getSysRolePoint and setSysRolePoint all share the sysRolepoint field.
        /// Assigning through any of them replaces the list object itself; it does not copy the
        /// items.
        /// </summary>
        public ZmListBase <SysRolePoint> SysRolepoint {
            get { return sysRolepoint;}

            set { sysRolepoint = value;}
        }

        public ZmListBase <SysRolePoint> getSysRolePoint() { return sysRolepoint;}

        public void setSysRolePoint(ZmListBase <SysRolePoint> pSysRolePoint) {sysRolepoint = pSysRolePoint;}

        /// <summary>
        /// Creating the list here is what lets readFormData and FormHash call Add right away, and
        /// lets writeToData and ToHash iterate a fresh object without a null check.
        /// </summary>
        public SysProject()
        {
            this.sysRolepoint = new ZmListBase <SysRolePoint>();
        }

        /// <summary>
        /// This property shares its field with getMainBusDataSource/setMainBusDataSource and stores
        /// the value untrimmed. XmlAttribute makes XmlSerializer write it as an attribute.
        /// </summary>
        [XmlAttribute]
        public string MainBusDataSource {
            get { return mainBusDataSource; }
            set { mainBusDataSource = value; }
        }

        /// <summary>
        /// The int field is cast to DatabaseType and back with no range check. A stored 2 reads
        /// back as the DatabaseType whose underlying value is 2, even if no named member has that
        /// value.
        /// </summary>
        [XmlAttribute]
        public DatabaseType MainBusDbType {
            get { return (DatabaseType) mainBusDbType; }
            set { mainBusDbType = (int) value; }
        }

        /// <summary>
        /// The name differs from its field: CfgDataSource reads and writes connStr, so setConnStr
        /// and this property change the same value.
        /// </summary>
        [XmlAttribute]
        public string CfgDataSource {
            get { return connStr; }
            set { connStr = value; }
        }

        /// <summary>
        /// CfgDbType wraps dbType with the same unchecked enum cast that MainBusDbType uses.
        /// </summary>
        [XmlAttribute]
        public DatabaseType CfgDbType {
            get { return (DatabaseType) dbType; }
            set { dbType = (int) value; }
        }

        /// <summary>
        /// From here on, the string properties that call TextHelper.TrimOrNull normalize input on
        /// set. The getter returns the stored field, so a value written earlier through setName or
        /// readFormData comes back exactly as it was stored.
        /// </summary>
        [XmlAttribute]
        public string Name {
            get { return name; }
            set { name = TextHelper.TrimOrNull( value); }
        }

        [XmlAttribute]
        public string ProductSpace {
            get { return productSpace; }
            set { productSpace = TextHelper.TrimOrNull(value); }
        }

        [XmlAttribute]
        public string FirstSpace {
            get { return firstSpace; }
            set { firstSpace = TextHelper.TrimOrNull(value); }
        }

        [XmlAttribute]
        public string Title {
            get { return title; }
            set { title = TextHelper.TrimOrNull(value); }
        }

        /// <summary>
        /// ProjectId has no XmlAttribute, unlike its neighbours, and stores the int as given. It
        /// shares projectId with getProjectId/setProjectId.
        /// </summary>
        public int ProjectId {
            get { return projectId; }
            set { projectId = value; }
        }

        [XmlAttribute]
        public string DomainDesign {
            get { return domainDesign; }
            set { domainDesign = TextHelper.TrimOrNull(value); }
        }

        [XmlAttribute]
        public string DomainRun {
            get { return domainRun; }
            set { domainRun = TextHelper.TrimOrNull(value); }
        }

        [XmlAttribute]
        public string CfgDbName {
            get { return cfgDbName; }
            set { cfgDbName = TextHelper.TrimOrNull(value); }
        }

        [XmlAttribute]
        public string CfgUserName {
            get { return cfgUserName; }
            set { cfgUserName = TextHelper.TrimOrNull(value); }
        }

        /// <summary>
        /// The three Default* properties trim like the XML-attribute properties but carry no
        /// XmlAttribute marker.
        /// </summary>
        public string DefaultAppCodeName {
            get { return defaultAppCodeName; }
            set { defaultAppCodeName = TextHelper.TrimOrNull(value); }
        }

        public string DefaultCategoryCodeName {
            get { return defaultCategoryCodeName; }
            set { defaultCategoryCodeName = TextHelper.TrimOrNull(value); }
        }

        public string DefaultOpPackageName {
            get { return defaultOpPackageName; }
            set { defaultOpPackageName = TextHelper.TrimOrNull(value); }
        }

        /// <summary>
        /// CfgUserPwd is stored as given, with no trimming, unlike CfgUserName. Spaces in it reach
        /// BuildConnStr unchanged.
        /// </summary>
        public string CfgUserPwd {
            get { return cfgUserPwd; }
            set { cfgUserPwd = value; }
        }

        /// <summary>
        /// The MainBus user, password and database name have no named backing field. They are
        /// copied through the hash methods by property name and feed MainBusConnStr.
        /// </summary>
        public string MainBusUserName { get; set; }
        public string MainBusUserPwd { get; set; }
        public string MainBusDbName { get; set; }

        /// <summary>
        /// Computed on every read and never stored or written to a hash. For example, with
        /// CfgDataSource "srv", CfgDbPathType 0 and CfgDbPort 0,
        /// AppEnvironment.BuildCurProjectDbSource first turns those three into a source string, and
        /// BuildConnStr then combines that source with CfgDbType, CfgDbName, CfgUserName and
        /// CfgUserPwd. Changing any of those inputs changes the next result.
        /// </summary>
        public string CfgConnStr {
            get
            {
                string curDbSource = AppEnvironment.BuildCurProjectDbSource(this.CfgDataSource, this.CfgDbPathType,
                    this.CfgDbPort);
                  return AppEnvironment.BuildConnStr(this.CfgDbType, curDbSource, this.CfgDbName, this.CfgUserName, this.CfgUserPwd);
            }
        }

        /// <summary>
        /// Works the same way as CfgConnStr but draws only on the MainBus values:
        /// MainBusDataSource, MainBusDbPathType and MainBusDbPort for the source, then
        /// MainBusDbType, MainBusDbName, MainBusUserName and MainBusUserPwd.
        /// </summary>
        public string MainBusConnStr
        {
            get
            {
                string curDbSource = AppEnvironment.BuildCurProjectDbSource(this.MainBusDataSource, this.MainBusDbPathType,
                  this.MainBusDbPort);
             return AppEnvironment.BuildConnStr(this.MainBusDbType, curDbSource, this.MainBusDbName, this.MainBusUserName,
                    this.MainBusUserPwd);
            }
        }

        /// <summary>
        /// These auto-properties are copied under their own ResourceKeys by all four hash methods,
        /// so adding a property here means adding it to writeToData, readFormData, FormHash and
        /// ToHash to keep both formats symmetric.
        /// </summary>
        public int KeyType { get; set; }
        public string IconFont { get; set; }
        public string IconFont_text { get; set; }
        public string ThemeStyle { get; set; }
        public string UserAccount { get; set; }
        public string UserPassword { get; set; }
        public int ModeType { get; set; }
        public string ModeType_text { get; set; }
        public string KeyType_text { get; set; }
        public int KeyNameType { get; set; }
        public string KeyNameType_text { get; set; }
        public string KeyName { get; set; }

        /// <summary>
        /// appName and levelId have private setters and are filled only by readFormData and
        /// FormHash. Neither writeToData nor ToHash writes them, so a read-then-write round trip
        /// through this class drops them.
        /// </summary>
        public string appName { get; private set; }
        public int levelId { get; private set; }

        /// <summary>
        /// The Column attributes give the column names cfg_db_path_type, cfg_db_port,
        /// main_bus_db_path_type and main_bus_db_port for these four ints, which are also two of
        /// the three inputs to each connection-string builder.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("cfg_db_path_type")]
        public int CfgDbPathType { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("cfg_db_port")]
        public int CfgDbPort { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("main_bus_db_path_type")]
        public int MainBusDbPathType { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("main_bus_db_port")]
        public int MainBusDbPort { get; set; }

        /// <summary>
        /// BillTemplateType is settable, but its *_text partner and the two path-type *_text
        /// strings below have private setters, so outside code can fill them only through
        /// readFormData or FormHash.
        /// </summary>
        public int BillTemplateType { get; set; }
        public string CfgDbPathType_text { get; private set; }
        public string MainBusDbPathType_text { get; private set; }

        public string BillTemplateType_text { get; private set; }

        /// <summary>
        /// The AppPackage and PackageFile values are plain pass-through data, copied by all four
        /// hash methods.
        /// </summary>
        public int AppPackageType { get; set; }

        public string AppPackageConfig { get; set; }

        public string PackageFile { get; set; }

        /// <summary>
        /// Calls base.writeToData first so base-class values land in the same container, then
        /// writes each value here under its ResourceKeys key. The keys must match those in
        /// readFormData, or a value written here reads back as whatever the container returns for a
        /// missing key. The role-point list goes last as a list of child containers.
        /// </summary>
        public override void writeToData(ISetData hash)
        {
            base.writeToData(hash);
            hash.SetValue(ResourceKeys.ProjectState(), projectState);
            hash.SetValue(ResourceKeys.ProjectState_text(), projectState_text);
            hash.SetValue(ResourceKeys.AppId(), appId);
            hash.SetValue(ResourceKeys.CfgUserPwd(), cfgUserPwd);
            hash.SetValue(ResourceKeys.CfgUserPwd_text(), cfgUserPwd_text);
            hash.SetValue(ResourceKeys.ConnStr(), connStr);
            hash.SetValue(ResourceKeys.CreateType(), createType);
            hash.SetValue(ResourceKeys.CreateType_text(), createType_text);
            hash.SetValue(ResourceKeys.DbType(), dbType);
            hash.SetValue(ResourceKeys.DbType_text(), dbType_text);
            hash.SetValue(ResourceKeys.DefaultAppCodeName(), defaultAppCodeName);
            hash.SetValue(ResourceKeys.DefaultCategoryCodeName(), defaultCategoryCodeName);
            hash.SetValue(ResourceKeys.DefaultOpPackageName(), defaultOpPackageName);
            hash.SetValue(ResourceKeys.DomainDesign(), domainDesign);
            hash.SetValue(ResourceKeys.CfgDbName(), cfgDbName);
            hash.SetValue(ResourceKeys.DomainRun(), domainRun);
            hash.SetValue(ResourceKeys.ModifyTime(), modifyTime);
            hash.SetValue(ResourceKeys.FirstSpace(), firstSpace);
            hash.SetValue(ResourceKeys.CreateTime(), createTime);
            hash.SetValue(ResourceKeys.MainBusDataSource(), mainBusDataSource);
            hash.SetValue(ResourceKeys.MainBusDbType(), mainBusDbType);
            hash.SetValue(ResourceKeys.MainBusDbType_text(), mainBusDbType_text);
            hash.SetValue(ResourceKeys.CfgUserName(), cfgUserName);
            hash.SetValue(ResourceKeys.Name(), name);
            hash.SetValue(ResourceKeys.PlatformId(), platformId);
            hash.SetValue(ResourceKeys.PlatformId_text(), platformId_text);
            hash.SetValue(ResourceKeys.ProductSpace(), productSpace);
            hash.SetValue(ResourceKeys.ProjectId(), projectId);
            hash.SetValue(ResourceKeys.Remark(), remark);
            hash.SetValue(ResourceKeys.RNO(), rNO);
            hash.SetValue(ResourceKeys.IsCustomDb(), isCustomDb);
            hash.SetValue(ResourceKeys.TemplateId(), templateId);
            hash.SetValue(ResourceKeys.TemplateId_text(), templateId_text);
            hash.SetValue(ResourceKeys.Title(), title);
            hash.SetValue(ResourceKeys.MainBusUserName(), MainBusUserName);
            hash.SetValue(ResourceKeys.MainBusUserPwd(), MainBusUserPwd);
            hash.SetValue(ResourceKeys.MainBusDbName(), MainBusDbName);

            hash.SetValue(ResourceKeys.KeyType(), KeyType);
            hash.SetValue(ResourceKeys.IconFont(), IconFont);
            hash.SetValue(ResourceKeys.IconFont_text(), IconFont_text);
            hash.SetValue(ResourceKeys.ThemeStyle(), ThemeStyle);
            hash.SetValue(ResourceKeys.UserAccount(), UserAccount);
            hash.SetValue(ResourceKeys.UserPassword(), UserPassword);
            hash.SetValue(ResourceKeys.ModeType(), ModeType);
            hash.SetValue(ResourceKeys.ModeType_text(), ModeType_text);
            hash.SetValue(ResourceKeys.KeyType_text(), KeyType_text);
            hash.SetValue(ResourceKeys.KeyNameType_text(), KeyNameType_text);
            hash.SetValue(ResourceKeys.KeyNameType(), KeyNameType);
            hash.SetValue(ResourceKeys.KeyName(), KeyName);
            hash.SetValue(ResourceKeys.CfgDbPathType(), CfgDbPathType);
            hash.SetValue(ResourceKeys.CfgDbPort(), CfgDbPort);
            hash.SetValue(ResourceKeys.MainBusDbPathType(), MainBusDbPathType);
            hash.SetValue(ResourceKeys.MainBusDbPort(), MainBusDbPort);
            hash.SetValue(ResourceKeys.BillTemplateType(), BillTemplateType);
            hash.SetValue(ResourceKeys.CfgDbPathType_text(), CfgDbPathType_text);
            hash.SetValue(ResourceKeys.MainBusDbPathType_text(), MainBusDbPathType_text);
            hash.SetValue(ResourceKeys.BillTemplateType_text(), BillTemplateType_text);
            hash.SetValue(ResourceKeys.AppPackageType(), AppPackageType);
            hash.SetValue(ResourceKeys.AppPackageConfig(), AppPackageConfig);
            hash.SetValue(ResourceKeys.PackageFile(), PackageFile);
            //集合值
            var sysRolePointList = new System.Collections.Generic.List<ISetData>();
            // Each child container comes from hash.CreateISetData, so it is made by the parent
            // container itself. Each SysRolePoint writes into its own child, and the children keep
            // the list's order.
            foreach (var sysrolepoint in this.sysRolepoint)
            {
                var setDb = hash.CreateISetData();
                sysrolepoint.writeToData(setDb);
                sysRolePointList.Add(setDb);
            }

            // The list is stored even when sysRolepoint is empty, in which case an empty list is
            // written under the SysRolepoint key.
            hash.SetISetListDataValue(ResourceKeys.SysRolepoint(), sysRolePointList);
        }

        /// <summary>
        /// Mirrors writeToData. It assigns backing fields and auto-properties directly, so the
        /// TrimOrNull normalization in the property setters is not applied to values read here. It
        /// also reads appName and levelId, which writeToData does not write.
        /// </summary>
        public override void readFormData(IGetData hash)
        {
            base.readFormData(hash);
            projectState = hash.GetIntValue(ResourceKeys.ProjectState());
            projectState_text = hash.GetStringValue(ResourceKeys.ProjectState_text());
            appId = hash.GetIntValue(ResourceKeys.AppId());
            cfgUserPwd = hash.GetStringValue(ResourceKeys.CfgUserPwd());
            cfgUserPwd_text = hash.GetStringValue(ResourceKeys.CfgUserPwd_text());
            connStr = hash.GetStringValue(ResourceKeys.ConnStr());
            createType = hash.GetIntValue(ResourceKeys.CreateType());
            createType_text = hash.GetStringValue(ResourceKeys.CreateType_text());
            dbType = hash.GetIntValue(ResourceKeys.DbType());
            dbType_text = hash.GetStringValue(ResourceKeys.DbType_text());
            defaultAppCodeName = hash.GetStringValue(ResourceKeys.DefaultAppCodeName());
            defaultCategoryCodeName = hash.GetStringValue(ResourceKeys.DefaultCategoryCodeName());
            defaultOpPackageName = hash.GetStringValue(ResourceKeys.DefaultOpPackageName());
            domainDesign = hash.GetStringValue(ResourceKeys.DomainDesign());
            cfgDbName = hash.GetStringValue(ResourceKeys.CfgDbName());
            domainRun = hash.GetStringValue(ResourceKeys.DomainRun());
            modifyTime = hash.GetDateTimeValue(ResourceKeys.ModifyTime());
            firstSpace = hash.GetStringValue(ResourceKeys.FirstSpace());
            createTime = hash.GetDateTimeValue(ResourceKeys.CreateTime());
            mainBusDataSource = hash.GetStringValue(ResourceKeys.MainBusDataSource());
            mainBusDbType = hash.GetIntValue(ResourceKeys.MainBusDbType());
            mainBusDbType_text = hash.GetStringValue(ResourceKeys.MainBusDbType_text());
            cfgUserName = hash.GetStringValue(ResourceKeys.CfgUserName());
            name = hash.GetStringValue(ResourceKeys.Name());
            platformId = hash.GetIntValue(ResourceKeys.PlatformId());
            platformId_text = hash.GetStringValue(ResourceKeys.PlatformId_text());
            productSpace = hash.GetStringValue(ResourceKeys.ProductSpace());
            projectId = hash.GetIntValue(ResourceKeys.ProjectId());
            remark = hash.GetStringValue(ResourceKeys.Remark());
            rNO = hash.GetIntValue(ResourceKeys.RNO());
            isCustomDb = hash.GetIntValue(ResourceKeys.IsCustomDb());
            templateId = hash.GetIntValue(ResourceKeys.TemplateId());
            templateId_text = hash.GetStringValue(ResourceKeys.TemplateId_text());
            title = hash.GetStringValue(ResourceKeys.Title());
            MainBusUserName = hash.GetStringValue(ResourceKeys.MainBusUserName());
            MainBusUserPwd = hash.GetStringValue(ResourceKeys.MainBusUserPwd());
            MainBusDbName = hash.GetStringValue(ResourceKeys.MainBusDbName());

            KeyType = hash.GetIntValue(ResourceKeys.KeyType());
            IconFont = hash.GetStringValue(ResourceKeys.IconFont());
            IconFont_text = hash.GetStringValue(ResourceKeys.IconFont_text());
            ThemeStyle = hash.GetStringValue(ResourceKeys.ThemeStyle());
            UserAccount = hash.GetStringValue(ResourceKeys.UserAccount());
            UserPassword = hash.GetStringValue(ResourceKeys.UserPassword());
            ModeType = hash.GetIntValue(ResourceKeys.ModeType());
            ModeType_text = hash.GetStringValue(ResourceKeys.ModeType_text());
            KeyType_text = hash.GetStringValue(ResourceKeys.KeyType_text());
            KeyNameType_text = hash.GetStringValue(ResourceKeys.KeyNameType_text());
            KeyNameType = hash.GetIntValue(ResourceKeys.KeyNameType());
            KeyName = hash.GetStringValue(ResourceKeys.KeyName());
            appName = hash.GetStringValue(ResourceKeys.AppName());
            levelId = hash.GetIntValue(ResourceKeys.LevelId());
            CfgDbPathType = hash.GetIntValue(ResourceKeys.CfgDbPathType());
            CfgDbPort = hash.GetIntValue(ResourceKeys.CfgDbPort());
            MainBusDbPathType = hash.GetIntValue(ResourceKeys.MainBusDbPathType());
            MainBusDbPort = hash.GetIntValue(ResourceKeys.MainBusDbPort());
            BillTemplateType = hash.GetIntValue(ResourceKeys.BillTemplateType());
            CfgDbPathType_text = hash.GetStringValue(ResourceKeys.CfgDbPathType_text());
            MainBusDbPathType_text = hash.GetStringValue(ResourceKeys.MainBusDbPathType_text());
            BillTemplateType_text = hash.GetStringValue(ResourceKeys.BillTemplateType_text());
            AppPackageType = hash.GetIntValue(ResourceKeys.AppPackageType());
            AppPackageConfig = hash.GetStringValue(ResourceKeys.AppPackageConfig());
            PackageFile = hash.GetStringValue(ResourceKeys.PackageFile());
            //集合
            var sys_rolepointList = hash.GetIGetDataListValue(ResourceKeys.SysRolepoint());
            // Each child container becomes a new SysRolePoint that reads itself, and it is then
            // appended to the existing list. The list is not cleared first, so reading twice into
            // the same object leaves the first read's items in place, followed by the second
            // read's.
            foreach (var sys_rolepoint in sys_rolepointList)
            {
                var sysrolepoint = new SysRolePoint();
                sysrolepoint.readFormData(sys_rolepoint);
                sysRolepoint.Add(sysrolepoint);
            }
        }

        /// <summary>
        /// The same field-by-field read as readFormData, but from a ZmHash. Child entries come from
        /// GetHashListValue and are loaded with SysRolePoint.FormHash, then appended to the
        /// existing list in the same way. Base values are read first through base.FormHash.
        /// </summary>
        public override void FormHash(ZmHash hash)
        {
            base.FormHash(hash);
            projectState = hash.GetIntValue(ResourceKeys.ProjectState());
            projectState_text = hash.GetStringValue(ResourceKeys.ProjectState_text());
            appId = hash.GetIntValue(ResourceKeys.AppId());
            cfgUserPwd = hash.GetStringValue(ResourceKeys.CfgUserPwd());
            cfgUserPwd_text = hash.GetStringValue(ResourceKeys.CfgUserPwd_text());
            connStr = hash.GetStringValue(ResourceKeys.ConnStr());
            createType = hash.GetIntValue(ResourceKeys.CreateType());
            createType_text = hash.GetStringValue(ResourceKeys.CreateType_text());
            dbType = hash.GetIntValue(ResourceKeys.DbType());
            dbType_text = hash.GetStringValue(ResourceKeys.DbType_text());
            defaultAppCodeName = hash.GetStringValue(ResourceKeys.DefaultAppCodeName());
            defaultCategoryCodeName = hash.GetStringValue(ResourceKeys.DefaultCategoryCodeName());
            defaultOpPackageName = hash.GetStringValue(ResourceKeys.DefaultOpPackageName());
            domainDesign = hash.GetStringValue(ResourceKeys.DomainDesign());
            cfgDbName = hash.GetStringValue(ResourceKeys.CfgDbName());
            domainRun = hash.GetStringValue(ResourceKeys.DomainRun());
            modifyTime = hash.GetDateTimeValue(ResourceKeys.ModifyTime());
            firstSpace = hash.GetStringValue(ResourceKeys.FirstSpace());
            createTime = hash.GetDateTimeValue(ResourceKeys.CreateTime());
            mainBusDataSource = hash.GetStringValue(ResourceKeys.MainBusDataSource());
            mainBusDbType = hash.GetIntValue(ResourceKeys.MainBusDbType());
            mainBusDbType_text = hash.GetStringValue(ResourceKeys.MainBusDbType_text());
            cfgUserName = hash.GetStringValue(ResourceKeys.CfgUserName());
            name = hash.GetStringValue(ResourceKeys.Name());
            platformId = hash.GetIntValue(ResourceKeys.PlatformId());
            platformId_text = hash.GetStringValue(ResourceKeys.PlatformId_text());
            productSpace = hash.GetStringValue(ResourceKeys.ProductSpace());
            projectId = hash.GetIntValue(ResourceKeys.ProjectId());
            remark = hash.GetStringValue(ResourceKeys.Remark());
            rNO = hash.GetIntValue(ResourceKeys.RNO());
            isCustomDb = hash.GetIntValue(ResourceKeys.IsCustomDb());
            templateId = hash.GetIntValue(ResourceKeys.TemplateId());
            templateId_text = hash.GetStringValue(ResourceKeys.TemplateId_text());
            title = hash.GetStringValue(ResourceKeys.Title());
            MainBusUserName = hash.GetStringValue(ResourceKeys.MainBusUserName());
            MainBusUserPwd = hash.GetStringValue(ResourceKeys.MainBusUserPwd());
            MainBusDbName = hash.GetStringValue(ResourceKeys.MainBusDbName());

            KeyType = hash.GetIntValue(ResourceKeys.KeyType());
            IconFont = hash.GetStringValue(ResourceKeys.IconFont());
            IconFont_text = hash.GetStringValue(ResourceKeys.IconFont_text());
            ThemeStyle = hash.GetStringValue(ResourceKeys.ThemeStyle());
            UserAccount = hash.GetStringValue(ResourceKeys.UserAccount());
            UserPassword = hash.GetStringValue(ResourceKeys.UserPassword());
            ModeType = hash.GetIntValue(ResourceKeys.ModeType());
            ModeType_text = hash.GetStringValue(ResourceKeys.ModeType_text());
            KeyType_text = hash.GetStringValue(ResourceKeys.KeyType_text());
            KeyNameType_text = hash.GetStringValue(ResourceKeys.KeyNameType_text());
            KeyNameType = hash.GetIntValue(ResourceKeys.KeyNameType());
            KeyName = hash.GetStringValue(ResourceKeys.KeyName());
            appName = hash.GetStringValue(ResourceKeys.AppName());
            levelId = hash.GetIntValue(ResourceKeys.LevelId());
            CfgDbPathType = hash.GetIntValue(ResourceKeys.CfgDbPathType());
            CfgDbPort = hash.GetIntValue(ResourceKeys.CfgDbPort());
            MainBusDbPathType = hash.GetIntValue(ResourceKeys.MainBusDbPathType());
            MainBusDbPort = hash.GetIntValue(ResourceKeys.MainBusDbPort());
            BillTemplateType = hash.GetIntValue(ResourceKeys.BillTemplateType());
            CfgDbPathType_text = hash.GetStringValue(ResourceKeys.CfgDbPathType_text());
            MainBusDbPathType_text = hash.GetStringValue(ResourceKeys.MainBusDbPathType_text());
            BillTemplateType_text = hash.GetStringValue(ResourceKeys.BillTemplateType_text());
            AppPackageType = hash.GetIntValue(ResourceKeys.AppPackageType());
            AppPackageConfig = hash.GetStringValue(ResourceKeys.AppPackageConfig());
            PackageFile = hash.GetStringValue(ResourceKeys.PackageFile());
            //集合
            var sys_rolepointList = hash.GetHashListValue(ResourceKeys.SysRolepoint());
            foreach (var sys_rolepoint in sys_rolepointList)
            {
                var sysrolepoint = new SysRolePoint();
                sysrolepoint.FormHash(sys_rolepoint);
                sysRolepoint.Add(sysrolepoint);
            }
        }

        /// <summary>
        /// Writes into a ZmHash the same set of values that writeToData writes into an ISetData,
        /// starting with base.ToHash. As there, appName and levelId are not written, so they do not
        /// survive a ToHash/FormHash round trip.
        /// </summary>
        public override void ToHash(ZmHash hash)
        {
            base.ToHash(hash);
            hash.SetValue(ResourceKeys.ProjectState(), projectState);
            hash.SetValue(ResourceKeys.ProjectState_text(), projectState_text);
            hash.SetValue(ResourceKeys.AppId(), appId);
            hash.SetValue(ResourceKeys.CfgUserPwd(), cfgUserPwd);
            hash.SetValue(ResourceKeys.CfgUserPwd_text(), cfgUserPwd_text);
            hash.SetValue(ResourceKeys.ConnStr(), connStr);
            hash.SetValue(ResourceKeys.CreateType(), createType);
            hash.SetValue(ResourceKeys.CreateType_text(), createType_text);
            hash.SetValue(ResourceKeys.DbType(), dbType);
            hash.SetValue(ResourceKeys.DbType_text(), dbType_text);
            hash.SetValue(ResourceKeys.DefaultAppCodeName(), defaultAppCodeName);
            hash.SetValue(ResourceKeys.DefaultCategoryCodeName(), defaultCategoryCodeName);
            hash.SetValue(ResourceKeys.DefaultOpPackageName(), defaultOpPackageName);
            hash.SetValue(ResourceKeys.DomainDesign(), domainDesign);
            hash.SetValue(ResourceKeys.CfgDbName(), cfgDbName);
            hash.SetValue(ResourceKeys.DomainRun(), domainRun);
            hash.SetValue(ResourceKeys.ModifyTime(), modifyTime);
            hash.SetValue(ResourceKeys.FirstSpace(), firstSpace);
            hash.SetValue(ResourceKeys.CreateTime(), createTime);
            hash.SetValue(ResourceKeys.MainBusDataSource(), mainBusDataSource);
            hash.SetValue(ResourceKeys.MainBusDbType(), mainBusDbType);
            hash.SetValue(ResourceKeys.MainBusDbType_text(), mainBusDbType_text);
            hash.SetValue(ResourceKeys.CfgUserName(), cfgUserName);
            hash.SetValue(ResourceKeys.Name(), name);
            hash.SetValue(ResourceKeys.PlatformId(), platformId);
            hash.SetValue(ResourceKeys.PlatformId_text(), platformId_text);
            hash.SetValue(ResourceKeys.ProductSpace(), productSpace);
            hash.SetValue(ResourceKeys.ProjectId(), projectId);
            hash.SetValue(ResourceKeys.Remark(), remark);
            hash.SetValue(ResourceKeys.RNO(), rNO);
            hash.SetValue(ResourceKeys.IsCustomDb(), isCustomDb);
            hash.SetValue(ResourceKeys.TemplateId(), templateId);
            hash.SetValue(ResourceKeys.TemplateId_text(), templateId_text);
            hash.SetValue(ResourceKeys.Title(), title);
            hash.SetValue(ResourceKeys.MainBusUserName(), MainBusUserName);
            hash.SetValue(ResourceKeys.MainBusUserPwd(), MainBusUserPwd);
            hash.SetValue(ResourceKeys.MainBusDbName(), MainBusDbName);

            hash.SetValue(ResourceKeys.KeyType(), KeyType);
            hash.SetValue(ResourceKeys.IconFont(), IconFont);
            hash.SetValue(ResourceKeys.IconFont_text(), IconFont_text);
            hash.SetValue(ResourceKeys.ThemeStyle(), ThemeStyle);
            hash.Set(ResourceKeys.UserAccount(), UserAccount);
            hash.Set(ResourceKeys.UserPassword(), UserPassword);
            hash.Set(ResourceKeys.ModeType(), ModeType);
            hash.SetValue(ResourceKeys.ModeType_text(), ModeType_text);
            hash.SetValue(ResourceKeys.KeyType_text(), KeyType_text);
            hash.SetValue(ResourceKeys.KeyNameType_text(), KeyNameType_text);
            hash.SetValue(ResourceKeys.KeyNameType(), KeyNameType);
            hash.SetValue(ResourceKeys.KeyName(), KeyName);
            hash.SetValue(ResourceKeys.CfgDbPathType(), CfgDbPathType);
            hash.SetValue(ResourceKeys.CfgDbPort(), CfgDbPort);
            hash.SetValue(ResourceKeys.MainBusDbPathType(), MainBusDbPathType);
            hash.SetValue(ResourceKeys.MainBusDbPort(), MainBusDbPort);
            hash.SetValue(ResourceKeys.BillTemplateType(), BillTemplateType);
            hash.SetValue(ResourceKeys.CfgDbPathType_text(), CfgDbPathType_text);
            hash.SetValue(ResourceKeys.MainBusDbPathType_text(), MainBusDbPathType_text);
            hash.SetValue(ResourceKeys.BillTemplateType_text(), BillTemplateType_text);
            hash.SetValue(ResourceKeys.AppPackageType(), AppPackageType);
            hash.SetValue(ResourceKeys.AppPackageConfig(), AppPackageConfig);
            hash.SetValue(ResourceKeys.PackageFile(), PackageFile);
            //集合值
            var sysRolePointList = new ZmHashList();
            foreach (var sysrolepoint in this.sysRolepoint)
            {
                // Each role point writes into a new ZmHash built here, not one obtained from the
                // parent. The children are gathered in a ZmHashList that keeps the list's order.
                var setDb = new ZmHash();
                sysrolepoint.ToHash(setDb);
                sysRolePointList.Add(setDb);
            }

            // The child list is attached with hash.Add under the SysRolepoint key, the same key
            // FormHash reads through GetHashListValue. An empty sysRolepoint yields an empty
            // ZmHashList.
            hash.Add(ResourceKeys.SysRolepoint(), sysRolePointList);
        }

        /// <summary>
        /// True for any projectState except 3 and 9. For example, state 0 or 5 gives true, and
        /// state 3 or 9 gives false. It reads the raw int field, so a state set through
        /// setProjectState or read from a hash counts the same way.
        /// </summary>
        public bool CanModifyByDeploy => 
            projectState != 3 &&
            projectState != 9;
    }
}
