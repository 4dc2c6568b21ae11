/*
 * A tab item container that reads a title and a header text from attributes. When written, it
 * renders the title as a label, followed by a box that wraps its inherited content.
 */
using System.Collections.Generic;
using Core;
using Core2;
using DataAccess;
using HtmlAgilityPack;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;

namespace Widgets;

internal class TabItemControl : ChildContainerModel
{
	internal const string TabItemLabel = "展开多标签项";

	internal string ItemTitleText = null;

	internal string ItemHeaderText = null;

	internal override string GetEmptyValue()
	{
		return ResourceKeys.awab();
	}

	internal TabItemControl()
	{
		SetTagStyle(ModelTagStyle.GTabItem);
		SetValueText(ResourceKeys.avsx());
	}

	internal override void ApplyAttribute(string c, string e, AttributeValueQuote i, HtmlAgilityPack.HtmlNode l, HtmlNodeProcessor n)
	{
		// The alls key fills the title and ajsv fills the header, and other attributes go to the
		// base handler.
		if (!TryMatchAttributeValue(c, e, ref ItemTitleText, new string[1] { ResourceKeys.alls() }))
		{
			if (TryMatchAttributeValue(c, e, ref ItemHeaderText, new string[1] { ResourceKeys.ajsv() }))
			{
				return;
			}
			base.ApplyAttribute(c, e, i, l, n);
		}
	}

	internal override void WriteEmptyHook(UiTransWriter c, Dictionary<string, object> e)
	{
		// The label and the box are transient models given this node's context, so they render for
		// the same target. The steps must run in the order element, inherited hook, close for the
		// box to enclose the content.
		LabelText titleLabel = new LabelText(ItemTitleText);
		titleLabel.SetTransContext(GetTransContext());
		titleLabel.SetValueText(ResourceKeys.bsjx());
		titleLabel.WriteNode(c, e);
		DataAccess.ChildContainerModel contentBox = new DataAccess.ChildContainerModel();
		contentBox.SetValueText(ResourceKeys.auhe());
		contentBox.SetTransContext(GetTransContext());
		contentBox.WriteElement(c, e);
		c.WriteLine();
		base.WriteEmptyHook(c, e);
		c.WriteLine();
		contentBox.WriteClose(c, e);
		c.WriteLine();
	}
}
