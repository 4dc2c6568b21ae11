/*
 * Renders the list page for script records. It reads the list and a fallback message from ViewData
 * and writes one table row per record with edit and delete links. Plain JavaScript turns those
 * links into navigation or deletion calls. Each row carries its record key in a sno attribute,
 * which getCurId reads by walking from the clicked link up to the row. A Vue instance with empty
 * data and methods is still created through ManageVue.
 */
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Html;
using QuanoTec.Sys;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
using QuanoTec.Util;

namespace QuanoTec.StartViews
{
    public class SetScript_SetScript : RazorViewBase<object>
    {
        public  async override Task ExecuteAsync()
        {
            ViewData["Title"]="脚本代码";
            ViewData["MenuKey"]="SetScript";
            Layout="../Shared/_Manage.cshtml";
            string CultureTag = ViewData["CultureTag"] as string;
            // A null list, not an empty one, is what selects the message row. An empty list
            // renders only the header.
            List<SysSetScript> listData = ViewData["listData"] as List<SysSetScript>;
            string sbrMsg = ViewData["sbrMsg"] as string;
                DefineSection("Scripts", async () => {
                    // getCurId goes from link to cell to row through two parent() calls, so the
                    // links must stay direct children of the td. doEdit routes add, view and
                    // update to one edit page with edtype and id in the query, and add passes an
                    // empty id. doDelete asks for confirmation, deletes by typeKey and key, then
                    // reloads the page.
                    WriteLiteral(@"
    <style type=""text/css"">


    </style>
    <script type=""text/javascript"">
        var typeKey=""SysSetScript"";


        function getCurId(obj) {
            return $(obj).parent().parent().attr('sno');
        };
        function doEdit(billId,edtype){
            location.href=""SetScriptEdit.aspx?edtype=""+edtype+""&id=""+billId;
        }
        function doAdd(){

 doEdit("""",""add"");

           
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

");
                    WriteLiteral(@"  },


						mounted(){
							
			

			

					}
						,
					

		methods: {
    
  }
});

    </script>
");
                });

                WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n\r\n                        <el-button type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n                        ");
                Write(Lang.GetString(CultureTag, "_Add_New"));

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
                Write(Lang.GetString(CultureTag, "_Operate"));

                WriteLiteral(@"
			</td> 
 <td style=""width:15% "">
				名称
			</td> 
 <td style=""width:20% "">
				备注
			</td> 
 <td style=""width:30% "">
				类型
			</td> 
 <td style=""width:15% "">
				");
                Write(Lang.GetString(CultureTag, "_Update_Time"));

                WriteLiteral(@"
			</td> 


        </tr>
");
                if (listData != null)
                {
                    foreach (var item in listData)
                    {
                    WriteLiteral("                    <tr");
                    // The row's sno attribute holds item.SNO, which getCurId reads back.
                    BeginWriteAttribute("sno", " sno=\'", 2772, "\'", 2791, 1);
                    WriteAttributeValue("", 2778, item.SNO, 2778, 13, false);
                    EndWriteAttribute();
                    WriteLiteral(">\r\n                     <td>\r\n				<a href=\"javascript:void(0)\" onclick=\"doUpdate(this)\">\r\n                            ");
                    Write(Lang.GetString(CultureTag, "_Edit"));

                    WriteLiteral("\r\n                        </a>\r\n                        | <a href=\"javascript:void(0)\" onclick=\"doDelete(this)\">\r\n                            ");
                    Write(Lang.GetString(CultureTag, "_Delete"));

                    WriteLiteral("\r\n                        </a>\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
                    Write(item.Name);

                    WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
                    Write(item.Remark);

                    WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n ");
                    // The type column shows the picklist display text, looked up by the string
                    // form of ScriptType.
                    Write(Html.GetPickListDisplayText(PickListUtil.Sys_ScriptType,item.ScriptType.ToString()));

                    WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
                    Write(item.EDT);

                    WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");
                    }
                }
                else
                {
                // colspan 20 is larger than the five header columns, so the message spans the
                // whole row.
                WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        ");
                    Write(sbrMsg);

                WriteLiteral(@"
                    </td>

                </tr>
");
                }

                WriteLiteral(@"
</table>
    </div>
       </div>
    
    </div>
");
        }
        #pragma warning restore 1998
    }
}
