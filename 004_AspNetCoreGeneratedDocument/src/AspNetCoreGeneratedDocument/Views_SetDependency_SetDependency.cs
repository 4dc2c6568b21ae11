/*
 * Lists the dependency records attached to one parent item, identified by `pid` and `ptype` from
 * ViewData. The server first maps `ptype` to a display label and to the name of the parent's edit
 * page. The Scripts section then copies `pid` and `ptype` into JavaScript globals and defines
 * helpers that navigate to SetDependencyEdit.aspx or to the parent's page. Delete asks for
 * confirmation, calls `zmutil.deleteData` and reloads the page. Each table row carries an `sno`
 * attribute, which `getCurId` reads by walking up from the clicked link. When `listData` is
 * missing, a single row shows `sbrMsg` instead.
 */
#pragma warning disable 1591
#pragma warning disable 0414

namespace AspNetCoreGeneratedDocument
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#line 1 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.TagHelpers;

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Rendering;

#line default
#line hidden
#nullable disable
#nullable restore
#line 3 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Html;

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\_ViewImports.cshtml"
using System.Threading.Tasks;

#line default
#line hidden
#nullable disable
#nullable restore
#line 5 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\_ViewImports.cshtml"
using System.Collections.Generic;

#line default
#line hidden
#nullable disable
#nullable restore
#line 6 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 7 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 8 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 9 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 10 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\_ViewImports.cshtml"
using QuanoTec.WebStart.Controllers;

#line default
#line hidden
#nullable disable
#nullable restore
#line 11 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\_ViewImports.cshtml"
using QuanoTec.WebStart.Models;

#line default
#line hidden
#nullable disable
#nullable restore
#line 12 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\_ViewImports.cshtml"
using QuanoTec.WebStart.Helpers;

#line default
#line hidden
#nullable disable
#nullable restore
#line 13 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Rendering;

#line default
#line hidden
#nullable disable
#nullable restore
#line 14 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.TagHelpers;

#line default
#line hidden
#nullable disable
#nullable restore
#line 15 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Razor;

#line default
#line hidden
#nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/SetDependency/SetDependency.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_SetDependency_SetDependency : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // These are stored in ViewData, which this page shares with the layout named just
            // below.
            ViewData["Title"] = "依赖关系";
            ViewData["MenuKey"] = "SetDependency";
            
            #line 4 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\SetDependency\SetDependency.cshtml"
  
    Layout = "../Shared/_Manage.cshtml";
    
    
    #line default
    #line hidden
    #nullable restore
#line 7 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\SetDependency\SetDependency.cshtml"
     // Each `as` cast yields null when its key is absent or holds another type. The later code
     // treats a null `pid` or `ptype` as an empty string.
     string CultureTag = ViewData["CultureTag"] as string;
    string pid = ViewData["pid"] as string;
    string ptype = ViewData["ptype"] as string;
    
     // The defaults cover the form case and any unmatched `ptype`, including null. The comparisons
     // are ordinal and case-sensitive. For example, `ptype` "report" gives the "报表" label and
     // pageName "ReportEdit", while "Report" keeps the defaults "表单" and "FormEdit".
     string ptypeMsg="表单";
     string pageName="FormEdit";
     if (ptype=="report") {
       ptypeMsg="报表";
       pageName="ReportEdit";
     } else if (ptype=="freePage") {
       ptypeMsg="自由页面";
       pageName="FreePageEdit";
     } else if (ptype=="picklist") {
       ptypeMsg="字典";
       pageName="PickListEdit";
     } else if (ptype =="appPackage") {
       ptypeMsg="功能模板";
       pageName="AppPackageEdit";
     }
    
     // A null value here, rather than an empty list, is what makes the table show the `sbrMsg`
     // row.
     List<QuanoTec.Sys.Model.SysSetDependency> listData = ViewData["listData"] as List<QuanoTec.Sys.Model.SysSetDependency>;
    string sbrMsg = ViewData["sbrMsg"] as string;
  
    

#line default
#line hidden
#nullable disable

            // The delegate is stored under "Scripts" and runs when the layout renders that
            // section.
            DefineSection("Scripts", async() => {
                WriteLiteral(@"
    <style type=""text/css"">


    </style>
    <script type=""text/javascript"">
        var typeKey=""SysSetDependency"";

var pid =""");
#nullable restore
#line 30 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\SetDependency\SetDependency.cshtml"
     // A null or empty `pid` becomes "", so the script always contains a string literal such as
     // `var pid ="";`. Write HTML-encodes the value.
     Write(string.IsNullOrEmpty(pid)?"":pid);

#line default
#line hidden
#nullable disable
                WriteLiteral("\";\r\nvar ptype =\"");
#nullable restore
#line 31 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\SetDependency\SetDependency.cshtml"
      Write(string.IsNullOrEmpty(ptype) ? "" : ptype);

#line default
#line hidden
#nullable disable
                // `getCurId` climbs from the clicked anchor to its cell and then to its row, and
                // reads `sno` there, so links must stay direct children of a cell. `doEdit` builds
                // the URL from the arguments: `ptype` "report", edtype "update" and billId "12"
                // give SetDependencyEdit.aspx?ptype=report&edtype=update&id=12. `doAdd` sends the
                // parent id as `pid` with edtype add.
                WriteLiteral("\";\r\n\r\n        function getCurId(obj) {\r\n            return $(obj).parent().parent().attr(\'sno\');\r\n        };\r\n        function doEdit(billId,edtype){\r\n            location.href=\"SetDependencyEdit.aspx?ptype=\"+ptype+\"&edtype=\"+edtype+\"&id=\"+billId;\r\n        }\r\n        function doAdd(){\r\n\r\n" +
" location.href=\"SetDependencyEdit.aspx?ptype=\"+ptype+\"&edtype=add&pid=\"+pid;\r\n\r\n           " +
@"
        }
        function doParentView(obj) {
            location.href = """);
#nullable restore
#line 49 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\SetDependency\SetDependency.cshtml"
                       // `pageName` selects the parent's editor. With `ptype` "report" and `pid`
                       // "7", the resulting URL is
                       // ReportEdit.aspx?ptype=report&edtype=detail&id=7.
                       Write(pageName);

#line default
#line hidden
#nullable disable
                // `doView` and `doUpdate` differ only in the edtype they pass. `doDelete` reads
                // the row id only after the user confirms, then reloads the page once the
                // `deleteData` callback runs.
                WriteLiteral(".aspx?ptype=\" + ptype + \"&edtype=detail&id=\" + pid;\r\n        }\r\n\r\n        " +
"function doView(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(" +
"billId,\"detail\");\r\n        }\r\n          function doUpdate(obj){\r\n              var b" +
"illId=getCurId(obj);\r\n            doEdit(billId,\"update\");\r\n        }\r\n          fun" +
"ction doDelete(obj){\r\n              zmutil.confirm(\"确定要删除当前数据吗？\",function(){\r\n    " +
"           var billId=getCurId(obj);\r\n               zmutil.deleteData(typeKey,bill" +
"Id,function(obj){\r\n                   location.reload();\r\n               });\r\n       " +
"       });\r\n          }\r\nManageVue({\r\n  data() {\r\n    return {\r\n\t\t\tshowCreateBtn:");
#nullable restore
#line 71 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\SetDependency\SetDependency.cshtml"
                              // This unboxing cast requires the controller to set `showCreateBtn`
                              // to a bool, or rendering throws. The value drives `v-show`, which
                              // hides the add button without removing it.
                              Write((bool)ViewData["showCreateBtn"] ? "true" : "false");

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n  }\r\n});\r\n\r\n    </script>\r\n");
            });
            // The first button opens the parent item. Its caption is `ptypeMsg` followed by "详情",
            // for example "报表详情" for reports.
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm" +
"-button-list-right\">\r\n            <el-button class=\"do-add\" onclick=\"doParentView()\">\r\n     " +
"           ");
#nullable restore
#line 114 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\SetDependency\SetDependency.cshtml"
       Write(ptypeMsg);

#line default
#line hidden
#nullable disable
            WriteLiteral("详情\r\n            </el-button>\r\n\r\n                        <el-button v-show=\"sh" +
"owCreateBtn\" type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n                        ");
#nullable restore
#line 118 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\SetDependency\SetDependency.cshtml"
   // Captions come from `Lang.GetString`, looked up by the `CultureTag` from ViewData and a
   // resource key.
   Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Add_New"));

#line default
#line hidden
#nullable disable
            // The header has six columns, and every data row below must write its cells in the
            // same order.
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
#nullable restore
#line 131 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\SetDependency\SetDependency.cshtml"
           Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Operate"));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
			</td>
                    <td style=""width:20% "">
                        类型
                    </td>
                    <td style=""width:20% "">
				名称
			</td> 
 <td style=""width:20% "">
				备注
			</td> 
 <td style=""width:5% "">
				");
#nullable restore
#line 144 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\SetDependency\SetDependency.cshtml"
           Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_RNO"));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
			</td> 
 <td style=""width:15% "">
				");
#nullable restore
#line 147 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\SetDependency\SetDependency.cshtml"
           Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Update_Time"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");
#nullable restore
#line 151 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\SetDependency\SetDependency.cshtml"
        // An empty list passes this check and renders only the header. The `sbrMsg` row appears
        // only for null.
        if (listData != null)
        {
            foreach (QuanoTec.Sys.Model.SysSetDependency item in listData)
            {

#line default
#line hidden
#nullable disable
            WriteLiteral("                    <tr");
            // The `sno` value written here is what `getCurId` reads to find the record id for
            // edit, view and delete.
            BeginWriteAttribute("sno", " sno='", 4075, "'", 4094, 1);
#nullable restore
#line 154 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\SetDependency\SetDependency.cshtml"
WriteAttributeValue("", 4081, item.SNO, 4081, 13, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t<a href=\"javascript:void(0)\" onclic" +
"k=\"doUpdate(this)\">\r\n                            ");
#nullable restore
#line 158 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\SetDependency\SetDependency.cshtml"
                       // The edit and delete anchors pass `this`. Their parent is the cell and its
                       // parent is the row that holds `sno`.
                       Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Edit"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </a>\r\n                        | <a href=\"javascript:void(" +
"0)\" onclick=\"doDelete(this)\">\r\n                            ");
#nullable restore
#line 161 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\SetDependency\SetDependency.cshtml"
                       Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Delete"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </a>\r\n\t\t\t</td>\r\n                                <t" +
"d>\r\n                                    ");
#nullable restore
#line 164 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\SetDependency\SetDependency.cshtml"
                               // The numeric or enum dependency type is turned into a string and
                               // looked up in the `Sys_DependencyType` pick list to get display
                               // text.
                               Write(QuanoTec.Util.PickListUtil.GetPickText(QuanoTec.Util.PickListUtil.Sys_DependencyType,item.DependencyType.ToString()));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                </td>\r\n                                <td>\r\n\t\t\t\t");
#nullable restore
#line 166 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\SetDependency\SetDependency.cshtml"
           // Write HTML-encodes name, remark, row number and update time, so stored markup appears
           // as text.
           Write(item.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line 169 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\SetDependency\SetDependency.cshtml"
           Write(item.Remark);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line 172 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\SetDependency\SetDependency.cshtml"
           Write(item.RowNo);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line 175 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\SetDependency\SetDependency.cshtml"
           Write(item.EDT);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");
#nullable restore
#line 180 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\SetDependency\SetDependency.cshtml"
            }
        }
        else
        {

#line default
#line hidden
#nullable disable
            // A colspan of 20 exceeds the six header columns, so the message cell spans the whole
            // table width.
            WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        ");
#nullable restore
#line 185 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\SetDependency\SetDependency.cshtml"
                   Write(sbrMsg);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");
#nullable restore
#line 188 "D:\MyProject\QuanoTec_VUE_New\ZalriZo\Views\SetDependency\SetDependency.cshtml"
        }
    

#line default
#line hidden
#nullable disable
            // This closes the table and the three wrapper divs opened before the header.
            WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// The framework assigns these injected helpers when it activates the page, before
        /// ExecuteAsync runs.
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
