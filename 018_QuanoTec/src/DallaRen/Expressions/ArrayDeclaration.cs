/*
 * Expression node for an array literal that holds its elements in order as statements. The list
 * starts empty, and Accept hands the node to the visitor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Storage;

namespace DallaRen.Expressions
{
    [Serializable]
    public class ArrayDeclaration : Expression
    {
        private List<Statement> elements;

        internal List<Statement> GetElements()
        {
            return elements;
        }

        internal void SetElements(List<Statement> value)
        {
            elements = value;
        }

        internal ArrayDeclaration()
        {
            SetElements(new List<Statement>());
        }

        [DebuggerStepThrough]
        internal override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
