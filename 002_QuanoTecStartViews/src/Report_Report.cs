/*
 * Renders the report management list page inside the _Manage layout. The culture tag, a list of
 * SysReportMain and a fallback message come from ViewData. A Scripts section adds browser
 * handlers, and the body writes a table with one row per report, each tagged with its SNO. Every
 * row action reads that SNO from the row and then either opens another page with it or calls
 * zmutil to delete or copy the report, reloading afterwards. When no list was supplied, the table
 * instead shows a single row holding sbrMsg.
 */
using System.Collections.Generic;
using QuanoTec.Sys;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;

namespace QuanoTec.StartViews
{
    public class Report_Report : RazorViewBase<object>
    {
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
 
// The title is a fixed string here, while the column headers and most action labels are looked up
// through Lang.
ViewData["Title"] = "报表";
		ViewData["MenuKey"] = "Report";
    
    Layout = "../Shared/_Manage.cshtml";
    
// The `as` cast gives null rather than throwing when the entry is missing or not a string; the
// value is then passed to every Lang.GetString call.
string cultureTag = ViewData["CultureTag"] as string;

// Null here, whether the entry is missing or has another type, selects the else branch that prints
// sbrMsg; an empty list instead renders only the header row with no message.
List<SysReportMain> listData=ViewData["listData"] as List<SysReportMain>;
string sbrMsg=ViewData["sbrMsg"] as string;



        // The section is registered rather than written in place, so its delegate runs when the
        // layout renders the Scripts section.
        DefineSection("Scripts",async delegate
        {
// getCurId climbs from the clicked link to its td and then to the tr, so each action link must sit
// directly in a cell of a row carrying sno. doAdd reuses doEdit with an empty id and edtype add.
WriteLiteral("\r\n    <style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n        var typeKey=\"SysReportMain\";\r\n\r\n\r\n        function getCurId(obj) {\r\n            return $(obj).parent().parent().attr(\'sno\');\r\n        };\r\n        function doEdit(billId,edtype){\r\n            location.href=\"ReportEdit.aspx?edtype=\"+edtype+\"&id=\"+billId;\r\n        }\r\n        function doAdd(){\r\n\r\n doEdit(\"\",\"add\");\r\n\r\n           \r\n        }\r\n          function doView(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"detail\");\r\n        }\r\n          function doUpdate(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"update\");\r\n        }\r\n          function doDelete(obj){\r\n              zmutil.confirm(\"确定要删除当前数据吗？\",function(){\r\n               var billId=getCurId(obj);\r\n               zmutil.deleteData(typeKey,billId,function(obj){\r\n                   location.reload();\r\n               });\r\n              });\r\n          }\r\n\r\n\t\t\t  function doCopy(obj) {\r\n                var bil");
// The previous literal ends partway through an identifier and this one continues it; both halves
// must be kept together. doCopy sets the source SNO on the copy window's result and copies its
// Remark into Alias before posting to copyReportData.
WriteLiteral("lId = getCurId(obj);\r\n                zmutil.showCopyWin(function (retdata) {\r\n                    var data = retdata;\r\n                    data[\"SNO\"] = billId;\r\n                    data[\"Alias\"] = retdata[\"Remark\"];\r\n                    zmutil.postJson(typeKey, \"copyReportData\", { }, data, function (obj) {\r\n                        location.reload();\r\n                    });\r\n                });\r\n            }\r\n\r\n\r\n\r\n        //字段\r\n        function doReportField(obj) {\r\n            var billId = getCurId(obj);\r\n            location.href = \"ReportField.aspx?pid=\" + billId;\r\n        }\r\n        //分组\r\n        function doReportGroupBy(obj) {\r\n            var billId = getCurId(obj);\r\n            location.href = \"ReportGroupBy.aspx?pid=\" + billId;\r\n        }\r\n            //打印\r\n        function doPrint(obj) {\r\n            var billId = getCurId(obj);\r\n            location.href = \"Print.aspx?ptype=report&pid=\" + billId;\r\n        }\r\n        //嵌套\r\n        function doReportNested(obj) {\r\n            var billId = getCurId(o");
// Print, operate and condition pages also receive ptype=report next to pid. The other helpers pass
// only the row id as pid.
WriteLiteral(@"bj);
            location.href = ""ReportNested.aspx?pid="" + billId;
        }
        //图表
        function doReportChart(obj) {
            var billId = getCurId(obj);
            location.href = ""ReportChart.aspx?pid="" + billId;
        }
        //按钮
        function doOperate(obj) {
            var billId = getCurId(obj);
            location.href = ""Operate.aspx?ptype=report&pid="" + billId;
        }
        //条件
        function doSetCondition(obj) {
            var billId = getCurId(obj);
            location.href = ""SetCondition.aspx?ptype=report&pid="" + billId;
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
        });
// The toolbar's only button calls doAdd, which opens the edit page with no id.
WriteLiteral(@"<el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">


                        <el-button type=""primary"" class=""do-add"" onclick=""doAdd()"">
                        ");
            Write(Lang.GetString(cultureTag,"_Add_New"));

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
           
 <td style=""width:15% "">
				");
            Write(Lang.GetString(cultureTag,"_Operate"));

WriteLiteral(@"
			</td> 
 <td style=""width:15% "">
				");
            Write(Lang.GetString(cultureTag,"_Name"));

WriteLiteral(@"
			</td> 
 <td style=""width:20% "">
				标题
			</td> 
 <td style=""width:15% "">
				");
            Write(Lang.GetString(cultureTag,"_Update_Time"));

WriteLiteral(@"
			</td> 

        </tr>
");
            // A non-null list writes one row per item.
            if (listData != null)
            {
                        foreach (SysReportMain obj in listData)
                        {
WriteLiteral("                    <tr");
// getCurId reads this attribute, so the row actions fail for a row that lacks it.
BeginWriteAttribute("sno", " sno='", 4472, "'", 4491, 1);
WriteAttributeValue("", 4478, obj.SNO, 4478, 13, false);
EndWriteAttribute();
// Each link passes itself as `this`, which is the starting point for getCurId.
WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t<a href=\"javascript:void(0)\" onclick=\"doView(this)\">\r\n                                ");
            Write(Lang.GetString(cultureTag,"_View"));

WriteLiteral("\r\n                            </a>\r\n                            | <a href=\"javascript:void(0)\" onclick=\"doUpdate(this)\">\r\n                                ");
            Write(Lang.GetString(cultureTag,"_Edit"));

WriteLiteral("\r\n                            </a>\r\n                            | <a href=\"javascript:void(0)\" onclick=\"doDelete(this)\">\r\n                                ");
            Write(Lang.GetString(cultureTag,"_Delete"));

WriteLiteral("\r\n                            </a>\r\n                            | <a href=\"javascript:void(0)\" onclick=\"doCopy(this)\">\r\n                                ");
            Write(Lang.GetString(cultureTag,"_Copy"));

// These three labels are literal text, not Lang lookups.
WriteLiteral(@"
                            </a>
                            |<a href=""javascript:void(0)"" onclick=""doOperate(this)"">按钮</a>
                            | <a href=""javascript:void(0)"" onclick=""doSetCondition(this)"">条件</a>
                             | <a href=""javascript:void(0)"" onclick=""doPrint(this)"">
                                打印
                            </a>
                                    | <a");
// The design link is "/" plus the app code, category code, name and "report" joined by "/",
// followed by ".html". For example, A, B and Sales give /A/B/Sales/report.html.
BeginWriteAttribute("href", " href='", 5817, "'", 5965, 2);
WriteAttributeValue("", 5824, "/", 5824, 1, true);
WriteAttributeValue("", 5825, (ZmNameSpace.JoinNotEmpty("/",new string[] {obj.AppCodeIgnoreName, obj.CategoryCodeIgnoreName, obj.Name, "report" })+".html"), 5825, 140, false);
EndWriteAttribute();
WriteLiteral(@" target=""_blank"">设计</a>
			</td> 
 <td>
				");
            // The Name cell is followed by Alias under the literal title header, and then EDT
            // under the update-time header.
            Write(obj.Name);

WriteLiteral(@"
			</td> 
 <td>
				");
            Write(obj.Alias);

WriteLiteral(@"
			</td> 
 <td>
				");
            Write(obj.EDT);

WriteLiteral(@"
			</td> 

                    </tr>
");
                }}
               else{
// A colspan of 20 exceeds the four columns, so the message spans the full row.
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
