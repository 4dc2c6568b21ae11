/*
 * Empty base for popups, such as the tip window and the tooltip, that adds nothing to
 * ChildContainerModel.
 */
using ChildContainerModel = DataAccess.ChildContainerModel;

namespace Widgets;

internal class PopupBase : ChildContainerModel
{
    public PopupBase()
    {
    }
}
