/*
 * Statement block of kind "RecordSet" that reads a record value and adds it under a quoted field.
 * It assigns FunctionCallWriter.BuildCall(child, name) to "_", then writes an addValue or 记录添加条件
 * call on "_" with the suffix as the quoted field name. Its fallback name is "JavaScript".
 */
using ActionModels;
using App.Export;
using Nodes;
using QuanoTec.Sys.GenCode;
using DallaRen;

namespace AndroidWriting;

internal class ScriptBlock : NamedTwoValueNode
{
    [System.Runtime.CompilerServices.SpecialName]
    internal override string DefaultName()
    {
        return "JavaScript";
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal override string Kind
    {
    get
    {
        return "RecordSet";
    }
    }

    internal override void EmitNamed(
        string s, string parameter, string type, LanguageWriter js, ItemCatalog mu, WriteOptions st)
    {
        js.WriteLine();
        js.WriteString("_=" + FunctionCallWriter.BuildCall(s, parameter, js.Language) + ";\r");
        // Writes the same opening as ExpressionNode2.EmitWrapped, but inline. For non-JavaScript
        // output it registers both the primary "数据处理" and the tertiary "执行模块" namespaces.
        if (js.Language == LanguageType.JavaScript)
        {
            js.WriteString("new ZM_Record().addValue(\"" + type + "\", _");
        }
        else
        {
            js.RegisterNameSpace(st.CreatePrimaryNameSpace("数据处理"));
            js.RegisterNameSpace(st.CreateTertiaryNameSpace("执行模块"));
            js.WriteString("数据处理.记录添加条件(\"" + type + "\", _");
        }

        // Closes the call immediately after the "_" argument.
        js.WriteString(");");
    }
}
