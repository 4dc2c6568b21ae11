/*
 * Holds a Name2 string, an Alias string and a Target child node, and writes them as one piece of
 * text. Name2 and Alias persist in the extension hooks, Name2 under bdas and Alias nested under
 * aifd/ajwg. Target persists separately in the tail hooks under avjq. GenerateBody looks up Alias,
 * renders Target with the aizx key, and joins Alias, aige, Name2, btrw, the rendered Target and
 * aiyq. Unlike the string-only nodes beside it, it derives from LineEndWriter and declares a
 * setter and getter but no initializer.
 */
namespace ActionModels;

internal class ReferenceNode2 : CodeGen.Pages.LineEndWriter
{
    private string name2;

    private CodeGen.Pages.NodeBase target;

    private string alias;

    public string Name2
    {
        get
        {
            return name2;
        }
        set
        {
            name2 = value;
        }
    }

    public CodeGen.Pages.NodeBase Target
    {
        get
        {
            return target;
        }
        set
        {
            target = value;
        }
    }

    public string Alias
    {
        get
        {
            return alias;
        }
        set
        {
            alias = value;
        }
    }

    internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData c)
    {
        base.OnLoadExtension(c);
        // Name2 is a flat entry under bdas. Alias is read from a nested record under aifd, so that
        // record must be present.
        this.Name2 = ReadString(c, Core2.ResourceKeys.bdas());
        com.jalvanix.ixritec.appcom.common.framework.IGetData e = c.GetIGetDataValue(Core2.ResourceKeys.aifd());
        Alias = e.GetStringValue(Core2.ResourceKeys.ajwg());
    }

    internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData c)
    {
        base.OnSaveExtension(c);
        WriteString(c, Core2.ResourceKeys.bdas(), this.Name2);
        // Alias is saved inside a freshly created child record under aifd, the nesting that
        // OnLoadExtension reads back.
        com.jalvanix.ixritec.appcom.common.framework.ISetData e = c.CreateISetData();
        e.SetValue(Core2.ResourceKeys.ajwg(), this.Alias);
        c.SetISetDataValue(Core2.ResourceKeys.aifd(), e);
    }

    internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData c)
    {
        base.OnLoadTail(c);
        // Target is handled in the tail stage, after the extension values, and is saved under the
        // same avjq key in OnSaveTail.
        this.Target = ReadNode(c, Core2.ResourceKeys.avjq());
    }

    internal override void OnSaveTail(com.jalvanix.ixritec.appcom.common.framework.ISetData c)
    {
        base.OnSaveTail(c);
        WriteNode(c, Core2.ResourceKeys.avjq(), this.Target);
    }

    internal override void BuildProperties(App.Export.CodeBlock c)
    {
        base.BuildProperties(c);
        c.Name(Core2.ResourceKeys.ahpr());
        c.Category(Core2.ResourceKeys.ahpr());
        c.Text(Core2.ResourceKeys.aktz());
        c.Fallback(Core2.ResourceKeys.bugt());
        // Both setter and getter are enabled, each with ahpr, and the initializer is turned off,
        // which is the reverse of the string-only nodes.
        c.HasSetter(true);
        c.Setter(Core2.ResourceKeys.ahpr());
        c.HasGetter(true);
        c.Getter(Core2.ResourceKeys.ahpr());
        c.HasInit(false);
        // A MethodDeclaration named avjq is added rather than a ClassDeclaration. Its third entry
        // uses bukr.
        c.AddDeclaration(new Nodes.MethodDeclaration(
                          Core2.ResourceKeys.avjq(), 
                          false, 
                          Core2.ResourceKeys.ahpr(), 
                          new App.Export.FieldEntry[] {
                                          new Nodes.ScalarField(Core2.ResourceKeys.bugy(), Core2.ResourceKeys.ahpr()), 
                                          new Nodes.RawField(Core2.ResourceKeys.ajep(), Core2.ResourceKeys.aifd()), 
                                          new Nodes.ScalarField(Core2.ResourceKeys.bukr(), Core2.ResourceKeys.ahpr()), 
                                          new Nodes.QuotedField(
                                                     Core2.ResourceKeys.ahpr(), 
                                                     Core2.ResourceKeys.bdas(), 
                                                     Core2.ResourceKeys.bukq()
                                                     ), 
                          }
                          ));
    }

    internal override void GenerateBody(
                                QuanoTec.Sys.GenCode.LanguageWriter c, 
                                Nodes.ItemCatalog e, 
                                App.Export.WriteOptions i
                                )
    {
        base.GenerateBody(
                                         c, 
                                         e, 
                                         i
                                         );
        // All three parts are turned into strings before anything is written to c. Alias goes
        // through the catalog lookup, Target through RenderNodeWith with aizx, and Name2 through
        // EnsureText.
        string l = this.LookupText(
                             this.Alias, 
                             e, 
                             i
                             );
        string n = this.RenderNodeWith(
                             this.Target, 
                             Core2.ResourceKeys.aizx(), 
                             c, 
                             e, 
                             i
                             );
        string o = this.EnsureText(
                             this.Name2
                             );
        // With lookup A, name N and rendered target T, the written text is A + aige + N + btrw + T
        // + aiyq.
        c.WriteString(
                      l + 
                      Core2.ResourceKeys.aige() + 
                      o + 
                      Core2.ResourceKeys.btrw() + 
                      n + 
                      Core2.ResourceKeys.aiyq()
                      );
    }

    internal override string Kind
    {
        get
        {
            return Core2.ResourceKeys.bugz();
        }
    }

    internal override void BuildLayout(App.Export.ScriptGenerator c)
    {
        base.BuildLayout(c);
        // Three layout entries are added, all under buha: avjq as a header copy, aifd as a method,
        // and bdas as a property entry.
        c.AddHeaderCopy(Core2.ResourceKeys.avjq(), Core2.ResourceKeys.buha());
        c.AddMethod(Core2.ResourceKeys.aifd(), Core2.ResourceKeys.buha());
        c.AddPropertyEntry(Core2.ResourceKeys.bdas(), Core2.ResourceKeys.buha());
    }
}
