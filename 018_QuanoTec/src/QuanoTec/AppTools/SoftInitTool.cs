/*
 * Builds an InitConfig that describes a target project, either from global, database and setting
 * records or from a SysProject, and then uses it to deploy or undeploy that project. Deploy and
 * UnDeploy look up the project by the config's profile index and make it AppEnvironment.CurProject
 * while they work. Once the swap has happened, they put the previous project back before every
 * return. The config's sort order selects the mode: 0 seeds configuration data through
 * DoConfigInit, 1 resolves a template zip and is turned into 2, and 2 unpacks a package file and
 * rewrites the configuration database from it. The static helpers save one entry, initialise one
 * function tree, and resolve referenced tables and columns. Every error message is appended to the
 * caller's StringBuilder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.DAL;
using QuanoTec.Sys.Core;
using QuanoTec.Util.Com;
using QuanoTec.Sys.Formula;
using QuanoTec.Tools.SoftInit;
using QuanoTec.Sys.Service;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using CodeGeneration;
using Core;
using Services;
using DataAccess2;

namespace QuanoTec.AppTools
{
    /// <summary>
    /// Has no fields, and each method creates its own installer, initializer or DAL objects, so an
    /// instance carries no state from one call to the next.
    /// </summary>
    public class SoftInitTool
    {
        #region 把公开项目转换为对目标项目的初始化配置

        /// <summary>
        /// Applies the database and global settings first, then adds initialisation steps. When the
        /// root and extension settings share an SNO, one merged step is added. Otherwise two steps
        /// are added, root first, and each uses its own master and category in both slots. Example:
        /// SNOs "A" and "A" give one step, while "A" and "B" give two.
        /// </summary>
        internal InitConfig BuildInitConfig(SysGlobal globalConfig, SysSetDatabase cfgdb, SysSetDatabase mainDb, SysSetting rootSetting,
            SysMaster rootMaster, SysCategory rootCategory, SysSetting exSetting, SysMaster exMaster, SysCategory exCategory)
        {
            InitConfig config = new InitConfig();
            ApplyDatabaseSettings(config, globalConfig, cfgdb, mainDb);

            if (rootSetting.SNO == exSetting.SNO)
            {
                // In the merged case the root master is the step's master and the extension master
                // is its tertiary master. The root category becomes Category and the extension
                // category becomes ParentCategory.
                InitConfigFromSysSetting(config, globalConfig, rootSetting, rootMaster, exMaster, rootCategory, exCategory);
            }
            else
            {
                InitConfigFromSysSetting(config, globalConfig, rootSetting, rootMaster, rootMaster, rootCategory, rootCategory);
                InitConfigFromSysSetting(config, globalConfig, exSetting, exMaster, exMaster, exCategory, exCategory);
            }
            return config;
        }
        /// <summary>
        /// Runs ApplyGlobalSettings first and then fills the connection fields of each database, so
        /// these assignments are applied after anything the global step set.
        /// </summary>
        internal void ApplyDatabaseSettings(InitConfig config, SysGlobal globalConfig, SysSetDatabase cfgdb, SysSetDatabase mainDb)
        {
            ApplyGlobalSettings(config, globalConfig, cfgdb, mainDb);
            config.TargetArchitecture = ArchitectureMode.Simple;

            config.CfgDbName = cfgdb.DbDbName;
            config.MainBusDbName = mainDb.DbDbName;
            config.CfgDataSource = cfgdb.DbDataSource;
            config.MainBusDataSource = mainDb.DbDataSource;
            config.MainBusUserName = mainDb.DbUserName;
            config.CfgUserName = cfgdb.DbUserName;
            config.MainBusUserPwd = mainDb.DbUserPwd;
            config.CfgUserPwd = cfgdb.DbUserPwd;
            // The path type of each database comes from its GetExtraOrder value.
            config.CfgDbPathType = cfgdb.GetExtraOrder();
            config.CfgDbPort = cfgdb.DbPort;
            config.MainBusDbPathType = mainDb.GetExtraOrder();
            config.MainBusDbPort = mainDb.DbPort;
            // The FontFa flag is the inverse of the global cache switch. The account and password
            // fields are filled with the default template name and folder from AppEnvironment.
            config.IsFontFa = !AppEnvironment.IsGlobalCacheEnabled();
            config.UserAccount = AppEnvironment.DefaultTemplateName();
            config.UserPassword = AppEnvironment.DefaultTemplateFolder();

            // Mode and key-name kind are fixed for this path; only the key column name comes from
            // the main database.
            config.ModeType = ModeType.RolePolicy;
            config.KeyNameType = KeyNameType.PairKeyName;
            config.KeyName = mainDb.ColKeyName;
        }
        /// <summary>
        /// Takes a GlobalInitConfig, and ApplyDatabaseSettings passes its InitConfig here, so
        /// InitConfig must be a GlobalInitConfig. Naming and path fields come from the global
        /// record; the database types and connection records come from the two databases.
        /// </summary>
        internal void ApplyGlobalSettings(GlobalInitConfig config, SysGlobal globalConfig, SysSetDatabase cfgdb, SysSetDatabase mainDb)
        {
            config.SetTemplateName(globalConfig.Name);
            config.DefaultPath = globalConfig.ModuleCode;
            config.SiteCode = globalConfig.CompanyCode;
            config.ProjectCode = globalConfig.ProductCode;
            config.TempPath = globalConfig.DefaultAppCodeName;
            config.LogPath = globalConfig.DefaultCategoryCodeName;
            config.BackupPath = globalConfig.ModelPath;
            // Profile index 0 and sort order 0. With sort order 0, Deploy runs DoConfigInit,
            // CopyFiles installs the C# template, and CopyProjectFolder copies from the export
            // path.
            config.SetProfileIndex(0);
            config.SetSortOrder(0);
            config.SetMainBusDbType(cfgdb.DbType);
            config.SetCfgDbType(mainDb.DbType);
            config.BillTemplateType = globalConfig.GetRevision();
            config.ReadMainBusFrom(mainDb);
            config.ReadCfgFrom(cfgdb);
            config.SetSysGlobal(globalConfig);
            // KeyType is later cast to PrimaryKeyType for every step that is built from this
            // config.
            config.KeyType = mainDb.KeyType;

        }
        /// <summary>
        /// Appends one step and fills it from a setting. Each numeric getter on the setting is read
        /// as a flag, where any value above 0 means true. IsRequired, IsHidden and IsUnique are
        /// only set for inactive steps. IsNullable and IsIndexed come from the setting for hidden
        /// steps and are forced to true for visible ones. Example: a Leaf setting is inactive and
        /// visible, so the first three flags come from the setting and the last two are true.
        /// </summary>
        private void InitConfigFromSysSetting(InitConfig config, SysGlobal globalConfig, SysSetting thisSetting
            , SysMaster masterSetting, SysMaster refMaster, SysCategory refCat, SysCategory appCat)
        {
            GenerateModel grade = config.AddInitStep();
            grade.PageTitle = thisSetting.SNO;
            // Must run before the IsActive and IsVisible checks below, because it resets both
            // flags to false and then sets them from the setting's level.
            FillSettingFields(grade, thisSetting, (PrimaryKeyType)config.KeyType);
            grade.Prefix = thisSetting.Title;
            grade.SortOrder = thisSetting.Sequence;
            grade.GenerateType = masterSetting.GenerateType;
            grade.ParentCategory = appCat;
            grade.Category = refCat;
            grade.Master = masterSetting;
            grade.TertiaryMaster = refMaster;
            // IsLocked and IsHidden both read GetSpread, so for inactive steps they always match.
            grade.IsLocked = thisSetting.GetSpread() > 0;
            if (!grade.IsActive)
            {
                grade.IsRequired = thisSetting.GetDepth() > 0;
                grade.IsHidden = thisSetting.GetSpread() > 0;
                grade.IsUnique = thisSetting.GetMargin() > 0;
            }
            if (!grade.IsVisible)
            {
                grade.IsNullable = thisSetting.GetSlot() > 0;
                grade.IsIndexed = thisSetting.GetBay() > 0;
            }
            else
            {
                grade.IsNullable = true;
                grade.IsIndexed = true;
            }
        }
        /// <summary>
        /// Copies name, alias, key type and level into the table definition. IsActive and IsVisible
        /// are derived from the level: Root gives active only, Only gives both, Leaf gives visible
        /// only, and any other level leaves both false. The user function type is always
        /// UserRoleFun.
        /// </summary>
        internal static void FillSettingFields(TableDefinition grade,SysSetting thisSetting, PrimaryKeyType KeyType)
        {
            grade.Alias = thisSetting.Name;
            grade.IsActive = false;
            grade.IsVisible = false;
            grade.Setting = thisSetting;
            grade.Name = thisSetting.AppKey;
            grade.KeyType = KeyType;
            grade.ProjectLevel = thisSetting.Level;
            switch (thisSetting.Level)
            {
                case ProjectLevelType.Root:
                    grade.IsActive = true;
                    break;
                case ProjectLevelType.Only:
                    grade.IsActive = true;
                    grade.IsVisible = true;
                    break;
                case ProjectLevelType.Leaf:
                    grade.IsVisible = true;
                    break;
            }
            grade.userFunType = UserFunType.UserRoleFun;
        }
        /// <summary>
        /// 公开分配项目转换为内部等级
        /// </summary>
        /// <param name="proj"></param>
        /// <returns></returns>
        public InitConfig InitConfigFromProject(SysProject proj)
        {
            // Fills the config straight from the project's fields rather than through
            // ApplyGlobalSettings. The profile index becomes the project id, which lets Deploy and
            // UnDeploy find this project again through FindProjectById.
            InitConfig config = new InitConfig();
            config.SetTemplateName(proj.Name);
            config.DefaultPath = proj.Title;
            config.SiteCode = proj.FirstSpace;
            config.ProjectCode = proj.ProductSpace;
            config.TempPath = proj.DefaultAppCodeName;
            config.LogPath = proj.DefaultCategoryCodeName;
            config.BackupPath = proj.DefaultOpPackageName;
            config.TargetArchitecture = ArchitectureMode.Simple;
            config.SetProfileIndex(proj.ProjectId);
            // The project's create type becomes the sort order, and the branches below choose
            // between template, package and role-point mode from it.
            config.SetSortOrder(proj.getCreateType());
            config.SetMainBusDbType(proj.CfgDbType);
            config.SetCfgDbType(proj.MainBusDbType);
            config.CfgDbName = proj.CfgDbName;
            config.MainBusDbName = proj.MainBusDbName;
            config.CfgDataSource = proj.CfgDataSource;
            config.MainBusDataSource = proj.MainBusDataSource;
            config.MainBusUserName = proj.MainBusUserName;
            config.CfgUserName = proj.CfgUserName;
            config.MainBusUserPwd = proj.MainBusUserPwd;
            config.CfgUserPwd = proj.CfgUserPwd;
            config.CfgDbPathType = proj.CfgDbPathType;
            config.CfgDbPort = proj.CfgDbPort;
            config.MainBusDbPathType = proj.MainBusDbPathType;
            config.MainBusDbPort = proj.MainBusDbPort;
            config.BillTemplateType = proj.BillTemplateType;
            // FontFa is true only when the project's icon font equals WMODE.FA.
            config.IsFontFa = proj.IconFont == WMODE.FA;
            config.UserAccount = proj.UserAccount;
            config.UserPassword = proj.UserPassword;

            config.KeyType = proj.KeyType;
            config.ModeType = proj.ModeType;
            config.KeyNameType = proj.KeyNameType;
            config.KeyName = proj.KeyName;

            // IsAppPackage is true only when AppPackageType is exactly 1.
            config.IsAppPackage = (proj.AppPackageType ==1);
            // Template mode loads the project template by template id. BuildPackageFile later uses
            // that template's priority to pick a zip file and switches the sort order to 2.
            if (config.GetSortOrder() == 1)
            {
                ProjectTemplateTool TemplateService = new ProjectTemplateTool();
                config.SetProjectTemplate(TemplateService.GetProjectTemplate(proj.getTemplateId()));
            }
            else if (config.GetSortOrder() == 2)
            {
                // Package mode only records the zip path; BuildPackageFile checks later that the
                // file exists.
                config.PackageZipFile = proj.PackageFile;
            }
            else
            {
                // Any other sort order, such as 0, adds one step per role point in list order. It
                // uses the same level and flag rules as InitConfigFromSysSetting, but reads the
                // role point's fields and always sets SortOrder to 1.
                foreach (SysRolePoint rolepoint in proj.SysRolepoint)
                {
                    GenerateModel grade = config.AddInitStep();
                    grade.Alias = rolepoint.getName();
                    grade.Prefix = rolepoint.getTitle();
                    // The step key is built from the SysSetting key kind and the role point name,
                    // so two role points with the same name get the same key.
                    grade.PageTitle = KeyMigrator.BuildInitKey(InitSnoKey.SysSetting, new string[] { grade.Alias });
                    grade.SortOrder = 1;
                    grade.IsActive = false;
                    grade.IsVisible = false;
                    grade.ProjectLevel = rolepoint.ProjectLevelType;
                    grade.KeyType = (PrimaryKeyType)config.KeyType;
                    switch (rolepoint.ProjectLevelType)
                    {
                        case ProjectLevelType.Root:
                            grade.IsActive = true;
                            break;
                        case ProjectLevelType.Only:
                            grade.IsActive = true;
                            grade.IsVisible = true;
                            break;
                        case ProjectLevelType.Leaf:
                            grade.IsVisible = true;
                            break;
                    }
                    // Clamps the generation type to 1 or 2. Example: 0 and 1 become 1, while 2 and
                    // 5 become 2.
                    grade.GenerateType = (GenerateTypeEnum)(rolepoint.getGenType() >= 2 ? 2 : 1);
                    // The function type is cast directly from the role point's integer, with no
                    // range check.
                    grade.userFunType = (UserFunType)rolepoint.getFunType();
                    grade.Name = rolepoint.getAppKey();
                    grade.FilterText = rolepoint.InitJsonConfig;
                    grade.IsLocked = rolepoint.ComplicatedType > 0;
                    // Same rule as for settings: inactive steps read three data-type flags, and
                    // visible steps get IsNullable and IsIndexed set to true.
                    if (!grade.IsActive)
                    {
                        grade.IsRequired = rolepoint.TypeDataType > 0;
                        grade.IsHidden = rolepoint.CategoryDataType > 0;
                        grade.IsUnique = rolepoint.LevelDataType > 0;
                    }

                    if (!grade.IsVisible)
                    {
                        grade.IsNullable = rolepoint.UcHomeType > 0;
                        grade.IsIndexed = rolepoint.ModifyPwdType > 0;
                    }
                    else
                    {
                        grade.IsNullable = true;
                        grade.IsIndexed = true;
                    }
                }

            }
            return config;
        }
        #endregion

        #region 数据库创建 BEGIN

        /// <summary>
        /// Uses a fresh DatabaseInstaller bound to the config and returns RestoreDatabases' result,
        /// with messages going to sbrMsg. Deploy treats false as failure and stops there.
        /// </summary>
        public bool CreateDb(InitConfig config, StringBuilder sbrMsg)
        {
            DatabaseInstaller createDb = new DatabaseInstaller();
            createDb.SetInitConfig(config);
            return createDb.RestoreDatabases(sbrMsg);
        }

        /// <summary>
        /// The counterpart of CreateDb, used by UnDeploy. A false result makes UnDeploy stop before
        /// any files are deleted.
        /// </summary>
        public bool DeleteDb(InitConfig config, StringBuilder sbrMsg)
        {
            DatabaseInstaller createDb = new DatabaseInstaller();
            createDb.SetInitConfig(config);
            return createDb.DeleteAllDatabases(sbrMsg);
        }

        /// <summary>
        /// Runs build, save and init-save on one SoftwareInitializer in that order, then the
        /// run-time script checks. Deploy only takes this path when the sort order is 0.
        /// </summary>
        public static void DoConfigInit(InitConfig config, StringBuilder sbrMsg)
        {
            SoftwareInitializer modelService = new SoftwareInitializer();
            modelService.SetInitConfig(config);
            modelService.BuildInstallData(sbrMsg);
            modelService.SaveAllData(sbrMsg);
            modelService.SaveInitData(sbrMsg);
            RunTimeScript(config, sbrMsg);
        }
        /// <summary>
        /// 初始化动态脚本
        /// </summary>
        /// <param name="config"></param>
        /// <param name="sbrMsg"></param>
        public static void RunTimeScript(InitConfig config, StringBuilder sbrMsg)
        {
            // Checks the formula property tree file and then the method tree file, both read with
            // the GB2312 encoding constant. InitSingleConfig also calls this after it saves.
            FormularForm.RunFormulaNameCheck(ConstString.FileEncoding_GB2312, ConstString.File_FormulaPropertyTreeFile, sbrMsg);
            FormularForm.RunFormulaListCheck(ConstString.FileEncoding_GB2312, ConstString.File_RunTimeScriptMethodTreeFile, sbrMsg);
        }
        #endregion

        /// <summary>
        /// 拷贝一些文件
        /// </summary>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        public bool CopyFiles(InitConfig config, StringBuilder sbrMsg)
        {
            // With sort order 0 no template has been set yet, so the C# template from
            // AppEnvironment is installed before the initializer resolves its base path.
            if (config.GetSortOrder() == 0)
            {
                config.SetProjectTemplate(AppEnvironment.CsharpTemplate());
            }
            SoftwareInitializer modelService = new SoftwareInitializer();
            modelService.SetInitConfig(config);
            modelService.ResolveBasePath();

            Dictionary<string, string> keyPairs = config.LoadGenerationData();
            // Source and target are both CodelibPath, so the key/value replacements rewrite the
            // code library in place.
            return LoadGenData.ApplyTemplateReplacements(AppEnvironment.CodelibPath, AppEnvironment.CodelibPath, keyPairs, sbrMsg);
        }

        /// <summary>
        /// 撤销
        /// </summary>
        /// <param name="config"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        public bool UnDeploy(InitConfig config, StringBuilder sbrMsg, DelLogWriter log)
        {

            // Reports progress at 5, 10 (failure), 50, 70 and 100 through the log delegate.
            log.Invoke(LogType.SystemInformation, "卸载： - " + config.GetTemplateName(), 5);
            SysProject projCur = AppEnvironment.CurProject;
            // Unlike Deploy, this lookup does not reload the project list first.
            SysProject proj = AppEnvironment.FindProjectById(config.GetProfileIndex());
            if (proj == null)
            {
                sbrMsg.Append("卸载项目-内部错误:没有找到部署前项目");
                return false;
            }
            // Makes the found project current while the databases are deleted. Both the failure
            // return and the success return put the previous project back.
            AppEnvironment.CurProject = proj;

            if (!DeleteDb(config, sbrMsg))
            {
                log.Invoke(LogType.SystemInformation, "还原修改项目初始化数据时发生错误，系统将无法启动：- " + config.GetTemplateName(), 10);
                AppEnvironment.CurProject = projCur;
                return false;
            }

            log.Invoke(LogType.SystemInformation, "从数据中心删除完成 - " + config.GetTemplateName(), 50);
            log.Invoke(LogType.SystemInformation, "拷贝文件", 70);

            // Runs only after the databases were deleted successfully. It removes the same folder
            // that CopyProjectFolder creates.
            DeleteProjectFolder(config, sbrMsg, log);

            AppEnvironment.CurProject = projCur;
            log.Invoke(LogType.SystemInformation, "卸载结束：- " + config.GetTemplateName(), 100);
            return true;
        }

        private bool RecordCfgTblText(InitConfig config, StringBuilder sbrMsg)
        {
            return true;
        }
        /// <summary>
        /// 安装一个新项目
        /// </summary>
        /// <param name="config"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        public bool Deploy(InitConfig config, StringBuilder sbrMsg, DelLogWriter log)
        {
            
            // Steps run in order: unpack or resolve the package, create the databases, fill
            // configuration data, and copy the project folder. Each failure restores the previous
            // current project and returns false with text in sbrMsg.
            SysProject projCur = AppEnvironment.CurProject;
            // The list is reloaded before the lookup, so a project stored since the last load can
            // be found by its id.
            AppEnvironment.ReloadProjectList();
            SysProject proj = AppEnvironment.FindProjectById(config.GetProfileIndex());
            if (proj == null)
            {
                sbrMsg.Append("部署新项目-内部错误:没有找到部署前项目");
                return false;
            }
            AppEnvironment.CurProject = proj;
            log.Invoke(LogType.SystemInformation, "新部署： - " + config.GetTemplateName(),5);

            //第一步
            if (!BuildPackageFile(config,sbrMsg))
            {
                // On failure the log entry shows the step's name at progress 10.
                log.Invoke(LogType.SystemInformation, "解析卡片文件包 - " + config.GetTemplateName(), 10);
                AppEnvironment.CurProject = projCur;
                return false;
            }
            //第二步

            if (!CreateDb(config, sbrMsg))
            {
                log.Invoke(LogType.SystemInformation, "导入到数据中心 - " + config.GetTemplateName(), 10);
                AppEnvironment.CurProject = projCur;
                return false;
            }

            log.Invoke(LogType.SystemInformation, "导入到数据中心完成 - " + config.GetTemplateName(), 35);


            //检查数据库
            if (config.GetSortOrder() > 0)
            {
                SoftwareInitializer modelService = new SoftwareInitializer();
                modelService.SetInitConfig(config);
                Dictionary<string, string> keyPairs = config.LoadGenerationData();
                ConfigDbReplaceTool.ReplaceCfgDb(modelService.GetProjectDatabase(), keyPairs, sbrMsg, log, false);
                ConfigDbReplaceTool.RunTableSql(modelService.GetProjectDatabase(), config.SiteCode, config.ProjectCode, config.GetTemplateName(), config.DefaultPath, sbrMsg, log);
                // Writes a record to the project database with the configuration database type as
                // an int, together with the main business connection values.
                ConfigDbReplaceTool.WriteLogRecord(modelService.GetProjectDatabase(), (int)config.GetCfgDbType(), config.MainBusDataSource, config.MainBusUserName, config.MainBusUserPwd, config.MainBusDbName, config.MainBusDbPathType, config.MainBusDbPort, sbrMsg, log);

            }
            else
            {
                DoConfigInit(config, sbrMsg);
                log.Invoke(LogType.SystemInformation, "导入初始化数据完成 - " + config.GetTemplateName(), 80);

            }
           
            // Folder copying happens in both modes, after the database work; its result does not
            // affect the return value.
            log.Invoke(LogType.SystemInformation, "拷贝文件", 85);

            //拷贝文件
            CopyProjectFolder(config, sbrMsg, log);

            // Put back on success as well, so after Deploy the caller's current project is
            // unchanged.
            AppEnvironment.CurProject = projCur;
            log.Invoke(LogType.SystemInformation, "部署结束： - " + config.GetTemplateName(), 100);
            return true;
        }
        /// <summary>
        /// 解析卡片包文件，提取模板版本信息
        /// </summary>
        /// <param name="config"></param>
        /// <param name="sbrMsg"></param>
        private bool BuildPackageFile(InitConfig config,StringBuilder sbrMsg)
        {
            // Template mode is turned into package mode here: the zip name chosen from the
            // template priority is combined with the template package path, and the sort order
            // becomes 2 so the next block handles it. With sort order 0, both blocks are skipped
            // and the method returns true.
            if (config.GetSortOrder() == 1)
            {
                string zipFileName = GetZipFileNameByPathTemplateId(config.GetProjectTemplate().GetPriority());
                string templatePath = AppEnvironment.projectTemplatePackagePath;
                config.PackageZipFile = Path.Combine(templatePath, zipFileName);
                config.SetSortOrder(2);
            }
            if (config.GetSortOrder() == 2)
            {
                string srcFile = config.PackageZipFile;
                FileInfo fi = new FileInfo(srcFile);
                if (!fi.Exists)
                {
                    sbrMsg.Append("可执行文件包压缩包没有存在上传，请重新上传之后部署." + srcFile);
                    return false;
                }
                string templatePath = AppEnvironment.projectTemplatePackagePath;
                // Strips the extension from the file name to get the folder name. Example:
                // "pack.zip" has a name length of 8 and an extension length of 4, which gives
                // "pack".
                string packName = fi.Name.Substring(0, fi.Name.Length - fi.Extension.Length);
                string folderName = Path.Combine(templatePath, packName);
                // Extracts only when the folder is missing. An existing folder with the same name
                // is reused as it is and is not refreshed from the zip.
                if (!Directory.Exists(folderName))
                {
                    Directory.CreateDirectory(folderName);
                    File2Zips.ExtractZip(srcFile, folderName, null);
                }
                config.ProjectPackagePath = folderName;
                // The package must contain the configuration file, which is read as UTF-8 and
                // parsed into a hash.
                string jsonFile = Path.Combine(folderName, RStrCore.PACK_CFG_FILENAME);
                if (!File.Exists(jsonFile))
                {
                    sbrMsg.Append("文件包没有包含参数配置文件.");
                    return false;
                }
                string jsonText = File.ReadAllText(jsonFile, Encoding.UTF8);
                ZmHash dicInfo = JsonHelper.JsonToHash(jsonText);
                // The package type stored in the file must equal the expected constant exactly.
                if (dicInfo.GetStringValue(RStrCore.PACK_CFG_PACKAGETYPE) != RStrCore.PACK_CFG_PACKAGETYPE_VALUE)
                {
                    sbrMsg.Append("文件包配置类型不正确.");
                    return false;
                }
                ZmHash dicOriginal = dicInfo.GetHashValue(RStrCore.PACK_CFG_ORIGINAL);
                SysGlobal config_global = new SysGlobal();
                config_global.ReadData(dicOriginal);
                // The package's version title must equal MinSupportCfgVersion exactly; both newer
                // and older titles are rejected.
                if (config_global.GetTitle() != Config.MinSupportCfgVersion)
                {
                    sbrMsg.Append("文件包版本应该为"+ Config.MinSupportCfgVersion+",实际文件包为"+ config_global.GetTitle()+",版本不一致,导致无法升级" );
                    return false;
                }
                // The template built from the package's global record replaces any template that
                // was set earlier, including the one loaded for template mode.
                ProjectTemplate template = config_global.CreateProjectTemplate();
                config.SetProjectTemplate(template);
            }
            return true;
        }

        /// <summary>
        /// Maps a template priority to a fixed zip file name inside the template package folder.
        /// The value 3 returns the first name, and every other value returns the last.
        /// </summary>
        public static string GetZipFileNameByPathTemplateId(int templateId)
        {
            if (templateId == 3)
            {
                return "公共安装包.zip";
            }
            else if (templateId == 3)
            {
                return "定制安装包.zip";
            }
            else
            {
                return "业务安装包.zip";
            }
        }
        /// <summary>
        /// 拷贝项目目录
        /// </summary>
        /// <param name="config"></param>
        /// <param name="sbrMsg"></param>
        public void CopyProjectFolder(InitConfig config, StringBuilder sbrMsg, DelLogWriter log)
        {
            // The target path is ProjectPath, then SiteCode, ProjectCode and template name.
            // Example: ProjectPath "P" with codes "S", "X" and template "T" gives P\S\X\T. The
            // folder is created if it is missing.
            string destFolder = Path.Combine(AppEnvironment.ProjectPath, config.SiteCode, config.ProjectCode, config.GetTemplateName());
            if (!Directory.Exists(destFolder))
                Directory.CreateDirectory(destFolder);

            // In package mode, each top-level subfolder of the resolved base path is copied except
            // the solution folder named by Code_Sln. Files that sit directly in the base path are
            // not copied.
            if (config.GetSortOrder() > 0)
            {
                string srcFolder = SysSetupBuilder.ResolveBasePath(config);
                foreach (string dir in Directory.GetDirectories(srcFolder))
                {
                    DirectoryInfo di = new DirectoryInfo(dir);
                    if (di.Name == RStrCore.Code_Sln)
                        continue;
                    SetupFiles.CopyFolder(Path.Combine(srcFolder, di.Name), Path.Combine(destFolder, di.Name), sbrMsg);
                }
            }
            else
            {
                // In sort order 0 the exported code folder is copied instead. When FontFa is set,
                // the icon folder under the static desktop folder is deleted afterwards.
                SetupFiles.CopyFolder(Path.Combine(AppEnvironment.ExportPathOverride, "code"), destFolder, sbrMsg);
                if (config.IsFontFa == true)
                {
                    string sourceFa = Path.Combine(destFolder, FName.Folder_StaticDesktop, FName.Folder_Icon_Me);
                    if(Directory.Exists(sourceFa))
                    {
                        Directory.Delete(sourceFa,true);
                    }
                }

            }
        }
        /// <summary>
        /// 删除项目目录
        /// </summary>
        /// <param name="config"></param>
        /// <param name="sbrMsg"></param>
        public void DeleteProjectFolder(InitConfig config, StringBuilder sbrMsg, DelLogWriter log)
        {
            // Uses the same path formula as CopyProjectFolder and deletes recursively. A missing
            // folder is a no-op.
            string destFolder = Path.Combine(AppEnvironment.ProjectPath, config.SiteCode, config.ProjectCode, config.GetTemplateName());
            if (Directory.Exists(destFolder))
            {
                Directory.Delete(destFolder, true);
            }
        }

        /// <summary>
        /// 一条系统数据,初始化到目标配置数据库
        /// </summary>
        /// <param name="config">生成工具</param>
        /// <param name="GenConfig">初始化配置设置</param>
        /// <param name="sbrMsg">返回消息</param>
        /// <returns>返回生成成功与否</returns>
        internal static bool SaveConfigEntry(InitConfig config, GenerateModel GenConfig, StringBuilder sbrMsg)
        {
            // Adds the package items for one step, saves the controller system data, and stores
            // the schema version's max id. updateAll is a local true, so both blocks run, and the
            // method returns true whatever the calls report.
            SoftwareInitializer modelService = new SoftwareInitializer();
            modelService.SetInitConfig(config);
            bool updateAll = true;
            modelService.AddPackageItems(GenConfig, sbrMsg);
            if (updateAll)
            {
                modelService.SaveControllerSys(sbrMsg);
            }
            if (updateAll)
            {
                SysGlobalDal glbDal = new SysGlobalDal();
                glbDal.SaveMaxId(config.GetSysGlobal().SchemaVersion, ref sbrMsg);
            }
            return true;
        }
        /// <summary>
        /// 特定功能树初始化
        /// </summary>
        /// <param name="config"></param>
        /// <param name="genConfig"></param>
        /// <param name="singleType"></param>
        /// <param name="folderMenu"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        internal static bool InitSingleConfig(InitConfig config, GenerateModel genConfig, SingleConfigInitType singleType, SysMenu folderMenu, StringBuilder sbrMsg)
        {
            // Builds a pick-list builder and a menu builder on the same config and initialises the
            // menus for the step before the switch. Each case then pairs one add call with one
            // save call. Menu row numbers start from the folder menu's RowNo plus an offset: +50
            // for the first four cases, +60 for bill code types, +80 for system parameters and +70
            // for centre files.
            SoftwareInitializer modelService = new SoftwareInitializer();
            modelService.SetInitConfig(config);
            bool updateGlb = true;
            PickListBuilder pickListBuilder = new PickListBuilder();
            pickListBuilder.SetInitConfig(config);
            MenuBuilder menuBuilder = new MenuBuilder();
            menuBuilder.SetInitConfig(config);
            menuBuilder.InitializeMenus(genConfig, sbrMsg);
            switch (singleType)
            {
                case SingleConfigInitType.Department:
                    modelService.AddFormMenus(genConfig, pickListBuilder, menuBuilder, folderMenu, folderMenu.RowNo + 50, sbrMsg);
                    modelService.SaveFormPages(genConfig, sbrMsg);
                    break;
                case SingleConfigInitType.Role:
                    modelService.AddDetailMenu(genConfig, pickListBuilder, menuBuilder, folderMenu, folderMenu.RowNo + 50, sbrMsg);
                    modelService.SaveDetailPages(genConfig, sbrMsg);
                    break;
                case SingleConfigInitType.Message:
                    modelService.AddWorkflowMenu(genConfig, pickListBuilder, menuBuilder, folderMenu, folderMenu.RowNo + 50, sbrMsg);
                    modelService.SaveWorkflowPages(genConfig, sbrMsg);
                    break;
                case SingleConfigInitType.WorkFlow:
                    modelService.AddReportMenus(genConfig, pickListBuilder, menuBuilder, folderMenu, folderMenu.RowNo + 50, sbrMsg);
                    modelService.SaveReportPages(genConfig, sbrMsg);
                    break;
                case SingleConfigInitType.BillCodeType:
                    // Example: a folder RowNo of 100 gives a start of 160. The value is passed by
                    // ref, and its value after the call is not read here.
                    int rootNoCode = folderMenu.RowNo + 60;
                    modelService.AddPagePair(genConfig, pickListBuilder, menuBuilder, folderMenu, ref rootNoCode, sbrMsg);
                    if (updateGlb)
                    {
                        modelService.SavePages(genConfig, sbrMsg);
                    }
                    break;
                case SingleConfigInitType.SysParam:
                    int rootNoBt = folderMenu.RowNo + 80;
                    modelService.AddReportPage(genConfig, pickListBuilder, menuBuilder, folderMenu, ref rootNoBt, sbrMsg);
                    if (updateGlb)
                    {
                        modelService.SaveParamPages(genConfig, sbrMsg);
                    }
                    break;
                case SingleConfigInitType.CenterFile:
                    int rootNoFile = folderMenu.RowNo + 70;
                    modelService.AddCenterFilePage(genConfig, pickListBuilder, menuBuilder, folderMenu, ref rootNoFile, sbrMsg);
                    modelService.SaveCenterFiles(genConfig, sbrMsg);
                    break;
                default:
                    // Any type that is not listed throws instead of returning false.
                    throw new Exception("内部算法错误：目标树分配器没有选择");
            }
            // updateGlb is a local true, so menus, the max id and the record update always run
            // after the switch.
            if (updateGlb)
            {
                modelService.SaveMenus(genConfig.menuList, sbrMsg);
                SysGlobalDal glbDal = new SysGlobalDal();
                glbDal.SaveMaxId(config.GetSysGlobal().SchemaVersion, ref sbrMsg);
                // Centre-file setup updates the global record; every other type updates the step's
                // setting. A failed update returns false before the run-time script checks run.
                if (singleType == SingleConfigInitType.CenterFile)
                {
                    if (!new SysGlobalDal().Update(config.GetSysGlobal(), ref sbrMsg))
                        return false;
                }
                else
                {
                    if (!new SysSettingDal().Update(genConfig.Setting, ref sbrMsg))
                        return false;
                }
                RunTimeScript(config, sbrMsg);
            }

            return true;
        }

        /// <summary>
        /// Runs three independent lookups, each enabled by a global getter above 0. The account
        /// table is looked up by region SNO and gives the account key column. The OAuth client
        /// table is looked up by proxy SNO and gives the login key column. The login account column
        /// is looked up by endpoint SNO, and then its owning table. Any fetch failure or table
        /// without key columns returns false, and whatever was assigned to config before that point
        /// stays set.
        /// </summary>
        internal static bool LoadReferencedTables(string tableName, SysGlobal gloab, GlobalInitConfig config, StringBuilder sbrMsg)
        {
            if (gloab.GetOffset() > 0)
            {
                SysSetTable accountTable=null;
                if(!BasicInstance<SetTableService>.Instance.FetchRecord(tableName, new SysSetTable()
                {
                    SNO = gloab.GetRegion()
                },out accountTable, ref sbrMsg) )
                {
                    sbrMsg.Append("内部错误：SysSetTableService object is null.");
                    return false;
                }
                config.SetAccountTable(accountTable);
                // Only the first key column that ListKeyColumns returns is kept; any other keys
                // are ignored.
                List<SysSetColumn> accountKeys= SysSetColumn.ListKeyColumns(accountTable.ColumnList);
                if (accountKeys.Count < 1)
                {
                    sbrMsg.Append("内部错误：没有关键列.");
                    return false;
                }
                config.AccountKeyColumn = accountKeys[0];
            }

            if (gloab.GetBatch() > 0)
            {
                SysSetTable authTable = null;
                if (!BasicInstance<SetTableService>.Instance.FetchRecord(tableName, new SysSetTable()
                {
                    SNO = gloab.GetProxy()
                }
                , out authTable, ref sbrMsg))
                {
                    sbrMsg.Append("内部错误：SysSetTableService object is null.");
                    return false;
                }
                config.OauthClientTable = authTable;
              
                List<SysSetColumn> authKeys = SysSetColumn.ListKeyColumns(authTable.ColumnList);
                if (authKeys.Count < 1)
                {
                    sbrMsg.Append("内部错误：没有关键列.");
                    return false;
                }
                // When GetThreads is also above 0, the third block overwrites this
                // AuthLoginKeyColumn with the key of the login table.
                config.AuthLoginKeyColumn = authKeys[0];
            }

            if (gloab.GetThreads() > 0)
            {
                SysSetColumn authAccountColumn = null;
                if (!((BasicCoreBase<SysSetColumn, ColumnService, ColumnDAL>)BasicInstance<ColumnService>.Instance).FetchRecord(tableName, new SysSetColumn()
                {
                    SNO = gloab.GetEndpoint()
                }
                , out authAccountColumn, ref sbrMsg))
                {
                    sbrMsg.Append("内部错误：SysSetColumnService object is null.");
                    return false;
                }
                config.AuthLoginAccountColumn = authAccountColumn;

                SysSetTable AuthLoginTable = null;
                // This fetch depends on the column fetched just before, and uses its TableSNO to
                // find the table that owns it.
                if (!BasicInstance<SetTableService>.Instance.FetchRecord(tableName, new SysSetTable()
                {
                    SNO = authAccountColumn.TableSNO
                }
                , out AuthLoginTable, ref sbrMsg))
                {
                    sbrMsg.Append("内部错误：SysSetTableService object is null.");
                    return false;
                }
                config.AuthLoginTable = AuthLoginTable;

                List<SysSetColumn> authkeys = SysSetColumn.ListKeyColumns(AuthLoginTable.ColumnList);
                if (authkeys.Count < 1)
                {
                    sbrMsg.Append("内部错误：没有关键列.");
                    return false;
                }
                config.AuthLoginKeyColumn = authkeys[0];
            }

            return true;
        }

        /// <summary>
        /// Resolves up to three references for one step from the setting's getters. A rank above 0
        /// loads the source table by label SNO and uses its first key as the audit column. A weight
        /// above 0 takes two columns from the account table. When the setting is enabled, the sign
        /// column is loaded by footer SNO, then its table and that table's first key.
        /// </summary>
        internal static bool ResolveSettingTables(string tableName, TableDefinition grade, SysSetting config, SysSetTable accountTable, StringBuilder sbrMsg)
        {
            if (config.GetRank() > 0)
            {
                SysSetTable appTable = null;
                if (!BasicInstance<SetTableService>.Instance.FetchRecord(tableName, new SysSetTable()
                {
                    SNO = config.GetLabel()
                }
                    , out appTable, ref sbrMsg))
                {
                    sbrMsg.Append("内部错误：生成日志.");
                    return false;
                }
                grade.SourceTable = appTable;
                List<SysSetColumn> appKeys = SysSetColumn.ListKeyColumns(appTable.ColumnList);
                if (appKeys.Count < 1)
                {
                    sbrMsg.Append("内部错误：没有关键列.");
                    return false;
                }
                grade.AuditColumn = appKeys[0];
            }
            // When accountTable is null this block is skipped, even if the weight is above 0. The
            // zone and region SNOs are only looked up in the account table's own column list.
            if (config.GetWeight()>0 && accountTable!=null)
            {
                SysSetColumn codeColumn = SysSetColumn.FindColumnBySNO(accountTable.ColumnList, config.GetZone());
                if (codeColumn == null)
                {
                    sbrMsg.Append("内部错误：读取员工账号列.");
                    return false;
                }
                grade.SecondaryColumn = codeColumn;
                SysSetColumn nameColumn = SysSetColumn.FindColumnBySNO(accountTable.ColumnList, config.GetRegion());
                if (nameColumn == null)
                {
                    sbrMsg.Append("内部错误：读取员工账号列.");
                    return false;
                }
                grade.ExtraColumn = nameColumn;
            }
            if (config.GetEnabled()  == true)
            {
                SysSetColumn authAccount = null;
                if (!((BasicCoreBase<SysSetColumn, ColumnService, ColumnDAL>)BasicInstance<ColumnService>.Instance).FetchRecord(tableName, new SysSetColumn()
                {
                    SNO = config.GetFooter()
                }
                , out authAccount, ref sbrMsg))
                {
                    sbrMsg.Append("内部错误：读取授权登录账号.");
                    return false;
                }
                grade.SignColumn = authAccount;
                SysSetTable encoTable = null;
                // The bridge table is found through the TableSNO of the sign column fetched just
                // above, so that column must be loaded first.
                if (!BasicInstance<SetTableService>.Instance.FetchRecord(tableName, new SysSetTable()
                {
                    SNO = authAccount.TableSNO
                }
                , out encoTable, ref sbrMsg))
                {
                    sbrMsg.Append("内部错误：读取授权登录账号表.");
                    return false;
                }
                grade.BridgeTable = encoTable;
                List<SysSetColumn> encokeys = SysSetColumn.ListKeyColumns(encoTable.ColumnList);
                if (encokeys.Count < 1)
                {
                    sbrMsg.Append("内部错误：读取授权登录账号表的关键列.");
                    return false;
                }
                grade.MarkerColumn = encokeys[0];
            }

            return true;
        }
    }
}
