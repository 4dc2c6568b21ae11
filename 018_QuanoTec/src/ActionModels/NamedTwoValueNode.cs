/*
 * Abstract statement block with a name, a child node and a suffix, all stored flat: the child
 * under "内容", and the name under "名称" and the suffix under "类型" in the extension data. Loading
 * replaces a null or empty name with DefaultName. Generation renders the child and passes it, the
 * name and the suffix unchanged to EmitNamed, then calls catalog.WriteNode. Unlike
 * NamedTripleNode, the third value is not passed through LookupText.
 */
using App.Export;
using NodeBase = CodeGen.Pages.NodeBase;
using CodeGen.Pages;
using com.jalvanix.ixritec.appcom.common.framework;
using Nodes;
using QuanoTec.Sys.GenCode;

namespace ActionModels;

internal abstract class NamedTwoValueNode : LineEndWriter
{
    private string name;
    private NodeBase child;
    /// <summary>
    /// Stored directly under "类型" with no nesting and given to EmitNamed unchanged; ScriptBlock
    /// writes it inside quotes.
    /// </summary>
    private string suffix;

    public string Name8()
    {
        return name;
    }

    public void SetName(string value)
    {
        name = value;
    }

    public NodeBase Child4()
    {
        return child;
    }

    public void SetChild(NodeBase value)
    {
        child = value;
    }

    public string Suffix()
    {
        return suffix;
    }

    public void SetSuffix(string value)
    {
        suffix = value;
    }

    internal override void OnLoadTail(IGetData data)
    {
        base.OnLoadTail(data);
        SetChild(ReadNode(data, "内容"));
    }

    internal override void OnSaveTail(ISetData cf)
    {
        base.OnSaveTail(cf);
        WriteNode(cf, "内容", Child4());
    }

    internal override void OnLoadExtension(IGetData data)
    {
        base.OnLoadExtension(data);
        SetName(data.GetStringValue("名称"));
        if (string.IsNullOrEmpty(Name8()))
        {
            SetName(DefaultName());
        }

        // Read after the name has been defaulted. The suffix itself is never defaulted.
        SetSuffix(data.GetStringValue("类型"));
    }

    internal override void OnSaveExtension(ISetData cf)
    {
        base.OnSaveExtension(cf);
        cf.SetValue("名称", Name8());
        cf.SetValue("类型", Suffix());
    }

    internal override void GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
    {
        var s = RenderAlternate(Child4(), writer, catalog, options);

        EmitNamed(s, Name8(), Suffix(), writer, catalog, options);
        catalog.WriteNode(this, writer, catalog, options);
    }

    /// <summary>
    /// The parameters are named name, parameter and type, but they receive the rendered child, the
    /// name and the suffix respectively.
    /// </summary>
    internal virtual void EmitNamed(string name, string parameter, string type, LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
    {
    }

    /// <summary>
    /// The name is reset to DefaultName; the suffix and child are not touched here.
    /// </summary>
    internal override void ApplyDefaults(TypeRegistry list)
    {
        SetName(DefaultName());
        base.ApplyDefaults(list);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal virtual string DefaultName()
    {
        return "Default";
    }
}
