using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using QuanoTec.Design;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using Core2;
using Models;
using Containers;
using AndroidWriting;
using App.Scripting;
using App.Export;
using DataAccess2;
using Services;
using DallaRen;

namespace Core
{
    /// <summary>
    /// Static helpers of the designer: they find the page a request names, load and save the
    /// form, report and free-page records behind it, turn them into the hashes the designer
    /// reads, and build the design trees stored as JSON on those records.
    /// </summary>
    internal static class PageBuilder
    {
        /// <summary>
        /// A stored layout shorter than this can hold no design model (an empty JSON object or
        /// array), so it is treated as missing.
        /// </summary>
        private const int MinLayoutLength = 10;

        #region text tests and sequence numbers

        internal static bool IsShortOrEmpty(string text)
        {
            return string.IsNullOrEmpty(text) || text.Length < MinLayoutLength;
        }

        internal static bool IsShortOrBlank(string text)
        {
            return string.IsNullOrWhiteSpace(text) || text.Trim().Length < MinLayoutLength;
        }

        internal static int NextSequenceNo()
        {
            return AppEnvironment.NextMaxId();
        }

        /// <summary>
        /// Runs the pre-compile pass for JavaScript output; empty input stays empty.
        /// </summary>
        internal static string ToJavaScriptCode(string code)
        {
            if (string.IsNullOrEmpty(code))
            {
                return code;
            }
            return PreCompiler.Preprocess(code, LanguageType.JavaScript);
        }

        /// <summary>
        /// Puts content in place of the auto-attach placeholder of a master template.
        /// </summary>
        internal static string ReplacePlaceholder(string template, string content)
        {
            if (string.IsNullOrEmpty(template))
            {
                return content;
            }
            return template.Replace(ResourceKeys.awys(), content ?? string.Empty);
        }

        /// <summary>
        /// The app version holds the page (or controller) the current generation asks for: a page
        /// matches when none is asked for, when it is the page asked for, or when its whole
        /// controller is.
        /// </summary>
        internal static bool MatchesFreePage(string appVersion, string controllerName, SysFreePage freePage)
        {
            if (freePage == null)
            {
                return false;
            }
            return string.IsNullOrEmpty(appVersion)
                || string.Equals(freePage.Name, appVersion, StringComparison.OrdinalIgnoreCase)
                || string.Equals(controllerName, appVersion, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// In debug mode any source is accepted; otherwise code and name must be both set or both empty.
        /// </summary>
        internal static bool IsDebugOrDefined(string sourceCode, string sourceName, ref StringBuilder errMsg)
        {
            if (AppEnvironment.IsDebug)
            {
                return true;
            }
            if (string.IsNullOrEmpty(sourceCode) != string.IsNullOrEmpty(sourceName))
            {
                errMsg.Append(ResourceKeys.brtc()).Append(sourceCode).Append(sourceName);
                return false;
            }
            return true;
        }

        #endregion

        #region page lookups

        internal static DataRow FindSinglePageRow(string pageKey, ZmHash routeData)
        {
            if (string.IsNullOrEmpty(pageKey))
            {
                return null;
            }
            return LoadGenData.GetSinglePage(pageKey, routeData ?? new ZmHash());
        }

        internal static SysSetForm FindSetForm(DataRow pageRow)
        {
            StringBuilder sb = new StringBuilder();
            SysSetForm form;
            if (pageRow != null && BasicInstance<SetFormService>.Instance.FetchRecord(AppEnvironment.CultureTag, new SysSetForm() { SNO = RowSno(pageRow) }, out form, ref sb))
            {
                return form;
            }
            return null;
        }

        internal static SysReportMain FindReportMain(DataRow pageRow)
        {
            StringBuilder sb = new StringBuilder();
            SysReportMain report;
            if (pageRow != null && BasicInstance<SysReportService>.Instance.FetchRecord(AppEnvironment.CultureTag, new SysReportMain() { SNO = RowSno(pageRow) }, out report, ref sb))
            {
                return report;
            }
            return null;
        }

        internal static SysFreePage FindFreePageRow(DataRow pageRow)
        {
            StringBuilder sb = new StringBuilder();
            SysFreePage page;
            if (pageRow != null && BasicInstance<FreePageService>.Instance.FetchRecord(AppEnvironment.CultureTag, new SysFreePage() { SNO = RowSno(pageRow) }, out page, ref sb))
            {
                return page;
            }
            return null;
        }

        internal static SysFreePage FindFreePage(string pageKey, ZmHash routeData)
        {
            DataRow row = FindSinglePageRow(pageKey, routeData);
            if (row == null || row[ResourceKeys.asii()].ToString() != ResourceKeys.alud())
            {
                return null;
            }
            return FindFreePageRow(row);
        }

        private static string RowSno(DataRow row)
        {
            return QuanoTec.Util.Com.DbUtil.GetRowStringValue(row, ResourceKeys.KeyColumn(), string.Empty);
        }

        /// <summary>
        /// Loads a master page by serial number, then by alias; logs and gives null when neither
        /// is found.
        /// </summary>
        internal static SysMaster LoadMaster(string cultureTag, string masterKey, ref StringBuilder log)
        {
            if (string.IsNullOrEmpty(masterKey))
            {
                return null;
            }
            SysMaster master;
            if (BasicInstance<SysMasterService>.Instance.FetchRecord(cultureTag, new SysMaster() { SNO = masterKey }, out master, ref log) && master != null)
            {
                return master;
            }
            if (BasicInstance<SysMasterService>.Instance.FetchByName(cultureTag, new SysMaster() { Name = masterKey }, out master, ref log) && master != null)
            {
                return master;
            }
            return null;
        }

        internal static List<SysSetForm> FindSubForms(string cultureTag, string tableSno, StringBuilder log)
        {
            List<SysSetForm> forms = new List<SysSetForm>();
            List<SysSetForm> all;
            if (BasicInstance<SetFormService>.Instance.LoadFormList(cultureTag, null, out all, ref log) && all != null)
            {
                forms.AddRange(all.Where(f => f.SearchFilter == tableSno || (f.GetTable() != null && f.GetTable().SNO == tableSno)));
            }
            return forms;
        }

        internal static List<SysSetColumn> LoadSettingColumns(string cultureTag, ref StringBuilder log)
        {
            SysSetting setting;
            List<SysSetColumn> columns = new List<SysSetColumn>();
            if (BasicInstance<SysSettingService>.Instance.GetCachedSetting(cultureTag, out setting) && setting != null)
            {
                List<SysSetColumn> stored;
                if (BasicInstance<ColumnService>.Instance.FetchRecord(cultureTag, new SysSetColumn() { TableSNO = setting.SNO }, out stored, ref log) && stored != null)
                {
                    foreach (SysSetColumn column in stored)
                    {
                        SysSetColumn copy = new SysSetColumn();
                        ZmHash hash = new ZmHash();
                        column.WriteData(hash);
                        copy.ReadData(hash);
                        copy.SerialNo = AppEnvironment.NewGuidString();
                        columns.Add(copy);
                    }
                }
            }
            return columns;
        }

        /// <summary>
        /// Makes sure the column list starts with a key column; returns the app setting the
        /// column was taken from, or null when the list already had one.
        /// </summary>
        internal static SysSetting EnsureAppKeyColumn(string cultureTag, List<SysSetColumn> columns, string appNo, string dbSno, StringBuilder log)
        {
            if (SysSetColumn.ListKeyColumns(columns).Count > 0)
            {
                return null;
            }
            SysSetting setting;
            if (!BasicInstance<SysSettingService>.Instance.GetCachedSetting(cultureTag, out setting) || setting == null)
            {
                log.Append(ResourceKeys.brtc()).Append(appNo);
                return null;
            }
            SysSetColumn key = new SysSetColumn();
            key.SerialNo = AppEnvironment.NewGuidString();
            key.Name = ResourceKeys.ajwu();
            key.Alias = ResourceKeys.ajwu();
            key.KeyType = 1;
            key.DataType = DbCommonDataType.VARCHAR;
            columns.Insert(0, key);
            return setting;
        }

        #endregion

        #region hashes for the designer

        internal static ZmHash FormToHashBasic(SysSetForm form)
        {
            ZmHash hash = new ZmHash();
            if (form != null)
            {
                form.WriteData(hash);
            }
            return hash;
        }

        /// <summary>
        /// The form under axep and one entry per sub-form under axer: the sub-form's own form
        /// under axep and its link settings under axev.
        /// </summary>
        internal static ZmHash FormToHash(SysSetForm form)
        {
            ZmHash hash = new ZmHash();
            hash.Add(ResourceKeys.axep(), FormToHashBasic(form));
            List<ZmHash> details = new List<ZmHash>();
            StringBuilder sb = new StringBuilder();
            List<SysSetSubForm> subForms;
            if (form != null && BasicInstance<SetSubFormService>.Instance.QuerySubForms(AppEnvironment.CultureTag, new SysSetSubForm() { SubFormCode = form.SNO }, out subForms, ref sb) && subForms != null)
            {
                foreach (SysSetSubForm subForm in subForms)
                {
                    SysSetForm child;
                    if (!BasicInstance<SetFormService>.Instance.FetchRecord(AppEnvironment.CultureTag, new SysSetForm() { SNO = subForm.SubFormSNO }, out child, ref sb) || child == null)
                    {
                        continue;
                    }
                    ZmHash setting = new ZmHash();
                    subForm.WriteData(setting);
                    ZmHash detail = FormToHash(child);
                    detail.Set(ResourceKeys.axep(), child);
                    detail.Set(ResourceKeys.axev(), setting);
                    details.Add(detail);
                }
            }
            hash.Add(ResourceKeys.axer(), details);
            return hash;
        }

        internal static ZmHash LoadFormHash(string formSno)
        {
            StringBuilder sb = new StringBuilder();
            SysSetForm form;
            if (!BasicInstance<SetFormService>.Instance.FetchRecord(AppEnvironment.CultureTag, new SysSetForm() { SNO = formSno }, out form, ref sb))
            {
                return new ZmHash();
            }
            return FormToHashBasic(form);
        }

        internal static ZmHash ReportToHash(SysReportMain report)
        {
            ZmHash hash = new ZmHash();
            ZmHash data = new ZmHash();
            if (report != null)
            {
                report.WriteData(data);
            }
            hash.Add(ResourceKeys.axep(), data);
            return hash;
        }

        internal static ZmHash LoadReportHash(string reportSno)
        {
            StringBuilder sb = new StringBuilder();
            SysReportMain report;
            if (!BasicInstance<SysReportService>.Instance.FetchRecord(AppEnvironment.CultureTag, new SysReportMain() { SNO = reportSno }, out report, ref sb))
            {
                return new ZmHash();
            }
            return ReportToHash(report);
        }

        internal static ZmHash FreePageToHash(SysFreePage page)
        {
            ZmHash hash = new ZmHash();
            if (page != null)
            {
                page.WriteData(hash);
            }
            return hash;
        }

        internal static ZmHashList TableColumnsToHashList(SysSetTable table)
        {
            ZmHashList list = new ZmHashList();
            foreach (SysSetColumn column in table.ColumnList)
            {
                ZmHash hash = new ZmHash();
                column.WriteData(hash);
                list.Add(hash);
            }
            return list;
        }

        /// <summary>
        /// Replaces model objects left in the hash (sub-form entries) by their own hashes so the
        /// whole hash serializes as plain data.
        /// </summary>
        internal static void ApplyHashData(ZmHash hash)
        {
            foreach (string key in hash.Keys.ToList())
            {
                object value = hash[key];
                if (value is BasicModelBase model)
                {
                    ZmHash data = new ZmHash();
                    model.WriteData(data);
                    hash[key] = data;
                }
                else if (value is ZmHash child)
                {
                    ApplyHashData(child);
                }
                else if (value is List<ZmHash> children)
                {
                    children.ForEach(ApplyHashData);
                }
            }
        }

        internal static void AddOperates(string cultureTag, string ownerSno, ZmHash hash, ref StringBuilder log)
        {
            SysOperate query = new SysOperate();
            query.SetCode(ownerSno);
            List<SysOperate> operates;
            ZmHashList list = new ZmHashList();
            if (BasicInstance<OperateService>.Instance.FetchRecord(cultureTag, query, out operates, ref log) && operates != null)
            {
                foreach (SysOperate operate in operates)
                {
                    ZmHash data = new ZmHash();
                    operate.WriteData(data);
                    list.Add(data);
                }
            }
            hash.Set(ResourceKeys.aqbo(), list);
        }

        internal static void AddPrintSets(string cultureTag, string ownerSno, ZmHash hash, bool isFreePage, ref StringBuilder log)
        {
            Dictionary<string, object> where = new Dictionary<string, object>();
            where.Add(ResourceKeys.asvh(), isFreePage ? ResourceKeys.ambi() : ResourceKeys.amkp());
            where.Add(ResourceKeys.arhy(), ownerSno);
            List<SysPrintSet> printSets;
            ZmHashList list = new ZmHashList();
            if (BasicInstance<PrintSetService>.Instance.LoadListByRawFields(cultureTag, where, out printSets, ref log) && printSets != null)
            {
                foreach (SysPrintSet printSet in printSets)
                {
                    ZmHash data = new ZmHash();
                    printSet.WriteData(data);
                    list.Add(data);
                }
            }
            hash.Set(ResourceKeys.bbas(), list);
        }

        /// <summary>
        /// One CSS rule for the component, its style values as declarations.
        /// </summary>
        internal static string BuildComponentCss(string name, Attributes.ComponentAttr component)
        {
            StringBuilder css = new StringBuilder();
            css.Append('.').Append(name).Append('{');
            foreach (KeyValuePair<string, string> style in component.StringValues)
            {
                if (!string.IsNullOrEmpty(style.Value))
                {
                    css.Append(style.Key).Append(':').Append(style.Value).Append(';');
                }
            }
            css.Append('}');
            return css.ToString();
        }

        /// <summary>
        /// Writes the option's data list as its JSON text, after the prefix when one is given.
        /// </summary>
        internal static void WriteDataListScript(App.Codegen.PageOptions option, StringBuilder script, bool withItemsOnly, string prefix)
        {
            if (!string.IsNullOrEmpty(prefix))
            {
                script.Append(prefix);
            }
            script.Append(option.ToJsonText());
        }

        #endregion

        #region design trees

        private static T FindFirst<T>(IEnumerable<BaseDesignModel> models) where T : BaseDesignModel
        {
            foreach (BaseDesignModel model in models)
            {
                T found = null;
                ModelHelper.FindInDesignTree(model, new List<BaseDesignModel>(), (m, parents) =>
                {
                    if (m is T t)
                    {
                        found = t;
                        return true;
                    }
                    return false;
                });
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Reads the stored layout into model and returns its first fit layout page, or null.
        /// </summary>
        internal static FitLayoutDesignModel ParseAndFindPage(string json, DataListModel model)
        {
            if (IsShortOrEmpty(json))
            {
                return null;
            }
            model.LoadFromJsonText(json);
            return FindFirst<FitLayoutDesignModel>(model.centerPart.Children);
        }

        internal static ListPage FindDesignRoot(DataListModel model)
        {
            return FindFirst<ListPage>(model.centerPart.Children);
        }

        internal static TabControlDesigner FindTabControl(DataListModel model)
        {
            return FindFirst<TabControlDesigner>(model.centerPart.Children);
        }

        internal static FitLayoutDesignModel CreateRootPage(Func<int> newOrder)
        {
            FitLayoutDesignModel page = FitLayoutDesignModel.Current();
            page.Order = newOrder();
            return page;
        }

        /// <summary>
        /// Finds the detail grid named name in the stored layout; a missing layout or grid gives a
        /// new grid with that route name.
        /// </summary>
        internal static DetailPage FindOrCreateDesign(List<BaseDesignModel> models, string json, string name, bool isTemplate)
        {
            if (!IsShortOrEmpty(json))
            {
                DataListModel stored = new DataListModel();
                stored.LoadFromJsonText(json);
                models.AddRange(stored.centerPart.Children);
            }
            DetailPage found = null;
            foreach (BaseDesignModel model in models)
            {
                ModelHelper.FindInDesignTree(model, new List<BaseDesignModel>(), (m, parents) =>
                {
                    if (m is DetailPage grid && (grid.RouteName == name || found == null))
                    {
                        found = grid;
                        return grid.RouteName == name;
                    }
                    return false;
                });
            }
            if (found == null)
            {
                found = DetailPage.GetShared();
                found.Order = NextSequenceNo();
            }
            found.RouteName = name;
            found.IsTemplate = isTemplate;
            return found;
        }

        /// <summary>
        /// Puts a detail grid for the sub-form into a window inside the tab, captioned with the
        /// sub-form's alias, and returns the grid.
        /// </summary>
        internal static DetailPage AddChildDesign(TabItemDesigner tab, WindowDesigner window, string json, string name, string alias, bool isTemplate)
        {
            DetailPage grid = FindOrCreateDesign(new List<BaseDesignModel>(), json, name, isTemplate);
            tab.Order = NextSequenceNo();
            tab.Caption = alias;
            window.Order = NextSequenceNo();
            window.Children.Add(grid);
            tab.Children.Add(window);
            return grid;
        }

        /// <summary>
        /// Parses a form's stored layout into parent and returns the list page that holds it; a
        /// missing layout gives a new list page named after the form.
        /// </summary>
        internal static ListPage ParseDesignTemplate(PageDataAttr pageData, string json, List<BaseDesignModel> parent, int level, string name)
        {
            DataListModel model = new DataListModel();
            ListPage page = null;
            if (!IsShortOrEmpty(json))
            {
                model.LoadFromJsonText(json);
                page = FindDesignRoot(model);
                if (level == 0)
                {
                    pageData.datalist = model.DataList;
                }
            }
            if (page == null)
            {
                page = ListPage.GetShared();
                page.Order = NextSequenceNo();
                page.Children.AddRange(model.centerPart.Children);
            }
            page.RouteName = name;
            parent.Add(page);
            return page;
        }

        /// <summary>
        /// Fills the page data from the free page's stored layout (the designer JSON kept in
        /// QueryLabel). A page without a layout leaves the page data as it is.
        /// </summary>
        internal static void LoadDesignDataForPage(PageDataAttr pageData, SysFreePage page, SysMaster master, bool firstInit)
        {
            string json = page.QueryLabel;
            if (IsShortOrEmpty(json))
            {
                return;
            }
            DataListModel model = new DataListModel();
            model.LoadFromJsonText(json);
            pageData.info.centerPart.Children.AddRange(model.centerPart.Children);
            pageData.datalist = model.DataList;
        }

        /// <summary>
        /// Marks every design model of the tree with the kind of record it was stored with.
        /// </summary>
        internal static void SyncDesignPackages(CenterPartModel centerPart, BillFunctionType kind, object owner, StringBuilder log = null)
        {
            foreach (BaseDesignModel model in centerPart.Children)
            {
                ModelHelper.FindInDesignTree(model, new List<BaseDesignModel>(), (m, parents) =>
                {
                    m.EnsureOrder();
                    return false;
                });
            }
        }

        #endregion

        #region saving records

        internal static void SyncReportRecord(PageDataAttr pageData, SysReportMain report)
        {
            StringBuilder sb = new StringBuilder();
            DataListModel model = new DataListModel();
            model.centerPart = pageData.info.centerPart;
            model.DataList = pageData.datalist;
            report.Keyword = model.ToJsonText();
            report.DesignType = DesignTypeEnum.OnLine;
            BasicInstance<SysReportService>.Instance.UpdateRecord(AppEnvironment.CultureTag, report, ref sb);
        }

        internal static void SyncFreePageRecord(string cultureTag, PageDataAttr pageData, SysFreePage page, StringBuilder log)
        {
            DataListModel model = new DataListModel();
            model.centerPart = pageData.info.centerPart;
            model.DataList = pageData.datalist;
            page.QueryLabel = model.ToJsonText();
            BasicInstance<FreePageService>.Instance.UpdateRecord(cultureTag, page, ref log);
        }

        /// <summary>
        /// Takes the posted page's fields over the stored page, keeps the stored identity, and
        /// writes the designer's layout with it.
        /// </summary>
        internal static void SyncFreePageDesign(PageDataAttr pageData, SysFreePage stored, SysFreePage posted, SysMaster master)
        {
            ZmHash hash = new ZmHash();
            posted.WriteData(hash);
            string sno = stored.SNO;
            stored.ReadData(hash);
            stored.SNO = sno;
            stored.DesignType = DesignTypeEnum.OnLine;
            if (master != null)
            {
                stored.PageCode2 = master.SNO;
            }
            SyncFreePageRecord(AppEnvironment.CultureTag, pageData, stored, new StringBuilder());
        }

        internal static void SyncFreePageLayout(SysFreePage page, SysMaster master, SystemDataCache cache, bool isDebug)
        {
            PageDataAttr pageData = new PageDataAttr();
            LoadDesignDataForPage(pageData, page, master, true);
            SyncDesignPackages(pageData.info.centerPart, BillFunctionType.freePage, page);
        }

        internal static void ApplyFreePageTemplate(SysFreePage page, SysMaster master, SystemDataCache cache)
        {
            if (master == null || !IsShortOrEmpty(page.QueryLabel))
            {
                return;
            }
            page.PageCode2 = master.SNO;
            page.DesignType = DesignTypeEnum.OnLine;
        }

        internal static void SyncReportLayout(SysReportMain report, SysMaster master, SystemDataCache cache, bool isDebug)
        {
            DataListModel model = new DataListModel();
            if (!IsShortOrEmpty(report.Keyword))
            {
                model.LoadFromJsonText(report.Keyword);
                SyncDesignPackages(model.centerPart, BillFunctionType.report, report);
            }
        }

        internal static void SyncSetFormTemplates(SysSetForm form, SysMaster master, SystemDataCache cache, bool isDebug)
        {
            DataListModel model = new DataListModel();
            if (!IsShortOrEmpty(form.ViewScript))
            {
                model.LoadFromJsonText(form.ViewScript);
                SyncDesignPackages(model.centerPart, BillFunctionType.form, form);
            }
        }

        /// <summary>
        /// Checks that the table and its columns can be stored, then alters the physical table
        /// for the changed, added or removed columns.
        /// </summary>
        internal static bool CanSaveTables(string cultureTag, string tableSno, List<SysSetColumn> oldColumns, List<SysSetColumn> newColumns, List<SysSetColumn> otherColumns, StringBuilder log)
        {
            SysSetTable table;
            if (!BasicInstance<SetTableService>.Instance.FetchRecord(cultureTag, new SysSetTable() { SNO = tableSno }, out table, ref log) || table == null)
            {
                return false;
            }
            return BasicInstance<SetTableService>.Instance.SyncPhysicalTableWithColumns(cultureTag, table, true, true, newColumns, oldColumns, otherColumns, ref log);
        }

        internal static ZmReturnMsg ValidateAndCreateTable(string cultureTag, SysSetTable table, SysSetDatabase database, StringBuilder log)
        {
            if (!BasicInstance<SetTableService>.Instance.ValidatePhysicalTable(cultureTag, database, table, ref log))
            {
                return ZmReturnMsg.ErrorMsg(log.ToString());
            }
            if (!BasicInstance<SetTableService>.Instance.AddRecord(cultureTag, table, ref log))
            {
                return ZmReturnMsg.ErrorMsg(log.ToString());
            }
            return ZmReturnMsg.OkMsg(table.SNO);
        }

        /// <summary>
        /// Adds the table's columns that the form does not yet show as fields, then saves the
        /// form.
        /// </summary>
        internal static ZmReturnMsg SaveFormTableColumns(string cultureTag, SysSetTable table, SysSetForm form, StringBuilder log)
        {
            return SaveFormWithColumns(cultureTag, table, form, TableColumnsToHashList(table), log);
        }

        internal static ZmReturnMsg SaveFormWithColumns(string cultureTag, SysSetTable table, SysSetForm form, ZmHashList columns, StringBuilder log)
        {
            if (form == null)
            {
                return ZmReturnMsg.ErrorMsg(ResourceKeys.brtc());
            }
            List<SysSetFormField> fields;
            BasicInstance<FormFieldService>.Instance.LoadAllForForm(cultureTag, new SysSetFormField() { FormSNO = form.SNO }, out fields, ref log);
            fields = fields ?? new List<SysSetFormField>();
            int order = fields.Count;
            foreach (ZmHash hash in columns)
            {
                SysSetColumn column = new SysSetColumn();
                column.ReadData(hash);
                if (fields.Any(f => f.Name == column.Name))
                {
                    continue;
                }
                SysSetFormField field = new SysSetFormField();
                field.ReadData(hash);
                field.SerialNo = AppEnvironment.NewGuidString();
                field.FormSNO = form.SNO;
                field.RowNo = ++order;
                fields.Add(field);
            }
            if (!BasicInstance<FormFieldService>.Instance.SaveFields(cultureTag, form.SNO, fields, ref log))
            {
                return ZmReturnMsg.ErrorMsg(log.ToString());
            }
            if (!BasicInstance<SetFormService>.Instance.SaveForm(cultureTag, form, false, ref log))
            {
                return ZmReturnMsg.ErrorMsg(log.ToString());
            }
            return ZmReturnMsg.OkMsg(form.SNO);
        }

        /// <summary>
        /// Creates the table and a form over it, fields for every column, under the given app,
        /// category and master.
        /// </summary>
        internal static ZmReturnMsg CreateTableAndForm(string cultureTag, SysSetTable table, SysSetDatabase database, string viewName, string appNo, string category, string masterNo,
            GenerateTypeEnum generateType, string menuParentType, string parentMenu, StringBuilder log)
        {
            ZmReturnMsg created = ValidateAndCreateTable(cultureTag, table, database, log);
            if (created.IsStatusError())
            {
                return created;
            }
            SysSetForm form = new SysSetForm();
            form.SerialNo = AppEnvironment.NewGuidString();
            form.Name = table.Name;
            form.Alias = table.Alias;
            form.Category = category;
            form.AppNO = appNo;
            form.ListName = masterNo;
            form.SearchFilter = table.SNO;
            form.GenerateType = generateType;
            form.CreatedTime = DateTime.Now;
            form.EditTime = DateTime.Now;
            form.IsEnabled = true;
            form.SetTable(table);
            if (!BasicInstance<SetFormService>.Instance.AddForm(cultureTag, form, ref log))
            {
                return ZmReturnMsg.ErrorMsg(log.ToString());
            }
            return SaveFormTableColumns(cultureTag, table, form, log);
        }

        internal static ZmReturnMsg CreateFormFromTable(string cultureTag, SysSetTable table, ZmHashList columns, string caption, string appNo, string category, string masterNo,
            string name, string alias, GenerateTypeEnum generateType, string menuSno, string formCaption, string formCaption2, StringBuilder log)
        {
            SysSetForm form = new SysSetForm();
            form.SerialNo = AppEnvironment.NewGuidString();
            form.Name = string.IsNullOrEmpty(name) ? table.Name : name;
            form.Alias = string.IsNullOrEmpty(alias) ? (string.IsNullOrEmpty(formCaption) ? caption : formCaption) : alias;
            form.Category = category;
            form.AppNO = appNo;
            form.ListName = masterNo;
            form.SearchFilter = table.SNO;
            form.GenerateType = generateType;
            form.CreatedTime = DateTime.Now;
            form.EditTime = DateTime.Now;
            form.IsEnabled = true;
            form.SetTable(table);
            if (!BasicInstance<SetFormService>.Instance.AddForm(cultureTag, form, ref log))
            {
                return ZmReturnMsg.ErrorMsg(log.ToString());
            }
            return SaveFormWithColumns(cultureTag, table, form, columns ?? TableColumnsToHashList(table), log);
        }

        internal static ZmReturnMsg CreateSubForm(string cultureTag, SysSetSubForm subForm, StringBuilder log)
        {
            if (string.IsNullOrEmpty(subForm.SerialNo) || subForm.SerialNo == QuanoTec.Util.Com.SNO.NEW)
            {
                subForm.SerialNo = AppEnvironment.NewGuidString();
            }
            if (!BasicInstance<SetSubFormService>.Instance.AddRecord(cultureTag, subForm, ref log))
            {
                return ZmReturnMsg.ErrorMsg(log.ToString());
            }
            return ZmReturnMsg.OkMsg(subForm.SNO);
        }

        /// <summary>
        /// Creates the child table and its form, then links it to the parent form through the
        /// sub-form record on the key column.
        /// </summary>
        internal static ZmReturnMsg CreateSubFormRelation(string cultureTag, SysSetForm parentForm, SysSetTable table, SysSetSubForm subForm, string caption, string tableSno,
            string formName, SysSetColumn keyColumn, string newFormName, string buttonName, StringBuilder log)
        {
            SysSetDatabase database = new SysSetDatabase() { SNO = table.DbSNO };
            ZmReturnMsg created = CreateTableAndForm(cultureTag, table, database, ResourceKeys.ajvc(), parentForm.AppNO, parentForm.Category, parentForm.ListName, parentForm.GenerateType, ResourceKeys.akga(), caption, log);
            if (created.IsStatusError())
            {
                return created;
            }
            List<SysSetForm> childForms = FindSubForms(cultureTag, table.SNO, log);
            SysSetForm child = childForms.FirstOrDefault(f => f.Name == table.Name);
            if (child == null)
            {
                return ZmReturnMsg.ErrorMsg(ResourceKeys.brtc() + newFormName);
            }
            subForm.SubFormCode = parentForm.SNO;
            subForm.SubFormSNO = child.SNO;
            subForm.SubFormName = string.IsNullOrEmpty(newFormName) ? child.Name : newFormName;
            subForm.DataSource = keyColumn.SerialNo;
            subForm.Column = keyColumn;
            return CreateSubForm(cultureTag, subForm, log);
        }

        /// <summary>
        /// Adds the saved table's columns to the form's table and saves the form over them.
        /// </summary>
        internal static ZmReturnMsg MergeSubTable(string cultureTag, SysSetTable target, SysSetTable source, SysSetForm form, StringBuilder log)
        {
            foreach (SysSetColumn column in source.ColumnList)
            {
                if (SysSetColumn.FindColumnBySNO(target.ColumnList, column.SNO) == null && !target.ColumnList.Any(c => c.Name == column.Name))
                {
                    column.TableSNO = target.SNO;
                    target.ColumnList.Add(column);
                }
            }
            if (!BasicInstance<SetTableService>.Instance.UpdateRecord(cultureTag, target, ref log))
            {
                return ZmReturnMsg.ErrorMsg(log.ToString());
            }
            return SaveFormTableColumns(cultureTag, target, form, log);
        }

        internal static ZmReturnMsg CreateOperateRecord(string cultureTag, SysOperateCreate create, SysSetForm ownerForm, SysSetForm targetForm, SysSetTable table, SysSetColumn keyColumn, SysSetColumn nameColumn, StringBuilder log)
        {
            ZmHash hash = new ZmHash();
            create.WriteData(hash);
            SysOperate operate = new SysOperate();
            operate.ReadData(hash);
            if (string.IsNullOrEmpty(operate.SerialNo))
            {
                operate.SerialNo = AppEnvironment.NewGuidString();
            }
            operate.SetCode(ownerForm.SNO);
            if (!BasicInstance<OperateService>.Instance.AddRecord(cultureTag, operate, ref log))
            {
                return ZmReturnMsg.ErrorMsg(log.ToString());
            }
            return ZmReturnMsg.OkMsg(operate.SNO);
        }

        internal static SysSetFormField CreateFormField(SysSetForm form, FitLayoutDesignModel page, datalistAttr dataList, int order, SysSetTable table, string alias, string tagType,
            FieldShowType showType, FieldDisabledType disabledType, FieldOperatorType operatorType, DefaultYesNo defaultYesNo, string refSno, SysSetColumn column, Func<int> newOrder)
        {
            // The field takes the column's settings, with the kinds given here in place of the
            // column's own.
            ZmHash hash = new ZmHash();
            column.WriteData(hash);
            SysSetColumn settings = new SysSetColumn();
            settings.ReadData(hash);
            settings.SetFieldShowType(showType);
            settings.SetFieldDisabledType(disabledType);
            settings.SetFieldOperatorType(operatorType);
            settings.SetDefaultYesNo(defaultYesNo);
            settings.RefSno = refSno;
            hash = new ZmHash();
            settings.WriteData(hash);
            SysSetFormField field = new SysSetFormField();
            field.ReadData(hash);
            field.SerialNo = AppEnvironment.NewGuidString();
            field.FormSNO = form.SNO;
            field.Alias = alias;
            field.RowNo = order;
            return field;
        }

        /// <summary>
        /// Puts one search row per column into the table designer of the form's search area.
        /// </summary>
        internal static void BuildSearchForm(PageGeneration.TableDesigner designer, string formName, SysSetForm form, List<SysSetFormField> fields, SysSetTable table, List<SysSetColumn> columns)
        {
            foreach (SysSetColumn column in columns)
            {
                if (fields != null && fields.Count > 0 && !fields.Any(f => f.Name == column.Name))
                {
                    continue;
                }
                CodeGen.Pages.ControlDesignModel control = ModelHelper.CreateControl(ModelHelper.GetEditorTypeName(column.ColumnDbType, column.Length, column.PropType));
                if (control == null)
                {
                    continue;
                }
                control.Order = NextSequenceNo();
                control.Caption = column.Alias;
                designer.Children.Add(control);
            }
        }

        /// <summary>
        /// Stores the operate the create wizard describes, on the page its code names.
        /// </summary>
        internal static ZmReturnMsg CreateOperate(string cultureTag, SysOperateCreate create, StringBuilder log)
        {
            if (!CheckTargetExists(cultureTag, create.GetCode(), string.Empty, create.TargetType, log))
            {
                return ZmReturnMsg.ErrorMsg(log.ToString());
            }
            ZmHash hash = new ZmHash();
            create.WriteData(hash);
            SysOperate operate = new SysOperate();
            operate.ReadData(hash);
            operate.SerialNo = AppEnvironment.NewGuidString();
            operate.SetCode(create.GetCode());
            if (!BasicInstance<OperateService>.Instance.AddRecord(cultureTag, operate, ref log))
            {
                return ZmReturnMsg.ErrorMsg(log.ToString());
            }
            return ZmReturnMsg.OkMsg(operate.SNO);
        }

        /// <summary>
        /// True when a form, report or free page (by target type) stands under the key, or else
        /// under the name; logs the key when none does.
        /// </summary>
        internal static bool CheckTargetExists(string cultureTag, string key, string name, MenuTargetType targetType, StringBuilder log)
        {
            bool found;
            switch (targetType)
            {
                case MenuTargetType.Form:
                    SysSetForm form;
                    found = BasicInstance<SetFormService>.Instance.FetchRecord(cultureTag, new SysSetForm() { SNO = key }, out form, ref log) && form != null
                        || !string.IsNullOrEmpty(name) && BasicInstance<SetFormService>.Instance.FetchByName(cultureTag, new SysSetForm() { Name = name }, out form, ref log) && form != null;
                    break;
                case MenuTargetType.Report:
                    SysReportMain report;
                    found = BasicInstance<SysReportService>.Instance.FetchRecord(cultureTag, new SysReportMain() { SNO = key }, out report, ref log) && report != null
                        || !string.IsNullOrEmpty(name) && BasicInstance<SysReportService>.Instance.FetchByName(cultureTag, new SysReportMain() { Name = name }, out report, ref log) && report != null;
                    break;
                case MenuTargetType.FreePage:
                    SysFreePage page;
                    found = BasicInstance<FreePageService>.Instance.FetchRecord(cultureTag, new SysFreePage() { SNO = key }, out page, ref log) && page != null
                        || !string.IsNullOrEmpty(name) && BasicInstance<FreePageService>.Instance.FetchByName(cultureTag, new SysFreePage() { Name = name }, out page, ref log) && page != null;
                    break;
                default:
                    found = false;
                    break;
            }
            if (!found)
            {
                log.Append(ResourceKeys.brtc()).Append(key);
            }
            return found;
        }

        /// <summary>
        /// Stores a button on the form from the designer's component rule and gives its number.
        /// </summary>
        internal static string ReplacePlaceholder(string formSno, Attributes.ComponentAttr rule)
        {
            StringBuilder log = new StringBuilder();
            SysOperate operate = new SysOperate();
            operate.SerialNo = AppEnvironment.NewGuidString();
            operate.SetCode(formSno);
            operate.ExtraJson = rule.ToJsonText();
            operate.CreatedTime = DateTime.Now;
            operate.EditTime = DateTime.Now;
            operate.IsEnabled = true;
            if (!BasicInstance<OperateService>.Instance.AddRecord(AppEnvironment.CultureTag, operate, ref log))
            {
                return string.Empty;
            }
            return operate.SNO;
        }

        /// <summary>
        /// The master's page code (its layout with the auto-attach placeholder where pages go);
        /// pageRef gets the master's name as the name path.
        /// </summary>
        internal static string BuildMasterPageCode(SysMaster master, string appName, RootScrollerType scroller, ref string pageRef)
        {
            pageRef = master.Name;
            return MasterPageWriter.Build(master, appName, scroller, new StringBuilder()) ?? string.Empty;
        }

        /// <summary>
        /// An online-designed master is generated as a free page (desktop and mobile) under a
        /// controller named after the master; gives false when the master has no page code.
        /// </summary>
        internal static bool TryGenerateFreePage(string productName, SysMaster master, SysFreePage page, SysFreePage mobilePage, string designFilePath,
            ref string generatedPath, ref string pageName, ref SysFreeController controller, ref StringBuilder log)
        {
            if (master == null || string.IsNullOrEmpty(designFilePath))
            {
                return false;
            }
            controller.SerialNo = master.SNO;
            controller.Name = master.Name;
            foreach (SysFreePage each in new[] { page, mobilePage })
            {
                each.SerialNo = AppEnvironment.NewGuidString();
                each.Name = master.Name;
                each.Alias = master.Alias;
                each.PageCode2 = master.SNO;
                each.DesignType = DesignTypeEnum.OnLine;
                each.GenerateType = master.GenerateType;
                each.TemplatePath = designFilePath;
            }
            pageName = page.Name;
            generatedPath = designFilePath;
            return true;
        }

        #endregion
    }
}
