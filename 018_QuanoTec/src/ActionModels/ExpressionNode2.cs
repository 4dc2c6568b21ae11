/*
 * Abstract statement block that holds one child node and one text value. The child is persisted
 * under "内容" in the tail phase and the text under top-level "类型" in the extension phase. At
 * generation the child is turned into a string by RenderAlternate, and that string plus the text
 * go to the subclass's EmitText; after that the block passes itself to catalog.WriteNode.
 * EmitWrapped is a helper that subclasses call to open a two-argument record call whose last
 * argument is the pending "_" value, and the caller must close it.
 */
using App.Export;
using NodeBase = CodeGen.Pages.NodeBase;
using CodeGen.Pages;
using com.jalvanix.ixritec.appcom.common.framework;
using Nodes;
using QuanoTec.Sys.GenCode;

namespace ActionModels;

internal abstract class ExpressionNode2 : LineEndWriter
{
    /// <summary>
    /// Child node stored under "内容". Whatever ReadNode returned is passed unchanged to
    /// RenderAlternate.
    /// </summary>
    private NodeBase child;
    /// <summary>
    /// Text stored directly under "类型", not nested, and handed to EmitText as its second argument.
    /// </summary>
    private string text;

    public NodeBase Child5()
    {
        return child;
    }

    public void SetChild(NodeBase value)
    {
        child = value;
    }

    public string Text()
    {
        return text;
    }

    public void SetText(string value)
    {
        text = value;
    }

    internal override void OnLoadTail(IGetData data)
    {
        base.OnLoadTail(data);
        SetChild(ReadNode(data, "内容"));
    }

    internal override void OnSaveTail(ISetData cf)
    {
        base.OnSaveTail(cf);
        WriteNode(cf, "内容", Child5());
    }

    internal override void OnLoadExtension(IGetData data)
    {
        base.OnLoadExtension(data);
        SetText(data.GetStringValue("类型"));
    }

    internal override void OnSaveExtension(ISetData cf)
    {
        base.OnSaveExtension(cf);
        cf.SetValue("类型", Text());
    }

    internal override void GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
    {
        var s = RenderAlternate(Child5(), writer, catalog, options);

        // Order matters: the rendered child comes first, then the subclass statement, then
        // catalog.WriteNode.
        EmitText(s, Text(), writer, catalog, options);
        catalog.WriteNode(this, writer, catalog, options);
    }

    /// <summary>
    /// Empty by default. A subclass that does not override it writes nothing of its own, and only
    /// catalog.WriteNode output appears.
    /// </summary>
    internal virtual void EmitText(string parameter, string type, LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
    {
    }

    /// <summary>
    /// Writes only the opening of the call, ending with the "_" argument and no closing
    /// parenthesis; EchoStatement and PrintStatement follow it with "_);". The parameter is placed
    /// between quotes as it stands. For non-JavaScript output a tertiary namespace built from
    /// "执行模块" is registered before the call text.
    /// </summary>
    internal virtual void EmitWrapped(string parameter, LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
    {
        if (writer.Language == DallaRen.LanguageType.JavaScript)
        {
            writer.WriteString("new ZM_Record().addValue(\"" + parameter + "\", _");
        }
        else
        {
            writer.RegisterNameSpace(options.CreateTertiaryNameSpace("执行模块"));
            writer.WriteString("数据处理.记录添加条件(\"" + parameter + "\", _");
        }
    }

    internal override void ApplyDefaults(TypeRegistry list)
    {
        base.ApplyDefaults(list);
    }
}
