/*
 * Models a step that owns one child node as its body and emits it inside the writer's
 * extends-start and extends-end markers. The tail hooks persist the body under the bukv() key.
 * When a TypeRegistry is supplied, the body is instead built from data with Operand.CreateFrom.
 * During generation the step writes a language-dependent lead string, lets the body write itself,
 * closes with a semicolon, and then passes itself to the catalog's WriteNode.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.GenCode;

namespace ActionModels;

internal class BlockStep : CodeGen.Pages.LineEndWriter
{
    private CodeGen.Pages.NodeBase body;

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
    
    internal override void LoadRange(IGetData getData)
    {
        base.LoadRange(getData);
    }

    internal override void LoadWithContext(IGetData getData, App.Export.TypeRegistry p)
    {
        base.LoadWithContext(getData, p);
        this.SetBody(Nodes.Operand.CreateFrom(getData, p));
    }
    
    public override void OnLoad(IGetData getData)
    {
        base.OnLoad(getData);
    }

    internal override void OnSave(ISetData setData)
    {
        base.OnSave(setData);
    }
    
    /// <summary>
    /// The body is dereferenced without a null check. A body must therefore have been set by one of
    /// the load paths or by SetBody before generation runs.
    /// </summary>
    internal override void GenerateBody(LanguageWriter writer, Nodes.ItemCatalog initMethod, App.Export.WriteOptions flowSetData)
    {
        writer.WriteLine();
        // Only JavaScript output takes the bunj() string; every other language type gets bunk().
        if (writer.Language == DallaRen.LanguageType.JavaScript)
        {
            writer.WriteString(Core2.ResourceKeys.bunj());
        }
        else
        {
            writer.WriteString(Core2.ResourceKeys.bunk());
        }

        writer.WriteExtendsStart();
        this.GetBody().GenerateBody(writer, initMethod, flowSetData);
        writer.WriteExtendsEnd();
        writer.WriteSemicolon();

        initMethod.WriteNode(this, writer, initMethod, flowSetData);
    }

    internal override string Kind => Core2.ResourceKeys.awrn();

    internal override void ApplyDefaults(App.Export.TypeRegistry p)
    {
        base.ApplyDefaults(p);
    }
}
