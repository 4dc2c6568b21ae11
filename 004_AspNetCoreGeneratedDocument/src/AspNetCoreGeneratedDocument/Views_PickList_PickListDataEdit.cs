/*
 * Renders the page for adding, editing or viewing one pick-list data entry, and embeds a Vue form
 * that loads and saves the entry through zmutil. ExecuteAsync reads edtype, id and pid from
 * ViewData and uses them in two places: on the server, to decide whether the save buttons appear,
 * and in the client script, as the initial state that decides whether to load an existing record
 * or start a blank one. Field labels and validation messages are looked up through Lang.GetString
 * with the CultureTag from ViewData. The client form saves under the type key SysPickListConst and
 * returns to the PickListData list filtered by the parent id.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System.Data.Common;
    using System.Text;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using QuanoTec.WebStart.Helpers;

    #line default
    #line hidden
    #nullable restore
    /// <summary>
    /// The identifier ties this class to the PickListDataEdit view path, so a view lookup for that
    /// path resolves to this class.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/PickList/PickListDataEdit.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_PickList_PickListDataEdit : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        /// <inheritdoc />
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            #nullable restore
#line (1,3)-(11,4) "Z:\DevGit\QuanotecFrameSln\QuanoTec.Platform4a\QuanoTec.WebStart\Views\PickList\PickListDataEdit.cshtml"

    // edtype picks the page mode. The script treats empty as "add", and the markup hides saving
    // only for "detail". Each of these ViewData reads yields null when the key is absent or holds
    // a non-string.
    string edtype = ViewData["edtype"] as string;
    // id is the key of the record being edited, and it becomes billId on the client.
    string id=ViewData["id"] as string;
	// pid is the parent pick list's key. It is used to link the entry to its list when saving and
	// to return to that list.
	string pid=ViewData["pid"] as string;



// The title is built from the edit type plus a fixed caption, so add, edit and detail pages can
// carry different titles.
ViewData["Title"] = Html.MakeTitleByEditType(edtype, "字典数据");
// MenuKey is read by the layout; here it is set to PickList.
ViewData["MenuKey"]="PickList";

#line default
#line hidden
#nullable disable

#nullable restore
#line 11 "Z:\DevGit\QuanotecFrameSln\QuanoTec.Platform4a\QuanoTec.WebStart\Views\PickList\PickListDataEdit.cshtml"

// The management layout has to render the Scripts section defined below, or the Vue form never
// starts.
Layout="../Shared/_Manage.cshtml";
// CultureTag selects the language for every label and validation message on the page. If it is
// missing it is passed on as null.
string CultureTag= ViewData["CultureTag"] as string;

#line default
#line hidden
#nullable disable

            WriteLiteral("\r\n");
            // The script lives in a named section, so the layout decides where it lands in the
            // page.
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n\r\n\t\t\t\r\n\t\t    \r\n\r\n\r\n\t\t<style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n\r\nManageVue({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n\t\t\t edtype:\"");
                // An empty or null edtype becomes "add", so mounted() shows a blank form instead
                // of fetching a record.
                Write(string.IsNullOrEmpty(edtype)? "add" : edtype);
                WriteLiteral("\",\r\n         billId:\"");
                Write(string.IsNullOrEmpty(id)? "" : id);
                // preId "id_" matches the id prefix on the inputs below (id_Name, id_Value and so
                // on).
                WriteLiteral("\",\r\n         preId:\"id_\",\r\n\t\t formData:{},\r\n\r\nformRules:{\r\n\t\t\t\t\tName:[{ required: true, trigger: 'blur', message:'");
                Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Display_Text"));
                WriteLiteral(" 不能为空' },\r\n{ trigger: 'blur', max:50, message:'");
                Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Display_Text"));
                WriteLiteral(" 长度不能大于50' }],\r\n\t\t\t\t\tValue:[{ trigger: 'blur', max:50, message:'");
                Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Value"));
                WriteLiteral(" 长度不能大于50' }],\r\n\t\t\t\t\tColor:[{ trigger: 'blur', max:5, message:'");
                Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Color"));
                WriteLiteral(" 长度不能大于5' }],\r\n\t\t\t\t\tRemark:[{ trigger: 'blur', max:250, message:'");
                Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Remark"));
                // The rules run on blur. Name is required and capped at 50 characters; Value is
                // capped at 50, Color at 5, Remark at 250; RNO must pass the integer validator.
                WriteLiteral(" 长度不能大于250' }],\r\n\t\t\t\t\tRNO:[{ trigger: 'blur', validator:zmutil.intValidator}]},\r\n pid :\"");
                // A null pid becomes an empty string. fillData may later replace it with the
                // loaded record's PickListSNO.
                Write(string.IsNullOrEmpty(pid)? "" : pid);
                // mounted() loads the record by billId in every mode except "add", which starts
                // from defaults (Value "0", Acv true, RNO 1). doSave copies billId into SNO and
                // pid into PickListSNO before calling zmutil.doSave. After saving, an edit reloads
                // the page and an add goes back to the list. fillData takes pid from the loaded
                // record when it has one, so Cancel returns to that record's own list.
                WriteLiteral("\",\r\n\r\n         typeKey:\"SysPickListConst\"\r\n\r\n\r\n\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\r\n\t\tvar that=this;\r\n\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n            if(that.edtype!=\"add\"){\r\n                that.fillData(that.billId);\r\n            }\r\n\t\t\telse{\r\n                that.formData={\r\n\t\t\"Name\": \"\",\r\n\t\t\"PickListSNO\": \"\",\r\n\t\t\"Value\": \"0\",\r\n\t\t\"Color\": \"\",\r\n\t\t\"IconSNO\": \"\",\r\n\t\t\"TextColumnSNO\": \"\",\r\n\t\t\"Acv\": true,\r\n\t\t\"RNO\": 1\r\n\t};\r\n\t\t\t\tthat.setCtrStatus();\r\n\t\t\t}\r\n\r\n\r\n\r\n\t\t\t\r\n\r\n\r\n\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\t   computed: {\r\n       isTempHideField:function() {\r\n        var that=this;\r\n        return false;\r\n      }\r\n    }, \r\n\r\n\t\tmethods: {\r\n    \r\n\r\n\t\t\t doCancel:function(){\r\n\t\t\t\tvar that=this;\r\n\r\n\r\n\t\t\t\t\t\t\r\n\t\t\t\r\n            location.href=\"PickListData.aspx\"+'?pid='+that.pid;\r\n        }\r\n,\r\n         doSave:function(){\r\n\t\t\tvar that=this;\r\n           this.$refs.formData.validate(function(valid,errorRules){\r\n        if (valid) {\r\n          this.loading = true;\r\n            var data=that.formData;\r\n                data[\"SNO\"]=that.billId;\r\n\r\ndata[\"PickListSNO\"]=that.pid;\r\n\r\n                zmutil.doSave(that.typeKey,that.edtype,data, function () {\r\n\t\t\t\t\tthis.loading = false;\r\n                    if(that.edtype!=\"add\"){\r\n                        location.reload();\r\n                    }\r\n                    else\r\n                    {\r\n                        that.doCancel();\r\n                    }\r\n                 });\r\n\t\t\t}else {\r\n\t\t\t\t  zmutil.validatorShowError(that,errorRules);\r\n\t\t\t\t  return false\r\n\t\t\t\t}\r\n\t\t\t  });\r\n        }\r\n,\r\n\t\t setCtrStatus:function() {\r\n\t\t\tvar that=this;\r\n\t\t\t\t\r\n\r\n\t\t}\r\n,\r\n         fillData:function(billId) {\r\n\t\t\tvar that=this;\r\n            zmutil.fillData(that.typeKey,billId, function (obj) {\r\n\t\t\t\tthat.formData=obj;\r\n\r\n\r\nif(obj[\"PickListSNO\"]){\r\n\t\t\t\t\tthat.pid=obj[\"PickListSNO\"];\r\n\t\t\t\t}\r\n\r\n\t\t\t\tthat.setCtrStatus();\r\n            });\r\n        }\r\n\r\n  }\r\n});\r\n\r\n    </script>\r\n");
            }
            );
            // Top button group, aligned right. The same buttons are repeated, centred, under the
            // form.
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");
#nullable restore
#line 113 "Z:\DevGit\QuanotecFrameSln\QuanoTec.Platform4a\QuanoTec.WebStart\Views\PickList\PickListDataEdit.cshtml"
                 // Only the exact string "detail" hides Save. A null edtype is not equal to it, so
                 // Save shows.
                 if(edtype!="detail"){
                        

#line default
#line hidden
#nullable disable
            WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
#nullable restore
#line 120 "Z:\DevGit\QuanotecFrameSln\QuanoTec.Platform4a\QuanoTec.WebStart\Views\PickList\PickListDataEdit.cshtml"
                    }

#line default
#line hidden
#nullable disable
            // ref="formData" is the name doSave uses to reach the form's validate method. The
            // :rules binding connects the formRules keys to each item's prop.
            WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n\r\n<el-form-item class=\"form-group\"");
            // Each label attribute is written as a unit: a prefix, one localized value, then a
            // closing quote. The numbers are offsets into the view source.
            BeginWriteAttribute("label", "      label=\"", 4201, "\"", 4301, 1);
#nullable restore
#line 139 "Z:\DevGit\QuanotecFrameSln\QuanoTec.Platform4a\QuanoTec.WebStart\Views\PickList\PickListDataEdit.cshtml"
// The final false marks the value as non-literal, so it is HTML-encoded when written.
WriteAttributeValue("", 4214, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Display_Text"), 4214, 87, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"Name\">\r\n\r\n<el-input v-model=\"formData.Name\"  id=\"id_Name\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 4465, "\"", 4558, 1);
#nullable restore
#line 145 "Z:\DevGit\QuanotecFrameSln\QuanoTec.Platform4a\QuanoTec.WebStart\Views\PickList\PickListDataEdit.cshtml"
WriteAttributeValue("", 4478, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Value"), 4478, 80, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // isTempHideField always returns false, so v-if leaves the Color item out of the DOM.
            WriteLiteral("  prop=\"Value\">\r\n\r\n<el-input v-model=\"formData.Value\"  id=\"id_Value\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"   v-if=\"isTempHideField\"");
            BeginWriteAttribute("label", "   label=\"", 4750, "\"", 4840, 1);
#nullable restore
#line 150 "Z:\DevGit\QuanotecFrameSln\QuanoTec.Platform4a\QuanoTec.WebStart\Views\PickList\PickListDataEdit.cshtml"
WriteAttributeValue("", 4760, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Color"), 4760, 80, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // The icon field is hidden in the same way as Color.
            WriteLiteral("  prop=\"Color\">\r\n\r\n<el-input v-model=\"formData.Color\"  id=\"id_Color\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"    v-if=\"isTempHideField\"");
            BeginWriteAttribute("label", "    label=\"", 5033, "\"", 5127, 1);
#nullable restore
#line 155 "Z:\DevGit\QuanotecFrameSln\QuanoTec.Platform4a\QuanoTec.WebStart\Views\PickList\PickListDataEdit.cshtml"
WriteAttributeValue("", 5044, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Icon_Url"), 5044, 83, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"IconSNO\">\r\n\r\n<el-input v-model=\"formData.IconSNO\"  id=\"id_IconSNO\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 5300, "\"", 5391, 1);
#nullable restore
#line 160 "Z:\DevGit\QuanotecFrameSln\QuanoTec.Platform4a\QuanoTec.WebStart\Views\PickList\PickListDataEdit.cshtml"
WriteAttributeValue("", 5313, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_ACV"), 5313, 78, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // The active flag uses a select rather than a text input.
            WriteLiteral("  prop=\"Acv\">\r\n\r\n");
#nullable restore
#line 163 "Z:\DevGit\QuanotecFrameSln\QuanoTec.Platform4a\QuanoTec.WebStart\Views\PickList\PickListDataEdit.cshtml"
// The select has id id_Acv, takes its options from the Sys_Bool pick list, and binds to
// formData.Acv. The new-record default for formData.Acv is true.
Write(Html.ElNumSelect("id_Acv",QuanoTec.Util.PickListUtil.Sys_Bool,"formData.Acv",(string)null,(string)null,""));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 5533, "\"", 5627, 1);
#nullable restore
#line 166 "Z:\DevGit\QuanotecFrameSln\QuanoTec.Platform4a\QuanoTec.WebStart\Views\PickList\PickListDataEdit.cshtml"
WriteAttributeValue("", 5546, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Remark"), 5546, 81, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // Remark is a five-row textarea. Its 250-character limit comes from formRules.
            WriteLiteral("  prop=\"Remark\">\r\n\r\n<el-input v-model=\"formData.Remark\"  id=\"id_Remark\"  type=\"textarea\" :rows=\"5\"  class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 5813, "\"", 5904, 1);
#nullable restore
#line 171 "Z:\DevGit\QuanotecFrameSln\QuanoTec.Platform4a\QuanoTec.WebStart\Views\PickList\PickListDataEdit.cshtml"
WriteAttributeValue("", 5826, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_RNO"), 5826, 78, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // RNO is typed into a plain text box, so only the integer validator keeps non-numbers
            // out. New records start at 1.
            WriteLiteral("  prop=\"RNO\">\r\n\r\n<el-input v-model=\"formData.RNO\"  id=\"id_RNO\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item>\r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n");
#nullable restore
#line 188 "Z:\DevGit\QuanotecFrameSln\QuanoTec.Platform4a\QuanoTec.WebStart\Views\PickList\PickListDataEdit.cshtml"
                 // Same rule as the top group: Save is left out only in detail mode.
                 if(edtype!="detail"){
                        

#line default
#line hidden
#nullable disable
            WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
#nullable restore
#line 195 "Z:\DevGit\QuanotecFrameSln\QuanoTec.Platform4a\QuanoTec.WebStart\Views\PickList\PickListDataEdit.cshtml"
                    }

#line default
#line hidden
#nullable disable
            // Cancel is always shown. It leaves the page for the list filtered by pid and does not
            // save.
            WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Properties marked with RazorInject are filled in by the view activator before
        /// ExecuteAsync runs. The default! initializer only silences nullable warnings.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; } = default!;
        /// <summary>
        /// Html is the helper that supplies MakeTitleByEditType and ElNumSelect above, so it must
        /// be set before rendering.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<dynamic> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
