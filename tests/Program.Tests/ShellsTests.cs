extern alias cloudprint;
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.cpf.webview;
using com.jalvanix.ixritec.appcom.winapp.resource;
using Microsoft.Extensions.DependencyInjection;
using QuanoTec.WebApp.Service;
using QuanoTec.WebStart.Controllers;
using Xunit;
using CloudPrintApp = cloudprint::com.jalvanix.ixritec.appcom.winapp.browser.ZmCefApp;
using PrintSettings = cloudprint::QuanoTec.CloudPrint.Print.PrintSettings;
using SocketUtil = cloudprint::QuanoTec.CloudPrint.Print.SocketUtil;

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

        [Fact]
        public void CloudPrintMainServesPrintRequestsWithTokenFromItsSettings()
        {
            int port = FreePort();
            string settingsPath = PrintSettings.GetSettingsConfigPath();
            string oldSettings = File.Exists(settingsPath) ? File.ReadAllText(settingsPath) : null;
            string oldDisplay = Environment.GetEnvironmentVariable("DISPLAY");
            // the settings the print settings window saves: Main reads host, port and token from them
            new PrintSettings { ListeningHost = "127.0.0.1", ListeningPort = port, ConnectionTocken = "shells-token", DefaultPrinter = "shells-test-printer" }.SaveSettingsConfig();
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
                for (int i = 0; i < 100; i++)
                {
                    try { using (new TcpClient("127.0.0.1", port)) break; }
                    catch (SocketException) { Thread.Sleep(100); }
                }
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
                string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cloudPrintDatas", "datas", day.Substring(0, 4), day.Substring(4, 2), day.Substring(6), cid + ".json");
                for (int i = 0; i < 100 && !(File.Exists(file) && CloudPrintApp.Instance.PrintWaitTaskQueue.IsEmpty); i++)
                {
                    Thread.Sleep(100);
                }
                Assert.True(File.Exists(file));
                Assert.Contains("hello printer", File.ReadAllText(file));

                // the status of a task no longer queued is read back from its file
                var status = Send(port, new { type = "query", id = "4", tocken = "shells-token", data = cid });
                Assert.Equal("init", status.GetProperty("status").GetString());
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
}
