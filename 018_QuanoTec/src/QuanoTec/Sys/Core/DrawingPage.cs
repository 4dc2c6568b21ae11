/*
 * Arranges a page at the origin with the configured page width, shifts it when it sits inside a
 * left-right full page, and then sizes its height from its last control.
 */
using com.jalvanix.ixritec.appcom;
using com.jalvanix.ixritec.appcom.common.framework;

namespace QuanoTec.Sys.Core
{
    public class DrawingPage : DrawingControlBase
    {
        DrawingPageType pageType;
        public DrawingPageType PageType { get => pageType; set => pageType = value; }

        public override void ArrangeSize(DrawingControlBase parent, DrawingControlBase prev, DrawingControlConfig config)
        {
            X = 0;
            Y = 0;
            if(parent != null && parent is DrawingFullPage && ((DrawingFullPage)parent).IsLeftRight)
            {
                // These offsets equal DrawingTopBar's fixed X of 250 and height of 60, so the page
                // starts beside the left area and below the top bar.
                X = 250;
                Y = 60;
            }
            Width = config.PageWidth;
            base.ArrangeSize(parent, prev, config);
            SetHeightByLastControl(config);
        }
    }
}
