using System.Collections.Generic;
using TalreVia.Expressions;

namespace TalreVia
{
    /// <summary>
    /// 接收语法树写出的 SQL 片段。
    /// </summary>
    public interface ISqlVisitor
    {
        void Sql(string sql);
        void Space();
        void NamedVariable(string varName);
        void PositionedVariable(int index);
        void UserFunction(Expressions.Function.BaseFunction userFunction);
        void VisitConstant(Constant constantExpression);
        void Table(string name);
        void TableOriginal(string name);
        void Column(string table, string name, bool iAmSure);
        void Column(IList<string> tables, string name);
        void ColumnOriginal(string table, string name, bool iAmSure);
        /// <summary>
        /// 需要输出的子句
        /// </summary>
        RequiredClause ClauseFlag { get; }
    }
}
