// Members the call sites in all parts use, one line a member.
// These classes hide the project's own strings; they are not in the tree, so each member returns its own name.
namespace com.jalvanix.ixritec.appcom.common.helper
{
    public static partial class C_TableFields
    {
        public static readonly string DATA = "DATA";
        public static readonly string NAME = "NAME";
        public static readonly string SNO = "SNO";
        public static readonly string SORT = "SORT";
    }

    public static partial class C_TipsLang
    {
        public static readonly string ERR_23 = "ERR_23";
        public static readonly string TIPS_01 = "TIPS_01";
        public static readonly string TIPS_02 = "TIPS_02";
    }
}
