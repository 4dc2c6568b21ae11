/*
 * Models a radio-button group container with a single output tag and supplies its React metadata.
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

internal class RadioGroup2 : ChildContainerModel
{
    internal const string RadioGroupLabel = "单选按钮组";

    [SpecialName]
    internal override string GetEmptyValue()
    {
        return ResourceKeys.avzc();
    }

    internal RadioGroup2()
    {
        SetTagStyle(ModelTagStyle.RadioGroup);
    }

    /// <summary>
    /// The tag is recorded as a used output only for native HTML, but every target gets the same
    /// tag.
    /// </summary>
    [SpecialName]
    internal override string GetTargetTag()
    {
        if(GetTransContext().IsNativeHtml)
        {
            AddUseOutput(ResourceKeys.avry());
        }
        return ResourceKeys.avry();
    }

    /// <summary>
    /// Forwards directly to the base with no changes.
    /// </summary>
    internal override void WriteBindAttributes(UiTransWriter writer, Dictionary<string,object> context)
    {
        base.WriteBindAttributes(writer,context);
    }

    internal override void WriteAttribute(string name, string value, UiTransWriter writer, Dictionary<string,object> context, AttributeValueQuote quote = AttributeValueQuote.DoubleQuote)
    {
        base.WriteAttribute(name,value,writer,context,quote);
    }

    /// <summary>
    /// The component-name entry reuses the avry string that GetTargetTag returns.
    /// </summary>
    internal override void ReactVargOutCheck(ZmHash hash)
    {
        base.ReactVargOutCheck(hash);
        hash.Set(ResourceKeys.ajsv(), ResourceKeys.avry());
        hash.Set(ResourceKeys.badi(), ResourceKeys.bafs());
        hash.Set(ResourceKeys.akso(),ResourceKeys.bsky());
    }
}
