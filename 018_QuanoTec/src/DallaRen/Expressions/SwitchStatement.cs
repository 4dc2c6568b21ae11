/*
 * A switch statement made of the subject being tested, its case blocks in order and an optional
 * default body.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Storage;
using Utilities;

namespace DallaRen.Expressions
{
    /// <summary>
    /// Switch语句
    /// </summary>
    [Serializable()]
    public class SwitchStatement : Statement
    {
        /// <summary>
        /// 构造
        /// </summary>
        internal SwitchStatement()
        {
            // Cases starts empty and its setter is private, so code outside this class adds to
            // this list but cannot swap it for another one.
            Cases = new List<ExpressionBlock>();
        }

        [DebuggerStepThrough()]
        internal override void Accept(IStatementVisitor visitor)
        {
             visitor.Visit(this);
        }

        /// <summary>
        /// 表达式
        /// </summary>
        internal Statement Subject
        {
            get;
            set;
        }

        /// <summary>
        /// Case语句
        /// </summary>
        internal List<ExpressionBlock> Cases
        {
            get;
            private set;
        }


        /// <summary>
        /// 默认分支
        /// </summary>
        internal Statement DefaultBody
        {
            get;
            set;
        }
    }
}
