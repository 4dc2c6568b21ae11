/*
 * Emits a name, optionally wrapped in type-specific text, after whatever the base class generates.
 * The name and type name are persisted through the extension hooks under ajup() and bunl(). OnLoad
 * and OnSave do not handle them and only call the base. ApplyDefaults sets the name to ahpr() and
 * the type name to ahvf().
 */
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.GenCode;

namespace ActionModels;

internal class TypedAssignmentStep : CodeGen.Pages.LineEndWriter
{
    private string name;
    private string typeName;

    public string GetName()
    {
        return this.name;
    }
    public void SetName(string value)
    {
        this.name = value;
    }

    public string GetTypeName()
    {
        return this.typeName;
    }
    public void SetTypeName(string value)
    {
        this.typeName = value;
    }

    internal override void OnLoadTail(IGetData getData)
    {
        base.OnLoadTail(getData);
    }

    internal override void OnSaveTail(ISetData setData)
    {
        base.OnSaveTail(setData);
    }

    internal override void OnLoadExtension(IGetData getData)
    {
        base.OnLoadExtension(getData);
        name = getData.GetStringValue(Core2.ResourceKeys.ajup());
        typeName = getData.GetStringValue(Core2.ResourceKeys.bunl());
    }

    internal override void OnSaveExtension(ISetData setData)
    {
        base.OnSaveExtension(setData);
        setData.SetValue(Core2.ResourceKeys.ajup(), this.name);
        setData.SetValue(Core2.ResourceKeys.bunl(), this.typeName);
    }

    public override void OnLoad(IGetData getData)
    {
        base.OnLoad(getData);
    }

    internal override void OnSave(ISetData setData)
    {
        base.OnSave(setData);
    }

    internal override void GenerateBody(LanguageWriter writer, Nodes.ItemCatalog initMethod, App.Export.WriteOptions flowSetData)
    {
        base.GenerateBody(writer, initMethod, flowSetData);

        writer.WriteLine();
        // The plain branch is taken when the type name is null, empty, or equal to either ahvf()
        // or akjy(). A step left at its ApplyDefaults type of ahvf() therefore writes only its
        // name. Any other type name, for example one set through SetTypeName, takes the wrapped
        // form.
        if (string.IsNullOrEmpty(typeName) || typeName == Core2.ResourceKeys.ahvf() || typeName == Core2.ResourceKeys.akjy())
        {
            writer.WriteString(name);
        }
        else
        {
            var varName = typeName;
            writer.WriteString(Core2.ResourceKeys.bunm() + varName + Core2.ResourceKeys.bunn());
            writer.WriteLine();
            // In typed languages the name passes through PrefixEachLine before it is written.
            // Other languages get it unchanged between the bunm()/bunn() header and the buno()
            // trailer.
            if (writer.IsTypedLanguage)
            {
                writer.WriteString(Core.PreCompiler.PrefixEachLine(name));
            }
            else
            {
                writer.WriteString(name);
            }
            writer.WriteString(Core2.ResourceKeys.buno());
            writer.WriteLine();
        }
    }

    internal override void ApplyDefaults(App.Export.TypeRegistry p)
    {
        this.SetName(Core2.ResourceKeys.ahpr());
        this.SetTypeName(Core2.ResourceKeys.ahvf());
        base.ApplyDefaults(p);
    }
}
