/*
 * Parse-tree node for a variable declaration, holding its name, optional initializer, constant
 * flag and declared MemType, and dispatching itself to the statement visitor through Accept.
 */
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

        internal override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }

        internal MemType Type { get; set; }

        /// <summary>
        /// 是否为声明（for 头部的初始化不是声明）
        /// </summary>
        internal bool Declared { get; set; } = true;

        /// <summary>
        /// Lets callers clear the default of true after construction.
        /// </summary>
        internal void SetDeclared(bool value)
        {
            Declared = value;
        }

        // 调用处使用的同义名
        internal void SetDeclaredType(MemType value) { Type = value; }
        /// <summary>
        /// Same effect as SetDeclaredType, since both overwrite Type.
        /// </summary>
        internal void SetType(MemType value) { Type = value; }

        /// <summary>
        /// A declaration without a value: it only names the variable and its type.
        /// </summary>
        internal bool IsDeclareOnly { get { return Initializer == null; } }
        /// <summary>
        /// True exactly when IsDeclareOnly is, that is, when Initializer is null.
        /// </summary>
        internal bool IsPrototype { get { return IsDeclareOnly; } }
    }
}
