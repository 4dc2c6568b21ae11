/*
 * Runs a WebSocket print endpoint on a background thread. That thread opens an HttpListener on the
 * host and port from the current print settings and keeps accepting requests while isRuning is
 * set. Each WebSocket upgrade is served on its own task, which reads complete text messages. It
 * parses JSON objects into PrintRequestMessageData and passes each one, with a prefilled "ok"
 * response and the socket, to the app's query or print-queue methods. StopService clears the flag,
 * stops and closes the listener, then joins the thread that Start created.
 */
using System.Net;
using System.Net.WebSockets;
using System.Text;

using com.jalvanix.ixritec.appcom.winapp.browser;
using QuanoTec.CloudPrint.Print;

namespace QuanoTec.CloudPrint;

class LannoMexSocketServer
{
    /// <summary>
    /// Created in StartService and set back to null by StopService after it is stopped and closed.
    /// </summary>
    HttpListener listener = null;

    /// <summary>
    /// Loop condition for ListenClientConnections; StopService clears it so the accept loop exits
    /// at its next check.
    /// </summary>
    bool isRuning = false;

    /// <summary>
    /// Thread created by Start and joined by StopService.
    /// </summary>
    Thread thCurListener = null;

    /// <summary>
    /// Start's thread calls StartService on this instance, not on the object Start was called on.
    /// </summary>
    internal static LannoMexSocketServer Current = new LannoMexSocketServer(); // Current Singleton instance.

    /// <summary>
    /// 开始服务
    /// </summary>
    internal void Start()
    {
        thCurListener = new Thread(() =>
        {
            Current.StartService();
        });
        // A background thread does not keep the process alive when the foreground threads end.
        thCurListener.IsBackground = true;
        thCurListener.Start();
    }

    /// <summary>
    /// 启动服务的时候调用
    /// </summary>
    internal void StartService()
    {
        var host = ZmCefApp.Instance.CurPrintSettings.ListeningHost;
        var port = ZmCefApp.Instance.CurPrintSettings.ListeningPort;

        listener = new HttpListener();
        string prefix = $"http://{host}:{port}/";

        listener.Prefixes.Add(prefix);

        LogMessageLine($"服务启动了... " + prefix);
        // If Start throws, the error is logged and reported through AddErrorMsg, but execution
        // goes on. The loop below then finds IsListening false and sleeps 3 seconds on each pass.
        try
        {
            listener.Start();
        }
        catch (Exception ex)
        {
            var msgInfo = $"WebSocket 监听服务启动时报错：" + ex.Message + " 请检查打印设置中的监听设置";
            ZmCefApp.Instance.AddErrorMsg(msgInfo);
            LogMessageLine(msgInfo);
        }

        isRuning = true;
        // Wait blocks this background thread until the accept loop returns, so the Join in
        // StopService waits for that loop to finish.
        ListenClientConnections().Wait();
    }

    internal void StopService()
    {
        isRuning = false;
        if (listener != null)
        {
            try
            {
                listener.Stop();
                listener.Close();
                listener = null;
            }
            catch (Exception ex)
            {
                LogMessageLine($"服务监听关闭... :" + ex.Message);
            }
        }
        if (thCurListener != null)
        {
            try
            {
                // Waits for StartService's thread to return, which happens once the accept loop
                // has ended.
                thCurListener.Join();
            }
            catch (Exception ex)
            {
                LogMessageLine($"服务监听关闭了... :" + ex.Message);
            }
        }
        LogMessageLine($"服务关闭了... ");
    }

    /// <summary>
    /// 监听线程需要等待的客户端连接
    /// </summary>
    private async Task ListenClientConnections()
    {
        while (isRuning)
        {
            LogMessageLine($"等待客户端连接");
            try
            {
                if (listener.IsListening)
                {
                    var httpContext = await listener.GetContextAsync();
                    // Each accepted context gets a fire-and-forget task, so accepting resumes at
                    // once; exceptions inside that task are caught and logged there.
                    _ = Task.Run(async () =>
                    {
                    try
                    {
                    if (httpContext.Request.IsWebSocketRequest)
                    {
                        LogMessageLine($"接收到客户端连接");
                        // Result blocks this task until the handshake completes; null means no
                        // subprotocol is negotiated.
                        var webSocket = httpContext.AcceptWebSocketAsync(null).Result.WebSocket;
                        while (webSocket.State == WebSocketState.Open)
                        {
                            // For each message, fragments are read into this 4096-byte buffer and
                            // appended until EndOfMessage is set.
                            var buffer = new byte[4096];
                            var cancellationToken = CancellationToken.None;
                            LogMessageLine($"等待客户端消息");
                            var receivedMessage = new StringBuilder();
                            WebSocketReceiveResult? result = null;
                            do
                            {
                                result = await webSocket.ReceiveAsync(new ArraySegment<byte>(buffer), cancellationToken);
                                if (result.Count > 0)
                                {
                                    var receivedString = Encoding.UTF8.GetString(buffer, 0, result.Count);
                                    _ = receivedMessage.Append(receivedString);
                                }
                            } while (!result.EndOfMessage);

                            if (result.MessageType == WebSocketMessageType.Text)
                            {
                                var mssageContent = receivedMessage.ToString();
                                var msgInfo = "接收到客户端的消息: " + mssageContent;
                                LogMessageLine(msgInfo);
                                mssageContent = mssageContent.Trim();
                                // Only text that starts with '{' and ends with '}' after trimming
                                // is deserialized. Any other text is sent back to the client,
                                // prefixed with the log text.
                                if (mssageContent.StartsWith('{') && mssageContent.EndsWith('}'))
                                {
                                    var printData = JsonHelper.JsonToObject<PrintRequestMessageData>(mssageContent);
                                    var msgResData = new PrintResponseMessageData();
                                    // The response is prefilled with the request's id and type and
                                    // an "ok" status before routing. Both handlers receive it
                                    // together with the socket.
                                    msgResData.id = printData.id;
                                    msgResData.type = printData.type;
                                    msgResData.status = "ok";
                                    msgResData.msg = "已经成功加入打印队列";
                                    // "query" and "queryfile" go to the query path; every other
                                    // type, including null, is queued for printing.
                                    if (printData.type == "query" || printData.type == "queryfile")
                                    {
                                        ZmCefApp.Instance.QueryWebSocketPrintTask(printData, msgResData, webSocket);
                                    }
                                    else
                                    {
                                        ZmCefApp.Instance.AddWebSocketPrintTask(printData, msgResData, webSocket);
                                    }
                                }
                                else
                                {
                                    byte[] sendData = Encoding.UTF8.GetBytes(msgInfo);
                                    await webSocket.SendAsync(new ArraySegment<byte>(sendData), WebSocketMessageType.Text, true, CancellationToken.None);
                                }
                            }
                            else if (result.MessageType == WebSocketMessageType.Close)
                            {
                                // Answers the client's Close frame; the socket is then no longer
                                // Open, so the receive loop ends.
                                await webSocket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "Closed in server by the client", CancellationToken.None);
                            }
                        } //  while (webSocket.State == WebSocketState.Open)
                        LogMessageLine($"客户端连接断开");
                    }
                    }
                    catch (Exception ex)
                    {
                        LogMessageLine($"websocket服务发生了异常... :" + ex.Message);
                    }
                    });
                }
                else
                {
                    // Polls every 3 seconds while the listener is not listening, for example after
                    // a failed Start.
                    Thread.Sleep(3000);
                }
            }
            catch (Exception ex)
            {
                LogMessageLine($"websocket服务发生了异常... :" + ex.Message);
            }
        }

        LogMessageLine($"等待客户端连接结束");

        return;
    }
    void LogMessageLine(string msg)
    {
        LogHelper.Write(msg);
    }
}
