namespace QuanoTec.Sys.Model
{
    public enum PackageFunTypeEnum
    {
        None,

        /// <summary>
        /// 脚本流程
        /// </summary>
        ScriptFlow,

        /// <summary>
        /// 脚本方法
        /// </summary>
        ScriptMethods,

        /// <summary>
        /// 并发js流程
        /// </summary>
        JsFlow,

        JsMethods,

        JsData,

        CssData,

        /// <summary>
        /// json config readme 等字符文件
        /// </summary>
        ConfigJson,

        ConfigPath,

        /// <summary>
        /// 详情
        /// </summary>
        MenuEdit,

        /// <summary>
        /// MenuEdit (9) and DesignConfig (10) differ from the same names in PackageSubFunType (21
        /// and 22), so convert by name, not by cast.
        /// </summary>
        DesignConfig
    }
}
