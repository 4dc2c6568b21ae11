#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line default
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.ModelBinding;
    using global::Microsoft.AspNetCore.Mvc.Razor.Internal;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    #nullable restore
    using global::Microsoft.AspNetCore.Html;
    using global::Microsoft.AspNetCore.Mvc.TagHelpers;
#nullable restore
#line 1 "D:\Projects\QuanoTec.WebApp\Views\Form\SubForm.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "D:\Projects\QuanoTec.WebApp\Views\Form\SubForm.cshtml"
using QuanoTec.Sys.Model;

#line default
#line hidden
#nullable disable
#nullable restore
#line 3 "D:\Projects\QuanoTec.WebApp\Views\Form\SubForm.cshtml"
using QuanoTec.Sys.Resources;

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "D:\Projects\QuanoTec.WebApp\Views\Form\SubForm.cshtml"
using QuanoTec.Util;

#line default
#line hidden
#nullable disable
#nullable restore
#line 5 "D:\Projects\QuanoTec.WebApp\Views\Form\SubForm.cshtml"
using QuanoTec.WebStart.Controllers;

#line default
#line hidden
#nullable disable
#nullable restore
#line 6 "D:\Projects\QuanoTec.WebApp\Views\Form\SubForm.cshtml"
using static QuanoTec.WebStart.Controllers.FormController;

#line default
#line hidden
#nullable disable
#nullable restore
#line 7 "D:\Projects\QuanoTec.WebApp\Views\Form\SubForm.cshtml"
using System.Collections.Generic;

#line default
#line hidden
#nullable disable
#nullable restore
#line 8 "D:\Projects\QuanoTec.WebApp\Views\Form\SubForm.cshtml"

#line default
#line hidden
#nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Form/SubForm.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Form_SubForm : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line 9 "D:\Projects\QuanoTec.WebApp\Views\Form\SubForm.cshtml"
  
    ViewData["Title"] = "子表单";
    ViewData["MenuKey"] = "Form";

    Layout = "../Shared/_Manage.cshtml";
    string CultureTag = ViewData["CultureTag"] as string;
    string pid = ViewData["pid"] as string;
    List<SysSetSubForm> listData = ViewData["listData"] as List<SysSetSubForm>;
    string sbrMsg = ViewData["sbrMsg"] as string;

#line default
#line hidden
#nullable disable
            DefineSection("Scripts", async() => {
                WriteLiteral(@"
    <style type=""text/css"">

        .relationul{
            list-style-type:none;
        }
    </style>
    <script type=""text/javascript"">
        var typeKey=""SysSetSubForm"";

var pid =""");
#nullable restore
#line 25 "D:\Projects\QuanoTec.WebApp\Views\Form\SubForm.cshtml"
Write(string.IsNullOrEmpty(pid)?"" :  pid);

#line default
#line hidden
#nullable disable
                WriteLiteral(@""";

        function getCurId(obj) {
            return $(obj).parent().parent().attr('sno');
        };
        function doEdit(billId,edtype){
            location.href=""SubFormEdit.aspx?edtype=""+edtype+""&id=""+billId;
        }
        function doAdd(){

 location.href=""SubFormEdit.aspx?edtype=add&pid=""+pid;

           
        }
         function doFormList(){
             location.href=""Form.aspx"";
 

           
        }
         function doFormEdit(){

 
             location.href=""FormEdit.aspx?edtype=update&id=""+pid;
           
        }
          function doView(obj){
              var billId=getCurId(obj);
            doEdit(billId,""detail"");
        }
          function doUpdate(obj){
              var billId=getCurId(obj);
            doEdit(billId,""update"");
        }
          function doDelete(obj){
              zmutil.confirm(""确定要删除当前数据吗？"",function(){
               var billId=getCurId(obj);
               zmutil.deleteData(typeKey,billId,function(obj){");
                WriteLiteral(@"
                   location.reload();
               });
              });
          }
           function doSubFormEdit(obj,subformSNO) {
                location.href=""FormEdit.aspx?edtype=update&id=""+subformSNO;
           }

    function doSubFormRelation_Add(obj,subformSNO) {
        var billId = getCurId(obj);
        location.href = ""FormRelation.aspx?pid="" + billId + ""&ptype="" + subformSNO+ ""&formid="" + pid;
    }

    function doSubFormRelation_Delete(obj, relationSNO) {
        //var billId = getCurId(obj);
        //location.href = ""FormPrint.aspx?pid="" + billId;
    }

    
ManageVue({
  data() {
    return {
			
    }

  },


						mounted(){
							
			

			

						}
						,
				



		methods: {
    
  }
});

    </script>
");
            }
            );
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n                        <el-button type=\"default\" class=\"do-add\" onclick=\"doFormList()\">\r\n                             返回表单列表\r\n                        </el-button>\r\n                          <el-button type=\"default\" class=\"do-add\" onclick=\"doFormEdit()\">\r\n                             返回表单编辑\r\n                        </el-button>\r\n                        <el-button type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n                        ");
#nullable restore
#line 106 "D:\Projects\QuanoTec.WebApp\Views\Form\SubForm.cshtml"
                   Write(Lang.GetString(CultureTag,"_Add_New"));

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
           
 <td style=""width:20% "">
				");
#nullable restore
#line 120 "D:\Projects\QuanoTec.WebApp\Views\Form\SubForm.cshtml"
           Write(Lang.GetString(CultureTag,"_Operate"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:10% \">\r\n\t\t\t\t");
#nullable restore
#line 123 "D:\Projects\QuanoTec.WebApp\Views\Form\SubForm.cshtml"
           Write(Lang.GetString(CultureTag,"_Tab_Name"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t");
#nullable restore
#line 126 "D:\Projects\QuanoTec.WebApp\Views\Form\SubForm.cshtml"
           Write(Lang.GetString(CultureTag,"_Sub_Form"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:30% \">\r\n\t\t\t\t关联关系\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
#nullable restore
#line 132 "D:\Projects\QuanoTec.WebApp\Views\Form\SubForm.cshtml"
           Write(Lang.GetString(CultureTag,"_Update_Time"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");
#nullable restore
#line 135 "D:\Projects\QuanoTec.WebApp\Views\Form\SubForm.cshtml"
         if (listData != null)
            {   
                foreach (var item in listData)
                {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                <tr");
            BeginWriteAttribute("sno", " sno=\'", 4194, "\'", 4213, 1);
#nullable restore
#line 138 "D:\Projects\QuanoTec.WebApp\Views\Form\SubForm.cshtml"
WriteAttributeValue("", 4200, item.SNO, 4200, 13, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\r\n                                   \r\n             <td>\r\n                            <a href=\"javascript:void(0)\" onclick=\"doView(this)\">\r\n                                            ");
#nullable restore
#line 141 "D:\Projects\QuanoTec.WebApp\Views\Form\SubForm.cshtml"
                                       Write(Lang.GetString(CultureTag,"_View"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                        </a>\r\n                                        | <a href=\"javascript:void(0)\" onclick=\"doUpdate(this)\">\r\n                                            ");
#nullable restore
#line 144 "D:\Projects\QuanoTec.WebApp\Views\Form\SubForm.cshtml"
                                       Write(Lang.GetString(CultureTag,"_Edit"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                        </a>\r\n                                        |\r\n                                        <a href=\"javascript:void(0)\" onclick=\"doDelete(this)\">\r\n                                            ");
#nullable restore
#line 148 "D:\Projects\QuanoTec.WebApp\Views\Form\SubForm.cshtml"
                                       Write(Lang.GetString(CultureTag,"_Delete"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                        </a>\r\n                        </td> \r\n             <td>\r\n                            ");
#nullable restore
#line 152 "D:\Projects\QuanoTec.WebApp\Views\Form\SubForm.cshtml"
                       Write(item.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </td> \r\n             <td>\r\n");
#nullable restore
#line 155 "D:\Projects\QuanoTec.WebApp\Views\Form\SubForm.cshtml"
                             if (item.SubForm != null)
                            {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                                   <a href=\"javascript:void(0)\"");
            BeginWriteAttribute("onclick", " onclick=\"", 5451, "\"", 5503, 3);
            WriteAttributeValue("", 5461, "doSubFormEdit(this,\'", 5461, 20, true);
#nullable restore
#line 157 "D:\Projects\QuanoTec.WebApp\Views\Form\SubForm.cshtml"
WriteAttributeValue("", 5481, item.SubFormSNO, 5481, 20, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 5501, "\')", 5501, 2, true);
            EndWriteAttribute();
            WriteLiteral(">");
#nullable restore
#line 157 "D:\Projects\QuanoTec.WebApp\Views\Form\SubForm.cshtml"
                                                                                              Write(item.SubForm.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("</a> \r\n");
#nullable restore
#line 158 "D:\Projects\QuanoTec.WebApp\Views\Form\SubForm.cshtml"
                            }

#line default
#line hidden
#nullable disable
            WriteLiteral("                        </td> \r\n             <td>\r\n                            ");
#nullable restore
#line 161 "D:\Projects\QuanoTec.WebApp\Views\Form\SubForm.cshtml"
                       Write(Html.Raw(FormController.GetRelationShow(item)));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                        <a href=\"javascript:void(0)\"");
            BeginWriteAttribute("onclick", " onclick=\"", 5800, "\"", 5860, 3);
            WriteAttributeValue("", 5810, "doSubFormRelation_Add(this,\'", 5810, 28, true);
#nullable restore
#line 162 "D:\Projects\QuanoTec.WebApp\Views\Form\SubForm.cshtml"
WriteAttributeValue("", 5838, item.SubFormSNO, 5838, 20, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 5858, "\')", 5858, 2, true);
            EndWriteAttribute();
            WriteLiteral(">维护关联关系</a>\r\n                        </td> \r\n             <td>\r\n                            ");
#nullable restore
#line 165 "D:\Projects\QuanoTec.WebApp\Views\Form\SubForm.cshtml"
                       Write(item.EDT);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </td> \r\n\r\n                                </tr>\r\n");
#nullable restore
#line 169 "D:\Projects\QuanoTec.WebApp\Views\Form\SubForm.cshtml"
                }
            }
            else {

#line default
#line hidden
#nullable disable
            WriteLiteral("                            <tr>\r\n                                <td colspan=\"20\">\r\n                                    ");
#nullable restore
#line 174 "D:\Projects\QuanoTec.WebApp\Views\Form\SubForm.cshtml"
                               Write(sbrMsg);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                </td>\r\n                            </tr>\r\n");
#nullable restore
#line 177 "D:\Projects\QuanoTec.WebApp\Views\Form\SubForm.cshtml"
            }

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");
        }
        #pragma warning restore 1998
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
    }
}
#pragma warning restore 1591
