/*
 * A font-icon model that collects style, class and content strings from parsed attributes and
 * turns them into output for each target. ApplyAttribute fills the three fields, and
 * WriteBindAttributes consumes them before the inherited attributes. GetTargetTag picks the tag
 * per language, and that choice also decides how the content is emitted.
 */
using System.Collections.Generic;
using Core;
using Core2;
using DataAccess;
using HtmlAgilityPack;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using DallaRen;

namespace Widgets;

internal class IconText : ChildContainerModel
{
	internal const string IconTextLabel = "字体图标";

	private string contentText = null;

	private string classText = null;

	private string styleText = null;

	internal override string GetEmptyValue()
	{
		return ResourceKeys.avzn();
	}

	internal IconText()
	{
		SetTagStyle(ModelTagStyle.icontext);
	}

	internal override string GetTargetTag()
	{
		// React is checked first and registers a module output on every call, including the call
		// made from WriteBindAttributes. WeiXin and UniApp share one tag, and all other targets
		// use a third.
		if (GetTransContext().IsReactHtml)
		{
			AddModuleOutput(ResourceKeys.ajxv());
			return ResourceKeys.ajxv();
		}
		if (GetTransContext().Language == LanguageType.WeiXinHtml || GetTransContext().Language == LanguageType.UniAppHtml)
		{
			return ResourceKeys.ajuo();
		}
		return ResourceKeys.ajtx();
	}

	internal override void WriteEmptyHook(UiTransWriter c, Dictionary<string, object> e)
	{
		// Outside component HTML the inherited empty hook is skipped.
		if (GetTransContext().IsComponentHtml)
		{
			base.WriteEmptyHook(c, e);
		}
	}

	internal override void WriteBindAttributes(UiTransWriter c, Dictionary<string, object> e)
	{
		// For native HTML, the class goes into pendingNames. The style is appended after a
		// separator to the stored value text, which changes that text for every later read.
		if (!string.IsNullOrEmpty(GetClassText()) && GetTransContext().IsNativeHtml)
		{
			pendingNames.Add(GetClassText());
		}
		if (!string.IsNullOrEmpty(GetStyleText()) && GetTransContext().IsNativeHtml)
		{
			SetValueText(GetValueText() + ResourceKeys.aiym() + GetStyleText());
		}
		if (!string.IsNullOrEmpty(GetContentText()))
		{
			// When the tag is the React one, the content becomes a bound value under the bsjz key.
			// Otherwise it is registered through AddEventBinding.
			if (GetTargetTag() == ResourceKeys.ajxv())
			{
				WriteBoundValue(c, ResourceKeys.bsjz(), GetContentText(), e);
			}
			else
			{
				((BaseAttr)this).AddEventBinding(GetContentText());
			}
		}
		base.WriteBindAttributes(c, e);
	}

	internal string GetContentText()
	{
		return contentText;
	}

	internal void SetContentText(string c)
	{
		contentText = c;
	}

	internal string GetClassText()
	{
		return classText;
	}

	internal void SetClassText(string c)
	{
		classText = c;
	}

	internal string GetStyleText()
	{
		return styleText;
	}

	internal void SetStyleText(string c)
	{
		styleText = c;
	}

	internal override void ApplyAttribute(string c, string e, AttributeValueQuote i, HtmlAgilityPack.HtmlNode l, HtmlNodeProcessor n)
	{
		if (c == ResourceKeys.bpee())
		{
			SetStyleText(e);
		}
		else if (c == ResourceKeys.bska() || c == ResourceKeys.bskb())
		{
			SetClassText(e);
		}
		else if (c == ResourceKeys.bjqf() || c == ResourceKeys.bskc() || c == ResourceKeys.bjnp() || c == ResourceKeys.bsjz() || c == ResourceKeys.avxl())
		{
			SetContentText(e);
		}
		else
		{
			base.ApplyAttribute(c, e, i, l, n);
		}
	}

	internal override void ReactVargOutCheck(com.jalvanix.ixritec.appcom.common.framework.ZmHash c)
	{
		base.ReactVargOutCheck(c);
		c.Set(ResourceKeys.ajsv(), ResourceKeys.anev());
		c.Set(ResourceKeys.akso(), ResourceKeys.bskd());
	}

	internal override void AddDefaultBindings(com.jalvanix.ixritec.appcom.common.framework.ZmHashList c, com.jalvanix.ixritec.appcom.common.framework.ZmHash e)
	{
		base.AddDefaultBindings(c, e);
		string text = ResourceKeys.anev();
		AddBindingItem(c, text, ResourceKeys.bpee(), ResourceKeys.bske(), ResourceKeys.ahpr(), ResourceKeys.aipx(), ResourceKeys.ajdw());
	}
}
