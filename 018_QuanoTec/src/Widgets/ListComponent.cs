/*
 * Container model for a list that reads two extra attributes from the source HTML and uses them
 * when writing. ApplyAttribute captures the data key and data value instead of passing those
 * attributes to the base. For native targets, WriteBindAttributes then adds the key to
 * pendingNames and appends the value to the value text before the base writes. WriteBinding
 * renames three binding paths for WeiXin output. GetTargetTag follows the same per-target order as
 * the list cell.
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
// 列表组件
//
internal class ListComponent : ChildContainerModel
{
    internal const string TypeLabel = "列表组件";

    override internal string GetEmptyValue()
    {
        return ResourceKeys.awal();
    }

    /// <summary>
    /// Both start null and are set only through ApplyAttribute or the setters. When either is null
    /// or empty, WriteBindAttributes skips it.
    /// </summary>
    private string dataKey;//事件ref
    private string dataValue;//引用变量名称

    internal ListComponent()
        : base()
    {
        SetTagStyle(ModelTagStyle.ZmList);
    }

    override internal string GetTargetTag()
    {
        // Every branch except the IsWeiXinHtml one records avdv through AddUseOutput. The
        // IsWeiXinHtml branch returns bsku without recording it.
        if (GetTransContext().IsNativeHtml)
        {
            AddUseOutput(ResourceKeys.avdv());
            return ResourceKeys.avdv();
        }
        if (GetTransContext().Language == LanguageType.WeiXinHtml || GetTransContext().Language == LanguageType.UniAppHtml)
        {
            AddUseOutput(ResourceKeys.avdv());
            return ResourceKeys.avdv();
        }
        if (GetTransContext().IsWeiXinHtml)
        {
            return ResourceKeys.bsku();
        }
        AddUseOutput(ResourceKeys.avdv());
        return ResourceKeys.avdv();
    }

    internal override void WriteEmptyHook(UiTransWriter writer, Dictionary<string, object> data)
    {
        base.WriteEmptyHook(writer, data);
    }

    internal override void WriteBindAttributes(UiTransWriter writer, Dictionary<string, object> data)
    {
        // Native targets only. Both steps run before base.WriteBindAttributes, so the pending name
        // and the extended value text are in place when the base writes. Because the value text is
        // appended to, a second call adds the aiym separator and the data value again.
        if (!string.IsNullOrEmpty(GetDataKey()) && GetTransContext().IsNativeHtml)
        {
            pendingNames.Add(GetDataKey());
        }
        if (!string.IsNullOrEmpty(GetDataValue()) && GetTransContext().IsNativeHtml)
        {
            SetValueText(GetValueText() + ResourceKeys.aiym() + GetDataValue());
        }
        base.WriteBindAttributes(writer, data);
    }

    override internal void WriteBinding(BindingEntry entry
        , UiTransWriter writer
        , Dictionary<string, object> data)
    {
        // For WeiXin output, a binding whose path ends with bslx, bpvj or bsma is cloned, and the
        // rename is applied to the clone rather than to entry. Only the first matching name is
        // renamed, in that order. Every other entry, and every entry for other targets, goes to
        // the base as given.
        BindingEntry last = entry;
        if (GetTransContext().IsWeiXinHtml)
        {
            if (entry.EndsWithPath(ResourceKeys.bslx()))
            {
                last = entry.Clone();
                last.ReplaceBindingName(ResourceKeys.bslx(), ResourceKeys.bsly());
            }
            else if (entry.EndsWithPath(ResourceKeys.bpvj()))
            {
                last = entry.Clone();
                last.ReplaceBindingName(ResourceKeys.bpvj(), ResourceKeys.bslz());
            }
            else if (entry.EndsWithPath(ResourceKeys.bsma()))
            {
                last = entry.Clone();
                last.ReplaceBindingName(ResourceKeys.bsma(), ResourceKeys.bsmb());
            }
        }
        base.WriteBinding(last, writer, data);
    }

    internal string GetDataKey()
    {
        return dataKey;
    }

    internal void SetDataKey(string key)
    {
        dataKey = key;
    }

    internal string GetDataValue()
    {
        return dataValue;
    }

    internal void SetDataValue(string value)
    {
        dataValue = value;
    }

    override internal void ApplyAttribute(string name, string value, AttributeValueQuote quote, HtmlNode node, HtmlNodeProcessor processor)
    {
        // The bpee attribute sets the data value, and either bska or bskb sets the data key. These
        // attributes return here and never reach base.ApplyAttribute. Everything else is handled
        // by the base.
        if (name == ResourceKeys.bpee())
        {
            SetDataValue(value);
            return;
        }
        if (name == ResourceKeys.bska() || name == ResourceKeys.bskb())
        {
            SetDataKey(value);
            return;
        }

        base.ApplyAttribute(name, value, quote, node, processor);
    }
}
