/*
 * An identifier that names a property, and records what the property is used for and whether it is
 * the target of an assignment.
 */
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
        /// Only the name is passed on to Identifier; PropertyType and IsWrite keep their default
        /// values until they are set.
        /// </summary>
        internal PropertyExpression(string name)
            : base(name)
        {
        }

        /// <summary>
        /// 属性的用途，缺省为读取
        /// </summary>
        internal PropertyTypeEnum PropertyType;

        /// <summary>
        /// 是否为赋值目标
        /// </summary>
        internal bool IsWrite;

        [DebuggerStepThrough()]
        internal override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
