/*
 * Statement block of kind "RecordDel" that writes a removal call on a new line. The looked-up key
 * text is the receiver and the rendered child is the argument.
 */
using ActionModels;
using App.Export;
using Core2;
using Nodes;
using QuanoTec.Sys.GenCode;
using DallaRen;

namespace AndroidWriting;

internal class AssignmentStatement : KeyedValueNode
{
    [System.Runtime.CompilerServices.SpecialName]
    internal override string Kind
    {
    get
    {
        return "RecordDel";
    }
    }

    /// <summary>
    /// JavaScript output is type.removeValue(s);. For other languages the ResourceKeys.RemoveCall()
    /// text goes between the receiver and the argument, and the call is closed with ");".
    /// </summary>
    internal override void EmitKeyed(string s, string type, LanguageWriter js, ItemCatalog mu, WriteOptions st)
    {
        js.WriteLine();
        if (js.Language == LanguageType.JavaScript)
        {
            js.WriteString(type + ".removeValue(" + s + ");");
        }
        else
        {
            js.WriteString(type + ResourceKeys.RemoveCall() + s + ");");
        }
    }
}
