/*
 * Builds a per-request generation context (a SystemDataCache holding global settings, language
 * sets, a company/product/name namespace rule and a pick-list cache) and runs code generation
 * against it, collecting output in its LabelTexts dictionary. GenerateByType and LoadByType are
 * the entry points: each fills a fresh context and then dispatches on the requested data type to a
 * generator. BuildRowCode turns one database row into ZmScript source text by assembling
 * namespaces, imports, attributes and a type header around the row's stored method and body.
 * LoadCachedEntries resolves shared script entries in three steps: a global string cache, then a
 * SQL query, then either local generation or a nested LoadByType on a new LoadGenData.
 * CompileScriptRuntime and AttachScriptCallbacks parse generated scripts and hand them to a
 * compiled script object.
 */
using System;
using System.Data;
using System.Text;
using System.IO;
using System.Security.Permissions;
using System.Collections.Generic;

using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;

using QuanoTec.Sys.Formula;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;

using DallaRen;
using DallaRen.Expressions;

using Core;
using DataAccess2;
using Utilities;
using Services;
using Binding;

using ResourceKeys = Core2.ResourceKeys;

namespace QuanoTec.Sys.Core
{
    public partial class LoadGenData
    {
        /// <summary>
        /// Builds its own context with the same steps as InitializeContext but without setting
        /// UiType, debug or multi-language flags and without publishing the context through
        /// HttpContextStatic, then marks the cache loaded. Report goes to BuildReport, FreePage to
        /// OpenPageBySerial, and every other data type falls through to BuildForm.
        /// </summary>
        internal PageViewModel GenerateByType(string cultureTag, LoadGenDataType genDataType, GenUIType uiType, string currentFilePath, StringBuilder sbrMsg)
        {
            SysGlobal global = LoadGlobalCache(cultureTag, sbrMsg);

            List<GenCodeLanguageSet> codeGenList = new List<GenCodeLanguageSet>();
            List<GenCodeUILanguageSet> codeGenUiList = new List<GenCodeUILanguageSet>();

            // Exactly one of the two lists gets an entry, depending on uiType; the other is passed
            // to FillContext empty.
            AddLanguageSets(codeGenList, codeGenUiList, uiType);

            SystemDataCache runImp = new SystemDataCache();
            this.FillContext(runImp, cultureTag, global, codeGenList, codeGenUiList, sbrMsg);
            // Set only after FillContext has run LoadCacheData, so the flag reflects a fully
            // filled cache.
            runImp.IsCacheLoaded = true;

            PageViewModel compileRun = null;

            if (genDataType == LoadGenDataType.Report)
            {
                compileRun = this.BuildReport(cultureTag, runImp, true, currentFilePath, sbrMsg);
            }
            else if (genDataType == LoadGenDataType.FreePage)
            {
                // OpenPageBySerial takes the message builder by reference, unlike the other two
                // builders.
                compileRun = this.OpenPageBySerial(cultureTag, runImp, currentFilePath, ref sbrMsg);
            }
            else
            {
                compileRun = this.BuildForm(cultureTag, runImp, true, currentFilePath, sbrMsg);
            }
            return compileRun;
        }

        /// <summary>
        /// Maps a language type to the decorated script name; the three checks are exact string
        /// comparisons, the first match wins, and any other type returns the name unchanged. For
        /// the static-function type the name gets both AppStaticFunctionPrefix and AppStaticSuffix,
        /// so a name N becomes prefix + N + suffix.
        /// </summary>
        internal static string ApplyLanguageSuffix(string languageType, string scriptFullName)
        {
            if (languageType == ResourceKeys.AppUtilType())
            {
                return scriptFullName + ResourceKeys.AppUtilSuffix();
            }
            if (languageType == ResourceKeys.AppStaticFunctionType())
            {
                return ResourceKeys.AppStaticFunctionPrefix() + scriptFullName + ResourceKeys.AppStaticSuffix();
            }
            if (languageType == ResourceKeys.AppStaticType())
            {
                return scriptFullName + ResourceKeys.AppStaticSuffix();
            }
            return scriptFullName;
        }

        /// <summary>
        /// Extends the context's namespace rule with four segments: the setting's effective name,
        /// the category's resolved name, the language type, and the table name decorated by
        /// ApplyLanguageSuffix. Both lookups must find an entry, because their results are used
        /// directly.
        /// </summary>
        internal static ZmNameSpace CreateRootNameSpace(SysSetTable customTable, string languageType, SystemDataCache runImp)
        {
            SysCategory objCategory = runImp.FindCategory(customTable.SourceName);
            SysSetting objSetting = runImp.FindSettingBySno(customTable.SourceCode);

            ZmNameSpace fileNameSpace = runImp.GetNamespaceRule().NewSelfNameSpace(new string[] {
                objSetting.GetEffectiveName(), objCategory.ResolvedName, languageType, ApplyLanguageSuffix(languageType, customTable.Name)
            });

            return fileNameSpace;
        }

        /// <summary>
        /// Merges the shared entries for a namespace into LabelTexts at most once per full
        /// namespace key. Dictionary.Add throws on a duplicate, so if any key returned by
        /// LoadCachedEntries is already in LabelTexts under a different guard key, the merge fails
        /// partway.
        /// </summary>
        internal static void CacheNameSpaceEntries(ZmNameSpace fileNameSpace, SystemDataCache runImp)
        {
            // The guard key is the whole namespace joined with NameSeparator, which is not the
            // same form as the keys LoadCachedEntries returns.
            string key = fileNameSpace.JoinAll(ResourceKeys.NameSeparator());
            if (runImp.LabelTexts.ContainsKey(key))
            {
                return;
            }

            Dictionary<string, string> dctData = LoadCachedEntries(fileNameSpace, runImp);
            foreach (string keyIndex in dctData.Keys)
            {
                runImp.LabelTexts.Add(keyIndex, dctData[keyIndex]);
            }
        }

        /// <summary>
        /// Produces the ZmScript source for one script row. It writes a header and the row's
        /// imports, then a type-specific block chosen by the script type column, then the method
        /// header and body split out of the row, and finally the closing token and namespace
        /// header. A script type matching none of the branches gets no using directives, attributes
        /// or type header, only the method header and body.
        /// </summary>
        internal static string BuildRowCode(SystemDataCache runImp, DataRow dr)
        {
            string customTableName = DbUtil.GetRowStringValue(dr, ResourceKeys.NameColumn());

            SysGlobal global = runImp.GetGlobalSettings();

            string methodScript = DbUtil.GetRowStringValue(dr, ResourceKeys.MethodScriptColumn());

            string categoryName = DbUtil.GetRowStringValue(dr, ResourceKeys.CategoryColumn());

            string importScript = ResourceKeys.None();

            // Separates the stored method script into its signature, returned here, and its import
            // lines, written into importScript through the ref parameter; importScript starts as
            // ResourceKeys.None() in case nothing is found.
            string methodHeader = SheetCodeGenerator.SplitMethodSignature(methodScript, ref importScript);

            // Joins the three rule segments set by FillContext (company code, product code, name),
            // skipping empty ones, to expand the category JSON items.
            string customGroupValue = ZmNameSpace.JoinNotEmpty(ResourceKeys.NameSeparator(), runImp.GetNamespaceRule().segments.ToArray());

            string customCodeName = SheetCodeGenerator.ExpandJsonItems(categoryName, customGroupValue);

            string customScriptType = DbUtil.GetRowStringValue(dr, ResourceKeys.ScriptTypeColumn());

            string webviewRouter = DbUtil.GetRowStringValue(dr, ResourceKeys.RouterColumn());

            string mainOrList = DbUtil.GetRowStringValue(dr, ResourceKeys.ListGroupColumn());

            int routerFlag = DbUtil.GetRowIntValue(dr, ResourceKeys.RouterFlagColumn());

            int listFlag = DbUtil.GetRowIntValue(dr, ResourceKeys.ListGroupFlagColumn());

            // A flag of 1 replaces the segment with ResourceKeys.None(); any other value keeps the
            // column text. For example, routerFlag 0 with router R and listFlag 1 gives a
            // container name of company, product, name, R, with the list group replaced.
            string desktopGroup = routerFlag == 1 ? ResourceKeys.None() : webviewRouter;

            string listGroup = listFlag == 1 ? ResourceKeys.None() : mainOrList;

            // Three nested group names: product scope, then plus the router group, then plus the
            // list group. JoinNotEmpty drops empty parts so the separator is not doubled.
            string fileScriptGroupName = ZmNameSpace.JoinNotEmpty(ResourceKeys.NameSeparator(), new string[] { global.CompanyCode, global.ProductCode, global.Name });

            string routerGroupName = ZmNameSpace.JoinNotEmpty(ResourceKeys.NameSeparator(), new string[] { fileScriptGroupName, desktopGroup });

            string fileNameFrontBackContainerName = ZmNameSpace.JoinNotEmpty(ResourceKeys.NameSeparator(), new string[] { routerGroupName, listGroup });

            UiTransWriter sbr = new UiTransWriter(LanguageType.ZmScript);

            // App namespace is the product group plus the default app and category code names; the
            // model-path and optimize namespaces branch from it, and the form namespace branches
            // from the model-path one.
            ZmNameSpace zmAppnameSpace = ZmNameSpace.ParseNameSegments(fileScriptGroupName).NewSelfNameSpace(new string[] { global.DefaultAppCodeName, global.DefaultCategoryCodeName });

            ZmNameSpace zmAppUseNameSpace = zmAppnameSpace.NewSelfNameSpace(new string[] { global.ModelPath });

            ZmNameSpace zmAppOptimizeNameSpace = zmAppnameSpace.NewSelfNameSpace(new string[] { ResourceKeys.OptimizeSegment() });

            ZmNameSpace zmFormNameSpace = zmAppUseNameSpace.NewSelfNameSpace(new string[] { ResourceKeys.DefaultTableSegment() });

            // These four namespaces are registered for every script type, before the type-specific
            // branch adds its own.
            sbr.RegisterNameSpace(zmFormNameSpace);
            sbr.RegisterNameSpace(zmAppUseNameSpace.NewSelfNameSpace(new string[] { ResourceKeys.SettingSegment() }));
            sbr.RegisterNameSpace(zmAppUseNameSpace.NewSelfNameSpace(new string[] { ResourceKeys.VariablesSegment() }));
            sbr.RegisterNameSpace(zmAppOptimizeNameSpace.NewSelfNameSpace(new string[] { ResourceKeys.ValidateSegment() }));

            // This namespace is changed in place by each branch (segments.Add of the type segment)
            // and is later passed to WriteNamespaceHeader, so the emitted namespace ends with the
            // script type.
            ZmNameSpace zmScriptGroupNameSpace = ZmNameSpace.ParseNameSegments(fileNameFrontBackContainerName);

            // Fixed order: file header, blank line, imports from the method script, then imports
            // expanded from the category.
            sbr.WriteWinPhpHeader();
            sbr.WriteLine();
            sbr.ParseImports(importScript);
            sbr.ParseImports(customCodeName);

            if (customScriptType == ResourceKeys.FormType())
            {
                zmScriptGroupNameSpace.segments.Add(ResourceKeys.FormType());
                sbr.WriteUsingDirectives(zmScriptGroupNameSpace);

                sbr.RegisterNameSpace(zmAppUseNameSpace.NewSelfNameSpace(new string[] { ResourceKeys.FormBaseType() }));

                sbr.WriteLine();
                sbr.WriteSimpleAttribute(ResourceKeys.FormAttribute());

                sbr.WriteLine();
                sbr.WriteTypeHeader(customTableName, ResourceKeys.FormBaseType());

                sbr.WriteClosingToken();
                sbr.WriteLine();
            }
            else if (customScriptType == ResourceKeys.TableServiceType())
            {
                zmScriptGroupNameSpace.segments.Add(ResourceKeys.TableServiceType());
                sbr.WriteUsingDirectives(zmScriptGroupNameSpace);

                sbr.RegisterNameSpace(zmAppUseNameSpace.NewSelfNameSpace(new string[] { ResourceKeys.TableServiceBaseType() }));

                sbr.WriteLine();
                sbr.WriteSimpleAttribute(ResourceKeys.ServiceAttribute());

                sbr.WriteLine();
                // The table attribute gets the table name converted by
                // StringUtil.camelCaseToUnderScore, not the raw name.
                sbr.WriteSimpleAttribute(ResourceKeys.TableAttribute(), ResourceKeys.TableArgument(), StringUtil.camelCaseToUnderScore(customTableName));

                sbr.WriteLine();
                sbr.WriteTypeHeader(customTableName, ResourceKeys.TableServiceBaseType());

                sbr.WriteClosingToken();
                sbr.WriteLine();
            }
            else if (customScriptType == ResourceKeys.AppUtilType())
            {
                // string.Replace removes every occurrence of the util suffix, not only a trailing
                // one. The sibling service namespace and the static namespace, whose name gets
                // AppStaticSuffix, are both built from the container namespace before the AppUtil
                // segment is added.
                string customTableNameNoSuffix = customTableName.Replace(ResourceKeys.AppUtilSuffix(), ResourceKeys.None());

                ZmNameSpace FillZmAppserviceNameSpace = zmScriptGroupNameSpace.NewSelfNameSpace(new string[] { ResourceKeys.TableServiceType(), customTableNameNoSuffix });
                ZmNameSpace FillZmAppStaticNameSpace = zmScriptGroupNameSpace.NewSelfNameSpace(new string[] { ResourceKeys.AppStaticType(), customTableNameNoSuffix + ResourceKeys.AppStaticSuffix() });

                zmScriptGroupNameSpace.segments.Add(ResourceKeys.AppUtilType());

                sbr.WriteUsingDirectives(zmScriptGroupNameSpace);
                sbr.RegisterNameSpace(zmAppUseNameSpace.NewSelfNameSpace(new string[] { ResourceKeys.AppUtilBaseSegment() }));
                sbr.RegisterNameSpace(FillZmAppserviceNameSpace);

                sbr.WriteLine();
                sbr.WriteSimpleAttribute(ResourceKeys.AppUtilAttribute());

                sbr.WriteLine();
                sbr.WriteSimpleAttribute(ResourceKeys.AppUtilStaticAttribute(), ResourceKeys.TableArgument(), FillZmAppStaticNameSpace.JoinAll(ResourceKeys.NameSeparator()));

                sbr.WriteLine();
                // Base type name is AppUtilBasePrefix + name without suffix + BaseSuffix; for a
                // name N + AppUtilSuffix it becomes AppUtilBasePrefix + N + BaseSuffix.
                sbr.WriteTypeHeader(customTableName, ResourceKeys.AppUtilBasePrefix() + customTableNameNoSuffix + ResourceKeys.BaseSuffix());

                sbr.WriteClosingToken();
                sbr.WriteLine();
            }
            else if (customScriptType == ResourceKeys.AppStaticType())
            {
                // From the name without its static suffix, derives three related names in the
                // container namespace: the table service N, the util N + AppUtilSuffix, and the
                // static function AppStaticFunctionPrefix + N + AppStaticSuffix, matching
                // ApplyLanguageSuffix.
                string customTableNameNoSuffix = customTableName.Replace(ResourceKeys.AppStaticSuffix(), ResourceKeys.None());

                ZmNameSpace FillZmAppserviceNameSpace = zmScriptGroupNameSpace.NewSelfNameSpace(new string[] { ResourceKeys.TableServiceType(), customTableNameNoSuffix });
                string FillAppUtilName = customTableNameNoSuffix + ResourceKeys.AppUtilSuffix();
                ZmNameSpace FillZmAppUtilNameSpace = zmScriptGroupNameSpace.NewSelfNameSpace(new string[] { ResourceKeys.AppUtilType(), FillAppUtilName });
                string FillAppStaticFunctionName = ResourceKeys.AppStaticFunctionPrefix() + customTableNameNoSuffix + ResourceKeys.AppStaticSuffix();
                ZmNameSpace FillZmAppStaticFunctionNameSpace = zmScriptGroupNameSpace.NewSelfNameSpace(new string[] { ResourceKeys.AppStaticFunctionType(), FillAppStaticFunctionName });

                zmScriptGroupNameSpace.segments.Add(ResourceKeys.AppStaticType());

                sbr.WriteUsingDirectives(zmScriptGroupNameSpace);
                sbr.RegisterNameSpace(zmAppUseNameSpace.NewSelfNameSpace(new string[] { ResourceKeys.AppStaticBaseSegment() }));
                sbr.RegisterNameSpace(FillZmAppserviceNameSpace);
                sbr.RegisterNameSpace(FillZmAppUtilNameSpace);
                sbr.RegisterNameSpace(FillZmAppStaticFunctionNameSpace);

                sbr.WriteLine();
                // The attribute name here is AppStaticSuffix itself, with the table name passed
                // through StringUtil.FirstLower as its argument.
                sbr.WriteSimpleAttribute(ResourceKeys.AppStaticSuffix(), ResourceKeys.TableArgument(), StringUtil.FirstLower(customTableName));

                sbr.WriteLine();
                sbr.WriteSimpleAttribute(ResourceKeys.AppStaticUtilAttribute(), ResourceKeys.TableArgument(), FillZmAppUtilNameSpace.JoinAll(ResourceKeys.NameSeparator()));

                sbr.WriteLine();
                // Base type combines the util name and the bare name between AppStaticBasePrefix,
                // BaseInfix and BaseSuffix; the static function name is passed as a third argument
                // to the type header.
                sbr.WriteTypeHeader(customTableName, ResourceKeys.AppStaticBasePrefix() + FillAppUtilName + ResourceKeys.BaseInfix() + customTableNameNoSuffix + ResourceKeys.BaseSuffix(), FillAppStaticFunctionName);

                sbr.WriteClosingToken();
                sbr.WriteLine();
            }
            else if (customScriptType == ResourceKeys.AppStaticFunctionType())
            {
                string customTableNameNoSuffix = customTableName.Replace(ResourceKeys.AppStaticSuffix(), ResourceKeys.None()).TrimStart('I');

                ZmNameSpace FillZmAppserviceNameSpace = zmScriptGroupNameSpace.NewSelfNameSpace(new string[] { ResourceKeys.TableServiceType(), customTableNameNoSuffix });

                zmScriptGroupNameSpace.segments.Add(ResourceKeys.AppStaticFunctionType());

                sbr.WriteUsingDirectives(zmScriptGroupNameSpace);
                sbr.RegisterNameSpace(zmAppUseNameSpace.NewSelfNameSpace(new string[] { ResourceKeys.AppStaticFunctionBaseSegment() }));
                sbr.RegisterNameSpace(FillZmAppserviceNameSpace);

                sbr.WriteLine();
                sbr.WriteSimpleAttribute(ResourceKeys.AppStaticFunctionAttribute());

                sbr.WriteLine();
                // This branch writes its declaration with BeginStatement and WriteString instead
                // of WriteTypeHeader.
                sbr.BeginStatement(customTableName);
                sbr.WriteString(ResourceKeys.AppStaticFunctionBasePrefix() + customTableNameNoSuffix + ResourceKeys.BaseSuffix());
                sbr.WriteClosingToken();
                sbr.WriteLine();
            }
            else if (customScriptType == ResourceKeys.WebServerType() || customScriptType == ResourceKeys.WebSocketType())
            {
                zmScriptGroupNameSpace.segments.Add(ResourceKeys.WebServerType());
                sbr.WriteUsingDirectives(zmScriptGroupNameSpace);

                sbr.WriteLine();
                sbr.WriteTypeHeader(customTableName, null);
                sbr.WriteClosingToken();
                sbr.WriteLine();
            }
            else if (customScriptType == ResourceKeys.ButtonCommandType())
            {
                // ButtonCommand emits the same block as the web server branch, including the
                // WebServerType namespace segment.
                zmScriptGroupNameSpace.segments.Add(ResourceKeys.WebServerType());
                sbr.WriteUsingDirectives(zmScriptGroupNameSpace);

                sbr.WriteLine();
                sbr.WriteTypeHeader(customTableName, null);
                sbr.WriteClosingToken();
                sbr.WriteLine();
            }

            sbr.WriteLine();
            sbr.WriteString(methodHeader);

            // The row's source column becomes the body, written after the method header split off
            // earlier.
            string fileCsContent = DbUtil.GetRowStringValue(dr, ResourceKeys.SourceColumn());
            SheetCodeGenerator.WriteScriptSegment(sbr, fileCsContent);

            sbr.WriteLine();
            sbr.WriteEndToken();

            // The namespace header is written after the body; the namespace used is the container
            // group plus the type segment added in the branch.
            sbr.WriteNamespaceHeader(zmScriptGroupNameSpace);
            sbr.Reset();
            return sbr.ToString();
        }

        /// <summary>
        /// Returns generated code keyed by name for a shared namespace. A non-empty entry in the
        /// global string cache is returned as is; an empty or missing one falls through to a query
        /// on the segments from position 3 on, past the three rule segments. No row gives a new
        /// empty dictionary that is not cached. Otherwise only the first row is used, and its
        /// generation-setting value picks local generation (1) or a nested LoadByType for 7, 15, 9,
        /// 3 or 5, with any other value going to EntityMapperService. Every non-empty path stores
        /// its result in the global cache under the shared namespace.
        /// </summary>
        internal static Dictionary<string, string> LoadCachedEntries(ZmNameSpace fileNameSpace, SystemDataCache runImp)
        {
            string appSharedNameSpace = fileNameSpace.JoinFrom(3, ResourceKeys.NameSeparator());
            Dictionary<string, string> appSharedFile = GlobalCacheDataUtil.GetStringDictionary(appSharedNameSpace);
            if (appSharedFile != null && appSharedFile.Count > 0)
            {
                return appSharedFile;
            }

            // The query text is assembled by concatenating resource-key fragments around the
            // shared namespace after EscapeSqlValue has doubled its quotes.
            DataTable sqlData = QueryOptionalFilter(ResourceKeys.SharedQueryPrefix() + EscapeSqlValue(appSharedNameSpace) + ResourceKeys.SharedQuerySuffix());
            if (sqlData != null && sqlData.Rows.Count > 0)
            {
                DataRow dataRow = sqlData.Rows[0];
                int gensettyle = DbUtil.GetRowIntValue(dataRow, ResourceKeys.GenSettingColumn());

                if (gensettyle == 1)
                {
                    Dictionary<string, string> dctFileFullNamePath = new Dictionary<string, string>();

                    ZmNameSpace voDictionaryParentNameSpace = new ZmNameSpace();
                    // The parent namespace takes the first three segments of the file namespace,
                    // the company, product and name from the rule, so fileNameSpace must have at
                    // least three segments.
                    voDictionaryParentNameSpace = voDictionaryParentNameSpace.NewSelfNameSpace(new string[] { fileNameSpace.segments[0], fileNameSpace.segments[1], fileNameSpace.segments[2] });

                    // With the panel marker present, the text before it is the app namespace and
                    // the text after it is the shared name; if the marker occurs more than once,
                    // only the first two pieces are used.
                    if (appSharedNameSpace.Contains(ResourceKeys.PanelMarker()))
                    {
                        string[] arrAppSharedNS = appSharedNameSpace.Split(ResourceKeys.PanelMarker(), StringSplitOptions.None);
                        string AppNameSpace = ResourceKeys.None();
                        string AppSharedNameSpace = ResourceKeys.None();
                        if (arrAppSharedNS.Length > 1)
                        {
                            AppNameSpace = arrAppSharedNS[0];
                            AppSharedNameSpace = arrAppSharedNS[1];
                        }
                        else
                        {
                            AppSharedNameSpace = arrAppSharedNS[0];
                        }
                        // The static suffix is removed so the util, const and data queries below
                        // match the bare shared name.
                        AppSharedNameSpace = AppSharedNameSpace.Replace(ResourceKeys.AppStaticSuffix(), ResourceKeys.None());

                        List<string> pblzmpBaseVueAc = new List<string>();
                        // Three lookups (util, const and data) are built with the same escaping
                        // and sent as one query joined by QueryUnion.
                        pblzmpBaseVueAc.Add(ResourceKeys.SharedQueryPrefix() + EscapeSqlValue(AppNameSpace) + ResourceKeys.UtilQueryInfix() + EscapeSqlValue(AppSharedNameSpace) + ResourceKeys.UtilQuerySuffix());
                        pblzmpBaseVueAc.Add(ResourceKeys.SharedQueryPrefix() + EscapeSqlValue(AppNameSpace) + ResourceKeys.ConstQueryInfix() + EscapeSqlValue(AppSharedNameSpace) + ResourceKeys.ConstQuerySuffix());
                        pblzmpBaseVueAc.Add(ResourceKeys.SharedQueryPrefix() + EscapeSqlValue(AppNameSpace) + ResourceKeys.DataQueryInfix() + EscapeSqlValue(AppSharedNameSpace) + ResourceKeys.DataQuerySuffix());

                        foreach (DataRow dataRowSharedInner in QueryOptionalFilter(string.Join(ResourceKeys.QueryUnion(), pblzmpBaseVueAc)).Rows)
                        {
                            // Each returned document is keyed by parent namespace plus its
                            // document name; Dictionary.Add throws if two rows give the same key
                            // or one equals the main row's key added below.
                            dctFileFullNamePath.Add(voDictionaryParentNameSpace.JoinWithSeparator(DbUtil.GetRowStringValue(dataRowSharedInner, ResourceKeys.DocumentNameColumn())), BuildRowCode(runImp, dataRowSharedInner));
                        }
                    }

                    string dictionaryParentNameSpace = voDictionaryParentNameSpace.JoinWithSeparator(appSharedNameSpace);

                    // The main row is always added, after any panel documents, under parent
                    // namespace plus the full shared namespace.
                    dctFileFullNamePath.Add(dictionaryParentNameSpace, BuildRowCode(runImp, dataRow));

                    GlobalCacheDataUtil.StoreStringDictionary(appSharedNameSpace, dctFileFullNamePath);

                    return dctFileFullNamePath;
                }
                else if (gensettyle == 7)
                {
                    StringBuilder sbrMsgConnector = new StringBuilder();
                    LoadGenData loadGenDataConnector = new LoadGenData();
                    // runImp.GetProductName() returns the culture tag, because FillContext calls
                    // SetProductName(cultureTag), so the nested LoadByType runs in the same
                    // culture. Connector type calls ProcessConnectorByNo with the row's SNO;
                    // messages go to a local builder that is not passed back.
                    Dictionary<string, string> createConnector = loadGenDataConnector.LoadByType(runImp.GetProductName(), false, LoadGenDataType.Connector, GenUIType.ZmCode, MenuTargetType.Nothing, dataRow[ResourceKeys.ListGroupColumn()].ToString(), dataRow[ResourceKeys.SnoColumn()].ToString(), dataRow[ResourceKeys.SnoColumn()].ToString(), ResourceKeys.None(), sbrMsgConnector);
                    GlobalCacheDataUtil.StoreStringDictionary(appSharedNameSpace, createConnector);
                    return createConnector;
                }
                else if (gensettyle == 15)
                {
                    StringBuilder sbrMsgPickList = new StringBuilder();
                    LoadGenData loadGenDataPickList = new LoadGenData();
                    // Same pattern for setting 15: LoadByType with PickList calls
                    // ProcessPickListByNo with the row's SNO as detailSNO.
                    Dictionary<string, string> createPickList = loadGenDataPickList.LoadByType(runImp.GetProductName(), false, LoadGenDataType.PickList, GenUIType.ZmCode, MenuTargetType.Nothing, dataRow[ResourceKeys.ListGroupColumn()].ToString(), dataRow[ResourceKeys.SnoColumn()].ToString(), dataRow[ResourceKeys.SnoColumn()].ToString(), ResourceKeys.None(), sbrMsgPickList);
                    GlobalCacheDataUtil.StoreStringDictionary(appSharedNameSpace, createPickList);
                    return createPickList;
                }
                else if (gensettyle == 9)
                {
                    StringBuilder sbrMsgWorkFlow = new StringBuilder();
                    LoadGenData loadGenDataWorkFlow = new LoadGenData();
                    // Setting 9 reaches GenerateFlowById through LoadByType's WorkFlow branch,
                    // again keyed by the row's SNO.
                    Dictionary<string, string> createWorkFlow = loadGenDataWorkFlow.LoadByType(runImp.GetProductName(), false, LoadGenDataType.WorkFlow, GenUIType.ZmCode, MenuTargetType.Nothing, dataRow[ResourceKeys.ListGroupColumn()].ToString(), dataRow[ResourceKeys.SnoColumn()].ToString(), dataRow[ResourceKeys.SnoColumn()].ToString(), ResourceKeys.None(), sbrMsgWorkFlow);
                    GlobalCacheDataUtil.StoreStringDictionary(appSharedNameSpace, createWorkFlow);
                    return createWorkFlow;
                }
                else if (gensettyle == 3)
                {
                    StringBuilder sbrMsgAppUtil = new StringBuilder();
                    LoadGenData loadGenDataAppUtil = new LoadGenData();
                    // Setting 3 differs from 7, 15 and 9: detailSetNo is the row's router column,
                    // which LoadByType's AppUtil branch passes to ProcessSettingsForLanguage.
                    Dictionary<string, string> createAppUtil = loadGenDataAppUtil.LoadByType(runImp.GetProductName(), false, LoadGenDataType.AppUtil, GenUIType.ZmCode, MenuTargetType.Nothing, DbUtil.GetRowStringValue(dataRow, ResourceKeys.ListGroupColumn()), dataRow[ResourceKeys.SnoColumn()].ToString(), dataRow[ResourceKeys.RouterColumn()].ToString(), ResourceKeys.None(), sbrMsgAppUtil);
                    GlobalCacheDataUtil.StoreStringDictionary(appSharedNameSpace, createAppUtil);
                    return createAppUtil;
                }
                else if (gensettyle == 5)
                {
                    StringBuilder sbrMsgAddressBook = new StringBuilder();
                    LoadGenData loadGenDataAddressBook = new LoadGenData();
                    // Setting 5 also passes the router column as detailSetNo, which reaches
                    // ProcessSettingsWithFlag via the SynAddressBook branch.
                    Dictionary<string, string> createAddressBook = loadGenDataAddressBook.LoadByType(runImp.GetProductName(), false, LoadGenDataType.SynAddressBook, GenUIType.ZmCode, MenuTargetType.Nothing, DbUtil.GetRowStringValue(dataRow, ResourceKeys.ListGroupColumn()), dataRow[ResourceKeys.SnoColumn()].ToString(), dataRow[ResourceKeys.RouterColumn()].ToString(), ResourceKeys.None(), sbrMsgAddressBook);
                    GlobalCacheDataUtil.StoreStringDictionary(appSharedNameSpace, createAddressBook);
                    return createAddressBook;
                }
                StringBuilder sbrMsgInner = new StringBuilder();

                LoadGenData loadGenData = new LoadGenData();
                // Fallback: with isEntityMapperService false, LoadByType's menu switch takes the
                // EntityMapperService case and calls BuildTableEntry with the row's name column as
                // detailSetNo and SharedRouter as the app version.
                Dictionary<string, string> createClass = loadGenData.LoadByType(runImp.GetProductName(), false, LoadGenDataType.EntityMapperService, GenUIType.ZmCode, MenuTargetType.EntityMapperService, dataRow[ResourceKeys.ListGroupColumn()].ToString(), ResourceKeys.None(), dataRow[ResourceKeys.NameColumn()].ToString(), ResourceKeys.SharedRouter(), sbrMsgInner);
                GlobalCacheDataUtil.StoreStringDictionary(appSharedNameSpace, createClass);

                return createClass;
            }
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example
        /// a'b becomes a''b. Null is returned as null, which string concatenation then treats as
        /// empty.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns null for ZmScript, so callers must check for it. For other languages it sets the
        /// frame context from the setting named by currentFilePath, writes the preambles under an
        /// unrestricted UI permission, and, only when DataDict has entries, attaches its values as
        /// script callbacks and generates code files. A null or empty DataDict yields a script
        /// holding only the preambles.
        /// </summary>
        internal static CompiledScript CompileScriptRuntime(LanguageType languageType, Dictionary<string, string> DataDict, string GenCodeDataSql, string currentFilePath, SystemDataCache runImp, Dictionary<string, string> dctFile)
        {
            if (languageType == LanguageType.ZmScript)
            {
                return null;
            }

            FrameRegister.SetCurrentContext(runImp.FindSettingByName(currentFilePath), runImp.GetGlobalSettings());

            CompiledScript compiledScript = new CompiledScript(languageType);
            compiledScript.SetUIPermission(new UIPermission(PermissionState.Unrestricted)).WritePreambles();

            if (DataDict != null && DataDict.Count > 0)
            {
                List<string> codelist = new List<string>();
                // Only the dictionary values are passed on, in the dictionary's enumeration order;
                // the keys are dropped.
                foreach (string key in DataDict.Keys)
                {
                    codelist.Add(DataDict[key]);
                }
                AttachScriptCallbacks(compiledScript, codelist.ToArray(), runImp);

                compiledScript.GenerateCodeFiles(compiledScript.GetContext().Program, true, GenCodeDataSql, dctFile);
            }
            return compiledScript;
        }

        /// <summary>
        /// Parses all script texts into compilation units and installs the loader's
        /// TryProcessScript as the context callback, so later property lookups can resolve names
        /// through the parsed units. It then completes one callback item built from the last
        /// script's text and the last parsed unit's qualified name. The script array and the parsed
        /// unit list must both be non-empty, because both are indexed at their last element.
        /// </summary>
        internal static void AttachScriptCallbacks(VisitorHolder fe, string[] scriptFileList, SystemDataCache runImp)
        {
            ScriptLoader textASTMaker = new ScriptLoader();

            textASTMaker.Context = runImp;
            textASTMaker.Units = ScriptParser.Parse(scriptFileList);

            // ProcessedNames starts empty for each call, so names processed by an earlier call are
            // not carried over.
            textASTMaker.ProcessedNames = new Dictionary<string, string>();
            fe.GetContext().Callback = new PropertyMatchHandler(textASTMaker.TryProcessScript);

            ScriptItem fn = new ScriptItem();
            fn.DataType = ScriptDataType.CallBack;
            fn.IsResolved = true;
            fn.Content = scriptFileList[scriptFileList.Length - 1];
            fn.Name = textASTMaker.Units[textASTMaker.Units.Count - 1].GetQualifiedName();

            ScriptParser.Complete(fn, fe.GetContext(), true);
        }

        /// <summary>
        /// Linear search that returns the first unit whose qualified name equals the given
        /// namespace exactly, or null if none matches.
        /// </summary>
        internal static CompilationUnit FindCompilationUnit(List<CompilationUnit> astList, string compilationUnitNamespace)
        {
            foreach (CompilationUnit cu in astList)
            {
                if (cu.GetQualifiedName() == compilationUnitNamespace)
                {
                    return cu;
                }
            }
            return null;
        }

        /// <summary>
        /// Uses a new instance and a ZmCode context with ResourceKeys.None() as the router, so the
        /// generated web socket code is returned through LabelTexts. The ref message builder is
        /// written to but never replaced.
        /// </summary>
        public static Dictionary<string, string> LoadDataWebSocket(string cultureTag, SysSetWebSocket webSocket, ref StringBuilder sbrMsg)
        {
            LoadGenData loadGenData = new LoadGenData();
            SystemDataCache runImp = loadGenData.CreateContext(cultureTag, GenUIType.ZmCode, ResourceKeys.None(), sbrMsg);
            loadGenData.GenerateWebSocketCode(runImp, webSocket, sbrMsg);

            return runImp.LabelTexts;
        }

        /// <summary>
        /// Builds a fresh context and dispatches on genDataType; each specific type runs one
        /// generator and returns LabelTexts immediately. isEntityMapperService is consulted only
        /// when the type matches none of them; after that, menuTargetType picks among Form,
        /// EntityMapperService, Report and FreePage, and any other value generates nothing.
        /// detailSNO feeds the id-based generators and detailSetNo the setting-based ones.
        /// </summary>
        internal Dictionary<string, string> LoadByType(string cultureTag, bool isEntityMapperService, LoadGenDataType genDataType, GenUIType uIType, MenuTargetType menuTargetType, String formType, String detailSNO, String detailSetNo, string WebViewRouter, StringBuilder sbrMsg)
        {
            SystemDataCache runImp = this.CreateContext(cultureTag, uIType, WebViewRouter, sbrMsg);
            if (genDataType == LoadGenDataType.AppCommonCss)
            {
                this.GenerateLanguageFiles(runImp, false);
                return runImp.LabelTexts;
            }
            else if (genDataType == LoadGenDataType.AppThemeCss)
            {
                this.ApplyThemes(runImp, detailSetNo);
                return runImp.LabelTexts;
            }
            else if (genDataType == LoadGenDataType.AppDefaultCss)
            {
                this.GenerateSupportFiles(runImp, detailSetNo);
                return runImp.LabelTexts;
            }
            else if (genDataType == LoadGenDataType.GenAppCommonJs)
            {
                this.GenerateLanguageFiles(runImp, true);
                return runImp.LabelTexts;
            }
            else if (genDataType == LoadGenDataType.Job)
            {
                this.GenerateJobByNo(runImp, detailSetNo, sbrMsg);
                return runImp.LabelTexts;
            }
            else if (genDataType == LoadGenDataType.RunTimeScript)
            {
                this.ProcessSettingsTemplates(cultureTag, runImp, detailSetNo, sbrMsg);
                return runImp.LabelTexts;
            }
            else if (genDataType == LoadGenDataType.Master)
            {
                this.GenerateMastersById(runImp, detailSNO, sbrMsg);
                return runImp.LabelTexts;
            }
            else if (genDataType == LoadGenDataType.WorkFlow)
            {
                this.GenerateFlowById(runImp, detailSNO, sbrMsg);
                return runImp.LabelTexts;
            }
            else if (genDataType == LoadGenDataType.PickList)
            {
                this.ProcessPickListByNo(runImp, detailSNO, sbrMsg);
                return runImp.LabelTexts;
            }
            else if (genDataType == LoadGenDataType.Connector)
            {
                this.ProcessConnectorByNo(runImp, detailSNO, sbrMsg);
                return runImp.LabelTexts;
            }
            else if (genDataType == LoadGenDataType.AppUtil)
            {
                this.ProcessSettingsForLanguage(cultureTag, runImp, detailSetNo, sbrMsg);
                return runImp.LabelTexts;
            }
            else if (genDataType == LoadGenDataType.SynAddressBook)
            {
                this.ProcessSettingsWithFlag(cultureTag, runImp, detailSetNo, sbrMsg);
                return runImp.LabelTexts;
            }
            else if (genDataType == LoadGenDataType.SingleCss || genDataType == LoadGenDataType.SingleJs || genDataType == LoadGenDataType.RawCss || genDataType == LoadGenDataType.RawJs)
            {
                this.ProcessPath(genDataType, runImp, detailSetNo);
                return runImp.LabelTexts;
            }
            else if (isEntityMapperService)
            {
                // Full pass over free pages: pages with FreeType above zero are generated one at a
                // time, each with its route's controller, and the report pages are loaded
                // afterwards.
                List<SysFreePage> dctFreePage = new List<SysFreePage>();
                BasicInstance<FreePageService>.Instance.AddRecord(cultureTag, out dctFreePage, ref sbrMsg);

                Dictionary<string, SysFreeController> dctController = new Dictionary<string, SysFreeController>();

                SysInitData.CopyFreePages(dctFreePage);

                foreach (SysFreePage freePage in dctFreePage)
                {
                    if (freePage.FreeType > 0)
                    {
                        SysFreeController freeController = null;
                        // Controllers are fetched once per route and kept in dctController, so
                        // several pages on the same route share one controller instance; a fetched
                        // controller has its scripts set to null before it is stored.
                        if (dctController.ContainsKey(freePage.RouteKey))
                        {
                            freeController = dctController[freePage.RouteKey];
                        }
                        else
                        {
                            SysFreeController selectFreeController = new SysFreeController { SNO = freePage.RouteKey };

                            BasicInstance<FreeControllerCore>.Instance.FetchRecord(cultureTag, selectFreeController, out freeController, ref sbrMsg);
                            freeController.SetScripts(null);
                            dctController.Add(freeController.SNO, freeController);
                        }

                        List<SysFreePage> lstReportMain = new List<SysFreePage>();
                        lstReportMain.Add(freePage);

                        MenuTargetType pageTargetType = MenuTargetType.FreePage;

                        // Each page overwrites the app version set by CreateContext, so after the
                        // loop it holds the last processed page's name.
                        runImp.SetAppVersion(freePage.Name);

                        PageViewModel sbr = CodeGenerator.BuildTargetModel(cultureTag, runImp, pageTargetType, null, null, null, null, null, freeController.GetScripts(), null, null, null, freeController, lstReportMain, ref sbrMsg);

                        new CodeGenerator().GenerateTargetTree(cultureTag, sbr, ref sbrMsg);
                    }
                }

                this.LoadReportPages(cultureTag, runImp, ResourceKeys.None(), sbrMsg);

                // InitializeContext sets IsDebugMode to true, so on this path LabelTexts is
                // normally replaced by a single entry: the joined prompt texts under MainCssKey
                // for CSS, or the script includes built from ErrorTexts under MainScriptKey for
                // any other UI type.
                if (runImp.UiType == GenUIType.Css)
                {
                    if (runImp.IsDebugMode)
                    {
                        runImp.LabelTexts = new Dictionary<string, string>();
                        string retCss = this.JoinPageValues(runImp, runImp.PromptTexts);
                        runImp.LabelTexts.Add(ResourceKeys.MainCssKey(), retCss);
                    }
                }
                else if (runImp.IsDebugMode)
                {
                    runImp.LabelTexts = new Dictionary<string, string>();
                    string retScript = this.BuildScriptIncludes(runImp, runImp.ErrorTexts);
                    runImp.LabelTexts.Add(ResourceKeys.MainScriptKey(), retScript);
                }
            }
            else
            {
                switch (menuTargetType)
                {
                    case MenuTargetType.Form:
                        this.BuildFormWithOptions(cultureTag, runImp, false, detailSetNo, false, sbrMsg);
                        break;
                    case MenuTargetType.EntityMapperService:
                        this.BuildTableEntry(cultureTag, runImp, false, detailSetNo, sbrMsg);
                        break;
                    case MenuTargetType.Report:
                        this.BuildReportRoot(runImp, false, detailSetNo, sbrMsg);
                        break;
                    case MenuTargetType.FreePage:
                        this.LoadFreeController(cultureTag, runImp, detailSNO, sbrMsg);
                        break;
                }
            }
            return runImp.LabelTexts;
        }

        /// <summary>
        /// Creates and initializes a context, sets its app version to the router, and publishes it
        /// under NameSpaceContextKey through HttpContextStatic. Nested LoadByType calls from
        /// LoadCachedEntries call this again with the same key.
        /// </summary>
        internal SystemDataCache CreateContext(string cultureTag, GenUIType uiType, string WebViewRouter, StringBuilder sbrMsg)
        {
            SystemDataCache runImp = new SystemDataCache();

            this.InitializeContext(cultureTag, runImp, uiType, sbrMsg);

            runImp.SetAppVersion(WebViewRouter);
            HttpContextStatic.SetCurrentItem(ResourceKeys.NameSpaceContextKey(), runImp);

            return runImp;
        }

        /// <summary>
        /// Same setup as GenerateByType, followed by flags: architecture forced to
        /// ServiceMapperEntity on the global settings, debug and multi-language both on, and the
        /// initialized flag cleared. Architecture is set after FillContext, so the cache loading
        /// inside FillContext runs before it changes.
        /// </summary>
        private void InitializeContext(string cultureTag, SystemDataCache runImp, GenUIType uiType, StringBuilder sbrMsg)
        {
            SysGlobal global = LoadGlobalCache(cultureTag, sbrMsg);

            List<GenCodeLanguageSet> codeGenList = new List<GenCodeLanguageSet>();
            List<GenCodeUILanguageSet> codeGenUiList = new List<GenCodeUILanguageSet>();

            AddLanguageSets(codeGenList, codeGenUiList, uiType);

            this.FillContext(runImp, cultureTag, global, codeGenList, codeGenUiList, sbrMsg);

            global.Architecture = ArchitectureMode.ServiceMapperEntity;

            runImp.UiType = uiType;

            runImp.IsDebugMode = true;

            runImp.IsMultiLanguage = true;

            runImp.SetIsInitialized(false);
        }

        /// <summary>
        /// Reuses an existing context for another UI type: clears collected output and replaces the
        /// language sets, but does not reload the global settings, the cache data or the namespace
        /// rule.
        /// </summary>
        internal void ResetContext(string cultureTag, SystemDataCache runImp, GenUIType uiType, StringBuilder sbrMsg)
        {
            runImp.LabelTexts.Clear();
            runImp.UiType = uiType;

            List<GenCodeLanguageSet> codeGenList = new List<GenCodeLanguageSet>();
            List<GenCodeUILanguageSet> codeGenUiList = new List<GenCodeUILanguageSet>();

            AddLanguageSets(codeGenList, codeGenUiList, uiType);

            runImp.SetLanguageSets(codeGenList);
            runImp.SetLanguageSets(codeGenUiList);

            runImp.IsCodeGenEnabled = true;
        }

        /// <summary>
        /// Script, Html and Css get one WebVue UI language set; every other UI type gets one code
        /// language set, WinCSharp by default or ZmScript for ZmCode.
        /// </summary>
        private static void AddLanguageSets(List<GenCodeLanguageSet> codeGenList, List<GenCodeUILanguageSet> codeGenUiList, GenUIType uiType)
        {
            if (uiType == GenUIType.Script || uiType == GenUIType.Html || uiType == GenUIType.Css)
            {
                GenCodeUILanguageSet csUI = new GenCodeUILanguageSet();
                csUI.TargetType = TransType.WebVue;
                csUI.CodeName = ResourceKeys.JsonUiLanguage();
                codeGenUiList.Add(csUI);
            }
            else
            {
                GenCodeLanguageSet cs = new GenCodeLanguageSet();
                cs.Language = LanguageType.WinCSharp;
                if (uiType == GenUIType.ZmCode)
                {
                    cs.Language = LanguageType.ZmScript;
                }
                cs.CodeName = ResourceKeys.IntermediateLanguage();
                codeGenList.Add(cs);
            }
        }

        /// <summary>
        /// Order matters: the global settings and language sets are in place before LoadCacheData,
        /// and the namespace rule is set before the pick-list cache is loaded with the context. The
        /// rule always has exactly three segments (company code, product code, name), which
        /// LoadCachedEntries relies on when it joins from position 3 and when it copies the first
        /// three segments.
        /// </summary>
        private void FillContext(SystemDataCache runImp, string cultureTag, SysGlobal global, List<GenCodeLanguageSet> codeGenList, List<GenCodeUILanguageSet> codeGenUiList, StringBuilder sbrMsg)
        {
            runImp.SetGlobalSettings(global);
            runImp.SetLanguageSets(codeGenList);
            runImp.SetLanguageSets(codeGenUiList);
            LoadCacheData(runImp, cultureTag, sbrMsg);

            runImp.SetProjectRoot(ResourceKeys.ProjectRootName());

            ZmNameSpace zmNameSpace = new ZmNameSpace();
            zmNameSpace.segments.Add(global.CompanyCode);
            zmNameSpace.segments.Add(global.ProductCode);
            zmNameSpace.segments.Add(global.Name);
            runImp.SetNamespaceRule(zmNameSpace);

            runImp.SetContextInfo(new PickListCache());

            // The pick-list cache is loaded with the whole context, after the global settings and
            // namespace rule are set.
            runImp.GetContextInfo().Load(runImp, cultureTag);

            // The culture tag is stored as the product name; nested LoadByType calls read it back
            // as their culture tag.
            runImp.SetProductName(cultureTag);

            runImp.SetItemsByKey(new Dictionary<string, List<PageViewModel>>());
        }

        /// <summary>
        /// Scans only the direct subdirectories of the content root, and returns quietly if the
        /// root does not exist. RawCss and SingleCss below are the enum members, because the
        /// parameter has the same name as its type, so each folder's kind comes from the folder
        /// name alone. Folders matching neither name, and the excluded one, are skipped.
        /// </summary>
        private void LoadDirectoryFiles(LoadGenDataType LoadGenDataType, SystemDataCache runImp, string detailSetNo)
        {
            DirectoryInfo dctInfo = new DirectoryInfo(AppEnvironment.GetContentRoot());

            if (!dctInfo.Exists)
            {
                return;
            }
            DirectoryInfo[] dctList = dctInfo.GetDirectories();

            foreach (DirectoryInfo dctNode in dctList)
            {
                string dctName = dctNode.Name;
                if (dctName == ResourceKeys.ExcludedDirectory())
                {
                    continue;
                }
                if (dctName == ResourceKeys.RawCssDirectory())
                {
                    this.ProcessDirectory(LoadGenDataType.RawCss, runImp, dctNode.FullName);
                }
                else if (dctName == ResourceKeys.SingleCssDirectory())
                {
                    this.ProcessDirectory(LoadGenDataType.SingleCss, runImp, dctNode.FullName);
                }
            }
        }

        /// <summary>
        /// Each call returns a new dictionary, filled by LoadCacheInto for WebVueCss, that maps a
        /// file name to a path and flag pair.
        /// </summary>
        public static Dictionary<string, System.Tuple<string, bool>> GetCustomCssFilePathNamesRunTime()
        {
            LanguageType languageType = LanguageType.WebVueCss;

            Dictionary<string, System.Tuple<string, bool>> _dctFileFullNameFilePathArray = new Dictionary<string, System.Tuple<string, bool>>();
            LoadCacheInto(_dctFileFullNameFilePathArray, languageType);
            return _dctFileFullNameFilePathArray;
        }

        /// <summary>
        /// Same shape as the CSS version but filled by MergeLanguageCache for WebVueScript.
        /// </summary>
        public static Dictionary<string, System.Tuple<string, bool>> GetCustomJsFilePathNamesRunTime()
        {
            LanguageType languageType = LanguageType.WebVueScript;

            Dictionary<string, System.Tuple<string, bool>> _dctFileFullNameFilePathArray = new Dictionary<string, System.Tuple<string, bool>>();
            MergeLanguageCache(_dctFileFullNameFilePathArray, languageType);
            return _dctFileFullNameFilePathArray;
        }

        /// <summary>
        /// Returns a new list each call, filled only by AddDefaultEntries.
        /// </summary>
        public static List<string> GetCustomFontFilePathNamesRunTime()
        {
            List<string> fontFilePathNames = new List<string>();
            AddDefaultEntries(fontFilePathNames);
            return fontFilePathNames;
        }
    }
}
