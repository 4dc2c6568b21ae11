/*
 * Arranges a search bar the same way as the page control but with the configured search-bar
 * height, and holds the names of the search fields.
 */
using System.Collections.Generic;
using com.jalvanix.ixritec.appcom;
using com.jalvanix.ixritec.appcom.common.framework;

namespace QuanoTec.Sys.Core
{
    public class DrawingSearchHeadBar : DrawingControlBase
    {
        public List<string> SearchFieldList = new List<string>();
        public override void ArrangeSize(DrawingControlBase parent, DrawingControlBase prev, DrawingControlConfig config)
        {
            ArrangeTopPageControlSize(parent, prev, config);
            base.ArrangeSize(parent, prev, config);
            Height = config.searchBarHeight;
        }
    }
}
