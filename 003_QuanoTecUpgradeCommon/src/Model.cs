/*
 * Defines the log categories and a callback type that reports a message with a progress value.
 * Also holds the part of FileUpdateConfig that compares two string-keyed dictionaries and builds
 * the dictionary for its DirPath. The LogType values are distinct single bits (1, 2, 4, 8, 16).
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.Json;
using System.Threading;

namespace QuanoTec.UpgradeCommon;

#region 文件上传下载枚举

/// <summary>
/// 日志类型枚举
/// </summary>
public enum LogType
{
    /// <summary>
    ///     操作
    /// </summary>
    UserOperation = 0x10,

    /// <summary>
    ///     危险操作
    /// </summary>
    UserSecurity = 0x8,

    /// <summary>
    ///     安全操作
    /// </summary>
    SystemSecurity = 2,

    /// <summary>
    ///     程序运行错误
    /// </summary>
    SystemError = 1,

    /// <summary>
    ///     程序运行信息
    /// </summary>
    SystemInformation = 4
}
#endregion

public delegate void DelLogWriter(LogType logType, string Msg, int percent);




public partial class FileUpdateConfig
{
    #region //Dic操作

    /// <summary>
    /// A count mismatch makes the result false, and the loop stops after its first entry. Otherwise
    /// it walks dic1 until an entry fails: a plain value passes when dic2 has its key and holds an
    /// equal value under some key. Example: {a:1} against {a:2} has equal counts, but
    /// ContainsValue(1) is false, so the result is false.
    /// </summary>
    public bool RecursionIsEquals(Dictionary<string, object> dic1, Dictionary<string, object> dic2)
    {
        var result = dic1.Count == dic2.Count;

        foreach (KeyValuePair<string, object> kp in dic1)
        {
            //比较长度，
            if (kp.Value is Dictionary<string, object>)
            {
                //递归
                RecursionIsEquals(kp.Value as Dictionary<string, object>, dic2[kp.Key] as Dictionary<string, object>);
            }
            else
            {
                //普通元素
                result = result && dic2.ContainsKey(kp.Key) && dic2.ContainsValue(kp.Value);
            }

            //能走到这，说明子项肯定相等了，break出去
            if (!result)
            {
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// Runs the same checks as RecursionIsEquals and hands nested dictionaries to that method.
    /// </summary>
    public bool RecursionIsEqualss(Dictionary<string, object> dic1, Dictionary<string, object> dic2)
    {
        var result = dic1.Count == dic2.Count;

        foreach (KeyValuePair<string, object> kp in dic1)
        {
            //比较长度.
            if (kp.Value is Dictionary<string, object>)
            {
                //递归
                RecursionIsEquals(kp.Value as Dictionary<string, object>, dic2[kp.Key] as Dictionary<string, object>);
            }
            else
            {
                //普通元素
                result = result && dic2.ContainsKey(kp.Key) && dic2.ContainsValue(kp.Value);
            }

            //能走到这，说明子项肯定相等了，break出去
            if (!result)
            {
                break;
            }
        }

        return result;
    }

    #endregion

    public Dictionary<string, object> GenFileHashDic()
    {
        if (Directory.Exists(DirPath) == false)
        {
            // A missing directory yields an empty dictionary rather than an error.
            return new();
        }

        else
        {
            Dictionary<string, object> dicRes = GenDirFileHashDic(DirPath);
            return dicRes;
        }
    }
}
