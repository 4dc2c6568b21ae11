/*
 * Container model for a cell of a list. Its only logic of its own is choosing the output tag per
 * target. The empty value and tag style are fixed, and the empty-hook, bind-attribute and
 * attribute-apply hooks pass straight to the base class.
 */
using System.Collections.Generic;
using Core;
using Core2;
using HtmlAgilityPack;
using ChildContainerModel = DataAccess.ChildContainerModel;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using DallaRen;

namespace Widgets;

//
// 列表单元格
//
internal class ListCell : ChildContainerModel
{
    internal const string TypeLabel = "列表单元格";

    override internal string GetEmptyValue()
    {
        return ResourceKeys.avdk();
    }

    internal ListCell()
        : base()
    {
        SetTagStyle(ModelTagStyle.ZmListCell);
    }

    override internal string GetTargetTag()
    {
        // Checked in order: native targets, then the WeiXinHtml and UniAppHtml languages, then the
        // IsWeiXinHtml flag, then the fallback. Every branch except the IsWeiXinHtml one records
        // avdj through AddUseOutput and returns it. That branch returns ajxi and records nothing.
        if (GetTransContext().IsNativeHtml)
        {
            AddUseOutput(ResourceKeys.avdj());
            return ResourceKeys.avdj();
        }
        if (GetTransContext().Language == LanguageType.WeiXinHtml || GetTransContext().Language == LanguageType.UniAppHtml)
        {
            AddUseOutput(ResourceKeys.avdj());
            return ResourceKeys.avdj();
        }
        if (GetTransContext().IsWeiXinHtml)
        {
            return ResourceKeys.ajxi();
        }
        AddUseOutput(ResourceKeys.avdj());
        return ResourceKeys.avdj();
    }

    internal override void WriteEmptyHook(UiTransWriter writer, Dictionary<string, object> data)
    {
        base.WriteEmptyHook(writer, data);
    }

    internal override void WriteBindAttributes(UiTransWriter writer, Dictionary<string, object> data)
    {
        base.WriteBindAttributes(writer, data);
    }

    internal override void ApplyAttribute(string name, string value, AttributeValueQuote quote, HtmlNode node, HtmlNodeProcessor processor)
    {
        base.ApplyAttribute(name, value, quote, node, processor);
    }
}
