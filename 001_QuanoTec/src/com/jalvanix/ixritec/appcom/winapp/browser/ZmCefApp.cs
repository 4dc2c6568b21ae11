/*
 * Runs a local print service. A WebSocket server hands in print requests, which are queued and run
 * one at a time by a background thread. Requests of type html, config and combine are rendered by
 * sending the shared web view to a page that LoadDynamicPage builds, and nativePrint turns that
 * page into a PDF for the printer. Text, base64 and URL requests are written to a file and sent
 * straight to the printer. CurPrintTask is the shared busy marker, cleared one second after a task
 * ends. Every status change is queued for a second thread that writes task records to files every
 * three seconds.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Net.WebSockets;
using Microsoft.Win32;
using com.jalvanix.ixritec.appcom.winapp.resource;
using CPF.Threading;
using System.Net.Http;
using System.Net;
using QuanoTec.CloudPrint;
using QuanoTec.CloudPrint.Print;
using System.Text.Json.Serialization;
using System.IO;
using CPF.Styling;

namespace com.jalvanix.ixritec.appcom.winapp.browser
{
    /// <summary>
    /// Process-wide application object: it holds the loaded web templates, the print settings, both
    /// task queues and the task currently being printed.
    /// </summary>
    public class ZmCefApp : com.jalvanix.ixritec.cpfcef.WebViewRunTime
    {

        /// <summary>
        /// 资源文件返回数据
        /// </summary>
        public Dictionary<string, string> resourceFileDics = new Dictionary<string, string>();
        protected static ZmCefApp instance;
        /// <summary>
        /// The setter also assigns the base class's Current, so both static accessors return the
        /// same object. CreateCefApp relies on this.
        /// </summary>
        public new static ZmCefApp Instance
        {
            get => instance;
            set
            {
                instance = value;
                com.jalvanix.ixritec.cpfcef.WebViewRunTime.Current = value;
            }
        }

        /// <summary>
        /// 当前资源方案名称
        /// </summary>
        public string SchemeName { get; set; } = "http";

        /// <summary>
        /// 当前资源方案域名
        /// </summary>
        public string DomainName { get; set; } = "cloudprint.local";

        /// <summary>
        /// 静态文件根目录
        /// </summary>
        public string StaticFileRoot { get; set; } = "cloudprint";

        /// <summary>
        /// The next three defaults are copied into the loaded settings only when those settings
        /// have no default printer.
        /// </summary>
        public string DefaultListeningHost = "127.0.0.1";
        public int DefaultListeningPort = 35762;
        public string DefaultConnectionTocken = "CloudPrintConnectionTocken";
        public QuanoTec.CloudPrint.Print.PrintSettings CurPrintSettings { get; set; }

        /// <summary>
        /// The web view that tasks of type html, config and combine navigate. It must be set before
        /// such a task reaches MainThreadExecSinglePrintTask, because that method uses it without a
        /// null check.
        /// </summary>
        public com.jalvanix.ixritec.cpfcef.ICommonWebView CurWebBrowser;

        public override void InitByConfigFile()
        {
            CurrentThemeColor = "#00cbe1";
            StartUrl = "https://www.baidu.com/";
            CefDownLoadUrlFolder = "https://downloads.example/soft/thirdPartyTools/cef/";
            Title = "示例快速开发软件2";
            FullName = "com.jalvanix.testproject";
            Manufacturer = "快速开发有限公司";
            WebsiteUrl = "https://www.devsite.example";
            VersionCode = "示例快速开发软件";
            QuickLinkMenus.Add(new Tuple<string, string>("百度", "https://www.baidu.com/"));
            QuickLinkMenus.Add(new Tuple<string, string>("示例", "https://www.devsite.example/"));
            var webResourceConfigs = new List<string>() {


             "cfgprint.html",
              "cfgprintTemplate.html",
              "htmlprint.html",
              "htmlprintBody.html",
              "htmlprintTemplate.html",
              "index.html",
              "indexTemplate.html",
              "nindex.html",
              "print-app.js",
              "printConfig.json",
              "printData.json",
             "combPrint.json",
              "testPrintData.json",
              "testPrintConfig.json"
             };

            foreach (string resourceFile in webResourceConfigs)
            {
                // The callback adds the text or overwrites it. A second delivery for the same name
                // therefore keeps the latest text instead of making Dictionary.Add throw on a
                // duplicate key.
                ResourceManager.GetText("res://QuanoTec.CloudPrint/cloudprint/" + resourceFile, content =>
                {
                    if (resourceFileDics.ContainsKey(resourceFile))
                    {
                        resourceFileDics[resourceFile] = content;
                    }
                    else
                    {
                        resourceFileDics.Add(resourceFile, content);
                    }
                });
            }

            LoadAppImage();

            // CurPrintSettings is set only here, and the request handlers compare against its
            // ConnectionTocken. This method must therefore have run before the WebSocket server
            // accepts requests.
            this.CurPrintSettings = QuanoTec.CloudPrint.Print.PrintSettings.LoadSettingsConfig();
            // An empty DefaultPrinter is taken to mean the settings were never configured, so
            // host, port, printer and token are all replaced. When a printer is present, the
            // loaded host, port and token are kept unchanged.
            if (string.IsNullOrEmpty(CurPrintSettings.DefaultPrinter))
            {
                CurPrintSettings.ListeningHost = DefaultListeningHost;
                CurPrintSettings.ListeningPort = DefaultListeningPort;
                CurPrintSettings.DefaultPrinter = com.jalvanix.ixritec.cpfcef.PrinterHelper.GetDeaultPrinterName();
                CurPrintSettings.ConnectionTocken = DefaultConnectionTocken;
            }
            FormWidth = 800;
            FormHeight = 500;
        }

        public override void LoadAppImage()
        {

            this.IconImage = "res://QuanoTec.CloudPrint/icon.png";
            this.LoadingImage = "res://QuanoTec.CloudPrint/loading.gif";
        }

        #region 打印任务处理


        #region 后台各种线程
        private bool userBackThread = true;
        private bool userWebSocketServer = true;
        /// <summary>
        /// The value is passed to Thread.Sleep, so it counts milliseconds: 1000 gives a one-second
        /// polling interval.
        /// </summary>
        private int ExecPrintTaskSleepSeconds = 1000;

        /// <summary>
        /// 当前打印任务
        /// </summary>
        public PrintTask CurPrintTask { get; set; }

        /// <summary>
        /// 打印任务等待队列
        /// </summary>

        public ConcurrentQueue<PrintTask> PrintWaitTaskQueue = new ConcurrentQueue<PrintTask>();

        /// <summary>
        /// 要保存到文件的任务队列
        /// </summary>

        public ConcurrentQueue<PrintTask> WriteTaskToFileQueue = new ConcurrentQueue<PrintTask>();
        /// <summary>
        /// Both loops are background threads, so they do not keep the process alive on exit. Each
        /// loop sets its own run flag as its first action and then polls until StopBackThread
        /// clears the flag.
        /// </summary>
        internal void StartBackThread()
        {
            if (userBackThread)
            {
                thWaitToExec = new Thread(() =>
                {
                    IsWaitToExec = true;
                    ExecPrintTask();
                });
                thWaitToExec.IsBackground = true;
                thWaitToExec.Start();

                thWriteTaskToFile = new Thread(() =>
                {
                    IsWriteTaskToFileExec = true;
                    ExecWriteTaskToFileTask();
                });
                thWriteTaskToFile.IsBackground = true;
                thWriteTaskToFile.Start();
            }

            if (userWebSocketServer)
            {
                QuanoTec.CloudPrint.LannoMexSocketServer.Current.Start();
            }
        }

        /// <summary>
        /// Clears each run flag and joins the thread. A join returns once the loop wakes from its
        /// current sleep and sees the flag: up to about one second for the executor and three
        /// seconds for the writer.
        /// </summary>
        private void StopBackThread()
        {
            if (userBackThread)
            {
                IsWaitToExec = false;
                if (thWaitToExec != null)
                {
                    thWaitToExec.Join();
                }

                IsWriteTaskToFileExec = false;
                if (thWriteTaskToFile != null)
                {

                    thWriteTaskToFile.Join();
                }
            }

            if (userWebSocketServer)
            {
                QuanoTec.CloudPrint.LannoMexSocketServer.Current.StopService();
            }
        }

        public override void EndApp()
        {
            // The base shutdown runs first, and only then are the worker threads and the socket
            // server stopped.
            base.EndApp();
            StopBackThread();
        }


        #endregion




        #region 任务写入文件线程
        private Thread thWriteTaskToFile { get; set; }
        public bool IsWriteTaskToFileExec { get; set; }

        /// <summary>
        /// Each pass takes every queued entry into one list, so one TaskLogFile write covers all
        /// changes from the last three seconds. Entries that arrive during the drain join the same
        /// batch if they come before TryDequeue fails.
        /// </summary>
        public void ExecWriteTaskToFileTask()
        {
            while (IsWriteTaskToFileExec)
            {
                if (WriteTaskToFileQueue.Count > 0)
                {
                    //这里从队列中取出全部数据
                    PrintTask taskToShow = null;
                    List<PrintTask> tasks = new List<PrintTask>();
                    while (this.WriteTaskToFileQueue.TryDequeue(out taskToShow))
                    {
                        tasks.Add(taskToShow);
                    }

                    TaskLogFile.WriteTaskToFile(tasks);
                }
                Thread.Sleep(3000);
            }
        }

        #endregion



        #region 等待被执行任务线程
        private Thread thWaitToExec { get; set; }

        public bool IsWaitToExec { get; set; }

        /// <summary>
        /// Only one task runs at a time. While CurPrintTask is set, the loop just sleeps. After
        /// handing off a task it waits 10 ms and finds CurPrintTask still set, so the next task is
        /// taken only after ClearCurPrintTask has nulled it. That happens one second after the task
        /// ends, followed by the next one-second poll.
        /// </summary>
        public void ExecPrintTask()
        {
            while (IsWaitToExec)
            {
                //检查当前是否空闲
                if (CurPrintTask != null)
                {
                    Thread.Sleep(ExecPrintTaskSleepSeconds);

                }
                else
                {
                    //出打印任务等待队列检查
                    PrintTask taskToShow = null;
                    if (this.PrintWaitTaskQueue.TryDequeue(out taskToShow))
                    {
                        ExecSinglePrintTask(taskToShow);
                        Thread.Sleep(10);
                    }
                    else
                    {
                        Thread.Sleep(ExecPrintTaskSleepSeconds);
                    }
                }
            }
        }

        /// <summary>
        /// Recording the change right after enqueueing puts the new waiting task into the task
        /// files even before it runs.
        /// </summary>
        internal void AddPrintTask(PrintTask printTask)
        {
            this.PrintWaitTaskQueue.Enqueue(printTask);
            PrintTaskChanged(printTask);
            LogWrite("添加了打印任务：" + JsonHelper.ObjectToJson(printTask));
        }

        /// <summary>
        /// The type string picks the task kind, and any unrecognised type becomes a text print. The
        /// token is checked before the type. A reply is always sent: on success it carries cid set
        /// to the new task's id, on failure the status "error" and the reason.
        /// </summary>
        internal async void AddWebSocketPrintTask(PrintRequestMessageData messageData, PrintResponseMessageData printResponse, WebSocket webSocket)
        {
            bool success = true;
            string errmsg = "";
            PrintTask printTask = new PrintTask();
            if (messageData.tocken != CurPrintSettings.ConnectionTocken)
            {
                success = false;
                errmsg = "连接密钥不正确！";
            }
            else if (messageData.type == "html")
            {
                printTask.printType = PrintTaskType.HtmlPrint;
            }
            else if (messageData.type == "config")
            {
                printTask.printType = PrintTaskType.ConfigPrint;
            }
            else if (messageData.type == "combine")
            {
                printTask.printType = PrintTaskType.CombinePrint;
                if (string.IsNullOrEmpty(messageData.data))
                {
                    success = false;
                    errmsg = "数据data不能传入空";
                }
                else
                {
                    string data = messageData.data.Trim();
                    // This checks the shape of the text only and does not parse it. For example,
                    // [{"printConfig":{...}}] passes, while a single object {...} or an array
                    // without the word printConfig is rejected.
                    if (!data.StartsWith("[") || !data.EndsWith("]") || !data.Contains("printConfig"))
                    {
                        success = false;
                        errmsg = "数据data不合法，应该传入数组的形式";
                    }
                }
            }
            else if (messageData.type == "pdfbase64")
            {
                printTask.printType = PrintTaskType.PdfBase64Print;
            }
            else if (messageData.type == "pdfurl")
            {
                printTask.printType = PrintTaskType.PdfUrlPrint;
            }
            else if (messageData.type == "imagebase64")
            {
                printTask.printType = PrintTaskType.ImgBase64Print;
            }
            else if (messageData.type == "imageurl")
            {
                printTask.printType = PrintTaskType.ImgUrlPrint;
            }
            else
            {
                printTask.printType = PrintTaskType.TextPrint;
            }

            if (success)
            {
                printTask.printData = messageData.data;
                printTask.printConfig = messageData.config;
                printTask.userTitle = messageData.title;
                // printResponse.cid is read from taskId only after this call and after the
                // constructor, so the id exists at that point.
                printTask.initDataByType();
                printTask.requestMessageData = messageData;
                printTask.webSocket = webSocket;
                printResponse.cid = printTask.taskId;
                //添加成功了
                ZmCefApp.Instance.AddPrintTask(printTask);

            }
            else
            {
                printResponse.status = "error";
                printResponse.msg = errmsg;
            }
            // This reply goes out as soon as the task is queued, so the client gets its cid before
            // printing starts. The outcome comes later as a second message from
            // ResponseWebSocketMessage.
            webSocketPrintResponse(printResponse, webSocket);
        }

        /// <summary>
        /// Serialises the reply to UTF-8 and sends it as one complete text frame (endOfMessage is
        /// true). A send failure is only logged, because async void has no caller to receive the
        /// exception.
        /// </summary>
        async void webSocketPrintResponse(PrintResponseMessageData printResponse, WebSocket webSocket)
        {
            string responseStr = JsonHelper.ObjectToJson(printResponse);
            // 将字符串转成字节数组
            byte[] bytes1 = System.Text.Encoding.UTF8.GetBytes(responseStr);
            // 发送消息            
            try
            {
                await webSocket.SendAsync(new ArraySegment<byte>(bytes1), WebSocketMessageType.Text, true, CancellationToken.None);
            }
            catch (Exception ex)
            {
                LogWrite("webSocket返回消息发送失败：" + ex.Message);
            }
        }

        /// <summary>
        /// Answers status queries. The waiting queue is searched first and the task files second. A
        /// task that has already been dequeued is therefore seen only through the files, and those
        /// reflect its state as of the writer's last three-second flush.
        /// </summary>
        internal void QueryWebSocketPrintTask(PrintRequestMessageData messageData, PrintResponseMessageData printResponse, WebSocket webSocket)
        {
            bool success = true;
            string errmsg = "";

            if (messageData.tocken != CurPrintSettings.ConnectionTocken)
            {
                success = false;
                errmsg = "连接密钥不正确！";
            }
            else if (messageData.type == "query" || messageData.type == "queryfile")
            {
                if (string.IsNullOrEmpty(messageData.data))
                {
                    success = false;
                    errmsg = "data字段里面需要传入返回的cid字段！";
                }
                else
                {
                    string taskId = messageData.data;
                    bool isInWaitQueue = false;
                    foreach (PrintTask task in this.PrintWaitTaskQueue)
                    {
                        if (task.taskId == taskId)
                        {
                            isInWaitQueue = true;
                            printResponse.status = task.printStatus.ToString();
                            break;
                        }
                    }
                    if (!isInWaitQueue)
                    {
                        //从文件中加载任务
                        var task = TaskLogFile.LoadTaskFileById(taskId);
                        if (task != null && !string.IsNullOrEmpty(task.taskId))
                        {
                            printResponse.status = task.printStatus.ToString();
                            // For queryfile, once the task has succeeded, text tasks return their
                            // original text directly. Other kinds return the saved printed file as
                            // base64, or an empty message if that file no longer exists.
                            if (messageData.type == "queryfile" && task.printStatus == PrintTaskStatus.Success)
                            {
                                //将返回数据文件发送。
                                string printedDataResultFilePath = GetPrintTaskFilePath(task);
                                if (File.Exists(printedDataResultFilePath))
                                {
                                    if (task.printType == PrintTaskType.TextPrint)
                                    {
                                        printResponse.msg = task.printData;
                                    }
                                    else
                                    {
                                        byte[] bytes1 = File.ReadAllBytes(printedDataResultFilePath);
                                        printResponse.msg = ByteArrayToBase64String(bytes1);
                                    }
                                }
                                else
                                {
                                    printResponse.msg = "";
                                }
                            }
                        }
                        else
                        {
                            printResponse.status = "NotFund";
                        }
                    }
                }
            }
            else
            {
                success = false;
                errmsg = "未知的请求类型type！";
            }
            if (success) {


                // On success the status name is lowercased, for example Success becomes "success"
                // and NotFund becomes "notfund". Every successful branch above sets a status, so
                // the value is never null here.
                printResponse.status = printResponse.status.ToLower();
            }
            else
            {
                printResponse.status = "error";
                printResponse.msg = errmsg;
            }
            webSocketPrintResponse(printResponse, webSocket);
        }

        private void LogWrite(string msg)
        {
            LogHelper.Write(msg);
        }

        /// <summary>
        /// CurPrintTask is set before the hand-off to the UI thread, so the dynamic page builder
        /// and nativePrint can both read the task from the field.
        /// </summary>
        private void ExecSinglePrintTask(PrintTask task)
        {

            CurPrintTask = task;
            LogWrite("任务开始执行：" + task.taskId);

            Dispatcher.MainThread.Invoke(() =>
            {
                MainThreadExecSinglePrintTask();
            });
        }

        /// <summary>
        /// Runs on the UI thread. Web-rendered kinds only start navigation and leave CurPrintTask
        /// set, so clearing happens later through MainThreadExecSinglePrintTaskOk or the cprint
        /// error branch. Other kinds are saved under the name "&lt;taskId&gt;.&lt;ext&gt;", printed
        /// and cleared right here.
        /// </summary>
        private void MainThreadExecSinglePrintTask()
        {
            var curTask = CurPrintTask;
            if (curTask.printType == PrintTaskType.ConfigPrint || curTask.printType == PrintTaskType.HtmlPrint || curTask.printType == PrintTaskType.CombinePrint)
            {
                var curWeb = CurWebBrowser;
                string taskType = curTask.printType == PrintTaskType.HtmlPrint ? "hprint" : "cprint";

                var url = GetDesignSchemeUrl() + "/" + taskType + ".html?id=" + curTask.taskId;
                curTask.printStatus = PrintTaskStatus.Start;
                PrintTaskChanged(curTask);
                curWeb.Url = url;
            }
            else
            {
                //纯文本，base64，url的打印方式
                string ext = "txt";
                string fileName = CurPrintTask.taskId + "." + ext;
                string saveFilePath = "";
                try
                {
                    if (curTask.printType == PrintTaskType.PdfBase64Print || curTask.printType == PrintTaskType.ImgBase64Print)
                    {
                        // Base64 images have no URL, so the extension comes from the title alone,
                        // with png as the fallback.
                        ext = curTask.printType == PrintTaskType.PdfBase64Print ? "pdf" : GetImageExt(curTask.userTitle, "");
                        fileName = CurPrintTask.taskId + "." + ext;
                        curTask.fileName = fileName;
                        saveFilePath = GenFilePathForPrint(fileName);
                        var bytes = ByteArrayFromBase64String(curTask.printData);
                        File.WriteAllBytes(saveFilePath, bytes);
                    }
                    else if (curTask.printType == PrintTaskType.PdfUrlPrint || curTask.printType == PrintTaskType.ImgUrlPrint)
                    {
                        ext = curTask.printType == PrintTaskType.PdfUrlPrint ? "pdf" : GetImageExt(curTask.userTitle, curTask.printData);
                        fileName = CurPrintTask.taskId + "." + ext;
                        curTask.fileName = fileName;
                        saveFilePath = GenFilePathForPrint(fileName);
                        // Only absolute http or https addresses are downloaded. Anything else
                        // throws, and the catch below marks the task as failed.
                        if (!Uri.TryCreate(curTask.printData, UriKind.Absolute, out Uri downloadUri)
                            || (downloadUri.Scheme != Uri.UriSchemeHttp && downloadUri.Scheme != Uri.UriSchemeHttps))
                        {
                            throw new ArgumentException("下载地址只支持http或https");
                        }
                        using (WebClient webClient = new WebClient())
                        {
                            webClient.DownloadFile(downloadUri, saveFilePath);
                        }
                    }
                    else
                    {
                        curTask.fileName = fileName;
                        saveFilePath = GenFilePathForPrint(fileName);
                        File.WriteAllText(saveFilePath, curTask.printData);
                    }
                    // false means no web view is involved, so PrintCore does not navigate back to
                    // the start page.
                    PrintCore(saveFilePath, false);

                }
                catch (Exception ex)
                {

                    FailCurPrintTask(CurPrintTask.taskId + "打印过程中发生了错误" + ex.Message);
                }
                finally
                {
                    // Clearing runs on a new thread because ClearCurPrintTask sleeps for one
                    // second, which would otherwise block the UI thread. Being in finally, it runs
                    // after both success and failure.
                    new Thread(() =>
                    {
                        ClearCurPrintTask();
                    }).Start();
                }
            }
        }

        private string GetImageExt(string userTitle, string url)
        {
            string ext = GetUrlExt(userTitle);
            if (string.IsNullOrEmpty(ext))
            {
                ext = GetUrlExt(url);
            }
            if (string.IsNullOrEmpty(ext))
            {
                ext = "png";
            }
            return ext;
        }

        /// <summary>
        /// Takes the text after the last dot and removes any query string, then keeps only jpg,
        /// jpeg, png, gif or bmp. For example, "a.b/c" yields "b/c", which is not in that list, so
        /// the result is "".
        /// </summary>
        private string GetUrlExt(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return "";
            }
            url = url.Trim();
            if (url.Contains('.'))
            {
                string usrExt = url.Substring(url.LastIndexOf(".") + 1);
                if (usrExt.Contains("?"))
                {
                    usrExt = usrExt.Split('?')[0];
                }
                usrExt = usrExt.ToLower();
                if (usrExt == "jpg" || usrExt == "jpeg" || usrExt == "png" || usrExt == "gif" || usrExt == "bmp")
                {
                    return usrExt;
                }
            }
            return "";
        }



        /// <summary>
        /// Accepts plain base64 or a data URL. For "data:application/pdf;base64,QUJD" everything up
        /// to and including ";base64," is removed, leaving "QUJD". Empty input gives an empty
        /// array. Invalid base64 makes Convert throw a FormatException, which the print path
        /// catches and reports as a task failure.
        /// </summary>
        public static byte[] ByteArrayFromBase64String(string source)
        {
            if (string.IsNullOrEmpty(source))
            {
                return new byte[0];
            }
            string theValue = source;
            if (source.StartsWith("data:") && source.IndexOf(";base64,") > 0)
            {
                int start = source.IndexOf(";base64,") + ";base64,".Length;
                theValue = source.Substring(start);
            }

            var bytesData = Convert.FromBase64String(theValue);
            return bytesData;
        }

        public static string ByteArrayToBase64String(byte[] bytesData)
        {
            var txtBase64 = Convert.ToBase64String(bytesData);
            return txtBase64;
        }

        /// <summary>
        /// Ends a web-rendered task, whether it succeeded or failed. The shared web view goes back
        /// to the start page, and the current task is cleared one second later on another thread so
        /// the UI thread is not blocked.
        /// </summary>
        private void MainThreadExecSinglePrintTaskOk()
        {
            CurWebBrowser.Url = GetStartUrl();
            new Thread(() =>
            {
                ClearCurPrintTask();
            }).Start();

        }

        /// <summary>
        /// The one-second delay keeps the executor from starting the next task while the previous
        /// navigation or printer hand-off is still settling.
        /// </summary>
        private void ClearCurPrintTask()
        {
            Thread.Sleep(1000);
            CurPrintTask = null;
        }

        /// <summary>
        /// 打印任务状态变更了
        /// </summary>
        /// <param name="task"></param>
        void PrintTaskChanged(PrintTask task)
        {
            // The queue holds a reference to the task, so the file writer records the task's state
            // at the moment it writes, not at the moment of enqueueing.
            this.WriteTaskToFileQueue.Enqueue(task);
        }


        /// <summary>
        /// 使用原生的方式进行打印,参数传入
        /// </summary>
        public string nativePrint(com.jalvanix.ixritec.cpfcef.ICommonWebView webView, string cfg)
        {
            if (CurPrintTask != null)
            {
                try
                {
                    CurPrintTask.printStatus = PrintTaskStatus.Exec;
                    string fileName = CurPrintTask.taskId + ".pdf";
                    CurPrintTask.fileName = fileName;
                    PrintTaskChanged(CurPrintTask);

                    var filePath = GenFilePathForPrint(fileName);
                    var settings = new com.jalvanix.ixritec.cpfcef.CommonPrintSettings();

                    settings.OnPrintFinished = (bool isOk, string msg) =>
                    {
                        if (isOk) {
                            
                                PrintCore(filePath, true);
                        }
                        else
                        {
                            FailCurPrintTask(CurPrintTask.taskId + " 生成PDF失败" + msg);
                            Dispatcher.MainThread.Invoke(() =>
                            {
                                MainThreadExecSinglePrintTaskOk();
                            });
                        }
                    };
                    webView.PrintToPdf(filePath, settings);
                }
                catch (Exception ex)
                {
                    FailCurPrintTask(CurPrintTask.taskId + " 执行出错了" + ex.Message);
                }

                var misg2 = CurPrintTask.taskId + " 已经添加到打印队列" + cfg;
                LogWrite(misg2);
                return misg2;

            }
            var msg = "出错了没有找到当前任务" + cfg;
            LogWrite(msg);
            return msg;



        }


        /// <summary>
        /// Rebuilds a stored task's file path from its saved date, so queryfile finds the file in
        /// the same day folder it was written to.
        /// </summary>
        public string GetPrintTaskFilePath(PrintTaskIndex task)
        {
            string fileName = task.GetTaskFileName();
            return GetPrintFilePath(fileName, task.dateTime);
        }

        /// <summary>
        /// The path is BaseDirectory/cloudPrintDatas/files, then the day folder that TaskLogFile
        /// derives from the date in yyyyMMdd form, then the file name.
        /// </summary>
        string GetPrintFilePath(string fileName, DateTime dateTime)
        {
            string dateText = dateTime.ToString("yyyyMMdd");
            var cDirPath = TaskLogFile.GetDayDirPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cloudPrintDatas", "files"), dateText);            
            string filePath = Path.Combine(cDirPath, fileName);
            return filePath;
        }

        /// <summary>
        /// 生成即将打印文档的保存路径
        /// </summary>
        /// <param name="fileName"></param>
        string GenFilePathForPrint(string fileName)
        {
            
            string filePath = GetPrintFilePath(fileName, CurPrintTask.dateTime);

            //检查目录是否存在
            FileInfo fi = new FileInfo(filePath);
            if (!fi.Directory.Exists)
            {
                fi.Directory.Create();
            }

            return filePath;
        }

        /// <summary>
        /// Sends the file to the configured default printer. Success records the printer, sets the
        /// status to Success and replies "success". Failure goes through FailCurPrintTask. Only
        /// when isWebViewPrint is true does it send the web view back and clear the task. On the
        /// direct path, the finally block in MainThreadExecSinglePrintTask does the clearing.
        /// </summary>
        private void PrintCore(string filePath, bool isWebViewPrint)
        {
            //新版本是直接发送到打印队列
            string printerName = this.CurPrintSettings.DefaultPrinter;
            var ok = com.jalvanix.ixritec.cpfcef.PrinterHelper.SendFileToPrinter(printerName, filePath, CurPrintTask.taskId);
            if (ok)
            {
                //发送成功了，保持发送日志,这里做回调操作，如已经发送到打印队列
                var msg = CurPrintTask.taskId+"文件已成功发送至打印队列！";
                LogWrite(msg);
                CurPrintTask.printerName = printerName;
                CurPrintTask.printStatus = PrintTaskStatus.Success;
                PrintTaskChanged(CurPrintTask);
                if (isWebViewPrint)
                {

                    Dispatcher.MainThread.Invoke(() =>
                    {
                        MainThreadExecSinglePrintTaskOk();
                    });
                }
                ResponseWebSocketMessage(CurPrintTask, "success", "打印成功");

            }
            else
            {
                FailCurPrintTask(CurPrintTask.taskId + "文件发送至打印队列失败！");
                if (isWebViewPrint)
                {
                    Dispatcher.MainThread.Invoke(() =>
                    {
                        MainThreadExecSinglePrintTaskOk();
                    });
                }
            }

        }

        /// <summary>
        /// Replies only when the task still holds an open socket and its original request. The
        /// reply repeats that request's id and type so the client can match it up. Tasks added
        /// without a socket get no outcome message.
        /// </summary>
        private void ResponseWebSocketMessage(PrintTask printTask, string status, string exmsg)
        {
            if (printTask.webSocket != null && printTask.webSocket.State == WebSocketState.Open && printTask.requestMessageData != null)
            {
                var requestMessageData = printTask.requestMessageData;
                webSocketPrintResponse(new PrintResponseMessageData() { id = requestMessageData.id, type = requestMessageData.type, status = status, msg = exmsg }, printTask.webSocket);
            }
        }

        /// <summary>
        /// Marks the current task as failed with msg: logs it, stores it on the task, reports the
        /// change and answers the task's client with an error.
        /// </summary>
        private void FailCurPrintTask(string msg)
        {
            // Reads CurPrintTask, so callers must call this before ClearCurPrintTask nulls the
            // field.
            LogWrite(msg);
            CurPrintTask.printMessage = msg;
            CurPrintTask.printStatus = PrintTaskStatus.Error;
            PrintTaskChanged(CurPrintTask);
            ResponseWebSocketMessage(CurPrintTask, "error", msg);
        }
        #endregion
        #endregion

        #region webView 相关
        public string GetStartUrl()
        {
            //如果是内部资源文件以这种方式访问
            return GetDesignSchemeUrl() + "/index.html";
        }

        public string GetDesignSchemeUrl()
        {
            return string.Format("{0}://{1}", SchemeName, DomainName);
        }
        #endregion


        #region 初始化
        /// <summary>
        /// 启动的窗体
        /// </summary>
        internal QuanoTec.CloudPrint.StartForm MainForm { get; set; }
        /// <summary>
        /// Setting Instance also sets the base Current, so the new object serves both static
        /// accessors.
        /// </summary>
        public static ZmCefApp CreateCefApp()
        {
            ZmCefApp ret = new ZmCefApp();
            Instance = ret;
            return ret;
        }

        /// <summary>
        /// Without WebView2, the scheme and domain are registered first so generated pages can be
        /// served. Only then are the worker threads and the socket server started.
        /// </summary>
        public void RunApp(ZmCPFCefApp app)
        {
            if (!isWebView2)
            {
                ZmSchemeConfiguration.UseDataServiceResourceAndService(instance.SchemeName, DomainName);
            }
            StartBackThread();
        }
        #endregion

        #region 动态生成的HTML文件
        /// <summary>
        /// Builds the pages for five fixed paths and returns null for any other path. Values are
        /// put in by plain string replacement of HTML comment placeholders, so each template must
        /// contain the exact placeholder text.
        /// </summary>
        public override string LoadDynamicPage(Uri uri)
        {
            string path = uri.LocalPath;
            if (path == "/index.html")
            {

                string txtIndex = GetHtmlTemplate("index");
                
                string baseHtml = txtIndex
                    .Replace("<!--cloud_print_tpl_data_default_printer-->", CurPrintSettings.DefaultPrinter)
                    .Replace("<!--cloud_print_tpl_data_listening_host-->", CurPrintSettings.ListeningHost)
                    .Replace("<!--cloud_print_tpl_data_listening_port-->", CurPrintSettings.ListeningPort.ToString())
                    .Replace("<!--cloud_print_tpl_data_version_no-->", "2.6.3.1169");
                // Each index render counts as a query and increments QueryTimes.
                var queryMsgData = GetQueryMsgData();

                return baseHtml
                    .Replace("<!--cloud_print_tpl_data_errors-->", queryMsgData.errors)
                    .Replace("<!--cloud_print_tpl_data_msgs-->", queryMsgData.msgs);
            }

            if (path == "/htmlprint.html")
            {

                string baseHtml = GetHtmlTemplate("htmlprintTemplate");

                string baseBody = GetHtmlTemplate("htmlprintBody");


                return baseHtml
                    .Replace(tplBody, baseBody);

            }
            else if (path == "/hprint.html")
            {
                string baseHtml = GetHtmlTemplate("htmlprintTemplate");

                string baseBody = "出错了，当前打印任务不存在";

                if (CurPrintTask != null)
                {
                    baseBody = CurPrintTask.printData;
                }

                return baseHtml
                    .Replace(tplBody, baseBody);
            }
            else if (path == "/cprint.html")
            {
                string baseHtml = GetHtmlTemplate("cfgprintTemplate");
                string errorBody = "出错了，当前打印任务不存在";
                if (CurPrintTask != null)
                {

                    string jsScript = GetFileTemplate("print-app", "js");
                    StringBuilder addScriptBuilder = new StringBuilder();
                    addScriptBuilder.AppendLine("<script type=\"text/javascript\">");
                    addScriptBuilder.AppendLine(jsScript);
                    addScriptBuilder.AppendLine("</script>");
                    baseHtml = baseHtml.Replace("<!--cloud_print_tpl_pre_head_data-->", addScriptBuilder.ToString());

                    string printConfig = CurPrintTask.printConfig;
                    
                    string printData = CurPrintTask.printData;
                    StringBuilder stringBuilder = new StringBuilder();
                    QuanoTec.CloudPrint.Print.PrintConfigData printConfigData = new QuanoTec.CloudPrint.Print.PrintConfigData();
                    try
                    {
                        if (CurPrintTask.printType == PrintTaskType.CombinePrint)
                        {

                            // An empty array makes [0] throw, and that is caught below like any
                            // other parse error, leaving printConfigData null.
                            printConfigData = JsonHelper.JsonToObject<List<CombinePrintConfigData>>(printData)[0].printConfig;
                        }
                        else
                        {

                            printConfigData = JsonHelper.JsonToObject<QuanoTec.CloudPrint.Print.PrintConfigData>(printConfig);
                        }
                    }
                    catch (Exception)
                    {
                        printConfigData = null;
                    }
                    // Bad or missing config fails the task and clears it after one second. The
                    // page then shows only the error text in place of the head placeholder.
                    if (printConfigData == null)
                    {
                        FailCurPrintTask(CurPrintTask.taskId + "打印配置数据不正确");
                        new Thread(() =>
                        {
                            ClearCurPrintTask();
                        }).Start();
                        return baseHtml.Replace(tplHead, errorBody);
                    }

                    // For example, paperType Custom with width 80 and height 60 gives "80mm 60mm
                    // ". Otherwise, for example, "A4 Landscape".
                    string paperSize = "";
                    if (printConfigData.paperType == "Custom")
                    {
                        paperSize = WebUtility.HtmlEncode(printConfigData.width + "mm " + printConfigData.height + "mm ");
                    }
                    else
                    {
                        paperSize = WebUtility.HtmlEncode(printConfigData.paperType + " " + printConfigData.paperOrientation);
                    }
                    string pageCss = $@"
                 @page
                {{
                     border: 0;
                     padding: 0cm;
                     margin: 0cm;
                     size: {paperSize};
                }}
                ";
                    stringBuilder.AppendLine("<style type=\"text/css\">");
                    stringBuilder.AppendLine(pageCss);
                    stringBuilder.AppendLine("</style>");
                    stringBuilder.AppendLine("<script type=\"text/javascript\">");
                    if (CurPrintTask.printType == PrintTaskType.CombinePrint)
                    {
                        // ToScriptJson re-serialises the stored text as compact JSON, so it can be
                        // placed directly as a JavaScript literal.
                        stringBuilder.AppendLine("var printPageList=" + ToScriptJson(printData) + ";");
                        stringBuilder.AppendLine("var firstPrintPage=printPageList[0];");
                        stringBuilder.AppendLine("var printConfig=firstPrintPage.printConfig;");
                        stringBuilder.AppendLine("var printData=firstPrintPage.printData;");

                    }
                    else {
                        // Non-combine pages get an empty printPageList, so app.configPrint always
                        // receives three arguments.
                        stringBuilder.AppendLine("var printPageList=[];");
                        stringBuilder.AppendLine("var printConfig=" + ToScriptJson(printConfig) + ";");
                        stringBuilder.AppendLine("var printData=" + ToScriptJson(printData) + ";");
                    
                    }
                    stringBuilder.AppendLine("  console.log(printConfig);");
                    stringBuilder.AppendLine("  console.log(printData);");
                    stringBuilder.AppendLine("  console.log(printPageList);");

                    stringBuilder.AppendLine("  app.configPrint(printConfig, printData,printPageList);");
                    stringBuilder.AppendLine("</script>");

                    baseHtml = baseHtml.Replace(tplHead, stringBuilder.ToString());

                }
                else
                {
                    baseHtml = baseHtml.Replace(tplHead, errorBody);
                }

                return baseHtml;
            }
            else if (path == "/cfgprint.html")
            {
                string baseHtml = GetHtmlTemplate("cfgprintTemplate");

                string printConfig = GetJsonTemplate("printConfig");
                string printData = GetJsonTemplate("printData");

                StringBuilder stringBuilder = new StringBuilder();
                QuanoTec.CloudPrint.Print.PrintConfigData printConfigData = JsonHelper.JsonToObject<QuanoTec.CloudPrint.Print.PrintConfigData>(printConfig);
                string paperSize = "";
                if (printConfigData.paperType == "Custom")
                {
                    paperSize = printConfigData.width + "mm " + printConfigData.height + "mm ";
                }
                else
                {
                    paperSize = printConfigData.paperType + " " + printConfigData.paperOrientation;
                }
                string pageCss = $@"
                 @page
                {{
                     border: 0;
                     padding: 0cm;
                     margin: 0cm;
                     size: {paperSize};
                }}
                ";
                stringBuilder.AppendLine("<style type=\"text/css\">");
                stringBuilder.AppendLine(pageCss);
                stringBuilder.AppendLine("</style>");
                stringBuilder.AppendLine("<script type=\"text/javascript\">");
                stringBuilder.AppendLine("var printConfig=" + printConfig + ";");
                stringBuilder.AppendLine("var printData=" + printData + ";");
                stringBuilder.AppendLine("  console.log(printConfig);");
                stringBuilder.AppendLine("  console.log(printData);");
                stringBuilder.AppendLine("  app.configPrint(printConfig, printData);");
                stringBuilder.AppendLine("</script>");
                return baseHtml.Replace(tplHead, stringBuilder.ToString());
            }

            return null;
        }

        #endregion

        /// <summary>
        /// Parses leniently, allowing trailing commas and comments, and writes the root element
        /// back as compact JSON. For example, { "a":1, } becomes {"a":1}. Empty or whitespace input
        /// becomes the literal null.
        /// </summary>
        private static string ToScriptJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return "null";
            }
            var options = new System.Text.Json.JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = System.Text.Json.JsonCommentHandling.Skip };
            using (var doc = System.Text.Json.JsonDocument.Parse(json, options))
            {
                return System.Text.Json.JsonSerializer.Serialize(doc.RootElement);
            }
        }

        #region 消息查询功能

        /// <summary>
        /// Both strings are returned to the index page and to queryMsgs.
        /// </summary>
        public string ErrorMsgs = "";
        public string LogMsgs = "";

        /// <summary>
        /// Joins messages with one space: adding "a" and then "b" gives "a b".
        /// </summary>
        internal void AddErrorMsg(string msg)
        {
            if (string.IsNullOrEmpty(ErrorMsgs))
            {
                ErrorMsgs = msg;
            }
            else
            {
                ErrorMsgs += " " + msg;
            }
        }

        public int QueryTimes;
        /// <summary>
        /// QueryTimes goes up on every call, including every index page render.
        /// </summary>
        public QueryMsgData GetQueryMsgData()
        {
            QueryMsgData queryMsgData = new QueryMsgData();
            QueryTimes++;
            queryMsgData.errors = ErrorMsgs;
            queryMsgData.msgs = LogMsgs;
            return queryMsgData;

        }

        internal string queryMsgs(string options)
        {
            var infoData = GetQueryMsgData();
            return JsonHelper.ObjectToJson(infoData);
        }
        #endregion


        #region 系统模板页面
        /// <summary>
        /// Placeholder markers that the templates must contain word for word for Replace to take
        /// effect.
        /// </summary>
        public const string tplHead = "<!--cloud_print_tpl_head_data-->";
        public const string tplBody = "<!--cloud_print_tpl_body_data-->";
        internal string GetHtmlTemplate(string templateName)
        {

            return GetFileTemplate(templateName, "html");
        }
        internal string GetJsonTemplate(string templateName)
        {
            return GetFileTemplate(templateName, "json");
        }

        /// <summary>
        /// Looks in the cache under "name.ext" first, for example "print-app.js". If the name is
        /// not cached, the file is read as UTF-8 from BaseDirectory/cloudprint, and a missing file
        /// throws there.
        /// </summary>
        internal string GetFileTemplate(string templateName, string ext)
        {
            string fileName = templateName + "." + ext;
            if (resourceFileDics.ContainsKey(fileName))
            {
                return resourceFileDics[fileName];
            }
            var filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cloudprint", templateName + "." + ext);
            return File.ReadAllText(filePath, Encoding.UTF8);
        }
        #endregion


        #region 生成ID功能
        int genId = 10000;
        object genIdLockObj = new object();
        /// <summary>
        /// Returns ids from 10000 to 99999 and then wraps. After 99999 is returned the counter
        /// holds 100000, so the next call resets it and returns 10000. The lock keeps concurrent
        /// callers from getting the same value within one cycle of 90000 ids.
        /// </summary>
        public int GenId()
        {
            lock (genIdLockObj)
            {
                if (genId > 99999)
                {
                    //从10000到99999
                    genId = 10000;
                }
                return genId++;
            }
        }

        #endregion

        #region 执行主窗体的方法
        /// <summary>
        /// Runs the command on the UI thread and returns "hasDone" followed by the name, for
        /// example "hasDoneabc".
        /// </summary>
        internal string doCommand(string name)
        {
            Dispatcher.MainThread.Invoke(() =>
            {
                MainForm.doCommand(name);
            });
            return "hasDone" + name;
        }
        #endregion

        #region 测试打印相关
        /// <summary>
        /// Runs on a background thread a full round trip through the local listener. It sends a
        /// config request built from the bundled sample JSON and the current token, logs the result
        /// and shows a message on the UI thread only when the reply is not OK.
        /// </summary>
        internal void testWebSocketClick()
        {
            new Thread(() => {
                LogWrite("服务端webSocket测试线程开始！");
                string msg = "Hello, Server!";

                string printConfig = GetJsonTemplate("printConfig");
                string printData = GetJsonTemplate("printData");


                msg = JsonHelper.ObjectToJson(new PrintRequestMessageData()
                {
                    type = "config",
                    id = "CloudPrintConnectionTocken",
                    tocken = CurPrintSettings.ConnectionTocken,
                    title = "测试网络打印",
                    data = printData,
                    config = printConfig
                });

                string resultMsg = "";
                var result = QuanoTec.CloudPrint.Print.SocketUtil.QueryWebSocketText("ws://" + CurPrintSettings.ListeningHost + ":" + CurPrintSettings.ListeningPort.ToString(), msg);
                if (result.IsStatusOk())
                {
                    resultMsg = "服务端webSocket返回成功！";
                }
                else
                {
                    resultMsg = "服务端webSocket返回失败！" + result.MsgContent;
                }
                LogWrite("服务端webSocket测试线程返回消息为：" + resultMsg);
                if (!result.IsStatusOk())
                {
                    Dispatcher.MainThread.Invoke(() =>
                    {
                        MainForm.showMessage(resultMsg);
                    });
                }
                LogWrite("服务端webSocket测试线程结束！");
            }) { IsBackground = true }.Start();
        }
        #endregion
    }
}
