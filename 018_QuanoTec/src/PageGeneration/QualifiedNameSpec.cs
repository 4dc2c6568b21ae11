/*
 * Builds one of three expression forms from two child nodes and two selector strings. FirstName
 * (key bttj) and SecondName (key anfy) are saved and loaded in the extension phase, and FirstType
 * and SecondType (anjq, ajso) in the tail phase. GenerateBody renders both children and chooses in
 * this order. On a typed writer, when SecondName is one of six listed values, it writes a helper
 * call in the banx namespace. Otherwise, when FirstName equals boah, it writes a prefixed call.
 * Otherwise it writes an infix expression with the operator from ResolveOperator. BuildAttributes
 * replaces both children with new literal blocks set to akfx.
 */
using ResourceKeys = Core2.ResourceKeys;

namespace PageGeneration;

internal class QualifiedNameSpec : CodeGen.Pages.NodeBase
{
    private CodeGen.Pages.NodeBase firstType;

    private CodeGen.Pages.NodeBase secondType;

    /// <summary>
    /// Operator selector. GenerateBody passes it to ResolveOperator and BuildMethodName and also
    /// tests it against boah.
    /// </summary>
    private string firstName;

    /// <summary>
    /// Helper selector. It sets GenerateBody's two flags and becomes part of the helper method name
    /// in both helper forms.
    /// </summary>
    private string secondName;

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

    public string FirstName
    {
        get { return this.firstName; }
        set { this.firstName = value; }
    }

    public string SecondName
    {
        get { return this.secondName; }
        set { this.secondName = value; }
    }

    internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
    {
        base.OnLoadExtension(data);
        FirstName = base.ReadString(data, ResourceKeys.bttj());
        SecondName = base.ReadString(data, ResourceKeys.anfy());
    }

    internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
    {
        base.OnSaveExtension(data);
        base.WriteString(data, ResourceKeys.bttj(), FirstName);
        base.WriteString(data, ResourceKeys.anfy(), SecondName);
    }

    internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
    {
        base.OnLoadTail(data);
        FirstType = base.ReadNode(data, ResourceKeys.anjq());
        SecondType = base.ReadNode(data, ResourceKeys.ajso());
    }

    internal override void OnSaveTail(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
    {
        base.OnSaveTail(data);
        base.WriteNode(data, ResourceKeys.anjq(), FirstType);
        base.WriteNode(data, ResourceKeys.ajso(), SecondType);
    }

    internal override void BuildProperties(App.Export.CodeBlock block)
    {
        base.BuildProperties(block);
        block.Name(ResourceKeys.btuv());
        block.Category(ResourceKeys.btuw());
        block.Text(ResourceKeys.btux());
        block.Fallback(ResourceKeys.btuy());
        block.IsAbstract(true);
        block.HasSetter(false);
        block.HasGetter(false);
        block.HasInit(true);
        block.Init(ResourceKeys.aksw());

        // Both slots are declared with aksw, and only the second slot carries the selector field.
        block.AddDeclaration(new Nodes.MethodDeclaration(ResourceKeys.anjq(), true, ResourceKeys.aksw(), new App.Export.FieldEntry[0]));
        // The five entries line up with GenerateBody. aiot, bndg and bmtk have branches in
        // ResolveOperator, ahzf falls to its default aiwx (the string shown beside it), and boah
        // selects the separate prefixed-call branch. The field's second argument is bttj,
        // FirstName's key.
        block.AddDeclaration(new Nodes.MethodDeclaration(ResourceKeys.ajso(), true, ResourceKeys.aksw(), new Nodes.DictionaryField[1]
        {
            new Nodes.DictionaryField(ResourceKeys.ahzf(), ResourceKeys.bttj(), new global::System.Collections.Generic.Dictionary<string, string>
            {
                { ResourceKeys.ahzf(), ResourceKeys.aiwx() },
                { ResourceKeys.aiot(), ResourceKeys.ahpo() },
                { ResourceKeys.bndg(), ResourceKeys.btuz() },
                { ResourceKeys.bmtk(), ResourceKeys.btva() },
                { ResourceKeys.boah(), ResourceKeys.akac() }
            })
        }));
    }

    internal override void GenerateBody(QuanoTec.Sys.GenCode.LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions options)
    {
        base.GenerateBody(writer, catalog, options);

        var modeStr = RenderAlternate(FirstType, writer, catalog, options);
        var arg0NoTypeStr = RenderAlternate(SecondType, writer, catalog, options);

        var urlStr = FirstName;
        var method_ = SecondName;
        var tmpMethodValue = EnsureText(urlStr);
        var tmpMethodArgValue = EnsureText(method_);
        // takesOperator: SecondName is one of four values whose helper call takes the operator as an extra
        // argument.
        var takesOperator = tmpMethodArgValue == ResourceKeys.ahvj() || tmpMethodArgValue == ResourceKeys.ahvs() || tmpMethodArgValue == ResourceKeys.ahwg() || tmpMethodArgValue == ResourceKeys.ahwb();
        // joinsNames: SecondName is one of two values whose helper name is built from both names.
        var joinsNames = tmpMethodArgValue == ResourceKeys.ajbm() || tmpMethodArgValue == ResourceKeys.ajcr();
        // The helper branch is taken only on a typed writer with a flag set. A typed writer with
        // neither flag falls through to the boah test or the infix form, just like an untyped
        // writer.
        if (writer.IsTypedLanguage && (takesOperator || joinsNames))
        {
            writer.RegisterNameSpace(options.CreatePrimaryNameSpace(ResourceKeys.banx()));
            var webPkg = ResourceKeys.banx();
            // joinsNames is tested first, so it wins if both flags hold.
            if (joinsNames)
            {
                // Writes banx + aige + BuildMethodName(SecondName, FirstName) + aiwz + first +
                // aixa + second + aixb. The operator is folded into the method name here instead
                // of being passed as an argument.
                writer.WriteString(webPkg + ResourceKeys.aige() + BuildMethodName(tmpMethodArgValue, tmpMethodValue) + ResourceKeys.aiwz() + modeStr + ResourceKeys.aixa() + arg0NoTypeStr + ResourceKeys.aixb());
            }
            else
            {
                // The operator is passed as a third argument between awkp and apzl. The method
                // name is btvb followed by SecondName run through UpperFirstLetter.
                var content = ResolveOperator(tmpMethodValue);
                var methodName = ResourceKeys.btvb() + Utilities.CaseConverter.UpperFirstLetter(tmpMethodArgValue);
                writer.WriteString(webPkg + ResourceKeys.aige() + methodName + ResourceKeys.aiwz() + modeStr + ResourceKeys.aixa() + arg0NoTypeStr + ResourceKeys.awkp() + content + ResourceKeys.apzl());
            }
        } 
        else if (tmpMethodValue == ResourceKeys.boah())
        {
            // The prefix defaults to badl. Typed writers register the banx namespace and use banx
            // as the prefix instead.
            var prefix = ResourceKeys.badl();
            if (writer.IsTypedLanguage)
            {
                writer.RegisterNameSpace(options.CreatePrimaryNameSpace(ResourceKeys.banx()));
                prefix = ResourceKeys.banx();
            }

            writer.WriteString(prefix + ResourceKeys.btvc() + modeStr + ResourceKeys.aixa() + arg0NoTypeStr + ResourceKeys.aixb());
        }
        else
        {
            // Infix fallback: first, operator, second. Untyped writers land here whatever
            // SecondName holds, unless FirstName is boah.
            writer.WriteString(modeStr + ResolveOperator(tmpMethodValue) + arg0NoTypeStr);
        }
    }

    /// <summary>
    /// Called with SecondName as method_ and FirstName as tmpUrlValue. Returns the FirstName part,
    /// then btvd, then SecondName passed through UpperFirstLetter. A null or empty FirstName makes
    /// the first part ajbf; otherwise it is FirstName lower-cased and then passed through
    /// UpperFirstLetter.
    /// </summary>
    private string BuildMethodName(string method_, string tmpUrlValue)
    {
        var methodName_ = ResourceKeys.ajbf();
        if (!string.IsNullOrEmpty(tmpUrlValue))
        {
            methodName_ = Utilities.CaseConverter.UpperFirstLetter(tmpUrlValue.ToLower());
        }
        var methodName__ = Utilities.CaseConverter.UpperFirstLetter(method_);
        return methodName_ + ResourceKeys.btvd() + methodName__;
    }

    /// <summary>
    /// Any value other than aiot, bndg and bmtk returns aiwx. That includes boah, so a FirstName of
    /// boah in the typed operator-argument helper form gets aiwx.
    /// </summary>
    private string ResolveOperator(string value)
    {
        if (value == ResourceKeys.aiot())
        {
            return ResourceKeys.ahpo();
        }

        if (value == ResourceKeys.bndg())
        {
            return ResourceKeys.ajsi();
        }
        if (value == ResourceKeys.bmtk())
        {
            return ResourceKeys.ajsh();
        }
        return ResourceKeys.aiwx();
    }

    /// <summary>
    /// Resolves two separate LiteralBlock models with the same pair of keys, sets each to akfx, and
    /// assigns them as FirstType and SecondType. It then sets resolved on the resolver.
    /// </summary>
    internal override void BuildAttributes(App.Export.ModelResolver resolver)
    {
        base.BuildAttributes(resolver);
        var curFeatureField = resolver.ResolveModel<LiteralBlock>(ResourceKeys.aqgn(), ResourceKeys.bcmz());
        curFeatureField.SetValue(ResourceKeys.akfx());
        FirstType = curFeatureField;

        var curFeatureField2 = resolver.ResolveModel<LiteralBlock>(ResourceKeys.aqgn(), ResourceKeys.bcmz());
        curFeatureField2.SetValue(ResourceKeys.akfx());
        SecondType = curFeatureField2;
        resolver.resolved = true;
    }

    internal override string Kind
    {
        get { return ResourceKeys.apuv(); }
    }

    /// <summary>
    /// Registers the two child slots and the bttj property with the same header text ahpr.
    /// </summary>
    internal override void BuildLayout(App.Export.ScriptGenerator generator)
    {
        base.BuildLayout(generator);
        generator.AddHeaderCopy(ResourceKeys.anjq(), ResourceKeys.ahpr());
        generator.AddHeaderCopy(ResourceKeys.ajso(), ResourceKeys.ahpr());
        generator.AddProperty(ResourceKeys.bttj(), ResourceKeys.ahpr());
    }
}
