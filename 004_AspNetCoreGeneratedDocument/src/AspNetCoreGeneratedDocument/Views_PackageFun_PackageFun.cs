/*
 * Renders the list of package function records that belong to one parent item, identified by pid.
 * ptype picks the wording and the edit page used for that parent: form, report or picklist. The
 * server loop writes one table row per record and tags each row with its SNO in a sno attribute.
 * The row links' script functions read that attribute back from the DOM, then either navigate to
 * PackageFunEdit.aspx or delete the record through zmutil and reload the page. A small Vue
 * instance only carries showCreateBtn, which shows or hides the add button.
 */
namespace AspNetCoreGeneratedDocument
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;

#line default
#line hidden
#nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/PackageFun/PackageFun.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_PackageFun_PackageFun : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {

#line 1 "F:\CodeLib\aspnetcoremvc\AspNetCoreMvc.v6\Ch15_Mvc\WELDETRA.WebStart\Views\PackageFun\PackageFun.cshtml"
  
    // These values are set before any output so that the _Manage layout, which renders after this
    // body, sees them in the shared ViewData.
    ViewData["Title"] = "模板包功能";
    ViewData["MenuKey"] = "PackageFun";
    Layout = "../Shared/_Manage.cshtml";
    var cultureTag = ViewData["CultureTag"] as string;
    var pid = ViewData["pid"] as string;
    var ptype = ViewData["ptype"] as string;
    // The default is the form wording and FormEdit. "report" and "picklist" switch to the report
    // or picklist pair, while null or any other ptype matches no case and keeps the default.
    string by = "表单";
    var pageName = "FormEdit";
    switch (ptype)
    {
        case "report":
            by = "报表";
            pageName = "ReportEdit";
            break;
        case "picklist":
            by = "字典";
            pageName = "PickListEdit";
            break;
    }
    // The as-cast yields null when listData is missing or of another type. In that case the table
    // shows sbrMsg in place of the rows.
    var listData = ViewData["listData"] as List<QuanoTec.Sys.Model.SysPackageFun>;
    var sbrMsg = ViewData["sbrMsg"] as string;

#line default
#line hidden
#nullable disable

#nullable restore
            // The section body runs only when the layout renders Scripts.
            DefineSection("Scripts", async() => {
                WriteLiteral(@"
    <style type=""text/css"">


    </style>
    <script type=""text/javascript"">
        var typeKey=""SysPackageFun"";

var pid =""");
#nullable restore
#line 26 "F:\CodeLib\aspnetcoremvc\AspNetCoreMvc.v6\Ch15_Mvc\WELDETRA.WebStart\Views\PackageFun\PackageFun.cshtml"
 // A null or empty pid is written as an empty string; any other value is JavaScript-encoded so it
 // stays inside the double-quoted literal.
 Write(string.IsNullOrEmpty(pid)?"":global::System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(pid));

#line default
#line hidden
#nullable disable
                WriteLiteral("\";\r\nvar ptype =\"");
#nullable restore
#line 27 "F:\CodeLib\aspnetcoremvc\AspNetCoreMvc.v6\Ch15_Mvc\WELDETRA.WebStart\Views\PackageFun\PackageFun.cshtml"
  Write(string.IsNullOrEmpty(ptype)?"":global::System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(ptype));

#line default
#line hidden
#nullable disable
                // getCurId climbs from the clicked link to its td and then to the tr to read sno,
                // so the links must stay direct children of a cell in the row. doEdit and doAdd
                // build relative URLs: an existing record is passed by id, and a new one by the
                // parent pid with edtype=add.
                WriteLiteral(@""";

        function getCurId(obj) {
            return $(obj).parent().parent().attr('sno');
        };
        function doEdit(billId,edtype){
            location.href=""PackageFunEdit.aspx?ptype=""+ptype+""&edtype=""+edtype+""&id=""+billId;
        }
        function doAdd(){

 location.href=""PackageFunEdit.aspx?ptype=""+ptype+""&edtype=add&pid=""+pid;

           
        }
        function doParentView(obj) {
            location.href = """);
#nullable restore
#line 42 "F:\CodeLib\aspnetcoremvc\AspNetCoreMvc.v6\Ch15_Mvc\WELDETRA.WebStart\Views\PackageFun\PackageFun.cshtml"
       // pageName is written without encoding; it only ever holds one of the three constants
       // chosen in the switch above.
       Write(pageName);

#line default
#line hidden
#nullable disable
                // doDelete runs the delete only after zmutil.confirm accepts. It then reloads the
                // whole page so the server rebuilds the list, rather than removing the row in the
                // browser.
                WriteLiteral(".aspx?ptype=\" + ptype + \"&edtype=detail&id=\" + pid;\r\n        }\r\n\r\n        function doView(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"detail\");\r\n        }\r\n          function doUpdate(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"update\");\r\n        }\r\n          function doDelete(obj){\r\n              zmutil.confirm(\"确定要删除当前数据吗？\",function(){\r\n               var billId=getCurId(obj);\r\n               zmutil.deleteData(typeKey,billId,function(obj){\r\n                   location.reload();\r\n               });\r\n              });\r\n          }\r\nManageVue({\r\n  data() {\r\n    return {\r\n\t\t\tshowCreateBtn:");
#nullable restore
#line 61 "F:\CodeLib\aspnetcoremvc\AspNetCoreMvc.v6\Ch15_Mvc\WELDETRA.WebStart\Views\PackageFun\PackageFun.cshtml"
                 // Unboxing with (bool) throws NullReferenceException when showCreateBtn is
                 // missing and InvalidCastException when it holds another type. The result is
                 // written as a bare true or false JavaScript literal.
                 Write((bool)ViewData["showCreateBtn"]?"true":"false");

#line default
#line hidden
#nullable disable
                // The Vue instance holds only showCreateBtn; its mounted hook and methods are
                // empty.
                WriteLiteral(@"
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

    

#line default
#line hidden
#nullable disable

            // The first button is labelled with the parent type word plus "详情". It calls
            // doParentView, which opens the parent's edit page in detail mode using pid.
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-lis" +
"t zm-button-list-right\">\r\n            <el-button class=\"do-add\" onclick=\"doPa" +
"rentView()\">\r\n                ");
#nullable restore
#line 87 "F:\CodeLib\aspnetcoremvc\AspNetCoreMvc.v6\Ch15_Mvc\WELDETRA.WebStart\Views\PackageFun\PackageFun.cshtml"
           Write(by);

#line default
#line hidden
#nullable disable
            WriteLiteral("详情\r\n            </el-button>\r\n\r\n                        <el-button v-" +
"show=\"showCreateBtn\" type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n        " +
"                ");
#nullable restore
#line 91 "F:\CodeLib\aspnetcoremvc\AspNetCoreMvc.v6\Ch15_Mvc\WELDETRA.WebStart\Views\PackageFun\PackageFun.cshtml"
           // Button and header labels come from Lang.GetString, using the page's cultureTag and a
           // fixed key.
           Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Add_New"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </el-button>\r\n                   </el-button-group" +
">\r\n  </el-col>\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">  \r\n    <div" +
"  class=\"ibox-content form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n " +
"   <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" c" +
"ellspacing=\"1\">\r\n  <tr>\r\n           \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
#nullable restore
#line 107 "F:\CodeLib\aspnetcoremvc\AspNetCoreMvc.v6\Ch15_Mvc\WELDETRA.WebStart\Views\PackageFun\PackageFun.cshtml"
           Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Operate"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t名称\r\n\t\t\t</td> \r\n <td style=" +
"\"width:20% \">\r\n\t\t\t\t备注\r\n\t\t\t</td> \r\n <td style=\"width:5% \">\r\n\t\t\t\t");
#nullable restore
#line 114 "F:\CodeLib\aspnetcoremvc\AspNetCoreMvc.v6\Ch15_Mvc\WELDETRA.WebStart\Views\PackageFun\PackageFun.cshtml"
           Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_RNO"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t");
#nullable restore
#line 116 "F:\CodeLib\aspnetcoremvc\AspNetCoreMvc.v6\Ch15_Mvc\WELDETRA.WebStart\Views\PackageFun\PackageFun.cshtml"
           Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Update_Time"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");
#nullable restore
#line 120 "F:\CodeLib\aspnetcoremvc\AspNetCoreMvc.v6\Ch15_Mvc\WELDETRA.WebStart\Views\PackageFun\PackageFun.cshtml"
         // A null list falls to the else branch, which shows sbrMsg. A non-null empty list writes
         // only the header row and no message.
         if(listData!=null) { 
            foreach (var item in listData)
            { 

#line default
#line hidden
#nullable disable
            WriteLiteral("                    <tr");
            // The sno attribute holds item.SNO, and it is the value getCurId reads when a row's
            // edit or delete link is clicked.
            BeginWriteAttribute("sno", " sno=\'", 3709, "\'", 3728, 1);
#nullable restore
#line 122 "F:\CodeLib\aspnetcoremvc\AspNetCoreMvc.v6\Ch15_Mvc\WELDETRA.WebStart\Views\PackageFun\PackageFun.cshtml"
WriteAttributeValue("", 3715, item.SNO, 3715, 13, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t<a href=\"javascript:void(0)\" onc" +
"lick=\"doUpdate(this)\">\r\n                            ");
#nullable restore
#line 125 "F:\CodeLib\aspnetcoremvc\AspNetCoreMvc.v6\Ch15_Mvc\WELDETRA.WebStart\Views\PackageFun\PackageFun.cshtml"
                       Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Edit"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </a>\r\n                        | <a href=\"javascript:" +
"void(0)\" onclick=\"doDelete(this)\">\r\n                            ");
#nullable restore
#line 128 "F:\CodeLib\aspnetcoremvc\AspNetCoreMvc.v6\Ch15_Mvc\WELDETRA.WebStart\Views\PackageFun\PackageFun.cshtml"
                       Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Delete"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </a>\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line 131 "F:\CodeLib\aspnetcoremvc\AspNetCoreMvc.v6\Ch15_Mvc\WELDETRA.WebStart\Views\PackageFun\PackageFun.cshtml"
           // Write HTML-encodes these values, and item.EDT appears in whatever text form its type
           // produces.
           Write(item.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line 133 "F:\CodeLib\aspnetcoremvc\AspNetCoreMvc.v6\Ch15_Mvc\WELDETRA.WebStart\Views\PackageFun\PackageFun.cshtml"
           Write(item.Remark);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line 135 "F:\CodeLib\aspnetcoremvc\AspNetCoreMvc.v6\Ch15_Mvc\WELDETRA.WebStart\Views\PackageFun\PackageFun.cshtml"
           Write(item.RowNo);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
#nullable restore
#line 137 "F:\CodeLib\aspnetcoremvc\AspNetCoreMvc.v6\Ch15_Mvc\WELDETRA.WebStart\Views\PackageFun\PackageFun.cshtml"
           Write(item.EDT);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");
#nullable restore
#line 141 "F:\CodeLib\aspnetcoremvc\AspNetCoreMvc.v6\Ch15_Mvc\WELDETRA.WebStart\Views\PackageFun\PackageFun.cshtml"
            } }
            else
            { 

#line default
#line hidden
#nullable disable
            WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                 " +
"       ");
#nullable restore
#line 145 "F:\CodeLib\aspnetcoremvc\AspNetCoreMvc.v6\Ch15_Mvc\WELDETRA.WebStart\Views\PackageFun\PackageFun.cshtml"
               // sbrMsg is HTML-encoded, and the cell spans 20 columns so that it covers the whole
               // header.
               Write(sbrMsg);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");
#nullable restore
#line 148 "F:\CodeLib\aspnetcoremvc\AspNetCoreMvc.v6\Ch15_Mvc\WELDETRA.WebStart\Views\PackageFun\PackageFun.cshtml"
            }

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
</table>
    </div>
       </div>
    
    </div>
");
        }
        #pragma warning restore 1998
        /// <summary>
        /// These injected helpers are assigned before ExecuteAsync runs.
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
