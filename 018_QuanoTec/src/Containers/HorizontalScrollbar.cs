/*
 * A scrollbar model that sets its tag style and value text and supplies the scroll class that
 * ScrollbarBase writes for Weex and React Native targets.
 */
using Core2;
using Widgets;
using QuanoTec.Design;

namespace Containers;

internal class HorizontalScrollbar : ScrollbarBase
{
	internal const string HorizontalScrollbarLabel = "水平滚动条";

	internal override string GetEmptyValue()
	{
		return ResourceKeys.awah();
	}

	internal HorizontalScrollbar()
	{
		SetTagStyle(ModelTagStyle.HDivScroller);
		SetValueText(ResourceKeys.avtd());
	}

	protected override string GetScrollClass()
	{
		return ResourceKeys.awfm();
	}
}
