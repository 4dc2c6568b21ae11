/*
 * A static file logger. Write, WriteDebug, WriteInfo and WriteSystemException all write to the
 * "comlog" site with a timestamp header, and WriteLog writes an exception report with its
 * parameters. GetLogFileName builds <base>\cloudPrintDatas\logs\yyyy-MM\yyyy-MM-dd(site).txt,
 * where <base> is LogPath or, if that is unset or missing, the application base directory. Every
 * append goes through WriteToFile under one lock.
 */
using System;
using System.Text;
using System.IO;

namespace QuanoTec.CloudPrint
{
    public class LogHelper
    {
        public static string LogPath { get; set; }

        /// <summary>
        /// This lock serializes appends only between threads in this process.
        /// </summary>
        private static object lockObject = new object();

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
            WriteBySite("comlog", msg);
		}
        public static void WriteBySite(String siteName, string msg)
        {
            msg = "[" + DateTime.Now.ToString() + "]：\r\n" + msg;
            WriteToFile(GetLogFileName(siteName), msg);
        }
        internal static void WriteSystemException(string errMsg)
        {
            LogHelper.Write("系统异常，"+ errMsg);
        }
        public static void WriteToFile(string fileName, string content)
        {
            lock (lockObject)
            {
                File.AppendAllText(fileName, content);
            }
        }
        public static void WriteLog(string strSite,Exception ex, params string[] args)
        {
            WriteLogByFileName(GetLogFileName(strSite), ex, args);
        }
        /// <summary>
        /// If LogPath is null, empty or not an existing directory, the application base directory
        /// is used instead. Site "comlog" resolves to ...\logs\yyyy-MM\yyyy-MM-dd(comlog).txt.
        /// </summary>
        private static string GetLogFileName(String strSite)
        {
            String logDir = LogPath;
            if ( LogPath == null || (LogPath.Length == 0) || !System.IO.Directory.Exists(LogPath))
            {
                logDir = System.AppDomain.CurrentDomain.BaseDirectory;
            }
            String logDirPath = System.IO.Path.Combine(logDir, "cloudPrintDatas");
            logDirPath = System.IO.Path.Combine(logDirPath, "logs");

            logDirPath = System.IO.Path.Combine(logDirPath, System.DateTime.Today.ToString("yyyy-MM"));
            // The month folder is created on demand, so the first log of a new month creates it.
            if (!System.IO.Directory.Exists(logDirPath))
            {
                System.IO.Directory.CreateDirectory(logDirPath);
            }

            return System.IO.Path.Combine(logDirPath, System.DateTime.Today.ToString("yyyy-MM-dd") + "(" + strSite + ").txt");

        }
        private static void WriteLogByFileName(string fileName, Exception ex, params string[] args)
        {
            string msg = GetLogMessage(ex, args);
            WriteToFile(fileName, msg);
        }
        
        /// <summary>
        /// The report holds a timestamp line, each argument on its own tab-indented line under
        /// "params:" when any are given, and then exception details or a fixed note. A line of
        /// dashes closes each entry in the file.
        /// </summary>
        private static string GetLogMessage(Exception ex, params string[] args)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(DateTime.Now.ToString());
            if (args != null && args.Length > 0)
            {
                sb.AppendLine("");
                sb.AppendLine("params:");
                for (int i = 0; i < args.Length; i++)
                {
                    sb.AppendLine("\t" + args[i]);
                }
            }
            sb.AppendLine();
            if (ex != null)
            {
                // Only the innermost exception is kept, so the type, message and stack trace of
                // the outer wrappers are not logged.
                while (ex.InnerException != null)
                {
                    ex = ex.InnerException;
                }
                sb.AppendLine(ex.GetType().Name);
                sb.AppendLine(ex.Message);
                sb.AppendLine(ex.StackTrace);
            }
            else
            {
                sb.AppendLine("No Exception, Just Log It!");
            }
            sb.AppendLine("---------------------------------------------------------------------------------------------");
            return sb.ToString();
        }
        
    }
}
