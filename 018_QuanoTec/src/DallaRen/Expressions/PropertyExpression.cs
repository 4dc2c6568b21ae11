using System;
using System.Diagnostics;
using Storage;
using Utilities;

namespace DallaRen.Expressions
{
    /// <summary>
    /// 属性标识符
    /// </summary>
    [Serializable()]
    public class PropertyExpression : Identifier, IPropertyNode
    {
        /// <summary>
        /// An identifier used in property position, with the name kept by the Identifier base.
        /// </summary>
        internal PropertyExpression(string name)
            : base(name)
        {
        }

        [DebuggerStepThrough()]
        internal override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
