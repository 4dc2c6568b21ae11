/*
 * Draws a left menu with a title, menu entries and the current menu title, pinned to the top-left
 * corner.
 */
using com.jalvanix.ixritec.appcom;
using com.jalvanix.ixritec.appcom.common.framework;

namespace QuanoTec.Sys.Core
{
    public class DrawingLeftMenu : DrawingControlBase
    {
        string title;
        ZmHash menus;
        string curMenuTitle;


        public string Title { get => title; internal set => title = value; }
        public ZmHash Menus { get => menus; internal set => menus = value; }
        public string CurMenuTitle { get => curMenuTitle; internal set => curMenuTitle = value; }

        public override void ArrangeSize(DrawingControlBase parent, DrawingControlBase prev, DrawingControlConfig config)
        {
            // X and Y are set to 0 before the base arrangement, and the height is fixed at 1200
            // afterwards, replacing any height the base call set.
            X = 0;
            Y = 0;
            base.ArrangeSize(parent, prev, config);
            Height = 1200;
        }
    }
}
