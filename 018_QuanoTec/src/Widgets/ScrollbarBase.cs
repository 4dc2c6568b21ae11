/*
 * Shared base for scrollbar models. Component HTML targets get the avsh tag, and Weex and React
 * Native targets get an extra attribute whose value each subclass supplies through GetScrollClass.
 */
using System.Collections.Generic;
using Core2;
using DataAccess;
using HtmlAgilityPack;
using QuanoTec.Sys.GenCode;
using DallaRen;

namespace Widgets;

internal abstract class ScrollbarBase : ChildContainerModel
{
	protected abstract string GetScrollClass();

	internal ScrollbarBase()
	{
	}

	internal override void WriteBindAttributes(UiTransWriter c, Dictionary<string, object> e)
	{
		if (ToJsonText() == LanguageType.WeexHtml || ToJsonText() == LanguageType.ReactNativeHtml)
		{
			WriteAttribute(ResourceKeys.bsjy(), GetScrollClass(), c, e, AttributeValueQuote.DoubleQuote);
		}
		base.WriteBindAttributes(c, e);
	}

	internal override string GetTargetTag()
	{
		if (GetTransContext().IsComponentHtml)
		{
			return ResourceKeys.avsh();
		}
		return base.GetTargetTag();
	}
}
