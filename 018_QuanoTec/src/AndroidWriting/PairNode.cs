/*
 * Defines a value-binding node with one input and one trailing statement, written as a declaration
 * line followed by that statement. OnSaveTail and OnLoadTail keep the input under btpj() and the
 * statement under aial(). BuildProperties declares those same names and BuildLayout lays them out.
 * GenerateBody resolves the binding's field set and renders both children. On typed targets it may
 * register a namespace before writing anything.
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

internal class PairNode : ValueBinding
{
    /// <summary>
    /// Input, rendered with RenderAlternate.
    /// </summary>
    private NodeBase childNode;
    /// <summary>
    /// Trailing statement, written on its own line after the declaration.
    /// </summary>
    private LineEndWriter extraNode;

    [System.Runtime.CompilerServices.SpecialName]
    public NodeBase GetChildNode()
    {
        return childNode;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetChildNode(NodeBase node)
    {
        childNode = node;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public LineEndWriter GetExtraNode()
    {
        return extraNode;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetExtraNode(LineEndWriter node)
    {
        extraNode = node;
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
        base.OnLoadTail(data);
        // The children are read after the base tail, in the order OnSaveTail writes them.
        SetChildNode(ReadNode(data, btpj()));
        SetExtraNode(ReadChild(data, aial()));
    }

    internal override void OnSaveTail(ISetData data)
    {
        base.OnSaveTail(data);
        WriteNode(data, btpj(), GetChildNode());
        WriteChild(data, aial(), GetExtraNode());
    }

    internal override void BuildProperties(CodeBlock block)
    {
        base.BuildProperties(block);
        block.Name(bvwu());
        block.Category(bvwv());
        block.Text(btmp());
        block.Fallback(btmq());
        block.HasSetter(true);
        block.Setter(ahpr());
        block.HasGetter(true);
        block.Getter(ahpr());
        block.HasInit(false);
        // The input is declared with ajab(), where CompositeNode and WrapperNode pass aksw() in
        // the same position.
        block.AddDeclaration(new MethodDeclaration(btpj(), true, ajab(), new FieldEntry[]
        {
            new ScalarField(bvww(), ahpr())
        }));
        // This class declaration is built with false where the method declarations pass true. It
        // holds one scalar field and one raw aifd() field.
        block.AddDeclaration(new ClassDeclaration(ahpr(), false, ahpr(), new FieldEntry[]
        {
            new ScalarField(bvwx(), ahpr()),
            new RawField(bvwy(), aifd())
        }));
        block.AddDeclaration(new PropertyDeclaration(aial(), true, ahpr(), new FieldEntry[]
        {
            new ScalarField(btmz(), ahpr())
        }));
    }

    internal override void GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
    {
        base.GenerateBody(writer, catalog, options);
        // fields is null when the binding is unset or names no field.
        TextFieldSet fields = ResolveBinding(catalog, options);
        string childCode = RenderAlternate(GetChildNode(), writer, catalog, options);
        string extraCode = RenderChild(GetExtraNode(), writer, catalog, options);
        string description = ResolveValue(catalog, options);
        // Untyped targets get ahxq() and ahwq(). Typed targets take the type from the binding
        // title, or keep ahxq() when no field matches, and use ahqq() as the modifier.
        string typeName = ahxq();
        string modifier = ahwq();
        if (writer.IsTypedLanguage)
        {
            // A non-null field set supplies its title even when that title is empty. CompositeNode
            // instead falls back to ahwb() when the title is empty.
            typeName = fields == null ? typeName : fields.GetTitle();
            modifier = ahqq();
            // The namespace is registered only on typed targets, and only when the category is
            // non-empty. The null-conditional turns a null field set into a null category, which
            // skips the block, so fields.GetCategory() inside is never reached with fields null.
            if (!string.IsNullOrEmpty(fields?.GetCategory()))
            {
                writer.RegisterNameSpace(options.CreateNameSpace(fields.GetCategory(), typeName));
            }
        }

        // The line is btna(), the type, aiym(), the description, aiym(), the modifier, aiym(), the
        // child code and axdr(). The statement and aujn() each follow after a line break.
        writer.WriteString(btna() + typeName + aiym() + description + aiym() + modifier + aiym() + childCode + axdr());
        writer.WriteLine();
        writer.WriteString(extraCode);
        writer.WriteLine();
        writer.WriteString(aujn());
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal override string Kind
    {
    get
    {
        return bvwz();
    }
    }

    internal override void BuildLayout(ScriptGenerator generator)
    {
        base.BuildLayout(generator);
        // The input and the method get distinct labels, bvxa() and bvxb(); in CompositeNode they
        // share a single label.
        generator.AddHeaderCopy(btpj(), bvxa());
        generator.AddMethod(aifd(), bvxb());
        generator.AddPlaceholder(aial(), btne());
    }
}
