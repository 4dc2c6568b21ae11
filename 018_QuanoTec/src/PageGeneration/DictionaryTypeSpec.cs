/*
 * Builds an infix-style expression from two child nodes and a selector string. Loading and saving
 * happen in two phases. The extension phase reads and writes Label under key bttj. The tail phase
 * reads and writes KeyType and ValueType under keys anjq and ajso, so each key must match between
 * the OnLoad and OnSave overrides. BuildProperties declares the two child slots plus a dictionary
 * field for choosing the selector, and BuildLayout registers the same keys with the script
 * generator. GenerateBody then writes either a typed helper form or a plain infix form.
 */
using System.Collections.Generic;
using ResourceKeys = Core2.ResourceKeys;

namespace PageGeneration;

internal class DictionaryTypeSpec : CodeGen.Pages.NodeBase
{
    private CodeGen.Pages.NodeBase keyType;

    private CodeGen.Pages.NodeBase valueType;

    /// <summary>
    /// Selector text that GenerateBody passes through EnsureText and then ResolveOperator to choose
    /// the operator between the two rendered children.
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
        block.Name(ResourceKeys.bttk());
        block.Category(ResourceKeys.bttl());
        block.Text(ResourceKeys.bttc());
        block.Fallback(ResourceKeys.bttd());
        block.IsAbstract(true);
        block.HasSetter(false);
        block.HasGetter(false);
        block.HasInit(true);
        block.Init(ResourceKeys.aksv());

        // The first slot, anjq, carries no fields. The second, ajso, carries a dictionary field
        // whose second argument is bttj, the same key Label is saved and loaded under.
        block.AddDeclaration(new Nodes.MethodDeclaration(ResourceKeys.anjq(), true, ResourceKeys.ahpr(), new App.Export.FieldEntry[0]));
        // The field has six entry keys. aicy, aicm, aicn, aibk and aibl each have a branch in
        // ResolveOperator. aiav, which is also the field's first argument, has none and resolves
        // to the fallback ahvm. aicm and aibk map to aihh and aihj, the same strings listed beside
        // them here.
        block.AddDeclaration(new Nodes.MethodDeclaration(ResourceKeys.ajso(), true, ResourceKeys.ahpr(), [
            new Nodes.DictionaryField(ResourceKeys.aiav(), ResourceKeys.bttj(), new Dictionary<string, string>
            {
                { ResourceKeys.aiav(), ResourceKeys.ahyg() },
                { ResourceKeys.aicy(), ResourceKeys.bttm() },
                { ResourceKeys.aicm(), ResourceKeys.aihh() },
                { ResourceKeys.aicn(), ResourceKeys.bttn() },
                { ResourceKeys.aibk(), ResourceKeys.aihj() },
                { ResourceKeys.aibl(), ResourceKeys.btto() }
            })
        ]));
    }

    internal override void GenerateBody(QuanoTec.Sys.GenCode.LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions options)
    {
        base.GenerateBody(writer, catalog, options);

        // Both children are rendered before the branch, so the typed and untyped forms use the
        // same operand text. RenderFallback is used here, whereas the other specs in this set use
        // RenderAlternate.
        var modeStr = RenderFallback(KeyType, writer, catalog, options);
        var arg1Str = RenderFallback(ValueType, writer, catalog, options);
        var nameStr = EnsureText(Label);

        // In the typed form the ajbb namespace is registered first. The text written is ajbb +
        // bttp + key + aixa + value + aixb + operator + aizx, so the operator comes after both
        // operands.
        if (writer.IsTypedLanguage)
        {
            var tmpValue = ResourceKeys.ajbb();
            writer.RegisterNameSpace(options.CreatePrimaryNameSpace(ResourceKeys.ajbb()));
            writer.WriteString(tmpValue + ResourceKeys.bttp() + modeStr + ResourceKeys.aixa() + arg1Str + ResourceKeys.aixb() + ResolveOperator(nameStr) + ResourceKeys.aizx());
            return;
        }

        // In the untyped form the output is key, operator, value in plain infix order, with no
        // namespace registration.
        writer.WriteString(modeStr + ResolveOperator(nameStr) + arg1Str);
    }

    /// <summary>
    /// Tests the selector against five keys in order and returns the first match. Any value
    /// matching none of aicy, aicm, aicn, aibk or aibl returns ahvm.
    /// </summary>
    private string ResolveOperator(string value)
    {
        if (value == ResourceKeys.aicy())
        {
            return ResourceKeys.ahwm();
        } 
        if (value == ResourceKeys.aicm())
        {
            return ResourceKeys.aihh();
        } 
        if (value == ResourceKeys.aicn())
        {
            return ResourceKeys.ahwi();
        }
        if (value == ResourceKeys.aibk())
        {
            return ResourceKeys.aihj();
        }
        if (value == ResourceKeys.aibl())
        {
            return ResourceKeys.ahvw();
        }
        return ResourceKeys.ahvm();
    }

    internal override string Kind
    {
        get { return ResourceKeys.apuv(); }
    }

    /// <summary>
    /// Registers both child slots as header copies and the bttj key as a property, matching the
    /// keys used in load and save.
    /// </summary>
    internal override void BuildLayout(App.Export.ScriptGenerator generator)
    {
        base.BuildLayout(generator);
        generator.AddHeaderCopy(ResourceKeys.anjq(), ResourceKeys.ahpr());
        generator.AddHeaderCopy(ResourceKeys.ajso(), ResourceKeys.ahpr());
        generator.AddProperty(ResourceKeys.bttj(), ResourceKeys.ahpr());
    }
}
