/*
 * Holds one report definition as a serializable model: data-source coordinates, SQL fragments and
 * expressions, layout and export settings, serial-number settings, and the report's fields and
 * fixed parameters. ReadData fills the persisted values from an IGetData source key by key through
 * ResourceKeys. WriteData writes the same keys back to an ISetData sink in the same order, so a
 * new value needs a matching line in both. Enum values are read with TryReadEnum and assigned only
 * when that succeeds, while child lists are rebuilt from nested data entries. Derived properties
 * split comma-separated text into lists, and the merge helpers rewrite ParamList, GroupExpression
 * and FilterExpression in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml.Serialization;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.Model;
using com.jalvanix.ixritec.appcom.common;
using Storage;
using DataAccess2;
using ResourceKeys = Core2.ResourceKeys;
namespace QuanoTec.Sys.Model{
    /// <summary>
    ///		BLL层(报表)
    /// </summary>
    [Serializable]
    [XmlRoot("SysReportMain")]
    public class SysReportMain : ListModelBase, IAppInfo
    {
        #region vvvvv.GeneratedFields 新的属性定义
        #region v.ColName
        /// <summary>
        /// Backing fields for the properties and Get/Set method pairs below. A new instance starts
        /// with null strings, zero numbers, false and the zero value of each enum until ReadData or
        /// a setter stores something.
        /// </summary>
        private string dealRequest;
        private string creatorName;
        private string createdBy;
        private string updatedBy;
        private string sourceTable;
        private string reportGroup;
        /// <summary>
        /// Stored under ResourceKeys.VersionKey, so the digit in the name does not appear in the
        /// storage key.
        /// </summary>
        private int version5;
        /// <summary>
        /// 是否系统内部字典
        /// </summary>
        private bool isSys;
        private GridViewLayoutType gridLayoutType;
        private string extraInfo;
        private string previewUrl;
        private string printUrl;
        private string exportUrl;
        private string chartUrl;
        private string helpUrl;
        private string remark6;
        private string description;
        private string icon;
        private string connectionName;
        private string databaseName;
        private string tableName;
        private string schemaName;
        private string ownerName;
        private string serverName;
        private string filterExpression;
        private string paramList;
        private string sortExpression;
        private string groupExpression;
        private string havingExpression;
        private string orderExpression;
        private string templateName;
        private string themeName;
        private string styleName;
        private string layoutName;
        private string pageTitle3;
        private string footerText;
        private string exportFormat;
        private string exportTarget;
        /// <summary>
        /// Read with GetIntValue and written back as an int; no range is enforced here, so zero or
        /// negative values pass through unchanged.
        /// </summary>
        private int timeout;
        private string connectionString;
        /// <summary>
        /// Touched by neither ReadData nor WriteData and excluded from XML by XmlIgnore on its
        /// property, so it only holds what code assigns at run time.
        /// </summary>
        private SysMaster master;
        private string category;
        /// <summary>
        /// APP编号
        /// </summary>
        private string appNo;
        private ViewCodeTypeEnum viewCodeType;
        private string keyword;
        private DesignTypeEnum designType;
        private string tagText;
        private PathSpaceTypeEnum pathSpaceType;
        private GenerateTypeEnum generateType;
        private string groupName;
        private int serialNo;
        private string serialPrefix;
        private string serialSuffix;
        private string serialFormat;
        private ReportTypeEnum reportType;
        private string titleText;
        private string subTitleText;
        private string keyColumnSno;
        private string rowFieldsText;
        private string colFieldsText;
        private string dimensionFieldsText;
        private string metricFieldsText;
        private string dimensionsText;
        /// <summary>
        /// Kept as a raw int; DataEnumSourceType casts it to DataSourceTypeEnum without checking
        /// that the number is a defined member.
        /// </summary>
        private int dataSourceType;
        private int pageSize;
        private int pageIndex;
        private string scriptText;
        private int rowLimit;
        /// <summary>
        /// Each of the two process types is read and written just before its own group of three SQL
        /// strings: this one before primary, secondary and tail, the secondary one before head,
        /// body and footer.
        /// </summary>
        private MutiDbSqlProcessType sqlProcessType;
        private string sqlPrimary;
        private string sqlSecondary;
        private string sqlTail;
        private MutiDbSqlProcessType secondarySqlProcessType;
        private string sqlHead;
        private string sqlBody;
        private string sqlFooter;
        private string nativeScript;
        private string alias;
        private string className;
        #endregion

        /// <summary>
        /// Chinese display word for this kind of model; ReadData and WriteData do not use it.
        /// </summary>
        internal const string BaseCHN = "报表";

        /// <summary>
        /// Set only inside the assembly through ListLayoutHtml's internal setter; neither ReadData
        /// nor WriteData carries it, so a model reloaded from data starts without it.
        /// </summary>
        private string listLayoutHtml;

        /// <summary>
        /// Internal pass-through properties for the data-source coordinates and query expressions;
        /// ReadData and WriteData move each one under the ResourceKeys key of matching name.
        /// </summary>
        [XmlAttribute]
        internal string ConnectionName { get { return connectionName; } set { connectionName = value; } }
        [XmlAttribute]
        internal string DatabaseName { get { return databaseName; } set { databaseName = value; } }
        [XmlAttribute]
        internal string TableName { get { return tableName; } set { tableName = value; } }
        [XmlAttribute]
        internal string SchemaName { get { return schemaName; } set { schemaName = value; } }
        [XmlAttribute]
        internal string OwnerName { get { return ownerName; } set { ownerName = value; } }
        [XmlAttribute]
        internal string ServerName { get { return serverName; } set { serverName = value; } }
        [XmlAttribute]
        internal string FilterExpression { get { return filterExpression; } set { filterExpression = value; } }
        [XmlAttribute]
        internal string ParamList { get { return paramList; } set { paramList = value; } }
        [XmlAttribute]
        internal string SortExpression { get { return sortExpression; } set { sortExpression = value; } }
        [XmlAttribute]
        internal string GroupExpression { get { return groupExpression; } set { groupExpression = value; } }
        [XmlAttribute]
        internal string HavingExpression { get { return havingExpression; } set { havingExpression = value; } }
        [XmlAttribute]
        internal string OrderExpression { get { return orderExpression; } set { orderExpression = value; } }
        [XmlAttribute]
        internal string TemplateName { get { return templateName; } set { templateName = value; } }
        [XmlAttribute]
        internal string ThemeName { get { return themeName; } set { themeName = value; } }
        [XmlAttribute]
        internal string StyleName { get { return styleName; } set { styleName = value; } }
        [XmlAttribute]
        internal string LayoutName { get { return layoutName; } set { layoutName = value; } }
        [XmlAttribute]
        internal string PageTitle3 { get { return pageTitle3; } set { pageTitle3 = value; } }
        [XmlAttribute]
        internal string FooterText { get { return footerText; } set { footerText = value; } }
        [XmlAttribute]
        internal string ExportFormat { get { return exportFormat; } set { exportFormat = value; } }
        [XmlAttribute]
        internal string ExportTarget { get { return exportTarget; } set { exportTarget = value; } }
        [XmlAttribute]
        internal int Timeout { get { return timeout; } set { timeout = value; } }
        [XmlAttribute]
        internal string ConnectionString { get { return connectionString; } set { connectionString = value; } }
        /// <summary>
        /// 请不要调用此属性
        /// 系统需要的生成代码专用
        /// </summary>
        [XmlIgnore]
        internal SysMaster Master { get { return master; } set { master = value; } }
        /// <summary>
        /// The setter passes the value through TextHelper.TrimOrNull, unlike AppNO and DealRequest
        /// below, so reading back may not return exactly the string that was assigned.
        /// </summary>
        [XmlAttribute]
        public string Category { get { return category; } set { category = TextHelper.TrimOrNull(value); } }

        [XmlAttribute]
        public string AppNO { get => appNo; set => appNo = value; }

        /// <summary>
        /// The override stores into this class's own field, so reads and writes of DealRequest
        /// through this type use dealRequest.
        /// </summary>
        [XmlAttribute]
        public override string DealRequest { get => dealRequest; set => dealRequest = value; }

        [XmlAttribute]
        internal string CreatorName { get { return creatorName; } set { creatorName = value; } }
        /// <summary>
        /// CreatedBy, UpdatedBy and SourceTable use TextHelper.TrimOrNull like Category, while
        /// CreatorName above stores its value as given.
        /// </summary>
        [XmlAttribute]
        internal string CreatedBy { get { return createdBy; } set { createdBy = TextHelper.TrimOrNull(value); } }
        [XmlAttribute]
        internal string UpdatedBy { get { return updatedBy; } set { updatedBy = TextHelper.TrimOrNull(value); } }
        [XmlAttribute]
        internal string SourceTable { get { return sourceTable; } set { sourceTable = TextHelper.TrimOrNull(value); } }
        /// <summary>
        /// ReadData replaces this list with a fresh one on every call; WriteData accepts null or
        /// empty and then writes an empty list under ReportFieldsKey.
        /// </summary>
        [XmlArray("Fields")]
        [XmlArrayItem("Field")]
        internal List<SysReportField> ReportFields { get { return reportFields; } set { reportFields = value; } }
        [XmlAttribute]
        internal string ReportGroup { get { return reportGroup; } set { reportGroup = value; } }
        [XmlAttribute]
        internal int Version5 { get { return version5; } set { version5 = value; } }
        /// <summary>
        /// 是否系统内部字典
        /// </summary>
        [XmlAttribute]
        public bool IsSys { get { return isSys; } set { isSys = value; } }
        [XmlAttribute]
        internal GridViewLayoutType GridLayoutType { get { return gridLayoutType; } set { gridLayoutType = value; } }
        /// <summary>
        /// 嵌套的报表
        /// </summary>
        [XmlArray("NestedReports")]
        [XmlArrayItem("NestedReport")]
        internal List<SysReportNested> NestedReports { get { return nestedReports; } set { nestedReports = value; } }
        [XmlAttribute]
        internal string ExtraInfo { get { return extraInfo; } set { extraInfo = value; } }
        /// <summary>
        /// Each setter from PreviewUrl through Icon passes its value through TextHelper.TrimOrNull;
        /// ExtraInfo above stores its value as given.
        /// </summary>
        [XmlAttribute]
        internal string PreviewUrl { get { return previewUrl; } set { previewUrl = TextHelper.TrimOrNull(value); } }
        [XmlAttribute]
        internal string PrintUrl { get { return printUrl; } set { printUrl = TextHelper.TrimOrNull(value); } }
        [XmlAttribute]
        internal string ExportUrl { get { return exportUrl; } set { exportUrl = TextHelper.TrimOrNull(value); } }
        [XmlAttribute]
        internal string ChartUrl { get { return chartUrl; } set { chartUrl = TextHelper.TrimOrNull(value); } }
        [XmlAttribute]
        internal string HelpUrl { get { return helpUrl; } set { helpUrl = TextHelper.TrimOrNull(value); } }
        [XmlAttribute]
        internal string Remark6 { get { return remark6; } set { remark6 = TextHelper.TrimOrNull(value); } }
        [XmlAttribute]
        internal string Description { get { return description; } set { description = TextHelper.TrimOrNull(value); } }
        [XmlAttribute]
        internal string Icon { get { return icon; } set { icon = TextHelper.TrimOrNull(value); } }
        [XmlAttribute]
        internal ViewCodeTypeEnum ViewCodeType { get { return viewCodeType; } set { viewCodeType = value; } }
        [XmlAttribute]
        internal string Keyword { get { return keyword; } set { keyword = value; } }
        [XmlAttribute]
        internal DesignTypeEnum DesignType { get { return designType; } set { designType = value; } }
        [XmlAttribute]
        internal string TagText { get { return tagText; } set { tagText = value; } }
        [XmlAttribute]
        public PathSpaceTypeEnum PathSpaceType { get { return pathSpaceType; } set { pathSpaceType = value; } }
        [XmlAttribute]
        internal string GroupName { get { return groupName; } set { groupName = value; } }

        /// <summary>
        /// The serial and report-shape values are exposed as Get/Set method pairs rather than
        /// properties, so they reach storage only through ReadData and WriteData and never through
        /// XML attributes; the list properties and GenCurClassName further down read them back.
        /// </summary>
        internal int GetSerialNo() { return serialNo; }
        internal void SetSerialNo(int value) { serialNo = value; }
        internal string GetSerialPrefix() { return serialPrefix; }
        internal void SetSerialPrefix(string value) { serialPrefix = value; }
        internal string GetSerialSuffix() { return serialSuffix; }
        internal void SetSerialSuffix(string value) { serialSuffix = value; }
        internal string GetSerialFormat() { return serialFormat; }
        internal void SetSerialFormat(string value) { serialFormat = value; }
        internal ReportTypeEnum GetReportType() { return reportType; }
        internal void SetReportType(ReportTypeEnum value) { reportType = value; }
        internal string GetTitleText() { return titleText; }
        internal void SetTitleText(string value) { titleText = value; }
        internal string GetSubTitleText() { return subTitleText; }
        internal void SetSubTitleText(string value) { subTitleText = value; }
        internal string GetKeyColumnSno() { return keyColumnSno; }
        internal void SetKeyColumnSno(string value) { keyColumnSno = value; }
        internal string GetRowFieldsText() { return rowFieldsText; }
        internal void SetRowFieldsText(string value) { rowFieldsText = value; }
        internal string GetColFieldsText() { return colFieldsText; }
        internal void SetColFieldsText(string value) { colFieldsText = value; }
        internal string GetDimensionFieldsText() { return dimensionFieldsText; }
        internal void SetDimensionFieldsText(string value) { dimensionFieldsText = value; }
        internal string GetMetricFieldsText() { return metricFieldsText; }
        internal void SetMetricFieldsText(string value) { metricFieldsText = value; }
        internal string GetDimensionsText() { return dimensionsText; }
        internal void SetDimensionsText(string value) { dimensionsText = value; }
        /// <summary>
        /// Raw int that DataEnumSourceType later casts to the enum.
        /// </summary>
        internal int GetDataSourceType() { return dataSourceType; }
        internal void SetDataSourceType(int value) { dataSourceType = value; }
        internal int GetPageSize() { return pageSize; }
        internal void SetPageSize(int value) { pageSize = value; }
        internal int GetPageIndex() { return pageIndex; }
        internal void SetPageIndex(int value) { pageIndex = value; }
        internal string GetScriptText() { return scriptText; }
        internal void SetScriptText(string value) { scriptText = value; }
        internal int GetRowLimit() { return rowLimit; }
        internal void SetRowLimit(int value) { rowLimit = value; }
        internal MutiDbSqlProcessType GetSqlProcessType() { return sqlProcessType; }
        internal void SetSqlProcessType(MutiDbSqlProcessType value) { sqlProcessType = value; }
        internal string GetSqlPrimary() { return sqlPrimary; }
        internal void SetSqlPrimary(string value) { sqlPrimary = value; }
        internal string GetSqlSecondary() { return sqlSecondary; }
        internal void SetSqlSecondary(string value) { sqlSecondary = value; }
        internal string GetSqlTail() { return sqlTail; }
        internal void SetSqlTail(string value) { sqlTail = value; }
        internal MutiDbSqlProcessType GetSecondarySqlProcessType() { return secondarySqlProcessType; }
        internal void SetSecondarySqlProcessType(MutiDbSqlProcessType value) { secondarySqlProcessType = value; }
        internal string GetSqlHead() { return sqlHead; }
        internal void SetSqlHead(string value) { sqlHead = value; }
        internal string GetSqlBody() { return sqlBody; }
        internal void SetSqlBody(string value) { sqlBody = value; }
        internal string GetSqlFooter() { return sqlFooter; }
        internal void SetSqlFooter(string value) { sqlFooter = value; }

        /// <summary>
        /// Loads this model from an IGetData source: base values first, then each value under its
        /// ResourceKeys key. Strings, ints and bools are assigned directly from what the source
        /// returns; enums use TryReadEnum and keep their current value when reading fails. Keys and
        /// order mirror WriteData, so adding a value means adding it to both.
        /// </summary>
        internal override void ReadData(IGetData data)
        {
            // Base values are loaded before this class's own, matching the order WriteData uses.
            base.ReadData(data);
            ConnectionName = data.GetStringValue(ResourceKeys.ConnectionNameKey());
            DatabaseName = data.GetStringValue(ResourceKeys.DatabaseNameKey());
            TableName = data.GetStringValue(ResourceKeys.TableNameKey());
            SchemaName = data.GetStringValue(ResourceKeys.SchemaNameKey());
            OwnerName = data.GetStringValue(ResourceKeys.OwnerNameKey());
            ServerName = data.GetStringValue(ResourceKeys.ServerNameKey());
            FilterExpression = data.GetStringValue(ResourceKeys.FilterExpressionKey());
            ParamList = data.GetStringValue(ResourceKeys.ParamListKey());
            SortExpression = data.GetStringValue(ResourceKeys.SortExpressionKey());
            GroupExpression = data.GetStringValue(ResourceKeys.GroupExpressionKey());
            HavingExpression = data.GetStringValue(ResourceKeys.HavingExpressionKey());
            OrderExpression = data.GetStringValue(ResourceKeys.OrderExpressionKey());
            TemplateName = data.GetStringValue(ResourceKeys.TemplateNameKey());
            ThemeName = data.GetStringValue(ResourceKeys.ThemeNameKey());
            StyleName = data.GetStringValue(ResourceKeys.StyleNameKey());
            LayoutName = data.GetStringValue(ResourceKeys.LayoutNameKey());
            // PageTitle3, Version5 and Remark6 use PageTitleKey, VersionKey and RemarkKey;
            // property names and keys differ, so trace storage by key.
            PageTitle3 = data.GetStringValue(ResourceKeys.PageTitleKey());
            FooterText = data.GetStringValue(ResourceKeys.FooterTextKey());
            ExportFormat = data.GetStringValue(ResourceKeys.ExportFormatKey());
            ExportTarget = data.GetStringValue(ResourceKeys.ExportTargetKey());
            // Ints come from GetIntValue with no default or range check applied here.
            Timeout = data.GetIntValue(ResourceKeys.TimeoutKey());
            ConnectionString = data.GetStringValue(ResourceKeys.ConnectionStringKey());
            // Category, CreatedBy, UpdatedBy, SourceTable and the URL properties go through their
            // TrimOrNull setters as they load.
            Category = data.GetStringValue(ResourceKeys.CategoryKey());
            AppNO = data.GetStringValue(ResourceKeys.AppNoKey());
            DealRequest = data.GetStringValue(ResourceKeys.DealRequestKey());
            CreatorName = data.GetStringValue(ResourceKeys.CreatorNameKey());
            CreatedBy = data.GetStringValue(ResourceKeys.CreatedByKey());
            UpdatedBy = data.GetStringValue(ResourceKeys.UpdatedByKey());
            SourceTable = data.GetStringValue(ResourceKeys.SourceTableKey());
            ReportGroup = data.GetStringValue(ResourceKeys.ReportGroupKey());
            Version5 = data.GetIntValue(ResourceKeys.VersionKey());
            IsSys = data.GetBoolValue(ResourceKeys.IsSysKey());
            // If TryReadEnum fails, GridLayoutType keeps its previous value: the enum's zero value
            // on a fresh object, or the earlier report's setting on a reused one.
            GridViewLayoutType layoutType;
            if (base.TryReadEnum<GridViewLayoutType>(data, ResourceKeys.GridLayoutTypeKey(), out layoutType))
            {
                GridLayoutType = layoutType;
            }
            ExtraInfo = data.GetStringValue(ResourceKeys.ExtraInfoKey());
            PreviewUrl = data.GetStringValue(ResourceKeys.PreviewUrlKey());
            PrintUrl = data.GetStringValue(ResourceKeys.PrintUrlKey());
            ExportUrl = data.GetStringValue(ResourceKeys.ExportUrlKey());
            ChartUrl = data.GetStringValue(ResourceKeys.ChartUrlKey());
            HelpUrl = data.GetStringValue(ResourceKeys.HelpUrlKey());
            Remark6 = data.GetStringValue(ResourceKeys.RemarkKey());
            Description = data.GetStringValue(ResourceKeys.DescriptionKey());
            Icon = data.GetStringValue(ResourceKeys.IconKey());
            ViewCodeTypeEnum codeType;
            if (base.TryReadEnum<ViewCodeTypeEnum>(data, ResourceKeys.ViewCodeTypeKey(), out codeType))
            {
                ViewCodeType = codeType;
            }
            Keyword = data.GetStringValue(ResourceKeys.KeywordKey());
            DesignTypeEnum design;
            if (base.TryReadEnum<DesignTypeEnum>(data, ResourceKeys.DesignTypeKey(), out design))
            {
                DesignType = design;
            }
            TagText = data.GetStringValue(ResourceKeys.TagTextKey());
            PathSpaceTypeEnum pathSpace;
            if (base.TryReadEnum<PathSpaceTypeEnum>(data, ResourceKeys.PathSpaceTypeKey(), out pathSpace))
            {
                PathSpaceType = pathSpace;
            }
            GenerateTypeEnum generate;
            if (base.TryReadEnum<GenerateTypeEnum>(data, ResourceKeys.GenerateTypeKey(), out generate))
            {
                GenerateType = generate;
            }
            GroupName = data.GetStringValue(ResourceKeys.GroupNameKey());
            // Alias and ClassName are set through plain properties, with no trimming.
            Alias = data.GetStringValue(ResourceKeys.AliasKey());
            ClassName = data.GetStringValue(ResourceKeys.ClassNameKey());
            // The serial and shape values go through their Set methods; nothing here validates
            // PageSize, PageIndex or RowLimit, so zero or negative numbers are stored as read.
            SetSerialNo(data.GetIntValue(ResourceKeys.SerialNoKey()));
            SetSerialPrefix(data.GetStringValue(ResourceKeys.SerialPrefixKey()));
            SetSerialSuffix(data.GetStringValue(ResourceKeys.SerialSuffixKey()));
            SetSerialFormat(data.GetStringValue(ResourceKeys.SerialFormatKey()));
            ReportTypeEnum repType;
            if (base.TryReadEnum<ReportTypeEnum>(data, ResourceKeys.ReportTypeKey(), out repType))
            {
                SetReportType(repType);
            }
            SetTitleText(data.GetStringValue(ResourceKeys.TitleTextKey()));
            SetSubTitleText(data.GetStringValue(ResourceKeys.SubTitleTextKey()));
            SetKeyColumnSno(data.GetStringValue(ResourceKeys.KeyColumnSnoKey()));
            SetRowFieldsText(data.GetStringValue(ResourceKeys.RowFieldsTextKey()));
            SetColFieldsText(data.GetStringValue(ResourceKeys.ColFieldsTextKey()));
            SetDimensionFieldsText(data.GetStringValue(ResourceKeys.DimensionFieldsTextKey()));
            SetMetricFieldsText(data.GetStringValue(ResourceKeys.MetricFieldsTextKey()));
            SetDimensionsText(data.GetStringValue(ResourceKeys.DimensionsTextKey()));
            SetDataSourceType(data.GetIntValue(ResourceKeys.DataSourceTypeKey()));
            SetPageSize(data.GetIntValue(ResourceKeys.PageSizeKey()));
            SetPageIndex(data.GetIntValue(ResourceKeys.PageIndexKey()));
            // Each nested entry becomes a new SysReportField that reads its own values; the list
            // keeps the source's order.
            List<IGetData> fieldItems = data.GetIGetDataListValue(ResourceKeys.ReportFieldsKey());
            // A new list rather than Clear, so a list previously obtained from ReportFields keeps
            // its old items after a reload.
            ReportFields = new List<SysReportField>();
            foreach (IGetData item in fieldItems)
            {
                SysReportField field = new SysReportField();
                field.ReadData(item);
                ReportFields.Add(field);
            }
            // NativeScript is read between the field list and the script text; its public setter
            // stores the value unchanged.
            NativeScript = data.GetStringValue(ResourceKeys.NativeScriptKey());
            SetScriptText(data.GetStringValue(ResourceKeys.ScriptTextKey()));
            SetRowLimit(data.GetIntValue(ResourceKeys.RowLimitKey()));
            // Same rebuild as the fields: fixParams is replaced with one SysFixParam per entry
            // under FixParamsKey.
            List<IGetData> paramItems = data.GetIGetDataListValue(ResourceKeys.FixParamsKey());
            fixParams = new List<SysFixParam>();
            foreach (IGetData item in paramItems)
            {
                SysFixParam param = new SysFixParam();
                param.ReadData(item);
                fixParams.Add(param);
            }
            // Both process types use TryReadEnum, so a missing or unreadable value leaves the
            // prior setting in place.
            MutiDbSqlProcessType processType;
            if (base.TryReadEnum<MutiDbSqlProcessType>(data, ResourceKeys.SqlProcessTypeKey(), out processType))
            {
                SetSqlProcessType(processType);
            }
            SetSqlPrimary(data.GetStringValue(ResourceKeys.SqlPrimaryKey()));
            SetSqlSecondary(data.GetStringValue(ResourceKeys.SqlSecondaryKey()));
            SetSqlTail(data.GetStringValue(ResourceKeys.SqlTailKey()));
            MutiDbSqlProcessType secondaryType;
            if (base.TryReadEnum<MutiDbSqlProcessType>(data, ResourceKeys.SecondarySqlProcessTypeKey(), out secondaryType))
            {
                SetSecondarySqlProcessType(secondaryType);
            }
            SetSqlHead(data.GetStringValue(ResourceKeys.SqlHeadKey()));
            SetSqlBody(data.GetStringValue(ResourceKeys.SqlBodyKey()));
            SetSqlFooter(data.GetStringValue(ResourceKeys.SqlFooterKey()));
        }

        /// <summary>
        /// Writes this model to an ISetData sink, base values first, then every key ReadData reads,
        /// in the same order. Enums go through WriteEnum; child lists are written as lists of
        /// nested ISetData items created by the sink, each filled by the child's own WriteData.
        /// </summary>
        internal override void WriteData(ISetData data)
        {
            base.WriteData(data);
            data.SetValue(ResourceKeys.ConnectionNameKey(), ConnectionName);
            data.SetValue(ResourceKeys.DatabaseNameKey(), DatabaseName);
            data.SetValue(ResourceKeys.TableNameKey(), TableName);
            data.SetValue(ResourceKeys.SchemaNameKey(), SchemaName);
            data.SetValue(ResourceKeys.OwnerNameKey(), OwnerName);
            data.SetValue(ResourceKeys.ServerNameKey(), ServerName);
            data.SetValue(ResourceKeys.FilterExpressionKey(), FilterExpression);
            data.SetValue(ResourceKeys.ParamListKey(), ParamList);
            data.SetValue(ResourceKeys.SortExpressionKey(), SortExpression);
            data.SetValue(ResourceKeys.GroupExpressionKey(), GroupExpression);
            data.SetValue(ResourceKeys.HavingExpressionKey(), HavingExpression);
            data.SetValue(ResourceKeys.OrderExpressionKey(), OrderExpression);
            data.SetValue(ResourceKeys.TemplateNameKey(), TemplateName);
            data.SetValue(ResourceKeys.ThemeNameKey(), ThemeName);
            data.SetValue(ResourceKeys.StyleNameKey(), StyleName);
            data.SetValue(ResourceKeys.LayoutNameKey(), LayoutName);
            data.SetValue(ResourceKeys.PageTitleKey(), PageTitle3);
            data.SetValue(ResourceKeys.FooterTextKey(), FooterText);
            data.SetValue(ResourceKeys.ExportFormatKey(), ExportFormat);
            data.SetValue(ResourceKeys.ExportTargetKey(), ExportTarget);
            data.SetValue(ResourceKeys.TimeoutKey(), Timeout);
            data.SetValue(ResourceKeys.ConnectionStringKey(), ConnectionString);
            data.SetValue(ResourceKeys.CategoryKey(), Category);
            data.SetValue(ResourceKeys.AppNoKey(), AppNO);
            data.SetValue(ResourceKeys.DealRequestKey(), DealRequest);
            data.SetValue(ResourceKeys.CreatorNameKey(), CreatorName);
            data.SetValue(ResourceKeys.CreatedByKey(), CreatedBy);
            data.SetValue(ResourceKeys.UpdatedByKey(), UpdatedBy);
            data.SetValue(ResourceKeys.SourceTableKey(), SourceTable);
            data.SetValue(ResourceKeys.ReportGroupKey(), ReportGroup);
            data.SetValue(ResourceKeys.VersionKey(), Version5);
            data.SetValue(ResourceKeys.IsSysKey(), IsSys);
            // Enum values go through base.WriteEnum rather than SetValue, pairing with the
            // TryReadEnum calls in ReadData.
            base.WriteEnum(data, ResourceKeys.GridLayoutTypeKey(), GridLayoutType);
            data.SetValue(ResourceKeys.ExtraInfoKey(), ExtraInfo);
            data.SetValue(ResourceKeys.PreviewUrlKey(), PreviewUrl);
            data.SetValue(ResourceKeys.PrintUrlKey(), PrintUrl);
            data.SetValue(ResourceKeys.ExportUrlKey(), ExportUrl);
            data.SetValue(ResourceKeys.ChartUrlKey(), ChartUrl);
            data.SetValue(ResourceKeys.HelpUrlKey(), HelpUrl);
            data.SetValue(ResourceKeys.RemarkKey(), Remark6);
            data.SetValue(ResourceKeys.DescriptionKey(), Description);
            data.SetValue(ResourceKeys.IconKey(), Icon);
            base.WriteEnum(data, ResourceKeys.ViewCodeTypeKey(), ViewCodeType);
            data.SetValue(ResourceKeys.KeywordKey(), Keyword);
            base.WriteEnum(data, ResourceKeys.DesignTypeKey(), DesignType);
            data.SetValue(ResourceKeys.TagTextKey(), TagText);
            base.WriteEnum(data, ResourceKeys.PathSpaceTypeKey(), PathSpaceType);
            base.WriteEnum(data, ResourceKeys.GenerateTypeKey(), GenerateType);
            data.SetValue(ResourceKeys.GroupNameKey(), GroupName);
            data.SetValue(ResourceKeys.AliasKey(), Alias);
            data.SetValue(ResourceKeys.ClassNameKey(), ClassName);
            data.SetValue(ResourceKeys.SerialNoKey(), GetSerialNo());
            data.SetValue(ResourceKeys.SerialPrefixKey(), GetSerialPrefix());
            data.SetValue(ResourceKeys.SerialSuffixKey(), GetSerialSuffix());
            data.SetValue(ResourceKeys.SerialFormatKey(), GetSerialFormat());
            base.WriteEnum(data, ResourceKeys.ReportTypeKey(), GetReportType());
            data.SetValue(ResourceKeys.TitleTextKey(), GetTitleText());
            data.SetValue(ResourceKeys.SubTitleTextKey(), GetSubTitleText());
            data.SetValue(ResourceKeys.KeyColumnSnoKey(), GetKeyColumnSno());
            data.SetValue(ResourceKeys.RowFieldsTextKey(), GetRowFieldsText());
            data.SetValue(ResourceKeys.ColFieldsTextKey(), GetColFieldsText());
            data.SetValue(ResourceKeys.DimensionFieldsTextKey(), GetDimensionFieldsText());
            data.SetValue(ResourceKeys.MetricFieldsTextKey(), GetMetricFieldsText());
            data.SetValue(ResourceKeys.DimensionsTextKey(), GetDimensionsText());
            data.SetValue(ResourceKeys.DataSourceTypeKey(), GetDataSourceType());
            data.SetValue(ResourceKeys.PageSizeKey(), GetPageSize());
            data.SetValue(ResourceKeys.PageIndexKey(), GetPageIndex());
            // Built even when there are no fields, so ReportFieldsKey is always written, as an
            // empty list in that case.
            List<ISetData> fieldItems = new List<ISetData>();
            // Guards a null ReportFields, which its setter can assign.
            if (ReportFields != null && ReportFields.Count > 0)
            {
                foreach (SysReportField field in ReportFields)
                {
                    // Each child item is created by the sink and filled by the field's own
                    // WriteData before being collected, so the nested entries come back through
                    // GetIGetDataListValue in ReadData.
                    ISetData item = data.CreateISetData();
                    field.WriteData(item);
                    fieldItems.Add(item);
                }
            }
            data.SetISetListDataValue(ResourceKeys.ReportFieldsKey(), fieldItems);
            // NativeScript sits between the field list and the script text, the same position
            // ReadData reads it from.
            data.SetValue(ResourceKeys.NativeScriptKey(), NativeScript);
            data.SetValue(ResourceKeys.ScriptTextKey(), GetScriptText());
            data.SetValue(ResourceKeys.RowLimitKey(), GetRowLimit());
            List<ISetData> paramItems = new List<ISetData>();
            // One nested item per fixed parameter, in list order, written under FixParamsKey after
            // the row limit.
            foreach (SysFixParam param in fixParams)
            {
                ISetData item = data.CreateISetData();
                param.WriteData(item);
                paramItems.Add(item);
            }
            data.SetISetListDataValue(ResourceKeys.FixParamsKey(), paramItems);
            base.WriteEnum(data, ResourceKeys.SqlProcessTypeKey(), GetSqlProcessType());
            data.SetValue(ResourceKeys.SqlPrimaryKey(), GetSqlPrimary());
            data.SetValue(ResourceKeys.SqlSecondaryKey(), GetSqlSecondary());
            data.SetValue(ResourceKeys.SqlTailKey(), GetSqlTail());
            base.WriteEnum(data, ResourceKeys.SecondarySqlProcessTypeKey(), GetSecondarySqlProcessType());
            data.SetValue(ResourceKeys.SqlHeadKey(), GetSqlHead());
            data.SetValue(ResourceKeys.SqlBodyKey(), GetSqlBody());
            data.SetValue(ResourceKeys.SqlFooterKey(), GetSqlFooter());
        }

        /// <summary>
        /// 请不要调用或修改此属性
        /// </summary>
        public string NativeScript { get => nativeScript; set => nativeScript = value; }
        [XmlAttribute]
        internal GenerateTypeEnum GenerateType { get { return generateType; } set { generateType = value; } }
        [XmlAttribute]
        public string Alias { get { return alias; } set { alias = value; } }
        [XmlAttribute]
        internal string ClassName { get { return className; } set { className = value; } }

        /// <summary>
        /// 行
        /// </summary>
        public List<string> RowList { get => RepSepList(GetRowFieldsText()); }
        /// <summary>
        /// 列
        /// </summary>
        public List<string> ColList { get => RepSepList(GetColFieldsText()); }
        /// <summary>
        /// 维度
        /// </summary>
        public List<string> DimensionList { get => RepSepList(GetDimensionFieldsText()); }
        /// <summary>
        /// 所有的指标
        /// </summary>
        public List<string> AllMetrics { get => RepSepList(GetMetricFieldsText()); }
        /// <summary>
        /// 报表低代码生成用的类名
        /// </summary>
        public string GenCurClassName { get { if (GetReportType() > 0) return Name; else return ResourceKeys.DefaultClassName(); } }
        /// <summary>
        /// Casts the stored int directly: 0 maps to the enum's zero member, and a number with no
        /// matching member still casts without error. GenCurClassName just above returns Name only
        /// when the report type's underlying value is greater than zero, otherwise
        /// ResourceKeys.DefaultClassName().
        /// </summary>
        public DataSourceTypeEnum DataEnumSourceType { get { return (DataSourceTypeEnum)GetDataSourceType(); } }
        /// <summary>
        /// Read-only view of the value stored by SetKeyColumnSno.
        /// </summary>
        public string KeyColSno { get { return GetKeyColumnSno(); } }
        /// <summary>
        /// Backs RowList, ColList, DimensionList, AllMetrics and AllDimensions. It splits on commas
        /// with no trimming, so "a, b,,c" gives "a", " b", "" and "c", while null or empty text
        /// gives an empty list. A new list is built on each call, so changing the returned list
        /// does not change the stored text.
        /// </summary>
        List<string> RepSepList(string c)
        {
            List<string> vl = new List<string>();
            if (!string.IsNullOrEmpty(c))
            {
                // Each piece is added as is and duplicates are kept, so "a,a" yields two entries.
                foreach (string c1 in c.Split(','))
                {
                    vl.Add(c1);
                }
            }
            return vl;
        }
        /// <summary>
        /// 所有的必要维度
        /// </summary>
        public List<string> AllDimensions { get => RepSepList(GetDimensionsText()); }
        #endregion
        #region oooovvvv.OldQuanoTecWeb
        /// <summary>
        /// 创建报表的带有交互效果的HTML语句，需在程序中处理，当更新到数据库后会失效
        /// 请不要调用或修改此属性
        /// </summary>
        public string ListLayoutHtml
        {
            get { return listLayoutHtml; }
            // Only code in this assembly can set the HTML; outside callers can only read it.
            internal set { listLayoutHtml = value; }
        }
        #endregion
        #region oooooooooo.CusCodeMng
        /// <summary>
        /// Rewrites ParamList from a key/value map. The current ParamList is first run through
        /// SheetCodeGenerator.StripClassScript. It is kept, followed by the list separator, only
        /// when ContainsPlaceholder finds a placeholder in it; otherwise it is replaced by
        /// ResourceKeys.EmptyValue(). Each entry is then written as key, pair separator, value, and
        /// the entries are joined with the list separator. For a map {x:1, y:2} with kept text T,
        /// the result is T, separator, x, pair separator, 1, separator, y, pair separator, 2.
        /// </summary>
        internal void MergeParams(Dictionary<string, string> c)
        {
            // A null or empty map returns before any stripping, so ParamList is left exactly as it
            // was.
            if (c == null || c.Count < 1)
            {
                return;
            }
            string val = SheetCodeGenerator.StripClassScript(ParamList);
            if (SheetCodeGenerator.ContainsPlaceholder(val))
            {
                val += ResourceKeys.ListSeparator();
            }
            else
            {
                val = ResourceKeys.EmptyValue();
            }
            List<string> vl = new List<string>();
            // Entries follow the dictionary's enumeration order, which Dictionary does not promise
            // to match insertion order.
            foreach (string c1 in c.Keys)
            {
                vl.Add(c1 + ResourceKeys.PairSeparator() + c[c1]);
            }
            // Replaces ParamList in one assignment; when the stripped text had no placeholder, the
            // earlier parameters are absent from the result.
            ParamList = val + string.Join(ResourceKeys.ListSeparator(), vl);
        }
        /// <summary>
        /// Appends to GroupExpression, not to a separate metric field. The existing value is
        /// stripped by StripClassScript, then newText is added after a list separator, or alone
        /// when nothing remains. With GroupExpression "g1" and newText "m1", the result is "g1",
        /// separator, "m1"; with an empty GroupExpression it is just "m1".
        /// </summary>
        internal void AppendMetricText(string newText)
        {
            // Null or empty input returns early, so GroupExpression keeps its unstripped value.
            if (string.IsNullOrEmpty(newText)) return;
            string val = SheetCodeGenerator.StripClassScript(GroupExpression);
            if (!string.IsNullOrEmpty(val))
            {
                val += ResourceKeys.ListSeparator();
            }
            GroupExpression = val + newText;
        }

        /// <summary>
        /// Merges the map into FilterExpression through JsonSettings.MergeIntoJson; a null or empty
        /// map leaves the expression as it was.
        /// </summary>
        internal void MergeFilterParams(Dictionary<string, string> c)
        {
            if (c != null && c.Count > 0)
            {
                FilterExpression = JsonSettings.MergeIntoJson(FilterExpression, c);
            }
        }
        #endregion
        #region oooooooooo.Terrain
        /// <summary>
        /// Collects Name from each report in list order; null names stay as null entries, and a
        /// null list makes the foreach throw NullReferenceException.
        /// </summary>
        internal static List<string> GetNames2(List<SysReportMain> BTs)
        {
            List<string> vl = new List<string>();
            foreach (var item in BTs)
            {
                vl.Add(item.Name);
            }
            return vl;
        }

        /// <summary>
        /// Same as GetNames2 but for Alias, so the result lines up index for index with the input
        /// list, including null aliases.
        /// </summary>
        internal static List<string> GetAliases(List<SysReportMain> BTs)
        {
            List<string> vl = new List<string>();
            foreach (var item in BTs)
            {
                vl.Add(item.Alias);
            }
            return vl;
        }
        #endregion

        /// <summary>
        /// Collections start as empty lists so a new model can be written or iterated without null
        /// checks. ReadData replaces reportFields and fixParams, while nestedReports and operations
        /// are carried by neither ReadData nor WriteData.
        /// </summary>
        private List<SysReportField> reportFields = new List<SysReportField>();
        private List<SysReportNested> nestedReports = new List<SysReportNested>();
        /// <summary>
        /// Internal field with no property wrapper; ReadData assigns it directly and WriteData
        /// iterates it directly.
        /// </summary>
        internal List<SysFixParam> fixParams = new List<SysFixParam>();
        /// <summary>
        /// Has no property and no attribute in this class; it is filled only by code in the
        /// assembly that reaches the field.
        /// </summary>
        internal List<SysOperate> operations = new List<SysOperate>();
    }
}
