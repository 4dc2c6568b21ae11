/*
 * Models a carousel container with optional caption, title, description, subtitle and footer
 * attributes. ApplyAttribute captures them from the parsed node, and WriteBindAttributes writes
 * back the non-empty ones. AddDefaultBindings declares the same attribute names as default
 * bindings under the bsld group, which ReactVargOutCheck also uses as the component name.
 * GetTargetTag picks the tag by target language.
 */
namespace Widgets;

using Core2;
using Core;
using DataAccess;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using com.jalvanix.ixritec.appcom.common.framework;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using HtmlAgilityPack;
using DallaRen;

[Marker]
internal class Swiper2 : ChildContainerModel
{
    internal const string SwiperLabel = "轮播组件";

    [SpecialName]
    internal override string GetEmptyValue()
    {
        return ResourceKeys.avzq();
    }

    [Marker]
    internal string Title;
    [Marker]
    internal string Subtitle;
    [Marker]
    internal string Description;
    [Marker]
    internal string Caption;
    [Marker]
    internal string Footer;
    /// <summary>
    /// Defaults to the anad resource string.
    /// </summary>
    [Marker]
    internal string Duration = ResourceKeys.anad();

    internal Swiper2()
    {
        SetTagStyle(ModelTagStyle.Swiper);
    }

    internal override void ReactVargOutCheck(ZmHash hash)
    {
        base.ReactVargOutCheck(hash);
        hash.Set(ResourceKeys.ajsv(), ResourceKeys.bsld());
        hash.Set(ResourceKeys.badi(), ResourceKeys.bafs());
        hash.Set(ResourceKeys.akso(), ResourceKeys.avzq());
    }

    /// <summary>
    /// WeiXinHtml and UniAppHtml get avsj, any remaining native HTML target gets avrr, and all
    /// other targets also get avsj.
    /// </summary>
    [SpecialName]
    internal override string GetTargetTag()
    {
        if(GetTransContext().Language== LanguageType.WeiXinHtml|| GetTransContext().Language == LanguageType.UniAppHtml)
        {
            return ResourceKeys.avsj();
        }
        if (GetTransContext().IsNativeHtml)
        {
            return ResourceKeys.avrr();
        }
        return ResourceKeys.avsj();
    }

    internal override void WriteEmptyHook(UiTransWriter writer, Dictionary<string,object> context)
    {
        base.WriteEmptyHook(writer,context);
        if (GetTransContext().IsNativeHtml)
        {
            if (!string.IsNullOrEmpty(Title))
            {
                ChildContainerModel titleModel = new ChildContainerModel();
                titleModel.SetValueText(ResourceKeys.bsle());
                titleModel.AddDisplayBinding(Title);
                titleModel.ApplyContext(GetTransContext());
            }
        }
    }

    /// <summary>
    /// Each field is written only when non-empty. Caption and Title go through
    /// WriteLanguageAttribute with a second attribute name and LanguageType.WebHtml; these are the
    /// same alternate names ApplyAttribute accepts. Description and Subtitle are written as bound
    /// attributes, and Footer as a plain attribute.
    /// </summary>
    internal override void WriteBindAttributes(UiTransWriter writer, Dictionary<string,object> context)
    {
        if (!string.IsNullOrEmpty(Caption))
        {
            WriteLanguageAttribute(writer, ResourceKeys.bshu(), Caption, context, ResourceKeys.bshx(), LanguageType.WebHtml);
        }
        if (!string.IsNullOrEmpty(Title))
        {
            WriteLanguageAttribute(writer, ResourceKeys.bslf(), Title, context, ResourceKeys.bslg(), LanguageType.WebHtml);
        }
        if (!string.IsNullOrEmpty(Description))
        {
            WriteBoundAttribute(ResourceKeys.bjlj(), Description, writer, context);
        }
        if (!string.IsNullOrEmpty(Subtitle))
        {
            WriteBoundAttribute(ResourceKeys.bslh(), Subtitle, writer, context);
        }
        if (!string.IsNullOrEmpty(Footer))
        {
            WriteAttribute(ResourceKeys.apgx(), Footer, writer, context);
        }
        base.WriteBindAttributes(writer,context);
    }

    /// <summary>
    /// Five items share group bsld, each keyed by one of the attribute names WriteBindAttributes
    /// uses. The footer item omits the last two arguments the other four pass.
    /// </summary>
    internal override void AddDefaultBindings(ZmHashList hashList, ZmHash hash)
    {
        base.AddDefaultBindings(hashList,hash);
        string val = ResourceKeys.bsld();
        AddBindingItem(hashList, val,ResourceKeys.bslf(), ResourceKeys.bsli(), ResourceKeys.ahpr(), ResourceKeys.aizj(), ResourceKeys.ajdw());
        AddBindingItem(hashList, val, ResourceKeys.bslh(), ResourceKeys.bslj(), ResourceKeys.ahpr(), ResourceKeys.aksw(), ResourceKeys.ajdw());
        AddBindingItem(hashList, val, ResourceKeys.bjlj(), ResourceKeys.bslk(), ResourceKeys.ahpr(), ResourceKeys.bslk(), ResourceKeys.ajdw());
        AddBindingItem(hashList, val, ResourceKeys.bshu(), ResourceKeys.bsll(), ResourceKeys.ahpr(), ResourceKeys.aizj(), ResourceKeys.ajdw());
        AddBindingItem(hashList, val, ResourceKeys.apgx(), ResourceKeys.bslm(), ResourceKeys.ahpr());
    }

    /// <summary>
    /// Backing field for Interval.
    /// </summary>
    private string interval;
    [Marker]
    internal string Interval
    {
        get
        {
            return interval;
        }
        set 
        {
            interval = value;
        }
    }

    /// <summary>
    /// Matches are tried in order and || stops at the first success, so each call fills at most one
    /// field. Caption accepts bshu or bshx, and Title accepts bslg or bslf. Footer uses
    /// TryMatchAttribute rather than TryMatchAttributeValue. Names that none of these accept go to
    /// base.
    /// </summary>
    internal override void ApplyAttribute(string name, string value, AttributeValueQuote quote, HtmlNode node, HtmlNodeProcessor processor)
    {
        if (TryMatchAttributeValue(name,value,ref Caption,ResourceKeys.bshu(),ResourceKeys.bshx()) || 
            TryMatchAttributeValue(name,value,ref Title,ResourceKeys.bslg(), ResourceKeys.bslf()) ||
            TryMatchAttributeValue(name,value,ref Description,ResourceKeys.bjlj()) || 
            TryMatchAttributeValue(name,value,ref Subtitle,ResourceKeys.bslh()) ||
            TryMatchAttribute(name, value, ref Footer, ResourceKeys.apgx()))
        {
        }else
        {
            base.ApplyAttribute(name,value,quote,node,processor);
        }
    }
}
