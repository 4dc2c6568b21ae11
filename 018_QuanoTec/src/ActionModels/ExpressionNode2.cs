using App.Export;
using NodeBase = CodeGen.Pages.NodeBase;
using CodeGen.Pages;
using com.jalvanix.ixritec.appcom.common.framework;
using Nodes;
using QuanoTec.Sys.GenCode;

namespace ActionModels;

/// <summary>
/// Statement block with a child and a text stored under "类型". There is no name, and the text has no
/// default.
/// </summary>
internal abstract class ExpressionNode2 : LineEndWriter
{
    private NodeBase child;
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

    internal override void OnLoadTail(IGetData cj)
    {
        base.OnLoadTail(cj);
        SetChild(ReadNode(cj, "内容"));
    }

    internal override void OnSaveTail(ISetData cf)
    {
        base.OnSaveTail(cf);
        WriteNode(cf, "内容", Child5());
    }

    internal override void OnLoadExtension(IGetData cj)
    {
        base.OnLoadExtension(cj);
        SetText(cj.GetStringValue("类型"));
    }

    internal override void OnSaveExtension(ISetData cf)
    {
        base.OnSaveExtension(cf);
        cf.SetValue("类型", Text());
    }

    internal override void GenerateBody(LanguageWriter js, ItemCatalog mu, WriteOptions st)
    {
        var s = RenderAlternate(Child5(), js, mu, st);

        // Order matters: the rendered child comes first, then the subclass statement, then
        // mu.WriteNode.
        EmitText(s, Text(), js, mu, st);
        mu.WriteNode(this, js, mu, st);
    }

    internal virtual void EmitText(string parameter, string type, LanguageWriter js, ItemCatalog mu, WriteOptions st)
    {
    }

    /// <summary>
    /// Opens an add-value call that quotes parameter and ends with "_". The caller writes the rest
    /// of the call.
    /// </summary>
    internal virtual void EmitWrapped(string parameter, LanguageWriter js, ItemCatalog mu, WriteOptions st)
    {
        if (js.Language == DallaRen.LanguageType.JavaScript)
        {
            js.WriteString("new ZM_Record().addValue(\"" + parameter + "\", _");
        }
        else
        {
            js.RegisterNameSpace(st.CreateTertiaryNameSpace("执行模块"));
            js.WriteString("数据处理.记录添加条件(\"" + parameter + "\", _");
        }
    }

    /// <summary>
    /// This block has no name to reset, so only the base defaults apply.
    /// </summary>
    internal override void ApplyDefaults(TypeRegistry list)
    {
        base.ApplyDefaults(list);
    }
}
