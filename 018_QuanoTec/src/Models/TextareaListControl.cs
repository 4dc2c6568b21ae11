/*
 * A textarea-list model that holds a name and a value and round-trips them. ApplyAttribute stores
 * them from parsed attributes, and WriteBindAttributes writes them back under the same two keys.
 */
using System.Collections.Generic;
using Core;
using Core2;
using HtmlAgilityPack;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;

namespace Models;

internal class TextareaListControl : BaseModel
{
	private string areaValue;

	private string areaName;

	internal TextareaListControl()
	{
		SetTagStyle(ModelTagStyle.ListTextareaCtr);
	}

	internal override string GetTargetTag()
	{
		return ResourceKeys.bowe();
	}

	internal string GetAreaValue()
	{
		return areaValue;
	}

	internal void SetAreaValue(string c)
	{
		areaValue = c;
	}

	internal string GetAreaName()
	{
		return areaName;
	}

	internal void SetAreaName(string c)
	{
		areaName = c;
	}

	internal override void WriteBindAttributes(UiTransWriter c, Dictionary<string, object> e)
	{
		// The name goes under avpz and the value under akrf. Both are written before the inherited
		// attributes.
		WriteAttribute(ResourceKeys.avpz(), GetAreaName(), c, e, AttributeValueQuote.DoubleQuote);
		WriteAttribute(ResourceKeys.akrf(), GetAreaValue(), c, e, AttributeValueQuote.DoubleQuote);
		base.WriteBindAttributes(c, e);
	}

	internal override void ApplyAttribute(string c, string e, AttributeValueQuote i, HtmlAgilityPack.HtmlNode l, HtmlNodeProcessor n)
	{
		// Any key other than these two falls through to the base handler.
		if (c == ResourceKeys.avpz())
		{
			SetAreaName(e);
		}
		else if (c == ResourceKeys.akrf())
		{
			SetAreaValue(e);
		}
		else
		{
			base.ApplyAttribute(c, e, i, l, n);
		}
	}
}
