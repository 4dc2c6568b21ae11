// Members the call sites in all parts use, one line a member.
namespace QuanoTec.Tools.SoftInit
{
    public static class KeyNameType
    {
        public const int PairKeyName = 1;
    }
}
