/*
 * Holds two strings and writes them as one text: SecondValue resolved through the catalog, then
 * aige, then FirstValue. FirstValue is stored flat under bdas, and SecondValue is nested under
 * aifd, entry ajwg. Storage and output match KeyValueStringNode. The differences are the bugu
 * field entry in BuildProperties, Kind bugw and the bugx layout key. The load and save extension
 * hooks must keep the same keys and nesting for values to round-trip.
 */
namespace ActionModels;

internal class PairStringNode : CodeGen.Pages.NodeBase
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
        // The nested record under aifd is fetched before its ajwg string is read, so that record
        // must be present in the loaded data.
        com.jalvanix.ixritec.appcom.common.framework.IGetData e = c.GetIGetDataValue(Core2.ResourceKeys.aifd());
        SecondValue = e.GetStringValue(Core2.ResourceKeys.ajwg());
    }

    internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData c)
    {
        base.OnSaveExtension(c);
        WriteString(c, Core2.ResourceKeys.bdas(), this.FirstValue);
        // A new child record carries ajwg and is attached under aifd, the same nesting
        // OnLoadExtension expects.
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
        // Setter and getter are off and the initializer is on with ahpr, as in the other string
        // nodes of this namespace.
        c.HasSetter(false);
        c.HasGetter(false);
        c.HasInit(true);
        c.Init(Core2.ResourceKeys.ahpr());
        // Of the four field entries, the first uses bugu; the RawField points at aifd and the
        // QuotedField at bdas, matching the storage keys.
        c.AddDeclaration(new Nodes.ClassDeclaration(
                          Core2.ResourceKeys.ahpr(), 
                          false, 
                          Core2.ResourceKeys.ahpr(), 
                          new App.Export.FieldEntry[] {
                                          new Nodes.ScalarField(Core2.ResourceKeys.bugu(), Core2.ResourceKeys.ahpr()), 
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
        // SecondValue goes through a catalog lookup with the options, whereas FirstValue is only
        // passed through EnsureText.
        string l = this.LookupText(
                             this.SecondValue, 
                             e, 
                             i
                             );
        string n = this.EnsureText(
                             this.FirstValue
                             );
        // Resulting text, for lookup L and first value F, is L + aige + F, written without a line
        // end.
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
            return Core2.ResourceKeys.bugw();
        }
    }

    internal override void BuildLayout(App.Export.ScriptGenerator c)
    {
        base.BuildLayout(c);
        // Layout registers aifd as a method and bdas as a property entry, both keyed by bugx.
        c.AddMethod(Core2.ResourceKeys.aifd(), Core2.ResourceKeys.bugx());
        c.AddPropertyEntry(Core2.ResourceKeys.bdas(), Core2.ResourceKeys.bugx());
    }
}
