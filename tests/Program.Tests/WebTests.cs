using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Routing;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using QuanoTec.Sys.Model;
using QuanoTec.WebStart;
using QuanoTec.WebStart.Controllers;
using Xunit;
using Keys = Core2.ResourceKeys;

namespace Program.Tests
{
    /// <summary>
    /// The web designer (004): the host Program.Main builds on Startup, run on 127.0.0.1 at a free port and
    /// asked over HTTP. The pipeline looks the project up by the request's domain (hidden SQL) in the static
    /// branch for /static/, /store/, /js/, /css/ and font paths, in the design-page condition for every path
    /// that is neither a .aspx page, a global page nor an ajax request, and in the design-page handler for
    /// every page but the global /edit/ ones; those requests end in the lookup's exception (500).
    /// </summary>
    [Collection("SettingsFile")]
    public class WebTests : IDisposable
    {
        private readonly string webRoot = Path.Combine(Path.GetTempPath(), "webtests_" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The host's Startup points the core's static service helper at the host's services, which are
        /// gone once the host stops: point it back at the plug-in services, as the other starts do, and
        /// leave the web and multi-project modes Startup turned on.
        /// </summary>
        public void Dispose()
        {
            QuanoTec.Sys.Global.AppEnvironment.IsWeb = false;
            QuanoTec.Sys.Global.AppEnvironment.IsMutiProject = false;
            QuanoTec.Sys.Global.AppEnvironment.CurProject = null;
            ServiceCollection services = new ServiceCollection();
            com.jalvanix.ixritec.pluginImpl.PluginStartup.ConfigureServices(services);
            com.jalvanix.ixritec.appcom.common.framework.HttpContextStatic.Configure(
                new com.jalvanix.ixritec.appcom.common.framework.LocalContextServiceProvider(services.BuildServiceProvider()));
            Directory.Delete(webRoot, true);
        }

        /// <summary>
        /// Renders a compiled view the way the design-page branch does (LannoMexRequest.ResponseDesignViewResult:
        /// a ViewResult named "/Views/{controller}/{action}.cshtml" run through the host's MVC view engine); over
        /// HTTP every design route stops at the project lookup first.
        /// </summary>
        private static async Task<string> RenderAsync(IHost host, string viewPath, ViewDataDictionary viewData)
        {
            using var scope = host.Services.CreateScope();
            var http = new DefaultHttpContext { RequestServices = scope.ServiceProvider };
            var result = scope.ServiceProvider.GetRequiredService<ICompositeViewEngine>().GetView(null, viewPath, true);
            Assert.True(result.Success);
            using var writer = new StringWriter();
            var tempData = new TempDataDictionary(http, scope.ServiceProvider.GetRequiredService<ITempDataProvider>());
            var viewContext = new ViewContext(new ActionContext(http, new RouteData(), new ActionDescriptor()), result.View, viewData, tempData, writer, new HtmlHelperOptions());
            await result.View.RenderAsync(viewContext);
            return writer.ToString();
        }

        [Fact]
        public async Task DesignerAnswersOverHttp()
        {
            Directory.CreateDirectory(Path.Combine(webRoot, "Scripts"));
            File.WriteAllText(Path.Combine(webRoot, "Scripts", "zmutil.js"), "var zm = 1;");
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // As Program.Main does; --urls gives the address as the README says. Development turns on Startup's
            // exception page, so a failed request carries its stack.
            using var host = Host.CreateDefaultBuilder(new[] { "--urls", url, "--contentRoot", AppContext.BaseDirectory, "--webroot", webRoot, "--environment", "Development" })
                .ConfigureWebHostDefaults(web => web.UseStartup<Startup>())
                .Build();
            await host.StartAsync();
            using var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = new Uri(url) };

            // Before any lookup: a wwwroot file outside the project's static folders.
            var file = await client.GetAsync("/Scripts/zmutil.js");
            Assert.Equal(HttpStatusCode.OK, file.StatusCode);
            Assert.Equal("var zm = 1;", await file.Content.ReadAsStringAsync());

            // An ajax request skips the rewrite rule's lookup: "/" reaches its endpoint, "/ws" its middleware.
            var ajax = "?isajax=" + Keys.akfx();
            var root = await client.GetAsync("/" + ajax);
            Assert.Equal(HttpStatusCode.Redirect, root.StatusCode);
            Assert.Equal("/Login.aspx", root.Headers.Location.OriginalString);
            using (var socket = new ClientWebSocket())
            {
                await socket.ConnectAsync(new Uri("ws" + url.Substring(4) + "/ws" + ajax), CancellationToken.None);
                Assert.Equal(WebSocketState.Open, socket.State);
            }

            // /edit/ pages are global, so the design-page branch goes straight to its routes: a known page answers, an unknown one is refused.
            QuanoTec.WebApp.Service.ZmDataServiceProviderBase.Current.ImportDataServiceAssembly(typeof(ShellsTestController).Assembly);
            var page = await client.GetAsync("/edit/ShellsTest.aspx?name=web1");
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            Assert.Contains("design web1", await page.Content.ReadAsStringAsync());
            Assert.Equal(HttpStatusCode.BadRequest, (await client.GetAsync("/edit/NoSuchPage.aspx")).StatusCode);

            // The rest need the project lookup, where the hidden SQL throws; the code has no catch for it.
            foreach (var (path, step) in new[] { ("/", "webControllerContitions"), ("/js/util.js", "StaticFilesContitions"), ("/ConfigTime/ReName.aspx", "webControllerProcessApi") })
            {
                var failed = await client.GetAsync(path);
                Assert.Equal(HttpStatusCode.InternalServerError, failed.StatusCode);
                var stack = await failed.Content.ReadAsStringAsync();
                Assert.Contains("SetCurProjectByDomain", stack);
                Assert.Contains("Startup." + step, stack);
            }

            // What ConfigTimeController.ReName("add", "1") puts in ViewData for /Views/ConfigTime/ReName.cshtml.
            var viewData = new ViewDataDictionary(new EmptyModelMetadataProvider(), new ModelStateDictionary());
            viewData["edtype"] = "add";
            viewData["id"] = "1";
            viewData["dataItemListJson"] = "[]";
            var html = await RenderAsync(host, "/Views/ConfigTime/ReName.cshtml", viewData);
            Assert.Contains("typeKey: \"SysConfigTime\"", html);
            Assert.Contains("edtype: \"add\"", html);
            await host.StopAsync();
        }

        /// <summary>
        /// The services of the web program (the ContextServiceProvider Startup makes): a scope opened on one
        /// thread stays the one that thread resolves from while another thread opens its own.
        /// </summary>
        [Fact]
        public void EachThreadResolvesFromTheScopeItOpened()
        {
            Directory.CreateDirectory(webRoot);
            var services = new ServiceCollection();
            services.AddScoped(_ => new System.Text.StringBuilder());
            var provider = new com.jalvanix.ixritec.appcom.common.framework.ContextServiceProvider(services.BuildServiceProvider(), AppContext.BaseDirectory, webRoot);
            using var first = provider.CreateScope();
            IServiceScope second = null;
            var other = new Thread(() => second = provider.CreateScope());
            other.Start();
            other.Join();
            using (second)
            {
                Assert.Same(first.ServiceProvider.GetService(typeof(System.Text.StringBuilder)), provider.GetService(typeof(System.Text.StringBuilder)));
            }
        }

        /// <summary>
        /// The services of the desktop starts (LocalContextServiceProvider): a scope opened on one thread stays the
        /// one that thread resolves from while another thread opens and finishes its own.
        /// </summary>
        [Fact]
        public void DesktopServicesKeepEachThreadsScope()
        {
            Directory.CreateDirectory(webRoot);
            var services = new ServiceCollection();
            services.AddScoped(_ => new System.Text.StringBuilder());
            var provider = new com.jalvanix.ixritec.appcom.common.framework.LocalContextServiceProvider(services.BuildServiceProvider());
            using var first = provider.CreateScope();
            var other = new Thread(() => { using var second = provider.CreateScope(); provider.FinishScope(second); });
            other.Start();
            other.Join();
            Assert.Same(first.ServiceProvider.GetService(typeof(System.Text.StringBuilder)), provider.GetService(typeof(System.Text.StringBuilder)));
        }

        /// <summary>A header the client sent, as the web program's request reads it.</summary>
        [Fact]
        public void RequestHeaderIsReadFromTheRequest()
        {
            Directory.CreateDirectory(webRoot);
            var context = new DefaultHttpContext();
            context.Request.Headers["Authorization"] = "Bearer t1";
            Assert.Equal("Bearer t1", com.jalvanix.ixritec.appcom.common.framework.LannoMexRequest.CreateByHttpContext(context).QueryHeaderString("Authorization"));
        }

        /// <summary>A text message sent on a socket that is already closed, as a script's send does it.</summary>
        [Fact]
        public void SendOnAClosedSocketIsAnError()
        {
            Directory.CreateDirectory(webRoot);
            WebSocket socket = WebSocket.CreateFromStream(new MemoryStream(), new WebSocketCreationOptions { IsServer = true });
            socket.Abort();
            var session = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
            session.Add(Keys.WebSocketKey(), socket);
            Assert.ThrowsAny<Exception>(() => new com.jalvanix.ixritec.appcom.common.framework.WebSocketBase().sendTextMessage(session, "hello"));
        }

        /// <summary>
        /// The jobs page: SetJobController.SetJob lists the jobs of the project database (one row in the table
        /// and columns its DAL names) and the view the design-page branch asks for shows them.
        /// </summary>
        [Fact]
        public async Task JobListShowsTheJobsOfTheProjectDatabase()
        {
            Directory.CreateDirectory(webRoot);
            string dbFile = Path.Combine(webRoot, "project.db");
            ProjectSettings.WriteTable(dbFile, new DataAccess2.JobSettingsDAL(), "INSERT INTO " + Keys.JobTable() + " (SNO, NAME, IDT) VALUES ('j1', 'job one', '2024-01-02')");
            QuanoTec.Sys.Global.AppEnvironment.CurProject = new SysProject { Name = "p1", CfgDbType = DatabaseType.SQLite, CfgDataSource = dbFile };
            // the signed-in user's session, which the page's pre-init takes from the online user list (its other steps run hidden SQL)
            var controller = new SetJobController();
            typeof(QuanoTec.WebApp.PortalBase.BasePage).GetField("CurrentSession", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(controller, new UserSession());

            Assert.IsType<DesignViewResult>(controller.SetJob());

            // what LannoMexRequest.ResponseDesignViewResult hands the host's view engine
            var viewData = new ViewDataDictionary(new EmptyModelMetadataProvider(), new ModelStateDictionary());
            foreach (var pair in controller.ViewData)
            {
                viewData[pair.Key] = pair.Value;
            }
            using var host = Host.CreateDefaultBuilder(new[] { "--contentRoot", AppContext.BaseDirectory, "--webroot", webRoot })
                .ConfigureWebHostDefaults(web => web.UseStartup<Startup>())
                .Build();
            var html = await RenderAsync(host, "/Views/SetJob/SetJob.cshtml", viewData);
            Assert.Contains("job one", html);
            SqliteConnection.ClearAllPools();
        }

        /// <summary>
        /// The loose views, compiled at the path their controller asks for (BPMManager has no controller: its
        /// folder's path), render through the host's view engine with a list row or ViewData value of our own.
        /// </summary>
        [Theory]
        [InlineData("/Views/SetConnector/SetConnector.cshtml", typeof(SysSetConnector), "row one")]
        [InlineData("/Views/Database/SetBusinessType.cshtml", typeof(SysSetBusinessType), "row one")]
        [InlineData("/Views/ConfigTime/Category.cshtml", typeof(SysCategory), "row one")]
        [InlineData("/Views/Database/Table.cshtml", typeof(SysSetTable), "row one")]
        [InlineData("/Views/SetJob/SetJob.cshtml", typeof(SysSetJob), "row one")]
        [InlineData("/Views/Print/Print.cshtml", typeof(SysPrintSet), "row one")]
        [InlineData("/Views/Code/TaskList.cshtml", null, "no rows")]
        [InlineData("/Views/Operate/OperateConfigEdit.cshtml", null, "/css/pk1.css")]
        [InlineData("/Views/Database/MutiDbSqlEdit.cshtml", null, "var field = 'f1'")]
        [InlineData("/Views/Database/TableBatchAdd.cshtml", null, "批量创建表")]
        [InlineData("/Views/Database/TableBatchAddTables.cshtml", null, "批量创建选择表")]
        [InlineData("/Views/Report/ReportFieldEdit.cshtml", null, "报表字段")]
        [InlineData("/Views/Portal/AboutInfo.cshtml", null, "licensee one")]
        [InlineData("/Views/BPMManager/OnlineDesign.cshtml", null, "fixFlowCreateNode")]
        [InlineData("/Views/BPMManager/ParamsEditorConfig.cshtml", null, "parammeterEditorConfig")]
        [InlineData("/Views/Shared/FixFlowEditor.cshtml", null, "fixFlowCreateNode")]
        [InlineData("/Views/Shared/JsonVisualEditor.cshtml", null, "createJsonVisualEditor")]
        public async Task LooseViewsRenderAtTheirPaths(string viewPath, Type row, string expected)
        {
            Directory.CreateDirectory(webRoot);
            using var host = Host.CreateDefaultBuilder(new[] { "--contentRoot", AppContext.BaseDirectory, "--webroot", webRoot })
                .ConfigureWebHostDefaults(web => web.UseStartup<Startup>())
                .Build();
            var viewData = new ViewDataDictionary(new EmptyModelMetadataProvider(), new ModelStateDictionary());
            viewData["sbrMsg"] = "no rows";
            viewData["field"] = "f1";
            viewData["pathNames"] = new System.Collections.Generic.List<string> { "pk1" };
            viewData["LicensedTo"] = "licensee one";
            if (row != null)
            {
                var list = (System.Collections.IList)Activator.CreateInstance(typeof(System.Collections.Generic.List<>).MakeGenericType(row));
                var item = (BasicModelBase)Activator.CreateInstance(row);
                item.SNO = "r1";
                item.Name = "row one";
                list.Add(item);
                viewData["listData"] = list;
            }
            var html = await RenderAsync(host, viewPath, viewData);
            Assert.Contains(expected, html);
            Assert.DoesNotContain("<partial", html);
        }

        /// <summary>
        /// The database edit page, in the host's view (004) and in the desktop browsers' copy (002): the stored
        /// password of an opened record sits in a masked input.
        /// </summary>
        [Fact]
        public async Task DatabaseEditMasksThePassword()
        {
            Directory.CreateDirectory(webRoot);
            using var host = Host.CreateDefaultBuilder(new[] { "--contentRoot", AppContext.BaseDirectory, "--webroot", webRoot })
                .ConfigureWebHostDefaults(web => web.UseStartup<Startup>())
                .Build();
            var viewData = new ViewDataDictionary(new EmptyModelMetadataProvider(), new ModelStateDictionary());
            viewData["edtype"] = "update";
            viewData["id"] = "1";
            viewData["AllPluginDbsJson"] = "[]";
            Assert.Contains("id=\"id_DbUserPwd\" type=\"password\"", await RenderAsync(host, "/Views/Database/DatabaseEdit.cshtml", viewData));

            var view = new QuanoTec.StartViews.Database_DatabaseEdit();
            var context = new QuanoTec.StartViews.ViewContext(new QuanoTec.StartViews.HttpContext(null));
            context.ViewData["edtype"] = "update";
            context.ViewData["id"] = "1";
            context.ViewData["AllPluginDbsJson"] = "[]";
            typeof(QuanoTec.StartViews.RazorViewBase).GetProperty("ViewContext").SetValue(view, context);
            await view.ExecuteAsync();
            var html = typeof(QuanoTec.StartViews.RazorViewBase).GetProperty("Value", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view).ToString();
            Assert.Contains("id=\"id_DbUserPwd\" type=\"password\"", html);
        }

        /// <summary>
        /// The script editors of the design pages, in the host's views (004) and the desktop browsers' copies (002):
        /// a function node of the formula editor draws its closing parenthesis once, after the loop over its
        /// parameters; deleting a parameter row emits the list again; a saved raw-code value that begins with the
        /// separator (no code, only a package) is read back; a function row whose package number matches no
        /// package is drawn without reading the missing package's label and rno.
        /// </summary>
        [Fact]
        public async Task ScriptEditorsKeepTheirRows()
        {
            Directory.CreateDirectory(webRoot);
            using var host = Host.CreateDefaultBuilder(new[] { "--contentRoot", AppContext.BaseDirectory, "--webroot", webRoot })
                .ConfigureWebHostDefaults(web => web.UseStartup<Startup>())
                .Build();
            async Task<string> StartView(QuanoTec.StartViews.RazorViewBase view)
            {
                typeof(QuanoTec.StartViews.RazorViewBase).GetProperty("ViewContext").SetValue(view, new QuanoTec.StartViews.ViewContext(new QuanoTec.StartViews.HttpContext(null)));
                await view.ExecuteAsync();
                // the section the layout renders, written after the body
                var scripts = (Func<Task>)typeof(QuanoTec.StartViews.RazorViewBase).GetMethod("GetSection", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { "Scripts" });
                if (scripts != null)
                {
                    await scripts();
                }
                return typeof(QuanoTec.StartViews.RazorViewBase).GetProperty("Value", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view).ToString();
            }
            var empty = new ViewDataDictionary(new EmptyModelMetadataProvider(), new ModelStateDictionary());
            foreach (var html in new[] { await RenderAsync(host, "/Views/FlowDefine/FormulaEdit.cshtml", empty), await StartView(new QuanoTec.StartViews.FlowDefine_FormulaEdit()) })
            {
                Assert.Matches(@"</visualformulaitem>\\\s*</div> \\\s*<div class=""visualformula-item-fun-parentheses"">\)</div>", html);
            }
            foreach (var html in new[] { await RenderAsync(host, "/Views/Shared/ParamEditor.cshtml", empty), await StartView(new QuanoTec.StartViews.Shared_ParamEditor()) })
            {
                Assert.Matches(@"doDeleteParameter: function\(index\) \{\s*var that = this;\s*that\.parameters\.splice\(index, 1\);\s*that\.saveData\(\);", html);
            }
            foreach (var html in new[] { await RenderAsync(host, "/Views/Shared/RawCodeEditor.cshtml", empty), await StartView(new QuanoTec.StartViews.Shared_RawCodeEditor()) })
            {
                Assert.Contains("if (val.indexOf(split) >= 0) {", html);
            }
            foreach (var html in new[] { await RenderAsync(host, "/Views/Shared/PackageFunEditor.cshtml", empty), await StartView(new QuanoTec.StartViews.Shared_PackageFunEditor()) })
            {
                Assert.Contains("var package = that.getPackageByNo(row[\"PackageNo\"]) || { label: \"\" };", html);
                Assert.Contains("if (rpackage && rpackage.rno > package.rno) {", html);
            }
        }

        /// <summary>A request of the script service whose posted body the test gives and whose answers it keeps.</summary>
        private class PostRequest : com.jalvanix.ixritec.appcom.common.framework.ZmActiveRequest
        {
            public string Body;
            public readonly System.Collections.Generic.List<string> Answers = new System.Collections.Generic.List<string>();
            public override string GetPostString() => Body;
            public override string QueryHeaderString(string key) => null;
            public override void ResponseWriteText(string text) => Answers.Add(text);
        }

        /// <summary>
        /// Saving a design model script (SysSetScript/updateData) whose app lookup fails (no app named): the request
        /// gets one failure answer.
        /// </summary>
        [Fact]
        public void ScriptSaveWithAFailedAppLookupAnswersOnce()
        {
            Directory.CreateDirectory(webRoot);
            QuanoTec.Sys.Global.AppEnvironment.CurProject = new SysProject { ProjectId = 4786, Name = "p1" };
            QuanoTec.Sys.Global.GlobalCacheDataUtil.IsCacheData = true;
            var cache = (QuanoTec.Sys.Global.GlobalCacheData)typeof(QuanoTec.Sys.Global.GlobalCacheDataUtil).GetMethod("FetchGlobalCacheData", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            cache.Globals.Add(new SysGlobal());
            try
            {
                var request = new PostRequest { Body = "{\"" + Keys.ScriptKind() + "\": \"Model\", \"" + Keys.ScriptCategory() + "\": \"Design\"}" };
                var controller = new QuanoTec.WebApp.Service.SysSetScriptController { CurrentSession = new UserSession() };
                controller.HttpContext = new com.jalvanix.ixritec.appcom.common.framework.ZmActiveContext { Request = request };

                controller.updateData();

                Assert.Single(request.Answers);
            }
            finally
            {
                QuanoTec.Sys.Global.GlobalCacheDataUtil.ClearAllCache();
                QuanoTec.Sys.Global.GlobalCacheDataUtil.IsCacheData = false;
            }
        }

        /// <summary>The DataValue fragment CodeController.TaskList hands its view: the escaped object parses, VarValue as VarName.</summary>
        [Fact]
        public void TaskListDataValueFragmentParses()
        {
            Directory.CreateDirectory(webRoot);
            var fragment = (string)typeof(CodeController).GetMethod("GetDataValueString", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { null, true });
            var inner = System.Text.Json.JsonDocument.Parse("{\"" + fragment + "}").RootElement.GetProperty("#DataValue#").GetString();
            var values = System.Text.Json.JsonDocument.Parse(inner).RootElement.GetProperty("VarValue");
            Assert.Equal(4, values.GetArrayLength());
            Assert.Equal("Request.Form", values[3].GetString());
        }

        /// <summary>
        /// A conversion block in a flow step, generated as the script of the flow: the chosen type name is
        /// applied to the rendered input.
        /// </summary>
        [Fact]
        public void ConversionBlockWritesItsTypeAndInput()
        {
            Directory.CreateDirectory(webRoot);
            QuanoTec.Flow.FlowModelRegister.Register();
            var input = (PageGeneration.LiteralBlock)QuanoTec.Flow.FlowModelRegister.Create(Keys.LiteralBlockKey());
            input.SetValue("price");
            var convert = (PageGeneration.ConvertBlock)QuanoTec.Flow.FlowModelRegister.Create(Keys.ConvertBlockKey());
            convert.SetInput(input);
            convert.SetTypeName(Keys.btxq());
            var step = (ActionModels.ContainerStep)QuanoTec.Flow.FlowModelRegister.Create(Keys.ContainerStepKey());
            step.SetName("total");
            step.SetBody(convert);
            var design = new Nodes.ItemCatalog();
            design.Entries.Add(step);
            string script = App.Export.ColumnFlowFactory.GenerateScriptForLanguage(design, new SysGlobal { CompanyCode = "Acme", ProductCode = "Shop", Name = "Orders" }, DallaRen.LanguageType.JavaScript);
            Assert.Contains(Keys.btxq() + Keys.aiwz() + "price" + Keys.aixb(), script);
        }

        /// <summary>
        /// A table's data cell whose column name matches no column of the table (the column was removed):
        /// the cell renders without a column, bare, with a child control, and in an inline-edit table.
        /// </summary>
        [Fact]
        public void DataCellWithoutAColumnRenders()
        {
            Directory.CreateDirectory(webRoot);
            foreach (var (bindType, withChild) in new[] { (Keys.avxz(), false), (Keys.avxz(), true), (Keys.ModeInline(), false) })
            {
                var table = new PageGeneration.TableDesigner { BindType = bindType };
                var cell = new PageGeneration.TableCellDesigner { CellType = Keys.DataType(), ColumnName = "gone" };
                cell.SetTable(table);
                if (withChild)
                {
                    cell.Children.Add(new PageGeneration.TableCellDesigner { CellType = Keys.DataType(), ColumnName = "gone" });
                    ((PageGeneration.TableCellDesigner)cell.Children[0]).SetTable(table);
                }
                var writer = new App.Codegen.HtmlPageWriter();
                cell.RenderTo(writer);
                Assert.Contains(Keys.CellTag(), writer.CurrentWriter().ToString());
            }
        }
    }
}
