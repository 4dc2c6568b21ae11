#pragma warning disable 1591
namespace AspNetCoreGeneratedDocument
{
    using System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc.Razor;

    /// <summary>
    /// Layout of the manage pages ("../Shared/_Manage.cshtml"): the page head with the shared
    /// scripts, the body inside #app, then the page's "Scripts" section. ManageVue mounts the
    /// page's Vue object on #app and adds the frame data and methods the pages call.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Shared/_Manage.cshtml")]
    internal sealed class Views_Shared__Manage : RazorPage<dynamic>
    {
        public override async Task ExecuteAsync()
        {
            WriteLiteral("<!DOCTYPE html>\r\n<html>\r\n<head>\r\n    <meta charset=\"utf-8\">\r\n    <meta name=\"viewport\" content=\"width=device-width, initial-scale=1.0\">\r\n    <title>");
            Write(ViewData["Title"]);
            WriteLiteral(@"</title>
    <link rel=""stylesheet"" href=""/element-ui/lib/theme-chalk/index-src.css"">
    <link rel=""stylesheet"" href=""/StyleNew/index.css"">
    <script src=""/js/jquery.js""></script>
    <script type='text/javascript' src='/js/jquery-ext.js'></script>
    <script type='text/javascript' src='/js/framework.js'></script>
    <script type='text/javascript' src='/js/vue.js'></script>
    <script src=""/element-ui/lib/index.js""></script>
    <script src=""../Scripts/zmutil.js""></script>
    <script type=""text/javascript"">
        var MenuKey='");
            Write(ViewData["MenuKey"]);
            WriteLiteral(@"';
        function ManageVue(vobj){
            vobj.el=""#app"";
            var datafun=vobj.data;
            vobj.data=function(){
                var dataprop={ hasFrame:true };
                if(datafun){
                    dataprop=Object.assign(dataprop,datafun());
                }
                return dataprop;
            };
            vobj.methods=Object.assign({
                //隐藏框架的上 左 下
                hideFrameDiv:function(){
                    this.hasFrame=false;
                }
            },vobj.methods||{});
            return new Vue(vobj);
        }
    </script>
</head>
<body>
<div id=""app"" class=""app-main-content"">
");
            Write(RenderBody());
            WriteLiteral("\r\n</div>\r\n");
            Write(RenderSection("Scripts", false));
            WriteLiteral("\r\n</body>\r\n</html>\r\n");
        }
    }
}
#pragma warning restore 1591
