/*
 * A list-file model that holds two string attributes and round-trips them between parsed HTML and
 * generated output. ApplyAttribute stores them as nodes are read, and WriteBindAttributes writes
 * them back under the same keys.
 */
using System.Collections.Generic;
using Core;
using Core2;
using HtmlAgilityPack;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;

namespace Models;

internal class FileListControl : BaseModel
{
	private string itemTemplate;

	private string widthRatio;

	internal FileListControl()
	{
		SetTagStyle(ModelTagStyle.ListFileCtr);
	}

	internal override string GetTargetTag()
	{
		return ResourceKeys.bowd();
	}

	internal string GetValueText2()
	{
		return itemTemplate;
	}

	internal void SetValueText2(string c)
	{
		itemTemplate = c;
	}

	internal string GetNameText()
	{
		return widthRatio;
	}

	internal void SetNameText(string c)
	{
		widthRatio = c;
	}

	internal override void WriteBindAttributes(UiTransWriter c, Dictionary<string, object> e)
	{
		// The avpz key carries the field reached through GetNameText, and akrf carries the one
		// reached through GetValueText2. Both are written before the inherited attributes.
		WriteAttribute(ResourceKeys.avpz(), GetNameText(), c, e, AttributeValueQuote.DoubleQuote);
		WriteAttribute(ResourceKeys.akrf(), GetValueText2(), c, e, AttributeValueQuote.DoubleQuote);
		base.WriteBindAttributes(c, e);
	}

	internal override void ApplyAttribute(string c, string e, AttributeValueQuote i, HtmlAgilityPack.HtmlNode l, HtmlNodeProcessor n)
	{
		// Any key other than these two falls through to the base handler.
		if (c == ResourceKeys.avpz())
		{
			SetNameText(e);
		}
		else if (c == ResourceKeys.akrf())
		{
			SetValueText2(e);
		}
		else
		{
			base.ApplyAttribute(c, e, i, l, n);
		}
	}
}
