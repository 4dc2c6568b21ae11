/*
 * Opens one WebSocket connection, sends one text message and reads one reply, passing each outcome
 * to WriteLog. Every phase catches its own exception. The send and receive phases run only while
 * the socket state is still Open, so a failed connect skips the later phases instead of throwing.
 */
using System;
using System.Threading;
using System.Net.WebSockets;
using System.Text;
using Core2;

namespace Storage
{
    internal class WebSocketClient
    {
        /// <summary>
        /// Because this is async void, a caller cannot await it or observe when the exchange
        /// finishes. Control returns to the caller at the first await that does not complete
        /// synchronously.
        /// </summary>
        internal static async void StartAsync()
        {
            var client = new ClientWebSocket();
            try
            {
                var uri = new Uri(ResourceKeys.befq());
                await client.ConnectAsync(uri, CancellationToken.None);
                WriteLog(ResourceKeys.befr());
            }
            catch (Exception firstEx)
            {
                WriteLog(ResourceKeys.befs() + firstEx.Message);
            }

            // If ConnectAsync threw, the state is not Open, so no send is attempted on an
            // unconnected socket.
            if (client.State == WebSocketState.Open)
            {
                try
                {
                    var initializeMsg = ResourceKeys.beft();
                    var bytes = Encoding.UTF8.GetBytes(initializeMsg);
                    var segment = new ArraySegment<byte>(bytes);
                    await client.SendAsync(segment, WebSocketMessageType.Text, true, CancellationToken.None);
                    WriteLog(ResourceKeys.befu());
                }
                catch (Exception sendEx)
                {
                    WriteLog(ResourceKeys.befv() + sendEx.Message);
                }
            }

            // This is checked again because a failed send or a server close can leave the socket
            // no longer Open.
            if (client.State == WebSocketState.Open)
                try
                {
                    // Only one ReceiveAsync call is made, into a 4096-byte buffer. The decode
                    // below uses result.Count, so it reads only the bytes this one call filled.
                    var recvBuf = new byte[4096];
                    var segment = new ArraySegment<byte>(recvBuf);
                    var result = await client.ReceiveAsync(segment, CancellationToken.None);
                    if (result.MessageType == WebSocketMessageType.Text)
                    {
                        var response = Encoding.UTF8.GetString(recvBuf, 0, result.Count);
                        WriteLog(ResourceKeys.befw() + response);
                    }
                    else
                    {
                        WriteLog(ResourceKeys.befx());
                    }
                }
                catch (Exception recvEx)
                {
                    WriteLog(ResourceKeys.befy() + recvEx.Message);
                }
        }

        private static void WriteLog(string content)
        {
        }
    }
}
