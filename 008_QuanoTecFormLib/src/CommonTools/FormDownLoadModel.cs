/*
 * Backs the download window. Load fills the project label and the default URL and folder, and
 * saveWin checks both before opening a task dialog. The dialog's show callback builds a
 * DownloadManager for the single URL and turns its progress and state events into log messages. It
 * then polls a shared flag every two seconds until a stop or finish event, or the cancel callback,
 * clears it. The cancel callback stops the same manager held in the field.
 */
using CPF;
using CPF.Controls;
using System;
using System.Collections.Generic;
using System.Text;
using QuanoTec.Sys.Global;
using QuanoTec.Toolkit;
using QuanoTec.Util;
using Com = QuanoTec.Util.Com;
using EV = QuanoTec.Sys.Global.AppEnvironment;

namespace QuanoTec.FormLib.CommonTools
{
    class FormDownLoadModel : CpfObject
    {
        internal FormDownLoadModel()
        {
        }
        internal string lb_dbText
        {
            get { return this.GetValue<string>("lb_dbText"); }
            set { this.SetValue(value, "lb_dbText"); }
        }
        internal void Load()
        {
            if (EV.CurProject == null)
            {
                this.lb_dbText = "没有项目";
            }
            else
            {
                this.lb_dbText = EV.CurProject.Name + " " + EV.CurProject.Title;
            }
            // These are only initial values; saveWin reads whatever is left in the two bound text
            // boxes.
            this.txt_url = "https://www.downloads.example/soft/appX64.rar";
            this.txt_path = @"C:\Users\demo\Desktop\tmp\down";
        }
        internal string thisText
        {
            get { return this.GetValue<string>("thisText"); }
            set { this.SetValue(value, "thisText"); }
        }
        /// <summary>
        /// Replaced on each saveWin run inside the show callback and used by the cancel callback
        /// and the click handlers; it stays null until that callback first runs.
        /// </summary>
        DownloadManager downloadManager;
        internal string txt_url
        {
            get { return this.GetValue<string>("txt_url"); }
            set { this.SetValue(value, "txt_url"); }
        }
        internal string txt_path
        {
            get { return this.GetValue<string>("txt_path"); }
            set { this.SetValue(value, "txt_path"); }
        }
        /// <summary>
        /// Puts each message into the bound status line, then pauses for one millisecond.
        /// </summary>
        private void FromLogWriter(QuanoTec.Util.Com.LogType logType, string Msg, int percent)
        {
            this.thisText = Msg;
            System.Threading.Thread.Sleep(1);
        }
        internal void closeWin(Window win)
        {
            win.Close();
        }
        private void ShowLog(string log)
        {

        }
        /// <summary>
        /// Each of these acts on whichever manager the latest saveWin run created.
        /// </summary>
        private void btnStartDownload_Click(object sender, EventArgs e)
        {
            downloadManager.Start();
        }
        private void btnStop_Click(object sender, EventArgs e)
        {

            downloadManager.Stop();
        }
        private void btnReStart_Click(object sender, EventArgs e)
        {
            downloadManager.ReStart();
        }
        private void saveWin(Window win)
        {
            if (string.IsNullOrEmpty(txt_url))
            {
                MessageBox.Show("文件网址不能为空");
                return;
            }
            if (string.IsNullOrEmpty(txt_path))
            {
                MessageBox.Show("本地路径不能为空");
                return;
            }
            StringBuilder sbMsg = new StringBuilder();
            TaskShowFormModel model = new TaskShowFormModel();
            TaskShowForm taskShowForm = TaskShowForm.NewWin(model);
            bool isInDownLoading = false;
            model.IsCancel = true;
            // Stops the current manager and clears the flag, which ends the polling loop below.
            model.DelTaskcancelProcess = new DelTaskCancelProcess(() =>
            {
                downloadManager.Stop();
                isInDownLoading = false;
            });
            model.DelTaskshowProcess = new DelTaskShowProcess((logWriter) =>
            {
                try
                {
                    // Starts at 1, so a first progress event at 1% is not reported.
                    int orgPercent = 1;
                    DownloadInfo po = new DownloadInfo();
                    po.saveDir = txt_path;
                    po.downloadUrlList = new List<string>() { txt_url };
                    po.taskCount = 1;
                    downloadManager = new QuanoTec.Util.DownloadManager(po);
                    downloadManager.OnDownload += (c, t) =>
                    {
                        // Integer truncation: 250 of 1000 bytes gives 25. Later events still at 25
                        // differ from nothing and are skipped, so each whole percent is logged
                        // once.
                        int percent = (int)(c * 100.0 / t);
                        if (percent != orgPercent)
                        {
                            orgPercent = percent;//重新赋值
                            logWriter(Com.LogType.info, "下载中.....，进度:" + orgPercent + "%", orgPercent);
                        }
                    };
                    downloadManager.OnStart += () =>
                    {
                        logWriter(Com.LogType.info, "开始下载", orgPercent);
                    };
                    downloadManager.OnStop += () =>
                    {
                        logWriter(Com.LogType.info, "暂停下载", orgPercent);
                        isInDownLoading = false;
                    };
                    downloadManager.OnFinsh += () =>
                    {
                        logWriter(Com.LogType.info, "完成下载", orgPercent);
                        isInDownLoading = false;
                    };

                    // The flag is set before Start. If OnStop or OnFinsh fired during Start,
                    // setting it afterwards would leave the loop waiting forever.
                    isInDownLoading = true;
                    downloadManager.Start();
                    while (isInDownLoading)
                    {
                        // The end of a download is noticed up to two seconds late.
                        System.Threading.Thread.Sleep(2000);
                    }
                    logWriter(Com.LogType.info, "任务结束", orgPercent);
                    // The final message stays visible for two seconds before the task dialog is
                    // closed.
                    System.Threading.Thread.Sleep(2000);
                    taskShowForm.closeWin(win);

                }
                catch (Exception ex)
                {
                    // Any exception from setup or the download loop is appended with its stack
                    // trace and shown in a message box.
                    sbMsg.AppendLine(ex.ToString());
                    MessageBox.Show(sbMsg.ToString());
                }
            });
            taskShowForm.ShowDialogSync(win);
        }
    }
}
