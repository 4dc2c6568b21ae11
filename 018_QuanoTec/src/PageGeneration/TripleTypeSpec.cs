/*
 * Writes a multi-line block from three child nodes rather than a one-line expression. The children
 * are saved and loaded in the tail phase under keys aibp, aipn and aias. GenerateBody writes a
 * header line of btup + first + axdr, then the second child, then btuq, then the third child, then
 * aujn, with line breaks between them. BuildProperties declares one slot per child with a scalar
 * field, and BuildLayout registers each slot with its own header text.
 */
using ResourceKeys = Core2.ResourceKeys;

namespace PageGeneration;

internal class TripleTypeSpec : CodeGen.Pages.NodeBase
{
    private CodeGen.Pages.NodeBase firstType;

    private CodeGen.Pages.NodeBase secondType;

    private CodeGen.Pages.NodeBase thirdType;

    public CodeGen.Pages.NodeBase FirstType
    {
        get { return this.firstType; }
        set { this.firstType = value; }
    }

    public CodeGen.Pages.NodeBase SecondType
    {
        get { return this.secondType; }
        set { this.secondType = value; }
    }

    public CodeGen.Pages.NodeBase ThirdType
    {
        get { return this.thirdType; }
        set { this.thirdType = value; }
    }

    /// <summary>
    /// This node keeps no extension data, so both extension overrides only call the base class.
    /// </summary>
    internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
    {
        base.OnLoadExtension(data);
    }

    internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
    {
        base.OnSaveExtension(data);
    }

    internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
    {
        base.OnLoadTail(data);
        // The read order aibp, aipn, aias matches OnSaveTail, and each key maps to one fixed
        // child.
        FirstType = base.ReadNode(data, ResourceKeys.aibp());
        SecondType = base.ReadNode(data, ResourceKeys.aipn());
        ThirdType = base.ReadNode(data, ResourceKeys.aias());
    }

    internal override void OnSaveTail(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
    {
        base.OnSaveTail(data);
        base.WriteNode(data, ResourceKeys.aibp(), FirstType);
        base.WriteNode(data, ResourceKeys.aipn(), SecondType);
        base.WriteNode(data, ResourceKeys.aias(), ThirdType);
    }

    internal override void BuildProperties(App.Export.CodeBlock block)
    {
        base.BuildProperties(block);
        block.Name(ResourceKeys.btuk());
        block.Category(ResourceKeys.btul());
        block.Text(ResourceKeys.bttc());
        block.Fallback(ResourceKeys.bttd());
        block.HasSetter(false);
        block.HasGetter(false);
        block.HasInit(true);
        block.Init(ResourceKeys.ahpr());

        // Only the first slot is declared with aksv; the second and third use ahpr.
        block.AddDeclaration(new Nodes.MethodDeclaration(ResourceKeys.aibp(), true, ResourceKeys.aksv(), [
            new Nodes.ScalarField(ResourceKeys.btum(), ResourceKeys.ahpr())
        ]));
        block.AddDeclaration(new Nodes.MethodDeclaration(ResourceKeys.aipn(), true, ResourceKeys.ahpr(), [
            new Nodes.ScalarField(ResourceKeys.btun(), ResourceKeys.ahpr())
        ]));
        block.AddDeclaration(new Nodes.MethodDeclaration(ResourceKeys.aias(), true, ResourceKeys.ahpr(), [
            new Nodes.ScalarField(ResourceKeys.btuo(), ResourceKeys.ahpr())
        ]));
    }

    internal override void GenerateBody(QuanoTec.Sys.GenCode.LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions options)
    {
        base.GenerateBody(writer, catalog, options);

        // All three children are rendered before any text is written.
        var target = RenderAlternate(FirstType, writer, catalog, options);
        var find = RenderAlternate(SecondType, writer, catalog, options);
        var replace = RenderAlternate(ThirdType, writer, catalog, options);

        // The first child gets no null check. In C#, concatenating a null string counts as empty,
        // so a null render leaves btup + axdr on the header line.
        writer.WriteString(ResourceKeys.btup() + target + ResourceKeys.axdr());
        writer.WriteLine();
        // A null second child still gets its line break, so an empty line stays between the header
        // and btuq.
        if (find != null)
        {
            writer.WriteString(find);
        }
        writer.WriteLine();
        writer.WriteString(ResourceKeys.btuq());
        writer.WriteLine();
        // A null third child skips both its text and its break, so aujn directly follows the btuq
        // line.
        if (replace != null)
        {
            writer.WriteString(replace);
            writer.WriteLine();
        }
        // The closing aujn and its line break are always written, so every block ends with a line
        // break.
        writer.WriteString(ResourceKeys.aujn());
        writer.WriteLine();
    }

    internal override string Kind
    {
        get { return ResourceKeys.btur(); }
    }

    internal override void BuildLayout(App.Export.ScriptGenerator generator)
    {
        base.BuildLayout(generator);
        // Each slot gets its own header text (btus, btut, btuu), unlike the two-child specs, which
        // share ahpr.
        generator.AddHeaderCopy(ResourceKeys.aibp(), ResourceKeys.btus());
        generator.AddHeaderCopy(ResourceKeys.aipn(), ResourceKeys.btut());
        generator.AddHeaderCopy(ResourceKeys.aias(), ResourceKeys.btuu());
    }
}
