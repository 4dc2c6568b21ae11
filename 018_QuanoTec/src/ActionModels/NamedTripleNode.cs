using App.Export;
using NodeBase = CodeGen.Pages.NodeBase;
using CodeGen.Pages;
using com.jalvanix.ixritec.appcom.common.framework;
using Nodes;
using QuanoTec.Sys.GenCode;

namespace ActionModels;

/// <summary>
/// Combines a flat name under "名称" (with a default fallback), a key nested in "属性值"/"类型", and the
/// child under "内容".
/// </summary>
internal abstract class NamedTripleNode : LineEndWriter
{
    private string name;
    private NodeBase child;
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

    internal override void OnLoadTail(IGetData cj)
    {
        base.OnLoadTail(cj);
        SetChild(ReadNode(cj, "内容"));
    }

    internal override void OnSaveTail(ISetData cf)
    {
        base.OnSaveTail(cf);
        WriteNode(cf, "内容", Child7());
    }

    internal override void OnLoadExtension(IGetData cj)
    {
        base.OnLoadExtension(cj);
        SetName(cj.GetStringValue("名称"));
        if (string.IsNullOrEmpty(Name9()))
        {
            SetName(DefaultName());
        }

        var item = cj.GetIGetDataValue("属性值");
        // Uses the same nested layout that WriteFields10 writes.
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

    internal override void GenerateBody(LanguageWriter js, ItemCatalog mu, WriteOptions st)
    {
        var s = RenderAlternate(Child7(), js, mu, st);
        // The key is resolved through LookupText. EmitNamed receives the value, the name and the
        // looked-up target, in that order.
        var s2 = LookupText(Key(), mu, st);

        EmitNamed(s, Name9(), s2, js, mu, st);
        mu.WriteNode(this, js, mu, st);
    }

    internal virtual void EmitNamed(string value, string name, string target, LanguageWriter js, ItemCatalog mu, WriteOptions st)
    {
    }

    internal override void ApplyDefaults(TypeRegistry list)
    {
        // The name is reset to the default before the base defaults are applied.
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
