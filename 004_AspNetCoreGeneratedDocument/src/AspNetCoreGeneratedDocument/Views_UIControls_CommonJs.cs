#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line hidden
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/UIControls/CommonJs.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Views_UIControls_CommonJs : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    #nullable disable
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
  
    Layout = null;
#nullable restore
#line 3 "/UIControls/CommonJs.cshtml"
    var CultureTag = ViewData["CultureTag"] as string;
    var IsServer = (bool)ViewData["IsServer"]; //当前服务器端

#line default
#line hidden
#nullable disable
            WriteLiteral("<script type=\"text/javascript\">\r\n     //系统信息与设置\r\n        var SYSTEM = {\r\n            'version': '202503011252'\r\n        };\r\n" +
                "    function App(appdata) {\r\n        appdata.setTocken();\r\n        appdata.appcommon = appcommon;\r\n" +
                "        //$('title').text(appdata.appcommon.config.Title);\r\n        //$(\".systitle\").text(appdata.appcommon.config.Title);\r\n" +
                "        SYSTEM.app = appdata;\r\n        window.app = appdata;\r\n    }\r\n    function getApp() {\r\n\r\n        return SYSTEM.app;\r\n    }\r\n\r\n</script>\r\n\r\n\r\n\r\n" +
                "<script type='text/javascript' src='/js/jquery.js?v=202503011252'></script>\r\n" +
                "<script type='text/javascript' src='/js/jquery-ext.js?v=202503011252'></script>\r\n" +
                "<script type='text/javascript' src='/js/vue.js?v=202503011252'></script>\r\n\r\n");
#nullable restore
#line 35 "/UIControls/CommonJs.cshtml"
  if (IsServer)
  {

#line default
#line hidden
#nullable disable
            WriteLiteral("    <script src=\"/Scripts/vuex.js?v=202503011252\"></script>\r\n");
            WriteLiteral("    <script src=\"/element-ui/lib/index.js\"></script>\r\n");
            WriteLiteral("    <script type='text/javascript' src='/js/seajs-all.js?v=202503011252'></script>\r\n");
            WriteLiteral("    <script src=\"/Scripts/zmutil.js?v=202503011252\"></script>\r\n");
#nullable restore
#line 41 "/UIControls/CommonJs.cshtml"
  }

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\r\n<script src=\"/js/framework.js?v=202503011252\"></script>\r\n");
            WriteLiteral("<link href=\"/css/quill.css?v=202009131120\" rel=\"stylesheet\" type=\"text/css\" />\r\n<script src=\"/js/quill.js?v=202009131120\"></script>\r\n");
            WriteLiteral("<link href=\"/css/appraw.css?v=202503011252\" rel=\"stylesheet\" type=\"text/css\" />\r\n" +
                "<link href=\"/RunTime/AppDefaultCss.aspx?r=1&v=202503011252\" rel=\"stylesheet\" type=\"text/css\" />\r\n" +
                "<link href=\"/css/picker.css?v=202503011252\" rel=\"stylesheet\" type=\"text/css\" />\r\n" +
                "<link href=\"/css/web.css?v=202503011252\" rel=\"stylesheet\" type=\"text/css\" />\r\n" +
                "<script src=\"/js/picker.js?v=202503011252\"></script>\r\n<script src=\"/js/apputil.js?v=202009131120\"></script>\r\n\r\n\r\n");
#nullable restore
#line 56 "/UIControls/CommonJs.cshtml"
  
    var listCusFonts = QuanoTec.Sys.Core.LoadGenData.GetCustomFontFilePathNamesRunTime();
    foreach (var fileName in listCusFonts)
    {

#line default
#line hidden
#nullable disable
            WriteLiteral("         <link");
            BeginWriteAttribute("href", " href=\"", 1963, "\"", 1990, 3);
            WriteAttributeValue("", 1970, "/css/", 1970, 5, true);
#nullable restore
#line 58 "/UIControls/CommonJs.cshtml"
WriteAttributeValue("", 1975, fileName, 1975, 11, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 1986, ".css", 1986, 4, true);
            EndWriteAttribute();
            WriteLiteral(" rel=\"stylesheet\" type=\"text/css\" />\r\n");
#nullable restore
#line 59 "/UIControls/CommonJs.cshtml"
    }
    var dicCssPaths = QuanoTec.Sys.Core.LoadGenData.GetCustomCssFilePathNamesRunTime();
    foreach (var key in dicCssPaths.Keys)
    {

#line default
#line hidden
#nullable disable
            WriteLiteral("         <link");
            BeginWriteAttribute("href", " href=\"", 2229, "\"", 2376, 6);
            WriteAttributeValue("", 2236, "/RunTime/CustomCss.aspx?r=1&v=202503011252&key=", 2236, 47, true);
#nullable restore
#line 61 "/UIControls/CommonJs.cshtml"
WriteAttributeValue("", 2283, key, 2283, 11, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 2294, "&dv=", 2294, 4, true);
#nullable restore
#line 61 "/UIControls/CommonJs.cshtml"
WriteAttributeValue("", 2298, dicCssPaths[key].Item1, 2298, 31, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 2329, "&raw=", 2329, 5, true);
#nullable restore
#line 61 "/UIControls/CommonJs.cshtml"
WriteAttributeValue("", 2334, dicCssPaths[key].Item2.ToString(), 2334, 42, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" rel=\"stylesheet\" type=\"text/css\" />\r\n");
#nullable restore
#line 62 "/UIControls/CommonJs.cshtml"
    }
    var dicJsPaths = QuanoTec.Sys.Core.LoadGenData.GetCustomJsFilePathNamesRunTime();
    foreach (var key in dicJsPaths.Keys)
    {

#line default
#line hidden
#nullable disable
            WriteLiteral("         <script");
            BeginWriteAttribute("src", " src=\"", 2614, "\"", 2757, 6);
            WriteAttributeValue("", 2620, "/RunTime/CustomJs.aspx?r=1&v=202503011252&key=", 2620, 46, true);
#nullable restore
#line 64 "/UIControls/CommonJs.cshtml"
WriteAttributeValue("", 2666, key, 2666, 11, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 2677, "&dv=", 2677, 4, true);
#nullable restore
#line 64 "/UIControls/CommonJs.cshtml"
WriteAttributeValue("", 2681, dicJsPaths[key].Item1, 2681, 30, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 2711, "&raw=", 2711, 5, true);
#nullable restore
#line 64 "/UIControls/CommonJs.cshtml"
WriteAttributeValue("", 2716, dicJsPaths[key].Item2.ToString(), 2716, 41, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  type=\"text/javascript\"></script>\r\n");
#nullable restore
#line 65 "/UIControls/CommonJs.cshtml"
    }

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\r\n\r\n<script src=\"/RunTime/AppCommonJs.aspx?r=1&v=202503011252\"></script>\r\n" +
                "<script src=\"/js/components.js?v=202503011252\"></script>\r\n" +
                "<script src=\"/RunTime/CustomComponent.aspx?r=1&v=202503011252\"></script>\r\n" +
                "<link href=\"/RunTime/CustomComponentStyle.aspx?r=1&v=202503011252\" rel=\"stylesheet\" type=\"text/css\" />\r\n" +
                "<link href=\"/RunTime/AppThemeCss.aspx?key=&v=202503011252\" rel=\"stylesheet\" type=\"text/css\" />\r\n" +
                "<link href=\"/RunTime/AppCommonCss.aspx?r=1&v=202503011252\" rel=\"stylesheet\" type=\"text/css\" />\r\n\r\n" +
                "<script type=\"text/javascript\" src=\"/js/util.js?v=202503011252\"></script>\r\n");
            WriteLiteral("\r\n<style type=\"text/css\">\r\n    .page, body, html {\r\n        overflow-y: initial;\r\n    }\r\n</style>\r\n");
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
