using System;
using System.Diagnostics;

namespace Utilities;

/// <summary>
/// 按级别输出调试信息：每条消息带上来源类型名，有参数时按 string.Format 填入。
/// </summary>
internal static class Logger
{
    internal static void Trace(Type source, string format, params object[] args)
    {
        System.Diagnostics.Debug.WriteLine(Format(source, format, args));
    }

    internal static void Debug(Type source, string format, params object[] args)
    {
        System.Diagnostics.Debug.WriteLine(Format(source, format, args));
    }

    internal static void Info(Type source, string format, params object[] args)
    {
        System.Diagnostics.Trace.TraceInformation(Format(source, format, args));
    }

    internal static void Warn(Type source, string format, params object[] args)
    {
        System.Diagnostics.Trace.TraceWarning(Format(source, format, args));
    }

    private static string Format(Type source, string format, object[] args)
    {
        string message = args == null || args.Length == 0 ? format : string.Format(format, args);
        return source == null ? message : source.FullName + ": " + message;
    }
}
