/*
 * A unary operation that pairs an operator kind with its single operand expression.
 */
using System;
using System.Diagnostics;
using Storage;

namespace DallaRen.Expressions
{
    /// <summary>
    /// 一元表达式
    /// </summary>
    [Serializable()]
    public class UnaryExpression : Expression
    {
        /// <summary>
        /// The operator is the first constructor argument. Operator and Operand can both be
        /// replaced later through their setters without any check.
        /// </summary>
        internal UnaryExpression(UnaryExpressionType unaryType, Expression value)
        {
            _type = unaryType;
            _expression = value;
        }

        /// <summary>
        /// 操作数
        /// </summary>
        internal Expression Operand
        {
            get { return _expression; }
            set { _expression = value; }
        }
        private Expression _expression;

        /// <summary>
        /// 操作符
        /// </summary>
        internal UnaryExpressionType Operator
        {
            get { return _type; }
            set { _type = value; }
        }
        private UnaryExpressionType _type;

        [DebuggerStepThrough()]
        internal override void Accept(IStatementVisitor visitor)
        {
             visitor.Visit(this);
        }
    }
}
