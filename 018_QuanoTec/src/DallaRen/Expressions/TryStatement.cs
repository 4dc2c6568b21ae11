/*
 * An exception-handling statement with a guarded Body, a Catch part held in a StatementWrapper and
 * a Finally part typed as VariableDeclaration.
 */
using System;
using System.Diagnostics;
using Storage;
using Utilities;

namespace DallaRen.Expressions
{
    /// <summary>
    /// 异常处理
    /// </summary>
    [Serializable()]
    public class TryStatement : Statement
    {
        /// <summary>
        /// All three parts start unset and are assigned after construction through their internal
        /// setters.
        /// </summary>
        internal TryStatement()
        {
        }

        /// <summary>
        /// 代码块
        /// </summary>
        internal Statement Body
        {
            get;
            set;
        }

        /// <summary>
        /// 捕捉代码块
        /// </summary>
        internal StatementWrapper Catch
        {
            get;
            set;
        }

        /// <summary>
        /// finally代码块
        /// </summary>
        internal VariableDeclaration Finally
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
