// Members the call sites in all parts use, one line a member.
// These classes hide the project's own strings; they are not in the tree, so each member returns its own name.
namespace Core
{
    internal static partial class CodeSpaceUtil
    {
        internal const string BeginWrap0 = "BeginWrap0";
        internal const string BeginWrap1 = "BeginWrap1";
        internal const string EndWrap0 = "EndWrap0";
        internal const string EndWrap1 = "EndWrap1";
        internal const string F9_0CR0LF = "F9_0CR0LF";
        internal const string F9_0IMPORT = "F9_0IMPORT";
        internal const string Fd1286Key_appCode = "Fd1286Key_appCode";
        internal const string Fd1286Key_div = "Fd1286Key_div";
        internal const string Fd1286Key_Empty = "Fd1286Key_Empty";
        internal const string Fd1286Key_enum = "Fd1286Key_enum";
        internal const string Fd1286Key_EnUsLowLine = "Fd1286Key_EnUsLowLine";
        internal const string Fd1286Key_F9_0HT = "Fd1286Key_F9_0HT";
        internal const string Fd1286Key_NoCn = "Fd1286Key_NoCn";
        internal const string Fd1286Key_person_01 = "Fd1286Key_person_01";
        internal const string Fd1286Key_QinShaoNianForm_d016 = "Fd1286Key_QinShaoNianForm_d016";
        internal const string Fd1286Key_render = "Fd1286Key_render";
        internal const string Fd1286Key_sys_colNotNullLower = "Fd1286Key_sys_colNotNullLower";
        internal const string Fd1286Key_sys_data_type = "Fd1286Key_sys_data_type";
        internal const string Fd1286Key_sys_import_excel = "Fd1286Key_sys_import_excel";
        internal const string Fd1286Key_sys_picklistcolnm = "Fd1286Key_sys_picklistcolnm";
        internal const string Fd1286Key_V_5 = "Fd1286Key_V_5";
        internal const string Fd1286Key_YesCn = "Fd1286Key_YesCn";
        internal const string Fd1286Key_ZhCnLowLine = "Fd1286Key_ZhCnLowLine";
        internal const string NextIsEndWrap0 = "NextIsEndWrap0";
        internal const string NextIsEndWrap1 = "NextIsEndWrap1";
        internal const string PreMark = "PreMark";
        internal const string PreMarkNotLine = "PreMarkNotLine";
        internal const string PrepareKey1_Action = "PrepareKey1_Action";
        internal const string PrepareKey1_Page = "PrepareKey1_Page";
        internal const string PrepareKey2_Action = "PrepareKey2_Action";
        internal const string PrepareKey2_Page = "PrepareKey2_Page";
        internal const string Sys_isgradelist = "Sys_isgradelist";
        internal const string Sys_picklistcode = "Sys_picklistcode";
        internal const string SysModel = "SysModel";
        internal const string UF8 = "UF8";
    }

    internal static partial class Fd1286Key
    {
        internal const string Device_preprecompile_02 = "Device_preprecompile_02";
        internal const string PrePreprocessorIgnoreMark = "PrePreprocessorIgnoreMark";
        internal const string textimportexport_01 = "textimportexport_01";
        internal const string textimportexport_02 = "textimportexport_02";
        internal const string textimportexport_03 = "textimportexport_03";
        internal const string textimportexport_04 = "textimportexport_04";
        internal const string textimportexport_05 = "textimportexport_05";
        internal const string textimportexport_06 = "textimportexport_06";
        internal const string textimportexport_07 = "textimportexport_07";
        internal const string textimportexport_08 = "textimportexport_08";
        internal const string textimportexport_09 = "textimportexport_09";
        internal const string textimportexport_10 = "textimportexport_10";
        internal const string textimportexport_11 = "textimportexport_11";
        internal const string textimportexport_12 = "textimportexport_12";
    }
}
