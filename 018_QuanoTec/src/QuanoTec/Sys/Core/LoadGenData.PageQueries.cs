/*
 * Generates flow and master pages, and queries the primary database for pages, controls, tables,
 * apps, masters and menu targets. Flow generation fills a FormRegistry from the flow definition
 * and drives a FlowPageWriter while debug mode and the language are temporarily overridden, then
 * restores both. Master generation writes a design file, may turn it into free pages, and then
 * writes page, style and C# files for each UI language set. Most query helpers build SQL from
 * ResourceKeys fragments and go through SelectSql, which creates a provider per call and returns
 * the first result table. GetSinglePage splits a namespace path into a page key and its parent
 * segments, tries FindPageRow, and falls back to matching dynamic pages.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using CodeGeneration;
using Core;
using Core2;
using DataAccess;
using DataAccess2;
using Services;
using Storage;
using QuanoTec.Framework.ADO;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;
using QuanoTec.ZmTemplate;

namespace QuanoTec.Sys.Core
{
    public partial class LoadGenData
    {
        /// <summary>
        /// Generates the flow page for one flow definition. Nothing is generated if the flow's
        /// department has no setting, the setting is inactive, or the project has no language sets.
        /// Forms, free pages and tables are fetched only when their flow-definition field is
        /// non-empty. Each fetched record is registered into the registry before the writer
        /// receives the collections.
        /// </summary>
        private void GenerateFlowPages(SystemDataCache genProject, SysFlowDefine flowDefine, StringBuilder errorStr)
        {
            // The registry holds genProject, and its Log starts as the caller's error builder, so
            // messages appended through it reach errorStr.
            FormRegistry registry = new FormRegistry();
            registry.Context = genProject;
            registry.Log = errorStr;
            SysSetting curApp = registry.Context.FindSettingBySno(flowDefine.Department);
            // An unknown or inactive department setting ends generation here without anything
            // being logged.
            if (curApp == null || !curApp.GetActive())//未读表直接略过
            {
                return;
            }
            // The first language set is indexed below, so this check keeps that access from
            // failing on an empty list.
            if (registry.Context.GetLanguageSets().Count > 0)
            {
                //表单集合
                registry.Forms = new Dictionary<string, SysSetForm>();
                if (!string.IsNullOrEmpty(flowDefine.FooterNote))
                {
                    List<SysSetForm> list_f = null;
                    // The filter is the form filter prefix followed by the footer-note value
                    // passed through WrapQuotedName.
                    string fileter_f = ResourceKeys.FormFilterPrefix() + this.WrapQuotedName(flowDefine.FooterNote);
                    // If the fetch fails, the form dictionary stays empty and generation goes on
                    // with whatever else loads.
                    if (BasicInstance<SetFormService>.Instance.FetchRecord(registry.Context.GetProductName(), fileter_f, out list_f, ref registry.Log))
                    {
                        list_f.ForEach(registry.RegisterForm);
                    }
                }
                //自由页集合
                registry.FreePages = new Dictionary<string, SysFreePage>();
                // FreeControllers starts empty here, gets nothing added by this method directly,
                // and is passed to the writer along with the other collections.
                registry.FreeControllers = new Dictionary<string, SysFreeController>();
                if (!string.IsNullOrEmpty(flowDefine.ColorHex))
                {
                    List<SysFreePage> freepage_list = null;
                    var freepage_fileter = this.WrapQuotedName(flowDefine.ColorHex);
                    // The service instance is cast to its BasicCoreBase type before FetchRecord is
                    // called. The filter is only the wrapped color-hex value, without the prefix
                    // used for forms.
                    if (((BasicCoreBase<SysFreePage, FreePageService, SysFreePageDAL>)BasicInstance<FreePageService>.Instance).FetchRecord(registry.Context.GetProductName(), freepage_fileter,
                            out freepage_list, ref registry.Log))
                    {
                        freepage_list.ForEach(registry.RegisterFreePage);
                    }
                }
                //表格集合
                registry.Tables = new Dictionary<string, SysSetTable>();
                if (!string.IsNullOrEmpty(flowDefine.ErrorText))
                {
                    List<SysSetTable> settable_list = null;
                    var settable_fileter = this.WrapQuotedName(flowDefine.ErrorText);
                    if (BasicInstance<SetTableService>.Instance.FetchRecord(registry.Context.GetProductName(), settable_fileter,
                            out settable_list, ref registry.Log))
                    {
                        settable_list.ForEach(registry.RegisterTable);
                    }
                }
                // The first language set is the one the writer uses. Its Language is overridden
                // below and put back after the file is saved.
                var gcls = registry.Context.GetLanguageSets()[0];
                SysCategory category = registry.Context.FindCategory(flowDefine.Owner);
                SysSetTable formUserTable;
                SysSetTable detailTable;
                SysSetTable extraTable;
                // Resolves the main, detail and extra tables from the setting, which are then
                // passed to the writer under those three roles.
                ResolveColumnTables(registry.Context.GetProductName(), curApp, out formUserTable, out detailTable, out extraTable, registry.Log);
                // The debug flag and the language are saved because both are forced for the flow
                // writer. Without the restore below, the shared project context would stay in
                // debug mode with the script language for later generation.
                var isServerOld = registry.Context.IsDebugMode;
                var transTypeEnumOld = gcls.Language;
                registry.Context.IsDebugMode = true;
                gcls.Language = DallaRen.LanguageType.ZmScript;
                var flowWriter = new FlowPageWriter();
                flowWriter.SetPageDefinition(null);
                flowWriter.SetAppName(curApp.GetDisplayName());
                flowWriter.SetRootNamespaceName(curApp.GetEffectiveName());
                flowWriter.SetLanguageSet(gcls);
                flowWriter.SetProjectContext(registry.Context);
                flowWriter.SetBaseNamespace(category.ResolvedName);
                flowWriter.SetSubNamespace(ResourceKeys.FlowNamespace());
                flowWriter.SetSetting(curApp);
                flowWriter.SetFlowDefine(flowDefine);
                // The four SetForms calls hand over the forms, free pages, free controllers and
                // tables dictionaries in turn.
                flowWriter.SetForms(registry.Forms);
                flowWriter.SetForms(registry.FreePages);
                flowWriter.SetForms(registry.FreeControllers);
                flowWriter.SetForms(registry.Tables);
                flowWriter.SetMainTable(formUserTable);
                flowWriter.SetDetailTable(detailTable);
                flowWriter.SetExtraTable(extraTable);
                // Initialization comes after all the setters and saving comes after
                // initialization. The overridden debug mode and language are still in effect for
                // both.
                flowWriter.InitializeWriter();
                flowWriter.SaveFile();
                registry.Context.IsDebugMode = isServerOld;
                gcls.Language = transTypeEnumOld;
                // This reads the restored flag, so language files are written and LabelTexts
                // cleared only when the project was not in debug mode before the override.
                // Clearing after writing keeps the same labels from being written again by the
                // next generation.
                if (!registry.Context.IsDebugMode)
                {
                    flowWriter.WriteLanguageFiles(registry.Context.GetLanguageSets(), registry.Context.LabelTexts);
                    registry.Context.LabelTexts.Clear();
                }
            }
        }

        /// <summary>
        /// Turns double quotes into single quotes and wraps the result in the list open and close
        /// markers. For example, "A","B" becomes 'A','B' between the markers. A null argument would
        /// throw on Replace, and the callers here check for empty first.
        /// </summary>
        private string WrapQuotedName(string names)
        {
            return ResourceKeys.ListOpen() + names.Replace('"', '\'') + ResourceKeys.ListClose();
        }

        /// <summary>
        /// Looks up the flow definition by number within the product and generates its pages only
        /// if the fetch succeeds. A failed lookup leaves only what FetchRecord appended to
        /// errorStr.
        /// </summary>
        private void GenerateFlowById(SystemDataCache genProject, string flowDefineNo, StringBuilder errorStr)
        {
            SysFlowDefine flowDefine = null;
            if (BasicInstance<FlowDefineCore>.Instance.FetchRecord(genProject.GetProductName(), flowDefineNo, out flowDefine, ref errorStr))
            {
                this.GenerateFlowPages(genProject, flowDefine, errorStr);
            }
        }

        /// <summary>
        /// A null or empty masterNo generates every master in the project list. Otherwise each
        /// master whose SerialNo equals masterNo is generated, so duplicates are each generated.
        /// </summary>
        private void GenerateMastersById(SystemDataCache genProject, string masterNo, StringBuilder errorStr)
        {
            foreach (SysMaster master in genProject.MasterList)
            {
                if (string.IsNullOrEmpty(masterNo) || master.SerialNo == masterNo)
                {
                    this.GenerateMasterPages(genProject, master, errorStr);
                }
            }
        }

        /// <summary>
        /// Writes the master's design file first. For an online design outside debug mode, it then
        /// tries to turn that file into desktop and mobile free pages that share one controller.
        /// Page, style and optional C# files are then written once per UI language set, but only
        /// for the ZmCode, Html, Css and Script UI types.
        /// </summary>
        private void GenerateMasterPages(SystemDataCache genProject, SysMaster master, StringBuilder errorStr)
        {
            DesignTypeEnum DesignType = master.GetDesignType();
            SysSetting curApp = genProject.FindSettingBySno(master.AppNO);
            // designFilePath and url start as the built design file and the master's description,
            // and both may be replaced below.
            string designFilePath = MasterPageWriter.Build(master, curApp.Name, RootScrollerType.Default, errorStr);
            string url = master.Description;
            if (DesignType == DesignTypeEnum.OnLine && !genProject.IsDebugMode)
            {
                SysFreePage pageCls = new SysFreePage();
                SysFreePage pageClsMobi = new SysFreePage();
                SysFreeController controllerCls = new SysFreeController();
                string designFilePath2 = ResourceKeys.EmptyText();
                string tempName = ResourceKeys.EmptyText();
                // On success, the generated page path replaces the design file path and the URL
                // gains the temporary page name. For example, description d and name n give d, the
                // path separator, then n.
                if (PageBuilder.TryGenerateFreePage(genProject.GetProductName(), master, pageCls, pageClsMobi, designFilePath, ref designFilePath2, ref tempName, ref controllerCls, ref errorStr))
                {
                    designFilePath = designFilePath2;
                    url = master.Description + ResourceKeys.PathSeparator() + tempName;

                    // The desktop page and the mobile page are both registered with the same
                    // controller object.
                    this.RegisterControllerPage(genProject.GetProductName(), genProject, controllerCls, pageCls, errorStr);
                    this.RegisterControllerPage(genProject.GetProductName(), genProject, controllerCls, pageClsMobi, errorStr);
                }
            }
            // Any other UI type skips all page, style and C# generation for this master, leaving
            // only the design file and any free pages.
            if (genProject.UiType == GenUIType.ZmCode || genProject.UiType == GenUIType.Html || genProject.UiType == GenUIType.Css || genProject.UiType == GenUIType.Script)
            {
                foreach (GenCodeUILanguageSet uiGenSet in genProject.GetUiLanguageSets())
                {
                    // A new language set is copied from the UI set's code name, template and
                    // target type, given empty extra values, and switched to the HTML language for
                    // the page generator.
                    var uiGenSet2 = new GenCodeLanguageSet();
                    uiGenSet2.CodeName = uiGenSet.CodeName;
                    uiGenSet2.Template = uiGenSet.Template;
                    uiGenSet2.TargetType = uiGenSet.TargetType;
                    uiGenSet2.ExtraValues = new Dictionary<string, string>();
                    uiGenSet2.ApplyHtmlLanguage();

                    var pageGenerator = new Containers.MasterPageGenerator();
                    pageGenerator.SetPageName(designFilePath);
                    pageGenerator.SetMaster(master);
                    pageGenerator.SetAppName(curApp.GetDisplayName());
                    pageGenerator.SetRootNamespaceName(curApp.GetEffectiveName());
                    pageGenerator.SetBaseNamespace(genProject.GetGlobalSettings().DefaultCategoryCodeName);
                    pageGenerator.SetSubNamespace(genProject.GetGlobalSettings().ModelPath);
                    pageGenerator.SetPageDefinition(null);
                    pageGenerator.SetLanguageSet(uiGenSet2);
                    pageGenerator.SetProjectContext(genProject);
                    pageGenerator.skipLevels = 3;

                    // A second copy from the same UI set is switched to the CSS language, so the
                    // style translator and the page generator each get their own language set.
                    var cssLanguageSet = new GenCodeLanguageSet();
                    cssLanguageSet.CodeName = uiGenSet.CodeName;
                    cssLanguageSet.Template = uiGenSet.Template;
                    cssLanguageSet.TargetType = uiGenSet.TargetType;
                    var cssTranslator = new CssTranslator();
                    cssTranslator.SetPageDefinition(null);
                    cssLanguageSet.RefreshCssLanguage();
                    cssTranslator.SetLanguageSet(cssLanguageSet);
                    cssTranslator.SetProjectContext(genProject);
                    cssTranslator.SetAppName(curApp.GetDisplayName());
                    cssTranslator.SetRootNamespaceName(curApp.GetEffectiveName());
                    cssTranslator.SetBaseNamespace(genProject.GetGlobalSettings().DefaultCategoryCodeName);
                    cssTranslator.SetSubNamespace(genProject.GetGlobalSettings().ModelPath);
                    cssTranslator.skipLevels = 3;
                    // The translator is initialized before translating, and its writer output is
                    // read below as part of the foot code. Translation therefore has to finish
                    // before the foot code is set.
                    cssTranslator.InitializeWriter();
                    // The URL passed here is the free-page URL when free-page generation
                    // succeeded, and the master's description otherwise.
                    cssTranslator.TranslateStyles(cssTranslator.Writer(), url);

                    // Desktop Vue targets take foot code from the title texts and head code from
                    // the name texts; mobile Vue targets use the help and remark texts instead. In
                    // both cases the foot code is the joined values, a separator, then the
                    // translated styles. Other targets get only the styles as foot code and no
                    // head code.
                    if (uiGenSet.TargetType == TransType.WinVue)
                    {
                        string footCode = this.JoinPageValues(genProject, genProject.TitleTexts);
                        string headCode = this.BuildScriptIncludes(genProject, genProject.NameTexts);
                        pageGenerator.SetPageFootCode(footCode + ResourceKeys.Separator() + cssTranslator.Writer().ToString());
                        pageGenerator.SetPageHeadCode(headCode);
                    }
                    else if (uiGenSet.TargetType == TransType.MobiVue)
                    {
                        string footCode = this.JoinPageValues(genProject, genProject.HelpTexts);
                        string headCode = this.BuildScriptIncludes(genProject, genProject.RemarkTexts);
                        pageGenerator.SetPageFootCode(footCode + ResourceKeys.Separator() + cssTranslator.Writer().ToString());
                        pageGenerator.SetPageHeadCode(headCode);
                    }
                    else
                    {
                        pageGenerator.SetPageFootCode(cssTranslator.Writer().ToString());
                    }
                    pageGenerator.InitializeWriter();
                    pageGenerator.SaveFile();
                    // C# service files are written only outside debug mode and only when the UI
                    // set has the default template. The switch to C# happens after the page file
                    // has already been saved.
                    if (!genProject.IsDebugMode && uiGenSet.Template == default(TemplateEngine))
                    {
                        //C#临时服务文件
                        uiGenSet2.Language = DallaRen.LanguageType.WinCSharp;
                        // The master page generator and the master setting generator receive
                        // identical settings and the same C#-switched language set. Each is
                        // initialized and saved in turn.
                        var masterGenerator = new PageGeneration.MasterPageGenerator();
                        masterGenerator.SetMaster(master);
                        masterGenerator.SetAppName(curApp.GetDisplayName());
                        masterGenerator.SetRootNamespaceName(curApp.GetEffectiveName());
                        masterGenerator.SetBaseNamespace(genProject.GetGlobalSettings().DefaultCategoryCodeName);
                        masterGenerator.SetSubNamespace(genProject.GetGlobalSettings().ModelPath);
                        masterGenerator.SetPageDefinition(null);
                        masterGenerator.SetLanguageSet(uiGenSet2);
                        masterGenerator.SetProjectContext(genProject);
                        masterGenerator.skipLevels = 3;
                        masterGenerator.InitializeWriter();
                        masterGenerator.SaveFile();

                        var settingGenerator = new PageGeneration.MasterSettingGenerator();
                        settingGenerator.SetMaster(master);
                        settingGenerator.SetAppName(curApp.GetDisplayName());
                        settingGenerator.SetRootNamespaceName(curApp.GetEffectiveName());
                        settingGenerator.SetBaseNamespace(genProject.GetGlobalSettings().DefaultCategoryCodeName);
                        settingGenerator.SetSubNamespace(genProject.GetGlobalSettings().ModelPath);
                        settingGenerator.SetPageDefinition(null);
                        settingGenerator.SetLanguageSet(uiGenSet2);
                        settingGenerator.SetProjectContext(genProject);
                        settingGenerator.skipLevels = 3;
                        settingGenerator.InitializeWriter();
                        settingGenerator.SaveFile();
                    }
                }
            }
        }

        /// <summary>
        /// Passes the file path and the error builder straight to GlobalCacheDataUtil.
        /// </summary>
        internal static SysGlobal LoadGlobalCache(string filePath, StringBuilder errorStr)
        {
            return GlobalCacheDataUtil.GetGlobalSettings(filePath, errorStr);
        }

        /// <summary>
        /// Reads global settings from the default global file path. Errors go into a local builder
        /// that is discarded, so the caller sees only the returned value.
        /// </summary>
        internal static SysGlobal LoadDefaultGlobal()
        {
            string globalXmlPath = ResourceKeys.GlobalFilePath();
            StringBuilder sb = new StringBuilder();
            return LoadGlobalCache(globalXmlPath, sb);
        }

        /// <summary>
        /// Resolves the generation key and the definition key for a load type. Form, report and
        /// free-page keys are looked up in the page view, framework-style types in the framework
        /// table, and masters and entity mappers in their own tables. Any other type returns true
        /// with both keys set to the input key.
        /// </summary>
        internal static bool LoadByType(SysProject genProject, LoadGenDataType loadGenDataType, string key, bool onlyCP, ref string loadGenKey, ref string loadDefineKey, StringBuilder errorStr)
        {
            switch (loadGenDataType)
            {
                case LoadGenDataType.Form:
                case LoadGenDataType.Report:
                case LoadGenDataType.FreePage:
                    bool rtn = LoadFromTable(genProject, SqlScriptBuilder.BuildTableReference(SqlScriptBuilder.BuildViewScript(AppEnvironment.GetProjectPrimaryDB(genProject).DbType), ResourceKeys.PageViewAlias()), ResourceKeys.NameColumn(), ResourceKeys.ParentAliasColumn(), key, onlyCP, ref loadGenKey, ref loadDefineKey, errorStr);
                    return rtn;
                case LoadGenDataType.FrameController:
                case LoadGenDataType.FrameDao:
                case LoadGenDataType.AppUtil:
                case LoadGenDataType.SynAddressBook:
                    // For framework-style types the lookup always matches on the key column,
                    // whatever onlyCP the caller passed.
                    onlyCP = false;//更改为列模式获取地址
                    bool rtn_fw = LoadFromTable(genProject, ResourceKeys.FrameworkTable(), ResourceKeys.NameColumn(), ResourceKeys.KeyColumn(), key, onlyCP, ref loadGenKey, ref loadDefineKey, errorStr);
                    // The definition key is overwritten with the input key even when the lookup
                    // failed and false is returned.
                    loadDefineKey = key;
                    return rtn_fw;
                case LoadGenDataType.Master:
                    return LoadFromTable(genProject, ResourceKeys.MasterTable(), ResourceKeys.TitleColumn(), ResourceKeys.CodeColumn(), key, onlyCP, ref loadGenKey, ref loadDefineKey, errorStr);
                case LoadGenDataType.EntityMapperService:
                    return LoadFromTable(genProject, ResourceKeys.EntityMapperTable(), ResourceKeys.TitleColumn(), ResourceKeys.CodeColumn(), key, onlyCP, ref loadGenKey, ref loadDefineKey, errorStr);
                default:
                    break;
            }
            loadGenKey = loadDefineKey = key;
            return true;
        }


        /// <summary>
        /// Selects rows of tableName where one column matches key and reads only the first row.
        /// With onlyCP, the code column is matched and the definition key comes from
        /// compColumnName; without it, compColumnName is matched and the definition key comes from
        /// the code column. The generation key always comes from columnName. When nothing matches,
        /// a not-found message with the key is appended, the ref keys keep their incoming values,
        /// and false is returned.
        /// </summary>
        private static bool LoadFromTable(SysProject genProject, string tableName, string columnName, string compColumnName, string key, bool onlyCP, ref string loadGenKey, ref string loadDefineKey, StringBuilder errorStr)
        {
            string columnValue_gen = ResourceKeys.CodeColumn();
            DataTable dataTable = SelectTableByKeyFrom(tableName, onlyCP ? columnValue_gen : compColumnName, key, AppEnvironment.GetProjectPrimaryDB(genProject));
            if (dataTable.Rows.Count > 0)
            {
                DataRow fieldRow = dataTable.Rows[0];
                loadGenKey = DbUtil.GetRowStringValue(fieldRow, columnName);
                loadDefineKey = DbUtil.GetRowStringValue(fieldRow, onlyCP ? compColumnName : columnValue_gen);
                return true;
            }
            else
            {
                errorStr.Append(ResourceKeys.RecordNotFoundMessage() + key);
            }
            return false;
        }


        /// <summary>
        /// 获取自由页所有的
        /// </summary>
        /// <returns> </returns>
        public static DataTable GetAllPages()
        {
            // The free-page query is appended to a select over the page view script for the
            // primary database's type. FillPageTable is applied to the result before it is
            // returned.
            DataTable dataTable = LoadGenData.SelectSql(ResourceKeys.SelectPrefix() + SqlScriptBuilder.BuildTableReference(SqlScriptBuilder.BuildViewScript(AppEnvironment.PRIMARY_DB.DbType), ResourceKeys.PageViewAlias()) + ResourceKeys.FreePageQuery());

            SysInitData.FillPageTable(dataTable);
            return dataTable;
        }

        /// <summary>
        /// 获取自由页所有的应用
        /// 查询条件
        /// </summary>
        /// <param name="wheresOrderBy"> </param>
        /// <returns> </returns>
        public static DataTable GetAllPagesWhereOrderBy(string wheresOrderBy)
        {
            // A separator always follows the view reference. The where/order text is appended as
            // given, and null or empty text selects the whole view.
            var sql = ResourceKeys.SelectPrefix() + SqlScriptBuilder.BuildTableReference(SqlScriptBuilder.BuildViewScript(AppEnvironment.PRIMARY_DB.DbType), ResourceKeys.PageViewAlias()) + ResourceKeys.Separator();
            if (!String.IsNullOrEmpty(wheresOrderBy))
            {
                sql += wheresOrderBy;
            }
            DataTable dataTable = LoadGenData.SelectSql(sql);
            return dataTable;
        }

        /// <summary>
        /// 获取所有的自由表控件
        /// </summary>
        /// <returns> </returns>
        public static DataTable GetAllPageControls()
        {
            // Uses the same page view as GetAllPages but with the control query, and the result
            // also goes through FillPageTable.
            DataTable dataTable = LoadGenData.SelectSql(ResourceKeys.SelectPrefix() + SqlScriptBuilder.BuildTableReference(SqlScriptBuilder.BuildViewScript(AppEnvironment.PRIMARY_DB.DbType), ResourceKeys.PageViewAlias()) + ResourceKeys.PageControlQuery());
            SysInitData.FillPageTable(dataTable);
            return dataTable;
        }

        /// <summary>
        /// 获取所有需要匹配的控件
        /// </summary>
        /// <returns> </returns>
        public static ZmHashList GetAllControls(int queryViewCodeType)
        {
            // queryViewCodeType decides what is returned. Any value other than 1 adds the fixed
            // common controls first, and control rows are kept when the value is above 1 or equals
            // the row's control type. So 0 gives common controls plus type-0 rows, 1 gives only
            // type-1 rows, and 2 gives common controls plus every row.
            ZmHashList list = new ZmHashList();
            if (queryViewCodeType != 1)
            {
                ZmHash controlsComm = LoadGenData.GetCommonControls();
                foreach (String key in controlsComm.Keys)
                {
                    ZmHash controlAr = new ZmHash();
                    controlAr.Add(ResourceKeys.KeyColumn(), key);
                    controlAr.Add(ResourceKeys.NameColumn(), controlsComm[key]);
                    controlAr.Add(ResourceKeys.PageKeyField(), ResourceKeys.EmptyText());
                    // Common controls have empty page, code and parent keys, view type 0, and a
                    // full key made of the control-space prefix followed by the control key.
                    controlAr.Add(ResourceKeys.FullKeyField(), ResourceKeys.ControlSpacePrefix() + key);
                    controlAr.Add(ResourceKeys.CodeColumn(), ResourceKeys.EmptyText());
                    controlAr.Add(ResourceKeys.ParentKeyField(), ResourceKeys.EmptyText());
                    controlAr.Add(ResourceKeys.ViewTypeField(), 0);
                    list.Add(controlAr);
                }
            }
            DataTable dataTable = GetAllPageControls();
            foreach (DataRow dr in dataTable.Rows)
            {
                int controlType = DbUtil.GetRowIntValue(dr, ResourceKeys.ControlTypeColumn());
                if (queryViewCodeType > 1 || queryViewCodeType == controlType)
                {
                    string pageKey = DbUtil.GetRowStringValue(dr, ResourceKeys.PageKeyColumn());
                    string masterKey = DbUtil.GetRowStringValue(dr, ResourceKeys.MasterKeyColumn());
                    string p_apk = DbUtil.GetRowStringValue(dr, ResourceKeys.ParentAliasColumn());
                    string controlKey = DbUtil.GetRowStringValue(dr, ResourceKeys.KeyColumn());
                    string controlName = DbUtil.GetRowStringValue(dr, ResourceKeys.NameColumn());
                    int queryMasterType = DbUtil.GetRowIntValue(dr, ResourceKeys.QueryMasterTypeColumn());
                    int queryPageType = DbUtil.GetRowIntValue(dr, ResourceKeys.QueryPageTypeColumn());
                    string codeValue = DbUtil.GetRowStringValue(dr, ResourceKeys.CodeColumn());
                    // A row without a page key takes the default page and master keys, so both of
                    // those parts of its full key are filled.
                    if (string.IsNullOrEmpty(pageKey))
                    {
                        pageKey = ResourceKeys.DefaultPageKey();
                        masterKey = ResourceKeys.DefaultMasterKey();
                    }

                    // The full key joins page key, master key, parent alias and control key with
                    // the space separator. When the query page type is 1, the page key is wrapped
                    // in quote marks for control type 1 and replaced by empty text for other
                    // types. The master key follows the same rule using the query master type.
                    // Example: types 0 and 0 with keys P, M, A and C give P, M, A and C joined in
                    // that order.
                    string pageSpaceFullKey = ZmNameSpace.JoinNotEmpty(ResourceKeys.SpaceSplit(), new string[] { queryPageType == 1 ? (controlType == 1 ? ResourceKeys.QuoteMark() + pageKey + ResourceKeys.QuoteMark() : ResourceKeys.EmptyText()) : pageKey, queryMasterType == 1 ? (controlType == 1 ? ResourceKeys.QuoteMark() + masterKey + ResourceKeys.QuoteMark() : ResourceKeys.EmptyText()) : masterKey, p_apk, controlKey });

                    ZmHash controlAr = new ZmHash();
                    controlAr.Add(ResourceKeys.KeyColumn(), controlKey);
                    controlAr.Add(ResourceKeys.NameColumn(), controlName);
                    controlAr.Add(ResourceKeys.PageKeyField(), pageKey);
                    controlAr.Add(ResourceKeys.FullKeyField(), pageSpaceFullKey);
                    // Unlike the common entries, these take their parent key from the row's parent
                    // key column.
                    controlAr.Add(ResourceKeys.ParentKeyField(), DbUtil.GetRowStringValue(dr, ResourceKeys.ParentKeyColumn()));
                    controlAr.Add(ResourceKeys.CodeColumn(), codeValue);
                    controlAr.Add(ResourceKeys.ViewTypeField(), controlType);
                    list.Add(controlAr);
                }
            }
            return list;
        }

        /// <summary>
        /// 获取公共写死的
        /// </summary>
        /// <returns> </returns>
        public static ZmHash GetCommonControls()
        {
            // Returns eighteen fixed key/name pairs taken from ResourceKeys, which GetAllControls
            // turns into common control entries.
            return new ZmHash() {
                { ResourceKeys.CommonControl01Key(), ResourceKeys.CommonControl01Name() },
                { ResourceKeys.CommonControl02Key(), ResourceKeys.CommonControl02Name() },
                { ResourceKeys.CommonControl03Key(), ResourceKeys.CommonControl03Name() },
                { ResourceKeys.CommonControl04Key(), ResourceKeys.CommonControl04Name() },
                { ResourceKeys.CommonControl05Key(), ResourceKeys.CommonControl05Name() },
                { ResourceKeys.CommonControl06Key(), ResourceKeys.CommonControl06Name() },
                { ResourceKeys.CommonControl07Key(), ResourceKeys.CommonControl07Name() },
                { ResourceKeys.CommonControl08Key(), ResourceKeys.CommonControl08Name() },
                { ResourceKeys.CommonControl09Key(), ResourceKeys.CommonControl09Name() },
                { ResourceKeys.CommonControl10Key(), ResourceKeys.CommonControl10Name() },
                { ResourceKeys.CommonControl11Key(), ResourceKeys.CommonControl11Name() },
                { ResourceKeys.CommonControl12Key(), ResourceKeys.CommonControl12Name() },
                { ResourceKeys.CommonControl13Key(), ResourceKeys.CommonControl13Name() },
                { ResourceKeys.CommonControl14Key(), ResourceKeys.CommonControl14Name() },
                { ResourceKeys.CommonControl15Key(), ResourceKeys.CommonControl15Name() },
                { ResourceKeys.CommonControl16Key(), ResourceKeys.CommonControl16Name() },
                { ResourceKeys.CommonControl17Key(), ResourceKeys.CommonControl17Name() },
                { ResourceKeys.CommonControl18Key(), ResourceKeys.CommonControl18Name() }
            };
        }

        /// <summary>
        /// 获取所有的流程
        /// </summary>
        /// <returns> </returns>
        public static DataTable GetAllFlows()
        {
            // Runs the flow query against the primary database and returns the table with its
            // column names unchanged.
            DataTable dataTable = LoadGenData.SelectSql(ResourceKeys.FlowQuery());
            return dataTable;
        }

        /// <summary>
        /// 获取最新的表单
        /// </summary>
        /// <returns> </returns>
        public static DataTable GetNewestForms()
        {
            DataTable dataTable = LoadGenData.SelectSql(ResourceKeys.FormQuery());
            return dataTable;
        }

        /// <summary>
        /// 查询所有ZmTable
        /// </summary>
        /// <param name="notInforms">
        /// 查询表单是否非Informs表单
        /// </param>
        /// <returns> </returns>
        public static DataTable GetAllTables(Boolean onlyNoVirtual = false, Boolean notInforms = false)
        {
            // notInforms inserts the not-informs condition between the table query and its order
            // clause. The result's column names are then reformatted by DataConverter.
            DataTable dataTable = LoadGenData.SelectSql(ResourceKeys.TableQuery() + (notInforms ? ResourceKeys.NotInformsCondition() : ResourceKeys.EmptyText()) + ResourceKeys.TableOrder());
            return DataConverter.FormatColumnNames(dataTable);
        }

        /// <summary>
        /// 获取自由页所有的应用
        /// </summary>
        /// <param name="Content"></param>
        /// <param name="KeyType"></param>
        /// <param name="IsLike"></param>
        /// <param name="IsDisplay"></param>
        /// <returns> </returns>
        public static DataTable GetAllPages(string Content, string KeyType, Boolean IsLike, Boolean IsDisplay)
        {
            // Builds a filtered page-view query. A key type that is empty, or equal to the all
            // keyword after lowercasing and trimming, adds no condition. Content becomes an
            // equality test, or a LIKE test with IsLike. It is applied to the display condition
            // alone when IsDisplay is set, and to the key, name and control search conditions
            // otherwise. Single quotes are doubled in both inputs, so O'Neil becomes O''Neil.
            string Sql = ResourceKeys.SelectPrefix() + SqlScriptBuilder.BuildTableReference(SqlScriptBuilder.BuildViewScript(AppEnvironment.PRIMARY_DB.DbType), ResourceKeys.PageViewAlias()) + ResourceKeys.Separator();
            List<string> list = new List<string>();
            if (!String.IsNullOrEmpty(KeyType) && !(KeyType.ToLower().Trim() == ResourceKeys.AllKeyword()))
            {
                list.Add(ResourceKeys.PageKeyCondition() + KeyType.Replace("'", "''") + ResourceKeys.ValueEnd());
            }
            if (!String.IsNullOrEmpty(Content))
            {
                string safeContent = Content.Replace("'", "''");
                string ContentSql = ResourceKeys.KeyEquals() + safeContent + ResourceKeys.ValueEnd();
                if (IsLike)
                {
                    ContentSql = ResourceKeys.LikeCondition() + safeContent + ResourceKeys.LikeEnd();
                }
                if (IsDisplay)
                {
                    list.Add(ResourceKeys.DisplayCondition() + ContentSql);
                }
                else
                {
                    list.Add(ResourceKeys.SearchKeyCondition() + ContentSql + ResourceKeys.SearchNameCondition() + ContentSql + ResourceKeys.SearchControlCondition());
                }
            }
            // Conditions are joined by the AND keyword after a single clause join; with no
            // conditions the query is only ordered.
            if (list.Count > 0)
            {
                Sql += (ResourceKeys.ClauseJoin() + string.Join(ResourceKeys.AndKeyword(), list));
            }
            // The page order is appended in every case, after any conditions.
            Sql += ResourceKeys.PageOrder();
            return LoadGenData.SelectSql(Sql);
        }

        /// <summary>
        /// 默认查询
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static DataTable SelectSql(string sql)
        {
            // Runs the statement against the primary database configured in AppEnvironment.
            return LoadGenData.SelectSql(sql, AppEnvironment.PRIMARY_DB);
        }

        internal static void ForEachMenuTarget(string appNO, Action<string, string, int, string, MenuTargetType, DataRow> actionForEach)
        {
            // Forms and reports share this app condition, while free pages get their own condition
            // and an order clause below. Each table is queried and its rows handed to the callback
            // before the next one, in the order forms, reports, free pages.
            string contentWhereString = ResourceKeys.AppCondition() + appNO + ResourceKeys.QuoteEnd();
            string FormTableName = ResourceKeys.FormTable();
            string selectColumn = ResourceKeys.FormNameColumn();
            DataTable dataTableForm = LoadGenData.SelectTableRows(FormTableName, selectColumn, contentWhereString, ResourceKeys.EmptyText());
            InvokeMenuRows(dataTableForm, MenuTargetType.Form, actionForEach);

            string ReportTableName = ResourceKeys.ReportTable();
            selectColumn = ResourceKeys.ReportNameColumn();
            DataTable dataTableReport = LoadGenData.SelectTableRows(ReportTableName, selectColumn, contentWhereString, ResourceKeys.EmptyText());
            InvokeMenuRows(dataTableReport, MenuTargetType.Report, actionForEach);

            string FreepageTableName = ResourceKeys.FreePageTable();
            selectColumn = ResourceKeys.PageNameColumn();
            contentWhereString = ResourceKeys.FreePageAppCondition() + appNO + ResourceKeys.QuoteEnd();
            DataTable dataTableFreepage = LoadGenData.SelectTableRows(FreepageTableName, selectColumn, contentWhereString, ResourceKeys.FreePageOrder());
            InvokeMenuRows(dataTableFreepage, MenuTargetType.FreePage, actionForEach);
        }

        /// <summary>
        /// Each row yields its key, title, load type and content, which are passed along with the
        /// table's menu target type and the row itself. A null or empty table is skipped. A null
        /// callback still loops over the rows but calls nothing.
        /// </summary>
        private static void InvokeMenuRows(DataTable dataTableForm, MenuTargetType tableTypeValue, Action<string, string, int, string, MenuTargetType, DataRow> actionForEach)
        {
            if (dataTableForm == null || dataTableForm.Rows.Count < 1)
            {
                return;
            }
            foreach (DataRow item in dataTableForm.Rows)
            {
                string LoadGenKeyValue = DbUtil.GetRowStringValue(item, ResourceKeys.KeyColumn());
                string NameValue = DbUtil.GetRowStringValue(item, ResourceKeys.TitleColumn());
                int LoadTypeValue = DbUtil.GetRowIntValue(item, ResourceKeys.LoadTypeColumn());
                string ContentValue = DbUtil.GetRowStringValue(item, ResourceKeys.ContentColumn());
                if (actionForEach != null) actionForEach(LoadGenKeyValue, NameValue, LoadTypeValue, ContentValue, tableTypeValue, item);
            }
        }

        /// <summary>
        /// Assembles the query as row-select prefix, table name, join, column, clause join,
        /// condition, order, then suffix. The order text is empty for forms and reports.
        /// </summary>
        private static DataTable SelectTableRows(string tableName, string selectColumn, string contentWhereString, string Order)
        {
            return LoadGenData.SelectSql(ResourceKeys.RowSelectPrefix() + tableName + ResourceKeys.RowSelectJoin() + selectColumn + ResourceKeys.ClauseJoin() + contentWhereString + Order + ResourceKeys.RowSelectSuffix(), AppEnvironment.PRIMARY_DB);
        }


        /// <summary>
        /// 默认查询
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="database"></param>
        /// <returns></returns>
        public static DataTable SelectSql(string sql, SysSetDatabase database)
        {
            // A new provider is created on each call, and only the first table of the returned
            // data set is used.
            IProvider provider = ProviderFactory.CreateProvider(database);
            return provider.ExecDataSet(sql).Tables[0];
        }

        public static int ExecNonQuery(string sql, SysSetDatabase database)
        {
            IProvider provider = ProviderFactory.CreateProvider(database);
            // Returns whatever count the provider's ExecNonQuery reports for the statement.
            return provider.ExecNonQuery(sql);
        }

        internal static DataTable SelectTableByKey(string tableName, string whereColumn, string whereValue)
        {
            // Same as SelectTableByKeyFrom, but against the primary database.
            return SelectTableByKeyFrom(tableName, whereColumn, whereValue, AppEnvironment.PRIMARY_DB);
        }
        /// <summary>
        /// 按字段值查询表数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="whereColumn"></param>
        /// <param name="whereValue"></param>
        /// <param name="sysSetDatabase"></param>
        /// <returns></returns>
        internal static DataTable SelectTableByKeyFrom(string tableName, string whereColumn, string whereValue, SysSetDatabase sysSetDatabase)
        {
            // The value goes through EscapeSqlText before it is placed between the in condition
            // and the value terminator.
            return LoadGenData.SelectSql(ResourceKeys.SelectPrefix() + tableName + ResourceKeys.ClauseJoin() + whereColumn + ResourceKeys.InCondition() + EscapeSqlText(whereValue) + ResourceKeys.ValueEnd(), sysSetDatabase);
        }


        /// <summary>
        /// 获取所有的apps
        /// </summary>
        /// <returns> </returns>
        public static DataTable GetAllApps()
        {
            // The app query result has its column names reformatted by DataConverter before it is
            // returned, as GetAllMasters does for masters.
            DataTable dataTable = LoadGenData.SelectSql(ResourceKeys.AppQuery());
            return DataConverter.FormatColumnNames(dataTable);
        }

        /// <summary>
        /// 获取所有的Masters
        /// </summary>
        /// <returns> </returns>
        public static DataTable GetAllMasters()
        {
            DataTable dataTable = LoadGenData.SelectSql(ResourceKeys.MasterQuery());
            return DataConverter.FormatColumnNames(dataTable);
        }

        /// <summary>
        /// Groups every page from GetAllPages by app number into a map from a built page name to
        /// the row's name-column value. Query type 3 uses the key alone, 2 prefixes the parent
        /// alias, 1 also prefixes the master key, and any other value also prefixes the page key.
        /// Parts are separated by joinString; with "__", type 2, parent alias A and key B give
        /// A__B.
        /// </summary>
        internal static Dictionary<string, Dictionary<string, string>> BuildPageDictionary(string joinString = "__")
        {
            Dictionary<string, Dictionary<string, string>> dicNamespacesInfo = new Dictionary<string, Dictionary<string, string>>();
            DataTable dataTable = LoadGenData.GetAllPages();
            foreach (DataRow dr in dataTable.Rows)
            {
                string p_AppNo = DbUtil.GetRowStringValue(dr, ResourceKeys.AppColumn());
                int queryPageType = DbUtil.GetRowIntValue(dr, ResourceKeys.QueryTypeColumn());
                string pageKey = DbUtil.GetRowStringValue(dr, ResourceKeys.PageKeyColumn());
                string pkey = DbUtil.GetRowStringValue(dr, ResourceKeys.MasterKeyColumn());
                string p_apk = DbUtil.GetRowStringValue(dr, ResourceKeys.ParentAliasColumn());
                string apk = DbUtil.GetRowStringValue(dr, ResourceKeys.KeyColumn());
                string masterKey = DbUtil.GetRowStringValue(dr, ResourceKeys.NameColumn());

                string name = apk;

                if (queryPageType == 3)
                {
                    name = apk;
                }
                else if (queryPageType == 2)
                {
                    name = p_apk + joinString + apk;
                }
                else if (queryPageType == 1)
                {
                    name = pkey + joinString + p_apk + joinString + apk;
                }
                else
                {
                    name = pageKey + joinString + pkey + joinString + p_apk + joinString + apk;
                }
                Dictionary<string, string> nsInfo = new Dictionary<string, string>();
                // An app's inner map is created on its first row and reused for later rows of the
                // same app.
                if (dicNamespacesInfo.ContainsKey(p_AppNo))
                {
                    nsInfo = dicNamespacesInfo[p_AppNo];
                }
                else
                {
                    dicNamespacesInfo.Add(p_AppNo, nsInfo);
                }
                // When two rows of one app build the same name, the first row's value is kept and
                // later ones are ignored.
                if (!nsInfo.ContainsKey(name))
                {
                    nsInfo.Add(name, masterKey);
                }
            }
            return dicNamespacesInfo;
        }

        /// <summary>
        /// Reshapes the page dictionary into a hash keyed by app number. Each value is a list of
        /// entries holding the built name and the master value.
        /// </summary>
        internal static ZmHash BuildPageHash(string joinString = "__")
        {
            Dictionary<string, Dictionary<string, string>> dicNamespacesInfo = LoadGenData.BuildPageDictionary(joinString);
            ZmHash ar = new ZmHash();
            foreach (string key in dicNamespacesInfo.Keys)
            {
                Dictionary<string, string> items = dicNamespacesInfo[key];
                ZmHashList innerAr = new ZmHashList();
                foreach (string innerKey in items.Keys)
                {
                    ZmHash inner2Ar = new ZmHash();
                    inner2Ar.Add(ResourceKeys.NameSpaceNameField(), innerKey);
                    inner2Ar.Add(ResourceKeys.NameSpaceMasterField(), items[innerKey]);
                    innerAr.Add(inner2Ar);
                }
                ar.Add(key, innerAr);
            }
            return ar;
        }

        internal static string BuildPageJson(string joinString = "__")
        {
            // Serializes the page hash to JSON, so its keys and name format follow
            // BuildPageDictionary with the same joinString.
            return JsonHelper.ObjectToJson<ZmHash>(LoadGenData.BuildPageHash(joinString));
        }


        /// <summary>
        /// 按命名空间路径获取单个页面
        /// </summary>
        /// <param name="pageKey"></param>
        /// <param name="isOperator">未读表是否需要转换为操作表</param>
        /// <param name="paramValues"></param>
        /// <param name="split"></param>
        /// <returns></returns>
        public static DataRow GetSinglePage(string pageKey, ZmHash paramValues, Boolean isOperator = false, string split = "__")
        {
            // A different separator in the path is first rewritten to the space separator, so the
            // split below and the dynamic-page tokens use one form.
            if (split != ResourceKeys.SpaceSplit())
            {
                pageKey = pageKey.Replace(split, ResourceKeys.SpaceSplit());
                split = ResourceKeys.SpaceSplit();
            }

            List<string> pageSpaces = new List<string>();
            string selectPageNameSpace = pageKey;

            // The last segment is the page key, and the earlier segments are collected from
            // nearest to farthest. Example: segments a, b, c give page key c and spaces b then a.
            string[] dynamicPageKeys = pageKey.Split(new string[] { split }, StringSplitOptions.None);
            selectPageNameSpace = dynamicPageKeys[dynamicPageKeys.Length - 1];
            for (int i = dynamicPageKeys.Length - 2; i >= 0; i--)
            {
                pageSpaces.Add(dynamicPageKeys[i]);
            }
            // A direct lookup runs first; the dynamic-page query is tried only when it finds
            // nothing.
            DataRow row = FindPageRow(selectPageNameSpace, isOperator, pageSpaces.ToArray());
            if (row == null)
            {
                IProvider provider = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
                string sql = ResourceKeys.SelectPrefix() + SqlScriptBuilder.BuildTableReference(SqlScriptBuilder.BuildViewScript(AppEnvironment.PRIMARY_DB.DbType), ResourceKeys.PageViewAlias()) + ResourceKeys.DynamicPageQuery();
                DataTable dataTable = provider.ExecDataSet(sql).Tables[0];
                if (dataTable.Rows.Count > 0)
                {
                    foreach (DataRow dr in dataTable.Rows)
                    {
                        // Each dynamic page row is tested against all path segments, page key
                        // included, and the parameter values. The first matching row is returned,
                        // and if none matches, null is returned.
                        ScriptPattern eachAR = new ScriptPattern(dr);
                        eachAR.Tokens = dynamicPageKeys;
                        eachAR.Variables = paramValues;
                        if (eachAR.Matches())
                        {
                            return eachAR.Row;
                        }
                    }
                }
            }
            return row;
        }

        /// <summary>
        /// 按页面KEY和命名空间查询页面
        /// </summary>
        /// <param name="pageKey"></param>
        /// <param name="isOperator">未读表是否需要转换为操作表</param>
        /// <param name="spaceNames"></param>
        /// <returns></returns>
        private static DataRow FindPageRow(string pageKey, Boolean isOperator = false, params string[] spaceNames)
        {
            // The page key and the namespace segments are escaped before they are placed in the
            // SQL text.
            IProvider provider = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
            pageKey = EscapeSqlText(pageKey);
            if (spaceNames != null)
            {
                spaceNames = Array.ConvertAll(spaceNames, EscapeSqlText);
            }
            string tablePageInfo = ResourceKeys.PageInfoTable();
            // isOperator switches the key condition to the read page-info table instead of the
            // page-info table.
            if (isOperator)
            {
                tablePageInfo = ResourceKeys.ReadPageInfoTable();
            }
            string sql = ResourceKeys.SelectPrefix() + SqlScriptBuilder.BuildTableReference(SqlScriptBuilder.BuildViewScript(AppEnvironment.PRIMARY_DB.DbType), ResourceKeys.PageViewAlias()) + ResourceKeys.ClauseJoin() + tablePageInfo +
                         ResourceKeys.KeyEquals() + pageKey + ResourceKeys.QuoteEnd();
            // With no namespace segments, the latest-order clause decides which row comes first.
            // With one segment, it is matched by the app key condition.
            if (spaceNames == null || spaceNames.Length == 0)
            {
                sql += ResourceKeys.LatestOrder();
            }
            else if (spaceNames.Length == 1)
            {
                sql = sql + ResourceKeys.AppKeyCondition() + spaceNames[0] + ResourceKeys.QuoteEnd();
            }
            else if (spaceNames.Length == 2)
            {
                // With two segments, the second is placed into three condition fragments and the
                // first into the last one. When called from GetSinglePage, the first is the
                // segment nearest the page key.
                sql = sql + ResourceKeys.TwoLevelCondition1() + spaceNames[1] + ResourceKeys.TwoLevelCondition2() + spaceNames[1] + ResourceKeys.TwoLevelCondition3() + spaceNames[1] + ResourceKeys.TwoLevelCondition4() + spaceNames[0] + ResourceKeys.QuoteEnd();
            }
            else
            {
                // Three or more segments use only the first three, in order; any further segments
                // are ignored.
                sql = sql + ResourceKeys.ThreeLevelCondition1() + spaceNames[0] + ResourceKeys.ThreeLevelCondition2() + spaceNames[1] + ResourceKeys.ThreeLevelCondition3() + spaceNames[2] + ResourceKeys.QuoteEnd();
            }
            DataTable dataTable = provider.ExecDataSet(sql).Tables[0];
            // Only the first matching row is returned, or null when there is none.
            if (dataTable.Rows.Count > 0)
            {
                return dataTable.Rows[0];
            }
            return null;
        }

        // EscapeSqlText: the one copy stands in LoadGenData.PageMaps.cs.


        /// <summary>
        /// 自由页获取自由表数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        internal static DataTable SelectTablesByName(string tableName)
        {
            IProvider provider = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
            // Selects the data-source rows for one escaped table name from the page view and
            // reformats the column names of the result.
            string sql = ResourceKeys.DataSourcePrefix() + SqlScriptBuilder.BuildTableReference(SqlScriptBuilder.BuildViewScript(AppEnvironment.PRIMARY_DB.DbType), ResourceKeys.PageViewAlias()) + ResourceKeys.DataSourceCondition() + EscapeSqlText(tableName) + ResourceKeys.QuoteEnd();
            return DataConverter.FormatColumnNames(provider.ExecDataSet(sql).Tables[0]);
        }

        /// <summary>
        /// 自由页获取自由表数据
        /// </summary>
        /// <returns></returns>
        internal static DataTable SelectDatabaseTables()
        {
            SysSetDatabase database = AppEnvironment.PRIMARY_DB;
            IProvider provider = ProviderFactory.CreateProvider(database);
            // The seed script is chosen by the primary database's type and runs on that database;
            // its first result table is returned unchanged.
            string sql = SqlScriptBuilder.BuildDataSeedScript(database.DbType);
            return provider.ExecDataSet(sql).Tables[0];
        }
    }
}
