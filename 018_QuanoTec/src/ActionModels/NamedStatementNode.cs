/*
 * Abstract statement block whose child and name are persisted in separate phases: the child under
 * "内容" during tail load and save, the name under "名称" during extension load and save. A stored
 * name that is null or empty is replaced by DefaultName on load. ApplyDefaults also resets the
 * name to DefaultName before the base defaults run. Generation renders the child, passes it with
 * the name to EmitNamed, and then calls catalog.WriteNode.
 */
using App.Export;
using NodeBase = CodeGen.Pages.NodeBase;
using CodeGen.Pages;
using com.jalvanix.ixritec.appcom.common.framework;
using Nodes;
using QuanoTec.Sys.GenCode;

namespace ActionModels;

/// <summary>
/// Statement counterpart of NamedValueNode2. It uses the same "名称"/"内容" storage and the same
/// default-name rule, but after emitting it hands itself to catalog.WriteNode.
/// </summary>
internal abstract class NamedStatementNode : LineEndWriter
{
    /// <summary>
    /// Not left empty after OnLoadExtension, because an empty "名称" value is replaced by
    /// DefaultName.
    /// </summary>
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

    internal override void OnLoadTail(IGetData data)
    {
        base.OnLoadTail(data);
        SetChild(ReadNode(data, "内容"));
    }

    internal override void OnSaveTail(ISetData cf)
    {
        base.OnSaveTail(cf);
        WriteNode(cf, "内容", Child3());
    }

    internal override void OnLoadExtension(IGetData data)
    {
        base.OnLoadExtension(data);
        SetName(data.GetStringValue("名称"));
        // Both null and "" count as absent. A block saved with an empty name therefore loads as
        // DefaultName, for example "Default" when the virtual is not overridden.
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

    internal override void GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
    {
        var s = RenderAlternate(Child3(), writer, catalog, options);

        EmitNamed(s, Name7(), writer, catalog, options);
        // This runs after EmitNamed, so whatever catalog.WriteNode writes follows this block's own
        // statement.
        catalog.WriteNode(this, writer, catalog, options);
    }

    internal virtual void EmitNamed(string parameter, string type, LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
    {
    }

    /// <summary>
    /// Overwrites any name already set. The name is assigned before base.ApplyDefaults runs.
    /// </summary>
    internal override void ApplyDefaults(TypeRegistry list)
    {
        SetName(DefaultName());
        base.ApplyDefaults(list);
    }

    /// <summary>
    /// Virtual so that subclasses supply their own fallback name. It is used both when loading an
    /// empty name and in ApplyDefaults.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal virtual string DefaultName()
    {
        return "Default";
    }
}
