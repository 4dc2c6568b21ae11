#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Data;
    using System.Dynamic;
    using System.Text;
    using System.Text.Encodings.Web;
    using System.Web;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Hosting;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Http.Features;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.Extensions.Primitives;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Form/FormTab.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Form_FormTab : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            ViewData["Title"] = "表单标签";
            ViewData["MenuKey"] = "Form";
            Layout = "../Shared/_Manage.cshtml";
            string CultureTag = ViewData["CultureTag"] as string;
            string pid = ViewData["pid"] as string;
            List<QuanoTec.Sys.Model.SysSetFormTab> listData = ViewData["listData"] as List<QuanoTec.Sys.Model.SysSetFormTab>;
            string sbrMsg  = ViewData["sbrMsg"] as string;

            DefineSection("Scripts", async () => {
                WriteLiteral("\r\n    <style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n        var typeKey=\"SysSetFormTab\";\r\n\r\nvar pid =\"");
                Write(Html.Raw(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(pid) ? "" : pid)));
                WriteLiteral("\";\r\n\r\n        function getCurId(obj) {\r\n            return $(obj).parent().parent().attr('sno');\r\n        };\r\n        function doEdit(billId,edtype){\r\n            location.href=\"FormTabEdit.aspx?edtype=\"+edtype+\"&id=\"+billId;\r\n        }\r\n        function doAdd(){\r\n\r\n location.href=\"FormTabEdit.aspx?edtype=add&pid=\"+pid;\r\n\r\n           \r\n        }\r\n          function doView(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"detail\");\r\n        }\r\n          function doUpdate(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"update\");\r\n        }\r\n          function doDelete(obj){\r\n              zmutil.confirm(\"确定要删除当前数据吗？\",function(){\r\n               var billId=getCurId(obj);\r\n               zmutil.deleteData(typeKey,billId,function(obj){\r\n                   location.reload();\r\n               });\r\n              });\r\n          }\r\nManageVue({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmet");
                WriteLiteral("hods: {\r\n    \r\n  }\r\n});\r\n\r\n    </script>\r\n");
            });

            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n\r\n                        <el-button type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n                        ");
            Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Add_New"));

            WriteLiteral("\r\n                        </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">  \r\n    <div  class=\"ibox-content form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n    <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n  <tr>\r\n           \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
            Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Operate"));

            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
            Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Tab_Name"));

            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:40% \">\r\n\t\t\t\t");
            Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_URL"));

            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:5% \">\r\n\t\t\t\t");
            Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_RNO"));

            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:10% \">\r\n\t\t\t\t");
            Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Remark"));

            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t");
            Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Update_Time"));

            WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");
 if (listData != null)
                {
                    foreach (var item in listData)
                    {
            WriteLiteral("                    <tr");
            BeginWriteAttribute("sno", " sno=\'", 3226, "\'", 3245, 1);
            WriteAttributeValue("", 3232, item.SNO, 3232, 13, false);
            EndWriteAttribute();
            WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t<a href=\"javascript:void(0)\" onclick=\"doView(this)\">\r\n                                ");
                           Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_View"));

            WriteLiteral("\r\n                            </a>\r\n                            | <a href=\"javascript:void(0)\" onclick=\"doUpdate(this)\">\r\n                                ");
                           Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Edit"));

            WriteLiteral("\r\n                            </a>\r\n                            |\r\n                            <a href=\"javascript:void(0)\" onclick=\"doDelete(this)\">\r\n                                ");
                           Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Delete"));

            WriteLiteral("\r\n                            </a>\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
           Write(item.Name);

            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
           Write(item.URL);

            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
           Write(item.RowNo);

            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
           Write(item.Remark);

            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
           Write(item.EDT);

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
