// The class hides the project's own strings; they are not in the tree, so each key returns its own name.
namespace Core
{
    /// <summary>
    /// Hidden strings; each returns its own name.
    /// </summary>
    internal static class CodeSpaceUtil
    {
        internal const string BeginWrap0 = "BeginWrap0";
        internal const string BeginWrap1 = "BeginWrap1";
        internal const string EndWrap0 = "EndWrap0";
        internal const string EndWrap1 = "EndWrap1";
        internal const string F9_0CR0LF = "F9_0CR0LF";
        internal const string NextIsEndWrap0 = "NextIsEndWrap0";
        internal const string NextIsEndWrap1 = "NextIsEndWrap1";
        internal const string PreMark = "PreMark";
        internal const string PreMarkNotLine = "PreMarkNotLine";
        internal const string PrepareKey1_Action = "PrepareKey1_Action";
        internal const string PrepareKey1_Page = "PrepareKey1_Page";
        internal const string PrepareKey2_Action = "PrepareKey2_Action";
        internal const string PrepareKey2_Page = "PrepareKey2_Page";
    }

    /// <summary>
    /// Hidden strings; each returns its own name.
    /// </summary>
    internal static class Fd1286Key
    {
        internal const string Device_preprecompile_02 = "Device_preprecompile_02";
        internal const string PrePreprocessorIgnoreMark = "PrePreprocessorIgnoreMark";
    }
}
