namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 脚本类型
    /// </summary>
    public enum ScriptCatagoryType
    {
        /// <summary>
        /// The members and values (0, 1, 2) match ConnectorCatagoryType.
        /// </summary>
        None,

        /// <summary>
        /// 设计文档
        /// </summary>
        Design,

        TableDesign
    }
}
