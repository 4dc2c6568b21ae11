// Stands in for WxPayAPI.Log of the WeChat Pay SDK (not served): writes a line to the console.
using System;

namespace WxPayAPI
{
    public class Log
    {
        public static void Debug(string className, string content)
        {
            WriteLog("DEBUG", className, content);
        }

        public static void Info(string className, string content)
        {
            WriteLog("INFO", className, content);
        }

        private static void WriteLog(string type, string className, string content)
        {
            Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + type + " " + className + ": " + content);
        }
    }
}
