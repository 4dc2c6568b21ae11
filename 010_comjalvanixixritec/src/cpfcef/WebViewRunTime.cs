using com.jalvanix.ixritec.appcom.winapp.browser;
using CPF.Controls;
using Microsoft.Web.WebView2.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace com.jalvanix.ixritec.cpfcef
{
    /// <summary>
    /// 浏览器外壳的运行时：应用设置（启动地址、标题、窗体大小、图标等），浏览器内核检查（WebView2，没有时用CEF），
    /// 应用的开始和结束。启动顺序：InitByConfigFile、LoadResource、CheckWebView、BeginApp、InitAppSetting，窗体关闭后 EndApp。
    /// </summary>
    public class WebViewRunTime
    {
        /// <summary>
        /// 配置文件名，放在程序目录下，JSON 的属性名与本类的属性同名
        /// </summary>
        public const string ConfigFileName = "appWebViewConfig.json";

        /// <summary>
        /// 资源所在的程序集名称（样式、图标、加载图）
        /// </summary>
        public const string ResourceAssemblyName = "QuanoTec.CpfWebView";

        /// <summary>
        /// 当前应用
        /// </summary>
        public static WebViewRunTime Current { get; set; }

        public static WebViewRunTime Instance
        {
            get { return Current; }
        }

        #region 应用设置
        public string StartUrl { get; set; } = "about:blank";
        public string Title { get; set; } = "";
        public string FullName { get; set; } = "";
        public string Manufacturer { get; set; } = "";
        public string WebsiteUrl { get; set; } = "";
        public string VersionCode { get; set; } = "";
        public string CurrentThemeColor { get; set; }
        public string IconImage { get; set; }
        public string LoadingImage { get; set; }
        public string UserAgent { get; set; }
        public float FormWidth { get; set; } = 1200;
        public float FormHeight { get; set; } = 800;
        public bool CanResize { get; set; } = true;
        public bool MaximizeBox { get; set; } = true;
        public bool IsMobi { get; set; }
        public bool UseLocalServer { get; set; }
        /// <summary>
        /// 快速链接菜单：标题、地址
        /// </summary>
        public List<Tuple<string, string>> QuickLinkMenus { get; set; } = new List<Tuple<string, string>>();
        /// <summary>
        /// CEF 运行文件的下载目录地址（以 / 结尾）和文件名
        /// </summary>
        public string CefDownLoadUrlFolder { get; set; }
        public string CefDownLoadFileName { get; set; } = "cef.zip";
        #endregion

        #region 浏览器内核
        public bool isWebView2 { get; set; }
        public CoreWebView2Environment WebView2Environment { get; set; }
        public ZmCPFCefApp CefApp { get; private set; }
        public string[] Args { get; private set; } = new string[0];
        #endregion

        /// <summary>
        /// 从程序目录的配置文件读取应用设置，没有配置文件时保留默认值
        /// </summary>
        public virtual void InitByConfigFile()
        {
            var configPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigFileName);
            if (!File.Exists(configPath))
            {
                return;
            }
            using (var doc = JsonDocument.Parse(File.ReadAllText(configPath)))
            {
                foreach (var item in doc.RootElement.EnumerateObject())
                {
                    if (item.Name == nameof(QuickLinkMenus))
                    {
                        foreach (var link in item.Value.EnumerateObject())
                        {
                            QuickLinkMenus.Add(new Tuple<string, string>(link.Name, link.Value.GetString()));
                        }
                        continue;
                    }
                    var prop = GetType().GetProperty(item.Name);
                    if (prop != null && prop.CanWrite && prop.SetMethod.IsPublic && (prop.PropertyType == typeof(string) || prop.PropertyType.IsPrimitive))
                    {
                        prop.SetValue(this, item.Value.Deserialize(prop.PropertyType));
                    }
                }
            }
        }

        /// <summary>
        /// 应用图标和加载图，子类重写为自己的资源
        /// </summary>
        public virtual void LoadAppImage()
        {
            if (string.IsNullOrEmpty(IconImage))
            {
                IconImage = $"res://{ResourceAssemblyName}/icon.png";
            }
            if (string.IsNullOrEmpty(LoadingImage))
            {
                LoadingImage = $"res://{ResourceAssemblyName}/loading.gif";
            }
        }

        /// <summary>
        /// 加载资源，在 Application.Initialize 之后调用
        /// </summary>
        public void LoadResource()
        {
            LoadAppImage();
        }

        /// <summary>
        /// 窗体加载样式和图标
        /// </summary>
        public static void LoadResourceFormWindow(Window window)
        {
            window.LoadStyleFile($"res://{ResourceAssemblyName}/Stylesheet1.css");
            if (Current != null && !string.IsNullOrEmpty(Current.IconImage))
            {
                window.Icon = (CPF.Drawing.Image)Current.IconImage;
            }
        }

        /// <summary>
        /// 检查浏览器内核：Windows 上有 WebView2 运行时就用 WebView2；否则用 CEF，Windows 上 CEF 运行文件不在程序目录时
        /// 显示下载提示（下载完成后重启程序）并返回 false
        /// </summary>
        public bool CheckWebView()
        {
            isWebView2 = false;
            if (OperatingSystem.IsWindows())
            {
                try
                {
                    CoreWebView2Environment.GetAvailableBrowserVersionString();
                    WebView2Environment = CoreWebView2Environment.CreateAsync(null, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebView2Data")).Result;
                    isWebView2 = true;
                    return true;
                }
                catch (WebView2RuntimeNotFoundException)
                {
                }
                if (!File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libcef.dll")))
                {
                    DownLoadTipForm.NewWin().ShowDialogSync();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 开始应用，返回 CEF 应用对象
        /// </summary>
        public ZmCPFCefApp BeginApp()
        {
            CefApp = new ZmCPFCefApp();
            return CefApp;
        }

        /// <summary>
        /// 应用设置：记下 CEF 应用对象和启动参数
        /// </summary>
        public void InitAppSetting(ZmCPFCefApp app, string[] args)
        {
            CefApp = app;
            Args = args ?? new string[0];
        }

        /// <summary>
        /// 应用自己生成的页面，资源处理先问它；没有该页面时返回 null
        /// </summary>
        public virtual string LoadDynamicPage(Uri uri)
        {
            return null;
        }

        /// <summary>
        /// 结束应用
        /// </summary>
        public virtual void EndApp()
        {
            CefApp = null;
            WebView2Environment = null;
        }

        /// <summary>
        /// 用原来的参数重新启动程序，本进程退出
        /// </summary>
        public static void RestartApplication()
        {
            var commandArgs = Environment.GetCommandLineArgs();
            var startInfo = new ProcessStartInfo(Environment.ProcessPath) { UseShellExecute = false };
            // 通过 dotnet 启动时第一个参数是程序的 dll
            int first = Path.GetFileNameWithoutExtension(Environment.ProcessPath) == "dotnet" ? 0 : 1;
            foreach (var arg in commandArgs.Skip(first))
            {
                startInfo.ArgumentList.Add(arg);
            }
            Process.Start(startInfo);
            CPF.Platform.Application.Exit();
            Environment.Exit(0);
        }
    }
}
