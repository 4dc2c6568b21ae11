/*
 * Writes the block of stylesheet link tags for the UI controls as a fragment with no layout of its
 * own. It reads an IsServer flag from ViewData to add server-only sheets, and
 * AppEnvironment.UseMergeLink to choose between one controls.css and thirteen separate per-control
 * sheets. Tags come out in statement order: jquery-ext first, then the server-only sheets, then
 * the control sheets, then the server-only _ds sheets. Because of the CSS cascade, later sheets
 * win over earlier ones at equal specificity, so reordering the writes can change how pages look.
 */
#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    using System.Threading.Tasks;
    using QuanoTec.Sys;
    using QuanoTec.Sys.Core;
    using QuanoTec.Sys.Global;
    using QuanoTec.Sys.Model;
    using QuanoTec.Sys.Resources;

    public class UIControls_CommonCss : RazorViewBase<object>
    {
        public override async Task ExecuteAsync()
        {
WriteLiteral("\r\n");
            // A null layout makes the output a bare fragment that can be inserted into another
            // page rather than wrapped in a page of its own.
            Layout = null;

var cultureTag = ViewData["CultureTag"] as string;
// A direct unboxing cast, so IsServer must be present as a bool; a missing key or another type
// throws here, before any link tag is written.
bool isServer = (bool)ViewData["IsServer"];

// Every URL carries the same v query value; changing it gives each file a new URL, so browsers
// fetch it again instead of reusing a cached copy.
WriteLiteral("<link type=\"text/css\" href=\"/css/jquery-ext.css?v=202503011252\" rel=\"stylesheet\" />\r\n");
             if (isServer)
            {
WriteLiteral("     <link href=\"/zmfont/zmfont.css\" rel=\"stylesheet\" type=\"text/css\" />\r\n");
WriteLiteral("     <link rel=\"stylesheet\" href=\"/element-ui/lib/theme-chalk/index-src.css?v=202503011252\">\r\n" +
"     <link rel=\"stylesheet\" href=\"/Style/element-extend.css?v=202503011252\">\r\n");
            }
WriteLiteral("\r\n");

            // True writes the single controls.css link; false writes the thirteen separate control
            // sheets in the fixed order below.
            if (AppEnvironment.UseMergeLink)
            {
WriteLiteral("    <link type=\"text/css\" href=\"/css/controls/controls.css?v=202503011252\" rel=\"stylesheet\" />\r\n");
            }
            else
            {
WriteLiteral("    <link type=\"text/css\" href=\"/css/controls/share.css?v=202503011252\" rel=\"stylesheet\" />\r\n" +
"    <link type=\"text/css\" href=\"/css/controls/webcontent.css?v=202503011252\" rel=\"stylesheet\" />\r\n" +
"    <link type=\"text/css\" href=\"/css/controls/rowcol.css?v=202503011252\" rel=\"stylesheet\" />\r\n" +
"    <link type=\"text/css\" href=\"/css/controls/head.css?v=202503011252\" rel=\"stylesheet\" />\r\n" +
"    <link type=\"text/css\" href=\"/css/controls/nav.css?v=202503011252\" rel=\"stylesheet\" />\r\n" +
"    <link type=\"text/css\" href=\"/css/controls/carousel_pics.css?v=202503011252\" rel=\"stylesheet\" />\r\n" +
"    <link type=\"text/css\" href=\"/css/controls/condition_filter.css?v=202503011252\" rel=\"stylesheet\" />\r\n" +
"    <link type=\"text/css\" href=\"/css/controls/image_list.css?v=202503011252\" rel=\"stylesheet\" />\r\n" +
"    <link type=\"text/css\" href=\"/css/controls/btnimgtext.css?v=202503011252\" rel=\"stylesheet\" />\r\n" +
"    <link type=\"text/css\" href=\"/css/controls/livemap.css?v=202503011252\" rel=\"stylesheet\" />\r\n" +
"    <link type=\"text/css\" href=\"/css/controls/menu_nav.css?v=202503011252\" rel=\"stylesheet\" />\r\n" +
"    <link type=\"text/css\" href=\"/css/controls/rich.css?v=202503011252\" rel=\"stylesheet\" />\r\n" +
"    <link type=\"text/css\" href=\"/css/controls/liveflv.css?v=202503011252\" rel=\"stylesheet\" />\r\n");
            }

             // These _ds sheets are written after the rowcol and btnimgtext sheets so they come
             // later in the cascade than those sheets.
             if (isServer)
            {
WriteLiteral(" <link type=\"text/css\" href=\"/Style/controls/rowcol_ds.css?v=202503011252\" rel=\"stylesheet\" />\r\n" +
"<link type=\"text/css\" href=\"/Style/controls/btnimgtext_ds.css?v=202503011252\" rel=\"stylesheet\" />\r\n");
            }
        }
    }
}
#pragma warning restore 1591
