/*
 * Statement node for a break, with no label or other state; Accept only dispatches it to the
 * visitor.
 */
using System;
using System.Diagnostics;
using Storage;

namespace DallaRen.Expressions
{
    [Serializable]
    public class BreakStatement : Statement
    {
        [DebuggerStepThrough]
        internal override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }

        public BreakStatement()
        {
        }
    }
}
