/*
 * Renders the management list page for SysFreeController records. It sets the page title, menu key
 * and layout, then reads the culture tag, the record list and a status message from ViewData. It
 * writes a toolbar, a header row of mostly localized labels, and then either one table row per
 * record or a single message row when no list was supplied. The Scripts section defines browser
 * functions that read a record id from the sno attribute of a row. Those functions navigate to
 * edit, detail, update or print pages, or call zmutil helpers to delete or copy a record and then
 * reload. ExecuteAsync writes markup strictly in sequence, so the order of the WriteLiteral and
 * Write calls is the order of the page's HTML.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line default
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#nullable restore
#line (1,2)-(1,32) "D:\okSource\quanotec25Gitee\QuanoTec.WebStart\Views\FreeController\FreeController.cshtml"
using QuanoTec.Sys.Resources;

#line default
#line hidden
#nullable disable
#nullable restore
#line (1,33)-(2,130) "D:\okSource\quanotec25Gitee\QuanoTec.WebStart\Views\FreeController\FreeController.cshtml"
using System.Collections.Generic;

#line default
#line hidden
#nullable disable

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/FreeController/FreeController.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_FreeController_FreeController : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line (1,65)-(1,96) "D:\okSource\quanotec25Gitee\QuanoTec.WebStart\Views\FreeController\FreeController.cshtml"
 
	// Title and MenuKey go into ViewData, which this page and its layout share for the current
	// request; the layout path is relative to this view's folder.
	ViewData["Title"] = "自由控制器";
    ViewData["MenuKey"] = "FreeController";
    Layout = "../Shared/_Manage.cshtml";


    // Each as-cast yields null when the key is missing or holds another type, so a missing
    // listData falls through to the message row instead of throwing.
    var CultureTag = ViewData["CultureTag"] as string;
    var listData = ViewData["listData"] as List<QuanoTec.Sys.Model.SysFreeController>;
    var sbrMsg = ViewData["sbrMsg"] as string;//状态栏信息

#line default
#line hidden
#nullable disable

            // The callback is only registered here; it runs when the layout renders the Scripts
            // section, not at this point in ExecuteAsync.
            DefineSection("Scripts", async() => {
                // getCurId climbs two parents from the clicked element, so it finds the row's sno
                // only when the action element sits directly inside the cell. doAdd passes an
                // empty id with edtype add. doCopy sends a copyData request to typeKey with SNO
                // set to the source row's id and ALIAS set to the Remark returned by the copy
                // window, then reloads the page.
                WriteLiteral(@"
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
            // The add button's onclick calls doAdd from the Scripts section, and Write
            // HTML-encodes the localized label.
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n\r\n                        <el-button type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n                        ");
#nullable restore
#line (61,25)-(61,58) "D:\okSource\quanotec25Gitee\QuanoTec.WebStart\Views\FreeController\FreeController.cshtml"
   Write(Lang.GetString(CultureTag, "_Add_New"));

#line default
#line hidden
#nullable disable
            // This starts the table's header row of six columns; the fourth header is fixed text
            // rather than a Lang lookup.
            WriteLiteral("\r\n                        </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">  \r\n    <div  class=\"ibox-content form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n    <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n  <tr>\r\n           \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
#nullable restore
#line (83,5)-(83,39) "D:\okSource\quanotec25Gitee\QuanoTec.WebStart\Views\FreeController\FreeController.cshtml"
 Write(Lang.GetString(CultureTag, "_Operate"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
#nullable restore
#line (86,5)-(86,36) "D:\okSource\quanotec25Gitee\QuanoTec.WebStart\Views\FreeController\FreeController.cshtml"
 Write(Lang.GetString(CultureTag, "_Name"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
#nullable restore
#line (89,5)-(89,37) "D:\okSource\quanotec25Gitee\QuanoTec.WebStart\Views\FreeController\FreeController.cshtml"
 Write(Lang.GetString(CultureTag, "_Alias"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t业务类别\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t");
#nullable restore
#line (95,5)-(95,39) "D:\okSource\quanotec25Gitee\QuanoTec.WebStart\Views\FreeController\FreeController.cshtml"
 Write(Lang.GetString(CultureTag, "_System"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t");
#nullable restore
#line (98,5)-(98,43) "D:\okSource\quanotec25Gitee\QuanoTec.WebStart\Views\FreeController\FreeController.cshtml"
 Write(Lang.GetString(CultureTag, "_Update_Time"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");
#nullable restore
#line (102,6)-(102,19) "D:\okSource\quanotec25Gitee\QuanoTec.WebStart\Views\FreeController\FreeController.cshtml"
 // Only a null list takes the else branch, so an empty but non-null list writes no data rows and
 // no status message.
 if(listData!=null){

#line default
#line hidden
#nullable disable
#nullable restore
#line (102,21)-(103,22) "D:\okSource\quanotec25Gitee\QuanoTec.WebStart\Views\FreeController\FreeController.cshtml"
foreach (QuanoTec.Sys.Model.SysFreeController ft in listData){

#line default
#line hidden
#nullable disable

            WriteLiteral("                    <tr");
            // The sno attribute carries the record's SNO, which getCurId reads back when a button
            // in this row is clicked.
            BeginWriteAttribute("sno", " sno='", 3706, "'", 3725, 1);
#nullable restore
#line (104,25)-(104,38) "D:\okSource\quanotec25Gitee\QuanoTec.WebStart\Views\FreeController\FreeController.cshtml"
WriteAttributeValue("", 3712, ft.SNO, 3712, 13, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line (107,5)-(107,73) "D:\okSource\quanotec25Gitee\QuanoTec.WebStart\Views\FreeController\FreeController.cshtml"
 // Html.Raw writes the string returned by GetOperate as live markup without encoding, so the
 // action buttons it builds become clickable elements inside this cell.
 Write(Html.Raw(QuanoTec.WebStart.Controllers.FreeControllerController.GetOperate(CultureTag,ft)));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line (110,5)-(110,15) "D:\okSource\quanotec25Gitee\QuanoTec.WebStart\Views\FreeController\FreeController.cshtml"
 Write(ft.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line (113,5)-(113,29) "D:\okSource\quanotec25Gitee\QuanoTec.WebStart\Views\FreeController\FreeController.cshtml"
 Write(System.Web.HttpUtility.HtmlEncode(ft.Alias));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line (116,5)-(116,17) "D:\okSource\quanotec25Gitee\QuanoTec.WebStart\Views\FreeController\FreeController.cshtml"
 // AppName and CategoryAlias share the single cell under the business category header, separated
 // by spaces.
 Write(ft.AppName);

#line default
#line hidden
#nullable disable
            WriteLiteral("     ");
#nullable restore
#line (116,24)-(116,41) "D:\okSource\quanotec25Gitee\QuanoTec.WebStart\Views\FreeController\FreeController.cshtml"
 Write(ft.CategoryAlias);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line (119,5)-(119,20) "D:\okSource\quanotec25Gitee\QuanoTec.WebStart\Views\FreeController\FreeController.cshtml"
 // IsSystem is written through its text form under the System header.
 Write(ft.IsSystem);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line (122,5)-(122,15) "D:\okSource\quanotec25Gitee\QuanoTec.WebStart\Views\FreeController\FreeController.cshtml"
 // EDT fills the last column, under the update time header.
 Write(ft.EDT);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");
#nullable restore
#line (126,6)-(127,19) "D:\okSource\quanotec25Gitee\QuanoTec.WebStart\Views\FreeController\FreeController.cshtml"
}
}else{

#line default
#line hidden
#nullable disable
            // colspan 20 is wider than the six columns, so the status message spans the whole row;
            // when sbrMsg is null, Write outputs nothing and the row is left empty.
            WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        ");
#nullable restore
#line (131,25)-(131,32) "D:\okSource\quanotec25Gitee\QuanoTec.WebStart\Views\FreeController\FreeController.cshtml"
                   Write(sbrMsg);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");
#nullable restore
#line (134,1)-(134,2) "D:\okSource\quanotec25Gitee\QuanoTec.WebStart\Views\FreeController\FreeController.cshtml"
}

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// The view activator assigns these injected helpers before ExecuteAsync runs; Html is the
        /// one this page uses, for Raw in each data row.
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
