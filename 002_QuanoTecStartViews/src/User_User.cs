/*
 * Renders a management page, inside the _Manage layout, that lists SysUser login accounts. It
 * reads a SysUser list and a fallback message from ViewData, writes seven header cells, then
 * writes one row per user whose sno attribute holds data.SNO. The page script reads that attribute
 * to open UserEdit.aspx in detail or update mode, or to delete the record through
 * zmutil.deleteData with typeKey SysUser and then reload. The Add button opens the same edit page
 * with an empty id. Super users get no delete link.
 */
#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    using System.Collections.Generic;
    using System.Text;
    using System.Threading.Tasks;
    using QuanoTec.Sys;
    using QuanoTec.Sys.Core;
    using QuanoTec.Sys.Global;
    using QuanoTec.Sys.Model;
    using QuanoTec.Sys.Resources;

    public class User_User : RazorViewBase<object>
    {
        public override async Task ExecuteAsync()
        {
ViewData["Title"] = "登录用户";
ViewData["MenuKey"] = "User";
Layout = "../Shared/_Manage.cshtml";
var cultureTag = ViewData["CultureTag"] as string;

// A missing or wrongly typed listData yields null, which selects the sbrMsg row further down.
List<Sys.Model.SysUser> listData = ViewData["listData"] as List<Sys.Model.SysUser>;
string sbrMsg = ViewData["sbrMsg"] as string;

            // getCurId climbs from the clicked anchor to its td and then to the tr to read sno.
            // doAdd passes an empty id with edtype add. doView and doUpdate pass the row's SNO
            // with detail or update. doDelete deletes only after confirmation and reloads on
            // success.
            DefineSection("Scripts", async() => {
WriteLiteral("\r\n    <style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n" +
"    <script type=\"text/javascript\">\r\n" +
"        var typeKey=\"SysUser\";\r\n\r\n\r\n" +
"        function getCurId(obj) {\r\n" +
"            return $(obj).parent().parent().attr('sno');\r\n" +
"        };\r\n" +
"        function doEdit(billId,edtype){\r\n" +
"            location.href=\"UserEdit.aspx?edtype=\"+edtype+\"&id=\"+billId;\r\n" +
"        }\r\n" +
"        function doAdd(){\r\n\r\n" +
" doEdit(\"\",\"add\");\r\n\r\n" +
"           \r\n" +
"        }\r\n" +
"          function doView(obj){\r\n" +
"              var billId=getCurId(obj);\r\n" +
"            doEdit(billId,\"detail\");\r\n" +
"        }\r\n" +
"          function doUpdate(obj){\r\n" +
"              var billId=getCurId(obj);\r\n" +
"            doEdit(billId,\"update\");\r\n" +
"        }\r\n" +
"          function doDelete(obj){\r\n" +
"              zmutil.confirm(\"确定要删除当前数据吗？\",function(){\r\n" +
"               var billId=getCurId(obj);\r\n" +
"               zmutil.deleteData(typeKey,billId,function(obj){\r\n" +
"                   location.reload();\r\n" +
"               });\r\n" +
"              });\r\n" +
"          }\r\n" +
"ManageVue({\r\n" +
"  data() {\r\n" +
"    return {\r\n" +
"\t\t\t\r\n" +
"    }\r\n\r\n" +
"  },\r\n\r\n\r\n" +
"\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n" +
"\r\n\t\tmethods: {\r\n    \r\n  }\r\n});\r\n\r\n    </script>\r\n");
            }
            );
// The Add button calls doAdd, which goes to UserEdit.aspx with edtype=add and an empty id.
WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button" +
"-list-right\">\r\n\r\n");
WriteLiteral("\r\n                        <el-button type=\"primary\" class=\"do-add\" onclick=\"doAdd()" +
"\">\r\n                        ");
                    Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Add_New"));
WriteLiteral("\r\n                        </el-button>\r\n" +
"                   </el-button-group>\r\n" +
"  </el-col>\r\n" +
"</el-row>\r\n" +
"<div class=\"row wrapper wrapper-content\">  \r\n" +
"    <div  class=\"ibox-content form-horizontal\">\r\n" +
"    <div class=\"table-responsive\">\r\n" +
"    <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n" +
"  <tr>\r\n" +
"           ");
// The header cells must stay in the same order as the row cells below: operate, user ID, name,
// super user, ACV, remark and update time.
WriteLiteral("\r\n <td style=\"width:20% \">\r\n\t\t\t\t");
           Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Operate"));
WriteLiteral("\r\n\t\t\t</td> ");
WriteLiteral("\r\n <td style=\"width:15% \">\r\n\t\t\t\t");
           Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_User_ID"));
WriteLiteral("\r\n\t\t\t</td> ");
WriteLiteral("\r\n <td style=\"width:15% \">\r\n\t\t\t\t");
           Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_User_Name"));
WriteLiteral("\r\n\t\t\t</td> ");
WriteLiteral("\r\n <td style=\"width:10% \">\r\n\t\t\t\t");
           Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Suppper_User"));
WriteLiteral("\r\n\t\t\t</td> ");
WriteLiteral("\r\n <td style=\"width:10% \">\r\n\t\t\t\t");
           Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_ACV"));
WriteLiteral("\r\n\t\t\t</td> ");
WriteLiteral("\r\n <td style=\"width:20% \">\r\n\t\t\t\t");
           Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Remark"));
WriteLiteral("\r\n\t\t\t</td> ");
WriteLiteral("\r\n <td style=\"width:15% \">\r\n\t\t\t\t");
           Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Update_Time"));
WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");
                if (listData != null)
                {
                    foreach (var data in listData)
                    {

WriteLiteral("                    <tr");
// Single-quoted sno carrying SNO, the id that getCurId returns for View, Edit and Delete.
BeginWriteAttribute("sno", " sno='", 3209, "'", 3228, 1);
WriteAttributeValue("", 3215, data.SNO, 3215, 13, false);
EndWriteAttribute();
WriteLiteral(">\r\n                       ");
WriteLiteral("\r\n <td>\r\n\t\t\t\t<a href=\"javascript:void(0)\" onclick=\"doView(this)\">\r\n                    " +
"            ");
               Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_View"));
WriteLiteral("</a>\r\n                            | <a href=\"javascript:void(0)\" onclick=\"doUpdate(t" +
"his)\">\r\n                                ");
                           Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Edit"));
WriteLiteral("</a>\r\n                            ");
                       // Html.Raw keeps the anchor markup from being escaped. When IsSuper is true
                       // it writes an empty string, so super users can be viewed and edited but
                       // show no delete link. Otherwise it writes a separator and a doDelete link
                       // with a localized caption.
                       Write(Html.Raw(data.IsSuper?"":"| <a href=\"javascript:void(0)\" onclick=\"doDelete(this)\">"+QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Delete")+"</a>"));
WriteLiteral("\r\n\t\t\t</td> ");
WriteLiteral("\r\n <td>\r\n\t\t\t\t");
           Write(data.UserID);
WriteLiteral("\r\n\t\t\t</td> ");
WriteLiteral("\r\n <td>\r\n\t\t\t\t");
           Write(data.Name);
WriteLiteral("\r\n\t\t\t</td> ");
WriteLiteral("\r\n <td>\r\n\t\t\t\t");
           // IsSuper and IsEnabled are written as their plain values, without localization.
           Write(data.IsSuper);
WriteLiteral("\r\n\t\t\t</td> ");
WriteLiteral("\r\n <td>\r\n\t\t\t\t");
           Write(data.IsEnabled);
WriteLiteral("\r\n\t\t\t</td> ");
WriteLiteral("\r\n <td>\r\n\t\t\t\t");
           Write(data.Remark);
WriteLiteral("\r\n\t\t\t</td> ");
WriteLiteral("\r\n <td>\r\n\t\t\t\t");
           Write(data.EDT);
WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");
                    }
                }
                else
                {

// Shown only when listData is null; an empty list leaves just the header row. A colspan of 20
// covers all seven columns.
WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        ");
                   Write(sbrMsg);
WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");
                }

WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");
        }
    }
}
#pragma warning restore 1591
