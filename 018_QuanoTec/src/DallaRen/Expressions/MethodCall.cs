/*
 * Represents a call as one visited node, made of the Callee expression, its argument list and any
 * explicit generic type arguments.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Storage;

namespace DallaRen.Expressions
{
    /// <summary>
    /// 方法调用
    /// </summary>
    [Serializable()]
    public class MethodCall : Expression
        ,IHasGenerics
    {
        /// <summary>
        /// 构造
        /// </summary>
        internal MethodCall()
        {
            // Arguments and Generics start empty rather than null, so callers can append to them
            // directly. Callee and SetGenerics stay unset until they are assigned.
            Arguments = new List<Expression>();
            Generics = new List<MemType>();
        }

        /// <summary>
        /// 构造
        /// </summary>
        internal MethodCall(List<Expression> lst)
            : this()
        {
            // The items of lst are copied into the new Arguments list, so items later added to or
            // removed from lst do not change this call.
            Arguments.AddRange(lst);
        }

        /// <summary>
        /// 参数
        /// </summary>
        internal List<Expression> Arguments
        {
            get;
            set;
        }

        /// <summary>
        /// 泛型
        /// </summary>
        public List<MemType> Generics { get; set; }

        [DebuggerStepThrough()]
        internal override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// 调用
        /// </summary>
        internal Expression Callee
        {
            get;
            set;
        }

        /// <summary>
        ///  设定泛型
        /// </summary>
        public List<Expression> SetGenerics { get; internal set; }
    }


}
