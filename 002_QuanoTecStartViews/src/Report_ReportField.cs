/*
 * Renders the management page that lists the fields of one report, with view, edit, delete and add
 * actions. The page reads its inputs from ViewData: the culture tag, the parent report id (pid),
 * the list of SysReportField rows and a fallback message. A Scripts section writes the
 * browser-side handlers, and the page body writes a header row followed by one table row per
 * field. Each data row carries its field id in an sno attribute. The handlers read that attribute
 * back when a link in the row is clicked, then either open the edit page with the id or delete the
 * field.
 */
#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    #line hidden
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Threading.Tasks;
    using QuanoTec.Sys.Model;
    using QuanoTec.Sys.Resources;
    using System.Web;
    
    #line 2 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportField.cshtml"
using QuanoTec.Util;

#line default
#line hidden
    
    #line 3 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportField.cshtml"

#line default
#line hidden
    
    #line 6 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportField.cshtml"

#line default
#line hidden

    /// <summary>
    /// Page class for the report field list. It is built on RazorViewBase with an object model, but
    /// the model is never read; every input comes from ViewData.
    /// </summary>
    public class Report_ReportField : RazorViewBase<System.Object>
    {

    #line hidden
        /// <summary>
        /// Writes the whole page in order: the title and menu keys, the layout, the Scripts
        /// section, then the button bar and the table.
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            
            #line 20 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportField.cshtml"
// Title, MenuKey and Layout are set before any output is written, so the shared manage layout can
// use them when it wraps this page.
ViewData["Title"] ="报表字段";

            
            #line default
            #line hidden
            
            #line 21 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportField.cshtml"
ViewData["MenuKey"] ="Report";

            
            #line default
            #line hidden
            
            #line 24 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportField.cshtml"
   Layout = "../Shared/_Manage.cshtml";

            
            #line default
            #line hidden
            
            #line 28 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportField.cshtml"
 
    // Each value is read with `as`, so an entry that is missing or of another type becomes null
    // rather than throwing. A null listData makes the table show sbrMsg instead of rows.
    var CultureTag = ViewData["CultureTag"] as string;
    var pid = ViewData["pid"] as string;
    var listData = ViewData["listData"] as List<SysReportField>;
    var sbrMsg = ViewData["sbrMsg"] as string;

            
            #line default
            #line hidden

            
            #line 34 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportField.cshtml"
  
    // The lambda is stored under the name "Scripts" and is not run here. The layout decides where
    // this block ends up in the final page.
    DefineSection("Scripts", async () =>
    {

            
            #line default
            #line hidden
// The typeKey assigned here is the type name that doDelete passes to zmutil.deleteData.
WriteLiteral("\r\n    <style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n        var typeKey=\"SysReportField\";\r\n\r\nvar pid =\"");

            
            #line 46 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportField.cshtml"
          // A null or empty pid is written as an empty string. JavaScriptStringEncode makes the
          // value safe inside the surrounding double quotes, and Html.Raw stops it from being
          // HTML-encoded a second time.
          Write(Html.Raw(HttpUtility.JavaScriptStringEncode(string.IsNullOrEmpty(pid) ? "" : pid)));

            
            #line default
            #line hidden
// getCurId climbs two parents from the clicked link (a to td to tr) to read the row's sno. The
// action links must therefore stay direct children of a cell in the row. View and update differ
// only in the edtype they send ("detail" or "update"). Add sends pid instead of an id. Delete runs
// only after the user confirms, and reloads the page once deleteData calls back.
WriteLiteral("\";\r\n\r\n        function getCurId(obj) {\r\n            return $(obj).parent().parent().attr(\'" +
"sno\');\r\n        };\r\n        function doEdit(billId,edtype){\r\n            location.h" +
"ref=\"ReportFieldEdit.aspx?edtype=\"+edtype+\"&id=\"+billId;\r\n        }\r\n        function" +
" doAdd(){\r\n\r\n location.href=\"ReportFieldEdit.aspx?edtype=add&pid=\"+pid;\r\n\r\n          " +
" \r\n        }\r\n          function doView(obj){\r\n              var billId=getCurId(ob" +
"j);\r\n            doEdit(billId,\"detail\");\r\n        }\r\n          function doUpdate(" +
"obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"update\"" +
");\r\n        }\r\n          function doDelete(obj){\r\n              zmutil.confirm(\"确" +
"定要删除当前数据吗？\",function(){\r\n               var billId=getCurId(obj);\r\n        " +
"       zmutil.deleteData(typeKey,billId,function(obj){\r\n                   locatio" +
"n.reload();\r\n               });\r\n              });\r\n          }\r\nManageVue({\r\n " +
" data() {\r\n    return {\r\n\t\t\t\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t" +
"\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmeth" +
"ods: {\r\n    \r\n  }\r\n});\r\n\r\n    </script>\r\n");

            
            #line 129 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportField.cshtml"
});

            
            #line default
            #line hidden
// The add button calls doAdd, which opens the edit page in add mode for the current pid.
WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm" +
"-button-list-right\">\r\n\r\n\r\n                        <el-button type=\"primary\" class=\"do" +
"-add\" onclick=\"doAdd()\">\r\n                        ");

            
            #line 138 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportField.cshtml"
                    // Every visible label comes from Lang.GetString for the current CultureTag, so
                    // texts change with the culture without editing this page.
                    Write(Lang.GetString(CultureTag, "_Add_New"));

            
            #line default
            #line hidden
// The seven header cells are sized 10, 18, 17, 8, 10, 8 and 10 percent. That totals 81%, so the
// table layout distributes the remaining width.
WriteLiteral("\r\n                        </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">  \r\n" +
"    <div  class=\"ibox-content form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n" +
"    <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n  <tr>\r\n           \r\n" +
" <td style=\"width:10% \">\r\n\t\t\t\t");

            
            #line 152 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportField.cshtml"
           Write(Lang.GetString(CultureTag, "_Operate"));

            
            #line default
            #line hidden
WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:18% \">\r\n\t\t\t\t");

            
            #line 155 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportField.cshtml"
           Write(Lang.GetString(CultureTag, "_Name"));

            
            #line default
            #line hidden
WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:17% \">\r\n\t\t\t\t");

            
            #line 158 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportField.cshtml"
           Write(Lang.GetString(CultureTag, "_Alias"));

            
            #line default
            #line hidden
WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:8% \">\r\n\t\t\t\t");

            
            #line 161 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportField.cshtml"
           Write(Lang.GetString(CultureTag, "_Display"));

            
            #line default
            #line hidden
WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:10% \">\r\n\t\t\t\t");

            
            #line 164 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportField.cshtml"
           Write(Lang.GetString(CultureTag, "_Quick_Search"));

            
            #line default
            #line hidden
WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:8% \">\r\n\t\t\t\t");

            
            #line 167 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportField.cshtml"
           Write(Lang.GetString(CultureTag, "_Width_PX"));

            
            #line default
            #line hidden
WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:10% \">\r\n\t\t\t\t");

            
            #line 170 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportField.cshtml"
           Write(Lang.GetString(CultureTag, "_Data_Type"));

            
            #line default
            #line hidden
WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");

            
            #line 174 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportField.cshtml"
 // Only null selects the message branch. An empty but non-null list writes no data rows and no
 // message, which leaves just the header row.
 if (listData != null)
{
    foreach (var f in listData)
    {
        

            
            #line default
            #line hidden
WriteLiteral("                    <tr");

// The row's sno attribute holds f.SNO. This is the value getCurId returns for the row's view, edit
// and delete links.
BeginWriteAttribute("sno", " sno='", 3371, "'", 3390, 1);
            
            #line 177 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportField.cshtml"
WriteAttributeValue("", 3377, f.SNO, 3377, 13, false);

            
            #line default
            #line hidden
EndWriteAttribute();
WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t<a href=\"javascript:void(0)\" onclick" +
"=\"doView(this)\">\r\n                                ");

            
            #line 181 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportField.cshtml"
                           Write(Lang.GetString(CultureTag, "_View"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </a>\r\n                            | <a href=\"jav" +
"ascript:void(0)\" onclick=\"doUpdate(this)\">\r\n                                ");

            
            #line 184 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportField.cshtml"
                           Write(Lang.GetString(CultureTag, "_Edit"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </a>\r\n                            | <a href=\"jav" +
"ascript:void(0)\" onclick=\"doDelete(this)\">\r\n                                ");

            
            #line 187 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportField.cshtml"
                           Write(Lang.GetString(CultureTag, "_Delete"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </a>\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");

            
            #line 190 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportField.cshtml"
           // Alias goes through HtmlEncode before it is written. Name, Width and DataType are
           // passed to Write as they are.
           Write(f.Name);

            
            #line default
            #line hidden
WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");

            
            #line 193 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportField.cshtml"
           Write(HttpUtility.HtmlEncode(f.Alias));

            
            #line default
            #line hidden
WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");

            
            #line 196 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportField.cshtml"
           // Both flags are written as the lowercase words "true" or "false" rather than as a
           // localized yes or no.
           Write(f.IsEnabled ? "true" : "false");

            
            #line default
            #line hidden
WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");

            
            #line 199 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportField.cshtml"
           Write(f.QuickSearch ? "true" : "false");

            
            #line default
            #line hidden
WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");

            
            #line 202 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportField.cshtml"
           Write(f.Width);

            
            #line default
            #line hidden
WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");

            
            #line 205 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportField.cshtml"
           Write(f.DataType);

            
            #line default
            #line hidden
WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");

            
            #line 208 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportField.cshtml"
    }
}
else
{

            
            #line default
            #line hidden
// A colspan of 20 is larger than the seven header columns, so the message cell spans the full
// table width.
WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        " +
"");

            
            #line 212 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportField.cshtml"
                   Write(sbrMsg);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");

            
            #line 214 "..\..\ZhuMa\QuanoTec.StartViews\Manage\Report_ReportField.cshtml"
}

            
            #line default
            #line hidden
// Closes the table and the wrapper divs opened before the header row. Both the data branch and the
// message branch end here.
WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");
        }
    }
}
#pragma warning restore 1591
