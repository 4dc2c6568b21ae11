/*
 * Reads page, application and controller rows from the primary database and turns them into
 * generated code, CSS and script files. The static query helpers build SQL by joining fixed
 * fragments with values passed through EscapeSqlText, and return the first table of the result
 * set. BuildPageMapFromMenu uses those queries to find a page's app and category before handing
 * off to LoadByType. The Build*Map entry points each fix a LoadGenDataType and an isRePreview flag
 * for LoadByType. GenerateProject drives a full run: it dispatches each table row by
 * MenuTargetType, then writes the shared language, theme and support files, reporting progress
 * percentages through the log delegate. One SystemDataCache is passed to every writer call, and
 * its text dictionaries both feed the written files and decide which free pages and reports are
 * skipped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using QuanoTec.Sys.Global;
using QuanoTec.Framework.ADO;
using QuanoTec.Framework.ETL;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;
using DallaRen;
using Storage;
using Services;
using DataAccess2;
using Core;
using CodeGeneration;
using DataAccess;
using Models;
using App.Wrappers;
using static Core2.ResourceKeys;

namespace QuanoTec.Sys.Core
{
    public partial class LoadGenData
    {
        #region 静态方法
        /// <summary>
        /// 创建权限点的数据HASH对象
        /// </summary>
        /// <param name="drAuthPoint"></param>
        /// <returns></returns>
        internal static ZmHash BuildRowSettings(DataRow drAuthPoint)
        {
            // Builds two parallel three-part keys from the app, category and app-category columns.
            // At each level a condition picks the form. When it holds, the item key gets
            // _Add_CDD82C0B and the URL key gets the name wrapped in _startUrlSign and
            // _endUrlSign; otherwise both keys get the plain name. For example, appFlag 1,
            // categoryFlag 0 and remarkType 2 give item parts [_Add_CDD82C0B, categoryName,
            // appCategoryName] and URL parts [_startUrlSign+appName+_endUrlSign, categoryName,
            // appCategoryName].
            ZmHash hash = new ZmHash();
            List<string> itemKeys = new List<string>();
            List<string> itemKeysUrl = new List<string>();
            string appName = DbUtil.GetRowStringValue(drAuthPoint, appName_90492BFE);
            string categoryName = DbUtil.GetRowStringValue(drAuthPoint, categoryName_B057BCF1);
            int appFlag = DbUtil.GetRowIntValue(drAuthPoint, appFlag_A488DC6C);
            int categoryFlag = DbUtil.GetRowIntValue(drAuthPoint, categoryFlag_EB1B2C93);
            string appCategoryName = DbUtil.GetRowStringValue(drAuthPoint, appCategoryName_C3CD061F);
            int remarkType = DbUtil.GetRowIntValue(drAuthPoint, remarkType_623ED9D2);
            if (appFlag == 1)
            {
                itemKeys.Add(_Add_CDD82C0B);
                itemKeysUrl.Add(_startUrlSign + appName + _endUrlSign);
            }
            else
            {
                itemKeys.Add(appName);
                itemKeysUrl.Add(appName);
            }

            if (categoryFlag == 1)
            {
                itemKeys.Add(_Add_CDD82C0B);
                itemKeysUrl.Add(_startUrlSign + categoryName + _endUrlSign);
            }
            else
            {
                itemKeys.Add(categoryName);
                itemKeysUrl.Add(categoryName);
            }

            // The third level is chosen by remarkType equal to 3, not by a flag equal to 1 like
            // the first two levels; any other remarkType keeps the plain app-category name.
            if (remarkType == 3)
            {
                itemKeys.Add(_Add_CDD82C0B);
                itemKeysUrl.Add(_startUrlSign + appCategoryName + _endUrlSign);
            }
            else
            {
                itemKeys.Add(appCategoryName);
                itemKeysUrl.Add(appCategoryName);
            }
            // The item parts are joined with _DivAppCategoryEN and the URL parts with
            // _DivAuthPathPath. Both keys therefore always hold exactly three parts, even when a
            // name read from the row is empty.
            hash.Add(GenConst.appCategoryRoomID, string.Join(_DivAppCategoryEN, itemKeys.ToArray()));
            hash.Add(authPointPath_C3029C91, string.Join(_DivAuthPathPath, itemKeysUrl.ToArray()));
            return hash;
        }

        /// <summary>
        /// 获取某个目标对象的DataTable
        /// </summary>
        /// <param name="appName"></param>
        /// <returns></returns>
        internal static DataTable QueryAllRows(string appName)
        {
            // The table reference comes from SqlScriptBuilder using sysSetDB.DbType, so its form
            // follows the primary database's type. appName is escaped before it is concatenated
            // between the where fragment and Sql_end_FFDCF373. Only the first table of the
            // returned DataSet is used.
            SysSetDatabase sysSetDB = AppEnvironment.PRIMARY_DB;
            IProvider provider = ProviderFactory.CreateProvider(sysSetDB);
            string sql = Sql_data_4E272D7D + SqlScriptBuilder.BuildTableReference(SqlScriptBuilder.BuildDataSeedScript(sysSetDB.DbType), Tbn_sys_application_9CF7B3FD) +
                 Sql_where_appName_8064A21F + EscapeSqlText(appName) + Sql_end_FFDCF373;
            return provider.ExecDataSet(sql).Tables[0];
        }

        /// <summary>
        /// 获取函数数据
        /// </summary>
        /// <param name="appName"></param>
        /// <param name="categoryName"></param>
        /// <param name="pageName"></param>
        /// <returns></returns>
        internal static DataTable QueryFiltered(string appName, string categoryName, string pageName)
        {
            SysSetDatabase sysSetDB = AppEnvironment.PRIMARY_DB;
            IProvider provider = ProviderFactory.CreateProvider(sysSetDB);

            // Always collects exactly three conditions, one per argument. A null or empty argument
            // adds its fixed "empty" clause instead of being dropped, so a missing pageName still
            // constrains the query rather than widening it. The conditions are joined with Sql_and
            // after Sql_where_2BBD265D.
            List<string> whereList = new List<string>();
            if (string.IsNullOrEmpty(appName))
            {
                whereList.Add(Sql_where_app_empty);
            }
            else
            {
                whereList.Add(Sql_app_equ_9A28BB78 + EscapeSqlText(appName) + Sql_end_A9B37F25);
            }
            if (string.IsNullOrEmpty(categoryName))
            {
                whereList.Add(Sql_where_category_empty);
            }
            else
            {
                whereList.Add(Sql_category_error_eq + EscapeSqlText(categoryName) + Sql_end_A9B37F25);
            }
            if (string.IsNullOrEmpty(pageName))
            {
                whereList.Add(Sql_where_sysname_empty);
            }
            else
            {
                whereList.Add(Sql_sys_name_eq + EscapeSqlText(pageName) + Sql_end_A9B37F25);
            }

            string sql = Sql_data_4E272D7D + SqlScriptBuilder.BuildTableReference(SqlScriptBuilder.BuildDataSeedScript(sysSetDB.DbType), Tbn_sys_view_ED85561A) +
                Sql_where_2BBD265D + string.Join(Sql_and, whereList.ToArray());
            return provider.ExecDataSet(sql).Tables[0];
        }

        /// <summary>
        /// 选择某一列数据
        /// </summary>
        /// <param name="appName"></param>
        /// <returns></returns>
        internal static DataTable QueryOptionalFilter(string appName)
        {
            SysSetDatabase sysSetDB = AppEnvironment.PRIMARY_DB;
            IProvider provider = ProviderFactory.CreateProvider(sysSetDB);
            // Unlike the other queries, this table reference comes from BuildCreateSchemaScript,
            // and the base query already ends with Sql_where_E34C62CE. The app filter is appended
            // with Sql_cond_and only when appName is non-empty; otherwise every row passing the
            // fixed condition is returned.
            string sql = Sql_data_4E272D7D + SqlScriptBuilder.BuildTableReference(SqlScriptBuilder.BuildCreateSchemaScript(sysSetDB.DbType), Tbn_sys_controller_72B66A26) + Sql_where_E34C62CE;
            if (!string.IsNullOrEmpty(appName))
            {
                sql += Sql_cond_and + EscapeSqlText(appName) + Sql_end_A9B37F25;
            }
            return provider.ExecDataSet(sql).Tables[0];
        }

        /// <summary>
        /// 选择某一值
        /// </summary>
        /// <param name="appName"></param>
        /// <param name="categoryName"></param>
        /// <param name="pageName"></param>
        /// <returns></returns>
        internal static DataTable QueryWithFallback(string appName, string categoryName, string pageName)
        {
            // pageName is checked first. With no page name, app and category are replaced by
            // Empty(). With an app name, all three arguments pass through to QueryFiltered
            // unchanged.
            if (string.IsNullOrEmpty(pageName))
            {
                return QueryFiltered(Empty(), Empty(), pageName);
            }
            else if (!string.IsNullOrEmpty(appName))
            {
                return QueryFiltered(appName, categoryName, pageName);
            }
            else
            {
                // With a page name but no app name, the arguments are first tried as given. Only
                // when that returns no rows is the query repeated, with categoryName in the app
                // position and Empty() as the category.
                DataTable table = QueryFiltered(appName, categoryName, pageName);
                if (table.Rows.Count > 0)
                {
                    return table;
                }
                else
                {
                    return QueryFiltered(categoryName, Empty(), pageName);
                }
            }
        }

        /// <summary>
        /// 获取目标对象
        /// </summary>
        /// <param name="appName"></param>
        /// <param name="categoryName"></param>
        /// <param name="pageName"></param>
        /// <returns></returns>
        internal static DataTable QueryByFieldPatterns(string appName, string categoryName, string pageName)
        {
            IProvider provider = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
            // A missing app or category adds Sql_oneVal_4C2928F8 in place of its equality clause.
            // The page condition is added in every case, so the page name is the one argument
            // always matched. The base query is Sql_option_select rather than a table reference
            // built from the database type.
            List<string> whereList = new List<string>();
            if (string.IsNullOrEmpty(appName))
            {
                whereList.Add(Sql_oneVal_4C2928F8);
            }
            else
            {
                whereList.Add(Sql_app_equ_9A28BB78 + EscapeSqlText(appName) + Sql_end_A9B37F25);
            }

            if (string.IsNullOrEmpty(categoryName))
            {
                whereList.Add(Sql_oneVal_4C2928F8);
            }
            else
            {
                whereList.Add(Sql_category_equ_42EBDA35 + EscapeSqlText(categoryName) + Sql_end_A9B37F25);
            }

            whereList.Add(Sql_page_equ_C925B31E + EscapeSqlText(pageName) + Sql_end_A9B37F25);

            string sql = Sql_option_select + string.Join(Sql_and, whereList.ToArray());
            return provider.ExecDataSet(sql).Tables[0];
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted SQL literal; for example,
        /// it's becomes it''s. A null value passes through as null, which string concatenation then
        /// treats as empty.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        /// <summary>
        /// The dictionary comes from GlobalCacheDataUtil, which receives this instance.
        /// CreateContext runs afterwards only when the current HTTP item under
        /// gen_iswriteAllCommonCss is not a SystemDataCache, which includes the case where that
        /// item is null.
        /// </summary>
        internal Dictionary<string, string> BuildPageMap(
            string version, GenUIType previewServerSide, string appName,
            string categoryName,
            string pageName,
            string suffix,
            StringBuilder sbLog
            )
        {
            Dictionary<string, string> result = GlobalCacheDataUtil.GetGenCodeDictionary(version, previewServerSide, appName, categoryName, pageName, suffix, this, sbLog);
            if (!(HttpContextStatic.GetCurrentItem(gen_iswriteAllCommonCss) is SystemDataCache))
            {
                CreateContext(version, previewServerSide, suffix, sbLog);
            }
            return result;
        }

        /// <summary>
        /// Looks the page up with QueryFiltered first. When that finds no row it tries
        /// QueryByFieldPatterns, and when both are empty it throws an exception carrying
        /// _e_no_gen_form_code.
        /// </summary>
        internal Dictionary<string, string> BuildPageMapFromMenu(
            string version, GenUIType previewServerSide, string appName,
            string categoryName,
            string pageName,
            string suffix,
            StringBuilder sbLog
            )
        {
            DataTable dt = QueryFiltered(appName, categoryName, pageName);
            if (dt.Rows.Count < 1)
            {
                dt = QueryByFieldPatterns(appName, categoryName, pageName);
                if (dt.Rows.Count < 1)
                {
                    throw new Exception(_e_no_gen_form_code);
                }
            }

            // Only the first row is used. Its app and category replace the caller's arguments,
            // while pageName is kept as given, and the sys_type column chooses the menu type.
            DataRow dr = dt.Rows[0];
            string _appName = dr[app_73AB0C35].ToString();
            string _categoryName = dr[category_4D8AE76C].ToString();
            // Enum.Parse here is case-sensitive. It throws when the column holds neither a
            // MenuTargetType name nor a number.
            MenuTargetType menuType = (MenuTargetType)Enum.Parse(typeof(MenuTargetType), dr[sys_type_128B28F2].ToString());

            return BuildTargetPageMap(version, previewServerSide, menuType, _appName, _categoryName, pageName, suffix, sbLog);
        }

        /// <summary>
        /// Passes the caller's menu type and names through to LoadByType unchanged, with
        /// isRePreview false and LoadGenDataType.None.
        /// </summary>
        internal Dictionary<string, string> BuildTargetPageMap(
            string version, GenUIType previewServerSide, MenuTargetType nMenuType, string appName, string categoryName, string pageName, string suffix, StringBuilder sbLog)
        {
            bool isRePreview = false;
            return LoadByType(version, isRePreview, LoadGenDataType.None, previewServerSide, nMenuType, appName,
                categoryName,
                pageName, suffix, sbLog);
        }

        /// <summary>
        /// The whole-project and shared-file entry points all pass isRePreview true,
        /// MenuTargetType.FreePage and Empty() for the names. Only the LoadGenDataType value tells
        /// them apart.
        /// </summary>
        internal Dictionary<string, string> BuildAllPageMap(string version, GenUIType previewServerSide, StringBuilder sbLog)
        {
            bool isRePreview = true;
            return LoadByType(version, isRePreview, LoadGenDataType.IsGenAll, previewServerSide, MenuTargetType.FreePage, Empty(), Empty(), Empty(), Empty(), sbLog);
        }

        internal Dictionary<string, string> BuildCommonCssMap(string version, GenUIType previewServerSide, StringBuilder sbLog)
        {
            bool isRePreview = true;
            return LoadByType(version, isRePreview, LoadGenDataType.AppCommonCss, previewServerSide, MenuTargetType.FreePage, Empty(), Empty(), Empty(), Empty(), sbLog);
        }

        internal Dictionary<string, string> BuildDefaultCssMap(string version, GenUIType previewServerSide, StringBuilder sbLog)
        {
            bool isRePreview = true;
            return LoadByType(version, isRePreview, LoadGenDataType.AppDefaultCss, previewServerSide, MenuTargetType.FreePage, Empty(), Empty(), Empty(), Empty(), sbLog);
        }

        /// <summary>
        /// The theme name travels to LoadByType in the pageName slot; the other name slots receive
        /// Empty().
        /// </summary>
        internal Dictionary<string, string> BuildThemeCssMap(string version, string ThemeName, GenUIType previewServerSide, StringBuilder sbLog)
        {
            bool isRePreview = true;
            return LoadByType(version, isRePreview, LoadGenDataType.AppThemeCss, previewServerSide, MenuTargetType.FreePage, Empty(), Empty(), ThemeName, Empty(), sbLog);
        }

        /// <summary>
        /// 全局的公共JS生成
        /// </summary>
        /// <param name="version"></param>
        /// <param name="previewServerSide"></param>
        /// <param name="sbLog"></param>
        /// <returns></returns>
        internal Dictionary<string, string> BuildCommonJsMap(
            string version,
            GenUIType previewServerSide,
            StringBuilder sbLog)
        {
            bool isRePreview = true;
            return LoadByType(version, isRePreview, LoadGenDataType.GenAppCommonJs, previewServerSide, MenuTargetType.FreePage, Empty(), Empty(), Empty(), Empty(), sbLog);
        }

        /// <summary>
        /// 生成明确指定某个自己的Js Css
        /// </summary>
        /// <param name="version"></param>
        /// <param name="previewServerSide"></param>
        /// <param name="TargetName"></param>
        /// <param name="isCss"></param>
        /// <param name="sbLog"></param>
        /// <returns></returns>
        internal Dictionary<string, string> BuildGenDataMap(
            string version,
            GenUIType previewServerSide,
            string TargetName,
            bool isCss,
            StringBuilder sbLog)
        {
            // TargetName travels in the pageName slot, with isRePreview false and Empty() for app,
            // category and suffix.
            bool isRePreview = false;
            return LoadByType(version, isRePreview,
                isCss ? LoadGenDataType.RawJs : LoadGenDataType.SingleJs,
                previewServerSide, MenuTargetType.FreePage, Empty(), Empty(), TargetName, Empty(), sbLog);
        }

        /// <summary>
        /// isCss selects LoadGenDataType.RawCss, and false selects SingleCss. TargetName travels in
        /// the pageName slot with isRePreview false.
        /// </summary>
        internal Dictionary<string, string> BuildOptionalGenDataMap(
            string version,
            GenUIType previewServerSide,
            string TargetName,
            bool isCss,
            StringBuilder sbLog)
        {
            bool isRePreview = false;
            return LoadByType(version, isRePreview,
                isCss ? LoadGenDataType.RawCss : LoadGenDataType.SingleCss,
                previewServerSide, MenuTargetType.FreePage, Empty(), Empty(), TargetName, Empty(), sbLog);
        }

        /// <summary>
        /// Emits _s_script_header and an empty line, then one line per dictionary value wrapped in
        /// _s_script_line_start and _s_script_line_end. Keys are used only to reach the values, and
        /// an empty dictionary yields just the two header lines.
        /// </summary>
        private string BuildScriptIncludes(SystemDataCache dataCache, Dictionary<string, string> pages)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(_s_script_header);
            sb.AppendLine(_Empty);
            foreach (string key in pages.Keys)
            {
                sb.AppendLine(_s_script_line_start + pages[key] + _s_script_line_end);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Appends each dictionary value on its own line, in the dictionary's enumeration order. An
        /// empty dictionary yields an empty string.
        /// </summary>
        private string JoinPageValues(SystemDataCache dataCache, Dictionary<string, string> pages)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string key in pages.Keys)
            {
                sb.AppendLine(pages[key]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 自动化工具中更新数据库相关的文件
        /// </summary>
        /// <param name="version"></param>
        /// <param name="dataCache"></param>
        /// <param name="isReBuildAll"></param>
        /// <param name="appName"></param>
        /// <param name="log"></param>
        /// <param name="sbLog"></param>
        private void GenerateProject(
            string version,
            SystemDataCache dataCache, bool isReBuildAll, string appName, DelLogWriter log, StringBuilder sbLog)
        {

            // Progress values passed to log are fixed milestones from 5 to 100, except inside the
            // row loop, where they are computed and run from 20 up to 70.
            log(LogType.SystemInformation, _s_appName_info, 5);

            // In a partial run (isReBuildAll false), code templates and project assets are copied
            // before any row is processed.
            if (!isReBuildAll)
            {
                CopyGenCodeTemplates(version, dataCache, sbLog, false);
                CopyProjectAssets(version, dataCache, sbLog, false);
            }

            DataTable dtTotal = SelectDatabaseTables();

            int taskCount = dtTotal.Rows.Count;
            int index = 0;

            log(LogType.SystemInformation, _s_all_task + taskCount.ToString() + _s_all_task_end, 20);

            // index advances before the filters below. A row skipped by MatchesFilter or by its
            // status still counts toward progress.
            foreach (DataRow dr in dtTotal.Rows)
            {
                index++;

                // Parsing ignores case here. A value that is neither a MenuTargetType name nor a
                // number throws and ends the whole run.
                MenuTargetType nMenuType = (MenuTargetType)Enum.Parse(typeof(MenuTargetType), dr[sys_type_128B28F2].ToString(), true);

                bool isHasRoomAuthCondition = MatchesFilter(dr[sys_app_8064A21F].ToString(), appName);

                if (!isHasRoomAuthCondition)
                {
                    continue;
                }

                string pageName = dr[page_C925B31E].ToString();

                // Rows whose status column equals state_0_e68c1b58 produce no output.
                if (dr[sys_status_6DFE26B0].ToString() == state_0_e68c1b58)
                {
                    continue;
                }

                string categoryShowName = DbUtil.GetRowStringValue(dr, categoryName_B057BCF1);
                string appShowName = DbUtil.GetRowStringValue(dr, appName_90492BFE);

                switch (nMenuType)
                {
                    case MenuTargetType.Form:
                        // In a rebuild-all run only FreePage rows are generated; Form and Report
                        // rows leave the switch through continue.
                        if (isReBuildAll)
                        {
                            continue;
                        }
                        // Progress is 20 + 50*index/taskCount in integer arithmetic. For example,
                        // row 3 of 8 gives 150/8 = 18, so 38, and the last row reaches 70.
                        // taskCount cannot be zero here, because the loop body only runs when rows
                        // exist.
                        log(LogType.SystemInformation, _s_gen_form + appShowName + _into + categoryShowName + _gen_file_format + index + _style2_of + taskCount + _style2_files, 20 + Convert.ToInt32((50 * index) / taskCount));
                        BuildFormWithOptions(version, dataCache, true, pageName, false, sbLog);
                        break;
                    case MenuTargetType.Report:
                        if (isReBuildAll)
                        {
                            continue;
                        }
                        log(LogType.SystemInformation, _s_gen_report + appShowName + _into + categoryShowName + _gen_file_format + index + _style2_of + taskCount + _style2_files, 20 + Convert.ToInt32((50 * index) / taskCount));
                        BuildReportRoot(dataCache, true, pageName, sbLog);
                        break;
                    case MenuTargetType.FreePage:
                        log(LogType.SystemInformation, _s_gen_page + appShowName + _into + categoryShowName + _gen_file_format + index + _style2_of + taskCount + _style2_files, 20 + Convert.ToInt32((50 * index) / taskCount));
                        LoadFreeController(version, dataCache, pageName, sbLog);
                        break;
                    default:
                        break;
                }
            }

            log(LogType.SystemInformation, _s_core_line, 70);

            // Language settings are processed only in a partial run whose cache reports itself
            // initialized.
            if (!isReBuildAll && dataCache.GetIsInitialized())
            {
                log(LogType.SystemInformation, _s_auto_create_db_field, 72);
                ProcessSettingsForLanguage(version, dataCache, _Empty, sbLog);
            }
            log(LogType.SystemInformation, _s_include_path, 75);
            // isReBuildAll is passed as LoadFreePages' isRePreview flag. A rebuild-all run
            // therefore adds report pages, while a partial run writes the language files instead.
            LoadFreePages(version, isReBuildAll, dataCache, appName, sbLog);


            if (!isReBuildAll)
            {
                log(LogType.SystemInformation, _s_controller_jsp, 80);
                BuildAllTables(version, dataCache, appName, sbLog, true);
            }

            if (!isReBuildAll)
            {
                log(LogType.SystemInformation, _s_form_tool, 82);
                GeneratePhpPages(version, dataCache, sbLog);
            }

            // Every step from here on runs only in a partial run, in this fixed order, each
            // preceded by its progress message.
            if (!isReBuildAll)
            {
                log(LogType.SystemInformation, _s_common_js, 85);
                WriteSettingClassFiles(version, dataCache, _Empty, sbLog);

                log(LogType.SystemInformation, _s_commoncss, 86);
                GenerateDatabaseConfigs(version, dataCache, sbLog);

                log(LogType.SystemInformation, _s_appJs, 87);
                NoOpGeneration(version, dataCache, sbLog);

                log(LogType.SystemInformation, _s_theme_css, 88);
                GenerateCSharpData(version, dataCache, sbLog);

                log(LogType.SystemInformation, _s_gen_context, 89);
                BuildGenerationContext(version, dataCache, sbLog);

                // hasScriptFile becomes true once any setting is both active and visible. Each
                // such setting is processed by name, and ProcessFlows runs only when at least one
                // was found.
                bool hasScriptFile = false;
                foreach (SysSetting setting in dataCache.SettingList)
                {
                    if (!setting.GetActive())
                    {
                        continue;
                    }
                    if (!setting.GetVisible())
                    {
                        continue;
                    }
                    hasScriptFile = true;
                    ProcessTableSettings(version, dataCache, setting.Name, sbLog);
                }

                if (hasScriptFile)
                {
                    log(LogType.SystemInformation, _s_split_setting, 90);
                    ProcessFlows(dataCache, sbLog);
                }

                log(LogType.SystemInformation, _s_cultural, 91);
                ProcessJobs(dataCache, sbLog);

                log(LogType.SystemInformation, _s_static_file, 92);
                ProcessWebSockets(dataCache, sbLog);

                log(LogType.SystemInformation, _s_css_single, 93);
                ProcessPluginAssemblies(dataCache, sbLog);

                log(LogType.SystemInformation, _s_js_single, 95);
                ApplyThemes(dataCache, _Empty);

                log(LogType.SystemInformation, _s_include_path_all, 97);
                GenerateSupportFiles(dataCache, _Empty);

                log(LogType.SystemInformation, "自定义静态文件", 98);
                // The three custom static-file steps each get their own LoadGenDataType value and
                // _Empty as the name argument.
                CopyGeneratedProjects(LoadGenDataType.CustomFonts, dataCache, _Empty, sbLog);
                ScanJsDirectories(LoadGenDataType.CustomJs, dataCache, _Empty);
                LoadDirectoryFiles(LoadGenDataType.CustomCss, dataCache, _Empty);
            }
            log(LogType.SystemInformation, _s_log_done, 100);
        }

        /// <summary>
        /// Only language sets whose Language is WinPHP produce output. For each such set, one
        /// DictionaryTemplate file is written per key of NestedKeyValues, using that key as
        /// namespace suffix and its nested map as content. Namespaces come from the global default
        /// app and category code names.
        /// </summary>
        private void GeneratePhpPages(string version, SystemDataCache dataCache, StringBuilder sbLog)
        {
            foreach (GenCodeLanguageSet lang in dataCache.GetLanguageSets())
            {
                if (lang.Language == LanguageType.WinPHP)
                {
                    foreach (string file in dataCache.NestedKeyValues.Keys)
                    {
                        DictionaryTemplate _objBuilder = new DictionaryTemplate();

                        _objBuilder.SetPageDefinition(null);
                        _objBuilder.SetRootNamespaceName(dataCache.GetGlobalSettings().DefaultAppCodeName);
                        _objBuilder.SetLanguageSet(lang);
                        _objBuilder.SetProjectContext(dataCache);
                        _objBuilder.SetNamespaceSuffix(file);
                        _objBuilder.SetKeyValueMap(dataCache.NestedKeyValues[file]);
                        _objBuilder.SetBaseNamespace(dataCache.GetGlobalSettings().DefaultCategoryCodeName);
                        _objBuilder.SetSubNamespace(dataCache.GetGlobalSettings().DefaultAppCodeName);

                        _objBuilder.InitializeWriter();
                        _objBuilder.SaveFile();
                    }
                }
            }
        }

        /// <summary>
        /// Nothing is done with free pages when the service call returns false. Otherwise the
        /// fetched list is first copied into SysInitData, then filtered page by page.
        /// </summary>
        private void LoadFreePages(string version, bool isRePreview, SystemDataCache dataCache, string appName, StringBuilder sbLog)
        {
            List<SysFreePage> listPage = null;
            if (BasicInstance<FreePageService>.Instance.AddRecord(version, out listPage, ref sbLog))
            {
                SysInitData.CopyFreePages(listPage);
                foreach (SysFreePage m in listPage)
                {
                    // A page is generated only when all of these hold: FreeType is positive; its
                    // Name + _xhfhao_ + SerialNo key is in none of PromptTexts, NameTexts or
                    // RemarkTexts; and its app passes MatchesFilter. SetAppVersion runs with the
                    // page name just before the page's controller is loaded.
                    if (m.FreeType > 0
                        && !dataCache.PromptTexts.ContainsKey(m.Name + _xhfhao_ + m.SerialNo)
                        && !dataCache.NameTexts.ContainsKey(m.Name + _xhfhao_ + m.SerialNo)
                        && !dataCache.RemarkTexts.ContainsKey(m.Name + _xhfhao_ + m.SerialNo)
                        && MatchesFilter(m.AppName, appName))
                    {
                        dataCache.SetAppVersion(m.Name);
                        LoadFreeController(version, dataCache, m.RouteKey, sbLog);
                    }
                }
            }
            // The two flag branches are exclusive. A re-preview adds report pages. Otherwise the
            // language files are written twice, first the CSS pass and then the script pass.
            if (isRePreview)
            {
                LoadReportPages(version, dataCache, appName, sbLog);
            }
            if (!isRePreview)
            {
                GenerateLanguageFiles(dataCache, false);
                GenerateLanguageFiles(dataCache, true);
            }
            // Master pages are generated in every case, after the flag-dependent step.
            GenerateMastersById(dataCache, _Empty, sbLog);

            foreach (GenCodeUILanguageSet uiSet in dataCache.GetUiLanguageSets())
            {
                GenCodeLanguageSet langSet = new GenCodeLanguageSet
                {
                    CodeName = uiSet.CodeName,
                    Template = uiSet.Template,
                    TargetType = uiSet.TargetType
                };
                // Only WebVue, WebReact, WinVue and MobiVue targets get the two aggregate files.
                // The text sources depend on the target: WinVue uses TitleTexts and NameTexts,
                // MobiVue uses HelpTexts and RemarkTexts, and WebVue and WebReact use PromptTexts
                // and ErrorTexts.
                if (uiSet.TargetType == TransType.WebVue || uiSet.TargetType == TransType.WebReact || uiSet.TargetType == TransType.WinVue || uiSet.TargetType == TransType.MobiVue)
                {
                    SheetCodeGenerator pageWriter = new SheetCodeGenerator();
                    pageWriter.SetPageDefinition(null);
                    pageWriter.SetLanguageSet(langSet);
                    pageWriter.LanguageSet().ApplyCssLanguage(langSet);
                    pageWriter.SetProjectContext(dataCache);
                    pageWriter.SetRootNamespaceName(pageWriter.DefaultAppCodeName());
                    pageWriter.SetBaseNamespace(pageWriter.DefaultCategoryCodeName());
                    pageWriter.SetSubNamespace(pageWriter.ConfiguredAppName());
                    pageWriter.skipLevels = 3;
                    pageWriter.InitializeWriter();
                    pageWriter.Writer().WriteString(JoinPageValues(dataCache, uiSet.TargetType == TransType.WinVue ? dataCache.TitleTexts : uiSet.TargetType == TransType.MobiVue ? dataCache.HelpTexts : dataCache.PromptTexts));
                    pageWriter.SetFileBaseName(_s_file_base_name);
                    // The first writer's output path combines the template output folder with
                    // _s_css_key, and its content is the joined dictionary values.
                    pageWriter.WriteFile(System.IO.Path.Combine(pageWriter.GetTemplateOutputFolder(), _s_css_key));

                    SheetCodeGenerator scriptWriter = new SheetCodeGenerator();
                    scriptWriter.SetPageDefinition(null);
                    scriptWriter.SetLanguageSet(langSet);
                    // The second writer's language is replaced with the script language for this
                    // target type before InitializeWriter. Its content is the script-include
                    // block, and its path combines the output folder with _s_script_file.
                    scriptWriter.LanguageSet().Language = GenCodeLanguageSet.GetScriptLanguage(uiSet.TargetType);
                    scriptWriter.SetProjectContext(dataCache);
                    scriptWriter.SetRootNamespaceName(scriptWriter.DefaultAppCodeName());
                    scriptWriter.SetBaseNamespace(scriptWriter.DefaultCategoryCodeName());
                    scriptWriter.SetSubNamespace(scriptWriter.ConfiguredAppName());
                    scriptWriter.skipLevels = 3;
                    scriptWriter.InitializeWriter();
                    scriptWriter.Writer().WriteString(BuildScriptIncludes(dataCache, uiSet.TargetType == TransType.WinVue ? dataCache.NameTexts : uiSet.TargetType == TransType.MobiVue ? dataCache.RemarkTexts : dataCache.ErrorTexts));
                    scriptWriter.SetFileBaseName(_s_file_base_name);
                    scriptWriter.WriteFile(System.IO.Path.Combine(scriptWriter.GetTemplateOutputFolder(), _s_script_file));
                }
            }
        }

        /// <summary>
        /// Applies the same skip rules as free pages. The report type must be positive, the Name +
        /// _xhfhao_ + SerialNo key must be absent from PromptTexts, NameTexts and RemarkTexts, and
        /// the app must pass MatchesFilter. Matching reports are built by serial number.
        /// </summary>
        private void LoadReportPages(string version, SystemDataCache dataCache, string appName, StringBuilder sbLog)
        {
            List<SysReportMain> listReport = null;
            if (BasicInstance<SysReportService>.Instance.AddRecord(version, out listReport, ref sbLog))
            {
                foreach (SysReportMain m in listReport)
                {
                    if ((int)m.GetReportType() > 0
                        && !dataCache.PromptTexts.ContainsKey(m.Name + _xhfhao_ + m.SerialNo)
                        && !dataCache.NameTexts.ContainsKey(m.Name + _xhfhao_ + m.SerialNo)
                        && !dataCache.RemarkTexts.ContainsKey(m.Name + _xhfhao_ + m.SerialNo)
                        && MatchesFilter(m.AppName, appName))
                    {
                        BuildReportRoot(dataCache, true, m.SerialNo, sbLog);
                    }
                }
            }
        }

        private string BuildGlobalCss(SystemDataCache dataCache)
        {
            CssBuffer buffer = new CssBuffer();
            buffer.Output = new StringBuilder();
            // The result is built in this order: common CSS, capi, context CSS, each setting, then
            // the entries from GetExtraCssJson. A blank line precedes each optional block.
            buffer.Output.AppendLine(SysInitData.AppCommonCss);
            // AppStyle comes from the global settings and is appended only when non-empty.
            if (!string.IsNullOrEmpty(dataCache.GetGlobalSettings().AppStyle))
            {
                buffer.Output.AppendLine(_Empty);
                buffer.Output.AppendLine(dataCache.GetGlobalSettings().AppStyle);
            }
            string contextCss = dataCache.GetContextInfo().Template;
            if (!string.IsNullOrEmpty(contextCss))
            {
                buffer.Output.AppendLine(_Empty);
                buffer.Output.AppendLine(contextCss);
            }
            dataCache.SettingList.ForEach(buffer.WriteSetting);
            // The extra JSON is parsed only when it is non-empty and contains a closing brace, so
            // a value such as [] adds nothing. Each parsed entry contributes its _s_css_key value
            // as one line.
            if (!string.IsNullOrEmpty(dataCache.GetGlobalSettings().GetExtraCssJson()) && dataCache.GetGlobalSettings().GetExtraCssJson().Contains('}'))
            {
                buffer.Output.AppendLine(_Empty);
                foreach (ZmHash item in JsonHelper.ParseHashList(dataCache.GetGlobalSettings().GetExtraCssJson()))
                {
                    buffer.Output.AppendLine(item.GetStringValue(_s_css_key));
                }
            }
            return buffer.Output.ToString();
        }

        private void GenerateLanguageFiles(SystemDataCache dataCache, bool isScript)
        {
            // globalCss is built lazily, at most once per call, and reused for every UI language
            // set that takes the CSS branch.
            string globalCss = null;
            foreach (GenCodeUILanguageSet uiSet in dataCache.GetUiLanguageSets())
            {
                GenCodeLanguageSet langSet = new GenCodeLanguageSet
                {
                    CodeName = uiSet.CodeName,
                    Template = uiSet.Template,
                    TargetType = uiSet.TargetType
                };
                // UniApp targets take both branches in every call: the CSS text is captured into
                // cssText and handed to the script writer. Other targets take only the CSS branch
                // when isScript is false, and only the script branch when it is true.
                bool isUniApp = langSet.TargetType == TransType.UniApp;
                string cssText = _Empty;
                if (isUniApp || !isScript)
                {
                    CssTranslator cssWriter = new CssTranslator();
                    cssWriter.SetPageDefinition(null);
                    langSet.RefreshCssLanguage();
                    cssWriter.SetLanguageSet(langSet);
                    cssWriter.SetProjectContext(dataCache);
                    cssWriter.SetBaseNamespace(cssWriter.DefaultCategoryCodeName());
                    cssWriter.SetSubNamespace(cssWriter.ConfiguredAppName());
                    cssWriter.skipLevels = 3;
                    cssWriter.InitializeWriter();
                    // WeiXinApp and UniApp first receive language blocks from CodeGenerator for
                    // the current theme. Weex and ReactNative receive generated entry blocks.
                    // Other targets start directly with the global CSS.
                    if (langSet.TargetType == TransType.WeiXinApp || langSet.TargetType == TransType.UniApp)
                    {
                        StringBuilder sbBlocks = new StringBuilder();
                        CodeGenerator.AppendLanguageBlocks(langSet.Language, false, false, sbBlocks, langSet.TargetType, dataCache.GetThemeName());
                        cssWriter.Writer().WriteBuilder(sbBlocks);
                    }
                    else if (langSet.TargetType == TransType.Weex || langSet.TargetType == TransType.ReactNative)
                    {
                        StringBuilder sbEntries = new StringBuilder();
                        List<string> entries = new List<string>();
                        AddDefaultEntries(entries);
                        foreach (string entry in entries)
                        {
                            // Only entries containing a '/' are used, and the segment after the
                            // first '/' names the block; for example, "a/b/c" gives b. Entries
                            // without a '/' are skipped.
                            string[] parts = entry.Split('/', StringSplitOptions.None);
                            if (parts.Length > 1)
                            {
                                string entryName = parts[1];
                                sbEntries.AppendLine(_Empty);
                                sbEntries.AppendLine(_s_entry_head + entryName + _s_entry_head_end);
                                sbEntries.AppendLine(_s_entry_body + entryName + _s_entry_body_end);
                                sbEntries.AppendLine(_s_entry_close);
                            }
                        }
                        cssWriter.Writer().WriteBuilder(sbEntries);
                    }
                    if (globalCss == null)
                    {
                        globalCss = BuildGlobalCss(dataCache);
                    }
                    cssWriter.WriteCss(cssWriter.Writer(), globalCss);
                    cssWriter.SetFileBaseName(_s_language_file_name);
                    // Debug mode saves into the project and takes precedence, so for UniApp in
                    // debug mode cssText is still _Empty when the script writer receives it.
                    // Outside debug mode, UniApp keeps the text in memory and other targets write
                    // to disk.
                    if (dataCache.IsDebugMode)
                    {
                        cssWriter.SaveToProject();
                    }
                    else if (isUniApp)
                    {
                        cssText = cssWriter.GetWriterText();
                    }
                    else
                    {
                        string folder = cssWriter.GetTemplateOutputFolder();
                        // WeiXinApp output goes directly into the template output folder; other
                        // targets write into its _s_css_key subfolder.
                        if (langSet.TargetType != TransType.WeiXinApp)
                        {
                            folder = System.IO.Path.Combine(folder, _s_css_key);
                        }
                        cssWriter.WriteFile(folder);
                    }
                }
                if (isUniApp || isScript)
                {
                    // A separate language set is built for the script writer, and
                    // ApplyScriptLanguage is applied to it rather than to the langSet used by the
                    // CSS pass.
                    GenCodeLanguageSet scriptSet = new GenCodeLanguageSet
                    {
                        CodeName = uiSet.CodeName,
                        Template = uiSet.Template,
                        TargetType = uiSet.TargetType
                    };
                    Models.PageCodeWriter pageWriter = new Models.PageCodeWriter();
                    pageWriter.SetPageDefinition(null);
                    scriptSet.ApplyScriptLanguage();
                    pageWriter.SetLanguageSet(scriptSet);
                    pageWriter.SetProjectContext(dataCache);
                    pageWriter.SetBaseNamespace(pageWriter.DefaultCategoryCodeName());
                    pageWriter.SetSubNamespace(pageWriter.ConfiguredAppName());
                    pageWriter.skipLevels = 3;
                    pageWriter.SetAppConfigText(cssText);
                    pageWriter.SetFileBaseName(_s_language_file_name);
                    pageWriter.InitializeWriter();
                    pageWriter.SaveFile();
                }
            }
        }

        /// <summary>
        /// Writes one WebCssPage for each UI language set, refreshing that set's CSS language
        /// before the page receives it.
        /// </summary>
        private void GenerateSupportFiles(SystemDataCache dataCache, string appName)
        {
            foreach (GenCodeUILanguageSet uiSet in dataCache.GetUiLanguageSets())
            {
                GenCodeLanguageSet langSet = new GenCodeLanguageSet
                {
                    CodeName = uiSet.CodeName,
                    Template = uiSet.Template,
                    TargetType = uiSet.TargetType
                };
                WebCssPage cssPage = new WebCssPage();
                cssPage.SetPageDefinition(null);
                langSet.RefreshCssLanguage();
                cssPage.SetLanguageSet(langSet);
                cssPage.SetProjectContext(dataCache);
                cssPage.SetBaseNamespace(cssPage.DefaultCategoryCodeName());
                cssPage.SetSubNamespace(cssPage.ConfiguredAppName());
                cssPage.skipLevels = 3;
                cssPage.InitializeWriter();
                cssPage.SaveFile();
            }
        }

        /// <summary>
        /// A null or empty themeName applies every theme in ThemeList. Otherwise only themes whose
        /// Name equals it exactly are applied, and none are applied when no name matches.
        /// </summary>
        private void ApplyThemes(SystemDataCache dataCache, string themeName)
        {
            foreach (SysSetTheme theme in dataCache.ThemeList)
            {
                if (string.IsNullOrEmpty(themeName) || themeName == theme.Name)
                {
                    ApplyTheme(dataCache, theme);
                }
            }
        }

        /// <summary>
        /// Writes one ThemeCssPage per UI language set for the given theme. The theme is assigned
        /// before the page receives its language set and is initialized.
        /// </summary>
        private void ApplyTheme(SystemDataCache dataCache, SysSetTheme theme)
        {
            foreach (GenCodeUILanguageSet uiSet in dataCache.GetUiLanguageSets())
            {
                GenCodeLanguageSet langSet = new GenCodeLanguageSet
                {
                    CodeName = uiSet.CodeName,
                    Template = uiSet.Template,
                    TargetType = uiSet.TargetType
                };
                ThemeCssPage themePage = new ThemeCssPage();
                themePage.AssignTheme(theme);
                themePage.SetPageDefinition(null);
                langSet.RefreshCssLanguage();
                themePage.SetLanguageSet(langSet);
                themePage.SetProjectContext(dataCache);
                themePage.SetBaseNamespace(themePage.DefaultCategoryCodeName());
                themePage.SetSubNamespace(themePage.ConfiguredAppName());
                themePage.skipLevels = 3;
                themePage.InitializeWriter();
                themePage.SaveFile();
            }
        }

        internal PageViewModel ResolvePage(string version, SystemDataCache dataCache, bool isSerialNo, string key, StringBuilder sbLog)
        {
            SysFreePage bySerialNo = new SysFreePage() { SerialNo = key };
            SysFreePage byName = new SysFreePage() { Name = key };
            SysFreePage page = null;
            // && binds tighter than ||, so exactly one service lookup runs: by SerialNo when
            // isSerialNo is true, by Name otherwise. Both probe objects are built in either case.
            if (isSerialNo && BasicInstance<FreePageService>.Instance.FetchRecord(version, bySerialNo, out page, ref sbLog)
                || !isSerialNo && BasicInstance<FreePageService>.Instance.FetchByName(version, byName, out page, ref sbLog))
            {
                // The found page's RouteKey, not the lookup key, identifies the controller that is
                // loaded.
                return LoadFreeController(version, dataCache, page.RouteKey, sbLog);
            }
            // When the service lookup fails, SysInitData's pages are searched with the same key
            // and mode. null is returned only when both searches miss.
            if (SysInitData.TryGetFreePage(isSerialNo, key, out page))
            {
                return LoadFreeController(version, dataCache, page.RouteKey, sbLog);
            }
            return null;
        }

        /// <summary>
        /// The controller's existing pages are fetched by its SerialNo, the new page is appended,
        /// and the whole list is registered. If the fetch returns false nothing is registered,
        /// although SetAppVersion has already run for the page.
        /// </summary>
        private void RegisterControllerPage(string version, SystemDataCache dataCache, SysFreeController controller, SysFreePage page, StringBuilder sbLog)
        {
            ValidatePage(version, page, sbLog);
            dataCache.SetAppVersion(page.Name);
            List<SysFreePage> listPage = null;
            if (BasicInstance<FreePageService>.Instance.FetchRecord(version, controller.SerialNo, out listPage, ref sbLog))
            {
                listPage.Add(page);
                BuildAndRegisterFreePage(version, dataCache, controller, listPage, ref sbLog);
            }
        }

        private void ValidatePage(string version, SysFreePage page, StringBuilder sbLog)
        {
        }

        /// <summary>
        /// Throws _e_page_not_found when no page has this serial number. Throws
        /// _e_controller_not_found when the page's RouteKey matches no controller serial number.
        /// </summary>
        private PageViewModel OpenPageBySerial(string version, SystemDataCache dataCache, string serialNo, ref StringBuilder sbLog)
        {
            SysFreePage pageKey = new SysFreePage() { SerialNo = serialNo };
            SysFreePage page = null;
            if (!BasicInstance<FreePageService>.Instance.FetchRecord(version, pageKey, out page, ref sbLog))
            {
                throw new Exception(_e_page_not_found);
            }
            SysFreeController controllerKey = new SysFreeController() { SerialNo = page.RouteKey };
            SysFreeController controller = null;
            if (!BasicInstance<FreeControllerCore>.Instance.FetchRecord(version, controllerKey, out controller, ref sbLog))
            {
                throw new Exception(_e_controller_not_found);
            }
            // The model is built from a one-page list, and the page itself is attached to the
            // model after BuildFreePage returns.
            List<SysFreePage> listPage = new List<SysFreePage>();
            listPage.Add(page);
            dataCache.SetAppVersion(page.Name);
            PageViewModel model = BuildFreePage(version, dataCache, controller, listPage, ref sbLog);
            model.FreePage(page);
            return model;
        }
    }
}
