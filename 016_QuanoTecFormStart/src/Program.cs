/*
 * Desktop entry point that initializes the template engine, the formula, designer, flow and print
 * registrations and the configuration. It sets up the CPF UI layer for Windows, Mac and Linux with
 * Skia drawing and builds a dependency-injection container for HttpContextStatic. It then picks
 * the current project from saved configuration and runs one window: an upgrade window for a new
 * project or for a published project that needs upgrading, otherwise the main window. When that
 * window's run loop returns, the browser layer is ended.
 */
using System;
using CPF.Windows;
using CPF.Drawing;
using CPF.Mac;
using CPF.Platform;
using CPF.Skia;

using QuanoTec.FormLib;
using QuanoTec.Sys.Global;
using EV = QuanoTec.Sys.Global.AppEnvironment;



namespace QuanoTec.FormStart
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
            Config.Init();
            // Each supported operating system gets its own platform object paired with a new Skia
            // drawing factory.
            Application.Initialize((OperatingSystemType.Windows, new WindowsPlatform(), new SkiaDrawingFactory()), (OperatingSystemType.Mac, new MacPlatform(), new SkiaDrawingFactory()), (OperatingSystemType.Linux, new CPF.Linux.LinuxPlatform(), new SkiaDrawingFactory()));

            var services = new Microsoft.Extensions.DependencyInjection.ServiceCollection();
            ConfigureServices(services);
            // The provider is built once from whatever ConfigureServices added, so plugin services
            // must be registered before this call.
            com.jalvanix.ixritec.appcom.common.framework.HttpContextStatic.Configure(
                new com.jalvanix.ixritec.appcom.common.framework.LocalContextServiceProvider(Microsoft.Extensions.DependencyInjection.ServiceCollectionContainerBuilderExtensions.BuildServiceProvider(services)));


            EV.IsWeb = false;
            EV.IsMutiProject = false;
            var projectid = Config.LoadCurProjectId();
            // A saved id of zero or less leaves CurProject unset, which leads to the main window
            // unless the new-project check returns true.
            if (projectid > 0)
            {
                EV.CurProject = EV.FindProjectById(projectid);
            }
            string newProjectNo = "";
            //判断新用户首次运行
            if (EV.CheckProjectIsNeedUpgrade(ref newProjectNo))
            {
                var winProject = QuanoTec.FormLib.CommonTools.FormUpgradeCfgDb.NewProjectWin(newProjectNo);
                // CurProject is cleared before the upgrade window runs, so code running inside it
                // sees no current project.
                EV.CurProject = null;
                Application.Run(winProject);
            }
            else if (projectid > 0 && EV.CurProject != null && EV.CurProject.getProjectState() == WfModule.ProjectModel.enumProjectState.Published)
            {
                // Reached only for a found project in Published state; a project in any other
                // state goes to the main window instead.
                if (EV.CheckIsNeedUpgrade())
                {
                    var win2 = QuanoTec.FormLib.CommonTools.FormUpgradeCfgDb.NewWin(EV.CurProject, EV.CurGlobalVersionCode);
                    EV.CurProject = null;
                    Application.Run(win2);
                }
                else
                {
                    QuanoTec.Toolkit.Test.TmpTest.Start();
                    Application.Run(MainWin.NewWin());
                }
            }
            else
            {
                QuanoTec.Toolkit.Test.TmpTest.Start();
                Application.Run(MainWin.NewWin());
            }
            // Runs after Application.Run returns, whichever of the windows was shown.
            com.jalvanix.ixritec.appcom.winapp.browser.ZmCefApp.EndApplication();

        }
        

        static void ConfigureServices(Microsoft.Extensions.DependencyInjection.IServiceCollection services)
        {
            // All service registrations come from PluginStartup; nothing else is added here.
            com.jalvanix.ixritec.pluginImpl.PluginStartup.ConfigureServices(services);
        }

     
    }
}
