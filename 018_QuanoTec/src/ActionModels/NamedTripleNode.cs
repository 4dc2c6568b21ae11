/*
 * Abstract statement block carrying a name, a child node and a key. The child is saved under "内容",
 * the name under top-level "名称", and the key nested as "属性值"/"类型"; an empty loaded name falls back
 * to DefaultName. At generation the child is rendered with RenderAlternate and the key is resolved
 * through LookupText. EmitNamed then receives value, name and target in that order, after which
 * the block is handed to catalog.WriteNode.
 */
using App.Export;
using NodeBase = CodeGen.Pages.NodeBase;
using CodeGen.Pages;
using com.jalvanix.ixritec.appcom.common.framework;
using Nodes;
using QuanoTec.Sys.GenCode;

namespace ActionModels;

internal abstract class NamedTripleNode : LineEndWriter
{
    private string name;
    private NodeBase child;
    /// <summary>
    /// Raw key as stored. Only the text LookupText returns for it reaches EmitNamed, as the target
    /// argument.
    /// </summary>
    private string key;

    public string Name9()
    {
        return name;
    }

    public void SetName(string value)
    {
        name = value;
    }

    public NodeBase Child7()
    {
        return child;
    }

    public void SetChild(NodeBase value)
    {
        child = value;
    }

    public string Key()
    {
        return key;
    }

    public void SetKey(string value)
    {
        key = value;
    }

    internal override void OnLoadTail(IGetData data)
    {
        base.OnLoadTail(data);
        SetChild(ReadNode(data, "内容"));
    }

    internal override void OnSaveTail(ISetData cf)
    {
        base.OnSaveTail(cf);
        WriteNode(cf, "内容", Child7());
    }

    /// <summary>
    /// The name is read and defaulted before the nested "属性值" record is read, so the key is still
    /// loaded when the name was empty.
    /// </summary>
    internal override void OnLoadExtension(IGetData data)
    {
        base.OnLoadExtension(data);
        SetName(data.GetStringValue("名称"));
        if (string.IsNullOrEmpty(Name9()))
        {
            SetName(DefaultName());
        }

        var item = data.GetIGetDataValue("属性值");
        SetKey(item.GetStringValue("类型"));
    }

    internal override void OnSaveExtension(ISetData cf)
    {
        base.OnSaveExtension(cf);
        cf.SetValue("名称", Name9());
        var item = cf.CreateISetData();
        item.SetValue("类型", Key());
        cf.SetISetDataValue("属性值", item);
    }

    internal override void GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
    {
        var s = RenderAlternate(Child7(), writer, catalog, options);
        var s2 = LookupText(Key(), catalog, options);

        // Argument order is rendered child, then name, then looked-up key. ElementWriter uses this
        // order to write target.setValueByType(name, value).
        EmitNamed(s, Name9(), s2, writer, catalog, options);
        catalog.WriteNode(this, writer, catalog, options);
    }

    internal virtual void EmitNamed(string value, string name, string target, LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
    {
    }

    /// <summary>
    /// Resets the name to DefaultName whenever defaults are applied; the key and child are not
    /// touched here.
    /// </summary>
    internal override void ApplyDefaults(TypeRegistry list)
    {
        SetName(DefaultName());
        base.ApplyDefaults(list);
    }

    #region InnerMethod

    [System.Runtime.CompilerServices.SpecialName]
    internal virtual string DefaultName()
    {
        return "Default";
    }

    #endregion
}
