/*
 * Statement block of kind "RecordAdd". It first assigns the child, wrapped by
 * WrappedValue.WrapText, to "_". It then passes "_" into the record call opened by EmitWrapped and
 * closes that call with "_);".
 */
using ActionModels;
using App.Export;
using Nodes;
using QuanoTec.Sys.GenCode;
using DallaRen;
using ExpressionNode2 = ActionModels.ExpressionNode2;

namespace AndroidWriting;

internal class EchoStatement : ExpressionNode2
{
    [System.Runtime.CompilerServices.SpecialName]
    internal override string Kind
    {
    get
    {
        return "RecordAdd";
    }
    }

    internal override void EmitText(string s, string parameter, LanguageWriter js, ItemCatalog mu, WriteOptions st)
    {
        js.WriteLine();

        var javaScript = js.Language == LanguageType.JavaScript;

        // Uses the same wrapping as a RecordNew block: for JavaScript, s goes into a
        // createDataRecord call on a new ZM_Record; otherwise it becomes s.createDataRecord().
        js.WriteString("_=" + WrappedValue.WrapText(javaScript, s) + ";\r");

        EmitWrapped(parameter, js, mu, st);
        js.WriteString("_);");
    }
}
