/*
 * Console entry point that runs the default synchronizer's update jobs and sends each progress
 * message to both the console and the log, returning exit code 0 on success and 1 if any exception
 * escapes the jobs.
 */
using Microsoft.VisualBasic;
using System;
using System.Diagnostics;
using System.Reflection.Emit;
using System.Security.Cryptography;
using System.Runtime.Versioning;
using QuanoTec.UpgradeCommon;

[assembly: SupportedOSPlatform("windows")]
namespace QuanoTec.UpgradeConsole
{
    internal class Program
    {
        static int Main(string[] args)
        {
            // The jobs report progress through this delegate, so their messages go through
            // ProgramLogWriter.
            DelLogWriter LogWriter = ProgramLogWriter;

            var Syner = QuanoTec.UpgradeCommon.Syner.CreateDefaultSyner();
            Console.WriteLine("更新程序启动了......");
            try
            {
                Syner.ExecJobs(LogWriter);


                LogHelper.Write("更新程序完成了......");
                Console.WriteLine("更新程序完成了......");
            }
            catch (Exception e)
            {
                LogHelper.Write(string.Format("更新升级程序失败:{0}\r\n{1}", e.Message, e.StackTrace));
                string sLogName = LogHelper.GetLogFileFullName();
                Console.WriteLine("更新失败，请检查更新日志！" + sLogName + " " + e.Message);
                // A non-zero exit code lets a calling process detect the failure.
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// 控制台输出日志
        /// </summary>
        static void ProgramLogWriter(LogType logType, string msg, int percent)
        {
            // The logType argument is ignored here. For example, "copy" with percent 40 gives
            // "copy 更新进度:40%", while a percent of 0 or less gives "copy " with a trailing space.
            string s = msg + " " + (percent > 0 ? "更新进度:" + percent + "%" : "");
            Console.WriteLine(s);
            LogHelper.Write(s);
        }
    }
}
