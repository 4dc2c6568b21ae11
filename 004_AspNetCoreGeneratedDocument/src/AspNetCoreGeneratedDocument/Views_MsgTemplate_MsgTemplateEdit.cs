/*
 * Renders the add, edit and detail page for a message template as Element UI markup plus an inline
 * Vue options script, inside the "../Shared/_Manage.cshtml" layout. ExecuteAsync reads the edit
 * type and record id from ViewData and sets the title, menu key and layout. It registers a
 * "Scripts" section whose script text carries those server values, and writes the form body whose
 * field visibility is driven by formData.MsgType on the client. Both PackageCommon partials share
 * one scope manager, runner and execution-context field, so each rendering must finish its
 * Begin/End pair before the next starts. Save buttons are left out only when edtype is exactly
 * "detail".
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Threading.Tasks;
    using QuanoTec.Util;
    using QuanoTec.WebStart.Helpers;

    /// <summary>
    /// The identifier ties this class to "/Views/MsgTemplate/MsgTemplateEdit.cshtml" for view
    /// lookup. CreateNewOnMetadataUpdate makes hot reload build a new type instead of patching this
    /// one. The dynamic model is never read; every input comes from ViewData.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/MsgTemplate/MsgTemplateEdit.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_MsgTemplate_MsgTemplateEdit : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        /// <summary>
        /// Holds the partial name written in the Scripts section. Being static, it is built once
        /// and shared by every render of this page; the path is relative to this view's folder.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/PackageCommonScript", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// Holds the partial name rendered inside the form body, between the Acv field and the
        /// Remark field.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/PackageCommon", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// Points at the context of the partial being rendered. The scope manager's Begin replaces
        /// it and End gives back the outer one, so it is reused for both partials.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        /// <summary>
        /// Runs every tag helper added to the current execution context. Only the partial tag
        /// helper is ever added here.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private string __tagHelperStringValueBuffer;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// Created lazily on first use so the manager is bound to this page's
        /// StartTagHelperWritingScope and EndTagHelperWritingScope delegates. It then serves both
        /// partial renderings.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        /// <summary>
        /// Replaced by a fresh CreateTagHelper instance each time a partial is rendered, so
        /// settings from the first partial do not carry into the second.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper;
        #pragma warning disable 1998
        /// <summary>
        /// Writes the body directly and registers the Scripts section as a callback. The layout
        /// runs that callback later, and it reads edtype, id and CultureTag from this method's
        /// closure.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // A missing or non-string entry gives null. For example, null edtype becomes "add" in
            // the client script, while the server-side check null != "detail" keeps the save
            // buttons visible.
            string  edtype = ViewData["edtype"] as string;
            string id = ViewData["id"] as string;
            // Builds the page title from the edit type and the fixed subject text passed in.
            // ViewData is used so the layout can read the title.
            ViewData["Title"]=HtmlHelperExt.MakeTitleByEditType(Html,edtype,"信息模板");
            ViewData["MenuKey"]="MsgTemplate";
            // The layout decides where the body and the Scripts section appear. Without it the
            // section defined below would have nowhere to render.
            Layout = "../Shared/_Manage.cshtml";

            // Every localized label and validation message below is looked up with this tag. It
            // may be null if the controller did not set it.
            string CultureTag=ViewData["CultureTag"] as string;
            WriteLiteral("\r\n");
            // The lambda only runs when the layout renders the section. Its output therefore goes
            // wherever the layout places Scripts, not at this point in the body.
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n\r\n\r\n    ");
                // Opens a scope for a self-closing partial tag. The empty lambda is its child
                // content, since the tag has no body.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "f595b994a8b4533cd0236ffc898bc48faa3e168bf6b30bdc9ee472af20caa1d65364", async() => {
                }
                );
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
                // Sets Name on the helper and also records the attribute on the context, so the
                // helper both uses the value and sees it among its attributes.
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_0.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
                // Hands this page's ViewData to the partial so it sees the same entries, such as
                // edtype, id and CultureTag.
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = ViewData;
                __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                // When the helper leaves the content untouched, the (empty) child content is
                // rendered before the output is written.
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                // Closes the scope and restores the outer context. Skipping this would leave the
                // next Begin nested inside this one.
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                // Starts the client script. The object literal built here is passed to
                // PackageCommon, and that result is passed to ManageVue.
                WriteLiteral("\r\n\r\n\r\n\t\t<style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n\r\nManageVue(PackageCommon({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n\t\t\t edtype:\"");
                // A null or empty edtype is emitted as "add", so mounted() builds a blank record
                // instead of calling fillData.
                Write(string.IsNullOrEmpty(edtype) ? "add" : edtype);
                WriteLiteral("\",\r\n         billId:\"");
                // billId is emitted as "" when no id was given. doSave later copies it into
                // data["SNO"], so an add sends an empty SNO.
                Write(string.IsNullOrEmpty(id) ? "" : id);
                // Name is required, must pass zmutil.keyStrValidator and is capped at 50
                // characters. Alias is capped at 25 and Remark at 250. Each message is prefixed
                // with the localized field name.
                WriteLiteral("\",\r\n         preId:\"id_\",\r\n\t\t formData:{},\r\n\r\nformRules:{\r\n\t\t\t\t\tName:[{ required: true, trigger: 'blur', message:'");
                Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"));
                WriteLiteral(" 不能为空' },\r\n{ trigger: 'blur', validator:zmutil.keyStrValidator},\r\n{ trigger: 'blur', max:50, message:'");
                Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"));
                WriteLiteral(" 长度不能大于50' }],\r\n\t\t\t\t\tAlias:[{ trigger: 'blur', max:25, message:'");
                Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Alias"));
                WriteLiteral(" 长度不能大于25' }],\r\n\t\t\t\t\tRemark:[{ trigger: 'blur', max:250, message:'");
                Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Remark"));
                // In mounted(), any edtype other than "add" loads the record through
                // fillData(billId). "add" instead sets formData to the defaults shown, passed
                // through setPackageDataCommon, and calls setCtrStatus. With MsgType 0 and HasUrl
                // 0 as defaults, the form opens with the HasUrl selector visible and the UrlInfo
                // input hidden.
                WriteLiteral(" 长度不能大于250' }]},\r\n\r\n         typeKey:\"SysMsgTemplate\"\r\n\r\n\r\n\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\r\n\t\tvar that=this;\r\n\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n            if(that.edtype!=\"add\"){\r\n                that.fillData(that.billId);\r\n            }\r\n\t\t\telse{\r\n                    this.formData = that.setPackageDataCommon({\r\n                        \"Name\": \"\",\r\n                        \"Alias\": \"\",\r\n                        \"Acv\": true,\r\n                        \"Remark\": \"\",\r\n                        \"RNO\": 0,\r\n                        \"MsgType\":0,\r\n                        \"TemplateType\": 0,\r\n                        \"SubType\": 0,\r\n                        \"BusinessType\": 0,\r\n                        \"HasUrl\": 0,\r\n                        \"ThirdPartyId\": '',\r\n                        \"SignInfo\": '',\r\n                        \"TemplateParams\": '',\r\n                        \"TemplateContent\": '',\r\n                        \"TemplateInfo\": '',\r\n                        \"UrlInfo\": '',\r\n                        \"SignAttach\": '',\r\n         ");
                // onAliasBlur fills Name only when Alias has text and Name is empty. It passes
                // zmutil.textToCode's returned Name through zmutil.firstLower, so a Name typed by
                // the user is never overwritten. doCancel always navigates to "MsgTemplate.aspx".
                WriteLiteral("               \"TemplateAttach\": '',\r\n                        \"OtherAttach\": '',\r\n                        \"ReserveInt\": 0,\r\n                        \"ReserveType\": 0,\r\n                        \"ReserveString\": '',\r\n                        \"ReserveText\": '',\r\n                        \"ReserveData\": ''\r\n\r\n                    });\r\n\t\t\t\tthat.setCtrStatus();\r\n\t\t\t}\r\n\r\n\r\n\r\n\t\t\t\r\n\r\n\r\n\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n                onAliasBlur: function (e) {\r\n                    var that = this;\r\n                    if (that.formData.Alias && (!that.formData.Name)) {\r\n\r\n                        zmutil.textToCode(that.formData.Alias, {}, function (retObj) {\r\n                            that.formData.Name = zmutil.firstLower(retObj.Name);\r\n                        });\r\n                    }\r\n                }\r\n                ,\r\n\r\n\t\t\t doCancel:function(){\r\n\t\t\t\tvar that=this;\r\n\r\n\r\n\t\t\t\t\t\t\r\n\t\t\t\r\n            location.href=\"MsgTemplate.aspx\";\r\n        }\r\n,\r\n         doSave:function(){\r\n\t\t\tvar that=this;\r\n          ");
                // doSave validates through this.$refs.formData, then saves under typeKey
                // "SysMsgTemplate" with the current edtype. On success an edit reloads the page
                // and an add returns to the list through doCancel. On failure
                // zmutil.validatorShowError shows the failed rules. fillData replaces formData
                // with the returned object and then calls setCtrStatus.
                WriteLiteral(" this.$refs.formData.validate(function(valid,errorRules){\r\n        if (valid) {\r\n          this.loading = true;\r\n            var data=that.formData;\r\n                data[\"SNO\"]=that.billId;\r\n\r\n\r\n                zmutil.doSave(that.typeKey,that.edtype,data, function () {\r\n\t\t\t\t\tthis.loading = false;\r\n                    if(that.edtype!=\"add\"){\r\n                        location.reload();\r\n                    }\r\n                    else\r\n                    {\r\n                        that.doCancel();\r\n                    }\r\n                 });\r\n\t\t\t}else {\r\n\t\t\t\t  zmutil.validatorShowError(that,errorRules);\r\n\t\t\t\t  return false\r\n\t\t\t\t}\r\n\t\t\t  });\r\n        }\r\n,\r\n\t\t setCtrStatus:function() {\r\n\t\t\tvar that=this;\r\n\t\t\t\t\r\n\r\n\t\t}\r\n,\r\n         fillData:function(billId) {\r\n\t\t\tvar that=this;\r\n            zmutil.fillData(that.typeKey,billId, function (obj) {\r\n\t\t\t\tthat.formData=obj;\r\n\r\n\r\n\r\n\t\t\t\tthat.setCtrStatus();\r\n            });\r\n        }\r\n\r\n  }\r\n        }));\r\n\r\n    </script>\r\n");
            }
            );
            // Top toolbar, right aligned. The bottom toolbar repeats the same buttons.
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");

            // Only the exact string "detail" hides Save. For example, "edit" shows both buttons
            // and "detail" shows only Cancel.
            if(edtype!="detail")
            {
                WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
            }

            // The form's ref must stay "formData", because doSave looks it up by that name. Its
            // rules come from formRules, keyed by each item's prop.
            WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n\r\n        <el-form-item class=\"form-group\"");
            // The label is written as an attribute whose value is the localized "_Alias" text.
            BeginWriteAttribute("label", " label=\"", 5145, "\"", 5233, 1);
            WriteAttributeValue("", 5153, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Alias"), 5153, 80, false);
            EndWriteAttribute();
            // Blur and Enter on Alias both call onAliasBlur, so Name is derived from Alias before
            // the user reaches the Name field.
            WriteLiteral(" prop=\"Alias\">\r\n\r\n            <el-input v-model=\"formData.Alias\" id=\"id_Alias\" type=\"text\" class=\"zm-form-input-control zm-form-input-control-width\" placeholder=\"中文标题/中文名称\" v-on:blur=\"onAliasBlur\" v-on:keydown.enter.native=\"onAliasBlur\"  />\r\n\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 5545, "\"", 5637, 1);
            WriteAttributeValue("", 5558, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"), 5558, 79, false);
            EndWriteAttribute();
            WriteLiteral("  prop=\"Name\">\r\n\r\n            <el-input v-model=\"formData.Name\" id=\"id_Name\" type=\"text\" class=\"zm-form-input-control zm-form-input-control-width\" placeholder=\"英文名称/代码名称\" />\r\n\r\n</el-form-item> \r\n\r\n\r\n<el-form-item class=\"form-group\"      label=\"角色终端\"  prop=\"AppNO\">\r\n\r\n");
            // The explicit string cast throws if the ViewData entry holds a non-string value; null
            // passes through. The select binds to formData.AppNO, which is absent from the add
            // defaults.
            Write(HtmlHelperExt.ElSelect(Html,"id_AppNO",(string)ViewData["SysSettingKeyValueStr"],"formData.AppNO",null,null,""));
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"消息类型\"  prop=\"MsgType\">\r\n\r\n       ");
            // MsgType drives the v-if conditions on the items below, so changing it on the client
            // shows or hides those fields at once.
            Write(HtmlHelperExt.ElNumSelect(Html,"id_MsgType",PickListUtil.Sys_MsgType,"formData.MsgType",null,null,""));
            // BusinessType and SubType appear only when MsgType is 4. ThirdPartyId needs MsgType 4
            // and SubType 0, so MsgType 4 with SubType 1 hides it.
            WriteLiteral("\r\n\t\t\t\t\r\n</el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"formData.MsgType==4\" label=\"业务类型\" prop=\"BusinessType\">\r\n            ");
            Write(HtmlHelperExt.ElNumSelect(Html,"id_BusinessType",PickListUtil.Sys_BusinessType,"formData.BusinessType",null,null,""));
            WriteLiteral("\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"formData.MsgType==4\" label=\"运营类型\" prop=\"SubType\">\r\n            ");
            Write(HtmlHelperExt.ElNumSelect(Html,"id_SubType",PickListUtil.Sys_MsgSubType,"formData.SubType",null,null,""));
            // TemplateParams and TemplateContent are always shown. HasUrl appears only for MsgType
            // 0, and UrlInfo only when MsgType is 0 and HasUrl is 1.
            WriteLiteral("\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" v-if=\"formData.MsgType==4&&formData.SubType==0\" label=\"模板编号\" prop=\"ThirdPartyId\">\r\n            <el-input v-model=\"formData.ThirdPartyId\" id=\"id_ThirdPartyId\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\"  label=\"模板参数\" prop=\"TemplateParams\">\r\n            <el-input v-model=\"formData.TemplateParams\" id=\"id_TemplateParams\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\"  label=\"模板内容\" prop=\"TemplateContent\">\r\n            <el-input v-model=\"formData.TemplateContent\" id=\"id_TemplateContent\" type=\"textarea\" :rows=\"5\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"formData.MsgType==0\" label=\"有链接\" prop=\"HasUrl\">\r\n            ");
            Write(HtmlHelperExt.ElNumSelect(Html,"id_HasUrl",PickListUtil.Sys_YesNo,"formData.HasUrl",null,null,""));
            // Items gated by notSupportFieldShow render only when that property is truthy on the
            // Vue component. They still take part in formData either way.
            WriteLiteral("\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" v-if=\"formData.MsgType==0&&formData.HasUrl==1\" label=\"UrlInfo\" prop=\"UrlInfo\">\r\n            <el-input v-model=\"formData.UrlInfo\" id=\"id_UrlInfo\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"TemplateInfo\" prop=\"TemplateInfo\">\r\n            <el-input v-model=\"formData.TemplateInfo\" id=\"id_TemplateInfo\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"SignAttach\" prop=\"SignAttach\">\r\n            <el-input v-model=\"formData.SignAttach\" id=\"id_SignAttach\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"TemplateAttach\" prop=\"TemplateAttach\">\r\n            <el-input v-model=\"formData.TemplateAttach\" id=\"id_TemplateAttach\" type=\"text\" class=\"zm-form-inp");
            WriteLiteral("ut-control\" />\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"SignInfo\" prop=\"SignInfo\">\r\n            <el-input v-model=\"formData.SignInfo\" id=\"id_SignInfo\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"OtherAttach\" prop=\"OtherAttach\">\r\n            <el-input v-model=\"formData.OtherAttach\" id=\"id_OtherAttach\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ReserveInt\" prop=\"ReserveInt\">\r\n            <el-input v-model=\"formData.ReserveInt\" id=\"id_ReserveInt\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ReserveType\" prop=\"ReserveType\">\r\n            <el-input v-model=\"formData.ReserveType\" id=\"id_ReserveType\" type=\"text\" class=\"zm-form-input-control\" ");
            WriteLiteral("/>\r\n        </el-form-item>\r\n\r\n\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ReserveString\" prop=\"ReserveString\">\r\n            <el-input v-model=\"formData.ReserveString\" id=\"id_ReserveString\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ReserveText\" prop=\"ReserveText\">\r\n            <el-input v-model=\"formData.ReserveText\" id=\"id_ReserveText\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ReserveData\" prop=\"ReserveData\">\r\n            <el-input v-model=\"formData.ReserveData\" id=\"id_ReserveData\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"TemplateType\" prop=\"TemplateType\">\r\n            ");
            // TemplateType is gated by notSupportFieldShow as well, and defaults to 0 on add.
            Write(HtmlHelperExt.ElNumSelect(Html,"id_TemplateType",PickListUtil.Sys_MsgTemplateType,"formData.TemplateType",null,null,""));
            WriteLiteral("\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", " label=\"", 10730, "\"", 10816, 1);
            WriteAttributeValue("", 10738, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_ACV"), 10738, 78, false);
            EndWriteAttribute();
            WriteLiteral(" prop=\"Acv\">\r\n\r\n            ");
            // Acv uses the Sys_Bool list and starts as true on add.
            Write(HtmlHelperExt.ElNumSelect(Html,"id_Acv",PickListUtil.Sys_Bool,"formData.Acv",null,null,""));
            WriteLiteral("\r\n\r\n        </el-form-item>\r\n        ");
            // Renders the second partial inside the form with the same steps as the Scripts
            // partial. This places its output between Acv and Remark.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "f595b994a8b4533cd0236ffc898bc48faa3e168bf6b30bdc9ee472af20caa1d622651", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
            // Takes the name from the static attribute for "../Shared/PackageCommon".
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_1.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_1);
            // The partial gets this page's ViewData, the same as the Scripts partial.
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = ViewData;
            __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            // Restores the outer context, so the writes that follow go to the page output again.
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n\r\n\r\n        <el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 11056, "\"", 11150, 1);
            WriteAttributeValue("", 11069, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Remark"), 11069, 81, false);
            EndWriteAttribute();
            // Remark is a five-row textarea checked by the 250-character rule in formRules.
            WriteLiteral("  prop=\"Remark\">\r\n\r\n<el-input v-model=\"formData.Remark\"  id=\"id_Remark\" type=\"textarea\" :rows=\"5\"  class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item>\r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n");

            // The bottom toolbar follows the same "detail" rule as the top one.
            if(edtype!="detail")
            {
                WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
            }

            WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Properties marked RazorInject are filled by the page activator before ExecuteAsync runs.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// Passed to every HtmlHelperExt call, so it must be set before the body renders.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
