namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 统计表中的树结构组类型
    /// </summary>
    public enum ReportTypeEnum
    {
        /// <summary>
        /// 静态树
        /// </summary>
        Default,

        /// <summary>
        /// 静态树，无需外部参数
        /// </summary>
        Component,

        /// <summary>
        /// 动态树
        /// </summary>

        Window,
    }
}
