/*
 * Rebuilds one test project from packaged templates and then installs a list of app packages into
 * it. InstallProjects indexes the template and app package files by name with GetPackages and
 * hands both maps to OperateProject. OperateProject undeploys and deletes any existing project of
 * that name, creates it again through ProjectTool, deploys it through SoftInitTool and marks it as
 * listened in the local config. RunPackages then imports the chosen app packages while
 * AppEnvironment.CurProject points at that project, and runs the runtime script. All progress goes
 * through one DelLogWriter delegate bound to LogContext.WriteLog, which appends to a shared
 * StringBuilder; the file also reassigns menus to two target projects, summarises the current
 * project's packages and builds fixed AutoProject package templates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Core2;

namespace App.Export
{
    internal class ProjectBootstrap
    {
        /// <summary>
        /// 新建项目
        /// </summary>
        /// <param name="databaseName">数据库名</param>
        /// <param name="title">项目名称</param>
        /// <param name="port">代码生成端口号</param>
        /// <param name="packageFile">包源文件路径</param>
        /// <returns></returns>
        private static QuanoTec.Sys.Model.SysProject CreateProject(string databaseName, string title, int port, string packageFile)
        {
            com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg returnMsg = new com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg();
            QuanoTec.Sys.Model.SysProject sysProject = new QuanoTec.Sys.Model.SysProject();
            QuanoTec.AppTools.ProjectTool projectTool = new QuanoTec.AppTools.ProjectTool();
            // 初始项目
            projectTool.SetProjDefault(sysProject);
            // Every field set from here on overrides what SetProjDefault filled in, so defaults
            // must come first and the fixed settings and the caller's name, title and port after
            // them.
            sysProject.Title = title;
            sysProject.Name = databaseName;
            sysProject.ProductSpace = FlowKeys.aqxd();
            sysProject.KeyType = 1;
            sysProject.ModeType = 0;
            sysProject.KeyNameType = 1;
            sysProject.KeyName = FlowKeys.axkd();
            // The design domain gets the port as passed and the run domain the next number, so
            // each project uses two consecutive ports.
            sysProject.setDomainDesign(FlowKeys.azlq() + port.ToString());
            sysProject.setDomainRun(FlowKeys.azlq() + (port + 1).ToString());
            sysProject.IconFont = FlowKeys.aqyc();

            sysProject.setMainBusDbType(1);
            sysProject.MainBusDbPathType = 0;
            sysProject.MainBusDbPort = 0;
            sysProject.MainBusUserName = FlowKeys.basw();
            sysProject.MainBusUserPwd = FlowKeys.basx();
            sysProject.MainBusDataSource = FlowKeys.aige();
            // The same value goes into Name and MainBusDbName; OperateProject passes this value to
            // GetALLProjectByName when it looks for an existing project.
            sysProject.MainBusDbName = databaseName;
            sysProject.setCreateType(2);
            sysProject.PackageFile = packageFile;
            // BeforeSaveProj runs on the fully filled project before Create, so it sees the final
            // settings; Create reports into the local returnMsg, and the caller receives only the
            // project object filled in here.
            projectTool.BeforeSaveProj(sysProject, true);
            projectTool.Create(sysProject, returnMsg);

            return sysProject;
        }

        /// <summary>
        /// 删除项目
        /// </summary>
        /// <param name="sysProject"></param>
        /// <param name="delLogWriter"></param>
        /// <param name="messageBuilder"></param>
        private static void DeleteProject(QuanoTec.Sys.Model.SysProject sysProject, QuanoTec.Util.Com.DelLogWriter delLogWriter, System.Text.StringBuilder messageBuilder)
        {
            QuanoTec.AppTools.ProjectTool projectTool = new QuanoTec.AppTools.ProjectTool();
            // Deletion goes by project id alone, and ProjectTool.Delete appends its messages to
            // the shared builder.
            projectTool.Delete(sysProject.getProjectId(), messageBuilder);
        }

        /// <summary>
        /// 部署项目
        /// </summary>
        /// <param name="sysProject"></param>
        /// <param name="delLogWriter"></param>
        /// <param name="messageBuilder"></param>
        private static void DeployProject(QuanoTec.Sys.Model.SysProject sysProject, QuanoTec.Util.Com.DelLogWriter delLogWriter, System.Text.StringBuilder messageBuilder)
        {
            QuanoTec.AppTools.ProjectTool projectTool = new QuanoTec.AppTools.ProjectTool();
            // The project is read back by id instead of using the passed object, so the deploy
            // config is built from the stored record.
            QuanoTec.Sys.Model.SysProject project = projectTool.GetProject(sysProject.getProjectId());

            QuanoTec.AppTools.SoftInitTool softInitTool = new QuanoTec.AppTools.SoftInitTool();
            QuanoTec.Tools.SoftInit.InitConfig initConfig = softInitTool.InitConfigFromProject(project);
            // Only a successful Deploy sets the ACV value to 9, the same number OperateProject
            // checks for when deciding whether to undeploy before deleting.
            if (softInitTool.Deploy(initConfig, messageBuilder, delLogWriter))
            {
                projectTool.UpdateACV(project.ProjectId, 9);
            }
        }

        /// <summary>
        /// 撤销项目
        /// </summary>
        /// <param name="sysProject"></param>
        /// <param name="delLogWriter"></param>
        /// <param name="messageBuilder"></param>
        private static void UndeployProject(QuanoTec.Sys.Model.SysProject sysProject, QuanoTec.Util.Com.DelLogWriter delLogWriter, System.Text.StringBuilder messageBuilder)
        {
            QuanoTec.AppTools.ProjectTool projectTool = new QuanoTec.AppTools.ProjectTool();
            QuanoTec.Sys.Model.SysProject project = projectTool.GetProject(sysProject.getProjectId());

            QuanoTec.AppTools.SoftInitTool softInitTool = new QuanoTec.AppTools.SoftInitTool();
            QuanoTec.Tools.SoftInit.InitConfig initConfig = softInitTool.InitConfigFromProject(project);
            // A successful UnDeploy resets the ACV value to 0; on failure the value is left as it
            // was and the messages stay in messageBuilder.
            if (softInitTool.UnDeploy(initConfig, messageBuilder, delLogWriter))
            {
                projectTool.UpdateACV(project.ProjectId, 0);
            }
        }

        /// <summary>
        /// Runs the whole rebuild-and-install sequence of InstallProjects.
        /// </summary>
        internal static void Install()
        {
            InstallProjects();
        }

        /// <summary>
        /// 修改菜单的工程
        /// </summary>
        public static void UpdateMenuFields()
        {
            // The five admin names are the same keys used as package aliases in
            // CreateFullTemplate, and the seven app names are the aliases in CreateBaseTemplate.
            List<string> testAdminNameList = new List<string>() { FlowKeys.basy(), FlowKeys.basz(), FlowKeys.bata(), FlowKeys.batb(), FlowKeys.batc() };
            List<string> testAppNameList = new List<string>() { FlowKeys.batd(), FlowKeys.bate(), FlowKeys.batf(), FlowKeys.batg(), FlowKeys.bath(), FlowKeys.bati(), FlowKeys.batj() };

            string targetAdminProject = FlowKeys.batk();
            string targetAppProject = FlowKeys.batl();

            StringBuilder messageBuilder = new StringBuilder();
            List<QuanoTec.Sys.Model.SysMenu> menuList = null;

            // Sub-menus are loaded under one fixed route; each matching menu then gets a single
            // raw field rewritten to its target project value.
            new DataAccess2.SysMenuDal().SelectSubMenus(new QuanoTec.Sys.Model.SysMenu() { Route = FlowKeys.aljy() }, out menuList, ref messageBuilder);
            foreach (QuanoTec.Sys.Model.SysMenu menu in menuList)
            {
                // The admin list is checked first, so a name present in both lists goes to the
                // admin target; menus in neither list are left untouched.
                if (testAdminNameList.Contains(menu.Name))
                {
                    new DataAccess2.SysMenuDal().UpdateRawFields(menu.SerialNo, new Dictionary<string, object>()
                        {
                            {FlowKeys.atlk(), targetAdminProject },
                        }, ref messageBuilder);
                }
                else if (testAppNameList.Contains(menu.Name))
                {
                    new DataAccess2.SysMenuDal().UpdateRawFields(menu.SerialNo, new Dictionary<string, object>()
                        {
                            {FlowKeys.atlk(), targetAppProject },
                        }, ref messageBuilder);
                }
            }

            // The runtime script runs once, after all menu rows have been updated, with null as
            // its first argument as in RunPackages.
            QuanoTec.AppTools.SoftInitTool.RunTimeScript(null, messageBuilder);
        }

        /// <summary>
        /// 测试项目
        /// </summary>
        internal static void InstallProjects()
        {
            LogContext logContext = new LogContext();
            // Template packages take their name from the third dot-separated part of the file name
            // and app packages from the fourth; see GetPackages.
            Dictionary<string, string> testProjkectPackages = GetPackages(QuanoTec.Sys.Global.AppEnvironment.projectTemplatePackagePath, 3);
            Dictionary<string, string> testAppPackages = GetPackages(QuanoTec.Sys.Global.AppEnvironment.appPackagesPath, 4);

            // logBuilder must be set before the delegate is created and used, because WriteLog
            // appends straight into it.
            logContext.logBuilder = new StringBuilder();
            QuanoTec.Util.Com.DelLogWriter delLogWriter = new QuanoTec.Util.Com.DelLogWriter(logContext.WriteLog);

            string projectName = FlowKeys.batm();
            string projectTitle = FlowKeys.batn();
            string opPackageName = FlowKeys.bato();
            int projectPort = 8302;
            bool pokeLocation = false;

            // These are the values that reach OperateProject; port 8308 makes CreateProject use
            // 8308 for the design domain and 8309 for the run domain.
            projectName = FlowKeys.batp();
            projectTitle = FlowKeys.batq();
            opPackageName = FlowKeys.batr();
            projectPort = 8308;
            List<string> pokes = new List<string>();
            // The seven names are all package names listed in CreateExtendedTemplate; RunPackages
            // looks each one up among the app packages, and one that is missing is logged and
            // skipped.
            pokes.AddRange(new List<string>() { FlowKeys.bats(), FlowKeys.batt(), FlowKeys.batu(), FlowKeys.batv(), FlowKeys.batw(), FlowKeys.batx(), FlowKeys.baty() });
            string[] arrPokes = pokes.ToArray();
            // With pokeLocation false, any existing project of this name is torn down and rebuilt
            // before the packages are imported.
            OperateProject(pokeLocation, projectName, opPackageName, projectTitle, projectPort, ProjectBootstrap.InstallMode.Standard, delLogWriter, logContext.logBuilder, testProjkectPackages, testAppPackages,
                 arrPokes);
            int testLength = logContext.logBuilder.ToString().Length;
        }

        /// <summary>
        /// 操作特定的工程
        /// </summary>
        /// <param name="pokeLocation"></param>
        /// <param name="projectName"></param>
        /// <param name="opPackageName"></param>
        /// <param name="projectTitle"></param>
        /// <param name="projectPort"></param>
        /// <param name="opPackageType"></param>
        /// <param name="delLogWriter"></param>
        /// <param name="allMessageBuilder"></param>
        /// <param name="projectTestPackages"></param>
        /// <param name="appTestPackages"></param>
        /// <param name="packageNames"></param>
        private static void OperateProject(bool pokeLocation, string projectName, string opPackageName, string projectTitle, int projectPort, ProjectBootstrap.InstallMode opPackageType, QuanoTec.Util.Com.DelLogWriter delLogWriter, StringBuilder allMessageBuilder,
            Dictionary<string, string> projectTestPackages, Dictionary<string, string> appTestPackages, params string[] packageNames)
        {
            // 初始化工程
            QuanoTec.AppTools.ProjectTool projectTool = new QuanoTec.AppTools.ProjectTool();
            // Only the first project returned for the name is considered.
            com.jalvanix.ixritec.appcom.common.framework.ZmHashList projectList = projectTool.GetALLProjectByName(projectName);
            // testProject stays null unless a project is found or created below; with pokeLocation
            // true and no match it reaches RunPackages as null.
            QuanoTec.Sys.Model.SysProject testProject = null;
            if (projectList.Count > 0)
            {
                com.jalvanix.ixritec.appcom.common.framework.ZmHash projectHash = projectList[0];
                QuanoTec.Sys.Model.SysProject project = new QuanoTec.Sys.Model.SysProject();
                // FormHash fills the model from the hash row so its id and state can be read.
                project.FormHash(projectHash);
                testProject = project;

                // When pokeLocation is true the found project is reused as it is; when it is false
                // the project is removed so a fresh one can be created below.
                if (!pokeLocation)
                {
                    // 撤销部署
                    int projectState = project.getProjectState();
                    // States 100 and 9 need an undeploy before deletion, and 9 is the value
                    // DeployProject passes to UpdateACV after a successful deploy; any other state
                    // goes straight to DeleteProject.
                    if (projectState == 100 ||
                        projectState == 9)
                    {
                        UndeployProject(project, delLogWriter, allMessageBuilder);
                    }
                    // 删除项目
                    DeleteProject(project, delLogWriter, allMessageBuilder);
                }
            }

            // 重新创建
            if (!pokeLocation)
            {
                // The indexer throws KeyNotFoundException when opPackageName is not among the
                // template packages found by GetPackages, so the name must match a template file
                // before this method is called.
                string packageFile = projectTestPackages[opPackageName];
                testProject = CreateProject(projectName, projectTitle, projectPort, packageFile);
                // 部署项目
                DeployProject(testProject, delLogWriter, allMessageBuilder);
                // 设置为监听项目
                QuanoTec.Sys.Model.SysLocalConfig localConfig = QuanoTec.Sys.Global.Config.LoadLocalConfig();
                // A new local entry with IsListen set is appended for the new project id, and the
                // whole local config is then saved back.
                localConfig.ProjectLocals.Add(new QuanoTec.Sys.Model.SysProjectLocal() { ProjectId = testProject.ProjectId, IsListen = true });
                QuanoTec.Sys.Global.Config.SaveProjectLocalConfig(localConfig);
            }

            // 自测
            RunPackages(testProject, delLogWriter, allMessageBuilder, appTestPackages, packageNames);
        }

        /// <summary>
        /// 自测
        /// </summary>
        /// <param name="currentProject"></param>
        /// <param name="delLogWriter"></param>
        /// <param name="messageBuilder"></param>
        /// <param name="appTestPackages"></param>
        /// <param name="packageNames"></param>
        internal static void RunPackages(QuanoTec.Sys.Model.SysProject currentProject, QuanoTec.Util.Com.DelLogWriter delLogWriter, StringBuilder messageBuilder,
            Dictionary<string, string> appTestPackages, params string[] packageNames)
        {
            // 设置当前项目
            QuanoTec.Sys.Model.SysProject project = QuanoTec.Sys.Global.AppEnvironment.CurProject;
            // The global current project is swapped for the target so package imports and the
            // runtime script act on it; the previous value is restored in finally, even when an
            // import throws.
            QuanoTec.Sys.Global.AppEnvironment.CurProject = currentProject;

            try
            {
                // 安装包
                QuanoTec.AppTools.TaskTool taskTool = new QuanoTec.AppTools.TaskTool();
                foreach (string packageName in packageNames)
                {
                    // Names with no file in appTestPackages are logged at progress 5 and skipped,
                    // and the loop goes on.
                    if (!appTestPackages.ContainsKey(packageName))
                    {
                        delLogWriter(QuanoTec.Util.Com.LogType.SystemInformation, FlowKeys.baud() + packageName, 5);
                        continue;
                    }

                    string packagePath = appTestPackages[packageName];
                    // A successful import goes straight to the next name; a failed one adds a line
                    // to messageBuilder, and the loop still continues with the remaining packages.
                    if (taskTool.ImportPackageFolder(packagePath, messageBuilder, delLogWriter, 5))
                    {
                        continue;
                    }
                    _ = messageBuilder.AppendLine(FlowKeys.azqb());
                }

                // Progress 90 is reported once every package has been tried, whether or not
                // imports failed, and progress 100 follows the runtime script.
                delLogWriter(QuanoTec.Util.Com.LogType.SystemInformation, FlowKeys.azqc(), 90);

                // 执行脚本
                QuanoTec.AppTools.SoftInitTool.RunTimeScript(null, messageBuilder);
                delLogWriter(QuanoTec.Util.Com.LogType.SystemInformation, FlowKeys.azqd(), 100);
            }
            finally
            {
                // 恢复当前项目
                QuanoTec.Sys.Global.AppEnvironment.CurProject = project;
            }
        }

        /// <summary>
        /// 获取测试包地址
        /// </summary>
        /// <param name="packagePath"></param>
        /// <param name="packageInfoIndex"></param>
        private static Dictionary<string, string> GetPackages(string packagePath, int packageInfoIndex = 3)
        {
            // Maps each package name to the newest file carrying it; nameToCreatTime holds the
            // creation time of the file currently chosen for each name.
            Dictionary<string, string> nameToPackage = new Dictionary<string, string>();
            Dictionary<string, DateTime> nameToCreatTime = new Dictionary<string, DateTime>();

            // Only files directly in packagePath that match the pattern are listed; subfolders are
            // not searched.
            string[] testPackages = Directory.GetFiles(packagePath, FlowKeys.azqa());
            foreach (string testPackage in testPackages)
            {
                FileInfo fileInfo = new FileInfo(testPackage);

                // With packageInfoIndex 3 a file name split into p1.p2.p3.p4 yields p3, and with 4
                // it yields p4; a name with fewer parts than the index is skipped.
                string[] nameSplits = fileInfo.Name.Split('.');
                if (nameSplits.Length < packageInfoIndex)
                {
                    continue;
                }
                string name = nameSplits[packageInfoIndex - 1];
                // If the chosen part contains the separator, only the text before its first
                // occurrence is kept as the package name.
                string[] newNameSplits = name.Split(FlowKeys.akmd());
                if (newNameSplits.Length > 1)
                {
                    name = newNameSplits[0];
                }
                DateTime creatTime = fileInfo.CreationTime;
                if (nameToPackage.ContainsKey(name))
                {
                    // When two files share a name the one with the later CreationTime wins; with
                    // equal times the file met first stays, which depends on the order GetFiles
                    // returns.
                    if (nameToCreatTime[name] < creatTime)
                    {
                        nameToPackage[name] = testPackage;
                        nameToCreatTime[name] = creatTime;
                    }
                    continue;
                }
                nameToPackage.Add(name, testPackage);
                nameToCreatTime.Add(name, creatTime);
            }

            return nameToPackage;
        }

        internal static void ReportProjectInfo()
        {
            // Builds a text summary of the current project and every app package row: a header
            // line, a name and title line, one name and alias line per package, then two closing
            // lines.
            QuanoTec.Sys.Model.SysProject sysProject = QuanoTec.Sys.Global.AppEnvironment.CurProject;

            List<QuanoTec.Sys.Model.SysAppPackage> sysAppPackageList = null;
            StringBuilder selectMessageBuilder = new StringBuilder();
            // The select writes its messages into its own builder, apart from the report text.
            new QuanoTec.Sys.DAL.SysAppPackageDal().SelectList(out sysAppPackageList, ref selectMessageBuilder);

            StringBuilder messageBuilder = new StringBuilder();

            _ = messageBuilder.AppendLine(FlowKeys.baue() + sysProject.Name + FlowKeys.bauf());
            _ = messageBuilder.AppendLine(FlowKeys.baug() + sysProject.Name + FlowKeys.awkt() + sysProject.Title + FlowKeys.awkn());
            foreach (QuanoTec.Sys.Model.SysAppPackage sysAppPackage in sysAppPackageList)
            {
                _ = messageBuilder.AppendLine(FlowKeys.bauh() + sysAppPackage.Name + FlowKeys.awkt() + sysAppPackage.Alias + FlowKeys.baui());
            }
            _ = messageBuilder.AppendLine(FlowKeys.bauj());
            _ = messageBuilder.AppendLine(FlowKeys.ahoy());
            int testLength = messageBuilder.ToString().Length;
        }

        public static QuanoTec.Toolkit.Test.AutoProject CreateBaseTemplate()
        {
            // Each AddPackage entry gives a package name, its alias and whether GetUsedPackages
            // will return it; the aliases here are the app menu names UpdateMenuFields looks for.
            QuanoTec.Toolkit.Test.AutoProject autoProject = new QuanoTec.Toolkit.Test.AutoProject(FlowKeys.bauk(), FlowKeys.baul());
            autoProject.AddPackage(FlowKeys.baum(), FlowKeys.bath(), true);
            autoProject.AddPackage(FlowKeys.baun(), FlowKeys.batg(), true);
            autoProject.AddPackage(FlowKeys.bauo(), FlowKeys.baup(), false);
            autoProject.AddPackage(FlowKeys.bauq(), FlowKeys.bati(), true);
            autoProject.AddPackage(FlowKeys.baur(), FlowKeys.batd(), true);
            autoProject.AddPackage(FlowKeys.baus(), FlowKeys.baut(), false);
            autoProject.AddPackage(FlowKeys.bauu(), FlowKeys.bate(), true);
            autoProject.AddPackage(FlowKeys.bauv(), FlowKeys.batf(), true);
            autoProject.AddPackage(FlowKeys.bauw(), FlowKeys.batj(), true);

            return autoProject;
        }

        public static QuanoTec.Toolkit.Test.AutoProject CreateFullTemplate()
        {
            // Entries added with false are left out by GetUsedPackages; the aliases include the
            // five admin menu names from UpdateMenuFields.
            QuanoTec.Toolkit.Test.AutoProject autoProject = new QuanoTec.Toolkit.Test.AutoProject(FlowKeys.baux(), FlowKeys.bauy());
            autoProject.AddPackage(FlowKeys.bauz(), FlowKeys.bata(), true);
            autoProject.AddPackage(FlowKeys.bava(), FlowKeys.bavb(), false);
            autoProject.AddPackage(FlowKeys.bavc(), FlowKeys.bavd(), true);
            autoProject.AddPackage(FlowKeys.bave(), FlowKeys.basz(), true);
            autoProject.AddPackage(FlowKeys.bavf(), FlowKeys.bavg(), false);
            autoProject.AddPackage(FlowKeys.bavh(), FlowKeys.basy(), true);
            autoProject.AddPackage(FlowKeys.bavi(), FlowKeys.bavj(), true);
            autoProject.AddPackage(FlowKeys.bavk(), FlowKeys.batb(), true);
            autoProject.AddPackage(FlowKeys.bavl(), FlowKeys.batc(), true);
            autoProject.AddPackage(FlowKeys.bavm(), FlowKeys.bavn(), true);
            autoProject.AddPackage(FlowKeys.bavo(), FlowKeys.bavp(), false);
            autoProject.AddPackage(FlowKeys.bavq(), FlowKeys.bavr(), false);
            autoProject.AddPackage(FlowKeys.bavs(), FlowKeys.bavt(), true);
            return autoProject;
        }

        public static QuanoTec.Toolkit.Test.AutoProject CreateMiniTemplate()
        {
            // Smallest template, with four packages, all marked as used.
            QuanoTec.Toolkit.Test.AutoProject autoProject = new QuanoTec.Toolkit.Test.AutoProject(FlowKeys.batn(), FlowKeys.bavu());
            autoProject.AddPackage(FlowKeys.azlr(), FlowKeys.bavv(), true);
            autoProject.AddPackage(FlowKeys.bavw(), FlowKeys.bavx(), true);
            autoProject.AddPackage(FlowKeys.bavy(), FlowKeys.bavz(), true);
            autoProject.AddPackage(FlowKeys.bawa(), FlowKeys.bawb(), true);
            return autoProject;
        }

        public static QuanoTec.Toolkit.Test.AutoProject CreateExtendedTemplate()
        {
            // Every entry is marked used, and the package names include all seven names
            // InstallProjects passes in its package list.
            QuanoTec.Toolkit.Test.AutoProject autoProject = new QuanoTec.Toolkit.Test.AutoProject(FlowKeys.baua(), FlowKeys.bawc());
            autoProject.AddPackage(FlowKeys.bats(), FlowKeys.bawd(), true);
            autoProject.AddPackage(FlowKeys.bawe(), FlowKeys.bawf(), true);
            autoProject.AddPackage(FlowKeys.batt(), FlowKeys.bawg(), true);
            autoProject.AddPackage(FlowKeys.batx(), FlowKeys.bawh(), true);
            autoProject.AddPackage(FlowKeys.bauc(), FlowKeys.bawi(), true);
            autoProject.AddPackage(FlowKeys.bawa(), FlowKeys.bawj(), true);
            autoProject.AddPackage(FlowKeys.bawk(), FlowKeys.bawl(), true);
            autoProject.AddPackage(FlowKeys.akme(), FlowKeys.batg(), true);
            autoProject.AddPackage(FlowKeys.batw(), FlowKeys.bawm(), true);
            autoProject.AddPackage(FlowKeys.baty(), FlowKeys.bawn(), true);
            autoProject.AddPackage(FlowKeys.ajvk(), FlowKeys.bawo(), true);
            autoProject.AddPackage(FlowKeys.bawp(), FlowKeys.bawq(), true);
            autoProject.AddPackage(FlowKeys.bawr(), FlowKeys.baws(), true);
            autoProject.AddPackage(FlowKeys.bawt(), FlowKeys.bawu(), true);
            autoProject.AddPackage(FlowKeys.bawv(), FlowKeys.baww(), true);
            autoProject.AddPackage(FlowKeys.bawx(), FlowKeys.bawy(), true);
            autoProject.AddPackage(FlowKeys.bawz(), FlowKeys.baxa(), true);
            autoProject.AddPackage(FlowKeys.baxb(), FlowKeys.baxc(), true);
            autoProject.AddPackage(FlowKeys.baxd(), FlowKeys.baxe(), true);
            autoProject.AddPackage(FlowKeys.baxf(), FlowKeys.baxg(), true);
            autoProject.AddPackage(FlowKeys.baxh(), FlowKeys.baxi(), true);
            autoProject.AddPackage(FlowKeys.baxj(), FlowKeys.baxk(), true);
            autoProject.AddPackage(FlowKeys.baxl(), FlowKeys.baxm(), true);
            autoProject.AddPackage(FlowKeys.batu(), FlowKeys.baxn(), true);
            autoProject.AddPackage(FlowKeys.baxo(), FlowKeys.aluk(), true);
            autoProject.AddPackage(FlowKeys.batv(), FlowKeys.baxp(), true);
            return autoProject;
        }

        public static QuanoTec.Toolkit.Test.AutoProject CreateDemoTemplate()
        {
            QuanoTec.Toolkit.Test.AutoProject autoProject = new QuanoTec.Toolkit.Test.AutoProject(FlowKeys.baxq(), FlowKeys.baxr());
            autoProject.AddPackage(FlowKeys.baxs(), FlowKeys.baxt(), true);
            autoProject.AddPackage(FlowKeys.baxu(), FlowKeys.baxv(), true);
            autoProject.AddPackage(FlowKeys.baxw(), FlowKeys.baxx(), true);
            autoProject.AddPackage(FlowKeys.bawp(), FlowKeys.baxy(), false);
            autoProject.AddPackage(FlowKeys.baxz(), FlowKeys.baya(), true);
            autoProject.AddPackage(FlowKeys.bayb(), FlowKeys.bayc(), true);
            autoProject.AddPackage(FlowKeys.bayd(), FlowKeys.baye(), true);
            autoProject.AddPackage(FlowKeys.bayf(), FlowKeys.bayg(), true);
            // The same name and alias pair is added with true in CreateExtendedTemplate; here it
            // is false, so GetUsedPackages leaves it out for this template.
            autoProject.AddPackage(FlowKeys.bawz(), FlowKeys.baxa(), false);
            autoProject.AddPackage(FlowKeys.bayh(), FlowKeys.bayi(), false);
            autoProject.AddPackage(FlowKeys.bayj(), FlowKeys.bayk(), false);
            autoProject.AddPackage(FlowKeys.bayl(), FlowKeys.baym(), true);
            autoProject.AddPackage(FlowKeys.bayn(), FlowKeys.bayo(), true);
            return autoProject;
        }

        public static QuanoTec.Toolkit.Test.AutoProject CreateReportTemplate()
        {
            QuanoTec.Toolkit.Test.AutoProject autoProject = new QuanoTec.Toolkit.Test.AutoProject(FlowKeys.bayp(), FlowKeys.bayq());
            // Same name and alias as an entry in CreateExtendedTemplate, but marked unused in this
            // template.
            autoProject.AddPackage(FlowKeys.bauc(), FlowKeys.bawi(), false);
            autoProject.AddPackage(FlowKeys.bayr(), FlowKeys.bays(), true);
            autoProject.AddPackage(FlowKeys.bayt(), FlowKeys.bayu(), true);
            autoProject.AddPackage(FlowKeys.bayv(), FlowKeys.bayw(), true);
            autoProject.AddPackage(FlowKeys.bayx(), FlowKeys.bayy(), true);
            autoProject.AddPackage(FlowKeys.bayz(), FlowKeys.baza(), true);
            autoProject.AddPackage(FlowKeys.bazb(), FlowKeys.bazc(), true);
            autoProject.AddPackage(FlowKeys.bazd(), FlowKeys.baze(), true);
            autoProject.AddPackage(FlowKeys.bazf(), FlowKeys.bazg(), true);
            autoProject.AddPackage(FlowKeys.bazh(), FlowKeys.bazi(), true);
            autoProject.AddPackage(FlowKeys.bazj(), FlowKeys.bazk(), true);
            autoProject.AddPackage(FlowKeys.bazl(), FlowKeys.bazm(), true);
            autoProject.AddPackage(FlowKeys.bazn(), FlowKeys.bazo(), true);
            autoProject.AddPackage(FlowKeys.bazp(), FlowKeys.bazq(), true);
            autoProject.AddPackage(FlowKeys.bazr(), FlowKeys.bazs(), true);
            autoProject.AddPackage(FlowKeys.bazt(), FlowKeys.bazu(), true);
            return autoProject;
        }

        /// <summary>
        /// 操作类型
        /// </summary>
        internal enum InstallMode
        {
            /// <summary>
            /// 新建
            /// </summary>
            Standard,
            /// <summary>
            /// 部署
            /// </summary>
            Deploy,
            /// <summary>
            /// 卸载
            /// </summary>
            Uninstall
        }

        /// <summary>
        /// Adapter whose WriteLog matches the DelLogWriter signature, so one instance can collect
        /// every progress message of a run.
        /// </summary>
        private sealed class LogContext
        {
            public StringBuilder logBuilder;

            internal void WriteLog(QuanoTec.Util.Com.LogType logType, string message, int progress)
            {
                // Each call appends the message, a separator and the progress number with no line
                // break, so entries run together in logBuilder; the log type is not recorded.
                _ = this.logBuilder.Append(message + FlowKeys.aiym() + progress.ToString());
            }
        }
    }
}
