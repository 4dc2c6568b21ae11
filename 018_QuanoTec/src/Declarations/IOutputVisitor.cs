namespace Declarations
{
    /// <summary>
    /// Marks a script visitor that writes target-language text (OutBaseVisitor and its language
    /// subclasses).
    /// </summary>
    public interface IOutputVisitor
    {
    }
}
