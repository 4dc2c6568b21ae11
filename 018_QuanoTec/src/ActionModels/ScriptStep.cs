/*
 * Wraps a ModuleReference whose fields are read and written through the same data object as the
 * step, so the module's keys sit alongside the step's own. For JavaScript output the module writes
 * its script; any other language gets the ahpr() string instead. In both cases the step then
 * passes itself to the catalog's WriteNode.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.GenCode;

namespace ActionModels;

internal class ScriptStep : CodeGen.Pages.LineEndWriter
{
    public Nodes.ModuleReference Module = new ();

    internal override void LoadRange(IGetData getData)
    {
        base.LoadRange(getData);
        Module.ReadFields(getData);
    }
    
    public override void OnLoad(IGetData getData)
    {
        base.OnLoad(getData);
        Module.ReadFields(getData);
    }

    internal override void OnSave(ISetData setData)
    {
        base.OnSave(setData);
        Module.WriteFields(setData);
    }

    internal override void GenerateBody(LanguageWriter writer, Nodes.ItemCatalog initMethod, App.Export.WriteOptions flowSetData)
    {
        writer.WriteLine();
        if (writer.Language == DallaRen.LanguageType.JavaScript)
        {
            Module.WriteScript(writer, initMethod, flowSetData);
        }
        else
        {
            writer.WriteString(Core2.ResourceKeys.ahpr());
        }
        initMethod.WriteNode(this, writer, initMethod, flowSetData);
    }

    internal override string Kind => Core2.ResourceKeys.awbt();

    internal override void ApplyDefaults(App.Export.TypeRegistry p)
    {
        base.ApplyDefaults(p);
    }
}
