/*
 * Stores one Key string and emits it as the catalog lookup of that key, with nothing written
 * around it. The key lives in a nested record under aifd, entry ajwg, which OnLoadExtension and
 * OnSaveExtension must keep in step. The tail hooks only forward to the base. BuildProperties
 * declares a class with two field entries, and BuildLayout registers aifd as a method under bukt.
 */
namespace ActionModels;

internal class SingleKeyNode : CodeGen.Pages.NodeBase
{
    private string key;

    public string Key
    {
        get
        {
            return key;
        }
        set
        {
            key = value;
        }
    }

    internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData c)
    {
        base.OnLoadExtension(c);
        // Key has no flat entry; it is read from the record under aifd, so that record must exist
        // in the loaded data.
        com.jalvanix.ixritec.appcom.common.framework.IGetData e = c.GetIGetDataValue(Core2.ResourceKeys.aifd());
        this.Key = e.GetStringValue(Core2.ResourceKeys.ajwg());
    }

    internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData c)
    {
        base.OnSaveExtension(c);
        // Saving creates a child record holding ajwg and attaches it under aifd, matching the load
        // path.
        com.jalvanix.ixritec.appcom.common.framework.ISetData e = c.CreateISetData();
        e.SetValue(Core2.ResourceKeys.ajwg(), this.Key);
        c.SetISetDataValue(Core2.ResourceKeys.aifd(), e);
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
        c.Text(Core2.ResourceKeys.aktz());
        c.Fallback(Core2.ResourceKeys.bugt());
        c.HasSetter(false);
        c.HasGetter(false);
        c.HasInit(true);
        c.Init(Core2.ResourceKeys.ahpr());
        // The field list stops after the RawField on aifd. There is no QuotedField, because this
        // node stores no bdas value.
        c.AddDeclaration(new Nodes.ClassDeclaration(
                          Core2.ResourceKeys.ahpr(), 
                          false, 
                          Core2.ResourceKeys.ahpr(), 
                          new App.Export.FieldEntry[] {
                                          new Nodes.ScalarField(Core2.ResourceKeys.bugy(), Core2.ResourceKeys.ahpr()), 
                                          new Nodes.RawField(Core2.ResourceKeys.ajep(), Core2.ResourceKeys.aifd()), 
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
        // The output is only the catalog lookup of Key, resolved with the catalog and options; no
        // separator is added.
        string l = this.LookupText(
                             this.Key, 
                             e, 
                             i
                             );
        c.WriteString(
                      l
                      );
    }

    internal override string Kind
    {
        get
        {
            return Core2.ResourceKeys.buks();
        }
    }

    internal override void BuildLayout(App.Export.ScriptGenerator c)
    {
        base.BuildLayout(c);
        // Only the aifd entry is registered, as a method keyed by bukt.
        c.AddMethod(Core2.ResourceKeys.aifd(), Core2.ResourceKeys.bukt());
    }
}
