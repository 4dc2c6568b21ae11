/*
 * Represents access to a member of a target, pairing the expression being accessed with the member
 * expression applied to it. The summary describes this as a field or array access.
 */
using System;
using System.Diagnostics;
using Storage;

namespace DallaRen.Expressions
{
    /// <summary>
    /// 域或者数组
    /// </summary>
    [Serializable()]
    public class MemberExpression : Expression
    {
        /// <summary>
        /// Target is the object side and Member the expression applied to it; neither is checked
        /// here.
        /// </summary>
        internal MemberExpression(Expression objCaller, Expression expr)
        {
            Target = objCaller;
            Member = expr;
        }

        /// <summary>
        /// 调用者
        /// </summary>
        internal Expression Target
        {
            get;
            set;
        }

        /// <summary>
        /// 成员表达式
        /// </summary>
        internal Expression Member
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
