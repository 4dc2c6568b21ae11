/*
 * Container model for a text element. It picks its tag per target, renames one bind attribute for
 * native output, and adds two fixed pairs to the React variable hash after the base entries. The
 * video component also builds one of these in its empty hook.
 */
using System.Collections.Generic;
using Core2;
using HtmlAgilityPack;
using ChildContainerModel = DataAccess.ChildContainerModel;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using DallaRen;
using com.jalvanix.ixritec.appcom.common.framework;

namespace Widgets;

//
// 文本框 TextCtr
//
internal class TextComponent : ChildContainerModel
{
    internal const string TypeLabel = "文本组件";

    override internal string GetEmptyValue()
    {
        return ResourceKeys.avzk();
    }

    internal TextComponent()
        : base()
    {
        SetTagStyle(ModelTagStyle.TextCtr);
    }

    override internal string GetTargetTag()
    {
        // The order matters: WebReactHtml is checked before the native flag, so it returns ajuo
        // even if that language also counts as native. Only the native branch records its tag
        // through AddUseOutput.
        if (GetTransContext().Language == LanguageType.WebReactHtml)
        {
            return ResourceKeys.ajuo();
        }
        if (GetTransContext().IsNativeHtml)
        {
            AddUseOutput(ResourceKeys.ajxv());
            return ResourceKeys.ajxv();
        }
        if (GetTransContext().Language == LanguageType.WeiXinHtml || GetTransContext().Language == LanguageType.UniAppHtml)
        {
            return ResourceKeys.ajuo();
        }
        return ResourceKeys.ajtx();
    }

    override internal void WriteAttribute(string name
        , string value
        , UiTransWriter writer
        , Dictionary<string, object> data
        , AttributeValueQuote quote = AttributeValueQuote.SingleQuote)
    {
        string attributeName = name;
        // For native output, a name matching the bjnp bind key is replaced by the context's root
        // element followed by bsjz. The value and the quote pass through unchanged. Every other
        // name goes to the base as given.
        if (GetTransContext().IsNativeHtml && IsBindKey(name, ResourceKeys.bjnp()))
        {
            attributeName = GetTransContext().GetRootElement() + ResourceKeys.bsjz();
        }
        base.WriteAttribute(attributeName, value, writer, data, quote);
    }

    override internal void ReactVargOutCheck(ZmHash hash)//生成Hash
    {
        // The base entries are set first, then the two fixed pairs keyed by ajsv and akso.
        base.ReactVargOutCheck(hash);
        hash.Set(ResourceKeys.ajsv(), ResourceKeys.bsls());
        hash.Set(ResourceKeys.akso(), ResourceKeys.aljz());
    }
}
