/*
 * Starts the tool: registers template, formula, designer, flow and print models, initialises
 * global configuration, sets up CPF with a Skia renderer for Windows, macOS and Linux, and builds
 * a dependency-injection container exposed through HttpContextStatic. It then restores the saved
 * current project and runs the main tool window.
 */
using CPF;
using CPF.Controls;
using CPF.Drawing;
using CPF.Platform;
using System;
using Microsoft.Extensions.DependencyInjection;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.pluginImpl;

namespace QuanoTec.InnerTool
{
    class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            QuanoTec.ZmTemplate.Configuration.EngineConfig.InitEngineDefault();
            QuanoTec.Sys.Formula.FrameRegister.GlobalInit();
            QuanoTec.Module.DesignerModule.DesignerModels.Register();
            QuanoTec.Flow.FlowModelRegister.Register();
            QuanoTec.Print.PrintModelRegister.Register();

            QuanoTec.Sys.Global.Config.Init();

            // Platforms are registered before any window is created; Application.Run below depends
            // on this.
            Application.Initialize(
                (OperatingSystemType.Windows, new CPF.Windows.WindowsPlatform(false), new CPF.Skia.SkiaDrawingFactory()),
                (OperatingSystemType.OSX, new CPF.Mac.MacPlatform(), new CPF.Skia.SkiaDrawingFactory()),
                (OperatingSystemType.Linux, new CPF.Linux.LinuxPlatform(), new CPF.Skia.SkiaDrawingFactory()));
            // Register services:
            ServiceCollection sc = new ServiceCollection();
            ConfigureServices(sc);
            var serviceProvider = sc.BuildServiceProvider();
            HttpContextStatic.Configure(new LocalContextServiceProvider(serviceProvider));

            // The project is looked up only for ids above zero. CurProject must be set before
            // NewWin, because the model's Load reads it once to fill the title label.
            var projectId = QuanoTec.Sys.Global.Config.LoadCurProjectId();
            if (projectId > 0)
            {
                QuanoTec.Sys.Global.AppEnvironment.CurProject = QuanoTec.Sys.Global.AppEnvironment.FindProjectById(projectId);
            }
            Application.Run(FormMainTool.NewWin());
        }

        static void ConfigureServices(IServiceCollection services)
        {
            PluginStartup.ConfigureServices(services);
        }
    }
}
