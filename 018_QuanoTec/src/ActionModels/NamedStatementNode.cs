using App.Export;
using NodeBase = CodeGen.Pages.NodeBase;
using CodeGen.Pages;
using com.jalvanix.ixritec.appcom.common.framework;
using Nodes;
using QuanoTec.Sys.GenCode;

namespace ActionModels;

/// <summary>
/// Statement counterpart of NamedValueNode2. It uses the same "名称"/"内容" storage and the same
/// default-name rule, but after emitting it hands itself to mu.WriteNode.
/// </summary>
internal abstract class NamedStatementNode : LineEndWriter
{
    private string name;
    private NodeBase child;

    public string Name7()
    {
        return name;
    }

    public void SetName(string value)
    {
        name = value;
    }

    public NodeBase Child3()
    {
        return child;
    }

    public void SetChild(NodeBase value)
    {
        child = value;
    }

    internal override void OnLoadTail(IGetData cj)
    {
        base.OnLoadTail(cj);
        SetChild(ReadNode(cj, "内容"));
    }

    internal override void OnSaveTail(ISetData cf)
    {
        base.OnSaveTail(cf);
        WriteNode(cf, "内容", Child3());
    }

    internal override void OnLoadExtension(IGetData cj)
    {
        base.OnLoadExtension(cj);
        SetName(cj.GetStringValue("名称"));
        // A null or empty stored name falls back to DefaultName.
        if (string.IsNullOrEmpty(Name7()))
        {
            SetName(DefaultName());
        }
    }

    internal override void OnSaveExtension(ISetData cf)
    {
        base.OnSaveExtension(cf);
        cf.SetValue("名称", Name7());
    }

    internal override void GenerateBody(LanguageWriter js, ItemCatalog mu, WriteOptions st)
    {
        var s = RenderAlternate(Child3(), js, mu, st);

        EmitNamed(s, Name7(), js, mu, st);
        // This runs after EmitNamed, so whatever mu.WriteNode writes follows this block's own
        // statement.
        mu.WriteNode(this, js, mu, st);
    }

    internal virtual void EmitNamed(string parameter, string type, LanguageWriter js, ItemCatalog mu, WriteOptions st)
    {
    }

    internal override void ApplyDefaults(TypeRegistry list)
    {
        // The name reset comes before the base defaults are applied.
        SetName(DefaultName());
        base.ApplyDefaults(list);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal virtual string DefaultName()
    {
        return "Default";
    }
}
