/*
 * Connects to a TCP server and exchanges requests and responses over one connection. Connect
 * stores the client and its stream in fields that every other method uses, so Exchange and
 * Disconnect need a successful Connect first. Exchange writes the request, takes one read of the
 * response and returns it as bytes in a ZmReturnMsg under a fixed key. RunDemo shows the call
 * order: connect, two exchanges three seconds apart, then disconnect.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Storage{
    /// <summary>
    /// 客户端
    /// </summary>
    internal class TcpRequestClient
    {
        private TcpClient client; // 声明一个TcpClient对象
        private NetworkStream stream; // 声明一个NetworkStream对象 

        // 传入服务端的地址和端口号，创建TcpClient对象，并连接服务端
        private void Connect(string host, int port)
        {
            try
            {
                client = new TcpClient(); // 初始化TcpClient对象
                client.Connect(host, port); // 连接服务端
                stream = client.GetStream(); // 获取网络流 
                Log(Core2.ResourceKeys.anfk());
            }
            catch (Exception i) // 捕获异常 
            {
                // The error goes only to Log, so a failed connection leaves stream unset for later
                // calls.
                Log(Core2.ResourceKeys.anfl() + i.Message);
            }
        }

        // 方法，发送数据给服务端并读取响应
        public com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg Exchange(byte[] c)
        {
            // The message starts as OK and nothing in this method changes that status.
            var k = com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg.OkMsg();
            stream.Write(c, 0, c.Length);

            // 读取从服务器发来的数据
            byte[] buffer = new byte[1024 * 80]; // 设置缓冲区大小为80KB
            // One Read returns whatever has arrived, from 1 up to 81920 bytes, or 0 once the
            // server has closed the connection.
            int bytes = stream.Read(buffer, 0, buffer.Length);
            // Keeps only the part of the buffer filled by this read.
            byte[] responseData = TalreLio.Core.ByteArrayUtil.SubArray(buffer, 0, bytes); // 直接保存从服务器返回的内容

            // 将response内容保存到ReturnMsg中
            k.Add(Core2.ResourceKeys.ajua(), responseData);
            return k;
        }

        // 日志输出，当前不做任何处理
        private void Log(string message)
        {
        }
        // 方法，异步地向服务端发送文本数据
        private async void SendAsync(string message)
        {
            // As async void it cannot be awaited by callers, so write errors are caught here.
            try
            {
                // Without a connected stream the call sends nothing.
                if (stream != null)
                {
                    byte[] buffer = Encoding.UTF8.GetBytes(message);
                    await stream.WriteAsync(buffer, 0, buffer.Length);
                }
            }
            catch (Exception ex) // 捕获异常 
            {
                Log(Core2.ResourceKeys.bejc() + ex.Message);
            }
        }
        // 方法，异步地从服务端读取文本数据
        private async void ReceiveLoop()
        {
            try
            {
                byte[] buffer = new byte[1024]; // 创建一个1KB的缓冲区
                int bytes; // 声明一个变量，表示读取的字节数

                // 循环读取服务端的数据，直到没有数据时退出循环
                while ((bytes = await stream.ReadAsync(buffer, 0, buffer.Length)) != 0)
                {
                    string msg = Encoding.UTF8.GetString(buffer, 0, bytes); // 将缓冲区的数据转换为字符串
                    Log(Core2.ResourceKeys.beja() + msg);
                }

                buffer = null; // 释放缓冲区
            }
            catch (Exception ex) // 捕获异常 
            {
                Log(Core2.ResourceKeys.bejb() + ex.Message);
            }
        }

        // 方法，关闭客户端
        public void Disconnect()
        {
            // The stream is closed before the client that owns it.
            stream.Close(); // 关闭网络流
            client.Close(); // 关闭TcpClient对象 
        }

        internal static void RunDemo()
        {
            TcpRequestClient TestClient = new TcpRequestClient(); // 创建一个客户端对象   
            // Port 5025 matches the one SrvServer.Test listens on.
            TestClient.Connect(Core2.ResourceKeys.anfm(), 5025); // 连接5025端口

            byte[] buffer = TestClient.Exchange(Encoding.UTF8.GetBytes(Core2.ResourceKeys.anfn())).GetByteArrayValue(Core2.ResourceKeys.ajua()); // 发送请求号
            TestClient.Log(Encoding.UTF8.GetString(buffer));

            // Both exchanges share the one connection; the pause separates them.
            Thread.Sleep(3000);

            buffer = TestClient.Exchange(Encoding.UTF8.GetBytes(Core2.ResourceKeys.algx())).GetByteArrayValue(Core2.ResourceKeys.ajua()); // 发消息给服务器
            TestClient.Log(Encoding.UTF8.GetString(buffer));
             
            TestClient.Disconnect();
        }
    }
}
