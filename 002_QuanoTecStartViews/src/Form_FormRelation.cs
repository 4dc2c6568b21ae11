/*
 * Renders the list of SysSetFormRelation records, each row showing a MainCol, a SubCol and a Form
 * with row number and update time. ExecuteAsync reads the culture tag, pid, ptype, formid, the row
 * list and a message from ViewData. It writes the three strings into the Scripts section as JS
 * variables, then writes a toolbar and a table. The toolbar can go back to the form list, the
 * form's edit page or its sub-form list, or go to FormRelationEdit.aspx to add. Row links pass the
 * row's sno with ptype and formid, so the edit page keeps the same context.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.Encodings.Web;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
namespace QuanoTec.StartViews
{
    public class Form_FormRelation : RazorViewBase<dynamic>
    {
        public override async Task ExecuteAsync()
        {
            // MenuKey uses the same Form key as the print pages.
            ViewData["Title"] = "表单关联";
            ViewData["MenuKey"] = "Form";
            Layout = "../Shared/_Manage.cshtml";

// All six reads use as, so absent entries become null. The three strings embedded in the script
// then fall back to empty strings.
string by = ViewData["CultureTag"] as string;
string pid = ViewData["pid"] as string;
string ptype = ViewData["ptype"] as string;
string formid = ViewData["formid"] as string;
var @do = ViewData["listData"] as List<QuanoTec.Sys.Model.SysSetFormRelation>;
string id = ViewData["sbrMsg"] as string;

            DefineSection("Scripts", async () => {
            WriteLiteral(@"
    <style type=""text/css"">


    </style>
    <script type=""text/javascript"">
        var typeKey=""SysSetFormRelation"";

var pid =""");
// pid reaches only doAdd; doEdit identifies the record by its sno and does not pass pid.
Write(Html.Raw(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(pid)?(""):(pid))));
WriteLiteral(@""";
var ptype =""");
Write(Html.Raw(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(ptype)?(""):(ptype))));
WriteLiteral(@""";
var formid =""");
// formid feeds doAdd, doEdit, doSubFormList (as SubForm.aspx?pid=) and doFormEdit (as
// FormEdit.aspx?edtype=update&id=), so an empty formid leaves each of those parameters blank.
Write(Html.Raw(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(formid)?(""):(formid))));
// With ptype "main", formid "F1" and a row whose sno is "R7", doUpdate navigates to
// FormRelationEdit.aspx?ptype=main&edtype=update&id=R7&formid=F1. doAdd with pid "P1" goes to
// FormRelationEdit.aspx?ptype=main&edtype=add&pid=P1&formid=F1.
WriteLiteral(@""";

        function getCurId(obj) {
            return $(obj).parent().parent().attr('sno');
        };
        function doEdit(billId,edtype){
            location.href=""FormRelationEdit.aspx?ptype=""+ptype+""&edtype=""+edtype+""&id=""+billId+""&formid=""+formid;
        }
        function doAdd(){

            location.href=""FormRelationEdit.aspx?ptype=""+ptype+""&edtype=add&pid=""+pid+""&formid=""+formid;
           
        }
          function doView(obj){
              var billId=getCurId(obj);
            doEdit(billId,""detail"");
        }
          function doUpdate(obj){
              var billId=getCurId(obj);
            doEdit(billId,""update"");
        }
          function doFormList(){
             location.href=""Form.aspx"";
 

           
        }
         function doSubFormList(){

 
             location.href=""SubForm.aspx?pid=""+formid;
           
        }
         function doFormEdit(){

 
             location.href=""FormEdit.aspx?edtype=update&id=""+formid;
           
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
            // These buttons use plain onclick rather than Vue bindings, so they call the global
            // functions from the Scripts section. doFormList takes no context and always goes to
            // Form.aspx.
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n             <el-button type=\"default\" class=\"do-add\" onclick=\"doFormList()\">\r\n                             返回表单列表\r\n                        </el-button>\r\n                          <el-button type=\"default\" class=\"do-add\" onclick=\"doFormEdit()\">\r\n                             返回表单编辑\r\n                        </el-button>\r\n                         <el-button type=\"default\" class=\"do-add\" onclick=\"doSubFormList()\">\r\n                             返回子表单列表\r\n                        </el-button>\r\n                        <el-button type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n                        ");
                Write(QuanoTec.Sys.Resources.Lang.GetString(by,"_Add_New"));
                WriteLiteral("\r\n                        </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">  \r\n    <div  class=\"ibox-content form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n    <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n  <tr>\r\n           \r\n <td style=\"width:15% \">\r\n\t\t\t\t");
                Write(QuanoTec.Sys.Resources.Lang.GetString(by,"_Operate"));
                WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t父表单列\r\n\t\t\t</td> \r\n             <td style=\"width:15% \">\r\n\t\t\t\t子表单列\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t");
                Write(QuanoTec.Sys.Resources.Lang.GetString(by,"_Sub_Form"));
                WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:5% \">\r\n\t\t\t\t");
                Write(QuanoTec.Sys.Resources.Lang.GetString(by,"_RNO"));
                WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t");
                Write(QuanoTec.Sys.Resources.Lang.GetString(by,"_Update_Time"));
                WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");
                // An empty list writes only the header row; only a null list, such as a missing or
                // differently typed listData, shows the text held in id.
                if (@do != null)
                {
                    foreach (var @in in @do)
                    {
                WriteLiteral("                    <tr");
                // getCurId reads this sno two parents above the clicked link, so the links must
                // stay directly inside the first td.
                BeginWriteAttribute("sno", " sno='", 4246, "'", 4265, 1);
                WriteAttributeValue("", 4252, @in.SNO, 4252, 13, false);
                EndWriteAttribute();
                WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t<a href=\"javascript:void(0)\" onclick=\"doView(this)\">\r\n                                ");
                Write(QuanoTec.Sys.Resources.Lang.GetString(by,"_View"));
                WriteLiteral("\r\n                            </a>\r\n                            | <a href=\"javascript:void(0)\" onclick=\"doUpdate(this)\">\r\n                                ");
                Write(QuanoTec.Sys.Resources.Lang.GetString(by,"_Edit"));
                WriteLiteral("\r\n                            </a>\r\n                            |\r\n                            <a href=\"javascript:void(0)\" onclick=\"doDelete(this)\">\r\n                                ");
                Write(QuanoTec.Sys.Resources.Lang.GetString(by,"_Delete"));
                WriteLiteral("\r\n                            </a>\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
                // Name and Alias are joined with a space, so Name "Code" with Alias "C" shows
                // "Code C". A null column leaves the cell empty, while a null Name or Alias still
                // leaves the space.
                Write(@in.MainCol!=null?@in.MainCol.Name+" "+@in.MainCol.Alias:"");
                WriteLiteral("\r\n\t\t\t</td> \r\n             <td>\r\n\t\t\t\t");
                Write(@in.SubCol!=null?@in.SubCol.Name+" "+@in.SubCol.Alias:"");
                WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
                // A record without a Form leaves the sub-form cell empty instead of throwing.
                Write(@in.Form!=null?@in.Form.Name:"");
                WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
                Write(@in.RowNo);
                WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
                Write(@in.EDT);
                WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");
                    }
                }
                else
                {
                // colspan 20 exceeds the six header columns, so the message spans the whole table.
                WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        ");
                Write(id);
                WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");
                }
                WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");
        }
    }
}
