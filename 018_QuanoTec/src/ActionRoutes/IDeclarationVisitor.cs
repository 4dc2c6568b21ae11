namespace ActionRoutes
{
    /// <summary>
    /// A walker over script declarations. Nodes call it through Storage.IStatementVisitor.
    /// </summary>
    public interface IDeclarationVisitor
    {
    }
}
