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
        FitCss,

        /// <summary>
        /// No language chosen (the "无" entry of the back-end list). Declared before the aliases
        /// below so it takes the next value after FitCss.
        /// </summary>
        None,

        // Other names the callers use for the back-end languages (same values).
        CSharp = WinCSharp,
        Java = WinJava,
        Php = WinPHP,
        PHP = WinPHP,
        NodeJs = NodeJavaScript,
        NodeTs = NodeTypeScript
    }
}
