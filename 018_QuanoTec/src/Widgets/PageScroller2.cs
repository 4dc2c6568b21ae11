/*
 * A full-page scroller model that writes its own opening and closing output only for component
 * HTML, WeiXin and UniApp. For other targets, WriteElement and WriteClose emit nothing, so the
 * element wrapper is left out. Its tag and React entries still vary by target.
 */
using System.Collections.Generic;
using Core2;
using DataAccess;
using HtmlAgilityPack;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using DallaRen;

namespace Widgets;

internal class PageScroller2 : ChildContainerModel
{
	internal const string PageScrollbarLabel = "整页滚动条";

	internal override string GetEmptyValue()
	{
		return ResourceKeys.avzm();
	}

	internal PageScroller2()
	{
		SetTagStyle(ModelTagStyle.PageScroller);
		SetValueText(ResourceKeys.avsg());
	}

	internal override string GetTargetTag()
	{
		// React uses the avsg key, which is also the default value text, as both the module output
		// and the tag.
		if (GetTransContext().IsReactHtml)
		{
			AddModuleOutput(ResourceKeys.avsg());
			return ResourceKeys.avsg();
		}
		if (GetTransContext().Language == LanguageType.WeiXinHtml || GetTransContext().Language == LanguageType.UniAppHtml)
		{
			return ResourceKeys.bsku();
		}
		return ResourceKeys.avsh();
	}

	internal override void ReactVargOutCheck(com.jalvanix.ixritec.appcom.common.framework.ZmHash c)
	{
		base.ReactVargOutCheck(c);
		c.Set(ResourceKeys.ajsv(), ResourceKeys.bskv());
		c.Set(ResourceKeys.badi(), ResourceKeys.bafs());
		c.Set(ResourceKeys.akso(), ResourceKeys.bskw());
	}

	internal override void WriteClose(UiTransWriter c, Dictionary<string, object> e)
	{
		// Only these two branches call the base, so any other language writes no closing output.
		// WriteElement below applies the same rule to the opening output, and the two must stay in
		// step.
		if (GetTransContext().IsComponentHtml)
		{
			base.WriteClose(c, e);
		}
		else if (GetTransContext().Language == LanguageType.WeiXinHtml || GetTransContext().Language == LanguageType.UniAppHtml)
		{
			base.WriteClose(c, e);
		}
	}

	internal override void WriteElement(UiTransWriter c, Dictionary<string, object> e)
	{
		if (GetTransContext().IsComponentHtml)
		{
			base.WriteElement(c, e);
		}
		else if (GetTransContext().Language == LanguageType.WeiXinHtml || GetTransContext().Language == LanguageType.UniAppHtml)
		{
			base.WriteElement(c, e);
		}
	}

	internal override void WriteEmptyHook(UiTransWriter c, Dictionary<string, object> e)
	{
		base.WriteEmptyHook(c, e);
	}

	internal override void WriteBindAttributes(UiTransWriter c, Dictionary<string, object> e)
	{
		// WeiXin and UniApp get one extra fixed attribute ahead of the inherited ones.
		if (GetTransContext().Language == LanguageType.WeiXinHtml || GetTransContext().Language == LanguageType.UniAppHtml)
		{
			WriteAttribute(ResourceKeys.bskx(), ResourceKeys.ahxn(), c, e, AttributeValueQuote.DoubleQuote);
		}
		base.WriteBindAttributes(c, e);
	}
}
