namespace Core
{
    /// <summary>
    /// The point in a generated page script at which a scope callback is asked to write.
    /// </summary>
    internal enum ScopeKind
    {
        Declare,
        Accumulate,
        Bind,
        Complete,
        Exists,
        BeforeChange,
        RowLoop,
        RowStart,
        RowEnd,
        AfterChange
    }
}
