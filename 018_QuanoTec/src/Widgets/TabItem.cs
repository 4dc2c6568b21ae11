/*
 * Models a tab item with one fixed tag, which is recorded as a used output each time the tag is
 * requested.
 */
namespace Widgets;

using Core2;
using DataAccess;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using com.jalvanix.ixritec.appcom.common.framework;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using HtmlAgilityPack;

internal class TabItem : ChildContainerModel
{
    internal const string TabItemLabel = "标签项";
    [SpecialName]
    internal override string GetEmptyValue()
    {
        return ResourceKeys.awad();
    }

    internal TabItem()
    {
        SetTagStyle(ModelTagStyle.tabitem);
    }

    /// <summary>
    /// AddUseOutput runs on every call, whatever the target language.
    /// </summary>
    [SpecialName]
    internal override string GetTargetTag()
    {
        AddUseOutput(ResourceKeys.arzl());
        return ResourceKeys.arzl();
    }

    /// <summary>
    /// Forwards unchanged to the base.
    /// </summary>
    internal override void WriteAttribute(string name, string value, UiTransWriter writer, Dictionary<string,object> context, AttributeValueQuote quote = AttributeValueQuote.DoubleQuote)
    {
        base.WriteAttribute(name,value,writer,context,quote);
    }

    /// <summary>
    /// The component-name entry is the same arzl string that GetTargetTag returns.
    /// </summary>
    internal override void ReactVargOutCheck(ZmHash hash)
    {
        base.ReactVargOutCheck(hash);
        hash.Set(ResourceKeys.ajsv(), ResourceKeys.arzl());
        hash.Set(ResourceKeys.badi(), ResourceKeys.bafs());
        hash.Set(ResourceKeys.akso(),ResourceKeys.bslq());
    }
}
