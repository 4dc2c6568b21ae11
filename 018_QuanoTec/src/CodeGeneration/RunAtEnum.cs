namespace CodeGeneration
{
    /// <summary>
    /// Values for SysSetForm.RunAt, which is stored as an int. 0 is a main page (SysSetForm.IsMainPage);
    /// 1 is the value the designer and LoadGenData treat as a sub-page opened over its parent.
    /// </summary>
    internal static class RunAtEnum
    {
        internal const int Dialog = 1;
        internal const int Server = 2;
    }
}
