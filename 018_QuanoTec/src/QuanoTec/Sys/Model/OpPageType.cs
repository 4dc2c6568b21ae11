namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 基础操作页面类型 任意 列表 编辑 报表
    /// </summary>
    public enum OpPageType
    {
        /// <summary>
        /// All is 0, the default, and FreePage is 4.
        /// </summary>
        All = 0,

        List = 1,

        Edit = 2,

        Report = 3,

        FreePage=4,

        Add = 5,

        Window = 6,

        ReportList = 7,

        FormList = 8,

        ReportRow = 9,

        BrowseRow = 10,
    }
}
