/*
 * Record pairing a view's category and name with its stored ViewCreateDel delegate.
 */
using com.jalvanix.ixritec.appcom.common.framework;

namespace QuanoTec.StartViews;

internal class ViewRegisterItem
{
    public string category { get; internal set; }
    internal string name { get; set; }
    internal ViewCreateDel createDel { get; set; }
}
