/*
 * Loads the global settings and the code-generation context, then sends one requested load type to
 * the matching generation, copy or backup routine. LoadData builds a SystemDataCache once and
 * fills it with the language and UI bindings. Every branch reads its company, product, name and
 * module codes from that cache. Most branches do one task and return. The remaining component
 * types reach a final block of checks that do not return. Project initialisation checks for marker
 * files under the target paths, applies a replacement table built from the C# template, and copies
 * built front-end output into the host project.
 */
using System;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;
using QuanoTec.Util;
using QuanoTec.Util.Com;
using Core;
using Core2;
using DataAccess2;

using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
namespace QuanoTec.Sys.Core
{
    /// <summary>
    /// 加载要生成代码的数据
    /// </summary>
    public partial class LoadGenData
    {
        /// <summary>
        /// 加载生成的数据
        /// </summary>
        /// <param name="loadtype">加载数据类型</param>
        /// <param name="GenCodeLanguageSets">语言绑定关系</param>
        /// <param name="GenCodeUILanguageSets">界面渲染引擎</param>
        /// <param name="funkey">功能键</param>
        /// <param name="delLogWriter">日志输出</param>
        /// <param name="sbrMsg">消息返回</param>
        public void LoadData(LoadGenDataType loadtype, List<GenCodeLanguageSet> GenCodeLanguageSets, List<GenCodeUILanguageSet> GenCodeUILanguageSets, string funkey, DelLogWriter delLogWriter, ref StringBuilder sbrMsg)
        {
            // The template root is resolved once and handed to every branch, so all generators
            // read templates from the same place.
            string ageTemplatePath = ApplicationLocation.BeltanixTemplatePath;
            // The same StringBuilder instance is passed to LoadGlobalCache and to every helper
            // below, so all of their messages collect in the caller's builder.
            SysGlobal sysGlobal = LoadGlobalCache(ageTemplatePath, sbrMsg);
            //架构模式个性化设置，方便维护
            sysGlobal.Architecture = ArchitectureMode.ServiceMapperEntity;
            // A new cache is created on every call and carries the state that all branches below
            // read.
            var genCodeData = new SystemDataCache();

            #region 设定代码加载的基础数据
            // This must run before any dispatch, because every branch, including those that return
            // early, takes its global settings and language sets from genCodeData.
            FillContext(genCodeData, ageTemplatePath, sysGlobal, GenCodeLanguageSets, GenCodeUILanguageSets, sbrMsg);
            #endregion

            #region //按照加载类型预先绕过其它控件，减少附加代码加载的控件
            // In this region the first matching branch performs one task and returns at once, so
            // none of the component-generation code further down runs for these load types.
            if (loadtype == LoadGenDataType.CommonConfig)//加载：通用配置项
            {
                BuildGenerationContext(ageTemplatePath, genCodeData, sbrMsg);
                return;
            }
            if (loadtype == LoadGenDataType.DbContext)//加载：数据库连接
            {
                NoOpGeneration(ageTemplatePath, genCodeData, sbrMsg);
                return;
            }
            if (loadtype == LoadGenDataType.StartUp)//加载：启动类
            {
                GenerateCSharpData(ageTemplatePath, genCodeData, sbrMsg);
                return;
            }
            // WinConfigCommon runs the same GenerateCSharpApps step that CopyWinCSharpAndVue calls
            // during desktop initialisation.
            if (loadtype == LoadGenDataType.WinConfigCommon)//加载：启动类
            {
                GenerateCSharpApps(ageTemplatePath, genCodeData, sbrMsg);
                return;
            }
            if (loadtype == LoadGenDataType.WebConfig)//加载：启动类
            {
                GenerateDatabaseConfigs(ageTemplatePath, genCodeData, sbrMsg);
                return;
            }
            if (loadtype == LoadGenDataType.CopyInitFiles)//加载：项目初始化文件
            {
                // The false isOver argument means any target whose marker file already exists is
                // left untouched.
                CopyGenCodeTemplates(ageTemplatePath, genCodeData, sbrMsg, false);
                return;
            }
            if (loadtype == LoadGenDataType.DbBackUp)//加载：备份基础数据库
            {
                BackUpDatabase(ageTemplatePath, genCodeData, sbrMsg);
                return;
            }
            if (loadtype == LoadGenDataType.InitNetWin)//加载：生成项目初始化文件
            {
                CopyWinCSharpAndVue(ageTemplatePath, genCodeData, sbrMsg);
                return;
            }
            if (loadtype == LoadGenDataType.InitMobiNetWin)//加载：生成项目初始化文件
            {
                CopyCSharpWinTemplate(ageTemplatePath, genCodeData, sbrMsg);
                return;
            }
            if (loadtype == LoadGenDataType.InitWebApp)//加载：生成项目初始化文件
            {
                CopyWinTemplateFiles(ageTemplatePath, genCodeData, sbrMsg);
                return;
            }
            if (loadtype == LoadGenDataType.InitElectron)//加载：生成项目初始化文件
            {
                CopyWinVueTemplate(ageTemplatePath, genCodeData, sbrMsg);
                return;
            }
            if (loadtype == LoadGenDataType.RawFileScript)
            {
                GenerateFromFile(ageTemplatePath, genCodeData, sbrMsg);
                return;
            }
            if (loadtype == LoadGenDataType.CopyStaticStore)
            {
                // Custom static assets are included only when funkey equals the text of
                // RunEnvType.Preview; any other funkey, including null, leaves isCopyCustom false.
                bool isCopyCustom = false;
                if (funkey == EnumDescription.GetFieldText(RunEnvType.Preview))
                { isCopyCustom = true; }

                CopyProjectAssets(ageTemplatePath, genCodeData, sbrMsg, isCopyCustom);
                return;
            }
            if (loadtype == LoadGenDataType.CopyToTemplate)//加载：拷贝项目到目标目录
            {
                // Here funkey is forwarded as an argument instead of being compared.
                GenerateProjectFiles(ageTemplatePath, genCodeData, sbrMsg, funkey);
                return;
            }
            if (loadtype == LoadGenDataType.RunTimeScript)//加载：按条件循环生成
            {
                ProcessSettingsTemplates(ageTemplatePath, genCodeData, funkey, sbrMsg);
                return;
            }
            if (loadtype == LoadGenDataType.Master)//加载：按用户绑定的功能菜单循环生成
            {
                // Master, Job, WorkFlow, Connector and PickList pass funkey to their handler,
                // while their All* counterparts take no key, only the cache and the message
                // builder.
                GenerateMastersById(genCodeData, funkey, sbrMsg);
                return;
            }
            if (loadtype == LoadGenDataType.AllJobs)//加载：按用户绑定的功能菜单循环生成
            {
                ProcessJobs(genCodeData, sbrMsg);
                return;
            }
            if (loadtype == LoadGenDataType.AppWebSocket)//AppWebSocket
            {
                ProcessWebSockets(genCodeData, sbrMsg);
                return;
            }
            if (loadtype == LoadGenDataType.PluginCode)//加载：按用户绑定的功能菜单循环生成
            {
                ProcessPluginAssemblies(genCodeData, sbrMsg);
                return;
            }
            if (loadtype == LoadGenDataType.Job)//加载：按条件循环生成
            {
                GenerateJobByNo(genCodeData, funkey, sbrMsg);
                return;
            }

            if (loadtype == LoadGenDataType.AllWorkFlows)
            {
                ProcessFlows(genCodeData, sbrMsg);
                return;
            }
            if (loadtype == LoadGenDataType.WorkFlow)
            {
                GenerateFlowById(genCodeData, funkey, sbrMsg);
                return;
            }
            if (loadtype == LoadGenDataType.AllConnector)
            {
                ProcessConnectors(genCodeData, sbrMsg);
                return;
            }
            if (loadtype == LoadGenDataType.Connector)
            {
                ProcessConnectorByNo(genCodeData, funkey, sbrMsg);
                return;
            }
            if (loadtype == LoadGenDataType.AllPickList)
            {
                ProcessPickLists(genCodeData, sbrMsg);
                return;
            }
            if (loadtype == LoadGenDataType.PickList)
            {
                ProcessPickListByNo(genCodeData, funkey, sbrMsg);
                return;
            }
            if (loadtype == LoadGenDataType.CustomFonts)
            {
                // CustomFonts and the CustomJs, CustomCss, Single and Raw branches below pass
                // loadtype itself on to their handler.
                CopyGeneratedProjects(loadtype, genCodeData, funkey, sbrMsg);
                return;
            }
            if (loadtype == LoadGenDataType.CustomJs)//加载：按条件循环生成
            {
                // CustomJs and CustomCss handlers receive no message builder.
                ScanJsDirectories(loadtype, genCodeData, funkey);
                return;
            }
            if (loadtype == LoadGenDataType.CustomCss)//加载：按条件循环生成
            {
                LoadDirectoryFiles(loadtype, genCodeData, funkey);
                return;
            }
            // Four load types share one handler, and loadtype is passed through unchanged.
            if (loadtype == LoadGenDataType.SingleCss || loadtype == LoadGenDataType.SingleJs || loadtype == LoadGenDataType.RawCss || loadtype == LoadGenDataType.RawJs)
            {
                ProcessPath(loadtype, genCodeData, funkey);
                return;
            }
            if (loadtype == LoadGenDataType.CopyWebJsCss)
            {
                CopyLanguageAssets(loadtype, genCodeData, funkey, sbrMsg);
                return;
            }
            #endregion
            #region 设定标准模块的生成逻辑

            //给界面渲染引擎，脚本引擎，是否强制替换属性重新赋值
            genCodeData.SetIsInitialized(false);

            //是否生成所有组件
            if (loadtype == LoadGenDataType.IsGenAll || loadtype == LoadGenDataType.GenAllCompontents)
            {
                // The flag is reset to false first and set here only for IsGenAll and
                // GenAllCompontents, so any other type reaching this point continues with it
                // false.
                genCodeData.SetIsInitialized(true);
            }

            // Multi-language output is switched off for every type that gets here, before either
            // GenerateProject or the individual component branches run.
            genCodeData.IsMultiLanguage = false;
            //字段控件，实体类的设置=》无论加载什么控件都要实体类一起生成
            if (genCodeData.GetIsInitialized())
            {
                // The bool argument is true only for GenAllCompontents and false for IsGenAll.
                // This is the only call that receives delLogWriter, and the return keeps the
                // component branches below from also running.
                GenerateProject(ageTemplatePath, genCodeData, loadtype == LoadGenDataType.GenAllCompontents, funkey, delLogWriter, sbrMsg);
                return;
            }

            #endregion
            #region 各类控件
            // These checks have no return, so control passes through all of them. A load type
            // matched by none of them, here or above, performs only the setup.
            if (loadtype == LoadGenDataType.FrameController)//加载：通用Controller
            {
                WriteSettingClassFiles(ageTemplatePath, genCodeData, funkey, sbrMsg);
            }
            if (loadtype == LoadGenDataType.FrameFlow)//加载：通用Flow
            {
                ProcessTableSettings(ageTemplatePath, genCodeData, funkey, sbrMsg);
            }
            if (loadtype == LoadGenDataType.AppUtil)//加载：通用util
            {
                ProcessSettingsForLanguage(ageTemplatePath, genCodeData, funkey, sbrMsg);
            }
            if (loadtype == LoadGenDataType.SynAddressBook)//加载：通用util
            {
                ProcessSettingsWithFlag(ageTemplatePath, genCodeData, funkey, sbrMsg);
            }
            if (loadtype == LoadGenDataType.FrameDao)//加载：通用Dal
            {
                WriteSettingResourceFiles(ageTemplatePath, genCodeData, funkey, sbrMsg);
            }
            // funNo holds funkey for the entity, form, page and report generators below.
            string funNo = funkey;
            if (loadtype == LoadGenDataType.AppCommonCss)//加载：通用Service
            {
                // AppCommonCss and GenAppCommonJs share GenerateLanguageFiles and differ only in
                // the flag: false for the CSS type, true for the JS type.
                GenerateLanguageFiles(genCodeData, false);
            }
            if (loadtype == LoadGenDataType.AppThemeCss)//加载：通用Service
            {
                ApplyThemes(genCodeData, funkey);
            }
            if (loadtype == LoadGenDataType.AppDefaultCss)//加载：通用Service
            {
                GenerateSupportFiles(genCodeData, funkey);
            }
            if (loadtype == LoadGenDataType.GenAppCommonJs)
            {
                GenerateLanguageFiles(genCodeData, true);
            }
            if (loadtype == LoadGenDataType.EntityMapperService)//加载：单实体映射
            {
                BuildTableEntry(ageTemplatePath, genCodeData, true, funNo, sbrMsg);
            }
            if (loadtype == LoadGenDataType.AllEntityMapperService)//加载：单实体Service
            {
                BuildAllTables(ageTemplatePath, genCodeData, funNo, sbrMsg, false);
            }
            if (loadtype == LoadGenDataType.Form)//加载：单实体界面
            {
                BuildFormWithOptions(ageTemplatePath, genCodeData, true, funNo, true, sbrMsg);
            }
            // SetAppVersion runs after the Form branch and before FreePage and Report, so only
            // those two run after this call has set it from funNo.
            genCodeData.SetAppVersion(funNo);
            if (loadtype == LoadGenDataType.FreePage)//加载：单实体界面
            {
                ResolvePage(ageTemplatePath, genCodeData, true, funNo, sbrMsg);
            }
            if (loadtype == LoadGenDataType.Report)//报表框架-报表
            {
                BuildReportRoot(genCodeData, true, funNo, sbrMsg);
            }
            #endregion
        }

        #region 备份业务数据库
        /// <summary>
        /// 备份业务数据库到静态资源目录
        /// </summary>
        /// <param name="aModelTemplatePath">模板路径</param>
        /// <param name="genCodeData">总模型</param>
        /// <param name="sbrMsg">消息</param>
        void BackUpDatabase(string aModelTemplatePath, SystemDataCache genCodeData, StringBuilder sbrMsg)
        {
            // Backups always go into a StaticStore folder under the project's static-store parent,
            // which is created on first use so the later writes have a directory.
            string toPath = Path.Combine(AppEnvironment.CurProjectStaticStoreParentPath, "StaticStore");
            if (!Directory.Exists(toPath))
            {
                Directory.CreateDirectory(toPath);
            }
            // Only MySql, SqlServer and SQLite are handled; any other database type returns
            // without writing a file or adding a message.
            SysSetDatabase mainDb = AppEnvironment.MainBusinessDb;
            if (mainDb.DbType == QuanoTec.Sys.Model.DatabaseType.MySql)
            {
                // The MySql branch needs ExtraPathSegment as the working directory for mysqldump.
                // When it is empty, a message is appended and nothing is dumped.
                if (string.IsNullOrEmpty(AppEnvironment.ExtraPathSegment))
                {
                    sbrMsg.Append("设置页面没有设置Mysql路径");
                    return;
                }
                // The dump is named after the business database, so a database named Shop gives
                // StaticStore/Shop.sql. An existing file of that name is deleted first.
                string savePath = Path.Combine(toPath, AppEnvironment.CurProject.MainBusDbName + ".sql");
                if (File.Exists(savePath)) File.Delete(savePath);
                // The process starts without the shell and with all three standard streams
                // redirected, so the dump command can be fed through standard input.
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                process.StartInfo.FileName = "mysqldump";
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.WorkingDirectory = AppEnvironment.ExtraPathSegment;
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardInput = true;
                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.RedirectStandardError = true;
                //输出日志
                process.OutputDataReceived += (send, e) =>
                {
                    sbrMsg.AppendLine(e.Data);
                };

                process.Start();
                // The whole command line, including the redirect into savePath, is written as text
                // into the child's standard input, followed by exit.
                process.StandardInput.WriteLine("mysqldump --default-character-set=utf8 -u" + AppEnvironment.CurProject.MainBusUserName + " -p" + AppEnvironment.CurProject.MainBusUserPwd + " --add-drop-database " + AppEnvironment.CurProject.MainBusDbName + "  --databases>" + savePath);
                process.StandardInput.WriteLine("exit");
                // Only the first line of standard output is read, and it is appended to the
                // messages with a fixed marker.
                string strLine = process.StandardOutput.ReadLine();
                sbrMsg.AppendLine(strLine + "Process-执行备份------------");

                process.Exited += (send, e) =>
                {
                    sbrMsg.AppendLine("Process-备份完成");
                };
                // After a one-second pause a second exit is written and the process object is
                // closed.
                System.Threading.Thread.Sleep(1000);
                process.StandardInput.WriteLine("exit");
                process.Close();
            }
            else if (mainDb.DbType == QuanoTec.Sys.Model.DatabaseType.SqlServer)
            {
                // SQL Server writes a .bak file named after the business database. The BACKUP
                // statement runs on the server, so the path is resolved on the database server's
                // file system.
                string savePath = Path.Combine(toPath, AppEnvironment.CurProject.MainBusDbName + ".bak");
                if (File.Exists(savePath)) File.Delete(savePath);
                // The name goes inside brackets with every ] doubled, so a]b becomes [a]]b]. A
                // null name becomes an empty string.
                string dbName = (AppEnvironment.CurProject.MainBusDbName ?? string.Empty).Replace("]", "]]");
                // Single quotes in the path are doubled for the string literal, so x'y.bak becomes
                // 'x''y.bak'. The statement runs through the provider created for mainDb.
                ProviderFactory.CreateProvider(mainDb).ExecNonQuery("BACKUP DATABASE [" + dbName + "] TO DISK = '" + savePath.Replace("'", "''") + "'");

            }
            else if (mainDb.DbType == QuanoTec.Sys.Model.DatabaseType.SQLite)
            {
                // For SQLite the data source file itself is copied into StaticStore under its own
                // name, replacing an earlier copy. If the file does not exist, nothing happens and
                // no message is added.
                var dbFile = new FileInfo(AppEnvironment.CurProject.MainBusDataSource);
                if (dbFile.Exists)
                {
                    var targetFilePath = Path.Combine(toPath, dbFile.Name);
                    File.Copy(dbFile.FullName, targetFilePath, true);
                }
            }
        }
        #endregion

        #region 模板替换
        /// <summary>
        /// 按替换表处理指定的模板文件
        /// </summary>
        internal static bool ApplyTemplateReplacementsToPath(string aTemplatePath, string aToPath, string aFileName, Dictionary<string, string> customHashSet, StringBuilder sbrMsg)
        {
            // One template file is rewritten with the replacement table. The file is found by
            // combining the template path with aFileName, and the filter differs from the one used
            // for whole directories.
            TemplateFileProcessor myProcessor = new TemplateFileProcessor();
            myProcessor.Replacements = customHashSet;
            myProcessor.TargetRoot = aTemplatePath;
            myProcessor.SourceRoot = aToPath;
            myProcessor.ContentFilter = new ValidationCheck(FileFilters.Instance.MatchNodeFilterA);
            string filePath = Path.Combine(aTemplatePath, aFileName);
            myProcessor.ReplaceInFile(filePath);
            // The result is always true, whatever the processor did.
            return true;
        }
        /// <summary>
        /// 按替换表处理模板目录
        /// </summary>
        internal static bool ApplyTemplateReplacements(string aTemplatePath, string aToPath, Dictionary<string, string> customHashSet, StringBuilder sbrMsg)
        {
            // Runs the processor over a whole template tree. Every template application in this
            // file except the single-file variant goes through this method.
            TemplateFileProcessor myProcessor = new TemplateFileProcessor();
            myProcessor.Replacements = customHashSet;
            myProcessor.TargetRoot = aTemplatePath;
            myProcessor.SourceRoot = aToPath;
            myProcessor.ContentFilter = new ValidationCheck(FileFilters.Instance.MatchNodeFilterB);
            myProcessor.Process();
            return true;
        }
        internal static Dictionary<string, string> BuildTemplateReplacements(ProjectTemplate aMyProjectTemplate, string FromProjectName, string FromControllerName, string FromModelName, string FromCateGoryName)
        {
            // With a null template the table stays empty, so the templates are processed with no
            // replacements.
            Dictionary<string, string> customHashSet = new Dictionary<string, string>();
            if (aMyProjectTemplate != null)
            {
                // The longest keys come first: for each of the controller, flow, util and dao
                // separators, alias+sep+language+sep+icon path maps to
                // project+sep+controller+sep+model.
                AddReplacement(customHashSet, (aMyProjectTemplate.GetAlias() + ApplicationLocation.ControllerExt + aMyProjectTemplate.GetLanguage() + ApplicationLocation.ControllerExt + aMyProjectTemplate.GetIconPath()), (FromProjectName + ApplicationLocation.ControllerExt + FromControllerName + ApplicationLocation.ControllerExt + FromModelName));
                AddReplacement(customHashSet, (aMyProjectTemplate.GetAlias() + ApplicationLocation.FlowExt + aMyProjectTemplate.GetLanguage() + ApplicationLocation.FlowExt + aMyProjectTemplate.GetIconPath()), (FromProjectName + ApplicationLocation.FlowExt + FromControllerName + ApplicationLocation.FlowExt + FromModelName));
                AddReplacement(customHashSet, (aMyProjectTemplate.GetAlias() + ApplicationLocation.UtilExt + aMyProjectTemplate.GetLanguage() + ApplicationLocation.UtilExt + aMyProjectTemplate.GetIconPath()), (FromProjectName + ApplicationLocation.UtilExt + FromControllerName + ApplicationLocation.UtilExt + FromModelName));
                AddReplacement(customHashSet, (aMyProjectTemplate.GetAlias() + ApplicationLocation.DaoExt + aMyProjectTemplate.GetLanguage() + ApplicationLocation.DaoExt + aMyProjectTemplate.GetIconPath()), (FromProjectName + ApplicationLocation.DaoExt + FromControllerName + ApplicationLocation.DaoExt + FromModelName));

                // The icon path alone maps to the model name, and the url maps to the category
                // name.
                AddReplacement(customHashSet, aMyProjectTemplate.GetIconPath(), FromModelName);
                AddReplacement(customHashSet, aMyProjectTemplate.GetUrl(), FromCateGoryName);

                // Shorter alias+sep+language keys map to project+sep+controller. Because
                // AddReplacement keeps the first value for a key, an earlier entry wins if one of
                // these keys matches one added above.
                AddReplacement(customHashSet, (aMyProjectTemplate.GetAlias() + ApplicationLocation.ControllerExt + aMyProjectTemplate.GetLanguage()), (FromProjectName + ApplicationLocation.ControllerExt + FromControllerName));
                AddReplacement(customHashSet, (aMyProjectTemplate.GetAlias() + ApplicationLocation.FlowExt + aMyProjectTemplate.GetLanguage()), (FromProjectName + ApplicationLocation.FlowExt + FromControllerName));
                AddReplacement(customHashSet, (aMyProjectTemplate.GetAlias() + ApplicationLocation.UtilExt + aMyProjectTemplate.GetLanguage()), (FromProjectName + ApplicationLocation.UtilExt + FromControllerName));
                AddReplacement(customHashSet, (aMyProjectTemplate.GetAlias() + ApplicationLocation.DaoExt + aMyProjectTemplate.GetLanguage()), (FromProjectName + ApplicationLocation.DaoExt + FromControllerName));
            }

            return customHashSet;
        }

        /// <summary>
        /// 添加一组替换文本，键值相同或键已存在时忽略
        /// </summary>
        /// <param name="customHashSet"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        internal static void AddReplacement(Dictionary<string, string> customHashSet, string key, string value)
        {
            // A pair whose key equals its value is dropped, since it would change nothing. For a
            // repeated key the first value is kept, so adding (A,B) and then (A,C) leaves A→B.
            if (key == value) return;//主工程相同
            if (!customHashSet.ContainsKey(key))
            {

                customHashSet.Add(key, value);
            }

        }
        #endregion

        #region 项目初始化模板
        /// <summary>
        /// 初始化移动端C#项目
        /// </summary>
        private void CopyCSharpWinTemplate(string templatePath, SystemDataCache genCodeData, StringBuilder sbrMsg)
        {
            // isOver stays false, so the C# template is applied only when its entry file is
            // missing.
            bool isOver = false;
            SysGlobal curGlobal = genCodeData.GetGlobalSettings();
            // The template's names are mapped to CompanyCode, ProductCode, Name and ModuleCode, in
            // that parameter order; the same mapping is used by every initialiser here.
            Dictionary<string, string> customHashSet = BuildTemplateReplacements(AppEnvironment.CsharpTemplate(), curGlobal.CompanyCode, curGlobal.ProductCode, curGlobal.Name, curGlobal.ModuleCode);
            string aToPath = AppEnvironment.CsharpBasePath;
            // Preconditions are checked before anything is written. The Java-side and Win-config
            // projects under CsharpBasePath come first, then the C# project file, then the built
            // mobile Vue project. The first one missing throws with its resource message.
            if (!HasWinJavaProject(aToPath, genCodeData) || !HasWinProjectConfig(aToPath, genCodeData))
            {
                throw new Exception(ResourceKeys.CSharpProjectMissing());
            }
            if (!HasCSharpProjectFile(aToPath, genCodeData))
            {
                throw new Exception(ResourceKeys.CSharpProjectFileMissing());
            }
            if (!WinVueProjectExists(AppEnvironment.MobiVueBasePath, genCodeData))
            {
                throw new Exception(ResourceKeys.MobiVueProjectMissing());
            }
            // The C# template goes in first. Then the mobile Vue output folder is copied into the
            // OutputFolder of the project named Name plus WinProjectSuffix under the company and
            // product folders.
            CopyWinCSharpTemplateIfMissing(templatePath, genCodeData, customHashSet, aToPath, isOver, sbrMsg);
            Utility.CopyDirectory(Path.Combine(AppEnvironment.MobiVueBasePath, curGlobal.Name, ResourceKeys.OutputFolder()), Path.Combine(new string[] { AppEnvironment.CsharpBasePath, curGlobal.CompanyCode, curGlobal.ProductCode, curGlobal.Name + ResourceKeys.WinProjectSuffix(), ResourceKeys.OutputFolder() }), sbrMsg, true, null, null, Array.Empty<string>());
        }
        private bool HasCSharpProjectFile(string aPath, SystemDataCache genCodeData)
        {
            SysGlobal curGlobal = genCodeData.GetGlobalSettings();
            // True when
            // base/CompanyCode/ProductCode/(Name+CSharpProjectSuffix)/ConfigFolder/ProjectConfigFile
            // exists. It serves both as a precondition and as the skip test in
            // CopyCSharpTemplateIfMissing.
            return File.Exists(Path.Combine(new string[] { aPath, curGlobal.CompanyCode, curGlobal.ProductCode, curGlobal.Name + ResourceKeys.CSharpProjectSuffix(), ResourceKeys.ConfigFolder(), ResourceKeys.ProjectConfigFile() }));
        }
        /// <summary>
        /// 初始化Web前端项目
        /// </summary>
        private void CopyWinTemplateFiles(string templatePath, SystemDataCache genCodeData, StringBuilder sbrMsg)
        {
            // Web front-end initialisation needs only the mobile Vue build, whose output goes
            // under WebVueBasePath/Name, or under DefaultName when Name is null.
            SysGlobal curGlobal = genCodeData.GetGlobalSettings();
            Dictionary<string, string> customHashSet = BuildTemplateReplacements(AppEnvironment.CsharpTemplate(), curGlobal.CompanyCode, curGlobal.ProductCode, curGlobal.Name, curGlobal.ModuleCode);
            string aToPath = AppEnvironment.WebVueBasePath;
            if (!WinVueProjectExists(AppEnvironment.MobiVueBasePath, genCodeData))
            {
                throw new Exception(ResourceKeys.MobiVueProjectMissing());
            }
            string aTemplatePath = Path.Combine(AppEnvironment.ExportPathOverride, ResourceKeys.WebVueTemplateFolder());
            Utility.CopyDirectory(Path.Combine(AppEnvironment.MobiVueBasePath, curGlobal.Name, ResourceKeys.OutputFolder()), Path.Combine(aToPath, curGlobal.Name ?? ResourceKeys.DefaultName(), ResourceKeys.WebVueTargetFolder()), sbrMsg, true, null, null, Array.Empty<string>());
            // No marker check guards this call, so the web Vue template is applied over
            // WebVueBasePath on every run.
            ApplyTemplateReplacements(aTemplatePath, aToPath, customHashSet, sbrMsg);
        }
        /// <summary>
        /// 初始化桌面端项目
        /// </summary>
        private void CopyWinVueTemplate(string templatePath, SystemDataCache genCodeData, StringBuilder sbrMsg)
        {
            // Desktop initialisation uses the WinVue build rather than the mobile one. It copies
            // that build to WebReactBasePath/Name and applies the React template on every run.
            SysGlobal curGlobal = genCodeData.GetGlobalSettings();
            Dictionary<string, string> customHashSet = BuildTemplateReplacements(AppEnvironment.CsharpTemplate(), curGlobal.CompanyCode, curGlobal.ProductCode, curGlobal.Name, curGlobal.ModuleCode);
            string aToPath = AppEnvironment.WebReactBasePath;
            if (!WinVueProjectExists(AppEnvironment.WinVuePath(), genCodeData))
            {
                throw new Exception(ResourceKeys.WinVueProjectMissing());
            }
            string aTemplatePath = Path.Combine(AppEnvironment.ExportPathOverride, ResourceKeys.WebReactTemplateFolder());
            Utility.CopyDirectory(Path.Combine(AppEnvironment.WinVuePath(), curGlobal.Name, ResourceKeys.OutputFolder()), Path.Combine(aToPath, curGlobal.Name), sbrMsg, true, null, null, Array.Empty<string>());
            ApplyTemplateReplacements(aTemplatePath, aToPath, customHashSet, sbrMsg);
        }
        /// <summary>
        /// 初始化C#桌面项目
        /// </summary>
        private void CopyWinCSharpAndVue(string templatePath, SystemDataCache genCodeData, StringBuilder sbrMsg)
        {
            // The checks match the mobile variant, except that the C# project file is not required
            // beforehand; CopyCSharpTemplateIfMissing tests it instead.
            bool isOver = false;
            SysGlobal curGlobal = genCodeData.GetGlobalSettings();
            Dictionary<string, string> customHashSet = BuildTemplateReplacements(AppEnvironment.CsharpTemplate(), curGlobal.CompanyCode, curGlobal.ProductCode, curGlobal.Name, curGlobal.ModuleCode);
            string aToPath = AppEnvironment.CsharpBasePath;
            if (!HasWinJavaProject(aToPath, genCodeData) || !HasWinProjectConfig(aToPath, genCodeData))
            {
                throw new Exception(ResourceKeys.CSharpProjectMissing());
            }
            if (!WinVueProjectExists(AppEnvironment.WinVuePath(), genCodeData))
            {
                throw new Exception(ResourceKeys.WinVueProjectMissing());
            }
            CopyCSharpTemplateIfMissing(templatePath, genCodeData, customHashSet, aToPath, isOver, sbrMsg);
            // After the C# template, GenerateCSharpApps runs, and then the WinVue output is copied
            // into the project named Name plus WinVueProjectSuffix.
            GenerateCSharpApps(templatePath, genCodeData, sbrMsg);
            Utility.CopyDirectory(Path.Combine(AppEnvironment.WinVuePath(), curGlobal.Name, ResourceKeys.OutputFolder()), Path.Combine(new string[] { AppEnvironment.CsharpBasePath, curGlobal.CompanyCode, curGlobal.ProductCode, curGlobal.Name + ResourceKeys.WinVueProjectSuffix(), ResourceKeys.OutputFolder() }), sbrMsg, true, null, null, Array.Empty<string>());
        }
        private bool WinVueProjectExists(string aPath, SystemDataCache genCodeData)
        {
            // A Vue project counts as built when aPath/Name/OutputFolder/SourceFolder/VueEntryFile
            // exists. It is checked against both the WinVue and the MobiVue roots.
            return File.Exists(Path.Combine(new string[] { aPath, genCodeData.GetGlobalSettings().Name, ResourceKeys.OutputFolder(), ResourceKeys.SourceFolder(), ResourceKeys.VueEntryFile() }));
        }
        private bool HasWinProjectConfig(string aPath, SystemDataCache genCodeData)
        {
            SysGlobal curGlobal = genCodeData.GetGlobalSettings();
            // Marker for the Win project config. It is a precondition for the C# initialisers and
            // the skip test of CopyWinProjectIfMissing.
            return File.Exists(Path.Combine(new string[] { aPath, curGlobal.CompanyCode, curGlobal.ProductCode, curGlobal.Name + ResourceKeys.WinProjectConfigSuffix(), ResourceKeys.ConfigFolder(), ResourceKeys.ProjectConfigFile() }));
        }
        private bool HasWinJavaProject(string aPath, SystemDataCache genCodeData)
        {
            SysGlobal curGlobal = genCodeData.GetGlobalSettings();
            // This marker adds MainFolder before ConfigFolder and is the skip test of
            // CopyJavaTemplateIfMissing.
            return File.Exists(Path.Combine(new string[] { aPath, curGlobal.CompanyCode, curGlobal.ProductCode, curGlobal.Name + ResourceKeys.WinJavaProjectSuffix(), ResourceKeys.MainFolder(), ResourceKeys.ConfigFolder(), ResourceKeys.WinJavaEntryFile() }));
        }
        /// <summary>
        /// The IfMissing helpers share one shape. With isOver false they return once their marker
        /// file exists; otherwise they apply their template folder from ExportPathOverride to
        /// aToPath. With isOver true the template is applied again.
        /// </summary>
        private void CopyJavaTemplateIfMissing(string templatePath, SystemDataCache genCodeData, Dictionary<string, string> customHashSet, string aToPath, bool isOver, StringBuilder sbrMsg)
        {
            if (!isOver && HasWinJavaProject(aToPath, genCodeData))
            {
                return;
            }
            ApplyTemplateReplacements(Path.Combine(AppEnvironment.ExportPathOverride, ResourceKeys.JavaTemplateFolder()), aToPath, customHashSet, sbrMsg);
        }
        private void CopyCSharpTemplateIfMissing(string templatePath, SystemDataCache genCodeData, Dictionary<string, string> customHashSet, string aToPath, bool isOver, StringBuilder sbrMsg)
        {
            if (!isOver && HasCSharpProjectFile(aToPath, genCodeData))
            {
                return;
            }
            ApplyTemplateReplacements(Path.Combine(AppEnvironment.ExportPathOverride, ResourceKeys.CSharpTemplateFolder()), aToPath, customHashSet, sbrMsg);
        }
        private void CopyWinCSharpTemplateIfMissing(string templatePath, SystemDataCache genCodeData, Dictionary<string, string> customHashSet, string aToPath, bool isOver, StringBuilder sbrMsg)
        {
            SysGlobal curGlobal = genCodeData.GetGlobalSettings();
            // This marker sits directly in the Name+WinProjectSuffix folder, not under
            // ConfigFolder like the other markers.
            string entryFile = Path.Combine(new string[] { aToPath, curGlobal.CompanyCode, curGlobal.ProductCode, curGlobal.Name + ResourceKeys.WinProjectSuffix(), ResourceKeys.WinCSharpEntryFile() });
            if (!isOver && File.Exists(entryFile))
            {
                return;
            }
            ApplyTemplateReplacements(Path.Combine(AppEnvironment.ExportPathOverride, ResourceKeys.WinCSharpTemplateFolder()), aToPath, customHashSet, sbrMsg);
        }
        private void CopyWinProjectIfMissing(string templatePath, SystemDataCache genCodeData, Dictionary<string, string> customHashSet, string aToPath, bool isOver, StringBuilder sbrMsg)
        {
            if (!isOver && HasWinProjectConfig(aToPath, genCodeData))
            {
                return;
            }
            ApplyTemplateReplacements(Path.Combine(AppEnvironment.ExportPathOverride, ResourceKeys.WinProjectTemplateFolder()), aToPath, customHashSet, sbrMsg);
        }
        /// <summary>
        /// 按语言绑定关系和界面渲染引擎拷贝项目初始化模板
        /// </summary>
        /// <param name="templatePath">模板路径</param>
        /// <param name="genCodeData">总模型</param>
        /// <param name="sbrMsg">消息</param>
        /// <param name="isOver">是否覆盖</param>
        private void CopyGenCodeTemplates(string templatePath, SystemDataCache genCodeData, StringBuilder sbrMsg, bool isOver = false)
        {
            // The replacement table is built once and shared by every language and UI target in
            // both loops.
            SysGlobal curGlobal = genCodeData.GetGlobalSettings();
            Dictionary<string, string> customHashSet = BuildTemplateReplacements(AppEnvironment.CsharpTemplate(), curGlobal.CompanyCode, curGlobal.ProductCode, curGlobal.Name, curGlobal.ModuleCode);
            foreach (GenCodeLanguageSet languageSet in genCodeData.GetLanguageSets())
            {
                string fromPath = null;
                string aToPath = null;
                // For WinCSharp the destination is the set's CodeName. The Java and Win project
                // templates are applied first, each skipped on its own marker, so the continue
                // below still leaves both of them done.
                if (languageSet.Language == DallaRen.LanguageType.WinCSharp)
                {
                    aToPath = languageSet.CodeName;
                    CopyJavaTemplateIfMissing(templatePath, genCodeData, customHashSet, aToPath, isOver, sbrMsg);
                    CopyWinProjectIfMissing(templatePath, genCodeData, customHashSet, aToPath, isOver, sbrMsg);
                    string projectFile = Path.Combine(new string[] { aToPath, curGlobal.CompanyCode, curGlobal.ProductCode, curGlobal.Name, curGlobal.Name + ResourceKeys.CSharpProjectFileExt() });
                    if (!isOver && File.Exists(projectFile))
                    {
                        continue;
                    }
                    fromPath = Path.Combine(AppEnvironment.ExportPathOverride, ResourceKeys.WinCSharpAppTemplateFolder());
                }
                else if (languageSet.Language == DallaRen.LanguageType.WinJava)
                {
                    // WinJava, Node and Python share JavaPath, one entry-file marker and the
                    // JavaFolder template, so once that marker exists later sets of these kinds
                    // are skipped when isOver is false.
                    aToPath = AppEnvironment.JavaPath();
                    string entryFile = Path.Combine(new string[] { aToPath, curGlobal.Name, ResourceKeys.AppFolder(), ResourceKeys.SrcFolder(), ResourceKeys.JavaFolder(), curGlobal.CompanyCode, curGlobal.ProductCode, curGlobal.Name, ResourceKeys.ModuleFolder(), ResourceKeys.MainFolder(), ResourceKeys.ConfigFolder(), ResourceKeys.JavaEntryFile() });
                    if (!isOver && File.Exists(entryFile))
                    {
                        continue;
                    }
                    fromPath = Path.Combine(AppEnvironment.ExportPathOverride, ResourceKeys.JavaFolder());
                }
                else if (languageSet.Language == DallaRen.LanguageType.NodeJavaScript || languageSet.Language == DallaRen.LanguageType.NodeTypeScript || languageSet.Language == DallaRen.LanguageType.Python)
                {
                    aToPath = AppEnvironment.JavaPath();
                    string entryFile = Path.Combine(new string[] { aToPath, curGlobal.Name, ResourceKeys.AppFolder(), ResourceKeys.SrcFolder(), ResourceKeys.JavaFolder(), curGlobal.CompanyCode, curGlobal.ProductCode, curGlobal.Name, ResourceKeys.ModuleFolder(), ResourceKeys.MainFolder(), ResourceKeys.ConfigFolder(), ResourceKeys.JavaEntryFile() });
                    if (!isOver && File.Exists(entryFile))
                    {
                        continue;
                    }
                    fromPath = Path.Combine(AppEnvironment.ExportPathOverride, ResourceKeys.JavaFolder());
                }
                else if (languageSet.Language == DallaRen.LanguageType.WinPHP)
                {
                    // The PHP marker omits the Name/AppFolder/SrcFolder/JavaFolder prefix that the
                    // Java-family marker has.
                    aToPath = AppEnvironment.PhpPath();
                    string entryFile = Path.Combine(new string[] { aToPath, curGlobal.CompanyCode, curGlobal.ProductCode, curGlobal.Name, ResourceKeys.ModuleFolder(), ResourceKeys.MainFolder(), ResourceKeys.ConfigFolder(), ResourceKeys.PhpEntryFile() });
                    if (!isOver && File.Exists(entryFile))
                    {
                        continue;
                    }
                    fromPath = Path.Combine(AppEnvironment.ExportPathOverride, ResourceKeys.PhpFolder());
                }
                // Languages not listed leave fromPath null, and nothing is applied for them.
                if (!string.IsNullOrEmpty(fromPath))
                {
                    ApplyTemplateReplacements(fromPath, aToPath, customHashSet, sbrMsg);
                }
            }
            foreach (GenCodeUILanguageSet uiLanguageSet in genCodeData.GetUiLanguageSets())
            {
                string fromPath = null;
                // CodeName is the default destination. Every target except WebVue and WebReact
                // replaces it with a fixed path from AppEnvironment.
                string aToPath = uiLanguageSet.CodeName;
                if (uiLanguageSet.TargetType == TransType.Weex)
                {
                    aToPath = AppEnvironment.WeexPath();
                    string entryFile = Path.Combine(new string[] { aToPath, curGlobal.Name, ResourceKeys.AppFolder(), ResourceKeys.PagesFolder(), ResourceKeys.MainFolder(), ResourceKeys.MainFolder(), ResourceKeys.MobileEntryFile() });
                    if (!isOver && File.Exists(entryFile))
                    {
                        continue;
                    }
                    fromPath = Path.Combine(AppEnvironment.ExportPathOverride, ResourceKeys.WeexTemplateFolder());
                }
                else if (uiLanguageSet.TargetType == TransType.ReactNative)
                {
                    aToPath = AppEnvironment.ReactNativePath();
                    string entryFile = Path.Combine(new string[] { aToPath, curGlobal.Name, ResourceKeys.AppFolder(), ResourceKeys.PagesFolder(), ResourceKeys.MainFolder(), ResourceKeys.MainFolder(), ResourceKeys.MobileEntryFile() });
                    if (!isOver && File.Exists(entryFile))
                    {
                        continue;
                    }
                    fromPath = Path.Combine(AppEnvironment.ExportPathOverride, ResourceKeys.ReactNativeTemplateFolder());
                }
                else if (uiLanguageSet.TargetType == TransType.WeiXinApp)
                {
                    aToPath = AppEnvironment.WeiXinPath();
                    // The WeiXin and UniApp markers omit the AppFolder level that Weex and
                    // ReactNative include, and WeiXin checks its own entry file name.
                    string entryFile = Path.Combine(new string[] { aToPath, curGlobal.Name, ResourceKeys.PagesFolder(), ResourceKeys.MainFolder(), ResourceKeys.MainFolder(), ResourceKeys.WeiXinEntryFile() });
                    if (!isOver && File.Exists(entryFile))
                    {
                        continue;
                    }
                    fromPath = Path.Combine(AppEnvironment.ExportPathOverride, ResourceKeys.WeiXinTemplateFolder());
                }
                else if (uiLanguageSet.TargetType == TransType.UniApp)
                {
                    aToPath = AppEnvironment.UniAppPath();
                    string entryFile = Path.Combine(new string[] { aToPath, curGlobal.Name, ResourceKeys.PagesFolder(), ResourceKeys.MainFolder(), ResourceKeys.MainFolder(), ResourceKeys.MobileEntryFile() });
                    if (!isOver && File.Exists(entryFile))
                    {
                        continue;
                    }
                    fromPath = Path.Combine(AppEnvironment.ExportPathOverride, ResourceKeys.UniAppTemplateFolder());
                }
                else if (uiLanguageSet.TargetType == TransType.WinVue)
                {
                    aToPath = AppEnvironment.WinVuePath();
                    // WinVue and MobiVue are skipped based on the built-Vue marker from
                    // WinVueProjectExists rather than on an explicit entry path.
                    if (!isOver && WinVueProjectExists(aToPath, genCodeData))
                    {
                        continue;
                    }
                    fromPath = Path.Combine(AppEnvironment.ExportPathOverride, ResourceKeys.WinVueTemplateFolder());
                }
                else if (uiLanguageSet.TargetType == TransType.MobiVue)
                {
                    aToPath = AppEnvironment.MobiVuePath();
                    if (!isOver && WinVueProjectExists(aToPath, genCodeData))
                    {
                        continue;
                    }
                    fromPath = Path.Combine(AppEnvironment.ExportPathOverride, ResourceKeys.MobiVueTemplateFolder());
                }
                else if (uiLanguageSet.TargetType == TransType.WebVue || uiLanguageSet.TargetType == TransType.WebReact)
                {
                    // WebVue and WebReact are handled only with the NetMvc template engine, and
                    // the destination is CodeName. Any other engine leaves fromPath null and the
                    // set is skipped.
                    if (uiLanguageSet.Template == QuanoTec.ZmTemplate.TemplateEngine.NetMvc)
                    {
                        string entryFile = Path.Combine(aToPath, ResourceKeys.OutputFolder(), ResourceKeys.SourceFolder(), ResourceKeys.VueEntryFile());
                        if (!isOver && File.Exists(entryFile))
                        {
                            continue;
                        }
                        fromPath = Path.Combine(new string[] { AppEnvironment.ExportPathOverride, ResourceKeys.WebFolder(), ResourceKeys.MvcFolder(), ResourceKeys.ViewsFolder(), ResourceKeys.NetMvcTemplateFolder() });
                    }
                }
                if (!string.IsNullOrEmpty(fromPath))
                {
                    ApplyTemplateReplacements(fromPath, aToPath, customHashSet, sbrMsg);
                }
            }
        }
        #endregion
    }

}
