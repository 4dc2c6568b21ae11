/*
 * Parse-tree node for a with statement, pairing a target expression with a body and dispatched
 * through Accept to the statement visitor.
 */
using System;
using Storage;

namespace DallaRen.Expressions
{
    [Serializable]
    public class WithStatement : Statement
    {
        internal Statement Body { get; set; }

        internal Expression Target { get; set; }

        internal WithStatement(Expression a, Statement b)
        {
            this.Body = b;
            this.Target = a;
        }

        internal override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }

    }
}
