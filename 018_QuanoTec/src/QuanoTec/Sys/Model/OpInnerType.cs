namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 内部操作类型：如导入类或 导出类
    /// </summary>
    public enum OpInnerType
    {
        /// <summary>
        /// These are plain values, not bits, so Export | Import (3) names no member.
        /// </summary>
        None = 0,

        Export = 1,

        Import = 2
    }
}
