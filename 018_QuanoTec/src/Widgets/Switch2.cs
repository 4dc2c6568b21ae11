/*
 * Models a toggle switch whose tag and extra binding depend on whether the output is component
 * HTML.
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

internal class Switch2 : ChildContainerModel
{
    internal const string SwitchLabel = "切换单选框";

    [SpecialName]
    internal override string GetEmptyValue()
    {
        return ResourceKeys.awak();
    }

    internal Switch2()
    {
        SetTagStyle(ModelTagStyle.Switch);
    }

    /// <summary>
    /// Component HTML gets ajvv; every other target gets ahxh.
    /// </summary>
    [SpecialName]
    internal override string GetTargetTag()
    {
        if (GetTransContext().IsComponentHtml)
        {
            return ResourceKeys.ajvv();
        }
        return ResourceKeys.ahxh();
    }

    /// <summary>
    /// For component HTML, a double-quoted binding (ahqd, avcb) is added and isEnabled is cleared;
    /// otherwise isEnabled is set. Both steps happen before base.WriteBindAttributes, so it runs
    /// with the updated state. The flag is reassigned on every write.
    /// </summary>
    internal override void WriteBindAttributes(UiTransWriter writer, Dictionary<string,object> context)
    {
        if (GetTransContext().IsComponentHtml)
        {
            base.AddBinding(ResourceKeys.ahqd(),ResourceKeys.avcb(), AttributeValueQuote.DoubleQuote);
            isEnabled = false;
        }
        else
        {
            isEnabled = true;
        }
        base.WriteBindAttributes(writer,context);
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
        hash.Set(ResourceKeys.ajsv(), ResourceKeys.avth());
        hash.Set(ResourceKeys.badi(), ResourceKeys.bafs());
        hash.Set(ResourceKeys.akso(),ResourceKeys.bslp());
    }
}
