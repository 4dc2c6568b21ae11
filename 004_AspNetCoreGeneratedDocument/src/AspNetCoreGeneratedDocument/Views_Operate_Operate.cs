#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line default
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    #nullable restore
    #line (1,2)-(4,4) "D:\test\quanotec_srcfw_certif20dec\QuanoTec.Web.Start\Views\Operate\Operate.cshtml"
  

    #line default
    #line hidden
    #nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Operate/Operate.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Style", "IDE1006:Naming Styles", Justification = "Razor files are generated, not authored by individuals.")]
    internal sealed class Views_Operate_Operate : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line (8,2)-(128,6) "D:\test\quanotec_srcfw_certif20dec\QuanoTec.Web.Start\Views\Operate\Operate.cshtml"
  
    ViewData["Title"] = "按钮操作";
    ViewData["MenuKey"] = "Operate";
    Layout = "../Shared/_Manage.cshtml";

    string as_cultureTag = ViewData["CultureTag"] as string;

    string pid = ViewData["pid"] as string;

    string ptype = ViewData["ptype"] as string;

    string by = "表单";
    string pageName = "FormEdit";
    if (ptype == "report")
    {
        pageName = "ReportEdit";
        by = "报表";
    }
    else if (ptype == "free")
    {
        pageName = "FreePageEdit";
        by = "自由页面";
    }

    var listData = ViewData["listData"] as List<QuanoTec.Sys.Model.SysOperate>;
    var sbrMsg = ViewData["sbrMsg"] as string;


    DefineSection("Scripts", async() => {
        WriteLiteral(@"
    <style type=""text/css"">


    </style>
    <script type=""text/javascript"">
        var typeKey=""SysOperate"";
        var pid =""");
#nullable restore
#line (51,19)-(51,64) "D:\test\quanotec_srcfw_certif20dec\QuanoTec.Web.Start\Views\Operate\Operate.cshtml"
Write(string.IsNullOrEmpty(pid) ? "" : pid);

#line default
#line hidden
#nullable disable
        WriteLiteral("\";\r\n        var ptype =\"");
#nullable restore
#line (52,21)-(52,68) "D:\test\quanotec_srcfw_certif20dec\QuanoTec.Web.Start\Views\Operate\Operate.cshtml"
Write(string.IsNullOrEmpty(ptype) ? "" : ptype);

#line default
#line hidden
#nullable disable
        WriteLiteral(@""";

        function getCurId(obj) {
            return $(obj).parent().parent().attr('sno');
        };
        function doEdit(billId,edtype){
            location.href=""OperateEdit.aspx?ptype=""+ptype+""&edtype=""+edtype+""&id=""+billId;
        }
        function doAdd(){

            location.href=""OperateEdit.aspx?ptype=""+ptype+""&edtype=add&pid=""+pid;
           
        }
        function doTeplateAdd() {

            location.href = ""OperateFastCreate.aspx?ptype="" + ptype + ""&edtype=add&pid="" + pid;

        }
        function doMutiTeplateAdd() {
            location.href = ""OperateFastSelectType.aspx?ptype="" + ptype + ""&edtype=add&pid="" + pid;
        }

        
        function doParentView(obj) {
            location.href = """);
#nullable restore
#line (91,29)-(91,37) "D:\test\quanotec_srcfw_certif20dec\QuanoTec.Web.Start\Views\Operate\Operate.cshtml"
Write(pageName);

#line default
#line hidden
#nullable disable
        WriteLiteral(".aspx?ptype=\" + ptype + \"&edtype=detail&id=\" + pid;\r\n        }\r\n        \r\n        \r\n          function doView(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"detail\");\r\n        }\r\n          function doUpdate(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"update\");\r\n        }\r\n          function doDelete(obj){\r\n              zmutil.confirm(\"确定要删除当前数据吗？\",function(){\r\n               var billId=getCurId(obj);\r\n               zmutil.deleteData(typeKey,billId,function(obj){\r\n                   location.reload();\r\n               });\r\n              });\r\n          }\r\nManageVue({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n  }\r\n});\r\n\r\n    </script>\r\n");
    }
    );

#line default
#line hidden
#nullable disable
#nullable restore
#line (179,9)-(179,20080) "D:\test\quanotec_srcfw_certif20dec\QuanoTec.Web.Start\Views\Operate\Operate.cshtml"
WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n            <el-button  class=\"do-add\" onclick=\"doParentView()\">\r\n                ");
      Write(by);

      WriteLiteral("详情\r\n            </el-button>\r\n                        <el-button type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n                        ");
      Write(QuanoTec.Sys.Resources.Lang.GetString(as_cultureTag, "_Add_New"));

      WriteLiteral("\r\n                        </el-button>\r\n            <el-button type=\"success\" class=\"do-add\" onclick=\"doMutiTeplateAdd()\">\r\n                            模板创建\r\n                        </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">  \r\n    <div  class=\"ibox-content form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n    <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n  <tr>\r\n           \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
      Write(QuanoTec.Sys.Resources.Lang.GetString(as_cultureTag, "_Operate"));

      WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t操作代码\r\n\t\t\t</td> \r\n <td style=\"width:30% \">\r\n\t\t\t\t显示名称\r\n\t\t\t</td> \r\n <td style=\"width:5% \">\r\n\t\t\t\t");
      Write(QuanoTec.Sys.Resources.Lang.GetString(as_cultureTag, "_RNO"));

      WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:10% \">\r\n\t\t\t\t");
      Write(QuanoTec.Sys.Resources.Lang.GetString(as_cultureTag, "_Remark"));

      WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t");
      Write(QuanoTec.Sys.Resources.Lang.GetString(as_cultureTag, "_Update_Time"));

      WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");

#line default
#line hidden
#nullable disable

#nullable restore
#line (257,13)-(276,14) "D:\test\quanotec_srcfw_certif20dec\QuanoTec.Web.Start\Views\Operate\Operate.cshtml"
 if (listData != null)
            {
                foreach (var item in listData)
                {

#line default
#line hidden
#nullable disable

            WriteLiteral("                    <tr");
            BeginWriteAttribute("sno", " sno='", 4239, "'", 4258, 1);
#nullable restore
#line (260,32)-(260,41) "D:\test\quanotec_srcfw_certif20dec\QuanoTec.Web.Start\Views\Operate\Operate.cshtml"
WriteAttributeValue("", 4245, item.SNO, 4245, 13, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t<a href=\"javascript:void(0)\" onclick=\"doUpdate(this)\">\r\n                            ");
#nullable restore
#line (265,29)-(265,68) "D:\test\quanotec_srcfw_certif20dec\QuanoTec.Web.Start\Views\Operate\Operate.cshtml"
       Write(QuanoTec.Sys.Resources.Lang.GetString(as_cultureTag, "_Edit"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </a>\r\n                        | <a href=\"javascript:void(0)\" onclick=\"doDelete(this)\">\r\n                            ");
#nullable restore
#line (268,29)-(268,70) "D:\test\quanotec_srcfw_certif20dec\QuanoTec.Web.Start\Views\Operate\Operate.cshtml"
       Write(QuanoTec.Sys.Resources.Lang.GetString(as_cultureTag, "_Delete"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </a>\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line (271,8)-(271,24) "D:\test\quanotec_srcfw_certif20dec\QuanoTec.Web.Start\Views\Operate\Operate.cshtml"
       Write(item.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line (274,8)-(274,26) "D:\test\quanotec_srcfw_certif20dec\QuanoTec.Web.Start\Views\Operate\Operate.cshtml"
       Write(item.DisplayName);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line (277,8)-(277,18) "D:\test\quanotec_srcfw_certif20dec\QuanoTec.Web.Start\Views\Operate\Operate.cshtml"
       Write(item.RowNo);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line (280,8)-(280,21) "D:\test\quanotec_srcfw_certif20dec\QuanoTec.Web.Start\Views\Operate\Operate.cshtml"
       Write(item.Remark);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line (283,8)-(283,17) "D:\test\quanotec_srcfw_certif20dec\QuanoTec.Web.Start\Views\Operate\Operate.cshtml"
       Write(item.EDT);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");

#line default
#line hidden
#nullable disable

#nullable restore
#line (286,17)-(287,17) "D:\test\quanotec_srcfw_certif20dec\QuanoTec.Web.Start\Views\Operate\Operate.cshtml"
                }
            }
            else
            {

#line default
#line hidden
#nullable disable

            WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        ");
#nullable restore
#line (291,25)-(291,31) "D:\test\quanotec_srcfw_certif20dec\QuanoTec.Web.Start\Views\Operate\Operate.cshtml"
                   Write(sbrMsg);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");

#line default
#line hidden
#nullable disable

#nullable restore
#line (294,13)-(294,14) "D:\test\quanotec_srcfw_certif20dec\QuanoTec.Web.Start\Views\Operate\Operate.cshtml"
            }

#line default
#line hidden
#nullable disable

            WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");

#line default
#line hidden
#nullable disable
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
