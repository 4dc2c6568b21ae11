/*
 * Builds the in-memory metadata of a generated application from an InitConfig: tables and their
 * columns, forms with form fields and designer controls, reports with report fields, conditions,
 * free controllers and pages, sub-form relations and package functions. Each column builder
 * appends the column to its table and also adds a column fragment to an InsertSqlBuilder, so the
 * metadata and the DDL text stay in step. Form and report helpers chain down to a few base
 * creators, which add each new record to its parent's collection and key it through
 * KeyMigrator.BuildInitKey from the owner's and the item's names. SetInitConfig must be called
 * before any member that reads the config. Static helpers run SQL scripts, split into batches for
 * SQL Server and sent as one block for other database types.
 */
using App.Export;
using App.Scripting;
using AndroidWriting;
using CodeGen.Pages;
using CodeGeneration;
using Containers;
using Core2;
using Models;
using Storage;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using Utilities;
using QuanoTec.AppTools;
using QuanoTec.Design;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Tools.GenSql;
using QuanoTec.Tools.SoftInit;

namespace Core;

/// <summary>
/// Instance members read the current InitConfig on each call, while static members work only from
/// their arguments. Most builders are virtual and return the object they created, so a caller can
/// go on changing it.
/// </summary>
internal class SysSetupBuilder
{
    #region 字符常量
    /// <summary>
    /// These keys are fixed strings padded with trailing zeros, exposed as internal constants for
    /// other code to compare against.
    /// </summary>
    internal const string YesNoKey = "SPLyesno000000000000000000000000";
    internal const string BillCodeTypeKey = "SPLsysbillcodetype00000000000000";
    internal const string BillCodeNumKey = "SPLsysbillcodesnum00000000000000";
    internal const string BillCodeDateKey = "SPLsysbillcodedate00000000000000";
    internal const string BillCodeAutoKey = "SPLsysbillcodeauto00000000000000";
    internal const string BillCodeLenKey = "SPLsysbillcodeslen00000000000000";
    internal const string UserTypeKey = "SPLuserType000000000000000000000";
    internal const string GenderKey = "SPLgender00000000000000000000000";

    /// <summary>
    /// These values are read from ResourceKeys once, when the instance is constructed; DefaultDbSno
    /// becomes the DbSNO of every table made by CreateTable.
    /// </summary>
    internal string DefaultPackagePrefix = ResourceKeys.asjc();

    internal string DefaultDbSno = ResourceKeys.axlh();
    internal string DefaultSortOrder = ResourceKeys.axli();

    #region 系统配置变量
    /// <summary>
    /// Each descriptor stays null until its getter first runs, then is cached for the life of the
    /// instance; calling SetInitConfig later does not rebuild them.
    /// </summary>
    private SysSetDatabase appDatabase;
    private SysSetDatabase mainBusDatabase;
    private SysSetDatabase projectDatabase;
    private SysSetDatabase configDatabase;
    #endregion
    //配置文件
    private InitConfig initConfig;
    #endregion
    /// <summary>
    /// Resolves the output root against the config currently held by this instance, so
    /// SetInitConfig must have run first.
    /// </summary>
    internal string ResolveBasePath()
    {
        return ResolveBasePath(GetInitConfig());
    }
    /// <summary>
    /// Picks the output root in three cases. Sort order 2 with a template returns
    /// ProjectPackagePath unchanged. Any other positive sort order with a template joins
    /// ExportPathOverride, the aqsp folder and the template's alias, language and icon path. A sort
    /// order of 0 or less, or no template, returns ExportPathOverride itself. For example, sort
    /// order 1 with a template whose alias is "crm" gives
    /// ExportPathOverride/aqsp/crm/language/iconPath.
    /// </summary>
    public static string ResolveBasePath(InitConfig config)
    {
        if (config.GetSortOrder() > 0 && config.GetProjectTemplate() != null)
        {
            if (config.GetSortOrder() == 2)
            {
                return config.ProjectPackagePath;
            }
            return Path.Combine(AppEnvironment.ExportPathOverride, ResourceKeys.aqsp(), config.GetProjectTemplate().GetAlias(), config.GetProjectTemplate().GetLanguage(), config.GetProjectTemplate().GetIconPath());
        }
        return AppEnvironment.ExportPathOverride;
    }
    /// <summary>
    /// Public constant holding the literal column name "Id".
    /// </summary>
    public const string IdColumnName = "Id";

    /// <summary>
    /// Reads IsFontFa from the config on each access rather than caching it.
    /// </summary>
    protected bool UsesFontAwesome
    {
        get { return GetInitConfig().IsFontFa; }
    }
    #region 项目配置路径
    /// <summary>
    /// The package file sits in the package directory and is named after the main business database
    /// plus the aqxy suffix; GetConfigFilePath below builds the same shape from the config database
    /// name.
    /// </summary>
    internal string GetPackageFilePath()
    {
        return Path.Combine(GetPackageDirectory(), GetMainBusDbName() + ResourceKeys.aqxy());
    }

    internal string GetConfigFilePath()
    {
        return Path.Combine(GetPackageDirectory(), GetConfigDbName() + ResourceKeys.aqxy());
    }

    internal string GetProjectPath()
    {
        return AppEnvironment.ProjectPath;
    }

    /// <summary>
    /// Returns the value of the config's GetMainBusDbType; GetConfigDatabase, GetProjectDatabase
    /// and GetDesignFolderPath all take their type from here.
    /// </summary>
    internal DatabaseType GetConfigDbType()
    {
        return GetInitConfig().GetMainBusDbType();
    }
    /// <summary>
    /// Returns the value of the config's GetCfgDbType; GetAppDatabase, GetMainBusDatabase and the
    /// LOB and decimal column builders take their type from here.
    /// </summary>
    internal DatabaseType GetMainBusDbType()
    {
        return GetInitConfig().GetCfgDbType();
    }
    /// <summary>
    /// SQL Server maps to the amjp resource name and every other type to its enum name, so MySql
    /// yields "MySql". The result becomes a folder name in GetDesignFolderPath and GetDbScriptPath.
    /// </summary>
    internal static string GetDbTypeName(DatabaseType dbType)
    {
        if (dbType == DatabaseType.SqlServer || dbType == DatabaseType.SqlServer)
        {
            return ResourceKeys.amjp();
        }
        return dbType.ToString();
    }
    #region 系统数据库名称
    /// <summary>
    /// Built on first use: the config writes its main-business settings into a new descriptor, then
    /// DbType is set from GetMainBusDbType. GetConnectionString and GetDbScriptPath both depend on
    /// this descriptor.
    /// </summary>
    internal SysSetDatabase GetAppDatabase()
    {
        if (appDatabase == null)
        {
            appDatabase = new SysSetDatabase();
            GetInitConfig().WriteMainBusTo(appDatabase);
            appDatabase.DbType = GetMainBusDbType();
        }
        return appDatabase;
    }
    /// <summary>
    /// Built on first use from the config's Cfg settings through WriteCfgTo, with DbType from
    /// GetConfigDbType; cached after that.
    /// </summary>
    internal SysSetDatabase GetProjectDatabase()
    {
        if (projectDatabase == null)
        {
            projectDatabase = new SysSetDatabase();
            GetInitConfig().WriteCfgTo(projectDatabase);
            projectDatabase.DbType = GetConfigDbType();
        }
        return projectDatabase;
    }

    /// <summary>
    /// Connection parts come from the MainBus data source, user, password, path type and port,
    /// while the database type and default database name are resolved through GetCfgDbType. DbType
    /// is then set from GetMainBusDbType.
    /// </summary>
    internal SysSetDatabase GetMainBusDatabase()
    {
        if (mainBusDatabase == null)
        {
            mainBusDatabase = new SysSetDatabase();
            mainBusDatabase.SetConnStrPart(GetInitConfig().GetCfgDbType(), GetInitConfig().MainBusDataSource, PhysicalFactory.GetDefaultDbName(GetInitConfig().GetCfgDbType(), GetInitConfig().MainBusDbName), GetInitConfig().MainBusUserName, GetInitConfig().MainBusUserPwd, GetInitConfig().MainBusDbPathType, GetInitConfig().MainBusDbPort);
            mainBusDatabase.DbType = GetMainBusDbType();
        }
        return mainBusDatabase;
    }
    /// <summary>
    /// Mirror of GetMainBusDatabase for the Cfg settings: DbType comes from GetConfigDbType, and
    /// the connection parts use GetMainBusDbType to resolve the type and default name.
    /// </summary>
    internal SysSetDatabase GetConfigDatabase()
    {
        if (configDatabase == null)
        {
            configDatabase = new SysSetDatabase();
            configDatabase.DbType = GetConfigDbType();
            configDatabase.SetConnStrPart(GetInitConfig().GetMainBusDbType(), GetInitConfig().CfgDataSource, PhysicalFactory.GetDefaultDbName(GetInitConfig().GetMainBusDbType(), GetInitConfig().CfgDbName), GetInitConfig().CfgUserName, GetInitConfig().CfgUserPwd, GetInitConfig().CfgDbPathType, GetInitConfig().CfgDbPort);
        }
        return configDatabase;
    }

    internal string GetMainBusDbName()
    {
        return GetInitConfig().MainBusDbName;
    }
    #endregion
    #endregion
    #region 目录
    /// <summary>
    /// Nests SiteCode, ProjectCode and the template name under the project path. Path.Combine
    /// throws if any segment is null, and a rooted later segment discards the segments before it.
    /// </summary>
    internal string GetPackageDirectory()
    {
        return Path.Combine(GetProjectPath(), GetInitConfig().SiteCode, GetInitConfig().ProjectCode, GetInitConfig().GetTemplateName());
    }

    internal string GetConfigDbName()
    {
        return GetInitConfig().CfgDbName;
    }
    /// <summary>
    /// Settings live directly under the resolved output root, in the axjv folder.
    /// </summary>
    internal string GetSettingsPath()
    {
        return Path.Combine(ResolveBasePath(), ResourceKeys.axjv());
    }
    /// <summary>
    /// Design scripts are grouped by the configuration database type, for example akrg/axjw/MySql
    /// under the output root.
    /// </summary>
    internal string GetDesignFolderPath()
    {
        return Path.Combine(ResolveBasePath(), ResourceKeys.akrg(), ResourceKeys.axjw(), GetDbTypeName(GetConfigDbType()));
    }
    /// <summary>
    /// Database scripts are grouped by the app database's type, so this call builds and caches
    /// GetAppDatabase if it has not run yet.
    /// </summary>
    internal string GetDbScriptPath()
    {
        return Path.Combine(ResolveBasePath(), ResourceKeys.akrg(), ResourceKeys.axjx(), GetDbTypeName(GetAppDatabase().DbType));
    }
    #endregion

    /// <summary>
    /// Returns whatever SetInitConfig stored; before that it is null and every config-dependent
    /// member throws NullReferenceException.
    /// </summary>
    internal InitConfig GetInitConfig()
    {
        return initConfig;
    }

    /// <summary>
    /// Replaces the config reference but leaves the four cached database descriptors as they were.
    /// </summary>
    internal void SetInitConfig(InitConfig config)
    {
        initConfig = config;
    }

    /// <summary>
    /// 主库连接字符串
    /// </summary>
    internal string GetConnectionString()
    {
        // Builds the app database descriptor on first use, then returns its connection string.
        return GetAppDatabase().ConnStr;
    }
    /// <summary>
    /// Reads the whole file as text through File.ReadAllText, which throws when the file is
    /// missing.
    /// </summary>
    internal static string ReadFileText(string path)
    {
        return File.ReadAllText(path);
    }

    /// <summary>
    /// Increments SchemaVersion on the object GetSysGlobal returns and then reads it back, so a
    /// value of 5 becomes 6 and 6 is returned. Designer controls, pages and layouts draw their
    /// Order values from this counter, so each call changes the global state.
    /// </summary>
    internal int NextSequence()
    {
        GetInitConfig().GetSysGlobal().SchemaVersion++;
        return GetInitConfig().GetSysGlobal().SchemaVersion;
    }
    /// <summary>
    /// 更新model属性
    /// </summary>
    internal static void InitBasicFields(BasicModelBase model)
    {
        // CreatedTime and EditTime come from two separate DateTime.Now reads, so they can differ
        // by a few ticks; RowNo starts at 0 and Version at 1.
        model.CreatedTime = DateTime.Now;
        model.IsEnabled = true;
        model.EditTime = DateTime.Now;
        model.RowNo = 0;
        model.Version = 1;
    }

    /// <summary>
    /// Runs the basic initialization first, then sets PackageNo and Remark to the ahpr resource
    /// value; SetPackageNo can later replace PackageNo.
    /// </summary>
    internal static void InitPackageFields(PackageRemarkModelBase model)
    {
        InitBasicFields(model);
        model.PackageNo = ResourceKeys.ahpr();
        model.Remark = ResourceKeys.ahpr();
    }
    #region 核心代码
    /// <summary>
    /// Wraps the table and its current ColumnList in a TableSql generator for the given database
    /// type, so every column must be added to the table before this is called.
    /// </summary>
    internal virtual string GenerateTableSql(SysSetTable table, DatabaseType dbType)
    {
        TableSql tableSql = new TableSql()
        {
            DBType = dbType,
            tablemodel = table,
            collist = table.ColumnList
        };
        tableSql.GenCode();
        return tableSql.Output.ToString();
    }
    #endregion

    #region 列构造
    /// <summary>
    /// Every typed column builder follows this pattern: AddColumn appends the column to the table,
    /// the type and a nullability code (1 nullable, 0 not) are set, and a fragment is added to the
    /// SQL builder. The fragment is the physical name, a type fragment, axjz only when the column
    /// is not nullable (ahpr otherwise), and axka.
    /// </summary>
    internal virtual SysSetColumn CreateIntColumn(SysSetTable table, InsertSqlBuilder sqlBuilder, string name, string alias, bool nullable)
    {
        SysSetColumn column = AddColumn(table, name);
        column.Alias = alias;
        column.DataType = DbCommonDataType.INT;
        column.SupportNullCode = nullable ? 1 : 0;
        sqlBuilder.AddColumn(column.PhysicalColumnName + ResourceKeys.axjy() + (nullable ? ResourceKeys.ahpr() : ResourceKeys.axjz()) + ResourceKeys.axka());
        return column;
    }
    /// <summary>
    /// Numeric columns are fixed at precision 9 and scale 2, though the SQL fragment is built from
    /// the axjy piece and not from those numbers.
    /// </summary>
    internal virtual SysSetColumn CreateNumericColumn(SysSetTable table, InsertSqlBuilder sqlBuilder, string name, string alias, bool nullable)
    {
        SysSetColumn column = AddColumn(table, name);
        column.Alias = alias;
        column.DataType = DbCommonDataType.NUMERIC;
        column.Precision = 9;
        column.Scale = 2;
        column.SupportNullCode = nullable ? 1 : 0;
        sqlBuilder.AddColumn(column.PhysicalColumnName + ResourceKeys.axjy() + (nullable ? ResourceKeys.ahpr() : ResourceKeys.axjz()) + ResourceKeys.axka());
        return column;
    }
    /// <summary>
    /// Unlike the other builders, the type text here comes from SqlScriptBuilder.GetNativeTypeName
    /// with precision 18 and scale 6 for the main-business database type, wrapped in aiym
    /// separators.
    /// </summary>
    internal virtual SysSetColumn CreateDecimalColumn(SysSetTable table, InsertSqlBuilder sqlBuilder, string name, string alias, bool nullable)
    {
        SysSetColumn column = AddColumn(table, name);
        column.Alias = alias;
        column.DataType = DbCommonDataType.DECIMAL;
        column.Precision = 18;
        column.Scale = 6;
        column.SupportNullCode = nullable ? 1 : 0;
        sqlBuilder.AddColumn(column.PhysicalColumnName + ResourceKeys.aiym() + SqlScriptBuilder.GetNativeTypeName(column.DataType, 0, column.Precision, column.Scale, GetMainBusDbType()) + ResourceKeys.aiym() + (nullable ? ResourceKeys.ahpr() : ResourceKeys.axjz()) + ResourceKeys.axka());
        return column;
    }
    /// <summary>
    /// Same steps as CreateIntColumn with the BOOL data type.
    /// </summary>
    internal virtual SysSetColumn CreateBoolColumn(SysSetTable table, InsertSqlBuilder sqlBuilder, string name, string alias, bool nullable)
    {
        SysSetColumn column = AddColumn(table, name);
        column.Alias = alias;
        column.DataType = DbCommonDataType.BOOL;
        column.SupportNullCode = nullable ? 1 : 0;
        sqlBuilder.AddColumn(column.PhysicalColumnName + ResourceKeys.axjy() + (nullable ? ResourceKeys.ahpr() : ResourceKeys.axjz()) + ResourceKeys.axka());
        return column;
    }
    /// <summary>
    /// Adds a nullable key column under the model's name, used as the full column name, only when
    /// the model is not active and its name is non-empty; otherwise nothing changes.
    /// </summary>
    internal virtual void AddFormKeyColumn(GenerateModel model, SysSetTable table, InsertSqlBuilder sqlBuilder, SysSetForm form, StringBuilder log)
    {
        if (!model.IsActive && !String.IsNullOrEmpty(model.Name))
        {
            CreateKeyColumn(table, sqlBuilder, model.Name, ResourceKeys.axkb(), true, true);
        }
    }
    /// <summary>
    /// Only IsActive is checked here, not the name. The key column is listed as alias, aige,
    /// physical name for the report's select list, and a hidden, non-searchable report field is
    /// added for it.
    /// </summary>
    internal virtual void AddReportKeyColumn(GenerateModel model, SysSetTable table, InsertSqlBuilder sqlBuilder, SysReportMain report, List<string> listFields, string tableAlias, int rowNo, StringBuilder log)
    {
        if (!model.IsActive)
        {
            SysSetColumn column = CreateKeyColumn(table, sqlBuilder, model.Name, ResourceKeys.axkb(), true, true);
            listFields.Add(tableAlias + ResourceKeys.aige() + column.PhysicalColumnName);
            CreateReportField(model, table, column, report, rowNo, false, false, log);
        }
    }
    #region 日期时间
    /// <summary>
    /// DateTime columns use the axkc type fragment in their SQL text.
    /// </summary>
    internal virtual SysSetColumn CreateDateTimeColumn(SysSetTable table, InsertSqlBuilder sqlBuilder, string name, string alias, bool nullable)
    {
        SysSetColumn column = AddColumn(table, name);
        column.Alias = alias;
        column.DataType = DbCommonDataType.DATETIME;
        column.SupportNullCode = nullable ? 1 : 0;
        sqlBuilder.AddColumn(column.PhysicalColumnName + ResourceKeys.axkc() + (nullable ? ResourceKeys.ahpr() : ResourceKeys.axjz()) + ResourceKeys.axka());
        return column;
    }
    #endregion

    #region 大数据
    /// <summary>
    /// Large-object columns pick their type text from the main-business database type.
    /// </summary>
    internal virtual SysSetColumn CreateLobColumn(SysSetTable table, InsertSqlBuilder sqlBuilder, string name, string alias, bool nullable)
    {
        SysSetColumn column = AddColumn(table, name);
        column.Alias = alias;
        column.DataType = DbCommonDataType.LOB;
        column.SupportNullCode = nullable ? 1 : 0;
        string typeName = ResourceKeys.aphu();
        // SQL Server and Access use apex, MySql uses aphv, and every other type keeps the aphu
        // default.
        switch (GetMainBusDbType())
        {
            case DatabaseType.SqlServer:
            case DatabaseType.Access:
                typeName = ResourceKeys.apex();
                break;
            case DatabaseType.MySql:
                typeName = ResourceKeys.aphv();
                break;
        }
        sqlBuilder.AddColumn(column.PhysicalColumnName + ResourceKeys.aiym() + typeName + ResourceKeys.aiym() + (nullable ? ResourceKeys.ahpr() : ResourceKeys.axjz()) + ResourceKeys.axka());

        return column;
    }
    #endregion

    /// <summary>
    /// With KeyNameType 1 the config's KeyName is appended, otherwise the axkd resource suffix is;
    /// for example, the name "Order" with KeyName "No" gives "OrderNo".
    /// </summary>
    internal string BuildKeyName(string name)
    {
        string keyName = ResourceKeys.ahpr();
        if (GetInitConfig().KeyNameType == 1)
        {
            keyName = name + GetInitConfig().KeyName;
        }
        else
        {
            keyName = name + ResourceKeys.axkd();
        }
        return keyName;
    }
    /// <summary>
    /// 用于生成Id列名称
    /// </summary>
    public string GetKeyName()
    {
        // Returns the key suffix on its own, with the same rule BuildKeyName uses;
        // GetEncodedKeyName builds on it.
        string keyName = ResourceKeys.ahpr();
        if (GetInitConfig().KeyNameType == 1)
        {
            keyName = GetInitConfig().KeyName;
        }
        else
        {
            keyName = ResourceKeys.axkd();
        }
        return keyName;
    }

    /// <summary>
    /// Lower-cases the first letter of the key name and then runs it through
    /// NormalizeWithUnderscore.
    /// </summary>
    public string GetEncodedKeyName()
    {
        return CaseConverter.NormalizeWithUnderscore(CaseConverter.LowerFirstLetter(GetKeyName()));
    }
    /// <summary>
    /// The column name comes from BuildColumnName, so isFullName keeps the given name as it is. The
    /// type depends on the config's KeyType: 2 gives VARCHAR(50), 1 gives BIGINT, and any other
    /// value gives INT.
    /// </summary>
    internal virtual SysSetColumn CreateKeyColumn(SysSetTable table, InsertSqlBuilder sqlBuilder, string name, string alias, bool nullable, bool isFullName = false)
    {
        string columnName = BuildColumnName(name, isFullName);
        SysSetColumn column = AddColumn(table, columnName);
        column.Alias = alias;
        column.DataType = DbCommonDataType.INT;
        column.SupportNullCode = nullable ? 1 : 0;
        // The text branch writes the axke type fragment; the numeric branch below writes aizk for
        // BIGINT or ahwb for INT between aiym separators.
        if (GetInitConfig().KeyType == 2)//文本
        {
            column.DataType = DbCommonDataType.VARCHAR;
            column.Length = 50;
            sqlBuilder.AddColumn(column.PhysicalColumnName + ResourceKeys.axke() + (nullable ? ResourceKeys.ahpr() : ResourceKeys.axjz()) + ResourceKeys.axka());
        }
        else //数字型
        {
            column.DataType = (GetInitConfig().KeyType == 1) ? DbCommonDataType.BIGINT : DbCommonDataType.INT;
            sqlBuilder.AddColumn(column.PhysicalColumnName + ResourceKeys.aiym() + ((GetInitConfig().KeyType == 1) ? ResourceKeys.aizk() : ResourceKeys.ahwb()) + ResourceKeys.aiym() + (nullable ? ResourceKeys.ahpr() : ResourceKeys.axjz()) + ResourceKeys.axka());
        }
        return column;

    }
    /// <summary>
    /// 根据外部传入名称得到主键名称
    /// </summary>
    internal virtual string BuildColumnName(string name, bool isFullName = false)
    {
        string columnName = ResourceKeys.ahpr();
        // A full name wins over KeyNameType here, whereas CreatePrimaryKeyColumn gives KeyNameType
        // 1 precedence over isFullName.
        if (isFullName)
        {
            columnName = name;
        }
        else
        {
            if (GetInitConfig().KeyNameType == 1) //默认自定义KeyName
            {
                columnName = name + GetInitConfig().KeyName;
            }
            else
            {
                columnName = name + ResourceKeys.axkd();
            }
        }
        return columnName;
    }
    /// <summary>
    /// 获取数据表主键对应信息
    /// </summary>
    internal virtual SysSetColumn CreatePrimaryKeyColumn(SysSetTable table, InsertSqlBuilder sqlBuilder, string name, string alias, bool isFullName = false)
    {
        string columnName = ResourceKeys.ahpr();
        // With KeyNameType 1, every primary key is named KeyName itself, whatever the name
        // argument holds; only when that is off does isFullName, or the name plus the axkd suffix,
        // decide.
        if (GetInitConfig().KeyNameType == 1) //默认自定义KeyName
        {
            columnName = GetInitConfig().KeyName;
        }
        else if (isFullName)
        {
            columnName = name;
        }
        else
        {
            columnName = name + ResourceKeys.axkd();
        }
        SysSetColumn column = AddColumn(table, columnName);
        column.CustomType = ColumnCustomType.None;
        column.Alias = alias;
        // A primary key is never nullable, and CustomType is reset to None.
        column.SupportNullCode = 0;
        // A text key gets VARCHAR(50) with KeyType 2 and the axkf fragment. A numeric key gets
        // KeyType 1 with MinValue and MaxValue both 1 and the axkg fragment after its BIGINT or
        // INT text.
        if (GetInitConfig().KeyType == 2)//文本
        {
            column.DataType = DbCommonDataType.VARCHAR;
            column.Length = 50;
            column.KeyType = 2;
            sqlBuilder.AddColumn(column.PhysicalColumnName + ResourceKeys.axkf());
        }
        else //数字型
        {
            column.DataType = (GetInitConfig().KeyType == 1) ? DbCommonDataType.BIGINT : DbCommonDataType.INT;
            column.KeyType = 1;
            column.MinValue = 1;
            column.MaxValue = 1;
            sqlBuilder.AddColumn(column.PhysicalColumnName + ResourceKeys.aiym() + ((GetInitConfig().KeyType == 1) ? ResourceKeys.aizk() : ResourceKeys.ahwb()) + ResourceKeys.axkg());
        }
        // The key column's physical name is handed to the SQL builder through SetTableName once
        // the column fragment is written.
        sqlBuilder.SetTableName(column.PhysicalColumnName);
        return column;
    }
    /// <summary>
    /// 获取数据表传入的Id为字符串
    /// </summary>
    internal virtual SysSetColumn CreateIdColumn(SysSetTable table, InsertSqlBuilder sqlBuilder, string alias)
    {
        // Creates a non-nullable VARCHAR(50) column named by the axkh resource, marks it as a text
        // key (KeyType 2) and passes its physical name to SetTableName, as CreatePrimaryKeyColumn
        // does.
        SysSetColumn column = CreateVarcharColumn(table, sqlBuilder, ResourceKeys.axkh(), alias, 50, false);
        column.KeyType = 2;
        sqlBuilder.SetTableName(column.PhysicalColumnName);
        return column;
    }
    /// <summary>
    /// Text columns get Length 0 and the ValueText property type, and use the axki fragment.
    /// </summary>
    internal virtual SysSetColumn CreateTextColumn(SysSetTable table, InsertSqlBuilder sqlBuilder, string name, string alias, bool nullable)
    {
        SysSetColumn column = AddColumn(table, name);
        column.PropType = EntityPropType.ValueText;
        column.Alias = alias;
        column.DataType = DbCommonDataType.TEXT;
        column.Length = 0;
        column.SupportNullCode = nullable ? 1 : 0;
        sqlBuilder.AddColumn(column.PhysicalColumnName + ResourceKeys.axki() + (nullable ? ResourceKeys.ahpr() : ResourceKeys.axjz()) + ResourceKeys.axka());
        return column;
    }
    /// <summary>
    /// The fragment carries the length, so a length of 50 writes the physical name, axkj, "50",
    /// aphd, then the nullability piece and axka.
    /// </summary>
    internal virtual SysSetColumn CreateVarcharColumn(SysSetTable table, InsertSqlBuilder sqlBuilder, string name, string alias, int length, bool nullable)
    {
        //和字数有关
        SysSetColumn column = AddColumn(table, name);
        column.Alias = alias;
        column.DataType = DbCommonDataType.VARCHAR;
        column.Length = length;
        column.SupportNullCode = nullable ? 1 : 0;
        sqlBuilder.AddColumn(column.PhysicalColumnName + ResourceKeys.axkj() + length.ToString() + ResourceKeys.aphd() + (nullable ? ResourceKeys.ahpr() : ResourceKeys.axjz()) + ResourceKeys.axka());

        return column;
    }
    /// <summary>
    /// Builds a metadata-only VARCHAR(50) nullable collection column; no SQL builder is involved,
    /// so no DDL fragment is written. refTable and groupColumn must be non-null because their
    /// serial numbers become RefSno and GroupKey.
    /// </summary>
    internal virtual SysSetColumn CreateCollectionColumn(GenerateModel model, SysSetTable table, string name, string alias, SysSetTable refTable, SysSetColumn groupColumn)
    {
        string columnName = name;
        SysSetColumn column = AddColumn(table, columnName);
        column.Alias = alias;
        column.DataType = DbCommonDataType.VARCHAR;
        column.Length = 50;
        column.SupportNullCode = 1;
        column.PropType = EntityPropType.Collection;

        column.RefSno = refTable.SerialNo;
        column.GroupKey = groupColumn.SerialNo;
        return column;
    }
    /// <summary>
    /// Base of all column builders: the key comes from the table name and the column name, and the
    /// column is appended to table.ColumnList. Adding the same name twice to one table appends two
    /// columns built from the same key inputs.
    /// </summary>
    internal virtual SysSetColumn AddColumn(SysSetTable table, string name)
    {
        SysSetColumn column = new SysSetColumn();
        InitBasicFields(column);
        column.Name = name;
        column.SerialNo = KeyMigrator.BuildInitKey(InitSnoKey.S, new string[] { table.Name, name });
        column.TableSNO = table.SerialNo;
        column.IsSystem = false;
        column.SupportNullCode = 0;
        column.Remark = ResourceKeys.ahpr();
        column.PropType = EntityPropType.Single;
        table.ColumnList.Add(column);
        return column;
    }
    #endregion
    #region 报表
    /// <summary>
    /// The report takes its alias and source from the table, Version5 200 and Timeout 1, and its
    /// app number, category and connection from the model. Its key is built from the report name
    /// alone.
    /// </summary>
    internal static SysReportMain CreateReport(GenerateModel model, SysSetTable table, string name, StringBuilder log)
    {
        SysReportMain report = new SysReportMain();
        InitBasicFields(report);
        report.Name = name;
        report.SerialNo = KeyMigrator.BuildInitKey(InitSnoKey.SysReport, new string[] { name });
        report.Alias = table.Alias;
        report.SourceTable = table.DbSNO;
        report.Version5 = 200;
        report.Timeout = 1;

        report.AppNO = model.PageTitle;
        report.Category = model.Category.SerialNo;
        report.ConnectionString = model.Master.SerialNo;

        report.PathSpaceType = PathSpaceTypeEnum.Default;

        // Only MutiPage maps to server-side Vue views; every other generate type is stored as
        // SinglePage with client-side Vue views.
        if (model.GenerateType == GenerateTypeEnum.MutiPage)
        {
            report.GenerateType = GenerateTypeEnum.MutiPage;
            report.ViewCodeType = ViewCodeTypeEnum.VueServer;
        }
        else
        {
            report.GenerateType = GenerateTypeEnum.SinglePage;
            report.ViewCodeType = ViewCodeTypeEnum.VueClient;
        }
        return report;
    }
    #endregion


    #region 表单
    /// <summary>
    /// The form is named after the table and keyed by that name, so two tables with the same name
    /// give forms with the same key inputs. The table's serial goes into SearchFilter.
    /// </summary>
    internal static SysSetForm CreateForm(GenerateModel model, SysSetTable table, StringBuilder log)
    {
        SysSetForm form = new SysSetForm();
        InitBasicFields(form);

        form.PackageNo = ResourceKeys.ahpr();
        form.Name = table.Name;
        form.Alias = table.Alias;
        form.SerialNo = KeyMigrator.BuildInitKey(InitSnoKey.SysForm, new string[] { form.Name });

        form.AllowAdd = false;
        form.SearchFilter = table.SerialNo;
        form.RunAt = 0;

        form.ListLevel = 1;
        form.PathSpaceType = PathSpaceTypeEnum.Default;

        ApplyFormGenerateType(model, form);

        return form;
    }

    /// <summary>
    /// Copies the model's page title, category serial and master serial onto the form, then applies
    /// the same MutiPage or SinglePage rule as CreateReport; it can also be called on an existing
    /// form to switch its mode.
    /// </summary>
    internal static SysSetForm ApplyFormGenerateType(GenerateModel model, SysSetForm form)
    {
        form.AppNO = model.PageTitle;
        form.Category = model.Category.SerialNo;
        form.ListName = model.Master.SerialNo;

        if (model.GenerateType == GenerateTypeEnum.MutiPage)
        {
            form.GenerateType = GenerateTypeEnum.MutiPage;
            form.ViewCodeType = ViewCodeTypeEnum.VueServer;
        }
        else
        {
            form.GenerateType = GenerateTypeEnum.SinglePage;
            form.ViewCodeType = ViewCodeTypeEnum.VueClient;
        }
        return form;
    }
    #endregion
    #region 包构造
    /// <summary>
    /// Does nothing unless the config marks the build as an app package and a model is given;
    /// isCustomer then selects the app package serial, otherwise the base package serial.
    /// </summary>
    internal void SetPackageFunNo(SysPackageFun fun, GenerateModel model, bool isCustomer = false)
    {
        if (GetInitConfig().IsAppPackage && model != null)
        {
            fun.SetSummary(isCustomer ? model.AppPackage.SerialNo : model.BasePackage.SerialNo);
        }
    }
    /// <summary>
    /// 根据系统配置生成
    /// </summary>
    internal void SetPackageNo(PackageRemarkModelBase item, GenerateModel model, bool isCustomer = false)
    {
        // Same rule as SetPackageFunNo, written to PackageNo instead of the function's summary.
        if (GetInitConfig().IsAppPackage && model != null)
        {
            item.PackageNo = isCustomer ? model.AppPackage.SerialNo : model.BasePackage.SerialNo;
        }
    }
    /// <summary>
    /// Creates a package keyed by its name with zero sizes, order and type, and sets every text
    /// property to the ahpr resource value; only Name and Alias come from the arguments.
    /// </summary>
    internal virtual SysAppPackage CreateAppPackage(GenerateModel model, string name, string alias, StringBuilder log)
    {
        SysAppPackage package = new SysAppPackage();
        InitBasicFields(package);
        package.Name = name;
        package.SerialNo = KeyMigrator.BuildInitKey(InitSnoKey.SAP, new string[] { package.Name });
        package.Remark = ResourceKeys.ahpr();

        package.SortOrder = 0;
        package.Alias = alias;
        package.Tag = ResourceKeys.ahpr();
        package.PackageType = 0;
        package.ItemWidth = 0;
        package.ItemHeight = 0;
        package.IconType = 0;

        package.Caption = ResourceKeys.ahpr();
        package.Subtitle = ResourceKeys.ahpr();
        package.ConfigJson = ResourceKeys.ahpr();

        package.LaunchPath = ResourceKeys.ahpr();
        package.Arguments = ResourceKeys.ahpr();
        package.WorkingDirectory = ResourceKeys.ahpr();
        package.IconPath = ResourceKeys.ahpr();
        package.Version2 = ResourceKeys.ahpr();
        package.Publisher = ResourceKeys.ahpr();

        package.Priority = 0;
        package.Flags2 = 0;
        package.Description = ResourceKeys.ahpr();
        package.Manufacturer = ResourceKeys.ahpr();
        package.Platform = ResourceKeys.ahpr();
        return package;
    }
    #endregion
    #region 表构造
    //数据库表创建
    internal virtual SysSetTable CreateTable(GenerateModel model, string name, StringBuilder log)
    {
        // The table is keyed by its name, and its source code and name come from the config's
        // primary step, so FindPrimaryStep must return a step with a ParentCategory.
        SysSetTable table = new SysSetTable();
        InitBasicFields(table);
        table.Name = name;
        table.PackageNo = ResourceKeys.ahpr();
        table.SerialNo = KeyMigrator.BuildInitKey(InitSnoKey.SysTable, new string[] { table.Name });
        table.DbSNO = DefaultDbSno;
        table.IsSystem = false;

        table.SourceCode = GetInitConfig().FindPrimaryStep().PageTitle;
        table.SourceName = GetInitConfig().FindPrimaryStep().ParentCategory.SerialNo;
        table.IsSystem = false;
        table.Remark = ResourceKeys.ahpr();
        table.EntityType = EntityTableType.Table;
        return table;
    }
    #endregion
    #region 条件构造

    /// <summary>
    /// Builds an Equal comparison on the given column with a query-string source. SecondValue holds
    /// the column's serial and Expression its name. The key uses only the condition name.
    /// </summary>
    internal virtual SysSetCondition CreateCondition(GenerateModel model, string code, SysSetTable table, SysSetColumn column, string name, string remark, StringBuilder log)
    {
        SysSetCondition condition = new SysSetCondition();
        InitBasicFields(condition);
        condition.Name = name;
        condition.Value = ResourceKeys.ahpr();
        condition.SerialNo = KeyMigrator.BuildInitKey(InitSnoKey.SSCOND, new string[] { condition.Name });
        condition.Remark = remark;
        condition.Code = code;
        condition.SecondValue = column.SerialNo;
        condition.Expression = column.Name;
        condition.DataType = column.DataType;
        condition.RelationType = ConditionRelationType.Equal;
        condition.Scope = ResourceKeys.axkk();
        condition.SourceType = ParamSourceType.Query;
        condition.Tag = ResourceKeys.ahpr();
        condition.ColumnName = ResourceKeys.ahpr();
        condition.CompareValue = ResourceKeys.ahpr();
        condition.DefaultValue = ResourceKeys.ahpr();
        condition.Category = ResourceKeys.ahpr();
        condition.SetPosition(1);
        return condition;
    }
    #endregion

    #region 表单及报表列构造
    /// <summary>
    /// Creates a VARCHAR column, lists it as alias, aige, physical name for the report's select
    /// statement, and adds a report field for it; the layout and dataList arguments are passed in
    /// but no designer control is registered here.
    /// </summary>
    internal virtual SysSetColumn CreateReportColumn(GenerateModel model, SysReportMain report, SysSetTable table, InsertSqlBuilder sqlBuilder, string name, string alias, int length, bool nullable, List<string> listFields, string tableAlias, bool quickSearch, int rowNo, FitLayoutDesignModel layout, datalistAttr dataList, bool visible, StringBuilder log)
    {
        SysSetColumn column = CreateVarcharColumn(table, sqlBuilder, name, alias, length, nullable);
        listFields.Add(tableAlias + ResourceKeys.aige() + column.PhysicalColumnName);
        CreateReportField(model, table, column, report, rowNo, visible, quickSearch, log);
        return column;
    }
    /// <summary>
    /// Shown variant of AddFormColumnFieldWithDisplay; AddHiddenFormField and AddFormFieldNoDisplay
    /// below pass false and are the same call.
    /// </summary>
    internal virtual void AddFormColumnField(GenerateModel model, SysSetForm form, SysSetTable table, InsertSqlBuilder sqlBuilder, string name, string alias, int length, bool nullable, bool globalSearch, bool quickSearch, int rowNo, FitLayoutDesignModel layout, datalistAttr dataList, StringBuilder log)
    {
        AddFormColumnFieldWithDisplay(model, form, table, sqlBuilder, name, alias, length, nullable, globalSearch, quickSearch, rowNo, layout, dataList, true, log);
    }
    internal virtual void AddHiddenFormField(GenerateModel model, SysSetForm form, SysSetTable table, InsertSqlBuilder sqlBuilder, string name, string alias, int length, bool nullable, bool globalSearch, bool quickSearch, int rowNo, FitLayoutDesignModel layout, datalistAttr dataList, StringBuilder log)
    {
        AddFormColumnFieldWithDisplay(model, form, table, sqlBuilder, name, alias, length, nullable, globalSearch, quickSearch, rowNo, layout, dataList, false, log);
    }
    /// <summary>
    /// Creates a TEXT column and a rich-editor field, then registers an amiy designer control bound
    /// to that column.
    /// </summary>
    internal virtual void AddFormRichEditorField(GenerateModel model, SysSetForm form, SysSetTable table, InsertSqlBuilder sqlBuilder, string name, string alias, bool nullable, bool globalSearch, bool quickSearch, int rowNo, FitLayoutDesignModel layout, datalistAttr dataList, bool display, StringBuilder log)
    {
        SysSetColumn column = CreateTextColumn(table, sqlBuilder, name, alias, nullable);
        SysSetFormField field = CreateRichEditorField(model, table, column, form, rowNo, globalSearch, quickSearch, log);
        field.Display = display;
        RegisterFormDesign(form, layout, table, name, alias, ResourceKeys.amiy(), ResourceKeys.ahpr(), column, dataList, field.SerialNo);
    }
    /// <summary>
    /// VARCHAR column plus a text input field; AddFormFieldFromColumn below does the field and
    /// designer work for a column that already exists.
    /// </summary>
    internal virtual void AddFormColumnFieldWithDisplay(GenerateModel model, SysSetForm form, SysSetTable table, InsertSqlBuilder sqlBuilder, string name, string alias, int length, bool nullable, bool globalSearch, bool quickSearch, int rowNo, FitLayoutDesignModel layout, datalistAttr dataList, bool display, StringBuilder log)
    {
        SysSetColumn column = CreateVarcharColumn(table, sqlBuilder, name, alias, length, nullable);
        AddFormFieldFromColumn(model, form, table, column, globalSearch, quickSearch, rowNo, layout, dataList, display, log);
    }
    internal virtual void AddFormFieldFromColumn(GenerateModel model, SysSetForm form, SysSetTable table, SysSetColumn column, bool globalSearch, bool quickSearch, int rowNo, FitLayoutDesignModel layout, datalistAttr dataList, bool display, StringBuilder log)
    {
        SysSetFormField field = CreateTextInputField(model, table, column, form, rowNo, globalSearch, quickSearch, log);
        field.Display = display;
        RegisterFormDesign(form, layout, table, column.Name, column.Alias, ResourceKeys.ajtx(), ResourceKeys.ahpr(), column, dataList, field.SerialNo);
    }
    /// <summary>
    /// The column is marked ValueText before the image field is created from it, and the designer
    /// control is registered with type amit.
    /// </summary>
    internal virtual void AddFormValueTextField(GenerateModel model, SysSetForm form, SysSetTable table, InsertSqlBuilder sqlBuilder, string name, string alias, int length, bool nullable, bool globalSearch, bool quickSearch, int rowNo, FitLayoutDesignModel layout, datalistAttr dataList, bool display, StringBuilder log)
    {
        SysSetColumn column = CreateVarcharColumn(table, sqlBuilder, name, alias, length, nullable);
        column.PropType = EntityPropType.ValueText;
        SysSetFormField field = CreateImageField(model, table, column, form, rowNo, globalSearch, quickSearch, log);
        field.Display = display;
        RegisterFormDesign(form, layout, table, name, alias, ResourceKeys.amit(), ResourceKeys.ahpr(), column, dataList, field.SerialNo);
    }
    internal virtual void AddFormValueTextFromColumn(GenerateModel model, SysSetForm form, SysSetTable table, SysSetColumn column, bool globalSearch, bool quickSearch, int rowNo, FitLayoutDesignModel layout, datalistAttr dataList, bool display, StringBuilder log)
    {
        SysSetFormField field = CreateImageField(model, table, column, form, rowNo, globalSearch, quickSearch, log);
        field.Display = display;
        RegisterFormDesign(form, layout, table, column.Name, column.Alias, ResourceKeys.amit(), ResourceKeys.ahpr(), column, dataList, field.SerialNo);
    }
    internal virtual void AddFormTextButtonField(GenerateModel model, SysSetForm form, SysSetTable table, InsertSqlBuilder sqlBuilder, string name, string alias, int length, bool nullable, bool globalSearch, bool quickSearch, int rowNo, FitLayoutDesignModel layout, datalistAttr dataList, bool display, StringBuilder log)
    {
        SysSetColumn column = CreateVarcharColumn(table, sqlBuilder, name, alias, length, nullable);
        SysSetFormField field = CreateTextButtonField(model, table, column, form, rowNo, globalSearch, quickSearch, log);
        field.Display = display;
        RegisterFormDesign(form, layout, table, name, alias, ResourceKeys.axkl(), ResourceKeys.ahpr(), column, dataList, field.SerialNo);
    }
    /// <summary>
    /// DateTime column, date-time field and an aizm designer control, in that order.
    /// </summary>
    internal virtual void AddFormDateTimeField(GenerateModel model, SysSetForm form, SysSetTable table, InsertSqlBuilder sqlBuilder, string name, string alias, bool nullable, bool globalSearch, bool quickSearch, int rowNo, FitLayoutDesignModel layout, datalistAttr dataList, bool display, StringBuilder log)
    {
        SysSetColumn column = CreateDateTimeColumn(table, sqlBuilder, name, alias, nullable);
        SysSetFormField field = CreateDateTimeField(model, table, column, form, rowNo, globalSearch, quickSearch, log);
        field.Display = display;
        RegisterFormDesign(form, layout, table, name, alias, ResourceKeys.aizm(), ResourceKeys.ahpr(), column, dataList, field.SerialNo);
    }
    internal virtual void AddFormFieldNoDisplay(GenerateModel model, SysSetForm form, SysSetTable table, InsertSqlBuilder sqlBuilder, string name, string alias, int length, bool nullable, bool globalSearch, bool quickSearch, int rowNo, FitLayoutDesignModel layout, datalistAttr dataList, StringBuilder log)
    {
        AddFormColumnFieldWithDisplay(model, form, table, sqlBuilder, name, alias, length, nullable, globalSearch, quickSearch, rowNo, layout, dataList, false, log);
    }
    /// <summary>
    /// Creates an INT column and a text-input field, then switches TagType to inputnumber; the Html
    /// that CreateTextInputField already composed stays as it was built.
    /// </summary>
    internal virtual void AddFormNumberField(GenerateModel model, SysSetForm form, SysSetTable table, InsertSqlBuilder sqlBuilder, string name, string alias, bool nullable, bool globalSearch, bool quickSearch, int rowNo, FitLayoutDesignModel layout, datalistAttr dataList, bool display, StringBuilder log)
    {
        SysSetColumn column = CreateIntColumn(table, sqlBuilder, name, alias, nullable);
        SysSetFormField field = CreateTextInputField(model, table, column, form, rowNo, globalSearch, quickSearch, log);
        field.TagType = TagType.inputnumber;
        field.Display = display;
        RegisterFormDesign(form, layout, table, name, alias, ResourceKeys.aiic(), ResourceKeys.ahpr(), column, dataList, field.SerialNo);
    }
    #endregion

    #region 设计器注册
    /// <summary>
    /// Adds a labelled control to the layout, using the current cell model, the column's name and
    /// nullability, and NextSequence as the order source. The binding stored under the aqbo key is
    /// then filled with data-process attributes from the column.
    /// </summary>
    internal void RegisterFormDesign(SysSetForm form, FitLayoutDesignModel layout, SysSetTable table, string name, string alias, string controlType, string bindValue, SysSetColumn column, datalistAttr dataList, string fieldSno)
    {
        Func<int> sequence = () => NextSequence();
        ControlDesignModel control = ModelHelper.AddControlWithLabel(FitCellDesignModel.Current(), form.Name, layout, alias, controlType, bindValue, column.Name, column.GetNotNullable(), sequence);
        BindingEntry binding = control.bindings[ResourceKeys.aqbo()];
        ModelHelper.BuildDataProcessAttr(control, binding, dataList, column);
    }
    /// <summary>
    /// Same steps as RegisterFormDesign for callers that have no SysSetColumn: the nullability,
    /// value and text fields, size and span are passed in directly.
    /// </summary>
    internal void RegisterDesignLayout(string formName, FitLayoutDesignModel layout, string columnName, string alias, string controlType, string bindValue, bool notNullable, datalistAttr dataList, int rowNo, string valueField, string textField, int width, int height, int span)
    {
        Func<int> sequence = () => NextSequence();
        ControlDesignModel control = ModelHelper.AddControlWithLabel(FitCellDesignModel.Current(), formName, layout, alias, controlType, bindValue, columnName, notNullable, sequence);
        BindingEntry binding = control.bindings[ResourceKeys.aqbo()];
        ModelHelper.BuildDataProcessAttrCore(control, binding, dataList, rowNo, notNullable, valueField, textField, width, height, span, alias, bindValue);
    }
    /// <summary>
    /// Returns the last process action; an empty collection makes the index -1 and the lookup
    /// fails.
    /// </summary>
    internal virtual dataProcessAttr GetLastDataProcessAttr(datalistAttr dataList)
    {
        return dataList.ProcessActions[dataList.ProcessActions.Count - 1];
    }
    /// <summary>
    /// Takes the layout's last child; the as cast yields null when that child is not a
    /// FitCellDesignModel.
    /// </summary>
    internal virtual FitCellDesignModel GetDesignContext(FitLayoutDesignModel layout)
    {
        return layout.Children[layout.Children.Count - 1] as FitCellDesignModel;
    }
    internal virtual ControlDesignModel GetFormDesignFromLayout(FitLayoutDesignModel layout)
    {
        FitCellDesignModel cell = GetDesignContext(layout);
        return GetFormDesignFromContext(cell);
    }
    /// <summary>
    /// Expects the cell's second child to be the control, with the label at index 0 as
    /// GetFormTemplateFromContext reads it; any other type comes back as null.
    /// </summary>
    internal virtual ControlDesignModel GetFormDesignFromContext(FitCellDesignModel cell)
    {
        return cell.Children[1] as ControlDesignModel;
    }
    internal virtual LabelDesignModel GetFormTemplateFromContext(FitCellDesignModel cell)
    {
        return cell.Children[0] as LabelDesignModel;
    }
    #endregion

    #region 下拉
    /// <summary>
    /// 构造下拉
    /// </summary>
    internal virtual SysSetColumn CreateColumnWithFormField(GenerateModel model, SysSetForm form, SysSetTable table, InsertSqlBuilder sqlBuilder, string name, string alias, string refSno, bool nullable, bool globalSearch, bool quickSearch, int rowNo, FitLayoutDesignModel layout, bool isRef, datalistAttr dataList, StringBuilder log, bool display = true)
    {
        // Drop-down backed by an INT column; the two variants below use a VARCHAR column or a key
        // column and share AddNameValuesFormField.
        SysSetColumn column = CreateIntColumn(table, sqlBuilder, name, alias, nullable);
        return AddNameValuesFormField(model, column, form, table, sqlBuilder, refSno, globalSearch, quickSearch, rowNo, layout, isRef, dataList, log, display);
    }
    /// <summary>
    /// 构造下拉
    /// </summary>
    internal virtual SysSetColumn CreateSizedColumnWithFormField(GenerateModel model, SysSetForm form, SysSetTable table, InsertSqlBuilder sqlBuilder, string name, string alias, string refSno, int length, bool nullable, bool globalSearch, bool quickSearch, int rowNo, FitLayoutDesignModel layout, bool isRef, datalistAttr dataList, StringBuilder log)
    {
        SysSetColumn column = CreateVarcharColumn(table, sqlBuilder, name, alias, length, nullable);
        return AddNameValuesFormField(model, column, form, table, sqlBuilder, refSno, globalSearch, quickSearch, rowNo, layout, isRef, dataList, log, true);
    }
    /// <summary>
    /// 构造下拉
    /// </summary>
    internal virtual SysSetColumn CreateOptionalColumnWithFormField(GenerateModel model, SysSetForm form, SysSetTable table, InsertSqlBuilder sqlBuilder, string name, string alias, string refSno, bool nullable, bool globalSearch, bool quickSearch, int rowNo, FitLayoutDesignModel layout, bool isRef, datalistAttr dataList, StringBuilder log, bool isFullName = false, bool display = true)
    {
        SysSetColumn column = CreateKeyColumn(table, sqlBuilder, name, alias, nullable, isFullName);
        return AddNameValuesFormField(model, column, form, table, sqlBuilder, refSno, globalSearch, quickSearch, rowNo, layout, isRef, dataList, log, display);
    }
    /// <summary>
    /// 构造表单字段
    /// </summary>
    internal SysSetColumn AddNameValuesFormField(GenerateModel model, SysSetColumn column, SysSetForm form, SysSetTable table, InsertSqlBuilder sqlBuilder, string refSno, bool globalSearch, bool quickSearch, int rowNo, FitLayoutDesignModel layout, bool isRef, datalistAttr dataList, StringBuilder log, bool display = true)
    {
        // isRef only chooses between RefNameValues and NameValues; RefSno is set to refSno in both
        // cases.
        if (isRef)
        {
            column.PropType = EntityPropType.RefNameValues;
            column.RefSno = refSno;
        }
        else
        {
            column.PropType = EntityPropType.NameValues;
            column.RefSno = refSno;
        }
        SysSetFormField field = CreatePickListField(model, table, column, form, rowNo, globalSearch, quickSearch, refSno, log);
        field.Display = display;
        // The pick list's reference serial is used as the control's bind value, with control type
        // alho.
        RegisterFormDesign(form, layout, table, column.Name, column.Alias, ResourceKeys.alho(), refSno, column, dataList, field.SerialNo);
        return column;
    }
    /// <summary>
    /// Drop-down for a column that already carries its RefSno, with no new column or SQL text.
    /// </summary>
    internal virtual void AddNameValuesField(GenerateModel model, SysSetForm form, SysSetTable table, SysSetColumn column, bool globalSearch, bool quickSearch, int rowNo, FitLayoutDesignModel layout, datalistAttr dataList, bool display, StringBuilder log)
    {
        SysSetFormField field = CreatePickListField(model, table, column, form, rowNo, globalSearch, quickSearch, column.RefSno, log);
        field.Display = display;
        RegisterFormDesign(form, layout, table, column.Name, column.Alias, ResourceKeys.alho(), column.RefSno, column, dataList, field.SerialNo);
    }
    #endregion

    #region 报表列
    /// <summary>
    /// The base key column is always built as not full-name, so its name gets the key suffix from
    /// BuildColumnName.
    /// </summary>
    internal virtual SysSetColumn CreateReportNameValuesColumn(GenerateModel model, SysReportMain report, SysSetTable table, InsertSqlBuilder sqlBuilder, string name, string alias, string refSno, bool nullable, List<string> listFields, string tableAlias, bool quickSearch, int rowNo, FitLayoutDesignModel layout, bool isNameValues, bool isRef, datalistAttr dataList, bool visible, StringBuilder log)
    {
        //把基本类型的列生成出来
        SysSetColumn column = CreateKeyColumn(table, sqlBuilder, name, alias, nullable, false);
        return ApplyReportColumn(model, column, report, listFields, tableAlias, table, sqlBuilder, refSno, isNameValues, quickSearch, rowNo, layout, isRef, dataList, visible, log);
    }
    private SysSetColumn ApplyReportColumn(GenerateModel model, SysSetColumn column, SysReportMain report, List<string> listFields, string tableAlias, SysSetTable table, InsertSqlBuilder sqlBuilder, string refSno, bool isNameValues, bool quickSearch, int rowNo, FitLayoutDesignModel layout, bool isRef, datalistAttr dataList, bool visible, StringBuilder log)
    {
        // The property type and RefSno are changed only when isNameValues is true; otherwise the
        // column keeps the type its builder gave it.
        if (isNameValues)
        {
            if (isRef)
            {
                column.PropType = EntityPropType.RefNameValues;
                column.RefSno = refSno;
            }
            else
            {
                column.PropType = EntityPropType.NameValues;
                column.RefSno = refSno;
            }
        }
        listFields.Add(tableAlias + ResourceKeys.aige() + column.PhysicalColumnName);
        // refSno is passed on as the report field's GroupName.
        CreateReportPickListField(model, table, column, report, rowNo, visible, quickSearch, refSno, log);
        return column;
    }
    /// <summary>
    /// Same as CreateReportNameValuesColumn but over a plain INT column named exactly as given.
    /// </summary>
    internal virtual SysSetColumn CreateReportRefColumn(GenerateModel model, SysReportMain report, SysSetTable table, InsertSqlBuilder sqlBuilder, string name, string alias, string refSno, bool nullable, List<string> listFields, string tableAlias, bool quickSearch, int rowNo, FitLayoutDesignModel layout, bool isNameValues, bool isRef, datalistAttr dataList, bool visible, StringBuilder log)
    {
        SysSetColumn column = CreateIntColumn(table, sqlBuilder, name, alias, nullable);
        return ApplyReportColumn(model, column, report, listFields, tableAlias, table, sqlBuilder, refSno, isNameValues, quickSearch, rowNo, layout, isRef, dataList, visible, log);
    }
    /// <summary>
    /// Lists the column for the select statement and adds a pick-list report field grouped under
    /// groupName.
    /// </summary>
    internal virtual SysReportField AddReportFieldWithKey(GenerateModel model, SysSetTable table, SysSetColumn column, SysReportMain report, int rowNo, bool visible, bool quickSearch, string groupName, List<string> listFields, string tableAlias, StringBuilder log)
    {
        listFields.Add(tableAlias + ResourceKeys.aige() + column.PhysicalColumnName);
        return CreateReportPickListField(model, table, column, report, rowNo, visible, quickSearch, groupName, log);
    }
    #endregion

    #region 多行文本
    /// <summary>
    /// Despite the region name, this creates a VARCHAR column with a textarea field and an amix
    /// control; CreateTextAreaField leaves Display false and neither method here changes it.
    /// </summary>
    internal virtual void AddFormSelectField(GenerateModel model, SysSetForm form, SysSetTable table, InsertSqlBuilder sqlBuilder, string name, string alias, int length, bool nullable, bool globalSearch, bool quickSearch, int rowNo, FitLayoutDesignModel layout, datalistAttr dataList, StringBuilder log)
    {
        SysSetColumn column = CreateVarcharColumn(table, sqlBuilder, name, alias, length, nullable);
        SysSetFormField field = CreateTextAreaField(model, table, column, form, rowNo, globalSearch, quickSearch, log);
        RegisterFormDesign(form, layout, table, name, alias, ResourceKeys.amix(), ResourceKeys.ahpr(), column, dataList, field.SerialNo);
    }
    internal virtual void AddFormSelectFromColumn(GenerateModel model, SysSetForm form, SysSetTable table, SysSetColumn column, bool globalSearch, bool quickSearch, int rowNo, FitLayoutDesignModel layout, datalistAttr dataList, bool display, StringBuilder log)
    {
        SysSetFormField field = CreateTextAreaField(model, table, column, form, rowNo, globalSearch, quickSearch, log);
        RegisterFormDesign(form, layout, table, column.Name, column.Alias, ResourceKeys.amix(), ResourceKeys.ahpr(), column, dataList, field.SerialNo);
    }
    #endregion
    /// <summary>
    /// Registers an existing column as a hidden vdata field with an amiw control; no column or SQL
    /// text is created.
    /// </summary>
    internal virtual void AddFormColumnOnly(GenerateModel model, SysSetForm form, SysSetTable table, InsertSqlBuilder sqlBuilder, SysSetColumn column, int rowNo, FitLayoutDesignModel layout, datalistAttr dataList, StringBuilder log)
    {
        SysSetFormField field = CreateFormField(model, table, column, form, rowNo, log);
        RegisterFormDesign(form, layout, table, column.Name, column.Alias, ResourceKeys.amiw(), ResourceKeys.ahpr(), column, dataList, field.SerialNo);
    }
    #region 表单字段
    /// <summary>
    /// 生成表单字段
    /// </summary>
    internal virtual SysSetFormField CreateFormField(GenerateModel model, SysSetTable table, SysSetColumn column, SysSetForm form, int rowNo, StringBuilder log)
    {
        // Field composition depends on order: CreateColumnFormField assigns the field's SerialNo
        // first, and the Html built below embeds that serial after the column's serial and alias.
        SysSetFormField field = CreateColumnFormField(model, table, column, form, rowNo, log);
        field.Name = column.Alias;
        field.TaSNO = column.Alias;
        field.Display = false;
        field.Html = ResourceKeys.axkm() + column.SerialNo + ResourceKeys.axkn() + column.Alias + ResourceKeys.axko() + field.SerialNo + ResourceKeys.axkp();
        field.TagType = TagType.vdata;
        field.QuickSearch = false;
        field.GlobalSearch = false;
        return field;
    }
    internal virtual SysSetFormField CreateTextAreaField(GenerateModel model, SysSetTable table, SysSetColumn column, SysSetForm form, int rowNo, bool globalSearch, bool quickSearch, StringBuilder log)
    {
        SysSetFormField field = CreateColumnFormField(model, table, column, form, rowNo, log);
        field.Name = column.Alias;
        field.TaSNO = column.Alias;
        field.Display = false;
        // Html for a textarea embeds the column serial, alias and field serial between the axkq,
        // axkn, axkr and axks fragments; unlike the pick-list and input variants it carries no
        // search flags.
        field.Html = ResourceKeys.axkq() + column.SerialNo + ResourceKeys.axkn() + column.Alias + ResourceKeys.axkr() + field.SerialNo + ResourceKeys.axks();
        field.TagType = TagType.textarea;
        field.QuickSearch = quickSearch;
        field.GlobalSearch = globalSearch;
        return field;
    }
    /// <summary>
    /// The pick-list Html also carries the list serial and the global and quick search flags, each
    /// written as ahxn when true and ahvp when false.
    /// </summary>
    internal virtual SysSetFormField CreatePickListField(GenerateModel model, SysSetTable table, SysSetColumn column, SysSetForm form, int rowNo, bool globalSearch, bool quickSearch, string pickListSno, StringBuilder log)
    {
        SysSetFormField field = CreateColumnFormField(model, table, column, form, rowNo, log);
        field.Name = column.Alias;
        field.TaSNO = column.Alias;
        field.TagType = TagType.picklist;
        field.Html = ResourceKeys.axkt() + column.SerialNo + ResourceKeys.axku() + pickListSno + ResourceKeys.axkv() + (globalSearch ? ResourceKeys.ahxn() : ResourceKeys.ahvp()) + ResourceKeys.axkw() + (quickSearch ? ResourceKeys.ahxn() : ResourceKeys.ahvp()) + ResourceKeys.axkn() + column.Alias + ResourceKeys.axkx() + field.SerialNo + ResourceKeys.axky();
        field.PickListSNO = pickListSno;
        field.QuickSearch = quickSearch;
        field.GlobalSearch = globalSearch;
        return field;
    }
    /// <summary>
    /// Builds the basic report field and then marks it as a PickList typed with the column's data
    /// type; visible is stored in IsEnabled.
    /// </summary>
    internal virtual SysReportField CreateReportPickListField(GenerateModel model, SysSetTable table, SysSetColumn column, SysReportMain report, int rowNo, bool visible, bool quickSearch, string groupName, StringBuilder log)
    {
        SysReportField field = CreateNamedReportField(model, table, column, column.Name, report, rowNo, log);
        field.Alias = column.Alias;
        field.QuickSearch = quickSearch;
        field.IsEnabled = visible;
        field.DataType = column.DataType;
        field.Type = FieldMappingType.PickList;
        field.GroupName = groupName;
        return field;
    }
    /// <summary>
    /// Rich editors, text inputs, image controls, text buttons and date-time pickers below share
    /// one Html pattern and differ only in the opening and closing fragments and the TagType.
    /// </summary>
    internal virtual SysSetFormField CreateRichEditorField(GenerateModel model, SysSetTable table, SysSetColumn column, SysSetForm form, int rowNo, bool globalSearch, bool quickSearch, StringBuilder log)
    {
        SysSetFormField field = CreateColumnFormField(model, table, column, form, rowNo, log);
        field.Name = column.Alias;
        field.TaSNO = column.Alias;
        field.TagType = TagType.richeditor;
        field.Html = ResourceKeys.axkz() + column.SerialNo + ResourceKeys.axkv() + (globalSearch ? ResourceKeys.ahxn() : ResourceKeys.ahvp()) + ResourceKeys.axkw() + (quickSearch ? ResourceKeys.ahxn() : ResourceKeys.ahvp()) + ResourceKeys.axkn() + column.Alias + ResourceKeys.axkx() + field.SerialNo + ResourceKeys.axla();
        field.QuickSearch = quickSearch;
        field.GlobalSearch = globalSearch;
        return field;
    }
    internal virtual SysSetFormField CreateTextInputField(GenerateModel model, SysSetTable table, SysSetColumn column, SysSetForm form, int rowNo, bool globalSearch, bool quickSearch, StringBuilder log)
    {
        SysSetFormField field = CreateColumnFormField(model, table, column, form, rowNo, log);
        field.Name = column.Alias;
        field.TaSNO = column.Alias;
        field.TagType = TagType.inputtext;
        field.Html = ResourceKeys.axlb() + column.SerialNo + ResourceKeys.axkv() + (globalSearch ? ResourceKeys.ahxn() : ResourceKeys.ahvp()) + ResourceKeys.axkw() + (quickSearch ? ResourceKeys.ahxn() : ResourceKeys.ahvp()) + ResourceKeys.axkn() + column.Alias + ResourceKeys.axkx() + field.SerialNo + ResourceKeys.axla();
        field.QuickSearch = quickSearch;
        field.GlobalSearch = globalSearch;
        return field;
    }
    internal virtual SysSetFormField CreateImageField(GenerateModel model, SysSetTable table, SysSetColumn column, SysSetForm form, int rowNo, bool globalSearch, bool quickSearch, StringBuilder log)
    {
        SysSetFormField field = CreateColumnFormField(model, table, column, form, rowNo, log);
        field.Name = column.Alias;
        field.TaSNO = column.Alias;
        field.TagType = TagType.ctrimage;
        field.Html = ResourceKeys.axlc() + column.SerialNo + ResourceKeys.axkv() + (globalSearch ? ResourceKeys.ahxn() : ResourceKeys.ahvp()) + ResourceKeys.axkw() + (quickSearch ? ResourceKeys.ahxn() : ResourceKeys.ahvp()) + ResourceKeys.axkn() + column.Alias + ResourceKeys.axkx() + field.SerialNo + ResourceKeys.axla();
        field.QuickSearch = quickSearch;
        field.GlobalSearch = globalSearch;
        return field;
    }
    internal virtual SysSetFormField CreateTextButtonField(GenerateModel model, SysSetTable table, SysSetColumn column, SysSetForm form, int rowNo, bool globalSearch, bool quickSearch, StringBuilder log)
    {
        SysSetFormField field = CreateColumnFormField(model, table, column, form, rowNo, log);
        field.Name = column.Alias;
        field.TaSNO = column.Alias;
        field.TagType = TagType.txtbtn;
        field.Html = ResourceKeys.axld() + column.SerialNo + ResourceKeys.axkv() + (globalSearch ? ResourceKeys.ahxn() : ResourceKeys.ahvp()) + ResourceKeys.axkw() + (quickSearch ? ResourceKeys.ahxn() : ResourceKeys.ahvp()) + ResourceKeys.axkn() + column.Alias + ResourceKeys.axkx() + field.SerialNo + ResourceKeys.axla();
        field.QuickSearch = quickSearch;
        field.GlobalSearch = globalSearch;
        return field;
    }
    internal virtual SysSetFormField CreateDateTimeField(GenerateModel model, SysSetTable table, SysSetColumn column, SysSetForm form, int rowNo, bool globalSearch, bool quickSearch, StringBuilder log)
    {
        SysSetFormField field = CreateColumnFormField(model, table, column, form, rowNo, log);
        field.Name = column.Alias;
        field.TaSNO = column.Alias;
        field.TagType = TagType.ctrdatetime;
        field.Html = ResourceKeys.axle() + column.SerialNo + ResourceKeys.axkv() + (globalSearch ? ResourceKeys.ahxn() : ResourceKeys.ahvp()) + ResourceKeys.axkw() + (quickSearch ? ResourceKeys.ahxn() : ResourceKeys.ahvp()) + ResourceKeys.axkn() + column.Alias + ResourceKeys.axkx() + field.SerialNo + ResourceKeys.axlf();
        field.QuickSearch = quickSearch;
        field.GlobalSearch = globalSearch;
        return field;
    }
    /// <summary>
    /// 2018报表生成报表字段
    /// </summary>
    internal virtual SysReportField CreateReportFieldWithList(GenerateModel model, SysSetTable table, SysSetColumn column, SysReportMain report, int rowNo, bool visible, bool quickSearch, List<string> listFields, string tableAlias, StringBuilder log)
    {
        // Adds the alias-qualified column to the select list before building a plain report field.
        listFields.Add(tableAlias + ResourceKeys.aige() + column.PhysicalColumnName);
        return CreateReportField(model, table, column, report, rowNo, visible, quickSearch, log);
    }
    /// <summary>
    /// 2018报表生成报表字段
    /// </summary>
    internal virtual SysReportField CreateReportField(GenerateModel model, SysSetTable table, SysSetColumn column, SysReportMain report, int rowNo, bool visible, bool quickSearch, StringBuilder log)
    {
        // A plain report field keeps FieldMappingType.NA, unlike the pick-list variant.
        SysReportField field = CreateNamedReportField(model, table, column, column.Name, report, rowNo, log);
        field.Alias = column.Alias;
        field.QuickSearch = quickSearch;
        field.IsEnabled = visible;
        field.DataType = column.DataType;
        return field;
    }
    /// <summary>
    /// 2018报表生成报表字段
    /// </summary>
    internal virtual SysReportField CreateNamedReportField(GenerateModel model, SysSetTable table, SysSetColumn column, string name, SysReportMain report, int rowNo, StringBuilder log)
    {
        SysReportField field = new SysReportField();
        InitBasicFields(field);
        // The field joins the report's ReportFields before its name and key are set, keyed by
        // report name and field name, with a fixed width of 200.
        report.ReportFields.Add(field);
        field.Name = name;
        field.SerialNo = KeyMigrator.BuildInitKey(InitSnoKey.SRF, new string[] { report.Name, name });
        field.CodeText = report.SerialNo;
        field.QuickSearch = false;
        field.Width = 200;//一定宽度
        field.Alignment = AlignType.NA;
        field.IsEnabled3 = false;
        field.RowNo = rowNo;
        field.IsEnabled = true;
        field.Type = FieldMappingType.NA;
        return field;
    }
    /// <summary>
    /// 生成表单字段
    /// </summary>
    internal virtual SysSetFormField CreateColumnFormField(GenerateModel model, SysSetTable table, SysSetColumn column, SysSetForm form, int rowNo, StringBuilder log)
    {
        // A column-bound field is displayed by default and points at its column through ColumnSNO;
        // callers such as CreateFormField and CreateTextAreaField turn Display off again.
        SysSetFormField field = CreateHtmlFormField(model, table, form, column.Name, rowNo, log);
        field.IsColumn = true;
        field.ColumnSNO = column.SerialNo;
        field.Display = true;
        return field;
    }
    /// <summary>
    /// These stubs all return null, so any caller must check for a null field before using one.
    /// </summary>
    internal virtual SysSetFormField CreateEmptyFormField(GenerateModel model, SysSetTable table, SysSetForm form, int rowNo, StringBuilder log)
    {
        return null;
    }
    internal virtual SysReportField CreateEmptyReportField(GenerateModel model, SysSetTable table, SysReportMain report, int rowNo, StringBuilder log)
    {
        return null;
    }
    internal virtual SysReportField CreateNullReportField(GenerateModel model, SysSetTable table, SysReportMain report, int rowNo, StringBuilder log)
    {
        return null;
    }
    internal virtual SysSetFormField CreateNullFormField(GenerateModel model, SysSetTable table, SysSetForm form, int rowNo, StringBuilder log)
    {
        return null;
    }
    internal virtual SysSetFormField CreateNullSubFormField(GenerateModel model, SysSetTable table, SysSetForm form, int rowNo, StringBuilder log)
    {
        return null;
    }
    /// <summary>
    /// 生成表单字段
    /// </summary>
    internal virtual SysSetFormField CreateHtmlFormField(GenerateModel model, SysSetTable table, SysSetForm form, string name, int rowNo, StringBuilder log)
    {
        // Base of every form field: it is keyed by form name and field name and appended to
        // form.Fields, so the call order sets the order in which BuildFormHtml joins the Html.
        SysSetFormField field = new SysSetFormField();
        InitBasicFields(field);
        field.SerialNo = KeyMigrator.BuildInitKey(InitSnoKey.SF, new string[] { form.Name, name });

        field.FormSNO = form.SerialNo;
        field.IsColumn = false;
        field.IsDefultPickList = false;
        field.TagType = TagType.Html;
        field.IsViewModel = false;
        field.GlobalSearch = false;
        field.QuickSearch = false;
        field.Width = 0;
        field.Display = false;
        field.Alignment = AlignType.NA;
        field.IsEnabled3 = false;
        field.RowNo = rowNo;
        form.Fields.Add(field);

        return field;
    }
    #endregion
    #region 结构类目模型
    /// <summary>
    /// The controller takes the model's page title and parent category, and its key comes from its
    /// name alone.
    /// </summary>
    internal virtual SysFreeController CreateFreeController(GenerateModel model, string name, StringBuilder log)
    {
        SysFreeController controller = new SysFreeController();
        InitPackageFields(controller);
        controller.Name = name;
        controller.SerialNo = KeyMigrator.BuildInitKey(InitSnoKey.SFC, new string[] { name });
        controller.AppNO = model.PageTitle;
        controller.Category = model.ParentCategory.SerialNo;
        controller.IsSystem = false;
        controller.Remark = ResourceKeys.ahpr();
        return controller;
    }
    /// <summary>
    /// Pages are keyed by controller name plus page name, point back through RouteKey to the
    /// controller's serial, and are appended to controller.pages.
    /// </summary>
    internal virtual SysFreePage CreateFreePage(GenerateModel model, SysFreeController controller, string name, StringBuilder log)
    {
        SysFreePage page = new SysFreePage();
        InitPackageFields(page);
        page.Name = name;
        page.SerialNo = KeyMigrator.BuildInitKey(InitSnoKey.SFP, new string[] { controller.Name, name });
        page.RouteKey = controller.SerialNo;
        page.PageTitle2 = ResourceKeys.ahpr();
        page.PageStyle = ResourceKeys.ahpr();
        page.PageScript = ResourceKeys.ahpr();
        page.SortIndex = 0;
        page.PageHeader = ResourceKeys.ahpr();
        page.PageFooter = ResourceKeys.ahpr();
        page.CustomTemplate = ResourceKeys.ahpr();
        page.ScriptType = 0;
        page.ExtraText = ResourceKeys.ahpr();
        page.AfterLoadScript = ResourceKeys.ahpr();
        controller.pages.Add(page);
        return page;
    }
    /// <summary>
    /// 用于针对类目
    /// </summary>
    /// <param name="isDirect">是否直接做关联而没有做形成的数据</param>
    internal virtual void CreateSubFormRelation(GenerateModel model, SysSetForm parentForm, SysSetForm childForm, SysSetColumn mainColumn, SysSetColumn joinColumn, SysSetColumn defaultColumn, StringBuilder log, bool isDirect = false)
    {
        SysSetSubForm subForm = new SysSetSubForm();
        InitBasicFields(subForm);
        // The child form's name is shortened by removing the model's TitleCaseAlias when it starts
        // with it, so the same alias prefix does not repeat in the key.
        subForm.SerialNo = KeyMigrator.BuildInitKey(InitSnoKey.SSF, new string[] { parentForm.Name, TrimPrefix(model.TitleCaseAlias, childForm.Name) });
        subForm.SubFormCode = parentForm.SerialNo;
        subForm.SubFormSNO = childForm.SerialNo;
        subForm.IsRequired = true;
        subForm.SubFormName = ResourceKeys.ahpr();
        subForm.Name = childForm.Name;
        subForm.RowNo = 1;
        // A direct relation keeps DefaultValue at ahpr and is not private, and defaultColumn is
        // not read, so it may be null; otherwise defaultColumn's serial becomes the default and
        // the sub-form is private.
        if (isDirect)
        {
            subForm.DefaultValue = ResourceKeys.ahpr();
            subForm.IsPrivate = false;
        }
        else
        {
            subForm.DefaultValue = defaultColumn.SerialNo;
            subForm.IsPrivate = true;
        }
        parentForm.SubForms.Add(subForm);

        // The relation links the parent form, the sub-form's serial, the child form, the main
        // column and the join column, and is keyed by parent name, trimmed child name and join
        // column name.
        SysSetFormRelation relation = new SysSetFormRelation();
        InitBasicFields(relation);
        relation.SerialNo = KeyMigrator.BuildInitKey(InitSnoKey.SR, new string[] { parentForm.Name, TrimPrefix(model.TitleCaseAlias, childForm.Name), joinColumn.Name });
        relation.FormSno = parentForm.SerialNo;
        relation.MainColumnSno = subForm.SerialNo;
        relation.ExtraKey = childForm.SerialNo;
        relation.SubColumnSno = mainColumn.SerialNo;
        relation.JoinKey = joinColumn.SerialNo;
        relation.Remark = ResourceKeys.ahpr();
        relation.Name = childForm.Name;
        relation.RowNo = 1;
        subForm.formRelations.Add(relation);
    }
    /// <summary>
    /// Removes prefix only when text starts with it: ("Sales", "SalesOrder") gives "Order", while
    /// ("Sales", "Order") returns "Order" unchanged. An empty prefix returns text whole, and a null
    /// prefix or text throws.
    /// </summary>
    public static string TrimPrefix(string prefix, string text)
    {
        string result = text;
        if (text.StartsWith(prefix))
        {
            result = text.Substring(prefix.Length);
        }
        return result;
    }
    #endregion

    /// <summary>
    /// Returns the first page whose name matches exactly and case-sensitively, or null when none
    /// does.
    /// </summary>
    internal virtual SysFreePage FindFreePageByName(SysFreeController controller, string name)
    {
        foreach (SysFreePage page in controller.pages)
        {
            if (page.Name == name)
            {
                return page;
            }
        }
        return null;
    }
    /// <summary>
    /// Same linear search over the table's columns, returning the first exact name match or null.
    /// </summary>
    internal virtual SysSetColumn FindColumnByName(SysSetTable table, string name)
    {
        foreach (SysSetColumn column in table.ColumnList)
        {
            if (column.Name == name)
            {
                return column;
            }
        }
        return null;
    }

    /// <summary>
    /// 执行语句，自动分段，最后一段结束注意以GO结束
    /// </summary>
    internal static void ExecuteSqlFile(SysSetDatabase database, string filePath, string connectionString, Dictionary<string, string> replacements, StringBuilder errors)
    {
        SqlConnection connection;
        // Databases other than SQL Server get the whole file, after token replacement, in one
        // call. File.ReadAllText sits outside any try, so a missing file throws to the caller
        // instead of being written to errors.
        if (database.DbType != DatabaseType.SqlServer)
        {
            string script = File.ReadAllText(filePath, Encoding.UTF8);
            script = TemplateFileProcessor.ReplaceTokens(script, replacements);
            ExecuteSqlText(database, script, errors);
            return;
        }
        connection = null;
        try
        {
            connection = new SqlConnection(connectionString);
            SqlCommand command = connection.CreateCommand();
            connection.Open();
            // On the SQL Server path the file is opened inside the try, so a missing file is
            // recorded in errors with its path.
            StreamReader reader = new StreamReader(new FileStream(filePath, FileMode.Open));
            StringBuilder segment = new StringBuilder();
            String line = ResourceKeys.ahpr();
            while ((line = reader.ReadLine()) != null)
            {
                // A line that trims and upper-cases to the axlg separator ends a batch, and the
                // separator itself is never sent. Tokens are replaced per batch after splitting,
                // so a replacement value cannot create new batches.
                if (line.Trim().ToUpper() != ResourceKeys.axlg())
                {
                    segment.AppendLine(line);
                }
                else
                {
                    command.CommandText = TemplateFileProcessor.ReplaceTokens(segment.ToString(), replacements);
                    command.ExecuteNonQuery();
                    // Clearing the buffer starts the next batch; a separator with nothing
                    // collected before it sends empty command text, which SqlClient rejects, so
                    // the catch records it.
                    segment.Remove(0, segment.Length);
                }
            }
            //如果最后一段没有GO结束也自动加上
            if (segment.Length > 0)
            {
                // Text after the last separator still runs, so a script without a final separator
                // is not lost.
                command.CommandText = TemplateFileProcessor.ReplaceTokens(segment.ToString(), replacements);
                command.ExecuteNonQuery();
            }
        }
        catch (Exception ex)
        {
            // The first failing batch stops the loop; batches that already ran stay applied
            // because no transaction wraps them.
            errors.AppendLine(filePath);
            errors.AppendLine(ex.Message);
        }
        finally
        {
            // The connection is closed whether the batches succeeded or failed.
            if (connection != null && connection.State != ConnectionState.Closed)
            {
                connection.Close();
            }
        }
    }
    /// <summary>
    /// Sends the whole text through the provider for the database; any failure is swallowed and
    /// logged as the SQL text followed by the message.
    /// </summary>
    internal static void ExecuteSqlText(SysSetDatabase database, string sql, StringBuilder errors)
    {
        try
        {
            ProviderFactory.CreateProvider(database).ExecNonQuery(sql);
        }
        catch (Exception ex)
        {
            errors.AppendLine(sql);
            errors.AppendLine(ex.Message);
        }
    }
    /// <summary>
    /// 执行语句，自动分段，最后一段结束注意以GO结束
    /// </summary>
    internal static void ExecuteSqlScript(SysSetDatabase database, string script, string connectionString, Dictionary<string, string> replacements, StringBuilder errors)
    {
        // Same as ExecuteSqlFile but for script text already in memory, so no file can be missing
        // on either path.
        if (database.DbType != DatabaseType.SqlServer)
        {
            script = TemplateFileProcessor.ReplaceTokens(script, replacements);
            ExecuteSqlText(database, script, errors);
            return;
        }

        SqlConnection connection = null;
        try
        {
            connection = new SqlConnection(connectionString);
            SqlCommand command = connection.CreateCommand();
            connection.Open();
            // Batches split exactly as in ExecuteSqlFile, by trimmed upper-cased separator lines.
            StringReader reader = new StringReader(script);
            StringBuilder segment = new StringBuilder();
            String line = ResourceKeys.ahpr();
            while ((line = reader.ReadLine()) != null)
            {
                if (line.Trim().ToUpper() != ResourceKeys.axlg())
                {
                    segment.AppendLine(line);
                }
                else
                {
                    command.CommandText = TemplateFileProcessor.ReplaceTokens(segment.ToString(), replacements);
                    command.ExecuteNonQuery();
                    segment.Remove(0, segment.Length);
                }
            }
            //如果最后一段没有GO结束也自动加上
            if (segment.Length > 0)
            {
                command.CommandText = TemplateFileProcessor.ReplaceTokens(segment.ToString(), replacements);
                command.ExecuteNonQuery();
            }
        }
        catch (Exception ex)
        {
            // On failure the whole script, not just the failing batch, is written to errors.
            errors.AppendLine(script);
            errors.AppendLine(ex.Message);
        }
        finally
        {
            if (connection != null && connection.State != ConnectionState.Closed)
            {
                connection.Close();
            }
        }
    }

    /// <summary>
    /// 完成对表单界面的构造
    /// </summary>
    internal virtual void BuildFormHtml(SysSetForm form)
    {
        // Joins every field's Html in the order of form.Fields and stores it in RowCssRule, so
        // this must run after all fields are added.
        StringBuilder html = new StringBuilder();
        foreach (SysSetFormField field in form.Fields)
        {
            html.Append(field.Html);
        }

        form.RowCssRule = html.ToString();
    }

    /// <summary>
    /// Empty; it changes nothing on the report.
    /// </summary>
    internal virtual void InitReportMain(SysReportMain report)
    {
    }

    #region 插入设计器对象
    /// <summary>
    /// Wraps the layout in the shared list page, gives the page the next sequence value and the
    /// form's name, puts it in a DataListModel with the data list, and stores the serialized JSON
    /// in ViewScript with the form marked as online-designed.
    /// </summary>
    internal virtual void CreateOnlineDesign(FitLayoutDesignModel layout, SysSetForm form, datalistAttr dataList, StringBuilder log)
    {
        ListPage page = ListPage.GetShared();
        page.Order = NextSequence();
        page.RouteName = form.Name;
        page.Rule.StateField.ModeValue = 2;
        page.Rule.StateField.Url = ResourceKeys.aqbo();
        page.Children.Add(layout);

        DataListModel document = new DataListModel();
        document.centerPart.Children.Add(page);
        document.DataList = dataList;
        form.DesignType = DesignTypeEnum.OnLine;
        form.ViewScript = document.ToJsonText();
    }

    /// <summary>
    /// 和表单之间绑定
    /// </summary>
    internal virtual void CreateFormDesign(SysSetForm form, datalistAttr dataList, StringBuilder log, params BaseDesignModel[] flayouts)
    {
        // Same as CreateOnlineDesign but adds every given layout to the page, in argument order.
        ListPage page = ListPage.GetShared();
        page.Order = NextSequence();
        page.RouteName = form.Name;
        page.Rule.StateField.ModeValue = 2;
        page.Rule.StateField.Url = ResourceKeys.aqbo();
        page.Children.AddRange(flayouts);

        DataListModel document = new DataListModel();
        document.centerPart.Children.Add(page);
        document.DataList = dataList;
        form.DesignType = DesignTypeEnum.OnLine;
        form.ViewScript = document.ToJsonText();
    }

    /// <summary>
    /// Only marks the report as online-designed and sets its Keyword; no view JSON is produced
    /// here, unlike the form variants.
    /// </summary>
    internal virtual void SetReportDesign(FitLayoutDesignModel layout, SysReportMain report, datalistAttr dataList, StringBuilder log)
    {
        report.DesignType = DesignTypeEnum.OnLine;
        report.Keyword = ResourceKeys.ahpr();
    }
    /// <summary>
    /// Joins the fields with aixa between the aknf and aknc fragments, then appends the table name
    /// and alias; joinText and whereText are added with apuv and aknd only when non-empty. Two
    /// fields therefore yield the first field, aixa and the second field before the table part.
    /// </summary>
    internal static string BuildSelectSql(List<string> fields, string tableName, string tableAlias, string joinText, string whereText)
    {
        string sql = ResourceKeys.aknf() + string.Join(ResourceKeys.aixa(), fields) + ResourceKeys.aknc() + tableName + ResourceKeys.aiym() + tableAlias;
        if (!String.IsNullOrEmpty(joinText))
        {
            sql = sql + ResourceKeys.apuv() + joinText;
        }
        if (!String.IsNullOrEmpty(whereText))
        {
            sql = sql + ResourceKeys.aknd() + whereText;
        }
        return sql;
    }
    /// <summary>
    /// Starts from the current layout model, gives it the next sequence value, and sets its state
    /// fields and three script attributes from resource values.
    /// </summary>
    internal virtual FitLayoutDesignModel CreateDesignDocument()
    {
        FitLayoutDesignModel layout = FitLayoutDesignModel.Current();
        layout.Order = NextSequence();
        layout.Rule.StateField.ModeValue = 2;
        layout.Rule.StateField.Url = ResourceKeys.aqbk();
        layout.Rule.StateField.Title = ResourceKeys.aqbl();

        layout.Rule.SetScriptAttr(ResourceKeys.aqbm(), 2);
        layout.Rule.SetScriptAttr(ResourceKeys.aqbn(), ResourceKeys.aqbo());
        layout.Rule.SetScriptAttr(ResourceKeys.aqbp(), ResourceKeys.aqbq());

        return layout;
    }
    #endregion

    /// <summary>
    /// A script function is a package function of type ScriptMethods with its Path set after the
    /// defaults.
    /// </summary>
    internal static SysPackageFun CreateScriptPackageFun(string name, BillFunctionType functionType, string path, PackageSubFunType subType, string code, string packageNo)
    {
        SysPackageFun fun = CreatePackageFun(name, functionType, PackageFunTypeEnum.ScriptMethods, subType, code, packageNo);
        fun.Path = path;
        return fun;
    }
    #region 构造属性
    /// <summary>
    /// The CSS text replaces the caption that CreatePackageFun sets to the ahpr value.
    /// </summary>
    internal static SysPackageFun CreateCssPackageFun(string name, BillFunctionType functionType, string css, PackageSubFunType subType, string code, string packageNo)
    {
        SysPackageFun fun = CreatePackageFun(name, functionType, PackageFunTypeEnum.CssData, subType, code, packageNo);
        fun.SetCaption(css);
        return fun;
    }

    /// <summary>
    /// Package functions are keyed by name only; the package number goes into the summary, and
    /// order, tip, note, detail and caption start from defaults.
    /// </summary>
    internal static SysPackageFun CreatePackageFun(string name, BillFunctionType functionType, PackageFunTypeEnum funType, PackageSubFunType subType, string code, string packageNo)
    {
        SysPackageFun fun = new SysPackageFun();
        InitBasicFields(fun);
        fun.Name = name;
        fun.SerialNo = KeyMigrator.BuildInitKey(InitSnoKey.SPF, new string[] { name });
        fun.Code = code;
        fun.Remark = ResourceKeys.ahpr();
        fun.Title = ResourceKeys.ahpr();
        fun.Path = ResourceKeys.ahpr();
        fun.OverrideType = PackageFunOverrideType.None;
        fun.DbType = DbCommonDataType.NA;
        fun.TypeEnum = funType;
        fun.Category = ResourceKeys.ahpr();
        fun.Owner = ResourceKeys.ahpr();
        fun.Icon = ResourceKeys.ahpr();
        fun.Group = ResourceKeys.ahpr();
        fun.Label = ResourceKeys.ahpr();
        fun.Route = ResourceKeys.ahpr();
        fun.Target = ResourceKeys.ahpr();
        fun.SetSummary(packageNo);
        fun.SetDetail(ResourceKeys.ahpr());
        fun.SetBillFunction(functionType);
        fun.SetOrder(0);
        fun.SetSubFunType(subType);
        fun.SetTip(ResourceKeys.ahpr());
        fun.SetNote(ResourceKeys.ahpr());
        fun.SetCaption(ResourceKeys.ahpr());
        return fun;
    }
    #endregion
}
