/*
 * A regular-expression literal, held as its pattern text and an optional options string, both kept
 * exactly as they were given.
 */
using System;
using System.Diagnostics;
using Storage;

namespace DallaRen.Expressions
{
    /// <summary>
    /// 正则表达式
    /// </summary>
    [Serializable()]
    public class RegexpExpression : Expression
    {
        internal RegexpExpression(string value)
        {
            Pattern = value;
        }

        /// <summary>
        /// The options string is stored unparsed. With the one-argument constructor, Options stays
        /// null.
        /// </summary>
        internal RegexpExpression(string value,string regOption)
            : this(value)
        {
            Options = regOption;
        }


        internal string Pattern
        {
            get;
            set;
        }

        internal string Options
        {
            get;
            set;
        }

        [DebuggerStepThrough()]
        internal override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
