/*
 * Represents object creation: the expression that names the type to create, its constructor
 * arguments and any explicit generic type arguments.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Storage;

namespace DallaRen.Expressions
{
    /// <summary>
    /// New 形式的表达式
    /// </summary>
    [Serializable()]
    public class NewExpression : Expression
        ,IHasGenerics
    {

        /// <summary>
        /// 参数
        /// </summary>
        internal List<Expression> Arguments
        {
            get;
            set;
        }

        /// <summary>
        /// 要创建的类型
        /// </summary>
        internal Expression TypeExpression
        {
            get;
            set;
        }

        /// <summary>
        /// The type to create is given as an Expression, not as a MemType. Arguments and Generics
        /// start as empty lists so the parser can append to them, and SetGenerics stays unset until
        /// it is assigned internally.
        /// </summary>
        internal NewExpression(Expression calle)
        {
            TypeExpression = calle;
            Arguments = new List<Expression>();
            Generics = new List<MemType>();
        }

        [DebuggerStepThrough()]
        internal override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// 泛型
        /// </summary>
        public List<MemType> Generics { get; set; }

        /// <summary>
        /// 设定泛型
        /// </summary>
        public List<Expression> SetGenerics { get; internal set; }
    }
}
