namespace Core
{
    /// <summary>
    /// Which kind of master page MasterPageWriter generates.
    /// </summary>
    internal enum MasterToCodeType
    {
        DefaultMaster,
        ManageMaster,
        Portal
    }
}
