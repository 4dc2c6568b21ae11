/*
 * Lists the tab records of one form, taken from ViewData listData, as a table with view, edit and
 * delete links on each row, plus an add button. Each row carries its record key in an sno
 * attribute, and the inline script reads that key back from the clicked link. The script then
 * opens FormTabEdit.aspx in detail or update mode, or deletes the record through zmutil under the
 * type key SysSetFormTab. The form key pid goes into the script so that new tabs are created under
 * it.
 */
using QuanoTec.Sys.Resources;
using QuanoTec.Util;
using System.Collections.Generic;
using System.Web;
using System.Data;
using System.Threading.Tasks;
using QuanoTec.Sys.Model;
using QuanoTec.Toolkit;
namespace QuanoTec.StartViews
{
public  class Form_FormTab : RazorViewBase<object>
    {
public override async Task ExecuteAsync()
 {
    
            ViewData["Title"]="表单标签";


          
            ViewData["MenuKey"]="Form";

          

   Layout = "../Shared/_Manage.cshtml"


   ;

   string by = ViewData["CultureTag"] as string;
   var pid=ViewData["pid"] as  string;
 // A null list shows the message row below, while an empty list shows only the header row; id
 // holds the sbrMsg entry, which is printed in that message row.
 List<SysSetFormTab> list=ViewData["listData"] as List<SysSetFormTab>;
  var id = ViewData["sbrMsg"] as string;

            DefineSection("Scripts",async() => {
WriteLiteral(@"
    <style type=""text/css"">


    </style>
    <script type=""text/javascript"">
        var typeKey=""SysSetFormTab"";

var pid =""");
     // pid becomes a JavaScript string literal; null or empty gives an empty string, which doAdd
     // then sends as an empty pid.
     Write(HttpUtility.JavaScriptStringEncode(string.IsNullOrEmpty(pid)?"":pid));
// getCurId climbs two parents from the clicked link, through the td to the tr, so each link must
// sit directly in a cell of the row that carries sno. View and update links pass only the record
// id, and the edit page recovers the form key from the loaded record's FormSNO. Delete asks for
// confirmation first and reloads the page after zmutil.deleteData calls back.
WriteLiteral(@""";

        function getCurId(obj) {
            return $(obj).parent().parent().attr('sno');
        };
        function doEdit(billId,edtype){
            location.href=""FormTabEdit.aspx?edtype=""+edtype+""&id=""+billId;
        }
        function doAdd(){

 location.href=""FormTabEdit.aspx?edtype=add&pid=""+pid;

           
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
				



		method");
WriteLiteral("s: {\r\n    \r\n  }\r\n});\r\n\r\n    </script>\r\n");
            });

WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n\r\n                        <el-button type=\"primary\" class=\"do-a" +
"dd\" onclick=\"doAdd()\">\r\n                        ");
                    Write(QuanoTec.Sys.Resources.Lang.GetString(by,"_Add_New"));
WriteLiteral("\r\n                        </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n<div" +
" class=\"row wrapper wrapper-content\">  \r\n    <div  class=\"ibox-content form-horizon" +
"tal\">\r\n    <div class=\"table-responsive\">\r\n    <table  class=\"table table-bordered tab" +
"le-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n  <tr>\r\n           \r\n <td style=\"wi" +
"dth:20% \">\r\n\t\t\t\t");
           Write(QuanoTec.Sys.Resources.Lang.GetString(by,"_Operate"));
WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
           Write(QuanoTec.Sys.Resources.Lang.GetString(by,"_Tab_Name"));
WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:40% \">\r\n\t\t\t\t");
           Write(QuanoTec.Sys.Resources.Lang.GetString(by,"_URL"));
WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:5% \">\r\n\t\t\t\t");
           Write(QuanoTec.Sys.Resources.Lang.GetString(by,"_RNO"));
WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:10% \">\r\n\t\t\t\t");
           Write(QuanoTec.Sys.Resources.Lang.GetString(by,"_Remark"));
WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t");
           Write(QuanoTec.Sys.Resources.Lang.GetString(by,"_Update_Time"));
WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");
         if (list != null)
        {
            foreach (var item in list)
            {
WriteLiteral("                    <tr");
// getCurId reads this sno attribute, so every row needs it for its view, edit and delete links to
// send a record id.
BeginWriteAttribute("sno", " sno='", 3226, "'", 3245, 1);
WriteAttributeValue("", 3232, item.SNO, 3232, 13, false);
            EndWriteAttribute();
            WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t<a href=\"javascript:void(0)\" onclick" +
"=\"doView(this)\">\r\n                                ");
                           Write(QuanoTec.Sys.Resources.Lang.GetString(by,"_View"));
WriteLiteral(@"
                            </a>
                            | <a href=""javascript:void(0)"" onclick=""doUpdate(this)"">
                                ");
                           Write(QuanoTec.Sys.Resources.Lang.GetString(by,"_Edit"));
WriteLiteral(@"
                            </a>
                            |
                            <a href=""javascript:void(0)"" onclick=""doDelete(this)"">
                                ");
                           Write(QuanoTec.Sys.Resources.Lang.GetString(by,"_Delete"));
WriteLiteral("\r\n                            </a>\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
           Write(item.Name);
WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
           Write(item.URL);
WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
           Write(item.RowNo);
WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
           Write(item.Remark);
WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
           Write(item.EDT);
WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");
            }
        }
        else
        {
// colspan 20 is wider than the six header columns, so the message cell covers the whole row.
WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        ");
                   Write(id);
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
