using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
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
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using QuanoTec.WebStart;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The web designer (004): the host Program.Main builds on Startup, run on 127.0.0.1 at a free port.
    /// </summary>
    [Collection("SettingsFile")]
    public class WebTests : IDisposable
    {
        /// <summary>
        /// The host's Startup points the core's static service helper at the host's services, which are
        /// gone once the host stops: point it back at the plug-in services, as the other starts do, and
        /// leave the web and multi-project modes Startup turned on.
        /// </summary>
        public void Dispose()
        {
            QuanoTec.Sys.Global.AppEnvironment.IsWeb = false;
            QuanoTec.Sys.Global.AppEnvironment.IsMutiProject = false;
            ServiceCollection services = new ServiceCollection();
            com.jalvanix.ixritec.pluginImpl.PluginStartup.ConfigureServices(services);
            com.jalvanix.ixritec.appcom.common.framework.HttpContextStatic.Configure(
                new com.jalvanix.ixritec.appcom.common.framework.LocalContextServiceProvider(services.BuildServiceProvider()));
        }

        private static async Task<IHost> StartAsync()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var url = "http://127.0.0.1:" + port;
            // As Program.Main does; --urls gives the address as the README says.
            var host = Host.CreateDefaultBuilder(new[] { "--urls", url, "--contentRoot", AppContext.BaseDirectory })
                .ConfigureWebHostDefaults(web => web.UseStartup<Startup>())
                .Build();
            await host.StartAsync();
            return host;
        }

        /// <summary>
        /// Renders a compiled view the way the design-page branch does (WebMyTestHandler: a ViewResult named
        /// "/Views/{controller}/{action}.cshtml" run through the host's MVC view engine). The HTTP request itself
        /// cannot get that far here: every design route first looks the project up by domain (hidden SQL).
        /// </summary>
        private static async Task<(bool found, string html)> RenderAsync(IHost host, string viewPath, ViewDataDictionary viewData)
        {
            using var scope = host.Services.CreateScope();
            var http = new DefaultHttpContext { RequestServices = scope.ServiceProvider };
            var actionContext = new ActionContext(http, new RouteData(), new ActionDescriptor());
            var engine = scope.ServiceProvider.GetRequiredService<ICompositeViewEngine>();
            var result = engine.GetView(null, viewPath, true);
            if (!result.Success)
            {
                return (false, null);
            }
            using var writer = new StringWriter();
            var tempData = new TempDataDictionary(http, scope.ServiceProvider.GetRequiredService<ITempDataProvider>());
            var viewContext = new ViewContext(actionContext, result.View, viewData, tempData, writer, new HtmlHelperOptions());
            await result.View.RenderAsync(viewContext);
            return (true, writer.ToString());
        }

        [Fact]
        public async Task CompiledViewIsRenderedByItsIdentifier()
        {
            using (var host = await StartAsync())
            {
                // What ConfigTimeController.ReName("add", "1") puts in ViewData for /Views/ConfigTime/ReName.cshtml.
                var viewData = new ViewDataDictionary(new EmptyModelMetadataProvider(), new ModelStateDictionary());
                viewData["edtype"] = "add";
                viewData["id"] = "1";
                viewData["dataItemListJson"] = "[]";
                var (found, html) = await RenderAsync(host, "/Views/ConfigTime/ReName.cshtml", viewData);
                Assert.True(found);
                Assert.Contains("typeKey: \"SysConfigTime\"", html);
                Assert.Contains("edtype: \"add\"", html);
                await host.StopAsync();
            }
        }

        [Fact]
        public async Task UnknownViewIsNotFound()
        {
            using (var host = await StartAsync())
            {
                var viewData = new ViewDataDictionary(new EmptyModelMetadataProvider(), new ModelStateDictionary());
                var (found, html) = await RenderAsync(host, "/Views/ConfigTime/NoSuchPage.cshtml", viewData);
                Assert.False(found);
                Assert.Null(html);
                await host.StopAsync();
            }
        }
    }
}
