/*
 * Statement node for a block. Its child statements are kept in order in a LinkedList that starts
 * empty, and Accept passes the node to the visitor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Storage;

namespace DallaRen.Expressions
{
    [Serializable]
    public class BlockStatement : Statement
    {
        private LinkedList<Statement> statements;

        internal LinkedList<Statement> GetStatements()
        {
            return statements;
        }

        internal void SetStatements(LinkedList<Statement> value)
        {
            statements = value;
        }

        internal BlockStatement()
        {
            SetStatements(new LinkedList<Statement>());
        }

        [DebuggerStepThrough]
        internal override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
