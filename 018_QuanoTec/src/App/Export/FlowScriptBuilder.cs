/*
 * Finds stored script strings that embed a flow definition between method-script separators and
 * regenerates them. It covers online-designed forms, free pages and reports loaded for a culture,
 * and database columns listed by the field-type dictionaries. Each hit is split into segments, and
 * its JSON flow graph is rebuilt into an ItemCatalog by BuildFlowDefinition and BuildNode. The
 * catalog is rendered to code, validated, and joined back into a new string. The graph state lives
 * in instance fields, so ConvertMethodScript makes a fresh builder for each definition, and
 * BuildFlowDefinition must fill that state before any node helper runs.
 */
using App.Codegen;
using App.Literals;
using ActionModels;
using AndroidWriting;
using Binding;
using CodeGen.Pages;
using Core;
using DataAccess2;
using Models;
using Nodes;
using PageGeneration;
using Services;
using Storage;
using com.jalvanix.ixritec.appcom.common.framework;
using System;
using System.Collections.Generic;
using System.Text.Json;
using QuanoTec.Sys.Global;
using QuanoTec.Util.Com;
using QuanoTec.Design;
using QuanoTec.Flow;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Service;
using QuanoTec.Sys.Model;
using System.Data;
using System.Text;
using Core2;
using ScriptStep = AndroidWriting.ScriptStep;
using CompositeNode = AndroidWriting.CompositeNode;

namespace App.Export
{
    /// <summary>
    /// The static entry points create instances of this class. The fields of one instance describe
    /// one flow graph at a time, so ConvertMethodScript and CheckReportScript build a new instance
    /// for each definition instead of sharing one.
    /// </summary>
    internal class FlowScriptBuilder
    {
        #region Model

        /// <summary>
        /// Model
        /// </summary>
        private List<IGetData> sourceNodes;
        /// <summary>
        /// Link records: entries of the source list whose kind equals FlowKeys.bcmd().
        /// FindStartNodesFor matches their ajvx reference against a node id, and callers follow
        /// their bdai reference to the node on the other side.
        /// </summary>
        private List<IGetData> startNodes;
        /// <summary>
        /// Every non-link entry of the source list. FindFlowNodeById searches only this list, so
        /// ids taken from link records resolve here.
        /// </summary>
        private List<IGetData> flowNodes;
        /// <summary>
        /// Starting node for BuildNode. It is set to the last entry whose kind is aifp or ajvx. On
        /// a fresh instance with no such entry it stays null, and the catalog then gets a null
        /// entry.
        /// </summary>
        private IGetData rootNode;
        private LineEndWriter defaultTarget;

        #endregion Model

        /// <summary>
        /// Runs the database column conversion first and the form, page and report conversion
        /// second. Both write to the context's log builder.
        /// </summary>
        internal static void ConvertAll(InstallContext context)
        {
            ConvertGlobalFieldTypes(context);
            ConvertReports(context);
        }

        /// <summary>
        /// Converts for AppEnvironment.CultureTag with save set to false. Changed forms, pages and
        /// reports are therefore updated only in the loaded objects, and no service save method is
        /// called.
        /// </summary>
        public static void ConvertReports(InstallContext context)
        {
            StringBuilder log = context.LogBuilder;

            FlowScriptBuilder builder = new FlowScriptBuilder();
            builder.ConvertCulture(AppEnvironment.CultureTag, false, log);
        }

        /// <summary>
        /// Visits forms first, then free pages, then report mains. The same log builder collects
        /// service messages from all three.
        /// </summary>
        public void ConvertCulture(string cultureTag, bool save, StringBuilder log)
        {
            this.ConvertSetForms(cultureTag, save, log);
            this.ConvertFreePages(cultureTag, save, log);
            this.ConvertReportMains(cultureTag, save, log);
        }

        // 更新统计图打印中的绑定方法
        private void ConvertReportMains(string cultureTag, bool save, StringBuilder log)
        {
            // The empty list is replaced through the out parameter of AddRecord. When AddRecord
            // returns false, nothing is converted and no exception is raised.
            List<SysReportMain> reports = new List<SysReportMain>();
            if (BasicInstance<SysReportService>.Instance.AddRecord(cultureTag, out reports, ref log))
            {
                // One wrapper is shared by every report parsed in this loop.
                PreCompileWrapper wrapper = new PreCompileWrapper();
                foreach (SysReportMain report in reports)
                {
                    // Only reports designed online are converted; others are skipped untouched.
                    if (report.DesignType == DesignTypeEnum.OnLine)
                    {
                        this.ConvertReport(cultureTag, report, wrapper, save, log);
                    }
                }
            }
        }

        private void ConvertReport(string cultureTag, SysReportMain report, PreCompileWrapper wrapper, bool save, StringBuilder log)
        {
            // Keyword holds the report's data-list JSON. Short or empty text, and text without the
            // method-script separator, cannot hold a flow definition, so these return before the
            // JSON is parsed.
            string keyword = report.Keyword;
            if (PageBuilder.IsShortOrEmpty(keyword))
            {
                return;
            }
            if (!keyword.Contains(AppEnvironment.SplitMethodScript))
            {
                return;
            }
            DataListModel model = new DataListModel();
            model.ParseJsonInto(keyword, wrapper);
            // ConvertDataList returns true only when at least one embedded script was regenerated.
            // Otherwise the keyword keeps its original text exactly, because it is never
            // re-serialised.
            if (this.ConvertDataList(model, FlowKeys.ambh(), log))
            {
                keyword = model.ToJsonText();
                report.Keyword = keyword;
                if (save)
                {
                    // With save set, a false return from RemoveRecord throws. That stops the loop
                    // in ConvertReportMains, and the remaining reports are not processed.
                    if (!BasicInstance<SysReportService>.Instance.RemoveRecord(cultureTag, report, ref log))
                    {
                        throw new Exception(FlowKeys.bczz());
                    }
                }
            }
        }

        // 更新表单
        public void ConvertSetForms(string cultureTag, bool save, StringBuilder log)
        {
            List<SysSetForm> forms = new List<SysSetForm>();
            // Same pattern as ConvertReportMains: AddRecord fills the list, and a false return
            // skips all forms.
            if (BasicInstance<SetFormService>.Instance.AddRecord(cultureTag, out forms, ref log))
            {
                PreCompileWrapper wrapper = new PreCompileWrapper();
                foreach (SysSetForm form in forms)
                {
                    if (form.DesignType == DesignTypeEnum.OnLine)
                    {
                        // Each online form is converted twice, ViewScript first and then ViewHtml.
                        // Each call parses, checks and saves its own text independently, so one
                        // form can be saved twice in a single pass.
                        this.ConvertSetFormDetail(cultureTag, form, wrapper, save, log);
                        this.ConvertSetFormHtml(cultureTag, form, wrapper, save, log);
                    }
                }
            }
        }

        // 更新方程，js
        private void ConvertSetFormHtml(string cultureTag, SysSetForm form, PreCompileWrapper wrapper, bool save, StringBuilder log)
        {
            // ViewHtml is parsed as data-list JSON like the report keyword. The same cheap checks
            // skip texts with no separator before any parsing.
            string html = form.ViewHtml;
            if (PageBuilder.IsShortOrEmpty(html))
            {
                return;
            }
            if (!html.Contains(AppEnvironment.SplitMethodScript))
            {
                return;
            }
            DataListModel model = new DataListModel();
            model.ParseJsonInto(html, wrapper);
            if (this.ConvertDataList(model, FlowKeys.bdaa(), log))
            {
                html = model.ToJsonText();
                form.ViewHtml = html;
                if (save)
                {
                    // SaveForm gets false here and true in ConvertSetFormDetail. Both failures
                    // throw the same message key, which stops ConvertSetForms.
                    if (!BasicInstance<SetFormService>.Instance.SaveForm(cultureTag, form, false, ref log))
                    {
                        throw new Exception(FlowKeys.avby());
                    }
                }
            }
        }

        // 更新方程$
        internal void ConvertSetFormDetail(string cultureTag, SysSetForm form, PreCompileWrapper wrapper, bool save, StringBuilder log)
        {
            // This path differs from ConvertSetFormHtml only in the field it reads and writes, the
            // script key bdab, and the flag passed to SaveForm.
            string script = form.ViewScript;
            if (PageBuilder.IsShortOrEmpty(script))
            {
                return;
            }
            if (!script.Contains(AppEnvironment.SplitMethodScript))
            {
                return;
            }
            DataListModel model = new DataListModel();
            model.ParseJsonInto(script, wrapper);
            if (this.ConvertDataList(model, FlowKeys.bdab(), log))
            {
                script = model.ToJsonText();
                form.ViewScript = script;
                if (save)
                {
                    if (!BasicInstance<SetFormService>.Instance.SaveForm(cultureTag, form, true, ref log))
                    {
                        throw new Exception(FlowKeys.avby());
                    }
                }
            }
        }

        /// <summary>
        /// Collects every script-bearing string in the model and hands each to ConvertScriptText
        /// with a setter that writes the regenerated text back into the same object. The shared
        /// changed flag is passed by ref, so any single successful conversion makes the result
        /// true. Strings that fail conversion keep their old text.
        /// </summary>
        private bool ConvertDataList(DataListModel model, string scriptKey, StringBuilder log)
        {
            bool changed = false;
            // The design tree walk reacts only to chart, window designer and table designer items;
            // other item types pass through without change. The callback returns false for every
            // item.
            ModelHelper.FindInDesignTree(model.centerPart, new List<BaseDesignModel>(), (item, parents) =>
            {
                if (item is ChartModel chart)
                {
                    // Charts keep their script in the model name, reached through ModelName and
                    // SetModelName.
                    ConvertScriptText(chart.ModelName(), value => chart.SetModelName(value), scriptKey, ref changed, log);
                }
                else if (item is WindowDesigner designer)
                {
                    // Window and table designers hold ScriptAttr objects. ConvertScriptAttr skips
                    // null ones and converts their pre and post scripts separately.
                    this.ConvertScriptAttr(designer.OpenScript, scriptKey, ref changed, log);
                    this.ConvertScriptAttr(designer.BodyScript, scriptKey, ref changed, log);
                    this.ConvertScriptAttr(designer.FooterScript, scriptKey, ref changed, log);
                }
                else if (item is TableDesigner tableDesigner)
                {
                    this.ConvertScriptAttr(tableDesigner.DataChangedScript, scriptKey, ref changed, log);
                    this.ConvertScriptAttr(tableDesigner.InitScript, scriptKey, ref changed, log);
                    this.ConvertScriptAttr(tableDesigner.RowSelectedScript, scriptKey, ref changed, log);
                    this.ConvertScriptAttr(tableDesigner.CellSelectedScript, scriptKey, ref changed, log);
                    this.ConvertScriptAttr(tableDesigner.EditEndScript, scriptKey, ref changed, log);
                    this.ConvertScriptAttr(tableDesigner.SaveClickScript, scriptKey, ref changed, log);
                }
                return false;
            });
            // The data list is optional. When it is null, only scripts found in the design tree
            // are considered.
            datalistAttr dataList = model.DataList;
            if (dataList != null)
            {
                if (dataList.DataItems != null && dataList.DataItems.Count > 0)
                {
                    foreach (PageOptions options in dataList.DataItems)
                    {
                        // Each setter lambda captures the current loop variable, so the
                        // regenerated text goes to the object it was read from. The lambdas run
                        // synchronously inside ConvertScriptText.
                        this.ConvertScriptText(options.Url, value => options.Url = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(options.Header, value => options.Header = value, scriptKey, ref changed, log);
                    }
                }
                if (dataList.EventProcesses != null && dataList.EventProcesses.Count > 0)
                {
                    foreach (eventProcessAttr eventProcess in dataList.EventProcesses)
                    {
                        this.ConvertScriptText(eventProcess.script, value => eventProcess.script = value, scriptKey, ref changed, log);
                    }
                }
                if (dataList.ProcessActions != null && dataList.ProcessActions.Count > 0)
                {
                    // Twelve script fields of each process action are checked. Their order does
                    // not matter, because each field is converted on its own.
                    foreach (dataProcessAttr process in dataList.ProcessActions)
                    {
                        this.ConvertScriptText(process.beforeGetDataScript, value => process.beforeGetDataScript = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(process.getDataScript, value => process.getDataScript = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(process.getDataScriptData, value => process.getDataScriptData = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(process.checkValueScript, value => process.checkValueScript = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(process.afterGetDataScript, value => process.afterGetDataScript = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(process.beforeSetDataScript, value => process.beforeSetDataScript = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(process.afterSetDataScript, value => process.afterSetDataScript = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(process.setDataScript, value => process.setDataScript = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(process.defaultValueScript, value => process.defaultValueScript = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(process.loadScript, value => process.loadScript = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(process.saveScript, value => process.saveScript = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(process.listScript, value => process.listScript = value, scriptKey, ref changed, log);
                    }
                }
                if (dataList.ProcessGroups != null && dataList.ProcessGroups.Count > 0)
                {
                    // Every group field listed here, including fieldMust, saveAction and
                    // deleteAction, is treated as a possible embedded method script.
                    foreach (dataProcessGroupAttr group in dataList.ProcessGroups)
                    {
                        this.ConvertScriptText(group.defaultScript, value => group.defaultScript = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(group.loadScript, value => group.loadScript = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(group.checkValueScript, value => group.checkValueScript = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(group.saveScript, value => group.saveScript = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(group.listScript, value => group.listScript = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(group.afterSetDataScript, value => group.afterSetDataScript = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(group.beforeSetDataScript, value => group.beforeSetDataScript = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(group.fieldMust, value => group.fieldMust = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(group.editScript, value => group.editScript = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(group.defaultDataScript, value => group.defaultDataScript = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(group.loadDataScript, value => group.loadDataScript = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(group.checkDataScript, value => group.checkDataScript = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(group.saveDataScript, value => group.saveDataScript = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(group.listDataScript, value => group.listDataScript = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(group.mutiEditDataScript, value => group.mutiEditDataScript = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(group.mutiDeleteDataScript, value => group.mutiDeleteDataScript = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(group.saveAllScript, value => group.saveAllScript = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(group.saveAction, value => group.saveAction = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(group.deleteAction, value => group.deleteAction = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(group.editIndexScript, value => group.editIndexScript = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(group.defaultReserveScript, value => group.defaultReserveScript = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(group.loadReserveScript, value => group.loadReserveScript = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(group.saveReserveScript, value => group.saveReserveScript = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(group.cancelDataScript, value => group.cancelDataScript = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(group.editDataScript, value => group.editDataScript = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(group.deleteIndexScript, value => group.deleteIndexScript = value, scriptKey, ref changed, log);
                        this.ConvertScriptText(group.deleteScript, value => group.deleteScript = value, scriptKey, ref changed, log);
                    }
                }
                // ProcessConfig is a single object rather than a list, and it contributes five
                // script fields.
                if (dataList.ProcessConfig != null)
                {
                    dataProcessConfigAttr config = dataList.ProcessConfig;
                    this.ConvertScriptText(config.defaultScript, value => config.defaultScript = value, scriptKey, ref changed, log);
                    this.ConvertScriptText(config.loadScript, value => config.loadScript = value, scriptKey, ref changed, log);
                    this.ConvertScriptText(config.checkValueScript, value => config.checkValueScript = value, scriptKey, ref changed, log);
                    this.ConvertScriptText(config.saveScript, value => config.saveScript = value, scriptKey, ref changed, log);
                    this.ConvertScriptText(config.listScript, value => config.listScript = value, scriptKey, ref changed, log);
                }
            }
            return changed;
        }

        private void ConvertScriptAttr(ScriptAttr attr, string scriptKey, ref bool changed, StringBuilder log)
        {
            // A null attribute is skipped. Empty pre or post scripts are not passed on, and each
            // non-empty one is written back through its own setter.
            if (attr == null)
            {
                return;
            }
            if (!string.IsNullOrEmpty(attr.PreScript))
            {
                this.ConvertScriptText(attr.PreScript, value => attr.PreScript = value, scriptKey, ref changed, log);
            }
            if (!string.IsNullOrEmpty(attr.PostScript))
            {
                this.ConvertScriptText(attr.PostScript, value => attr.PostScript = value, scriptKey, ref changed, log);
            }
        }

        /// <summary>
        /// Converts one string in place through setScript. Null, empty or separator-free text
        /// returns at once. The language is fixed to JavaScript for every string coming from forms,
        /// pages and reports.
        /// </summary>
        private void ConvertScriptText(string script, Action<string> setScript, string scriptKey, ref bool changed, StringBuilder log)
        {
            if (string.IsNullOrEmpty(script))
            {
                return;
            }
            if (!script.Contains(AppEnvironment.SplitMethodScript))
            {
                return;
            }
            // Initial value for the ref result. It is used only when ConvertMethodScript returns
            // true, which is also the only time changed is set and the setter is called.
            string converted = FlowKeys.ahpr();
            if (ConvertMethodScript(script, DallaRen.LanguageType.JavaScript, scriptKey, ref converted, log))
            {
                changed = true;
                setScript(converted);
            }
        }

        public void ConvertFreePages(string cultureTag, bool save, StringBuilder log)
        {
            List<SysFreePage> pages = new List<SysFreePage>();
            // Unlike the form and report paths, no wrapper is made here; ConvertFreePage creates
            // one for each page.
            if (BasicInstance<FreePageService>.Instance.AddRecord(cultureTag, out pages, ref log))
            {
                foreach (SysFreePage page in pages)
                {
                    if (page.DesignType == DesignTypeEnum.OnLine)
                    {
                        this.ConvertFreePage(cultureTag, page, save, log);
                    }
                }
            }
        }

        // 更新自由页面
        public void ConvertFreePage(string cultureTag, SysFreePage page, bool save, StringBuilder log)
        {
            SysFreePage stored = null;
            // The listed page is read again through FetchRecord, and only the fetched copy is
            // checked and changed. The object in the list passed in is left as it was.
            if (BasicInstance<FreePageService>.Instance.FetchRecord(cultureTag, page, out stored, ref log))
            {
                // Design type is checked again on the fetched copy, so a page must be online in
                // both records to be converted.
                if (stored.DesignType == DesignTypeEnum.OnLine)
                {
                    if (!string.IsNullOrEmpty(stored.QueryLabel))
                    {
                        if (stored.QueryLabel.Contains(AppEnvironment.SplitMethodScript))
                        {
                            PreCompileWrapper wrapper = new PreCompileWrapper();
                            DataListModel model = new DataListModel();
                            model.ParseJsonInto(stored.QueryLabel, wrapper);
                            // Free-page query labels are validated under script key anbj.
                            if (this.ConvertDataList(model, FlowKeys.anbj(), log))
                            {
                                stored.QueryLabel = model.ToJsonText();
                                if (save)
                                {
                                    // The result of RemovePage is not inspected, so a save on this
                                    // path never throws.
                                    BasicInstance<FreePageService>.Instance.RemovePage(cultureTag, stored, ref log);
                                }
                            }
                        }
                    }
                }
            }
        }

        // 替换基础类库
        internal static void ConvertGlobalFieldTypes(InstallContext context)
        {
            StringBuilder log = context.LogBuilder;
            // 通用
            // 方法（不包含对象）：类名,字段
            // 对象：类 字段
            Dictionary<string, List<string>> scriptFields = SysFieldTypeData.Current.scriptFieldDic;
            // Each dictionary maps a table name to its script columns. The first three are
            // converted as ZmScript and the last two as JavaScript. Only the two class
            // dictionaries parse whole class scripts and convert method bodies one by one. Each
            // call passes its own script key for validation.
            ConvertFieldTypes(scriptFields, DallaRen.LanguageType.ZmScript, false, FlowKeys.ajvb(), log);
            Dictionary<string, List<string>> scriptMethodFields = SysFieldTypeData.Current.scriptMethodFieldDic;
            ConvertFieldTypes(scriptMethodFields, DallaRen.LanguageType.ZmScript, false, FlowKeys.azlw(), log);
            Dictionary<string, List<string>> scriptClassFields = SysFieldTypeData.Current.scriptClassFieldDic;
            ConvertFieldTypes(scriptClassFields, DallaRen.LanguageType.ZmScript, true, FlowKeys.azlx(), log);
            Dictionary<string, List<string>> jsMethodFields = SysFieldTypeData.Current.jsMethodFieldDic;
            ConvertFieldTypes(jsMethodFields, DallaRen.LanguageType.JavaScript, false, FlowKeys.awlh(), log);
            Dictionary<string, List<string>> jsClassFields = SysFieldTypeData.Current.jsClassFieldDic;
            ConvertFieldTypes(jsClassFields, DallaRen.LanguageType.JavaScript, true, FlowKeys.azly(), log);
        }

        private static void ConvertFieldTypes(Dictionary<string, List<string>> fieldDic, DallaRen.LanguageType language, bool isClass, string scriptKey, StringBuilder log)
        {
            // Outer loop over tables, inner loop over that table's columns; one query runs for
            // each table and column pair.
            foreach (string table in fieldDic.Keys)
            {
                foreach (string column in fieldDic[table])
                {
                    // The query text is FlowKeys.azmb(), the column name, FlowKeys.aknc() and the
                    // table name joined in that order. A null result or an empty table skips the
                    // pair.
                    DataTable rows = LoadGenData.SelectSql(FlowKeys.azmb() + column + FlowKeys.aknc() + table);
                    if (rows != null)
                    {
                        if (rows.Rows.Count > 0)
                        {
                            foreach (DataRow row in rows.Rows)
                            {
                                // The id comes from the akhd column of the same row. It is passed
                                // on with the table and column so the converted value can be tied
                                // to its row.
                                string id = DbUtil.GetRowStringValue(row, FlowKeys.akhd());
                                string value = DbUtil.GetRowStringValue(row, column);
                                if (!string.IsNullOrEmpty(value))
                                {
                                    // Only non-empty values that contain the separator are
                                    // converted.
                                    if (value.Contains(AppEnvironment.SplitMethodScript))
                                    {
                                        ConvertFieldScript(value, language, isClass, scriptKey, id, table, column, log);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private static void ConvertFieldScript(string script, DallaRen.LanguageType language, bool isClass, string scriptKey, string id, string table, string column, StringBuilder log)
        {
            // In class mode, changed records whether any method body was regenerated, so the class
            // is rebuilt at most once.
            bool changed = false;
            if (isClass)
            {
                // The script is parsed into a class definition, and each method body containing
                // the separator is converted on its own. Bodies that fail conversion keep their
                // text.
                ScriptBuilder builder = new ScriptBuilder();
                builder.ParseScript(script);
                foreach (MethodDef method in builder.ClassDef.Methods)
                {
                    if (!string.IsNullOrEmpty(method.Body))
                    {
                        if (method.Body.Contains(AppEnvironment.SplitMethodScript))
                        {
                            string converted = FlowKeys.ahpr();
                            if (ConvertMethodScript(method.Body, language, scriptKey, ref converted, log))
                            {
                                changed = true;
                                method.Body = converted;
                            }
                        }
                    }
                }
                if (changed)
                {
                    // The rebuilt class is rendered as ZmScript, whatever language was used to
                    // convert its bodies.
                    SaveFieldScript(builder.BuildScript(DallaRen.LanguageType.ZmScript), id, table, column, log);
                }
            }
            else
            {
                // A non-class value is a single method script. The regenerated string is handed to
                // SaveFieldScript only when conversion succeeds.
                string converted = FlowKeys.ahpr();
                if (ConvertMethodScript(script, language, scriptKey, ref converted, log))
                {
                    SaveFieldScript(converted, id, table, column, log);
                }
            }
        }

        private static void SaveFieldScript(string script, string id, string table, string column, StringBuilder log)
        {
        }

        /// <summary>
        /// Regenerates one method script, whose segments are owner, field, method type, flow JSON
        /// and optional parameters. It returns true and sets result only when all of these hold:
        /// the type is aqnj or ajvb, a fourth segment exists, the flow parses into a catalog, and
        /// the rendered code passes validation. Every other case returns false and leaves result as
        /// the caller set it.
        /// </summary>
        private static bool ConvertMethodScript(string script, DallaRen.LanguageType language, string scriptKey, ref string result, StringBuilder log)
        {
            if (script.Contains(AppEnvironment.SplitMethodScript))
            {
                // Callers check only that a separator is present, but the code below reads three
                // parts unconditionally, so the input needs at least two separators.
                string[] parts = script.Split(AppEnvironment.SplitMethodScript, StringSplitOptions.None);
                // 方法得分5段
                // 通用 类,字段,方法(四种类型),方法编号 自定义控件特有参数 
                // 通用 对象,字段,方法(对象型),方法编号
                string owner = parts[0];
                string field = parts[1];
                string methodType = parts[2];
                // Owners starting with aijc are left unchanged.
                if (owner.StartsWith(FlowKeys.aijc()))
                {
                    return false;
                }
                // Five parts give the definition from parts[3] and the parameters from parts[4].
                // Four parts still convert, with the parameters left as ahpr(). Three parts return
                // false.
                if ((methodType == FlowKeys.aqnj() || methodType == FlowKeys.ajvb()) && parts.Length > 3)
                {
                    string definition = parts[3];
                    // A fresh builder keeps this definition's graph state apart, since this static
                    // method has no instance of its own.
                    FlowScriptBuilder builder = new FlowScriptBuilder();
                    ItemCatalog catalog = builder.ParseFlowDefinition(definition);
                    if (catalog == null)
                    {
                        return false;
                    }
                    // The catalog is serialised before rendering. RenderModel takes field and
                    // extra by ref, and the possibly updated field is what goes into the joined
                    // result.
                    string catalogJson = catalog.ToJson();
                    string extra = FlowKeys.ahpr();
                    string code = ScriptCodeGen.RenderModel(catalog, AppEnvironment.CurGlobal, language, ref field, ref extra);
                    // JavaScript code goes to ScriptValidator.ParserJs and anything else to
                    // ScriptParser.Validate. A failed check returns false, so the stored script is
                    // not replaced.
                    if (language == DallaRen.LanguageType.JavaScript)
                    {
                        if (!ScriptValidator.ParserJs(code, FlowKeys.ahpr(), 2, scriptKey, log))
                        {
                            return false;
                        }
                    }
                    else if (!ScriptParser.Validate(code, scriptKey, 2, FlowKeys.ahpr(), log))
                    {
                        return false;
                    }
                    string parameters = FlowKeys.ahpr();
                    // With only four parts there is no parameter segment, and parameters stays
                    // ahpr().
                    if (parts.Length > 4)
                    {
                        parameters = parts[4];
                    }
                    // For ajvb, the owner replaces the rendered code in the first segment, so the
                    // code produced above serves only for validation here. Six segments are joined
                    // with the separator, the last being ahpr().
                    if (methodType == FlowKeys.ajvb())
                    {
                        code = owner;
                        string joined = string.Join(AppEnvironment.SplitMethodScript, new string[]
                        {
                            code,
                            field,
                            methodType,
                            catalogJson,
                            parameters,
                            FlowKeys.ahpr()
                        });
                        result = joined;
                    }
                    else
                    {
                        // Other types are joined by SheetCodeGenerator, with the rendered code
                        // first.
                        string joined = SheetCodeGenerator.JoinMethodScript(code, field, catalogJson, parameters, FlowKeys.ahpr());
                        result = joined;
                    }
                    return true;
                }
            }
            return false;
        }

        // 检测特殊脚本，如数据字典表内容,要放在新版主控机脚本之前
        internal static void ConvertAll()
        {
            // Parameterless overload, separate from ConvertAll(InstallContext). It reads every
            // report main through the data-access class, and a failed read throws before any
            // report is checked.
            SysReportMainDal dal = new SysReportMainDal();
            StringBuilder log = new StringBuilder();
            List<SysReportMain> reports = null;
            if (!dal.SelectList(out reports, ref log))
            {
                throw new Exception(FlowKeys.bdac());
            }
            foreach (SysReportMain report in reports)
            {
                // Only reports whose SerialNo equals bdad are checked, and the string inspected is
                // their DatabaseName.
                if (report.SerialNo == FlowKeys.bdad())
                {
                    CheckReportScript(report.DatabaseName);
                }
            }
        }

        private static void CheckReportScript(string script)
        {
            // Acts only when there are at least five parts and the method type is aqnj. The
            // definition is parsed and rendered as ZmScript, and a null catalog ends the check
            // quietly. Returned values are not kept and nothing is written back, while exceptions
            // from parsing or rendering reach ConvertAll.
            if (script.Contains(AppEnvironment.SplitMethodScript))
            {
                string[] parts = script.Split(AppEnvironment.SplitMethodScript, StringSplitOptions.None);
                string methodType = parts[2];
                if (methodType == FlowKeys.aqnj())
                {
                    if (parts.Length > 4)
                    {
                        string definition = parts[3];
                        FlowScriptBuilder builder = new FlowScriptBuilder();
                        ItemCatalog catalog = builder.ParseFlowDefinition(definition);
                        if (catalog == null)
                        {
                            return;
                        }
                        catalog.ToJson();

                        string field = FlowKeys.ahpr();
                        string extra = FlowKeys.ahpr();
                        ScriptCodeGen.RenderModel(catalog, AppEnvironment.CurGlobal, DallaRen.LanguageType.ZmScript, ref field, ref extra);
                    }
                }
            }
        }

        // 新主控机解析json
        internal ItemCatalog ParseFlowDefinition(string json)
        {
            // JsonDocument.Parse throws JsonException on malformed text, and the exception
            // propagates to the caller. A definition with any entry under the bdae or bdaf keys
            // returns null, which makes ConvertMethodScript report no change. Otherwise the graph
            // is built from the root element.
            JsonElement root = JsonDocument.Parse(json, new JsonDocumentOptions()).RootElement;
            TextJsonGetData data = new TextJsonGetData();
            data.RootElement = root;
            List<IGetData> firstBlocks = data.GetIGetDataListValue(FlowKeys.bdae());
            List<IGetData> secondBlocks = data.GetIGetDataListValue(FlowKeys.bdaf());
            if (firstBlocks.Count > 0 || secondBlocks.Count > 0)
            {
                return null;
            }
            ItemCatalog catalog = this.BuildFlowDefinition(data);
            return catalog;
        }

        /// <summary>
        /// Instance overload that returns sourceNodes. It shares its name with the static
        /// ConvertReports and is told apart by its empty parameter list; BuildFlowDefinition
        /// iterates through it.
        /// </summary>
        internal List<IGetData> ConvertReports()
        {
            return this.sourceNodes;
        }

        internal void SetSourceNodes(List<IGetData> nodes)
        {
            this.sourceNodes = nodes;
        }

        /// <summary>
        /// Instance overload that returns startNodes, the link records. It shares its name with the
        /// static method, and FindStartNodesFor and BuildFlowDefinition go through it rather than
        /// the field.
        /// </summary>
        internal List<IGetData> ConvertGlobalFieldTypes()
        {
            return this.startNodes;
        }

        internal void SetStartNodes(List<IGetData> nodes)
        {
            this.startNodes = nodes;
        }

        internal List<IGetData> GetFlowNodes()
        {
            return this.flowNodes;
        }

        internal void SetFlowNodes(List<IGetData> nodes)
        {
            this.flowNodes = nodes;
        }

        /// <summary>
        /// Read by BuildFlowDefinition once the source list has been partitioned.
        /// </summary>
        internal IGetData GetRootNode()
        {
            return this.rootNode;
        }

        internal void SetRootNode(IGetData node)
        {
            this.rootNode = node;
        }

        internal LineEndWriter GetDefaultTarget()
        {
            return this.defaultTarget;
        }

        internal void SetDefaultTarget(LineEndWriter target)
        {
            this.defaultTarget = target;
        }

        /// <summary>
        /// Partitions the bdag list, builds the tree from the root, and returns a catalog holding
        /// that single entry plus the field sets held by the registry. It must run before any
        /// BuildNode call, because the lookups read the lists set here.
        /// </summary>
        internal ItemCatalog BuildFlowDefinition(IGetData data)
        {
            this.SetSourceNodes(data.GetIGetDataListValue(FlowKeys.bdag()));
            // The link list, the flow list and the registry items are reset on each call. rootNode
            // is overwritten only when a matching entry is found.
            this.SetStartNodes(new List<IGetData>());
            this.SetFlowNodes(new List<IGetData>());
            this.registry.SetItems(new List<TextFieldSet>());
            foreach (IGetData node in this.ConvertReports())
            {
                string kind = node.GetStringValue(FlowKeys.awkf());
                // Entries of kind bcmd are links, and every other entry is a flow node. An aifp or
                // ajvx entry also becomes the root, with the last such entry winning.
                if (kind == FlowKeys.bcmd())
                {
                    this.ConvertGlobalFieldTypes().Add(node);
                }
                else
                {
                    if (kind == FlowKeys.aifp() || kind == FlowKeys.ajvx())
                    {
                        this.SetRootNode(node);
                    }
                    this.GetFlowNodes().Add(node);
                }
            }
            // A missing root gives a null tree, and the catalog then holds a null entry.
            CodeNode root = this.BuildNode(this.GetRootNode());
            if (root != null)
            {
                // MinValue and MaxValue are capped at 10: 25 becomes 10 and 7 stays 7. Null stays
                // null, because GetValueOrDefault gives 0, which fails the comparison. The
                // non-short-circuit & evaluates both sides but gives the same outcome.
                int? value = root.MinValue;
                int limit = 10;
                if (value.GetValueOrDefault() > limit & value.HasValue)
                {
                    root.MinValue = 10;
                }
                value = root.MaxValue;
                limit = 10;
                if (value.GetValueOrDefault() > limit & value.HasValue)
                {
                    root.MaxValue = 10;
                }
            }
            return new ItemCatalog()
            {
                Entries = { root },
                FieldSets = this.registry.GetItems()
            };
        }

        /// <summary>
        /// Linear scan of flowNodes for the first node whose ajwg value equals id. It returns null
        /// when none matches, and link records are never returned.
        /// </summary>
        internal IGetData FindFlowNodeById(string id)
        {
            foreach (IGetData node in this.GetFlowNodes())
            {
                if (node.GetStringValue(FlowKeys.ajwg()) == id)
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns, in source order, the links whose ajvx reference carries this node's ajwg id in
        /// its axau field. Callers then follow each link's bdai reference to reach the node on the
        /// other side.
        /// </summary>
        internal List<IGetData> FindStartNodesFor(IGetData node)
        {
            List<IGetData> links = new List<IGetData>();
            foreach (IGetData link in this.ConvertGlobalFieldTypes())
            {
                if (link.GetIGetDataValue(FlowKeys.ajvx()).GetStringValue(FlowKeys.axau()) == node.GetStringValue(FlowKeys.ajwg()))
                {
                    links.Add(link);
                }
            }
            return links;
        }

        /// <summary>
        /// Follows the one link leaving node. Zero or several links throw bdah. An unknown target
        /// id gives a null target, which BuildNode turns into null.
        /// </summary>
        internal CodeNode BuildNodeForReference(IGetData node)
        {
            List<IGetData> links = this.FindStartNodesFor(node);
            if (links.Count != 1)
            {
                throw new Exception(FlowKeys.bdah());
            }
            IGetData target = this.FindFlowNodeById(links[0].GetIGetDataValue(FlowKeys.bdai()).GetStringValue(FlowKeys.axau()));
            CodeNode result = this.BuildNode(target);
            return result;
        }

        /// <summary>
        /// Recursively turns one flow node, and whatever follows it through links, into a CodeNode.
        /// Null data and the kinds aifr, bcvq, bcvp and bcvs yield null. Kind aifp is skipped by
        /// building its single successor. Other kinds are created by FlowModelRegister and wired
        /// according to their kind.
        /// </summary>
        private CodeNode BuildNode(IGetData data)
        {
            if (data == null)
            {
                return null;
            }
            string kind = data.GetStringValue(FlowKeys.awkf());
            if (kind == FlowKeys.aifp())
            {
                return this.BuildNodeForReference(data);
            }
            if (kind == FlowKeys.aifr())
            {
                return null;
            }
            // Kinds ahuv and ahvc become a script node whose value is ahzo for ahuv and aiac for
            // ahvc. No successor is attached to them.
            if (kind == FlowKeys.ahuv() || kind == FlowKeys.ahvc())
            {
                ScriptNode scriptNode = FlowModelRegister._CreateShape(FlowKeys.awua()) as ScriptNode;
                scriptNode.SetValue(kind == FlowKeys.ahuv() ? FlowKeys.ahzo() : FlowKeys.aiac());
                return scriptNode;
            }
            if (kind == FlowKeys.bcvq())
            {
                return null;
            }
            if (kind == FlowKeys.bcvp())
            {
                return null;
            }
            if (kind == FlowKeys.bcvs())
            {
                return null;
            }
            // When the register has no shape for the kind, node is null, and only the bcvr branch
            // further down can produce a result.
            CodeNode node = FlowModelRegister._CreateShape(kind);
            if (node != null)
            {
                // Node data is loaded with the shared registry before the kind-specific wiring
                // below.
                node.LoadWithContext(data, this.registry);
                if (kind == FlowKeys.ahvx())
                {
                    // For kind ahvx, the loaded section supplies its condition groups and a fresh
                    // table node receives the result. Group i pairs with the link at index i, so
                    // there must be enough links for every group used, or NodeAt throws.
                    TableNode table = FlowModelRegister._CreateShape(FlowKeys.aqgo()) as TableNode;
                    table.ApplyDefaults(this.registry);
                    List<IGetData> links = this.FindStartNodesFor(data);
                    List<CodeNode> targets = new List<CodeNode>();
                    // Every outgoing link is built first, in link order, even links that no group
                    // later uses.
                    foreach (IGetData link in links)
                    {
                        IGetData targetData = this.FindFlowNodeById(link.GetIGetDataValue(FlowKeys.bdai()).GetStringValue(FlowKeys.axau()));
                        CodeNode targetNode = this.BuildNode(targetData);
                        targets.Add(targetNode);
                    }
                    SectionNode section = ((SectionNode)node);
                    List<StatementGroup> groups = section.Groups;
                    // Group 0 always supplies the first condition, and target 0 supplies its
                    // branch, so groups must not be empty.
                    NodeBase firstCondition = this.BuildGroupExpression(groups[0]);
                    LineEndWriter firstTarget = this.NodeAt(targets, 0);
                    List<NodeBase> conditions = new List<NodeBase>();
                    List<LineEndWriter> branches = new List<LineEndWriter>();
                    if (groups.Count > 1)
                    {
                        // Example: groups g0, g1 and g2, with g2 multi-line, give one extra
                        // condition and branch from g1, and target 2 as the footer. A multi-line
                        // group ends the scan whether or not its footer is null, and IsEnabled is
                        // set only when the footer is not null.
                        for (int index = 1; index < groups.Count; index++)
                        {
                            StatementGroup group = groups[index];
                            if (group.IsMultiLine())
                            {
                                table.FooterNode(this.NodeAt(targets, index));
                                if (table.FooterNode() == null)
                                {
                                    break;
                                }
                                table.IsEnabled(true);
                                break;
                            }
                            else
                            {
                                NodeBase condition = this.BuildGroupExpression(group);
                                conditions.Add(condition);
                                branches.Add(this.NodeAt(targets, index));
                            }
                        }
                    }
                    // Items is called once with the conditions and once with the branches. Count
                    // is the number of extra branches, excluding the first branch and the footer.
                    table.KeyNode(firstCondition);
                    table.ItemNode(firstTarget);
                    table.Items(conditions);
                    table.Items(branches);
                    table.Count(branches.Count);
                    node = table;
                    // The successor is found by walking first links until a node of kind bcvq is
                    // reached, and its build result becomes Child.
                    IGetData nextData = this.FindNextNodeOfType(data, FlowKeys.bcvq());
                    CodeNode nextNode = this.BuildNode(nextData);
                    node.Child = nextNode as LineEndWriter;
                }
                else if (kind == FlowKeys.bcwa() || kind == FlowKeys.awrk() || kind == FlowKeys.aqif())
                {
                    // For bcwa, awrk and aqif, the links split into named bindings and one follow
                    // link. The bindings are built as child expressions, and the follow link
                    // becomes Child.
                    Dictionary<string, IGetData> bindings = new Dictionary<string, IGetData>();
                    IGetData followData = this.CollectBindings(data, bindings);
                    Dictionary<string, NodeBase> children = new Dictionary<string, NodeBase>();
                    foreach (string key in bindings.Keys)
                    {
                        IGetData childData = bindings[key];
                        NodeBase child = this.BuildNode(childData) as NodeBase;
                        if (child != null)
                        {
                            children.Add(key, child);
                            // Key bdaj fills the first child slot and bdak the second: on
                            // ScriptStep for awrk and on TripleChildNode for bcwa. For aqif the
                            // children go only through ReadChildren below. Children that build to
                            // null are left out.
                            if (key == FlowKeys.bdaj())
                            {
                                if (kind == FlowKeys.awrk())
                                {
                                    ((ScriptStep)node).Primary(child);
                                }
                                else if (kind == FlowKeys.bcwa())
                                {
                                    ((TripleChildNode)node).SetSecond(child);
                                }
                            }
                            else if (key == FlowKeys.bdak())
                            {
                                if (kind == FlowKeys.awrk())
                                {
                                    ((ScriptStep)node).Secondary(child);
                                }
                                else if (kind == FlowKeys.bcwa())
                                {
                                    ((TripleChildNode)node).SetThird(child);
                                }
                            }
                        }
                    }
                    if (kind == FlowKeys.aqif())
                    {
                        // When the bdal value equals ahxe, the aqif node is replaced by a freshly
                        // loaded bcwh shape before its children are read.
                        if (data.GetStringValue(FlowKeys.bdal()) == FlowKeys.ahxe())
                        {
                            node = FlowModelRegister._CreateShape(FlowKeys.bcwh());
                            node.LoadWithContext(data, this.registry);
                        }
                        ((FormElement)node).ReadChildren(data, this.registry, children);
                    }
                    if (followData != null)
                    {
                        CodeNode followNode = this.BuildNode(followData);
                        node.Child = followNode as LineEndWriter;
                    }
                }
                else if (kind == FlowKeys.awrl())
                {
                    // Kind awrl takes its single linked node as header and sets no Child.
                    LineEndWriter header = this.BuildNodeForReference(data) as LineEndWriter;
                    ((FormBlock)node).Header(header);
                }
                else
                {
                    // Every other created kind requires exactly one outgoing link, and the node
                    // built from it becomes Child.
                    CodeNode childNode = this.BuildNodeForReference(data);
                    node.Child = childNode as LineEndWriter;
                }
            }
            else if (kind == FlowKeys.bcvr())
            {
                // Kind bcvr has no registered shape and is assembled here from its text fields: a
                // label, a registry binding for owner and field, and a body from its single
                // outgoing link.
                string mode = data.GetStringValue(FlowKeys.akmj());
                string fieldName = data.GetStringValue(FlowKeys.atmz());
                string ownerName = data.GetStringValue(FlowKeys.bbon());
                string labelText = data.GetStringValue(FlowKeys.bdam());
                string compareText = data.GetStringValue(FlowKeys.alpa());
                string valueText = data.GetStringValue(FlowKeys.bdan());
                PlainText labelNode = FlowModelRegister._CreateShape(FlowKeys.bcvw()) as PlainText;
                labelNode.ApplyDefaults(this.registry);
                labelNode.SetText(labelText);
                string binding = this.registry.AddType(ownerName, fieldName, FlowKeys.ahpr(), FlowKeys.ahpr());
                LineEndWriter body = this.BuildNodeForReference(data) as LineEndWriter;
                // Mode aift gives a pair node of label and body. Any other mode gives a composite
                // of label, compare text and value text, with the body as fallback.
                if (mode == FlowKeys.aift())
                {
                    PairNode pair = FlowModelRegister._CreateShape(FlowKeys.aqhx()) as PairNode;
                    pair.ApplyDefaults(this.registry);
                    pair.BindingName = binding;
                    pair.SetChildNode(labelNode);
                    pair.SetExtraNode(body);
                    node = pair;
                }
                else
                {
                    CompositeNode composite = FlowModelRegister._CreateShape(FlowKeys.bcyc()) as CompositeNode;
                    composite.ApplyDefaults(this.registry);
                    composite.BindingName = binding;
                    composite.SetPrimaryChild(labelNode);
                    // When aiwx is found, the value text is cut at each '+' and the last piece is
                    // kept, so 'a+b+c' becomes 'c'.
                    if (valueText.Contains(FlowKeys.aiwx()))
                    {
                        string[] valueParts = valueText.Split('+', StringSplitOptions.None);
                        valueText = valueParts[valueParts.Length - 1];
                    }
                    // When any of the three keys occurs, the compare text is cut at every '=', '<'
                    // or '>' and the last piece is kept. For 'x>=5' the pieces are 'x', '' and
                    // '5', so '5' remains.
                    if (compareText.Contains(FlowKeys.ahyg()) || compareText.Contains(FlowKeys.aihh()) || compareText.Contains(FlowKeys.aihj()))
                    {
                        string[] compareParts = compareText.Split('=', '<', '>');
                        compareText = compareParts[compareParts.Length - 1];
                    }
                    PlainText compareNode = FlowModelRegister._CreateShape(FlowKeys.bcvw()) as PlainText;
                    compareNode.ApplyDefaults(this.registry);
                    compareNode.SetText(compareText);
                    composite.SetSecondaryChild(compareNode);
                    PlainText valueNode = FlowModelRegister._CreateShape(FlowKeys.bcvw()) as PlainText;
                    valueNode.ApplyDefaults(this.registry);
                    valueNode.SetText(valueText);
                    composite.SetTertiaryChild(valueNode);
                    composite.SetFallbackNode(body);
                    node = composite;
                }
                // The successor is the first node of kind bcvs reached through first links, and
                // its build result becomes Child.
                IGetData nextData = this.FindNextNodeOfType(data, FlowKeys.bcvs());
                LineEndWriter next = this.BuildNode(nextData) as LineEndWriter;
                node.Child = next;
            }
            return node;
        }

        private LineEndWriter NodeAt(List<CodeNode> nodes, int index)
        {
            // An index past the end throws ArgumentOutOfRangeException. A target that is null, or
            // is not a LineEndWriter, gives null.
            return nodes[index] as LineEndWriter;
        }

        private NodeBase BuildGroupExpression(StatementGroup group)
        {
            // Mode 0 with one invocation returns that invocation's expression. With two or more, a
            // key-value spec joins only the first two, labelled aidf when Kind is 1 or more and
            // ahzh otherwise. Mode 1 wraps the group's text. Mode 0 with no invocations, and any
            // other mode, give null.
            if (group.Mode() == 0)
            {
                List<Invocation> items = group.Invocations;
                if (items.Count == 1)
                {
                    return this.BuildItemExpression(items[0]);
                }
                if (items.Count > 1)
                {
                    KeyValueSpec spec = FlowModelRegister._CreateShape(FlowKeys.awtx()) as KeyValueSpec;
                    spec.ApplyDefaults(this.registry);
                    if (group.Kind() >= 1)
                    {
                        spec.Label = FlowKeys.aidf();
                    }
                    else
                    {
                        spec.Label = FlowKeys.ahzh();
                    }
                    spec.KeyType = this.BuildItemExpression(items[0]);
                    spec.ValueType = this.BuildItemExpression(items[1]);
                    return spec;
                }
            }
            else if (group.Mode() == 1)
            {
                PlainText text = FlowModelRegister._CreateShape(FlowKeys.bcvw()) as PlainText;
                text.ApplyDefaults(this.registry);
                text.SetText(group.Text());
                return text;
            }
            return null;
        }

        private NodeBase BuildItemExpression(Invocation item)
        {
            // Instance shortcut that passes this builder's registry.
            return BuildItemExpression(item, this.registry);
        }

        public static NodeBase BuildItemExpression(Invocation item, TypeRegistry types)
        {
            // Builds the operand from Source, then wraps it by operator. asmp returns the operand
            // unchanged, and asmo, bdao and ajbw wrap it as a member, element or inner type spec.
            // Any other operator gives a dictionary spec with the operand as key and the argument
            // segments as value, labelled by operator, with aiav when none of the five listed
            // operators matches.
            NodeBase target = BuildOperandExpression(item.Source, types);
            if (item.Operator() == FlowKeys.asmp())
            {
                return target;
            }
            if (item.Operator() == FlowKeys.asmo())
            {
                MemberTypeSpec member = FlowModelRegister._CreateShape(FlowKeys.aqip()) as MemberTypeSpec;
                member.ApplyDefaults(types);
                member.MemberType = target;
                return member;
            }
            if (item.Operator() == FlowKeys.bdao())
            {
                ElementTypeSpec element = FlowModelRegister._CreateShape(FlowKeys.bcys()) as ElementTypeSpec;
                element.ApplyDefaults(types);
                element.ElementType = target;
                return element;
            }
            if (item.Operator() == FlowKeys.ajbw())
            {
                InnerTypeSpec inner = FlowModelRegister._CreateShape(FlowKeys.bcyt()) as InnerTypeSpec;
                inner.ApplyDefaults(types);
                inner.InnerType = target;
                return inner;
            }
            // Argument segments are built only on the dictionary path, after every wrapping
            // operator has been ruled out.
            NodeBase arguments = Operand.BuildModel(item.ArgumentSegments, types);
            DictionaryTypeSpec spec = FlowModelRegister._CreateShape(FlowKeys.aqgp()) as DictionaryTypeSpec;
            spec.ApplyDefaults(types);
            spec.KeyType = target;
            spec.ValueType = arguments;
            if (item.Operator() == FlowKeys.ahwm())
            {
                spec.Label = FlowKeys.aicy();
            }
            else if (item.Operator() == FlowKeys.aihh())
            {
                spec.Label = FlowKeys.aicm();
            }
            else if (item.Operator() == FlowKeys.ahwi())
            {
                spec.Label = FlowKeys.aicn();
            }
            else if (item.Operator() == FlowKeys.aihj())
            {
                spec.Label = FlowKeys.aibk();
            }
            else if (item.Operator() == FlowKeys.ahvw())
            {
                spec.Label = FlowKeys.aibl();
            }
            else
            {
                spec.Label = FlowKeys.aiav();
            }
            return spec;
        }

        public static NodeBase BuildOperandExpression(ContainerReader reader, TypeRegistry types)
        {
            // Kind alpx gives a named value holding the registry variable for the path. Kind alqb
            // gives a pair holding that variable and the column. Other kinds return null, so the
            // caller's spec gets a null operand.
            if (reader.GetKind() == FlowKeys.alpx())
            {
                NamedValueNode named = FlowModelRegister._CreateShape(FlowKeys.aqij()) as NamedValueNode;
                named.ApplyDefaults(types);
                named.SetValue(types.GetOrAddVariable(reader.GetPath()));
                return named;
            }
            else if (reader.GetKind() == FlowKeys.alqb())
            {
                PairStringNode pair = FlowModelRegister._CreateShape(FlowKeys.awre()) as PairStringNode;
                pair.ApplyDefaults(types);
                pair.SecondValue = types.GetOrAddVariable(reader.GetPath());
                pair.FirstValue = reader.GetColumn();
                return pair;
            }
            return null;
        }

        private IGetData FindNextNodeOfType(IGetData node, string kind)
        {
            // Walks forward through the first outgoing link of each node until one of the
            // requested kind is found; the start node itself is never matched. It returns null
            // when a node has no links or a link target id is unknown.
            List<IGetData> links = this.FindStartNodesFor(node);
            if (links.Count > 0)
            {
                IGetData next = this.FindFlowNodeById(links[0].GetIGetDataValue(FlowKeys.bdai()).GetStringValue(FlowKeys.axau()));
                if (next != null)
                {
                    if (next.GetStringValue(FlowKeys.awkf()) == kind)
                    {
                        return next;
                    }
                    return this.FindNextNodeOfType(next, kind);
                }
            }
            return null;
        }

        internal virtual IGetData CollectBindings(IGetData node, Dictionary<string, IGetData> bindings)
        {
            // Sorts this node's outgoing links. Links whose source and target ports are both awhq
            // are bindings stored under their bdap name; for a repeated name the first link wins,
            // and a null target is still stored. Any other link is the follow link, and when
            // several exist the last one is returned.
            IGetData follow = null;
            foreach (IGetData link in this.FindStartNodesFor(node))
            {
                string sourcePort = link.GetStringValue(FlowKeys.akmj());
                string targetPort = link.GetStringValue(FlowKeys.aqng());
                if (sourcePort == FlowKeys.awhq() && targetPort == FlowKeys.awhq())
                {
                    string name = link.GetStringValue(FlowKeys.bdap());
                    if (!bindings.ContainsKey(name))
                    {
                        IGetData target = this.FindFlowNodeById(link.GetIGetDataValue(FlowKeys.bdai()).GetStringValue(FlowKeys.axau()));
                        bindings.Add(name, target);
                    }
                }
                else
                {
                    follow = this.FindFlowNodeById(link.GetIGetDataValue(FlowKeys.bdai()).GetStringValue(FlowKeys.axau()));
                }
            }
            return follow;
        }

        /// <summary>
        /// One registry is passed to every node built by this instance. BuildFlowDefinition clears
        /// its items, and those items become the catalog's FieldSets.
        /// </summary>
        internal TypeRegistry registry = new TypeRegistry();
    }
}
