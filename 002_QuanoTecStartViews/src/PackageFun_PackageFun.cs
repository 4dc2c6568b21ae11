/*
 * Renders the list of package-function records for one parent record, with per-row edit and delete
 * links plus buttons to view the parent and add a record. ptype chooses the parent's label and its
 * editor page. Each row carries its SNO in a sno attribute, which the row scripts read back to
 * open PackageFunEdit.aspx or to delete through zmutil and reload the page. When no list is
 * supplied, a single message row replaces the records.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QuanoTec.Sys;
using QuanoTec.Toolkit;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
namespace QuanoTec.StartViews
{
    public class PackageFun_PackageFun : RazorViewBase<object>
    {
        public override async Task ExecuteAsync()
        {
            ViewData["Title"] = "模板包功能";
            ViewData["MenuKey"] = "PackageFun";
            Layout = "../Shared/_Manage.cshtml";
            string curVueLang = ViewData["CultureTag"] as string;
            string pid = ViewData["pid"] as string;
            string ptype = ViewData["ptype"] as string;
            // Used for any ptype other than report or picklist, including null: the parent is
            // labelled as a form and opened in FormEdit.
            string litem1 = "表单";
            string listData1 = "FormEdit";

            if (ptype == "report") {
                litem1 = "报表";
                listData1 = "ReportEdit";
            }
            else if (ptype == "picklist") {
                litem1 = "字典";
                listData1 = "PickListEdit";
            }
            // A missing entry, or one of another type, yields null, and the table then shows
            // sbrMsg instead of rows.
            List<SysPackageFun> id = ViewData["listData"] as List<SysPackageFun>;
        
            string sbrMsg = ViewData["sbrMsg"] as string;
DefineSection("Scripts", async()=>{
WriteLiteral("\r\n    <style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n        var typeKey=\"SysPackageFun\";\r\n\r\nvar pid =\"");
// Null or empty pid and ptype are written as empty strings inside the JavaScript quotes.
Write(string.IsNullOrEmpty(pid) ? "" : pid);
WriteLiteral("\";\r\nvar ptype =\"");
Write(string.IsNullOrEmpty(ptype) ? "" : ptype);
// getCurId climbs from the clicked link to its td and then its tr, so each action link must sit
// directly inside its cell. Editing passes the record id and an edit mode, while adding passes the
// parent pid.
WriteLiteral("\";\r\n\r\n        function getCurId(obj) {\r\n            return $(obj).parent().parent().attr(\'sno\');\r\n        };\r\n        function doEdit(billId,edtype){\r\n            location.href=\"PackageFunEdit.aspx?ptype=\"+ptype+\"&edtype=\"+edtype+\"&id=\"+billId;\r\n        }\r\n        function doAdd(){\r\n\r\n location.href=\"PackageFunEdit.aspx?ptype=\"+ptype+\"&edtype=add&pid=\"+pid;\r\n\r\n           \r\n        }\r\n        function doParentView(obj) {\r\n            location.href = \"");
Write(listData1);
// doParentView opens the parent in detail mode using pid: for example, ptype report goes to
// ReportEdit.aspx.
WriteLiteral(".aspx?ptype=\" + ptype + \"&edtype=detail&id=\" + pid;\r\n        }\r\n\r\n        function doView(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"detail\");\r\n        }\r\n          function doUpdate(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"update\");\r\n        }\r\n          function doDelete(obj){\r\n              zmutil.confirm(\"确定要删除当前数据吗？\",function(){\r\n               var billId=getCurId(obj);\r\n               zmutil.deleteData(typeKey,billId,function(obj){\r\n                   location.reload();\r\n               });\r\n              });\r\n          }\r\nManageVue({\r\n  data() {\r\n    return {\r\n\t\t\tshowCreateBtn:");
// The cast needs showCreateBtn to be set to a bool, since null or another type throws here.
Write((bool)ViewData["showCreateBtn"] ? "true": "false");
WriteLiteral("\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n  }\r\n});\r\n\r\n    </script>\r\n");
});

WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n            <el-button class=\"do-add\" onclick=\"doParentView()\">\r\n                ");
Write(litem1);
WriteLiteral("详情\r\n            </el-button>\r\n\r\n                        <el-button v-show=\"showCreateBtn\" type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n                        ");
Write(Lang.GetString(curVueLang, "_Add_New"));
WriteLiteral("\r\n                        </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">  \r\n    <div  class=\"ibox-content form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n    <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n  <tr>\r\n           \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
Write(Lang.GetString(curVueLang, "_Operate"));
WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t名称\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t备注\r\n\t\t\t</td> \r\n <td style=\"width:5% \">\r\n\t\t\t\t");
Write(Lang.GetString(curVueLang, "_RNO"));
WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t");
Write(Lang.GetString(curVueLang, "_Update_Time"));
WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");
// An empty but non-null list renders only the header row, with no message.
if (id!=null) {
foreach(SysPackageFun item in id) { 
WriteLiteral("                    <tr");
// Each row's sno attribute holds item.SNO, which getCurId reads to find the record for edit and
// delete.
BeginWriteAttribute("sno", " sno=\'", 3709, "\'", 3728, 1);
WriteAttributeValue("", 3715, item.SNO, 3715, 13, false);
EndWriteAttribute();
WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t<a href=\"javascript:void(0)\" onclick=\"doUpdate(this)\">\r\n                            ");
Write(Lang.GetString(curVueLang, "_Edit"));
WriteLiteral("\r\n                        </a>\r\n                        | <a href=\"javascript:void(0)\" onclick=\"doDelete(this)\">\r\n                            ");
Write(Lang.GetString(curVueLang, "_Delete"));
WriteLiteral("\r\n                        </a>\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
Write(item.Name);
WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
Write(item.Remark);
WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
Write(item.RowNo);
WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
Write(item.EDT);
WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");
 } 
} else { 
WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        ");
Write(sbrMsg);
WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");
} 
WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");
        }
    }
}
