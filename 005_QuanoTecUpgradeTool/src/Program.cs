/*
 * Starts the app: registers a platform back end with Skia drawing for Windows, macOS and Linux,
 * then builds the main window through FormMainTool.NewWin and runs it as the application's window.
 */
using CPF.Controls;
using CPF.Drawing;
using CPF.Linux;
using CPF.Mac;
using CPF.Platform;
using CPF.Skia;
using CPF.Windows;
using System;
using QuanoTec.UpgradeTool;

namespace QuanoTec.UpgradeTool
{
    class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.Initialize
                (
                    (OperatingSystemType.WinNT, new WindowsPlatform(false), new SkiaDrawingFactory()),
                    (OperatingSystemType.OSX, new MacPlatform(), new SkiaDrawingFactory()),
                    (OperatingSystemType.Linux, new LinuxPlatform(), new SkiaDrawingFactory())
                );
            Application.Run(FormMainTool.NewWin());
        }
    }
}
