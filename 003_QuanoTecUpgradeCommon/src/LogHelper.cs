/*
 * Appends timestamped messages to daily text files named yyyy-MM-dd(site).txt inside a
 * logs/yyyy-MM folder. The base folder is LogPath when it is set and exists, and otherwise the
 * application base directory. The month folder is created on demand. Write uses the 'upgrade'
 * site, which the other upgrade classes log to.
 */
using System;
using System.IO;
using System.Text;
#nullable disable
namespace QuanoTec.UpgradeCommon
{
    public class LogHelper
    {
        /// <summary>
        /// Used only when it names an existing directory; otherwise logging quietly falls back to
        /// the application base directory.
        /// </summary>
        internal static string LogPath
        {
            get;
            set;
        }

        public static void Write(string msg)
        {

            WriteBySite("upgrade", msg);
        }

        /// <summary>
        /// 获取当前日志文件 全名
        /// </summary>
        /// <returns></returns>
        public static string GetLogFileFullName()
        {
         
            return GetLogFileName("upgrade");
        }

        public static void WriteBySite(string siteName, string msg)
        {
           
            // Each entry is the local time in brackets, a colon, a line break and the message. No
            // line break is appended after the message.
            msg = "[" + System.DateTime.Now.ToString() + "]：" + "\r\n" + msg;

            // AppendAllText creates the day's file on first use. An I/O error, such as a locked
            // file, goes to the caller.
            File.AppendAllText(GetLogFileName(siteName), msg);
        }
        internal static void WriteSystemException(string errMsg)
        {
            Write("系统异常，" + errMsg);
        }

        internal static void Write()
        {
        }

        internal static void WriteLog(string strSite, Exception ex, params string[] args)
        {
            WriteLogByFileName(GetLogFileName(strSite), ex, args);
        }

        private static string GetLogFileName(string strSite)
        {
            string logPath;

            if (LogPath == null || LogPath.Length == 0 || !System.IO.Directory.Exists(LogPath))
            {
                logPath = AppDomain.CurrentDomain.BaseDirectory;
            }
            else
            {
                logPath = LogPath;
            }

            string logRootPath = System.IO.Path.Combine(logPath, "logs");
            logRootPath = System.IO.Path.Combine(logRootPath, DateTime.Today.ToString("yyyy-MM"));
            if (!System.IO.Directory.Exists(logRootPath))
            {
                System.IO.Directory.CreateDirectory(logRootPath);
            }
            return System.IO.Path.Combine(logRootPath, DateTime.Today.ToString("yyyy-MM-dd") + "(" + strSite + ").txt");
        }

        private static void WriteLogByFileName(string fileName, Exception ex, params string[] args)
        {
            //异常信息
            string tmp = LogHelper.GetLogMessage(ex, args);
            //文件日志
            System.IO.File.AppendAllText(fileName, tmp);
        }

        private static string GetLogMessage(Exception ex, params string[] args)
        {
            StringBuilder sb = new StringBuilder();

            return sb.ToString();
        }
    }


}
