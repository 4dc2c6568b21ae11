using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using QuanoTec.UpgradeCommon;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// Runs the upgrade console (014, Program.Main -> Syner) as its own process in a scratch folder
    /// against the local FTP server that .ci/services starts (anonymous, /srv/ftp/quanotec on 127.0.0.1).
    /// </summary>
    public class UpgradeTests : IDisposable
    {
        const string FtpFolder = "/srv/ftp/quanotec/upgrade";

        readonly string appDir;
        readonly string servedDir;
        readonly string ftpUrl;

        public UpgradeTests()
        {
            Assert.True(Directory.Exists(FtpFolder), "run .ci/services first: " + FtpFolder + " is missing");
            string id = Guid.NewGuid().ToString("N");
            servedDir = Path.Combine(FtpFolder, id);
            Directory.CreateDirectory(servedDir);
            ftpUrl = "ftp://127.0.0.1/upgrade/" + id + "/";

            // the console's own build output with its launcher, copied so that its BaseDirectory is a folder of our own
            appDir = Path.Combine(Path.GetTempPath(), "upgrade_app_" + id);
            Directory.CreateDirectory(appDir);
            foreach (string name in new[] { "QuanoTec.UpgradeConsole", "QuanoTec.UpgradeConsole.dll", "QuanoTec.UpgradeCommon.dll", "QuanoTec.Toolkit.dll" })
            {
                File.Copy(Path.Combine(AppContext.BaseDirectory, name), Path.Combine(appDir, name));
            }
            File.WriteAllText(Path.Combine(appDir, "QuanoTec.UpgradeConsole.runtimeconfig.json"),
                "{\"runtimeOptions\":{\"tfm\":\"net10.0\",\"rollForward\":\"LatestMajor\",\"framework\":{\"name\":\"Microsoft.NETCore.App\",\"version\":\"10.0.0\"}}}");
            File.WriteAllText(Path.Combine(appDir, "app.txt"), "old");
        }

        public void Dispose()
        {
            Directory.Delete(servedDir, true);
            Directory.Delete(appDir, true);
        }

        (int code, string stdout, string stderr) RunConsole()
        {
            var psi = new ProcessStartInfo(Path.Combine(appDir, "QuanoTec.UpgradeConsole"))
            {
                WorkingDirectory = appDir,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                StandardOutputEncoding = Encoding.UTF8,
                UseShellExecute = false,
            };
            psi.Environment["QUANOTEC_UPGRADE_FTP"] = ftpUrl;
            using var p = Process.Start(psi);
            var err = p.StandardError.ReadToEndAsync();
            string output = p.StandardOutput.ReadToEnd();
            if (!p.WaitForExit(120000))
            {
                p.Kill();
                Assert.Fail("upgrade console did not end: " + output);
            }
            return (p.ExitCode, output, err.Result);
        }

        [Fact]
        public void Console_DownloadsAndAppliesChangedFile()
        {
            // the server's lists, made the way the upgrade tool (005) makes them: the local folder's
            // hash list with app.txt and the running console (launcher and dll) changed, and an
            // update.json with a newer version
            var local = new FileUpdateConfig { DirPath = appDir }.GenFileHashDic();
            string[] self = { "QuanoTec.UpgradeConsole", "QuanoTec.UpgradeConsole.dll" };
            foreach (string name in self.Append("app.txt"))
            {
                local[name] = "991231235959";
            }
            foreach (string dir in new[] { "all", "x64" })
            {
                var served = new FileUpdateConfig { DirPath = Path.Combine(servedDir, dir) };
                Directory.CreateDirectory(served.DirPath);
                served.SaveJson(local);
                File.WriteAllText(Path.Combine(served.DirPath, "app.txt"), "new");
                foreach (string name in self)
                {
                    File.Copy(Path.Combine(appDir, name), Path.Combine(served.DirPath, name));
                }
            }
            new ConfigInfo { Version = "2.0.0.1" }.SaveJson(servedDir);

            var (code, stdout, stderr) = RunConsole();

            Assert.True(code == 0, "exit " + code + "\n" + stdout + stderr);
            Assert.Equal("new", File.ReadAllText(Path.Combine(appDir, "app.txt")));
            Assert.Equal("new", File.ReadAllText(Path.Combine(appDir, Syner.TmpUpgradePathName, "app.txt")));
            Assert.Contains("更新文件下载中... 更新进度:5%", stdout);
            Assert.Contains("文件下载成功 app.txt", stdout);
            Assert.Contains("复制文件 成功 app.txt", stdout);
            Assert.Contains("更新完成 更新进度:100%", stdout);
            Assert.Contains("更新程序完成了......", stdout);
            // the running launcher is moved aside, not copied over, and the new one stays executable
            Assert.Contains("更新自己完成", File.ReadAllText(LogFile()));
            Assert.True(File.GetUnixFileMode(Path.Combine(appDir, "QuanoTec.UpgradeConsole")).HasFlag(UnixFileMode.UserExecute));
            // files the server lists unchanged stay
            Assert.True(File.Exists(Path.Combine(appDir, "QuanoTec.UpgradeCommon.dll")));
        }

        /// <summary>
        /// A release whose build changed the console's dll but not its launcher, and then one that changed only
        /// QuanoTec.UpgradeCommon.dll: the launcher stays in place, no step fails, and each new dll is put in.
        /// </summary>
        [Fact]
        public void Console_AppliesOwnDllsWhoseLauncherIsUnchanged()
        {
            foreach (string[] changed in new[] { new[] { "QuanoTec.UpgradeConsole.dll", "QuanoTec.UpgradeCommon.dll" }, new[] { "QuanoTec.UpgradeCommon.dll" } })
            {
                var local = new FileUpdateConfig { DirPath = appDir }.GenFileHashDic();
                foreach (string name in changed)
                {
                    local[name] = "991231235959";
                }
                foreach (string dir in new[] { "all", "x64" })
                {
                    var served = new FileUpdateConfig { DirPath = Path.Combine(servedDir, dir) };
                    Directory.CreateDirectory(served.DirPath);
                    served.SaveJson(local);
                    foreach (string name in changed)
                    {
                        // the same assembly with bytes after its end, so that the new copy can be told apart
                        File.WriteAllBytes(Path.Combine(served.DirPath, name), File.ReadAllBytes(Path.Combine(appDir, name)).Concat(Encoding.ASCII.GetBytes("new" + changed.Length)).ToArray());
                    }
                }
                new ConfigInfo { Version = "2.0.0." + changed.Length }.SaveJson(servedDir);

                var (code, stdout, stderr) = RunConsole();

                Assert.True(code == 0, "exit " + code + "\n" + stdout + stderr);
                Assert.Contains("更新完成 更新进度:100%", stdout);
                Assert.True(File.Exists(Path.Combine(appDir, "QuanoTec.UpgradeConsole")), "the launcher is gone");
                Assert.DoesNotContain("更新升级程序失败", File.ReadAllText(LogFile()));
                foreach (string name in changed)
                {
                    Assert.EndsWith("new" + changed.Length, Encoding.ASCII.GetString(File.ReadAllBytes(Path.Combine(appDir, name))));
                }
            }
        }

        [Fact]
        public void Config_SavedAfterLoad_LoadsAgain()
        {
            var first = new ConfigInfo();
            first.LoadJson("{\"version\":\"2.0.0.1\",\"ignoreitems\":{}}");
            first.SaveJson(servedDir);

            var again = new ConfigInfo();
            again.Load(Path.Combine(servedDir, ConfigInfo.ConfigFileName));

            Assert.Equal("2.0.0.1", again.Version);
            Assert.Equal("Upgrade.exe", again.IgnoreItems["Upgrade"]);
        }

        [Fact]
        public void Console_WithoutUpdateJsonOnServer_EndsWithUnhandledFtpError()
        {
            var (code, stdout, stderr) = RunConsole();

            // CreateDefaultSyner runs before Main's try: the 550 from the server ends the process
            Assert.NotEqual(0, code);
            Assert.NotEqual(1, code);
            Assert.Contains("System.Net.WebException", stderr);
            Assert.Contains("550", stderr);
            Assert.DoesNotContain("更新程序启动了", stdout);
            Assert.Equal("old", File.ReadAllText(Path.Combine(appDir, "app.txt")));
            Assert.Contains("update.json", File.ReadAllText(LogFile()));
        }

        string LogFile()
        {
            return Directory.GetFiles(Path.Combine(appDir, "logs"), "*(upgrade).txt", SearchOption.AllDirectories)[0];
        }
    }
}
