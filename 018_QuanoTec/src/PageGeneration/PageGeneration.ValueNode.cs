/*
 * Defines a statement node with one input, a label option and a trailing statement. Depending on
 * the label, it writes the input either before or after the statement. The label is stored in the
 * extension section under btnf(), and the input and statement are stored in the tail under akrw()
 * and aial(). BuildProperties and BuildLayout use those same names. GenerateBody renders both
 * children first and then chooses one of two layouts.
 */
namespace PageGeneration;

using System.Collections.Generic;
using App.Export;
using NodeBase = CodeGen.Pages.NodeBase;
using CodeGen.Pages;
using Nodes;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.GenCode;
using static Core2.ResourceKeys;

internal class ValueNode : LineEndWriter
{
    private NodeBase childNode;
    /// <summary>
    /// Label, chosen in the dictionary field between aifh() and btnj().
    /// </summary>
    private string label;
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
    public string GetLabel()
    {
        return label;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetLabel(string text)
    {
        label = text;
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
        SetLabel(ReadString(data, btnf()));
    }

    internal override void OnSaveExtension(ISetData data)
    {
        base.OnSaveExtension(data);
        WriteString(data, btnf(), GetLabel());
    }

    internal override void OnLoadTail(IGetData data)
    {
        base.OnLoadTail(data);
        // The input and the statement are read after the base tail, in the order OnSaveTail writes
        // them.
        SetChildNode(ReadNode(data, akrw()));
        SetExtraNode(ReadChild(data, aial()));
    }

    internal override void OnSaveTail(ISetData data)
    {
        base.OnSaveTail(data);
        WriteNode(data, akrw(), GetChildNode());
        WriteChild(data, aial(), GetExtraNode());
    }

    internal override void BuildProperties(CodeBlock block)
    {
        base.BuildProperties(block);
        block.Name(btng());
        block.Category(btnh());
        block.Text(btmp());
        block.Fallback(btmq());
        block.HasSetter(true);
        block.Setter(ahpr());
        block.HasGetter(true);
        block.Getter(ahpr());
        block.HasInit(false);
        // The input is declared with aksv(), where CompositeNode and WrapperNode pass aksw(), and
        // the label choice is attached to it as a dictionary field.
        block.AddDeclaration(new MethodDeclaration(akrw(), true, aksv(), new FieldEntry[]
        {
            new DictionaryField(aifh(), btnf(), new Dictionary<string, string>
            {
                { aifh(), btni() },
                { btnj(), btnk() },
            })
        }));
        block.AddDeclaration(new PropertyDeclaration(aial(), true, ahpr(), new FieldEntry[]
        {
            new ScalarField(btmz(), ahpr())
        }));
    }

    internal override void GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
    {
        base.GenerateBody(writer, catalog, options);
        // The input is rendered with RenderNode, whereas the other value nodes render their inputs
        // with RenderAlternate.
        string childCode = RenderNode(GetChildNode(), writer, catalog, options);
        string text = EnsureText(GetLabel());
        string extraCode = RenderChild(GetExtraNode(), writer, catalog, options);
        writer.WriteLine();
        // With the label btnj(), btnl() opens, the statement and aujn() follow, and the input is
        // written last as btnm() + input + aums(). Any other label writes btnm() + input + axdr()
        // first, then the statement and aujn().
        if (text == btnj())
        {
            writer.WriteString(btnl());
            writer.WriteLine();
            writer.WriteString(extraCode);
            writer.WriteLine();
            writer.WriteString(aujn());
            writer.WriteString(btnm() + childCode + aums());
        }
        else
        {
            writer.WriteString(btnm() + childCode + axdr());
            writer.WriteLine();
            writer.WriteString(extraCode);
            writer.WriteLine();
            writer.WriteString(aujn());
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal override string Kind
    {
    get
    {
        return btnn();
    }
    }

    internal override void BuildLayout(ScriptGenerator generator)
    {
        base.BuildLayout(generator);
        // The label is laid out as a property with btnp(). The statement placeholder uses btnq(),
        // whereas CompositeNode, PairNode and WrapperNode use btne().
        generator.AddHeaderCopy(akrw(), btno());
        generator.AddProperty(btnf(), btnp());
        generator.AddPlaceholder(aial(), btnq());
    }
}
