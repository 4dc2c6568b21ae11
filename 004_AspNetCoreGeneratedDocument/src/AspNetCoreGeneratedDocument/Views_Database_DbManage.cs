/*
 * Renders a page that lists the tables and views of one database as an HTML table, with per-row
 * links to view the item, edit its table design or edit its data. The page reads four ViewData
 * entries: a culture tag for labels, a list of items, a fallback message and the database number.
 * It defines a "Scripts" section whose JavaScript holds the navigation helpers and embeds the
 * database number. Every row carries the item's Name in a `sno` attribute, and those helpers read
 * it back to build the URLs they navigate to.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.Routing;
    using System.Collections.Generic;
    using System.Text;
    using System.Text.Encodings.Web;
    using System.Threading.Tasks;
    using QuanoTec.Sys.Resources;
    
    /// <summary>
    /// Ties this class to the view path "/Views/Database/DbManage.cshtml" so the view engine can
    /// find it by that path.
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Database/DbManage.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Database_DbManage : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #line hidden
        public Views_Database_DbManage()
        {
        }
        /// <summary>
        /// The injected helper properties hold null until the view activator assigns them, which
        /// happens before ExecuteAsync runs.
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
        /// Runs once for each render: it sets the title, menu key and layout, reads ViewData,
        /// registers the Scripts section, then writes the page body in document order.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            
  
    ViewData["Title"] = "数据库管理工具";
    ViewData["MenuKey"] = "Database";
    Layout = "../Shared/_Manage.cshtml";
        // Each `as` cast gives null when the key is missing or holds another type, so any of these
        // four locals can be null.
        var CultureTag=ViewData["CultureTag"] as string;
                var listData=ViewData["listData"] as List<QuanoTec.Sys.Model.RemarkModelBase>;
                var sbrMsg=ViewData["sbrMsg"] as string;
                string dbsno = ViewData["dbsno"] as string;

// The section body runs only when the layout renders "Scripts", so its lambda keeps `dbsno` from
// the enclosing method.
DefineSection("Scripts", async() => {
WriteLiteral("\r\n    <style type=\"text/css\">\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n        var dbsno = \"");
// When `dbsno` is null, Write outputs nothing and the script variable becomes an empty string.
Write(dbsno);
// getCurId climbs two parents from the clicked link (the link, then its td, then its tr) and reads
// the row's `sno`, which is the item Name. doDbManageTable and doDbManageData append that name and
// `dbsno` to their target URLs.
WriteLiteral("\";\r\n        var typeKey = \"SysSetDatabase\";\r\n\r\n\r\n        function getCurId(obj) {\r\n            return $(obj).parent().parent().attr(\'sno\');\r\n        };\r\n        function doEdit(billId, edtype) {\r\n            location.href = \"DatabaseEdit.aspx?edtype=\" + edtype + \"&id=\" + billId;\r\n        }\r\n        function doAdd() {\r\n\r\n            doEdit(\"\", \"add\");\r\n\r\n\r\n        }\r\n        function doView(obj) {\r\n            var billId = getCurId(obj);\r\n            doEdit(billId, \"detail\");\r\n        }\r\n        function doDbManageTable(obj) {\r\n            var billId = getCurId(obj);\r\n            location.href = \"DbManageTable.aspx?tablename=\" + billId + \"&dbsno=\" + dbsno;\r\n        }\r\n        function doDbManageData(obj) {\r\n            var billId = getCurId(obj);\r\n            location.href = \"DbManageData.aspx?edtype=db&idname=\" + billId + \"&dbsno=\" +dbsno;\r\n        };\r\n\r\n        ManageVue({\r\n            data() {\r\n                return {\r\n\r\n                }\r\n\r\n            },\r\n\r\n\r\n            mounted() {\r\n\r\n\r\n\r\n\r\n\r\n          ");
WriteLiteral("  }\r\n            ,\r\n\r\n\r\n\r\n\r\n            methods: {\r\n\r\n            }\r\n        });\r\n\r\n    </script>\r\n");
}
);
// The add button calls doAdd, which navigates to the edit page with an empty id and edtype "add".
WriteLiteral("<el-row>\r\n    <el-col :span=\"24\">\r\n        <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n\r\n            <el-button type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n                ");
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Add_New"));
WriteLiteral("\r\n            </el-button>\r\n        </el-button-group>\r\n    </el-col>\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">\r\n    <div class=\"ibox-content form-horizontal\">\r\n        <div class=\"table-responsive\">\r\n            <table class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n                <tr>\r\n\r\n                    <td style=\"width:25% \">\r\n                        ");
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Operate"));
WriteLiteral("\r\n                    </td>\r\n                    <td style=\"width:20% \">\r\n                        ");
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"));
WriteLiteral("\r\n                    </td>\r\n                    <td style=\"width:20% \">\r\n                        类型\r\n                    </td>\r\n\r\n                </tr>\r\n");
// A null list takes the else branch and shows `sbrMsg`. An empty list that is not null writes no
// rows and no message.
if(listData!=null){
foreach(var item in listData){
WriteLiteral("                            <tr");
// The numeric arguments locate the attribute in the view source and do not shape the markup. The
// trailing 1 is the number of value parts that follow.
BeginWriteAttribute("sno", " sno=\'", 2989, "\'", 3009, 1);
// The Name written here is the only link between a row and the JavaScript helpers, so changing it
// changes every navigation target for that row.
WriteAttributeValue("", 2995, item.Name, 2995, 14, false);
EndWriteAttribute();
WriteLiteral(">\r\n\r\n                                <td>\r\n                                    <a href=\"javascript:void(0)\" onclick=\"doView(this)\">\r\n                                        ");
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_View"));
WriteLiteral("\r\n                                    </a>\r\n");
// IsEnabled both shows the table design and table data links and picks the label in the third
// column. A row with IsEnabled false gets only the view link.
if(item.IsEnabled){
WriteLiteral("                                        <span>|</span>\r\n                                        <a href=\"javascript:void(0)\" onclick=\"doDbManageTable(this)\">\r\n                                            表设计\r\n                                        </a>\r\n                                        <span>|</span>\r\n                                        <a href=\"javascript:void(0)\" onclick=\"doDbManageData(this)\">\r\n                                            表数据\r\n                                        </a>\r\n");
}
WriteLiteral("                                </td>\r\n                                <td>\r\n                                    ");
Write(item.Name);
WriteLiteral("\r\n                                </td>\r\n                                <td>\r\n                                    ");
// IsEnabled true writes the first literal and false writes the second, so the column shows one of
// exactly two labels.
Write(item.IsEnabled?"表":"视图");
WriteLiteral("\r\n                                </td>\r\n                            </tr>\r\n");
}
}else{
// A colspan of 20 is wider than the three header columns, so the message cell covers the whole
// row.
WriteLiteral("                        <tr>\r\n                            <td colspan=\"20\">\r\n                                ");
Write(sbrMsg);
WriteLiteral("\r\n                            </td>\r\n                        </tr>\r\n");
}
WriteLiteral("\r\n            </table>\r\n        </div>\r\n    </div>\r\n\r\n</div>\r\n");
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
