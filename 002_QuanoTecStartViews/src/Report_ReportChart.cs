/*
 * Renders the list of chart definitions for one report, identified by pid from ViewData, inside
 * the _Manage layout. The Scripts section embeds pid in a JavaScript string so that doAdd can open
 * the chart edit page for that report. View, edit and delete find the chart from the sno attribute
 * on the clicked link's row. A null list shows sbrMsg in a single row instead.
 */
using System.Collections.Generic;
using QuanoTec.Sys;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;

namespace QuanoTec.StartViews
{
    public class Report_ReportChart : RazorViewBase<object>
    {
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
 
ViewData["Title"] = "图表";
		ViewData["MenuKey"] = "Report";
    
    Layout = "../Shared/_Manage.cshtml";
    
string cultureTag = ViewData["CultureTag"] as string;
// Null or empty becomes an empty JavaScript string, so doAdd then sends an empty pid.
string pid=ViewData["pid"] as string;

List<SysReportChart> listData=ViewData["listData"] as List<SysReportChart>;
string sbrMsg=ViewData["sbrMsg"] as string;



        DefineSection("Scripts",async delegate
        {
WriteLiteral("\r\n    <style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n        var typeKey=\"SysReportChart\";\r\n\r\nvar pid =\"");
            // The encoding escapes quotes and backslashes so the value stays inside the
            // surrounding double quotes; for example a"b becomes a\"b.
            WriteLiteral(string.IsNullOrEmpty(pid) ? "" :  System.Web.HttpUtility.JavaScriptStringEncode(pid));
// doAdd passes pid, while view and update go through doEdit with only the chart id.
WriteLiteral(@""";

        function getCurId(obj) {
            return $(obj).parent().parent().attr('sno');
        };
        function doEdit(billId,edtype){
            location.href=""ReportChartEdit.aspx?edtype=""+edtype+""&id=""+billId;
        }
        function doAdd(){

 location.href=""ReportChartEdit.aspx?edtype=add&pid=""+pid;

           
        }
          function doView(obj){
              var billId=getCurId(obj);
            doEdit(billId,""detail"");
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
ManageVue({
  data() {
    return {
			
    }

  },


						mounted(){
							

			

						}
						,
				


");
// This literal continues the ManageVue options object begun in the previous literal.
WriteLiteral(@"
		methods: {
    
  }
});

    </script>
");
        });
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
 <td style=""width:20% "">
				");
            Write(Lang.GetString(cultureTag,"_Name"));

WriteLiteral(@"
			</td> 
 <td style=""width:10% "">
				");
            Write(Lang.GetString(cultureTag,"_Update_Time"));

WriteLiteral(@"
			</td> 

        </tr>
");
            if (listData != null)
            {
                        foreach (SysReportChart obj in listData)
                        {
WriteLiteral("                    <tr");
// The SNO written here is what getCurId returns for this row's actions.
BeginWriteAttribute("sno", " sno='", 2869, "'", 2888, 1);
WriteAttributeValue("", 2875, obj.SNO, 2875, 13, false);
EndWriteAttribute();
WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t<a href=\"javascript:void(0)\" onclick=\"doView(this)\">\r\n                                ");
            Write(Lang.GetString(cultureTag,"_View"));

WriteLiteral("\r\n                            </a>\r\n                            | <a href=\"javascript:void(0)\" onclick=\"doUpdate(this)\">\r\n                                ");
            Write(Lang.GetString(cultureTag,"_Edit"));

WriteLiteral("\r\n                            </a>\r\n                            | <a href=\"javascript:void(0)\" onclick=\"doDelete(this)\">\r\n                                ");
            Write(Lang.GetString(cultureTag,"_Delete"));

WriteLiteral("\r\n                            </a>\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
            // Encoding makes markup characters in the name appear as text; for example, <b> is
            // shown literally.
            Write(System.Web.HttpUtility.HtmlEncode(obj.Name));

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
// A colspan of 20 lets the message cover all three columns.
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
