using System;

namespace DallaRen.Expressions
{
    /// <summary>
    /// 一元运算的种类。
    /// </summary>
    public enum UnaryExpressionType
    {
        TypeOf,
        New,
        Not,
        Negate,
        Positive,
        PrefixPlusPlus,
        PrefixMinusMinus,
        PostfixPlusPlus,
        PostfixMinusMinus,
        Delete,
        Void,
        Inv
    }
}
