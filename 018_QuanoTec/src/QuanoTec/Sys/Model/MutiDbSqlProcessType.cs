namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// mtb数据库 form list automatic 中的sql处理
    /// </summary>
    /// <remarks>
    /// 
    ///  多数据库form list automatic 中的sql处理数据库的处理方式
    /// </remarks>
    public enum MutiDbSqlProcessType
    {
        /// <summary>
        /// none is 0. genComScript (2) and genMutiSqls (3) are distinct values despite identical
        /// summaries.
        /// </summary>
        none,

        /// <summary>
        /// 字符串占位符转换
        /// </summary>
        strReplace,

        /// <summary>
        /// 生成与当前数据库脚本,将脚本写进数据库
        /// </summary>
        genComScript,

        /// <summary>
        /// 生成与当前数据库脚本,将脚本写进数据库
        /// </summary>
        genMutiSqls
    }
}
