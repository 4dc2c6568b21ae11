/*
 * Flags for backend languages, one bit each from 0x1 to 0x20. None is 0, and All combines the six
 * bits into 0x3F.
 */
using System;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 后端服务支持哪些语言
    /// </summary>
    [Flags]
    public enum BackendDeviceType
    {
        None = 0x0,

        /// <summary>
        /// c# 后端
        /// </summary>
        CSharp = 0x1,

        Java = 0x2,

        Php = 0x4,

        Python = 0x8,

        NodeTs = 0x10,

        NodeJs = 0x20,

        All = CSharp | Java | Php|Python|NodeTs|NodeJs

    }
}
