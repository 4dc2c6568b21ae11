extern alias cloudprint;
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.cpf.webview;
using com.jalvanix.ixritec.appcom.winapp.resource;
using com.jalvanix.ixritec.cpfcef;
using com.jalvanix.ixritec.plugin.drawing;
using com.jalvanix.ixritec.pluginImpl.drawing;
using DallaRen.Native;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.DependencyInjection;
using QuanoTec.Sys.Formula;
using QuanoTec.Sys.Model;
using QuanoTec.Util;
using QuanoTec.ZmTemplate.Configuration;
using QuanoTec.WebApp.Service;
using QuanoTec.WebStart.Controllers;
using Xunit;
using CloudPrintApp = cloudprint::com.jalvanix.ixritec.appcom.winapp.browser.ZmCefApp;
using PrintSettings = cloudprint::QuanoTec.CloudPrint.Print.PrintSettings;
using SocketUtil = cloudprint::QuanoTec.CloudPrint.Print.SocketUtil;
using EV = QuanoTec.Sys.Global.AppEnvironment;

namespace Program.Tests
{
    /// <summary>A design page served by the data service, as the browser shell asks for it (an /edit/ page needs no project).</summary>
    [DesignRoute("Edit/ShellsTest")]
    public class ShellsTestController : DesignControllerBase
    {
        public DesignContentResult DesignPage(string name)
        {
            return Content("<html><head><title>设计页</title></head><body>design " + name + "</body></html>", "text/html");
        }
    }

    /// <summary>
    /// The browser shells: the in-process scheme handler answering the browser, and the print
    /// client's websocket server.
    /// </summary>
    [Collection("SettingsFile")]
    public class ShellsTests
    {
        static ShellsTests()
        {
            HttpContextStatic.Configure(new LocalContextServiceProvider(new ServiceCollection().BuildServiceProvider()));
            ZmDataServiceProviderBase.Current.ImportDataServiceAssembly(typeof(ShellsTestController).Assembly);
        }

        static ZmResourceResponse Ask(string url)
        {
            var request = new ZmResourceRequest(new Uri(url), "GET", new NameValueCollection(), null, null, null);
            return ZmResourceHandler.GetResourceResponseStaticAsync(request).Result;
        }

        static string Text(ZmResourceResponse response)
        {
            return new StreamReader(response.ContentStream, Encoding.UTF8).ReadToEnd();
        }

        [Fact]
        public void SchemeHandlerAnswersDesignPageThroughDataService()
        {
            var response = Ask("http://design.local/Edit/ShellsTest.aspx?name=form1");

            Assert.Equal(HttpStatusCode.OK, response.HttpStatus);
            Assert.StartsWith("text/html", response.Headers["Content-Type"]);
            Assert.Contains("design form1", Text(response));
        }

        [Fact]
        public void SchemeHandlerAnswersBadRequestForUnknownPage()
        {
            var response = Ask("http://design.local/Edit/NoSuchPage.aspx");

            Assert.Equal(HttpStatusCode.BadRequest, response.HttpStatus);
        }

        /// <summary>A form the browser posts: a space in a value, sent as '+', is a space in the request's form data.</summary>
        [Fact]
        public void PostedFormValueKeepsItsSpace()
        {
            var headers = new NameValueCollection { { "Content-Type", "application/x-www-form-urlencoded" } };
            var request = new ZmResourceRequest(new Uri("http://design.local/Edit/ShellsTest.aspx"), "POST", headers, Encoding.UTF8.GetBytes("name=form+one"), null, null);

            Assert.Equal("form one", request.FormData.GetStringValue("name"));
        }

        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        static JsonElement Send(int port, object message)
        {
            var result = SocketUtil.QueryWebSocketText("ws://127.0.0.1:" + port, JsonSerializer.Serialize(message));
            Assert.True(result.IsStatusOk(), result.MsgContent);
            return JsonDocument.Parse(result.MsgContent).RootElement;
        }

        /// <summary>Polls every 100 ms, for up to <paramref name="seconds"/> (10 s), until <paramref name="done"/> holds.</summary>
        internal static void WaitFor(Func<bool> done, int seconds = 10)
        {
            for (int i = 0; i < seconds * 10 && !done(); i++)
            {
                Thread.Sleep(100);
            }
        }

        /// <summary>Whether a server accepts connections on 127.0.0.1:<paramref name="port"/>.</summary>
        static bool Listening(int port)
        {
            try { using (new TcpClient("127.0.0.1", port)) return true; }
            catch (SocketException) { return false; }
        }

        [Fact]
        public void CloudPrintServerAnswersASecondClientWhileTheFirstStaysConnected()
        {
            int port = FreePort();
            var oldRunTime = WebViewRunTime.Current;
            var app = CloudPrintApp.CreateCefApp();
            app.CurPrintSettings = new PrintSettings { ListeningHost = "127.0.0.1", ListeningPort = port, ConnectionTocken = "shells-token" };
            Type serverType = typeof(CloudPrintApp).Assembly.GetType("QuanoTec.CloudPrint.LannoMexSocketServer");
            object server = serverType.GetField("Current", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            serverType.GetMethod("Start", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(server, null);
            using var first = new System.Net.WebSockets.ClientWebSocket();
            try
            {
                WaitFor(() => Listening(port));
                first.ConnectAsync(new Uri("ws://127.0.0.1:" + port), CancellationToken.None).Wait();

                var second = System.Threading.Tasks.Task.Run(() => Send(port, new { type = "query", id = "1", tocken = "wrong", data = "x" }));
                Assert.True(second.Wait(10000), "no answer to a second client while the first is connected");
                Assert.Equal("error", second.Result.GetProperty("status").GetString());
            }
            finally
            {
                serverType.GetMethod("StopService", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(server, null);
                WebViewRunTime.Current = oldRunTime;
            }
        }

        [Fact]
        public void CloudPrintMainServesPrintRequestsWithTokenFromItsSettings()
        {
            int port = FreePort();
            string settingsPath = PrintSettings.GetSettingsConfigPath();
            string oldSettings = File.Exists(settingsPath) ? File.ReadAllText(settingsPath) : null;
            string oldDisplay = Environment.GetEnvironmentVariable("DISPLAY");
            // the settings the print settings window saves: Main reads host, port and token from them
            new PrintSettings { ListeningHost = "127.0.0.1", ListeningPort = port, ConnectionTocken = "shells-token", DefaultPrinter = "QuanoTecPDF" }.SaveSettingsConfig();
            // with a display set, the CPF stand-in's Application.Run waits until the main window closes
            Environment.SetEnvironmentVariable("DISPLAY", ":shells");
            Exception mainError = null;
            var main = new Thread(() =>
            {
                try { typeof(CloudPrintApp).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] }); }
                catch (Exception e) { mainError = e; }
            });
            main.Start();
            try
            {
                // Main starts the server on a thread of its own
                WaitFor(() => Listening(port));
                // the start page of the print client's scheme, filled with the settings it runs with
                string index = Text(Ask("http://cloudprint.local/index.html"));
                Assert.Contains("QuanoTecPDF", index);
                Assert.Contains("ws://127.0.0.1:" + port, index);

                var added = Send(port, new { type = "text", id = "1", tocken = "shells-token", title = "t", data = "hello printer" });
                Assert.Equal("ok", added.GetProperty("status").GetString());
                string cid = added.GetProperty("cid").GetString();
                Assert.StartsWith("TextPrint", cid);

                // the default token no longer opens the server once the settings name another
                var wrong = Send(port, new { type = "text", id = "2", tocken = "CloudPrintConnectionTocken", data = "hello" });
                Assert.Equal("error", wrong.GetProperty("status").GetString());
                Assert.True(string.IsNullOrEmpty(wrong.GetProperty("cid").GetString()));
                var denied = Send(port, new { type = "query", id = "3", tocken = "wrong", data = cid });
                Assert.Equal("error", denied.GetProperty("status").GetString());

                // the task leaves the wait queue and is saved to the day folder of its date
                string day = DateTime.Now.ToString("yyyyMMdd");
                string DayFile(string kind, string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cloudPrintDatas", kind, day.Substring(0, 4), day.Substring(4, 2), day.Substring(6), name);
                string file = DayFile("datas", cid + ".json");
                WaitFor(() => File.Exists(file) && CloudPrintApp.Instance.PrintWaitTaskQueue.IsEmpty);
                Assert.True(File.Exists(file));
                Assert.Contains("hello printer", File.ReadAllText(file));

                // the task prints through the CUPS queue (.ci/services): the status read back from its file turns
                // to success and cups-pdf writes the PDF, named after the task, under ~/PDF (Out in cups-pdf.conf)
                string status = null, pdfDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
                WaitFor(() => (status = Send(port, new { type = "query", id = "4", tocken = "shells-token", data = cid }).GetProperty("status").GetString()) == "success"
                    && Directory.Exists(pdfDir) && Directory.GetFiles(pdfDir, cid + "*.pdf").Length > 0);
                Assert.Equal("success", status);
                Assert.Single(Directory.GetFiles(pdfDir, cid + "*.pdf"));

                // an image is saved under the extension of its request's title
                string png = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==";
                string image = Send(port, new { type = "imagebase64", id = "5", tocken = "shells-token", title = "scan.jpg", data = png }).GetProperty("cid").GetString();
                string imageFile = DayFile("files", image + ".jpg");
                WaitFor(() => File.Exists(imageFile));
                Assert.True(File.Exists(imageFile));
            }
            finally
            {
                // closing the main window lets Main end the app (threads and server stop)
                for (int i = 0; i < 100 && main.IsAlive; i++)
                {
                    CPF.Platform.Application.Exit();
                    main.Join(100);
                }
                Environment.SetEnvironmentVariable("DISPLAY", oldDisplay);
                if (oldSettings == null) File.Delete(settingsPath); else File.WriteAllText(settingsPath, oldSettings);
            }
            Assert.False(main.IsAlive);
            Assert.Null(mainError);
        }
    }

    /// <summary>
    /// The shells started from their Main: the WebView app (011) from the config file beside the
    /// program, and the design and run browsers (017, 019) from the settings file, as far as the
    /// hidden strings let them (their project-list query is made of hidden keys).
    /// </summary>
    [Collection("SettingsFile")]
    public class ShellsStartTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "shells-tests-" + Guid.NewGuid().ToString("N"));
        private readonly string webViewConfig = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, WebViewRunTime.ConfigFileName);
        private readonly string oldWebViewConfig;
        private readonly string oldSettings;
        private readonly string oldDisplay = Environment.GetEnvironmentVariable("DISPLAY");
        private readonly string oldWayland = Environment.GetEnvironmentVariable("WAYLAND_DISPLAY");
        private readonly WebViewRunTime oldRunTime = WebViewRunTime.Current;
        private readonly IContextServiceProvider oldProvider = HttpContextStatic.ContextserviceProvider;
        private readonly LibRegister oldRegister = LibRegister.Current;
        private readonly SysSetDatabase oldProjectDb = EV.ProjectDb;
        private readonly int oldPlatformId = EV.PlatformId;
        private readonly string oldProjectPath = EV.ProjectPath;
        private readonly bool oldIsWeb = EV.IsWeb;
        private readonly bool oldIsMutiProject = EV.IsMutiProject;
        private readonly Core.ModelRegistry2 oldModels2 = Core.ModelRegistry2.Instance;
        private readonly Core.ModelRegistry oldModels = Core.ModelRegistry.Instance;

        public ShellsStartTests()
        {
            Directory.CreateDirectory(dir);
            oldWebViewConfig = File.Exists(webViewConfig) ? File.ReadAllText(webViewConfig) : null;
            oldSettings = File.Exists(AppsettingsUtil.AppsettingsPath) ? File.ReadAllText(AppsettingsUtil.AppsettingsPath) : null;
            // no display: Application.Run returns once the window is built
            Environment.SetEnvironmentVariable("DISPLAY", null);
            Environment.SetEnvironmentVariable("WAYLAND_DISPLAY", null);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("DISPLAY", oldDisplay);
            Environment.SetEnvironmentVariable("WAYLAND_DISPLAY", oldWayland);
            if (oldWebViewConfig == null) File.Delete(webViewConfig); else File.WriteAllText(webViewConfig, oldWebViewConfig);
            if (oldSettings == null) File.Delete(AppsettingsUtil.AppsettingsPath); else File.WriteAllText(AppsettingsUtil.AppsettingsPath, oldSettings);
            WebViewRunTime.Current = oldRunTime;
            HttpContextStatic.Configure(oldProvider);
            LibRegister.Current = oldRegister;
            EV.ProjectDb = oldProjectDb;
            EV.PlatformId = oldPlatformId;
            EV.ProjectPath = oldProjectPath;
            EV.IsWeb = oldIsWeb;
            EV.IsMutiProject = oldIsMutiProject;
            Core.ModelRegistry2.Instance = oldModels2;
            Core.ModelRegistry.Instance = oldModels;
            typeof(EV).GetField("_projectList", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            SqliteConnection.ClearAllPools();
            Directory.Delete(dir, true);
        }

        static void RunMain(string assemblyName, params string[] args)
        {
            Assembly.Load(assemblyName).EntryPoint.Invoke(null, new object[] { args });
        }

        [Fact]
        public void WebViewAppStartsFromItsConfigFileAndEnds()
        {
            File.WriteAllText(webViewConfig, @"{
  ""StartUrl"": ""http://127.0.0.1:5123/home"",
  ""Title"": ""shells app"",
  ""FormWidth"": 1024,
  ""CanResize"": false,
  ""QuickLinkMenus"": { ""docs"": ""http://127.0.0.1:5123/docs"", ""help"": ""http://127.0.0.1:5123/help"" }
}");

            RunMain("QuanoTec.WebViewApp", "-shells");

            // the window Main ran: sized from the config, its browser on the start page, the loading form closed
            var form = Assert.IsType<StartForm>(typeof(CPF.Platform.Application).GetField("mainWindow", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
            Assert.Equal(1024f, form.Width.Value);
            Assert.Equal(800f, form.Height.Value);
            Assert.False(form.CanResize);
            Assert.Equal("http://127.0.0.1:5123/home", form.webBrowser.Url);
            Assert.Null(form.loadingForm);
            // a quick link of the options menu opens its page
            var menu = form.Find<CPF.Controls.SystemButton>().Single(b => b.Name == "option").ContextMenu;
            var docs = menu.Items.OfType<CPF.Controls.MenuItem>().Single(m => (m.Header as string) == "docs");
            var click = new CPF.RoutedEventArgs(docs);
            docs.RaiseEvent(ref click, "Click");
            Assert.Equal("http://127.0.0.1:5123/docs", form.webBrowser.Url);
            // no WebView2 off Windows: the CEF path; the app got its arguments and ended after the window closed
            WebViewRunTime app = WebViewRunTime.Current;
            Assert.False(app.isWebView2);
            Assert.Equal(new[] { "-shells" }, app.Args);
            Assert.Null(app.CefApp);
        }

        [Theory]
        [InlineData("QuanoTec.DesignBrowserApp")]
        [InlineData("QuanoTec.RunBrowserApp")]
        public void BrowserAppStartsUpToTheProjectListQuery(string assemblyName)
        {
            string db = Path.Combine(dir, "platform.db");
            using (var conn = new SqliteConnection("Data Source=" + db))
            {
                conn.Open();
            }
            ProjectSettings.Write(db, dir, 7);
            EV.IsWeb = true;
            EV.IsMutiProject = true;
            var oldCache = EngineConfig.Cache;
            // as in a fresh process, Main registers the designer models anew
            Core.ModelRegistry2.Instance = (Core.ModelRegistry2)Activator.CreateInstance(typeof(Core.ModelRegistry2), true);
            Core.ModelRegistry.Instance = (Core.ModelRegistry)Activator.CreateInstance(typeof(Core.ModelRegistry), true);

            var ex = Assert.Throws<TargetInvocationException>(() => RunMain(assemblyName));

            // with no stored project id, the start asks the project database for the project list
            Assert.IsType<SqliteException>(ex.InnerException);
            Assert.Contains("FindProjects", ex.InnerException.StackTrace);
            Assert.Contains("StartApp", ex.InnerException.StackTrace);
            // what the start set before: engines and registers, the settings, the services, the desktop mode
            Assert.NotSame(oldCache, EngineConfig.Cache);
            Assert.IsType<FrameRegister>(LibRegister.Current);
            Assert.NotSame(oldRegister, LibRegister.Current);
            Assert.NotEmpty(Core.ModelRegistry2.Instance.Entries);
            Assert.Equal(Path.GetFullPath(db), EV.ProjectDb.DbDataSource);
            Assert.Equal(DatabaseType.SQLite, EV.ProjectDb.DbType);
            Assert.Equal(7, EV.PlatformId);
            Assert.Equal(Path.GetFullPath(dir), EV.ProjectPath);
            Assert.IsType<SkiaSharpDrawing>(HttpContextStatic.GetService(typeof(IDrawing)));
            Assert.False(EV.IsWeb);
            Assert.False(EV.IsMutiProject);
            // the run flag (017 false, 019 true) is first read after this query, so both stop alike
            Assert.Null(com.jalvanix.ixritec.appcom.winapp.browser.ZmCefApp.Instance);
        }
    }
}
