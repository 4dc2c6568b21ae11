#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#line 1 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\FlowDefine.cshtml"
using System.Text.Encodings.Web;

#line default
#line hidden
#line 4 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\FlowDefine.cshtml"

#line default
#line hidden
#line 5 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\FlowDefine.cshtml"

#line default
#line hidden
#line 6 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\FlowDefine.cshtml"
using QuanoTec.Sys.Resources;

#line default
#line hidden
#line 7 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\FlowDefine.cshtml"
using QuanoTec.Sys;

#line default
#line hidden
#line 8 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\FlowDefine.cshtml"

#line default
#line hidden
#line 9 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\FlowDefine.cshtml"
using QuanoTec.Sys.Model;

#line default
#line hidden
    
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/FlowDefine/FlowDefine.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_FlowDefine_FlowDefine : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<
#nullable restore
#line 1 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\FlowDefine.cshtml"
dynamic

#line default
#line hidden
#nullable disable
    >
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#line 2 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\FlowDefine.cshtml"
  
    ViewData["Title"] = "流程设计";
    ViewData["MenuKey"] = "FlowDefine";
    Layout = "../Shared/_Manage.cshtml";
    string CultureTag = ViewData["CultureTag"] as string;

#line default
#line hidden
#line 7 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\FlowDefine.cshtml"
 
    DefineSection("Scripts", async() => {
        WriteLiteral(@"
    <style type=""text/css"">


    </style>
    <script type=""text/javascript"">
        var typeKey=""SysFlowDefine"";


        function getCurId(obj) {
            return $(obj).parent().parent().attr('sno');
        };
        function doEdit(billId,edtype){
            location.href=""FlowDefineEdit.aspx?edtype=""+edtype+""&id=""+billId;
        }
        function doAdd(){

 doEdit("""",""add"");

           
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
               zmutil.deleteData(typeKey,billId,function(obj){
                   location.reload();
               });
              });
          }
ManageVue({
  data() {
    return {
			
    }
");
        WriteLiteral("\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\t\t\t\r\n                            \r\n\t\t\t\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n            doStartFlow: function() {\r\n              location.href=\"Setting.aspx\";\r\n            }\r\n  }\r\n});\r\n\r\n    </script>\r\n");
    }
            );
#line 81 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\FlowDefine.cshtml"
      
        bool hasFlow = (bool)ViewData["hasFlow"];
        List<SysFlowDefine> listData = ViewData["listData"] as List<SysFlowDefine>;
        string nodataMsg = ViewData["sbrMsg"] as string;
    

#line default
#line hidden
#line 85 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\FlowDefine.cshtml"
     if (hasFlow)
    {

#line default
#line hidden
        WriteLiteral(@"<el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">


                        <el-button type=""primary"" class=""do-add"" onclick=""doAdd()"">
                        ");
#line 95 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\FlowDefine.cshtml"
                   Write(Lang.GetString(CultureTag, "_Add_New"));

#line default
#line hidden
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
#line 112 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\FlowDefine.cshtml"
           Write(Lang.GetString(CultureTag, "_Operate"));

#line default
#line hidden
        WriteLiteral(@"
			</td> 
 <td style=""width:15% "">
				名称
			</td> 
 <td style=""width:20% "">
				标识
			</td> 
 <td style=""width:30% "">
				备注
			</td> 
 <td style=""width:15% "">
				");
#line 124 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\FlowDefine.cshtml"
           Write(Lang.GetString(CultureTag, "_Update_Time"));

#line default
#line hidden
        WriteLiteral("\r\n\t\t\t</td> \r\n\r\n\r\n        </tr>\r\n");
#line 127 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\FlowDefine.cshtml"
                 if (listData != null)
                {
                    foreach (SysFlowDefine item in listData)
                    {

#line default
#line hidden
        WriteLiteral("                                <tr");
        BeginWriteAttribute("sno", " sno='", 2969, "'", 2988, 1);
#line 131 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\FlowDefine.cshtml"
WriteAttributeValue("", 2975, item.SNO, 2975, 13, false);

#line default
#line hidden
        EndWriteAttribute();
        WriteLiteral(">\r\n                                 <td>\r\n                            <a href=\"javascript:void(0)\" onclick=\"doUpdate(this)\">\r\n                                        ");
#line 134 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\FlowDefine.cshtml"
                                   Write(Lang.GetString(CultureTag, "_Edit"));

#line default
#line hidden
        WriteLiteral("\r\n                                    </a>\r\n                                    | <a href=\"javascript:void(0)\" onclick=\"doDelete(this)\">\r\n                                        ");
#line 137 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\FlowDefine.cshtml"
                                   Write(Lang.GetString(CultureTag, "_Delete"));

#line default
#line hidden
        WriteLiteral("\r\n                                    </a>\r\n                                     | <a target=\"_blank\"");
        BeginWriteAttribute("href", " href=\"", 3594, "\"", 3651, 2);
        WriteAttributeValue("", 3601, "/ConfigTime/FlowDesign.aspx?ft=wf&id=", 3601, 37, true);
#line 140 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\FlowDefine.cshtml"
WriteAttributeValue("", 3638, item.SNO, 3638, 13, false);

#line default
#line hidden
        EndWriteAttribute();
        WriteLiteral(">设计流程</a>\r\n                        </td> \r\n             <td>\r\n                            ");
#line 143 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\FlowDefine.cshtml"
                       Write(item.Alias);

#line default
#line hidden
        WriteLiteral("\r\n                        </td> \r\n             <td>\r\n                            ");
#line 146 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\FlowDefine.cshtml"
                       Write(item.Name);

#line default
#line hidden
        WriteLiteral("\r\n                        </td> \r\n             <td>\r\n             ");
#line 149 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\FlowDefine.cshtml"
        Write(item.Remark);

#line default
#line hidden
        WriteLiteral("\r\n                        </td> \r\n             <td>\r\n                            ");
#line 152 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\FlowDefine.cshtml"
                       Write(item.EDT);

#line default
#line hidden
        WriteLiteral("\r\n                        </td> \r\n\r\n                                </tr>\r\n");
#line 156 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\FlowDefine.cshtml"
                    }
                }
                else
                {

#line default
#line hidden
        WriteLiteral("                            <tr>\r\n                                <td colspan=\"20\">\r\n                                    ");
#line 161 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\FlowDefine.cshtml"
                               Write(nodataMsg);

#line default
#line hidden
        WriteLiteral("\r\n                                </td>\r\n\r\n                            </tr>\r\n");
#line 165 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\FlowDefine.cshtml"
                }

#line default
#line hidden
        WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");
#line 174 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\FlowDefine.cshtml"
    }
    else
    {

#line default
#line hidden
        WriteLiteral(@"    <div class=""row wrapper wrapper-content"">  
    <div style=""margin-top:100px;"" class=""ibox-content form-horizontal"">
       <el-alert
    title=""您尚未开通工作流功能，请到系统管理-角色终端-添加功能开通""
    type=""warning""
    close-text=""去开通""   
    v-on:close=""doStartFlow"">
  </el-alert>
        
    </div>
    </div>
");
#line 188 "E:\QuanoTec8.0_Publish\报表平台BS\Views\FlowDefine\FlowDefine.cshtml"
    }

#line default
#line hidden
    }
    #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<dynamic> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
