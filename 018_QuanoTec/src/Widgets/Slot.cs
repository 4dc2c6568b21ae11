/*
 * Models a slot placeholder. Its tag depends on the target language, and React output gets an
 * extra string ahead of the base content.
 */
namespace Widgets;

using Core2;
using DataAccess;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using com.jalvanix.ixritec.appcom.common.framework;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DallaRen;

internal class Slot : ChildContainerModel
{
    internal const string SlotLabel = "插槽";

    [SpecialName]
    internal override string GetEmptyValue()
    {
        return ResourceKeys.avzo();
    }

    internal Slot()
    {
        SetTagStyle(ModelTagStyle.slot);
    }

    /// <summary>
    /// WebReactHtml gets ajxi, ReactNativeHtml gets amcf, and every other language gets avzp.
    /// </summary>
    [SpecialName]
    internal override string GetTargetTag()
    {
        if (GetTransContext().Language== LanguageType.WebReactHtml)
        {
            return ResourceKeys.ajxi();
        }
        if (GetTransContext().Language == LanguageType.ReactNativeHtml)
        {
            return ResourceKeys.amcf();
        }
        return ResourceKeys.avzp();
    }

    /// <summary>
    /// For React output, bslc is written before the base hook's output.
    /// </summary>
    internal override void WriteEmptyHook(UiTransWriter writer, Dictionary<string,object> context)
    {
        if (GetTransContext().IsReactHtml)
        {
            writer.WriteString(ResourceKeys.bslc());
        }
        base.WriteEmptyHook(writer,context);
    }

    internal override void WriteBindAttributes(UiTransWriter writer, Dictionary<string,object> context)
    {
        base.WriteBindAttributes(writer,context);
    }

    /// <summary>
    /// Only the component-name and empty-value entries are set here, after the base entries.
    /// </summary>
    internal override void ReactVargOutCheck(ZmHash hash)
    {
        base.ReactVargOutCheck(hash);
        hash.Set(ResourceKeys.ajsv(), ResourceKeys.avzp());
        hash.Set(ResourceKeys.akso(),ResourceKeys.avzo());
    }
}
