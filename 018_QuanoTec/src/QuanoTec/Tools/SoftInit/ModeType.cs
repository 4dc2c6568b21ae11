// Members the call sites in all parts use, one line a member.
namespace QuanoTec.Tools.SoftInit
{
    public static class ModeType
    {
        public const int DB = 1;
        public const int RolePolicy = 0;
    }
}
