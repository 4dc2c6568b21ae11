/*
 * Holds a condition step made of a kind, a source, a source alias, a target, a target alias and a
 * filter, all stored as strings under resource keys. LoadRange and OnLoad each read the same six
 * keys after the base load runs. OnSaveExtension writes those keys back before handing on to the
 * base save. GenerateBody writes a leading string, then either a type check or an attribute
 * assignment depending on the kind, and finally lets the catalog write the node.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.GenCode;
using CodeGen.Pages;
using Nodes;
using App.Export;
using ResourceKeys = Core2.ResourceKeys;
namespace ActionModels;

internal class ConditionalNode : LineEndWriter
{
    /// <summary>
    /// GenerateBody compares this with a resource key to choose between a type check and an
    /// attribute assignment; any other value, null included, takes the assignment branch.
    /// </summary>
    private string kind;

    private string source;

    private string sourceAlias;

    private string target;

    private string targetAlias;

    private string filter;

    /// <summary>
    /// Only the internal Parent setter writes this field, and nothing in this class reads it
    /// besides the public getter.
    /// </summary>
    private LineEndWriter parent;

    [System.Runtime.CompilerServices.SpecialName]
    public string ConditionKind()
    {
        return this.kind;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void ConditionKind(string value)
    {
        this.kind = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string Source()
    {
        return this.source;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void Source(string value)
    {
        this.source = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string SourceAlias()
    {
        return this.sourceAlias;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SourceAlias(string value)
    {
        this.sourceAlias = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string Target()
    {
        return this.target;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void Target(string value)
    {
        this.target = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string TargetAlias()
    {
        return this.targetAlias;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void TargetAlias(string value)
    {
        this.targetAlias = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string Filter()
    {
        return this.filter;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void Filter(string value)
    {
        this.filter = value;
    }

    internal override void LoadRange(IGetData data)
    {
        base.LoadRange(data);

        // LoadRange and OnLoad read the same six keys, so a node filled by either path ends up
        // with the same fields; an absent key yields whatever GetStringValue returns for it.
        this.ConditionKind(data.GetStringValue(ResourceKeys.akmj()));
        this.Source(data.GetStringValue(ResourceKeys.atmz()));
        this.SourceAlias(data.GetStringValue(ResourceKeys.bbon()));
        this.Target(data.GetStringValue(ResourceKeys.bdam()));
        this.TargetAlias(data.GetStringValue(ResourceKeys.alpa()));
        this.Filter(data.GetStringValue(ResourceKeys.bdan()));
    }

    public override void OnLoad(IGetData data)
    {
        base.OnLoad(data);

        this.ConditionKind(data.GetStringValue(ResourceKeys.akmj()));
        this.Source(data.GetStringValue(ResourceKeys.atmz()));
        this.SourceAlias(data.GetStringValue(ResourceKeys.bbon()));
        this.Target(data.GetStringValue(ResourceKeys.bdam()));
        this.TargetAlias(data.GetStringValue(ResourceKeys.alpa()));
        this.Filter(data.GetStringValue(ResourceKeys.bdan()));
    }

    internal override void OnSaveExtension(ISetData data)
    {
        // These keys are the same ones LoadRange and OnLoad read, so a saved node reloads with the
        // same six values.
        data.SetValue(ResourceKeys.akmj(), this.ConditionKind());
        data.SetValue(ResourceKeys.atmz(), this.Source());
        data.SetValue(ResourceKeys.bbon(), this.SourceAlias());
        data.SetValue(ResourceKeys.bdam(), this.Target());
        data.SetValue(ResourceKeys.alpa(), this.TargetAlias());
        data.SetValue(ResourceKeys.bdan(), this.Filter());

        base.OnSave(data);
    }

    internal override void GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
    {
        writer.WriteLine();
        writer.WriteString(ResourceKeys.bumf());
        writer.WriteLine();
        // The == on strings compares by value, so only an exact match takes the type-check branch
        // and a null kind falls through to the else branch.
        if (this.ConditionKind() == ResourceKeys.aift())
        {
            // The type check uses only the source, source alias and target; the target alias and
            // filter play no part in it.
            writer.WriteTypeCheck(this.Source(), this.SourceAlias(), this.Target());
        }
        else
        {
            writer.WriteAttributeAssignment(this.Source(), this.SourceAlias(), this.Target(), this.TargetAlias(), this.Filter());
        }

        // Called last, so the catalog's output for this node follows the condition text.
        catalog.WriteNode(this, writer, catalog, options);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal override string Kind
    {
        get { return ResourceKeys.bcvr(); }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public LineEndWriter Parent()
    {
        return this.parent;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal void Parent(LineEndWriter value)
    {
        this.parent = value;
    }

    internal override void ApplyDefaults(TypeRegistry registry)
    {
        base.ApplyDefaults(registry);
    }
}
