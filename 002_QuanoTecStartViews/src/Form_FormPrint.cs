/*
 * Renders the list page for SysSetFormPrintPage records inside the _Manage layout. ExecuteAsync
 * reads the culture tag, pid, the row list and a message from ViewData, registers a Scripts
 * section, then writes a toolbar and a table with one row per record. Each row stores its SNO in
 * an sno attribute. The script's getCurId reads that attribute back, so view and edit can navigate
 * to FormPrintEdit.aspx and delete can call zmutil.deleteData with the right key. When the list is
 * null, the table shows the ViewData message in place of rows.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.Encodings.Web;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
namespace QuanoTec.StartViews
{
    public class Form_FormPrint : RazorViewBase<dynamic>
    {
        public override async Task ExecuteAsync()
        {
            // Title and MenuKey are left in ViewData for the _Manage layout, which Razor renders
            // after this view body has run.
            ViewData["Title"] = "表单打印";
            ViewData["MenuKey"] = "Form";
            Layout = "../Shared/_Manage.cshtml";

// Every read uses as, so a missing or differently typed entry gives null rather than throwing. by
// is then passed to Lang.GetString for each label, and a null @do selects the message branch of
// the table.
string by = ViewData["CultureTag"] as string;
string pid = ViewData["pid"] as string;
var @do = ViewData["listData"] as List<QuanoTec.Sys.Model.SysSetFormPrintPage>;
string id = ViewData["sbrMsg"] as string;

            // DefineSection only registers the callback; the layout decides where the script block
            // lands, so the functions it declares exist globally when the onclick handlers in the
            // body fire.
            DefineSection("Scripts", async () => {
            WriteLiteral(@"
    <style type=""text/css"">


    </style>
    <script type=""text/javascript"">
        var typeKey=""SysSetFormPrintPage"";

var pid =""");
// JavaScriptEncoder escapes pid for the double-quoted JS literal it sits in. Html.Raw stops a
// second HTML encoding that would put entities such as &quot; into the script. A null or empty pid
// becomes "", so Add then opens the edit page with an empty pid.
Write(Html.Raw(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(pid)?(""):(pid))));
// getCurId depends on the row markup written below: the link's parent is the td, and that td's
// parent is the tr carrying sno. Wrapping the links in another element would make view, edit and
// delete read an undefined id. After a delete, the page reloads to refresh the table.
WriteLiteral(@""";

        function getCurId(obj) {
            return $(obj).parent().parent().attr('sno');
        };
        function doEdit(billId,edtype){
            location.href=""FormPrintEdit.aspx?edtype=""+edtype+""&id=""+billId;
        }
        function doAdd(){

 location.href=""FormPrintEdit.aspx?edtype=add&pid=""+pid;

           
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
WriteLiteral(@"	methods: {
    
  }
});

    </script>
");
            });
                // The add button calls the global doAdd from the Scripts section. Its label, like
                // every header below, comes from Lang.GetString keyed by by.
                WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n\r\n                        <el-button type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n                        ");
                Write(QuanoTec.Sys.Resources.Lang.GetString(by,"_Add_New"));
                WriteLiteral("\r\n                        </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">  \r\n    <div  class=\"ibox-content form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n    <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n  <tr>\r\n           \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
                Write(QuanoTec.Sys.Resources.Lang.GetString(by,"_Operate"));
                WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
                Write(QuanoTec.Sys.Resources.Lang.GetString(by,"_Print_Page"));
                WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:10% \">\r\n\t\t\t\t");
                Write(QuanoTec.Sys.Resources.Lang.GetString(by,"_RNO"));
                WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
                Write(QuanoTec.Sys.Resources.Lang.GetString(by,"_Remark"));
                WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t");
                Write(QuanoTec.Sys.Resources.Lang.GetString(by,"_Update_Time"));
                WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");
                // Only a null list shows the message row; an empty list writes just the header row
                // with nothing under it.
                if (@do != null)
                {
                    foreach (var @in in @do)
                    {
                WriteLiteral("                    <tr");
                // With SNO "A1" the row opens as <tr sno='A1'>, and clicking its view link runs
                // doView, which navigates to FormPrintEdit.aspx?edtype=detail&id=A1.
                BeginWriteAttribute("sno", " sno='", 3136, "'", 3155, 1);
                WriteAttributeValue("", 3142, @in.SNO, 3142, 13, false);
                EndWriteAttribute();
                WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t<a href=\"javascript:void(0)\" onclick=\"doView(this)\">\r\n                                ");
                Write(QuanoTec.Sys.Resources.Lang.GetString(by,"_View"));
                WriteLiteral("\r\n                            </a>\r\n                            | <a href=\"javascript:void(0)\" onclick=\"doUpdate(this)\">\r\n                                ");
                Write(QuanoTec.Sys.Resources.Lang.GetString(by,"_Edit"));
                WriteLiteral("\r\n                            </a>\r\n                            |\r\n                            <a href=\"javascript:void(0)\" onclick=\"doDelete(this)\">\r\n                                ");
                Write(QuanoTec.Sys.Resources.Lang.GetString(by,"_Delete"));
                WriteLiteral("\r\n                            </a>\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
                // A record without a PrintPage leaves the cell empty instead of throwing on .Name.
                Write(@in.PrintPage!=null?@in.PrintPage.Name:"");
                WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
                Write(@in.RowNo);
                WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
                Write(@in.Remark);
                WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
                Write(@in.EDT);
                WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");
                    }
                }
                else
                {
                // colspan 20 is wider than the five header columns, so the message spans the whole
                // table.
                WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        ");
                Write(id);
                WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");
                }
                WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");
        }
    }
}
