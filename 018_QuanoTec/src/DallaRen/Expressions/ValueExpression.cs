/*
 * A literal value stored as an object, together with the TypeCode that says how the value is to be
 * treated.
 */
using System;
using System.Diagnostics;
using System.Linq.Expressions;
using Storage;

namespace DallaRen.Expressions
{
    /// <summary>
    /// 值表达式
    /// </summary>
    [Serializable()]
    public class ValueExpression : Expression
    {

        internal ValueExpression(object value, TypeCode type)
        {
            _value = value;
            _type = type;
        }

        /// <summary>
        /// 值
        /// </summary>
        internal object Value
        {
            get { return _value; }
            set { _value = value; }
        }
        private object _value;

        /// <summary>
        /// 值的类型
        /// </summary>
        internal TypeCode Code3()
        {
            // Code3 returns the same TypeCode as the Code property.
            return Code;
        }

        internal TypeCode Code
        {
            get { return _type; }
            set { _type = value; }
        }
        private TypeCode _type;

        [DebuggerStepThrough()]
        internal override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// Prints only the ToString of the value, without its type code, so Value must be non-null
        /// here.
        /// </summary>
        public override string ToString()
        {
            return Value.ToString();
        }
    }
}
