/*
 * Appends text messages and exception reports to daily log files under a Logs folder. Each write
 * rebuilds the file path from LogPath, or from the application base directory when LogPath is
 * empty or does not exist. It creates the dated folder if needed and appends under one static
 * lock. Debug, info and plain writes share one file per day, while WriteBySite and WriteLog put a
 * site name into the file name.
 */
using System.Text;
using System;
using System.IO;

namespace com.jalvanix.ixritec.appcom.common.util
{
    public class LogHelper
    {
        /// <summary>
        /// This lock is shared by every file write in the class, so appends from threads in this
        /// process never interleave.
        /// </summary>
        private static object lockObject = new object();

        private static string logPath;

        public static string LogPath
        {
            set
            {
                logPath = value;
            }
            get
            {
                return logPath;
            }
        }

        public static void WriteDebug(string msg)
        {
            Write(msg);
        }

        public static void WriteInfo(string msg)
        {
            Write(msg);
        }

        public static void Write(string msg)
        {
            // An empty site name produces a file name with two adjacent dots, such as
            // <yyyyMMdd>..txt.
            WriteBySite("", msg);
        }

        public static void WriteBySite(string siteName, string msg)
        {
            // Each message is prefixed with the current local time between ## markers and followed
            // by a line break.
            msg = "##" + DateTime.Now.ToString() + "##: \r\n" + msg;
            WriteToFile(GetLogFileName(siteName), msg);
        }

        internal static void WriteWithPrefix(string message)
        {
            Write("[...计时...]：" + message);
        }

        public static void WriteToFile(string fileName, string content)
        {
            lock (lockObject)
            {
                File.AppendAllText(fileName, content);
            }
        }

        public static void WriteLog(string strSite, Exception ex, params string[] args)
        {
            WriteExceptionLog(GetLogFileName(strSite), ex, args);
        }

        private static string GetLogFileName(string siteName)
        {
            string path = LogPath;
            // If LogPath is unset, empty or points to a missing folder, logs go under the
            // application base directory.
            if (LogPath == null || LogPath.Length == 0 || Directory.Exists(LogPath) == false)
            {
                path = AppDomain.CurrentDomain.BaseDirectory;
            }
            string filePath = Path.Combine(path, "Logs");
            filePath = Path.Combine(filePath, DateTime.Today.ToString("yyyyMMdd"));
            if (!Directory.Exists(filePath))
            {
                Directory.CreateDirectory(filePath);
            }

            // For site "shop" the result is <base>/Logs/<yyyyMMdd>/<yyyyMMdd>.shop.txt, with
            // today's date used in both places.
            return Path.Combine(filePath, DateTime.Today.ToString("yyyyMMdd") + "." + siteName + ".txt");
        }

        private static void WriteExceptionLog(string fileName, Exception ex, params string[] args)
        {
            string text = BuildExceptionText(ex, args);
            WriteToFile(fileName, text);
        }

        private static string BuildExceptionText(Exception ex, params string[] args)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(DateTime.Now.ToString());
            // Extra arguments are listed one per line, each indented by a tab, under a header.
            if (args != null && args.Length != 0)
            {
                stringBuilder.AppendLine("[附加信息]：");
                stringBuilder.AppendLine("[...");
                for (int i = 0; i < args.Length; i++)
                {
                    stringBuilder.AppendLine("	" + args[i]);
                }
            }

            stringBuilder.AppendLine();
            if (ex != null)
            {
                // Only the innermost exception's type, message and stack trace are recorded. The
                // outer wrappers are skipped.
                while (ex.InnerException != null)
                {
                    ex = ex.InnerException;
                }

                stringBuilder.AppendLine(ex.GetType().Name);
                stringBuilder.AppendLine(ex.Message);
                stringBuilder.AppendLine(ex.StackTrace);
            }
            else
            {
                stringBuilder.AppendLine("没有异常");
            }

            stringBuilder.AppendLine("********************");
            return stringBuilder.ToString();
        }
    }
}
