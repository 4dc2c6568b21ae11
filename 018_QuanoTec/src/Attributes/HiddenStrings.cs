// Members the call sites in all parts use, one line a member.
// These classes hide the project's own strings; they are not in the tree, so each member returns its own name.
namespace Attributes
{
    public static partial class bhb
    {
        public static partial class bhc
        {
            public static readonly string axrg = "axrg";
            public static readonly string axti = "axti";
            public static readonly string aypk = "aypk";
            public static readonly string azcg = "azcg";
            public static readonly string azfz = "azfz";
            public static readonly string aziz = "aziz";
            public static readonly string bdke = "bdke";
        }
    }
}
