/*
 * Builds its whole content from two shared partial views: ../Shared/ResourceScripts inside the
 * Scripts section and ../Shared/ResourceHtml in the body. Each partial receives this page's
 * ViewData. ExecuteAsync sets the title, menu key and layout. It then runs each partial through
 * the same steps: open a tag helper scope, create a PartialTagHelper, set its Name and ViewData,
 * run it, write its output, and close the scope. The Begin and End calls must pair up, because End
 * hands back the context that was active before.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line hidden
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Localization;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
#nullable restore
#line 1 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"
using QuanoTec.WebStart;

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Localization;

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"
using QuanoTec.WebStart;

#line default
#line hidden
#nullable disable
#nullable restore
#line 5 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 6 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 7 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Http;

#line default
#line hidden
#nullable disable
#nullable restore
#line 8 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"
using Microsoft.Extensions.Hosting;

#line default
#line hidden
#nullable disable
#nullable restore
#line 9 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"
using Microsoft.Extensions.Localization;

#line default
#line hidden
#nullable disable
#nullable restore
#line 10 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"
using System.Text.Encodings.Web;

#line default
#line hidden
#nullable disable
#nullable restore
#line 11 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"
using System.ComponentModel.DataAnnotations;

#line default
#line hidden
#nullable disable
#nullable restore
#line 12 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 13 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"
using QuanoTec.WebStart.Helpers;

#line default
#line hidden
#nullable disable
#nullable restore
#line 14 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"
using QuanoTec.WebToolkit;

#line default
#line hidden
#nullable disable
#nullable restore
#line 1 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"
using QuanoTec.Toolkit;

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"
using QuanoTec.Sys.Resources;

#line default
#line hidden
#nullable disable
#nullable restore
#line 3 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
    /// <summary>
    /// Registers the class under this view path. RazorPage&lt;dynamic&gt; has no typed model, so
    /// the partials get their data through ViewData.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Resource/CustomCss.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Resource_CustomCss : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        /// <summary>
        /// Holds the name of the partial used in the Scripts section. Its Value is copied into
        /// PartialTagHelper.Name, and the attribute is also added to the context's attribute list.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/ResourceScripts", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// Holds the name of the partial used in the page body, handled the same way as the one
        /// above.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/ResourceHtml", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// Points at the context of the partial tag being processed. Begin replaces it and End
        /// restores the previous one.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        #pragma warning disable 0169
        private string __tagHelperStringValueBuffer;
        #pragma warning restore 0169
        /// <summary>
        /// Backing field for the lazily created scope manager below.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// Built on first access. It is handed the page's StartTagHelperWritingScope and
        /// EndTagHelperWritingScope so tag helper content can be written into a buffer rather than
        /// straight to the response.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        /// <summary>
        /// One field serves both partial tags. Each use calls CreateTagHelper again, so the body
        /// partial does not reuse the instance made for the Scripts section.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper;
        /// <summary>
        /// Runs the tag helpers added to an execution context. The one instance is shared by both
        /// partial tags.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        #pragma warning disable 1998
        /// <summary>
        /// The Scripts lambda only runs when the layout renders that section. The body partial runs
        /// directly here.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {

#line 1 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\Resource\CustomCss.cshtml"
   
    ViewData["Title"] = "自定义css";
    ViewData["MenuKey"] = "CustomCss";
    // The path is relative to this view's folder. That layout is where the Scripts section is
    // rendered.
    Layout = "../Shared/_Manage.cshtml";
    var cultureTag = ViewData["CultureTag"] as string;

#line default
#line hidden
#nullable disable
            // Section content is the ResourceScripts partial, with one line break before and after
            // it.
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n    ");
                // Opens a self-closing partial tag. The quoted string is this tag's unique key
                // within the page. The empty lambda is its child content, which is empty because
                // the tag has no body.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "ce0de3900a4b7493b660198f5f6fe48a99507469bd6455f2812959d4c5808f005139", async() => {
                }
                );
                // A fresh PartialTagHelper is created and added to the context so RunAsync will
                // run it.
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
                // Sets which partial view to render. A wrong name fails when RunAsync tries to
                // find the view.
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_0.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
                // Hands this page's ViewData to the partial. The same value is recorded as the
                // view-data attribute on the context.
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;
                __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                // Running the PartialTagHelper renders the named partial into the context's
                // output.
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                // Content the tag helper did not set is filled from the child content instead,
                // which is empty for this self-closing tag.
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                // Writes the rendered partial into the section being captured.
                Write(__tagHelperExecutionContext.Output);
                // Closes the scope opened by Begin and brings back the outer context. Leaving it
                // out would leave the scopes unbalanced.
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("\r\n");
            }
            );
            // Same steps as the Scripts partial, but for ResourceHtml, written straight into the
            // page body.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "ce0de3900a4b7493b660198f5f6fe48a99507469bd6455f2812959d4c5808f006824", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
            // Uses the body partial's name attribute rather than the Scripts one.
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_1.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_1);
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;
            __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            // Writes the rendered body partial into the page output.
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// The view activator sets these RazorInject properties before ExecuteAsync runs. The
        /// partial tag helpers do not read them.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        #nullable disable
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; } = default!;
        #nullable disable
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; } = default!;
        #nullable disable
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; } = default!;
        #nullable disable
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<dynamic> Html { get; private set; } = default!;
        #nullable disable
    }
}
#pragma warning restore 1591
