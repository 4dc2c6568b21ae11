namespace QuanoTec.Util
{
    /// <summary>
    /// Where a form runs, as stored in SysSetForm.RunAt. 0 marks a main page (SysSetForm treats RunAt 0 as one).
    /// </summary>
    public enum EnumRunModel
    {
        MainTab = 0,
    }
}
