/*
 * Writes the fixed prefix ajva followed by one rendered child node, MemberType. The child is saved
 * and loaded under key akrw in the tail phase. GenerateBody neither checks the writer kind nor
 * registers a namespace, so every target gets the same text. BuildProperties declares the akrw
 * slot with one scalar field, and BuildLayout registers that slot with header text btuf.
 */
using ResourceKeys = Core2.ResourceKeys;

namespace PageGeneration;

internal class MemberTypeSpec : CodeGen.Pages.NodeBase
{
    private CodeGen.Pages.NodeBase memberType;

    public CodeGen.Pages.NodeBase MemberType
    {
        get { return this.memberType; }
        set { this.memberType = value; }
    }

    /// <summary>
    /// The extension-phase overrides only defer to the base class, since this node stores no
    /// strings of its own.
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
        // The key akrw must match OnSaveTail so the saved child comes back into MemberType.
        MemberType = base.ReadNode(data, ResourceKeys.akrw());
    }

    internal override void OnSaveTail(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
    {
        base.OnSaveTail(data);
        base.WriteNode(data, ResourceKeys.akrw(), MemberType);
    }

    internal override void BuildProperties(App.Export.CodeBlock block)
    {
        base.BuildProperties(block);
        block.Name(ResourceKeys.btuc());
        block.Category(ResourceKeys.btud());
        block.Text(ResourceKeys.bttc());
        block.Fallback(ResourceKeys.bttd());
        block.HasSetter(false);
        block.HasGetter(false);
        block.HasInit(true);
        block.Init(ResourceKeys.aksv());
        block.AddDeclaration(new Nodes.MethodDeclaration(ResourceKeys.akrw(), true, ResourceKeys.aksv(), [
            new Nodes.ScalarField(ResourceKeys.bapd(), ResourceKeys.ahpr())
        ]));
    }

    internal override void GenerateBody(QuanoTec.Sys.GenCode.LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions options)
    {
        base.GenerateBody(writer, catalog, options);

        // The result is concatenated directly after ajva. In C#, concatenating a null string
        // counts as empty, so a null render leaves just ajva.
        var arg0Str = RenderAlternate(MemberType, writer, catalog, options);
        writer.WriteString(ResourceKeys.ajva() + arg0Str);
    }

    internal override string Kind
    {
        get { return ResourceKeys.btue(); }
    }

    internal override void BuildLayout(App.Export.ScriptGenerator generator)
    {
        base.BuildLayout(generator);
        generator.AddHeaderCopy(ResourceKeys.akrw(), ResourceKeys.btuf());
    }
}
