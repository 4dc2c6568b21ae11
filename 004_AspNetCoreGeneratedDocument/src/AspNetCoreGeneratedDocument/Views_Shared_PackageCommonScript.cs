/*
 * Writes, with no layout, a script that defines a global PackageCommon function which adds
 * setPackageDataCommon to the methods of a Vue options object and returns that same object, so it
 * can wrap a component definition before registration. setPackageDataCommon sets
 * formData.PackageNo to an empty string, changing the passed object in place, and returns it.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    using global::System.Web;
    using global::Microsoft.AspNetCore.Html;
    using global::Microsoft.AspNetCore.Mvc.TagHelpers;
    using global::QuanoTec.WebStart;
    using global::QuanoTec.WebStart.Helpers;

#line default
#line hidden
    /// <summary>
    /// Ties this class to /Views/Shared/PackageCommonScript.cshtml for view lookup.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", @"/Views/Shared/PackageCommonScript.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Shared_PackageCommonScript : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
  
    // No layout, so only the script tag is written.
    Layout = null;

#line default
#line hidden
            // vobj.methods must already exist, or the assignment throws a TypeError; an existing
            // setPackageDataCommon is overwritten.
            WriteLiteral("    <script type=\"text/javascript\">\r\n    function PackageCommon(vobj) {\r\n\r\n  \r\n        vobj.methods.setPackageDataCommon = function (formData) {\r\n            var that = this;\r\n            formData.PackageNo = \'\';\r\n            return formData;\r\n        };\r\n\r\n        return vobj;\r\n    }\r\n    </script>\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Injected by the view activator before ExecuteAsync runs.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
