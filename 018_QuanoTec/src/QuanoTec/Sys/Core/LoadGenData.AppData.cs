/*
 * Gathers the data that code generation needs and drives the writers that turn it into output
 * files. The static helpers read records through service singletons or the global cache and
 * reshape them into ZmHash and ZmHashList structures, mostly grouped by app code name. The
 * instance methods walk resource folders and the task's language sets, building one generator per
 * set. Each generator is given a language set, the shared SystemDataCache and its namespaces, then
 * InitializeWriter runs before SaveFile or WriteFile. A StringBuilder of messages is threaded
 * through the calls and passed by ref into the services.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using com.jalvanix.ixritec.appcom.common.framework;
using App.Codegen;
using App.Wrappers;
using CodeGeneration;
using Core;
using Core2;
using DataAccess;
using DataAccess2;
using Services;
using Utilities;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.GenCode;
using QuanoTec.Util.Com;
using QuanoTec.Sys.Service;
using QuanoTec.ZmTemplate;
using QuanoTec.Sys.Global;

namespace QuanoTec.Sys.Core
{
    /// <summary>
    /// 用于加载生成数据的类
    /// </summary>
    public partial class LoadGenData
    {
        /// <summary>
        /// 从缓存取得语言库数据并合并到目标字典
        /// </summary>
        /// <param name="webJsLibDic"></param>
        /// <param name="webLanguageType"></param>
        internal static void LoadCacheInto(Dictionary<string, Tuple<string, bool>> webJsLibDic, DallaRen.LanguageType webLanguageType)
        {
            // Reads the alternate-language dictionary for the given type from the global cache and
            // merges it into the caller's dictionary. The caller's dictionary is the target and
            // the cached one is the source. The method differs from MergeLanguageCache only in
            // calling GetAltLanguageDict instead of GetLanguageDict.
            Dictionary<string, Tuple<string, bool>> curWebJsLibDic = GlobalCacheDataUtil.GetAltLanguageDict(webLanguageType);
            GlobalCacheDataUtil.CopyTupleDictionary(webJsLibDic, curWebJsLibDic);
        }

        /// <summary>
        /// 从缓存取得语言库数据并合并到目标字典
        /// </summary>
        /// <param name="webJsLibDic"></param>
        /// <param name="mgrWebLanguageType"></param>
        internal static void MergeLanguageCache(Dictionary<string, Tuple<string, bool>> webJsLibDic, DallaRen.LanguageType mgrWebLanguageType)
        {
            // Same merge as LoadCacheInto, but the source is the primary language dictionary from
            // GetLanguageDict rather than the alternate one.
            Dictionary<string, Tuple<string, bool>> curWebJsLibDic = GlobalCacheDataUtil.GetLanguageDict(mgrWebLanguageType);
            GlobalCacheDataUtil.CopyTupleDictionary(webJsLibDic, curWebJsLibDic);
        }

        /// <summary>
        /// 加载默认文件清单
        /// </summary>
        /// <param name="tarFileList"></param>
        internal static void AddDefaultEntries(List<string> tarFileList)
        {
            // Appends the cached package file names after whatever the list already holds.
            // AddRange keeps the existing entries and does not remove duplicates.
            List<string> curFileList = GlobalCacheDataUtil.GetPackageFileNames();
            tarFileList.AddRange(curFileList);
        }

        /// <summary>
        /// 遍历公共资源目录,处理JS文件
        /// </summary>
        /// <param name="loadGenDataType"></param>
        /// <param name="taskData"></param>
        /// <param name="srcPath"></param>
        private void ScanJsDirectories(LoadGenDataType loadGenDataType, SystemDataCache taskData, string srcPath)
        {
            // The scan root comes from AppEnvironment.CommonResourceFullPath(), not from srcPath.
            // When that folder does not exist the method returns without doing anything.
            DirectoryInfo dirInfo = new DirectoryInfo(AppEnvironment.CommonResourceFullPath());
            if (!dirInfo.Exists)
            {
                return;
            }

            //开始遍历源文件夹
            foreach (DirectoryInfo sd in dirInfo.GetDirectories())
            {
                string sdName = sd.Name;
                // The source folder is skipped before the two JS folder checks run.
                if (sdName == ResourceKeys.SourceFolder())
                {
                    continue;
                }
                if (sdName == ResourceKeys.RawJsFolder())
                {
                    // Passing RawJs makes ProcessFile set IsRaw on the script generator for every
                    // file under this folder.
                    this.ProcessDirectory(LoadGenDataType.RawJs, taskData, sd.FullName);
                }
                else if (sdName == ResourceKeys.SingleJsFolder())
                {
                    // SingleJs takes the same JS path in ProcessFile, but IsRaw is left unset.
                    this.ProcessDirectory(LoadGenDataType.SingleJs, taskData, sd.FullName);
                }
            }
        }

        /// <summary>
        /// 复制Hint数据
        /// </summary>
        /// <param name="loadGenDataType"></param>
        /// <param name="taskData"></param>
        /// <param name="srcPath"></param>
        /// <param name="sbrMsg"></param>
        private void CopyGeneratedProjects(LoadGenDataType loadGenDataType, SystemDataCache taskData, string srcPath, StringBuilder sbrMsg)
        {
            // Hint resources come from a fixed application path. If that folder is missing,
            // nothing is copied for any language set.
            DirectoryInfo dirInfo = new DirectoryInfo(AppEnvironment.HintResourceFullPath());
            if (!dirInfo.Exists)
            {
                return;
            }
            // Each UI language set gets its own GenCodeLanguageSet carrying CodeName, Template and
            // TargetType, and its own SheetCodeGenerator. That generator supplies the output
            // folder and, for Weex and ReactNative, writes the path map.
            foreach (GenCodeUILanguageSet tarUIFileSet in taskData.GetUiLanguageSets())
            {
                GenCodeLanguageSet genLanguageSet = new GenCodeLanguageSet();
                genLanguageSet.CodeName = tarUIFileSet.CodeName;
                genLanguageSet.Template = tarUIFileSet.Template;
                genLanguageSet.TargetType = tarUIFileSet.TargetType;

                // The setup order is no page definition, then language set, then project context,
                // then namespaces read back from the generator itself. CopyLanguageAssets uses the
                // same order.
                SheetCodeGenerator codeCopy = new SheetCodeGenerator();
                codeCopy.SetPageDefinition(null);
                codeCopy.SetLanguageSet(genLanguageSet);
                codeCopy.SetProjectContext(taskData);
                codeCopy.SetBaseNamespace(codeCopy.DefaultCategoryCodeName());
                codeCopy.SetSubNamespace(codeCopy.ConfiguredAppName());
                // skipLevels is 3 here and in CopyLanguageAssets, while ProcessFile uses 0.
                codeCopy.skipLevels = 3;

                // The copy target is the template output folder, then the lib folder, then the
                // hint subfolder.
                string targetDir = Path.Combine(codeCopy.GetTemplateOutputFolder(), ResourceKeys.LibFolder(), ResourceKeys.HintSubFolder());
                string sourceDir = dirInfo.FullName;
                // The Vue, React, desktop, mobile and Default targets copy the whole hint tree
                // without a path callback or a file filter.
                if (tarUIFileSet.TargetType == TransType.WinVue || tarUIFileSet.TargetType == TransType.MobiVue || tarUIFileSet.TargetType == TransType.Default || tarUIFileSet.TargetType == TransType.WebVue || tarUIFileSet.TargetType == TransType.WebReact)
                {
                    Utility.CopyDirectory(sourceDir, targetDir, sbrMsg, true, null, null);
                }
                else if (tarUIFileSet.TargetType == TransType.UniApp)
                {
                    // UniApp uses the FileFilters singleton's A pair, a path-replacing callback
                    // and a marker filter, and also passes the lib folder name. WeiXinApp below
                    // differs only in using the B pair.
                    Utility.CopyDirectory(sourceDir, targetDir, sbrMsg, true, FileFilters.Instance.CombinePathReplacedA, FileFilters.Instance.HasNoMarkerA, ResourceKeys.LibFolder());
                }
                else if (tarUIFileSet.TargetType == TransType.WeiXinApp)
                {
                    Utility.CopyDirectory(sourceDir, targetDir, sbrMsg, true, FileFilters.Instance.CombinePathReplacedB, FileFilters.Instance.HasNoMarkerB, ResourceKeys.LibFolder());
                }
                else if (tarUIFileSet.TargetType == TransType.Weex || tarUIFileSet.TargetType == TransType.ReactNative)
                {
                    // The resolver's dictionary is created empty before the copy because
                    // ResolvePath is the copy's path callback. The loop below then reads whatever
                    // pairs the copy left in it.
                    PathResolver pathResolver = new PathResolver();
                    pathResolver.ResolvedPaths = new Dictionary<string, string>();
                    // No file filter is given, and the Weex exclude folder name is passed as the
                    // last argument.
                    Utility.CopyDirectory(sourceDir, targetDir, sbrMsg, true, pathResolver.ResolvePath, null, ResourceKeys.WeexExcludeFolder());

                    //写出复制后的路径映射文件
                    genLanguageSet.ApplyScriptLanguage();
                    // The writer is initialised only after the language set was switched on the
                    // previous line. Swapping the two would set up the writer before the language
                    // change.
                    codeCopy.InitializeWriter();
                    // Writes a header, then one block per resolved path: an empty line, the item
                    // start, the key line, the value line and the item end. With one entry k
                    // mapped to v, the file holds the header, five lines with k and v wrapped in
                    // their prefixes and suffixes, then the closing empty line. With no entries it
                    // holds only the header and one empty line.
                    codeCopy.Writer().WriteStringLine(ResourceKeys.PathMapHeader());
                    foreach (string pathKey in pathResolver.ResolvedPaths.Keys)
                    {
                        codeCopy.Writer().WriteStringLine(ResourceKeys.EmptyText());
                        codeCopy.Writer().WriteStringLine(ResourceKeys.PathMapItemStart());
                        codeCopy.Writer().WriteStringLine(ResourceKeys.PathMapKeyPrefix() + pathKey + ResourceKeys.PathMapKeySuffix());
                        codeCopy.Writer().WriteStringLine(ResourceKeys.PathMapValuePrefix() + pathResolver.ResolvedPaths[pathKey] + ResourceKeys.PathMapValueSuffix());
                        codeCopy.Writer().WriteStringLine(ResourceKeys.PathMapItemEnd());
                    }
                    codeCopy.Writer().WriteStringLine(ResourceKeys.EmptyText());
                    // targetDir is reused for the path-map folder, and the file base name must be
                    // set before WriteFile.
                    targetDir = Path.Combine(codeCopy.GetTemplateOutputFolder(), ResourceKeys.PathMapFolder());
                    codeCopy.SetFileBaseName(ResourceKeys.PathMapFileName());
                    codeCopy.WriteFile(targetDir);
                }
            }
        }

        /// <summary>
        /// 复制语言相关的资源文件
        /// </summary>
        /// <param name="loadGenDataType"></param>
        /// <param name="taskData"></param>
        /// <param name="srcPath"></param>
        /// <param name="sbrMsg"></param>
        private void CopyLanguageAssets(LoadGenDataType loadGenDataType, SystemDataCache taskData, string srcPath, StringBuilder sbrMsg)
        {
            // For each UI language set, copies the lib and source trees found under srcPath into
            // that set's template output folder.
            foreach (GenCodeUILanguageSet fileTarget in taskData.GetUiLanguageSets())
            {
                // The context holds the current language set and supplies ShouldTransformVueFile,
                // which is the file filter for the source-tree copy below.
                LanguageCopyContext copyContext = new LanguageCopyContext();
                copyContext.LanguageSet = fileTarget;

                GenCodeLanguageSet genLanguageSet = new GenCodeLanguageSet();
                genLanguageSet.CodeName = copyContext.LanguageSet.CodeName;
                genLanguageSet.Template = copyContext.LanguageSet.Template;
                genLanguageSet.TargetType = copyContext.LanguageSet.TargetType;

                SheetCodeGenerator codeCopy = new SheetCodeGenerator();
                codeCopy.SetPageDefinition(null);
                codeCopy.SetLanguageSet(genLanguageSet);
                codeCopy.SetProjectContext(taskData);
                codeCopy.SetBaseNamespace(codeCopy.DefaultCategoryCodeName());
                codeCopy.SetSubNamespace(codeCopy.ConfiguredAppName());
                codeCopy.skipLevels = 3;

                // Only these five target types copy anything here. UniApp, WeiXinApp, Weex and
                // ReactNative sets produce no copy in this method.
                if (copyContext.LanguageSet.TargetType == TransType.WinVue || copyContext.LanguageSet.TargetType == TransType.MobiVue || copyContext.LanguageSet.TargetType == TransType.Default || copyContext.LanguageSet.TargetType == TransType.WebVue || copyContext.LanguageSet.TargetType == TransType.WebReact)
                {
                    // A set is skipped only when all three hold: the global settings name equals
                    // the NetMvc global name, the target is WebVue or WebReact, and the template
                    // is NetMvc. For example, a WebVue set with the NetMvc template under that
                    // global is skipped. The same set with another template is copied, and a
                    // WinVue set is always copied.
                    if (taskData.GetGlobalSettings().Name != ResourceKeys.NetMvcGlobalName()
                        || (copyContext.LanguageSet.TargetType != TransType.WebVue && copyContext.LanguageSet.TargetType != TransType.WebReact)
                        || copyContext.LanguageSet.Template != TemplateEngine.NetMvc)
                    {
                        string libTargetDir = Path.Combine(codeCopy.GetTemplateOutputFolder(), ResourceKeys.LibFolder());
                        // The lib tree is copied as is, with no callbacks.
                        Utility.CopyDirectory(Path.Combine(srcPath, ResourceKeys.LibFolder()), libTargetDir, sbrMsg, true, null, null);
                        string sourceTargetDir = Path.Combine(codeCopy.GetTemplateOutputFolder(), ResourceKeys.SourceFolder());
                        // The source tree is copied with the context's filter as the last
                        // argument, so only the source copy is filtered.
                        Utility.CopyDirectory(Path.Combine(srcPath, ResourceKeys.SourceFolder()), sourceTargetDir, sbrMsg, true, null, copyContext.ShouldTransformVueFile);
                    }
                }
            }
        }

        /// <summary>
        /// 按路径类型处理文件或目录
        /// </summary>
        /// <param name="loadGenDataType"></param>
        /// <param name="taskData"></param>
        /// <param name="srcPath"></param>
        private void ProcessPath(LoadGenDataType loadGenDataType, SystemDataCache taskData, string srcPath)
        {
            // A directory is processed recursively. Anything else, including a path that does not
            // exist, goes to ProcessFile, whose extension and Exists checks decide what happens.
            if (Directory.Exists(srcPath))
            {
                this.ProcessDirectory(loadGenDataType, taskData, srcPath);
                return;
            }
            this.ProcessFile(loadGenDataType, taskData, srcPath);
        }

        /// <summary>
        /// 处理单个CSS或JS文件
        /// </summary>
        /// <param name="loadGenDataType"></param>
        /// <param name="taskData"></param>
        /// <param name="filePath"></param>
        private void ProcessFile(LoadGenDataType loadGenDataType, SystemDataCache taskData, string filePath)
        {
            // Files are written only when the task's UiType is All, Html, Css or Script. Any other
            // UI type makes the method do nothing.
            if (taskData.UiType == GenUIType.All || taskData.UiType == GenUIType.Html || taskData.UiType == GenUIType.Css || taskData.UiType == GenUIType.Script)
            {
                // One output file is attempted per UI language set. Each gets a fresh language set
                // with an empty ExtraValues dictionary.
                foreach (GenCodeUILanguageSet fileTarget in taskData.GetUiLanguageSets())
                {
                    GenCodeLanguageSet genLanguageSet = new GenCodeLanguageSet();
                    genLanguageSet.CodeName = fileTarget.CodeName;
                    genLanguageSet.Template = fileTarget.Template;
                    genLanguageSet.TargetType = fileTarget.TargetType;
                    genLanguageSet.ExtraValues = new Dictionary<string, string>();

                    OutputPathWriter fileWriter;
                    // SingleCss and RawCss take the CSS branch. Every other type, including
                    // SingleJs and RawJs, takes the JS branch.
                    if (loadGenDataType == LoadGenDataType.SingleCss || loadGenDataType == LoadGenDataType.RawCss)
                    {
                        // A wrong extension returns from the whole method rather than continuing.
                        // The path is the same for every language set, so all later sets would
                        // fail the same test.
                        if (!filePath.EndsWith(ResourceKeys.CssExtension()))
                        {
                            return;
                        }
                        CssFileWriter cssWriter = new CssFileWriter();
                        fileWriter = cssWriter;
                        if (loadGenDataType == LoadGenDataType.RawCss)
                        {
                            // Only RawCss turns on FlatOutput. SingleCss keeps the writer's
                            // default.
                            cssWriter.FlatOutput = true;
                        }
                        // The CSS language is applied before the device check below, which reads
                        // genLanguageSet.Language.
                        genLanguageSet.RefreshCssLanguage();
                        FileInfo cssFile = new FileInfo(filePath);
                        // A missing file skips only this language set.
                        if (!cssFile.Exists)
                        {
                            continue;
                        }
                        // The writer reads the file's source entry and a device type is parsed
                        // from it. If that device does not support this set's language, the set is
                        // skipped, so one CSS file can be written for some language sets and not
                        // others.
                        if (!DeviceDetector.IsLanguageSupported(DeviceDetector.ParseDeviceType(cssWriter.ReadSourceEntry(cssFile)), genLanguageSet.Language))
                        {
                            continue;
                        }
                    }
                    else
                    {
                        // This mirrors the CSS extension test: a non-JS file ends the whole
                        // method.
                        if (!filePath.EndsWith(ResourceKeys.JsExtension()))
                        {
                            return;
                        }
                        DataAccess.ScriptGenerator scriptWriter = new DataAccess.ScriptGenerator();
                        fileWriter = scriptWriter;
                        if (loadGenDataType == LoadGenDataType.RawJs)
                        {
                            // RawJs marks the script generator as raw. SingleJs and any other
                            // non-CSS type leave IsRaw unset.
                            scriptWriter.IsRaw = true;
                        }
                        genLanguageSet.ApplyScriptLanguage();
                        FileInfo jsFile = new FileInfo(filePath);
                        // The Exists test comes first, so PrepareOutput is never called for a
                        // missing file. After that, the same device-support rule as for CSS
                        // decides whether this set is skipped.
                        if (!jsFile.Exists || !DeviceDetector.IsLanguageSupported(DeviceDetector.ParseDeviceType(scriptWriter.PrepareOutput(jsFile)), genLanguageSet.Language))
                        {
                            continue;
                        }
                    }

                    // The shared setup runs after either branch. The root, base and sub namespaces
                    // come from the global settings' DefaultAppCodeName, DefaultCategoryCodeName
                    // and ModelPath.
                    fileWriter.SetRootNamespaceName(taskData.GetGlobalSettings().DefaultAppCodeName);
                    fileWriter.SetBaseNamespace(taskData.GetGlobalSettings().DefaultCategoryCodeName);
                    fileWriter.SetSubNamespace(taskData.GetGlobalSettings().ModelPath);
                    fileWriter.SetPageDefinition(null);
                    fileWriter.SetLanguageSet(genLanguageSet);
                    fileWriter.SetProjectContext(taskData);
                    fileWriter.skipLevels = 0;
                    // InitializeWriter must run after all the setters and before SaveFile.
                    fileWriter.InitializeWriter();
                    fileWriter.SaveFile();
                }
            }
        }

        /// <summary>
        /// 递归处理目录中的文件
        /// </summary>
        /// <param name="loadGenDataType"></param>
        /// <param name="taskData"></param>
        /// <param name="srcPath"></param>
        private void ProcessDirectory(LoadGenDataType loadGenDataType, SystemDataCache taskData, string srcPath)
        {
            // Processes the files of this folder first, then descends depth-first into every
            // subfolder. An empty folder produces nothing, and exceptions from Directory.GetFiles
            // or GetDirectories propagate to the caller.
            foreach (string eachFile in Directory.GetFiles(srcPath))
            {
                this.ProcessFile(loadGenDataType, taskData, eachFile);
            }
            foreach (string eachDir in Directory.GetDirectories(srcPath))
            {
                this.ProcessDirectory(loadGenDataType, taskData, eachDir);
            }
        }

        /// <summary>
        /// 按第一个应用配置生成脚本代码
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="taskData"></param>
        /// <param name="scriptKind"></param>
        /// <param name="sbrMsg"></param>
        private void ProcessSettingsTemplates(string cultureTag, SystemDataCache taskData, string scriptKind, StringBuilder sbrMsg)
        {
            // Only the first entry of SettingList is used, so the list must hold at least one
            // setting or the indexer throws.
            SysSetting firstSysSetting = taskData.SettingList[0];
            foreach (GenCodeLanguageSet eachLanguageSet in taskData.GetLanguageSets())
            {
                ScriptBlockGenerator scriptGenerator = new ScriptBlockGenerator();
                scriptGenerator.SetPageDefinition(null);
                // The app name and root namespace come from the first setting. The base and sub
                // namespaces come from the global settings.
                scriptGenerator.SetAppName(firstSysSetting.GetDisplayName());
                scriptGenerator.SetRootNamespaceName(firstSysSetting.GetEffectiveName());
                scriptGenerator.SetLanguageSet(eachLanguageSet);
                scriptGenerator.SetProjectContext(taskData);
                scriptGenerator.SetBaseNamespace(taskData.GetGlobalSettings().DefaultCategoryCodeName);
                scriptGenerator.SetSubNamespace(taskData.GetGlobalSettings().ModelPath);
                // scriptKind is passed through unchanged to every generator, one per language set.
                scriptGenerator.ScriptKind = scriptKind;
                scriptGenerator.InitializeWriter();
                scriptGenerator.SaveFile();
            }
        }

        /// <summary>
        /// 按应用分组取得积分应用数据
        /// </summary>
        /// <returns></returns>
        public static ZmHash GetPointAppData()
        {
            List<SysPointApp> pointAppList = new List<SysPointApp>();
            StringBuilder sbrMsg = new StringBuilder();
            // Fetches with an empty name argument. Messages collect in a local builder that is not
            // returned.
            BasicInstance<PointAppService>.Instance.FetchByName(AppEnvironment.CultureTag, ResourceKeys.EmptyText(), out pointAppList, ref sbrMsg);
            ZmHash resultHash = new ZmHash();
            // A null or empty list yields an empty hash.
            if (pointAppList != null && pointAppList.Count > 0)
            {
                // Groups records by AppCodeName into lists that keep fetch order. Records with
                // codes A, B, A give {A: [first, third], B: [second]}.
                foreach (SysPointApp eachPointApp in pointAppList)
                {
                    ZmHash itemHash = new ZmHash();
                    itemHash.Add(ResourceKeys.NameKey(), eachPointApp.Name);
                    itemHash.Add(ResourceKeys.AliasKey(), eachPointApp.Alias);
                    itemHash.Add(ResourceKeys.LevelKey(), eachPointApp.GetLevel());
                    itemHash.Add(ResourceKeys.QuantityKey(), eachPointApp.GetQuantity());
                    itemHash.Add(ResourceKeys.SerialKey(), eachPointApp.GetSerial());
                    itemHash.Add(ResourceKeys.ColorCodeKey(), eachPointApp.GetColorCode());
                    itemHash.Add(ResourceKeys.AppCodeNameKey(), eachPointApp.AppCodeName);
                    itemHash.Add(ResourceKeys.RemarkKey(), eachPointApp.Remark);
                    // The first record for a code creates its list, and later records with that
                    // code are appended to it.
                    if (resultHash.ContainsKey(eachPointApp.AppCodeName))
                    {
                        resultHash.GetHashListValue(eachPointApp.AppCodeName).Add(itemHash);
                    }
                    else
                    {
                        ZmHashList itemList = new ZmHashList();
                        resultHash.Add(eachPointApp.AppCodeName, itemList);
                        itemList.Add(itemHash);
                    }
                }
            }
            return resultHash;
        }

        /// <summary>
        /// 加载应用包数据
        /// </summary>
        /// <returns></returns>
        public static ZmHashList LoadAppPackageData()
        {
            StringBuilder sbrMsg = new StringBuilder();
            // The packages come from the global cache. The returned list is enumerated without a
            // null check, so GetAppPackages must return a list.
            List<SysAppPackage> appPackageList = GlobalCacheDataUtil.GetAppPackages(AppEnvironment.CultureTag, sbrMsg);
            ZmHashList resultList = new ZmHashList();
            foreach (SysAppPackage eachAppPackage in appPackageList)
            {
                // Each package becomes one hash holding its name, alias and row number, in cached
                // order, with no grouping.
                ZmHash itemHash = new ZmHash();
                itemHash.Add(ResourceKeys.NameKey(), eachAppPackage.Name);
                itemHash.Add(ResourceKeys.AliasKey(), eachAppPackage.Alias);
                itemHash.Add(ResourceKeys.RowNoKey(), eachAppPackage.RowNo);
                resultList.Add(itemHash);
            }
            return resultList;
        }

        /// <summary>
        /// 按名称取得应用包
        /// </summary>
        /// <param name="appPackageName"></param>
        /// <returns></returns>
        public static ZmHash GetAppPackageByName(string appPackageName)
        {
            // Rebuilds the full package list on every call and scans it in order. It returns the
            // first hash whose name equals the argument exactly, comparing case-sensitively, or
            // null if none match.
            foreach (ZmHash eachAppPackage in LoadAppPackageData())
            {
                if (eachAppPackage.GetStringValue(ResourceKeys.NameKey()) == appPackageName)
                {
                    return eachAppPackage;
                }
            }
            return null;
        }

        /// <summary>
        /// 是否存在指定名称的应用包
        /// </summary>
        /// <param name="appPackageName"></param>
        /// <returns></returns>
        public static bool HasAppPackage(string appPackageName)
        {
            // Returns true only when a package was found and ZmHash.IsNullOrEmpty reports it as
            // non-empty.
            return !ZmHash.IsNullOrEmpty(GetAppPackageByName(appPackageName));
        }

        /// <summary>
        /// 按应用分组取得流程定义数据
        /// </summary>
        /// <returns></returns>
        public static ZmHash GetWfData()
        {
            List<SysFlowDefine> flowDefineList = new List<SysFlowDefine>();
            StringBuilder sbrMsg = new StringBuilder();
            // Same fetch-and-group pattern as GetPointAppData, applied to flow definitions with an
            // empty name argument.
            BasicInstance<FlowDefineCore>.Instance.FetchRecord(AppEnvironment.CultureTag, ResourceKeys.EmptyText(), out flowDefineList, ref sbrMsg);
            ZmHash resultHash = new ZmHash();
            if (flowDefineList != null && flowDefineList.Count > 0)
            {
                foreach (SysFlowDefine eachFlowDefine in flowDefineList)
                {
                    ZmHash itemHash = new ZmHash();
                    itemHash.Add(ResourceKeys.NameKey(), eachFlowDefine.Name);
                    itemHash.Add(ResourceKeys.AliasKey(), eachFlowDefine.Alias);
                    itemHash.Add(ResourceKeys.CreatorKey(), eachFlowDefine.Creator);
                    itemHash.Add(ResourceKeys.SortIndexKey(), eachFlowDefine.SortIndex);
                    itemHash.Add(ResourceKeys.FlowCodeKey(), eachFlowDefine.FlowCode);
                    itemHash.Add(ResourceKeys.ExitRuleKey(), eachFlowDefine.ExitRule);
                    itemHash.Add(ResourceKeys.AppCodeNameKey(), eachFlowDefine.AppCodeName);
                    itemHash.Add(ResourceKeys.RemarkKey(), eachFlowDefine.Remark);
                    itemHash.Add(ResourceKeys.FormUrlKey(), eachFlowDefine.FormUrl);
                    // Groups by AppCodeName exactly as point apps are grouped, with one list per
                    // code in fetch order.
                    if (resultHash.ContainsKey(eachFlowDefine.AppCodeName))
                    {
                        resultHash.GetHashListValue(eachFlowDefine.AppCodeName).Add(itemHash);
                    }
                    else
                    {
                        ZmHashList itemList = new ZmHashList();
                        resultHash.Add(eachFlowDefine.AppCodeName, itemList);
                        itemList.Add(itemHash);
                    }
                }
            }
            return resultHash;
        }

        /// <summary>
        /// 取得导航扩展配置
        /// </summary>
        /// <returns></returns>
        public static ZmHash GetNavExtDataConfig()
        {
            // Hands back FileKit's navigation extension hash unchanged.
            return FileKit.GetNavExt();
        }

        /// <summary>
        /// 按类型分组取得消息模板数据
        /// </summary>
        /// <returns></returns>
        public static ZmHash GetMsgTemplateData()
        {
            List<SysMsgTemplate> msgTemplateList = new List<SysMsgTemplate>();
            StringBuilder sbrMsg = new StringBuilder();
            // The list is filled through AddRecord's out parameter. A null or empty result yields
            // an empty hash.
            BasicInstance<MessageTemplateService>.Instance.AddRecord(AppEnvironment.CultureTag, out msgTemplateList, ref sbrMsg);
            ZmHash resultHash = new ZmHash();
            if (msgTemplateList != null && msgTemplateList.Count > 0)
            {
                foreach (SysMsgTemplate eachMsgTemplate in msgTemplateList)
                {
                    ZmHash itemHash = new ZmHash();
                    itemHash.Add(ResourceKeys.NameKey(), eachMsgTemplate.Name);
                    itemHash.Add(ResourceKeys.AliasKey(), eachMsgTemplate.Alias);
                    itemHash.Add(ResourceKeys.FooterKey(), eachMsgTemplate.GetFooter());
                    itemHash.Add(ResourceKeys.RemarkKey(), eachMsgTemplate.Remark);
                    // The group key here is the string form of Kind rather than an app code name.
                    // Templates of the same kind share one list.
                    string kindKey = eachMsgTemplate.Kind.ToString() ?? ResourceKeys.EmptyText();
                    if (resultHash.ContainsKey(kindKey))
                    {
                        resultHash.GetHashListValue(kindKey).Add(itemHash);
                    }
                    else
                    {
                        ZmHashList itemList = new ZmHashList();
                        resultHash.Add(kindKey, itemList);
                        itemList.Add(itemHash);
                    }
                }
            }
            return resultHash;
        }

        /// <summary>
        /// 按应用名称取得单据编码配置
        /// </summary>
        /// <param name="appName"></param>
        /// <returns></returns>
        public static ZmHash GetAppBillCodeData(string appName)
        {
            StringBuilder sbrMsg = new StringBuilder();
            string cultureTag = AppEnvironment.CultureTag;
            SysSetting sysSetting = null;
            // Looks the setting up by app name. On failure it throws with the prefix, the name, a
            // separator and the service messages collected so far.
            if (!BasicInstance<SysSettingService>.Instance.FetchByName(cultureTag, appName, out sysSetting, ref sbrMsg))
            {
                throw new Exception(ResourceKeys.AppNotFoundPrefix() + appName + ResourceKeys.MessageSeparator() + sbrMsg.ToString());
            }
            // The current global settings from AppEnvironment supply the primary key type used by
            // the loader.
            return LoadBillCodeSettingData(cultureTag, sysSetting, AppEnvironment.CurGlobal, sbrMsg);
        }

        /// <summary>
        /// 按应用配置取得单据编码配置
        /// </summary>
        /// <param name="sysSetting"></param>
        /// <returns></returns>
        public static ZmHash GetAppBillCodeData(SysSetting sysSetting)
        {
            // This overload skips the lookup and uses the caller's setting directly, so it never
            // throws the not-found exception.
            StringBuilder sbrMsg = new StringBuilder();
            return LoadBillCodeSettingData(AppEnvironment.CultureTag, sysSetting, AppEnvironment.CurGlobal, sbrMsg);
        }

        /// <summary>
        /// 按应用名称取得系统参数配置
        /// </summary>
        /// <param name="appName"></param>
        /// <returns></returns>
        public static ZmHash GetAppSysParamData(string appName)
        {
            StringBuilder sbrMsg = new StringBuilder();
            string cultureTag = AppEnvironment.CultureTag;
            SysSetting sysSetting = null;
            // This is the same lookup and error message as the bill-code overload, feeding the
            // system-parameter loader instead.
            if (!BasicInstance<SysSettingService>.Instance.FetchByName(cultureTag, appName, out sysSetting, ref sbrMsg))
            {
                throw new Exception(ResourceKeys.AppNotFoundPrefix() + appName + ResourceKeys.MessageSeparator() + sbrMsg.ToString());
            }
            return LoadSysParamSettingData(cultureTag, sysSetting, AppEnvironment.CurGlobal, sbrMsg);
        }

        /// <summary>
        /// 按应用配置取得系统参数配置
        /// </summary>
        /// <param name="sysSetting"></param>
        /// <returns></returns>
        public static ZmHash GetAppSysParamData(SysSetting sysSetting)
        {
            StringBuilder sbrMsg = new StringBuilder();
            // Like its bill-code twin, this overload trusts the supplied setting and performs no
            // lookup.
            return LoadSysParamSettingData(AppEnvironment.CultureTag, sysSetting, AppEnvironment.CurGlobal, sbrMsg);
        }

        /// <summary>
        /// 取得全局配置表数据
        /// </summary>
        /// <param name="sysGlobal"></param>
        /// <returns></returns>
        internal static ZmHash GetGlobalTableData(SysGlobal sysGlobal)
        {
            StringBuilder sbrMsg = new StringBuilder();
            // Builds the global table config and converts it to a hash. Fetch messages go to a
            // local builder that is not returned.
            return LoadGlobalSetTable(AppEnvironment.CultureTag, sysGlobal, sbrMsg).BuildHash();
        }

        /// <summary>
        /// 加载全局配置表
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="sysGlobal"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        internal static AppLogConfig LoadGlobalSetTable(string cultureTag, SysGlobal sysGlobal, StringBuilder sbrMsg)
        {
            // A config object is always returned. It stays at its defaults when the rank is 0 or
            // less or when the fetch fails.
            AppLogConfig appLogConfig = new AppLogConfig();
            if (sysGlobal.GetRank() > 0)
            {
                SysSetTable sysSetTable;
                // The set table is fetched by a SerialNo taken from GetAlpha(). Only on success is
                // the config loaded from it.
                if (BasicInstance<SetTableService>.Instance.FetchRecord(cultureTag, new SysSetTable { SerialNo = sysGlobal.GetAlpha() }, out sysSetTable, ref sbrMsg))
                {
                    appLogConfig.LoadFromTable(sysSetTable, sysGlobal);
                }
            }
            return appLogConfig;
        }

        /// <summary>
        /// 生成应用代码
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="taskData"></param>
        /// <param name="sbrMsg"></param>
        private void BuildGenerationContext(string cultureTag, SystemDataCache taskData, StringBuilder sbrMsg)
        {
            // The three record lists are fetched once before the loop, so every language set
            // receives the same data. All messages append to the caller's sbrMsg.
            List<SysFlowDefine> flowDefineList = new List<SysFlowDefine>();
            BasicInstance<FlowDefineCore>.Instance.FetchRecord(cultureTag, ResourceKeys.EmptyText(), out flowDefineList, ref sbrMsg);
            List<SysPointApp> pointAppList = new List<SysPointApp>();
            BasicInstance<PointAppService>.Instance.FetchByName(cultureTag, ResourceKeys.EmptyText(), out pointAppList, ref sbrMsg);
            List<SysAppPackage> appPackageList = new List<SysAppPackage>();
            BasicInstance<SysAppPackageService>.Instance.AddRecord(cultureTag, out appPackageList, ref sbrMsg);

            ZmHash billCodeHash = new ZmHash();
            ZmHash sysParamHash = new ZmHash();
            // The bill-code and system-parameter hashes are both keyed by each setting's Name.
            foreach (SysSetting eachSysSetting in taskData.SettingList)
            {
                ZmHash billCodeData = LoadBillCodeSettingData(cultureTag, eachSysSetting, taskData.GetGlobalSettings(), sbrMsg);
                billCodeHash.Add(eachSysSetting.Name, billCodeData);
                ZmHash sysParamData = LoadSysParamSettingData(cultureTag, eachSysSetting, taskData.GetGlobalSettings(), sbrMsg);
                sysParamHash.Add(eachSysSetting.Name, sysParamData);
            }
            // Two views of the global settings are prepared here: a set table from the instance
            // helper and the log config from LoadGlobalSetTable.
            SysSetTable globalSetTable = this.LoadGlobalTable(taskData.GetGlobalSettings());
            AppLogConfig appLogConfig = LoadGlobalSetTable(cultureTag, taskData.GetGlobalSettings(), sbrMsg);

            foreach (GenCodeLanguageSet eachLanguageSet in taskData.GetLanguageSets())
            {
                AppCodeGenerator appCodeGenerator = new AppCodeGenerator();
                appCodeGenerator.SetPageDefinition(null);
                appCodeGenerator.SetRootNamespaceName(ResourceKeys.AppCodeRootName());
                appCodeGenerator.SetLanguageSet(eachLanguageSet);
                appCodeGenerator.SetProjectContext(taskData);
                // The connection name given to the generator is the culture tag.
                appCodeGenerator.SetConnectionName(cultureTag);
                appCodeGenerator.SetBaseNamespace(ResourceKeys.EmptyText());
                appCodeGenerator.SetSubNamespace(ResourceKeys.EmptyText());
                // SetAppPackages receives the flow definitions, point apps and app packages in
                // three separate calls, one per list type.
                appCodeGenerator.SetAppPackages(flowDefineList);
                appCodeGenerator.SetAppPackages(pointAppList);
                appCodeGenerator.SetAppPackages(appPackageList);
                appCodeGenerator.SetItemTable(billCodeHash);
                appCodeGenerator.SetControlHash(sysParamHash);
                // GetMsgTemplateData runs inside the loop, so message templates are fetched again
                // for each language set, unlike the three lists above.
                appCodeGenerator.SetListGroups(GetMsgTemplateData());
                appCodeGenerator.AssignSetTable(globalSetTable);
                appCodeGenerator.SetSystemSettings(appLogConfig);
                // The writer is initialised after all data is assigned, then the file is saved,
                // once per language set.
                appCodeGenerator.InitializeWriter();
                appCodeGenerator.SaveFile();
            }
        }

        /// <summary>
        /// 加载系统参数配置数据
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="sysSetting"></param>
        /// <param name="sysGlobal"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        public static ZmHash LoadSysParamSettingData(string cultureTag, SysSetting sysSetting, SysGlobal sysGlobal, StringBuilder sbrMsg)
        {
            ZmHash resultHash = new ZmHash();
            // The count key is always present. For example, a chunk of 2 with a token whose table
            // is found gives two keys, while a chunk of 0 gives only the count.
            resultHash.Add(ResourceKeys.SysParamCountKey(), sysSetting.GetChunk());
            // The table lookup needs both a positive chunk and a non-empty token. A failed fetch
            // leaves the table key out without raising an error.
            if (sysSetting.GetChunk() > 0 && !string.IsNullOrEmpty(sysSetting.GetToken()))
            {
                SysSetTable sysParamTable = null;
                if (BasicInstance<SetTableService>.Instance.FetchRecord(cultureTag, new SysSetTable { SerialNo = sysSetting.GetToken() }, out sysParamTable, ref sbrMsg))
                {
                    resultHash.Add(ResourceKeys.SysParamTableKey(), sysParamTable.PhysicalTableName);
                }
            }
            return resultHash;
        }

        /// <summary>
        /// 加载单据编码配置数据
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="sysSetting"></param>
        /// <param name="sysGlobal"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        public static ZmHash LoadBillCodeSettingData(string cultureTag, SysSetting sysSetting, SysGlobal sysGlobal, StringBuilder sbrMsg)
        {
            ZmHash resultHash = new ZmHash();
            // The count key is always present. Everything else is added only when the quota is
            // positive, so a quota of 0 yields a one-key hash even when HasAppId is set.
            resultHash.Add(ResourceKeys.BillCodeCountKey(), sysSetting.GetQuota());
            if (sysSetting.GetQuota() > 0)
            {
                // The master and detail tables are looked up independently through the anchor and
                // the bucket. Either key can be missing when its serial number is empty or its
                // fetch fails.
                if (!string.IsNullOrEmpty(sysSetting.GetAnchor()))
                {
                    SysSetTable billCodeTable = null;
                    if (BasicInstance<SetTableService>.Instance.FetchRecord(cultureTag, new SysSetTable { SerialNo = sysSetting.GetAnchor() }, out billCodeTable, ref sbrMsg))
                    {
                        resultHash.Add(ResourceKeys.BillCodeTableKey(), billCodeTable.PhysicalTableName);
                    }
                }
                if (!string.IsNullOrEmpty(sysSetting.GetBucket()))
                {
                    SysSetTable billCodeDetailTable = null;
                    if (BasicInstance<SetTableService>.Instance.FetchRecord(cultureTag, new SysSetTable { SerialNo = sysSetting.GetBucket() }, out billCodeDetailTable, ref sbrMsg))
                    {
                        resultHash.Add(ResourceKeys.BillCodeDetailTableKey(), billCodeDetailTable.PhysicalTableName);
                    }
                }
                // The app-key block needs HasAppId and a non-empty AppKey. It adds the normalised
                // key field name, a true flag and a primary key type name.
                if (sysSetting.HasAppId && !string.IsNullOrEmpty(sysSetting.AppKey))
                {
                    resultHash.Add(ResourceKeys.AppKeyFieldKey(), CaseConverter.NormalizeWithUnderscore(sysSetting.AppKey));
                    resultHash.Add(ResourceKeys.HasAppIdKey(), true);
                    // LongIdentity maps to the long type name and IntIdentity to the int type
                    // name. Every other primary key type falls back to the string type name.
                    if (sysGlobal.PrimaryKeytype == PrimaryKeyType.LongIdentity)
                    {
                        resultHash.Add(ResourceKeys.PrimaryKeyTypeKey(), ResourceKeys.LongTypeName());
                    }
                    else if (sysGlobal.PrimaryKeytype == PrimaryKeyType.IntIdentity)
                    {
                        resultHash.Add(ResourceKeys.PrimaryKeyTypeKey(), ResourceKeys.IntTypeName());
                    }
                    else
                    {
                        resultHash.Add(ResourceKeys.PrimaryKeyTypeKey(), ResourceKeys.StringTypeName());
                    }
                }
            }
            return resultHash;
        }

        /// <summary>
        /// 按应用配置生成资源代码
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="taskData"></param>
        /// <param name="srcPath"></param>
        /// <param name="sbrMsg"></param>
        private void WriteSettingResourceFiles(string cultureTag, SystemDataCache taskData, string srcPath, StringBuilder sbrMsg)
        {
            // Loops over language sets and then settings, so each language set gets one resource
            // file per setting that passes both checks.
            foreach (GenCodeLanguageSet eachLanguageSet in taskData.GetLanguageSets())
            {
                foreach (SysSetting eachSysSetting in taskData.SettingList)
                {
                    // srcPath serves as the app-name filter here, not as a folder.
                    if (MatchesFilter(eachSysSetting.GetDisplayName(), srcPath) == false)
                    {
                        continue;
                    }
                    // Scope must be non-blank and longer than five characters. A length of 5 is
                    // skipped and a length of 6 passes.
                    if (string.IsNullOrWhiteSpace(eachSysSetting.Scope) || eachSysSetting.Scope.Length <= 5)
                    {
                        continue;
                    }
                    SettingResourceWriter settingWriter = new SettingResourceWriter();
                    settingWriter.SetPageDefinition(null);
                    settingWriter.SetAppName(eachSysSetting.GetDisplayName());
                    settingWriter.SetRootNamespaceName(eachSysSetting.GetEffectiveName());
                    settingWriter.SetLanguageSet(eachLanguageSet);
                    settingWriter.SetProjectContext(taskData);
                    settingWriter.SetBaseNamespace(taskData.GetGlobalSettings().DefaultCategoryCodeName);
                    settingWriter.SetSubNamespace(taskData.GetGlobalSettings().ModelPath);
                    settingWriter.InitializeWriter();
                    settingWriter.SaveFile();
                }
            }
        }

        /// <summary>
        /// 按应用配置生成类代码
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="taskData"></param>
        /// <param name="srcPath"></param>
        /// <param name="sbrMsg"></param>
        private void WriteSettingClassFiles(string cultureTag, SystemDataCache taskData, string srcPath, StringBuilder sbrMsg)
        {
            foreach (GenCodeLanguageSet eachLanguageSet in taskData.GetLanguageSets())
            {
                foreach (SysSetting eachSysSetting in taskData.SettingList)
                {
                    if (MatchesFilter(eachSysSetting.GetDisplayName(), srcPath) == false)
                    {
                        continue;
                    }
                    // Only settings whose alias is longer than five characters get a class file.
                    // The same rule applies to Scope in WriteSettingResourceFiles.
                    if (string.IsNullOrWhiteSpace(eachSysSetting.GetAlias()) || eachSysSetting.GetAlias().Length <= 5)
                    {
                        continue;
                    }
                    // The class writer is configured exactly like the resource writer: the app
                    // name and root namespace come from the setting, and the base and sub
                    // namespaces from the global settings.
                    SettingClassWriter settingWriter = new SettingClassWriter();
                    settingWriter.SetPageDefinition(null);
                    settingWriter.SetAppName(eachSysSetting.GetDisplayName());
                    settingWriter.SetRootNamespaceName(eachSysSetting.GetEffectiveName());
                    settingWriter.SetLanguageSet(eachLanguageSet);
                    settingWriter.SetProjectContext(taskData);
                    settingWriter.SetBaseNamespace(taskData.GetGlobalSettings().DefaultCategoryCodeName);
                    settingWriter.SetSubNamespace(taskData.GetGlobalSettings().ModelPath);
                    settingWriter.InitializeWriter();
                    settingWriter.SaveFile();
                }
            }
        }

        /// <summary>
        /// Returns true when the setting name is empty, when the filter is empty, when the
        /// lower-cased filter equals DefaultName(), or when the two names match exactly with case.
        /// For example, ("Crm", "") and ("Crm", "Crm") match, while ("Crm", "crm") matches only if
        /// "crm" equals DefaultName().
        /// </summary>
        internal static bool MatchesFilter(string eachSysSettingAppName, string curSettingAppName)
        {
            if (string.IsNullOrEmpty(eachSysSettingAppName))
            {
                return true;
            }
            if (string.IsNullOrEmpty(curSettingAppName) || curSettingAppName.ToLower() == ResourceKeys.DefaultName())
            {
                return true;
            }
            if (eachSysSettingAppName == curSettingAppName)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 表单设计配置升级,支持淘汰表单配置(增加响应式配置文件)
        /// </summary>
        /// <param name="sbrMsg"></param>
        public void FormDesignConfigUpgradeAll(StringBuilder sbrMsg)
        {
            // The upgrade always targets the system database app, with the system flag set.
            string curAppName = ResourceKeys.SysDbApp();
            bool curIsSys = true;

            List<SysSetForm> sysMgrWebSetFormList = new List<SysSetForm>();
            // If fetching all forms fails, no form is built, but the designer lists are still
            // reported below.
            bool getAllResult = BasicInstance<SetFormService>.Instance.AddRecord(curAppName, out sysMgrWebSetFormList, ref sbrMsg);
            if (getAllResult)
            {
                // One PreCompileWrapper is shared by every form built in this run.
                var preCompileWrapper = new PreCompileWrapper();
                foreach (SysSetForm eachSysSetForm in sysMgrWebSetFormList)
                {
                    // Only forms whose design type is OnLine are upgraded. Other design types are
                    // silently passed over.
                    if (eachSysSetForm.DesignType == DesignTypeEnum.OnLine)
                    {
                        BuildFormDesign(curAppName, eachSysSetForm, preCompileWrapper, curIsSys, sbrMsg);
                    }
                }
            }

            AppendDesignerLists(sbrMsg);
        }

        /// <summary>
        /// 输出所有配置升级对象的数据
        /// </summary>
        /// <param name="sbrMsg"></param>
        private void AppendDesignerLists(StringBuilder sbrMsg)
        {
            // Appends one line per collection, with the names joined by commas. An empty
            // collection produces a line that ends right after the label.
            sbrMsg.AppendLine("找不到设计器配置文件的清单:"+string.Join(",", tmpNoDesignConfigForms));
            sbrMsg.AppendLine("设计器配置文件中使用Input控件的清单:" + string.Join(",", inputDesignerList));
            sbrMsg.AppendLine("设计器配置文件中使用Textarea控件的清单:" + string.Join(",", textareaDesignerList));
            sbrMsg.ToString();
        }

        /// <summary>
        /// 表单设计配置升级,支持淘汰表单配置(增加响应式配置文件)
        /// </summary>
        /// <param name="key">目标表单</param>    
        /// <param name="sbrMsg"></param>
        public void FormDesignConfigUpgradeSingleByKey(string key, StringBuilder sbrMsg)
        {
            string curAppName = ResourceKeys.SysDbApp();
            bool curIsSys = true;

            // The single form is located by SerialNo through the same service, under the system
            // app name.
            SysSetForm sysSetForm = new SysSetForm { SerialNo = key};
            SysSetForm eachSysSetForm = null;
            bool getAllResult = BasicInstance<SetFormService>.Instance.FetchRecord(curAppName, sysSetForm, out eachSysSetForm, ref sbrMsg);
            if (getAllResult)
            {
                var preCompileWrapper = new PreCompileWrapper();

                // Only an online form is built and followed by the designer lists. A form in any
                // other design mode gets a warning and no list output.
                if (eachSysSetForm.DesignType == DesignTypeEnum.OnLine)
                {
                    BuildFormDesign(curAppName, eachSysSetForm, preCompileWrapper, curIsSys, sbrMsg);

                    AppendDesignerLists(sbrMsg);
                    return;
                }
                else
                {
                    sbrMsg.Append(ResourceKeys.FormNotOnlineWarning());
                }
            }
            else
            {
                // A failed fetch appends the not-found warning and stops without building
                // anything.
                sbrMsg.Append(ResourceKeys.FormNotFoundWarning());
                return;
            }
        }
    }
}
