/*
 * Models a statement line built from two child nodes, Primary and Secondary, and writes them out
 * as one statement. OnLoadTail and OnSaveTail persist the children under the buku and bukv keys.
 * LoadWithContext instead builds both children from the data and a TypeRegistry. GenerateBody
 * writes a newline, then Primary and a type separator when Primary is present, then Secondary and
 * a semicolon. Only after that does it hand the node to the catalog.
 */
namespace ActionModels;

/// <summary>
/// 语句行对象
/// </summary>
internal class ContainerNode : CodeGen.Pages.LineEndWriter
{
    private CodeGen.Pages.NodeBase primary;

    private CodeGen.Pages.NodeBase secondary;

    public CodeGen.Pages.NodeBase Primary
    {
        get
        {
            return primary;
        }
        set
        {
            primary = value;
        }
    }

    public CodeGen.Pages.NodeBase Secondary
    {
        get
        {
            return secondary;
        }
        set
        {
            secondary = value;
        }
    }

    internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData c)
    {
        base.OnLoadTail(c);
        // Children are read after the base tail, Primary under buku and then Secondary under bukv.
        // OnSaveTail writes the same keys in the same order, so changing a key on one side alone
        // breaks the round trip.
        this.Primary = ReadNode(c, Core2.ResourceKeys.buku());
        this.Secondary = ReadNode(c, Core2.ResourceKeys.bukv());
    }

    internal override void OnSaveTail(com.jalvanix.ixritec.appcom.common.framework.ISetData c)
    {
        base.OnSaveTail(c);
        WriteNode(c, Core2.ResourceKeys.buku(), this.Primary);
        WriteNode(c, Core2.ResourceKeys.bukv(), this.Secondary);
    }

    internal override void LoadRange(com.jalvanix.ixritec.appcom.common.framework.IGetData c)
    {
        base.LoadRange(c);
    }

    internal override void LoadWithContext(com.jalvanix.ixritec.appcom.common.framework.IGetData c, App.Export.TypeRegistry e)
    {
        base.LoadWithContext(
                  c, 
                  e
                  );
        // Both children come from the same data and registry, but through different factories.
        // Primary is built by ContainerReader and Secondary by Operand.
        this.Primary = Nodes.ContainerReader.CreateFrom(
                              c, 
                              e
                              );
        this.Secondary = Nodes.Operand.CreateFrom(
                              c, 
                              e
                              );
    }

    public override void OnLoad(com.jalvanix.ixritec.appcom.common.framework.IGetData c)
    {
        base.OnLoad(c);
    }

    internal override void OnSave(com.jalvanix.ixritec.appcom.common.framework.ISetData c)
    {
        base.OnSave(c);
    }

    internal override void GenerateBody(
                                QuanoTec.Sys.GenCode.LanguageWriter c, 
                                Nodes.ItemCatalog e, 
                                App.Export.WriteOptions i
                                )
    {
        c.WriteLine();
        // Primary is optional. When it is null, neither it nor the type separator is written, so
        // the output is only the newline, Secondary and the semicolon.
        if (this.Primary != null)
        {
            this.Primary
                .GenerateBody(
                      c, 
                      e, 
                      i
                      );
            c.WriteTypeSeparator();
        }
        // Secondary is called without a null check, so it must be set before generation.
        this.Secondary
            .GenerateBody(
                  c, 
                  e, 
                  i
                  );
        c.WriteSemicolon();
        // The catalog receives this node only after the whole statement, including the semicolon,
        // has been written.
        e.WriteNode(
               this, 
               c, 
               e, 
               i
               );
    }

    internal override string Kind
    {
        get
        {
            return Core2.ResourceKeys.bcvv();
        }
    }

    internal override void ApplyDefaults(App.Export.TypeRegistry c)
    {
        base.ApplyDefaults(c);
    }
}
