/*
 * Stores a single Value directly under buke and writes it as a type name mapped for the writer's
 * language through ScriptHelpers.MapTypeName. There is no nested record and no catalog lookup,
 * unlike the key-based nodes. BuildProperties declares a class with three field entries around a
 * QuotedField on buke. BuildLayout adds only a property alias from buke to bukp.
 */
namespace ActionModels;

internal class SingleStringNode2 : CodeGen.Pages.NodeBase
{
    private string value;

    public string Value
    {
        get
        {
            return this.value;
        }
        set
        {
            this.value = value;
        }
    }

    internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData c)
    {
        base.OnLoadExtension(c);
        // Value is a flat entry under buke, and OnSaveExtension writes it back under the same key.
        this.Value = ReadString(c, Core2.ResourceKeys.buke());
    }

    internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData c)
    {
        base.OnSaveExtension(c);
        WriteString(c, Core2.ResourceKeys.buke(), this.Value);
    }

    internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData c)
    {
        base.OnLoadTail(c);
    }

    internal override void OnSaveTail(com.jalvanix.ixritec.appcom.common.framework.ISetData c)
    {
        base.OnSaveTail(c);
    }

    internal override void BuildProperties(App.Export.CodeBlock c)
    {
        base.BuildProperties(c);
        c.Name(Core2.ResourceKeys.ahpr());
        c.Category(Core2.ResourceKeys.ahpr());
        // Text uses bdcx here, where the key-based nodes use aktz.
        c.Text(Core2.ResourceKeys.bdcx());
        c.Fallback(Core2.ResourceKeys.bugt());
        c.HasSetter(false);
        c.HasGetter(false);
        c.HasInit(true);
        c.Init(Core2.ResourceKeys.ahpr());
        // The field list has three entries: bukl, a QuotedField on buke with bukm, and bukn.
        c.AddDeclaration(new Nodes.ClassDeclaration(
                          Core2.ResourceKeys.ahpr(), 
                          false, 
                          Core2.ResourceKeys.ahpr(), 
                          new App.Export.FieldEntry[] {
                                          new Nodes.ScalarField(Core2.ResourceKeys.bukl(), Core2.ResourceKeys.ahpr()), 
                                          new Nodes.QuotedField(
                                                     Core2.ResourceKeys.ahpr(), 
                                                     Core2.ResourceKeys.buke(), 
                                                     Core2.ResourceKeys.bukm()
                                                     ), 
                                          new Nodes.ScalarField(Core2.ResourceKeys.bukn(), Core2.ResourceKeys.ahpr()), 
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
        // The mapping takes c.Language, so the same Value can produce different text for different
        // target languages. The catalog and options play no part in the result.
        string l = Utilities.ScriptHelpers.MapTypeName(
                             this.Value, 
                             c.Language
                             );
        c.WriteString(
                      l
                      );
    }

    internal override string Kind
    {
        get
        {
            return Core2.ResourceKeys.buko();
        }
    }

    internal override void BuildLayout(App.Export.ScriptGenerator c)
    {
        base.BuildLayout(c);
        // No method or property entry is registered, only an alias from buke to bukp.
        c.AddPropertyAlias(Core2.ResourceKeys.buke(), Core2.ResourceKeys.bukp());
    }
}
