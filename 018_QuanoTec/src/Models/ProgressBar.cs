/*
 * Models a progress-bar element: it reads its bound attributes from the parsed HTML node and
 * writes them back under names that depend on the target language. ApplyAttribute fills
 * CaptionText and ValueText, and WriteBindAttributes emits them. GetTargetTag and
 * ReactVargOutCheck supply the output tag and React metadata.
 */
namespace Models;

using Core2;
using Core;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using com.jalvanix.ixritec.appcom.common.framework;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using HtmlAgilityPack;
using DallaRen;

internal class ProgressBar : BaseModel
{
    internal const string ProgressLabel = "进度条";
    /// <summary>
    /// 进度获取值
    /// </summary>
    public string CaptionText;
    /// <summary>
    /// 进度背景颜色
    /// </summary>
    public string ValueText;

    [SpecialName]
    internal override string GetEmptyValue()
    {
        return ResourceKeys.avza();
    }

    internal ProgressBar()
    {
        SetTagStyle(ModelTagStyle.Progress);
    }

    /// <summary>
    /// In native HTML output the tag is also registered as a component before it is returned; other
    /// targets only get the tag.
    /// </summary>
    [SpecialName]
    internal override string GetTargetTag()
    {
        if (GetTransContext().IsNativeHtml)
        {
            RegisterComponent(ResourceKeys.avru());
        }
        return ResourceKeys.avru();
    }

    /// <summary>
    /// CaptionText accepts either of two attribute names (aizf or bowf), and ValueText accepts only
    /// aiir. The &amp;&amp; short-circuits, so base handling runs only when neither match succeeds.
    /// </summary>
    internal override void ApplyAttribute(string name, string value, AttributeValueQuote quote, HtmlNode node, HtmlNodeProcessor processor)
    {
        if (!TryMatchAttributeValue(name,value,ref CaptionText,ResourceKeys.aizf(),ResourceKeys.bowf()) && !TryMatchAttributeValue(name,value,ref ValueText,ResourceKeys.aiir()))
        {
            base.ApplyAttribute(name, value, quote, node, processor);
        }
    }

    /// <summary>
    /// The caption is written under bowf for WeiXinHtml and UniAppHtml and under aizf elsewhere,
    /// matching the two names ApplyAttribute accepts. For component HTML a value attribute is
    /// always written: ValueText when it is set, otherwise the bngi resource string.
    /// </summary>
    internal override void WriteBindAttributes(UiTransWriter writer, Dictionary<string,object> context)
    {
        if (!string.IsNullOrEmpty(CaptionText))
        {
            if(GetTransContext().Language== LanguageType.WeiXinHtml|| GetTransContext().Language == LanguageType.UniAppHtml)
            {
                WriteBoundAttribute(ResourceKeys.bowf(), CaptionText, writer, context);
            }
            else
            {
                WriteBoundAttribute(ResourceKeys.aizf(), CaptionText, writer, context);
            }
        }
        if (GetTransContext().IsComponentHtml)
        {
            string text = ResourceKeys.bngi();
            if (!string.IsNullOrEmpty(ValueText))
            {
                text= ValueText;
            }
            WriteBoundAttribute(ResourceKeys.aiir(), text, writer, context);
        }
        base.WriteBindAttributes(writer, context);
    }

    internal override void WriteAttribute(string name, string value, UiTransWriter writer, Dictionary<string,object> context, AttributeValueQuote quote = AttributeValueQuote.DoubleQuote)
    {
        base.WriteAttribute(name,value,writer,context,quote);
    }

    /// <summary>
    /// Base entries are written first, then the three keys set here.
    /// </summary>
    internal override void ReactVargOutCheck(ZmHash hash)
    {
        base.ReactVargOutCheck(hash);
        hash.Set(ResourceKeys.ajsv(), ResourceKeys.avru());
        hash.Set(ResourceKeys.badi(), ResourceKeys.bafs());
        hash.Set(ResourceKeys.akso(),ResourceKeys.avza());
    }
}
