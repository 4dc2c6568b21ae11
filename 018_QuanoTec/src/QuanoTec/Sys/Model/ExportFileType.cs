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
        Excel,

        // Lower-case names the callers use for the same types.
        word = Word,
        md = Md,
        json = Json
    }
}
