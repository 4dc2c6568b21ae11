using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using CPF;
using CPF.Controls;
using CPF.Platform;
using com.jalvanix.ixritec.cpfcef;
using Microsoft.Data.Sqlite;
using QuanoTec.AppTools;
using QuanoTec.FormLib;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Util;
using Xunit;
using EV = QuanoTec.Sys.Global.AppEnvironment;

namespace Program.Tests
{
    /// <summary>
    /// The desktop designer (QuanoTec.FormLib): MainWin with its seven tabs on the CPF stand-in,
    /// and each job from its button to the model code, as far as the hidden strings let it. The
    /// SQL the core builds is made of hidden keys, so a job that reaches the project database
    /// ends there with the database's refusal; the tests check what is computed before that.
    /// </summary>
    [Collection("SettingsFile")]
    public class DesktopTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "desktop-tests-" + Guid.NewGuid().ToString("N"));
        private readonly StringWriter output = new StringWriter();
        private readonly TextWriter stdout = Console.Out;

        public DesktopTests()
        {
            Directory.CreateDirectory(dir);
            ProjectSettings.Write(Path.Combine(dir, "platform.db"), dir);
            Config.Init();
            EV.CurProject = null;
            // message boxes write their text to the console
            Console.SetOut(output);
        }

        public void Dispose()
        {
            Console.SetOut(stdout);
            MessageBox.Answer = null;
            File.Delete(AppsettingsUtil.AppsettingsPath);
            SetProjectList(null);
            EV.CurProject = null;
            SqliteConnection.ClearAllPools();
            Directory.Delete(dir, true);
        }

        static void SetProjectList(List<SysProject> list)
        {
            typeof(EV).GetField("_projectList", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, list);
        }

        /// <summary>
        /// MainWin.NewWin's model as far as Init gets: Init first reads the project-state pick
        /// list, whose name is a hidden key, so the lists it fills from the pick lists and the
        /// project database stay empty and nothing is selected in them (a selection would run
        /// the project or task list query again while the window is built).
        /// </summary>
        static MainModel NewModel()
        {
            var model = new MainModel();
            Assert.Throws<KeyNotFoundException>(() => model.Init());
            model.GenCodeInit();
            model.ProjectStateSelectIndex = -1;
            model.tabMainSelectedIndex = -1;
            return model;
        }

        static MainWin Open(MainModel model)
        {
            var win = new MainWin { DataContext = model, CommandContext = model };
            Application.Run(win);
            return win;
        }

        static List<TabItem> Tabs(MainWin win)
        {
            return win.FindPresenterByName<TabControl>("mainTabControl").Items.Cast<TabItem>().ToList();
        }

        static void Click(UIElement root, string text)
        {
            var button = root.Find<Button>().First(b => (b.Content as string) == text);
            var e = new RoutedEventArgs(button);
            button.RaiseEvent(ref e, "Click");
        }

        /// <summary>Clicks and gives what the command threw (unwrapped), or null.</summary>
        static Exception ClickFails(UIElement root, string text)
        {
            Exception ex = Record.Exception(() => Click(root, text));
            while (ex is TargetInvocationException && ex.InnerException != null) ex = ex.InnerException;
            return ex;
        }

        SysProject Project(int id)
        {
            return new SysProject
            {
                ProjectId = id, Name = "shop" + id, Title = "商店", FirstSpace = "zz", ProductSpace = "desk",
                CfgDbType = DatabaseType.SQLite, CfgDataSource = Path.Combine(dir, "cfg.db"),
            };
        }

        static ProjectModel Row(SysProject p)
        {
            return new ProjectModel { ProjectId = p.ProjectId, Name = p.Name, SProject = p };
        }

        /// <summary>
        /// QuanoTec.FormStart starts as the README says (registrations, Config.Init from the
        /// settings file, the platforms, the plug-in services) and then asks the project
        /// database for the project version, to choose between the upgrade window and MainWin;
        /// that query is made of hidden keys, so the start ends there.
        /// </summary>
        [Fact]
        public void FormStartStopsAtTheProjectVersionQuery()
        {
            var psi = new System.Diagnostics.ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet")
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
            };
            psi.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "QuanoTec.FormStart.dll"));
            psi.Environment.Remove("DISPLAY");
            psi.Environment.Remove("WAYLAND_DISPLAY");
            using var process = System.Diagnostics.Process.Start(psi);
            var stdoutText = process.StandardOutput.ReadToEndAsync();
            string error = process.StandardError.ReadToEnd();
            if (!process.WaitForExit(60000))
            {
                process.Kill(true);
                Assert.Fail("QuanoTec.FormStart did not end");
            }

            Assert.NotEqual(0, process.ExitCode);
            Assert.Contains("SqliteException", error);
            Assert.Contains("CheckProjectIsNeedUpgrade", error);
            Assert.DoesNotContain("FileNotFoundException", error);
        }

        /// <summary>
        /// 创建: the button first checks the licence's project allowance; this machine has no
        /// licence, so creating stops in that check (the licence level of no licence) before the
        /// project count is read, and the list is left as it was.
        /// </summary>
        [Fact]
        public void CreateButtonStopsAtTheLicenceAllowance()
        {
            var model = NewModel();
            MainWin win = Open(model);

            Exception ex = ClickFails(Tabs(win)[1], "创建");

            Assert.IsType<NullReferenceException>(ex);
            Assert.Contains("AppEnvironment.get_CurLicenseLevel", ex.StackTrace);
            Assert.Contains("ProjectTool.CheckProjectCount", ex.StackTrace);
            Assert.Null(model.ProjectList);
        }

        /// <summary>
        /// The create dialog as the 创建 button fills it: defaults from ProjectTool, Add status;
        /// saving without a name is refused and the dialog gives no result.
        /// </summary>
        [Fact]
        public void CreateDialogRefusesAProjectWithoutName()
        {
            var nav = new ProjectModel { SProject = new SysProject() };
            nav.InsertDefault(nav.SProject);
            nav.Formstatus = FormStatus.Add;
            var form = new FormProjectEdit { DataContext = nav, CommandContext = nav };
            form.ShowDialogSync();

            Click(form, "保存");

            Assert.False(string.IsNullOrEmpty(nav.SProject.DomainDesign));
            Assert.Contains("项目名称不能为空！", output.ToString());
            Assert.Null(form.DialogResult);
        }

        /// <summary>
        /// 保存 in the create dialog, filled as a user fills it, copies the form into the new
        /// project (a SQLite database named after it) and then asks the project database
        /// whether the name is taken.
        /// </summary>
        [Fact]
        public void CreateDialogSaveCopiesTheFormIntoTheProject()
        {
            var nav = new ProjectModel { SProject = new SysProject(), Formstatus = FormStatus.Add };
            nav.InsertDefault(nav.SProject);
            nav.ProjectTemplateList = new com.jalvanix.ixritec.appcom.common.framework.ZmHashList();
            var terminal = new RolePointModel();
            terminal.InsertDefault(0);
            terminal.RolePoint.setLevelType(5);
            terminal.Load();
            nav.RolePointList = new Collection<RolePointModel> { terminal };
            nav.FirstSpace = "zz";
            nav.ProductSpace = "desk";
            nav.Name = "shop";
            nav.Title = "商店";
            nav.setDefaultDbSqlite();
            var form = new FormProjectEdit { DataContext = nav, CommandContext = nav };
            form.ShowDialogSync();

            Exception ex = ClickFails(form, "保存");

            Assert.IsType<SqliteException>(ex);
            Assert.Equal("shop", nav.SProject.Name);
            Assert.Equal("zz", nav.SProject.FirstSpace);
            Assert.Equal(DatabaseType.SQLite, nav.SProject.MainBusDbType);
            Assert.Equal("shop.db", nav.SProject.MainBusDataSource);
            Assert.Equal("shop", nav.SProject.MainBusDbName);
            Assert.Null(form.DialogResult);
        }

        /// <summary>编辑 in a project row re-reads that row's project (by its id) from the database.</summary>
        [Fact]
        public void EditButtonRereadsTheRowsProject()
        {
            var model = NewModel();
            model.ProjectList = new Collection<ProjectModel> { Row(Project(4711)) };
            MainWin win = Open(model);

            Exception ex = ClickFails(Tabs(win)[1], "编辑");

            Assert.IsType<SqliteException>(ex);
            Assert.Contains("4711", ex.Message);
        }

        /// <summary>删除 asks first; with no display its question is cancelled and nothing is deleted.</summary>
        [Fact]
        public void DeleteButtonIsCancelledAtItsQuestion()
        {
            var model = NewModel();
            SetProjectList(new List<SysProject> { Project(4711), Project(4712) });
            model.ProjectList = new Collection<ProjectModel> { Row(EV.ProjectList[0]) };
            MainWin win = Open(model);

            Assert.Null(ClickFails(Tabs(win)[1], "删除"));

            Assert.Contains("确定要删除项目吗", output.ToString());
            Assert.Equal(2, EV.ProjectList.Count);
        }

        /// <summary>删除 confirmed: the only project of the platform is never deleted.</summary>
        [Fact]
        public void DeleteButtonKeepsTheOnlyProject()
        {
            var model = NewModel();
            SysProject only = Project(4711);
            SetProjectList(new List<SysProject> { only });
            model.ProjectList = new Collection<ProjectModel> { Row(only) };
            MainWin win = Open(model);
            MessageBox.Answer = true;

            Assert.Null(ClickFails(Tabs(win)[1], "删除"));

            Assert.Contains("唯一的项目不能删除！", output.ToString());
            Assert.Single(EV.ProjectList);
        }

        /// <summary>With two projects, 删除 confirmed deletes the row's project by its id in the database.</summary>
        [Fact]
        public void DeleteButtonDeletesTheRowsProject()
        {
            var model = NewModel();
            SysProject first = Project(4711), second = Project(4712);
            SetProjectList(new List<SysProject> { first, second });
            model.ProjectList = new Collection<ProjectModel> { Row(first) };
            MainWin win = Open(model);
            MessageBox.Answer = true;

            Exception ex = ClickFails(Tabs(win)[1], "删除");

            Assert.IsType<SqliteException>(ex);
            Assert.Contains("4711", ex.Message);
            Assert.Equal(2, EV.ProjectList.Count);
        }

        /// <summary>
        /// A generation button (CommonCss: LoadGenDataType.AppCommonCss) first saves the settings
        /// shown in the tab to the project's config file, then runs the generator, which opens
        /// the project's configuration database (empty here); the failure ends in a message.
        /// </summary>
        [Fact]
        public void GenerateButtonSavesTheShownSettingsThenGenerates()
        {
            var model = NewModel();
            SysProject p = Project(4713);
            EV.CurProject = p;
            model.CurProject = p;
            model.cb_funkeySelectedIndex = -1;
            model.cbWebReactChecked = true;
            MainWin win = Open(model);
            string file = ProjectConfig.GetConfigfileFullPath(p);
            try
            {
                Assert.Null(ClickFails(Tabs(win)[2], "CommonCss"));

                var saved = new ProjectConfig().readconfigfileHash();
                Assert.Equal((int)LanguagePathType.WebReact, saved.GetIntValue("LanguagePathType"));
                Assert.Equal(-1, saved.GetIntValue("FunKeyIndex"));
                // the generator reads the project's configuration database (empty here) first
                Assert.Contains("SYS_GLOBAL", output.ToString());
            }
            finally
            {
                File.Delete(file);
            }
        }
            /// <summary>
        /// 导出md: the doc tab's choices (after GenDocLoad) go to the export, which opens the
        /// current project's configuration database and reads its global settings first; the
        /// database made here is empty, so the export ends there.
        /// </summary>
        [Fact]
        public void ExportDocsButtonOpensTheProjectsConfigDatabase()
        {
            var model = NewModel();
            SysProject p = Project(4714);
            EV.CurProject = p;
            model.CurProject = p;
            model.GenDocLoad();
            model.defaultExportDocsPathText = dir;
            MainWin win = Open(model);

            Exception ex = ClickFails(Tabs(win)[3], "导出md");

            Assert.IsType<SqliteException>(ex);
            Assert.Contains("SYS_GLOBAL", ex.Message);
            Assert.True(File.Exists(p.CfgDataSource));
        }

        MainModel TaskModel(int id)
        {
            var model = NewModel();
            var task = new SysTask();
            task.setTaskId(id);
            task.setTaskType(5);
            task.SetName("job1");
            model.TaskList = new Collection<SysTaskModel> { new SysTaskModel { TaskId = id, Name = "job1", sysTask = task } };
            return model;
        }

        /// <summary>
        /// 执行 in a task row runs the task with MainWin's log writer; a type with no handler
        /// fails, and the failure is stored on the task in the database.
        /// </summary>
        [Fact]
        public void RunTaskButtonLogsAndStoresTheResult()
        {
            MainModel model = TaskModel(4715);
            MainWin win = Open(model);

            Exception ex = ClickFails(Tabs(win)[4], "执行");

            Assert.Equal("任务开始准备执行job1", model.LogText);
            Assert.IsType<SqliteException>(ex);
            Assert.Contains("任务执行失败", ex.Message);
            Assert.Contains("4715", ex.Message);
        }

        /// <summary>删除 in a task row deletes that task by its id.</summary>
        [Fact]
        public void DeleteTaskButtonDeletesTheRowsTask()
        {
            MainModel model = TaskModel(4716);
            MainWin win = Open(model);

            Exception ex = ClickFails(Tabs(win)[4], "删除");

            Assert.IsType<SqliteException>(ex);
            Assert.Contains("4716", ex.Message);
            Assert.DoesNotContain("删除成功！", output.ToString());
        }

        /// <summary>Choosing a state in the task tab lists the tasks of that state from the database.</summary>
        [Fact]
        public void TaskStateChoiceListsTheTasks()
        {
            MainModel model = TaskModel(4717);
            model.TaskStateList = new List<int> { 1000 };
            model.TaskStateDisplayList = new List<string> { "全部" };
            MainWin win = Open(model);
            var states = Tabs(win)[4].Find<ComboBox>().Single();

            Exception ex = Record.Exception(() => states.SelectedIndex = 0);

            Assert.IsType<SqliteException>(ex?.InnerException ?? ex);
            Assert.Equal(0, model.tabMainSelectedIndex);
            Assert.Single(model.TaskList);
        }

        /// <summary>
        /// 本地配置 opens the local settings window; 保存 there writes the settings into the
        /// settings file, where the next start reads them.
        /// </summary>
        [Fact]
        public void LocalSettingsAreSavedToTheSettingsFile()
        {
            MainWin win = Open(NewModel());
            Assert.Null(ClickFails(Tabs(win)[6], "本地配置"));

            LocalConfigEdit edit = LocalConfigEdit.NewWin();
            var local = (LocalConfigModel)edit.DataContext;
            edit.ShowDialogSync(win);
            local.AiTypeSelectIndex = 2;
            local.AiReleaseSelectIndex = 1;
            local.DefaultPathJava = Path.Combine(dir, "java");
            Click(edit, "保存");

            Assert.Same(local, edit.DialogResult);
            Config.Init();
            SysLocalConfig saved = Config.LoadLocalConfig();
            Assert.Equal("baiduBce", saved.AiType);
            Assert.Equal("True", saved.AiRelease);
            Assert.Equal(Path.Combine(dir, "java"), saved.DefaultPathJava);
        }

        /// <summary>
        /// The Electron and UniApp folders chosen in the local settings window are saved with the
        /// others, and the window shows them again when it opens next.
        /// </summary>
        [Fact]
        public void LocalSettingsKeepTheElectronAndUniAppFolders()
        {
            LocalConfigEdit edit = LocalConfigEdit.NewWin();
            var local = (LocalConfigModel)edit.DataContext;
            edit.ShowDialogSync();
            local.DefaultPathElectron = Path.Combine(dir, "electron");
            local.DefaultPathUniApp = Path.Combine(dir, "uniapp");
            Click(edit, "保存");

            Config.Init();
            SysLocalConfig saved = Config.LoadLocalConfig();
            Assert.Equal(Path.Combine(dir, "electron"), saved.DefaultPathElectron);
            Assert.Equal(Path.Combine(dir, "uniapp"), saved.DefaultPathUniApp);
            var reopened = (LocalConfigModel)LocalConfigEdit.NewWin().DataContext;
            Assert.Equal(Path.Combine(dir, "electron"), reopened.DefaultPathElectron);
            Assert.Equal(Path.Combine(dir, "uniapp"), reopened.DefaultPathUniApp);
        }

        /// <summary>
        /// 检查更新 compares the core's file version with the version in the note.txt that
        /// QUANOTEC_UPGRADE_NOTE names (a local endpoint): a newer one is asked about with both
        /// versions; answered yes, QuanoTec.UpgradeWin of the program's folder starts and reads
        /// update.json from QUANOTEC_UPGRADE_FTP (none there, so it ends).
        /// </summary>
        [Fact]
        public void CheckUpdateAsksThenStartsTheUpgradeWindow()
        {
            string id = Guid.NewGuid().ToString("N");
            using var note = new PluginTests.RecordingEndpoint(System.Net.HttpStatusCode.OK, "{\"version\":\"99.0.0.1\"}");
            Environment.SetEnvironmentVariable("QUANOTEC_UPGRADE_NOTE", note.Url + "note.txt");
            Environment.SetEnvironmentVariable("QUANOTEC_UPGRADE_FTP", "ftp://127.0.0.1/upgrade/" + id + "/");
            MainWin win = Open(NewModel());
            MessageBox.Answer = true;
            try
            {
                Assert.Null(ClickFails(Tabs(win)[6], "检查更新"));

                string version = typeof(QuanoTec.Upgrade.UpgradeUtil).Assembly.GetCustomAttribute<AssemblyFileVersionAttribute>().Version;
                Assert.Contains("当前版本是:" + version + ",最新版本是:99.0.0.1", output.ToString());
                string logs = Path.Combine(AppContext.BaseDirectory, "logs");
                Func<bool> started = () => Directory.Exists(logs) && Directory.GetFiles(logs, "*(upgrade).txt", SearchOption.AllDirectories)
                    .Any(f => File.ReadAllText(f).Contains("upgrade/" + id + "/update.json"));
                ShellsTests.WaitFor(started, 30);
                Assert.True(started(), "QuanoTec.UpgradeWin was not started");
            }
            finally
            {
                Environment.SetEnvironmentVariable("QUANOTEC_UPGRADE_NOTE", null);
                Environment.SetEnvironmentVariable("QUANOTEC_UPGRADE_FTP", null);
            }
        }

        /// <summary>
        /// 实用工具 → 导出打包 → 保存并导出 with the default green package: the program's folder is
        /// copied into an export folder and zipped into its output folder, named by the global
        /// settings (the zip's file filter is a hidden key, so it holds no files here); the task
        /// window's log goes to the console. explorer.exe, which then opens the folder, is Windows' own.
        /// </summary>
        [Fact]
        public void ExportGreenPackageZipsTheExportFolder()
        {
            SysProject p = Project(4719);
            EV.CurProject = p;
            EV.CurGlobal = new SysGlobal { Name = "green" + p.ProjectId };
            Directory.CreateDirectory(EV.CurProjectStaticStoreParentPath);
            MainWin win = Open(NewModel());
            Assert.Null(ClickFails(Tabs(win)[5], "导出打包"));
            var export = QuanoTec.FormLib.CommonTools.FormExportSetup.NewWin();
            export.ShowDialog(null);
            string[] zips = new string[0];
            try
            {
                Assert.Null(ClickFails(export, "保存并导出"));

                ShellsTests.WaitFor(() => output.ToString().Contains("导出安装打包"), 60);
                Assert.Contains("执行发布完毕", output.ToString());
                Assert.Contains("explorer.exe", output.ToString());
                zips = Directory.GetFiles(AppContext.BaseDirectory, EV.CurGlobal.Name + "*", SearchOption.AllDirectories);
                System.IO.Compression.ZipFile.OpenRead(Assert.Single(zips)).Dispose();
            }
            finally
            {
                EV.CurGlobal = null;
                File.Delete(ProjectConfig.GetConfigPackageFileFullPath(p));
                // the zip's folder stands beside the export folder, in the project's export folder
                foreach (string z in zips) Directory.Delete(Path.GetDirectoryName(Path.GetDirectoryName(z)), true);
            }
        }

        /// <summary>
        /// 保存并导出 with the third-party package type and no packaging tool here: the tool path check's
        /// message is shown and the export does not start.
        /// </summary>
        [Fact]
        public void ExportThirdPartyPackageWithoutToolStopsAtTheToolMessage()
        {
            SysProject p = Project(4721);
            EV.CurProject = p;
            EV.CurGlobal = new SysGlobal { Name = "wix" + p.ProjectId };
            Directory.CreateDirectory(EV.CurProjectStaticStoreParentPath);
            var export = QuanoTec.FormLib.CommonTools.FormExportSetup.NewWin();
            export.ShowDialog(null);
            try
            {
                export.Find<ComboBox>().ElementAt(1).SelectedIndex = 1;
                Assert.Null(ClickFails(export, "保存并导出"));

                Assert.Contains("打包工具路径检查失败", output.ToString());
                ShellsTests.WaitFor(() => output.ToString().Contains("开始根目录文件复制"), 3);
                Assert.DoesNotContain("开始根目录文件复制", output.ToString());
            }
            finally
            {
                EV.CurGlobal = null;
                File.Delete(ProjectConfig.GetConfigPackageFileFullPath(p));
            }
        }

        /// <summary>The same address for design and run (the domain check accepts it) lists one home page.</summary>
        [Fact]
        public void ClientWithOneAddressForDesignAndRunListsOneHomePage()
        {
            SysProject p = Project(4720);
            p.DomainDesign = p.DomainRun = "127.0.0.1:5103";
            EV.CurProject = p;
            var global = new SysGlobal();
            EV.CurGlobal = global;
            GlobalCacheDataUtil.IsCacheData = true;
            var cache = (GlobalCacheData)typeof(GlobalCacheDataUtil).GetMethod("FetchGlobalCacheData", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            cache.Globals.Add(global);
            var app = com.jalvanix.ixritec.appcom.winapp.browser.ZmCefApp.CreateCefApp();
            app.CurProject = p;
            try
            {
                // LoadData, as RunApp calls it once the domain check passed
                Exception ex = Record.Exception(() => app.GetType().GetMethod("LoadData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(app, new object[] { app }));
                Assert.IsType<SqliteException>(ex.InnerException);

                Assert.Equal(app.HomeDesign, app.HomeRun);
                Assert.Equal("设计端首页", app.DefaultAddUrlList[app.HomeRun]);
            }
            finally
            {
                com.jalvanix.ixritec.appcom.winapp.browser.ZmCefApp.Instance = null;
                GlobalCacheDataUtil.ClearAllCache();
                GlobalCacheDataUtil.IsCacheData = false;
                EV.CurGlobal = null;
            }
        }

        /// <summary>
        /// 导入功能 with an app that has no categories: choosing it leaves no category to pick,
        /// and 导入 says so instead of failing.
        /// </summary>
        [Fact]
        public void ImportFunctionRefusesAnAppWithoutCategories()
        {
            EV.CurProject = Project(4720);
            string file = Path.Combine(dir, "functions.xlsx");
            File.WriteAllText(file, "");
            var app = new SysSetting { SNO = "app1", Name = "app1" };
            var model = new QuanoTec.FormLib.CommonTools.FormImportFunctionModel
            {
                AllSysSettingList = new List<SysSetting> { app },
                AllSysSettingStringList = new List<string> { "app1" },
                AllSysCategoryList = new List<SysCategory>(),
                AllSysMasterList = new List<SysMaster>(),
                txt_importFile = file,
            };
            model.cb_TableAppSelect_SelectedIndexChanged(null, null);
            model.cb_FormAppSelect_SelectedIndexChanged(null, null);
            var form = new QuanoTec.FormLib.CommonTools.FormImportFunction { DataContext = model, CommandContext = model };
            form.ShowDialogSync();

            Assert.Null(ClickFails(form, "导入"));

            Assert.Contains("没有可用的分类", output.ToString());
        }

        /// <summary>
        /// 启动客户端 opens the client on the current project: its address list holds the design
        /// and run home pages from the config-time home data. The global settings come from the
        /// cache, as their query is made of hidden keys; the theme query after the list ends there.
        /// </summary>
        [Fact]
        public void StartClientListsBothHomePages()
        {
            var model = NewModel();
            SysProject p = Project(4718);
            p.DomainDesign = "127.0.0.1:5101";
            p.DomainRun = "127.0.0.1:5102";
            EV.CurProject = p;
            model.CurProject = p;
            var global = new SysGlobal();
            EV.CurGlobal = global;
            GlobalCacheDataUtil.IsCacheData = true;
            var cache = (GlobalCacheData)typeof(GlobalCacheDataUtil).GetMethod("FetchGlobalCacheData", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            cache.Globals.Add(global);
            var oldRunTime = WebViewRunTime.Current;
            MainWin win = Open(model);
            try
            {
                Assert.IsType<SqliteException>(ClickFails(Tabs(win)[0], "启动客户端"));

                var app = com.jalvanix.ixritec.appcom.winapp.browser.ZmCefApp.Instance;
                Assert.StartsWith("http://127.0.0.1:5101", app.HomeDesign);
                Assert.StartsWith("http://127.0.0.1:5102", app.HomeRun);
                Assert.Equal("设计端首页", app.DefaultAddUrlList[app.HomeDesign]);
                Assert.Equal("运行端首页", app.DefaultAddUrlList[app.HomeRun]);
            }
            finally
            {
                com.jalvanix.ixritec.appcom.winapp.browser.ZmCefApp.Instance = null;
                WebViewRunTime.Current = oldRunTime;
                GlobalCacheDataUtil.ClearAllCache();
                GlobalCacheDataUtil.IsCacheData = false;
                EV.CurGlobal = null;
            }
        }

        /// <summary>
        /// The installer source of 导出打包 (.wxs, compiled by WiX) takes the manufacturer and title
        /// as they are typed; an ampersand in them is written as XML text.
        /// </summary>
        [Fact]
        public void InstallerSourceWritesAnAmpersandInTheManufacturerAsXmlText()
        {
            string export = Path.Combine(dir, "setup");
            Directory.CreateDirectory(export);

            ExportSetupTool.WriteWixSource(export, "app", "Smith & Sons", "Shop & Co 1.0", "1.0.0", "app.exe", "", true);

            string wxs = File.ReadAllText(Path.Combine(export, "app" + Core2.ResourceKeys.azge()));
            Assert.Contains("Smith &amp; Sons", wxs);
            Assert.Contains("Shop &amp; Co 1.0", wxs);
            Assert.DoesNotContain("& ", wxs);
        }

        /// <summary>
        /// The merge behind the CSS/JS merge buttons: a list entry with no file under the folder
        /// is passed over, and the merged file is still written from the others.
        /// </summary>
        [Fact]
        public void FileMergeSkipsAMissingListedFileAndWritesTheRest()
        {
            File.WriteAllText(Path.Combine(dir, "b.css"), "p{color:red}");
            string list = Path.Combine(dir, "all" + Core2.ResourceKeys.axju());
            File.WriteAllLines(list, new[] { "a.css", "b.css" });

            QuanoTec.Tools.Utils.FileMerge.MergeFile(list, dir);

            Assert.Contains("p{color:red}", File.ReadAllText(Path.Combine(dir, "all" + Core2.ResourceKeys.ahpr())));
        }
    }
}
