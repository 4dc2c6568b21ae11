/*
 * Renders the management list page for pick-list constant entries that belong to one parent id. It
 * reads the culture tag, parent id, entry list and a fallback message from ViewData, then writes a
 * Scripts section and an HTML table. The script embeds the parent id as a JavaScript string. Its
 * client functions read each row's sno attribute to open the edit page in detail or update mode,
 * or to delete the entry through zmutil and reload. The table writes one row per entry with
 * localized View/Edit/Delete links, or a single message row when no list was supplied.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Html;
using System.Text.Encodings.Web;

namespace QuanoTec.StartViews{
public class PickList_PickListData : RazorViewBase<System.Object> {
    public override async Task ExecuteAsync() {
ViewData["Title"] = @"字典数据";
ViewData["MenuKey"] = @"PickList";
Layout = @"../Shared/_Manage.cshtml";
                // Every input is read with an as-cast, so a missing or differently typed ViewData
                // entry becomes null instead of throwing; a null listData selects the message row
                // further down.
                String cultureTag = ViewData["CultureTag"] as string;
		String pid = ViewData["pid"] as string;
		List<QuanoTec.Sys.Model.SysPickListConst> listData = ViewData["listData"] as List<QuanoTec.Sys.Model.SysPickListConst>;
		
		string sbrMsg = ViewData["sbrMsg"] as string;
		
                DefineSection("Scripts", async () => {

                    WriteLiteral(@"
    <style type=""text/css"">


    </style>
    <script type=""text/javascript"">
        var typeKey=""SysPickListConst"";

var pid =");
                    // The pid is wrapped in double quotes and JavaScript-encoded so it is always a
                    // valid string literal. For example, abc gives var pid ="abc"; and a null or
                    // empty pid gives "", so doAdd then opens the edit page with an empty pid.
                    WriteLiteral(@"""");
                    WriteLiteral(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(pid) ? "" : pid));
                    WriteLiteral(@""";

        function getCurId(obj) {
            return $(obj).parent().parent().attr('sno');
        };
        function doEdit(billId,edtype){
            location.href=""PickListDataEdit.aspx?edtype=""+edtype+""&id=""+billId;
        }
        function doAdd(){

 location.href=""PickListDataEdit.aspx?edtype=add&pid=""+pid;

           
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
                    WriteLiteral(@"


		methods: {
    
  }
});

    </script>
");
            });
// The add button calls doAdd, which carries the current pid into the edit page in add mode.
WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n\r\n");
WriteLiteral("                        <el-button type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n                        ");
Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag,"_Add_New"));
WriteLiteral("\r\n                        </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">  \r\n    <div  class=\"ibox-content form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n    <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n  <tr>\r\n           \r\n");
WriteLiteral(" <td style=\"width:25% \">\r\n\t\t\t\t");
Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag,"_Operate"));
WriteLiteral("\r\n\t\t\t</td> \r\n");
WriteLiteral(" <td style=\"width:20% \">\r\n\t\t\t\t");
Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag,"_Name"));
WriteLiteral("\r\n\t\t\t</td> \r\n");
WriteLiteral(" <td style=\"width:15% \">\r\n\t\t\t\t内部值\r\n\t\t\t</td> \r\n");
WriteLiteral(" <td style=\"width:20% \">\r\n\t\t\t\t");
Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag,"_Update_Time"));
WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");

// A null list writes the message row, while an empty list writes only the header row and no
// message.
if (listData != null) {
foreach (QuanoTec.Sys.Model.SysPickListConst item in listData) {
WriteLiteral("                    <tr");
// The row's sno attribute holds item.SNO, the id that doView, doUpdate and doDelete send on.
BeginWriteAttribute("sno", " sno='", 2929, "'", 2948, 1);
WriteAttributeValue("", 2935, item.SNO, 2935, 13, false);
EndWriteAttribute();
WriteLiteral(">\r\n                       \r\n");
WriteLiteral(" <td>\r\n\t\t\t\t<a href=\"javascript:void(0)\" onclick=\"doView(this)\">\r\n                                ");
Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag,"_View"));
WriteLiteral("\r\n                            </a>\r\n                            | <a href=\"javascript:void(0)\" onclick=\"doUpdate(this)\">\r\n                                ");
Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag,"_Edit"));
WriteLiteral("\r\n                            </a>\r\n                            | <a href=\"javascript:void(0)\" onclick=\"doDelete(this)\">\r\n                                ");
Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag,"_Delete"));
WriteLiteral("\r\n                            </a>\r\n\t\t\t</td> \r\n");
WriteLiteral(" <td>\r\n\t\t\t\t");
Write(item.Name);
WriteLiteral("\r\n\t\t\t</td> \r\n");
WriteLiteral(" <td>\r\n\t\t\t\t");
Write(item.Value);
WriteLiteral("\r\n\t\t\t</td> \r\n");
WriteLiteral(" <td>\r\n\t\t\t\t");
Write(item.EDT);
WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");

}
} 
else {WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        ");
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
