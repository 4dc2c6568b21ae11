using Models2;

namespace Widgets;

/// <summary>
/// Shared base for the tooltip and tip-window widgets; it adds nothing to ChildContainerModel.
/// </summary>
internal class PopupBase : ChildContainerModel
{
    public PopupBase()
    {
    }
}
