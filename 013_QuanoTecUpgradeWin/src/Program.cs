/*
 * Starts the updater. It initializes CPF for Windows, macOS or Linux with Skia drawing, then runs
 * a TaskShowForm as the main window, whose worker thread executes a Syner's jobs. Cancelling from
 * the form flags the Syner. On success the user is told, and the start program beside this
 * executable is launched.
 */
using CPF;
using CPF.Controls;
using CPF.Drawing;
using CPF.Linux;
using CPF.Mac;
using CPF.Platform;
using System;
using System.IO;
using QuanoTec.UpgradeCommon;

namespace QuanoTec.UpgradeWin
{
    internal class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.Initialize(
                (OperatingSystemType.Windows, new CPF.Windows.WindowsPlatform(false), new CPF.Skia.SkiaDrawingFactory()),
                (OperatingSystemType.macOS, new MacPlatform(), new CPF.Skia.SkiaDrawingFactory()),
                (OperatingSystemType.Linux, new LinuxPlatform(), new CPF.Skia.SkiaDrawingFactory()));

            var syner = Syner.CreateDefaultSyner();
            var sm = new TaskShowFormModel();
            var showForm = TaskShowForm.NewWin(sm);
            // False keeps the cancel button hidden while the update runs.
            sm.IsCancel = false;

            sm.DelTaskcancelProcess = new DelTaskCancelProcess(() =>
            {
                syner.IsCancel = true;
            });

            // Runs on the worker thread. On failure the error is logged and, on Windows, the log
            // opened in Notepad before the message box appears.
            sm.DelTaskshowProcess = new DelTaskShowProcess((logWriter) =>
            {
                try
                {
                    syner.ExecJobs(logWriter);
                    MessageBox.ShowSync("更新成功！");
                    var exeName = "QuanoTec.FormStart";
                    // Only Windows gets the .exe suffix; other systems use the bare name.
                    System.Diagnostics.Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exeName + (ConfigInfo.IsWindows ? ".exe" : "")));
                }
                catch (Exception ex)
                {
                    LogHelper.Write($"更新升级程序失败:{ex.Message}\r\n{ex.StackTrace}");
                    var fn = LogHelper.GetLogFileFullName();
                    if (ConfigInfo.IsWindows) System.Diagnostics.Process.Start("NOTEPAD.exe", fn);
                    MessageBox.ShowSync($"更新失败，请检查更新日志！{ex.Message}");
                }
                // Reached after success or failure, so the window closes in both cases.
                showForm.closeWin();
            });
            Application.Run(showForm);
        }
    }
}
