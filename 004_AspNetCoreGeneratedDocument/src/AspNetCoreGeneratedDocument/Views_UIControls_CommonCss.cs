#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line hidden
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/UIControls/CommonCss.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Views_UIControls_CommonCss : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    #nullable disable
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
  
    Layout = null;
#nullable restore
#line 3 "/UIControls/CommonCss.cshtml"
    var CultureTag = ViewData["CultureTag"] as string;
    var IsServer = (bool)ViewData["IsServer"];

#line default
#line hidden
#nullable disable
            WriteLiteral("<link type=\"text/css\" href=\"/css/jquery-ext.css?v=202503011252\" rel=\"stylesheet\" />\r\n");
#nullable restore
#line 8 "/UIControls/CommonCss.cshtml"
  if (IsServer)
  {

#line default
#line hidden
#nullable disable
            WriteLiteral("     <link href=\"/zmfont/zmfont.css\" rel=\"stylesheet\" type=\"text/css\" />\r\n");
            WriteLiteral("     <link rel=\"stylesheet\" href=\"/element-ui/lib/theme-chalk/index-src.css?v=202503011252\">\r\n     <link rel=\"stylesheet\" href=\"/Style/element-extend.css?v=202503011252\">\r\n");
#nullable restore
#line 12 "/UIControls/CommonCss.cshtml"
  }

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n");
#nullable restore
#line 16 "/UIControls/CommonCss.cshtml"
      if (QuanoTec.Sys.Global.AppEnvironment.UseMergeLink)
    {

#line default
#line hidden
#nullable disable
            WriteLiteral("    <link type=\"text/css\" href=\"/css/controls/controls.css?v=202503011252\" rel=\"stylesheet\" />\r\n");
#nullable restore
#line 18 "/UIControls/CommonCss.cshtml"
    }
    else
    {

#line default
#line hidden
#nullable disable
            WriteLiteral("    <link type=\"text/css\" href=\"/css/controls/share.css?v=202503011252\" rel=\"stylesheet\" />\r\n    <link type=\"text/css\" href=\"/css/controls/webcontent.css?v=202503011252\" rel=\"stylesheet\" />\r\n    <link type=\"text/css\" href=\"/css/controls/rowcol.css?v=202503011252\" rel=\"stylesheet\" />\r\n    <link type=\"text/css\" href=\"/css/controls/head.css?v=202503011252\" rel=\"stylesheet\" />\r\n    <link type=\"text/css\" href=\"/css/controls/nav.css?v=202503011252\" rel=\"stylesheet\" />\r\n    <link type=\"text/css\" href=\"/css/controls/carousel_pics.css?v=202503011252\" rel=\"stylesheet\" />\r\n    <link type=\"text/css\" href=\"/css/controls/condition_filter.css?v=202503011252\" rel=\"stylesheet\" />\r\n    <link type=\"text/css\" href=\"/css/controls/image_list.css?v=202503011252\" rel=\"stylesheet\" />\r\n    <link type=\"text/css\" href=\"/css/controls/btnimgtext.css?v=202503011252\" rel=\"stylesheet\" />\r\n    <link type=\"text/css\" href=\"/css/controls/livemap.css?v=202503011252\" rel=\"stylesheet\" />\r\n    <link type=\"text/css\" href=\"/css/controls/menu_nav.css?v");
            WriteLiteral("=202503011252\" rel=\"stylesheet\" />\r\n    <link type=\"text/css\" href=\"/css/controls/rich.css?v=202503011252\" rel=\"stylesheet\" />\r\n    <link type=\"text/css\" href=\"/css/controls/liveflv.css?v=202503011252\" rel=\"stylesheet\" />\r\n");
#nullable restore
#line 32 "/UIControls/CommonCss.cshtml"
    }

#line default
#line hidden
#nullable disable
#nullable restore
#line 34 "/UIControls/CommonCss.cshtml"
  if (IsServer)
  {

#line default
#line hidden
#nullable disable
            WriteLiteral(" <link type=\"text/css\" href=\"/Style/controls/rowcol_ds.css?v=202503011252\" rel=\"stylesheet\" />\r\n<link type=\"text/css\" href=\"/Style/controls/btnimgtext_ds.css?v=202503011252\" rel=\"stylesheet\" />\r\n");
#nullable restore
#line 37 "/UIControls/CommonCss.cshtml"
  }

#line default
#line hidden
#nullable disable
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
