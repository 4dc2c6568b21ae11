using System;

namespace DallaRen
{
    /// <summary>
    /// 脚本与输出的语言类型。
    /// </summary>
    public enum LanguageType
    {
        ZmScript,
        JavaScript,
        DallaRen,
        Common,
        WinCSharp,
        WinJava,
        WinPHP,
        WinWPF,
        Winform,
        Python,
        Android,
        IPhone,
        NodeJavaScript,
        NodeTypeScript,
        WebHtml,
        WebVueScript,
        WebVueHtml,
        WebVueCss,
        WebReactScript,
        WebReactHtml,
        WebReactCss,
        WinVueScript,
        WinVueHtml,
        WinVueCss,
        MobiVueScript,
        MobiVueHtml,
        MobiVueCss,
        UniAppScript,
        UniAppHtml,
        UniAppCss,
        WeiXinScript,
        WeiXinHtml,
        WeiXinCss,
        WeiXinJson,
        WeexScript,
        WeexHtml,
        WeexCss,
        ReactNativeScript,
        ReactNativeHtml,
        ReactNativeCss,
        FitHtml,
        FitCss
    }
}
