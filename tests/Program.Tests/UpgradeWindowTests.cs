using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using CPF;
using CPF.Controls;
using CPF.Platform;
using QuanoTec.UpgradeCommon;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The two upgrade window programs: 013 (Program.Main runs Syner's jobs inside TaskShowForm)
    /// against the local FTP server of .ci/services, and 005's generate button (FormMainTool's
    /// command reaching FormMainToolModel.genFileUpdateConfig).
    /// </summary>
    public class UpgradeWindowTests
    {
        const string FtpFolder = "/srv/ftp/quanotec/upgrade";

        [Fact]
        public void UpgradeWin_RunsUpgradeFromFtpInItsTaskWindow()
        {
            Assert.True(Directory.Exists(FtpFolder), "run .ci/services first: " + FtpFolder + " is missing");
            string id = Guid.NewGuid().ToString("N");
            string servedDir = Path.Combine(FtpFolder, id);
            // 013 upgrades its own folder and deletes what the server does not list: run a copy
            string appDir = Path.Combine(Path.GetTempPath(), "upgradewin_app_" + id);
            Directory.CreateDirectory(appDir);
            try
            {
                foreach (string name in new[] { "QuanoTec.UpgradeWin.dll", "QuanoTec.UpgradeCommon.dll", "CPF.dll", "QuanoTec.Toolkit.dll" })
                {
                    File.Copy(Path.Combine(AppContext.BaseDirectory, name), Path.Combine(appDir, name));
                }
                File.WriteAllText(Path.Combine(appDir, "QuanoTec.UpgradeWin.runtimeconfig.json"),
                    "{\"runtimeOptions\":{\"tfm\":\"net10.0\",\"rollForward\":\"LatestMajor\",\"framework\":{\"name\":\"Microsoft.NETCore.App\",\"version\":\"10.0.0\"}}}");
                File.WriteAllText(Path.Combine(appDir, "app.txt"), "old");
                // the main application 013 starts after a successful upgrade
                string formStart = Path.Combine(appDir, "QuanoTec.FormStart");
                File.WriteAllText(formStart, "#!/bin/sh\necho started > \"$(dirname \"$0\")/formstart.txt\"\n");
                File.SetUnixFileMode(formStart, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);

                var local = new FileUpdateConfig { DirPath = appDir }.GenFileHashDic();
                local["app.txt"] = "991231235959";
                foreach (string dir in new[] { "all", "x64" })
                {
                    var served = new FileUpdateConfig { DirPath = Path.Combine(servedDir, dir) };
                    Directory.CreateDirectory(served.DirPath);
                    served.SaveJson(local);
                    File.WriteAllText(Path.Combine(served.DirPath, "app.txt"), "new");
                }
                new ConfigInfo { Version = "2.0.0.1" }.SaveJson(servedDir);

                var psi = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet")
                {
                    WorkingDirectory = appDir,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    StandardOutputEncoding = Encoding.UTF8,
                    UseShellExecute = false,
                };
                psi.ArgumentList.Add(Path.Combine(appDir, "QuanoTec.UpgradeWin.dll"));
                psi.Environment["QUANOTEC_UPGRADE_FTP"] = "ftp://127.0.0.1/upgrade/" + id + "/";
                psi.Environment.Remove("DISPLAY");
                psi.Environment.Remove("WAYLAND_DISPLAY");
                using var p = Process.Start(psi);
                var err = p.StandardError.ReadToEndAsync();
                string stdout = p.StandardOutput.ReadToEnd();
                if (!p.WaitForExit(120000))
                {
                    p.Kill(true);
                    Assert.Fail("upgrade window did not end: " + stdout);
                }

                Assert.True(p.ExitCode == 0, "exit " + p.ExitCode + "\n" + stdout + err.Result);
                Assert.Contains("更新成功！", stdout);
                Assert.Equal("new", File.ReadAllText(Path.Combine(appDir, "app.txt")));
                // the task window's text (MsgText) is written to the log as the progress grows
                string log = File.ReadAllText(Directory.GetFiles(Path.Combine(appDir, "logs"), "*(upgrade).txt", SearchOption.AllDirectories)[0]);
                Assert.Contains("更新文件下载中...", log);
                Assert.Contains("文件下载成功 app.txt", log);
                Assert.Contains("开始复制文件...", log);
                for (int i = 0; i < 50 && !File.Exists(Path.Combine(appDir, "formstart.txt")); i++)
                {
                    System.Threading.Thread.Sleep(100);
                }
                Assert.True(File.Exists(Path.Combine(appDir, "formstart.txt")), "QuanoTec.FormStart was not started");
            }
            finally
            {
                if (Directory.Exists(servedDir)) Directory.Delete(servedDir, true);
                Directory.Delete(appDir, true);
            }
        }

        [Fact]
        public void UpgradeTool_GenerateButtonWritesBothJsonFiles()
        {
            string root = Path.Combine(Path.GetTempPath(), "upgradetool_root_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "all", "sub"));
            Directory.CreateDirectory(Path.Combine(root, "x64"));
            File.WriteAllText(Path.Combine(root, "all", "a.txt"), "a");
            File.WriteAllText(Path.Combine(root, "all", "sub", "b.txt"), "b");
            File.WriteAllText(Path.Combine(root, "x64", "c.txt"), "c");
            File.Copy(Path.Combine(AppContext.BaseDirectory, ConfigInfo.VersionFileName), Path.Combine(root, "x64", ConfigInfo.VersionFileName));
            string before = Environment.GetEnvironmentVariable("QUANOTEC_UPGRADE_ROOT");
            Environment.SetEnvironmentVariable("QUANOTEC_UPGRADE_ROOT", root);
            try
            {
                var formType = Assembly.Load("QuanoTec.UpgradeTool").GetType("QuanoTec.UpgradeTool.FormMainTool", true);
                var win = (Window)formType.GetMethod("NewWin", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
                Application.Run(win);
                var button = win.Find<Button>().Single(b => (string)b.Content == "生成文件更新配置");
                var e = new RoutedEventArgs(button);
                button.RaiseEvent(ref e, "Click");

                var all = new FileUpdateConfig { DirPath = Path.Combine(root, "all") }.LoadJson();
                Assert.Contains("a.txt", all.Keys);
                Assert.Contains("sub", all.Keys);
                var x64 = new FileUpdateConfig { DirPath = Path.Combine(root, "x64") }.LoadJson();
                Assert.Equal(new[] { ConfigInfo.VersionFileName, "c.txt" }, x64.Keys.OrderBy(k => k, StringComparer.Ordinal));
                var info = new ConfigInfo();
                info.Load(Path.Combine(root, ConfigInfo.ConfigFileName));
                // the core's file version, read from x64's version file
                Assert.Equal(typeof(QuanoTec.Upgrade.UpgradeUtil).Assembly.GetCustomAttribute<AssemblyFileVersionAttribute>().Version, info.Version);
            }
            finally
            {
                Environment.SetEnvironmentVariable("QUANOTEC_UPGRADE_ROOT", before);
                Directory.Delete(root, true);
            }
        }
    }
}
