/*
 * Sends one request to a TCP or WebSocket endpoint and returns the first reply wrapped in a
 * ZmReturnMsg. Exceptions raised while connecting, sending or receiving become error messages
 * instead of propagating. QueryTcpText encodes text as UTF-8, delegates to QueryTcpBytes, and
 * decodes the byte array stored under the ajua key back into MsgContent. QueryWebSocketText runs
 * its own asynchronous connect, send and receive sequence and blocks on it. Each call opens its
 * own connection, so calls share no connection state.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Core2;
using com.jalvanix.ixritec.appcom.common.framework;
using TalreLio.Core;
namespace com.jalvanix.ixritec.appcom.common.util;
public class SocketUtil
{
    public const string Bytes_Field_Name = "data";
    /// <summary>
    /// 81920 bytes; caps the single read in both the TCP and the WebSocket path.
    /// </summary>
    public const int Read_Buffer_Length = 1024 * 80;
    /// <summary>
    /// Connects, writes queryData in full, reads once, and stores the received bytes under the ajua
    /// key of an OK message. Any exception in the try block yields ErrorMsg with the exception text
    /// instead.
    /// </summary>
    public static ZmReturnMsg QueryTcpBytes(string ip, int port, byte[] queryData)
    {
        ZmReturnMsg retMsg = ZmReturnMsg.OkMsg();
        TcpClient client = new TcpClient();
        try
        {

            client.Connect(ip, port);
            using (NetworkStream stream = client.GetStream())
            {
                stream.Write(queryData, 0, queryData.Length);
                byte[] responseBytes = new byte[Read_Buffer_Length];
                // A single Read returns only what the stream delivers on that call, at most 81920
                // bytes; no further reads follow.
                int bytesRead = stream.Read(responseBytes, 0, responseBytes.Length);
                // Copies only the bytesRead bytes, so the stored array's length equals the number
                // of bytes actually received.
                byte[] value = ByteArrayUtil.SubArray(responseBytes, 0, bytesRead);
                retMsg.Add(ResourceKeys.ajua(), value);
                stream.Close();
            }
        }
        catch (Exception ex)
        {
            return ZmReturnMsg.ErrorMsg(ex.Message);
        }
        finally
        {
            // Runs on success and failure alike, closing the client only when it is still
            // connected.
            if (client != null && client.Connected)
            {
                client.Close();
            }
        }
        return retMsg;
    }
    public static ZmReturnMsg QueryTcpText(string ip, int port, string queryData)
    {
        byte[] query_data = Encoding.UTF8.GetBytes(queryData);
        ZmReturnMsg retdata = QueryTcpBytes(ip, port, query_data);
        // On error the message from QueryTcpBytes is returned as is, without MsgContent set from
        // the reply.
        if (retdata.IsStatusOk())
        {
            byte[] retdata_bytes = retdata.GetByteArrayValue(ResourceKeys.ajua());
            string out_msg = Encoding.UTF8.GetString(retdata_bytes);
            retdata.MsgContent = out_msg;
        }
        return retdata;
    }
    /// <summary>
    /// Blocks the calling thread on task.Result until the local async routine finishes. A failed
    /// connect or send returns an error, and a connection not Open after connecting skips send and
    /// receive and yields an OK message with no MsgContent.
    /// </summary>
    public static ZmReturnMsg QueryWebSocketText(string url, string queryData)
    {
        async Task<ZmReturnMsg> wsAsync(string url, string queryData)
        {
            ZmReturnMsg retmsg = ZmReturnMsg.OkMsg();
            ClientWebSocket ws = new ClientWebSocket { };
            try
            {
                var uri = new Uri(url);
                await ws.ConnectAsync(uri, CancellationToken.None);
            }
            catch (Exception ex)
            {
                return ZmReturnMsg.ErrorMsg(ex.Message);
            }

            if (ws.State == WebSocketState.Open)
            {
                try
                {
                    string message = queryData;
                    var bytes = Encoding.UTF8.GetBytes(message);
                    var segment = new ArraySegment<byte>(bytes);
                    await ws.SendAsync(segment, WebSocketMessageType.Text, true, CancellationToken.None);
                }
                catch (Exception ex)
                {
                    return ZmReturnMsg.ErrorMsg(ex.Message);
                }
            }

            if (ws.State == WebSocketState.Open)
            {
                try
                {
                    var buffer = new byte[Read_Buffer_Length];
                    var segment = new ArraySegment<byte>(buffer);
                    // Only the bytes from this one receive, up to 81920, are decoded; EndOfMessage
                    // is not checked.
                    var receiveResult = await ws.ReceiveAsync(segment, CancellationToken.None);
                    if (receiveResult.MessageType == WebSocketMessageType.Text)
                    {
                        var receivedMessage = Encoding.UTF8.GetString(buffer, 0, receiveResult.Count);
                        retmsg.MsgContent = receivedMessage;
                    }
                    else
                    {
                        // Any non-text reply (binary or close) becomes the beey error; the finally
                        // block still runs and closes an open socket.
                        return ZmReturnMsg.ErrorMsg(ResourceKeys.beey());
                    }
                    buffer = null;
                }
                catch (Exception ex)
                {
                    return ZmReturnMsg.ErrorMsg(ex.Message);
                }
                finally
                {
                    // Closes with NormalClosure only if the socket is still Open, which avoids
                    // closing a socket the peer has already closed.
                    if (ws.State == WebSocketState.Open)
                    {
                        await ws.CloseAsync(WebSocketCloseStatus.NormalClosure, ResourceKeys.beez(), CancellationToken.None);
                    }
                }
            }
            return retmsg;
        }
        var task = wsAsync(url, queryData);
        return task.Result;
    }
    internal static void QueryLoopbackText()
    {
        // Queries port 8888 on the IPv4 loopback address with the akae text and discards the
        // result.
        var t = QueryTcpText(IPAddress.Loopback.ToString(), 8888, ResourceKeys.akae());
        _ = t.MsgContent;
    }
}
