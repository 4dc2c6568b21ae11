/*
 * Renders the add, edit and detail form for a nested report record. ExecuteAsync reads edtype, id
 * and pid from ViewData and sets the title, menu key and layout. It then defines a Scripts section
 * that places those values as JavaScript string literals into a ManageVue component, and writes
 * the form and two button rows. In the browser, the component loads the record through
 * zmutil.fillData unless edtype is "add". On save it copies billId into SNO and pid into RptSNO
 * before calling zmutil.doSave. Cancel, and a save after an add, both return to the list page with
 * pid in the query string.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line hidden
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Localization;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
#nullable restore
#line 1 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"
using QuanoTec.WebStart;

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Localization;

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"
using QuanoTec.WebStart;

#line default
#line hidden
#nullable disable
#nullable restore
#line 5 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 6 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 7 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Http;

#line default
#line hidden
#nullable disable
#nullable restore
#line 8 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"
using Microsoft.Extensions.Hosting;

#line default
#line hidden
#nullable disable
#nullable restore
#line 9 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"
using Microsoft.Extensions.Localization;

#line default
#line hidden
#nullable disable
#nullable restore
#line 10 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"
using System.Text.Encodings.Web;

#line default
#line hidden
#nullable disable
#nullable restore
#line 11 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"
using System.ComponentModel.DataAnnotations;

#line default
#line hidden
#nullable disable
#nullable restore
#line 12 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 13 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"
using QuanoTec.WebStart.Helpers;

#line default
#line hidden
#nullable disable
#nullable restore
#line 14 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"
using QuanoTec.WebToolkit;

#line default
#line hidden
#nullable disable
#nullable restore
#line 1 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"
using QuanoTec.Toolkit;

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"
using QuanoTec.Sys.Resources;

#line default
#line hidden
#nullable disable
#nullable restore
#line 3 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
    /// <summary>
    /// Registers the class under this view path. RazorPage&lt;dynamic&gt; means there is no typed
    /// model, so every input arrives through ViewData.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Report/ReportNestedEdit.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Report_ReportNestedEdit : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        /// <summary>
        /// Writes the body in source order. The Scripts block is only captured through
        /// DefineSection, and the layout chosen below decides where it appears.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {

#line 1 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\Report\ReportNestedEdit.cshtml"
   
    // "as string" gives null when the key is missing or holds another type. A null edtype becomes
    // "add" in the script and is not equal to "detail" in the button checks, so Save is shown.
    var edtype=ViewData["edtype"] as string;
    var id=ViewData["id"] as string;
    var pid=ViewData["pid"] as string;
    // The title combines edtype with the fixed label through the MakeTitleByEditType helper on
    // Html. Html is injected, so it is set before this line runs.
    ViewData["Title"] = Html.MakeTitleByEditType(edtype, "嵌套报表");
    ViewData["MenuKey"] = "Report";
    // The path is relative to this view's folder, and the layout renders the Scripts section
    // defined below.
    Layout = "../Shared/_Manage.cshtml";
    // Passed to every Lang.GetString label lookup further down. It stays null if the key is
    // absent.
    var cultureTag = ViewData["CultureTag"] as string;

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n");
            // The lambda runs when the layout renders the section, not at this point, so it sees
            // the locals set above.
            DefineSection("Scripts", async() => {
                WriteLiteral(@"

			
		    

		<style type=""text/css"">


    </style>
    <script type=""text/javascript"">

ManageVue({
  data() {
    return {
			
			 edtype:""");
#nullable restore
#line 45 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\Report\ReportNestedEdit.cshtml"
               // JavaScriptEncoder escapes quotes, backslashes and angle brackets so the value
               // cannot end the "..." literal early. Html.Raw stops a second HTML encoding that
               // would turn those escapes into entities. For example, an empty edtype writes
               // "add", which makes mounted call setCtrStatus instead of fillData.
               Write(Html.Raw(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(edtype)? "add": edtype)));

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n         billId:\"");
#nullable restore
#line 46 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\Report\ReportNestedEdit.cshtml"
            // A missing id gives an empty billId. With edtype "add" fillData is skipped, and
            // doSave then sends SNO as "".
            Write(Html.Raw(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(id)? "" :id)));

#line default
#line hidden
#nullable disable
                // Only RNO has a rule: zmutil.intValidator runs on blur. preId holds the same
                // "id_" prefix that the input ids below use.
                WriteLiteral("\",\r\n         preId:\"id_\",\r\n\t\t formData:{},\r\n\r\nformRules:{\r\n\t\t\t\t\tRNO:[{ trigger: \'blur\', validator:zmutil.intValidator}]},\r\n pid :\"");
#nullable restore
#line 51 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\Report\ReportNestedEdit.cshtml"
            // pid goes into RptSNO on save and into the pid query parameter on cancel.
            Write(Html.Raw(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(pid)? "" :pid)));

#line default
#line hidden
#nullable disable
                // mounted picks fillData or setCtrStatus from edtype. doSave validates the form
                // first, so the save request is only sent when every rule passes. After a
                // successful save, an edit reloads the page and an add goes back to the list. The
                // script text continues in the next WriteLiteral, and the two pieces must stay in
                // order.
                WriteLiteral("\",\r\n\r\n         typeKey:\"SysReportNested\"\r\n\r\n\r\n\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\r\n\t\tvar that=this;\r\n\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n            if(that.edtype!=\"add\"){\r\n                that.fillData(that.billId);\r\n            }\r\n\t\t\telse{\r\n\t\t\t\tthat.setCtrStatus();\r\n\t\t\t}\r\n\r\n\r\n\r\n\t\t\t\r\n\r\n\r\n\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n\r\n\t\t\t doCancel:function(){\r\n\t\t\t\tvar that=this;\r\n\r\n\r\n\t\t\t\t\t\t\r\n\t\t\t\r\n            location.href=\"ReportNested.aspx\"+\'?pid=\'+that.pid;\r\n        }\r\n,\r\n         doSave:function(){\r\n\t\t\tvar that=this;\r\n           this.$refs.formData.validate(function(valid,errorRules){\r\n        if (valid) {\r\n          this.loading = true;\r\n            var data=that.formData;\r\n                data[\"SNO\"]=that.billId;\r\n\r\ndata[\"RptSNO\"]=that.pid;\r\n\r\n                zmutil.doSave(that.typeKey,that.edtype,data, function () {\r\n\t\t\t\t\tthis.loading = false;\r\n                    if(that.edtype!=\"add\"){\r\n                        location.reload();\r\n                    }\r\n                    else\r\n                    " );
                // When validation fails, validatorShowError receives the failed rules. fillData
                // replaces formData with the loaded object, and a record that carries RptSNO
                // overwrites pid, so a later save or cancel uses the record's own parent.
                WriteLiteral(@"{
                        that.doCancel();
                    }
                 });
			}else {
				  zmutil.validatorShowError(that,errorRules);
				  return false
				}
			  });
        }
,
		 setCtrStatus:function() {
			var that=this;
				

		}
,
         fillData:function(billId) {
			var that=this;
            zmutil.fillData(that.typeKey,billId, function (obj) {
				that.formData=obj;


if(obj[""RptSNO""]){
					that.pid=obj[""RptSNO""];
				}

				that.setCtrStatus();
            });
        }

  }
});

    </script>
");
            }
            );
            // Top button row. The v-on:click names must match the doSave and doCancel methods in
            // the script.
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");
            // Save is left out only when edtype is exactly "detail". The comparison is
            // case-sensitive, so "Detail" still shows the button.
            if (edtype != "detail")
            {
                WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
            }
            WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n");
            WriteLiteral(@"
            <div class=""zm-form-wrapper"">
              
    <el-form ref=""formData"" :model=""formData"" :rules=""formRules""  label-width=""120px""  class=""zm-form"">

<el-form-item class=""form-group""      label=""嵌套报表""  prop=""NestedRptSNO"">

");
#nullable restore
#line 163 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\Report\ReportNestedEdit.cshtml"
// Options come from ViewData["PlAllReports"] cast to string[,]. A value of another type throws
// InvalidCastException here. The binding "formData.NestedRptSNO" matches the form item's prop
// "NestedRptSNO".
Write(Html.ElSelect("id_NestedRptSNO", (string[,])ViewData["PlAllReports"], "formData.NestedRptSNO", null, null, false, ""));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"");
#nullable restore
#line 166 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\Report\ReportNestedEdit.cshtml"
                                      // Labels are looked up for the culture tag in cultureTag. Each
                                      // prop must equal a formData key, and a formRules key where
                                      // one exists, or that field's validation is never run.
                                      Write(Lang.GetString(cultureTag,"_URL_Extend_Formula"));

#line default
#line hidden
#nullable disable
            // URLExtendFormula has no entry in formRules, so any text is accepted and sent as
            // typed.
            WriteLiteral("\"  prop=\"URLExtendFormula\">\r\n\r\n<el-input v-model=\"formData.URLExtendFormula\"  id=\"id_URLExtendFormula\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"");
#nullable restore
#line 170 "E:\Projects\WebStart2024-NetCore8-master\QuanoTec.WebStart2024\Views\Report\ReportNestedEdit.cshtml"
                                      // RNO is the only field that formRules checks.
                                      Write(Lang.GetString(cultureTag,"_RNO"));

#line default
#line hidden
#nullable disable
            // Closes the form. The ref "formData" is what doSave uses through
            // this.$refs.formData.validate.
            WriteLiteral("\"  prop=\"RNO\">\r\n\r\n<el-input v-model=\"formData.RNO\"  id=\"id_RNO\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item>\r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n");
            WriteLiteral("\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n");
            // The bottom row repeats the top row's rule, so any change to when Save appears must
            // be made in both places.
            if (edtype != "detail")
            {
                WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
            }
            WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// The view activator fills these RazorInject properties before ExecuteAsync runs. Html
        /// backs MakeTitleByEditType, Raw and ElSelect above.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        #nullable disable
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; } = default!;
        #nullable disable
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; } = default!;
        #nullable disable
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; } = default!;
        #nullable disable
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<dynamic> Html { get; private set; } = default!;
        #nullable disable
    }
}
#pragma warning restore 1591
