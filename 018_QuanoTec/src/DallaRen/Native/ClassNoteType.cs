namespace DallaRen.Native
{
    /// <summary>
    /// 类说明的种类。
    /// </summary>
    public enum ClassNoteType
    {
        Class,
        Interface,
        Enum
    }
}
