/*
 * An image model that picks its tag according to the target and adds three fixed entries for React
 * variable output. When generating component HTML it rewrites two specific attributes before
 * handing the rest to the base writer.
 */
using System.Collections.Generic;
using Core2;
using HtmlAgilityPack;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;

namespace Models;

internal class ImageControl : BaseModel
{
	internal const string ImageLabel = "图片";

	internal override string GetEmptyValue()
	{
		return ResourceKeys.alts();
	}

	internal ImageControl()
	{
		SetTagStyle(ModelTagStyle.ImageCtr);
	}

	internal override string GetTargetTag()
	{
		if (GetTransContext().IsReactHtml)
		{
			return ResourceKeys.ajvm();
		}
		return ResourceKeys.akeh();
	}

	internal override void ReactVargOutCheck(com.jalvanix.ixritec.appcom.common.framework.ZmHash c)
	{
		base.ReactVargOutCheck(c);
		c.Set(ResourceKeys.ajsv(), ResourceKeys.bovx());
		c.Set(ResourceKeys.badi(), ResourceKeys.bafs());
		c.Set(ResourceKeys.akso(), ResourceKeys.bovy());
	}

	internal override void WriteAttribute(string c, string e, UiTransWriter i, Dictionary<string, object> l, AttributeValueQuote n = AttributeValueQuote.DoubleQuote)
	{
		// The name is matched after trimming and lower-casing, and the trimmed value must start
		// with the bovz key. Replace then swaps every occurrence in the untrimmed value. The
		// result is written directly and always double-quoted, bypassing the base writer and its
		// dictionary.
		if (GetTransContext().IsComponentHtml && c != null && c.Trim().ToLower() == ResourceKeys.ajxa() && e != null && e.Trim().StartsWith(ResourceKeys.bovz()))
		{
			e = e.Replace(ResourceKeys.bovz(), ResourceKeys.bowa());
			WriteSpace(i);
			WriteQuotedAttribute(i, c, e, AttributeValueQuote.DoubleQuote);
		}
		else if (GetTransContext().IsComponentHtml && c != null && c.Trim().ToLower() == ResourceKeys.bkij() && e != null && e == ResourceKeys.bkik())
		{
			// This exact name/value pair is replaced by a different fixed pair.
			base.WriteAttribute(ResourceKeys.bowb(), ResourceKeys.bowc(), i, l, n);
		}
		else
		{
			base.WriteAttribute(c, e, i, l, n);
		}
	}
}
