/*
 * Renders the add, view and update form for one SysReportGroupBy entry. ExecuteAsync reads edtype,
 * id and pid from ViewData and writes a ManageVue script whose data starts from those values. On
 * mount the script either loads the stored record through zmutil.fillData or leaves the form empty
 * for a new entry. doSave validates the form, stamps the record id and parent report id onto the
 * data and sends it through zmutil.doSave. doCancel returns to the list for the same parent. Save
 * buttons are rendered on the server only when edtype is not detail.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System.Threading.Tasks;
    using QuanoTec.WebStart.Helpers;
    using Microsoft.AspNetCore;
    using Microsoft.AspNetCore.Hosting;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Report/ReportGroupByEdit.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Report_ReportGroupByEdit : Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
  
    string edtype = ViewData["edtype"] as string;
    string id = ViewData["id"] as string;
    string pid = ViewData["pid"] as string;


    // MakeTitleByEditType builds the title from edtype and the base label, so the heading follows
    // the same mode that drives the script and the buttons.
    ViewData["Title"] = Html.MakeTitleByEditType(edtype, "报表分组");

    ViewData["MenuKey"] = "Report";
    Layout = "../Shared/_Manage.cshtml";

  
    string CurLanguage=ViewData["CultureTag"] as string;

            WriteLiteral("\r\n");
            DefineSection("Scripts", async() => {
                WriteLiteral(@"

			
		    


		<style type=""text/css"">


    </style>
    <script type=""text/javascript"">

ManageVue({
  data() {
    return {
			
			 edtype:""");
               // An empty or missing edtype becomes add in the script, while the server checks
               // below compare the raw value to detail. For example, a null edtype shows both save
               // buttons, and the script treats the page as a new entry.
               Write(string.IsNullOrEmpty(edtype)? "add":edtype);
                WriteLiteral("\",\r\n         billId:\"");
            Write(string.IsNullOrEmpty(id)? "":id);
                // formRules holds a rule only for RNO, checked by zmutil.intValidator when the
                // field loses focus; FieldSNO has no rule here.
                WriteLiteral("\",\r\n         preId:\"id_\",\r\n\t\t formData:{},\r\n\r\nformRules:{\r\n\t\t\t\t\tRNO:[{ trigger: \'blur\', validator:zmutil.intValidator}]},\r\n pid :\"");
           Write(string.IsNullOrEmpty(pid)? "":pid);
                // mounted calls fillData for every mode except add, so detail and update both load
                // the record named by billId. doSave copies billId into SNO and pid into RptSNO
                // before sending. After a save, an update reloads the page, while an add returns
                // to the list through doCancel. Invalid input goes to zmutil.validatorShowError
                // and nothing is sent.
                WriteLiteral("\",\r\n\r\n         typeKey:\"SysReportGroupBy\"\r\n\r\n\r\n\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\r\n\t\tvar that=this;\r\n\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n            if(that.edtype!=\"add\"){\r\n                that.fillData(that.billId);\r\n            }\r\n\t\t\telse{\r\n\t\t\t\tthat.setCtrStatus();\r\n\t\t\t}\r\n\r\n\r\n\r\n\t\t\t\r\n\r\n\r\n\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n\r\n\t\t\t doCancel:function(){\r\n\t\t\t\tvar that=this;\r\n\r\n\r\n\t\t\t\t\t\t\r\n\t\t\t\r\n            location.href=\"ReportGroupBy.aspx\"+'?pid='+that.pid;\r\n        }\r\n,\r\n         doSave:function(){\r\n\t\t\tvar that=this;\r\n           this.$refs.formData.validate(function(valid,errorRules){\r\n        if (valid) {\r\n          this.loading = true;\r\n            var data=that.formData;\r\n                data[\"SNO\"]=that.billId;\r\n\r\ndata[\"RptSNO\"]=that.pid;\r\n\r\n                zmutil.doSave(that.typeKey,that.edtype,data, function () {\r\n\t\t\t\t\tthis.loading = false;\r\n                    if(that.edtype!=\"add\"){\r\n                        location.reload();\r\n                    }\r\n                    else\r\n                 ");
                // fillData replaces formData with the fetched object and, when it carries RptSNO,
                // adopts that as pid. The list's view and update links pass only id, so in those
                // modes this is where doCancel and doSave get the parent report.
                WriteLiteral("   {\r\n                        that.doCancel();\r\n                    }\r\n                 });\r\n\t\t\t}else {\r\n\t\t\t\t  zmutil.validatorShowError(that,errorRules);\r\n\t\t\t\t  return false\r\n\t\t\t\t}\r\n\t\t\t  });\r\n        }\r\n,\r\n\t\t setCtrStatus:function() {\r\n\t\t\tvar that=this;\r\n\t\t\t\t\r\n\r\n\t\t}\r\n,\r\n         fillData:function(billId) {\r\n\t\t\tvar that=this;\r\n            zmutil.fillData(that.typeKey,billId, function (obj) {\r\n\t\t\t\tthat.formData=obj;\r\n\r\n\r\nif(obj[\"RptSNO\"]){\r\n\t\t\t\t\tthat.pid=obj[\"RptSNO\"];\r\n\t\t\t\t}\r\n\r\n\t\t\t\tthat.setCtrStatus();\r\n            });\r\n        }\r\n\r\n  }\r\n});\r\n\r\n    </script>\r\n");
            }
            );
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");
            // Example: edtype detail skips this save button and the matching one at the bottom,
            // leaving only cancel.
            if (edtype != "detail")
            {
                WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
            }
            WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n\r\n<el-form-item class=\"form-group\"      label=\"字段\"  prop=\"FieldSNO\">\r\n\r\n");
// PlCurReportFields is cast directly to string[,], so a value of another type throws
// InvalidCastException during rendering. The select binds to formData.FieldSNO, the same name used
// by the form item's prop.
Write(Html.ElSelect("id_FieldSNO",(string[,])ViewData["PlCurReportFields"],"formData.FieldSNO",null,null,false,""));
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            // The RNO label is localized and written as an encoded attribute value; prop RNO ties
            // this item to the intValidator rule in formRules.
            BeginWriteAttribute("label", "      label=\"", 3354, "\"", 3445, 1);
WriteAttributeValue("", 3367, QuanoTec.Sys.Resources.Lang.GetString(@CurLanguage, "_RNO"), 3367, 78, false);
            EndWriteAttribute();
            WriteLiteral("  prop=\"RNO\">\r\n\r\n<el-input v-model=\"formData.RNO\"  id=\"id_RNO\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item>\r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n");
            // The bottom group repeats the top one under the same edtype test, so both save
            // buttons call the same doSave.
            if (edtype != "detail")
            {
                WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
            }
            WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n");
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
#pragma warning restore 1591
