/*
 * Container model for a list header. Its only logic of its own is the per-target tag choice.
 * Empty-hook and bind-attribute writing pass to the base class unchanged.
 */
using System.Collections.Generic;
using Core2;
using ChildContainerModel = DataAccess.ChildContainerModel;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using DallaRen;

namespace Widgets;

//
// 列表头
//
internal class ListHeader : ChildContainerModel
{
    internal const string TypeLabel = "列表头";

    override internal string GetEmptyValue()
    {
        return ResourceKeys.avda();
    }

    internal ListHeader()
    {
        SetTagStyle(ModelTagStyle.ZmListHeader);
    }

    override internal string GetTargetTag()
    {
        // Same order as the list cell: native, then the WeiXinHtml and UniAppHtml languages, then
        // the IsWeiXinHtml flag. The first two branches record avcz through AddUseOutput. The
        // IsWeiXinHtml branch returns bsmc. The fallback returns avcz without calling
        // AddUseOutput.
        if (GetTransContext().IsNativeHtml)
        {
            AddUseOutput(ResourceKeys.avcz());
            return ResourceKeys.avcz();
        }
        if (GetTransContext().Language == LanguageType.WeiXinHtml || GetTransContext().Language == LanguageType.UniAppHtml)
        {
            AddUseOutput(ResourceKeys.avcz());
            return ResourceKeys.avcz();
        }
        if (GetTransContext().IsWeiXinHtml)
        {
            return ResourceKeys.bsmc();
        }
        return ResourceKeys.avcz();
    }

    internal override void WriteEmptyHook(UiTransWriter writer, Dictionary<string, object> data)
    {
        base.WriteEmptyHook(writer, data);
    }

    internal override void WriteBindAttributes(UiTransWriter writer, Dictionary<string, object> data)
    {
        base.WriteBindAttributes(writer, data);
    }
}
