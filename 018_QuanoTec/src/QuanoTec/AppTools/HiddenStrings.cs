// Members the call sites in all parts use, one line a member.
// These classes hide the project's own strings; they are not in the tree, so each member returns its own name.
namespace QuanoTec.AppTools
{
    public static partial class ConstString
    {
        public static readonly string CfgDbName = "CfgDbName";
        public static readonly string CSHAPE_LOG_1 = "CSHAPE_LOG_1";
        public static readonly string CSHAPE_LOG_2 = "CSHAPE_LOG_2";
        public static readonly string CSHAPE_LOG_3 = "CSHAPE_LOG_3";
        public static readonly string CSHAPE_LOG_4 = "CSHAPE_LOG_4";
        public static readonly string CSHAPE_LOG_5 = "CSHAPE_LOG_5";
        public static readonly string CSHAPE_LOG_6 = "CSHAPE_LOG_6";
        public static readonly string DbFileExtension = "DbFileExtension";
        public static readonly string DefaultFirstSpace = "DefaultFirstSpace";
        public static readonly string FIELD_NO = "FIELD_NO";
        public static readonly string Field_ScriptCSharpCode = "Field_ScriptCSharpCode";
        public static readonly string Field_ScriptJsCode = "Field_ScriptJsCode";
        public static readonly string Field_ScriptMethodCode = "Field_ScriptMethodCode";
        public static readonly string Field_ScriptTypeType = "Field_ScriptTypeType";
        public static readonly string File_FormulaPropertyTreeFile = "File_FormulaPropertyTreeFile";
        public static readonly string File_RunTimeScriptMethodTreeFile = "File_RunTimeScriptMethodTreeFile";
        public static readonly string FileEncoding_GB2312 = "FileEncoding_GB2312";
        public static readonly string NameChange_field = "NameChange_field";
        public static readonly string OpPackageName = "OpPackageName";
        public static readonly string Sql_No = "Sql_No";
        public static readonly string SqlQuote = "SqlQuote";
        public static readonly string SqlQuoteAnd = "SqlQuoteAnd";
        public static readonly string VM_BillType_MainTab = "VM_BillType_MainTab";
        public static readonly string VM_GroupName = "VM_GroupName";
        public static readonly string VM_NameSep = "VM_NameSep";
        public static readonly string VM_NameSep2 = "VM_NameSep2";
        public static readonly string VM_NameSep3 = "VM_NameSep3";
    }

    public static partial class RStrCore
    {
        public static readonly string Code_Sln = "Code_Sln";
        public static readonly string PACK_CFG_FILENAME = "PACK_CFG_FILENAME";
        public static readonly string PACK_CFG_ORIGINAL = "PACK_CFG_ORIGINAL";
        public static readonly string PACK_CFG_PACKAGETYPE = "PACK_CFG_PACKAGETYPE";
        public static readonly string PACK_CFG_PACKAGETYPE_VALUE = "PACK_CFG_PACKAGETYPE_VALUE";
    }

    public static partial class FName
    {
        public static readonly string Folder_Icon_Me = "Folder_Icon_Me";
        public static readonly string Folder_StaticDesktop = "Folder_StaticDesktop";
    }

    public static partial class YCBoolStr
    {
        public static readonly string FalseStr = "FalseStr";
        public static readonly string TrueStr = "TrueStr";
    }

    public static partial class MyGlobal
    {
        public static readonly string DefaultSpliter = "DefaultSpliter";
        public static readonly string DefaultString = "DefaultString";
    }

    public static partial class ClientCallServer
    {
        public static readonly string AppCode = "AppCode";
        public static readonly string CategoryCode = "CategoryCode";
    }

    public static partial class Null
    {
        public static readonly string NullString = "NullString";
    }

    public static partial class FilterSet
    {
        public static readonly string zipFilter = "zipFilter";
    }

    public static partial class RegSoftInfo
    {
        public static readonly string File_key_default = "File_key_default";
    }

    public static partial class WMODE
    {
        public static readonly string FA = "FA";
    }
}
