namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// Inherit is 0, so an unset generate type means Inherit.
    /// </summary>
    public enum GenerateTypeEnum
    {
        /// <summary>
        /// 按类继承树按结点自动生成模型文件
        /// </summary>
        Inherit,

        /// <summary>
        /// 单页面自动生成
        /// </summary>
        SinglePage,

        /// <summary>
        /// 多页面自动生成
        /// </summary>
        MutiPage,

        /// <summary>
        /// 多页面自动生成，无Vue支持
        /// </summary>
        MutiPageNoVue,
    }
}
