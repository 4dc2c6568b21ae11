/*
 * Runs a TCP server that listens on every local interface and answers each client with a fixed
 * auto-reply. Start begins listening, prints the bound port and hands accepting to a background
 * loop, so it returns at once. Each accepted client gets its own handler task: it reads chunks,
 * prints each as UTF-8 text, writes the same reply back, and closes the client when the peer
 * disconnects or an error occurs. The running flag and the listener are shared between Start, Stop
 * and the accept loop, and Stop must come after Start to end that loop.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace QuanoTec.Util
{
    /// <summary>
    /// 服务端
    /// </summary>
    public class SrvServer
    {
        /// <summary>
        /// Bound to IPAddress.Any, so connections on any local address and the given port are
        /// accepted; created in the constructor but only listening after Start.
        /// </summary>
        private TcpListener listener;
        /// <summary>
        /// Set by Start and cleared by Stop; the accept loop checks it before each wait for a
        /// connection.
        /// </summary>
        private bool running;

        /// <summary>
        /// 构造函数，传入监听的端口号
        /// </summary> 
        public SrvServer(int port)
        {
            listener = new TcpListener(IPAddress.Any, port);
            running = false;
        }

        /// <summary>
        /// 方法，启动服务器，开始监听客户端的连接请求
        /// </summary> 
        public void Start()
        { 
            listener.Start();
            running = true;

           // The port comes from LocalEndpoint rather than the constructor argument, so the
           // actually bound port is shown, e.g. the system-chosen one when 0 was passed.
           Console.WriteLine(Core2.ResourceKeys.anfo() + ((IPEndPoint)listener.LocalEndpoint).Port + Core2.ResourceKeys.akcu());  // 打印监听的端口号  

            // The loop runs on the thread pool, so Start does not block the caller.
            Task.Run(() => AcceptLoopAsync()); // 开启一个异步任务，不断地接受客户端的连接
        }

        private async Task AcceptLoopAsync()
        {
            while (running)
            {
                try
                {
                    TcpClient client = await listener.AcceptTcpClientAsync(); // 等待客户端的连接请求，返回一个TcpClient对象
                    Console.WriteLine(Core2.ResourceKeys.bejd()); // 打印提示信息
                    // Not awaited so a slow client never holds up the next accept; clients are
                    // served concurrently, and the handler catches its own exceptions.
                    _ = HandleClientAsync(client); // 开启一个异步任务，处理客户端的数据 
                }
                catch (ObjectDisposedException) // 当服务器停止时会抛出这个异常
                {
                    break; // 退出循环
                }
                catch (Exception ex) // 捕获其他异常 
                {
                    // Other errors are only printed and the loop goes on accepting while running
                    // is still true.
                    Console.WriteLine(Core2.ResourceKeys.beje() + ex.Message); // 打印异常信息
                }
            }
        }

        // 方法，处理客户端的数据交换
        private async Task HandleClientAsync(TcpClient c)
        {
            // 获取客户端的网络流
            NetworkStream stream = c.GetStream();

            // 创建一个1KB的缓冲区
            byte[] buffer = new byte[1024];

            try
            {
                int bytesRead; // 声明一个变量，表示读取的字节数

                // 如果有数据可以读取
                while ((bytesRead = await stream.ReadAsync(buffer, 0, buffer.Length)) != 0)
                {
                    // Replies follow reads, not messages: a 3000-byte payload arriving as three
                    // reads of up to 1024 bytes gets three replies.
                    string message = Encoding.UTF8.GetString(buffer, 0, bytesRead); // 将缓冲区的数据转换为字符串

                    Console.WriteLine(Core2.ResourceKeys.bejf() + message); // 打印接收到的数据

                    string reply = Core2.ResourceKeys.bejg(); // 自动回复内容

                    byte[] data = Encoding.UTF8.GetBytes(reply); // 将字符串转换为缓冲区的数据

                    await stream.WriteAsync(data, 0, data.Length); // 将缓冲区的数据发送给客户端
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(Core2.ResourceKeys.bejh() + ex.Message); // 打印异常信息
            }
            finally
            {
                // Runs whether the peer closed the connection (a read returned 0) or an exception
                // ended the loop.
                c.Close();  // 关闭TcpClient对象 
                Console.WriteLine(Core2.ResourceKeys.beji()); // 打印提示信息
            }
        }


        /// <summary>
        /// 方法，停止服务器，不再监听客户端的连接请求 
        /// </summary> 
        public void Stop()
        {
            // Cleared before the listener stops, so whatever way the pending accept then fails,
            // the loop sees false and exits.
            running = false; // 设置线程继续接受请求的变量
            listener.Stop(); // 停止监听  
            Console.WriteLine(Core2.ResourceKeys.anfp()); // 打印提示信息
        }

        /// <summary>
        /// Listens on 5025 until a key is pressed; the finally block calls Stop even if Start or
        /// ReadKey throws.
        /// </summary>
        public static void Test(string[] args)
        {
            // 创建一个服务器对象，监听5025端口
            SrvServer k = new SrvServer(5025);

            try
            {
                k.Start(); // 启动服务器 
                Console.WriteLine(Core2.ResourceKeys.anfq()); // 打印终止程序提示信息   
                Console.ReadKey(); // 等待用户输入  
            }
            finally
            {
                k.Stop(); // 停止服务器
            }
        }
    }
}
