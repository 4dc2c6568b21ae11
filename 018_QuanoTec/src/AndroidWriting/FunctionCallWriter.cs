/*
 * Value block of kind "RecordGet" that writes an inline record-read expression, with "JavaScript"
 * as its fallback name. BuildCall is static, and ScriptBlock reuses it to build the same
 * expression text.
 */
using ActionModels;
using App.Export;
using Nodes;
using Utilities;
using QuanoTec.Sys.GenCode;
using DallaRen;

namespace AndroidWriting;

internal class FunctionCallWriter : NamedValueNode2
{
    internal override string DefaultName()
    {
        return "JavaScript";
    }

    internal override string Kind
    {
    get
    {
        return "RecordGet";
    }
    }

    internal override void EmitNamed(
        string s, string type, LanguageWriter js, ItemCatalog mu, WriteOptions st)
    {
        // Only non-JavaScript output registers the primary "数据处理" namespace, matching the
        // 数据处理.记录取值 call that BuildCall returns in that case.
        if (js.Language != LanguageType.JavaScript)
        {
            js.RegisterNameSpace(st.CreatePrimaryNameSpace("数据处理"));
        }

        js.WriteString(BuildCall(s, type, js.Language));
    }

    /// <summary>
    /// s is always placed in quotes and type never is. For JavaScript, type is first passed through
    /// CaseConverter.LowerFirstLetter; otherwise it is written as given.
    /// </summary>
    public static string BuildCall(string s, string type, LanguageType languageType)
    {
        if (languageType == LanguageType.JavaScript)
        {
            return "new ZM_Record().getValue(" + CaseConverter.LowerFirstLetter(type) + ", \"" + s + "\")";
        }

        return "数据处理.记录取值(" + type + ", \"" + s + "\")";
    }
}
