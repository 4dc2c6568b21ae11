namespace TalreVia.Expressions.Variables
{
    /// <summary>
    /// 名称能否解析到某表或某列的判断结果。
    /// </summary>
    public enum NameResolverResult
    {
        No,
        Maybe,
        Yes,
        MustBe
    }
}
