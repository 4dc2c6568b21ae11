#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using QuanoTec.Toolkit;
using QuanoTec.WebStart.Controllers;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
using QuanoTec.WebToolkit;

namespace QuanoTec.StartViews
{
    public class PointApp_PointApp : RazorViewBase<object>
    {
        public override async Task ExecuteAsync()
        {
#nullable restore
            ViewData["Title"] = "终端应用";
            ViewData["MenuKey"] = "PointApp";
            Layout = "../Shared/_Manage.cshtml";
            var culture = ViewData["CultureTag"] as string;

#nullable disable
#nullable restore
  
    var listData = ViewData["listData"] as List<SysPointApp>;
    var sbrMsg = ViewData["sbrMsg"] as string;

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
                    Write(Lang.GetString(culture, "_Add_New"));

#nullable disable
            WriteLiteral("\r\n                        </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">  \r\n    <div  class=\"ibox-content form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n    <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n  <tr>\r\n           \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
#nullable restore
           Write(Lang.GetString(culture, "_Operate"));

#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
#nullable restore
           Write(Lang.GetString(culture, "_Name"));

#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
#nullable restore
           Write(Lang.GetString(culture, "_Alias"));

#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t");
#nullable restore
           Write(Lang.GetString(culture, "_Update_Time"));

#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");
#nullable restore
        if (listData != null)
        {
            foreach (var item in listData)
            {

#nullable disable
            WriteLiteral("                    <tr");
            BeginWriteAttribute("sno", " sno=\'", 2851, "\'", 2870, 1);
#nullable restore
WriteAttributeValue("", 2857, item.SNO, 2857, 13, false);

#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t");
#nullable restore
           Write(Html.Raw(PointAppController.PointAppGetOperate(culture,item)));

#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
           Write(item.Name);

#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
           Write(HttpUtility.HtmlEncode(item.Alias));

#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
           Write(item.EDT);

#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");
#nullable restore
            }
        }
        else
        {

#nullable disable
            WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        ");
#nullable restore
                   Write(sbrMsg);

#nullable disable
            WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");
#nullable restore
        }

#nullable disable
            WriteLiteral(@"
</table>
    </div>
       </div>
    
    </div>
");
        }
    }
}
#pragma warning restore 1591
