/*
 * Renders the list of relations between a form and its sub forms inside the manage layout.
 * ExecuteAsync reads pid, ptype, formid, the culture tag and the relation list from ViewData, and
 * writes the first three into page JavaScript. The script builds the navigation URLs for the
 * toolbar and the row links. Each table row stores its SNO in a sno attribute, which the script
 * reads back to identify the record to view, edit or delete. A null list produces a single message
 * row with sbrMsg.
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
    /// The Identifier metadata maps this class to the FormRelation view path.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Form/FormRelation.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Form_FormRelation : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
    #pragma warning disable 1998
    /// <summary>
    /// Runs without awaits, setting page data, registering the Scripts section, and then writing
    /// the toolbar and table in order.
    /// </summary>
    public async override global::System.Threading.Tasks.Task ExecuteAsync()
    {
#nullable restore
#line (1,2)-(2,2) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormRelation.cshtml"
 
    ViewData["Title"] = "表单关联";
    ViewData["MenuKey"] = "Form";
    Layout = "../Shared/_Manage.cshtml";
    string CultureTag = ViewData["CultureTag"] as string;
    // pid, ptype and formid each become null when missing, and each is turned into an empty
    // JavaScript string below. The URLs then carry empty parameters, not the text "null".
    string pid=ViewData["pid"] as string;
    string ptype=ViewData["ptype"] as string;
    string formid=ViewData["formid"] as string;
    // A missing value or one of another type leaves ListData null, which selects the sbrMsg row
    // instead of the loop.
    List<QuanoTec.Sys.Model.SysSetFormRelation> ListData = ViewData["listData"] as List<QuanoTec.Sys.Model.SysSetFormRelation>;
    string? sbrMsg = ViewData["sbrMsg"] as string;

#line default
#line hidden
#nullable disable
    // The layout must render this section, or the request fails.
    DefineSection("Scripts", async() => {
WriteLiteral("\r\n    <style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n        var typeKey=\"SysSetFormRelation\";\r\n\r\nvar pid =\"");
#nullable restore
#line (17,1)-(17,65) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormRelation.cshtml"
Write(String.IsNullOrEmpty(pid)?"":pid);

#line default
#line hidden
#nullable disable
WriteLiteral("\";\r\nvar ptype =\"");
#nullable restore
#line (18,11)-(18,67) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormRelation.cshtml"
// ptype is passed on to FormRelationEdit in both the add and the edit URLs.
Write(String.IsNullOrEmpty(ptype)?"":ptype);

#line default
#line hidden
#nullable disable
WriteLiteral("\";\r\nvar formid =\"");
#nullable restore
#line (19,11)-(19,69) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormRelation.cshtml"
// formid names the form being edited. It is used as the pid of the sub form list and as the id of
// the form edit page.
Write(String.IsNullOrEmpty(formid)?"":formid);

#line default
#line hidden
#nullable disable
// getCurId reads sno from the clicked link's grandparent, the tr written below. doEdit sends
// ptype, edtype, the row id and formid but not pid, while doAdd also sends pid. The three return
// functions go to the form list, the sub form list filtered by formid, and form update for formid.
WriteLiteral(@""";

        function getCurId(obj) {
            return $(obj).parent().parent().attr('sno');
        };
        function doEdit(billId,edtype){
            location.href=""FormRelationEdit.aspx?ptype=""+ptype+""&edtype=""+edtype+""&id=""+billId+""&formid=""+formid;
        }
        function doAdd(){

            location.href=""FormRelationEdit.aspx?ptype=""+ptype+""&edtype=add&pid=""+pid+""&formid=""+formid;
           
        }
          function doView(obj){
              var billId=getCurId(obj);
            doEdit(billId,""detail"");
        }
          function doUpdate(obj){
              var billId=getCurId(obj);
            doEdit(billId,""update"");
        }
          function doFormList(){
             location.href=""Form.aspx"";
 

           
        }
         function doSubFormList(){

 
             location.href=""SubForm.aspx?pid=""+formid;
           
        }
         function doFormEdit(){

 
             location.href=""FormEdit.aspx?edtype=update&id=""+formid;
       ");
// doDelete asks for confirmation, then passes typeKey and the row id to zmutil.deleteData and
// reloads in the callback. The Vue instance here has empty data and methods, so it serves only to
// mount the page's components.
WriteLiteral(@"    
        }
          function doDelete(obj){
              zmutil.confirm(""确定要删除当前数据吗？"",function(){
               var billId=getCurId(obj);
               zmutil.deleteData(typeKey,billId,function(obj){
                   location.reload();
               });
              });
          }
ManageVue({
  data() {
    return {
			
    }

  },


						mounted(){
							

			

			

						}
						,
				


	" +
"	methods: {\r\n    \r\n  }\r\n});\r\n\r\n    </script>\r\n");
}
);
// The first three buttons use the global navigation functions, and only the last one adds a
// record. All four use plain onclick rather than Vue bindings.
WriteLiteral(@"<el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">

             <el-button type=""default"" class=""do-add"" onclick=""doFormList()"">
                             返回表单列表
                        </el-button>
                          <el-button type=""default"" class=""do-add"" onclick=""doFormEdit()"">
                             返回表单编辑
                        </el-button>
                         <el-button type=""default"" class=""do-add"" onclick=""doSubFormList()"">
                             返回子表单列表
                        </el-button>
                        <el-button type=""primary"" class=""do-add"" onclick=""doAdd()"">
                        ");
#nullable restore
#line (113,25)-(113,63) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormRelation.cshtml"
Write(Lang.GetString(CultureTag, "_Add_New"));

#line default
#line hidden
#nullable disable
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
           
 <td style=""width:15% "">
				");
#nullable restore
#line (131,5)-(131,37) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormRelation.cshtml"
Write(Lang.GetString(CultureTag, "_Operate"));

#line default
#line hidden
#nullable disable
// The parent and sub column headers are fixed text, while the other headers are localized. The six
// headers match the order of the row cells below.
WriteLiteral(@"
			</td> 
 <td style=""width:15% "">
				父表单列
			</td> 
             <td style=""width:15% "">
				子表单列
			</td> 
 <td style=""width:15% "">
				");
#nullable restore
#line (141,5)-(141,41) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormRelation.cshtml"
Write(Lang.GetString(CultureTag, "_Sub_Form"));

#line default
#line hidden
#nullable disable
WriteLiteral(@"
			</td> 
 <td style=""width:5% "">
				");
#nullable restore
#line (144,5)-(144,33) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormRelation.cshtml"
Write(Lang.GetString(CultureTag, "_RNO"));

#line default
#line hidden
#nullable disable
WriteLiteral(@"
			</td> 
 <td style=""width:15% "">
				");
#nullable restore
#line (147,5)-(147,41) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormRelation.cshtml"
Write(Lang.GetString(CultureTag, "_Update_Time"));

#line default
#line hidden
#nullable disable
WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");
#nullable restore
#line (151,14)-(181,1) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormRelation.cshtml"
// A null list shows the sbrMsg row, while an empty list shows only the header row.
if(ListData!=null){
foreach (var item in ListData) {

#line default
#line hidden
#nullable disable
WriteLiteral("                    <tr");
// The single value part is item.SNO, and the page's script reads it back when a row link is
// clicked.
BeginWriteAttribute("sno", " sno='", 4246, "'", 4265, 1);
#nullable restore
#line (153,34)-(153,50) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormRelation.cshtml"
WriteAttributeValue("", 4252, item.SNO, 4252, 13, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
// Each link passes this, so the handler finds its row through the DOM rather than through an
// index.
WriteLiteral(@">
                       
 <td>
				<a href=""javascript:void(0)"" onclick=""doView(this)"">
                                ");
#nullable restore
#line (157,33)-(157,65) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormRelation.cshtml"
Write(Lang.GetString(CultureTag, "_View"));

#line default
#line hidden
#nullable disable
WriteLiteral(@"
                            </a>
                            | <a href=""javascript:void(0)"" onclick=""doUpdate(this)"">
                                ");
#nullable restore
#line (160,33)-(160,65) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormRelation.cshtml"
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
#line (164,33)-(164,67) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormRelation.cshtml"
Write(Lang.GetString(CultureTag, "_Delete"));

#line default
#line hidden
#nullable disable
WriteLiteral("\r\n                            </a>\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line (168,5)-(168,100) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormRelation.cshtml"
// When MainCol is set, the cell shows its Name and Alias separated by a space, for example Name
// "A" and Alias "B" give "A B". A null Alias leaves just "A " because string concatenation treats
// null as empty.
Write(item.MainCol!=null?item.MainCol.Name+" "+item.MainCol.Alias:"");

#line default
#line hidden
#nullable disable
WriteLiteral(@"
			</td> 
             <td>
				");
#nullable restore
#line (171,5)-(171,96) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormRelation.cshtml"
// Formatted the same way as the parent column, but from SubCol.
Write(item.SubCol!=null?item.SubCol.Name+" "+item.SubCol.Alias:"");

#line default
#line hidden
#nullable disable
WriteLiteral(@"
			</td> 
 <td>
				");
#nullable restore
#line (174,5)-(174,38) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormRelation.cshtml"
// A missing Form shows an empty cell rather than throwing.
Write(item.Form!=null?item.Form.Name:"");

#line default
#line hidden
#nullable disable
WriteLiteral(@"
			</td> 
 <td>
				");
#nullable restore
#line (177,5)-(177,18) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormRelation.cshtml"
Write(item.RowNo);

#line default
#line hidden
#nullable disable
WriteLiteral(@"
			</td> 
 <td>
				");
#nullable restore
#line (180,5)-(180,17) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormRelation.cshtml"
// EDT is written without formatting, so its text depends on the value type's ToString.
Write(item.EDT);

#line default
#line hidden
#nullable disable
WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");
#nullable restore
#line (184,1)-(186,1) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormRelation.cshtml"
}  
} else { 

#line default
#line hidden
#nullable disable
// colspan 20 is wider than the six columns, so the message always spans the table.
WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        ");
#nullable restore
#line (189,25)-(189,36) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormRelation.cshtml"
Write(sbrMsg);

#line default
#line hidden
#nullable disable
WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");
#nullable restore
#line (192,1)-(194,1) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormRelation.cshtml"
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
    /// These are set by the view activator. This page does not use them.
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
