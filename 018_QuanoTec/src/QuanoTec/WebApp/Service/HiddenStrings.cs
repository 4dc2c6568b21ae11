// Members the call sites in all parts use, one line a member.
// These classes hide the project's own strings; they are not in the tree, so each member returns its own name.
namespace QuanoTec.WebApp.Service
{
    public static partial class BasicMessageSchema
    {
        public static readonly string End = "End";
        public static readonly string Head = "Head";
        public static readonly string LastEnd = "LastEnd";
        public static readonly string LineSymbol = "LineSymbol";
        public static readonly string Quotes = "Quotes";
        public static readonly string QuotesHead = "QuotesHead";
        public static readonly string RightBracket = "RightBracket";
        public static readonly string SpaceSymbol = "SpaceSymbol";
    }

    public static partial class ViewImportType
    {
        public static readonly string AppNode = "AppNode";
        public static readonly string DotChar = "DotChar";
        public static readonly string EqualChar = "EqualChar";
        public static readonly string FreePageMark = "FreePageMark";
        public static readonly string FreePageNode = "FreePageNode";
        public static readonly string GenDefaultImgNoApp = "GenDefaultImgNoApp";
        public static readonly string PageFileMark = "PageFileMark";
        public static readonly string UrlArgsChar = "UrlArgsChar";
    }

    public static partial class AppConfig
    {
        public static readonly string CheckError = "CheckError";
        public static readonly string CheckResultName = "CheckResultName";
        public static readonly string DefaultImgName = "DefaultImgName";
        public static readonly string LoggerCode = "LoggerCode";
        public static readonly string PKeyName = "PKeyName";
        public static readonly string UrlName = "UrlName";
    }

    public static partial class BasicSchemaField
    {
        public static readonly string FunType = "FunType";
        public static readonly string FunTypeName = "FunTypeName";
        public static readonly string JSON = "JSON";
        public static readonly string References = "References";
    }

    public static partial class BasicSchemaNo
    {
        public static readonly string Bill = "Bill";
        public static readonly string BillAlias = "BillAlias";
        public static readonly string BillName = "BillName";
        public static readonly string ModelTable = "ModelTable";
        public static readonly string ModelTableAlias = "ModelTableAlias";
    }

    public static partial class AppCFCenter
    {
        public static partial class FilePath
        {
            public static readonly string Slash = "Slash";
            public static readonly string TestReferencesByAppPackage = "TestReferencesByAppPackage";
        }
    }

    public static partial class Runtime
    {
        public static readonly string SEED = "SEED";
    }

    public static partial class ZmLangRes
    {
        public static readonly string Data_Is_Modified = "Data_Is_Modified";
        public static readonly string File_Is_Required = "File_Is_Required";
        public static readonly string LoginKey_Is_Required = "LoginKey_Is_Required";
        public static readonly string MSG_FormatError = "MSG_FormatError";
    }

    public static partial class ZMFieldDefDefine
    {
        public static partial class FreePageNo
        {
            public static readonly string CodeString = "CodeString";
        }
        public static partial class IsLatest
        {
            public static readonly string CodeString = "CodeString";
        }
        public static partial class ReqSelfDef
        {
            public static readonly string CodeString = "CodeString";
        }
    }
}
