using System;

namespace DallaRen.Expressions
{
    /// <summary>
    /// 赋值运算符。
    /// </summary>
    public enum AssignmentOperator
    {
        Assign,
        Multiply,
        Divide,
        Modulo,
        Add,
        Substract,
        ShiftLeft,
        ShiftRight,
        UnsignedRightShift,
        And,
        Or,
        XOr
    }
}
