namespace CodeGeneration
{
    /// <summary>
    /// Which set of pages one step of the software initialisation builds
    /// (SoftInitTool.InitSingleConfig). The names are also parsed from request text, ignoring case.
    /// </summary>
    internal enum SingleConfigInitType
    {
        Department,
        Role,
        Message,
        WorkFlow,
        BillCodeType,
        SysParam,
        CenterFile
    }
}
