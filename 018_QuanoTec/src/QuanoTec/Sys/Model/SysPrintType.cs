namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 打印方式
    /// </summary>
    public enum SysPrintType
    {
        none,
        html
    }
}
