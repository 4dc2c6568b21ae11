/*
 * Defines a value-binding node with three inputs and one trailing statement, and turns them into a
 * single generated statement. OnSaveTail stores the children under the keys ainx(), btrf(), aink()
 * and aial(), and OnLoadTail restores them from the same keys. BuildProperties declares those same
 * names and BuildLayout lays them out, so a renamed key has to change in all four methods
 * together. BuildAttributes fills the three inputs with literal defaults. GenerateBody renders
 * every child to text and splices the results, together with the resolved binding, into a fixed
 * sequence of resource strings.
 */
namespace AndroidWriting;

using App.Export;
using NodeBase = CodeGen.Pages.NodeBase;
using CodeGen.Pages;
using Nodes;
using PageGeneration;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.GenCode;
using static Core2.ResourceKeys;

internal class CompositeNode : ValueBinding
{
    /// <summary>
    /// These three inputs are rendered through RenderAlternate. Like any reference field, each is
    /// null until OnLoadTail, BuildAttributes or a setter assigns it.
    /// </summary>
    private NodeBase primaryChild;
    private NodeBase secondaryChild;
    private NodeBase tertiaryChild;
    /// <summary>
    /// Trailing statement, written on its own line after the main line; it is rendered with
    /// RenderChild rather than RenderAlternate.
    /// </summary>
    private LineEndWriter fallbackNode;

    [System.Runtime.CompilerServices.SpecialName]
    public NodeBase GetPrimaryChild()
    {
        return primaryChild;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetPrimaryChild(NodeBase node)
    {
        primaryChild = node;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public NodeBase GetSecondaryChild()
    {
        return secondaryChild;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetSecondaryChild(NodeBase node)
    {
        secondaryChild = node;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public NodeBase GetTertiaryChild()
    {
        return tertiaryChild;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetTertiaryChild(NodeBase node)
    {
        tertiaryChild = node;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public LineEndWriter GetFallbackNode()
    {
        return fallbackNode;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetFallbackNode(LineEndWriter node)
    {
        fallbackNode = node;
    }

    internal override void OnLoadExtension(IGetData data)
    {
        base.OnLoadExtension(data);
    }

    internal override void OnSaveExtension(ISetData data)
    {
        base.OnSaveExtension(data);
    }

    internal override void OnLoadTail(IGetData data)
    {
        // The base tail is read first, then the children in the same order that OnSaveTail writes
        // them.
        base.OnLoadTail(data);
        SetPrimaryChild(ReadNode(data, ainx()));
        SetSecondaryChild(ReadNode(data, btrf()));
        SetTertiaryChild(ReadNode(data, aink()));
        SetFallbackNode(ReadChild(data, aial()));
    }

    internal override void OnSaveTail(ISetData data)
    {
        base.OnSaveTail(data);
        WriteNode(data, ainx(), GetPrimaryChild());
        WriteNode(data, btrf(), GetSecondaryChild());
        WriteNode(data, aink(), GetTertiaryChild());
        WriteChild(data, aial(), GetFallbackNode());
    }

    internal override void BuildProperties(CodeBlock block)
    {
        base.BuildProperties(block);
        block.Name(bvwl());
        block.Category(bvwm());
        block.Text(btmp());
        block.Fallback(btmq());
        // Among the node blocks in this document, only this one calls IsAbstract(true).
        block.IsAbstract(true);
        block.HasSetter(true);
        block.Setter(ahpr());
        block.HasGetter(true);
        block.Getter(ahpr());
        block.HasInit(false);
        // Each declaration name matches a load/save key, so each input lines up with its stored
        // slot. The first input carries three fields, one of them a raw field of aifd().
        block.AddDeclaration(new MethodDeclaration(ainx(), true, aksw(), new FieldEntry[]
        {
            new ScalarField(alqk(), ahpr()),
            new RawField(bvwn(), aifd()),
            new ScalarField(btzd(), ahpr())
        }));
        block.AddDeclaration(new MethodDeclaration(btrf(), true, aksw(), new FieldEntry[]
        {
            new ScalarField(bvwo(), ahpr())
        }));
        block.AddDeclaration(new MethodDeclaration(aink(), true, aksw(), new FieldEntry[]
        {
            new ScalarField(bvwp(), ahpr())
        }));
        block.AddDeclaration(new PropertyDeclaration(aial(), true, ahpr(), new FieldEntry[]
        {
            new ScalarField(btmz(), ahpr())
        }));
    }

    internal override void GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
    {
        base.GenerateBody(writer, catalog, options);
        // The binding is resolved once and then used four times in the output line, so every
        // occurrence names the same value.
        string binding = ResolveValue(catalog, options);
        string primaryCode = RenderAlternate(GetPrimaryChild(), writer, catalog, options);
        string secondaryCode = RenderAlternate(GetSecondaryChild(), writer, catalog, options);
        string tertiaryCode = RenderAlternate(GetTertiaryChild(), writer, catalog, options);
        string fallbackCode = RenderChild(GetFallbackNode(), writer, catalog, options);
        string typeName = ahxq();
        // Untyped targets keep ahxq(). Typed targets use ahwb() unless the binding has a non-empty
        // title, which then wins. For example, a typed writer with fields null gives ahwb(), and a
        // field set titled "X" gives "X".
        if (writer.IsTypedLanguage)
        {
            TextFieldSet fields = ResolveBinding(catalog, options);
            typeName = ahwb();
            if (fields != null && !string.IsNullOrEmpty(fields.GetTitle()))
            {
                typeName = fields.GetTitle();
            }
        }

        // The main line is btna(), the type, aiym() and the binding, then the primary, secondary
        // and tertiary code separated by references to the binding, closed by axdr(). The fallback
        // follows on its own line and aujn() ends the output.
        writer.WriteString(btna() + typeName + aiym() + binding + ahyg() + primaryCode + aiyq() + binding + aihh() +
                      secondaryCode + aiyq() + binding + ahyg() + binding + aiwx() + tertiaryCode + axdr());
        writer.WriteLine();
        writer.WriteString(fallbackCode);
        writer.WriteLine();
        writer.WriteString(aujn());
    }

    internal override void BuildAttributes(ModelResolver resolver)
    {
        base.BuildAttributes(resolver);
        // Each default is a fresh LiteralBlock from the same aqgn()/bcmz() model; the three differ
        // only in their values aizx(), akgv() and akfx().
        var primaryBlock = resolver.ResolveModel<LiteralBlock>(aqgn(), bcmz());
        primaryBlock.SetValue(aizx());
        SetPrimaryChild(primaryBlock);
        var secondaryBlock = resolver.ResolveModel<LiteralBlock>(aqgn(), bcmz());
        secondaryBlock.SetValue(akgv());
        SetSecondaryChild(secondaryBlock);
        var tertiaryBlock = resolver.ResolveModel<LiteralBlock>(aqgn(), bcmz());
        tertiaryBlock.SetValue(akfx());
        SetTertiaryChild(tertiaryBlock);
        // The flag is set only after all three inputs have been assigned.
        resolver.resolved = true;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal override string Kind
    {
    get
    {
        return bvwq();
    }
    }

    internal override void BuildLayout(ScriptGenerator generator)
    {
        base.BuildLayout(generator);
        // The primary input and the aifd() method share the label bvwr(). The statement slot gets
        // a placeholder labelled btne().
        generator.AddHeaderCopy(ainx(), bvwr());
        generator.AddMethod(aifd(), bvwr());
        generator.AddHeaderCopy(btrf(), bvws());
        generator.AddHeaderCopy(aink(), bvwt());
        generator.AddPlaceholder(aial(), btne());
    }
}
