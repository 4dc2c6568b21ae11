namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 列表中标准操作类型
    /// </summary>
    public enum ListCommonSysOperateType
    {
        /// <summary>
        /// None is 0 and the others are 3, 5, 7 and 8, so 1, 2, 4 and 6 match no member.
        /// </summary>
        None,

        /// <summary>
        /// 详情 编辑 刷新等
        /// </summary>
        Top = 3,

        /// <summary>
        /// 详情 | 编辑 刷新
        /// </summary>
        Both = 5,

        /// <summary>
        /// 详情/编辑在行内，pc上刷新放在Top
        /// </summary>
        MobiInLinePcTop = 7,

        /// <summary>
        /// 详情 编辑都在行内，pc上刷新放在Top
        /// </summary>
        InLineAndPcTop = 8

    }
}
