namespace QuanoTec.Sys.Core
{
    /// <summary>
    /// Code模式下解察
    /// </summary>
    public enum LoadGenDataType
    {
        /// <summary>
        /// All members are implicit, from None = 0 to CopyWebJsCss = 50. Values follow declaration
        /// order, so new kinds go at the end to keep existing numbers.
        /// </summary>
        None,

        IsGenAll,

        GenAllCompontents,

        AppCommonCss,

        GenAppCommonJs,

        EntityMapperService,

        Form,

        FreePage,

        Report,

        FrameController,

        FrameDao,

        CommonConfig,

        AppUtil,

        Master,

        SingleJs,

        SingleCss,

        RawCss,

        RawJs,

        AppDefaultCss,

        AppThemeCss,

        RunTimeScript,

        WebConfig,

        DbContext,

        StartUp,

        AllEntityMapperService,

        CopyInitFiles,

        CopyStaticStore,

        /// <summary>
        /// sqlserver 备份
        /// </summary>
        DbBackUp,

        /// <summary>
        ///  客户自定义字体
        /// </summary>
        CustomFonts,

        /// <summary>
        /// 客户自定义Js
        /// </summary>
        CustomJs,

        /// <summary>
        /// 客户自定义Css
        /// </summary>
        CustomCss,

        /// <summary>
        /// 拷贝start等JS文件到模板
        /// </summary>
        CopyToTemplate,

        /// <summary>
        /// 所有JOB
        /// </summary>
        AllJobs,

        /// <summary>
        /// 单个job
        /// </summary>
        Job,

        /// <summary>
        /// 所有工作流定义表达式
        /// </summary>
        AllWorkFlows,

        /// <summary>
        /// 单个工作流定义表达式
        /// </summary>
        WorkFlow,

        /// <summary>
        /// FrameFlow is 36, just after WorkFlow (35).
        /// </summary>
        FrameFlow,

        /// <summary>
        /// 初始化/网络版容器
        /// </summary>
        InitNetWin,

        /// <summary>
        /// RawFileScript is 38, between InitNetWin (37) and AllConnector (39).
        /// </summary>
        RawFileScript,

        /// <summary>
        /// 初始化所有外部连接器
        /// </summary>
        AllConnector,

        /// <summary>
        /// 单个外部连接器
        /// </summary>
        Connector,

        /// <summary>
        /// 同步地址簿连接器https://developer.feishu.cn/document/ukTMukTMukTM/uETOyYjLxkjM24SM5IjN
        /// </summary>
        SynAddressBook,

        /// <summary>
        /// 所有动态pickList
        /// </summary>
        AllPickList,

        /// <summary>
        /// 单个动态pickList
        /// </summary>
        PickList,

        /// <summary>
        /// 初始化网站共通配置 - 支持 zh-cn en-us 和 繁体中文
        /// </summary>
        WinConfigCommon,
        /// <summary>
        /// 初始化移动端网络版容器 Init_MobiNetWin.js
        /// </summary>
        InitMobiNetWin,
        /// <summary>
        /// InitWebApp, InitElectron and AppWebSocket are 46, 47 and 48.
        /// </summary>
        InitWebApp,
        InitElectron,
        AppWebSocket,

        /// <summary>
        /// 生成 pull plugin
        /// </summary>
        PluginCode,

        /// <summary>
        /// CopyWebJsCss is 50, the highest value. The trailing comma is legal C#.
        /// </summary>
        CopyWebJsCss,

        /// <summary>
        /// The page currently selected, before it is narrowed to Form, FreePage or Report by its
        /// key_type (51).
        /// </summary>
        OnlyCurSelect,
    }
}
