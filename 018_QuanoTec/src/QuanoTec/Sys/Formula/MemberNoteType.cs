// Members the call sites in all parts use, one line a member.
namespace QuanoTec.Sys.Formula
{
    public enum MemberNoteType
    {
        Propertity = 0,
        Method = 1,
    }
}
