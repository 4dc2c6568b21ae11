/*
 * A Flags set of target languages and platforms in which each member is one distinct bit, from
 * 0x01 to 0x4000. A value can therefore hold several targets at once and be tested with HasFlag.
 */
using System;

namespace QuanoTec.Sys.Global
{
    /// <summary>
    /// 编程语言类型
    /// </summary>
    [Flags]
    public enum LanguagePathType
    {
        WinCSharp =0x01,

        WinJava = 0x02,

        WinPHP = 0x04,

        MobiVue = 0x08,

        Lag2 = 0x10,

        WinVue = 0x20,

        WebVue = 0x40,

        WeiXinApp = 0x80,

        UniApp = 0x100,

        Weex = 0x200,

        Python= 0x400,

        NodeTs = 0x800,

        NodeJs = 0x1000,

        ReactNative = 0x2000,
        
        WebReact = 0x4000

    }
}
