/*
 * Renders the message-template list page. ViewData supplies a List<SysMsgTemplate> and a fallback
 * message, and each template becomes a table row tagged with its SNO. The operation cell's HTML
 * comes from MsgTemplateController.MsgTemplateGetOperate. The Scripts section defines global
 * functions that open MsgTemplateEdit.aspx with an edtype of add, detail or update, or delete a
 * record through zmutil after confirmation and then reload the page.
 */
namespace AspNetCoreGeneratedDocument
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    using QuanoTec.WebToolkit;
    using QuanoTec.Sys.Model;
    using global::QuanoTec.Sys;
    using global::System.Web;
    using global::QuanoTec.Sys.Global;
    using global::QuanoTec.WebStart.Controllers;
    using global::QuanoTec.Sys.Resources;
    
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/MsgTemplate/MsgTemplate.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_MsgTemplate_MsgTemplate : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
    ViewData["Title"]="信息模板";
    ViewData["MenuKey"]="MsgTemplate";
      
    Layout="../Shared/_Manage.cshtml";
    var CultureTag=ViewData["CultureTag"] as string;
    // The as-cast gives null when the entry is missing or holds another type, which sends the page
    // to the sbrMsg row.
    var listData=ViewData["listData"] as List<SysMsgTemplate>;
    var sbrMsg=ViewData["sbrMsg"] as string;

            // The script spans this literal and the next; the first ends inside the object
            // returned by data(), so both must stay adjacent and in order. getCurId expects the
            // clicked element two levels below the row, such as a button directly in a td.
            // doUpdate on the row with sno 42 opens MsgTemplateEdit.aspx?edtype=update&id=42, and
            // doAdd passes an empty id. doDelete reads the id only after confirmation, deletes the
            // typeKey record, then reloads.
            DefineSection("Scripts", async() => {
                WriteLiteral(@"
    <style type=""text/css"">


    </style>
    <script type=""text/javascript"">
        var typeKey=""SysMsgTemplate"";


        function getCurId(obj) {
            return $(obj).parent().parent().attr('sno');
        };
        function doEdit(billId,edtype){
            location.href=""MsgTemplateEdit.aspx?edtype=""+edtype+""&id=""+billId;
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
			
    ");
                // Finishes the data() object, the empty mounted hook and the empty methods, then
                // closes the script.
                WriteLiteral("}\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n\r\n\t\t\t\t\t\t}" +
"\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n  }\r\n});\r\n\r\n    </script>\r\n" +
"");
            }
            );
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-butt" +
"on-list-right\">\r\n\r\n\r\n                        <el-button type=\"primary\" class=\"do-add\" onc" +
"lick=\"doAdd()\">\r\n                        ");

// The add button uses a plain onclick, so it reaches the global doAdd defined outside the Vue
// options.
Write(Lang.GetString(CultureTag,"_Add_New"));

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

// All four headings are looked up by key through Lang.GetString with CultureTag.
Write(Lang.GetString(CultureTag,"_Operate"));

            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");

Write(Lang.GetString(CultureTag,"_Name"));

            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");

Write(Lang.GetString(CultureTag,"_Alias"));

            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t");

Write(Lang.GetString(CultureTag,"_Update_Time"));

            WriteLiteral(@"
			</td> 

        </tr>
");

// A null list shows sbrMsg; an empty list prints only the header row.
if(listData!=null){
                foreach(SysMsgTemplate drtSub in listData){

                WriteLiteral("                    <tr");

                // sno carries the template's SNO for getCurId and is HTML-encoded inside the
                // quotes.
                BeginWriteAttribute("sno", " sno='", 2869, "'", 2888, 1);
                WriteAttributeValue("", 2875, drtSub.SNO, 2875, 13, false);
                EndWriteAttribute();

                WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t");

// Html.Raw writes the returned string unencoded, so its markup becomes live elements in the cell.
Write(Html.Raw(MsgTemplateController.MsgTemplateGetOperate(CultureTag,drtSub)));

                WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");

Write(drtSub.Name);

                WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");

Write(HttpUtility.HtmlEncode(drtSub.Alias));

                WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");

// EDT is printed through its default string form with no explicit format.
Write(drtSub.EDT);

                WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");

                }
                }else{
                
                WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                  " +
"      ");

// colspan 20 lets the message span the full row; Write encodes it, so markup shows as text.
Write(sbrMsg);

                WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");

}

                WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<dynamic> Html { get; private set; }
    }
}
