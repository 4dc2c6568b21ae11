/*
 * Renders the add, detail or update form for one print-page entry and drives it with a Vue
 * instance that loads, validates and saves the record. The edit type, record id and parent pid
 * come from ViewData and are written into the script as data fields. When mounted, the script
 * loads the existing record unless the mode is add. doSave copies the id and pid into the form
 * data before handing it to zmutil.doSave, and doCancel returns to the FormPrint list for the
 * current pid. The save buttons are left out on the server side when the edit type is "detail".
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Razor;
    using Microsoft.AspNetCore.Razor.Runtime.TagHelpers;
    using QuanoTec.WebStart;
    using QuanoTec.WebStart.Helpers;
    using QuanoTec;
    using QuanoTec.Sys.Resources;
    using Microsoft.AspNetCore.Mvc.Razor;
    /// <summary>
    /// The Identifier metadata maps this class to the FormPrintEdit view path.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Form/FormPrintEdit.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Form_FormPrintEdit : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
    #pragma warning disable 1998
    /// <summary>
    /// Sets page data first, then registers the Scripts section, then writes the toolbar, the form
    /// and a second toolbar.
    /// </summary>
    public async override global::System.Threading.Tasks.Task ExecuteAsync()
    {
#nullable restore
#line (1,2)-(3,2) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormPrintEdit.cshtml"
 
    // All three values can be null when the key is missing. The code below treats null as add
    // mode, an empty bill id and an empty pid.
    string? edtype = ViewData["edtype"] as string;
    string? id = ViewData["id"] as string;
    string? pid = ViewData["pid"] as string;

    // The title is built by MakeTitleByEditType from the edit type and the fixed page text. It
    // uses the Html helper, so it depends on the injected property already being set.
    ViewData["Title"] = HtmlHelperExt.MakeTitleByEditType(Html, edtype, "表单打印");
    ViewData["MenuKey"] = "Form";
    Layout = "../Shared/_Manage.cshtml";
    string CultureTag = ViewData["CultureTag"] as string;

#line default
#line hidden
#nullable disable
WriteLiteral("\r\n");
    // The layout must render this section, or the request fails.
    DefineSection("Scripts", async() => {
WriteLiteral("\r\n\r\n\t\t\t\r\n\t\t    \r\n\r\n\r\n\t\t<style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n\r\nManageVue({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n\t\t\t edtype:\"");
#nullable restore
#line (34,12)-(34,62) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormPrintEdit.cshtml"
// A missing edit type becomes "add", which makes mounted skip fillData and doSave send the add
// mode. For example, a request without edtype opens an empty form.
Write(String.IsNullOrEmpty(edtype)?"add":edtype);

#line default
#line hidden
#nullable disable
WriteLiteral("\",\r\n         billId:\"");
#nullable restore
#line (35,18)-(35,62) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormPrintEdit.cshtml"
Write(String.IsNullOrEmpty(id)?"":id);

#line default
#line hidden
#nullable disable
WriteLiteral("\",\r\n         preId:\"id_\",\r\n\t\t formData:{},\r\n\r\nformRules:{\r\n\t\t\t\t\tRNO:[{ trigger:" +
" \'blur\', validator:zmutil.intValidator}],\r\n\t\t\t\t\tRemark:[{ trigger: \'blur\', ma" +
"x:250, message:\'");
#nullable restore
#line (41,89)-(41,122) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormPrintEdit.cshtml"
Write(Lang.GetString(CultureTag, "_Remark"));

#line default
#line hidden
#nullable disable
WriteLiteral(" 长度不能大于250\' }]},\r\n pid :\"");
#nullable restore
#line (42,8)-(42,62) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormPrintEdit.cshtml"
// pid can be empty in update or detail mode, because the list page's edit links do not pass it.
// fillData then restores it from the record's FormSNO.
Write(String.IsNullOrEmpty(pid)?"":pid);

#line default
#line hidden
#nullable disable
// doSave validates first and on failure hands the failed rules to zmutil.validatorShowError. On
// success it sets SNO to billId and FormSNO to pid. After saving, update mode reloads the page to
// show stored values, and add mode calls doCancel to return to the list filtered by pid. fillData
// replaces formData as a whole and overwrites pid only when the loaded FormSNO is truthy.
WriteLiteral("\",\r\n\r\n         typeKey:\"SysSetFormPrintPage\"\r\n\r\n\r\n\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t" +
"\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\r\n\t\tvar that=this;\r\n\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n    " +
"        if(that.edtype!=\"add\"){\r\n                that.fillData(that.billId);\r\n      " +
"      }\r\n\t\t\telse{\r\n\t\t\t\tthat.setCtrStatus();\r\n\t\t\t}\r\n\r\n\r\n\r\n\t\t\t\r\n\r\n\r\n\r\n\r\n\t\t\t\t\t\t}" +
"\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n\r\n\t\t\t doCancel:function(){\r\n" +
"\t\t\t\tvar that=this;\r\n\r\n\r\n\t\t\t\t\t\t\r\n\t\t\t\r\n            location.href=\"Form" +
"Print.aspx\"+\'?pid=\'+that.pid;\r\n        }\r\n,\r\n         doSave:function(){\r\n\t\t\tvar " +
"that=this;\r\n           this.$refs.formData.validate(function(valid,errorRules){\r\n " +
"       if (valid) {\r\n          this.loading = true;\r\n            var data=that" +
".formData;\r\n                data[\"SNO\"]=that.billId;\r\n\r\ndata[\"FormSNO\"]=that.pid;\r" +
"\n\r\n                zmutil.doSave(that.typeKey,that.edtype,data, function () {\r\n\t\t\t\t\t" +
"this.loading = false;\r\n                    if(that.edtype!=\"add\"){\r\n                   " +
"     location.reload();\r\n                    }\r\n                    else\r\n             " +
"       {\r\n                        that.doCancel();\r\n                    }\r\n            " +
"     });\r\n\t\t\t}else {\r\n\t\t\t\t  zmutil.validatorShowError(that,errorRules);\r\n\t\t\t\t  r" +
"eturn false\r\n\t\t\t\t}\r\n\t\t\t  });\r\n        }\r\n,\r\n\t\t setCtrStatus:function() {\r\n\t\t\t" +
"var that=this;\r\n\t\t\t\t\r\n\r\n\t\t}\r\n,\r\n         fillData:function(billId) {\r\n\t\t\tvar th" +
"at=this;\r\n            zmutil.fillData(that.typeKey,billId, function (obj) {\r\n\t\t\t\tth" +
"at.formData=obj;\r\n\r\n\r\nif(obj[\"FormSNO\"]){\r\n\t\t\t\t\tthat.pid=obj[\"FormSNO\"];\r\n\t\t\t\t}" +
"\r\n\r\n\t\t\t\tthat.setCtrStatus();\r\n            });\r\n        }\r\n\r\n  }\r\n});\r\n\r\n    </script>\r" +
"\n");
}
);
WriteLiteral(@"<el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">

");
#nullable restore
#line (89,18)-(92,31) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormPrintEdit.cshtml"
// A null edtype is not equal to "detail", so add mode also shows the save button. Only detail mode
// hides both save buttons.
if(edtype!="detail"){

#line default
#line hidden
#nullable disable
WriteLiteral(@"                           <el-button  type=""primary"" class=""btn  do-save"" v-on:click=""doSave"">
                               保存
                            </el-button>
");
#nullable restore
#line (95,18)-(95,30) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormPrintEdit.cshtml"
}  

#line default
#line hidden
#nullable disable
WriteLiteral(@"
                   <el-button   class=""btn  do-cancel"" v-on:click=""doCancel"">
                        取消
                    </el-button>

                   </el-button-group>
  </el-col>
</el-row>

            <div class=""zm-form-wrapper"">
              
    <el-form ref=""formData"" :model=""formData"" :rules=""formRules""  label-width=""120px""  class=""zm-form"">

<el-form-item class=""form-group""      label=""打印""  prop=""PrintPageSNO"">

");
#nullable restore
#line (114,1)-(114,148) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormPrintEdit.cshtml"
// The cast throws if PlAllPrintList holds anything other than a two-dimensional string array. A
// missing entry casts to null. The select is bound to formData.PrintPageSNO, which is sent as
// PrintPageSNO on save.
Write(Html.ElSelect("id_PrintPageSNO", (string[,])ViewData["PlAllPrintList"],"formData.PrintPageSNO", null,null));

#line default
#line hidden
#nullable disable
WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
// The label value is a localized string, written through the attribute writer with one value part.
BeginWriteAttribute("label", "      label=\"", 3511, "\"", 3608, 1);
#nullable restore
#line (118,89)-(118,121) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormPrintEdit.cshtml"
WriteAttributeValue("", 3524, Lang.GetString(CultureTag, "_Condition"), 3524, 84, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
WriteLiteral(@"  prop=""ConditionFormula"">

<el-input v-model=""formData.ConditionFormula""  id=""id_ConditionFormula"" type=""text"" class=""zm-form-input-control""/>

</el-form-item> 
<el-form-item class=""form-group""");
BeginWriteAttribute("label", "      label=\"", 3808, "\"", 3899, 1);
#nullable restore
#line (122,83)-(122,110) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormPrintEdit.cshtml"
WriteAttributeValue("", 3821, Lang.GetString(CultureTag, "_RNO"), 3821, 78, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
// The prop names must match the keys in formRules for validation to apply. Here RNO and Remark
// have rules, while PrintPageSNO and ConditionFormula have none.
WriteLiteral(@"  prop=""RNO"">

<el-input v-model=""formData.RNO""  id=""id_RNO"" type=""text"" class=""zm-form-input-control""/>

</el-form-item> 
<el-form-item class=""form-group""");
BeginWriteAttribute("label", "      label=\"", 4060, "\"", 4154, 1);
#nullable restore
#line (126,83)-(126,114) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormPrintEdit.cshtml"
WriteAttributeValue("", 4073, Lang.GetString(CultureTag, "_Remark"), 4073, 81, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
WriteLiteral(@"  prop=""Remark"">

<el-input v-model=""formData.Remark""  id=""id_Remark"" type=""textarea"" :rows=""5"" class=""zm-form-input-control""/>

</el-form-item>

    </el-form>
    
    </div>

 <el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-center"">

");
#nullable restore
#line (143,18)-(146,31) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormPrintEdit.cshtml"
// This repeats the top toolbar's rule so that both button rows stay the same for each edit type.
if(edtype!="detail"){

#line default
#line hidden
#nullable disable
WriteLiteral(@"                           <el-button  type=""primary"" class=""btn  do-save"" v-on:click=""doSave"">
                               保存
                            </el-button>
");
#nullable restore
#line (147,18)-(147,30) "C:\wwwroot\QuanoTecBigDataLib.2024-12-01.01\QuanoTecBigDataLib\Engine\quanotec.demo\QuanoTec.WebStart\Views\Form\FormPrintEdit.cshtml"
}  

#line default
#line hidden
#nullable disable
WriteLiteral(@"
                   <el-button   class=""btn  do-cancel"" v-on:click=""doCancel"">
                        取消
                    </el-button>

    </el-button-group>
  </el-col>
</el-row>
");
    }
    #pragma warning restore 1998
    /// <summary>
    /// These are set by the view activator. Html is used above for the title and the select, so it
    /// must be set before ExecuteAsync.
    /// </summary>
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
