/*
 * Wraps one child node, ElementType, which is saved and loaded under key avjq in the tail phase.
 * When generating code, the rendered child is placed between a prefix and the closing aixb. Typed
 * writers get the prefix btty after the ajbb namespace is registered, and other writers get bttz.
 * BuildProperties declares the single avjq slot with one scalar field, and BuildLayout registers
 * that slot with header text btub.
 */
using ResourceKeys = Core2.ResourceKeys;

namespace PageGeneration;

internal class ElementTypeSpec : CodeGen.Pages.NodeBase
{
    private CodeGen.Pages.NodeBase elementType;

    public CodeGen.Pages.NodeBase ElementType
    {
        get { return this.elementType; }
        set { this.elementType = value; }
    }

    /// <summary>
    /// This node has no extension data of its own, so the extension-phase overrides only defer to
    /// the base class.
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
        // Key avjq must stay the same as in OnSaveTail, or the stored child would not be read back
        // into ElementType.
        ElementType = base.ReadNode(data, ResourceKeys.avjq());
    }

    internal override void OnSaveTail(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
    {
        base.OnSaveTail(data);
        base.WriteNode(data, ResourceKeys.avjq(), ElementType);
    }

    internal override void BuildProperties(App.Export.CodeBlock block)
    {
        base.BuildProperties(block);
        block.Name(ResourceKeys.ahpr());
        block.Category(ResourceKeys.bttw());
        block.Text(ResourceKeys.bttc());
        block.Fallback(ResourceKeys.bttd());
        block.HasSetter(false);
        block.HasGetter(false);
        block.HasInit(true);
        block.Init(ResourceKeys.ahpr());
        block.AddDeclaration(new Nodes.MethodDeclaration(ResourceKeys.avjq(), true, ResourceKeys.ahpr(), [
            new Nodes.ScalarField(ResourceKeys.bttx(), ResourceKeys.ahpr())
        ]));
    }

    internal override void GenerateBody(QuanoTec.Sys.GenCode.LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions options)
    {
        base.GenerateBody(writer, catalog, options);

        // The child is rendered once before the branch. Both forms end with aixb and differ only
        // in prefix and namespace registration.
        var arg0NoTypeStr = RenderAlternate(ElementType, writer, catalog, options);
        if (writer.IsTypedLanguage)
        {
            writer.RegisterNameSpace(options.CreatePrimaryNameSpace(ResourceKeys.ajbb()));
            writer.WriteString(ResourceKeys.btty() + arg0NoTypeStr + ResourceKeys.aixb());
            return;
        }

        writer.WriteString(ResourceKeys.bttz() + arg0NoTypeStr + ResourceKeys.aixb());
    }

    internal override string Kind
    {
        get { return ResourceKeys.btua(); }
    }

    internal override void BuildLayout(App.Export.ScriptGenerator generator)
    {
        base.BuildLayout(generator);
        generator.AddHeaderCopy(ResourceKeys.avjq(), ResourceKeys.btub());
    }
}
