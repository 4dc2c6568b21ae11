namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 项目的调试级别
    /// </summary>
    public enum SysDebugLevel
    {
        Release,
        Debug
    }
}
