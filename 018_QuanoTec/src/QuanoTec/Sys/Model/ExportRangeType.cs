namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 导出数据范围
    /// </summary>
    public enum ExportRangeType
    {
        /// <summary>
        /// 全部
        /// </summary>
        All,

        /// <summary>
        /// 软件开发人员创建的数据
        /// </summary>
        UserCreate,

        /// <summary>
        /// Another name the callers use for UserCreate.
        /// </summary>
        Create = UserCreate
    }
}
