/*
 * Renders the list of nested reports attached to one parent report, given by pid in ViewData. The
 * title, menu key and layout are set, a Scripts section with global client actions is registered,
 * and the body writes an add button plus a table. Rows carry their record key in an sno attribute,
 * which view, edit and delete read from the clicked link. View and edit open
 * ReportNestedEdit.aspx; delete calls zmutil.deleteData under the SysReportNested type key. A null
 * list is replaced by one message row.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
using QuanoTec.Toolkit;

namespace QuanoTec.StartViews
{
    public class Report_ReportNested : RazorViewBase<object>
    {
        public override async Task ExecuteAsync()
        {
            ViewData["Title"]="嵌套报表";
           ViewData["MenuKey"]="Report";
           Layout="../Shared/_Manage.cshtml";
// Values come from ViewData through as, so absent or mistyped entries yield null instead of an
// exception.
string cultureTag =ViewData["CultureTag"] as string;
string pid =ViewData["pid"] as string;
List<SysReportNested> listData=ViewData["listData"] as List<SysReportNested>;
string sbrMsg=ViewData["sbrMsg"] as string;
            // Output of this lambda appears where the layout renders the Scripts section, not at
            // this point in the body.
            DefineSection("Scripts", async () =>{
                WriteLiteral(@"
    <style type=""text/css"">


    </style>
    <script type=""text/javascript"">
        var typeKey=""SysReportNested"";

var pid =""" );
                // A null or empty pid becomes an empty string, so doAdd then navigates with pid=
                // left blank. The encoding keeps the value safely inside its quotes.
                WriteLiteral(HttpUtility.JavaScriptStringEncode(string.IsNullOrEmpty(pid)?"":pid));
                // getCurId reads sno from the grandparent of the clicked link, the tr written
                // below, so changing how those links are nested breaks every row action. Deleting
                // asks for confirmation first and reloads the page afterwards to redraw the table
                // from the server.
                WriteLiteral(@""";

        function getCurId(obj) {
            return $(obj).parent().parent().attr('sno');
        };
        function doEdit(billId,edtype){
            location.href=""ReportNestedEdit.aspx?edtype=""+edtype+""&id=""+billId;
        }
        function doAdd(){

location.href=""ReportNestedEdit.aspx?edtype=add&pid=""+pid;

           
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
					

" );
                // No Vue methods are defined, because the page's onclick attributes call the
                // global functions instead.
                WriteLiteral(@"


		methods: {
    
  }
});

    </script>
" );
return;
            });
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n\r\n                        <el-button type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n                        ");
            Write(Lang.GetString(cultureTag,"_Add_New"));
            WriteLiteral("\r\n                        </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">  \r\n    <div  class=\"ibox-content form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n    <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n  <tr>\r\n           \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
            Write(Lang.GetString(cultureTag,"_Operate"));
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
            Write(Lang.GetString(cultureTag,"_Nested_Report"));
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:10% \">\r\n\t\t\t\t");
            Write(Lang.GetString(cultureTag,"_RNO"));
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t");
            Write(Lang.GetString(cultureTag,"_Update_Time"));
            WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");
            // A null listData shows sbrMsg; an empty list renders the header row alone.
            if(listData!=null){
                       foreach (SysReportNested dataItem in listData){
                    WriteLiteral("                    <tr");
                    // The sno attribute carries SNO for getCurId to read back.
                    BeginWriteAttribute("sno", " sno=\'", 3007, "\'", 3026, 1);
                    WriteAttributeValue("", 3013, dataItem.SNO, 3013, 13, false);
                    EndWriteAttribute();
                    WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t<a href=\"javascript:void(0)\" onclick=\"doView(this)\">\r\n                                ");
                    Write(Lang.GetString(cultureTag,"_View"));
                    WriteLiteral("\r\n                            </a>\r\n                            | <a href=\"javascript:void(0)\" onclick=\"doUpdate(this)\">\r\n                                ");
                    Write(Lang.GetString(cultureTag,"_Edit"));
                    WriteLiteral("\r\n                            </a>\r\n                            | <a href=\"javascript:void(0)\" onclick=\"doDelete(this)\">\r\n                                ");
                    Write(Lang.GetString(cultureTag,"_Delete"));
                    WriteLiteral("\r\n                            </a>\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
                    // A missing NestedReport leaves the name cell empty instead of failing.
                    Write(dataItem.NestedReport != null ? dataItem.NestedReport.Name : "");
                    WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
                    Write(dataItem.RowNo);
                    WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
                    Write(dataItem.EDT);
                    WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");
                }
            }else{
                // colspan 20 covers all four columns, so the message spans the row.
                WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        ");
                Write(sbrMsg);
                WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");
            }
            WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");
        }
    }
}
