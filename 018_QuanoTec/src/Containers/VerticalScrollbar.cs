/*
 * A scrollbar model that sets its tag style and value text and supplies the scroll class that
 * ScrollbarBase writes for Weex and React Native targets.
 */
using Core2;
using Widgets;
using QuanoTec.Design;

namespace Containers;

internal class VerticalScrollbar : ScrollbarBase
{
	internal const string VerticalScrollbarLabel = "垂直滚动条";

	internal override string GetEmptyValue()
	{
		return ResourceKeys.awai();
	}

	internal VerticalScrollbar()
	{
		SetTagStyle(ModelTagStyle.VDivScroller);
		SetValueText(ResourceKeys.avtf());
	}

	protected override string GetScrollClass()
	{
		return ResourceKeys.bvhv();
	}
}
