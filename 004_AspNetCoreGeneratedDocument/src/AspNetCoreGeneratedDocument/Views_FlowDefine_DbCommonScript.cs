/*
 * Renders, with no layout, a script block defining DbCommonManageVue. It applies the field mixin
 * and the condition mixin to the same options object, in that order, then passes the object to
 * ManageVue and returns its result. The two mixin functions must already be defined on the page
 * when it is called.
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
#nullable restore
#line 1 "E:\gitstore\quanotec\pages\web\Views\_ViewImports.cshtml"
using QuanoTec.WebToolkit;

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "E:\gitstore\quanotec\pages\web\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 3 "E:\gitstore\quanotec\pages\web\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "E:\gitstore\quanotec\pages\web\Views\_ViewImports.cshtml"
using QuanoTec.Toolkit;

#line default
#line hidden
#nullable disable
    /// <summary>
    /// The Identifier metadata ties this class to the view path, and on a metadata update the
    /// runtime creates a new type.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/FlowDefine/DbCommonScript.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_FlowDefine_DbCommonScript : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line 1 "E:\gitstore\quanotec\pages\web\Views\FlowDefine\DbCommonScript.cshtml"
  
    // No layout is applied, so only the script block is written.
    Layout = null;

#line default
#line hidden
#nullable disable
            // Both mixins change vobj in place before it is handed on, so ManageVue gets an object
            // that already holds their methods and computed properties.
            WriteLiteral("    <script type=\"text/javascript\">\r\n    function DbCommonManageVue(vobj) { \r\n\r\n        DbCommonFieldsScriptManageVue(vobj);\r\n         DbCommonConditionsScriptManageVue(vobj);\r\n        \r\n        return ManageVue(vobj);\r\n\r\n    }\r\n    </script>\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Filled in by the Razor activator when the page is activated.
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
        public IHtmlHelper<dynamic> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
