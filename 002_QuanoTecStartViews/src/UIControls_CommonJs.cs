/*
 * Writes the script and stylesheet tags that load the client framework in the order that later
 * scripts depend on. It first emits an inline script defining the global SYSTEM object and the App
 * and getApp functions, then jQuery and Vue, then server-only libraries, then shared framework
 * files. After that it writes one tag per custom font, custom stylesheet and custom script
 * returned by LoadGenData, then the runtime endpoints and a closing style rule. Like the CSS
 * fragment, it sets no layout and needs IsServer in ViewData as a bool.
 */
#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    using System.Threading.Tasks;
    using QuanoTec.Sys;
    using QuanoTec.Sys.Core;
    using QuanoTec.Sys.Global;
    using QuanoTec.Sys.Resources;
    using QuanoTec.Sys.Model;

    public class UIControls_CommonJs : RazorViewBase<object>
    {
        public override async Task ExecuteAsync()
        {
WriteLiteral("\r\n");
            Layout = null;

var cultureTag = ViewData["CultureTag"] as string;
bool isServer = (bool)ViewData["IsServer"];

// The inline block comes before every include so later files can call App and getApp. App calls
// appdata.setTocken, attaches the global appcommon (which must exist when App is called), and
// stores the object as both SYSTEM.app and window.app. getApp returns undefined until App has run.
WriteLiteral("<script type=\"text/javascript\">\r\n" +
"     //系统信息与设置\r\n" +
"        var SYSTEM = {\r\n" +
"            'version': '202503011252'\r\n" +
"        };\r\n" +
"    function App(appdata) {\r\n" +
"        appdata.setTocken();\r\n" +
"        appdata.appcommon = appcommon;\r\n" +
"        //$('title').text(appdata.appcommon.config.Title);\r\n" +
"        //$(\".systitle\").text(appdata.appcommon.config.Title);\r\n" +
"        SYSTEM.app = appdata;\r\n" +
"        window.app = appdata;\r\n" +
"    }\r\n" +
"    function getApp() {\r\n" +
"\r\n" +
"        return SYSTEM.app;\r\n" +
"    }\r\n" +
"\r\n" +
"</script>\r\n" +
"\r\n" +
"\r\n" +
"\r\n" +
"<script type='text/javascript' src='/js/jquery.js?v=202503011252'></script>\r\n" +
"<script type='text/javascript' src='/js/jquery-ext.js?v=202503011252'></script>\r\n" +
"<script type='text/javascript' src='/js/vue.js?v=202503011252'></script>\r\n" +
"\r\n");

             // These server-only scripts are placed after jquery.js and vue.js, so they can use
             // the jQuery and Vue globals while they load.
             if (isServer)
            {
WriteLiteral("    <script src=\"/Scripts/vuex.js?v=202503011252\"></script>\r\n");
WriteLiteral("    <script src=\"/element-ui/lib/index.js\"></script>\r\n");
WriteLiteral("    <script type='text/javascript' src='/js/seajs-all.js?v=202503011252'></script>\r\n");
WriteLiteral("    <script src=\"/Scripts/zmutil.js?v=202503011252\"></script>\r\n");
            }

WriteLiteral("\r\n\r\n<script src=\"/js/framework.js?v=202503011252\"></script>\r\n" +
"<link href=\"/css/quill.css?v=202009131120\" rel=\"stylesheet\" type=\"text/css\" />\r\n" +
"<script src=\"/js/quill.js?v=202009131120\"></script>\r\n" +
"<link href=\"/css/appraw.css?v=202503011252\" rel=\"stylesheet\" type=\"text/css\" />\r\n" +
"<link href=\"/RunTime/AppDefaultCss.aspx?r=1&v=202503011252\" rel=\"stylesheet\" type=\"text/css\" />\r\n" +
"<link href=\"/css/picker.css?v=202503011252\" rel=\"stylesheet\" type=\"text/css\" />\r\n" +
"<link href=\"/css/web.css?v=202503011252\" rel=\"stylesheet\" type=\"text/css\" />\r\n" +
"<script src=\"/js/picker.js?v=202503011252\"></script>\r\n" +
"<script src=\"/js/apputil.js?v=202009131120\"></script>\r\n\r\n\r\n");

             // Writes one link per returned name, built as "/css/" + name + ".css"; for example,
             // the name "fonts/a" gives /css/fonts/a.css. An empty list writes no tags.
             foreach (var file in LoadGenData.GetCustomFontFilePathNamesRunTime())
            {
WriteLiteral("         <link");
BeginWriteAttribute("href", " href=\"", 1963, "\"", 1990, 3);
WriteAttributeValue("", 1970, "/css/", 1970, 5, true);
WriteAttributeValue("", 1975, file, 1975, 11, false);
WriteAttributeValue("", 1986, ".css", 1986, 4, true);
EndWriteAttribute();
WriteLiteral(" rel=\"stylesheet\" type=\"text/css\" />\r\n");
            }
// Writes one link per key to the CustomCss endpoint, with key, dv taken from Item1 and raw taken
// from Item2's ToString text. For example, key "a" with Item1 "3" and an Item2 that prints as
// "False" gives …&key=a&dv=3&raw=False.
var customCssFiles = LoadGenData.GetCustomCssFilePathNamesRunTime();
             foreach (var key in customCssFiles.Keys)
            {
WriteLiteral("         <link");
BeginWriteAttribute("href", " href=\"", 2229, "\"", 2376, 6);
WriteAttributeValue("", 2236, "/RunTime/CustomCss.aspx?r=1&v=202503011252&key=", 2236, 47, true);
WriteAttributeValue("", 2283, key, 2283, 11, false);
WriteAttributeValue("", 2294, "&dv=", 2294, 4, true);
WriteAttributeValue("", 2298, customCssFiles[key].Item1, 2298, 31, false);
WriteAttributeValue("", 2329, "&raw=", 2329, 5, true);
WriteAttributeValue("", 2334, customCssFiles[key].Item2.ToString(), 2334, 42, false);
EndWriteAttribute();
WriteLiteral(" rel=\"stylesheet\" type=\"text/css\" />\r\n");
            }
             // Mirrors the CSS loop for scripts: one script tag per key, pointing at CustomJs with
             // the same key, dv and raw parameters.
             var customJsFiles = LoadGenData.GetCustomJsFilePathNamesRunTime();
             foreach (var key in customJsFiles.Keys)
            {
WriteLiteral("         <script");
BeginWriteAttribute("src", " src=\"", 2614, "\"", 2757, 6);
WriteAttributeValue("", 2620, "/RunTime/CustomJs.aspx?r=1&v=202503011252&key=", 2620, 46, true);
WriteAttributeValue("", 2666, key, 2666, 11, false);
WriteAttributeValue("", 2677, "&dv=", 2677, 4, true);
WriteAttributeValue("", 2681, customJsFiles[key].Item1, 2681, 30, false);
WriteAttributeValue("", 2711, "&raw=", 2711, 5, true);
WriteAttributeValue("", 2716, customJsFiles[key].Item2.ToString(), 2716, 41, false);
EndWriteAttribute();
WriteLiteral("  type=\"text/javascript\"></script>\r\n");
            }

// components.js is loaded before the CustomComponent endpoint, and the custom scripts above come
// before AppCommonJs. The inline style goes last so its overflow-y reset on page, body and html
// overrides any earlier sheet with equal specificity.
WriteLiteral("\r\n\r\n\r\n<script src=\"/RunTime/AppCommonJs.aspx?r=1&v=202503011252\"></script>\r\n" +
"<script src=\"/js/components.js?v=202503011252\"></script>\r\n" +
"<script src=\"/RunTime/CustomComponent.aspx?r=1&v=202503011252\"></script>\r\n" +
"<link href=\"/RunTime/CustomComponentStyle.aspx?r=1&v=202503011252\" rel=\"stylesheet\" type=\"text/css\" />\r\n" +
"<link href=\"/RunTime/AppThemeCss.aspx?key=&v=202503011252\" rel=\"stylesheet\" type=\"text/css\" />\r\n" +
"<link href=\"/RunTime/AppCommonCss.aspx?r=1&v=202503011252\" rel=\"stylesheet\" type=\"text/css\" />\r\n" +
"\r\n" +
"<script type=\"text/javascript\" src=\"/js/util.js?v=202503011252\"></script>\r\n" +
"\r\n" +
"<style type=\"text/css\">\r\n" +
"    .page, body, html {\r\n" +
"        overflow-y: initial;\r\n" +
"    }\r\n" +
"</style>\r\n");
        }
    }
}
#pragma warning restore 1591
