/*
 * A label model with an optional caption, added as a raw text child just before the inherited
 * empty hook runs.
 */
using System.Collections.Generic;
using Core2;
using DataAccess;
using Models;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using DallaRen;

namespace Widgets;

internal class LabelText : ChildContainerModel
{
	private string caption;

	public string GetCaption()
	{
		return caption;
	}

	public void SetCaption(string c)
	{
		caption = c;
	}

	/// <summary>
	/// Chaining to the default constructor sets the value text and tag style before the caption is
	/// stored.
	/// </summary>
	internal LabelText(string c)
		: this()
	{
		SetCaption(c);
	}

	internal LabelText()
	{
		SetValueText(ResourceKeys.bskf());
		SetTagStyle(ModelTagStyle.LabelText);
	}

	internal override string GetTargetTag()
	{
		LanguageType languageType = GetTransContext().Language;
		// Component HTML, UniApp and WeiXin share the ajtx tag, and every other target uses the
		// inherited tag.
		string result = ((!(GetTransContext().IsComponentHtml || languageType == LanguageType.UniAppHtml || languageType == LanguageType.WeiXinHtml)) ? base.GetTargetTag() : ResourceKeys.ajtx());
		return result;
	}

	internal override void WriteEmptyHook(UiTransWriter c, Dictionary<string, object> e)
	{
		// A null or empty caption adds no child.
		if (!string.IsNullOrEmpty(GetCaption()))
		{
			RawText rawText = new RawText(GetCaption());
			Children.Add(rawText);
		}
		base.WriteEmptyHook(c, e);
	}
}
