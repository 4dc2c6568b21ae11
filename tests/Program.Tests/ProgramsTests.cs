using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Data.Sqlite;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Util;
using Xunit;
using Keys = Core2.ResourceKeys;

// The programs under test write to the console and to process-wide statics, so test classes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Program.Tests
{
    /// <summary>
    /// The command-line tool (torranex) through Program.Main and its verb mapping, the task service
    /// (ZmTaskService) through Program.Main and its host, and the inner
    /// tool (QuanoTec.InnerTool) through its main window's buttons and model. torranex and the inner tool keep
    /// their classes internal, so they are reached by name. Each job runs as far as the hidden
    /// strings let it: the SQL the core builds is made of hidden keys, so a job that reaches a
    /// database ends there with the database's refusal.
    /// </summary>
    [Collection("SettingsFile")]
    public class ProgramsTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "programs-tests-" + Guid.NewGuid().ToString("N"));

        public ProgramsTests()
        {
            Directory.CreateDirectory(dir);
            // the project database made for the run, named in the settings file the start reads
            string projectDb = MakeDb("platform.db");
            ProjectSettings.Write(projectDb, dir);
            AppEnvironment.CurProject = null;
        }

        public void Dispose()
        {
            File.Delete(AppsettingsUtil.AppsettingsPath);
            SetProjectList(null);
            AppEnvironment.CurProject = null;
            SqliteConnection.ClearAllPools();
            Directory.Delete(dir, true);
        }

        string MakeDb(string name, params string[] sql)
        {
            string file = Path.Combine(dir, name);
            using (var conn = new SqliteConnection("Data Source=" + file))
            {
                conn.Open();
                foreach (string s in sql)
                {
                    var cmd = conn.CreateCommand();
                    cmd.CommandText = s;
                    cmd.ExecuteNonQuery();
                }
            }
            return file;
        }

        /// <summary>
        /// The project list is read from the project database by a hidden query, so the test
        /// hands the start the list that database holds.
        /// </summary>
        static void SetProjectList(List<SysProject> list)
        {
            typeof(AppEnvironment).GetField("_projectList", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, list);
        }

        SysProject Shop()
        {
            string db = MakeDb("shop.db");
            // the configuration database holds the global settings and the jobs
            ProjectSettings.WriteGlobal(db);
            ProjectSettings.WriteTable(db, new DataAccess2.JobSettingsDAL(),
                "INSERT INTO " + Keys.JobTable() + " (SNO, NAME, IDT, ACV, " + Keys.Alias() + ") VALUES ('J080', 'job80', '2026-01-01', 1, 'nightly')");
            return new SysProject
            {
                ProjectId = 1,
                Name = "shop",
                Title = "商店",
                FirstSpace = "demo",
                ProductSpace = "app",
                CfgDbType = DatabaseType.SQLite,
                CfgDataSource = db,
                MainBusDbType = DatabaseType.SQLite,
                MainBusDataSource = db,
            };
        }

        sealed class Run
        {
            public int? Code;
            public string Output;
            public Exception Error;

            /// <summary>The run ended at the database's refusal (<paramref name="refusal"/>) of a statement made in <paramref name="method"/>.</summary>
            public void StopsAt(string refusal, string method)
            {
                Assert.Null(Code);
                Assert.IsType<SqliteException>(Error);
                Assert.Contains(refusal, Error.Message);
                Assert.Contains(method, Error.StackTrace);
            }
        }

        static Run Capture(Func<object> action)
        {
            var run = new Run();
            TextWriter oldOut = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                object result = action();
                if (result is int code) run.Code = code;
            }
            catch (TargetInvocationException ex)
            {
                run.Error = ex.InnerException;
            }
            finally
            {
                Console.SetOut(oldOut);
            }
            run.Output = output.ToString();
            return run;
        }

        static Run Torranex(params string[] args)
        {
            MethodInfo main = Assembly.Load("torranex").GetType("torranex.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            // each run starts as a fresh process would: Main registers the designer models anew
            Core.ModelRegistry2.Instance = (Core.ModelRegistry2)Activator.CreateInstance(typeof(Core.ModelRegistry2), true);
            Core.ModelRegistry.Instance = (Core.ModelRegistry)Activator.CreateInstance(typeof(Core.ModelRegistry), true);
            return Capture(() => main.Invoke(null, new object[] { args }));
        }

        [Fact]
        public void Query_with_a_search_text_runs_the_page_query_of_the_current_project()
        {
            SetProjectList(new List<SysProject> { Shop() });

            Run run = Torranex("query", "order");

            Assert.Contains("当前项目:商店(demo.app.shop)", run.Output);
            Assert.Contains("查询内容order 查询类型 是否精准匹配：False", run.Output);
            // the page query is made of hidden keys
            run.StopsAt("near \"" + Keys.SelectPrefix(), "LoadGenData.GetAllPages");
        }

        [Fact]
        public void Task_QueryAll_lists_the_tasks_of_this_platform()
        {
            SetProjectList(new List<SysProject> { Shop() });

            Run run = Torranex("task", "QueryAll");

            Assert.Contains("任务操作命令:QueryAll 执行的内容:0", run.Output);
            // the count of the task list query is made of hidden keys
            run.StopsAt("near \"" + Keys.begk() + Keys.aiym() + Keys.begl(), "TaskTool.GetALLTask");
        }

        [Fact]
        public void Task_Exec_runs_the_task_of_the_given_number()
        {
            SetProjectList(new List<SysProject> { Shop() });

            Run run = Torranex("task", "Exec", "-t", "7");

            Assert.Contains("任务操作命令:Exec 执行的内容:7", run.Output);
            // the task is read by its number through a hidden query
            run.StopsAt("near \"" + Keys.asvt() + "7\"", "TaskTool.ExecOne");
        }

        [Fact]
        public void Job_QueryAll_lists_the_jobs_of_the_current_project()
        {
            SetProjectList(new List<SysProject> { Shop() });

            Run run = Torranex("job", "QueryAll");

            Assert.Null(run.Error);
            Assert.Equal(1, run.Code);
            Assert.Contains("作业操作命令:QueryAll", run.Output);
            Assert.DoesNotContain("执行的内容", run.Output);
            Assert.Contains("作业编号--作业名称--作业别名\nJ080--job80--nightly\n完成", run.Output.Replace("\r", ""));
        }

        [Fact]
        public void Job_Exec_of_a_name_no_job_holds_stops_with_minus_one()
        {
            SetProjectList(new List<SysProject> { Shop() });

            // job80's name holds the one asked for, but the name must match exactly
            Run run = Torranex("job", "Exec", "-t", "job8");

            Assert.Null(run.Error);
            Assert.Equal(-1, run.Code);
            Assert.Contains("作业操作命令:Exec 执行的内容:job8", run.Output);
            Assert.Contains("找不到该作业：job8", run.Output);
        }

        [Fact]
        public void Init_initialises_the_current_project()
        {
            SetProjectList(new List<SysProject> { Shop() });

            Run run = Torranex("init");

            Assert.Contains("初始化项目:商店", run.Output);
            // the project is read again by its id from the project database, through a hidden query
            run.StopsAt("near \"" + Keys.asug() + "1\"", "ProjectTool.GetProject");
        }

        [Fact]
        public void Init_without_a_project_stops_with_minus_one()
        {
            SetProjectList(new List<SysProject>());

            Run run = Torranex("init");

            Assert.Null(run.Error);
            Assert.Equal(-1, run.Code);
            Assert.DoesNotContain("初始化项目", run.Output);
        }

        [Fact]
        public void Gen_Form_saves_the_language_sets_under_the_project_folder_then_loads_the_data()
        {
            SysProject shop = Shop();
            SetProjectList(new List<SysProject> { shop });

            Run run = Torranex("gen", "Form", "-f", "key");

            Assert.Contains(" 功能代码:key", run.Output);
            // the default languages (C# with a web Vue front end) are generated under the project folder named in the settings
            Assert.Equal(Path.Combine(dir, "demo", "app", "shop.Web"), AppEnvironment.GetGenCodePath(LanguagePathType.WebVue, shop, LanguagePathType.WinCSharp));
            // past the global settings, the data load reads the settings table, whose name is a hidden key
            run.StopsAt("no such table: " + Keys.anbw(), "GlobalCacheDataUtil.GetSettings");
        }

        [Fact]
        public void An_unknown_verb_is_a_parse_error_with_exit_code_1()
        {
            SetProjectList(new List<SysProject>());

            Run run = Torranex("nosuchverb");

            Assert.Null(run.Error);
            Assert.Equal(1, run.Code);
            Assert.Contains("没有项目可以操作", run.Output);
        }

        // ---- task service (007) ----

        [Fact]
        public void Task_service_runs_a_pass_of_the_pending_tasks_and_stops_when_the_host_is_told_to_stop()
        {
            string logs = Path.Combine(dir, "logs");
            Directory.CreateDirectory(logs);
            string oldLogPath = com.jalvanix.ixritec.appcom.common.util.LogHelper.LogPath;
            var oldProvider = com.jalvanix.ixritec.appcom.common.framework.HttpContextStatic.ContextserviceProvider;
            com.jalvanix.ixritec.appcom.common.util.LogHelper.LogPath = logs;
            SetProjectList(new List<SysProject> { Shop() });
            Core.ModelRegistry2.Instance = (Core.ModelRegistry2)Activator.CreateInstance(typeof(Core.ModelRegistry2), true);
            Core.ModelRegistry.Instance = (Core.ModelRegistry)Activator.CreateInstance(typeof(Core.ModelRegistry), true);
            string log = Path.Combine(logs, "Logs", DateTime.Today.ToString("yyyyMMdd"), DateTime.Today.ToString("yyyyMMdd") + ".ZmTaskService.txt");
            Func<string> logText = () => File.Exists(log) ? File.ReadAllText(log) : "";
            Exception error = null;
            // the host's own setting keeps the wait for a busy worker at stop short
            var main = new System.Threading.Thread(() =>
            {
                try { global::ZmTaskService.Program.Main(new[] { "--shutdownTimeoutSeconds=1" }); }
                catch (Exception ex) { error = ex; }
            });
            try
            {
                main.Start();
                var watch = System.Diagnostics.Stopwatch.StartNew();
                while (!(logText().Contains("任务服务结束执行100条") || logText().Contains("Exception")) && watch.ElapsedMilliseconds < 10000 && main.IsAlive)
                {
                    System.Threading.Thread.Sleep(50);
                }
                Assert.Null(error);
                Assert.True(main.IsAlive, "the service ended by itself");
                // Ctrl+C reaches the host as a stop request on its lifetime
                var lifetime = (Microsoft.Extensions.Hosting.IHostApplicationLifetime)com.jalvanix.ixritec.appcom.common.framework.HttpContextStatic.GetService(typeof(Microsoft.Extensions.Hosting.IHostApplicationLifetime));
                lifetime.StopApplication();
                Assert.True(main.Join(5000), "the service did not stop");
                Assert.Null(error);

                string text = logText();
                int created = text.IndexOf("Worker create at:");
                int started = text.IndexOf("任务服务开始");
                int running = text.IndexOf("Worker running at:");
                int pass = text.IndexOf("任务服务开始执行100条");
                Assert.True(created >= 0 && created < started && started < running && running < pass, text);
                // the pending tasks are read by a count made of hidden keys: the pass ends at the
                // database's refusal, written to the service's log
                Assert.Contains("near \"" + Keys.begk() + Keys.aiym() + Keys.begl() + "\"", text);
                Assert.Contains("TaskTool.ExecAll", text);
            }
            finally
            {
                main.Join(5000);
                com.jalvanix.ixritec.appcom.common.util.LogHelper.LogPath = oldLogPath;
                com.jalvanix.ixritec.appcom.common.framework.HttpContextStatic.Configure(oldProvider);
            }
        }

        // ---- inner tool (006) ----

        static CPF.Controls.Window NewMainWindow()
        {
            MethodInfo newWin = Assembly.Load("QuanoTec.InnerTool").GetType("QuanoTec.InnerTool.FormMainTool").GetMethod("NewWin", BindingFlags.NonPublic | BindingFlags.Static);
            var win = (CPF.Controls.Window)newWin.Invoke(null, null);
            win.Show();
            return win;
        }

        static Run Click(CPF.Controls.Window win, string buttonText)
        {
            CPF.Controls.Button button = win.Find<CPF.Controls.Button>().Single(b => (b.Content as string) == buttonText);
            return Capture(() =>
            {
                var args = new CPF.RoutedEventArgs(button);
                button.RaiseEvent(ref args, "Click");
                return null;
            });
        }

        /// <summary>The folders the Razor button works on: Views under the root, and the sibling StartViews project.</summary>
        static (string views, string startViews) RazorFolders()
        {
            var root = new DirectoryInfo(AppEnvironment.RootPath);
            return (Path.Combine(root.FullName, "Views"), Path.Combine(root.Parent.FullName, "QuanoTec.StartViews"));
        }

        [Fact]
        public void Razor_button_turns_the_views_into_classes_and_the_registration_file()
        {
            var (views, startViews) = RazorFolders();
            try
            {
                Directory.CreateDirectory(Path.Combine(views, "Home"));
                Directory.CreateDirectory(Path.Combine(views, "Account"));
                File.WriteAllText(Path.Combine(views, "Home", "Index.cshtml"), "<h1>@DateTime.Now</h1>\n<partial name=\"../Shared/_UserIcon\"></partial>\n");
                File.WriteAllText(Path.Combine(views, "Account", "Login.cshtml"), "<form>@Model</form>\n");
                // only the folders under Views are read
                File.WriteAllText(Path.Combine(views, "Top.cshtml"), "<p>top</p>\n");

                Run run = Click(NewMainWindow(), "Razor转代码");

                Assert.Null(run.Error);
                Assert.Contains("ok", run.Output);
                string index = File.ReadAllText(Path.Combine(startViews, "Views", "Home", "Home_Index.cs"));
                Assert.Contains("namespace QuanoTec.StartViews", index);
                Assert.Contains("class Home_Index", index);
                Assert.Contains("RazorViewBase<object>", index);
                Assert.Contains("PartialView(new Shared__UserIcon ())", index);
                string login = File.ReadAllText(Path.Combine(startViews, "Views", "Account", "Account_Login.cs"));
                Assert.Contains("RazorViewBase<LoginModel>", login);
                Assert.False(File.Exists(Path.Combine(startViews, "Views", "Top.cs")));
                string register = File.ReadAllText(Path.Combine(startViews, "ViewRegisterAutoGen.cs"));
                Assert.Contains("AddRegisterItem(\"Home\", \"Index\"", register);
                Assert.Contains("return new Home_Index();", register);
                Assert.Contains("AddRegisterItem(\"Account\", \"Login\"", register);
            }
            finally
            {
                if (Directory.Exists(views)) Directory.Delete(views, true);
                if (Directory.Exists(startViews)) Directory.Delete(startViews, true);
            }
        }

        [Fact]
        public void Md_button_reads_the_documents_against_the_project_database()
        {
            // the project database's two tables the documents are matched against
            SqliteConnection.ClearAllPools();
            File.Delete(Path.Combine(dir, "platform.db"));
            MakeDb("platform.db",
                "CREATE TABLE T_PROJECT (PROJECT_ID INTEGER, PROJECT_ALIAS TEXT)",
                "INSERT INTO T_PROJECT VALUES (1, 'DefaultProjectDir')",
                "CREATE TABLE T_MD_TO_HTML (ID INTEGER PRIMARY KEY, PROJECT_ID INTEGER, PROJECT_SUB_ID INTEGER, PROJECT_SUB_NAME TEXT, MD_NAME TEXT, MD_TEXT TEXT, MD_MARKDOWN TEXT, VER_NO INTEGER, MD_ICON TEXT, MD_KEYWORD TEXT, REPLY_NUM INTEGER, LIKE_NUM INTEGER, VIEW_NUM INTEGER, OTHER_NUM INTEGER, OP_FRIEND_ID TEXT, BTM TEXT, EXP_INFO TEXT, SORT_NO INTEGER)");
            Config.Init();

            Run run = Click(NewMainWindow(), "md文档到数据库");

            // the projects are read first, by a select whose column list is a hidden key
            run.StopsAt("near \"" + Keys.aknf() + QuanoTec.Toolkit.Test.DocMarkup.AllColumns() + Keys.aknc() + "SELECT\"", "MdToDb.SyncMarkdownFiles");
        }

        /// <summary>
        /// 图片转ico turns the PNG at the path it names (a file name here, off Windows) into a
        /// 128-wide icon that keeps the aspect: one 32-bit entry whose PNG starts at byte 22.
        /// </summary>
        [Fact]
        public void IcoButtonWritesAnIconFromThePng()
        {
            string png = Path.GetFullPath(@"C:\Users\demo\Desktop\images\logo2-04-128.png");
            string ico = Path.GetFullPath(@"C:\Users\demo\Desktop\logo2-04-128.ico");
            try
            {
                using (var bitmap = new SkiaSharp.SKBitmap(200, 100))
                {
                    bitmap.Erase(SkiaSharp.SKColors.OrangeRed);
                    File.WriteAllBytes(png, bitmap.Encode(SkiaSharp.SKEncodedImageFormat.Png, 100).ToArray());
                }

                Run run = Click(NewMainWindow(), "图片转ico");

                Assert.Null(run.Error);
                Assert.Contains("完成", run.Output);
                byte[] icon = File.ReadAllBytes(ico);
                Assert.Equal(new byte[] { 0, 0, 1, 0, 1, 0, 128, 64 }, icon.Take(8));
                Assert.Equal(32, BitConverter.ToInt16(icon, 12));
                Assert.Equal(icon.Length - 22, BitConverter.ToInt32(icon, 14));
                Assert.Equal(22, BitConverter.ToInt32(icon, 18));
                using var image = SkiaSharp.SKBitmap.Decode(icon.Skip(22).ToArray());
                Assert.Equal((128, 64), (image.Width, image.Height));
            }
            finally
            {
                File.Delete(png);
                File.Delete(ico);
            }
        }
    }
}
