// Members the call sites in all parts use, one line a member.
// These classes hide the project's own strings; they are not in the tree, so each member returns its own name.
namespace App.Common
{
    public static partial class BoInnerField
    {
        public static readonly string keyLabel = "keyLabel";
        public static readonly string keyValue = "keyValue";
    }
}
