// Members the call sites in all parts use, one line a member.
// These classes hide the project's own strings; they are not in the tree, so each member returns its own name.
namespace QuanoTec.Sys.GenCode
{
    public static partial class GenUILinkedType
    {
        public static readonly string column = "column";
    }
}
