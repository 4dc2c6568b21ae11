using System;
using Storage;

namespace DallaRen.Expressions
{
    [Serializable]
    public class VariableDeclarationStatement : Statement
    {
        internal bool IsConstant { get; set; }

        internal string VariableName { get; set; }

        internal Expression Initializer { get; set; }

        /// <summary>
        /// Double dispatch: hands this node to the visitor's overload for variable declarations.
        /// </summary>
        internal override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }

        internal MemType Type { get; set; }
    }
}
