/*
 * Value block of kind "RecordGetValueNormal". On a new line it writes the looked-up value text
 * indexed by the rendered child: type[value] in JavaScript and type.GetValue(value) otherwise.
 */
using ActionModels;
using App.Export;
using Nodes;
using QuanoTec.Sys.GenCode;

namespace AndroidWriting;

internal class SimpleStatement : PairValueNode
{
    [System.Runtime.CompilerServices.SpecialName]
    internal override string Kind
    {
    get
    {
        return "RecordGetValueNormal";
    }
    }

    internal override void EmitPair(
        string value, string type, LanguageWriter js, ItemCatalog mu, WriteOptions st)
    {
        js.WriteLine();
        if (js.Language == DallaRen.LanguageType.JavaScript)
        {
            js.WriteString(type + "[" + value + "]");
        }
        else
        {
            js.WriteString(type + ".GetValue(" + value + ")");
        }
    }
}
