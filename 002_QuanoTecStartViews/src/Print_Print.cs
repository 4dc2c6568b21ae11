/*
 * Renders the management page that lists the print layouts (`SysPrintSet` records) belonging to
 * one parent form, report or free controller. The parent is identified by `pid` and its kind by
 * `ptype`, both taken from `ViewData`. The table body is built in C#, and each row's `sno`
 * attribute carries that record's id. The emitted script section reads the id back from the
 * clicked link's row and navigates to the edit or design pages, or calls `zmutil` to delete or
 * copy the record and then reloads the page.
 */
namespace QuanoTec.StartViews
{
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using QuanoTec.Sys;


using System.Linq.Expressions;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
using ZmUtil=QuanoTec.Sys.Resources.Lang;
public class Print_Print : RazorViewBase<object>
{
public override async Task ExecuteAsync()
{
ViewData["Title"] = "打印";
ViewData["MenuKey"] = "Print";
// Each `as` cast yields null when the key is absent or holds another type, so every later use
// copes with null values.
var cultureTag=ViewData["CultureTag"] as string;
var listData=ViewData["listData"] as List<SysPrintSet>;
var sbrMsg=ViewData["sbrMsg"] as string;
var pid=ViewData["pid"] as string;
var ptype=ViewData["ptype"] as string;
// Defaults describe a form parent. Only the exact strings `"report"` and `"free"` switch the label
// and target page. For example, `ptype="report"` gives `pageName="ReportEdit"`, while null or
// `"Form"` keeps `"FormEdit"`.
string doname="表单";
string pageName="FormEdit";
if(ptype=="report"){
 doname="报表";
  pageName="ReportEdit";
}
else if(ptype=="free"){
 doname="自由控制器";
  pageName="FreeControllerEdit";
}
this.Layout = "../Shared/_Manage.cshtml";
DefineSection("Scripts", async delegate() {
WriteLiteral(@"
    <style type=""text/css"">
    </style>
    <script type=""text/javascript"">
        var typeKey=""SysPrintSet"";

        var pid =""");
// Null or empty `pid`/`ptype` become empty JavaScript strings, so the navigation URLs still form,
// just with blank values.
Write(string.IsNullOrEmpty(pid)?"":pid);
WriteLiteral("\";\r\n        var ptype =\"");
Write(string.IsNullOrEmpty(ptype)?"":ptype);
// `getCurId` climbs two parents from the clicked anchor (a, then td, then tr) to read `sno`. It
// therefore depends on each action link sitting directly inside a cell of the row. `doEdit` and
// `doAdd` pass `ptype` and `pid` on to `PrintEdit.aspx` so the edit page keeps the parent context.
WriteLiteral("\";\r\n\r\n        function getCurId(obj) {\r\n            return $(obj).parent().parent().attr(\'sno\');\r\n        };\r\n        function doEdit(billId,edtype){\r\n\r\n            location.href=\"PrintEdit.aspx?ptype=\"+ptype+\"&edtype=\"+edtype+\"&pid=\"+pid+\"&id=\"+billId;\r\n        }\r\n        function doAdd(){\r\n\r\n             location.href=\"PrintEdit.aspx?ptype=\"+ptype+\"&edtype=add&pid=\"+pid;\r\n        }\r\n        function doParentView(obj) {\r\n            location.href = \"");
Write(pageName);
// The parent link goes to the page chosen by `ptype`, opened in detail mode with `pid` as its id.
// `doCopy` overwrites the copy dialog's `SNO` with the current row id before posting `copyData`.
WriteLiteral(@".aspx?ptype="" + ptype + ""&edtype=detail&id="" + pid;
        }
          function doView(obj){
              var billId=getCurId(obj);
            doEdit(billId,""detail"");
        }
          function doDesign(obj){
             var billId=getCurId(obj);
            location.href=""PrintDesign.aspx?id=""+billId;
          }

          function doUpdate(obj){
              var billId=getCurId(obj);
            doEdit(billId,""update"");
        }
          function doDelete(obj){
              zmutil.confirm(""确定要删除当前数据吗？"",function(){
               var billId=getCurId(obj);
               zmutil.deleteData(typeKey,billId,function(obj){
                   location.reload();
               });
              });
          }

			  function doCopy(obj) {
                var billId = getCurId(obj);
                zmutil.showCopyWin(function (retdata) {
                    var data = retdata;
                    data[""SNO""] = billId;
                    data[""Remark""] = retdata[""Remark""];
                    zmutil.postJson(typeKey, ""copyData"", { }, data, function (obj) {
                        location.reload();
                    });
                });
            }

ManageVue({
  data() {
    return {
			
    }

  },


						mounted(){
							
			

			

						}
						,
				



		methods: {
    
  }
});

    </script>
");
});WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n            <el-button class=\"do-add\" onclick=\"doParentView()\">\r\n                ");
// The button caption is the parent-kind label chosen above, followed by fixed text.
Write(doname);
WriteLiteral("详情\r\n            </el-button>\r\n\r\n                        <el-button type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n                        ");
Write(ZmUtil.GetString( cultureTag,"_Add_New" ));
WriteLiteral("\r\n                        </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">  \r\n    <div  class=\"ibox-content form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n    <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n  <tr>\r\n           \r\n <td style=\"width:15% \">\r\n\t\t\t\t");
Write(ZmUtil.GetString( cultureTag,"_Operate" ));
WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
Write(ZmUtil.GetString( cultureTag,"_Name" ));
WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:5% \">\r\n\t\t\t\t");
Write(ZmUtil.GetString( cultureTag,"_Width" ));
WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:5% \">\r\n\t\t\t\t");
Write(ZmUtil.GetString( cultureTag,"_Height" ));
WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t标题\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t");
Write(ZmUtil.GetString( cultureTag,"_Update_Time" ));
WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");
// A null list shows the single message row. An empty but non-null list renders only the header
// row, with no message.
if (listData!=null)
{
foreach(var obj in listData){
WriteLiteral("                    <tr");
// Writes the record's `SNO` as the row's `sno` attribute, which is the value every row action
// sends to the server.
BeginWriteAttribute("sno", " sno=\'", 4446, "\'", 4465, 1);
WriteAttributeValue("", 4452, obj.SNO, 4452, 13, false);
EndWriteAttribute();
// The Edit, Design, Delete and Copy links each pass `this`, so the handlers can find the row
// through `getCurId`.
WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t<a href=\"javascript:void(0)\" onclick=\"doUpdate(this)\">\r\n                                ");
Write(ZmUtil.GetString( cultureTag,"_Edit" ));
WriteLiteral("\r\n                            </a>\r\n                            | <a href=\"javascript:void(0)\" onclick=\"doDesign(this)\">\r\n                                打印设计\r\n                            </a>\r\n                            | <a href=\"javascript:void(0)\" onclick=\"doDelete(this)\">\r\n                                ");
Write(ZmUtil.GetString( cultureTag,"_Delete" ));
WriteLiteral("\r\n                            </a>\r\n                            | <a href=\"javascript:void(0)\" onclick=\"doCopy(this)\">\r\n                                ");
Write(ZmUtil.GetString( cultureTag,"_Copy" ));
WriteLiteral("\r\n                            </a>\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
Write(obj.Name);
WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
Write(obj.Width);
WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
Write(obj.Height);
WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n                                    ");
Write(obj.Alias);
WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
Write(obj.EDT);
WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");
}
}
else
{
// `colspan` 20 exceeds the six header columns, so the message spans the whole table width.
WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        ");
Write(sbrMsg);
WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");


}
WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");
}
}
}
