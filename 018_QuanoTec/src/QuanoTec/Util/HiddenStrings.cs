// Members the call sites in all parts use, one line a member.
// These classes hide the project's own strings; they are not in the tree, so each member returns its own name.
namespace QuanoTec.Util
{
    public static partial class StaticVars
    {
        public static readonly string amp = "amp";
        public static readonly string desc = "desc";
        public static readonly string doubleQuotes = "doubleQuotes";
        public static readonly string Empty = "Empty";
        public static readonly string fname = "fname";
        public static readonly string from = "from";
        public static readonly string ftitle = "ftitle";
        public static readonly string fvalue = "fvalue";
        public static readonly string fvaluetype = "fvaluetype";
        public static readonly string GeneratedSites = "GeneratedSites";
        public static readonly string GetFreePageDefineErr = "GetFreePageDefineErr";
        public static readonly string href = "href";
        public static readonly string isenable = "isenable";
        public static readonly string iseqv = "iseqv";
        public static readonly string like = "like";
        public static readonly string middleLine = "middleLine";
        public static readonly string name = "name";
        public static readonly string opencolumn = "opencolumn";
        public static readonly string opencolumntype = "opencolumntype";
        public static readonly string openidname = "openidname";
        public static readonly string openlimit = "openlimit";
        public static readonly string openparams = "openparams";
        public static readonly string opensql = "opensql";
        public static readonly string opentable = "opentable";
        public static readonly string queryParamslist = "queryParamslist";
        public static readonly string questMark = "questMark";
        public static readonly string rowvalue = "rowvalue";
        public static readonly string select = "select";
        public static readonly string selectlimit = "selectlimit";
        public static readonly string selecttop = "selecttop";
        public static readonly string singleQuotes = "singleQuotes";
        public static readonly string sitedesc = "sitedesc";
        public static readonly string siteRootPath = "siteRootPath";
        public static readonly string sitetitle = "sitetitle";
        public static readonly string space = "space";
        public static readonly string src = "src";
        public static readonly string url = "url";
        public static readonly string views = "views";
        public static readonly string vue = "vue";
        public static readonly string where = "where";
    }
}
