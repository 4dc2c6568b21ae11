/*
 * Runs the home and project-management side of the main window model. Init reads environment
 * flags, sets up the log writer and the state lists, picks a current project and loads it;
 * LoadMain then fills the project and task lists. Changing, creating, deleting, deploying or
 * undeploying a project updates EV.ProjectList, EV.ProjectLocalList and the local config.
 * Afterwards the page either reloads through LoadAfterCurProjctChanged and
 * LoadForCurProjectChanged or the program restarts through RestartFormStart. Long operations run
 * in a TaskShowForm delegate that receives a log writer and closes the form itself, and the task
 * list mirrors the project list with a state filter where 1000 means all.
 */
using CPF;
using CPF.Controls;
using CPF.Threading;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Threading;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Model;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.AppTools;
using QuanoTec.Sys.Global;
using QuanoTec.Upgrade;
using System.Text;
using QuanoTec.FormLib.CommonTools;
using QuanoTec.FormLib.Print;
using QuanoTec.Tools.SoftInit;
using QuanoTec.Sys.Formula;
using QuanoTec.Util;
using QuanoTec.Toolkit.Test;
using QuanoTec.Util.Com;
using QuanoTec.WebApp.Service;
using com.jalvanix.ixritec.appcom.winapp.browser;
using EV = QuanoTec.Sys.Global.AppEnvironment;

namespace QuanoTec.FormLib
{
    partial class MainModel
    {

        /// <summary>
        /// Order matters. DellogWriter is created before anything can log, GenCodeInit creates the
        /// lists that GenCodeLoad later clears, and NoProjects is computed only once the
        /// environment project list is known. When projects exist but none is current, the first
        /// one becomes current before LoadAfterCurProjctChanged synchronises the selection.
        /// </summary>
        internal void Init()
        {
            IsNotPublishFun = EV.IsNotPublishFun;
            IsFutureFun = EV.IsFutureFun;
            IsAdmin = EV.IsDebug;
            UseAi = EV.useAi;
            IsNeedUpgrade = false;
            DellogWriter = new DelLogWriter(FromLogWriter);
            SysProjectService projectService = new SysProjectService();
            // Cached map from state id to state text, used by GetProjectStateTextById for the
            // current project's state label.
            projectStateHash = projectService.getSelectKeyValues("projectState");
            InitProjectListModel();
            GenCodeInit();
            InitSysTaskListModel();
            InitAboutModel();
            NoProjects = EV.ProjectList.Count < 1;
            if (NoProjects == false)
            {
                if (EV.CurProject == null)
                {
                    EV.CurProject = EV.ProjectList[0];
                }
                LoadAfterCurProjctChanged();
            }
        }

        /// <summary>
        /// True when EV.ProjectList is empty. It switches the home and no-home controls and makes
        /// GenCodeLoad and LoadByCurProject stop early; createProject clears it when a project is
        /// added.
        /// </summary>
        internal bool NoProjects { get;  set; }

        [ComputedAttribute(nameof(NoProjects))]
        internal Visibility NoHomeControlVisibility
        {
            get
            {
                if (NoProjects == false)
                {
                    return Visibility.None;

                }
                return Visibility.Visible;
            }
        }
        [ComputedAttribute(nameof(NoProjects))]
        internal Visibility HomeControlVisibility
        {
            get
            {
                if (NoProjects == false)
                {
                    return Visibility.Visible;
                }
                return Visibility.None;
            }
        }

        [ComputedAttribute(nameof(IsAdmin))]
        internal Visibility IsAdminVisibility
        {
            get
            {
                if (IsAdmin == false)
                {
                    return Visibility.None;
                }
                return Visibility.Visible;
            }
        }

        internal bool IsNeedUpgrade { get; set; }

        [ComputedAttribute(nameof(IsNeedUpgrade))]
        internal Visibility IsNeedUpgradeVisibility
        {
            get
            {
                if (IsNeedUpgrade== false)
                {
                    return Visibility.None;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Rebuilds the display list, then moves the combo selection to EV.CurProject when the
        /// project is found and the index differs. A project missing from the list (-1) leaves the
        /// selection alone. CurProject is copied from the environment before CheckNeedUpgrade,
        /// which reads it.
        /// </summary>
        private void LoadAfterCurProjctChanged()
        {
            ProjectStringList = InitProjectStringList(EV.ProjectList);
            int index = EV.ProjectList.IndexOf(EV.CurProject);

            if (index > -1 && index != CurProjectSelectIndex)
            {
                CurProjectSelectIndex = index;
            }

            CurProject = EV.CurProject;
            CheckNeedUpgrade();
        }

        /// <summary>
        /// Only a project in state 9, the state a successful deploy stores, is checked for a needed
        /// upgrade; any other state leaves IsNeedUpgrade false.
        /// </summary>
        private void CheckNeedUpgrade()
        {
            IsNeedUpgrade = false;
            if (CurProject.getProjectState() == 9)
            {
                if (EV.CheckIsNeedUpgrade() == true)
                {
                    IsNeedUpgrade = true;
                }
            }
        }

        /// <summary>
        /// Fills the project and task lists with the all filter, then reloads both pages for the
        /// current project.
        /// </summary>
        internal void LoadMain()
        {
            LoadProjectList();
            FormTaskLoad();

            LoadForCurProjectChanged();
        }
        internal bool IsNotPublishFun { get; set; }
        [ComputedAttribute(nameof(IsNotPublishFun))]
        internal Visibility IsNotPublishFunVisibility
        {
            get
            {
                if (IsNotPublishFun == false)
                {
                    return Visibility.None;
                }
                return Visibility.Visible;
            }
        }
        internal bool IsFutureFun { get; set; }
        [ComputedAttribute(nameof(IsFutureFun))]
        internal Visibility IsFutureFunVisibility
        {
            get
            {
                if (IsFutureFun == false)
                {
                    return Visibility.None;
                }
                return Visibility.Visible;
            }
        }

        internal bool UseAi { get; set; }

        [ComputedAttribute(nameof(UseAi))]
        internal Visibility UseAiVisibility
        {
            get
            {
                if (UseAi == false)
                {
                    return Visibility.None;
                }
                return Visibility.Visible;
            }
        }

        internal bool IsAdmin { get; set; }
        /// <summary>
        /// Reloads the generation page first and then the project details shown on the home page.
        /// </summary>
        internal void LoadForCurProjectChanged()
        {
            GenCodeLoad();
            LoadByCurProject();

        }

        [NotCpfProperty]
        internal ZmHash projectStateHash { get; set; }
        /// <summary>
        /// Compares each key with the id as text and returns that key's label. An id with no entry
        /// returns the number itself, so 42 gives the text 42.
        /// </summary>
        internal string GetProjectStateTextById(int stateId)
        {
            foreach (string key in projectStateHash.Keys)
            {
                if (key == stateId.ToString())
                {
                    return projectStateHash.GetStringValue(key);
                }
            }
            return stateId.ToString();

        }


        internal List<string> ProjectStringList { set; get; }
        private List<string> InitProjectStringList(List<SysProject> projectList)
        {
            List<string> list = new List<string>();
            if (projectList != null)
            {
                foreach (SysProject project in projectList)
                {

                    string entityItem = DisplayNameByProject(project);
                    list.Add(entityItem);
                }
            }
            return list;
        }
        internal int CurProjectSelectIndex { get; set; }

        internal int ProjectState { get; set; }

        [ComputedAttribute(nameof(ProjectState))]
        internal Visibility ProjectStateOkVisibility
        {
            get
            {
                if (ProjectState != 9)
                {
                    return Visibility.None;
                }
                return Visibility.Visible;
            }
        }
        internal string ProjectState_text { get; set; }
    

        private void CurProject_SelectedValueChanged(object sender, EventArgs e)
        {

        }



        internal string LogText { get; set; }
        /// <summary>
        /// Log sink behind DellogWriter. It keeps only the latest message in LogText, ignores the
        /// type and percent, and then sleeps the calling thread for 1 ms.
        /// </summary>
        private void FromLogWriter(LogType logType, string Msg, int percent)
        {
            LogText = Msg;
            Thread.Sleep(1);
        }
        public DelLogWriter DellogWriter { get; set; }
        /// <summary>
        /// Sends an Info message with a fixed percent of 5; DellogWriter must already be set by
        /// Init.
        /// </summary>
        public void WriteLogInfo(string info)
        {
            DellogWriter.Invoke(LogType.Info, info, 5);
        }

        internal void ClearLogWrite()
        {
            WriteLogInfo("");
        }



        [NotCpfProperty]
        public SysProject CurProject
        {
            get;
            set;
        }

        [NotCpfProperty]
        public SysProjectLocal CurProjectLocal
        {
            get;
            set;
        }

        /// <summary>
        /// Looks the selected project up again by id, saves that id as the startup project and
        /// restarts the program, so the switch takes effect in the new instance.
        /// </summary>
        internal void changeCurProject(HomeControl win)
        {
            SysProject selProject = EV.ProjectList[CurProjectSelectIndex];
            EV.CurProject = EV.FindProjectById(selProject.getProjectId());

            CurProject = EV.CurProject;
            Config.SaveCurProjectId(selProject.getProjectId());
            MessageBox.ShowSync("项目切换成功，重启程序生效，现在将重启程序！");
            RestartFormStart();
        }

        internal void upgradeCfgDb(HomeControl ctr)
        {
            Window win = ctr.Root as Window;
            FormUpgradeCfgDb.NewWin(CurProject, EV.CurGlobalVersionCode).ShowDialog(win);
        }
        /// <summary>
        /// Builds a plain http URL from the design domain that LoadByCurProject stored.
        /// </summary>
        internal void openDesignUrl(object win)
        {
            string url = "http://" + ProjectDomainDesign;
            OpenUrl(url);

        }

        /// <summary>
        /// Starts the embedded browser app and opens its form, owned by this window, only when
        /// start-up reports success.
        /// </summary>
        internal void openClientProject(HomeControl ctr)
        {
            Window win = ctr.Root as Window;
            bool isOk = ZmCefApp.StartAppFirst(false, false, new string[0]);

            if (isOk == true)
            {
                ZmCefApp.Instance.RunForm(false, win);
            }
        }

        /// <summary>
        /// On Windows the URL goes to explorer.exe; elsewhere UseShellExecute lets the system open
        /// it with its default handler.
        /// </summary>
        internal void OpenUrl(string url)
        {
            if (EV.IsWindows)
            {
                Process.Start("explorer.exe", url);
            }
            else
            {
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
            }
        }

        /// <summary>
        /// Refuses to start a second copy: any running process with the WebStart name blocks the
        /// launch. The executable is taken from the application base directory, with .exe appended
        /// only on Windows.
        /// </summary>
        internal void startCurProject(object win)
        {


            //-----先检查是否已经启动

            string processName = "QuanoTec.WebStart";
            Process[] appsP = Process.GetProcessesByName(processName);
            if (appsP != null && appsP.Length > 0)
            {
                MessageBox.Show("项目已经启动了！");
                return;
            }


            Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, processName + (EV.IsWindows ? ".exe" : "")));

        }

        /// <summary>
        /// Copies the state, state text and domains from CurProject, then loads the local settings
        /// stored for that project id, or resets them to defaults when no local record exists.
        /// </summary>
        private void LoadByCurProject()
        {
            if (NoProjects == true)
            {
                return;
            }
            ProjectState_text = GetProjectStateTextById(CurProject.getProjectState());
            ProjectState = CurProject.getProjectState();

            ProjectDomainDesign = CurProject.getDomainDesign();
            ProjectDomainRun = CurProject.getDomainRun();

            CurProjectLocal = EV.FindProjectLocalByProjectId(CurProject.getProjectId());
            if (CurProjectLocal != null)
            {
                LoadProjectLocal();
            }
            else
            {
                SetProjectLocalDefault();
            }
        }

        private void SetProjectLocalDefault()
        {
            ProjectIsListen = false;
            ProjectStartLocalPath = false;
            ProjectLocalPath = "";
        }

        private void LoadProjectLocal()
        {
            ProjectIsListen = CurProjectLocal.IsListen;
            ProjectStartLocalPath = CurProjectLocal.StartLocalPath;
            ProjectLocalPath = CurProjectLocal.LocalPath;

        }
        internal string ProjectDomainDesign { get; set; }

        internal string ProjectDomainRun { get; set; }
        internal bool ProjectIsListen { get; set; }
        [ComputedAttribute(nameof(ProjectIsListen))]
        internal string ProjectIsListenDisplay
        {
            get
            {
                if (ProjectIsListen == false)
                {
                    return "不监听";
                }
                return "监听";
            }
        }
        internal bool ProjectStartLocalPath { get; set; }
        internal string ProjectLocalPath { get; set; }


        [ComputedAttribute(nameof(ProjectStartLocalPath), nameof(ProjectLocalPath))]
        internal string ProjectLocalPathDisplay
        {
            get
            {
                if (ProjectStartLocalPath == false)
                {
                    return "默认路径";
                }
                return "启用:" + ProjectLocalPath;
            }
        }

        /// <summary>
        /// Edits the current project's local settings in a dialog. Without an existing record it
        /// switches to Add mode with a new record bound to the current project id. Load runs before
        /// the dialog opens. A non-null result is the edited model; only in Add mode is the record
        /// appended to EV.ProjectLocalList, and in both modes the display is refreshed and the
        /// local config saved.
        /// </summary>
        internal void projLocalSet(Window win)
        {


            ProjectLocalModel projectLocalModel = new ProjectLocalModel();
            projectLocalModel.Formstatus = FormStatus.Edit;
            projectLocalModel.CurProjectLocal = CurProjectLocal;

            if (CurProjectLocal == null)
            {
                projectLocalModel.Formstatus = FormStatus.Add;

                projectLocalModel.CurProjectLocal = new SysProjectLocal();

                projectLocalModel.CurProjectLocal.ProjectId = CurProject.ProjectId;
            }
            var projectLocalEdit = new ProjectLocalEdit()
            {
                DataContext = projectLocalModel,
                CommandContext = projectLocalModel
            };
            projectLocalModel.Load();


            object result = projectLocalEdit.ShowDialogSync(win);
            if (result != null)
            {
                ProjectLocalModel returnP = result as ProjectLocalModel;

                if (returnP.Formstatus == FormStatus.Add)
                {
                    EV.ProjectLocalList.Add(returnP.CurProjectLocal);
                }

                CurProjectLocal = returnP.CurProjectLocal;

                LoadProjectLocal();
                Config.SaveProjectLocalConfig(EV.LocalConfig);
            }
        }

        internal string PlatformConfigDbType { get; set; }
        internal string ProjectDbType { get; set; }
        /// <summary>
        /// Fills the about texts: the database types come from the environment, and the licence
        /// level is shown as pick-list text.
        /// </summary>
        private void InitAboutModel()
        {

            HomeSite = "www.product-home.example";

            ProductVersion = "2.6 Sub 7 Build 1190";
            ProjectDbType = EV.ProjectDb.DbType.ToString();
            PlatformConfigDbType = EV.DefaultCfgDbType.ToString();

            LicenseLevelText = PickListUtil.GetPickText(PickListUtil.LevelVersion, EV.CurLicenseLevel.ToString());

        }

        internal string ProductVersion { get; set; }
        internal string HomeSite { get; set; }


        /// <summary>
        /// Opens the project database dialog prefilled from EV.ProjectDb. SaveSettingIfNotEqual
        /// gathers the changed values in editHash by comparing them with the current ones. Only
        /// when at least one value differs are the app settings written and the program restarted;
        /// otherwise a no-change message appears. A null result leaves everything as it was.
        /// </summary>
        internal void changeProjectDbType(Control ctr)
        {
            Window win = ctr.Root as Window;
            FormModifyProjectDbModel formModifyProjectDbModel = new FormModifyProjectDbModel();
            formModifyProjectDbModel.SetBusDbType(EV.ProjectDb.DbType);
            formModifyProjectDbModel.ProjectDbDataSource = EV.ProjectDb.DbDataSource;
            formModifyProjectDbModel.ProjectDbUserPwd = EV.ProjectDb.DbUserPwd;
            formModifyProjectDbModel.ProjectDbUserName = EV.ProjectDb.DbUserName;
            formModifyProjectDbModel.ProjectDbDbName = EV.ProjectDb.DbDbName;
            var formModifyProjectDb = FormModifyProjectDb.NewWin(formModifyProjectDbModel);
            var res = formModifyProjectDb.ShowDialogSync(win);
            if (res != null)
            {
                FormModifyProjectDbModel navModel = (FormModifyProjectDbModel)res;
                Dictionary<string, string> editHash = new Dictionary<string, string>();
                AppsettingsUtil.SaveSettingIfNotEqual(editHash,"ProjectDbType", navModel.GetBusDbType().ToString(), EV.ProjectDb.DbType.ToString());
                // The connection string is rebuilt from type, source, database, user and password
                // and compared as a whole with the current one, so a change in any part counts as
                // a change.
                AppsettingsUtil.SaveSettingIfNotEqual(editHash, "ProjectDbConnection", EV.BuildConnStr(formModifyProjectDbModel.GetBusDbType(), navModel.ProjectDbDataSource, formModifyProjectDbModel.ProjectDbDbName, formModifyProjectDbModel.ProjectDbUserName, formModifyProjectDbModel.ProjectDbUserPwd), EV.ProjectDb.ConnStr);
               
                if(editHash.Count > 0)
                {
                    AppsettingsUtil.EditAppSettings(editHash);
                    MessageBox.ShowSync("配置数据库相关数据修改成功，重启程序生效，现在将重启程序！");
                    RestartFormStart();
                }
                else
                {
                    MessageBox.Show("配置数据库相关数据并没有改变！");
                }
               

              
            }
        }

        /// <summary>
        /// Same flow as changeProjectDbType for the platform configuration database, except that
        /// type, data source, user name and password are compared as four separate settings.
        /// </summary>
        internal void changePlatformConfigDbType(Control ctr)
        {
            Window win = ctr.Root as Window;
            FormSelectDbModel formSelectDbModel = new FormSelectDbModel();
            formSelectDbModel.SetBusDbType( EV.DefaultCfgDbType);
            formSelectDbModel.busDataSource = EV.DefaultCfgDataSource;
            formSelectDbModel.MainBusUserName = EV.DefaultCfgUserName;
            formSelectDbModel.MainBusUserPwd = EV.DefaultCfgUserPwd;
            var formSelectDb = FormSelectDb.NewWin(formSelectDbModel);
            var res = formSelectDb.ShowDialogSync(win);
            if (res != null)
            {
                FormSelectDbModel navModel = (FormSelectDbModel)res;
                Dictionary<string, string> editHash = new Dictionary<string, string>();
                AppsettingsUtil.SaveSettingIfNotEqual(editHash, "CurPlatformDbType", navModel.GetBusDbType().ToString(), EV.DefaultCfgDbType.ToString());
                AppsettingsUtil.SaveSettingIfNotEqual(editHash, "CurPlatformDataSource", navModel.busDataSource, EV.DefaultCfgDataSource);
                AppsettingsUtil.SaveSettingIfNotEqual(editHash, "CurPlatformUserName", navModel.MainBusUserName, EV.DefaultCfgUserName);
                AppsettingsUtil.SaveSettingIfNotEqual(editHash, "CurPlatformUserPwd", navModel.MainBusUserPwd, EV.DefaultCfgUserPwd);
                if (editHash.Count >0)
                {
                    AppsettingsUtil.EditAppSettings(editHash);
                    MessageBox.ShowSync("配置数据库相关数据修改成功，重启程序生效，现在将重启程序！");
                    RestartFormStart();
                }
                else
                {
                    MessageBox.Show("配置数据库相关数据并没有改变！");
                }

               
            }
        }

        /// <summary>
        /// Launches a new copy of the current executable and then exits this application.
        /// </summary>
        public static void RestartFormStart()
        {
            var exePath = Process.GetCurrentProcess().MainModule.FileName; 
            //----重新启动该程序
            Process.Start(exePath);

            CPF.Platform.Application.Exit();
        }


        internal string LicenseLevelText { get; set; }

        /// <summary>
        /// Only a FormGetLicenseModel result reloads the licence and refreshes LicenseLevelText;
        /// any other result changes nothing.
        /// </summary>
        internal void modifyLicenseLevel(Control ctr)
        {

            var formGetLicense = FormGetLicense.NewWin();
            Window win = ctr.Root as Window;
            var res = formGetLicense.ShowDialogSync(win);
            if (res != null)
            {
                if (res is FormGetLicenseModel)
                {
                    EV.LicenseReload();
                    LicenseLevelText = PickListUtil.GetPickText(PickListUtil.LevelVersion, EV.CurLicenseLevel.ToString());
                }
            }
        }

        /// <summary>
        /// Compares the file version with the newest version and asks for confirmation. The
        /// ShowSync result counts as consent only when it is the bool true. On 64-bit Windows
        /// without a runtimes folder, the native upgrader is chosen instead. The upgrader is
        /// started from the base directory, and this application then exits.
        /// </summary>
        internal void checkNeedUpdgrade(Control ctr)
        {
            Window win = ctr.Root as Window;
            //----先检查当前的版本号和可以更新的版本号

            string curFileVer = UpgradeUtil.GetFileVersion();
            string NewestVer = UpgradeUtil.GetNewestVersion();
            if (UpgradeUtil.CheckNeedUpdgrade(curFileVer, NewestVer) == true)
            {
                object className = CPF.Controls.MessageBox.ShowSync("当前版本是:" + curFileVer + ",最新版本是:" + NewestVer + ",确定要更新版本程序吗？点击关闭为取消更新,OK为确定更新！", "确定要更新版本程序吗？",win);
                if (className != null && className is bool)
                {
                    if ((bool)className == true)
                    {
                        string processName = "QuanoTec.UpgradeWin";
                        if (EV.IsWindows && Environment.Is64BitProcess && !Directory.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "runtimes")))
                        {
                            processName = "QuanoTec.UpgradeWinNative";
                        }
                        Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, processName + (EV.IsWindows ? ".exe" : "")));
                        CPF.Platform.Application.Exit();

                    }
                }
            }
            else
            {
                CPF.Controls.MessageBox.ShowSync("当前版本已经是最新版本，无需更新！");
            }
        }

        internal void openHomeSite(Control ctr)
        {
            string url = "https://" + HomeSite;
            OpenUrl(url);

        }

        internal void modifyLocalConfig(Control ctr)
        {
            LocalConfigEdit.NewWin().ShowDialog(null);
        }

        internal void btn_dbReplace_Click(object sender)
        {
            FormReplaceDb.NewWin().ShowDialog(null);
        }


        internal void btn_Print_Click(object sender)
        {
            FormPrint.NewWin().ShowDialog(null);
        }

        internal void btn_AppPackage_Click(object sender)
        {
            FormAppPackage.NewWin().ShowDialog(null);
        }

        internal void btn_Plugin_Click(object sender)
        {
            FormAppPlugin.NewWin().ShowDialog(null);
        }
        internal void btn_ImportFunction_Click(object sender)
        {
            FormImportFunction.NewWin().ShowDialog(null);
        }



        internal void btn_SharpToJava_Click(object sender)
        {
            FormCodeConvert.NewWin(CodeConvertType.SharpToJava).ShowDialog(null);
        }

        internal void btn_JavaToPHP_Click(object sender)
        {
            FormCodeConvert.NewWin(CodeConvertType.JavaToPHP).ShowDialog(null);
        }


        internal void btn_sqlReplace_Click(object sender)
        {
            FormReplaceSql.NewWin().ShowDialog(null);
        }

        internal void btn_reName_Click(object sender)
        {
            FormReName.NewWin().ShowDialog(null);
        }

        internal void btn_SiteStatic_Click(object sender)
        {
            FormSiteStatic.NewWin().ShowDialog(null);
        }

        internal void btn_ExportSetup_Click(object sender)
        {
            FormExportSetup.NewWin().ShowDialog(null);
        }

        internal void btn_RefreshPlugin_Click(object sender)
        {
            FrameRegister.RefreshPlugin();
            MessageBox.Show("刷新完成，重启应用生效！");
        }

        internal void btn_DownLoad_Click(object sender)
        {
            FormDownLoad.NewWin().ShowDialog(null);
        }

        /// <summary>
        /// Copies the current project into a new SysProject with a fixed name and title and lets
        /// the user edit it in Add mode. On confirmation it registers a local record with IsListen
        /// true, saves the local config and reloads the project list. The copy is not added to
        /// EV.ProjectList here.
        /// </summary>
        internal void btn_CopyCreateProject_Click(Control ctr)
        {
            #region 从当前的复制一份，为一个新项目

            Window win = ctr.Root as Window;

            int curProjectId = EV.CurProjectId;
            string newName = "newprojname";
            string newTitle = "新的项目名称";

            ProjectTool projectTool1 = new ProjectTool();
            SysProject fromPorject = projectTool1.GetProject(curProjectId);
            SysProject newProject = projectTool1.CopyCreateProject(fromPorject, newName, newTitle);
            ProjectModel nav = new ProjectModel();
            nav.SProject = newProject;
            nav.Formstatus = FormStatus.Add;
            nav.Load(nav.SProject);

            FormProjectEdit formSet = new FormProjectEdit()
            {
                DataContext = nav,
                CommandContext = nav
            };


            object result = formSet.ShowDialogSync(win);
            if (result != null && result is ProjectModel)
            {
                ProjectModel returnP = result as ProjectModel;

                SysProjectLocal projLocal = new SysProjectLocal();
                projLocal.ProjectId = returnP.SProject.ProjectId;
                projLocal.IsListen = true;
                EV.ProjectLocalList.Add(projLocal);
                Config.SaveProjectLocalConfig(EV.LocalConfig);

                LoadProjectList();
                MessageBox.Show("复制创建成功！");
            }

            #endregion
        }
        /// <summary>
        /// Runs in a progress dialog. The StringBuilder collects details, but only success or
        /// failure is shown before the form closes.
        /// </summary>
        internal void btn_ConvertProjectSql_Click(Control ctr)
        {
            Window win = ctr.Root as Window;
            TaskShowFormModel navModel = new TaskShowFormModel();


            var taskShowForm = TaskShowForm.NewWin(navModel);
            navModel.DelTaskshowProcess = (logWriter) =>
            {
                StringBuilder sb = new StringBuilder();
                if (GenTemplates.ConvertProjectSql(sb, logWriter))
                {
                    MessageBox.ShowSync("生成成功");
                }
                else
                {
                    MessageBox.ShowSync("生成失败");
                }

                taskShowForm.closeWin(win);
            };

            taskShowForm.ShowDialogSync(win);
        }

        internal void btn_ConvertCfgSql_Click(Control ctr)
        {
            Window win = ctr.Root as Window;
            TaskShowFormModel navModel = new TaskShowFormModel();


            var taskShowForm = TaskShowForm.NewWin(navModel);
            navModel.DelTaskshowProcess = (logWriter) =>
            {
                StringBuilder sb = new StringBuilder();
                if (GenTemplates.ConvertCfgSql(sb, logWriter))
                {
                    MessageBox.ShowSync("生成成功");
                }
                else
                {
                    MessageBox.ShowSync("生成失败");
                }

                taskShowForm.closeWin(win);
            };

            taskShowForm.ShowDialogSync(win);
        }

        internal void btn_ScriptToGenCode_Click(Control ctr)
        {
            FormScriptToGenCode.NewWin().Show();
        }

        /// <summary>
        /// Shows a pass message when the check status is OK, otherwise the collected message
        /// content.
        /// </summary>
        internal void btn_CheckErrors_Click(Control ctr)
        {
            var mesErrors = LoadGenData.CheckErrors();
            if (mesErrors.IsStatusOk())
            {
                MessageBox.ShowSync("检查通过");
            }
            else
            {
                MessageBox.ShowSync(mesErrors.MsgContent);
            }
        }
        
        /// <summary>
        /// On success, resultMsg holds a folder path that is opened in explorer; on failure a
        /// message is shown. The form closes in both cases.
        /// </summary>
        internal void btn_ConvertCurProjectToTemplate_Click(Control ctr)
        {
            
            Window win = ctr.Root as Window;
            TaskShowFormModel navModel = new TaskShowFormModel();
            

            var taskShowForm = TaskShowForm.NewWin(navModel);
            navModel.DelTaskshowProcess = (logWriter) =>
            {
                StringBuilder sb = new StringBuilder();
                string resultMsg = "";
                if (GenTemplates.ConvertCurProjectToTemplate(sb, ref resultMsg, logWriter))
                {
                    Process.Start("explorer.exe", resultMsg);

                }
                else
                {
                    MessageBox.ShowSync("生成失败");
                }

                taskShowForm.closeWin(win);
            };

            taskShowForm.ShowDialogSync(win);

        }

        internal void btn_GenSql_Click(object sender)
        {
            FormGenSql.NewWin().Show();
        }
        /// <summary>
        /// sb collects the error text that is shown when the operation reports failure.
        /// </summary>
        internal void btn_GenPluginToDb_Click(object sender)
        {
            
            StringBuilder sb = new StringBuilder();
            if (SaveCaseTemplateUtil.GenPluginToDb(sb))
            {
                MessageBox.ShowSync("成功");

            }
            else
            {
                MessageBox.ShowSync(sb.ToString());
            }
        }
        internal void btn_GenAppPackagesToDb_Click(object sender)
        {
            StringBuilder sb = new StringBuilder();
            if (SaveCaseTemplateUtil.GenAppPackagesToDb(sb))
            {
                MessageBox.ShowSync("成功");

            }
            else
            {
                MessageBox.ShowSync(sb.ToString());
            }
        }
        internal void btn_SoftInit_Click(object sender)
        {
            SoftInitForm.NewWin().Show();
        }

        internal void btn_PluginRelease_Click(object sender)
        {
            StringBuilder sb = new StringBuilder();
            if (FrameRegister.PluginRelease(sb))
            {
                MessageBox.ShowSync("成功");

            }
            else
            {
                MessageBox.ShowSync(sb.ToString());
            }
        }

        /// <summary>
        /// SingleFileLoad fills the file lists once before the window opens, and this model serves
        /// as the window's data and command context.
        /// </summary>
        internal void btn_WinSingleFile_Click(object sender)
        {
            SingleFileLoad();
            new WinSingleFile()
            {
                DataContext = this,
                CommandContext = this
            }.ShowDialog(null);
        }

        internal void btn_CopyToTemplate_Click(object sender)
        {
            GenCodeCore(LoadGenDataType.CopyToTemplate,"CopyToTemplate", "CopyToTemplate");
        }
        /// <summary>
        /// Reads version_code from sys_global for every project in state 9, using that project's
        /// primary database. A failing project adds its error line and the loop continues, so one
        /// message lists all results.
        /// </summary>
        internal void btn_AllProjectVersion_Click(object sender)
        {
            StringBuilder sb = new StringBuilder();
            string strtable = "version_code";
            foreach (SysProject project in EV.ProjectList)
            {
                if (project.getProjectState() == 9)
                {
                    try
                    {

                        SysSetDatabase db = EV.GetProjectPrimaryDB(project);
                        DataTable dt = LoadGenData.SelectSql($"select {strtable} from sys_global", db);
                        string versionCode = DbUtil.GetRowStringValue(dt.Rows[0], strtable);
                        sb.AppendLine(project.Name + " " + versionCode);
                        TmpTest.TestOnAllProjectVersion(project, versionCode, dt, db, sb);

                    }
                    catch (Exception ex)
                    {
                        sb.AppendLine(project.Name + " " + ex.Message);
                    }
                }
            }
            MessageBox.Show(sb.ToString());

        }


        /// <summary>
        /// Builds parallel filter lists. Position 0 is 1000 with the all label, followed by each
        /// project state id and text from the state pick list. Example: states 0 and 9 give [1000,
        /// 0, 9]. SelectProjectList receives the id at the selected position.
        /// </summary>
        internal void InitProjectListModel()
        {

            ZmHash projectStateHash = new SysProjectService().getSelectKeyValues("projectState");

            ProjectStateDisplayList = new List<string>();
            ProjectStateList = new List<int>();

            ProjectStateList.Add(1000);
            ProjectStateDisplayList.Add("全部");
            foreach (string key in projectStateHash.Keys)
            {
                ProjectStateList.Add(Convert.ToInt32(key));
                ProjectStateDisplayList.Add(projectStateHash.GetStringValue(key));
            }
        }

        internal List<string> ProjectStateDisplayList { get; set; }
        internal List<int> ProjectStateList { get; set; }
        internal int ProjectStateSelectIndex { get; set; }
        internal Collection<ProjectModel> ProjectList { get; set; }
        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="taskList"></param>
        private void BindProject(ZmHashList taskList)
        {
            // Each row hash becomes a SysProject and a ProjectModel that keeps it in SProject. An
            // empty result sets ProjectList to null rather than to an empty collection.
            Collection<ProjectModel> projectList = new Collection<ProjectModel>();
            foreach (ZmHash hash in taskList)
            {
                SysProject project = new SysProject();
                project.FormHash(hash);
                ProjectModel navModel = new ProjectModel()
                {
                    ProjectId = project.getProjectId()
                        ,
                    DisplayFullName = DisplayNameByProject(project),
                    CreateType_text = project.getCreateType_text()
                        ,
                    FirstSpace = project.getFirstSpace()
                        ,
                    Name = project.getName(),
                    Title = project.getTitle()
                        ,
                    ProjectState = project.getProjectState(),
                    ACV_text = project.getProjectState_text(),

                    IDT = project.getCreateTime()

                };
                
                navModel.SProject = project;
                projectList.Add(navModel);
            }
            if (projectList.Count > 0)
            {
                ProjectList = projectList;
            }
            else
            {
                ProjectList = null;
            }
        }

        private void ProjectState_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Turns the combo position into a state id through the parallel ProjectStateList, then
            // queries the projects for that state.
            int taskState = ProjectStateList[ProjectStateSelectIndex];
            SelectProjectList(taskState);
        }
        // <summary>
        /// 加载
        /// </summary>
        internal void LoadProjectList()
        {
            // 1000 is the all-states id that InitProjectListModel places first.
            SelectProjectList(1000);
        }
        private void SelectProjectList(int taskState)
        {
            ProjectTool taskTool = new ProjectTool();
            ZmHashList taskList = taskTool.GetALLProject(taskState);
            BindProject(taskList);
        }

        // <summary>
        /// 删除
        /// </summary>
        internal void btn_DeleteProject_Click(ProjectModel project,MainWin win)
        {
            // Proceeds only when ShowSync returns the bool true. Deletion is refused when
            // EV.ProjectList has fewer than two entries, so at least one project always remains.
            SysProject selectDbProject = project.SProject;
            object className = CPF.Controls.MessageBox.ShowSync("确定要删除项目吗？点击关闭为取消删除,OK为确定删除！");
            if (className != null && className is bool)
            {
                if ((bool)className == true)
                {
                    if(EV.ProjectList.Count < 2)
                    {
                        MessageBox.Show("唯一的项目不能删除！");
                        return;
                    }
                    ProjectTool projectTool1 = new ProjectTool();

                    StringBuilder sb = new StringBuilder();
                    if (projectTool1.Delete(selectDbProject.getProjectId(), sb))
                    {
                        MessageBox.Show("删除成功！");
                        LoadProjectList();
                        // The environment lists are updated by hand after the database delete: the
                        // project and its local record are removed, and the current project moves
                        // to the first remaining one when it was the one deleted, with that choice
                        // saved.
                        var projectItem = EV.FindProjectById(selectDbProject.getProjectId());
                        if (projectItem != null)
                        {
                            EV.ProjectList.Remove(projectItem);
                        }

                        var projectLocal = EV.FindProjectLocalByProjectId(selectDbProject.getProjectId());
                        if (projectLocal != null)
                        {
                            EV.ProjectLocalList.Remove(projectLocal);
                            Config.SaveProjectLocalConfig(EV.LocalConfig);
                        }
                        
                        
                        if(EV.CurProject != null && EV.CurProject.getProjectId() == selectDbProject.getProjectId())
                        {
                            EV.CurProject = EV.ProjectList[0];
                            Config.SaveCurProjectId(EV.CurProject.getProjectId());
                        }

                        // Resynchronises the selection and reloads both pages, because the current
                        // project may have changed.
                        LoadAfterCurProjctChanged();
                        LoadForCurProjectChanged();
                        
                    }
                    else
                    {
                        MessageBox.Show(sb.ToString());
                    }
                }
            }
        }
        private void btn_Deploy_Click(ProjectModel project, MainWin win)
        {
            // Checks the project quota and asks for confirmation, then deploys in a progress
            // dialog with an InitConfig built from a fresh database copy of the project.
            // Exceptions are folded into retMsg and leave isSucc false. Success stores state 9;
            // failure stores 100 and shows retMsg.
            ProjectTool taskTool = new ProjectTool();

            if (taskTool.CheckProjectCount(false) == false)
            {
                MessageBox.ShowSync("当前项目数量已经超过了套餐约定的数量、不能再部署项目了");
                return;
            }
            object className = CPF.Controls.MessageBox.ShowSync("确定要部署项目吗？点击关闭为取消部署,OK为确定部署！");
            if (className != null && className is bool)
            {
                if ((bool)className == true)
                {
                    TaskShowFormModel navModel = new TaskShowFormModel();



                    var taskShowForm = TaskShowForm.NewWin(navModel);
                    navModel.DelTaskshowProcess = (logWriter) =>
                    {

                        #region 执行部署
                        SysProject selectDbProject = project.SProject;
                        SysProject dbProject = taskTool.GetProject(selectDbProject.getProjectId());

                        SoftInitTool softInitTool = new SoftInitTool();
                        InitConfig initConfig = softInitTool.InitConfigFromProject(dbProject);

                        StringBuilder retMsg = new StringBuilder();
                        bool isSucc = false;
                        try
                        {

                            isSucc = softInitTool.Deploy(initConfig, retMsg, logWriter);
                        }
                        catch (Exception ex)
                        {
                            retMsg.AppendLine(ex.ToString());
                        }

                        if (isSucc == true)
                        {
                            taskTool.UpdateACV(dbProject.ProjectId, 9);

                            // Deploying the running project needs a restart, and RestartFormStart
                            // is dispatched to the main thread from the task delegate. For any
                            // other project the list is reloaded, and the state text changes only
                            // when that project is the current one.
                            if (EV.CurProjectId == dbProject.ProjectId)
                            {
                                MessageBox.ShowSync("部署成功，重启程序生效，现在将自动重启程序！");


                                taskShowForm.closeWin(win);

                                Dispatcher.MainThread.Invoke(() =>
                                {
                                    RestartFormStart();
                                });
                            }
                            else
                            {
                                MessageBox.ShowSync("部署成功！");
                                taskShowForm.closeWin(win);
                                LoadProjectList();
                                if (CurProject.ProjectId  == selectDbProject.getProjectId())
                                {
                                    ProjectState_text = "完成";
                                }
                            }
                           
                        }
                        else
                        {
                            taskTool.UpdateACV(dbProject.ProjectId, 100);
                            MessageBox.ShowSync(retMsg.ToString());
                            taskShowForm.closeWin(win);
                            if (CurProject.ProjectId == selectDbProject.getProjectId())
                            {
                                ProjectState_text = "出错";
                            }
                        }

                        #endregion
                    };

                    taskShowForm.ShowDialogSync(win);

                    

                }
            }
        }

        internal void DeployOrUnDeployClick(ProjectModel project, MainWin win)
        {
            // State 0 is the value undeploy stores, so it leads to deploy; any other state asks to
            // undeploy. Closing the prompt or declining shows the cancelled message.
            if (project.ProjectState == 0)
            {
                btn_Deploy_Click(project, win);
            }
            else
            {
                //部署完成再卸载才有意义
                object className = CPF.Controls.MessageBox.ShowSync("确定要卸载项目吗？点击关闭为取消卸载,OK为确定卸载！");
                if (className != null && className is bool)
                {
                    if ((bool)className == true)
                    {
                        btn_UnDeploy_Click(project, win);
                        return;
                    }
                }
                MessageBox.Show("卸载已经取消");
            }
        }

        private void btn_UnDeploy_Click(ProjectModel project, MainWin win)
        {
            // Mirrors deploy but calls UnDeploy. Success stores 0 and failure 100, and undeploying
            // the running project restarts the program through the main thread.
            TaskShowFormModel navModel = new TaskShowFormModel();


            var taskShowForm = TaskShowForm.NewWin(navModel);
            navModel.DelTaskshowProcess = (logWriter) =>
            {

                #region 执行卸载

                SysProject selectDbProject = project.SProject;
                ProjectTool taskTool = new ProjectTool();
                SysProject dbProject = taskTool.GetProject(selectDbProject.getProjectId());

                SoftInitTool softInitTool = new SoftInitTool();
                //---卸载和部署用的是同一个实体
                InitConfig initConfig = softInitTool.InitConfigFromProject(dbProject);

                StringBuilder retMsg = new StringBuilder();
                bool isSucc = false;
                try
                {
                    isSucc = softInitTool.UnDeploy(initConfig, retMsg, logWriter);
                }
                catch (Exception ex)
                {
                    retMsg.AppendLine(ex.ToString());
                }


                if (isSucc == true)
                {
                    taskTool.UpdateACV(dbProject.ProjectId, 0);

                    if (EV.CurProjectId == dbProject.ProjectId)
                    {
                        MessageBox.ShowSync("卸载成功，重启程序生效，现在将自动重启程序！");
                        taskShowForm.closeWin(win);

                        Dispatcher.MainThread.Invoke(() =>
                        {
                            RestartFormStart();
                        });
                    }
                    else
                    {
                        MessageBox.ShowSync("卸载成功！");
                        taskShowForm.closeWin(win);
                        if (CurProject.ProjectId == selectDbProject.getProjectId())
                        {
                            ProjectState_text = "未部署";
                        }
                        LoadProjectList();
                    }
                }
                else
                {
                    taskTool.UpdateACV(dbProject.ProjectId, 100);
                    MessageBox.ShowSync(retMsg.ToString());
                    taskShowForm.closeWin(win);
                    if (CurProject.ProjectId == selectDbProject.getProjectId())
                    {
                        ProjectState_text = "出错";
                    }
                }
                #endregion
            };

            taskShowForm.ShowDialogSync(win);

        }
        // <summary>
        /// 编辑修改
        /// </summary>
        internal void EditClick(ProjectModel project, MainWin win)
        {


            // Reloads the project by id from the database instead of editing the SProject held by
            // the list row.
            ProjectTool projectTool = new ProjectTool();
            var selectDbProject = projectTool.GetProject(project.ProjectId);

            EditClickCore(selectDbProject, win);
        }

        private void EditClickCore(SysProject selectDbProject, MainWin win)
        {
            // Edits the project in Edit mode; only a ProjectModel result reloads the list.
            ProjectModel nav = new ProjectModel();
            nav.Formstatus = FormStatus.Edit;
            nav.SProject = selectDbProject;
            nav.Load(selectDbProject);

            FormProjectEdit formSet = new FormProjectEdit()
            {
                DataContext = nav,
                CommandContext = nav
            };


            object result = formSet.ShowDialogSync(win);
            if (result != null && result is ProjectModel)
            {
                LoadProjectList();
            }

        }

        private void btn_AiCreateProject_Click(MainWin win)
        {
            // Runs the quota check for creation, then requires the quick-create dialog to return
            // an InitDataContent, which seeds createProject.
            if (new ProjectTool().CheckProjectCount(true) == false)
            {
                MessageBox.ShowSync("创建的项目数量已经超过了套餐约定的数量、不能再创建项目了");
                return;
            }
            object res = FormLib.Tests.FastCreateFun.NewWin().ShowDialogSync(win);
            if(res != null &&  res is InitDataContent)
            {
                InitDataContent navModel = res as InitDataContent;
                createProject(win, true, navModel);
            }
        }

        // <summary>
        /// 创建
        /// </summary>
        private void btn_CreateProject_Click(MainWin win)
        {
            // Same quota check, then creation without seed data.
            if (new ProjectTool().CheckProjectCount(true) == false)
            {
                MessageBox.ShowSync("创建的项目数量已经超过了套餐约定的数量、不能再创建项目了");
                return;
            }
            createProject(win,false,null);
        }

        private void createProject(MainWin win,bool isInitJson, InitDataContent initContent)
        {
            // Creates a project with default values, optionally seeded from InitDataContent, and
            // opens the edit form in Add mode after setDefaultDbSqlite. On confirmation it adds
            // the project to EV.ProjectList, makes it current when none was, clears NoProjects,
            // registers a listening local record, saves the config and reloads both pages.
            ProjectModel nav = new ProjectModel();
            nav.SProject = new SysProject();
            
            nav.InsertDefault(nav.SProject);
            nav.Formstatus = FormStatus.Add;
            if(isInitJson == true)
            {
                var proj = nav.SProject;
                // The whole InitDataContent is stored as JSON on the first role point of the new
                // project.
                proj.SysRolepoint[0].InitJsonConfig = initContent.ToJson();
                string title = initContent.Name;
                
                string name = "";

                SysSetTableController.BaiduFanyiOrPingYin(title, ref name);
                // A derived name longer than 10 characters is split at an uppercase letter. The
                // search runs backwards from position Length-10, so the Name part keeps at least
                // 10 characters. Text before that letter becomes ProductSpace and the rest becomes
                // Name, both lower-cased. Example: OrderManageSystem (17 characters) starts at 7
                // and finds M at 5, giving Name managesystem and ProductSpace order. An uppercase
                // letter only at 0, or none at all, falls back to the whole name with an
                // ns-prefixed ProductSpace.
                if (name.Length > 10)
                {
                    int cutCount = 0;
                    for (int i = name.Length-10; i >= 0; i--)
                    {
                        if (char.IsUpper(name[i]))
                        {
                            cutCount = i;
                            break;
                        }
                    }
                    if(cutCount > 0)
                    {
                        proj.Name = name.Substring(cutCount).ToLower();
                        proj.ProductSpace= name.Substring(0, cutCount).ToLower();
                    }
                    else
                    {
                        proj.Name = name.ToLower();
                        proj.ProductSpace = "ns" + name.ToLower();
                    }
                   

                }
                else
                {
                    proj.Name = name.ToLower();
                    proj.ProductSpace = "ns" + name.ToLower();
                }
                proj.Title = title;
                proj.MainBusDbName = proj.Name;
                proj.ModeType = 1;
            }
            nav.Load(nav.SProject);
            nav.setDefaultDbSqlite();

            FormProjectEdit formSet = new FormProjectEdit()
            {
                DataContext = nav,
                CommandContext = nav
            };


            object result = formSet.ShowDialogSync(win);
            if (result != null && result is ProjectModel)
            {
                LoadProjectList();

                ProjectModel returnP = result as ProjectModel;

                EV.ProjectList.Add(returnP.SProject);
                if (EV.CurProject == null)
                {
                    EV.CurProject = returnP.SProject;
                }
                if(NoProjects == true)
                {
                    NoProjects = false;
                }
                SysProjectLocal projLocal = new SysProjectLocal();
                projLocal.ProjectId = returnP.SProject.ProjectId;
                projLocal.IsListen = true;
                EV.ProjectLocalList.Add(projLocal);
                Config.SaveProjectLocalConfig(EV.LocalConfig);

                LoadAfterCurProjctChanged();
                LoadForCurProjectChanged();
                    
            }
        }

        /// <summary>
        /// Builds the task filter the same way as the project filter: 1000 with the all label
        /// first, then the ids and texts of the TaskState pick list.
        /// </summary>
        internal void InitSysTaskListModel()
        {

            TaskTool taskTool = new TaskTool();


            ZmHash taskStateHash = taskTool.getSelectKeyValues("TaskState");

            TaskStateDisplayList = new List<string>();
            TaskStateList = new List<int>();

            TaskStateList.Add(1000);
            TaskStateDisplayList.Add("全部");
            foreach (string key in taskStateHash.Keys)
            {
                TaskStateList.Add(Convert.ToInt32(key));
                TaskStateDisplayList.Add(taskStateHash.GetStringValue(key));
            }
        }

        internal List<string> TaskStateDisplayList { get; set; }
        internal List<int> TaskStateList { get; set; }



        private void FormTaskLoad()
        {
            SelectTaskList(1000);
        }

        internal Collection<SysTaskModel> TaskList { get; set; }
        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="taskList"></param>
        private void BindTask(ZmHashList taskList)
        {
            // Display fields come straight from the row hash, while state, type and sub-params
            // come from a SysTask parsed from the same hash. An empty result sets TaskList to
            // null.
            Collection<SysTaskModel> list = new Collection<SysTaskModel>();
            foreach (ZmHash hash in taskList)
            {
                SysTaskModel navModel = new SysTaskModel()
                {
                    TaskTypeText = hash.GetStringValue("taskTypeText"),
                    Name = hash.GetStringValue("name"),
                    TaskParams = hash.GetStringValue("taskParams"),
                    TaskStateText = hash.GetStringValue("taskStateText"),
                    TaskMsg = hash.GetStringValue("taskMsg"),
                    CreateTime = hash.GetStringValue("createTime"),
                    TaskId = hash.GetIntValue("taskId")
                };
                SysTask project = new SysTask();
                project.FormHash(hash);
                navModel.sysTask = project;

                navModel.TaskState = project.getTaskState();
                navModel.TaskType = project.getTaskType();
                navModel.SubParams = project.getSubParams();
                
                list.Add(navModel);
            }
            if (list.Count > 0)
            {
                TaskList = list;
            }
            else
            {
                TaskList = null;
            }
        }

        internal void tabMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The tab index is used as a position in TaskStateList, so the tab order must match
            // that list, with the all entry first.
            int taskState = TaskStateList[tabMainSelectedIndex];
            SelectTaskList(taskState);
        }


        internal void RefreshTaskList()
        {
            int taskState = TaskStateList[tabMainSelectedIndex];
            SelectTaskList(taskState);
        }
        internal int tabMainSelectedIndex { get; set; }

        private void SelectTaskList(int taskState)
        {
            TaskTool taskTool = new TaskTool();
            ZmHashList taskList = taskTool.GetALLTask(taskState);
            BindTask(taskList);
        }

        internal void btn_Detail_Click(SysTaskModel project,MainWin win)
        {
            FormTaskDetail formSet = new FormTaskDetail()
            {
                DataContext = project,
                CommandContext = project
            };


            formSet.ShowDialog(null);
        }
        internal void btn_Down_Click(SysTaskModel project, MainWin win)
        {
            // Opens the path stored in the task's sub-params in explorer.
            string pth = project.sysTask.getSubParams();
           
            Process.Start("explorer.exe", pth);
        }

        internal void btn_Exec_Click(SysTaskModel project, MainWin win)
        {


            // Runs one task with DellogWriter as progress sink. On failure it shows the error and
            // refreshes; on success it reloads through the tab handler for the current tab's
            // state.
            SysTask dbProject = project.sysTask;
            TaskTool taskTool = new TaskTool();

            StringBuilder retMsg = new StringBuilder();
            if (taskTool.ExecOne(dbProject, retMsg, DellogWriter)==false)
            {
                MessageBox.Show(retMsg.ToString());
                RefreshTaskList();
                return;
            }

            tabMain_SelectedIndexChanged(null, null);
        }

        internal void btn_Delete_Task_Click(SysTaskModel project, MainWin win)
        {
            SysTask selectDbProject = project.sysTask;
            
            // Deletes the task and refreshes the list for the current tab on success; otherwise it
            // shows the collected error text.
            TaskTool projectTool1 = new TaskTool();
            StringBuilder retMsg = new StringBuilder();
            if (projectTool1.Delete(selectDbProject.getTaskId(), retMsg))
            {
                MessageBox.Show("删除成功！");
                RefreshTaskList();
            }
            else
            {
                MessageBox.Show(retMsg.ToString());
            }
        }

        private void btn_CreateTask_Click(object sender)
        {
           // Adds two init tasks and one form generation task with a fixed key for the current
           // project. All three calls share sb, and only the result of the last AddInitTask
           // decides which message appears.
           TaskTool taskTool=new TaskTool();
            StringBuilder sb=new StringBuilder();
            taskTool.AddInitTask("5", true, true,sb);
            taskTool.AddGenTask(LoadGenDataType.Form, "62f7ba1e9407422f85bd6f94a26850a3", true, EV.CurProjectId,sb);

            if(taskTool.AddInitTask("5", true, false, sb) == true)
            {
                MessageBox.Show("创建成功！");
                FormTaskLoad();
                
            }
            else
            {
                MessageBox.Show(sb.ToString());
              
            }
        }
        
        private void btn_ExecAll_Click(object sender)
        {
            // Runs every task with DellogWriter. On failure it shows the error and refreshes; on
            // success it reloads through the tab handler.
            TaskTool taskTool = new TaskTool();
            StringBuilder sb = new StringBuilder();
            if (taskTool.ExecAll(sb, DellogWriter) == false)
            {
                MessageBox.Show(sb.ToString());
                RefreshTaskList();
                return;
            }

            tabMain_SelectedIndexChanged(null, null);
        }
    }



}
