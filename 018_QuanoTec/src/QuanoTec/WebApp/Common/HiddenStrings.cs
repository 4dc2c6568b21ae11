// Members the call sites in all parts use, one line a member.
// These classes hide the project's own strings; they are not in the tree, so each member returns its own name.
namespace QuanoTec.WebApp.Common
{
    public static partial class SStatus
    {
        public static readonly string Design = "Design";
        public static readonly string Read = "Read";
        public static readonly string ReadList = "ReadList";
    }
}
