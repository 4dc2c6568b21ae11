/*
 * Abstract statement block pairing a child node with a key, where the key is stored one level
 * down: the extension data holds a nested "属性值" record whose "类型" field is the key. Generation
 * renders the child through RenderAlternate, turns the key into text with LookupText, and passes
 * both strings to EmitKeyed. It then hands the block to catalog.WriteNode.
 */
using App.Export;
using NodeBase = CodeGen.Pages.NodeBase;
using CodeGen.Pages;
using com.jalvanix.ixritec.appcom.common.framework;
using Nodes;
using QuanoTec.Sys.GenCode;

namespace ActionModels;

internal abstract class KeyedValueNode : LineEndWriter
{
    private NodeBase child;
    private string key;

    public NodeBase Child6()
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
        WriteNode(cf, "内容", Child6());
    }

    /// <summary>
    /// Reads the nested "属性值" record first and takes the key from its "类型" field, matching the
    /// layout OnSaveExtension writes.
    /// </summary>
    internal override void OnLoadExtension(IGetData data)
    {
        base.OnLoadExtension(data);
        var item = data.GetIGetDataValue("属性值");
        SetKey(item.GetStringValue("类型"));
    }

    /// <summary>
    /// A fresh nested record is created on every save, so the key is always written inside "属性值"
    /// and never at the top level.
    /// </summary>
    internal override void OnSaveExtension(ISetData cf)
    {
        base.OnSaveExtension(cf);
        var item = cf.CreateISetData();
        item.SetValue("类型", Key());
        cf.SetISetDataValue("属性值", item);
    }

    internal override void GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
    {
        var s = RenderAlternate(Child6(), writer, catalog, options);
        var s2 = LookupText(Key(), catalog, options);

        EmitKeyed(s, s2, writer, catalog, options);
        catalog.WriteNode(this, writer, catalog, options);
    }

    /// <summary>
    /// Receives the rendered child as condition and the looked-up key text as type; it does nothing
    /// unless overridden.
    /// </summary>
    internal virtual void EmitKeyed(string condition, string type, LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
    {
    }

    internal override void ApplyDefaults(TypeRegistry list)
    {
        base.ApplyDefaults(list);
    }
}
