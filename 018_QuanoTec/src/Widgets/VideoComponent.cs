/*
 * Container model for a video element. It reads four settings from the source HTML and writes them
 * back in a form that depends on the target. ApplyAttribute fills the action kind, marker kind,
 * text value and placeholder fields from matching attribute names. WriteBindAttributes writes each
 * non-empty one before the base writes its own. For WeiXin output the two kinds become flag
 * attributes, and WriteAttribute rewrites bovz in the values of two attribute names and writes
 * those attributes itself.
 */
using System.Collections.Generic;
using Core;
using Core2;
using HtmlAgilityPack;
using Models;
using ChildContainerModel = DataAccess.ChildContainerModel;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;

namespace Widgets;

//
// 视频 Video
//
internal class VideoComponent : ChildContainerModel
{
    internal const string TypeLabel = "视频组件";

    /// <summary>
    /// All four fields start null and are filled by ApplyAttribute. When one is null or empty, its
    /// output is left out.
    /// </summary>
    internal string markerKind;

    internal string textValue;

    internal string actionKind;

    internal string placeholder;

    override internal string GetEmptyValue()
    {
        return ResourceKeys.avzx();
    }

    internal VideoComponent()
        : base()
    {
        SetTagStyle(ModelTagStyle.Video);
    }

    override internal string GetTargetTag()
    {
        return ResourceKeys.avbz();
    }

    internal override void WriteEmptyHook(UiTransWriter writer, Dictionary<string, object> data)
    {
        base.WriteEmptyHook(writer, data);

        if (GetTransContext().IsWeiXinHtml && !string.IsNullOrEmpty(textValue))
        {
            TextComponent text = new TextComponent();
            text.SetValueText(ResourceKeys.bslw());
            text.Children.Add(new RawText(textValue));
            text.ApplyContext(GetTransContext());
        }
    }

    override internal void WriteAttribute(string name
        , string value
        , UiTransWriter writer
        , Dictionary<string, object> data
        , AttributeValueQuote quote = AttributeValueQuote.SingleQuote)
    {
        // Names are compared trimmed and lower-cased, so case and surrounding spaces in the source
        // do not matter. Value.Replace swaps every occurrence of bovz, not only the leading one.
        // This path writes a space and the single-quoted attribute itself and then returns, so the
        // caller's quote and the base writer are bypassed. Values that do not start with bovz fall
        // through to the base.
        if (GetTransContext().IsWeiXinHtml && name != null)
        {
            if (name.Trim().ToLower() == ResourceKeys.ajxa() || name.Trim().ToLower() == ResourceKeys.bozo())
            {
                if (value != null && value.Trim().StartsWith(ResourceKeys.bovz()))
                {
                    value = value.Replace(ResourceKeys.bovz(), ResourceKeys.bowa());
                    WriteSpace(writer);
                    WriteQuotedAttribute(writer, name, value, AttributeValueQuote.SingleQuote);
                    return;
                }
            }
        }
        base.WriteAttribute(name, value, writer, data, quote);
    }

    override internal void WriteBindAttributes(UiTransWriter writer
        , Dictionary<string, object> data)
    {
        // On WeiXin a flag is written: bshu when the kind equals ahxn or anhe, and ahpr otherwise.
        // Other targets get bshu bound to the raw kind value.
        if (!string.IsNullOrEmpty(actionKind))
        {
            if (GetTransContext().IsWeiXinHtml)
            {
                WriteFlagAttribute(writer, actionKind == ResourceKeys.ahxn() || actionKind == ResourceKeys.anhe() ? ResourceKeys.bshu() : ResourceKeys.ahpr());
            }
            else
            {
                WriteBoundValue(writer, ResourceKeys.bshu(), actionKind, data);
            }
        }
        // A marker kind equal to ahxn, anhe or auuo gives the flag auuo on WeiXin and the bound
        // value ahxn elsewhere. Any other value gives the flag bshv, or ahvp bound under auuo.
        if (!string.IsNullOrEmpty(markerKind))
        {
            if (GetTransContext().IsWeiXinHtml)
            {
                WriteFlagAttribute(writer, markerKind == ResourceKeys.ahxn() || markerKind == ResourceKeys.anhe() || markerKind == ResourceKeys.auuo() ? ResourceKeys.auuo() : ResourceKeys.bshv());
            }
            else
            {
                WriteBoundValue(writer, ResourceKeys.auuo(), markerKind == ResourceKeys.ahxn() || markerKind == ResourceKeys.anhe() || markerKind == ResourceKeys.auuo() ? ResourceKeys.ahxn() : ResourceKeys.ahvp(), data);
            }
        }
        if (!string.IsNullOrEmpty(textValue))
        {
            WriteBoundValue(writer, ResourceKeys.ajwu(), textValue, data);
        }
        if (!string.IsNullOrEmpty(placeholder))
        {
            // This goes through the overridden WriteAttribute, so the placeholder also passes the
            // WeiXin name check above before reaching the base.
            WriteAttribute(ResourceKeys.bshw(), placeholder, writer, data);
        }

        base.WriteBindAttributes(writer, data);
    }

    override internal void ApplyAttribute(string name, string value, AttributeValueQuote quote, HtmlNode node, HtmlNodeProcessor processor)
    {
        // The matchers short-circuit in order, so the first one that returns true consumes the
        // attribute, and only unmatched attributes reach the base. The action kind accepts either
        // bshu or bshx. The placeholder uses TryMatchAttribute, while the other three use
        // TryMatchAttributeValue.
        if (TryMatchAttributeValue(name, value, ref actionKind, new string[] { ResourceKeys.bshu(), ResourceKeys.bshx() }) ||
            TryMatchAttributeValue(name, value, ref markerKind, new string[] { ResourceKeys.auuo() }) ||
            TryMatchAttributeValue(name, value, ref textValue, new string[] { ResourceKeys.ajwu() }) ||
            TryMatchAttribute(name, value, ref placeholder, new string[] { ResourceKeys.bshw() })) { }
        else
        {
            base.ApplyAttribute(name, value, quote, node, processor);
        }
    }
}
