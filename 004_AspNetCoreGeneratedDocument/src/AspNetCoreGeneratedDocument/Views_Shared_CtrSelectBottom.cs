#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.Razor.Internal;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Razor.Hosting;

    [RazorCompiledItemMetadata("Identifier", "/Views/Shared/CtrSelectBottom.cshtml")]
    [CreateNewOnMetadataUpdate]
    internal sealed class Views_Shared_CtrSelectBottom : RazorPage<object>
    {
        public override async Task ExecuteAsync()
        {
            Layout = null;
WriteLiteral(@"<el-dialog title=""选择组件"" width=""96%""  :visible.sync=""ctrDlgActive"" :before-close=""ctrDlgClose"" center>
      <iframe :src=""ctrDlgSrc"" frameborder=""0"" width=""100%"" height=""350px""></iframe>
      <span slot=""footer"" class=""dialog-footer"">
        <el-button type=""primary"" v-on:click=""ctrDlgOk"">确 定</el-button>
        <el-button v-on:click=""ctrDlgClose"">取 消</el-button>
      </span>
</el-dialog>");
        }

        [RazorInject]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }

        [RazorInject]
        public IUrlHelper Url { get; private set; }

        [RazorInject]
        public IViewComponentHelper Component { get; private set; }

        [RazorInject]
        public IJsonHelper Json { get; private set; }

        [RazorInject]
        public IHtmlHelper<object> Html { get; private set; }
    }
}
#pragma warning restore 1591
