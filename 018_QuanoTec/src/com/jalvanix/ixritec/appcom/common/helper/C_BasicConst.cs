// Members the call sites in all parts use, one line a member.
namespace com.jalvanix.ixritec.appcom.common.helper
{
    public static class C_BasicConst
    {
        public const bool FALSE_BOOL = false;
        public const bool TRUE_BOOL = true;
    }
}
