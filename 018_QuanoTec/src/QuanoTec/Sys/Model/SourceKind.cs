namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 母版页数据来源类型：数据表或视图
    /// </summary>
    public enum SourceKind
    {
        /// <summary>
        /// Table is 0, so a master without a view path reads as Table.
        /// </summary>
        Table,

        View
    }
}
