/*
 * A tab group container that captures a header text and a title text from parsed attributes and
 * leaves every other attribute to the inherited handler.
 */
using System.Collections.Generic;
using Core;
using Core2;
using DataAccess;
using HtmlAgilityPack;
using QuanoTec.Design;

namespace Widgets;

internal class TabGroupControl : ChildContainerModel
{
	internal const string TabGroupLabel = "展开多标签组件";

	internal string GroupTitleText = null;

	internal string GroupHeaderText = null;

	internal override string GetEmptyValue()
	{
		return ResourceKeys.awaa();
	}

	internal List<BaseModel> GetChildModels()
	{
		// The returned list is the live Children list, so changes made by callers affect this
		// container.
		return Children;
	}

	internal TabGroupControl()
	{
		SetTagStyle(ModelTagStyle.GTabControl);
		SetValueText(ResourceKeys.avsv());
	}

	internal override void ApplyAttribute(string c, string e, AttributeValueQuote i, HtmlAgilityPack.HtmlNode l, HtmlNodeProcessor n)
	{
		// The header key is tried first, then the two title keys. The base handler sees the
		// attribute only when no match is reported.
		if (!TryMatchAttributeValue(c, e, ref GroupHeaderText, new string[1] { ResourceKeys.ahqd() }))
		{
			if (TryMatchAttributeValue(c, e, ref GroupTitleText, new string[2] { ResourceKeys.bsjv(), ResourceKeys.bsjw() }))
			{
				return;
			}
			base.ApplyAttribute(c, e, i, l, n);
		}
	}
}
