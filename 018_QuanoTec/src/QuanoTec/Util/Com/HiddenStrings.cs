// Members the call sites in all parts use, one line a member.
// These classes hide the project's own strings; they are not in the tree, so each member returns its own name.
namespace QuanoTec.Util.Com
{
    public static partial class Yuyan
    {
        public static partial class Instance
        {
            public static readonly string sys_dir_notexist = "sys_dir_notexist";
        }
    }
}
