/*
 * Popup container for the text tooltip. The constructor sets the tooltip tag style, and
 * GetTargetTag registers asax as a component on each call before returning it as the tag.
 */
using Core2;
using QuanoTec.Design;

namespace Containers;

//
// 文字提示 Toolip
//
internal class TooltipComponent : Widgets.PopupBase
{
    internal const string TypeLabel = "文字提示";

    override internal string GetEmptyValue()
    {
        return ResourceKeys.asay();
    }

    internal TooltipComponent() : base()
    {
        SetTagStyle(ModelTagStyle.tooltip);
    }

    override internal string GetTargetTag()
    {
        RegisterComponent(ResourceKeys.asax());
        return ResourceKeys.asax();
    }
}
