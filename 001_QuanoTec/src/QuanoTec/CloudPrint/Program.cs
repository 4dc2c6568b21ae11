/*
 * The entry point. It creates the app and reads its config, starts CPF on Windows, macOS and Linux
 * with Skia drawing, then loads resources. Only if the web view runtime check passes does it start
 * the web app and build a StartForm that is linked both ways with its model. It then shows the
 * loading form and runs the message loop. EndApp runs after the main window's loop ends. If the
 * check fails, Main returns without showing any window.
 */
using System;
using CPF;
using CPF.Linux;
using CPF.Mac;
using CPF.Platform;
using CPF.Skia;
using CPF.Windows;
using com.jalvanix.ixritec.appcom.winapp.browser;
using com.jalvanix.ixritec.cpfcef;

namespace QuanoTec.CloudPrint
{
    class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            ZmCefApp zmCefApp = ZmCefApp.CreateCefApp();
            zmCefApp.InitByConfigFile();
            
            Application.Initialize(
                (OperatingSystemType.Windows, new WindowsPlatform(), new SkiaDrawingFactory()),
                (OperatingSystemType.OSX, new MacPlatform(), new SkiaDrawingFactory()),
                (OperatingSystemType.Linux, new LinuxPlatform(), new SkiaDrawingFactory()));
            zmCefApp.LoadResource();

            if(WebViewRunTime.Current.CheckWebView()){
                ZmCPFCefApp cpfWebApp = WebViewRunTime.Current.BeginApp();
                WebViewRunTime.Current.InitAppSetting(cpfWebApp, args);
                zmCefApp.RunApp(cpfWebApp);

                var startFormModel = new StartFormModel();
                var mainForm = new StartForm() { DataContext = startFormModel, CommandContext = startFormModel };
                mainForm.IsMutiTab = false;
                mainForm.IsWebView2 = WebViewRunTime.Current.isWebView2;
                mainForm.WebView2Environment = WebViewRunTime.Current.WebView2Environment;
                startFormModel.MainForm = mainForm;

                // The form is registered on the app before Application.Run starts the message
                // loop.
                zmCefApp.MainForm = mainForm;
                mainForm.ShowLoadForm();
                Application.Run(mainForm);
                zmCefApp.EndApp();
            }
        }
    }
}
