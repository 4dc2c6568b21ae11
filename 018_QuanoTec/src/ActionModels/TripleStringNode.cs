/*
 * Holds three strings: FirstValue under bukd and SecondValue under buke as flat entries, and
 * ThirdValue nested under aifd/ajwg. GenerateBody uses ThirdValue to find a field set in the
 * catalog. It then writes a prefix, aiym and that field set's description, where the prefix is the
 * field set's title for ZmScript and ahxq otherwise. WriteValue is a separate path that writes
 * only the catalog lookup of ThirdValue.
 */
namespace ActionModels;

internal class TripleStringNode : CodeGen.Pages.NodeBase
{
    private string firstValue;

    private string secondValue;

    private string thirdValue;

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

    public string ThirdValue
    {
        get
        {
            return thirdValue;
        }
        set
        {
            thirdValue = value;
        }
    }

    internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData c)
    {
        base.OnLoadExtension(c);
        // The two flat strings are read first, then ThirdValue from the nested aifd record, which
        // must be present.
        this.FirstValue = ReadString(c, Core2.ResourceKeys.bukd());
        this.SecondValue = ReadString(c, Core2.ResourceKeys.buke());
        com.jalvanix.ixritec.appcom.common.framework.IGetData e = c.GetIGetDataValue(Core2.ResourceKeys.aifd());
        ThirdValue = e.GetStringValue(Core2.ResourceKeys.ajwg());
    }

    internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData c)
    {
        base.OnSaveExtension(c);
        WriteString(c, Core2.ResourceKeys.bukd(), this.FirstValue);
        WriteString(c, Core2.ResourceKeys.buke(), this.SecondValue);
        // ThirdValue is wrapped in a new child record under aifd, the shape OnLoadExtension reads.
        com.jalvanix.ixritec.appcom.common.framework.ISetData e = c.CreateISetData();
        e.SetValue(Core2.ResourceKeys.ajwg(), this.ThirdValue);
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
        c.Text(Core2.ResourceKeys.bdcx());
        c.Fallback(Core2.ResourceKeys.bugt());
        c.HasSetter(false);
        c.HasGetter(false);
        c.HasInit(true);
        c.Init(Core2.ResourceKeys.ahpr());
        // The declaration has a ReferenceField on aifd where the other nodes use a RawField, and
        // it has only two entries.
        c.AddDeclaration(new Nodes.ClassDeclaration(
                          Core2.ResourceKeys.ahpr(), 
                          false, 
                          Core2.ResourceKeys.ahpr(), 
                          new App.Export.FieldEntry[] {
                                          new Nodes.ScalarField(Core2.ResourceKeys.buki(), Core2.ResourceKeys.ahpr()), 
                                          new Nodes.ReferenceField(Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.aifd()), 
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
        // When the catalog has no field set for ThirdValue, nothing is written beyond the base
        // output.
        Nodes.TextFieldSet l = e.FindField(this.ThirdValue);
        if (l != null)
        {
            string n = l.GetDescription();
            // Prefix defaults to ahxq and is replaced by the field set's title only for ZmScript.
            // For ZmScript the text is title + aiym + description; for other languages it is ahxq
            // + aiym + description.
            string o = Core2.ResourceKeys.ahxq();
            if (c.Language == DallaRen.LanguageType.ZmScript)
            {
                o = l.GetTitle();
            }
            c.WriteString(o + Core2.ResourceKeys.aiym() + n);
        }
    }

    internal void WriteValue(
                       QuanoTec.Sys.GenCode.LanguageWriter c, 
                       Nodes.ItemCatalog e, 
                       App.Export.WriteOptions i
                       )
    {
        // Runs the base GenerateBody and then writes the catalog lookup of ThirdValue. It skips
        // the field-set search and the description that GenerateBody uses.
        base.GenerateBody(
                  c, 
                  e, 
                  i
                  );
        string l = this.LookupText(
                             this.ThirdValue, 
                             e, 
                             i
                             );
        c.WriteString(l);
    }

    internal override string Kind
    {
        get
        {
            return Core2.ResourceKeys.bukj();
        }
    }

    internal override void BuildLayout(App.Export.ScriptGenerator c)
    {
        base.BuildLayout(c);
        // The aifd entry is registered as skipped with bukk. Unlike the other nodes, no method or
        // property entry is added.
        c.AddSkipped(Core2.ResourceKeys.aifd(), Core2.ResourceKeys.bukk());
    }
}
