/*
 * Models one carousel item with a WeiXin-specific tag and React metadata entries.
 */
namespace Widgets;

using Core2;
using DataAccess;
using QuanoTec.Design;
using com.jalvanix.ixritec.appcom.common.framework;
using System.Runtime.CompilerServices;

internal class SwiperItem2 : ChildContainerModel
{
    internal const string SwiperItemLabel = "轮播项";

    [SpecialName]
    internal override string GetEmptyValue()
    {
        return ResourceKeys.avzw();
    }

    internal SwiperItem2()
    {
        SetTagStyle(ModelTagStyle.SwiperItem);
    }

    /// <summary>
    /// Base entries are written first, then three entries, including component name bsln.
    /// </summary>
    internal override void ReactVargOutCheck(ZmHash hash)
    {
        base.ReactVargOutCheck(hash);
        hash.Set(ResourceKeys.ajsv(), ResourceKeys.bsln());
        hash.Set(ResourceKeys.badi(), ResourceKeys.bafs());
        hash.Set(ResourceKeys.akso(), ResourceKeys.bslo());
    }

    /// <summary>
    /// IsWeiXinHtml targets get avsn; all others get ajxi.
    /// </summary>
    [SpecialName]
    internal override string GetTargetTag()
    {
        if (GetTransContext().IsWeiXinHtml)
        {
            return ResourceKeys.avsn();
        }
        return ResourceKeys.ajxi();
    }
}
