/*
 * Arranges a page-control strip positioned by ArrangeTopPageControlSize and the base arrangement,
 * then gives it the configured page-control height, 50 by default.
 */
using com.jalvanix.ixritec.appcom;
using com.jalvanix.ixritec.appcom.common.framework;

namespace QuanoTec.Sys.Core
{
    public class DrawingPageControl : DrawingControlBase
    {
        public override void ArrangeSize(DrawingControlBase parent, DrawingControlBase prev, DrawingControlConfig config)
        {
            ArrangeTopPageControlSize(parent, prev, config);
            base.ArrangeSize(parent, prev, config);
            Height = config.pageControlHeight;
        }
    }
}
