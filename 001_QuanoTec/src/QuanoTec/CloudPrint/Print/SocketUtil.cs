/*
 * Sends one text message to a WebSocket server and returns one text reply, wrapped in ZmReturnMsg.
 * Failures come back as an "error" status carrying the exception message instead of being thrown.
 * QueryWebSocketText blocks on the async worker, which connects, sends, makes a single receive
 * into an 81920-byte buffer, and closes the socket if it is still open.
 */
using System.Net.WebSockets;
using System.Text;

namespace QuanoTec.CloudPrint.Print;
public class SocketUtil
{
    public const string Bytes_Field_Name = "data";
    /// <summary>
    /// Size in bytes of the buffer used for the reply.
    /// </summary>
    public const Int32 Read_Buffer_Length = 81920;

    public static ZmReturnMsg QueryWebSocketText(string url, string queryData)
    {
        // Result blocks the calling thread until the whole connect, send and receive exchange has
        // finished.
        return QueryWebSocketTextInner(url, queryData).Result;
    }

    private static async Task<ZmReturnMsg> QueryWebSocketTextInner(string url, string queryData)
    {
        ZmReturnMsg retMsg = ZmReturnMsg.OkMsg();
        ClientWebSocket webSocket = new ClientWebSocket();
        try
        {
            Uri serverUri = new Uri(url);
            await webSocket.ConnectAsync(serverUri, CancellationToken.None);
        }
        catch (Exception ex)
        {
            return ZmReturnMsg.ErrorMsg(ex.Message);
        }
        // If the socket is not Open after connecting, sending and receiving are skipped and an
        // "ok" result with empty content is returned.
        if (webSocket.State == WebSocketState.Open)
        {
            try
            {
                byte[] buffer = Encoding.UTF8.GetBytes(queryData);
                ArraySegment<byte> bytesToSend = new ArraySegment<byte>(buffer);
                await webSocket.SendAsync(bytesToSend, WebSocketMessageType.Text, true, CancellationToken.None);
            }
            catch (Exception ex)
            {
                return ZmReturnMsg.ErrorMsg(ex.Message);
            }
        }
        if (webSocket.State == WebSocketState.Open)
        {
            try
            {
                try
                {
                    byte[] buffer = new byte[Read_Buffer_Length];
                    ArraySegment<byte> receivedSegment = new ArraySegment<byte>(buffer);

                    // Makes one receive call; the content is only what that call delivered.
                    WebSocketReceiveResult result = await webSocket.ReceiveAsync(receivedSegment, CancellationToken.None);
                    if (result.MessageType == WebSocketMessageType.Text)
                    {
                        string receivedMessage = Encoding.UTF8.GetString(buffer, 0, result.Count);
                        retMsg.MsgContent = receivedMessage;
                    }
                    else
                    {
                        return ZmReturnMsg.ErrorMsg("接收的不是文本数据");
                    }
                }
                catch (Exception ex)
                {
                    return ZmReturnMsg.ErrorMsg(ex.Message);
                }
            }
            finally
            {
                // This finally block also runs on the error returns inside the try, so the socket
                // is closed on those paths too when still open.
                if (webSocket.State == WebSocketState.Open)
                {
                    await webSocket.CloseAsync(WebSocketCloseStatus.NormalClosure, "Closing the WebSocket", CancellationToken.None);
                }
            }
        }
        return retMsg;
    }

    public static string TestWebSocket()
    {
        // Queries a fixed local endpoint with a greeting; on failure the returned content is the
        // error text.
        return QueryWebSocketText("ws://127.0.0.1:35762", "Hello, Server!").MsgContent;
    }

}
public class ZmReturnMsg
{
    public string MsgStatus { get; internal set; }
    public string MsgContent { get; internal set; }

    /// <summary>
    /// The default constructor sets status "ok" with null content, whereas OkMsg sets an empty
    /// string.
    /// </summary>
    public ZmReturnMsg()
    {
        this.MsgStatus = "ok";
    }
    public ZmReturnMsg(string status, string msg) : this()
    {
        this.MsgContent = msg;
        this.MsgStatus = status;
    }

    internal static ZmReturnMsg ErrorMsg(string message)
    {
        return new ZmReturnMsg("error", message);
    }

    internal static ZmReturnMsg OkMsg()
    {
        return new ZmReturnMsg("ok", "");
    }

    public bool IsStatusOk()
    {
        // Exact, case-sensitive comparison against "ok".
        return MsgStatus == "ok";
    }

}
