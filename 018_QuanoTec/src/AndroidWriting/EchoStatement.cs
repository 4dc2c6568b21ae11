using ActionModels;
using App.Export;
using Nodes;
using QuanoTec.Sys.GenCode;
using DallaRen;

namespace AndroidWriting;

internal class EchoStatement : ExpressionNode2
{
    [System.Runtime.CompilerServices.SpecialName]
    internal override string EchoKeyword()
    {
        return "RecordAdd";
    }

    internal override void WriteEcho(string s, string parameter, LanguageWriter js, ItemCatalog mu, WriteOptions st)
    {
        js.WriteLine();

        var javaScript = js.Language == LanguageType.JavaScript;

        // Same shape as RecordPush, except that s is wrapped as a new data record through
        // WrappedValue.WrapText.
        js.WriteString("_=" + WrappedValue.WrapText(javaScript, s) + ";\r");

        EmitWrapped(parameter, js, mu, st);
        js.WriteString("_);");
    }
}
