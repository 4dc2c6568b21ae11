/*
 * Renders the list of SysReportGroupBy entries that belong to one parent report, whose id arrives
 * as pid in ViewData. ExecuteAsync reads the rows, the culture tag and a fallback message from
 * ViewData. It then writes a Scripts section of global JavaScript handlers, an add button, and a
 * table with one row per entry. Each row carries its SNO in an sno attribute, and the handlers
 * read that attribute back to view, update or delete the entry, so the row markup and the script
 * must stay in step.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using QuanoTec.Sys.Model;
    using Microsoft.AspNetCore;
    using Microsoft.AspNetCore.Hosting;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Report/ReportGroupBy.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Report_ReportGroupBy : Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
  
    // The title is a fixed literal placed in ViewData, unlike the column headings below, which are
    // localized through Lang.GetString.
    ViewData["Title"] = "报表分组";
    ViewData["MenuKey"] = "Report";
    Layout = "../Shared/_Manage.cshtml";

  
    // An as cast yields null when a key is missing or holds another type. A null CurLanguage goes
    // unchanged into every Lang.GetString call, and a null pid becomes an empty string before it
    // reaches the script.
    string CurLanguage=ViewData["CultureTag"] as string;

    string pid = ViewData["pid"] as string;
    // listData decides the table body: null gives one message row holding sbrMsg, while an empty
    // list gives no body rows and no message at all.
    var listData=ViewData["listData"] as List<SysReportGroupBy>;
    var sbrMsg = ViewData["sbrMsg"] as string;

            DefineSection("Scripts", async() => {
                WriteLiteral(@"
    <style type=""text/css"">


    </style>
    <script type=""text/javascript"">
        var typeKey=""SysReportGroupBy"";

var pid =""");
                        // pid is written into a double-quoted JavaScript string and HTML-encoded
                        // by Write. doAdd later sends it as the pid query parameter, so a new
                        // entry is linked to this parent report.
                        Write(string.IsNullOrEmpty(pid)? "":pid);
                // getCurId climbs two parents from the clicked link (a to td to tr) to read sno,
                // so each link must stay a direct child of a cell in the row that carries sno.
                // View and update both go through doEdit and pass only the row id. Delete asks for
                // confirmation, then calls zmutil.deleteData with typeKey and reloads the page
                // once that call reports back.
                WriteLiteral("\";\r\n\r\n        function getCurId(obj) {\r\n            return $(obj).parent().parent().attr('sno');\r\n        };\r\n        function doEdit(billId,edtype){\r\n            location.href=\"ReportGroupByEdit.aspx?edtype=\"+edtype+\"&id=\"+billId;\r\n        }\r\n        function doAdd(){\r\n\r\n location.href=\"ReportGroupByEdit.aspx?edtype=add&pid=\"+pid;\r\n\r\n           \r\n        }\r\n          function doView(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"detail\");\r\n        }\r\n          function doUpdate(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"update\");\r\n        }\r\n          function doDelete(obj){\r\n              zmutil.confirm(\"确定要删除当前数据吗？\",function(){\r\n               var billId=getCurId(obj);\r\n               zmutil.deleteData(typeKey,billId,function(obj){\r\n                   location.reload();\r\n               });\r\n              });\r\n          }\r\nManageVue({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r");
                WriteLiteral("\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n  }\r\n});\r\n\r\n    </script>\r\n");
            }
            );
            // The add button uses a plain onclick, so it calls the global doAdd from the Scripts
            // section, not a method of the ManageVue instance, whose methods object is empty.
            WriteLiteral(@"<el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">


                        <el-button type=""primary"" class=""do-add"" onclick=""doAdd()"">
                        ");
                   Write(QuanoTec.Sys.Resources.Lang.GetString(@CurLanguage, "_Add_New"));
            WriteLiteral(@"
                        </el-button>
                   </el-button-group>
  </el-col>
</el-row>
<div class=""row wrapper wrapper-content"">  
    <div  class=""ibox-content form-horizontal"">
    <div class=""table-responsive"">
    <table  class=""table table-bordered table-hover"" border=""0"" cellpadding=""2"" cellspacing=""1"">
  <tr>
           
 <td style=""width:20% "">
				");
           // The header has four cells to match the four cells written per data row; only the
           // field heading is a fixed literal.
           Write(QuanoTec.Sys.Resources.Lang.GetString(@CurLanguage, "_Operate"));
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t字段\r\n\t\t\t</td> \r\n <td style=\"width:10% \">\r\n\t\t\t\t");
           Write(QuanoTec.Sys.Resources.Lang.GetString(@CurLanguage, "_RNO"));
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t");
           Write(QuanoTec.Sys.Resources.Lang.GetString(@CurLanguage, "_Update_Time"));
            WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");
          if (listData != null)
        {
            foreach (var item in listData)
            {
            WriteLiteral("                    <tr");
            // item.SNO is written as an encoded attribute value; this is the id that getCurId
            // returns for the links in this row.
            BeginWriteAttribute("sno", " sno='", 2927, "'", 2946, 1);
WriteAttributeValue("", 2933, item.SNO, 2933, 13, false);
            EndWriteAttribute();
            WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t<a href=\"javascript:void(0)\" onclick=\"doView(this)\">\r\n                                ");
                           Write(QuanoTec.Sys.Resources.Lang.GetString(@CurLanguage, "_View"));
            WriteLiteral("\r\n                            </a>\r\n                            | <a href=\"javascript:void(0)\" onclick=\"doUpdate(this)\">\r\n                                ");
                           Write(QuanoTec.Sys.Resources.Lang.GetString(@CurLanguage, "_Edit"));
            WriteLiteral("\r\n                            </a>\r\n                            | <a href=\"javascript:void(0)\" onclick=\"doDelete(this)\">\r\n                                ");
                           Write(QuanoTec.Sys.Resources.Lang.GetString(@CurLanguage, "_Delete"));
            WriteLiteral("\r\n                            </a>\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
           Write(item.Field);
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
           // RowNo and EDT are written as they are, with no formatting applied here.
           Write(item.RowNo);
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
           Write(item.EDT);
            WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");
            }
        }else{
            // A colspan of 20 exceeds the four columns, so the message cell spans the whole row;
            // Write encodes sbrMsg and prints nothing when it is null.
            WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        ");
                   Write(sbrMsg);
            WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");

        }
            WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Each RazorInject property is assigned when the page is activated, before ExecuteAsync
        /// runs.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
