namespace QuanoTec.Sys.Core.Report
{
    public enum ReportRenderType
    {
        /// <summary>
        /// 操作结果
        /// </summary>
        HTML,

        /// <summary>
        /// 显示数据到页面
        /// </summary>
        JSON,

        /// <summary>
        /// 输出为Excel文件
        /// </summary>
        EXCEL,

        /// <summary>
        /// CSV is 3, XML 4 and Chart 5, in declaration order.
        /// </summary>
        CSV,

        XML,

        Chart
    }
}
