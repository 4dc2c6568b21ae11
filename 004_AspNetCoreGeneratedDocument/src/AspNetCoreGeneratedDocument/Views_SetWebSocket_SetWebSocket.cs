/*
 * Renders a management page that lists SysSetWebSocket records as an HTML table. ExecuteAsync
 * reads the culture tag, the record list and a fallback message from ViewData, and sets the page
 * title, menu key and layout. It also registers a Scripts section whose functions navigate to an
 * edit page or call zmutil to delete or run a record. It then writes a header row with localized
 * labels and one row per record. Each row carries the record's SNO in a sno attribute, which the
 * script reads back through getCurId to know which record a clicked link belongs to.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line default
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    #nullable restore
#line 1 "E:\quanotec5Rep\burro\QuanoTec.WebStart\Views\_ViewImports.cshtml"
using QuanoTec.WebStart;
using QuanoTec.WebStart.Helpers;

#line default
#line hidden
    #nullable disable
    #nullable restore
#line 1 "E:\quanotec5Rep\burro\QuanoTec.WebStart\Views\SetWebSocket\SetWebSocket.cshtml"
using QuanoTec.Sys;

#line default
#line hidden
    #nullable disable
    #nullable restore
#line 2 "E:\quanotec5Rep\burro\QuanoTec.WebStart\Views\SetWebSocket\SetWebSocket.cshtml"

#line default
#line hidden
    #nullable disable
    #nullable restore
#line 3 "E:\quanotec5Rep\burro\QuanoTec.WebStart\Views\SetWebSocket\SetWebSocket.cshtml"

#line default
#line hidden
    #nullable disable
    #nullable restore
#line 4 "E:\quanotec5Rep\burro\QuanoTec.WebStart\Views\SetWebSocket\SetWebSocket.cshtml"
using QuanoTec.Sys.Model;

#line default
#line hidden
    #nullable disable
    #nullable restore
#line 5 "E:\quanotec5Rep\burro\QuanoTec.WebStart\Views\SetWebSocket\SetWebSocket.cshtml"

#line default
#line hidden
    #nullable disable
    #nullable restore
#line 6 "E:\quanotec5Rep\burro\QuanoTec.WebStart\Views\SetWebSocket\SetWebSocket.cshtml"
using QuanoTec.Util;

#line default
#line hidden
    #nullable disable
    #nullable restore
#line 7 "E:\quanotec5Rep\burro\QuanoTec.WebStart\Views\SetWebSocket\SetWebSocket.cshtml"

#line default
#line hidden
    #nullable disable
    #nullable restore
#line 8 "E:\quanotec5Rep\burro\QuanoTec.WebStart\Views\SetWebSocket\SetWebSocket.cshtml"

#line default
#line hidden
    #nullable disable
    /// <summary>
    /// The Identifier value is the view path this page class is registered under.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/SetWebSocket/SetWebSocket.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_SetWebSocket_SetWebSocket : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Output is written strictly in the order of these calls. The Scripts section is only
        /// registered here, and the layout decides where it appears.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line 3 "E:\quanotec5Rep\burro\QuanoTec.WebStart\Views\SetWebSocket\SetWebSocket.cshtml"
  
    ViewData["Title"] = "WebSocket";
    ViewData["MenuKey"] = "SetWebSocket";
    // The body written below is placed inside this layout, which is resolved relative to this
    // view's folder.
    Layout = "../Shared/_Manage.cshtml";

    // Each `as` cast gives null when the key is missing or holds another type, so nothing here
    // throws. A null listData selects the message branch further down.
    var CultureTag = ViewData["CultureTag"] as string;
    var listData = ViewData["listData"] as List<SysSetWebSocket>;
    var sbrMsg = ViewData["sbrMsg"] as string;

#line default
#line hidden
#nullable disable
            // getCurId climbs two parents from the clicked link (link, then td, then tr) and reads
            // the row's sno. doEdit builds the target URL, so doEdit("42","update") goes to
            // SetWebSocketEdit.aspx?edtype=update&id=42. doAdd passes an empty id. doDelete and
            // doExec both ask for confirmation first, then pass typeKey and the row id to zmutil,
            // and delete reloads the page when its callback runs.
            DefineSection("Scripts", async() => {
                WriteLiteral(@"
    <style type=""text/css"">


    </style>
    <script type=""text/javascript"">
        var typeKey=""SysSetWebSocket"";


        function getCurId(obj) {
            return $(obj).parent().parent().attr('sno');
        };
        function doEdit(billId,edtype){
            location.href=""SetWebSocketEdit.aspx?edtype=""+edtype+""&id=""+billId;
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

        function doExec(obj) {
            zmutil.confirm(""确定要执行一次当前WebSocket吗？"", function () {
                var billId = getCurId(obj);
                zmutil.getJson(typeKey, ""execWebSocket"", { id: billId }, function (obj) {
                    console.log(obj);
                    alert(obj.msg);
                });
            });
        }

        

");
                // Starts a ManageVue instance with empty data, mounted and methods.
                WriteLiteral("\r\nManageVue({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n  }\r\n});\r\n\r\n    </script>\r\n");
            }
            );
            // The add button calls doAdd, which opens the edit page in add mode with no id.
            WriteLiteral(@"<el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">


                        <el-button type=""primary"" class=""do-add"" onclick=""doAdd()"">
                        ");
#nullable restore
#line 121 "E:\quanotec5Rep\burro\QuanoTec.WebStart\Views\SetWebSocket\SetWebSocket.cshtml"
                   // Button text comes from the language resource for the current CultureTag, as
                   // do the other localized labels.
                   Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Add_New"));

#line default
#line hidden
#nullable disable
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
#nullable restore
#line 137 "E:\quanotec5Rep\burro\QuanoTec.WebStart\Views\SetWebSocket\SetWebSocket.cshtml"
           Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Operate"));

#line default
#line hidden
#nullable disable
            // These three headers are fixed text and are not looked up through Lang.GetString.
            WriteLiteral(@"
			</td> 
 <td style=""width:15% "">
				名称
			</td> 
 <td style=""width:20% "">
				备注
			</td> 
 <td style=""width:30% "">
				状态
			</td> 
 <td style=""width:15% "">
				");
#nullable restore
#line 153 "E:\quanotec5Rep\burro\QuanoTec.WebStart\Views\SetWebSocket\SetWebSocket.cshtml"
           Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Update_Time"));

#line default
#line hidden
#nullable disable
            // Closes the header row before any data rows are written.
            WriteLiteral("\r\n\t\t\t</td> \r\n\r\n\r\n        </tr>\r\n");
#nullable restore
#line 160 "E:\quanotec5Rep\burro\QuanoTec.WebStart\Views\SetWebSocket\SetWebSocket.cshtml"
            // Only null is handled here. An empty list writes no data rows and no message row,
            // leaving just the header.
            if (listData != null)
            {
                foreach (SysSetWebSocket item in listData)
                {

#line default
#line hidden
#nullable disable
            WriteLiteral("                    <tr");
            // Opens the sno attribute on the row. Its value is the key getCurId reads, so the row
            // must keep this attribute for edit, delete and run to work.
            BeginWriteAttribute("sno", " sno='", 3172, "'", 3191, 1);
#nullable restore
#line 163 "E:\quanotec5Rep\burro\QuanoTec.WebStart\Views\SetWebSocket\SetWebSocket.cshtml"
WriteAttributeValue("", 3178, item.SNO, 3178, 13, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // The action links sit directly in a td inside this tr, which is exactly the nesting
            // getCurId's two parent hops assume. Adding another wrapper element would break that
            // lookup.
            WriteLiteral(@">
                     <td>
				<a href=""javascript:void(0)"" onclick=""doUpdate(this)"">
                            ");
#nullable restore
#line 165 "E:\quanotec5Rep\burro\QuanoTec.WebStart\Views\SetWebSocket\SetWebSocket.cshtml"
                       Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Edit"));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                        </a>
                                    <span>|</span><a href=""javascript:void(0)"" onclick=""doDelete(this)"">
                            ");
#nullable restore
#line 168 "E:\quanotec5Rep\burro\QuanoTec.WebStart\Views\SetWebSocket\SetWebSocket.cshtml"
                       Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Delete"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </a>\r\n");
#nullable restore
#line 170 "E:\quanotec5Rep\burro\QuanoTec.WebStart\Views\SetWebSocket\SetWebSocket.cshtml"
                         // The run link appears only when MainScript has text. Both null and an
                         // empty string hide it.
                         if (!string.IsNullOrEmpty(item.MainScript))
                        {

#line default
#line hidden
#nullable disable
            // doExec asks zmutil to call "execWebSocket" with this row's id and shows the returned
            // msg in an alert.
            WriteLiteral(@"                                        <span>|</span>
                                           <a href=""javascript:void(0)"" onclick=""doExec(this)"">
                                               执行
                                           </a>
");
#nullable restore
#line 175 "E:\quanotec5Rep\burro\QuanoTec.WebStart\Views\SetWebSocket\SetWebSocket.cshtml"
                        }

#line default
#line hidden
#nullable disable
            WriteLiteral("                                </td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line 177 "E:\quanotec5Rep\burro\QuanoTec.WebStart\Views\SetWebSocket\SetWebSocket.cshtml"
           // RazorPage.Write HTML-encodes the value, so markup in Name is shown as text.
           Write(item.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line 180 "E:\quanotec5Rep\burro\QuanoTec.WebStart\Views\SetWebSocket\SetWebSocket.cshtml"
           Write(item.Remark);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n ");
#nullable restore
#line 183 "E:\quanotec5Rep\burro\QuanoTec.WebStart\Views\SetWebSocket\SetWebSocket.cshtml"
// The numeric-style WebSocketStatus is turned into a string and looked up in the
// WebSocketStatusType pick list. The label returned is what appears in the status column.
Write(Html.GetPickListDisplayText(PickListUtil.WebSocketStatusType, item.WebSocketStatus.ToString()));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line 186 "E:\quanotec5Rep\burro\QuanoTec.WebStart\Views\SetWebSocket\SetWebSocket.cshtml"
           // EDT is written under the update-time header using the value's default text form.
           Write(item.EDT);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");
#nullable restore
#line 189 "E:\quanotec5Rep\burro\QuanoTec.WebStart\Views\SetWebSocket\SetWebSocket.cshtml"
                }
            }
            else
            {

#line default
#line hidden
#nullable disable
            // A colspan of 20 exceeds the five columns, so the message cell spans the whole row.
            WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        ");
#nullable restore
#line 193 "E:\quanotec5Rep\burro\QuanoTec.WebStart\Views\SetWebSocket\SetWebSocket.cshtml"
                   // sbrMsg is written encoded. If it is also null, the cell is left empty.
                   Write(sbrMsg);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                    </td>\r\n\r\n                </tr>\r\n");
#nullable restore
#line 196 "E:\quanotec5Rep\burro\QuanoTec.WebStart\Views\SetWebSocket\SetWebSocket.cshtml"
            }

#line default
#line hidden
#nullable disable
            // Closes the table and the three wrapping divs opened before the header row.
            WriteLiteral(@"
</table>
    </div>
       </div>
    
    </div>
");
        }
        #pragma warning restore 1998
        /// <summary>
        /// The framework fills these properties when the page is activated. Html is the one used
        /// above, for the status display text.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
