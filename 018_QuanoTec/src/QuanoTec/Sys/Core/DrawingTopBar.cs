/*
 * Places a top bar at X 250 and Y 0 spanning the rest of the parent's width with a fixed height of
 * 60, and holds the current menu title.
 */
using com.jalvanix.ixritec.appcom;
using com.jalvanix.ixritec.appcom.common.framework;

namespace QuanoTec.Sys.Core
{
    public class DrawingTopBar : DrawingControlBase
    {
        string curMenuTitle;
        public string CurMenuTitle { get => curMenuTitle; internal set => curMenuTitle = value; }

        public override void ArrangeSize(DrawingControlBase parent, DrawingControlBase prev, DrawingControlConfig config)
        {
            X = 250;
            Y = 0;
            // The parent is dereferenced, so a null parent throws; with a parent Width of 1750 the
            // bar is 1500 wide.
            Width = parent.Width - X;
            base.ArrangeSize(parent, prev, config);
            Height = 60;
        }
    }
}
