/*
 * Holds the per-table settings a code generator reads to build one data model's CRUD output. It
 * extends TableDefinition with a namespace prefix, derived namespace, directory and file-name
 * strings, and many assignable references to categories, masters, forms, columns, pick lists,
 * reports and packages. The Qualify methods and computed properties rebuild their strings on every
 * read from Prefix, Alias, Setting and the two categories, so those must be assigned before any of
 * them is read. Nothing here loads or validates the reference properties; they stay null until
 * assigned.
 */
using System.Collections.Generic;
using System;
using System.Xml.Serialization;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;
using Newtonsoft.Json;
using QuanoTec.Sys;
using System.ComponentModel;
using Core;
using Core2;
using Storage;

namespace CodeGeneration
{
    /// <summary>
    /// 数据模型CURD设计
    /// </summary>
    internal class GenerateModel : TableDefinition
    {
        /// <summary>
        /// Backing field for Prefix; the setter passes every assigned value through
        /// TextHelper.TrimOrNull before storing it.
        /// </summary>
        private string prefix;

        /// <summary>外部用的命名空间</summary>
        [XmlAttribute]
        internal string Prefix { get => prefix; set => prefix = TextHelper.TrimOrNull(value); }
        /// <summary>
        /// Returns c unchanged when Alias equals the ResourceKeys.azlr() value; otherwise Prepends
        /// Prefix as is, and in C# a null Prefix concatenates as empty, so the result is then just
        /// c.
        /// </summary>
        internal string QualifyName(string c)
        {
            if (Alias == ResourceKeys.azlr())
            {
                return c;
            }
            return Prefix + c;
        }
        /// <summary>
        /// Uses the same Alias bypass as QualifyName, but when Prefix ends with the
        /// ResourceKeys.bmud() value its last character is removed before c is appended. Prefix is
        /// dereferenced through EndsWith, so it must be non-null whenever Alias doesn't match.
        /// </summary>
        internal string QualifyPath(string c)
        {
            if (Alias == ResourceKeys.azlr())
            {
                return c;
            }
            var t = Prefix;
            if (t.EndsWith(ResourceKeys.bmud()))
            {
                t = t.Substring(0, t.Length - 1);
            }
            return t + c;
        }
        /// <summary>
        /// Works like QualifyPath without the Alias check: the trailing-character trim always
        /// applies, so Prefix must be non-null on every call.
        /// </summary>
        internal string QualifyFolder(string c)
        {
            var t = Prefix;
            if (t.EndsWith(ResourceKeys.bmud()))
            {
                t = t.Substring(0, t.Length - 1);
            }
            return t + c;
        }
        /// <summary>
        /// Truncates Prefix to at most three characters, e.g. "Abcdef" gives "Abc" while "Ab" stays
        /// "Ab"; Prefix.Length makes a null Prefix throw.
        /// </summary>
        internal string GetShortPrefix { get => Prefix.Length <= 3 ? Prefix : Prefix.Substring(0, 3); }
        /// <summary>
        /// Joins the effective setting name and Category.ResolvedName through
        /// ZmNameSpace.JoinNotEmpty, with the ResourceKeys.aige() value as the first argument;
        /// reading it needs Setting and Category set.
        /// </summary>
        internal string FullNamespace => ZmNameSpace.JoinNotEmpty(ResourceKeys.aige(), new string[] { Setting.GetEffectiveName(), Category.ResolvedName });
        /// <summary>
        /// Matches FullNamespace except that it passes the ResourceKeys.ajsh() value, so the two
        /// differ only in that first argument.
        /// </summary>
        internal string FullNamespaceAlternate => ZmNameSpace.JoinNotEmpty(ResourceKeys.ajsh(), new string[] { Setting.GetEffectiveName(), Category.ResolvedName });
        /// <summary>业务命名空间</summary>
        internal string GetTypeName => Setting.GetEffectiveName();
        /// <summary>业务命名空间，控制器</summary>
        internal string FullNamespaceDetail => ZmNameSpace.JoinNotEmpty(ResourceKeys.aige(), new string[] { Setting.GetEffectiveName(), ParentCategory.ResolvedName });
        /// <summary>业务命名空间，服务端</summary>
        internal string FullNamespaceDetailAlternate => ZmNameSpace.JoinNotEmpty(ResourceKeys.ajsh(), new string[] { Setting.GetEffectiveName(), ParentCategory.ResolvedName });
        /// <summary>业务命名空间，C#客户端</summary>
        internal string FullNamespaceWithPackage => ZmNameSpace.JoinNotEmpty(ResourceKeys.aige(), new string[] { GetTypeName, ResourceKeys.bmue() });

        internal string PageTitle { get; set; }
        /// <summary>所属分类</summary>
        internal SysCategory Category { get; set; }
        /// <summary>前端类别</summary>
        internal SysCategory ParentCategory { get; set; }

        /// <summary>主表</summary>
        internal SysMaster Master { get; set; }
        /// <summary>父主表</summary>
        internal SysMaster SecondaryMaster { get; set; }
        /// <summary>子主表</summary>
        internal SysMaster TertiaryMaster { get; set; }

        internal SysFreeController FreeController { get; set; }
        internal SysSetForm MainForm { get; set; }
        internal SysSetForm ListForm { get; set; }
        internal SysSetForm EditForm { get; set; }
        internal SysSetForm DetailForm { get; set; }
        /// <summary>所属菜单</summary>
        internal SysMenu Menu { get; set; }
        /// <summary>所有菜单</summary>
        internal List<SysMenu> menuList = new List<SysMenu>();
        /// <summary>
        /// Items and ChildItems hold InsertSqlBuilder instances supplied by the caller; they stay
        /// null until assigned, so any generator using them must check or set them first.
        /// </summary>
        internal InsertSqlBuilder Items { get; set; }
        internal InsertSqlBuilder ChildItems { get; set; }
        /// <summary>
        /// When the inherited IsVisible is true the directory is just the ResourceKeys.avhs()
        /// value; otherwise LowerAlias is put in front of it, giving a per-alias directory.
        /// </summary>
        internal string ResolveDirectory { get => IsVisible ? ResourceKeys.avhs() : LowerAlias + ResourceKeys.avhs(); }
        /// <summary>
        /// Built by putting the ResourceKeys.aqnj() value before TitleCaseAlias; it is recomputed
        /// on each read, so it follows later Alias changes.
        /// </summary>
        internal string ResolveFileName { get => ResourceKeys.aqnj() + TitleCaseAlias; }
        internal SysFreeController SubController { get; set; }
        internal SysMaster SubMaster { get; set; }
        internal GenerateTypeEnum GenerateType { get; set; }
        /// <summary>
        /// True only when GenerateType is GenerateTypeEnum.SinglePage; every other value yields
        /// false.
        /// </summary>
        internal bool IsSinglePage => GenerateType == GenerateTypeEnum.SinglePage;

        /// <summary>
        /// SortOrder starts at 0 and the name strings start null; nothing here validates them.
        /// </summary>
        internal int SortOrder { get; set; }
        internal string TableName { get; set; }
        internal string EntityName { get; set; }
        internal string ListName { get; set; }
        internal string ViewName { get; set; }

        /// <summary>
        /// From here the members have an internal setter, so only code in this assembly assigns
        /// them, and each reference stays null until it does.
        /// </summary>
        public SysSetForm FormSettings { get; internal set; }
        public SysSetForm ReportForm { get; internal set; }
        public SysReportMain ReportMain { get; internal set; }
        public SysReportMain ReportHeader { get; internal set; }
        public SysFreeController ReportController { get; internal set; }
        public SysReportMain ReportFooter { get; internal set; }

        public SysFreePage FreePage { get; internal set; }
        public SysSetColumn KeyColumn2 { get; internal set; }
        public SysSetColumn NameColumn2 { get; internal set; }
        public SysSetColumn CodeColumn2 { get; internal set; }
        public SysPickList PickList2 { get; internal set; }
        public SysPickList LookupList2 { get; internal set; }
        public SysSetColumn SortColumn2 { get; internal set; }
        public SysFreePage DetailPage { get; internal set; }
        public SysSetTable SettingTable { get; internal set; }
        public SysSetForm QueryForm { get; internal set; }
        /// <summary>
        /// IsReadOnly starts false, so a model counts as editable unless it is explicitly set.
        /// </summary>
        public bool IsReadOnly { get; internal set; }
        public SysSetColumn PrimaryColumn { get; internal set; }
        /// <summary>
        /// PreviewForm is the one member in this block with both accessors internal.
        /// </summary>
        internal SysSetForm PreviewForm { get; set; }
        public SysSetTable RelatedTable { get; internal set; }
        public InsertSqlBuilder RelatedItems { get; internal set; }
        public SysSetForm ExportForm { get; internal set; }
        public SysSetColumn ExportColumn { get; internal set; }
        public SysSetTable ExportTable { get; internal set; }
        public InsertSqlBuilder ExportItems { get; internal set; }
        public SysSetColumn ImportColumn { get; internal set; }
        public SysSetForm ImportForm { get; internal set; }
        public SysPickList ImportPickList { get; internal set; }
        public SysPickList ImportLookup { get; internal set; }
        public string FilterText { get; internal set; }
        public SysSetCondition Condition { get; internal set; }
        public SysMaster OwnerMaster { get; internal set; }

        /// <summary>
        /// The owner, summary, print, chart and dashboard groups are independent auto-properties
        /// with no cross-checks, so, for example, OwnerItems can be set while OwnerTable is still
        /// null.
        /// </summary>
        public SysSetTable OwnerTable { get; internal set; }
        public InsertSqlBuilder OwnerItems { get; internal set; }
        public SysSetForm OwnerForm { get; internal set; }
        public SysSetColumn OwnerColumn2 { get; internal set; }
        public SysSetForm SummaryForm { get; internal set; }
        public SysPickList SummaryPickList { get; internal set; }
        public SysSetCondition SummaryCondition { get; internal set; }
        public SysSetTable SummaryTable { get; internal set; }
        public SysSetForm PrintForm { get; internal set; }
        public SysSetColumn PrintColumn { get; internal set; }
        public SysPickList PrintPickList { get; internal set; }
        public SysPickList PrintLookup { get; internal set; }
        public InsertSqlBuilder PrintItems { get; internal set; }

        public SysSetForm ChartForm { get; internal set; }
        public SysSetTable ChartTable { get; internal set; }
        public InsertSqlBuilder ChartItems { get; internal set; }
        public SysSetForm DashboardForm { get; internal set; }
        public SysSetColumn DashboardColumn { get; internal set; }
        public SysPickList DashboardPickList { get; internal set; }
        /// <summary>
        /// PackageFunction, AppPackage and BasePackage are separate assignments; nothing here ties
        /// BasePackage to AppPackage.
        /// </summary>
        public SysPackageFun PackageFunction { get; internal set; }
        public SysAppPackage AppPackage { get; internal set; }
        public SysAppPackage BasePackage { get; internal set; }
        public SysSetForm HelpForm { get; internal set; }
        public SysSetColumn HelpColumn { get; internal set; }
        public SysSetColumn FooterColumn { get; internal set; }
    }
}
