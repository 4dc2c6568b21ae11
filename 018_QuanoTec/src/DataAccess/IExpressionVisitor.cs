namespace DataAccess
{
    /// <summary>
    /// A walker over script expressions. Nodes call it through Storage.IStatementVisitor.
    /// </summary>
    public interface IExpressionVisitor
    {
    }
}
