/*
 * Defines a node type that loads and saves only what its base class handles and writes no body
 * text at all; its Kind comes from a resource key.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using CodeGen.Pages;
using ResourceKeys = Core2.ResourceKeys;

namespace ActionModels;

internal class EmptyNode : LineEndWriter
{
    internal override void LoadRange(IGetData data)
    {
        base.LoadRange(data);
    }

    public override void OnLoad(IGetData data)
    {
        base.OnLoad(data);
    }

    internal override void OnSave(ISetData data)
    {
        base.OnSave(data);
    }

    /// <summary>
    /// Empty on purpose in effect: unlike BlockNode and ConditionalNode, it also does not call
    /// catalog.WriteNode, so the node adds nothing to the generated output.
    /// </summary>
    internal override void GenerateBody(QuanoTec.Sys.GenCode.LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions options)
    {
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal override string Kind
    {
    get
    {
        return ResourceKeys.aifr();
    }
    }
}
