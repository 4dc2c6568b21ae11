namespace TalreVia
{
    /// <summary>
    /// 按记号类型建立语法树节点。
    /// </summary>
    public interface IExpressionBuilder
    {
        Expression BuildExpression(Antlr.Runtime.IToken token);
    }
}
