/*
 * Expression node holding an ordered list of expressions and an optional label. Accept dispatches
 * it to a statement visitor.
 */
using System;
using System.Collections.Generic;
using Storage;

namespace DallaRen.Expressions
{
    [Serializable]
    public class Annotation : Expression
    {
        private List<Expression> expressions;
        private string label;

        internal Annotation()
        {
            SetExpressions(new List<Expression>());
        }

        internal Annotation(List<Expression> expressions) : this()
        {
            // Entries are copied into the fresh list made by the parameterless constructor, so
            // later changes to the caller's list do not reach this node.
            GetExpressions().AddRange(expressions);
        }

        internal List<Expression> GetExpressions()
        {
            return expressions;
        }

        internal void SetExpressions(List<Expression> value)
        {
            expressions = value;
        }

        internal override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }

        internal string GetLabel()
        {
            return label;
        }

        internal void SetLabel(string value)
        {
            label = value;
        }
    }
}
