#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line default
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::System.Web;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Razor;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    #nullable restore
#nullable disable
    using QuanoTec.Toolkit;

    #line default
    #line hidden
    #nullable restore
#nullable disable
    using QuanoTec.WebStart.Controllers;

    #line default
    #line hidden
    #nullable restore
#nullable disable
    using QuanoTec.Sys.Model;

    #line default
    #line hidden
    #nullable restore
#nullable disable
    using QuanoTec.Sys.Resources;

    #line default
    #line hidden
    #nullable restore
#nullable disable
    using QuanoTec.WebToolkit;

    #line default
    #line hidden
    #nullable restore
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/PointApp/PointApp.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_PointApp_PointApp : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #line hidden
        #pragma warning disable 0169
        private string __tagHelperStringValueBuffer;
        #pragma warning restore 0169
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        #pragma warning disable 1998
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line 4 "D:\Develop\project\dotnet\QuanoTec.WebStart\Views\PointApp\PointApp.cshtml"
            ViewData["Title"] = "终端应用";
            ViewData["MenuKey"] = "PointApp";
            Layout = "../Shared/_Manage.cshtml";
            var culture = ViewData["CultureTag"] as string;

#line default
#line hidden
#nullable disable
#nullable restore
#line 8 "D:\Develop\project\dotnet\QuanoTec.WebStart\Views\PointApp\PointApp.cshtml"
  
    var listData = ViewData["listData"] as List<SysPointApp>;
    var sbrMsg = ViewData["sbrMsg"] as string;

#line default
#line hidden
#nullable disable
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n    <style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n        var typeKey=\"SysPointApp\";\r\n\r\n\r\n        function getCurId(obj) {\r\n            return $(obj).parent().parent().attr('sno');\r\n        };\r\n        function doEdit(billId,edtype){\r\n            location.href=\"PointAppEdit.aspx?edtype=\"+edtype+\"&id=\"+billId;\r\n        }\r\n        function doAdd(){\r\n\r\n doEdit(\"\",\"add\");\r\n\r\n           \r\n        }\r\n          function doView(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"detail\");\r\n        }\r\n          function doUpdate(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"update\");\r\n        }\r\n          function doDelete(obj){\r\n              zmutil.confirm(\"确定要删除当前数据吗？\",function(){\r\n               var billId=getCurId(obj);\r\n               zmutil.deleteData(typeKey,billId,function(obj){\r\n                   location.reload();\r\n               });\r\n              });\r\n          }\r\nManageVue({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n    }\r\n\r\n ");
                WriteLiteral(" },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n  }\r\n});\r\n\r\n    </script>\r\n");
            }
            );
            WriteLiteral(@"<el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">


                        <el-button type=""primary"" class=""do-add"" onclick=""doAdd()"">
                        ");
#nullable restore
#line 24 "D:\Develop\project\dotnet\QuanoTec.WebStart\Views\PointApp\PointApp.cshtml"
                    Write(Lang.GetString(culture, "_Add_New"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">  \r\n    <div  class=\"ibox-content form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n    <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n  <tr>\r\n           \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
#nullable restore
#line 44 "D:\Develop\project\dotnet\QuanoTec.WebStart\Views\PointApp\PointApp.cshtml"
           Write(Lang.GetString(culture, "_Operate"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
#nullable restore
#line 47 "D:\Develop\project\dotnet\QuanoTec.WebStart\Views\PointApp\PointApp.cshtml"
           Write(Lang.GetString(culture, "_Name"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
#nullable restore
#line 50 "D:\Develop\project\dotnet\QuanoTec.WebStart\Views\PointApp\PointApp.cshtml"
           Write(Lang.GetString(culture, "_Alias"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t");
#nullable restore
#line 53 "D:\Develop\project\dotnet\QuanoTec.WebStart\Views\PointApp\PointApp.cshtml"
           Write(Lang.GetString(culture, "_Update_Time"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");
#nullable restore
#line 57 "D:\Develop\project\dotnet\QuanoTec.WebStart\Views\PointApp\PointApp.cshtml"
        if (listData != null)
        {
            foreach (var item in listData)
            {

#line default
#line hidden
#nullable disable
            WriteLiteral("                    <tr");
            BeginWriteAttribute("sno", " sno=\'", 2851, "\'", 2870, 1);
#nullable restore
#line 60 "D:\Develop\project\dotnet\QuanoTec.WebStart\Views\PointApp\PointApp.cshtml"
WriteAttributeValue("", 2857, item.SNO, 2857, 13, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line 63 "D:\Develop\project\dotnet\QuanoTec.WebStart\Views\PointApp\PointApp.cshtml"
           Write(Html.Raw(PointAppController.PointAppGetOperate(culture,item)));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line 66 "D:\Develop\project\dotnet\QuanoTec.WebStart\Views\PointApp\PointApp.cshtml"
           Write(item.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line 69 "D:\Develop\project\dotnet\QuanoTec.WebStart\Views\PointApp\PointApp.cshtml"
           Write(HttpUtility.HtmlEncode(item.Alias));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line 72 "D:\Develop\project\dotnet\QuanoTec.WebStart\Views\PointApp\PointApp.cshtml"
           Write(item.EDT);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");
#nullable restore
#line 76 "D:\Develop\project\dotnet\QuanoTec.WebStart\Views\PointApp\PointApp.cshtml"
            }
        }
        else
        {

#line default
#line hidden
#nullable disable
            WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        ");
#nullable restore
#line 81 "D:\Develop\project\dotnet\QuanoTec.WebStart\Views\PointApp\PointApp.cshtml"
                   Write(sbrMsg);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");
#nullable restore
#line 84 "D:\Develop\project\dotnet\QuanoTec.WebStart\Views\PointApp\PointApp.cshtml"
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
        #nullable restore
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
