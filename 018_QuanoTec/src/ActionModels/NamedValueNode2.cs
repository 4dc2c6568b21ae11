/*
 * Abstract value block holding a name and a child node. The child is persisted under "内容" and the
 * name under "名称", and a null or empty loaded name is replaced by DefaultName. It derives directly
 * from NodeBase rather than LineEndWriter. Its GenerateBody only renders the child and calls
 * EmitNamed, so nothing is handed to catalog.WriteNode afterwards. FunctionCallWriter and
 * OutputWriter use it to write inline expressions.
 */
using App.Export;
using NodeBase = CodeGen.Pages.NodeBase;
using CodeGen.Pages;
using com.jalvanix.ixritec.appcom.common.framework;
using Nodes;
using QuanoTec.Sys.GenCode;

namespace ActionModels;

internal abstract class NamedValueNode2 : NodeBase
{
    private string name;
    private NodeBase child;

    public string Name6()
    {
        return name;
    }

    public void SetName(string value)
    {
        name = value;
    }

    public NodeBase Child2()
    {
        return child;
    }

    public void SetChild(NodeBase value)
    {
        child = value;
    }

    internal override void OnLoadTail(IGetData data)
    {
        base.OnLoadTail(data);
        SetChild(ReadNode(data, "内容"));
    }

    internal override void OnSaveTail(ISetData cf)
    {
        base.OnSaveTail(cf);
        WriteNode(cf, "内容", Child2());
    }

    internal override void OnLoadExtension(IGetData data)
    {
        base.OnLoadExtension(data);
        SetName(data.GetStringValue("名称"));
        if (string.IsNullOrEmpty(Name6()))
        {
            SetName(DefaultName());
        }
    }

    internal override void OnSaveExtension(ISetData cf)
    {
        base.OnSaveExtension(cf);
        cf.SetValue("名称", Name6());
    }

    internal override void GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
    {
        // The rendered child string is the first EmitNamed argument and the name is the second;
        // subclasses call these s and type.
        var s = RenderAlternate(Child2(), writer, catalog, options);

        EmitNamed(s, Name6(), writer, catalog, options);
    }

    internal virtual void EmitNamed(string parameter, string type, LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
    {
    }

    /// <summary>
    /// The name is reset on every ApplyDefaults call, even if one was already loaded.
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
