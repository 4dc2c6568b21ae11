/*
 * Each flag sits four bits above the last, from 0x1 to 0x10000, and no member is 0.
 */
namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 支持继续增加二进制位
    /// </summary>
    [System.Flags]
    public enum MutiParamFlags
    {
        Single = 0x1,

        Grouped = 0x10,

        Nested = 0x100,

        Repeated = 0x1000,

        /// <summary>
        /// 导出数据为Excel的xlsx文件
        /// </summary>
        ExportExcel = 0x10000

    }

}
