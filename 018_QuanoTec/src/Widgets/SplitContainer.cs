using Containers;
using Core;
using Core2;
using DataAccess;
using HtmlAgilityPack;
using QuanoTec.Design;
using QuanoTec.Sys.Core;

namespace Widgets;

internal class SplitContainer : ChildContainerModel
{
	internal const string SplitContainerLabel = "左右分割容器";

	private Core.PageViewModel primaryInfo = null;

	private CodeGen.Pages.CodeWriterBase secondaryInfo = null;

	/// <summary>
	/// Both panels are created by field initializers, so they already exist when the constructor
	/// body runs InitPanels.
	/// </summary>
	internal DataAccess.ChildContainerModel LeftPanel = new DataAccess.ChildContainerModel();

	internal DataAccess.ChildContainerModel RightPanel = new DataAccess.ChildContainerModel();

	internal override string GetEmptyValue()
	{
		return ResourceKeys.awap();
	}

	internal SplitContainer()
	{
		SetTagStyle(ModelTagStyle.LeftRightContainer);
		SetValueText(ResourceKeys.bskg());
		InitPanels();
	}

	private void InitPanels()
	{
		// The children are added left first, then right, and only the left panel gets a display
		// binding.
		LeftPanel.SetValueText(ResourceKeys.bskh());
		RightPanel.SetValueText(ResourceKeys.bski());
		LeftPanel.AddDisplayBinding(ResourceKeys.bout());
		Children.Add(LeftPanel);
		Children.Add(RightPanel);
	}

	public void AddLeftModel(BaseModel c, BaseModel e)
	{
		LeftPanel.Children.Add(c);
	}

	internal override void ProcessNodeAttributes(HtmlAgilityPack.HtmlNode c, HtmlNodeProcessor e)
	{
		// Layout loading runs after the inherited attribute processing and uses the options and
		// source held by the node processor.
		base.ProcessNodeAttributes(c, e);
		LoadLayout(e.options, e.source);
	}

	internal Core.PageViewModel GetPrimaryInfo()
	{
		return primaryInfo;
	}

	internal void SetPrimaryInfo(Core.PageViewModel c)
	{
		primaryInfo = c;
	}

	internal CodeGen.Pages.CodeWriterBase GetSecondaryInfo()
	{
		return secondaryInfo;
	}

	internal void SetSecondaryInfo(CodeGen.Pages.CodeWriterBase c)
	{
		secondaryInfo = c;
	}

	internal void LoadLayout(Core.PageViewModel c, CodeGen.Pages.CodeWriterBase e)
	{
		SetPrimaryInfo(c);
		SetSecondaryInfo(e);
		// LoadLayout needs a non-null page model, and FindNode must return a node, because a null
		// result would throw at the IsTreeView check.
		Core.PickListNode pickList = GetPrimaryInfo().DataContext().GetContextInfo().FindNode(GetPrimaryInfo().RefPickList());
		// Pick lists flagged IsTreeView or IsSelfTree get a configured TreeWidget. Any other pick
		// list gets a SingleList with six fixed bindings.
		if (pickList.IsTreeView || pickList.IsSelfTree)
		{
			TreeWidget tree = new TreeWidget();
			tree.SetValueText(tree.GetValueText() + ResourceKeys.bskj());
			tree.Name = ResourceKeys.bskk();
			tree.Source = ResourceKeys.bskl();
			tree.InlineStyle = ResourceKeys.bskm();
			tree.Href = ResourceKeys.bskn();
			LeftPanel.Children.Add(tree);
		}
		else
		{
			SingleList list = new SingleList();
			list.AddBinding(ResourceKeys.aqfj(), ResourceKeys.bskk(), AttributeValueQuote.DoubleQuote);
			list.AddBinding(ResourceKeys.aqfk(), ResourceKeys.aknj(), AttributeValueQuote.DoubleQuote);
			list.AddBinding(ResourceKeys.aqfl(), ResourceKeys.akni(), AttributeValueQuote.DoubleQuote);
			list.AddBinding(ResourceKeys.aqfi(), ResourceKeys.bsko(), AttributeValueQuote.DoubleQuote);
			list.AddBinding(ResourceKeys.blvr(), ResourceKeys.bskp(), AttributeValueQuote.DoubleQuote);
			list.AddBinding(ResourceKeys.avxo(), ResourceKeys.bskm(), AttributeValueQuote.DoubleQuote);
			LeftPanel.Children.Add(list);
		}
		Containers.AutoListComponent autoList = new Containers.AutoListComponent();
		// The auto list takes three-quarters width and is built from the same page model and
		// writer. It is added to the right panel before CollectChildren receives that panel's
		// child list.
		autoList.LayoutWidth = WidthType.ThreeQuarters;
		autoList.Build(GetPrimaryInfo(), e);
		RightPanel.Children.Add(autoList);
		autoList.CollectChildren(RightPanel.Children);
		// The PageComponent is appended last, so it comes after the auto list in the right panel.
		PageComponent page = new PageComponent();
		page.AddBinding(ResourceKeys.aqfy(), ResourceKeys.bskq(), AttributeValueQuote.DoubleQuote);
		page.AddBinding(ResourceKeys.akmq(), ResourceKeys.bskr(), AttributeValueQuote.DoubleQuote);
		page.AddBinding(ResourceKeys.aqfz(), ResourceKeys.bsks(), AttributeValueQuote.DoubleQuote);
        page.SetValueText(ResourceKeys.aqga());
		RightPanel.Children.Add(page);
	}
}
