/*
 * Flex layout fixed to a vertical direction. The constructor sets the VLayout tag style, sets
 * direction to FlexDirection.Vertical and sets a default value text. All output logic comes from
 * FlexLayout.
 */
using Core2;
using QuanoTec.Design;
using QuanoTec.Sys.Core;

namespace Containers;

//
// 垂直布局容器 VLayout
//
internal class VerticalLayout : App.Wrappers.FlexLayout
{
    internal const string TypeLabel = "垂直布局容器";

    override internal string GetEmptyValue()
    {
        return ResourceKeys.avzu();
    }

    internal VerticalLayout()
        : base()
    {
        SetTagStyle(ModelTagStyle.VLayout);
        direction = FlexDirection.Vertical;
        SetValueText(ResourceKeys.bvid());
    }
}
