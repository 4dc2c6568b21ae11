/*
 * A throw statement whose Exception property holds the expression that gives the thrown value.
 */
using System;
using System.Diagnostics;
using Storage;

namespace DallaRen.Expressions
{
    /// <summary>
    /// 抛出异常
    /// </summary>
    [Serializable()]
    public class ThrowStatement : Statement
    {
        /// <summary>
        /// The value expression is the only input, and it is stored without a check.
        /// </summary>
        internal ThrowStatement(Expression value)
        {
            Exception = value;
        }

        /// <summary>
        /// 异常原因表达式
        /// </summary>
        internal Expression Exception
        {
            get;
            set;
        }

        [DebuggerStepThrough()]
        internal override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
