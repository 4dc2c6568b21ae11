using System;

namespace DallaRen.Expressions
{
    /// <summary>
    /// 二元运算的种类。
    /// </summary>
    public enum BinaryExpressionType
    {
        Unknown,
        And,
        Or,
        NotEqual,
        LesserOrEqual,
        GreaterOrEqual,
        Lesser,
        Greater,
        Equal,
        Minus,
        Plus,
        Modulo,
        Div,
        Times,
        Pow,
        BitwiseAnd,
        BitwiseOr,
        BitwiseXOr,
        Same,
        NotSame,
        LeftShift,
        RightShift,
        UnsignedRightShift,
        InstanceOf,
        In
    }
}
