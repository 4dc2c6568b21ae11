/*
 * Decides whether the application's base folder needs an upgrade from an FTP server, and carries
 * the upgrade out. DownAndCheckNeedUpdgrade reads the remote configuration from the server root
 * and compares its Version with the local version file. It must run before ExecJobs, because it
 * sets configs and hasCacheVersion. The file lists come from comparing a remote hash dictionary
 * with one built from the local files. ExecJobs then downloads the listed files into tmp__upgrade,
 * copies them over the install folder, deletes removed files and swaps the program's own files by
 * renaming, reporting progress percentages through the log delegate.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace QuanoTec.UpgradeCommon;

public class Syner
{


    public bool NeedUpgrade { get; set; }
    public List<string> DeleteList { get; set; }
    public List<string> AddOrUpdateList { get; set; }

    public string UpgradeMessage { get; set; }


    public static Syner CreateDefaultSyner()
    {
        var root = AppDomain.CurrentDomain.BaseDirectory;
        var ver = ConfigInfo.GetFileVersion(Path.Combine(root, ConfigInfo.VersionFileName));
        // 升级服务器由设置给出：环境变量 QUANOTEC_UPGRADE_FTP（以 / 结尾）和 QUANOTEC_UPGRADE_FTP_USER，未设置时为本机
        var ftpServer = Environment.GetEnvironmentVariable("QUANOTEC_UPGRADE_FTP") ?? "ftp://127.0.0.1/";
        var ftpUser = Environment.GetEnvironmentVariable("QUANOTEC_UPGRADE_FTP_USER") ?? "anonymous";
        var n_serverRoot = ftpServer;
        n_serverRoot += "all/";
        if (Environment.Is64BitProcess)
        {
            var extraNative = Path.Combine(root, "runtimes");
            if (!Directory.Exists(extraNative))
            {
                n_serverRoot = ftpServer + "x64/";
            }
        }

        var syner = new Syner(ver, ftpServer, n_serverRoot, root, ftpUser, "");


        if (syner.DownAndCheckNeedUpdgrade())
        {
            // The remote dictionary is passed first and the local one second; CompareDicList fills
            // list_n with paths to add or update and list_d with paths to delete.
            var dic = syner.DownAndLoadFileUpdateConfig();
            var fuc = new FileUpdateConfig { DirPath = root };
            var localdic = fuc.GenFileHashDic();
            var list_n = new List<string>();
            var list_d = new List<string>();
            fuc.CompareDicList(dic, localdic, "", list_n, list_d, 0);
            // NeedUpgrade is set even when both lists come back empty; ExecJobs turns that case
            // into a message instead of running any jobs.
            syner.NeedUpgrade = true;
            syner.AddOrUpdateList = list_n;
            syner.DeleteList = list_d;
            LogHelper.Write("需要升级");
        }
        else
        {
            syner.NeedUpgrade = false;
            syner.UpgradeMessage = "当前已经是最新版本，不需要再次更新！";
            LogHelper.Write(syner.UpgradeMessage);
        }

        return syner;
    }


    #region
    /// <summary>
    /// Checked before each file in the download, copy and delete loops and in ShowJobsMsg; a cancel
    /// stops the loop and leaves files already copied or deleted as they are.
    /// </summary>
    public bool IsCancel { get; set; }

    #endregion




    private string ftpDirRoot;

    private string ftpRoot;
    private string userName;
    private string password;
    private string localPath;
    private string versionNo;
    private string tmpUpgradePath;

    private string tmpRunCachePath;

    /// <summary>
    /// True when the cached version marker matches the remote Version, so that files marked as
    /// downloaded in an earlier run for that version are reused instead of fetched again.
    /// </summary>
    private bool hasCacheVersion;

    /// <summary>
    /// Only stores values and derives the temp paths; no disk or network access happens here.
    /// </summary>
    public Syner(string version, string ftpPath, string sftpDirRoot, string locPath, string user, string pwd)
    {
        versionNo = version;
        ftpRoot = ftpPath;
        ftpDirRoot = sftpDirRoot;
        localPath = locPath;
        userName = user;
        password = pwd;
        tmpUpgradePath = Path.Combine(localPath, TmpUpgradePathName);

        tmpRunCachePath = Path.Combine(tmpUpgradePath, TmpUpgradeCacheRunName);
    }

    public const string TmpUpgradePathName = "tmp__upgrade";
    public const string TmpUpgradeCacheRunName = "tmp__run__cache";

    public string versionRunFullFile => Path.Combine(tmpRunCachePath, "tmp__version.txt");

    public Dictionary<string, object> DownAndLoadFileUpdateConfig()
    {
        if (!Directory.Exists(tmpUpgradePath))
        {
            Directory.CreateDirectory(tmpUpgradePath);
        }

        var down = new Downloader(userName, password, ftpDirRoot);
        string name = "FileUpdateConfig.json";
        // The server roots end with "/", so Path.Combine appends the name directly instead of
        // inserting a backslash on Windows.
        var json = down.DownloadToText(Path.Combine(ftpDirRoot, name));
        var fuc = new FileUpdateConfig { DirPath = tmpUpgradePath };
        var dic = fuc.FromJson(json);
        return dic;
    }


    public void ExecJobs(DelLogWriter logWriter)
    {
        if (NeedUpgrade)
        {
            if ((AddOrUpdateList == null || AddOrUpdateList.Count == 0) &&
                (DeleteList == null || DeleteList.Count == 0))
            {
                UpgradeMessage = "没有需要更新的文件";
                ShowJobsMsg(logWriter);
            }
            else
            {
                ExecJobsCore(logWriter);
            }
        }
        else
        {
            ShowJobsMsg(logWriter);
        }
    }

    /// <summary>
    /// Progress runs 5 to 75 while downloading, 72 on retry, then hands over to AfterDownSuccess
    /// for 75 to 100. Files are copied only when every download has succeeded, so a failed download
    /// leaves the install folder untouched.
    /// </summary>
    private void ExecJobsCore(DelLogWriter logWriter)
    {
        int percent = 5;
        logWriter.Invoke(LogType.SystemInformation, "更新文件下载中...", percent);


        // Without a matching cache, old success markers are cleared and the new version marker is
        // written before any download, so an interrupted run can later resume for this version.
        if (!hasCacheVersion)
        {
            if (Directory.Exists(tmpRunCachePath))
            {
                Directory.Delete(tmpRunCachePath, true);
            }

            ConfigInfo.WriteVersionRunFile(versionRunFullFile, configs.Version);
        }

        List<string> downErrorLs = new List<string>();


        if (AddOrUpdateList != null && AddOrUpdateList.Count > 0)
        {
            // Example: with 4 files, step is 17.5, so percent goes 22, 40, 57, 75 after each file.
            double step = 70d / (AddOrUpdateList.Count * 1d);

            for (int i = 0; i < AddOrUpdateList.Count; i++)
            {
                var filePath = AddOrUpdateList[i];
                if (IsCancel)
                {
                    return;
                }

                string lastMsg = "";
                // A file is skipped only if this run's version matches the cache and a success
                // marker exists for it.
                if (hasCacheVersion && ConfigInfo.HasSuccessRunFile(tmpRunCachePath, filePath))
                {
                    lastMsg = "读取缓存文件";
                }
                else
                {
                    bool succeeded = DownSingleFile(filePath, logWriter);
                    lastMsg = succeeded ? "文件下载成功" : "文件下载失败";
                    if (succeeded)
                    {
                        ConfigInfo.WriteSuccessRunFile(tmpRunCachePath, filePath);
                    }
                    else
                    {
                        downErrorLs.Add(filePath);
                    }
                }

                percent = 5 + (int)(step * (i + 1));
                logWriter.Invoke(LogType.SystemInformation, lastMsg + " " + filePath + " ", percent);
            }
        }


        //检查重试
        bool retry_result = true;
        // Each failed file gets one more attempt; the first one that fails again stops the retry
        // and blocks the copy phase.
        if (downErrorLs.Count > 0)
        {
            percent = 72;
            logWriter.Invoke(LogType.SystemInformation, "重新下载没有下载成功的文件", percent);

            Thread.Sleep(100);
            foreach (string item in downErrorLs)
            {
                if (DownSingleFile(item, logWriter))
                {
                    ConfigInfo.WriteSuccessRunFile(tmpRunCachePath, item);
                }
                else
                {
                    retry_result = false;
                    break;
                }
            }
        }

        if (retry_result)
        {
            AfterDownSuccess(logWriter);
        }
        else
        {
            percent = 100;
            logWriter.Invoke(LogType.SystemInformation, "更新文件下载失败，请检查网络连接", percent);
            Thread.Sleep(1000);
        }
    }

    private void AfterDownSuccess(DelLogWriter logWriter)
    {
        // Runs before any installed file is replaced; EndCloseApplications runs only after
        // commands have executed at the end.
        configs.StartCloseApplications(localPath);

        int percent = 75;
        logWriter.Invoke(LogType.SystemInformation, "开始复制文件...", percent);


        string myProName = ConfigInfo.CurrentProcessName;
        // The running program and its dll, along with the UpgradeCommon file, are left out of the
        // copy loop and replaced by renaming in SelfUpdate after the deletes.
        string myDllName = AppDomain.CurrentDomain.FriendlyName + ".dll";
        bool hasUpgradeSelf = false;
        bool hasUpgradeUpgradeCommonSelf = false;
        if (AddOrUpdateList != null && AddOrUpdateList.Count > 0)
        {
            // The copy phase spans 75 to 85; skipped self files do not advance percent.
            double step = 10d / (AddOrUpdateList.Count * 1d);
            for (int i = 0; i < AddOrUpdateList.Count; i++)
            {
                if (IsCancel)
                {
                    return;
                }

                var filePath = AddOrUpdateList[i];
                if (filePath == myProName || filePath == myDllName)
                {
                    hasUpgradeSelf = true;
                }
                else if (filePath == ConfigInfo.CurrentUpgradeCommonProcessName)
                {
                    hasUpgradeUpgradeCommonSelf = true;
                }
                else
                {
                    bool succeeded = CopySingleFile(filePath, logWriter);
                    percent = 75 + (int)(step * (i + 1));
                    logWriter.Invoke(LogType.SystemInformation, "复制文件 " + (succeeded ? "成功" : "失败") + " " + filePath, percent);
                }
            }
        }

        percent = 85;
        logWriter.Invoke(LogType.SystemInformation, "开始删除文件...", percent);


        if (DeleteList != null && DeleteList.Count > 0)
        {
            // Example: with 2 files, step is 5, so percent reaches 90 and then 95 before the final
            // 100.
            double step = 10d / (DeleteList.Count * 1d);
            for (int i = 0; i < DeleteList.Count; i++)
            {
                if (IsCancel)
                {
                    return;
                }

                var filePath = DeleteList[i];
                var succeeded = DeleteSingleFile(filePath, logWriter);
                percent = 85 + (int)(step * (i + 1));
                logWriter.Invoke(LogType.SystemInformation, "删除文件 " + (succeeded ? "成功" : "失败") + " " + filePath, percent);
            }
        }


        if (hasUpgradeSelf || hasUpgradeUpgradeCommonSelf)
        {
            SelfUpdate(myProName, hasUpgradeUpgradeCommonSelf);
        }


        configs.ExecuteCmds(localPath);
        configs.EndCloseApplications(localPath);
        configs.WriteConfigUpggradeFileName(tmpUpgradePath);

        percent = 100;
        logWriter.Invoke(LogType.SystemInformation, "更新完成", percent);
    }


    /// <summary>
    /// A file that is already missing counts as success; an exception from File.Delete propagates
    /// to the caller instead of returning false.
    /// </summary>
    private bool DeleteSingleFile(string filePath, DelLogWriter logWriter)
    {
        string fullPath = Path.Combine(localPath, filePath);
        if (File.Exists(fullPath))
        {
            File.Delete(fullPath);
        }

        return true;
    }

    /// <summary>
    /// The target folder is created if needed, and any existing file is overwritten; copy errors
    /// propagate rather than returning false.
    /// </summary>
    private bool CopySingleFile(string filePath, DelLogWriter logWriter)
    {
        string fullPath = Path.Combine(localPath, filePath);
        string fullPath_tmp = Path.Combine(tmpUpgradePath, filePath);
        var fi2 = new FileInfo(fullPath);
        if (!fi2.Directory.Exists)
        {
            fi2.Directory.Create();
        }

        // 下载的文件没有可执行位：取被替换文件的权限（如启动程序）
        if (!ConfigInfo.IsWindows && fi2.Exists) File.SetUnixFileMode(fullPath_tmp, fi2.UnixFileMode);
        File.Copy(fullPath_tmp, fullPath, true);
        return true;
    }


    private bool DownSingleFile(string filePath, DelLogWriter logWriter)
    {
        var down = new Downloader(userName, password, ftpDirRoot);

        // Any earlier file at the temp path is removed first, so the result reflects only this
        // download.
        string fullPath = Path.Combine(tmpUpgradePath, filePath);
        var fi = new FileInfo(fullPath);
        if (!fi.Directory.Exists)
        {
            fi.Directory.Create();
        }

        if (fi.Exists)
        {
            fi.Delete();
        }

        return down.DownloadWithRetry(Path.Combine(ftpDirRoot, filePath), fullPath);
    }

    /// <summary>
    /// Null until DownAndCheckNeedUpdgrade runs; ExecJobsCore and AfterDownSuccess dereference it.
    /// </summary>
    private ConfigInfo configs;

    private void ShowJobsMsg(DelLogWriter logWriter)
    {
        // Shows UpgradeMessage three times, one second apart, at 30, 60 and 90 percent.
        for (int i = 0; i < 3; i++)
        {
            if (IsCancel)
            {
                return;
            }

            Thread.Sleep(1000);
            logWriter.Invoke(LogType.SystemInformation, UpgradeMessage, (i + 1) * 30);
        }
    }

    public bool DownAndCheckNeedUpdgrade()
    {
        if (!Directory.Exists(tmpUpgradePath))
        {
            Directory.CreateDirectory(tmpUpgradePath);
        }

        // Uses ftpRoot, not the platform subfolder, so one configuration covers both the all and
        // x64 trees.
        var down = new Downloader(userName, password, ftpRoot);
        string name = ConfigInfo.ConfigFileName;
        var json = down.DownloadToText(Path.Combine(ftpRoot, name));
        configs = new ConfigInfo();
        configs.LoadJson(json);
        string def = ConfigInfo.ReadVersionRunFile(versionRunFullFile);
        hasCacheVersion = def == configs.Version;


        if (!hasCacheVersion)
        {
            // On a version mismatch the whole tmp__upgrade tree is deleted, including the run
            // cache, so files from another version are never copied.
            Directory.Delete(tmpUpgradePath, true);
            Directory.CreateDirectory(tmpUpgradePath);
        }


        // This is plain string inequality, so any remote version that differs from the local one
        // triggers an upgrade, whether it is higher or lower.
        return configs.Version != versionNo;
    }

    private void OnNetworkConnectedFailed(object sender, EventArgs e)
    {
    }


    private delegate void delDown(string path, string dir);

    #region 自救

    /// <summary>
    /// 自更新
    /// </summary>
    /// <param name="syerName">升级程序的名称</param>
    /// <returns>是否更新成功</returns>
    private bool SelfUpdate(string syerName, bool hasUpgradeUpgradeCommonSelf)
    {
        // Order is UpgradeCommon, then the program dll, then the launcher; any exception is logged
        // and yields false, leaving later swaps undone.
        bool flag = false;
        string selfPath = Path.Combine(localPath, syerName);
        string selfNewPath = Path.Combine(tmpUpgradePath, syerName);
        string selfNewPathDelete = selfPath + ".delete";
        try
        {
            //升级更新文件或文件，这里测试没有问题
            if (hasUpgradeUpgradeCommonSelf)
            {
                string syerCommonName = ConfigInfo.CurrentUpgradeCommonProcessName;
                UpgradeRefSelf(syerCommonName);
                LogHelper.Write("更新UpgradeCommon完成");
            }


            UpgradeRefSelf(AppDomain.CurrentDomain.FriendlyName + ".dll");
            LogHelper.Write("更新自己（dll）完成");

            // 启动程序只在下载了新的时替换（只改了 dll 时它不在更新列表里）
            if (File.Exists(selfNewPath))
            {
                // A .delete file left by an earlier update is removed first, because File.Move
                // throws when the destination exists.
                if (File.Exists(selfNewPathDelete))
                {
                    File.Delete(selfNewPathDelete);
                }

                // 新的启动程序取原文件的权限（可执行位）
                if (!ConfigInfo.IsWindows) File.SetUnixFileMode(selfNewPath, File.GetUnixFileMode(selfPath));
                // The current file is renamed aside rather than overwritten, and the new file then
                // takes its name; the .delete copy stays until the next update.
                File.Move(selfPath, selfNewPathDelete);
                File.Move(selfNewPath, selfPath);
            }
            LogHelper.Write("更新自己完成");

            flag = true;
        }
        catch (Exception ex)
        {
            LogHelper.Write(string.Format("更新升级程序失败:{0}\r\n{1}", ex.Message, ex.StackTrace));
            return flag;
        }

        return flag;
    }

    /// <summary>
    /// Applies the same rename-aside swap to one file, and does nothing when no new copy of it was
    /// downloaded.
    /// </summary>
    private void UpgradeRefSelf(string UpgradeCommonName)
    {
        string selfPath = Path.Combine(localPath, UpgradeCommonName);
        string selfNewPath = Path.Combine(tmpUpgradePath, UpgradeCommonName);
        string selfNewPathDelete = selfPath + ".delete";
        // 只替换下载了新版本的文件
        if (!File.Exists(selfNewPath))
        {
            return;
        }
        if (File.Exists(selfNewPathDelete))
        {
            File.Delete(selfNewPathDelete);
        }

        File.Move(selfPath, selfNewPathDelete);
        File.Move(selfNewPath, selfPath);
    }

    /// <summary>
    /// 判断是否需要跳过
    /// </summary>
    /// <param name="fileName"></param>
    /// <returns>true:忽略，false:不忽略</returns>
    private bool IsFileShouldIgnore(string fileName)
    {
        if (configs.IgnoreItems == null)
        {
            return false;
        }

        // Only the dictionary values are used: a value ending in a backslash is matched as a path
        // prefix, so "logs\" matches "logs\a.txt", while values without the backslash never match.
        foreach (string path in configs.IgnoreItems.Keys)
        {
            var before = configs.IgnoreItems[path];
            if (before.EndsWith("\\"))
            {
                if (fileName.StartsWith(before))
                {
                    return true;
                }
            }
        }

        return false;
    }

    #endregion
}
