/*
 * Holds the definition of one data table: source and physical naming, view names, captions for
 * list, form and detail pages, connection settings, script texts, SQL text, permission flags, and
 * lists of column definitions and page pick lists. ReadData fills every member from an IGetData
 * store under ResourceKeys entries after the base class has read its own, and WriteData stores
 * them back through ISetData, turning each column and pick list into a child data node.
 * AllColumns, KeyColumns and PrimaryKeyColumn are rebuilt on every access by flattening inherited
 * columns from referenced tables. Static helpers search or project a list of tables by name, view
 * name, serial number or alias.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Text.Json.Serialization;
using Storage;
using Utilities;
using ResourceKeys = Core2.ResourceKeys;
using com.jalvanix.ixritec.appcom.common.framework;

//数据表

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 数据表
    /// </summary>
    [XmlRoot(nameof(SysSetTable))]
    [System.Serializable]
    public class SysSetTable : PackageRemarkModelBase
    {
        /// <summary>
        /// Compared by FindByAlias and collected by ListAliases, while ContainsName and ListNames
        /// work on Name instead.
        /// </summary>
        private string alias;

        private string dbSno;

        private string dbName;

        private bool isSystem;

        private string extraCode;

        private string sourceCode;

        private string sourceName;

        private string physicalName;

        private string sourceSchema;

        private string sourceKind;

        private string sourceOwner;

        private string sourceRegion;

        private string sourceScope;

        /// <summary>
        /// Keeps its previous value when ReadData cannot read an enum under its key, because the
        /// assignment there only happens when TryReadEnum succeeds.
        /// </summary>
        private EntityTableType entityType;

        private string listLabel;

        private string listTitle;

        private string listHint;

        private string formLabel;

        private string formTitle;

        private string formHint;

        private string detailLabel;

        private string detailTitle;

        private string detailHint;

        private string helpText;

        private string viewName;

        private string viewSchema;

        private string viewOwner;

        [XmlAttribute] internal string SourceCode
        {
            get => sourceCode;
            // Unlike the other Source* setters, this one passes the value through
            // TextHelper.TrimOrNull, so what the getter returns may differ from what was assigned.
            set => sourceCode = TextHelper.TrimOrNull(value);
        }

        [XmlAttribute] internal string SourceName
        {
            get => sourceName;
            set => sourceName = value;
        }

        [XmlAttribute] internal string PhysicalName
        {
            get => physicalName;
            set => physicalName = value;
        }

        [XmlAttribute] internal string SourceSchema
        {
            get => sourceSchema;
            set => sourceSchema = value;
        }

        [XmlAttribute] internal string SourceKind
        {
            get => sourceKind;
            set => sourceKind = value;
        }

        [XmlAttribute] internal string SourceOwner
        {
            get => sourceOwner;
            set => sourceOwner = value;
        }

        [XmlAttribute] internal string SourceRegion
        {
            get => sourceRegion;
            set => sourceRegion = value;
        }

        [XmlAttribute] internal string SourceScope
        {
            get => sourceScope;
            set => sourceScope = value;
        }

        [XmlAttribute]
        public EntityTableType EntityType
        {
            get
            {
                return entityType;
            }
            set
            {
                entityType = value;
            }
        }

        [XmlAttribute]
        public string Alias
        {
            get => alias;
            set => alias = value;
        }

        /// <summary>
        /// Starts as an empty list so ReadData can append to it and AllColumns can iterate it
        /// without a null check; assigning null through the setter removes that guarantee.
        /// </summary>
        private List<SysSetColumn> columnList = new List<SysSetColumn>();
        [XmlArray("Columns"), XmlArrayItem("Column")]
        public List<SysSetColumn> ColumnList
        {
            get => columnList;
            set => columnList = value;
        }

        /// <summary>
        /// Also starts empty; ReadData appends one SysPickList per child node and WriteData writes
        /// each one as a child node.
        /// </summary>
        private List<SysPickList> pagePickList = new List<SysPickList>();
        public List<SysPickList> PagePickList
        {
            get => pagePickList;
            set => pagePickList = value;
        }

        [XmlAttribute]
        public string DbSNO
        {
            get => dbSno;
            // Normalized through TextHelper.TrimOrNull, the same as SourceCode, whereas DbName is
            // stored exactly as given.
            set => dbSno = TextHelper.TrimOrNull(value);
        }

        [XmlAttribute]
        public string DbName
        {
            get => dbName;
            set => dbName = value;
        }

        [XmlAttribute]
        public bool IsSystem
        {
            get => isSystem;
            set => isSystem = value;
        }

        [XmlAttribute] internal string ExtraCode
        {
            get => extraCode;
            set => extraCode = value;
        }

        /// <summary>
        /// Builds a new flat list on each access, keeping the order of ColumnList. For example,
        /// with columns [Id, Inherit pointing to a table with (Created, Modified), Title], the
        /// result is [Id, Created, Modified, Title]. The Inherit column itself is never included.
        /// </summary>
        [XmlIgnore] internal List<SysSetColumn> AllColumns
        {
            get
            {
                List<SysSetColumn> allColumns = new List<SysSetColumn>();
                foreach (SysSetColumn item in columnList)
                {
                    // An Inherit column is replaced by its referenced table's AllColumns, which
                    // expands recursively through nested Inherit columns. If Table is null, the
                    // column adds nothing.
                    if (item.PropType == EntityPropType.Inherit)
                    {
                        if (item.Table!=null)
                        {
                            allColumns.AddRange(item.Table.AllColumns);
                        }
                    }
                    else
                    {
                        allColumns.Add(item);
                    }
                }
                return allColumns;
            }
        }

        /// <summary>
        /// Filters the flattened columns, so key columns that come from inherited tables are
        /// included, in the same order. Each access rebuilds AllColumns.
        /// </summary>
        [XmlIgnore] internal List<SysSetColumn> KeyColumns
        {
            get
            {
                List<SysSetColumn> keyColumns = new List<SysSetColumn>();
                foreach (SysSetColumn item in AllColumns)
                {
                    // Any positive KeyType counts as a key; zero and negative values do not.
                    if (item.KeyType > 0)
                    {
                        keyColumns.Add(item);
                    }
                }
                return keyColumns;
            }
        }

        /// <summary>
        /// The first key column in flattened order, or null when there is none. The getter
        /// evaluates KeyColumns twice, and each evaluation rebuilds the column lists.
        /// </summary>
        [XmlIgnore] internal SysSetColumn PrimaryKeyColumn
        {
            get
            {
                if (KeyColumns.Count>0)
                {
                    return KeyColumns[0];
                }
                return null;
            }
        }

        [XmlIgnore]
        public string PhysicalTableName
        {
            get
            {
                // Precedence: a non-empty PhysicalName wins; otherwise an empty Name yields
                // string.Empty; otherwise the name is derived from Name with
                // CaseConverter.NormalizeWithUnderscore.
                if (!string.IsNullOrEmpty(PhysicalName))
                {
                    return PhysicalName;
                }
                if (string.IsNullOrEmpty(Name))
                {
                    return string.Empty;
                }
                return CaseConverter.NormalizeWithUnderscore(Name);
            }
        }

        [XmlAttribute] internal string ListLabel
        {
            get => listLabel;
            set => listLabel = value;
        }

        [XmlAttribute] internal string ListTitle
        {
            get => listTitle;
            set => listTitle = value;
        }

        [XmlAttribute] internal string ListHint
        {
            get => listHint;
            set => listHint = value;
        }

        [XmlAttribute] internal string FormLabel
        {
            get => formLabel;
            set => formLabel = value;
        }

        [XmlAttribute] internal string FormTitle
        {
            get => formTitle;
            set => formTitle = value;
        }

        [XmlAttribute] internal string FormHint
        {
            get => formHint;
            set => formHint = value;
        }

        [XmlAttribute] internal string DetailLabel
        {
            get => detailLabel;
            set => detailLabel = value;
        }

        [XmlAttribute] internal string DetailTitle
        {
            get => detailTitle;
            set => detailTitle = value;
        }

        [XmlAttribute] internal string DetailHint
        {
            get => detailHint;
            set => detailHint = value;
        }

        /// <summary>
        /// These get/set method pairs are not attributed properties; within this class their values
        /// travel only through ReadData and WriteData.
        /// </summary>
        private int version;
        internal int GetVersion() => version;
        internal void SetVersion(int value) => version = value;
        private string connectionName;
        internal string GetConnectionName() => connectionName;
        internal void SetConnectionName(string value) => connectionName = value;

        private string connectionKey;
        internal string GetConnectionKey() => connectionKey;
        internal void SetConnectionKey(string value) => connectionKey = value;

        private string connectionUrl;
        internal string GetConnectionUrl() => connectionUrl;
        internal void SetConnectionUrl(string value) => connectionUrl = value;

        /// <summary>
        /// Bit flags that start as TableCustomType.None; CanInsert, CanUpdate and CanDelete each
        /// read one bit, and their setters change only that bit.
        /// </summary>
        [XmlAttribute] internal TableCustomType CustomType
        {
            get => customType;
            set => customType = value;
        }

        /// <summary>
        /// True only when the Insert bit is set, whatever other bits are present.
        /// </summary>
        internal bool CanInsert() => CustomType.HasFlag(TableCustomType.Insert);
        internal void SetCanInsert(bool value)
        {
            if (value)
            {
                // Example: starting from None, SetCanInsert(true) then SetCanUpdate(true) gives
                // Insert|Update.
                CustomType |= TableCustomType.Insert;
            }
            else
            {
                // AND with the complement clears only this bit: Insert|Update becomes Update after
                // SetCanInsert(false).
                CustomType &= ~TableCustomType.Insert;
            }
        }
        internal bool CanUpdate() => CustomType.HasFlag(TableCustomType.Update);
        internal void SetCanUpdate(bool value)
        {
            if (value)
            {
                CustomType |= TableCustomType.Update;
            }
            else
            {
                CustomType &= ~TableCustomType.Update;
            }
        }
        internal bool CanDelete() => CustomType.HasFlag(TableCustomType.Delete);
        internal void SetCanDelete(bool value)
        {
            if (value)
            {
                CustomType |= TableCustomType.Delete;
            }
            else
            {
                CustomType &= ~TableCustomType.Delete;
            }
        }

        [XmlAttribute] internal string ViewName
        {
            get => viewName;
            set => viewName = value;
        }

        [XmlAttribute] internal string ViewSchema
        {
            get => viewSchema;
            set => viewSchema = value;
        }

        [XmlAttribute] internal string ViewOwner
        {
            get => viewOwner;
            set => viewOwner = value;
        }

        private string scriptPath;
        internal string GetScriptPath() => scriptPath;
        internal void SetScriptPath(string value) => scriptPath = value;

        private string insertScript;
        internal string GetInsertScript() => insertScript;
        internal void SetInsertScript(string value) => insertScript = value;

        private string updateScript;
        internal string GetUpdateScript() => updateScript;
        internal void SetUpdateScript(string value) => updateScript = value;

        private string deleteScript;
        internal string GetDeleteScript() => deleteScript;
        internal void SetDeleteScript(string value) => deleteScript = value;

        private string selectScript;
        internal string GetSelectScript() => selectScript;
        internal void SetSelectScript(string value) => selectScript = value;

        private string dataScript;
        internal string GetDataScript() => dataScript;
        internal void SetDataScript(string value) => dataScript = value;

        private DataChangeType changeType;
        internal DataChangeType GetChangeType() => changeType;
        internal void SetChangeType(DataChangeType value) => changeType = value;
        private string pageTitle;
        internal string GetPageTitle() => pageTitle;
        internal void SetPageTitle(string value) => pageTitle = value;
        private string pageHeader;
        internal string GetPageHeader() => pageHeader;
        internal void SetPageHeader(string value) => pageHeader = value;
        private string pageFooter;
        internal string GetPageFooter() => pageFooter;
        internal void SetPageFooter(string value) => pageFooter = value;
        /// <summary>
        /// IsSqlProvider is true only when this value equals 1.
        /// </summary>
        private int providerType;
        internal int GetProviderType() => providerType;
        internal void SetProviderType(int value) => providerType = value;
        private string sqlText;
        internal string GetSqlText() => sqlText;
        internal void SetSqlText(string value) => sqlText = value;
        private string sqlFilter;
        internal string GetSqlFilter() => sqlFilter;
        internal void SetSqlFilter(string value) => sqlFilter = value;
        private string sqlOrder;
        internal string GetSqlOrder() => sqlOrder;
        internal void SetSqlOrder(string value) => sqlOrder = value;

        internal override void ReadData(IGetData data)
        {
            // The base class reads its own members first; the members of this class follow.
            base.ReadData(data);
            SourceCode = data.GetStringValue(ResourceKeys.bjdk());
            SourceName = data.GetStringValue(ResourceKeys.betj());
            PhysicalName = data.GetStringValue(ResourceKeys.baem());
            SourceSchema = data.GetStringValue(ResourceKeys.bahc());
            SourceKind = data.GetStringValue(ResourceKeys.brlu());
            SourceOwner = data.GetStringValue(ResourceKeys.brlv());
            SourceRegion = data.GetStringValue(ResourceKeys.brlw());
            SourceScope = data.GetStringValue(ResourceKeys.brlx());
            // EntityType is assigned only when the enum is read successfully, so a missing or
            // unreadable value leaves the current one unchanged.
            if (base.TryReadEnum(data, ResourceKeys.baef(), out EntityTableType tableType))
            {
                EntityType = tableType;
            }
            Alias = data.GetStringValue(ResourceKeys.ailu());
            DbSNO = data.GetStringValue(ResourceKeys.brls());
            DbName = data.GetStringValue(ResourceKeys.bvfk());
            IsSystem = data.GetBoolValue(ResourceKeys.atwo());
            ExtraCode = data.GetStringValue(ResourceKeys.brmn());
            ListLabel = data.GetStringValue(ResourceKeys.brmd());
            ListTitle = data.GetStringValue(ResourceKeys.brme());
            ListHint = data.GetStringValue(ResourceKeys.brmf());
            FormLabel = data.GetStringValue(ResourceKeys.brmg());
            FormTitle = data.GetStringValue(ResourceKeys.brmh());
            FormHint = data.GetStringValue(ResourceKeys.brmi());
            DetailLabel = data.GetStringValue(ResourceKeys.brmj());
            DetailTitle = data.GetStringValue(ResourceKeys.brmk());
            DetailHint = data.GetStringValue(ResourceKeys.brml());
            // HelpText is declared further down but is read here in the same way as the other
            // captions.
            HelpText = data.GetStringValue(ResourceKeys.brmm());
            SetVersion(data.GetIntValue(ResourceKeys.bjbq()));
            SetConnectionName(data.GetStringValue(ResourceKeys.bjbs()));
            SetConnectionKey(data.GetStringValue(ResourceKeys.bjbt()));
            SetConnectionUrl(data.GetStringValue(ResourceKeys.bjbu()));
            ViewOwner = data.GetStringValue(ResourceKeys.brly());
            ViewSchema = data.GetStringValue(ResourceKeys.brlz());
            ViewName = data.GetStringValue(ResourceKeys.baeg());
            // A false value clears the flag, so after ReadData these three bits match the stored
            // booleans while any other CustomType bits keep their earlier values.
            SetCanInsert(data.GetBoolValue(ResourceKeys.brma()));
            SetCanUpdate(data.GetBoolValue(ResourceKeys.brmb()));
            SetCanDelete(data.GetBoolValue(ResourceKeys.brmc()));
            SetScriptPath(data.GetStringValue(ResourceKeys.bvfl()));
            SetInsertScript(data.GetStringValue(ResourceKeys.bqkm()));
            SetUpdateScript(data.GetStringValue(ResourceKeys.bqkn()));
            SetDeleteScript(data.GetStringValue(ResourceKeys.bqko()));
            SetSelectScript(data.GetStringValue(ResourceKeys.bqkp()));
            SetDataScript(data.GetStringValue(ResourceKeys.bjdq()));
            // Like EntityType, the change type is set only when the enum is read successfully.
            if (base.TryReadEnum(data, ResourceKeys.bjcw(), out DataChangeType dataChangeType))
            {
                SetChangeType(dataChangeType);
            }
            // Each child node becomes a new SysSetColumn that reads itself. The nodes are appended
            // to ColumnList without clearing it first, so any columns already present stay in the
            // list.
            foreach (IGetData item in data.GetIGetDataListValue(ResourceKeys.bvfm()))
            {
                SysSetColumn column = new SysSetColumn();
                column.ReadData(item);
                ColumnList.Add(column);
            }
            // Pick lists are handled the same way and are appended to PagePickList.
            foreach (IGetData item in data.GetIGetDataListValue(ResourceKeys.bvfn()))
            {
                SysPickList pickList = new SysPickList();
                pickList.ReadData(item);
                PagePickList.Add(pickList);
            }
            SetPageTitle(data.GetStringValue(ResourceKeys.bqop()));
            SetPageHeader(data.GetStringValue(ResourceKeys.bqoq()));
            SetPageFooter(data.GetStringValue(ResourceKeys.bqor()));
            SetProviderType(data.GetIntValue(ResourceKeys.bqsf()));
            SetSqlText(data.GetStringValue(ResourceKeys.bqyb()));
            SetSqlFilter(data.GetStringValue(ResourceKeys.bqyc()));
            SetSqlOrder(data.GetStringValue(ResourceKeys.bqyd()));
        }

        internal override void WriteData(ISetData data)
        {
            // Writes the same keys that ReadData reads, so an instance written here and read into
            // a new instance keeps these values. The base class writes first.
            base.WriteData(data);
            data.SetValue(ResourceKeys.bjdk(), SourceCode);
            data.SetValue(ResourceKeys.betj(), SourceName);
            data.SetValue(ResourceKeys.baem(), PhysicalName);
            data.SetValue(ResourceKeys.bahc(), SourceSchema);
            data.SetValue(ResourceKeys.brlu(), SourceKind);
            data.SetValue(ResourceKeys.brlv(), SourceOwner);
            data.SetValue(ResourceKeys.brlw(), SourceRegion);
            data.SetValue(ResourceKeys.brlx(), SourceScope);
            base.WriteEnum(data, ResourceKeys.baef(), EntityType);
            data.SetValue(ResourceKeys.ailu(), Alias);
            data.SetValue(ResourceKeys.brls(), DbSNO);
            data.SetValue(ResourceKeys.bvfk(), DbName);
            data.SetValue(ResourceKeys.atwo(), IsSystem);
            data.SetValue(ResourceKeys.brmn(), ExtraCode);
            data.SetValue(ResourceKeys.brmd(), ListLabel);
            data.SetValue(ResourceKeys.brme(), ListTitle);
            data.SetValue(ResourceKeys.brmf(), ListHint);
            data.SetValue(ResourceKeys.brmg(), FormLabel);
            data.SetValue(ResourceKeys.brmh(), FormTitle);
            data.SetValue(ResourceKeys.brmi(), FormHint);
            data.SetValue(ResourceKeys.brmj(), DetailLabel);
            data.SetValue(ResourceKeys.brmk(), DetailTitle);
            data.SetValue(ResourceKeys.brml(), DetailHint);
            data.SetValue(ResourceKeys.brmm(), HelpText);
            data.SetValue(ResourceKeys.bjbq(), GetVersion());
            data.SetValue(ResourceKeys.bjbs(), GetConnectionName());
            data.SetValue(ResourceKeys.bjbt(), GetConnectionKey());
            data.SetValue(ResourceKeys.bjbu(), GetConnectionUrl());
            data.SetValue(ResourceKeys.brly(), ViewOwner);
            data.SetValue(ResourceKeys.brlz(), ViewSchema);
            data.SetValue(ResourceKeys.baeg(), ViewName);
            // The permission flags are stored as three separate booleans, not as the combined
            // CustomType value.
            data.SetValue(ResourceKeys.brma(), CanInsert());
            data.SetValue(ResourceKeys.brmb(), CanUpdate());
            data.SetValue(ResourceKeys.brmc(), CanDelete());
            data.SetValue(ResourceKeys.bvfl(), GetScriptPath());
            // Written through the base WriteEnum helper, which matches TryReadEnum on the read
            // side.
            base.WriteEnum(data, ResourceKeys.bjcw(), GetChangeType());
            // Each column writes into its own node created by data.CreateISetData, and the
            // collected nodes are then stored as one list value; pick lists follow the same
            // pattern.
            List<ISetData> columnDataList = new List<ISetData>();
            foreach (SysSetColumn item in ColumnList)
            {
                ISetData columnData = data.CreateISetData();
                item.WriteData(columnData);
                columnDataList.Add(columnData);
            }
            data.SetISetListDataValue(ResourceKeys.bvfm(), columnDataList);
            List<ISetData> pickDataList = new List<ISetData>();
            foreach (SysPickList item in PagePickList)
            {
                ISetData pickData = data.CreateISetData();
                item.WriteData(pickData);
                pickDataList.Add(pickData);
            }
            data.SetISetListDataValue(ResourceKeys.bvfn(), pickDataList);
            data.SetValue(ResourceKeys.bqkm(), GetInsertScript());
            data.SetValue(ResourceKeys.bqkn(), GetUpdateScript());
            data.SetValue(ResourceKeys.bqko(), GetDeleteScript());
            data.SetValue(ResourceKeys.bqkp(), GetSelectScript());
            data.SetValue(ResourceKeys.bjdq(), GetDataScript());
            data.SetValue(ResourceKeys.bqop(), GetPageTitle());
            data.SetValue(ResourceKeys.bqoq(), GetPageHeader());
            data.SetValue(ResourceKeys.bqor(), GetPageFooter());
            data.SetValue(ResourceKeys.bqsf(), GetProviderType());
            data.SetValue(ResourceKeys.bqyb(), GetSqlText());
            data.SetValue(ResourceKeys.bqyc(), GetSqlFilter());
            data.SetValue(ResourceKeys.bqyd(), GetSqlOrder());
        }

        [XmlAttribute] internal string HelpText
        {
            get => helpText;
            set => helpText = value;
        }

        /// <summary>
        /// Linear scan using string equality, so the match is case-sensitive; a null name matches a
        /// table whose Name is null, and an empty list returns false.
        /// </summary>
        internal static bool ContainsName(List<SysSetTable> tables, string name)
        {
            foreach (SysSetTable table in tables)
            {
                if (table.Name == name)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same scan as ContainsName, but on ViewName; tables with no view set have a null
        /// ViewName.
        /// </summary>
        internal static bool ContainsViewName(List<SysSetTable> tables, string name)
        {
            foreach (SysSetTable table in tables)
            {
                if (table.ViewName == name)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the first table whose SerialNo equals serialNo, or null when none matches; if
        /// serial numbers repeat, later matches are ignored.
        /// </summary>
        internal static SysSetTable FindBySno(List<SysSetTable> tables, string serialNo)
        {
            foreach (SysSetTable table in tables)
            {
                if (table.SerialNo == serialNo)
                {
                    return table;
                }
            }
            return null;
        }

        /// <summary>
        /// 转内部名
        /// </summary>
        internal static List<string> ListNames(List<SysSetTable> tables)
        {
            // Keeps list order and includes null or repeated names unchanged, so the result has
            // exactly one entry per table.
            List<string> names = new List<string>();
            foreach (SysSetTable table in tables)
            {
                names.Add(table.Name);
            }
            return names;
        }

        /// <summary>
        /// 转外部名
        /// </summary>
        internal static List<string> ListAliases(List<SysSetTable> tables)
        {
            // Same projection on Alias; tables without an alias contribute null entries.
            List<string> aliases = new List<string>();
            foreach (SysSetTable table in tables)
            {
                aliases.Add(table.Alias);
            }
            return aliases;
        }

        /// <summary>
        /// 外部名查表
        /// </summary>
        internal static SysSetTable FindByAlias(List<SysSetTable> tables, string alias)
        {
            // First match wins and null means not found; the comparison is case-sensitive.
            foreach (SysSetTable table in tables)
            {
                if (table.Alias == alias)
                {
                    return table;
                }
            }
            return null;
        }

        /// <summary>
        /// 表实体
        /// </summary>
        internal const string TableEntityLabel = "表实体";

        internal SysSetColumn GetLastColumn()
        {
            // ColumnList must not be empty: with zero columns the index is -1 and the list indexer
            // throws. Only the direct ColumnList is used, not the flattened AllColumns.
            return ColumnList[ColumnList.Count - 1];
        }

        internal SysSetColumn GetFirstRootColumn()
        {
            // Uses the first entry of the list that SysSetColumn.BuildSqlTypeText builds from
            // ColumnList, or returns null when that list is empty.
            List<SysSetColumn> columns = SysSetColumn.BuildSqlTypeText(ColumnList);
            if (columns.Count > 0)
            {
                return columns[0];
            }
            return null;
        }

        /// <summary>
        /// Initialized to None, so all three permission checks are false until a setter or ReadData
        /// changes them.
        /// </summary>
        private TableCustomType customType = TableCustomType.None;

        /// <summary>
        /// Lowercases only the first character, so OrderItem becomes orderItem. This uses
        /// culture-sensitive ToLower, and it throws if Name is null or empty.
        /// </summary>
        [XmlIgnore] internal string LowerCamelName => Name[0].ToString().ToLower() + Name.Substring(1);

        /// <summary>
        /// Depends only on the provider type read in ReadData or set through SetProviderType; the
        /// default 0 gives false.
        /// </summary>
        public bool IsSqlProvider => GetProviderType() == 1;
    }
}
