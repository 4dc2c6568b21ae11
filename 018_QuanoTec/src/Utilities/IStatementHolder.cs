using DallaRen.Expressions;

namespace Utilities
{
    /// <summary>
    /// A loop statement with an initialisation statement and a body.
    /// </summary>
    public interface IStatementHolder
    {
        Statement InitialisationStatement { get; set; }

        Statement Statement { get; set; }
    }

    /// <summary>
    /// An expression that names a property: an identifier or an indexer.
    /// </summary>
    public interface IPropertyNode
    {
    }
}
