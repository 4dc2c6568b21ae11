/*
 * Root node of a whole script. It is a BlockStatement and differs only in dispatching itself to
 * the visitor as a Program.
 */
using System;
using System.Diagnostics;
using Storage;

namespace DallaRen.Expressions
{
    /// <summary>
    /// 整个脚本的根节点
    /// </summary>
    [Serializable()]
    public class Program : BlockStatement
    {
        [DebuggerStepThrough()]
        internal override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
