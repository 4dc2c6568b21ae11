/*
 * Starts a hosted process whose single background worker runs a batch task cycle every 30 seconds.
 * Main first runs several static registration and config calls, then builds the host and passes
 * its service provider to HttpContextStatic before Run starts the worker. On Windows the host is
 * set up as a Windows service. Worker calls TaskTool.ExecAll each cycle, sends its progress
 * messages to a site log, and pauses after an exception before the next cycle.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using com.jalvanix.ixritec.pluginImpl;
using QuanoTec.AppTools;
using QuanoTec.Flow;
using QuanoTec.Module.DesignerModule;
using QuanoTec.Print;
using QuanoTec.Sys.Formula;
using QuanoTec.Sys.Global;
using QuanoTec.Util.Com;
using QuanoTec.ZmTemplate.Configuration;

namespace ZmTaskService
{
    public class Program
    {
        public static void Main(string[] args)
        {
            // These global setup calls finish before CreateHostBuilder runs, so the registrations
            // exist before any service or Worker is created.
            EngineConfig.InitEngineDefault();
            FrameRegister.GlobalInit();
            DesignerModels.Register();
            FlowModelRegister.Register();
            PrintModelRegister.Register();
            Config.Init();

            var host = CreateHostBuilder(args).Build();
            // Set after Build and before Run, so the static provider is in place before
            // Worker.ExecuteAsync starts.
            HttpContextStatic.Configure(new LocalContextServiceProvider(host.Services));
            host.Run();
        }

        public static IHostBuilder CreateHostBuilder(string[] args)
        {
            var builder = Host.CreateDefaultBuilder(args);
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                builder.UseWindowsService();
            }
            builder.ConfigureServices((hostContext, services) =>
            {
                services.AddHostedService<Worker>();

                ConfigureServices(services);
            });
            return builder;
        }
        static void ConfigureServices(IServiceCollection services)
        {
            PluginStartup.ConfigureServices(services);
        }
    }
    public class Worker : BackgroundService
    {
        private readonly ILogger<Worker> _logger;

        public Worker(ILogger<Worker> logger)
        {
            _logger = logger;

            WriteLog(string.Format("Worker create at: {0}", DateTimeOffset.Now));
        }
        private void WriteLog(string msg)
        {
            LogHelper.WriteBySite("ZmTaskService", msg);

        }
        protected override async Task ExecuteAsync(CancellationToken stoppingToken)
        {
            WriteLog("任务服务开始");
            while (!stoppingToken.IsCancellationRequested)
            {

                WriteLog(string.Format("Worker running at: {0}", DateTimeOffset.Now));
                ExecTask();
                // If cancellation happens during this delay, Task.Delay throws and the final log
                // line is skipped; that line is written only when the loop check sees the
                // cancellation.
                await Task.Delay(30 * 1000, stoppingToken);
            }
            WriteLog("任务服务结束");
        }

        /// <summary>
        /// 自动执行任务
        /// </summary>
        private void ExecTask()
        {
            StringBuilder sb = new StringBuilder();
            var taskTool = new TaskTool();
            WriteLog("任务服务开始执行100条");
            try
            {
                // delLogWriter is passed as the progress callback, so ExecAll's messages reach the
                // site log.
                taskTool.ExecAll(sb, delLogWriter);

            }
            catch (Exception ex)
            {
                WriteLog(ex.ToString() + " " + ex.StackTrace);
                // This sleep blocks the thread and ignores the stopping token, so after a failure
                // the next cycle starts about 150 s later (120 s here plus the 30 s delay).
                System.Threading.Thread.Sleep(120000);
            }
            WriteLog("任务服务结束执行100条");


        }
        /// <summary>
        /// Only the message text is logged.
        /// </summary>
        private void delLogWriter(LogType logType, string Msg, int percent)
        {
            WriteLog(Msg);
        }
    }
}
