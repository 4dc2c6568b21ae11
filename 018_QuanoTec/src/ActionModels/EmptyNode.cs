using com.jalvanix.ixritec.appcom.common.framework;
using CodeGen.Pages;
using ResourceKeys = Core2.ResourceKeys;

namespace ActionModels;

/// <summary>
/// Placeholder node. Loading and saving only delegate to the base.
/// </summary>
internal class EmptyNode : LineEndWriter
{
    internal override void ReadBody(IGetData data)
    {
        base.LoadRange(data);
    }

    public override void ReadChildren(IGetData data)
    {
        base.OnLoad(data);
    }

    internal override void WriteBody(ISetData data)
    {
        base.OnSave(data);
    }

    /// <summary>
    /// Writes nothing, so this node contributes no code to the output.
    /// </summary>
    internal override void WriteWithNewLine(QuanoTec.Sys.GenCode.LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions options)
    {
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal override string EmptyKeyword()
    {
        return ResourceKeys.aifr();
    }
}
