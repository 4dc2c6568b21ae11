/*
 * Appends timestamped text lines to a per-day .txt file and swallows every failure. The static
 * constructor picks a folder once by test-writing to candidate folders. Each Write then reuses the
 * shared _logconstantPath. WriteLog, WriteErrorLog and WriteDbLog only add a time prefix (plus an
 * [Error] tag for errors) before calling Write. Write2 repoints that shared folder before writing.
 */
using System.Text;

namespace QuanoTec.UpgradeCommon;

#region

using System;
using System.IO;
using System.Reflection;

#endregion
//紧紧注意，在新版中如果在写日志的时候不允许调用任何原程序的类和方法，写入一定要是简单可靠的，不容易出错的


/// <summary>
/// 日志
/// </summary>
public class LogHelper
{
    /// <summary>
    /// 是否开启日志
    /// </summary>
    private static readonly bool _isOpenLog;

    /// <summary>
    /// 日志存储位置
    /// </summary>
    private static string _logconstantPath;

    /// <summary>
    /// 静态构造 在类创建实例钱调用
    /// </summary>
    static LogHelper()
    {
        // Logging is switched on unconditionally, and the readonly flag can only be set here.
        _isOpenLog = true;

        // Runs once per process; if no candidate folder is writable the path stays null and each
        // later Write fails inside its catch, so nothing is logged.
        _logconstantPath = LoadWriteFolder();
    }

    /// <summary>
    ///     写入状态 记录ErrorLog
    /// </summary>
    /// <param name="Message">日志内容</param>
    public static void WriteErrorLog(string Message)
    {
        if (_isOpenLog)
        {
            Write("[Error]" + BracketedTimeStr() + Message);
        }
    }

    /// <summary>
    ///     写入状态 记录NormalLog
    /// </summary>
    /// <param name="Message">日志内容</param>
    public static void WriteLog(string Message)
    {
        if (_isOpenLog)
        {
            Write(BracketedTimeStr() + Message);
        }
    }

    /// <summary>
    ///     写入状态 记录操作日志
    /// </summary>
    /// <param name="msg">日志内容</param>
    public static void WriteDbLog(string msg)
    {
        if (_isOpenLog)
        {
            Write(BracketedTimeStr() + msg);
        }
    }

    /// <summary>
    ///     日志名 -- 日期
    /// </summary>
    /// <returns></returns>
    private static string FileNameStr()
    {
        // One file per local calendar day, so each day's entries share a file.
        return DateTime.Now.ToString("yyyy_MM_dd") + ".txt";
    }

    private static string BracketedTimeStr()
    {
        // In .NET custom formats the brackets are literal but ':' is the culture's time separator;
        // the second part prints year, month and day in that order.
        var str = DateTime.Now.ToString("[HH:mm:ss]");

        var str2 = DateTime.Now.ToString("[yy:MM:dd]");

        return str + str2;
    }

    /// <summary>
    /// 写入  文件路径 ,目录路径，日志内容
    /// </summary>
    /// <param name="Message">日志内容</param>
    public static void Write(string Message)
    {
        try
        {
            if (!Directory.Exists(_logconstantPath))
            {
                Directory.CreateDirectory(_logconstantPath);
            }

            var logFile = _logconstantPath + FileNameStr();
            // Append mode creates the file if missing, and the using block closes it after every
            // line, so it is never held open between calls.
            using (StreamWriter writer = new(logFile, true))
            {
                writer.WriteLine(Message);
            }
        }
        catch (Exception ex)
        {
        }
    }

    public static void Write2(string Message)
    {
        try
        {
            string ExecProgramIOPPath = IOPath.GetAppPath();
            // Overwrites the shared field, so later Write calls also go to this folder instead of
            // the one picked at startup.
            _logconstantPath = ExecProgramIOPPath + "\\Log\\";

            if (!Directory.Exists(_logconstantPath))
            {
                Directory.CreateDirectory(_logconstantPath);
            }

            var logFile = _logconstantPath + FileNameStr();
            using (StreamWriter writer = new(logFile, true))
            {
                writer.WriteLine(Message);
            }
        }
        catch (Exception ex)
        {
        }
    }

    public static string GetAppPath()
    {
        try
        {
            var str = Assembly.GetEntryAssembly().Location;
            // Keeps everything up to and including the last backslash, so the result ends with a
            // separator.
            str = str.Substring(0, str.LastIndexOf("\\") + 1);
            return str;
        }
        catch (Exception)
        {
            // Reached when Location cannot be read, for example when GetEntryAssembly returns
            // null.
            return AppDomain.CurrentDomain.BaseDirectory;
        }
    }

    /// <summary>
    /// 检查能写入的日志位置
    /// </summary>
    /// <returns></returns>
    private static string LoadWriteFolder()
    {
        var folder = new string[] { "Log", "Log2" };

        var execProgramIOPPath = GetAppPath();
        // Index -1 stands for the application folder itself, then 0 and 1 try Log and Log2 below
        // it; the first folder that passes the write test wins.
        for (var i = -1; i < folder.Length; i++)
        {
            var folderName = "\\";
            if (i > -1)
            {
                folderName = "\\" + folder[i] + folderName;
            }

            var logConstantPath = execProgramIOPPath + folderName;

            if (CheckFolderCanWrite(logConstantPath))
            {
                return logConstantPath;
            }
        }

        return null;
    }

    /// <summary>
    /// 检查写入权限
    /// </summary>
    /// <param name="Path"></param>
    /// <returns></returns>
    public static bool CheckFolderCanWrite(string Path)
    {
        try
        {
            if (!Directory.Exists(Path))
            {
                Directory.CreateDirectory(Path);
            }

            Path += "\\" + FileNameStr();
            // Appending an empty string tests for write access without changing today's log; any
            // exception, including a failed CreateDirectory, yields false.
            var nFile = new FileStream(Path, FileMode.Append, FileAccess.Write);
            var t = new StreamWriter(nFile, new UTF8Encoding(false));
            t.Write(string.Empty);
            t.Flush();
            t.Close();
            nFile.Close();
            nFile.Dispose();
            return true;
        }
        catch
        {
            return false;
        }
    }
}
