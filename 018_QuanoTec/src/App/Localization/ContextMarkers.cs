namespace App.Localization
{
    /// <summary>
    /// Marks a script class constructor whose instances are resolved through it.
    /// </summary>
    internal interface IClassConstructor
    {
    }

    /// <summary>
    /// Marks a list that resolves names and the current database from the ambient context.
    /// </summary>
    internal interface IAccessControl
    {
    }

    /// <summary>
    /// Marks a script object that bridges to a host-side context.
    /// </summary>
    internal interface IBridgeContext
    {
    }
}
