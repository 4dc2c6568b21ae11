/*
 * A dialog container whose WriteNode registers three bindings before the inherited writer emits
 * the node: the caption, a two-way binding on the prefixed value, and the value with a suffix.
 */
using System.Collections.Generic;
using Core2;
using DataAccess;
using HtmlAgilityPack;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;

namespace Widgets;

internal class DialogBox : ChildContainerModel
{
	private string valueText;

	private string captionText;

	internal override string GetTargetTag()
	{
		// Every call registers the module output again, so looking up the tag has a side effect.
		AddModuleOutput(ResourceKeys.avdp());
		return ResourceKeys.avdp();
	}

	internal DialogBox()
	{
		SetTagStyle(ModelTagStyle.GDialogBox);
		SetValueText(ResourceKeys.bsjt());
	}

	internal override void WriteNode(UiTransWriter c, Dictionary<string, object> e)
	{
		AddBinding(ResourceKeys.ajwu(), GetCaptionText(), AttributeValueQuote.DoubleQuote);
		AddTwoWayBinding(ResourceKeys.awsu(), GetFullValue());
		AddBinding(ResourceKeys.bsju(), GetValueText3() + ResourceKeys.bjio(), AttributeValueQuote.DoubleQuote);
		base.WriteNode(c, e);
	}

	internal string GetFullValue()
	{
		// A null value text yields just the prefix, because string concatenation treats null as
		// empty.
		return ResourceKeys.auhl() + GetValueText3();
	}

	internal string GetValueText3()
	{
		return valueText;
	}

	internal void SetValueText3(string c)
	{
		valueText = c;
	}

	internal string GetCaptionText()
	{
		return captionText;
	}

	internal void SetCaptionText(string c)
	{
		captionText = c;
	}
}
