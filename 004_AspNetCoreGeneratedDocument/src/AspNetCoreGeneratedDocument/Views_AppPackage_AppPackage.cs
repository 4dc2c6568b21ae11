#pragma warning disable 1591
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_AppPackage_AppPackage), @"mvc.1.0.view", @"/Views/AppPackage/AppPackage.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    #line default
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
    using QuanoTec.Toolkit;
    using QuanoTec.WebStart;
    using QuanoTec.Sys;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/AppPackage/AppPackage.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_AppPackage_AppPackage : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            ViewData["Title"] = "功能模板";
            ViewData["MenuKey"] = "AppPackage";
            Layout = "../Shared/_Manage.cshtml";

            string curCultureTag = ViewData["CultureTag"] as string;
    
            System.Collections.Generic.List<QuanoTec.Sys.Model.SysAppPackage> listData = ViewData["listData"] as System.Collections.Generic.List<QuanoTec.Sys.Model.SysAppPackage>;
            string sbrMsg = ViewData["sbrMsg"] as string;
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n    <style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n        var typeKey=\"SysAppPackage\";\r\n\r\n\r\n        function getCurId(obj) {\r\n            return $(obj).parent().parent().attr(\'sno\');\r\n        };\r\n        function doEdit(billId,edtype){\r\n            location.href=\"AppPackageEdit.aspx?edtype=\"+edtype+\"&id=\"+billId;\r\n        }\r\n        function doAdd(){\r\n\r\n         doEdit(\"\",\"add\");\r\n\r\n           \r\n        }\r\n\r\n        function doSysDependencyPackage() {\r\n            doEdit(\"sys\", \"detail\");\r\n        }\r\n        function doDefaultDependencyPackage() {\r\n            doEdit(\"default\", \"detail\");\r\n        }\r\n\r\n        function doAllDependencyPackage() {\r\n            location.href = \"AllDependencyPackage.aspx\";\r\n        }\r\n        \r\n          function doView(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"detail\");\r\n        }\r\n          function doUpdate(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"update\");\r\n        }\r\n      ");
                WriteLiteral("    function doDelete(obj){\r\n              zmutil.confirm(\"确定要删除当前数据吗？\",function(){\r\n               var billId=getCurId(obj);\r\n               zmutil.deleteData(typeKey,billId,function(obj){\r\n                   location.reload();\r\n               });\r\n              });\r\n          }\r\nManageVue({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n  }\r\n});\r\n\r\n    </script>\r\n");
            }
            );
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n\r\n                        <el-button type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n                        ");
            Write(QuanoTec.Sys.Resources.Lang.GetString(curCultureTag, "_Add_New"));
            WriteLiteral("\r\n                        </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">  \r\n    <div  class=\"ibox-content form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n    <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n  <tr>\r\n           \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
            Write(QuanoTec.Sys.Resources.Lang.GetString(curCultureTag, "_Operate"));
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
            Write(QuanoTec.Sys.Resources.Lang.GetString(curCultureTag, "_Name"));
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
            Write(QuanoTec.Sys.Resources.Lang.GetString(curCultureTag, "_Alias"));
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t");
            Write(QuanoTec.Sys.Resources.Lang.GetString(curCultureTag, "_Update_Time"));
            WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");
    
            if (listData != null)
            {
                foreach (QuanoTec.Sys.Model.SysAppPackage billModel in listData)
                { 
                    WriteLiteral("                    <tr");
                    BeginWriteAttribute("sno", " sno=\'", 3195, "\'", 3214, 1);
                    WriteAttributeValue("", 3201, billModel.SNO, 3201, 13, false);
                    EndWriteAttribute();
                    WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t");
                    Write(Html.Raw(QuanoTec.WebStart.Controllers.AppPackageController.AppPackageGetOperate(curCultureTag, billModel)));
                    WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
                    Write(billModel.Name);
                    WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
                    Write(billModel.Alias);
                    WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
                    Write(billModel.EDT);
                    WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");
                } 
            } 
            else
            {
                WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        ");
                Write(sbrMsg);
                WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");
            }
            WriteLiteral(@"
</table>
    </div>
       </div>
    
    </div>


<el-row>
    <el-col :span=""24"">
        <el-button-group class=""zm-button-list zm-button-list-right"">
            <el-button  class=""do-add"" onclick=""doAllDependencyPackage()"">
               依赖关系
            </el-button>
             <el-button  class=""do-add"" onclick=""doSysDependencyPackage()"">
               系统模板
            </el-button>
            <el-button class=""do-add"" onclick=""doDefaultDependencyPackage()"">
                默认模板
            </el-button>
        </el-button-group>
    </el-col>
</el-row>
");
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<dynamic> Html { get; private set; } = null!;
    }
}
#pragma warning restore 1591
