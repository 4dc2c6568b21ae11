/*
 * Form element for the dropdown button. The constructor sets the ddbtn tag style, and GetTargetTag
 * registers arsa as a component on every call before returning it as the tag.
 */
using Core2;
using QuanoTec.Design;

namespace Containers;

//
// 下拉按钮 DropDownButton
//
internal class DropdownButton : App.Wrappers.FormElementBase
{
    internal const string TypeLabel = "下拉按钮";

    override internal string GetEmptyValue()
    {
        return ResourceKeys.arsb();
    }

    internal DropdownButton()
        : base()
    {
        SetTagStyle(ModelTagStyle.ddbtn);
    }

    override internal string GetTargetTag()
    {
        RegisterComponent(ResourceKeys.arsa());
        return ResourceKeys.arsa();
    }
}
