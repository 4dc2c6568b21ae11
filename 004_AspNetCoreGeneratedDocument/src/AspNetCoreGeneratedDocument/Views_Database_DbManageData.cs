/*
 * Renders a page with a toolbar holding an add button and an empty content panel under the shared
 * manage layout. Its Scripts section defines JavaScript helpers that navigate to an edit page
 * (add, detail or update), delete a record after a confirmation and then reload, and request a
 * connection test by id. It also mounts a Vue instance with no data and no methods. The only value
 * this page reads from ViewData is the culture tag used for the button label.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.Routing;
    using System.Text;
    using System.Text.Encodings.Web;
    using System.Threading.Tasks;
    using QuanoTec.Sys.Resources;
    
    /// <summary>
    /// Ties this class to the view path "/Views/Database/DbManageData.cshtml" for lookup by the
    /// view engine.
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Database/DbManageData.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Database_DbManageData : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #line hidden
        public Views_Database_DbManageData()
        {
        }
        /// <summary>
        /// These injected helper properties are assigned by the view activator before ExecuteAsync
        /// runs.
        /// </summary>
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
        #pragma warning disable 1998
        /// <summary>
        /// Sets the title, menu key and layout, registers the Scripts section, then writes the
        /// toolbar and panel markup.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            
  
    ViewData["Title"] = "编辑数据库表数据";
        ViewData["MenuKey"] = "Database";
            Layout = "../Shared/_Manage.cshtml";
        // A missing or non-string entry gives null here, and that null is passed straight to
        // Lang.GetString.
        var CultureTag=ViewData["CultureTag"] as string;
                // The lambda runs only when the layout renders the "Scripts" section.
                DefineSection("Scripts", async() => {
WriteLiteral("\r\n    <style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n        var typeKey=\"SysSetDatabase\";\r\n\r\n\r\n        function getCurId(obj) {\r\n            return $(obj).parent().parent().attr(\'sno\');\r\n        };\r\n        function doEdit(billId,edtype){\r\n            location.href=\"DatabaseEdit.aspx?edtype=\"+edtype+\"&id=\"+billId;\r\n        }\r\n        function doAdd(){\r\n\r\n");
// doDelete reads the row id only after the user confirms, deletes it through `typeKey`, and
// reloads the page from the success callback, so a failed delete leaves the page as it was.
// doUpdate and doView differ only in the edtype they pass.
WriteLiteral(" doEdit(\"\",\"add\");\r\n\r\n           \r\n        }\r\n          function doView(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"detail\");\r\n        }\r\n          function doUpdate(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"update\");\r\n        }\r\n          function doDelete(obj){\r\n              zmutil.confirm(\"确定要删除当前数据吗？\",function(){\r\n               var billId=getCurId(obj);\r\n               zmutil.deleteData(typeKey,billId,function(obj){\r\n                   location.reload();\r\n               });\r\n              });\r\n          }\r\n\r\n            function doTest(obj) {\r\n");
// doTest sends the row id to the "testDataConnection" action. Its callback has an empty body, so
// the page does not change after the call.
WriteLiteral("                var billId = getCurId(obj);\r\n                zmutil.getJson(typeKey, \"testDataConnection\", { id: billId }, function (obj) {\r\n                    // location.reload();\r\n                });\r\n            };\r\n            \r\nManageVue({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n  }\r\n});\r\n\r\n    </script>\r\n");
}
);
// The add button calls doAdd, which navigates with an empty id and edtype "add".
WriteLiteral("<el-row >\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n                        <el-button type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n                        ");
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Add_New"));
// The content panel is written empty, so no element on this page carries the `sno` attribute that
// getCurId reads.
WriteLiteral("\r\n                        </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">  \r\n    <div  class=\"ibox-content form-horizontal\">\r\n\r\n       </div>\r\n    </div>\r\n");
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
