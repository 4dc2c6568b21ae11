using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.Json;
using System.Threading;

namespace QuanoTec.UpgradeCommon;

public class ConfigInfo
{
    public static string ConfigFileName = "upgrade.config";
    public static string VersionFileName = "version.txt";

    public static string ReadVersionRunFile(string path)
    {
        if (File.Exists(path) == false)
        {
            return null;
        }

        return File.ReadAllText(path);
    }

    public static void WriteVersionRunFile(string path, string version)
    {
        File.WriteAllText(path, version);
    }

    public static string GetRunFilePath(string path, string name)
    {
        var runName = name.Replace("\\", "__^__");
        return Path.Combine(path, runName.Substring(0, Math.Min(150, runName.Length)) + ".txt");
    }

    public static bool HasSuccessRunFile(string path, string name)
    {
        var path2 = GetRunFilePath(path, name);
        var res = File.Exists(path2);
        return res;
    }

    public static void WriteSuccessRunFile(string path, string name)
    {
        var path2 = GetRunFilePath(path, name);
        File.WriteAllText(path2, "");
    }

    /// <summary>
    /// 当前系统使用的资源文件
    /// </summary>
    public string CurFileRes { get; set; }

    /// <summary>
    /// 当前升级号
    /// </summary>
    public string Version { get; set; }

    //文件 名称  进程名称
    /// <summary>
    /// 关闭进程的配置
    /// </summary>
    public Dictionary<string, string> CloseApplications { get; set; }

    /// <summary>
    /// 忽略文件的配置
    /// </summary>
    public Dictionary<string, string> IgnoreItems { get; set; }

    /// <summary>
    /// 更新完以后执行相关命令
    /// </summary>
    public Dictionary<string, string> EndExecuteCmds { get; set; }

    public string CurrentFuncCode { get; set; }

    public static string GetFileVersion(string fileName)
    {
        string res = "";
        try
        {
            if (File.Exists(fileName))
            {
                res = File.ReadAllText(fileName);
            }
        }
        catch
        {
        }

        return res;
    }

    public void ExecuteCmds(string localPath)
    {
        if (EndExecuteCmds == null)
        {
            return;
        }

        List<string> del = new List<string>();
        foreach (var item in EndExecuteCmds.Keys)
        {
            try
            {
                Process proc = new Process();
                proc.StartInfo.FileName = "cmd.exe";
                proc.StartInfo.UseShellExecute = false;
                // 禁用默认Shell，以便可以重定向输入输出
                proc.StartInfo.RedirectStandardInput = true;
                proc.StartInfo.RedirectStandardOutput = true;
                proc.StartInfo.RedirectStandardError = true;
                proc.StartInfo.CreateNoWindow = false;
                proc.Start();
                proc.StandardInput.WriteLine(EndExecuteCmds[item]);
                del.Add(item);
            }
            catch (Exception ex)
            {
                LogHelper.Write(ex.Message);
            }
        }

        foreach (var item in del)
        {
            EndExecuteCmds.Remove(item);
        }
    }

    public void LoadJson(string Json)
    {
        ConfigInfo conf = null;
        try
        {
            conf = JsonSerializer.Deserialize<ConfigInfo>(Json);
            LogHelper.WriteLog("解析配置文件，成功！");
        }
        catch (Exception ex)
        {
            LogHelper.WriteLog("解析配置文件，失败！" + ex.Message);
        }

        LoadConfg(conf);
    }

    public void LoadConfg(ConfigInfo Info)
    {
        CurFileRes = Info.CurFileRes;
        Version = Info.Version;
        CloseApplications = Info.CloseApplications;
        IgnoreItems = Info.IgnoreItems;
        EndExecuteCmds = Info.EndExecuteCmds;
    }


    public void EndCloseApplications(string localPath)
    {
        if (CloseApplications == null)
        {
            return;
        }

        Process[] ps = Process.GetProcesses();
        List<Process> processes = new List<Process>(ps);

        foreach (var item in CloseApplications.Keys)
        {
            var proName = CloseApplications[item];
            string path = Path.Combine(localPath, item);
            if (!Path.IsPathRooted(path))
            {
                Process p1 = null;

                foreach (var p in processes)
                {
                    if (p.ProcessName + ".exe" == proName)
                    {
                        p1 = p;
                        break;
                    }
                }

                if (p1 != null)
                {
                    processes.Remove(p1);
                }
            }
            else
            {
                Process p1 = null;
                foreach (var p in processes)
                {
                    if (p.MainModule?.FileName == path && p.ProcessName + ".exe" == proName)
                    {
                        p1 = p;
                        break;
                    }
                }

                if (p1 != null)
                {
                    processes.Remove(p1);
                }
            }
        }

        foreach (var p in processes)
        {
            p.Start();
        }
    }

    public void StartCloseApplications(string localPath)
    {
        if (CloseApplications == null)
        {
            return;
        }

        Process[] ps = Process.GetProcesses();
        List<Process> processes = new List<Process>(ps);

        foreach (var item in CloseApplications.Keys)
        {
            var p = CloseApplications[item];
            string path = Path.Combine(localPath, item);

            if (!Path.IsPathRooted(path))
            {
                foreach (var pro in processes)
                {
                    if (pro.ProcessName + ".exe" == p)
                    {
                        LogHelper.Write(p + "  尝试关闭");

                        pro.Kill();
                        for (var i = 0; i < 200; i++)
                        {
                            if (pro.HasExited == false)
                            {
                                Thread.Sleep(10);
                            }
                            else
                            {
                                break;
                            }
                        }

                        LogHelper.Write(p + "  成功关闭");

                        break;
                    }
                }
            }
            else
            {
                foreach (var pro in processes)
                {
                    if (pro.MainModule?.FileName == path)
                    {
                        string fullPathTmpDelete = Path.Combine(localPath, item);
                        string fullPath = fullPathTmpDelete.Replace(".delete", "");
                        if (pro.ProcessName + ".exe" == p)
                        {
                            LogHelper.Write(p + "  尝试关闭");

                            pro.Kill();

                            for (var i = 0; i < 200; i++)
                            {
                                if (pro.HasExited == false)
                                {
                                    Thread.Sleep(10);
                                }
                                else
                                {
                                    break;
                                }
                            }

                            LogHelper.Write(p + "  成功关闭");


                            if (fullPath.ToUpper() != fullPathTmpDelete.ToUpper())
                            {
                                File.Move(fullPath, fullPathTmpDelete);
                            }

                            break;
                        }
                    }
                }
            }
        }
    }

    public void WriteConfigUpggradeFileName(string path)
    {
        string s = CurrentFuncCode + "," + Version;
        File.WriteAllText(path + @"\LatestInstalledVer_" + CurrentFuncCode + ".txt", s);
    }

    public static string CurrentProcessName => Process.GetCurrentProcess().ProcessName + ".exe";

    public static string CurrentUpgradeCommonProcessName => "QuanoTec.UpgradeCommon.exe";
}
