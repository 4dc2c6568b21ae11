/*
 * Renders a management page that lists SysSetCondition records in a table and supplies the page
 * script for adding, editing and deleting them. ExecuteAsync reads all of its inputs from
 * ViewData: the culture tag for labels, the parent id and type for edit links, the record list, a
 * fallback message and the create-button flag. Each row carries its SNO in a sno attribute, and
 * the script reads that attribute back to build edit links or delete requests.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    using global::Microsoft.AspNetCore.Razor.Hosting;
    using global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers;
    using global::QuanoTec.Sys.Model;
    using QuanoTec.Sys.Resources;
    using global::TalreLio;
    using QuanoTec.Sys;

    ///<summary>
    ///条件
    ///</summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/SetCondition/SetCondition.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_SetCondition_SetCondition : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        /// <summary>
        /// The Scripts section delegate is only registered here and runs when the layout renders
        /// that section, so it uses the pid and ptype values captured above it.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            ViewData["Title"] = "条件";
            ViewData["MenuKey"] = "SetCondition";
            Layout = "../Shared/_Manage.cshtml";

            // Each "as" cast yields null when the key is missing or holds another type. A null pid
            // or ptype is written as an empty string in the script, and a null listData switches
            // the table to the message row.
            string cultureTag = ViewData["CultureTag"] as string;
            string pid = ViewData["pid"] as string;
            string ptype=ViewData["ptype"] as string;
            var listData = ViewData["listData"] as List<SysSetCondition>;
            var msg = ViewData["sbrMsg"] as string;

            DefineSection("Scripts", async () =>
        {
WriteLiteral("\r\n    <style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n        var typeKey=\"SysSetCondition\";\r\n\r\nvar pid =\"");
            // For example, with pid null the script line becomes var pid ="", and doAdd then
            // builds a link ending in "pid=" with no value.
            Write(string.IsNullOrEmpty(pid) ? "" : pid);

            WriteLiteral("\";\r\nvar ptype =\"");
            Write(string.IsNullOrEmpty(ptype) ? "" : ptype);

            // getCurId climbs from the clicked link to its cell and then to the row, and returns
            // the row's sno attribute written in the loop below.
            WriteLiteral("\";\r\n\r\n        function getCurId(obj) {\r\n            return $(obj).parent().parent().attr(\'sno\');\r\n");
// Update and view open the edit page with the row's id, while add opens it with the parent pid
// instead. Delete asks for confirmation, calls zmutil.deleteData with the type key and id, and
// reloads the page in the callback.
WriteLiteral(@"        };
        function doEdit(billId,edtype){
            location.href=""SetConditionEdit.aspx?ptype=""+ptype+""&edtype=""+edtype+""&id=""+billId;
        }
        function doAdd(){

 location.href=""SetConditionEdit.aspx?ptype=""+ptype+""&edtype=add&pid=""+pid;

           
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
			showCreateBtn:");
            // This entry must hold a bool, because the unboxing cast throws if it is missing or of
            // another type. Its value becomes the Vue showCreateBtn flag, which shows or hides the
            // add button through v-show.
            Write((bool)ViewData["showCreateBtn"] ? "true" : "false");
            WriteLiteral("\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\t\t\t");
WriteLiteral("\r\n\r\n\t\t\t\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n  }\r\n});\r\n\r\n    </script>\r\n");
        });
WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n\r\n                        <el-button v-show=\"showCreateBtn\" type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n                        ");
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
           
 <td style=""width:20% "">
				");
            Write(Lang.GetString(cultureTag,"_Operate"));

            // The name and remark headers are fixed text, while the other headers come from
            // Lang.GetString for the current culture.
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t名称\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t备注\r\n\t\t\t</td> \r\n <td style=\"width:5% \">\r\n\t\t\t\t");
            Write(Lang.GetString(cultureTag,"_RNO"));

            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t");
            Write(Lang.GetString(cultureTag,"_Update_Time"));

            WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");
            // A non-null but empty list writes only the header row, with no message row.
            if (listData != null)
            {
                foreach (var item in listData)
                {
WriteLiteral("                    <tr");
            // getCurId later reads this value, so edit and delete act on the record in the row
            // that was clicked.
            WriteLiteral(" sno='");
            Write(item.SNO);
            WriteLiteral("'");
            WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t<a href=\"javascript:void(0)\" onclick=\"doUpdate(this)\">\r\n                            ");
            Write(Lang.GetString(cultureTag,"_Edit"));

            WriteLiteral("\r\n                        </a>\r\n                        | <a href=\"javascript:void(0)\" onclick=\"doDelete(this)\">\r\n                            ");
            Write(Lang.GetString(cultureTag,"_Delete"));

            WriteLiteral("\r\n                        </a>\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
            Write(item.Name);
WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
            Write(item.Remark);
WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
            Write(item.RowNo);
WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
            Write(item.EDT);
WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");
                }
            }
            else
            {
// A colspan of 20 lets the single message cell stretch across all five header columns.
WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        ");
            Write(msg);

            WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");
            }
WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");
        }
        /// <summary>
        /// These properties are assigned through RazorInjectAttribute when the page is activated,
        /// before ExecuteAsync runs.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
