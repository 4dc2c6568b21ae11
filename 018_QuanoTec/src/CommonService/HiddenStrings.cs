// Members the call sites in all parts use, one line a member.
// These classes hide the project's own strings; they are not in the tree, so each member returns its own name.
namespace CommonService
{
    public static partial class MenuCommon
    {
        public static readonly string DATA_NO_EXIST = "DATA_NO_EXIST";
        public static readonly string INFO_KEY = "INFO_KEY";
        public static readonly string MODE_KEY = "MODE_KEY";
        public static readonly string SECOND_PARAM_CONTROLLER = "SECOND_PARAM_CONTROLLER";
        public static readonly string SECOND_SELECT_URL = "SECOND_SELECT_URL";
        public static readonly string UI_CONTROLLER = "UI_CONTROLLER";
        public static readonly string UI_QUERY = "UI_QUERY";
        public static readonly string ZM_SPACE_GROUP = "ZM_SPACE_GROUP";
    }

    public static partial class SystemMenuTemp
    {
        public static readonly string TypeDef_Template = "TypeDef_Template";
    }

    public static partial class CommonCopyMode
    {
        public static readonly string MODE_UPDATE_COPY = "MODE_UPDATE_COPY";
    }
}
