/*
 * Abstract value block holding a child node and a value string. The child goes under "内容" and the
 * value under the nested "属性值"/"类型" record. Generation renders the child, resolves the stored
 * value through LookupText, and passes both to EmitPair, which writes an inline expression. Its
 * ApplyDefaults adds nothing beyond the base, so the value is set only by loading or by SetValue.
 */
using App.Export;
using NodeBase = CodeGen.Pages.NodeBase;
using CodeGen.Pages;
using com.jalvanix.ixritec.appcom.common.framework;
using Nodes;
using QuanoTec.Sys.GenCode;

namespace ActionModels;

/// <summary>
/// Value block whose type is nested in "属性值"/"类型". Unlike the statement blocks, it does not call
/// catalog.WriteNode after emitting.
/// </summary>
internal abstract class PairValueNode : NodeBase
{
    private NodeBase child;
    /// <summary>
    /// Raw stored value. EmitPair never sees it directly, only the text LookupText returns for it.
    /// </summary>
    private string valueText;

    public NodeBase Child8()
    {
        return child;
    }

    public void SetChild(NodeBase value)
    {
        child = value;
    }

    public string Value()
    {
        return valueText;
    }

    public void SetValue(string value)
    {
        valueText = value;
    }

    internal override void OnLoadTail(IGetData data)
    {
        base.OnLoadTail(data);
        SetChild(ReadNode(data, "内容"));
    }

    internal override void OnSaveTail(ISetData cf)
    {
        base.OnSaveTail(cf);
        WriteNode(cf, "内容", Child8());
    }

    internal override void OnLoadExtension(IGetData data)
    {
        base.OnLoadExtension(data);
        // Expects the nested "属性值" record written by OnSaveExtension and takes the value from its
        // "类型" field.
        var item = data.GetIGetDataValue("属性值");
        SetValue(item.GetStringValue("类型"));
    }

    internal override void OnSaveExtension(ISetData cf)
    {
        base.OnSaveExtension(cf);
        var item = cf.CreateISetData();
        item.SetValue("类型", Value());
        cf.SetISetDataValue("属性值", item);
    }

    internal override void GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
    {
        var s = RenderAlternate(Child8(), writer, catalog, options);
        var s2 = LookupText(Value(), catalog, options);

        // The first argument is the rendered child and the second is the looked-up value text.
        // SimpleStatement writes the second as the receiver and the first as the index or
        // argument.
        EmitPair(s, s2, writer, catalog, options);
    }

    internal virtual void EmitPair(string value, string type, LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
    {
    }

    internal override void ApplyDefaults(TypeRegistry list)
    {
        base.ApplyDefaults(list);
    }
}
