/*
 * None is 0, then Concat through Wrapped take 1 to 5.
 */
namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 字符运算类型
    /// </summary>
    public enum ColumnStringOperatorType
    {
        None = 0,

        Concat,

        Comma,

        Underline,

        Strike,

        Wrapped
    }
}
