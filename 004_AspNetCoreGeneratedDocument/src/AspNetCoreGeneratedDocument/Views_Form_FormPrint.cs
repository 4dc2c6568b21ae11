/*
 * Renders a list page of print-page entries for one form inside the shared manage layout, with
 * add, view, edit and delete actions. ExecuteAsync reads the culture tag, the pid and the row list
 * from ViewData, then defines a Scripts section and writes a header row plus one table row per
 * entry. Each row carries its SNO in a sno attribute, and the page's JavaScript reads it back to
 * build links to the edit page. If no list is supplied, a single row shows the sbrMsg text
 * instead.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Razor;
    using Microsoft.AspNetCore.Razor.Runtime.TagHelpers;
    using QuanoTec.WebStart;
    using QuanoTec.WebStart.Helpers;
    using QuanoTec;
    using QuanoTec.Sys.Resources;
    using Microsoft.AspNetCore.Mvc.Razor;
    /// <summary>
    /// The Identifier metadata ties this class to the view path, so a view lookup for that path
    /// resolves to this type.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Form/FormPrint.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Form_FormPrint : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
    #pragma warning disable 1998
    /// <summary>
    /// Runs in one pass with no awaits, so it finishes synchronously. The top block sets page data
    /// first, DefineSection only registers the script section for the layout, and the body markup
    /// is written after that.
    /// </summary>
    public async override global::System.Threading.Tasks.Task ExecuteAsync()
    {
#nullable restore
#line (1,2)-(2,2) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormPrint.cshtml"
 
    ViewData["Title"] = "表单打印";
    ViewData["MenuKey"] = "Form";
    // The relative layout path means this page's body and its Scripts section are rendered inside
    // _Manage.cshtml.
    Layout = "../Shared/_Manage.cshtml";
    // The as casts give null when a key is missing or holds another type. A null CultureTag is
    // still passed to every Lang.GetString call below.
    string CultureTag = ViewData["CultureTag"] as string;
    string pid=ViewData["pid"] as string;
    // If listData is missing or is not this exact list type, ListData is null and the table falls
    // through to the sbrMsg row rather than the loop.
    List<QuanoTec.Sys.Model.SysSetFormPrintPage> ListData = ViewData["listData"] as List<QuanoTec.Sys.Model.SysSetFormPrintPage>;
    string? sbrMsg = ViewData["sbrMsg"] as string;

#line default
#line hidden
#nullable disable
    // The lambda runs only when the layout renders the "Scripts" section. In ASP.NET Core a
    // section that is defined but never rendered makes the request fail, so the layout has to
    // render it.
    DefineSection("Scripts", async() => {
WriteLiteral("\r\n    <style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n        var typeKey=\"SysSetFormPrintPage\";\r\n\r\nvar pid =\"");
#nullable restore
#line (15,1)-(15,65) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormPrint.cshtml"
// An empty or null pid becomes an empty JavaScript string. doAdd then sends pid= with no value.
Write(String.IsNullOrEmpty(pid)?"":pid);

#line default
#line hidden
#nullable disable
// getCurId climbs from the clicked link to its td and then to the tr, and reads the sno attribute
// written for each row below. The row markup and this lookup must keep the same nesting. doAdd
// passes pid, while view and update pass only the row id. doDelete asks for confirmation, passes
// typeKey and the id to zmutil.deleteData, and reloads the page in its callback.
WriteLiteral("\";\r\n\r\n        function getCurId(obj) {\r\n            return $(obj).parent().parent().attr(\'sno\');\r\n        };\r\n        function doEdit(billId,edtype){\r\n            location.href=\"FormPrintEdit.aspx?edtype=\"+edtype+\"&id=\"+billId;\r\n        }\r\n        function doAdd(){\r\n\r\n location.href=\"FormPrintEdit.aspx?edtype=add&pid=\"+pid;\r\n\r\n           \r\n        }\r\n          function doView(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"detail\");\r\n        }\r\n          function doUpdate(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"update\");\r\n        }\r\n          function doDelete(obj){\r\n              zmutil.confirm(\"确定要删除当前数据吗？\",function(){\r\n               var billId=getCurId(obj);\r\n               zmutil.deleteData(typeKey,billId,function(obj){\r\n                   location.reload();\r\n               });\r\n              });\r\n          }\r\nManageVue({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t");
WriteLiteral("\tmethods: {\r\n    \r\n  }\r\n});\r\n\r\n    </script>\r\n");
}
);
// The add button calls doAdd through a plain onclick handler, not a Vue binding, so it depends on
// the global function defined in the Scripts section.
WriteLiteral(@"<el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">


                        <el-button type=""primary"" class=""do-add"" onclick=""doAdd()"">
                        ");
#nullable restore
#line (78,25)-(78,63) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormPrint.cshtml"
Write(Lang.GetString(CultureTag, "_Add_New"));

#line default
#line hidden
#nullable disable
// The header has five columns: operations, print page, RNO, remark and update time. Each data row
// below must write its cells in the same order.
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
#line (94,5)-(94,37) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormPrint.cshtml"
Write(Lang.GetString(CultureTag, "_Operate"));

#line default
#line hidden
#nullable disable
WriteLiteral(@"
			</td> 
 <td style=""width:20% "">
				");
#nullable restore
#line (97,5)-(97,40) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormPrint.cshtml"
Write(Lang.GetString(CultureTag, "_Print_Page"));

#line default
#line hidden
#nullable disable
WriteLiteral(@"
			</td> 
 <td style=""width:10% "">
				");
#nullable restore
#line (100,5)-(100,33) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormPrint.cshtml"
Write(Lang.GetString(CultureTag, "_RNO"));

#line default
#line hidden
#nullable disable
WriteLiteral(@"
			</td> 
 <td style=""width:20% "">
				");
#nullable restore
#line (103,5)-(103,37) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormPrint.cshtml"
Write(Lang.GetString(CultureTag, "_Remark"));

#line default
#line hidden
#nullable disable
WriteLiteral(@"
			</td> 
 <td style=""width:15% "">
				");
#nullable restore
#line (106,5)-(106,41) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormPrint.cshtml"
Write(Lang.GetString(CultureTag, "_Update_Time"));

#line default
#line hidden
#nullable disable
WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");
#nullable restore
#line (110,14)-(137,1) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormPrint.cshtml"
// A null list and an empty list behave differently. Null shows the sbrMsg row, while an empty list
// shows only the header.
if(ListData!=null){
foreach (var item in ListData) {

#line default
#line hidden
#nullable disable
WriteLiteral("                    <tr");
// The attribute has one value part, item.SNO, and getCurId reads it back to identify the row for
// view, edit and delete.
BeginWriteAttribute("sno", " sno='", 3136, "'", 3155, 1);
#nullable restore
#line (112,34)-(112,50) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormPrint.cshtml"
WriteAttributeValue("", 3142, item.SNO, 3142, 13, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
// Every link passes itself as this, so the handlers locate the owning row rather than relying on a
// stored index.
WriteLiteral(@">
                       
 <td>
				<a href=""javascript:void(0)"" onclick=""doView(this)"">
                                ");
#nullable restore
#line (116,33)-(116,65) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormPrint.cshtml"
Write(Lang.GetString(CultureTag, "_View"));

#line default
#line hidden
#nullable disable
WriteLiteral(@"
                            </a>
                            | <a href=""javascript:void(0)"" onclick=""doUpdate(this)"">
                                ");
#nullable restore
#line (119,33)-(119,65) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormPrint.cshtml"
Write(Lang.GetString(CultureTag, "_Edit"));

#line default
#line hidden
#nullable disable
WriteLiteral(@"
                            </a>
                            |
                            <a href=""javascript:void(0)"" onclick=""doDelete(this)"">
                                ");
#nullable restore
#line (123,33)-(123,67) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormPrint.cshtml"
Write(Lang.GetString(CultureTag, "_Delete"));

#line default
#line hidden
#nullable disable
WriteLiteral("\r\n                            </a>\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line (127,5)-(127,21) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormPrint.cshtml"
// A missing PrintPage shows an empty cell instead of throwing on .Name.
Write(item.PrintPage!=null?item.PrintPage.Name:"");

#line default
#line hidden
#nullable disable
WriteLiteral(@"
			</td> 
 <td>
				");
#nullable restore
#line (130,5)-(130,18) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormPrint.cshtml"
// RowNo and EDT are written as they are, with no formatting applied here.
Write(item.RowNo);

#line default
#line hidden
#nullable disable
WriteLiteral(@"
			</td> 
 <td>
				");
#nullable restore
#line (133,5)-(133,20) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormPrint.cshtml"
Write(item.Remark);

#line default
#line hidden
#nullable disable
WriteLiteral(@"
			</td> 
 <td>
				");
#nullable restore
#line (136,5)-(136,17) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormPrint.cshtml"
Write(item.EDT);

#line default
#line hidden
#nullable disable
WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");
#nullable restore
#line (140,1)-(142,1) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormPrint.cshtml"
}  
} else { 

#line default
#line hidden
#nullable disable
// The colspan of 20 is wider than the five columns, so the message spans the whole table.
WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        ");
#nullable restore
#line (145,25)-(145,36) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormPrint.cshtml"
Write(sbrMsg);

#line default
#line hidden
#nullable disable
WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");
#nullable restore
#line (148,1)-(150,1) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormPrint.cshtml"
}

#line default
#line hidden
#nullable disable
WriteLiteral(@"
</table>
    </div>
       </div>
    
    </div>
");
    }
    #pragma warning restore 1998
    /// <summary>
    /// These properties are set by the view activator before ExecuteAsync runs. This page does not
    /// use them.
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
