/*
 * Expression node that pairs a BinaryExpressionType with left and right operands. All three are
 * fixed at construction but can be replaced through the setters, and Accept dispatches the node to
 * the visitor.
 */
using System;
using System.Diagnostics;
using Core2;
using Storage;

namespace DallaRen.Expressions
{
    [Serializable]
    public class BinaryExpression : Expression
    {
        private Expression left;
        private Expression right;
        private BinaryExpressionType operatorType;

        /// <summary>
        /// No null checks are made here; a null operand only fails later, for example in ToString.
        /// </summary>
        internal BinaryExpression(BinaryExpressionType operatorType, Expression left, Expression right)
        {
            this.operatorType = operatorType;
            this.left = left;
            this.right = right;
        }

        internal Expression GetLeft()
        {
            return left;
        }

        internal void SetLeft(Expression value)
        {
            left = value;
        }

        internal Expression GetRight()
        {
            return right;
        }

        internal void SetRight(Expression value)
        {
            right = value;
        }

        internal BinaryExpressionType GetOperatorType()
        {
            return operatorType;
        }

        internal void SetOperatorType(BinaryExpressionType value)
        {
            operatorType = value;
        }

        [DebuggerStepThrough]
        internal override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override string ToString()
        {
            // Builds a debug string from the operator name, both operand strings and separators
            // held as resources. Throws NullReferenceException if either operand is null, since
            // ToString is called on them directly.
            return string.Concat(GetOperatorType().ToString(), ResourceKeys.apjt(), left.ToString(), ResourceKeys.anjm(), right.ToString(), ResourceKeys.aixb());
        }
    }
}
