/*
 * Popup container for the tip window. The constructor sets the tipwin tag style, and GetTargetTag
 * registers asao as a component on each call before returning it.
 */
using Core2;
using QuanoTec.Design;

namespace Containers;

//
// 提示框 Tipwin
//
internal class TipWindow : Widgets.PopupBase
{
    internal const string TypeLabel = "提示框";

    override internal string GetEmptyValue()
    {
        return ResourceKeys.asap();
    }

    internal TipWindow() : base()
    {
        SetTagStyle(ModelTagStyle.tipwin);
    }

    override internal string GetTargetTag()
    {
        RegisterComponent(ResourceKeys.asao());
        return ResourceKeys.asao();
    }
}
