namespace QuanoTec.Sys.Core
{
    /// <summary>
    /// This is not a flags enum, and its values run from 0 to 11 in order. Same-named
    /// LanguagePathType members are bits with different numbers.
    /// </summary>
    public enum TransType
    {
        Web,
        WebVue,
        WeiXinApp,
        Weex,
        UniApp,

        WinForm,
        WinWPF,

        WebJsClass,
        
        WinVue,

        MobiVue,

        ReactNative,

        WebReact,

        // Named in the page-generation checks (LoadGenData.3/.5) beside the Vue targets.
        Html,

        Default
    }
}
