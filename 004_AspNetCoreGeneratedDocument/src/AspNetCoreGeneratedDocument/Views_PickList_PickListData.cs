/*
 * Renders the entries that belong to one pick list: it reads a culture tag, a parent id pid, a
 * list of SysPickListConst records and a fallback message from ViewData. It writes one table row
 * per record, or a message row when the list is null. The Scripts section embeds pid in the page
 * script, so adding an entry opens the edit page tied to that parent. View, edit and delete
 * instead take the record id from the clicked row's sno attribute. There is no filter partial and
 * no option list here, so the Vue data object is empty.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System;

    #line 1 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/_ViewImports.cshtml"
    using System;

#line default
#line hidden
using System.Net.Http;
    using System.Collections.Generic;

    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;

    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc.Diagnostics;


        #line 2 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Localization;

#line default
#line hidden
    using QuanoTec.Sys.Model;

    using QuanoTec.Sys.Resources;

#nullable restore
#line 1 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickListData.cshtml"
using System.Data;

#line default
#line hidden
#nullable disable
#nullable restore
#line 1 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/_ViewImports.cshtml"
using QuanoTec.WebStart.Helpers;

#line default
#line hidden
#nullable disable

#nullable restore
#line 2 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickListData.cshtml"
using QuanoTec.Util;

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickListData.cshtml"

#line default
#line hidden
#nullable disable
    // Found by this view path. It has no typed model and reads everything from ViewData.
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/PickList/PickListData.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Views_PickList_PickListData : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    #nullable disable
    {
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
        #pragma warning disable 1998
        /// <summary>
        /// Registers the Scripts section and then writes the body. The section body runs later,
        /// when the layout renders it.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            
        #line 5 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickListData.cshtml"
  
    ViewData["Title"] = "字典数据";
    ViewData["MenuKey"] = "PickList";
   Layout = "../Shared/_Manage.cshtml";
// Each value is read with "as", so a missing key or a value of another type gives null. A null
// listData selects the message row, and a null pid becomes an empty string in the script.
String cultureTag = ViewData["CultureTag"] as String;
String pid = ViewData["pid"] as String;
List<SysPickListConst> listData = ViewData["listData"] as  List<SysPickListConst>;
String sbrMsg = ViewData["sbrMsg"] as String;

#line default
#line hidden
#nullable disable

            // Runs only when the layout renders the Scripts section. It has no tag helpers, so it
            // writes only literal text plus pid.
            DefineSection("Scripts", async() => {
                WriteLiteral(@"
    <style type=""text/css"">


    </style>
    <script type=""text/javascript"">
        var typeKey=""SysPickListConst"";

var pid =""");
                #nullable restore
#line 20 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickListData.cshtml"
    // Replacing a null or empty pid with "" keeps the surrounding quotes intact, so the script
    // always gets a string literal; with no pid, doAdd sends an empty pid.
    Write(String.IsNullOrEmpty(pid) ? "" : pid);

#line default
#line hidden
#nullable disable
                // doAdd passes the parent pid and no record id. View and update pass the row's own
                // id, with edtype detail or update respectively, through doEdit.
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
                // Finishes the ManageVue options object with an empty methods block and closes the
                // script.
                WriteLiteral(@"


		methods: {
    
  }
});

    </script>
");
            }
            );
            // Body output starts here. The add button runs doAdd, which is defined in the Scripts
            // section.
            WriteLiteral(@"<el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">


                        <el-button type=""primary"" class=""do-add"" onclick=""doAdd()"">
                        ");
#nullable restore
#line 70 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickListData.cshtml"
                   Write(Lang.GetString(cultureTag, "_Add_New"));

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
           
 <td style=""width:25% "">
				");
#nullable restore
#line 84 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickListData.cshtml"
           Write(Lang.GetString(cultureTag, "_Operate"));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
			</td> 
 <td style=""width:20% "">
				");
#nullable restore
#line 87 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickListData.cshtml"
           Write(Lang.GetString(cultureTag, "_Name"));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
			</td> 
 <td style=""width:15% "">
				内部值
			</td> 
 <td style=""width:20% "">
				");
#nullable restore
#line 93 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickListData.cshtml"
           Write(Lang.GetString(cultureTag, "_Update_Time"));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
			</td> 

        </tr>
");
#nullable restore
#line 97 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickListData.cshtml"
         // A null list shows sbrMsg. An empty list leaves only the header row, with no message.
         if (listData !=null)
        {
            foreach (SysPickListConst record in listData)
            {

#line default
#line hidden
#nullable disable
            WriteLiteral("                    <tr");
            // sno on each row is what getCurId reads, so every action link in the row depends on
            // it.
            BeginWriteAttribute("sno", " sno=\'", 2929, "\'", 2948, 1);
#nullable restore
#line 100 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickListData.cshtml"
// isLiteral is false, so record.SNO is HTML-encoded into the attribute.
WriteAttributeValue("", 2935, record.SNO, 2935, 13, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t<a href=\"javascript:void(0)\" onclick=\"doVi" +
"ew(this)\">\r\n                                ");
#nullable restore
#line 103 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickListData.cshtml"
                           Write(Lang.GetString(cultureTag, "_View"));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                            </a>
                            | <a href=""javascript:void(0)"" onclick=""doUpdate(this)"">
                                ");
#nullable restore
#line 106 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickListData.cshtml"
                           Write(Lang.GetString(cultureTag, "_Edit"));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                            </a>
                            | <a href=""javascript:void(0)"" onclick=""doDelete(this)"">
                                ");
#nullable restore
#line 109 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickListData.cshtml"
                           Write(Lang.GetString(cultureTag, "_Delete"));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                            </a>
			</td> 
 <td>
				");
#nullable restore
#line 112 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickListData.cshtml"
           // Write HTML-encodes each cell value, and a null value writes nothing.
           Write(record.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
			</td> 
 <td>
				");
#nullable restore
#line 115 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickListData.cshtml"
           // The cell under the 内部值 header shows record.Value.
           Write(record.Value);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
			</td> 
 <td>
				");
#nullable restore
#line 118 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickListData.cshtml"
           Write(record.EDT);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
			</td> 

                    </tr>
");
#nullable restore
#line 122 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickListData.cshtml"
            }
        }
        else
        {

#line default
#line hidden
#nullable disable
            // A colspan of 20 exceeds the four header columns, so the message spans the whole row.
            WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                  " +
"      ");
#nullable restore
#line 127 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickListData.cshtml"
                   Write(sbrMsg);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");
#nullable restore
#line 129 "/Users/devuser/QuanoTec/QuanoTecScm/QuanoTec.WebStart/Views/PickList/PickListData.cshtml"
        }

#line default
#line hidden
#nullable disable
            // Closes the table and its wrappers after either branch.
            WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
