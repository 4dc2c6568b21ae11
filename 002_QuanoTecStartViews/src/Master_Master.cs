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
    /// <summary>
    /// The master page list, written as the PointApp list beside it: one row per SysMaster with its
    /// detail, update and delete links.
    /// </summary>
    public class Master_Master : RazorViewBase<object>
    {
        public override async Task ExecuteAsync()
        {
            ViewData["Title"] = "母版页";
            ViewData["MenuKey"] = "Master";
            Layout = "../Shared/_Manage.cshtml";
            var culture = ViewData["CultureTag"] as string;

  
    var listData = ViewData[Core2.ResourceKeys.ListDataKey()] as List<SysMaster>;
    var sbrMsg = ViewData[Core2.ResourceKeys.ErrorContentKey()] as string;

            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n    <style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n        var typeKey=\"SysMaster\";\r\n\r\n\r\n        function getCurId(obj) {\r\n            return $(obj).parent().parent().attr('sno');\r\n        };\r\n        function doEdit(billId,edtype){\r\n            location.href=\"MasterEdit.aspx?edtype=\"+edtype+\"&id=\"+billId;\r\n        }\r\n        function doAdd(){\r\n\r\n doEdit(\"\",\"add\");\r\n\r\n           \r\n        }\r\n          function doView(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"detail\");\r\n        }\r\n          function doUpdate(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"update\");\r\n        }\r\n          function doDelete(obj){\r\n              zmutil.confirm(\"确定要删除当前数据吗？\",function(){\r\n               var billId=getCurId(obj);\r\n               zmutil.deleteData(typeKey,billId,function(obj){\r\n                   location.reload();\r\n               });\r\n              });\r\n          }\r\nManageVue({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n    }\r\n\r\n ");
                WriteLiteral(" },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n  }\r\n});\r\n\r\n    </script>\r\n");
            }
            );
            WriteLiteral(@"<el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">


                        <el-button type=""primary"" class=""do-add"" onclick=""doAdd()"">
                        ");
                    Write(Lang.GetString(culture, "_Add_New"));

            WriteLiteral("\r\n                        </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">  \r\n    <div  class=\"ibox-content form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n    <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n  <tr>\r\n           \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
           Write(Lang.GetString(culture, "_Operate"));

            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
           Write(Lang.GetString(culture, "_Name"));

            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
           Write(Lang.GetString(culture, "_Alias"));

            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t");
           Write(Lang.GetString(culture, "_Update_Time"));

            WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");
        if (listData != null)
        {
            foreach (var item in listData)
            {

            WriteLiteral("                    <tr");
            BeginWriteAttribute("sno", " sno=\'", 2851, "\'", 2870, 1);
WriteAttributeValue("", 2857, item.SNO, 2857, 13, false);

            EndWriteAttribute();
            WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t");
           Write(Html.Raw("<a href=\"javascript:void(0)\" onclick=\"doView(this)\" >" + Lang.GetString(culture, "_Detail") + "</a>|<a href=\"javascript:void(0)\" onclick=\"doUpdate(this)\" >" + Lang.GetString(culture, "_Update") + "</a>|<a href=\"javascript:void(0)\" onclick=\"doDelete(this)\" >" + Lang.GetString(culture, "_Delete") + "</a>"));

            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
           Write(item.Name);

            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
           Write(HttpUtility.HtmlEncode(item.Alias));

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
