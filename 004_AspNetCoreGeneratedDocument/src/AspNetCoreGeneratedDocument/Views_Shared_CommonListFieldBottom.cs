/*
 * Renders the link-selection dialog as one fixed block of markup: an Element UI dialog that holds
 * an iframe and has OK and Cancel buttons. Its Vue bindings linkDlgActive, linkDlgSrc,
 * linkDlgClose and linkDlgOk are set up by the script in Views_Shared_CommonListFieldScript. The
 * markup therefore only works inside a Vue instance built with CommonListFieldManageVue.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Hosting;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Http.Features;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using QuanoTec.Toolkit;
    using QuanoTec;
#line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", @"/Views/Shared/CommonListFieldBottom.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Views_Shared_CommonListFieldBottom : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    #nullable disable
    {
        #line hidden
        #pragma warning disable 1998
        /// <summary>
        /// Reads no model data, so every render yields the same markup.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line (1,2)-(8,1) 1 "WebStart.Views\Views\Shared\CommonListFieldBottom.cshtml"

    // With Layout cleared, the dialog is written as a bare fragment that can be embedded in
    // another page without a layout around it.
    Layout = null;

#line default
#line hidden
#nullable disable

            // The iframe loads whatever URL linkDlgSrc holds, and the dialog shows while
            // linkDlgActive is true. Both the header close and Cancel go through linkDlgClose,
            // while OK runs linkDlgOk.
            WriteLiteral(@"<el-dialog title=""选择连接地址"" width=""96%"" :visible.sync=""linkDlgActive"" :before-close=""linkDlgClose"" center>
    <iframe :src=""linkDlgSrc"" frameborder=""0"" width=""100%"" height=""350px""></iframe>
    <span slot=""footer"" class=""dialog-footer"">
        <el-button type=""primary"" v-on:click=""linkDlgOk"">确 定</el-button>
        <el-button v-on:click=""linkDlgClose"">取 消</el-button>
    </span>
</el-dialog>");
        }
        #pragma warning restore 1998
        /// <summary>
        /// The Razor view activator fills these properties before ExecuteAsync runs. The body above
        /// reads none of them.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
