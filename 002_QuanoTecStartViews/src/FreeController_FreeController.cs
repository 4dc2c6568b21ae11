/*
 * Renders the list page for free controllers as a table. Each row is tagged with its record's SNO
 * in an sno attribute, and the Scripts section's global functions use that attribute to know which
 * record was acted on. Those functions build edit, detail, print, delete and copy actions from
 * that id. They either navigate to FreeControllerEdit.aspx or Print.aspx, or call zmutil services
 * under the type key SysFreeController and then reload the page. When no list is supplied, a
 * single row shows a status message instead.
 */
using QuanoTec.Util;
using QuanoTec.Sys.Resources;
using System.Collections.Generic; 
using QuanoTec.Sys.Model;
using QuanoTec.WebStart.Controllers;
namespace QuanoTec.StartViews
{
    public class FreeController_FreeController : RazorViewBase<object>
    {
        public async override  System.Threading.Tasks.Task ExecuteAsync()
        {
ViewData["Title"]="自由控制器";
ViewData["MenuKey"]="FreeController";
Layout="../Shared/_Manage.cshtml";
string CultureTag=ViewData["CultureTag"] as string;
    			// listData may be null, and that null is what selects the message row at the end
    			// rather than an empty table.
    			var listData = ViewData["listData"] as List<SysFreeController>;
string sbrMsg=ViewData["sbrMsg"] as string;

  
	
  // getCurId walks two parents up from the clicked element to read sno. So any element that calls
  // doView, doUpdate, doDelete, doCopy or doPrint must sit directly inside a cell of a data row.
  // doCopy stamps the source SNO onto the copy window's result and copies its Remark into ALIAS
  // before posting copyData.
  this.DefineSection("Scripts", async() => {
this.WriteLiteral(@"
    <style type=""text/css"">


    </style>
    <script type=""text/javascript"">
        var typeKey=""SysFreeController"";


        function getCurId(obj) {
            return $(obj).parent().parent().attr('sno');
        };
        function doEdit(billId,edtype){
            location.href=""FreeControllerEdit.aspx?edtype=""+edtype+""&id=""+billId;
        }
        function doAdd(){

            doEdit("""",""add"");

           
        }
           //打印
        function doPrint(obj) {
            var billId = getCurId(obj);
            location.href = ""Print.aspx?ptype=free&pid="" + billId;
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

			  function doCopy(obj) {
                var billId = getCurId(obj);
                zmutil.showCopyWin(function (retdata) {
                    var data = retdata;
                    data[""SNO""] = billId;
                    data[""ALIAS""] = retdata[""Remark""];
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
}
            );

// doAdd reuses doEdit with an empty id and edtype "add".
this.WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-l" +
"ist zm-button-list-right\">\r\n\r\n\r\n                        <el-button type=\"primary\" c" +
"lass=\"do-add\" onclick=\"doAdd()\">\r\n                        ");


                                                               this.Write(Lang.GetString(CultureTag , "_Add_New"));

this.WriteLiteral("\r\n                        </el-button>\r\n                   </el-button-group" +
">\r\n  </el-col>\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">  \r\n    <div  class" +
"=\"ibox-content form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n    <table  cl" +
"ass=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r" +
"\n  <tr>\r\n           \r\n <td style=\"width:20% \">\r\n\t\t\t\t");


    this.Write(Lang.GetString(CultureTag , "_Operate"));

this.WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");


    this.Write(Lang.GetString(CultureTag , "_Name"));

this.WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");


    this.Write(Lang.GetString(CultureTag , "_Alias"));

this.WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t业务类别\r\n\t\t\t</td> \r\n <" +
"td style=\"width:15% \">\r\n\t\t\t\t");


    this.Write(Lang.GetString(CultureTag , "_System"));

this.WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t");


    this.Write(Lang.GetString(CultureTag , "_Update_Time"));

this.WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");


// A non-null but empty list renders only the header row, with neither data rows nor the message.
if(listData!=null) {
foreach(var item in listData) {

this.WriteLiteral("                    <tr");

// The sno attribute is the only link between a rendered row and its record on the client, so
// getCurId depends on it.
BeginWriteAttribute("sno", " sno='", 3706, "'", 3725, 1);

            this.WriteLiteral(" sno='");
            this.Write(item.SNO);

EndWriteAttribute();

this.WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t");


    // The operation cell holds markup from FreeControllerController.GetOperate, written raw so its
    // HTML is emitted as elements rather than text.
    this.Write(Html.Raw(FreeControllerController.GetOperate(CultureTag,item)));

this.WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");


    this.Write(item.Name);

this.WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");


    this.Write(System.Web.HttpUtility.HtmlEncode(item.Alias));

this.WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");


    this.Write(item.AppName);

// The app name and the category alias share the single business-category column, separated by
// spaces.
this.WriteLiteral("     ");


    this.Write(item.CategoryAlias);

this.WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");


    this.Write(item.IsSystem);

this.WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");


    this.Write(item.EDT);

this.WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");


}
}else{

// colspan 20 exceeds the six header columns, so the message cell spans the whole row.
this.WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                 " +
"       ");


   this.Write(sbrMsg);

this.WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");


}

this.WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");

        }
    }
}
