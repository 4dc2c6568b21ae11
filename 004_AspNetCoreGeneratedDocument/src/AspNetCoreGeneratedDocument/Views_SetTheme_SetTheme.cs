#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line default
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    #nullable restore
#line 1 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetTheme.cshtml"
using System.Web;

#line default
#line hidden
    #nullable disable
    #nullable restore
#line 2 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetTheme.cshtml"
using System.Collections.Generic;

#line default
#line hidden
    #nullable disable
    #nullable restore
#line 3 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetTheme.cshtml"
using QuanoTec.Sys.Model;

#line default
#line hidden
    #nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/SetTheme/SetTheme.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_SetTheme_SetTheme : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line 5 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetTheme.cshtml"
ViewData["Title"]="主题";
ViewData["MenuKey"]="SetTheme";

#line default
#line hidden
#nullable disable
#nullable restore
#line 8 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetTheme.cshtml"
 //layout
    Layout = "../Shared/_Manage.cshtml";

#line default
#line hidden
#nullable disable

#nullable restore
#line 10 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetTheme.cshtml"
 //list
    string CultureTag = ViewData["CultureTag"] as string;
    List<SysSetTheme> listData = ViewData["listData"] as List<SysSetTheme>;
    string sbrMsg = ViewData["sbrMsg"] as string;

#line default
#line hidden
#nullable disable
            DefineSection("Scripts", async() => {
                WriteLiteral(@"
    <style type=""text/css"">
        .color_prev{
            width:15px;
            height:15px;
            display:inline-block;
        }

    </style>
    <script type=""text/javascript"">
        var typeKey=""SysSetTheme"";


        function getCurId(obj) {
            return $(obj).parent().parent().attr('sno');
        };
        function doEdit(billId,edtype){
            location.href=""SetThemeEdit.aspx?edtype=""+edtype+""&id=""+billId;
        }
        function doAdd(){
");
                WriteLiteral("\r\n doEdit(\"\",\"add\");\r\n\r\n           \r\n        }\r\n          function doView(obj){\r\n              var billId=getCurId(obj);\r\n            location.href=\"ThemeView.aspx?id=\"+billId;\r\n        }\r\n        function doDetail(obj) {\r\n            var billId = getCurId(obj);\r\n            doEdit(billId, \"detail\");\r\n        }\r\n        \r\n          function doUpdate(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"update\");\r\n        }\r\n          function doDelete(obj){\r\n              zmutil.confirm(\"确定要删除当前");
                WriteLiteral(@"数据吗？"",function(){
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
				



		methods: {
    
  }
});

    </script>
");
            }
            );
            WriteLiteral(@"<el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">


                        <el-button type=""primary"" class=""do-add"" onclick=""doAdd()"">
                        ");
#nullable restore
#line 82 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetTheme.cshtml"
                       Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Add_New"));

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
           
 <td style=""width:25% "">
				");
#nullable restore
#line 96 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetTheme.cshtml"
           Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Operate"));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
			</td> 
 <td style=""width:20% "">
				");
#nullable restore
#line 99 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetTheme.cshtml"
           Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
			</td> 
 <td style=""width:20% "">
				主题色
			</td> 
 <td style=""width:20% "">
				别名
			</td> 

        </tr>
");
#nullable restore
#line 109 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetTheme.cshtml"
                                if (listData!=null)
                                {
                                    

#line default
#line hidden
#nullable disable
#nullable restore
#line 111 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetTheme.cshtml"
                                     foreach(var obj in listData){

#line default
#line hidden
#nullable disable
            WriteLiteral("                                    <tr");
            BeginWriteAttribute("sno", " sno='", 2974, "'", 2993, 1);
#nullable restore
#line 112 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetTheme.cshtml"
WriteAttributeValue("", 2980, obj.SNO, 2980, 13, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\r\n                                       ");
            WriteLiteral(@"
                 <td>
                                <a href=""javascript:void(0)"" onclick=""doView(this)"">
                                                        预览
                                                    </a>
");
#nullable restore
#line 121 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetTheme.cshtml"
                                                    if(!obj.IsSystem)
                                                    {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                        <span>|</span>  <a href=""javascript:void(0)"" onclick=""doUpdate(this)"">
                                                        ");
#nullable restore
#line 124 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetTheme.cshtml"
                                                   Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Edit"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                        </a>\r\n");
#nullable restore
#line 126 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetTheme.cshtml"
                                                    }else{

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                        <span>|</span>  <a href=""javascript:void(0)"" onclick=""doDetail(this)"">
                                            详情
                                        </a>
");
#nullable restore
#line 129 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetTheme.cshtml"
                                                    }

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n");
#nullable restore
#line 131 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetTheme.cshtml"
                                                     if(!obj.IsSystem){
#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                                    <span>|</span> <a href=""javascript:void(0)"" onclick=""doDelete(this)"">
                                                        ");
#nullable restore
#line 133 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetTheme.cshtml"
                                                   Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Delete"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                                    </a>\r\n");
#nullable restore
#line 135 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetTheme.cshtml"
                                                     }
#line default
#line hidden
#nullable disable
            WriteLiteral("                            </td> \r\n");
            WriteLiteral("                 <td>\r\n                                ");
#nullable restore
#line 138 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetTheme.cshtml"
                           Write(obj.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                            </td> \r\n");
            WriteLiteral("                 <td><span class=\"color_prev\"");
            BeginWriteAttribute("style", " style=\"", 4676, "\"", 4725, 2);
            WriteAttributeValue("", 4684, "background-color:", 4684, 17, true);
#nullable restore
#line 141 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetTheme.cshtml"
WriteAttributeValue("", 4701, obj.ThemeDefault, 4701, 24, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("></span> ");
#nullable restore
#line 141 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetTheme.cshtml"
                                                                                                                      Write(obj.ThemeDefault);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td> \r\n");
            WriteLiteral("                 <td>\r\n                                ");
#nullable restore
#line 144 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetTheme.cshtml"
                           Write(obj.Alias);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                            </td> \r\n");
            WriteLiteral("\r\n                                    </tr>\r\n");
#nullable restore
#line 148 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetTheme.cshtml"
                                     }
                                }else{
                                        

#line default
#line hidden
#nullable disable
            WriteLiteral("                                <tr>\r\n                                    <td colspan=\"20\">\r\n                                        ");
#nullable restore
#line 152 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetTheme.cshtml"
                                   Write(sbrMsg);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                    </td>\r\n                                </tr>\r\n");
#nullable restore
#line 154 "/Workspace/rep/QuanoTec.WebStart/Views/SetTheme/SetTheme.cshtml"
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
