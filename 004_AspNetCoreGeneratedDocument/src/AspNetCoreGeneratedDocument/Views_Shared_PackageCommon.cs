/*
 * Writes, with no layout, one el-form-item for PackageNo whose content is a select built by
 * Html.ElSelect from the two-dimensional string array found in ViewData under PlAllPackages and
 * bound to formData.PackageNo.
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
    /// Ties this class to /Views/Shared/PackageCommon.cshtml for view lookup.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", @"/Views/Shared/PackageCommon.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Shared_PackageCommon : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
  
    Layout = null;

#line default
#line hidden

            // The prop attribute names PackageNo as the form field this item validates and reports
            // on.
            WriteLiteral("\r\n<el-form-item class=\"form-group\" label=\"功能模板\" prop=\"PackageNo\">\r\n    ");
            // The explicit cast throws InvalidCastException if ViewData holds another type under
            // PlAllPackages and passes null when the key is absent; the element id and the bound
            // expression are fixed strings.
            Write(Html.ElSelect("id_PackageNo", (string[,])ViewData["PlAllPackages"], "formData.PackageNo"));
            WriteLiteral("\r\n</el-form-item>\r\n\r\n\r\n\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Injected by the view activator before ExecuteAsync; Html is the one this page uses.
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
