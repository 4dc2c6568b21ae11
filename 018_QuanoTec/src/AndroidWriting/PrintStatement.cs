/*
 * Statement block of kind "RecordPush" with the same shape as EchoStatement. It assigns the
 * wrapped child to "_", passes "_" into the call opened by EmitWrapped, and closes it with "_);".
 */
using ActionModels;
using App.Export;
using Nodes;
using QuanoTec.Sys.GenCode;
using DallaRen;
using ExpressionNode2 = ActionModels.ExpressionNode2;

namespace AndroidWriting;

internal class PrintStatement : ExpressionNode2
{
    [System.Runtime.CompilerServices.SpecialName]
    internal override string Kind
    {
    get
    {
        return "RecordPush";
    }
    }

    internal override void EmitText(string s, string parameter, LanguageWriter js, ItemCatalog mu, WriteOptions st)
    {
        js.WriteLine();

        var javaScript = js.Language == LanguageType.JavaScript;

        // The child is wrapped by QuotedValueBlock.WrapForLanguage rather than
        // WrappedValue.WrapText, with the JavaScript flag as its first argument.
        js.WriteString("_=" + QuotedValueBlock.WrapForLanguage(javaScript, s) + ";\r");

        EmitWrapped(parameter, js, mu, st);
        js.WriteString("_);");
    }
}
