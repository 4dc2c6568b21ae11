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

    [RazorCompiledItemMetadata("Identifier", "/Views/Shared/CommonOperateBottom.cshtml")]
    [CreateNewOnMetadataUpdate]
    internal sealed class Views_Shared_CommonOperateBottom : RazorPage<object>
    {
        public override async Task ExecuteAsync()
        {
            Layout = null;
WriteLiteral(@"<el-dialog title=""风格样式选择"" width=""96%"" :visible.sync=""clsStyleDlgActive"" :before-close=""clsStyleDlgClose"" center>
    <iframe :src=""clsStyleDlgSrc"" frameborder=""0"" width=""100%"" height=""350px""></iframe>
    <span slot=""footer"" class=""dialog-footer"">
        <el-button type=""primary"" v-on:click=""clsStyleDlgOk"">确 定</el-button>
        <el-button v-on:click=""clsStyleDlgClose"">取 消</el-button>
    </span>
</el-dialog>

<el-dialog title=""选择文字图标"" width=""96%"" :visible.sync=""fontDlgActive"" :before-close=""fontDlgClose"" center>
    <iframe :src=""fontDlgSrc"" frameborder=""0"" width=""100%"" height=""350px""></iframe>
    <span slot=""footer"" class=""dialog-footer"">
        <el-button type=""primary"" v-on:click=""fontDlgOk"">确 定</el-button>
        <el-button v-on:click=""fontDlgClose"">取 消</el-button>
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
