/*
 * Renders the list of conditions that belong to one parent form, report or dictionary, identified
 * by the pid and ptype view-data values. It reads its inputs from ViewData and picks the parent
 * label and edit page from ptype. It then emits a Scripts section whose client functions open
 * SetConditionEdit.aspx or delete a row, followed by a table with one row per SysSetCondition.
 * Each row carries its SNO in an sno attribute, which the client-side getCurId reads back so the
 * edit and delete links know which record to act on.
 */
namespace QuanoTec.StartViews{using System;
using System.Collections.Generic; 
using QuanoTec.Sys.Resources;
using QuanoTec.Util;
public class SetCondition_SetCondition : RazorViewBase<object> {
public override async System.Threading.Tasks.Task ExecuteAsync() {
        ViewData["Title"] = "条件";
        ViewData["MenuKey"] = "SetCondition";  
    Layout = "../Shared/_Manage.cshtml";
var by=ViewData["CultureTag"] as string;
var pid=ViewData["pid"] as string;
var ptype=ViewData["ptype"] as string;

// Defaults to the form label and FormEdit page; only the exact values "report" and "picklist"
// switch them, so a null or unknown ptype is treated as a form.
string _do="表单";
string pageName="FormEdit";
if(ptype=="report")
{
_do="报表";
pageName="ReportEdit";
}
else if(ptype=="picklist")
{
_do="字典";
pageName="PickListEdit";
}
// A null list, whether missing or of another type, renders the sbrMsg row instead. An empty list
// renders only the header row.
var listData=ViewData["listData"] as List<QuanoTec.Sys.Model.SysSetCondition>; 
     var sbrMsg=ViewData["sbrMsg"] as string;

DefineSection("Scripts", async () => { 
WriteLiteral(@"
    <style type=""text/css"">


    </style>
    <script type=""text/javascript"">
        var typeKey=""SysSetCondition"";

var pid =""");
// Null or empty pid and ptype become empty JavaScript strings, so the generated script stays valid
// even when they were not supplied.
Write(string.IsNullOrEmpty(pid)?"":pid);
WriteLiteral("\";\r\nvar ptype =\"");
Write(string.IsNullOrEmpty(ptype)?"":ptype);
// getCurId climbs from the clicked link to its td and then its tr to read sno. doAdd passes pid so
// the new condition gets this parent, while doEdit passes the row id.
WriteLiteral("\";\r\n\r\n        function getCurId(obj) {\r\n            return $(obj).parent().parent().attr(\'sno\');\r\n        };\r\n        function doEdit(billId,edtype){\r\n            location.href=\"SetConditionEdit.aspx?ptype=\"+ptype+\"&edtype=\"+edtype+\"&id=\"+billId;\r\n        }\r\n        function doAdd(){\r\n\r\n location.href=\"SetConditionEdit.aspx?ptype=\"+ptype+\"&edtype=add&pid=\"+pid;\r\n\r\n           \r\n        }\r\n        function doParentView(obj) {\r\n            location.href = \"");
Write(pageName);
WriteLiteral(".aspx?ptype=\" + ptype + \"&edtype=detail&id=\" + pid;\r\n        }\r\n\r\n        function doView(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"detail\");\r\n        }\r\n          function doUpdate(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"update\");\r\n        }\r\n          function doDelete(obj){\r\n              zmutil.confirm(\"确定要删除当前数据吗？\",function(){\r\n               var billId=getCurId(obj);\r\n               zmutil.deleteData(typeKey,billId,function(obj){\r\n                   location.reload();\r\n               });\r\n              });\r\n          }\r\nManageVue({\r\n  data() {\r\n    return {\r\n\t\t\tshowCreateBtn:");
// The view data entry must hold a bool; a missing entry makes the unboxing cast throw before the
// page renders.
Write((bool)ViewData["showCreateBtn"]?"true":"false");
WriteLiteral("\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n  }\r\n});\r\n\r\n    </script>\r\n"); 
}); 
WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n            <el-button class=\"do-add\" onclick=\"doParentView()\">\r\n                ");
Write(_do);
WriteLiteral("详情\r\n            </el-button>\r\n\r\n                        <el-button v-show=\"showCreateBtn\" type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n                        ");
Write(Lang.GetString(by,"_Add_New"));
WriteLiteral(@"
                        </el-button>
                   </el-button-group>
  </el-col>
</el-row>
<div class=""row wrapper wrapper-content"">  
    <div  class=""ibox-content form-horizontal"">
    <div class=""table-responsive"">
    <table  class=""table table-bordered table-hover"" border=""0"" cellpadding=""2"" cellspacing=""1"">
  <tr>
           
 <td style=""width:20% "">
				");
Write(Lang.GetString(by,"_Operate"));
WriteLiteral(@"
			</td> 
 <td style=""width:20% "">
				名称
			</td> 
 <td style=""width:20% "">
				备注
			</td> 
 <td style=""width:5% "">
				");
Write(Lang.GetString(by,"_RNO"));
WriteLiteral(@"
			</td> 
 <td style=""width:15% "">
				");
Write(Lang.GetString(by,"_Update_Time"));
WriteLiteral(@"
			</td> 

        </tr>
");
// Takes the branch whenever the list is non-null, so an empty result shows column headers with no
// rows and no message.
if(listData!=null)
{
foreach(var item in listData){ 
WriteLiteral("                    <tr");
// The sno value written here is the only link between a table row and its record for the client
// edit and delete functions.
BeginWriteAttribute("sno", " sno='", 3720, "'", 3739, 1);
WriteAttributeValue("", 3726, item.SNO, 3726, 13, false);
EndWriteAttribute();
WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t<a href=\"javascript:void(0)\" onclick=\"doUpdate(this)\">\r\n                            ");
Write(Lang.GetString(by,"_Edit"));
WriteLiteral("\r\n                        </a>\r\n                        | <a href=\"javascript:void(0)\" onclick=\"doDelete(this)\">\r\n                            ");
Write(Lang.GetString(by,"_Delete"));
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
}
else
{
// colspan 20 is wider than the five header columns, which makes the message cell cover the whole
// row.
WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        ");
Write(sbrMsg);
WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");
}
WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");
}
}}
