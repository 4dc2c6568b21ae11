namespace CodeGeneration
{
    /// <summary>
    /// Values for SysFreePage.ScriptType, which is stored as an int. VmsCode is the script type
    /// SysFreePageController.SetModel gives a plain page (FreeType 0) that has no load script.
    /// </summary>
    internal static class GeneratorServiceTypeEnum
    {
        internal const int VmsCode = 5;
    }
}
