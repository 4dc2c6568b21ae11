/*
 * Builds page view models for free pages, reports, forms and entity tables from records fetched
 * through service singletons, fills the shared SystemDataCache with global lookups, and moves
 * repository content in and out of hash fields. Each builder looks a record up by key or by name,
 * gathers its fields, operations and conditions, and passes them to
 * CodeGenerator.BuildTargetModel; the wrapper methods then hand the resulting model to
 * CodeGenerator.GenerateTargetTree. The form and report builders read ConditionsByKey and
 * FormRelationsByKey from the cache, so LoadCacheData has to have filled them first. Errors are
 * appended to the caller's StringBuilder, and several builders return null when a lookup fails.
 * The Repository methods read a value either from a file under the web root or through
 * RepositoryGetDbData, and write the result back into the hash.
 */
using com.jalvanix.ixritec.appcom.common.util;
using com.jalvanix.ixritec.appcom.common.framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

using QuanoTec.Sys.Formula;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Sys.Global;
using Core;
using DataAccess2;
using Services;
namespace QuanoTec.Sys.Core
{

    public partial class LoadGenData
    {
        /// <summary>
        /// 获取指定自由页面
        /// </summary>
        private PageViewModel BuildFreePage(string dbServerNO, SystemDataCache tmpDataCenter, SysFreeController appFreeController, List<SysFreePage> FreePageList, ref StringBuilder sbError)
        {
            MenuTargetType type = MenuTargetType.FreePage;
            List<SysOperate> lstGUiOperate = null;
            // Each page first gets its layout synchronised, then its operations fetched.
            // lstGUiOperate is reassigned on every matching page, so only the list fetched for the
            // last matching page reaches BuildTargetModel. It stays null when no page matches.
            foreach (SysFreePage freePage in FreePageList)
            {
                // Outside debug mode every page is synchronised. In debug mode only pages that
                // match the current app version and this controller's name are synchronised.
                if (!tmpDataCenter.IsDebugMode || PageBuilder.MatchesFreePage(tmpDataCenter.GetAppVersion(), appFreeController.Name, freePage))
                {
                    SysMaster Sysmaster = tmpDataCenter.FindMasterBySno(freePage.PageCode2);
                    // Pages designed online sync their own layout against the master. Other pages
                    // take the master's template only in debug mode, and only when the master
                    // exists and is itself designed online.
                    if (freePage.DesignType == DesignTypeEnum.OnLine)
                    {
                        PageBuilder.SyncFreePageLayout(freePage, Sysmaster, tmpDataCenter, tmpDataCenter.IsDebugMode);
                    }
                    else if (tmpDataCenter.IsDebugMode && Sysmaster != null && Sysmaster.GetDesignType() == DesignTypeEnum.OnLine)
                    {
                        PageBuilder.ApplyFreePageTemplate(freePage, Sysmaster, tmpDataCenter);
                    }
                }

                // This check does not depend on debug mode, so operations are fetched only for
                // matching pages in every mode.
                if (PageBuilder.MatchesFreePage(tmpDataCenter.GetAppVersion(), appFreeController.Name, freePage))
                {
                    SysOperate queryModel = new SysOperate();
                    queryModel.SetCode(freePage.SNO);
                    BasicInstance<OperateService>.Instance.FetchRecord(dbServerNO, queryModel, out lstGUiOperate, ref sbError);
                }
            }

            List<SysSetScript> lstGUiScript = null;
            // The free-page variant passes the controller and page list. The report, form and
            // table slots are left null.
            PageViewModel mnuInfoPage = CodeGenerator.BuildTargetModel(dbServerNO, tmpDataCenter, type, null, null, null, null, lstGUiOperate, lstGUiScript, null, null, null, appFreeController, FreePageList, ref sbError);
            // Print settings are looked up by the controller's SNO under the tag type from
            // ResourceKeys.ambi(). The model returned by BuildTargetModel is used without a null
            // check.
            mnuInfoPage.AddConditions(this.LoadPrintSets(dbServerNO, mnuInfoPage.FreeController().SNO, Core2.ResourceKeys.ambi(), sbError));
            return mnuInfoPage;
        }

        private PageViewModel BuildAndRegisterFreePage(string dbServerNO, SystemDataCache tmpDataCenter, SysFreeController appFreeController, List<SysFreePage> FreePageList, ref StringBuilder sbError)
        {
            // The model is built first and only then passed to GenerateTargetTree. Callers that
            // only need the model should call BuildFreePage directly.
            PageViewModel mnuInfoPage = BuildFreePage(dbServerNO, tmpDataCenter, appFreeController, FreePageList, ref sbError);
            new CodeGenerator().GenerateTargetTree(dbServerNO, mnuInfoPage, ref sbError);
            return mnuInfoPage;
        }

        /// <summary>
        /// 根据自由控制器主键获取自由页面模型
        /// </summary>
        private PageViewModel LoadFreeController(string dbServerNO, SystemDataCache tmpDataCenter, string freePageKey, StringBuilder sbError)
        {
            SysFreeController appFreeController = new SysFreeController();
            appFreeController.SNO = freePageKey;
            SysFreeController resultFreeController = null;
            // A null result needs two successful fetches in a row: the controller by its key, then
            // the pages belonging to it. If either fetch fails, the method falls through to return
            // null.
            if (BasicInstance<FreeControllerCore>.Instance.FetchRecord(dbServerNO, appFreeController, out resultFreeController, ref sbError))
            {
                List<SysFreePage> lstFreePage = null;
                if (BasicInstance<FreePageService>.Instance.FetchRecord(dbServerNO, resultFreeController.SNO, out lstFreePage, ref sbError))
                {
                    // Only for the single controller key given by ResourceKeys.apzc() are the
                    // fetched pages passed to SysInitData.CopyFreePages before the model is built.
                    if (Core2.ResourceKeys.apzc() == freePageKey)
                    {
                        SysInitData.CopyFreePages(lstFreePage);
                    }
                    return BuildAndRegisterFreePage(dbServerNO, tmpDataCenter, resultFreeController, lstFreePage, ref sbError);
                }
            }
            return null;
        }

        internal PageViewModel BuildReportRoot(SystemDataCache tmpDataCenter, bool isByKey, string key, StringBuilder sbError)
        {
            // The database key comes from a fixed resource value, not from the caller, so every
            // report is built against the same app number.
            string appNO = Core2.ResourceKeys.akfh();
            PageViewModel menuInfoPage = this.BuildReport(appNO, tmpDataCenter, isByKey, key, sbError);
            // Print settings and tree generation are applied only when BuildReport found the
            // report. Otherwise null is returned unchanged.
            if (menuInfoPage != null)
            {
                menuInfoPage.AddConditions(this.LoadPrintSets(appNO, menuInfoPage.ReportMain().SNO, Core2.ResourceKeys.ambh(), sbError));
                new CodeGenerator().GenerateTargetTree(appNO, menuInfoPage, ref sbError);
            }
            return menuInfoPage;
        }

        /// <summary>
        /// 根据报表主表主键获取报表模型
        /// </summary>
        private PageViewModel BuildReport(string appNO, SystemDataCache tmpDataCenter, bool isByKey, string key, StringBuilder sbError)
        {
            SysReportMain etyReport = new SysReportMain() { SNO = key };
            SysReportMain etyReportName = new SysReportMain() { Name = key };
            SysReportMain resultReport = null;
            // isByKey picks the lookup: by SNO when true, by Name when false. Because of
            // short-circuiting only one of the two fetches ever runs, and the same key string is
            // used for either field.
            if ((isByKey && BasicInstance<SysReportService>.Instance.FetchRecord(appNO, etyReport, out resultReport, ref sbError)) || (!isByKey && BasicInstance<SysReportService>.Instance.FetchByName(appNO, etyReportName, out resultReport, ref sbError)))
            {
                // 获取报表字段
                SysReportField SysReportField = new SysReportField() { CodeText = resultReport.SNO };
                List<SysReportField> lstResultField = null;
                // The report is built only if its fields can be fetched. A failure here ends in
                // the null return below.
                if (BasicInstance<ReportFieldService>.Instance.FetchRecord(appNO, SysReportField, out lstResultField, ref sbError))
                {
                    // 获取报表参数
                    List<SysFixParam> lstResultParam = null;
                    // A failed parameter fetch is not fatal: fixParams is simply left as it was
                    // and building continues.
                    if (BasicInstance<FixParamService>.Instance.FetchRecord(appNO, new SysFixParam { Target = resultReport.SNO }, out lstResultParam, ref sbError))
                    {
                        resultReport.fixParams = lstResultParam;
                    }
                    resultReport.ReportFields = lstResultField;

                    MenuTargetType type = MenuTargetType.Report;

                    List<SysSetScript> lstGUiScript = null;
                    List<SysSetCondition> lstGUiCondition = null;
                    // 加载页面条件设置
                    if (tmpDataCenter.ConditionsByKey.ContainsKey(resultReport.SNO))
                    {
                        lstGUiCondition = tmpDataCenter.ConditionsByKey[resultReport.SNO];
                    }

                    // 加载操作列表
                    SysOperate operateModel = new SysOperate();
                    operateModel.SetCode(resultReport.SNO);
                    List<SysOperate> lstGUiOperate;
                    // Unlike the parameter fetch, a failed operation fetch aborts the whole report
                    // and returns null.
                    if (!BasicInstance<OperateService>.Instance.FetchRecord(appNO, operateModel, out lstGUiOperate, ref sbError))
                    {
                        return null;
                    }
                    if (resultReport.DesignType == DesignTypeEnum.OnLine)
                    {
                        SysMaster sysmaster = null;
                        // Reports are synchronised with a null master, unlike free pages, which
                        // look their master up.
                        PageBuilder.SyncReportLayout(resultReport, sysmaster, tmpDataCenter, tmpDataCenter.IsDebugMode);
                    }

                    PageViewModel menuInfoPage = CodeGenerator.BuildTargetModel(appNO, tmpDataCenter, type, resultReport, null, null, null, lstGUiOperate, lstGUiScript, lstGUiCondition, null, null, null, null, ref sbError);
                    return menuInfoPage;
                }
            }
            return null;
        }

        /// <summary>
        /// 缓存全局变量
        /// </summary>
        internal static void LoadCacheData(SystemDataCache res, string appNO, StringBuilder sbError)
        {
            res.SettingList = GlobalCacheDataUtil.GetSettings(appNO, sbError);
            res.CategoryList = GlobalCacheDataUtil.GetCategories(appNO, sbError);
            res.MasterList = GlobalCacheDataUtil.GetMasters(appNO, sbError);
            res.ThemeList = GlobalCacheDataUtil.GetThemes(appNO, sbError);
            List<SysSetCondition> lstGUiCondition = GlobalCacheDataUtil.GetConditions(appNO, sbError);
            res.ConditionsByKey = new Dictionary<string, List<SysSetCondition>>();
            foreach (SysSetCondition SysSetCondition in lstGUiCondition)
            {
                if (!res.ConditionsByKey.ContainsKey(SysSetCondition.Code))
                {
                    res.ConditionsByKey.Add(SysSetCondition.Code, new List<SysSetCondition>());
                }
                res.ConditionsByKey[SysSetCondition.Code].Add(SysSetCondition);
            }

            res.PackageFunsByKey = GlobalCacheDataUtil.GetPackageFunctionMap(appNO, sbError);

            res.ApplyFunRemarks(res.GetGlobalSettings());
            foreach (SysSetting SysSetting in res.SettingList)
            {
                res.ApplyFunRemarks(SysSetting);
            }
            // 初始化form从表设置
            List<SysSetFormRelation> lstGUiFormRelation = GlobalCacheDataUtil.GetFormRelations(appNO, sbError);
            res.FormRelationsByKey = new Dictionary<string, List<SysSetFormRelation>>();
            foreach (SysSetFormRelation SysSetFormRelation in lstGUiFormRelation)
            {
                if (!res.FormRelationsByKey.ContainsKey(SysSetFormRelation.ExtraKey))
                {
                    res.FormRelationsByKey.Add(SysSetFormRelation.ExtraKey, new List<SysSetFormRelation>());
                }
                res.FormRelationsByKey[SysSetFormRelation.ExtraKey].Add(SysSetFormRelation);
            }
        }

        /// <summary>
        /// 根据表单主键或名称生成表单模型
        /// </summary>
        internal PageViewModel BuildForm(string dbServerNO, SystemDataCache tmpDataCenter, bool isEntity, string sno, StringBuilder sbError)
        {
            SysSetForm entityModel = new SysSetForm();
            entityModel.SNO = sno;

            SysSetForm entityModelName = new SysSetForm();
            entityModelName.Name = sno;

            SysSetForm resultSysSetForm = null;

            // isEntity works like isByKey in BuildReport: sno is matched against the SNO field
            // when true and against Name when false, and only one lookup runs.
            if ((isEntity && BasicInstance<SetFormService>.Instance.FetchRecord(dbServerNO, entityModel, out resultSysSetForm, ref sbError)) || (!isEntity && BasicInstance<SetFormService>.Instance.FetchByName(dbServerNO, entityModelName, out resultSysSetForm, ref sbError)))
            {
                StringBuilder tmpsbError = new StringBuilder();
                BasicInstance<SetFormService>.Instance.RenderFields(dbServerNO, resultSysSetForm.SNO, resultSysSetForm.RowCssRule, ref tmpsbError, ref sbError);
                if (!string.IsNullOrEmpty(resultSysSetForm.SubSetSaveScript))
                {
                    SysSetDatabase formDatabase = null;
                    BasicInstance<DatabaseService>.Instance.FetchRecord(dbServerNO, resultSysSetForm.SubSetSaveScript, out formDatabase, ref sbError);
                }
                Dictionary<string, SysSetFormField> hashFormPropertyList;
                List<SysSetFormField> lstPropertyListEx;

                bool fillPropertyFormEx = true;
                // If the field lookup fails, the form is dropped only when some fields were still
                // returned. A failure with an empty dictionary lets building continue.
                if (!BasicInstance<FormFieldReader>.Instance.TryGetFormFields(resultSysSetForm.SNO, out hashFormPropertyList, out lstPropertyListEx, fillPropertyFormEx, ref sbError))
                {
                    if (hashFormPropertyList.Count > 0)
                    {
                        return null;
                    }
                }
                SysOperate queryModel = new SysOperate();
                queryModel.SetCode(resultSysSetForm.SNO);
                List<SysOperate> lstGUiOperate = null;
                if (!BasicInstance<OperateService>.Instance.FetchRecord(dbServerNO, queryModel, out lstGUiOperate, ref sbError))
                {
                    return null;
                }
                List<SysSetScript> lstGUiScript = null;

                SysSetTable tblModelQuery = new SysSetTable();
                // The form's SearchFilter value is used as the SNO of its backing table.
                tblModelQuery.SNO = resultSysSetForm.SearchFilter;

                SysSetTable tblModel = null;
                // Columns are loaded only when the table is found. SetTable is called either way,
                // so a form without a table gets null and BuildTargetModel receives a null column
                // list through the ?. operator.
                if (BasicInstance<SetTableService>.Instance.FetchRecord(dbServerNO, tblModelQuery, out tblModel, ref sbError))
                {
                    BasicInstance<SetTableService>.Instance.InsertColumns(dbServerNO, tblModel, ref sbError);
                }
                resultSysSetForm.SetTable(tblModel);

                // 加载模块
                if (resultSysSetForm.DesignType == DesignTypeEnum.OnLine)
                {
                    SysMaster master = null;
                    PageBuilder.SyncSetFormTemplates(resultSysSetForm, master, tmpDataCenter, tmpDataCenter.IsDebugMode);
                }

                // A fresh list is used rather than the cached one, because AddRelationConditions
                // below appends to it and must not change the cache.
                List<SysSetCondition> lstGUiCondition = new List<SysSetCondition>();
                if (tmpDataCenter.ConditionsByKey.ContainsKey(resultSysSetForm.SNO))
                {
                    lstGUiCondition.AddRange(tmpDataCenter.ConditionsByKey[resultSysSetForm.SNO]);
                }

                List<SysSetFormRelation> lstSysSetFormRelation = tmpDataCenter.GetFormRelations(resultSysSetForm.SNO);
                bool isHasEvent = false;
                // Forms that have relations get relation conditions added. When RunAt is 1 they
                // are also flagged, and that flag later sets index to 1, which
                // BuildFormWithOptions checks.
                if (lstSysSetFormRelation != null && lstSysSetFormRelation.Count > 0)
                {
                    if (resultSysSetForm.RunAt == 1)
                    {
                        isHasEvent = true;
                    }
                    CodeGenerator.AddRelationConditions(dbServerNO, lstSysSetFormRelation, lstGUiCondition, ref sbError);
                }
                PageViewModel mnuInfo = CodeGenerator.BuildTargetModel(dbServerNO, tmpDataCenter, MenuTargetType.Form, null, resultSysSetForm, hashFormPropertyList, lstPropertyListEx, lstGUiOperate, lstGUiScript, lstGUiCondition, tblModel, tblModel?.ColumnList, null, null, ref sbError);
                mnuInfo.AddConditions(this.LoadPrintSets(dbServerNO, resultSysSetForm.SNO, Core2.ResourceKeys.ajvc(), sbError));
                if (isHasEvent)
                {
                    mnuInfo.index = 1;
                }
                // 加载后置事件
                SysSetting model = tmpDataCenter.FindSettingBySno(resultSysSetForm.AppNO);
                // Flow definitions are loaded only for multi-select forms whose app setting exists
                // and is active.
                if (resultSysSetForm.IsMultiSelect && model != null && model.GetActive())
                {
                    Dictionary<string, SysFlowDefine> eventInfo = new Dictionary<string, SysFlowDefine>();
                    List<SysFlowDefine> lst = null;

                    // The SQL text is the form's SNO between two resource fragments. Single quotes
                    // in the SNO are doubled, which is the usual escape for a quoted SQL literal.
                    // A null SNO contributes nothing.
                    string sql = string.Concat(Core2.ResourceKeys.avhj(), resultSysSetForm.SNO?.Replace("'", "''"), Core2.ResourceKeys.avhk());
                    if (((BasicCoreBase<SysFlowDefine, FlowDefineCore, SysFlowDefineDAL>)BasicInstance<FlowDefineCore>.Instance).FetchRecord(dbServerNO, sql, out lst, ref sbError))
                    {
                        foreach (SysFlowDefine ed in lst)
                        {
                            // Flows are keyed by Name. Dictionary.Add throws if two flows share a
                            // name.
                            eventInfo.Add(ed.Name, ed);
                        }
                    }
                    // The dictionary is attached even when empty or when the fetch failed.
                    mnuInfo.FlowDefines(eventInfo);

                    // A main free page is attached only if at least one flow was found and the
                    // active setting names a source page. That page must also exist and have a
                    // non-empty name.
                    if (eventInfo.Count > 0 && (model != null) && model.GetActive() && !string.IsNullOrEmpty(model.GetSource()))
                    {
                        SysFreePage resPage = null;
                        new SysFreePageDAL().SelectBySNO(new SysFreePage() { SNO = model.GetSource() }, out resPage, ref sbError);
                        if (resPage != null && !string.IsNullOrEmpty(resPage.Name))
                        {
                            mnuInfo.MainFreePage(resPage);
                        }
                    }
                }
                return mnuInfo;
            }
            return null;
        }

        private List<SysPrintSet> LoadPrintSets(string appNO, string formNO, string tagType, StringBuilder sbError)
        {
            // The filter has two fields, the tag type and the owner's number, each under a column
            // key taken from ResourceKeys.
            Dictionary<string, object> whereDic = new Dictionary<string, object>();
            whereDic.Add(Core2.ResourceKeys.asvh(), tagType);
            whereDic.Add(Core2.ResourceKeys.arhy(), formNO);
            List<SysPrintSet> res = null;
            // A failed load returns null rather than an empty list.
            if (BasicInstance<PrintSetService>.Instance.LoadListByRawFields(appNO, whereDic, out res, ref sbError))
            {
                return res;
            }
            return null;
        }

        /// <summary>
        /// 内部方法，根据实体表主键
        /// </summary>
        private PageViewModel BuildTable(string dbServerNO, SystemDataCache tmpDataCenter, bool isEntity, string sno, StringBuilder sbError)
        {
            SysSetTable tblModel = new SysSetTable();
            tblModel.SNO = sno;

            SysSetTable tblModelName = new SysSetTable();
            tblModelName.Name = sno;

            SysSetTable resultSysSetTable = null;

            if ((isEntity && BasicInstance<SetTableService>.Instance.FetchRecord(dbServerNO, tblModel, out resultSysSetTable, ref sbError)) || (!isEntity && BasicInstance<SetTableService>.Instance.FetchByName(dbServerNO, tblModelName, out resultSysSetTable, ref sbError)))
            {
                // Columns are filled into the table before its ColumnList is passed to
                // BuildTargetModel.
                BasicInstance<SetTableService>.Instance.InsertColumns(dbServerNO, resultSysSetTable, ref sbError);

                // Tables are built as EntityMapperService targets. Only the table and its column
                // list are passed; every other slot is null.
                MenuTargetType type = MenuTargetType.EntityMapperService;
                return CodeGenerator.BuildTargetModel(dbServerNO, tmpDataCenter, type, null, null, null, null, null, null, null, resultSysSetTable, resultSysSetTable.ColumnList, null, null, ref sbError);
            }
            return null;
        }

        private void BuildAllTables(string dbServerNO, SystemDataCache tmpDataCenter, string sno, StringBuilder sbError, bool isAddExt = false)
        {
            // Each row's ResourceKeys.akhd() column is treated as a table key and looked up by
            // SNO, since isEntity is passed as true.
            foreach (DataRow row in GetAllTables(true, isAddExt).Rows)
            {
                if (IsTableIncluded(row))
                {
                    string key = row[Core2.ResourceKeys.akhd()].ToString();
                    this.BuildTableEntry(dbServerNO, tmpDataCenter, true, key, sbError);
                }
            }
        }

        internal static bool IsTableIncluded(DataRow tblRow)
        {
            // Accepts every row, so BuildAllTables builds each table returned by GetAllTables.
            return true;
        }

        private void BuildTableEntry(string dbServerNO, SystemDataCache tmpDataCenter, bool isEntity, string sno, StringBuilder sbError)
        {
            PageViewModel menuInfoTable = this.BuildTable(dbServerNO, tmpDataCenter, isEntity, sno, sbError);

            // Tables that could not be found are skipped silently. Their errors stay in sbError.
            if (menuInfoTable != null)
            {
                new CodeGenerator().GenerateTargetTree(dbServerNO, menuInfoTable, ref sbError);
            }
        }

        internal PageViewModel BuildFormWithOptions(string dbServerNO, SystemDataCache tmpDataCenter, bool isEntity, string sno, bool isCheckOnly, StringBuilder sbError)
        {
            PageViewModel menuInfoTable = this.BuildForm(dbServerNO, tmpDataCenter, isEntity, sno, sbError);
            // index is above zero only when BuildForm flagged a form that has relations and RunAt
            // 1. With isCheckOnly set, such a form gets a message appended to sbError and is
            // returned without tree generation.
            if (menuInfoTable != null && menuInfoTable.index > 0 && menuInfoTable.Form().RunAt == 1)
            {
                if (isCheckOnly)
                {
                    sbError.Append(Core2.ResourceKeys.avhl());
                    return menuInfoTable;
                }
            }
            // In every other case the found form is generated, including flagged forms when
            // isCheckOnly is false.
            if (menuInfoTable != null)
            {
                new CodeGenerator().GenerateTargetTree(dbServerNO, menuInfoTable, ref sbError);
            }
            return menuInfoTable;
        }

        public static ZmReturnMsg CheckErrors()
        {
            // The circular-reference check runs only if the imported pick lists validate. The
            // result is therefore either the first failure or the second check's result.
            ZmReturnMsg result = BasicInstance<PickListService>.Instance.ValidateImportedPickLists();
            if (result.IsStatusOk())
            {
                result = BasicInstance<PickListService>.Instance.ValidateCircularReferences();
            }
            return result;
        }

        private SysSetTable LoadGlobalTable(SysGlobal global)
        {
            SysSetTable result = null;
            StringBuilder sbError = new StringBuilder();
            // The table is loaded only when IsEnabled4 is set, using the global's channel as SNO.
            // Any error text is collected locally and discarded, so null is the only sign of
            // failure.
            if (global.IsEnabled4)
            {
                new SysSetTableDal().SelectBySNO(new SysSetTable() { SNO = global.GetChannel() }, out result, ref sbError);
            }
            return result;
        }

        public static ZmHash RepositoryGetDbData(ICommonBusinessBase context, string sno)
        {
            // Ignores both arguments and returns a new empty ZmHash, so callers in this class find
            // no stored fields.
            return new ZmHash();
        }

        public static ZmHash RepositorySaveDbData(ICommonBusinessBase context, ZmHash data)
        {
            // Ignores both arguments and returns a new empty ZmHash, so RepositorySave reads its
            // key from an empty hash.
            return new ZmHash();
        }

        public static string RepositoryGetHtml(ICommonBusinessBase context, string val, string store)
        {
            // An empty reference yields the ResourceKeys.ahpr() value, which is also returned
            // whenever no content is found.
            if (StringUtil.IsNullOrEmpty(val))
            {
                return Core2.ResourceKeys.ahpr();
            }
            byte[] content = null;
            // For the file store, the first character of val is dropped and one separator string
            // is replaced by another. The result is resolved against the web root, or the current
            // directory when no web root is set.
            if (store == Core2.ResourceKeys.akjf())
            {
                string relativePath = val.Substring(1).Replace(Core2.ResourceKeys.ajsh(), Core2.ResourceKeys.ajsg());
                string webRoot = ZmFile.GetWebRootPath();
                string rootPath = Path.GetFullPath(string.IsNullOrEmpty(webRoot) ? "." : webRoot);
                string fullPath = Path.GetFullPath(Path.Combine(rootPath, relativePath));
                // The file is read only if the resolved path stays under the root and exists.
                // Otherwise content stays null.
                if (IsInsideFolder(rootPath, fullPath) && File.Exists(fullPath))
                {
                    content = File.ReadAllBytes(fullPath);
                }
            }
            else
            {
                ZmHash data = RepositoryGetDbData(context, val);
                // The stored bytes are taken only when the record's ResourceKeys.akhd() field is
                // non-empty.
                if (!string.IsNullOrEmpty(data.GetStringValue(Core2.ResourceKeys.akhd())))
                {
                    content = data.GetByteArrayValue(Core2.ResourceKeys.akjg());
                }
            }
            if (content == null || content.Length < 1)
            {
                return Core2.ResourceKeys.ahpr();
            }
            // The bytes are decoded as UTF-8.
            return StringUtil.ByteArrayToStringUTF8(content);
        }

        private static bool IsInsideFolder(string rootPath, string fullPath)
        {
            // GetRelativePath expresses fullPath relative to rootPath. For example, root /www with
            // /www/a/b.html gives a/b.html, which is accepted, while /etc/x gives ../etc/x, which
            // is rejected. A path on another Windows drive comes back rooted and is rejected by
            // the last test.
            string relative = Path.GetRelativePath(rootPath, fullPath);
            return relative != ".."
                && !relative.StartsWith(".." + Path.DirectorySeparatorChar)
                && !relative.StartsWith(".." + Path.AltDirectorySeparatorChar)
                && !Path.IsPathRooted(relative);
        }

        public static string RepositorySave(ICommonBusinessBase context, string val, string store, string repositoryType)
        {
            // A new GUID serves both as the record key and as the file name stem. Three substrings
            // taken from it, starting at offsets 0, 4 and 8, are stored as separate fields.
            string guid = StringUtil.NewGuidString();
            string extension = Core2.ResourceKeys.ajna();
            string fileName = guid + extension;
            string part1 = StringUtil.SubString(guid, 0, 4);
            string part2 = StringUtil.SubString(guid, 4, 4);
            string part3 = StringUtil.SubString(guid, 8, 4);
            ZmHash data = new ZmHash();
            data.Add(Core2.ResourceKeys.akhd(), guid);
            data.Add(Core2.ResourceKeys.akjh(), fileName);
            data.Add(Core2.ResourceKeys.akji(), extension);
            data.Add(Core2.ResourceKeys.akjj(), part1);
            data.Add(Core2.ResourceKeys.akjk(), part2);
            data.Add(Core2.ResourceKeys.akjl(), part3);
            // The value is stored as its UTF-8 bytes, the same encoding RepositoryGetHtml decodes.
            byte[] bytes = StringUtil.StringToByteArrayUTF8(val);
            data.Add(Core2.ResourceKeys.akjg(), bytes);
            return RepositorySaveDbData(context, data).GetStringValue(Core2.ResourceKeys.akhd());
        }

        internal static void SaveRepositoryValue(ICommonBusinessBase context, ZmHash hash, string valkey, string hashkey, string store, string repositoryType)
        {
            // The value under valkey is saved and then replaced in place by the key that
            // RepositorySave returns.
            string value = hash.GetStringValue(valkey);
            string key = RepositorySave(context, value, store, repositoryType);
            hash.SetValue(valkey, key);
        }

        public static void RepositorySetHash(ICommonBusinessBase context, ZmHash hash, string valkey, string hashkey, string repositoryType)
        {
            string value, original;
            // For the ResourceKeys.akjm() type, valkey is overwritten with the loaded content and
            // hashkey keeps the original reference. The method returns early, so the file-name
            // lookup below is skipped.
            if (repositoryType == Core2.ResourceKeys.akjm())
            {
                value = hash.GetStringValue(valkey);
                original = value;
                value = RepositoryGetHtml(context, value, Core2.ResourceKeys.akjn());
                hash.SetValue(valkey, value);
                hash.SetValue(hashkey, original);
                return;
            }
            string key = hash.GetStringValue(valkey);
            // For other types, the record's file name is looked up by the key under valkey. It is
            // written to hashkey only when non-empty, leaving any existing hashkey value
            // otherwise.
            string fileName = RepositoryGetDbData(context, key).GetStringValue(Core2.ResourceKeys.akjh());
            if (!string.IsNullOrEmpty(fileName))
            {
                hash.SetValue(hashkey, fileName);
            }
        }

        internal static void ResolveRepositoryValue(ICommonBusinessBase context, ZmHash hash, string valkey, string hashkey, string repositoryType)
        {
            string value = hash.GetStringValue(valkey);
            string display = value;
            // An empty value shows the ResourceKeys.ahpr() text. For the ResourceKeys.akjm() type,
            // valkey is replaced by the loaded content while the display keeps the original
            // reference.
            if (string.IsNullOrEmpty(value))
            {
                display = Core2.ResourceKeys.ahpr();
            }
            else if (repositoryType == Core2.ResourceKeys.akjm())
            {
                value = RepositoryGetHtml(context, value, Core2.ResourceKeys.akjf());
                hash.SetValue(valkey, value);
            }
            else if (value.Contains(Core2.ResourceKeys.ajsh()))
            {
                // Paths are split on '/' and the last segment is shown. For example,
                // docs/img/logo.png, if it passes the check above, displays as logo.png.
                string[] parts = value.Split('/', StringSplitOptions.None);
                display = parts[parts.Length - 1];
            }
            hash.SetValue(hashkey, display);
        }

        internal static void LoadRepositoryHtml(ICommonBusinessBase context, ZmHash hash, string valkey, string store)
        {
            string value = hash.GetStringValue(valkey);
            // valkey is overwritten with the loaded content, or with the ResourceKeys.ahpr() text
            // when nothing is found.
            string html = RepositoryGetHtml(context, value, store);
            hash.SetValue(valkey, html);
        }
    }
}
