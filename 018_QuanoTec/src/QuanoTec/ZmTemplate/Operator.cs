namespace QuanoTec.ZmTemplate
{
    /// <summary>
    /// 表达式运算符；None 表示不是运算符
    /// </summary>
    public enum Operator
    {
        None,
        Plus,
        Minus,
        Times,
        Divided,
        Percent,
        LogicalOr,
        Or,
        LogicAnd,
        And,
        Equal,
        NotEqual,
        GreaterThan,
        GreaterThanOrEqual,
        LessThan,
        LessThanOrEqual,
        LeftParentheses,
        RightParentheses
    }
}
