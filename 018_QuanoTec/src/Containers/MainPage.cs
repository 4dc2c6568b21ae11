/*
 * A page root model that stores a title and a footer as plain strings and writes them as
 * attributes only when generating for WPF. Its tag is a fixed resource key for WPF and the
 * inherited tag for any other language.
 */
using System.Collections.Generic;
using App.Wrappers;
using Core2;
using HtmlAgilityPack;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using DallaRen;

namespace Containers;

internal class MainPage : FitDivComponent
{
	private string pageTitle;

	private string pageFooter;

	internal MainPage()
	{
		SetTagStyle(ModelTagStyle.MainPage);
	}

	internal override string GetTargetTag()
	{
		LanguageType languageType = GetTransContext().Language;
		// WPF gets a fixed tag, and every other language falls back to the FitDivComponent tag.
		string result = ((languageType == LanguageType.WinWPF) ? ResourceKeys.amfv() : base.GetTargetTag());
		return result;
	}

	internal string GetPageTitle()
	{
		return pageTitle;
	}

	internal void SetPageTitle(string c)
	{
		pageTitle = c;
	}

	internal string GetPageFooter()
	{
		return pageFooter;
	}

	internal void SetPageFooter(string c)
	{
		pageFooter = c;
	}

	internal override void WriteBindAttributes(UiTransWriter c, Dictionary<string, object> e)
	{
		base.WriteBindAttributes(c, e);
		// The base attributes are written first. Six extra attributes follow only when
		// ToJsonText() equals WinWPF: two carry the stored title and footer, and four are fixed
		// key/value pairs.
		if (ToJsonText() == LanguageType.WinWPF)
		{
			WriteAttribute(ResourceKeys.bvhw(), GetPageTitle(), c, e, AttributeValueQuote.DoubleQuote);
			WriteAttribute(ResourceKeys.bvhx(), ResourceKeys.bvhy(), c, e, AttributeValueQuote.DoubleQuote);
			WriteAttribute(ResourceKeys.bvhz(), ResourceKeys.bvia(), c, e, AttributeValueQuote.DoubleQuote);
			WriteAttribute(ResourceKeys.aywc(), GetPageFooter(), c, e, AttributeValueQuote.DoubleQuote);
			WriteAttribute(ResourceKeys.bffl(), ResourceKeys.bvib(), c, e, AttributeValueQuote.DoubleQuote);
			WriteAttribute(ResourceKeys.bghw(), ResourceKeys.bvic(), c, e, AttributeValueQuote.DoubleQuote);
		}
	}
}
