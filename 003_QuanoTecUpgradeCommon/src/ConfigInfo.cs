/*
 * Holds an upgrade package's settings (version, ignored items, commands to run and apps to close)
 * and stores them as update.json through JsonHelper. LoadJson fills the dictionaries from JSON
 * text. Around file replacement, StartCloseApplications stops ZmTaskService on Windows and kills
 * the listed processes, and it records in hasRunTaskService whether the service was running.
 * EndCloseApplications must then be called on the same instance to recreate and restart that
 * service. execProcess is the shared helper that runs a shell command and collects its output
 * lines, and failures are written through LogHelper.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;

#nullable disable

namespace QuanoTec.UpgradeCommon
{
    public class ConfigInfo
    {

        public static readonly string VersionFileName = "QuanoTec.Toolkit.dll";
        public static readonly string ConfigFileName = "update.json";
        /// <summary>
        /// Name of the marker file that WriteConfigUpggradeFileName writes into the temporary
        /// upgrade folder.
        /// </summary>
        public static readonly string ConfigUpggradeFileName = "tmp__upgrade__cfg.txt";

        public Dictionary<string, string> IgnoreItems = new Dictionary<string, string>();

        /// <summary>
        /// Each value is a command that ExecuteCmds starts; the keys only name the entries.
        /// </summary>
        public Dictionary<string, string> RunCmds = new Dictionary<string, string>();

        /// <summary>
        /// Each value is a process name, with or without .exe, that StartCloseApplications kills.
        /// </summary>
        public Dictionary<string, string> CloseApps = new Dictionary<string, string>();

        /// <summary>
        /// 业务包的版本
        /// </summary>
        public String Version = "1.0.0.0";

        /// <summary>
        /// Set by StartCloseApplications and read by EndCloseApplications, so both calls must use
        /// the same instance for the service to be restarted.
        /// </summary>
        bool hasRunTaskService = false;
        /// <summary>
        /// Writes the four settings under the same keys that LoadJson looks for, so a saved file
        /// loads back into the same values. Any existing file is deleted first, and the text is
        /// written as UTF-8.
        /// </summary>
        public void SaveJson(string dirPath)
        {
            //写入json
            string json = JsonHelper.HashToJson(new Dictionary<string, object>() { { "version", Version }, { "ignoreitems", IgnoreItems }, { "runcmds", RunCmds }, { "closeApps", CloseApps } });

            string configPath = Path.Combine(dirPath, ConfigFileName);
            if (File.Exists(configPath)) {
                File.Delete(configPath);
            }
            File.WriteAllText(configPath, json, Encoding.UTF8);
        }

        public void Load(string configPath)
        {
            //读取json online的
            string json = File.ReadAllText(configPath, System.Text.Encoding.UTF8);
            // File.ReadAllText throws when configPath is missing, so a caller must check that the
            // file exists first.
            LoadJson(json);
        }

        public void LoadJson(string json)
        {
            //读取json online的
            Dictionary<string, object> hash = JsonHelper.JsonToHash(json);
            // Unknown keys are ignored. The dictionaries are merged into, not replaced, so entries
            // from an earlier load remain.
            foreach (string key in hash.Keys)
            {
                object value = hash[key];
                if (key == "ignoreitems")
                {
                    // The 'as' cast yields null when the node is not a JSON object (JsonHelper
                    // turns arrays into lists), and LoadNodes then adds nothing.
                    LoadNodes(value as Dictionary<string, object>, IgnoreItems);
                    // The upgrader's own executable, its vshost copy and its shortcut are put into
                    // the ignore list after the JSON entries and overwrite any keys with the same
                    // names. This happens only when the JSON has an ignoreitems key.
                    IgnoreItems["Upgrade"] = "Upgrade.exe";
                    IgnoreItems["Upgrade.vshost"] = "Upgrade.vshost.exe";
                    IgnoreItems["Upgrade.exe.lnk"] = "Upgrade.exe.lnk";
                }
                else if (key == "runcmds")
                {
                    LoadNodes(value as Dictionary<string, object>, RunCmds);
                }
                else if (key == "closeApps")
                {
                    LoadNodes(value as Dictionary<string, object>, CloseApps);
                }
                else if (key == "version")
                {
                    // Convert.ToString turns a JSON null into an empty string.
                    Version = Convert.ToString(value);
                }
            }
        }


        public void SetVersionByFilePath(string fullFileName)
        {
            Version = GetFileVersion(fullFileName);
        }

        public static string GetFileVersion(string fullFileName)
        {
            // A missing file throws FileNotFoundException. FileVersion can be null when the file
            // has no version resource.
            return FileVersionInfo.GetVersionInfo(fullFileName).FileVersion;//版本号
        }

        /// <summary>
        /// Copies each entry into fillList as a string and overwrites existing keys. A null or
        /// empty source leaves fillList unchanged.
        /// </summary>
        private void LoadNodes(Dictionary<string, object> val, Dictionary<string, string> fillList)
        {
            if (val != null && val.Count > 0)
            {
                foreach (string key in val.Keys)
                {
                    fillList[key] = Convert.ToString(val[key]);
                }
            }
        }


        /// <summary>
        /// Returns the file's UTF-8 text, or an empty string when the file does not exist, so
        /// callers can treat a missing file as no recorded content.
        /// </summary>
        public static string ReadVersionRunFile(string versionRunFullFile)
        {
            FileInfo fi = new FileInfo(versionRunFullFile);
            if (fi.Exists)
            {
                return File.ReadAllText(fi.FullName, Encoding.UTF8);
            }
            return "";
        }

        /// <summary>
        /// Creates the parent directory first so that a write to a fresh path does not fail. Any
        /// existing content is replaced.
        /// </summary>
        public static void WriteVersionRunFile(string versionRunFullFile, string content)
        {
            FileInfo fi = new FileInfo(versionRunFullFile);
            if (!fi.Directory.Exists)
            {
                fi.Directory.Create();
            }
            File.WriteAllText(fi.FullName, content, Encoding.UTF8);
        }



        /// <summary>
        /// A finished run is marked by a file named filePath plus '.success' under tmpRunCachePath;
        /// only its presence is checked. For example, cache 'tmp' and file 'a.sql' test
        /// 'tmp/a.sql.success'. If filePath is absolute, Path.Combine drops tmpRunCachePath and the
        /// marker sits beside the file.
        /// </summary>
        internal static bool HasSuccessRunFile(string tmpRunCachePath, string filePath)
        {
            string successFile = Path.Combine(tmpRunCachePath, filePath + ".success");
            return File.Exists(successFile);
        }

        /// <summary>
        /// Builds the same path as HasSuccessRunFile and creates missing directories, which
        /// filePath may add itself (for example 'sub/a.sql').
        /// </summary>
        internal static void WriteSuccessRunFile(string tmpRunCachePath, string filePath)
        {
            string successFile = Path.Combine(tmpRunCachePath, filePath + ".success");
            FileInfo fi = new FileInfo(successFile);
           
            if (!fi.Directory.Exists)
            {
                fi.Directory.Create();
            }
            File.WriteAllText(fi.FullName, ("success"), Encoding.UTF8);
        }

        /// <summary>
        ///  当前进程名 如 QuanoTec.WebManager.exe, QuanoTec.Toolkit.exe 
        /// </summary>
        public static string CurrentProcessName
        {
            get
            {
                // The '.exe' suffix is added only on Windows, where executable file names carry
                // it.
                return AppDomain.CurrentDomain.FriendlyName + (IsWindows ? ".exe" : "");
            }
        }

        public static string CurrentUpgradeCommonProcessName
        {
            get
            {
                return "QuanoTec.UpgradeCommon.dll";
            }
        }

        /// <summary>
        /// Starts cmd with no window, appends every line of standard output to outStrList and
        /// returns the exit code. Output is read to the end of the stream before WaitForExit, so a
        /// process that fills its output pipe is not left waiting for a reader. Standard error is
        /// not captured. If Process.Start fails, for example on an unknown command, the exception
        /// goes to the caller.
        /// </summary>
        public static int execProcess(string cmd, string arguments, List<string> outStrList)
        {
            ProcessStartInfo ps = new ProcessStartInfo(cmd, arguments);
            ps.CreateNoWindow = true;
            ps.RedirectStandardOutput = true;
            ps.RedirectStandardInput = true;

            Process p = Process.Start(ps);

            StreamReader sOut = p.StandardOutput;
            while (!sOut.EndOfStream)
            {
                string str = sOut.ReadLine();
                outStrList.Add(str);
            }

            p.WaitForExit();
            var result = p.ExitCode;
            p.Close();
            sOut.Close();
            return result;
        }

        /// <summary>
        /// Starts every RunCmds value in dictionary order and does not wait for any of them. A
        /// value that begins with a backslash is made relative to localPath by plain concatenation,
        /// so 'C:\app' plus '\tool.exe' gives 'C:\app\tool.exe'. A command that fails to start is
        /// logged, and the remaining commands still run.
        /// </summary>
        public void ExecuteCmds(string localPath)
        {
            //执行命令
            if (RunCmds != null)
            {
                foreach (string key in RunCmds.Keys)
                {
                    string cmd = RunCmds[key];
                    try
                    {
                        string realCmd = cmd;
                        if (realCmd.StartsWith("\\"))
                        {
                            //相对路径
                            realCmd = localPath + cmd;
                        }

                        System.Diagnostics.Process.Start(realCmd);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Write(string.Format("执行命令 {0} 出错！", cmd) + ex.Message);
                    }
                }
            }
        }

        public void StartCloseApplications(string localPath)
        {
            if (IsWindows)
            {
                // QueryService matches the exact name against the trimmed output lines of 'net
                // start'.
                hasRunTaskService = QueryService("ZmTaskService");
                if (hasRunTaskService)
                {
                    // The service is stopped and deleted here. EndCloseApplications recreates it
                    // from localPath, so the recreated service points at the upgraded executable.
                    CloseService();
                }
            }
            // The fixed processes and the IIS reset below run only when CloseApps is not null. The
            // field starts out non-null.
            if (CloseApps != null)
            {
                foreach (string key in CloseApps.Keys)
                {
                    string app = CloseApps[key];
                    CloseAppByName(app);
                }

                // WEB程序 运行时 会延迟关闭
                CloseAppByName("QuanoTec.FormStart.exe");
                CloseAppByName("QuanoTec.WebStart.exe");

                
                CloseAppByName("torranex.exe");
                if (IsWindows)
                {
                    CloseIIS();
                }
            }


        }

        /// <summary>
        /// 关闭所有的iis
        /// </summary>
        private void CloseIIS()
        {
            List<string> outStrList = new List<string>();
            // The /c switch makes cmd exit after iisreset, so standard output reaches its end and
            // execProcess can return.
            execProcess("cmd.exe", @"/c iisreset", outStrList);

            LogHelper.Write(string.Join(" ", outStrList));
        }


        private void CloseService()
        {
            List<string> outStrList = new List<string>();
            // Both outputs go into one list, which is logged as one space-joined line. Exit codes
            // are ignored, so a failed stop does not prevent the delete attempt.
            execProcess("cmd.exe", @"/c sc stop ZmTaskService", outStrList);
            execProcess("cmd.exe", @"/c sc delete ZmTaskService", outStrList);

            LogHelper.Write(string.Join(" ", outStrList));
        }

        private bool QueryService(string serviceName)
        {
            List<string> outStrList = new List<string>();
            execProcess("cmd.exe", @"/c net start", outStrList);
            foreach (var item in outStrList)
            {
                // Strips spaces and surrounding quotes so that an indented line still matches the
                // bare service name.
                if (item.Trim().Trim('"').Trim() == serviceName)
                {
                    return true;
                }
            }
            return false;
        }

        public void EndCloseApplications(string localPath)
        {
            // Does nothing unless StartCloseApplications on this instance found the service
            // running. localPath must be the folder that holds ZmTaskService.exe after the
            // upgrade.
            if (this.hasRunTaskService)
            {
                StartService(localPath);
            }
        }

        private void StartService(string localPath)
        {
            List<string> outStrList = new List<string>();
            string fileName = "ZmTaskService.exe";
            string fullFile = Path.Combine(localPath, fileName); 
            // sc needs a space after 'binPath=' and after 'start='. The path is quoted so that a
            // localPath containing spaces stays one value.
            execProcess("sc.exe", @"create ZmTaskService binPath= """ + fullFile + @"""  ", outStrList);
            execProcess("cmd.exe", @"/c sc start ZmTaskService ", outStrList);
            // Sets the service to start automatically after it has been started, so it comes back
            // after a reboot.
            execProcess("cmd.exe", @"/c sc config ZmTaskService start= AUTO   ", outStrList);

            LogHelper.Write(string.Join(" ", outStrList));
        }

        private void CloseAppByName(string appName)
        {
            // GetProcessesByName expects a name without the extension, so 'torranex.exe' becomes
            // 'torranex'.
            if (appName.EndsWith(".exe"))
            {
                appName = appName.Replace(".exe", string.Empty); ;
            }

            var processes = Process.GetProcessesByName(appName);
            foreach (var process in processes)
            {
                try
                {
                    // Each matching process is killed and then awaited. A Win32Exception, for
                    // example when access is denied, is ignored. Other errors are logged and the
                    // loop goes on to the next process.
                    process.Kill();
                    process.WaitForExit();
                }
                catch (System.ComponentModel.Win32Exception)
                {


                }
                catch (Exception ex)
                {
                    LogHelper.Write(string.Format("关闭程序{0}出错！", appName) + ex.Message);
                }
            }
        }

        #region 更新目录中的生成一个标志 标示是升级导致的
        /// <summary>
        /// Writes 'upgrade' into the marker file and overwrites any earlier one. tmpUpgradePath
        /// must already exist.
        /// </summary>
        internal void WriteConfigUpggradeFileName(string tmpUpgradePath)
        {
            string configUpgradeTxt = Path.Combine(tmpUpgradePath, ConfigUpggradeFileName);

            File.WriteAllText(configUpgradeTxt, "upgrade");
        }

        #endregion

        public static bool IsWindows
        {
            get
            {
                return RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
            }
        }
    }

}
