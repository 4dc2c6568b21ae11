namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 统计类型
    /// </summary>
    public enum StatisticsType
    {
        None,
        NA,
        COUNT,
        MAX,
        MIN,
        AVE
    }
}
