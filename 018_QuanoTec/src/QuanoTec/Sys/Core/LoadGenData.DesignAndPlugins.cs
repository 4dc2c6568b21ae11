/*
 * Generates design configuration and auxiliary code for a project. BuildFormDesign parses a form's
 * view-script JSON. When parsing found a column but no field, it adds a bound data-view designer
 * and a matching form-field record, then writes the script back. The DesignConfigReplace methods
 * move the first data item tagged with the init owner into the cell items of online free pages,
 * and cache master records by page code while doing so. Most other methods share one pattern: load
 * records from a service, then drive a generator per record through its setters, InitializeWriter
 * and SaveFile, with the first language set switched to ZmScript and debug mode forced on until
 * the save is done. ResolveColumnTables finds the main, detail and combine tables that table
 * generation needs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using DallaRen;
using QuanoTec.Util;
using ca = Core2.ResourceKeys;
using PreCompileWrapper = Core.PreCompileWrapper;
using JsonDesignLoader = Core.JsonDesignLoader;
using PageBuilder = Core.PageBuilder;
using ModelRegistry2 = Core.ModelRegistry2;
using BindingEntry = Core.BindingEntry;
using NameHelpers = Core.NameHelpers;
using XmlDependencyWriter = Core.XmlDependencyWriter;
using JsonDependencyWriter = Core.JsonDependencyWriter;
using FormFieldService = Services.FormFieldService;
using ColumnService = Services.ColumnService;
using SetFormService = Services.SetFormService;
using FreePageService = Services.FreePageService;
using SetJobService = Services.SetJobService;
using ConnectorService = Services.ConnectorService;
using PickListService = Services.PickListService;
using SetTableService = Services.SetTableService;
using FlowDefineCore = Services.FlowDefineCore;
using SystemDataCache = DataAccess2.SystemDataCache;
using SheetCodeGenerator = DataAccess2.SheetCodeGenerator;
using PluginXmlEditor = DataAccess2.PluginXmlEditor;
using DataListModel = Models.DataListModel;
using FitCellDesignModel = Containers.FitCellDesignModel;
using DataViewDesigner = PageGeneration.DataViewDesigner;
using ModelHelper = App.Export.ModelHelper;
using PageOptions = App.Codegen.PageOptions;
using SectionOptions = App.Codegen.SectionOptions;
using SettingsCodeTemplate = App.Codegen.SettingsCodeTemplate;
using WebSocketGenerator = CodeGeneration.WebSocketGenerator;
using JobTemplate = CodeGeneration.JobTemplate;
using ConnectorScriptWriter = CodeGeneration.ConnectorScriptWriter;
using PickServiceGenerator = CodeGeneration.PickServiceGenerator;
using SettingsFileWriter = CodeGeneration.SettingsFileWriter;
using UiTranslationWriter = CodeGeneration.UiTranslationWriter;
namespace QuanoTec.Sys.Core
{
    /// <summary>
    /// 负责处理生成中的附属功能
    /// </summary>
    public partial class LoadGenData
    {
        /// <summary>
        /// Rebuilds one form's design script. An empty or short script, or one containing the
        /// gridlist layout marker, is skipped and only recorded. Otherwise the method loads the
        /// form's fields and columns and parses the script through a loader. It may add a data-view
        /// designer bound to the first column. It then saves the updated script. With save false,
        /// the changes happen only in memory on setForm. Any failed load or save throws, which
        /// abandons the rest of the form.
        /// </summary>
        internal void BuildFormDesign(string cultureTag, QuanoTec.Sys.Model.SysSetForm setForm, PreCompileWrapper wrapper, bool save, StringBuilder sbrMsg)
        {
            // The context carries the source wrapper, its owner, and the field, column and layout
            // state that parsing reads and fills in.
            ColumnBuildContext context = new ColumnBuildContext();
            context.Source = wrapper;
            context.Owner = this;
            string text = setForm.ViewScript;
            // Forms without usable design text are listed in tmpNoDesignConfigForms and left
            // untouched, so no services are called for them.
            if (PageBuilder.IsShortOrEmpty(text))
            {
                tmpNoDesignConfigForms.Add(setForm.Name);
                return;
            }
            // The gridlist layout is treated like a missing design: the name is recorded and the
            // method returns before loading anything.
            if (text.Contains("{data.layout type=\"gridlist\" ")) 
            {
                tmpNoDesignConfigForms.Add(setForm.Name);
                return;
            }
            
            context.Fields = new List<QuanoTec.Sys.Model.SysSetFormField>();
            // Fields are loaded in order for this form by its serial number. A false result throws
            // err_errgen, so a form without loadable fields stops the build here.
            if (!QuanoTec.Sys.Service.BasicInstance<FormFieldService>.Instance.LoadFieldsOrdered(cultureTag, new Model.SysSetFormField() {
                FormSNO = setForm.SerialNo
            }, out context.Fields, ref sbrMsg))
            {
                throw new Exception(ca.err_errgen);
            }

            context.Columns = new List<QuanoTec.Sys.Model.SysSetColumn>();
            // The columns are queried with TableSNO set to the form's SearchFilter value, so that
            // value is used as the table serial number here.
            if (!QuanoTec.Sys.Service.BasicInstance<ColumnService>.Instance.FetchRecord(cultureTag, new QuanoTec.Sys.Model.SysSetColumn()
            {
                TableSNO = setForm.SearchFilter
            }, out context.Columns, ref sbrMsg))
            {
                throw new Exception(ca.err_genparse);
            }
            // Only the first entry of the list that BuildSqlTypeText returns becomes
            // context.Column. An empty list throws err_generror before any design work starts.
            List<QuanoTec.Sys.Model.SysSetColumn> lstPK = QuanoTec.Sys.Model.SysSetColumn.BuildSqlTypeText(context.Columns);
            if (lstPK.Count < 1)
            {
                throw new Exception(ca.err_generror);
            }
            context.Column = lstPK[0];
            // HasField, HasColumn, ListAttribute and LayoutModel are reset before parsing. Their
            // values after ParseJsonInto decide both branches below, so stale values from an
            // earlier call must not leak in.
            context.HasField = false;

            //替换掉设计配置
            DataListModel dataListModel = new DataListModel();
            context.ListAttribute = new QuanoTec.Design.datalistAttr();
            context.HasColumn = false;
            context.LayoutModel = null;
            // The loader built on context.LoadModel is placed on the wrapper before ParseJsonInto,
            // so the parse goes through it and can fill the context.
            context.Source.Item = new JsonDesignLoader(context.LoadModel);
            dataListModel.ParseJsonInto(text, context.Source);
            // This runs only when parsing reported a column and no field. The new designer is then
            // attached to the layout that parsing found, and a missing layout throws err_genfail.
            if (context.HasColumn && !context.HasField)
            {
                //这里将datalist 列表中的 设计加入到当前S-Form表的设计信息中就可以了
                if (context.LayoutModel == null)
                {
                    throw new Exception(ca.err_genfail);
                }
                // Both new designers get their Order from AppEnvironment.NextMaxId, so each one
                // receives a value from that shared sequence.
                FitCellDesignModel sudForm = ModelRegistry2.CreateModel(QuanoTec.Design.ModelTagStyle.fitcellDesigner.ToString()) as FitCellDesignModel;
                sudForm.Order = QuanoTec.Sys.Global.AppEnvironment.NextMaxId();
                sudForm.Binding.LoadScript(ca.si_infoedit);

                DataViewDesigner viewDesigner = ModelRegistry2.CreateModel(QuanoTec.Design.ModelTagStyle.vdataDesigner.ToString()) as DataViewDesigner;
                viewDesigner.Order = QuanoTec.Sys.Global.AppEnvironment.NextMaxId();
                BindingEntry svModel = new BindingEntry();
                svModel.SetBindingName(ca.DefaultBindingName);
                svModel.Mode = QuanoTec.Design.DatasBindingMode.TwoWay;
                // The two-way binding path is composed from the form name and the first column's
                // name, tying the view designer to that column.
                svModel.SetPath(NameHelpers.ComposeBinding(setForm.Name, context.Column.Name));
                ModelHelper.BuildDataProcessAttr(viewDesigner, svModel, context.ListAttribute, context.Column);
                // The new field record points at the first column. RowNo is the column count, so
                // with 4 loaded columns it gets RowNo 4.
                var newFF = new QuanoTec.Sys.Model.SysSetFormField()
                {
                    IsEnabled = true,
                    SerialNo = QuanoTec.Util.Com.SNO.NEW, Name = context.Column.Alias, RowNo = context.Columns.Count, Version = 0, Remark = null, Alignment = Model.AlignType.NA,
                    ColumnSNO = context.Column.SerialNo, Currency = string.Empty, PickListSNO = string.Empty, Display = true, FormSNO = setForm.SerialNo, GlobalSearch = false, QuickSearch = false,
                    Html = string.Empty, IsColumn = true, IsDefultPickList = false, IsViewModel = false, TaSNO = context.Column.Alias, TagType = QuanoTec.Sys.Model.TagType.vdata,
                    ValueFormat = string.Empty, Width = 0, IsDirty = true, IsDelete = false
                };
                newFF.IsEnabled3 = false;
                // The field is persisted only when save is true. If AddRecord fails, the exception
                // is thrown before the designers are attached to the layout.
                if (save && !QuanoTec.Sys.Service.BasicInstance<FormFieldService>.Instance.AddRecord(cultureTag, newFF, ref sbrMsg))
                {
                    throw new Exception(ca.err_gencolumn);
                }
                // The binding is keyed by its own binding name, then the view designer is nested
                // in the fitcell designer, which is appended to the parsed layout.
                viewDesigner.bindings.Add(svModel.GetBindingName(), svModel);
                sudForm.Children.Add(viewDesigner);
                context.LayoutModel.Children.Add(sudForm);
            }
            // The list model is written back whenever parsing found a column, whether or not the
            // designer branch above ran.
            if (context.HasColumn)
            {
                // A fresh process config replaces the parsed one, and the process actions gathered
                // in ListAttribute during parsing are copied across before serializing.
                dataListModel.DataList.ProcessConfig = new QuanoTec.Design.dataProcessConfigAttr();
                dataListModel.DataList.ProcessActions = context.ListAttribute.ProcessActions;
                text = dataListModel.ToJsonText();
                // ViewScript is updated on the in-memory form even when save is false. Only
                // SaveForm makes the change persistent.
                setForm.ViewScript = text;
                if (save && !QuanoTec.Sys.Service.BasicInstance<SetFormService>.Instance.SaveForm(cultureTag, setForm, true, ref sbrMsg))
                {
                    throw new Exception(ca.err_genformcfg);
                }
            }
        }

        /// <summary>
        /// 设置直接加载业务数据模型的实例，Label - inputText - decimalupdown - datetimeedit - dateedit
        /// </summary>
        /// <param name="tagType"></param>
        private QuanoTec.Design.BaseDesignModel CreateTextDesigner(string tagType)
        {
            // A rich-editor designer is chosen for RichEditorTag or xd_open, and a textarea
            // designer for every other tag, including null.
            QuanoTec.Design.BaseDesignModel dbs = null;
            if (tagType == ca.RichEditorTag || tagType == ca.xd_open)
            {
                dbs = ModelRegistry2.CreateModel(QuanoTec.Design.ModelTagStyle.richeditorDesigner.ToString());
            }
            else
            {
                dbs = ModelRegistry2.CreateModel(QuanoTec.Design.ModelTagStyle.textareaDesigner.ToString());
            }
            return dbs;
        }

        /// <summary>
        /// 设置直接加载业务数据模型的实例，Label - inputText - decimalupdown - datetimeedit - dateedit
        /// </summary>
        /// <param name="tagType"></param>
        private QuanoTec.Design.BaseDesignModel CreateDesignerForTag(string tagType)
        {
            // Returns null when tagType is null or matches none of the known tags, so callers must
            // handle a null designer.
            QuanoTec.Design.BaseDesignModel dbs = null;
            if (tagType != null)
            {
                // The switch on length and then on one character only narrows the candidates. Each
                // case still needs an exact match with its resource constant, so a tag with the
                // right length and character but different text yields null.
                switch (tagType.Length)
                {
                    case 5:
                        // For five-character tags, the second character picks the candidate
                        // constant. For example, 'n' leads only to the InputTag comparison.
                        switch (tagType[1])
                        {
                            case 'a':
                                if (tagType == ca.LabelTag)
                                {
                                    dbs = ModelRegistry2.CreateModel(QuanoTec.Design.ModelTagStyle.labelDesigner.ToString());
                                }
                                break;
                            case 'n':
                                if (tagType == ca.InputTag)
                                {
                                    dbs = ModelRegistry2.CreateModel(QuanoTec.Design.ModelTagStyle.inputtextDesigner.ToString());
                                }
                                break;
                            case 'm':
                                if (tagType == ca.image)
                                {
                                    dbs = ModelRegistry2.CreateModel(QuanoTec.Design.ModelTagStyle.ctrimageDesigner.ToString());
                                }
                                break;
                            case 'i':
                                if (tagType == ca.VideoTag)
                                {
                                    dbs = ModelRegistry2.CreateModel(QuanoTec.Design.ModelTagStyle.ctrvideoDesigner.ToString());
                                }
                                break;
                            case 'u':
                                if (tagType == ca.AudioTag)
                                {
                                    dbs = ModelRegistry2.CreateModel(QuanoTec.Design.ModelTagStyle.ctraudioDesigner.ToString());
                                }
                                break;
                        }
                        break;
                    case 4:
                        // Four-character tags are told apart by their first character. TextTag
                        // also maps to the input-text designer, like InputTag.
                        switch (tagType[0])
                        {
                            case 't':
                                if (tagType == ca.TextTag)
                                {
                                    dbs = ModelRegistry2.CreateModel(QuanoTec.Design.ModelTagStyle.inputtextDesigner.ToString());
                                }
                                break;
                            case 'd':
                                if (tagType == ca.DateTag)
                                {
                                    dbs = ModelRegistry2.CreateModel(QuanoTec.Design.ModelTagStyle.ctrdateDesigner.ToString());
                                }
                                break;
                            case 'f':
                                if (tagType == ca.FileTag)
                                {
                                    dbs = ModelRegistry2.CreateModel(QuanoTec.Design.ModelTagStyle.ctrfileDesigner.ToString());
                                }
                                break;
                        }
                        break;
                    case 8:
                        switch (tagType[0])
                        {
                            // Case matters here: 'P' is compared with photpick and 'p' with
                            // picklist, and both produce the picklist designer.
                            case 'P':
                                if (tagType == ca.photpick)
                                {
                                    dbs = ModelRegistry2.CreateModel(QuanoTec.Design.ModelTagStyle.picklistDesigner.ToString());
                                }
                                break;
                            case 'p':
                                if (tagType == ca.picklist)
                                {
                                    dbs = ModelRegistry2.CreateModel(QuanoTec.Design.ModelTagStyle.picklistDesigner.ToString());
                                }
                                break;
                            case 'c':
                                if (tagType == ca.checkbox)
                                {
                                    dbs = ModelRegistry2.CreateModel(QuanoTec.Design.ModelTagStyle.checkboxDesigner.ToString());
                                }
                                break;
                            case 'd':
                                if (tagType == ca.datetime)
                                {
                                    dbs = ModelRegistry2.CreateModel(QuanoTec.Design.ModelTagStyle.ctrdatetimeDesigner.ToString());
                                }
                                break;
                        }
                        break;
                    case 6:
                        // Six characters are compared only with numedt, which yields the
                        // number-input designer.
                        if (tagType == ca.numedt)
                        {
                            dbs = ModelRegistry2.CreateModel(QuanoTec.Design.ModelTagStyle.inputnumberDesigner.ToString());
                        }
                        break;
                }
            }
            return dbs;
        }

        /// <summary>
        /// 替换设计配置
        /// </summary>
        public void DesignConfigReplaceAll()
        {
            // Uses the default culture tag and one master cache shared across all pages, so each
            // page code's master record is loaded once per run.
            string CultureTag = ca.DefaultCultureTag();
            StringBuilder sbrMsg = new StringBuilder();
            Dictionary<string, QuanoTec.Sys.Model.SysMaster> masterlist = new Dictionary<string, QuanoTec.Sys.Model.SysMaster>();
            List<QuanoTec.Sys.Model.SysFreePage> freepagelist = new List<QuanoTec.Sys.Model.SysFreePage>();
            // FreePageService.AddRecord fills freepagelist here. If it returns false, no page is
            // processed.
            if (QuanoTec.Sys.Service.BasicInstance<FreePageService>.Instance.AddRecord(CultureTag, out freepagelist, ref sbrMsg))
            {
                foreach (QuanoTec.Sys.Model.SysFreePage f in freepagelist)
                {
                    // Only online-designed pages are handed on. DesignConfigReplaceSingle
                    // refetches the page and checks the design type again on the fresh copy.
                    if (f.DesignType == Model.DesignTypeEnum.OnLine)
                    {
                        DesignConfigReplaceSingle(CultureTag, masterlist, f, sbrMsg);
                    }
                }
            }
        }

        /// <summary>
        /// 替换一个页面的设计配置
        /// </summary>
        public void DesignConfigReplaceSingle(string CultureTag, Dictionary<string, QuanoTec.Sys.Model.SysMaster> masterList, QuanoTec.Sys.Model.SysFreePage orgPage, StringBuilder sbrMsg)
        {
            // Refetches the page so the conversion works on the stored record rather than on the
            // caller's copy. Nothing happens if the fetch fails or the page is no longer online.
            QuanoTec.Sys.Model.SysFreePage newPage = null;
            if (QuanoTec.Sys.Service.BasicInstance<FreePageService>.Instance.FetchRecord(CultureTag, orgPage, out newPage, ref sbrMsg))
            {
                if (newPage.DesignType == Model.DesignTypeEnum.OnLine)
                {
                    bool bfirstInit = false;
                    QuanoTec.Sys.Model.SysMaster mode = null;
                    // masterList caches master records by PageCode2. On a cache miss, the master
                    // is loaded and bfirstInit is set, so LoadDesignDataForPage knows this is the
                    // first use of that master.
                    if (masterList.ContainsKey(newPage.PageCode2))
                    {
                        mode = masterList[newPage.PageCode2];
                    }
                    else
                    {
                        mode = PageBuilder.LoadMaster(CultureTag, newPage.PageCode2, ref sbrMsg);
                        bfirstInit = true;
                        masterList.Add(newPage.PageCode2, mode);
                    }
                    QuanoTec.Design.PageDataAttr pageData = new QuanoTec.Design.PageDataAttr();
                    PageBuilder.LoadDesignDataForPage(pageData, newPage, mode, bfirstInit);
                    bool bIsModify = false;
                    // The first data item whose OwnerId equals ca.init is converted into a
                    // SectionOptions cell item. Its bindings are saved to a JObject and loaded
                    // back through a fresh wrapper.
                    if (pageData.datalist.DataItems.Count > 0)
                    {
                        foreach (PageOptions sv in pageData.datalist.DataItems)
                        {
                            if (sv.OwnerId == ca.init)
                            {
                                bIsModify = true;
                                var jo = new Newtonsoft.Json.Linq.JObject();
                                var bindingWrapper = new PreCompileWrapper();
                                sv.SaveBindingsJson(jo, bindingWrapper);
                                var newSourceScriptSnippetsDesigner = new SectionOptions();
                                newSourceScriptSnippetsDesigner.LoadBindingsJson(jo, bindingWrapper);
                                pageData.datalist.CellItems.Add(newSourceScriptSnippetsDesigner);
                                // Removing the item changes DataItems during the foreach, so the
                                // break is needed to leave the loop before the enumerator would
                                // throw. Each call therefore converts at most one item.
                                pageData.datalist.DataItems.Remove(sv);
                                break;
                            }
                        }
                    }
                    // The page is written back only when an item was converted, which avoids
                    // rewriting unchanged pages.
                    if (bIsModify)
                    {
                        PageBuilder.SyncFreePageRecord(CultureTag, pageData, newPage, sbrMsg);
                    }
                }
            }
        }

        /// <summary>
        /// Loads free pages by the raw IndexScript field with IndexScriptFilter, then processes
        /// each one by serial number, so every page is refetched inside FreePageGetSetDataReplace.
        /// </summary>
        public static void TestReplaceUnderLine()
        {
            List<QuanoTec.Sys.Model.SysFreePage> freepagelist;
            StringBuilder sbrMsg = new StringBuilder();
            if (QuanoTec.Sys.Service.BasicInstance<FreePageService>.Instance.LoadListByRawField(QuanoTec.Sys.Global.AppEnvironment.CultureTag, "IndexScript", ca.IndexScriptFilter, out freepagelist, ref sbrMsg))
            {
                foreach (QuanoTec.Sys.Model.SysFreePage f in freepagelist)
                {
                    FreePageGetSetDataReplace(QuanoTec.Sys.Global.AppEnvironment.CultureTag, f.SerialNo, sbrMsg);
                }
            }
        }

        /// <summary>
        /// Fetches the page by serial number and normalizes its fields. RemovePage is called only
        /// after NormalizePageFields returns true, and a failed fetch or normalization leaves the
        /// page as it was.
        /// </summary>
        public static void FreePageGetSetDataReplace(string CultureTag, string sno, StringBuilder sbrMsg)
        {
            bool bIsDesignConfig = true;
            QuanoTec.Sys.Model.SysFreePage fp;
            if (QuanoTec.Sys.Service.BasicInstance<FreePageService>.Instance.FetchRecord(CultureTag, new Model.SysFreePage() { SerialNo = sno }, out fp, ref sbrMsg))
            {
                if (QuanoTec.Sys.Service.BasicInstance<FreePageService>.Instance.NormalizePageFields(CultureTag, fp, ref sbrMsg))
                {
                    if (bIsDesignConfig)
                    {
                        QuanoTec.Sys.Service.BasicInstance<FreePageService>.Instance.RemovePage(CultureTag, fp, ref sbrMsg);
                    }
                }
            }
        }

        #region JobFramework

        /// <summary>
        /// Each job returned for the product name is generated in list order. If the list cannot be
        /// loaded, no job code is produced.
        /// </summary>
        private void ProcessJobs(SystemDataCache dataCache, StringBuilder sbrMsg)
        {
            List<QuanoTec.Sys.Model.SysSetJob> lst;
            if (QuanoTec.Sys.Service.BasicInstance<SetJobService>.Instance.AddRecord(dataCache.GetProductName(), out lst, ref sbrMsg))
            {
                foreach (QuanoTec.Sys.Model.SysSetJob setJob in lst)
                {
                    GenerateJobCode(dataCache, setJob, sbrMsg);
                }
            }
        }

        /// <summary>
        /// 取出所有WebSocket配置列表
        /// </summary>
        public List<QuanoTec.Sys.Model.SysSetWebSocket> SelectSetWebSocketList(string cultureTag, StringBuilder sbrMsg)
        {
            // Returns an empty list rather than null when loading fails, so callers can iterate
            // the result without a check.
            List<QuanoTec.Sys.Model.SysSetWebSocket> lst;
            if (QuanoTec.Sys.Service.BasicInstance<QuanoTec.Sys.Service.SysSetWebSocketService>.Instance.AddRecord(cultureTag, out lst, ref sbrMsg))
            {
                return lst;
            }
            return new List<QuanoTec.Sys.Model.SysSetWebSocket>();
        }

        #endregion JobFramework

        #region SystemPluginCode

        /// <summary>
        /// A null or empty plugin list does nothing. The plugin directory is read once and shared
        /// by all plugins.
        /// </summary>
        private void ProcessPluginAssemblies(SystemDataCache dataCache, StringBuilder sbrMsg)
        {
            var apps = QuanoTec.Sys.Formula.FrameRegister.GetPluginAssemblyList();
            if (apps != null && apps.Count > 0)
            {
                var ss = QuanoTec.Sys.Formula.FrameRegister.GetPluginDirectory();
                foreach (var app in apps)
                {
                    // A plugin is generated only when at least one language is flagged for it and
                    // IsGenPlugin on the global settings returns true for its name.
                    if (app.CsharpGenCode.IsGenCode || app.PhpGenCode.IsGenCode || app.JavaGenCode.IsGenCode)
                    {
                        if (dataCache.GetGlobalSettings().IsGenPlugin(app.Name))
                        {
                            ProcessPluginGenCode(dataCache, app, ss, sbrMsg);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the template replacements once per plugin from the Vue template and the global
        /// company, product, name and module codes. Then, for each configured language set, it
        /// registers dependencies and copies that language's source folder to the language's target
        /// path.
        /// </summary>
        private void ProcessPluginGenCode(SystemDataCache dataCache, QuanoTec.Sys.Formula.ZmPluginAssembly app, string pluginPath, StringBuilder sbrMsg)
        {
            string appPath = Path.Combine(pluginPath, app.Name);
            var global = dataCache.GetGlobalSettings();
            Dictionary<string, string> replacements = BuildTemplateReplacements(QuanoTec.Sys.Global.AppEnvironment.VueTemplate(), global.CompanyCode, global.ProductCode, global.Name, global.ModuleCode);
            foreach (GenCode.GenCodeLanguageSet gl in dataCache.GetLanguageSets())
            {
                string sourcePath = null;
                string targetPath = null;
                if (gl.Language == LanguageType.WinCSharp)
                {
                    if (app.CsharpGenCode.IsGenCode)
                    {
                        targetPath = QuanoTec.Sys.Global.AppEnvironment.CsharpBasePathValue();
                        // C# dependencies are added to two project files:
                        // targetPath/Company/Product/Name/Name plus CsharpProjectExt, and
                        // targetPath/Company/Product/Name plus CsharpWinSuffix/Name plus
                        // CsharpWinProjectExt. A non-empty DataCopyList alone is enough to trigger
                        // this.
                        if (app.CsharpGenCode.Dependencies.Count > 0 || app.DataCopyList.Count > 0)
                        {
                            string projectFile = Path.Combine(new string[] { targetPath, global.CompanyCode, global.ProductCode, global.Name, global.Name + ca.CsharpProjectExt });
                            PluginXmlEditor.AddDependencyNodes(app.CsharpGenCode.Dependencies, app.DataCopyList, projectFile);
                            projectFile = Path.Combine(new string[] { targetPath, global.CompanyCode, global.ProductCode, global.Name + ca.CsharpWinSuffix, global.Name + ca.CsharpWinProjectExt });
                            PluginXmlEditor.AddDependencyNodes(app.CsharpGenCode.Dependencies, app.DataCopyList, projectFile);
                        }
                        sourcePath = Path.Combine(appPath, ca.CsharpFolder);
                    }
                }
                else if (gl.Language == LanguageType.WinJava)
                {
                    if (app.JavaGenCode.IsGenCode)
                    {
                        targetPath = QuanoTec.Sys.Global.AppEnvironment.JavaPath();
                        // Java dependencies go to targetPath/Name/JavaDependencyFile, and only
                        // when the Java flag is on and at least one dependency is listed.
                        if (app.JavaGenCode.Dependencies.Count > 0)
                        {
                            string dependencyFile = Path.Combine(targetPath, global.Name, ca.JavaDependencyFile);
                            XmlDependencyWriter.AddDependencies(app.JavaGenCode.Dependencies, dependencyFile);
                        }
                        sourcePath = Path.Combine(appPath, ca.JavaFolder());
                    }
                }
                else if (gl.Language == LanguageType.WinPHP && app.PhpGenCode.IsGenCode)
                {
                    targetPath = QuanoTec.Sys.Global.AppEnvironment.PhpPath();
                    if (app.PhpGenCode.Dependencies.Count > 0)
                    {
                        string dependencyFile = Path.Combine(new string[] { targetPath, global.CompanyCode, global.ProductCode, global.Name, ca.PhpDependencyFile });
                        JsonDependencyWriter.AddJsonDependencies(app.PhpGenCode.Dependencies, dependencyFile);
                    }
                    sourcePath = Path.Combine(appPath, ca.PhpFolder());
                }
                // Dependency files are edited even when the plugin's source folder for the
                // language is missing. Only the template copy is skipped in that case.
                if (!string.IsNullOrEmpty(sourcePath) && Directory.Exists(sourcePath))
                {
                    ApplyTemplateReplacements(sourcePath, targetPath, replacements, sbrMsg);
                }
            }
        }

        #endregion SystemPluginCode

        #region WebSocketFramework

        private void ProcessWebSockets(SystemDataCache dataCache, StringBuilder sbrMsg)
        {
            // Web socket code is generated from the list that SelectSetWebSocketList returns for
            // the product name.
            foreach (QuanoTec.Sys.Model.SysSetWebSocket ws in SelectSetWebSocketList(dataCache.GetProductName(), sbrMsg))
            {
                GenerateWebSocketCode(dataCache, ws, sbrMsg);
                break;
            }
        }

        private void GenerateWebSocketCode(SystemDataCache dataCache, QuanoTec.Sys.Model.SysSetWebSocket ws, StringBuilder sbrMsg)
        {

            // With no language sets configured, nothing is generated. Otherwise only the first
            // language set drives this generator.
            if (dataCache.GetLanguageSets().Count > 0)
            {
                GenCode.GenCodeLanguageSet gl = dataCache.GetLanguageSets()[0];
                // Debug mode and the first language set's language are saved and then overridden,
                // because the language set and cache are shared objects used by later generators.
                // Both are restored after SaveFile.
                bool wasDebugMode = dataCache.IsDebugMode;
                LanguageType savedLanguage = gl.Language;
                dataCache.IsDebugMode = true;
                gl.Language = LanguageType.ZmScript;
                WebSocketGenerator generator = new WebSocketGenerator();
                generator.SetPageDefinition(null);
                generator.SetAppName(string.Empty);
                generator.SetRootNamespaceName(string.Empty);
                generator.SetLanguageSet(gl);
                generator.SetProjectContext(dataCache);
                generator.SetBaseNamespace(dataCache.GetGlobalSettings().DefaultCategoryCodeName);
                generator.SetSubNamespace(string.Empty);
                generator.SetWebSocket(ws);
                generator.InitializeWriter();
                generator.SaveFile();
                // The restore happens before the debug check, so language files are written only
                // when the caller was not in debug mode. LabelTexts is then cleared so the next
                // generator starts with an empty collection.
                dataCache.IsDebugMode = wasDebugMode;
                gl.Language = savedLanguage;
                if (!dataCache.IsDebugMode)
                {
                    generator.WriteLanguageFiles(dataCache.GetLanguageSets(), dataCache.LabelTexts);
                    dataCache.LabelTexts.Clear();
                }
            }
        }

        #endregion WebSocketFramework

        #region SystemJobCode

        /// <summary>
        /// Generates one job with the same save, override and restore sequence used for web
        /// sockets. The setting found by the job's JobGroup supplies the app name and root
        /// namespace, and the sub namespace is JobNamespace.
        /// </summary>
        private void GenerateJobCode(SystemDataCache dataCache, QuanoTec.Sys.Model.SysSetJob sjobInfo, StringBuilder sbrMsg)
        {

            if (dataCache.GetLanguageSets().Count > 0)
            {
                GenCode.GenCodeLanguageSet gl = dataCache.GetLanguageSets()[0];
                // The setting is looked up by the job's JobGroup serial number and then used
                // directly for the display and effective names.
                QuanoTec.Sys.Model.SysSetting sSys = dataCache.FindSettingBySno(sjobInfo.JobGroup);
                bool wasDebugMode = dataCache.IsDebugMode;
                LanguageType savedLanguage = gl.Language;
                dataCache.IsDebugMode = true;
                gl.Language = LanguageType.ZmScript;
                JobTemplate generator = new JobTemplate();
                generator.SetPageDefinition(null);
                generator.SetAppName(sSys.GetDisplayName());
                generator.SetRootNamespaceName(sSys.GetEffectiveName());
                generator.SetLanguageSet(gl);
                generator.SetProjectContext(dataCache);
                generator.SetBaseNamespace(dataCache.GetGlobalSettings().DefaultCategoryCodeName);
                generator.SetSubNamespace(ca.JobNamespace);
                generator.SetSetting(sSys);
                generator.SetJob(sjobInfo);
                generator.InitializeWriter();
                generator.SaveFile();
                dataCache.IsDebugMode = wasDebugMode;
                gl.Language = savedLanguage;
                if (!dataCache.IsDebugMode)
                {
                    generator.WriteLanguageFiles(dataCache.GetLanguageSets(), dataCache.LabelTexts);
                    dataCache.LabelTexts.Clear();
                }
            }
        }

        /// <summary>
        /// Generates a single job by serial number. A failed fetch produces no code and no
        /// exception.
        /// </summary>
        private void GenerateJobByNo(SystemDataCache dataCache, string sjobSno, StringBuilder sbrMsg)
        {
            QuanoTec.Sys.Model.SysSetJob setJob;
            if (QuanoTec.Sys.Service.BasicInstance<SetJobService>.Instance.FetchRecord(dataCache.GetProductName(), new Model.SysSetJob() { SerialNo = sjobSno }, out setJob, ref sbrMsg))
            {
                GenerateJobCode(dataCache, setJob, sbrMsg);
            }
        }

        #endregion SystemJobCode

        #region DBConnectorCode

        /// <summary>
        /// Generates code for every connector loaded for the product name. A failed load skips all
        /// of them.
        /// </summary>
        private void ProcessConnectors(SystemDataCache dataCache, StringBuilder sbrMsg)
        {
            List<QuanoTec.Sys.Model.SysSetConnector> lstConnector;
            if (QuanoTec.Sys.Service.BasicInstance<ConnectorService>.Instance.AddRecord(dataCache.GetProductName(), out lstConnector, ref sbrMsg))
            {
                foreach (QuanoTec.Sys.Model.SysSetConnector setConnector in lstConnector)
                {
                    GenerateConnectorCode(dataCache, setConnector, sbrMsg);
                }
            }
        }

        private void ProcessConnectorByNo(SystemDataCache dataCache, string dbSno, StringBuilder sbrMsg)
        {
            QuanoTec.Sys.Model.SysSetConnector setConnector;
            // Fetches one connector directly by its serial string before generating. Nothing is
            // generated if the fetch fails.
            if (QuanoTec.Sys.Service.BasicInstance<ConnectorService>.Instance.FetchRecord(dataCache.GetProductName(), dbSno, out setConnector, ref sbrMsg))
            {
                GenerateConnectorCode(dataCache, setConnector, sbrMsg);
            }
        }

        /// <summary>
        /// Connector code uses empty app, root and base namespaces with ConnectorNamespace as the
        /// sub namespace. The same temporary ZmScript and debug-mode switch is applied to the first
        /// language set.
        /// </summary>
        internal void GenerateConnectorCode(SystemDataCache dataCache, QuanoTec.Sys.Model.SysSetConnector setConnector, StringBuilder sbrMsg)
        {

            if (dataCache.GetLanguageSets().Count > 0)
            {
                GenCode.GenCodeLanguageSet gl = dataCache.GetLanguageSets()[0];
                bool wasDebugMode = dataCache.IsDebugMode;
                LanguageType savedLanguage = gl.Language;
                dataCache.IsDebugMode = true;
                gl.Language = LanguageType.ZmScript;
                ConnectorScriptWriter generator = new ConnectorScriptWriter();
                generator.SetPageDefinition(null);
                generator.SetAppName(string.Empty);
                generator.SetRootNamespaceName(string.Empty);
                generator.SetLanguageSet(gl);
                generator.SetProjectContext(dataCache);
                generator.SetBaseNamespace(string.Empty);
                generator.SetSubNamespace(ca.ConnectorNamespace);
                generator.SetConnector(setConnector);
                generator.InitializeWriter();
                generator.SaveFile();
                dataCache.IsDebugMode = wasDebugMode;
                gl.Language = savedLanguage;
                if (!dataCache.IsDebugMode)
                {
                    generator.WriteLanguageFiles(dataCache.GetLanguageSets(), dataCache.LabelTexts);
                    dataCache.LabelTexts.Clear();
                }
            }
        }

        #endregion DBConnectorCode

        #region PickListInfo

        private void ProcessPickLists(SystemDataCache dataCache, StringBuilder sbrMsg)
        {
            List<QuanoTec.Sys.Model.SysPickList> pickLists;
            if (QuanoTec.Sys.Service.BasicInstance<PickListService>.Instance.AddRecord(dataCache.GetProductName(), out pickLists, ref sbrMsg))
            {
                foreach (QuanoTec.Sys.Model.SysPickList pkr in pickLists)
                {
                    GeneratePickListCode(dataCache, pkr, sbrMsg);
                }
            }
        }

        private void ProcessPickListByNo(SystemDataCache dataCache, string pklSno, StringBuilder sbrMsg)
        {
            QuanoTec.Sys.Model.SysPickList sp;
            if (QuanoTec.Sys.Service.BasicInstance<PickListService>.Instance.FetchRecord(dataCache.GetProductName(), pklSno, out sp, ref sbrMsg))
            {
                GeneratePickListCode(dataCache, sp, sbrMsg);
            }
        }

        /// <summary>
        /// Only table pick lists whose dynamic type is CusEntity, CusHash or CusEntityHash produce
        /// a service. Null or other pick lists return immediately.
        /// </summary>
        private void GeneratePickListCode(SystemDataCache dataCache, QuanoTec.Sys.Model.SysPickList sp, StringBuilder sbrMsg)
        {
            if (sp == null || sp.PickListType != QuanoTec.Sys.Model.PickListType.Table ||
                (sp.GetDynamicType() != QuanoTec.Sys.Model.PickListDynamicType.CusEntity &&
                sp.GetDynamicType() != QuanoTec.Sys.Model.PickListDynamicType.CusHash &&
                sp.GetDynamicType() != QuanoTec.Sys.Model.PickListDynamicType.CusEntityHash))
            {
                return;
            }

            QuanoTec.Sys.Model.SysSetTable seSource;
            // The source table is fetched by the pick list's SourceTable serial number. If the
            // fetch fails, the method returns without generating or reporting anything beyond
            // sbrMsg.
            if (!QuanoTec.Sys.Service.BasicInstance<SetTableService>.Instance.FetchRecord(dataCache.GetProductName(), new Model.SysSetTable() { SerialNo = sp.SourceTable }, out seSource, ref sbrMsg))
            {
                return;
            }

            if (dataCache.GetLanguageSets().Count > 0)
            {
                GenCode.GenCodeLanguageSet gl = dataCache.GetLanguageSets()[0];
                bool wasDebugMode = dataCache.IsDebugMode;
                LanguageType savedLanguage = gl.Language;
                dataCache.IsDebugMode = true;
                gl.Language = LanguageType.ZmScript;
                PickServiceGenerator generator = new PickServiceGenerator();
                generator.SetPageDefinition(null);
                generator.SetAppName(string.Empty);
                generator.SetRootNamespaceName(string.Empty);
                generator.SetLanguageSet(gl);
                generator.SetProjectContext(dataCache);
                generator.SetBaseNamespace(string.Empty);
                // The picklist resource constant serves as the sub namespace here, the same
                // constant that CreateDesignerForTag compares as a tag.
                generator.SetSubNamespace(ca.picklist);
                // The pick list and its source table are set as properties rather than through
                // setter methods, and both must be assigned before InitializeWriter.
                generator.PickList = sp;
                generator.SetTable = seSource;
                generator.InitializeWriter();
                generator.SaveFile();
                dataCache.IsDebugMode = wasDebugMode;
                gl.Language = savedLanguage;
                if (!dataCache.IsDebugMode)
                {
                    generator.WriteLanguageFiles(dataCache.GetLanguageSets(), dataCache.LabelTexts);
                    dataCache.LabelTexts.Clear();
                }
            }
        }

        #endregion PickListInfo

        #region FlowModule

        /// <summary>
        /// 生成所有的流程步骤代码
        /// </summary>
        private void ProcessFlows(SystemDataCache dataCache, StringBuilder sbrMsg)
        {
            List<QuanoTec.Sys.Model.SysFlowDefine> lstFlow;
            // Each flow definition loaded for the product name is passed to GenerateFlowPages in
            // list order.
            if (QuanoTec.Sys.Service.BasicInstance<FlowDefineCore>.Instance.AddRecord(dataCache.GetProductName(), out lstFlow, ref sbrMsg))
            {
                foreach (QuanoTec.Sys.Model.SysFlowDefine flow in lstFlow)
                {
                    GenerateFlowPages(dataCache, flow, sbrMsg);
                }
            }
        }

        #endregion FlowModule

        #region SysModuleNew

        /// <summary>
        /// Generates one settings file for each setting whose display name passes MatchesFilter
        /// with moduleTypeTag. Each setting gets its own generator and its own save, override and
        /// restore cycle on the first language set.
        /// </summary>
        private void ProcessSettingsForLanguage(string CultureTag, SystemDataCache dataCache, string moduleTypeTag, StringBuilder sbrMsg)
        {
            foreach (QuanoTec.Sys.Model.SysSetting sSys in dataCache.SettingList)
            {
                if (MatchesFilter(sSys.GetDisplayName(), moduleTypeTag))
                {
                    if (dataCache.GetLanguageSets().Count > 0)
                    {
                        GenCode.GenCodeLanguageSet gl = dataCache.GetLanguageSets()[0];
                        bool wasDebugMode = dataCache.IsDebugMode;
                        LanguageType savedLanguage = gl.Language;
                        dataCache.IsDebugMode = true;
                        gl.Language = LanguageType.ZmScript;
                        SettingsCodeTemplate generator = new SettingsCodeTemplate();
                        generator.SetPageDefinition(null);
                        generator.SetAppName(sSys.GetDisplayName());
                        generator.SetRootNamespaceName(sSys.GetEffectiveName());
                        generator.SetLanguageSet(gl);
                        generator.SetProjectContext(dataCache);
                        generator.SetBaseNamespace(dataCache.GetGlobalSettings().DefaultCategoryCodeName);
                        generator.SetSubNamespace(string.Empty);
                        generator.InitializeWriter();
                        generator.SaveFile();
                        dataCache.IsDebugMode = wasDebugMode;
                        gl.Language = savedLanguage;
                        if (!dataCache.IsDebugMode)
                        {
                            generator.WriteLanguageFiles(dataCache.GetLanguageSets(), dataCache.LabelTexts);
                            dataCache.LabelTexts.Clear();
                        }
                    }
                }
            }
        }

        #endregion SysModuleNew

        #region TableAndFormCode

        private void ProcessSettingsWithFlag(string CultureTag, SystemDataCache dataCache, string moduleTypeTag, StringBuilder sbrMsg)
        {
            foreach (QuanoTec.Sys.Model.SysSetting sSys in dataCache.SettingList)
            {
                // Like the method above, but a setting must also report GetVerified, and the sub
                // namespace is the global DefaultAppCodeName instead of an empty string.
                if (MatchesFilter(sSys.GetDisplayName(), moduleTypeTag) && sSys.GetVerified())
                {
                    if (dataCache.GetLanguageSets().Count > 0)
                    {
                        GenCode.GenCodeLanguageSet gl = dataCache.GetLanguageSets()[0];
                        bool wasDebugMode = dataCache.IsDebugMode;
                        LanguageType savedLanguage = gl.Language;
                        dataCache.IsDebugMode = true;
                        gl.Language = LanguageType.ZmScript;
                        SettingsFileWriter generator = new SettingsFileWriter();
                        generator.SetPageDefinition(null);
                        generator.SetAppName(sSys.GetDisplayName());
                        generator.SetRootNamespaceName(sSys.GetEffectiveName());
                        generator.SetLanguageSet(gl);
                        generator.SetProjectContext(dataCache);
                        generator.SetBaseNamespace(dataCache.GetGlobalSettings().DefaultCategoryCodeName);
                        generator.SetSubNamespace(dataCache.GetGlobalSettings().DefaultAppCodeName);
                        generator.InitializeWriter();
                        generator.SaveFile();
                        dataCache.IsDebugMode = wasDebugMode;
                        gl.Language = savedLanguage;
                        if (!dataCache.IsDebugMode)
                        {
                            generator.WriteLanguageFiles(dataCache.GetLanguageSets(), dataCache.LabelTexts);
                            dataCache.LabelTexts.Clear();
                        }
                    }
                }
            }
        }

        #endregion TableAndFormCode

        #region Web_Api_VueProject

        /// <summary>
        /// Reads the whole template file into a dictionary under TemplateKey and writes it for
        /// every language set. No debug or language switch is applied, and File.ReadAllText throws
        /// if the file is missing.
        /// </summary>
        private void GenerateFromFile(string CultureTag, SystemDataCache dataCache, StringBuilder sbrMsg)
        {
            SheetCodeGenerator generator = new SheetCodeGenerator();
            generator.SetProjectContext(dataCache);
            generator.SetAppName(string.Empty);
            Dictionary<string, string> dicStr = new Dictionary<string, string>();
            dicStr.Add(ca.TemplateKey, File.ReadAllText(ca.TemplateFilePath));
            generator.WriteLanguageFiles(dataCache.GetLanguageSets(), dicStr);
        }

        #endregion Web_Api_VueProject

        /// <summary>
        /// For each active, visible setting that passes the filter, resolves its three tables and
        /// then runs one generator per language set. Unlike the other generators, it uses every
        /// language set, does not switch language or debug mode, and writes no language files.
        /// </summary>
        private void ProcessTableSettings(string CultureTag, SystemDataCache dataCache, string moduleTypeTag, StringBuilder sbrMsg)
        {
            foreach (QuanoTec.Sys.Model.SysSetting sSys in dataCache.SettingList)
            {
                if (sSys.GetActive() && sSys.GetVisible() && MatchesFilter(sSys.GetDisplayName(), moduleTypeTag))
                {
                    QuanoTec.Sys.Model.SysSetTable mainSet, detailSet, combineSet;
                    // ResolveColumnTables throws when any of the three tables is missing, which
                    // ends the loop and skips all remaining settings.
                    ResolveColumnTables(CultureTag, sSys, out mainSet, out detailSet, out combineSet, sbrMsg);
                    foreach (GenCode.GenCodeLanguageSet gl in dataCache.GetLanguageSets())
                    {
                        UiTranslationWriter generator = new UiTranslationWriter();
                        generator.SetPageDefinition(null);
                        generator.SetAppName(sSys.GetDisplayName());
                        generator.SetRootNamespaceName(sSys.GetEffectiveName());
                        generator.SetLanguageSet(gl);
                        generator.SetProjectContext(dataCache);
                        generator.SetBaseNamespace(dataCache.GetGlobalSettings().DefaultCategoryCodeName);
                        generator.SetSubNamespace(dataCache.GetGlobalSettings().DefaultAppCodeName);
                        generator.SetMainTable(mainSet);
                        generator.SetDetailTable(detailSet);
                        generator.SetLookupTable(combineSet);
                        generator.InitializeWriter();
                        generator.SaveFile();
                    }
                }
            }
        }

        #region 公共方法

        /// <summary>
        /// 复合类型的业务，需要生成关联的3张表. A-B-C,其中C的单据头跟A表一样，C的单据体跟B的单据体一样
        /// <para>即C = A + B;</para>
        /// </summary>
        internal static QuanoTec.Sys.Model.SysSetColumn ResolveColumnTables(string cultureTag, QuanoTec.Sys.Model.SysSetting setting, out QuanoTec.Sys.Model.SysSetTable mainTable, out QuanoTec.Sys.Model.SysSetTable detailTable, out QuanoTec.Sys.Model.SysSetTable combineTable, StringBuilder sbrMsg)
        {
            // The note column is fetched by the setting's notes value. Its TableSNO gives the main
            // table, its RefSno gives the detail table, and the setting's reason gives the combine
            // table.
            QuanoTec.Sys.Model.SysSetColumn noteColumn;
            if (!QuanoTec.Sys.Service.BasicInstance<ColumnService>.Instance.FetchRecord(cultureTag, setting.GetNotes(), out noteColumn, ref sbrMsg))
            {
                throw new Exception(ca.err_columnnotfound);
            }
            string parent = noteColumn.TableSNO;
            string timestick = noteColumn.RefSno;
            string combine = setting.GetReason();
            setting.SetNotes(setting.GetNotes());
            List<QuanoTec.Sys.Model.SysSetTable> lstSet;
            // The three serial numbers are joined into one where clause. With main T1, detail T2
            // and combine T3, it is WherePrefix + T1 + WhereSeparator + T2 + WhereSeparator + T3 +
            // WhereSuffix, so a single query fetches all three tables.
            string where = ca.WherePrefix + parent + ca.WhereSeparator + timestick + ca.WhereSeparator + combine + ca.WhereSuffix;
            if (!QuanoTec.Sys.Service.BasicInstance<SetTableService>.Instance.FetchRecord(cultureTag, where, out lstSet, ref sbrMsg))
            {
                throw new Exception(ca.err_tablelist);
            }
            QuanoTec.Sys.Model.SysSetTable mainSet = null, detailSet = null, combineSet = null;
            foreach (QuanoTec.Sys.Model.SysSetTable set in lstSet)
            {
                // The branches are exclusive. If the main, detail and combine serial numbers are
                // not three distinct values, only the first matching branch is filled and a later
                // check below throws. For example, detail equal to main leaves detailSet null.
                if (set.SerialNo == parent)
                {
                    mainSet = set;
                }
                else if (set.SerialNo == timestick)
                {
                    detailSet = set;
                }
                else if (set.SerialNo == combine)
                {
                    combineSet = set;
                }
            }
            // Each table is checked in order main, detail, combine, and the first missing one
            // throws its own error. The note column is returned only when all three are found.
            if (mainSet == null)
            {
                throw new Exception(ca.err_maintable);
            }
            mainTable = mainSet;
            if (detailSet == null)
            {
                throw new Exception(ca.err_detailtable);
            }
            detailTable = detailSet;
            if (combineSet == null)
            {
                throw new Exception(ca.err_combinetable);
            }
            combineTable = combineSet;
            return noteColumn;
        }

        #endregion 公共方法
    }
}
