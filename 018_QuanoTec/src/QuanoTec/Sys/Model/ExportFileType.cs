namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 导出文件类型
    /// </summary>
    public enum ExportFileType
    {
        /// <summary>
        /// Word is 0, the default export type.
        /// </summary>
        Word,
        Md,
        Json,
        Mind,
        Excel
    }
}
