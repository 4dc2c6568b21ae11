// Members the call sites in all parts use, one line a member.
// These classes hide the project's own strings; they are not in the tree, so each member returns its own name.
namespace QuanoTec.Sys.Model
{
    public static partial class PropConst
    {
        public static readonly string CONST_ADAPTPROJECTNAME = "CONST_ADAPTPROJECTNAME";
        public static readonly string CONST_ALIAS = "CONST_ALIAS";
        public static readonly string CONST_CONFIRMNEWASSWORD = "CONST_CONFIRMNEWASSWORD";
        public static readonly string CONST_CURRENTDATA = "CONST_CURRENTDATA";
        public static readonly string CONST_DBMASTERDATACOLUMNS = "CONST_DBMASTERDATACOLUMNS";
        public static readonly string CONST_DBQUERYSQL = "CONST_DBQUERYSQL";
        public static readonly string CONST_DBSOURCEID = "CONST_DBSOURCEID";
        public static readonly string CONST_DBVALUECOLUMNS = "CONST_DBVALUECOLUMNS";
        public static readonly string CONST_DEFAULTPROJECTID = "CONST_DEFAULTPROJECTID";
        public static readonly string CONST_DESC = "CONST_DESC";
        public static readonly string CONST_EXECTYPE = "CONST_EXECTYPE";
        public const string CONST_FIELDID = "CONST_FIELDID";
        public static readonly string CONST_HASH = "CONST_HASH";
        public static readonly string CONST_INTERVALSECONDS = "CONST_INTERVALSECONDS";
        public static readonly string CONST_ISSUPER = "CONST_ISSUPER";
        public const string CONST_KEY = "CONST_KEY";
        public static readonly string CONST_LINKNUM = "CONST_LINKNUM";
        public static readonly string CONST_LOGINSCRIPT = "CONST_LOGINSCRIPT";
        public static readonly string CONST_LOGINSCRIPTVALUES = "CONST_LOGINSCRIPTVALUES";
        public static readonly string CONST_LOSEDATE = "CONST_LOSEDATE";
        public static readonly string CONST_MAINSCRIPT = "CONST_MAINSCRIPT";
        public static readonly string CONST_MAINSCRIPTVALUES = "CONST_MAINSCRIPTVALUES";
        public static readonly string CONST_MESSAGESCRIPT = "CONST_MESSAGESCRIPT";
        public static readonly string CONST_MESSAGESCRIPTVALUES = "CONST_MESSAGESCRIPTVALUES";
        public const string CONST_NAME = "CONST_NAME";
        public static readonly string CONST_NEWDATA = "CONST_NEWDATA";
        public static readonly string CONST_PARAM = "CONST_PARAM";
        public static readonly string CONST_PASSWORD = "CONST_PASSWORD";
        public static readonly string CONST_QUERYDBSEARCHCONDITIONS = "CONST_QUERYDBSEARCHCONDITIONS";
        public const string CONST_RETURNCLASS = "CONST_RETURNCLASS";
        public static readonly string CONST_SCHEDULER = "CONST_SCHEDULER";
        public static readonly string CONST_SETID = "CONST_SETID";
        public static readonly string CONST_SETNAME = "CONST_SETNAME";
        public static readonly string CONST_SOCKETSERVER = "CONST_SOCKETSERVER";
        public static readonly string CONST_STRING = "CONST_STRING";
        public const string CONST_TYPE = "CONST_TYPE";
        public static readonly string CONST_USERID = "CONST_USERID";
        public static readonly string CONST_USERNAME = "CONST_USERNAME";
        public static readonly string CONST_VALUE = "CONST_VALUE";
        public static readonly string CONST_WebSOCKETEXECTYPE = "CONST_WebSOCKETEXECTYPE";
        public static readonly string CONST_WSENABLED = "CONST_WSENABLED";
        public static readonly string CONST_XG = "CONST_XG";
    }
}
