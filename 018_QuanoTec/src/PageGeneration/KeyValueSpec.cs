/*
 * Joins two child nodes with one of two operators picked by a selector string. It uses the same
 * keys as DictionaryTypeSpec: bttj for Label in the extension phase, and anjq and ajso for the
 * children in the tail phase. GenerateBody renders both children with RenderAlternate and writes
 * them with ahwh between them when the selector equals aidf, and ahwd otherwise. Every writer gets
 * this same infix text. BuildProperties offers a two-entry dictionary field for the selector, and
 * BuildLayout registers the slots and the bttj property.
 */
using ResourceKeys = Core2.ResourceKeys;

namespace PageGeneration;

internal class KeyValueSpec : CodeGen.Pages.NodeBase
{
    private CodeGen.Pages.NodeBase keyType;

    private CodeGen.Pages.NodeBase valueType;

    /// <summary>
    /// Selector compared against aidf in GenerateBody. Any other value, including ahzh, selects
    /// ahwd.
    /// </summary>
    private string label;

    public CodeGen.Pages.NodeBase KeyType
    {
        get { return this.keyType; }
        set { this.keyType = value; }
    }

    public CodeGen.Pages.NodeBase ValueType
    {
        get { return this.valueType; }
        set { this.valueType = value; }
    }

    public string Label
    {
        get { return this.label; }
        set { this.label = value; }
    }

    internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
    {
        base.OnLoadExtension(data);
        Label = base.ReadString(data, ResourceKeys.bttj());
    }

    internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
    {
        base.OnSaveExtension(data);
        base.WriteString(data, ResourceKeys.bttj(), Label);
    }

    internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
    {
        base.OnLoadTail(data);
        KeyType = base.ReadNode(data, ResourceKeys.anjq());
        ValueType = base.ReadNode(data, ResourceKeys.ajso());
    }

    internal override void OnSaveTail(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
    {
        base.OnSaveTail(data);
        base.WriteNode(data, ResourceKeys.anjq(), KeyType);
        base.WriteNode(data, ResourceKeys.ajso(), ValueType);
    }

    internal override void BuildProperties(App.Export.CodeBlock block)
    {
        base.BuildProperties(block);
        block.Name(ResourceKeys.btug());
        block.Category(ResourceKeys.btuh());
        block.Text(ResourceKeys.bttc());
        block.Fallback(ResourceKeys.bttd());
        block.IsAbstract(true);
        block.HasSetter(false);
        block.HasGetter(false);
        block.HasInit(true);
        block.Init(ResourceKeys.aksv());

        // Both slots are declared with aksv here, where DictionaryTypeSpec uses ahpr for the same
        // two keys.
        block.AddDeclaration(new Nodes.MethodDeclaration(ResourceKeys.anjq(), true, ResourceKeys.aksv(), new App.Export.FieldEntry[0]));
        // The field offers two choices, ahzh and aidf. Its second argument is bttj, the key Label
        // is stored under, and this pairing is what links the choice to GenerateBody.
        block.AddDeclaration(new Nodes.MethodDeclaration(ResourceKeys.ajso(), true, ResourceKeys.aksv(), new Nodes.DictionaryField[1]
        {
            new Nodes.DictionaryField(ResourceKeys.ahzh(), ResourceKeys.bttj(), new global::System.Collections.Generic.Dictionary<string, string>
            {
                { ResourceKeys.ahzh(), ResourceKeys.btui() },
                { ResourceKeys.aidf(), ResourceKeys.btuj() }
            })
        }));
    }

    internal override void GenerateBody(QuanoTec.Sys.GenCode.LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions options)
    {
        base.GenerateBody(writer, catalog, options);

        var modeStr = RenderAlternate(KeyType, writer, catalog, options);
        var arg0NoTypeStr = RenderAlternate(ValueType, writer, catalog, options);
        var mode_ = Label;
        // For example, a Label equal to aidf yields key + ahwh + value. A Label equal to ahzh, or
        // to anything else EnsureText returns, yields key + ahwd + value.
        var methodvalue = EnsureText(mode_) == ResourceKeys.aidf() ? ResourceKeys.ahwh() : ResourceKeys.ahwd();
        // No namespace is registered and writer.IsTypedLanguage is never checked, so typed and
        // untyped targets get identical output.
        writer.WriteString(modeStr + methodvalue + arg0NoTypeStr);
    }

    internal override string Kind
    {
        get { return ResourceKeys.apuv(); }
    }

    internal override void BuildLayout(App.Export.ScriptGenerator generator)
    {
        base.BuildLayout(generator);
        generator.AddHeaderCopy(ResourceKeys.anjq(), ResourceKeys.ahpr());
        generator.AddHeaderCopy(ResourceKeys.ajso(), ResourceKeys.ahpr());
        generator.AddProperty(ResourceKeys.bttj(), ResourceKeys.ahpr());
    }
}
