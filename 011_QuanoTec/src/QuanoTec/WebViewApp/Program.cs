/*
 * Sets up the CPF UI framework with a platform and Skia drawing backend for each supported OS,
 * then creates the shared WebViewRunTime and prepares it from its config file and resources. Only
 * when CheckWebView succeeds does it start the app, build the start form bound to a
 * StartFormModelBase, and run the message loop, with EndApp called after that loop returns.
 * Current must be assigned first, since every later step goes through it.
 */
using CPF.Drawing;
using CPF.Mac;
using CPF.Skia;
using CPF.Platform;
using System.Runtime;
using CPF;
using System;
using CPF.Linux;
using CPF.Threading;
namespace QuanoTec.WebViewApp
{
    class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // Each tuple pairs an operating system with its platform implementation and drawing
            // factory.
            Application.Initialize(
               (OperatingSystemType.Windows, new CPF.Windows.WindowsPlatform(false), new SkiaDrawingFactory()),
               (OperatingSystemType.OSX, new MacPlatform(), new SkiaDrawingFactory()),
               (OperatingSystemType.Linux, new LinuxPlatform(), new SkiaDrawingFactory()));
            // 启动逻辑
            com.jalvanix.ixritec.cpfcef.WebViewRunTime.Current = new com.jalvanix.ixritec.cpfcef.WebViewRunTime();
            com.jalvanix.ixritec.cpfcef.WebViewRunTime.Current.InitByConfigFile();
            com.jalvanix.ixritec.cpfcef.WebViewRunTime.Current.LoadResource();
            // When this check fails, Main returns without creating or showing any window.
            if (com.jalvanix.ixritec.cpfcef.WebViewRunTime.Current.CheckWebView())
            {
               com.jalvanix.ixritec.appcom.winapp.browser.ZmCPFCefApp app = com.jalvanix.ixritec.cpfcef.WebViewRunTime.Current.BeginApp();
                com.jalvanix.ixritec.cpfcef.WebViewRunTime.Current.InitAppSetting(app, args);
                CPF.Mvvm.ViewModelBase viewModel = new com.jalvanix.ixritec.cpfcef.StartFormModelBase();
                com.jalvanix.ixritec.cpfcef.StartForm sForm = new com.jalvanix.ixritec.cpfcef.StartForm();
                sForm.DataContext = viewModel;
                // One object serves as both data and command context, so bindings and commands
                // resolve against the same view model.
                sForm.CommandContext = viewModel;
                sForm.IsMutiTab = false;
                sForm.IsWebView2 =com.jalvanix.ixritec.cpfcef.WebViewRunTime.Current.isWebView2;
                sForm.WebView2Environment = com.jalvanix.ixritec.cpfcef.WebViewRunTime.Current.WebView2Environment;
                ((com.jalvanix.ixritec.cpfcef.StartFormModelBase)viewModel).MainForm = sForm;
                sForm.ShowLoadForm();
                Application.Run(sForm);
                // Reached only after Application.Run returns.
                com.jalvanix.ixritec.cpfcef.WebViewRunTime.Current.EndApp();
            }
        }
    }
}
