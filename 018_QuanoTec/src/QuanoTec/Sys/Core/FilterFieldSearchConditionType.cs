/*
 * NA is 0 and therefore the default; Start, End and Or follow as 1 to 3.
 */
namespace QuanoTec.Sys.Core
{
    /// <summary>
    /// 列表搜索栏目中输入框，进行范围匹配参数约束
    /// </summary>
    public enum FilterFieldSearchConditionType
    {
        NA,
        Start,
        End,
        Or
    }
}
