/*
 * Sets up and launches the desktop browser host. StartApp registers engine models, configures the
 * UI platform and dependency-injection services, and picks the current project. StartAppFirst then
 * creates the single ZmCefApp, checks that the design and run addresses share a host or parent
 * domain, and starts the web-view runtime. RunApp imports data services, registers views, maps
 * scheme handlers when WebView2 is not used, and lets LoadData fill the home pages, theme, title
 * and version fields, before RunForm shows the start window and EndApplication shuts the runtime
 * down.
 */
using com.jalvanix.ixritec.appcom.winapp.resource;
using CPF;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.cpfcef;
using QuanoTec.Sys.Formula;
using QuanoTec.ZmTemplate.Configuration;
using CPF.Controls;
using CPF.Platform;
using CPF.Drawing;
using CPF.Mac;
using CPF.Skia;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.DAL;
using QuanoTec.Print;
using QuanoTec.Sys.Global;
using CPF.Linux;
using CPF.Windows;
using Microsoft.Extensions.DependencyInjection;
using QuanoTec.WebApp.Service;
using QuanoTec.WebStart.Controllers;
using com.jalvanix.ixritec.pluginImpl;
using QuanoTec.Flow;
using QuanoTec.Module.DesignerModule;
using QuanoTec.StartViews;
using EV = QuanoTec.Sys.Global.AppEnvironment;

namespace com.jalvanix.ixritec.appcom.winapp.browser
{
    public class ZmCefApp : WebViewRunTime
    {
        #region 单例和静态属性变量
        /// <summary>
        /// Backing field of Instance; written only through the Instance setter in CreateCefApp.
        /// </summary>
        protected static ZmCefApp instance;
        /// <summary>
        /// The setter also assigns WebViewRunTime.Current, so code that reaches the runtime through
        /// Current is working on this same object after CreateCefApp.
        /// </summary>
        public new static ZmCefApp Instance { 
            get => instance;
            set
            {
                instance = value;
                WebViewRunTime.Current = value;
            }
        }
        #endregion
        public bool IsOnlyRun { get; set; }
        public string GetStartUrl()
        {
            if (IsOnlyRun)
            {
                return HomeRun;
            }
            return GetDesignSchemeUrl()+"/Login.aspx";
        }
        /// <summary>
        /// Both scheme URL builders read CurProject, which StartAppFirst assigns before anything
        /// calls them.
        /// </summary>
        public string GetDesignSchemeUrl()
        {
            return string.Format("{0}://{1}", SchemeName, CurProject.DomainDesign);
        }
        public string GetRunSchemeUrl()
        {
            return string.Format("{0}://{1}", SchemeName, CurProject.DomainRun);
        }
        public void WriteLog(string msg)
        {
        }

        public ZmSchemeConfiguration zmSchemeConfiguration { get; set; }
        public string SchemeName { get; set; } = "http";
        public StringBuilder sbLog = new StringBuilder();

        /// <summary>
        /// Set by StartAppFirst (false in run-only mode, true otherwise) and handed to StartForm in
        /// RunForm.
        /// </summary>
        public bool isMutiTab { get; set; }
        public SysProject CurProject { get; set; }
        /// <summary>
        /// Filled only by CheckAndSetDomain: the host without port for address:port pairs, or "*"
        /// plus the shared parent suffix for domain names.
        /// </summary>
        public string CommonDomainName { get; private set; }
        /// <summary>
        /// True when the match was made on a parent domain, false when it was made on a shared host
        /// with different ports; RunApp branches on it.
        /// </summary>
        public bool CommonDomainByDomain { get; private set; }

        //创建一个可以用作静态使用的并且可以得到ZmCefApp类型实例的方法
        public static ZmCefApp CreateCefApp()
        {
            
            var zmCefApp = new ZmCefApp();
            Instance = zmCefApp;
            return zmCefApp;
        }
        /// <summary>
        /// Expects CurProject, isWebView2 and the CheckAndSetDomain results to be set already, as
        /// StartAppFirst does before calling it.
        /// </summary>
        public void RunApp(ZmCPFCefApp app, string[] args)
        {
            var instance = this;

            //导入数据服务程序集
            ZmDataServiceProviderBase.Current.ImportDataServiceAssembly(Assembly.GetAssembly(typeof(WebMyTestController)));

            RazorRenderEngine.RegisterAllView();

            WebViewRunTime.Current.InitAppSetting(app, args);

            // Scheme handlers are registered here only for the non-WebView2 runtime.
            if(!isWebView2)
            {
                // For a parent-domain match the two full domains are registered one by one; the
                // wildcard CommonDomainName is not used in this branch.
                if (CommonDomainByDomain)
                {
                    ZmSchemeConfiguration.UseDataServiceResourceAndService(instance.SchemeName, CurProject.DomainDesign);
                    ZmSchemeConfiguration.UseDataServiceResourceAndService(instance.SchemeName, CurProject.DomainRun);
                }
                else
                {
                    // For a shared host with different ports, one registration with the host part
                    // covers both addresses.
                    ZmSchemeConfiguration.UseDataServiceResourceAndService(instance.SchemeName, instance.CommonDomainName);
                }
            }
            // LoadData runs last, once views and data services are available, because it reads
            // configuration and theme data.
            LoadData(instance);
        }



        /// <summary>
        /// isStandAlone picks between running the form as the application's main window and showing
        /// it as a modal dialog owned by window.
        /// </summary>
        public void RunForm(bool isStandAlone, CPF.Controls.Window window)
        {
            StartFormModel froms = new StartFormModel();

            StartForm startForm = new StartForm()
            {
                DataContext = froms,
                CommandContext = froms,
                IsMutiTab = isMutiTab,
                IsWebView2 = isWebView2,
                WebView2Environment = WebView2Environment
            };

            // The model keeps a reference back to the form it drives.
            froms.MainForm = startForm;
            {

                if (isStandAlone)
                {
                    startForm.ShowLoadForm();
                    // Application.Run blocks until the start form closes, which is why StartApp
                    // calls EndApplication right after RunForm.
                    Application.Run(startForm);
                }
                else
                {
                    startForm.ShowDialog(window);
                }
            }
        }
        public string HomeDesign { get; set; }
        public string HomeRun { get; set; }
        public Dictionary<string, string> DefaultAddUrlList { get; set; }

        /// <summary>
        /// Builds the URL-to-title map used for the address bar, stores the configured home pages,
        /// and copies theme and product details from the global settings into the runtime
        /// properties.
        /// </summary>
        internal void LoadData(ZmCefApp instance)
        {
            StringBuilder sbError = new StringBuilder();

            var configdata = ConfigTimeController.GetConfigTimeDefaultData(EV.CultureTag, false, sbError);
            Dictionary<string, string> dict = new Dictionary<string, string>();

            string urlStr = GetDesignSchemeUrl();
            // Dictionary.Add throws on a duplicate key. If DomainDesign equals one of these page
            // addresses, LoadData stops with an ArgumentException.
            dict.Add($"{urlStr}/ConfigTime/Default.aspx", "默认首页");
            dict.Add($"{urlStr}/ConfigTime/Form.aspx", "设计表单页");
            dict.Add($"{urlStr}/ConfigTime/Table.aspx", "设计表实体页");
            dict.Add($"{urlStr}/ConfigTime/Report.aspx", "设计报表页");
            // The configured design and run values become both dictionary keys and the HomeDesign
            // and HomeRun pages.
            string design = configdata.GetStringValue("DomainDesign");
            string run = configdata.GetStringValue("DomainRun");
            dict.Add(design, "设计端首页");
            // When the run home page equals the design one, only the design entry is kept, so this
            // second add cannot throw on that duplicate.
            if (!dict.ContainsKey(run)) dict.Add(run, "运行端首页");
            HomeDesign = design;
            HomeRun = run;
            DefaultAddUrlList = dict; //url和地址栏显示的地址

            
            
            var curGlobal = EV.CurGlobal;
            string ctStr = "";
            SysSetTheme theme = null;
            var themeDal = new SysSetThemeDal();
            // If no theme matches AppStyle, ctStr stays empty and CurrentThemeColor becomes "".
            if (themeDal.SelectBySNO(curGlobal.AppStyle, out theme, ref sbError))
            {
                ctStr = theme.ThemeDefault;
            }
            CurrentThemeColor = ctStr; //默认主题颜色
            // Must follow the HomeRun assignment above, since GetStartUrl returns HomeRun in
            // run-only mode.
            StartUrl = GetStartUrl();
            Title = CurProject.Title;//标题
            FullName = curGlobal.NamePackageDot;//包名
            Manufacturer = curGlobal.Manufacturer;//制作厂商
            WebsiteUrl = curGlobal.WebsiteUrl;//网站
            VersionCode = curGlobal.RunVersionCode;//运行端版本号
        }

        /// <summary>
        /// 检查和设置，当设计端和运行端地址不一致的时候，判断两个地址是否存在相同的域名或ip端口号，如果存在，则设置出来，用于后继的资源处理服务过程中
        /// </summary>
        /// <returns></returns>
        public bool CheckAndSetDomain()
        {
            var runDomain = CurProject.DomainRun;
            var designDomain = CurProject.DomainDesign;

            if (runDomain.Contains(":")) //ip和端口号
            {
                if (designDomain.Contains(":"))
                {
                    var runPart = runDomain.Split(':')[0];
                    var designPart = designDomain.Split(':')[0];
                    if (runPart == designPart)
                    {
                        CommonDomainName = designPart;
                        CommonDomainByDomain = false;
                        return true;
                    }
                }
            }
            else //域名
            {
                // Example: run "run.site.test" and design "ds.site.test" both give ".site.test"
                // from the first dot, so CommonDomainName is "*.site.test"; a name without a dot
                // such as "localhost" never matches here.
                if (!designDomain.Contains(":") && runDomain.Contains(".") && designDomain.Contains("."))
                {
                    var runPart = runDomain.Substring(runDomain.IndexOf('.'));
                    var designPart = designDomain.Substring(designDomain.IndexOf('.'));
                    if (runPart == designPart)
                    {
                        CommonDomainName = "*"+designPart;
                        CommonDomainByDomain = true;
                        return true;
                    }
                }
            }
            return false;
        }


        public static bool StartAppFirst( 
            bool isStandAlone, bool isIsOnlyRun, string[] args)
        {
            // Setup happens only when no instance exists yet; otherwise the call returns true and
            // changes nothing.
            if (Instance == null)
            {
                var cefApp = CreateCefApp();
                cefApp.CurProject = EV.CurProject;
                cefApp.LoadResource();
                cefApp.IsMobi = false;
                cefApp.UseLocalServer = true;
                cefApp.IsOnlyRun = isIsOnlyRun;
                if (cefApp.IsOnlyRun)
                {
                    cefApp.isMutiTab = false;
                }
                else
                {
                    cefApp.IconImage = "res://QuanoTec.BrowserControl/icon.png";
                    cefApp.isMutiTab = true;
                }
                // The domain check must come before RunApp, which reads CommonDomainName and
                // CommonDomainByDomain.
                if(!cefApp.CheckAndSetDomain())
                {
                    MessageBox.Show("设计端和运行端的域名设置不支持运行该项目，要么有共同的域名/ip端口号不一样，要么具有相同的上级域名", null, null);
                    return false;
                }
                cefApp.CefDownLoadUrlFolder = "https://downloads.example/soft/thirdPartyTools/cef/";
                // If CheckWebView reports no usable web view, the method returns false and neither
                // BeginApp nor RunApp runs.
                if (WebViewRunTime.Current.CheckWebView())
                {
                    cefApp.isWebView2 = WebViewRunTime.Current.isWebView2;
                    cefApp.WebView2Environment = WebViewRunTime.Current.WebView2Environment;
                    ZmCPFCefApp app = WebViewRunTime.Current.BeginApp();
                    cefApp.RunApp(app, args);
                    return true;
                }
                return false;
            }
            return true;
        }

        public static void EndApplication()
        {
            // Without an instance, nothing was started, so there is nothing to end.
            if (Instance != null)
            {
                WebViewRunTime.Current.EndApp();
            }
        }

        public static void StartApp(string[] args, bool isOnlyRun)
        {
            //装载系统框架等级的计算公式组
            EngineConfig.InitEngineDefault();
            //装载函数组，这些函数组是管理业务组件逻辑中要使用到的
            FrameRegister.GlobalInit();
            //注册设计时模型
            DesignerModels.Register();
            //注册流程模型
            FlowModelRegister.Register();
            //注册打印模型 
            PrintModelRegister.Register();

            //相关配置
            Config.Init();
            // One platform per operating system, all drawing through Skia; this must precede
            // creating any window in RunForm.
            Application.Initialize(
                (OperatingSystemType.Windows, new WindowsPlatform(false), new SkiaDrawingFactory()),
                (OperatingSystemType.OSX, new MacPlatform(), new SkiaDrawingFactory()),
                (OperatingSystemType.Linux, new LinuxPlatform(), new SkiaDrawingFactory()));
 
            // The built service provider is wrapped and handed to HttpContextStatic, so the local
            // web controllers can resolve plugin services.
            ServiceCollection servicecollection = new ServiceCollection();
            ConfigureServices(servicecollection);
            HttpContextStatic.Configure(new LocalContextServiceProvider(
                servicecollection.BuildServiceProvider()));

            EV.IsWeb = false;
            EV.IsMutiProject = false;
            // A saved project id above zero wins; otherwise the first listed project is used, and
            // with no projects the start is abandoned after a message.
            var pid = Config.LoadCurProjectId();
            if (pid > 0)
            {
                EV.CurProject = EV.FindProjectById(pid);
            }
            else if (EV.ProjectList.Count > 0)
            {
                EV.CurProject = EV.ProjectList[0];
            }
            else
            {
                MessageBox.Show("没有指定要启动的项目", null, null);
                return;
            }
            
            // The start form is shown only when the runtime started; RunForm blocks until it
            // closes, and then the runtime is ended.
            if (StartAppFirst(true, isOnlyRun,args))
            {
                Instance.RunForm(true, null);
                EndApplication();

            }
        }

        private static void ConfigureServices(IServiceCollection services)
        {
            PluginStartup.ConfigureServices(services);
        }

    }
}
