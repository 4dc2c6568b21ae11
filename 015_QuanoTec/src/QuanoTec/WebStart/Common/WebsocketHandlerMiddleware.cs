/*
 * Serves WebSocket connections on the /ws path and passes every other request to the next
 * middleware. Each accepted socket gets a fresh GUID id, and both are stored in a ZmHash. Handle
 * registers that hash with WebSocketBase for the life of the connection and removes it in a
 * finally block. Handle also resolves the current project from the request and loads the first
 * public socket configuration with its script-name map. It then joins text frames into whole UTF-8
 * messages and passes each one to the onTextMessage script function until the peer closes.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Text;
using System.Net.WebSockets;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using Global = QuanoTec.Sys.Global;

namespace QuanoTec.WebStart.Common
{
    public class WebsocketHandlerMiddleware
    {
        private readonly RequestDelegate _next;
        private readonly ILogger _logger;

        public WebsocketHandlerMiddleware(RequestDelegate next, ILoggerFactory loggerFactory)
        {
            _next = next;
            _logger = loggerFactory.CreateLogger<WebsocketHandlerMiddleware>();
        }

        public async Task Invoke(HttpContext context)
        {
            if (context.Request.Path == "/ws")
            {
                if (context.WebSockets.IsWebSocketRequest)
                {
                    var webSocket = await context.WebSockets.AcceptWebSocketAsync();
                    // The GUID string names this connection in the session hash and in the error
                    // log.
                    string clientId = Guid.NewGuid().ToString();
                    ZmHash connectSession = new ZmHash();
                    connectSession.Add("id", clientId);
                    connectSession.Add("session", webSocket);
                    try
                    {
                        await Handle(connectSession, webSocket, context);
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError(ex, "Echo websocket client {0} err .", clientId);
                        await context.Response.WriteAsync("closed");
                    }
                }
                else
                {
                    // A plain HTTP request to /ws gets a 404 and does not go further down the
                    // pipeline.
                    context.Response.StatusCode = 404;
                }
            } else
            {
                await _next.Invoke(context);
            }
        }

        private async Task Handle(ZmHash connectSession, WebSocket webSocket, HttpContext context)
        {
            WebSocketBase.AddConnectSession(connectSession);
            try {
            _logger.LogInformation("Websocket client added.");
            // If no project matches the request's domain, no receive loop runs and the session is
            // removed at once.
            if (Global.AppEnvironment.SetCurProjectByDomain(LannoMexRequest.CreateByHttpContext(context))) {
                string globalId = "zh-CN";
                StringBuilder strMsg = new StringBuilder();
                SysSetWebSocket? dataWebSocket = null;
                List<SysSetWebSocket> dataList = null;
                Dictionary<string, string> _dictJSName = new Dictionary<string, string>();
                // With no configuration row, dataWebSocket stays null and the name map stays
                // empty, yet messages are still received and dispatched.
                if (SysSetWebSocketService.Instance.SelectListPublic(globalId, out dataList, ref strMsg) && dataList.Count > 0) {
                    dataWebSocket = dataList[0];
                    _dictJSName = LoadGenData.LoadDataWebSocket(globalId, dataWebSocket, ref strMsg);
                }
                byte[]? buffer = null;
                WebSocketReceiveResult? result = null;
                List<byte> msgBytes = new List<byte>();
                do {
                    // Each receive gets a fresh 1024-byte buffer, so a 2500-byte text message
                    // arrives as frames of 1024, 1024 and 452 bytes, each added to msgBytes before
                    // decoding.
                    buffer = new byte[1024];
                    var segment = new ArraySegment<byte>(buffer);
                    result = await webSocket.ReceiveAsync(segment, CancellationToken.None);

                    // Binary frames are read and dropped; only text frames add to a message.
                    if (result.MessageType == WebSocketMessageType.Text) {
                        if (result.CloseStatus == null) {
                            // Only result.Count bytes are copied, because the rest of the buffer
                            // holds no received data.
                            msgBytes.AddRange(new ArraySegment<byte>(buffer, 0, result.Count));
                            if (result.EndOfMessage) {
                                // 处理接收到的文本消息
                                string message = Encoding.UTF8.GetString(msgBytes.ToArray());
                                // Clearing here lets the next message start from an empty
                                // accumulator.
                                msgBytes.Clear();
                                QuanoTec.Sys.Formula.FormularForm.CallWebSocketFunction(_dictJSName, dataWebSocket, "onTextMessage", connectSession, message);
                            }
                        }
                    }
                    buffer = null;
                } while (result.CloseStatus == null);
                dataWebSocket = null;
                _dictJSName = null;
            }
            } finally {
            // Runs even when the loop throws, so a failed connection does not stay registered.
            WebSocketBase.RemoveConnectSession(connectSession);
            }
            _logger.LogInformation("Websocket client closed.");
        }
    }
}
