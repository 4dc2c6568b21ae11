namespace TalreVia
{
    /// <summary>
    /// 参数值转换方式（调用处未使用具体成员）。
    /// </summary>
    public enum SqlParamConvertType
    {
    }
}
