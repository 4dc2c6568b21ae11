// Members the call sites in all parts use, one line a member.
// These classes hide the project's own strings; they are not in the tree, so each member returns its own name.
namespace QuanoTec.Sys.Core
{
    public static partial class LnFld
    {
        public static readonly string ColName = "ColName";
        public static readonly string DhDbUUID = "DhDbUUID";
        public static readonly string IsPrimary = "IsPrimary";
        public static readonly string IsRequire = "IsRequire";
        public static readonly string NAME = "NAME";
        public static readonly string PageName = "PageName";
        public static readonly string Precision = "Precision";
        public static readonly string Scale = "Scale";
        public static readonly string sno = "sno";
        public static readonly string spexpressionArgString = "spexpressionArgString";
        public static readonly string sptype = "sptype";
        public static readonly string TableName = "TableName";
        public static readonly string tableName = "tableName";
    }

    public static partial class LngCons
    {
        public static readonly string CsEmpty = "CsEmpty";
    }

    public static partial class GenConst
    {
        public static readonly string appCategoryRoomID = "appCategoryRoomID";
    }

    public static partial class ApplicationLocation
    {
        public static readonly string BeltanixTemplatePath = "BeltanixTemplatePath";
        public static readonly string ControllerExt = "ControllerExt";
        public static readonly string DaoExt = "DaoExt";
        public static readonly string FlowExt = "FlowExt";
        public static readonly string UtilExt = "UtilExt";
    }
}
