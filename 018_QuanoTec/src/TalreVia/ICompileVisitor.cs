using TalreVia.Expressions;

namespace TalreVia
{
    /// <summary>
    /// 编译语法树时收集子查询与位置参数。
    /// </summary>
    public interface ICompileVisitor
    {
        void VisitQuery(QueryStatement statement);
        void VisitPositionedVariable(UserVariable variable);
    }
}
