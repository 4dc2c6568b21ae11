/*
 * A return statement that holds the expression whose value is returned.
 */
using System;
using System.Diagnostics;
using Storage;

namespace DallaRen.Expressions
{
    /// <summary>
    /// 返回语句
    /// </summary>
    [Serializable()]
    public class ReturnStatement : Statement
    {
        /// <summary>
        /// 返回值表达式
        /// </summary>
        internal Expression Value
        {
            get;
            set;
        }

        /// <summary>
        /// The parameterless constructor leaves Value null, so visitors must handle a return that
        /// has no value expression.
        /// </summary>
        internal ReturnStatement()
        {
 
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="exp"></param>
        internal ReturnStatement(Expression exp)
        {
            Value = exp;
        }

        [DebuggerStepThrough()]
        internal override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
