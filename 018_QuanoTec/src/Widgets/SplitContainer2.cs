/*
 * Container model split into a top pane and a bottom pane. Each pane is a plain child container
 * created with the instance and added as a child by the constructor. When the source node's
 * attributes are processed, it builds two auto-list components from the processor's page options
 * and source writer and puts one in each pane. The base then processes the attributes.
 */
using CodeGen.Pages;
using Core;
using Core2;
using HtmlAgilityPack;
using ChildContainerModel = DataAccess.ChildContainerModel;
using QuanoTec.Design;
using QuanoTec.Sys.Core;

namespace Widgets;

//
// 上下分割容器 TopDownContainer
//
internal class SplitContainer2 : ChildContainerModel
{
    internal const string TypeLabel = "上下分割容器";

    override internal string GetEmptyValue()
    {
        return ResourceKeys.awao();
    }

    /// <summary>
    /// Both panes exist from construction and are never replaced, so the children added here and in
    /// AddSplitModels always land in these two objects.
    /// </summary>
    internal ChildContainerModel topPane = new ChildContainerModel();
    internal ChildContainerModel bottomPane = new ChildContainerModel();

    internal SplitContainer2()
        : base()
    {
        SetTagStyle(ModelTagStyle.TopDownContainer);
        SetValueText(ResourceKeys.bslt());
        InitPanes();
    }

    /// <summary>
    /// Each pane gets its own value text. The top pane is added first, so it is the first child and
    /// the bottom pane the second.
    /// </summary>
    void InitPanes()
    {
        topPane.SetValueText(ResourceKeys.bslu());
        bottomPane.SetValueText(ResourceKeys.bslv());
        Children.Add(topPane);
        Children.Add(bottomPane);
    }

    public void AddPanelModels(BaseModel topModel, BaseModel bottomModel)
    {
        topPane.Children.Add(topModel);
    }

    override internal void ProcessNodeAttributes(HtmlNode node, HtmlNodeProcessor processor)
    {
        // The split models are built before the base runs, so the panes already hold their lists
        // when the base handles the node.
        AddSplitModels(processor.options, processor.source);
        base.ProcessNodeAttributes(node, processor);
    }

    /// <summary>
    /// Each auto list is built, added to its pane, and then asked to collect children into that
    /// pane's child list. Both fill the full width. Only the bottom one is set to field-list mode.
    /// </summary>
    internal void AddSplitModels(PageViewModel page, CodeWriterBase writer)
    {
        Containers.AutoListComponent top = new Containers.AutoListComponent();//上边
        top.LayoutWidth = WidthType.Full;//上边盒子充满父控件
        top.Build(page, writer);//生成自身
        topPane.Children.Add(top);//添加到上边
        top.CollectChildren(topPane.Children);//为生成的自身上边再生成子标签

        Containers.AutoListComponent bottom = new Containers.AutoListComponent();//下边
        bottom.IsFieldListMode = true;
        bottom.LayoutWidth = WidthType.Full;
        bottom.Build(page, writer);
        bottomPane.Children.Add(bottom);//添加到下边
        bottom.CollectChildren(bottomPane.Children);
    }
}
