/*
 * Renders the list of button operations that belong to one parent page, identified by pid and
 * ptype, as a table with edit and delete links on each row. ptype picks the parent's caption and
 * the edit page that the parent-detail button opens. The script section receives pid and ptype as
 * strings and builds every navigation URL from them. Each row stores its record key in a sno
 * attribute, which the row links read back through getCurId. When listData is missing, the table
 * shows sbrMsg in a single wide row instead.
 */
using System.Collections.Generic;
using System.Text;
using QuanoTec.Sys.Model;
using QuanoTec.Util;
using System.Threading.Tasks;
namespace QuanoTec.StartViews
{
    public class Operate_Operate : RazorViewBase<object>
    {
        public override async Task ExecuteAsync()
        {
            this.ViewData["Title"] = "按钮操作";
            this.ViewData["MenuKey"] = "Operate";
            this.Layout = "../Shared/_Manage.cshtml";

            var cultureTag = this.ViewData["CultureTag"] as string;
            var pid = this.ViewData["pid"] as string;
            var ptype = this.ViewData["ptype"] as string;
            // Any ptype other than "report" or "free", including null, falls back to the form
            // caption and FormEdit. For example, ptype "report" makes doParentView open
            // ReportEdit.aspx.
            var ptypeDoName = "表单";
            var ptypeEdit = "FormEdit";
            if (ptype == "report")
            {
                ptypeDoName = "报表";
                ptypeEdit = "ReportEdit";
            }
            else if (ptype == "free")
            {
                ptypeDoName = "自由页面";
                ptypeEdit = "FreePageEdit";
            }

            // listData is null when ViewData lacks it or holds another type. An empty list renders
            // only the header row, not sbrMsg.
            var listData = this.ViewData["listData"] as List<QuanoTec.Sys.Model.SysOperate>;
            var sbrMsg = this.ViewData["sbrMsg"] as string;

    DefineSection("Scripts", async delegate
    {

// typeKey names the record type that zmutil.deleteData acts on.
WriteLiteral("\r\n    <style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r" +
"\n        var typeKey=\"SysOperate\";\r\n        var pid =\"");

            Write(string.IsNullOrEmpty(pid)?"":pid);

WriteLiteral("\";\r\n        var ptype =\"");

              Write(string.IsNullOrEmpty(ptype)?"":ptype);

// getCurId climbs two parents from the clicked link, the td and then the tr, to read sno, so it
// depends on the links sitting directly inside a cell of a row that carries that attribute. doEdit
// passes ptype and edtype but not pid, while doAdd and the template pages pass pid.
WriteLiteral("\";\r\n\r\n        function getCurId(obj) {\r\n            return $(obj).parent().parent().attr('sno');\r\n        };\r\n        function doEdit(billId,edtype){\r\n            location.href=\"OperateEdit.aspx?ptype=\"+ptype+\"&edtype=\"+edtype+\"&id=\"+billId;\r\n        }\r\n        function doAdd(){\r\n\r\n            location.href=\"OperateEdit.aspx?ptype=\"+ptype+\"&edtype=add&pid=\"+pid;\r\n           \r\n        }\r\n        function doTeplateAdd() {\r\n\r\n            location.href = \"OperateFastCreate.aspx?ptype=\" + ptype + \"&edtype=add&pid=\" + pid;\r\n\r\n        }\r\n        function doMutiTeplateAdd() {\r\n            location.href = \"OperateFastSelectType.aspx?ptype=\" + ptype + \"&edtype=add&pid=\" + pid;\r\n        }\r\n\r\n        \r\n        function doParentView(obj) {\r\n            location.href = \"");

                       // ptypeEdit is the only server value inside doParentView, which opens the
                       // parent in detail mode with pid as its id.
                       Write(ptypeEdit);

// doDelete asks for confirmation first and reloads the page only after deleteData calls back.
WriteLiteral(".aspx?ptype=\" + ptype + \"&edtype=detail&id=\" + pid;\r\n        }\r\n        \r\n        \r" +
"\n          function doView(obj){\r\n              var billId=getCurId(obj);\r\n      " +
"      doEdit(billId,\"detail\");\r\n        }\r\n          function doUpdate(obj){\r\n     " +
"         var billId=getCurId(obj);\r\n            doEdit(billId,\"update\");\r\n        }" +
"\r\n          function doDelete(obj){\r\n              zmutil.confirm(\"确定要删除当前数据" +
"吗？\",function(){\r\n               var billId=getCurId(obj);\r\n               zmutil.de" +
"leteData(typeKey,billId,function(obj){\r\n                   location.reload();\r\n     " +
"          });\r\n              });\r\n          }\r\nManageVue({\r\n  data() {\r\n    retur" +
"n {\r\n\t\t\t\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n" +
"\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n  }\r\n});\r\n\r\n    <" +
"/script>\r\n");

        });
            // doParentView is called with no argument; it uses only the pid and ptype script
            // variables.
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n            <el-button  class=\"do-add\" onclick=\"doParentView()\">\r\n                ");

           Write(ptypeDoName);

WriteLiteral("详情\r\n            </el-button>\r\n                        <el-button type=\"primary\"" +
" class=\"do-add\" onclick=\"doAdd()\">\r\n                        ");

                   Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Add_New"));

WriteLiteral("\r\n                        </el-button>\r\n            <el-button type=\"success\" cl" +
"ass=\"do-add\" onclick=\"doMutiTeplateAdd()\">\r\n                            模板创建\r\n    " +
"                    </el-button>\r\n                   </el-button-group>\r\n  </el-col>" +
"\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">  \r\n    <div  class=\"ibox-content" +
" form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n    <table  class=\"table table" +
"-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n  <tr>\r\n           " +
"\r\n <td style=\"width:20% \">\r\n\t\t\t\t");

           Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Operate"));

WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t操作代码\r\n\t\t\t</td> \r\n <td style=\"width:30% \">\r\n\t\t\t\t显示名称\r\n\t\t\t</td> \r\n <td style=\"width:5% \">\r\n\t\t\t\t");

           Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_RNO"));

WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:10% \">\r\n\t\t\t\t");

           Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Remark"));

WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t");

           Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Update_Time"));

WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");

         if (listData != null)
        {
             foreach (var data in listData)
            {

WriteLiteral("                    <tr");

// sno holds data.SNO so that the row's edit and delete links can find the record.
BeginWriteAttribute("sno", " sno=\'", 4239, "\'", 4258, 1);

WriteAttributeValue("", 4245, data.SNO, 4245, 13, false);

EndWriteAttribute();
// The edit link opens the record through doUpdate, which uses update mode.
WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t<a href=\"javascript:void(0)\" onclick=\"doUp" +
"date(this)\">\r\n                            ");

                       Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Edit"));

WriteLiteral("\r\n                        </a>\r\n                        | <a href=\"javascript:void(0)\" onclick=\"doDelete(this)\">\r\n                            ");

                       Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Delete"));

WriteLiteral("\r\n                        </a>\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");

           Write(data.Name);

WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");

           Write(data.DisplayName);

WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");

           Write(data.RowNo);

WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");

           Write(data.Remark);

WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");

           Write(data.EDT);

WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");

            }

        }
        else
        {

// colspan 20 exceeds the six columns, so the message spans the whole row.
WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                     " +
"   ");

               Write(sbrMsg);

WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");

        }

WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");

        }
    }
}
