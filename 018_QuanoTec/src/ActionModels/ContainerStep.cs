/*
 * Like the block step, this step stores an optional body node under the bukv() key, and it also
 * carries a name saved under bumg(). Generation writes the bkwo() lead string, then the body if
 * one is present, then a semicolon, and finally hands the step to the catalog's WriteNode.
 * ApplyDefaults sets the name to the akjy() value before the base defaults run.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.GenCode;

namespace ActionModels;

internal class ContainerStep : CodeGen.Pages.LineEndWriter
{
    private string name;
    private CodeGen.Pages.NodeBase body;

    public string GetName()
    {
        return this.name;
    }
    public void SetName(string value)
    {
        this.name = value;
    }

    public CodeGen.Pages.NodeBase GetBody()
    {
        return this.body;
    }
    public void SetBody(CodeGen.Pages.NodeBase value)
    {
        this.body = value;
    }

    internal override void OnLoadTail(IGetData getData)
    {
        base.OnLoadTail(getData);
        this.SetBody(this.ReadNode(getData, Core2.ResourceKeys.bukv()));
    }

    internal override void OnSaveTail(ISetData setData)
    {
        base.OnSaveTail(setData);
        this.WriteNode(setData, Core2.ResourceKeys.bukv(), this.GetBody());
    }

    /// <summary>
    /// The name is read here as well as in OnLoad, so either load route yields it. In this class,
    /// only OnSave writes it back.
    /// </summary>
    internal override void LoadRange(IGetData getData)
    {
        base.LoadRange(getData);
        this.SetName(getData.GetStringValue(Core2.ResourceKeys.bumg()));
    }

    internal override void LoadWithContext(IGetData getData, App.Export.TypeRegistry p)
    {
        base.LoadWithContext(getData, p);
        this.SetBody(Nodes.Operand.CreateFrom(getData, p));
    }

    public override void OnLoad(IGetData getData)
    {
        base.OnLoad(getData);
        this.SetName(getData.GetStringValue(Core2.ResourceKeys.bumg()));
    }

    internal override void OnSave(ISetData setData)
    {
        base.OnSave(setData);
        setData.SetValue(Core2.ResourceKeys.bumg(), this.GetName());
    }

    internal override void GenerateBody(LanguageWriter writer, Nodes.ItemCatalog initMethod, App.Export.WriteOptions flowSetData)
    {
        writer.WriteLine();
        writer.WriteString(Core2.ResourceKeys.bkwo());

        // Unlike the block step, a missing body is tolerated here. The lead string and the
        // semicolon are still written, with nothing between them.
        if (this.GetBody() != null)
        {
            this.GetBody().GenerateBody(writer, initMethod, flowSetData);
        }

        writer.WriteSemicolon();

        initMethod.WriteNode(this, writer, initMethod, flowSetData);
    }

    internal override string Kind => Core2.ResourceKeys.aqii();

    internal override void ApplyDefaults(App.Export.TypeRegistry p)
    {
        this.SetName(Core2.ResourceKeys.akjy());
        base.ApplyDefaults(p);
    }
}
