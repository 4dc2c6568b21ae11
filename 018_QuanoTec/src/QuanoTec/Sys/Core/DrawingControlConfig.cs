/*
 * Holds the layout sizes and colors that the Drawing control classes read while arranging:
 * margins, page widths, row, button, search-bar and page-control heights, and grid and button
 * colors taken from ResourceKeys. The fields are mutable values with defaults; Key and
 * ExportConfig can be set only inside the assembly.
 */
using com.jalvanix.ixritec.appcom;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.Model;
using Core2;

namespace QuanoTec.Sys.Core
{
    public class DrawingControlConfig
    {
        string key;
        DocExportConfig exportConfig;

        public int LeftRightMargin = 50;
        public int TopBottomMargin = 50;
        public int PageWidth = 1500;
        public int PageFullWidth = 1750;
        /// <summary>
        /// inputRowHeight sizes the login panel's account and password rows, while searchBarHeight
        /// and pageControlHeight set the heights of the search bar and the page control.
        /// </summary>
        internal int inputRowHeight = 50;
        public int TopBtnWidth = 100;
        internal int buttonHeight = 100;
        internal int searchBarHeight = 50;
        internal int pageControlHeight = 50;
        public int GridRowHeight = 50;
        public string GridHeadBackgroundColor = ResourceKeys.GridLineColor();
        public string GridBorderColor = ResourceKeys.GridLineColor();
        public string GridTextColor = ResourceKeys.DarkTextColor();
        public string LabelTextColor = ResourceKeys.LabelTextColor();
        public string LightTextColor = ResourceKeys.LightTextColor();
        public int GridFontSize = 20;
        public string ButtonBackgroundColor = ResourceKeys.ButtonBackgroundColor();
        public string ButtonTextColor = ResourceKeys.DarkTextColor();
        public string LeftTopBackgroundColor = ResourceKeys.LeftTopBackgroundColor();
        public string LeftTopFontColor = ResourceKeys.LeftTopFontColor();

        public string Key { get => key; internal set => key = value; }
        public DocExportConfig ExportConfig { get => exportConfig; internal set => exportConfig = value; }
    }
}
