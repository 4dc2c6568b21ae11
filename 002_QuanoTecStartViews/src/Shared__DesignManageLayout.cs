using System.Threading.Tasks;

namespace QuanoTec.StartViews
{
    /// <summary>
    /// Layout of the designer's popup editors ("../Shared/_DesignManageLayout.cshtml"): the page
    /// head with the shared scripts, the body, then the page's "Scripts" section, which builds its
    /// own Vue object.
    /// </summary>
    public class Shared__DesignManageLayout : RazorViewBase<dynamic>
    {
        public override async Task ExecuteAsync()
        {
            WriteLiteral("<!DOCTYPE html>\r\n<html>\r\n<head>\r\n    <meta charset=\"utf-8\">\r\n    <meta name=\"viewport\" content=\"width=device-width, initial-scale=1.0\">\r\n    <title>");
            Write(ViewData["Title"]);
            WriteLiteral(@"</title>
    <link rel=""stylesheet"" href=""/element-ui/lib/theme-chalk/index-src.css"">
    <script src=""/js/jquery.js""></script>
    <script type='text/javascript' src='/js/jquery-ext.js'></script>
    <script type='text/javascript' src='/js/framework.js'></script>
    <script type='text/javascript' src='/js/vue.js'></script>
    <script src=""/element-ui/lib/index.js""></script>
    <script src=""../Scripts/zmutil.js""></script>
</head>
<body>
");
            Write(RenderBody());
            WriteLiteral("\r\n");
            Write(RenderSection("Scripts", false));
            WriteLiteral("\r\n</body>\r\n</html>\r\n");
        }
    }
}
