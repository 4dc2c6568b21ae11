namespace CodeGeneration
{
    /// <summary>
    /// Values for SysFreePage.FreeType, which is stored as an int. 0 is the plain page that the
    /// designer lists and SysFreePageController gives its default script type.
    /// </summary>
    internal static class FreeTypeEnum
    {
        internal const int None = 0;
    }
}
