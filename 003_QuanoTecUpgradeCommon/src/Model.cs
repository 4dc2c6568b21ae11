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
    ///     普通信息
    /// </summary>
    Normal = 0,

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


// ConfigInfo.cs holds the rest of this class; the members this copy repeated there (file names,
// version reading, run files, LoadJson, closing and running applications) are kept there only.
public partial class ConfigInfo
{
    public static string GetRunFilePath(string path, string name)
    {
        var runName = name.Replace("\\", "__^__");
        return Path.Combine(path, runName.Substring(0, Math.Min(150, runName.Length)) + ".txt");
    }

    /// <summary>
    /// 当前系统使用的资源文件
    /// </summary>
    public string CurFileRes { get; set; }

    //文件 名称  进程名称
    /// <summary>
    /// 关闭进程的配置
    /// </summary>
    public Dictionary<string, string> CloseApplications { get; set; }

    /// <summary>
    /// 更新完以后执行相关命令
    /// </summary>
    public Dictionary<string, string> EndExecuteCmds { get; set; }

    public string CurrentFuncCode { get; set; }

    public void LoadConfg(ConfigInfo Info)
    {
        CurFileRes = Info.CurFileRes;
        Version = Info.Version;
        CloseApplications = Info.CloseApplications;
        IgnoreItems = Info.IgnoreItems;
        EndExecuteCmds = Info.EndExecuteCmds;
    }
}


public partial class FileUpdateConfig
{
    #region //Dic操作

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
            return new();
        }

        else
        {
            Dictionary<string, object> dicRes = GenDirFileHashDic(DirPath);
            return dicRes;
        }
    }
}
