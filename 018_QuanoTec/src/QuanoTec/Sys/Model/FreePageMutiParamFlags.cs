namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 支持继续增加二进制位
    /// </summary>
    [System.Flags]
    public enum FreePageMutiParamFlags
    {
        /// <summary>
        /// old 文本
        /// </summary>
        None = 0x1,

        /// <summary>
        /// 导出数据为Excel的xlsx为文件
        /// </summary>
        ExportExcel = 0x10000,

        /// <summary>
        /// These bits match MutiParamFlags. None here is 0x1, not 0, so
        /// default(FreePageMutiParamFlags) matches no member.
        /// </summary>
        Grouped = 0x10,

        Nested = 0x100,

        Repeated = 0x1000,
        
        
    }
}
