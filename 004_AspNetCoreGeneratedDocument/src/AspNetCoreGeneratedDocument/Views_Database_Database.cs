#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using QuanoTec.Toolkit;
    using QuanoTec.WebToolkit;
    using QuanoTec.Sys.Model;
    using QuanoTec.Sys.Resources;
    using QuanoTec.WebStart;
    using Microsoft.AspNetCore.Session;
    using QuanoTec.WebStart.Helpers;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Database/Database.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Database_Database : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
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
        #pragma warning disable 1998
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
 
    ViewData["Title"] = "数据库";
    ViewData["MenuKey"] = "Database";
    Layout = "../Shared/_Manage.cshtml";
    string lang = ViewData["CultureTag"] as string;
    List<SysSetDatabase> listData = ViewData["listData"] as List<SysSetDatabase>;
    string sbrMsg = ViewData["sbrMsg"] as string;

                DefineSection("Scripts", async() => {
                    WriteLiteral("\r\n    <style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n        var typeKey=\"SysSetDatabase\";\r\n\r\n\r\n        function getCurId(obj) {\r\n            return $(obj).parent().parent().attr('sno');\r\n        };\r\n        function doEdit(billId,edtype){\r\n            location.href=\"DatabaseEdit.aspx?edtype=\"+edtype+\"&id=\"+billId;\r\n        }\r\n        function doAdd(){\r\n\r\n doEdit(\"\",\"add\");\r\n\r\n           \r\n        }\r\n" +
                        "          function doView(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"detail\");\r\n        }\r\n          function doUpdate(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"update\");\r\n        }\r\n" +
                        "          function doDelete(obj){\r\n              zmutil.confirm(\"确定要删除当前数据吗？\",function(){\r\n               var billId=getCurId(obj);\r\n               zmutil.deleteData(typeKey,billId,function(obj){\r\n                   location.reload();\r\n               });\r\n              });\r\n          }\r\n\r\n            function doTest(obj) {\r\n             ");
                    WriteLiteral("   var billId = getCurId(obj);\r\n                zmutil.getJson(typeKey, \"testDataConnection\", { id: billId }, function (obj) {\r\n                    // location.reload();\r\n                });\r\n            };\r\n            \r\nManageVue({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n    }\r\n\r\n  },\r\n\r\n\r\n" +
                        "\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n  }\r\n});\r\n\r\n    </script>\r\n");
                });
                WriteLiteral("<el-row >\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n\r\n                        <el-button type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n                        ");
                   Write(Lang.GetString(lang,"_Add_New"));
                WriteLiteral("\r\n                        </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">  \r\n    <div  class=\"ibox-content form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n    <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n  <tr>\r\n           \r\n <td style=\"width:25% \">\r\n\t\t\t\t");
           Write(Lang.GetString(lang, "_Operate"));
                WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
           Write(Lang.GetString(lang, "_Name"));
                WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
           Write(Lang.GetString(lang, "_Database_Type"));
                WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:10% \">\r\n\t\t\t\t主数据库\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
           Write(Lang.GetString(lang, "_Update_Time"));
                WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");
          
            if (listData != null)
            {
                foreach (var row in listData)
                {
                WriteLiteral("                    <tr");
                BeginWriteAttribute("sno", " sno=\'", 3191, "\'", 3210, 1);
WriteAttributeValue("", 3197, row.SNO, 3197, 13, false);
                EndWriteAttribute();
                WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t<a href=\"javascript:void(0)\" onclick=\"doView(this)\">\r\n                                ");
                           Write(Lang.GetString(lang, "_View"));
                WriteLiteral("</a>\r\n                            | <a href=\"javascript:void(0)\" onclick=\"doUpdate(this)\">\r\n                                ");
                           Write(Lang.GetString(lang, "_Edit"));
                WriteLiteral("</a>\r\n\r\n");
                               if (row.IsMain != 1)
                            {
                WriteLiteral("                                <span>|</span><a href=\"javascript:void(0)\" onclick=\"doDelete(this)\">\r\n                                    ");
                               Write(Lang.GetString(lang, "_Delete"));
                WriteLiteral("</a>\r\n");
                            }
                WriteLiteral("                            | <a href=\"javascript:void(0)\" onclick=\"doTest(this)\">\r\n                                ");
                           Write(Lang.GetString(lang,"_Test"));
                WriteLiteral("</a>\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
           Write(row.Name);
                WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n                                    ");
                               Write(row.DbTypeText);
                WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
           Write(row.IsMain == 1 ? "是" : "否");
                WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
           Write(row.EDT);
                WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");
                }
            }
            else
            {
                WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        ");
                   Write(sbrMsg);
                WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");
            }
        
                WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
