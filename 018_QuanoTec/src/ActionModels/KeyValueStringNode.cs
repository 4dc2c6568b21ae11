/*
 * Holds two strings and emits them as one text: SecondValue resolved through the catalog, the aige
 * separator, then FirstValue. FirstValue is stored directly under bdas, while SecondValue sits in
 * a nested record under aifd, entry ajwg. OnLoadExtension and OnSaveExtension must mirror each
 * other's keys and nesting; the tail hooks only forward to the base. BuildProperties and
 * BuildLayout pass fixed ResourceKeys values to the CodeBlock and ScriptGenerator, and Kind
 * reports buhb.
 */
namespace ActionModels;

internal class KeyValueStringNode : CodeGen.Pages.NodeBase
{
    private string firstValue;

    private string secondValue;

    public string FirstValue
    {
        get
        {
            return firstValue;
        }
        set
        {
            firstValue = value;
        }
    }

    public string SecondValue
    {
        get
        {
            return secondValue;
        }
        set
        {
            secondValue = value;
        }
    }

    internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData c)
    {
        base.OnLoadExtension(c);
        this.FirstValue = ReadString(c, Core2.ResourceKeys.bdas());
        // SecondValue sits one level down. The record under aifd is fetched first and its ajwg
        // entry read from it, so that record must exist when loading.
        com.jalvanix.ixritec.appcom.common.framework.IGetData e = c.GetIGetDataValue(Core2.ResourceKeys.aifd());
        SecondValue = e.GetStringValue(Core2.ResourceKeys.ajwg());
    }

    internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData c)
    {
        base.OnSaveExtension(c);
        WriteString(c, Core2.ResourceKeys.bdas(), this.FirstValue);
        // Saving rebuilds the same nesting: a fresh child record holds ajwg and is attached under
        // aifd, which is the shape OnLoadExtension reads back.
        com.jalvanix.ixritec.appcom.common.framework.ISetData e = c.CreateISetData();
        e.SetValue(Core2.ResourceKeys.ajwg(), this.SecondValue);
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
        // Setter and getter are both turned off; only an initializer is declared, set to ahpr.
        c.HasSetter(false);
        c.HasGetter(false);
        c.HasInit(true);
        c.Init(Core2.ResourceKeys.ahpr());
        // The declaration lists four field entries in order. The RawField refers to aifd and the
        // QuotedField to bdas, the same keys the two strings are stored under.
        c.AddDeclaration(new Nodes.ClassDeclaration(
                          Core2.ResourceKeys.ahpr(), 
                          false, 
                          Core2.ResourceKeys.ahpr(), 
                          new App.Export.FieldEntry[] {
                                          new Nodes.ScalarField(Core2.ResourceKeys.bugy(), Core2.ResourceKeys.ahpr()), 
                                          new Nodes.RawField(Core2.ResourceKeys.ajep(), Core2.ResourceKeys.aifd()), 
                                          new Nodes.ScalarField(Core2.ResourceKeys.buia(), Core2.ResourceKeys.ahpr()), 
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
        // SecondValue is not written as stored but looked up against the catalog and options.
        // FirstValue only passes through EnsureText.
        string l = this.LookupText(
                             this.SecondValue, 
                             e, 
                             i
                             );
        string n = this.EnsureText(
                             this.FirstValue
                             );
        // The output joins the looked-up text, the aige separator and FirstValue in that order,
        // with no line end added.
        c.WriteString(
                      l + 
                      Core2.ResourceKeys.aige() + 
                      n
                      );
    }

    internal override string Kind
    {
        get
        {
            return Core2.ResourceKeys.buhb();
        }
    }

    internal override void BuildLayout(App.Export.ScriptGenerator c)
    {
        base.BuildLayout(c);
        // The aifd entry is registered as a method and bdas as a property entry, both with buhc.
        c.AddMethod(Core2.ResourceKeys.aifd(), Core2.ResourceKeys.buhc());
        c.AddPropertyEntry(Core2.ResourceKeys.bdas(), Core2.ResourceKeys.buhc());
    }
}
