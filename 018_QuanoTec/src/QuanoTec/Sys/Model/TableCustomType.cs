namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 表自定义处理类型
    /// </summary>
    public enum TableCustomType
    {
        None,
        Insert,
        Update,
        Delete
    }
}
