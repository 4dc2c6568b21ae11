/*
 * A flex layout fixed to the horizontal direction. Its constructor sets the tag style, the
 * direction and the default value text, and GetEmptyValue supplies its empty value.
 */
using App.Wrappers;
using Core2;
using QuanoTec.Design;
using QuanoTec.Sys.Core;

namespace Containers;

internal class HorizontalLayout : FlexLayout
{
	internal const string HorizontalLayoutLabel = "水平布局容器";

	internal override string GetEmptyValue()
	{
		return ResourceKeys.avzv();
	}

	internal HorizontalLayout()
	{
		SetTagStyle(ModelTagStyle.HLayout);
		direction = FlexDirection.Horizontal;
		SetValueText(ResourceKeys.bvhu());
	}
}
