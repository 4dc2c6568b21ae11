/*
 * Statement block of kind "RecordCondition". It assigns the rendered child to "_", then writes the
 * child again into calls that open with the ResourceKeys.ConditionCheck() and ConditionApply()
 * texts.
 */
using ActionModels;
using App.Export;
using Core2;
using Nodes;
using QuanoTec.Sys.GenCode;
using ExpressionNode2 = ActionModels.ExpressionNode2;

namespace AndroidWriting;

internal class VariableDeclaration : ExpressionNode2
{
    [System.Runtime.CompilerServices.SpecialName]
    internal override string Kind
    {
        get { return "RecordCondition"; }
    }

    internal override void EmitText(string s, string parameter, LanguageWriter js, ItemCatalog mu, WriteOptions st)
    {
        js.WriteLine();
        js.WriteString("_=" + s + ";\r");
        js.WriteString(ResourceKeys.ConditionCheck() + s + ");");
        js.WriteString(ResourceKeys.ConditionApply() + s + ");");
        // Written after both calls. EmitWrapped is not called here, and the parameter argument
        // does not appear in the written text.
        js.WriteString("_);");
    }
}
