// Members the call sites in all parts use, one line a member.
// These classes hide the project's own strings; they are not in the tree, so each member returns its own name.
namespace QuanoTec.Sys.Service
{
    public static partial class LangID
    {
        public static readonly string cbkb = "cbkb";
        public static readonly string cgne = "cgne";
        public static readonly string cgnf = "cgnf";
        public static readonly string cgng = "cgng";
        public static readonly string cgnh = "cgnh";
        public static readonly string chhb = "chhb";
        public static readonly string chic = "chic";
        public static readonly string chku = "chku";
        public static readonly string chkv = "chkv";
    }
}
