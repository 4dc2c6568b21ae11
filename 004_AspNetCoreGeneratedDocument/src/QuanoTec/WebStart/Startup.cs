/*
 * Sets up the ASP.NET Core host for a web app that serves several projects. It registers services,
 * then builds a request pipeline where predicate branches take matching requests before
 * routing-based endpoints see them. Each branch turns the HttpContext into the framework's own
 * request object and passes it to a static-file, page-controller or API handler. Host lifetime
 * callbacks start the engines and registries when the host starts, and clear temp files and send
 * status mail when it stops.
 */
using System;
using System.Linq;
using System.Reflection.Emit;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Unicode;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

using QuanoTec.Flow;
using QuanoTec.Module.DesignerModule;
using QuanoTec.Print;
using QuanoTec.Sys;
using QuanoTec.Sys.Formula;
using QuanoTec.Util;
using QuanoTec.Util.Com;
using QuanoTec.WebApp.Service;
using QuanoTec.WebStart.Common;
using QuanoTec.ZmTemplate.Configuration;
using Global = QuanoTec.Sys.Global;



namespace QuanoTec.WebStart
{
    public class Startup
    {
        public Startup(IConfiguration configuration)
        {
            // Kept so the startup and settings helpers can read connection strings and
            // "appSettings:" keys later.
            Configuration = configuration;
            System.Console.WriteLine("Startup");
        }

        public IConfiguration Configuration { get; }
        public void ConfigureServices(IServiceCollection services)
        {

            services.AddSingleton<IHttpContextAccessor, HttpContextAccessor>();
            //Session 服务
            services.AddSession(o =>
            {
                o.Cookie.Name = "designSessionId";
                // 7200 seconds means a session expires after two hours without a request.
                o.IdleTimeout = TimeSpan.FromSeconds(7200);
            });
            //Mvc服务
            services.AddMvc(
                options =>
                {

                });
            // An encoder built over every Unicode range stops Razor output from escaping non-Latin
            // text, such as the Chinese strings here, into numeric entities.
            services.AddSingleton(HtmlEncoder.Create(UnicodeRanges.All));//Html文本编码，支持全部
            com.jalvanix.ixritec.pluginImpl.PluginStartup.ConfigureServices(services);
            services.AddControllersWithViews();
        }

        public void Configure(IApplicationBuilder app, IWebHostEnvironment env, IHostApplicationLifetime applicationLeftTime)
        {
            // Wraps the root service provider and the two root paths in a static holder, so code
            // outside dependency injection can reach services. This is set before the pipeline is
            // built, so the condition methods below can use it on the first request.
            var provider = new com.jalvanix.ixritec.appcom.common.framework.ContextServiceProvider(
                app.ApplicationServices,
                env.ContentRootPath,
                env.WebRootPath
            );
            com.jalvanix.ixritec.appcom.common.framework.HttpContextStatic.Configure(provider);
            Console.Write("ContentRootPath:" + env.ContentRootPath);
            Console.Write("WebRootPath:" + env.WebRootPath);

            // 表明本程序是Web程序
            Global.AppEnvironment.IsWeb = true;

            // 表明本程序是多项目程序
            Global.AppEnvironment.IsMutiProject = true;
            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }
            // These callbacks run once the host has fully started or stopped, after this method
            // has built the pipeline.
            applicationLeftTime.ApplicationStarted.Register(() =>
            {
                Console.Write("ApplicationStart.....");
                ApplicationStarted();
                Console.Write("ApplicationStarted2");
            });
            applicationLeftTime.ApplicationStopped.Register(() =>
            {
                ApplicationStopped();
                Console.Write("ApplicationStopped3");
            });


            // This comes before UseStaticFiles, so paths the provider rewrites are served by
            // processStatic. The branch ends in app.Run, so a matched request never reaches the
            // later middleware.
            app.MapWhen(StaticFilesContitions, StaticFilesHandle);
            app.UseStaticFiles();
            app.UseSession();
            app.UseRouting();
            app.UseAuthorization();



            // Both branches are terminal. A request matching the page-controller condition never
            // reaches the API check, the WebSocket middleware or the endpoints.
            app.MapWhen(webControllerContitions, webControllerContitionsHandle);
            app.MapWhen(apiContitions, apiContitionsHandle);

            // Pings are sent every 60 seconds, and each receive uses a 1 * 1024 = 1024 byte
            // buffer.
            app.UseWebSockets(new WebSocketOptions()
            {
                KeepAliveInterval = TimeSpan.FromSeconds(60),
                ReceiveBufferSize= 1 * 1024
            });
            app.UseMiddleware(typeof(WebsocketHandlerMiddleware));

            app.UseEndpoints(endpoints =>
            {
                // A request for the bare root is redirected to the login page rather than going to
                // the default controller route.
                endpoints.Map("/", context =>
                {
                    context.Response.Redirect("/Login.aspx");
                    return Task.CompletedTask;
                });
                endpoints.MapControllerRoute("default", "{controller=Home}/{action=Index}/{id?}");
            });
            
        }

        private void StaticFilesHandle(IApplicationBuilder app)
        {
            app.Run(processStatic);
        }
        private async Task processStatic(Microsoft.AspNetCore.Http.HttpContext context)
        {
            // The file path comes from the "rewriteFilePath" item that StaticFilesContitions sets
            // for the current request before this branch runs.
            var filePath = com.jalvanix.ixritec.appcom.common.framework.HttpContextStatic.GetCurrentItem("rewriteFilePath") as string;
            // The content type comes from the rewritten path, not from the URL the client
            // requested.
            context.Response.ContentType = ZmDataServiceProviderBase.GetProcessStaticType(filePath);
            await context.Response.SendFileAsync(filePath);
        }
        private bool StaticFilesContitions(HttpContext context)
        {
            var curReq = com.jalvanix.ixritec.appcom.common.framework.LannoMexRequest.CreateByHttpContext(context);
            return ZmDataServiceProviderBase.StaticFilesContitions(curReq);
        }
        /// <summary>
        /// Deletes every file in the Temp folder under the base directory, except one marker file
        /// whose name is compared case-insensitively. A delete failure is rethrown, so files after
        /// it in the loop are left in place.
        /// </summary>
        private void ApplicationStopped()
        {
            var path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Temp");
            if (System.IO.Directory.Exists(path))
            {
                var files = System.IO.Directory.GetFiles(path);
                foreach (var file in files)
                {
                    if (string.Compare(System.IO.Path.GetFileName(file), "need permission to write and modify files in this folder.txt", true) != 0)
                    {
                        try
                        {
                            System.IO.File.Delete(file);
                        }
                        catch (Exception ex)
                        {
                            throw;
                        }
                    }
                }
            }
            string sTime = "QuanoTec Services Stop!";
            // If the stop log entry can't be written, error mail is sent instead, and the
            // status-change mail is skipped.
            bool isError = false;
            try
            {
                Logger.WriteSystem(sTime);
            }
            catch (Exception ex)
            {
                Global.Advanced.OnErrorSendMail("Error from " + AppDomain.CurrentDomain.BaseDirectory + " Application End", sTime + "\r\n" + ex.ToString());
                isError = true;
            }

            if (!isError)
            {
                Global.Advanced.OnStatusChangedSendMail("QuanoTec Services End", "AppDomain End：" + AppDomain.CurrentDomain.BaseDirectory);
            }
        }

        /// <summary>
        /// Logs the current project path, then runs the engine defaults, global registration, the
        /// designer, flow and print model registries, project config loading and the data provider
        /// registration, in that order. A failed log write is caught and mailed, and initialization
        /// still runs.
        /// </summary>
        private void ApplicationStarted()
        {
            Exception error = null;
            string msg = string.Empty;
            StringBuilder sbError = new StringBuilder();
            msg = "QuanoTec Services Start!";
            var dbConnection = Configuration.GetConnectionString("DefaultConnection");


            // The project path replaces the start message, so it is the text that gets logged and
            // mailed on failure.
            msg = Global.AppEnvironment.ProjectPath;
            string sEvnFlag = msg;
            bool isError = false;
            try
            {
                Logger.WriteSystem(msg);
            }
            catch (Exception ex)
            {
                error = ex;
                Global.Advanced.OnErrorSendMail("Error from " + AppDomain.CurrentDomain.BaseDirectory + " Application Start", msg + "\r\n" + ex.ToString());
                isError = true;
            }

            EngineConfig.InitEngineDefault();
            //全局初始化注册项目或模块
            FrameRegister.GlobalInit();
            DesignerModels.Register();
            FlowModelRegister.Register();
            PrintModelRegister.Register();
            //读取项目配置文件
            Global.Config.Init();
            ZmDataServiceProviderBase.Current.Register();
        }
        // 取得配置文件 AppSetting 节的资料
        private string GetAppSettings(string key)
        {
            // Keys are read from the "appSettings" section, so "X" resolves to "appSettings:X". A
            // missing key gives null.
            string result = Configuration["appSettings:" + key];

            return result;
        }


        private void apiContitionsHandle(IApplicationBuilder app)
        {
            app.Run(ProcessApi);
        }

        private async Task ProcessApi(HttpContext context)
        {
            // Task.Run moves the synchronous handler onto a thread-pool thread, which the request
            // then awaits.
            await Task.Run(() =>
            {
                var curReq = com.jalvanix.ixritec.appcom.common.framework.LannoMexRequest.CreateByHttpContext(context);
                ApiAjaxHandler handler = new ApiAjaxHandler();
                // Because of the short-circuit, the project is only chosen from the request domain
                // when the page is not global. If neither condition matches, the client is sent to
                // the setup page.
                if (Global.AppEnvironment.IsGlobalPage(curReq) || Global.AppEnvironment.SetCurProjectByDomain(curReq))
                {
                    handler.ProcessRequest(curReq);
                }
                else
                {
                    context.Response.Redirect(Global.AppEnvironment.setUpPage);
                }
            });
        }
        private bool apiContitions(HttpContext context)
        {
            // The cast gives null when there is no "ajax" query value. Repeated values are joined
            // with commas.
            var ajax = (string)context.Request.Query["ajax"];

            return Global.AppEnvironment.IsAjaxPage(ajax, context.Request.Path.Value);
        }

        private void webControllerContitionsHandle(IApplicationBuilder app)
        {
            app.Run(webControllerProcessApi);
        }

        /// <summary>
        /// Works like ProcessApi, but hands the request to the page-controller handler instead of
        /// the API handler.
        /// </summary>
        private async Task webControllerProcessApi(HttpContext context)
        {
            await Task.Run(() =>
            {
                var curReq = com.jalvanix.ixritec.appcom.common.framework.LannoMexRequest.CreateByHttpContext(context);
                WebMyTestHandler handler = new WebMyTestHandler();
                if (Global.AppEnvironment.IsGlobalPage(curReq) || Global.AppEnvironment.SetCurProjectByDomain(curReq))
                {
                    handler.ProcessRequest(curReq);
                }
                else
                {
                    context.Response.Redirect(Global.AppEnvironment.setUpPage);
                }
            });
        }
        private bool webControllerContitions(HttpContext context)
        {
            // A new request wrapper is built here, and the handler builds another one if this
            // returns true.
            var curReq = com.jalvanix.ixritec.appcom.common.framework.LannoMexRequest.CreateByHttpContext(context);
            return ZmDataServiceProviderBase.WebControllerContitions(curReq);
        }


    }
}
