/*
 * Defines a node type whose generated body is a blank line, an end token and another blank line,
 * after which the catalog writes the node itself. Loading, saving and defaults are passed straight
 * to LineEndWriter, and Kind comes from a resource key.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.GenCode;
using CodeGen.Pages;
using Nodes;
using App.Export;
using ResourceKeys = Core2.ResourceKeys;
namespace ActionModels;

internal class BlockNode : LineEndWriter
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
    /// The end token is written before catalog.WriteNode, so whatever the catalog produces for this
    /// node comes after it.
    /// </summary>
    internal override void GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
    {
        writer.WriteLine();
        writer.WriteEndToken();
        writer.WriteLine();
        catalog.WriteNode(this, writer, catalog, options);

    }

    [System.Runtime.CompilerServices.SpecialName]
    internal override string Kind
    {
    get
    {
        return ResourceKeys.bcvs();
    }
    }

    internal override void ApplyDefaults(TypeRegistry registry)
    {
        base.ApplyDefaults(registry);
    }
}
