/*
 * Defines a statement node that places one input in a temporary variable and then writes a
 * trailing statement. The input is kept under btmv() and the statement under aial(), matching the
 * names used in BuildProperties and BuildLayout. BuildAttributes gives the input a literal
 * default. GenerateBody builds a fresh variable name, renders both children and writes them as one
 * declaration line followed by the statement.
 */
namespace PageGeneration;

using App.Export;
using NodeBase = CodeGen.Pages.NodeBase;
using CodeGen.Pages;
using Nodes;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using QuanoTec.Sys.GenCode;
using static Core2.ResourceKeys;

internal class WrapperNode : LineEndWriter
{
    /// <summary>
    /// Input, defaulted by BuildAttributes to a LiteralBlock with the value akgv().
    /// </summary>
    private NodeBase childNode;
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
        SetChildNode(ReadNode(data, btmv()));
        SetExtraNode(ReadChild(data, aial()));
    }

    internal override void OnSaveTail(ISetData data)
    {
        base.OnSaveTail(data);
        WriteNode(data, btmv(), GetChildNode());
        WriteChild(data, aial(), GetExtraNode());
    }

    internal override void BuildProperties(CodeBlock block)
    {
        base.BuildProperties(block);
        block.Name(btmw());
        block.Category(btmx());
        block.Text(btmp());
        block.Fallback(btmq());
        block.HasSetter(true);
        block.Setter(ahpr());
        block.HasGetter(true);
        block.Getter(ahpr());
        block.HasInit(false);
        block.AddDeclaration(new MethodDeclaration(btmv(), true, aksw(), new FieldEntry[]
        {
            new ScalarField(awms(), ahpr())
        }));
        block.AddDeclaration(new ClassDeclaration(ahpr(), false, ahpr(), new FieldEntry[]
        {
            new ScalarField(btmy(), ahpr())
        }));
        block.AddDeclaration(new PropertyDeclaration(aial(), true, ahpr(), new FieldEntry[]
        {
            new ScalarField(btmz(), ahpr())
        }));
    }

    internal override void GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
    {
        base.GenerateBody(writer, catalog, options);
        string childCode = RenderAlternate(GetChildNode(), writer, catalog, options);
        string extraCode = RenderChild(GetExtraNode(), writer, catalog, options);
        // The name is built once per call so that all four uses in the output line refer to the
        // same variable. Each call appends a new StringUtil.NewGuidString() result to bjuh().
        string tempName = bjuh() + StringUtil.NewGuidString();
        // Untyped targets use ahxq(), and typed targets always use ahwb(), since this node makes
        // no binding lookup that could supply a title.
        string typeName = ahxq();
        if (writer.IsTypedLanguage)
        {
            typeName = ahwb();
        }

        // The line is btna(), the type, aiym(), the name, axzz(), the name, aihh(), the input
        // code, aiyq(), the name, ahyg(), the name and btnb(). The statement and aujn() follow
        // after line breaks.
        writer.WriteString(btna() + typeName + aiym() + tempName + axzz() + tempName + aihh() +
                      childCode + aiyq() + tempName + ahyg() + tempName + btnb());
        writer.WriteLine();
        writer.WriteString(extraCode);
        writer.WriteLine();
        writer.WriteString(aujn());
    }

    internal override void BuildAttributes(ModelResolver resolver)
    {
        base.BuildAttributes(resolver);
        // Same model and value as CompositeNode's secondary default.
        var block = resolver.ResolveModel<LiteralBlock>(aqgn(), bcmz());
        block.SetValue(akgv());
        SetChildNode(block);
        // The flag is set only after the child has been assigned.
        resolver.resolved = true;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal override string Kind
    {
    get
    {
        return btnc();
    }
    }

    internal override void BuildLayout(ScriptGenerator generator)
    {
        base.BuildLayout(generator);
        // No method is added here, unlike CompositeNode and PairNode; only the input and the
        // statement placeholder are laid out.
        generator.AddHeaderCopy(btmv(), btnd());
        generator.AddPlaceholder(aial(), btne());
    }
}
