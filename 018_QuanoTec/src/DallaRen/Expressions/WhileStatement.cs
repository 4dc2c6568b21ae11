/*
 * Parse-tree node for a while loop: the constructor stores the condition and body, and Accept
 * passes the node to the statement visitor's Visit overload.
 */
using System;
using Storage;

namespace DallaRen.Expressions
{
    [Serializable]
    public class WhileStatement : Statement
    {
        internal Expression Condition { get; set; }
        internal Statement Body { get; set; }

        internal WhileStatement(Expression a, Statement b)
        {
            this.Condition = a;
            this.Body = b;
        }

        internal override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
