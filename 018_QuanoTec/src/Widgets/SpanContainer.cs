/*
 * Models a span container whose tag changes for native HTML; everything else comes from the base
 * container.
 */
namespace Widgets;

using Core2;
using DataAccess;
using QuanoTec.Design;
using System.Runtime.CompilerServices;

internal class SpanContainer : ChildContainerModel
{
    internal const string SpanLabel = "span组件";

    [SpecialName]
    internal override string GetEmptyValue()
    {
        return ResourceKeys.avzi();
    }

    internal SpanContainer()
    {
        SetTagStyle(ModelTagStyle.SpanCtr);
    }

    /// <summary>
    /// Native HTML gets ajtx; all other targets get ajuo.
    /// </summary>
    [SpecialName]
    internal override string GetTargetTag()
    {
        if(GetTransContext().IsNativeHtml)
        {
            return ResourceKeys.ajtx();
        }
        return ResourceKeys.ajuo();
    }
}
