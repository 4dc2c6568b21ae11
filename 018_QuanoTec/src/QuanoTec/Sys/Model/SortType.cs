namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 排序方向
    /// </summary>
    public enum SortType
    {
        ASC,
        DESC
    }
}
