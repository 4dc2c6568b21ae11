using DataAccess;
using Storage;
using DallaRen.Expressions;

namespace ActionRoutes
{
    /// <summary>
    /// 成员语句
    /// </summary>
    internal class MemberStatement : Statement
    {
        /// <summary>
        /// Visited as a plain Statement because of the cast. Method, Field, Property and
        /// ExposedMethod are separate slots that each start null.
        /// </summary>
        internal override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// 函数成员
        /// </summary>
        internal FunctionStatement Method { get; set; }

        /// <summary>
        /// 字段成员
        /// </summary>
        internal FieldDecl Field { get; set; }

        /// <summary>
        /// 属性成员
        /// </summary>
        internal PropertyDeclarationExpression Property { get; set; }

        /// <summary>
        /// 对外公开的函数成员
        /// </summary>
        public FunctionStatement ExposedMethod { get; internal set; }
    }
}
