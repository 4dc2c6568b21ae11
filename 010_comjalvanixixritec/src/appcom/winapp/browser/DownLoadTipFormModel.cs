// 您的应用程序命名空间
namespace com.jalvanix.ixritec.appcom.winapp.browser
;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using com.jalvanix.ixritec.appcom.winapp.browser;
using CPF.Controls;
using CPF.Design;
using CPF.Drawing;
using CPF.Input;
using com.jalvanix.ixritec.cpfcef;
using ICSharpCode.SharpZipLib.Zip;

/// <summary>
/// Runs the automatic download offered by DownLoadTipForm: fetches a zip named by
/// WebViewRunTime.Current, unpacks it under a temp folder, copies it beside the executable and
/// restarts the application, reporting progress through a ShowTaskForm dialog.
/// </summary>
public class DownLoadTipFormModel : CPF.CpfObject
{
    #region properties

    /// <summary>
    /// Shared cancel flag: set true when the download task starts, cleared by the dialog's cancel
    /// delegate or by a failed download; DownloadFile checks it after every read and CefDownLoad
    /// checks it before renaming, extracting and copying.
    /// </summary>
    public bool isInDownLoading = false;

    /// <summary>
    /// Stored through CpfObject's property system so the form's TextBlock binding sees changes.
    /// </summary>
    internal string MsgText
    {
        get { return GetValue<string>(); }
        set { SetValue(value); }
    }
    #endregion

    #region ctor
    internal void Load()
    {
        MsgText = "经过检查，您系统中尚未安装Microsoft Edge WebView2 Runtime组件，你可以搜索下载该组件，建议您通过下方自动下载按钮自动下载类似组件！";
    }

    public DownLoadTipFormModel()
    {

    }

    /// <summary>
    /// Does nothing; the form calls it from OnInitialized.
    /// </summary>
    internal void StartTask()
    {

    }

    /// <summary>
    /// Bound to the auto-download button; the form passes itself, which becomes the owner of the
    /// progress dialog.
    /// </summary>
    internal void confirmTask(CPF.Controls.Window win)
    {
        CefDownLoad(win);
    }

    /// <summary>
    /// Streams preurl + fileName into SavePath/fileName and reports progress scaled to bl: with bl
    /// 80 and a 10,000,000-byte body, 2,500,000 bytes read gives 2,500,000 × 80 / 10,000,000 = 20,
    /// so the download fills 0–80 and later steps use 85–100. preurl is concatenated directly, so
    /// it must end with a separator.
    /// </summary>
    private async Task DownloadFile(string preurl ,string SavePath, string fileName, int bl,DelTaskLogWriter logWriter)
    {
        HttpClient httpClient = new HttpClient();
        try
        {
            // ResponseHeadersRead returns once headers arrive, so the body is read as a stream
            // instead of being buffered in memory.
            HttpResponseMessage response = await httpClient.GetAsync(preurl+ fileName, HttpCompletionOption.ResponseHeadersRead);
          
            if (response.IsSuccessStatusCode)
            {
                // 确定文件保存路径
                string saveFilePath = Path.Combine(SavePath, fileName);

                // 获取响应流
                using (var stream = await response.Content.ReadAsStreamAsync())
                {
                    // 创建文件流
                    using (var fileStream = new FileStream(saveFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        long totalRead = 0;
                        // Without a Content-Length header this is 0, and the percentage then stays
                        // 0 for the whole download.
                        var totalReadBytes = response.Content.Headers.ContentLength!.GetValueOrDefault();

                        // 读取并写入文件
                        var buffer = new byte[4096];
                        bool isMoreToRead = true;
                        int lastReportedProgress = -1; // 初始值，确保第一次进度更新会被执行
                        DateTime lastUpdateTime = DateTime.Now;
                        // Byte count at the last speed sample; speed is computed over the bytes
                        // read since then.
                        long lastDownloadedBytes = 0;
                        do
                        {
                            var read = await stream.ReadAsync(buffer, 0, buffer.Length);
                            if (read == 0)
                            {
                                isMoreToRead = false;
                            }
                            else
                            {
                                await fileStream.WriteAsync(buffer, 0, read);

                                totalRead += read;

                                // 计算并报告进度
                                int  progressPercentage = totalReadBytes > 0 ? (int)((totalRead * bl) / totalReadBytes) : 0;
                                // 计算速度
                                DateTime now = DateTime.Now;
                                TimeSpan timeElapsed = now - lastUpdateTime;
                                // Example: 2,048,000 bytes over 2 s gives 2,048,000 / 2 / 1024 =
                                // 1000.00 KB/s. A download finishing within its first second logs
                                // no progress line.
                                if (timeElapsed.TotalSeconds >= 1) // 每秒更新一次速度
                                {
                                    double speedKbps = (totalRead - lastDownloadedBytes) / timeElapsed.TotalSeconds / 1024;
                                    lastUpdateTime = now;
                                    lastDownloadedBytes = totalRead;
                                    // Also skipped when the percentage has not moved, although the
                                    // speed sample above is reset anyway.
                                    if (Math.Abs(progressPercentage - lastReportedProgress) >= 1)
                                    {
                                        lastReportedProgress = progressPercentage;
                                        logWriter(TaskLogType.SystemInformation, "下载中.....，速率" + speedKbps.ToString("0.00") + "KB/s， 进度:" + progressPercentage + "%",progressPercentage);
                                    }
                                }
                            }

                            // Checked after every read, including the final empty one; on cancel
                            // it returns without throwing, leaving the partial file under its
                            // plain name, which the caller does not rename because the flag is
                            // false.
                            if (!this.isInDownLoading)
                            {
                                logWriter(TaskLogType.SystemError, "下载被取消:" + response.ReasonPhrase, 50);
                                return;
                            }

                        } while (isMoreToRead);
                      
                    }
                }

                // isInDownLoading is left true here, which tells CefDownLoad to continue.
                logWriter(TaskLogType.SystemInformation, "文件下载完成", 100);

            }
            else
            {
                // A non-success status clears the flag so CefDownLoad skips renaming, extraction
                // and copying.
                logWriter(TaskLogType.SystemError, "文件下载失败:" + response.ReasonPhrase, 2);
                isInDownLoading = false;
            }



        }
        catch (Exception ex)
        {
            // Clears the flag and rethrows, so CefDownLoad's catch also logs the error and closes
            // the dialog.
            logWriter(TaskLogType.SystemError, "下载文件过程中出现了错误:" + ex.Message,2);
            isInDownLoading = false;
            throw ex;
        }
      
    }

    /// <summary>
    /// Source of the download URL folder and file name.
    /// </summary>
    public static WebViewRunTime Current { get => WebViewRunTime.Current; }

    /// <summary>
    /// Creates the progress dialog, assigns its cancel and work delegates, then shows it modally
    /// over win.
    /// </summary>
    public void CefDownLoad(CPF.Controls.Window win)
    {
        StringBuilder sbMsg = new StringBuilder();
        ShowTaskFormModel model = new ShowTaskFormModel();
        var taskShowForm = ShowTaskForm.NewWin(model);

        model.IsCancel = true;
        // Cancel only clears the flag; the running download and the later steps notice it at their
        // next check.
        model.DelTaskcancelProcess = () =>
        {
            isInDownLoading = false;
        };
        model.DelTaskshowProcess = async (logWriter) =>
        {


            try
            {
                isInDownLoading = true;
                // Everything is staged in a temp folder under the application base directory.
                string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "temp");
                if (!Directory.Exists(filePath))
                {
                    Directory.CreateDirectory(filePath);
                }

                
                int progressValue = 1;
                string downLoadFileName = Current.CefDownLoadFileName;
                string localzippath = Path.Combine(filePath, downLoadFileName);
                // Names double as completion markers: for pkg.zip the download lands as pkg.zip,
                // becomes pkg_zip_finished.zip once complete, is extracted into pkg_zip and
                // renamed pkg_zip_finished when done; a rerun skips any step whose finished name
                // exists.
                string filenameWithoutExtension = downLoadFileName.Replace(".", "_");
                string doneZipName = $"{filenameWithoutExtension}_finished.zip";
                string doneZipPath = Path.Combine(filePath, doneZipName);
                if (!File.Exists(doneZipPath))
                {
                    
                    await
                    DownloadFile(Current.CefDownLoadUrlFolder,filePath, downLoadFileName,80, logWriter);
                   
                    // Renamed only if the download ended without cancel or failure, so the
                    // finished name marks a complete file.
                    if(isInDownLoading)
                        File.Move(localzippath, doneZipPath);
                }
                else
                {
                    progressValue = 85;
                    logWriter(TaskLogType.SystemInformation, "文件已经存在，不用再次下载", progressValue);
                   
                }
                   
                // Also true when the finished zip already existed, since the flag was set at the
                // start of the task.
                if (isInDownLoading)
                {//文件已经下载成功开始解压得按个文件夹，里面指示解压过去的文件
                    string filenameDoneFolder = $"{filenameWithoutExtension}_finished";
                    string filenameFolderDone = Path.Combine(filePath, filenameDoneFolder);
                    if (Directory.Exists(filenameFolderDone))
                    {
                        progressValue = 90;
                        logWriter(TaskLogType.SystemInformation, "文件已经解压完成，无需再次解压", progressValue);
                    }
                    else
                    {

                        string filenameFolder = Path.Combine(filePath, filenameWithoutExtension);

                        // An unsuffixed folder means an earlier extraction never reached the
                        // rename; it is discarded so extraction starts from an empty folder.
                        if (Directory.Exists(filenameFolder))
                        {
                            // 删除文件夹及其所有内容
                            Directory.Delete(filenameFolder, true);
                        }

                        Directory.CreateDirectory(filenameFolder);
                        progressValue = 90;
                        logWriter(TaskLogType.SystemInformation, "文件下载成功，正在解压中", progressValue);
                        //先解压文件
                        ExtractZip(doneZipPath, filenameFolder);

                        // The rename happens only after extraction returns, marking the folder
                        // complete for later runs.
                        Directory.Move(filenameFolder, filenameFolderDone);

                        progressValue = 95;
                        logWriter(TaskLogType.SystemInformation, "文件解压已经完成", progressValue);
                    }

                    #region 重启软件

                    // 获取当前程序的启动路径
                    progressValue = 98;
                    logWriter(TaskLogType.SystemInformation, "复制文件到运行路径", progressValue);

                    // 复制文件夹到目标位置
                    string targetPath = AppDomain.CurrentDomain.BaseDirectory;
                    if (!Directory.Exists(targetPath))
                    {
                        Directory.CreateDirectory(targetPath);
                    }

                    // Merges the extracted tree into the application directory, overwriting files
                    // with the same name.
                    CopyDirectory(filenameFolderDone, targetPath);


                    progressValue = 100;
                    logWriter(TaskLogType.SystemInformation, "任务结束",progressValue);
                    // Keeps the final message visible for five seconds; this blocks the thread
                    // running the delegate.
                    Thread.Sleep(5000);
                    taskShowForm.closeWin(win);

                    // The restart runs on the main thread after the dialog has been asked to
                    // close.
                    CPF.Threading.Dispatcher.MainThread.Invoke(() =>
                    {

                        AfterDownLoadSuccess();

                    });

                    #endregion
                }
                else
                {
                    // Cancelled or failed: the dialog closes after the same pause, with no
                    // restart.
                    Thread.Sleep(5000);
                    taskShowForm.closeWin(win);
                }
          
            }
            catch (Exception ex)
            {
                // Catches errors from any step, including those rethrown by DownloadFile; the full
                // exception text is logged at 95 and the dialog closed, with no restart.
                sbMsg.AppendLine(ex.ToString());
                logWriter(TaskLogType.SystemInformation, "处理过程中发生了错误"+ sbMsg.ToString(),95);

                taskShowForm.closeWin(win);
            }

        };

        // A null owner throws after the delegates are wired but before anything is shown.
        if (win is not null)
            taskShowForm.ShowDialogSync(win);
        else
            throw new Exception("win 为空");
    }

    private void AfterDownLoadSuccess()
    {
        WebViewRunTime.RestartApplication();
    }

    public void ExtractZip(string zipFileName, string targetDirectory)
    {
        if (!System.IO.Directory.Exists(targetDirectory))
        {
            System.IO.Directory.CreateDirectory(targetDirectory);
        }

        FastZip fastZip = new FastZip();
        // A null file filter extracts every entry of the archive.
        fastZip.ExtractZip(zipFileName, targetDirectory, null);

    }

    /// <summary>
    /// 复制指定目录下的文件夹.
    /// </summary>
    /// <param name="sourceDirPath">需要复制的源文件夹</param>
    /// <param name="saveDirPath">存储文件夹</param>
    public static void CopyDirectory(string sourceDirPath, string saveDirPath)
    {
        if (!Directory.Exists(sourceDirPath))
        {
            throw new Exception("源目录不存在，请核对！" + sourceDirPath);
        }
        #region
        if (!Directory.Exists(saveDirPath))
        {
            Directory.CreateDirectory(saveDirPath);
        }
        //将文件夹下的文件复制
        string[] files = Directory.GetFiles(sourceDirPath);
        // Copies depth first: this level's files overwrite same-named targets, then each subfolder
        // goes into a same-named subfolder of saveDirPath; target files with no source counterpart
        // are left in place.
        foreach (string file in files)
        {
            FileInfo fileInfo = new FileInfo(file);
            string destFileName = saveDirPath + Path.DirectorySeparatorChar + Path.GetFileName(file);
            fileInfo.CopyTo(destFileName, true);
        }
        //将子文件夹下的文件进行复制
        string[] fileDirs = Directory.GetDirectories(sourceDirPath);
        foreach (string dir in fileDirs)
        {
            string dirName = Path.GetFileName(dir);
            CopyDirectory(dir, saveDirPath + Path.DirectorySeparatorChar + dirName);
        }
        #endregion
    }
   

    #endregion
    #region commands

    /// <summary>
    /// Bound to the second button; it closes the window passed in, which is the prompt form itself.
    /// </summary>
    internal void cancelTask(CPF.Controls.Window win)
    {
        win.Close();
    }
    #endregion
}
