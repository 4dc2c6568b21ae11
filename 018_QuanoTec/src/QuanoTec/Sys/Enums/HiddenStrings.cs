// Members the call sites in all parts use, one line a member.
// These classes hide the project's own strings; they are not in the tree, so each member returns its own name.
namespace QuanoTec.Sys.Enums
{
    public static partial class EditTalkResource
    {
        public static readonly string NoneData = "NoneData";
    }

    public static partial class ApplicationConstant
    {
        public static readonly string ResourceSetting = "ResourceSetting";
    }
}
