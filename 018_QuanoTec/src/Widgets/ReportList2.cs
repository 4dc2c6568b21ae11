/*
 * Models a report list whose checked flag, header text and footer text come from node attributes,
 * with React metadata for its component name.
 */
namespace Widgets;

using Core2;
using Core;
using DataAccess;
using QuanoTec.Design;
using com.jalvanix.ixritec.appcom.common.framework;
using System.Runtime.CompilerServices;
using HtmlAgilityPack;

internal class ReportList2 : ChildContainerModel
{
    internal const string ReportListLabel = "报表列表";

    internal bool isChecked = false;
    [SpecialName]
    internal override string GetEmptyValue()
    {
        return ResourceKeys.awas();
    }

    internal ReportList2()
    {
        SetTagStyle(ModelTagStyle.ReportList);
        SetValueText(ResourceKeys.avue());
    }
    /// <summary>
    /// Both hold the ahvf resource string until a matching attribute replaces them.
    /// </summary>
    internal string headerText = ResourceKeys.ahvf();
    internal string footerText = ResourceKeys.ahvf();

    /// <summary>
    /// Works on local copies and stores a field only when its match succeeds. checkedText starts as
    /// "true" or "false" from the current flag. When the checked attribute matches (almi or bsja),
    /// isChecked becomes true only if the value equals ahxn, and any other value clears it. Header
    /// (bsjn) and footer (bsjo) are tried only after earlier matches fail; unmatched names go to
    /// base.
    /// </summary>
    internal override void ApplyAttribute(string name, string value, AttributeValueQuote quote, HtmlNode node, HtmlNodeProcessor processor)
    {
        string checkedText = isChecked.ToString().ToLower();
        string header = headerText;
        string footer = footerText;
        if (TryMatchAttributeValue(name, value, ref checkedText, ResourceKeys.almi(),ResourceKeys.bsja()))
        {
            isChecked = checkedText== ResourceKeys.ahxn();
        }
        else if (TryMatchAttributeValue(name, value, ref header,ResourceKeys.bsjn()))
        {
            headerText = header;
        }
        else if (TryMatchAttributeValue(name, value, ref footer,ResourceKeys.bsjo()))
        {
            footerText = footer;
        }
        else
        {
            base.ApplyAttribute(name, value, quote, node, processor);
        }
    }

    internal override void ReactVargOutCheck(ZmHash hash)
    {
        base.ReactVargOutCheck(hash);
        hash.Set(ResourceKeys.ajsv(), ResourceKeys.bslb());
        hash.Set(ResourceKeys.badi(), ResourceKeys.bafs());
        hash.Set(ResourceKeys.akso(),ResourceKeys.bsiq());
    }
}
