// Members the call sites in all parts use, one line a member.
// These classes hide the project's own strings; they are not in the tree, so each member returns its own name.
namespace QuanoTec.Cache
{
    public static partial class SuperField
    {
        public static readonly string alias = "alias";
        public static readonly string appAlias = "appAlias";
        public static readonly string appId = "appId";
        public static readonly string appIgnoreName = "appIgnoreName";
        public static readonly string appName = "appName";
        public static readonly string categoryAlias = "categoryAlias";
        public static readonly string categoryId = "categoryId";
        public static readonly string categoryIgnoreName = "categoryIgnoreName";
        public static readonly string categoryName = "categoryName";
        public static readonly string code = "code";
        public static readonly string description = "description";
        public static readonly string name = "name";
        public static readonly string packageFunList = "packageFunList";
        public static readonly string packageNo = "packageNo";
        public static readonly string pageExtend_dataSource = "pageExtend_dataSource";
        public static readonly string pageExtend_dealRequest = "pageExtend_dealRequest";
        public static readonly string permission = "permission";
        public static readonly string remark = "remark";
        public static readonly string root_scroller = "root_scroller";
        public static readonly string sort = "sort";
    }
}
