/*
 * Wraps one child node, InnerType, which is saved and loaded under key avjq in the tail phase and
 * emitted inside a prefix and a closing string. On a typed writer, GenerateBody registers the ajbb
 * namespace and writes btts + child + aixb. Other writers get bttt + child + alzr, so the two
 * targets differ in both the opening and the closing text. BuildProperties declares the avjq slot
 * with one scalar field, and BuildLayout registers it with header text bttv.
 */
using ResourceKeys = Core2.ResourceKeys;

namespace PageGeneration;

internal class InnerTypeSpec : CodeGen.Pages.NodeBase
{
    private CodeGen.Pages.NodeBase innerType;

    public CodeGen.Pages.NodeBase InnerType
    {
        get { return this.innerType; }
        set { this.innerType = value; }
    }

    /// <summary>
    /// No extension data is kept here, so both extension overrides only call the base class.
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
        // The key avjq must match OnSaveTail so the saved child is read back into InnerType.
        InnerType = base.ReadNode(data, ResourceKeys.avjq());
    }

    internal override void OnSaveTail(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
    {
        base.OnSaveTail(data);
        base.WriteNode(data, ResourceKeys.avjq(), InnerType);
    }

    internal override void BuildProperties(App.Export.CodeBlock block)
    {
        base.BuildProperties(block);
        block.Name(ResourceKeys.ahpr());
        block.Category(ResourceKeys.bttq());
        block.Text(ResourceKeys.bttc());
        block.Fallback(ResourceKeys.bttd());
        block.HasSetter(false);
        block.HasGetter(false);
        block.HasInit(true);
        block.Init(ResourceKeys.ahpr());
        block.AddDeclaration(new Nodes.MethodDeclaration(ResourceKeys.avjq(), true, ResourceKeys.ahpr(), [
            new Nodes.ScalarField(ResourceKeys.bttr(), ResourceKeys.ahpr())
        ]));
    }

    internal override void GenerateBody(QuanoTec.Sys.GenCode.LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions options)
    {
        base.GenerateBody(writer, catalog, options);

        // The child is rendered once and reused by whichever branch runs.
        var arg0NoTypeStr = RenderAlternate(InnerType, writer, catalog, options);
        if (writer.IsTypedLanguage)
        {
            writer.RegisterNameSpace(options.CreatePrimaryNameSpace(ResourceKeys.ajbb()));
            writer.WriteString(ResourceKeys.btts() + arg0NoTypeStr + ResourceKeys.aixb());
            return;
        }

        // Unlike the typed form, the untyped form closes with alzr rather than aixb.
        writer.WriteString(ResourceKeys.bttt() + arg0NoTypeStr + ResourceKeys.alzr());
    }

    internal override string Kind
    {
        get { return ResourceKeys.bttu(); }
    }

    internal override void BuildLayout(App.Export.ScriptGenerator generator)
    {
        base.BuildLayout(generator);
        generator.AddHeaderCopy(ResourceKeys.avjq(), ResourceKeys.bttv());
    }
}
