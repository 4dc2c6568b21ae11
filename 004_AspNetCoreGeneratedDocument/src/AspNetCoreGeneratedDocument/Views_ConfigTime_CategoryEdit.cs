/*
 * Renders the edit page for a business category. It reads the edit mode, record id and culture tag
 * from ViewData, then sets the page title, menu key and layout. It defines a "Scripts" section
 * that renders a shared partial and then an inline script. That script builds a Vue component
 * through PackageCommon and ManageVue, with the mode, id and localized validation messages written
 * into it. The page body writes a toolbar, an el-form bound to formData, a second shared partial
 * inside that form, and a bottom toolbar. Both partials are rendered through one shared set of
 * tag-helper fields: each Begin on the scope manager is paired with an End before the next one
 * starts.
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
    using global::QuanoTec.WebStart.Helpers;
    #line hidden
    #nullable restore
    #nullable restore
    #nullable enable
    /// <summary>
    /// Ties this compiled page to its view path, which MVC uses to find the page when the view is
    /// resolved by name.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/ConfigTime/CategoryEdit.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_ConfigTime_CategoryEdit : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    #nullable restore
    {
        /// <summary>
        /// Partial name for the block rendered at the top of the Scripts section. Its Value is cast
        /// to string and assigned to the partial tag helper's Name.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/PackageCommonScript", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// Partial name for the block rendered inside the form, between the IgnoreName item and the
        /// Remark item.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/PackageCommon", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        #line hidden
        #pragma warning disable 0169
        private string __tagHelperStringValueBuffer;
        #pragma warning restore 0169
        /// <summary>
        /// Holds the tag-helper context in progress. Begin replaces it and End restores the
        /// enclosing one, so it must not be read after End.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        /// <summary>
        /// Backing store for the lazily built scope manager. It stays null until the first partial
        /// is rendered.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                if (__backed__tagHelperScopeManager == null)
                {
                    // The manager is handed the page's own writing-scope callbacks. A tag helper's
                    // child content is then captured in a separate buffer and does not go straight
                    // to the response.
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        /// <summary>
        /// Reused by both partial blocks. Each block assigns a fresh instance from CreateTagHelper
        /// before it sets Name and ViewData.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        #pragma warning disable 1998
        /// <summary>
        /// Runs the view top to bottom, writing markup in source order. The Scripts section is only
        /// registered here; the layout decides when it is emitted.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line 1 "C:\google\能力\QuanoTec.Web.Advantech\QuanoTec.WebStart\Views\ConfigTime\CategoryEdit.cshtml"
  
    // The "as" casts yield null when a key is absent or holds a non-string, and both values may be
    // null from here on.
    string edtype = ViewData["edtype"] as string;
    string id = ViewData["id"] as string;

    // The title comes from a helper on Html that combines the edit mode with the category label.
    ViewData["Title"] = Html.MakeTitleByEditType(edtype, "业务类别");
    ViewData["MenuKey"] = "Category";
    Layout = "../Shared/_Manage.cshtml";

    // The culture tag is passed to every localized-string lookup below, for labels and validation
    // messages alike.
    string CultureTag = ViewData["CultureTag"] as string;

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n");
            // The async callback runs only when the layout renders the "Scripts" section. It
            // writes straight into that section's output.
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n\r\n\r\n\r\n    ");
                // Starts a self-closing partial element with empty child content. The string
                // argument is a unique id for this tag-helper instance.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "1895c2b77173302247f0bfaa0c5d4171b7184bc35fc64578c0eda4affae863d75341", async() => {
                }
                );
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_0.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
                // Passes the page's ViewData, so the partial sees the same edtype, id and
                // CultureTag values this page read.
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;
                __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                // When no tag helper has replaced the content, the empty child content is used as
                // the output content.
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                // Must follow the Write: ending the scope first would restore the outer context
                // and lose this element's output.
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                // Opens the script and the component's data() object. The values written next land
                // inside double-quoted JavaScript strings.
                WriteLiteral("\r\n\r\n\t\t<style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n\r\n        ManageVue(PackageCommon({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n\t\t\t edtype:\"");
#nullable restore
#line 52 "C:\google\能力\QuanoTec.Web.Advantech\QuanoTec.WebStart\Views\ConfigTime\CategoryEdit.cshtml"
                // A null or empty mode falls back to "add". For example, with no "edtype" in
                // ViewData the script receives edtype:"add", while the C# checks below still
                // compare the raw null value.
                Write(string.IsNullOrEmpty(edtype) ? "add" : edtype);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n         billId:\"");
#nullable restore
#line 53 "C:\google\能力\QuanoTec.Web.Advantech\QuanoTec.WebStart\Views\ConfigTime\CategoryEdit.cshtml"
            // A missing id becomes an empty billId, which the add path never reads.
            Write(string.IsNullOrEmpty(id) ? "" : id);

#line default
#line hidden
#nullable disable
                // formData starts empty, and mounted() fills it either from the server or with
                // defaults. Each Name rule message is prefixed with the localized field label.
                WriteLiteral("\",\r\n         preId:\"id_\",\r\n\t\t formData:{},\r\n\r\nformRules:{\r\n\t\t\t\t\tName:[{ required: true, trigger: 'blur', message:'");
#nullable restore
#line 62 "C:\google\能力\QuanoTec.Web.Advantech\QuanoTec.WebStart\Views\ConfigTime\CategoryEdit.cshtml"
                                                                                         // Localized Name label used in the required-field
                                                                                         // message.
                                                                                         Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"));

#line default
#line hidden
#nullable disable
                // Name is required, checked by a key-string validator, and capped at 50
                // characters, each rule checked on blur.
                WriteLiteral(" 不能为空' },\r\n{ trigger: 'blur', validator:zmutil.keyStrValidator},\r\n{ trigger: 'blur', max:50, message:'");
#nullable restore
#line 64 "C:\google\能力\QuanoTec.Web.Advantech\QuanoTec.WebStart\Views\ConfigTime\CategoryEdit.cshtml"
                                                                                               // Same localized Name label, reused for the
                                                                                               // 50-character length message.
                                                                                               Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"));

#line default
#line hidden
#nullable disable
                // Alias rule: an optional value capped at 25 characters.
                WriteLiteral(" 长度不能大于50' }],\r\n\t\t\t\t\tAlias:[{ trigger: 'blur', max:25, message:'");
#nullable restore
#line 65 "C:\google\能力\QuanoTec.Web.Advantech\QuanoTec.WebStart\Views\ConfigTime\CategoryEdit.cshtml"
                                                                                  // Localized Alias label used in the Alias length
                                                                                  // message.
                                                                                  Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Alias"));

#line default
#line hidden
#nullable disable
                // Remark rule: an optional value capped at 250 characters.
                WriteLiteral(" 长度不能大于25' }],\r\n\t\t\t\t\tRemark:[{ trigger: 'blur', max:250, message:'");
#nullable restore
#line 66 "C:\google\能力\QuanoTec.Web.Advantech\QuanoTec.WebStart\Views\ConfigTime\CategoryEdit.cshtml"
                                                                                   // Localized Remark label used in the Remark length
                                                                                   // message.
                                                                                   Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Remark"));

#line default
#line hidden
#nullable disable
                // Rest of the component. typeKey "SysCategory" is sent with every load and save.
                // renameMsg chooses the tooltip text by mode. mounted() loads the record when
                // edtype is not "add"; otherwise it seeds defaults such as Acv true and RNO 1.
                // onAliasBlur derives Name from Alias only while Name is empty. doSave validates
                // first, then reloads after an edit or returns to the list after an add.
                WriteLiteral(@" 长度不能大于250' }]},

         typeKey:""SysCategory""



    }

  }
          , computed: {
                renameMsg: function () {
                    var that = this;
                      if (that.edtype != ""add"") {
                          return ""不能在此处修改名称，如需修改，请到客户端 实用工具-》改名 里面进行修改"";
                      }
                      else {
                          return ""如果想后续对该名称进行修改，名称不能太简单，不能是系统关键词"";
                      }
                }
            }
            ,
						mounted(){
							

		var that=this;
			
			

			
            if(that.edtype!=""add""){
                that.fillData(that.billId);
            }
			else{
                    this.formData = that.setPackageDataCommon({
                        ""IgnoreName"": false,
                        ""Alias"": """",
                        ""AppNO"": """",
                        ""Remark"": """",
                        ""Acv"": true,
                        ""SNO"": """",
                        ""Name"": """",
                        ""RNO"": 1,
                    });
				that.setCtrStatus();
			}



			




						}
						,
				



		methods: {
                onAliasBlur: function (e) {
                    var that = this;
                    if (that.formData.Alias && (!that.formData.Name)) {

                        zmutil.textToCode(that.formData.Alias, {}, function (retObj) {
                            that.formData.Name = zmutil.firstLower(retObj.Name);
                        });
                    }
                }
                ,

			 doCancel:function(){
				var that=this;


						
			
            location.href=""Category.aspx"";
        }
,
         doSave:function(){
			var that=this;
           this.$refs.formData.validate(function(valid,errorRules){
        if (valid) {
          this.loading = true;
            var data=that.formData;
                data[""SNO""]=that.billId;


                zmutil.doSave(that.typeKey,that.edtype,data, function () {
					this.loading = false;
                    if(that.edtype!=""add""){
                        location.reload();
                    }
                    else
                    {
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



				that.setCtrStatus();
            });
        }

  }
}));

    </script>
");
                // Ends the section callback. Nothing else is written into the Scripts section.
                return;
            }
            );
            // Top toolbar. It holds the same Save and Cancel pair as the bottom toolbar.
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");
#nullable restore
#line 157 "C:\google\能力\QuanoTec.Web.Advantech\QuanoTec.WebStart\Views\ConfigTime\CategoryEdit.cshtml"
               // Save appears unless edtype is exactly "detail". A null edtype therefore still
               // shows Save, matching the script's "add" fallback.
               if (edtype != "detail")
              { 

#line default
#line hidden
#nullable disable
            WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
#nullable restore
#line 163 "C:\google\能力\QuanoTec.Web.Advantech\QuanoTec.WebStart\Views\ConfigTime\CategoryEdit.cshtml"
              }

#line default
#line hidden
#nullable disable
            // The form's ref "formData" is the name doSave looks up in $refs to run validation,
            // and :rules binds the formRules object built in the script.
            WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n\r\n    \r\n\r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n\r\n        <el-form-item class=\"form-group\"");
            // Opens the label attribute. The numeric arguments give prefix and suffix positions in
            // the view source, and one value part follows.
            BeginWriteAttribute("label", " label=\"", 4849, "\"", 4937, 1);
#nullable restore
#line 183 "C:\google\能力\QuanoTec.Web.Advantech\QuanoTec.WebStart\Views\ConfigTime\CategoryEdit.cshtml"
// The localized Alias label becomes the attribute value. The false flag marks it as non-literal,
// so it is HTML-encoded.
WriteAttributeValue("", 4857, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Alias"), 4857, 80, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // Alias input. Both blur and Enter call onAliasBlur, so pressing Enter can fill an
            // empty Name before the field loses focus.
            WriteLiteral(" prop=\"Alias\">\r\n\r\n            <el-input v-model=\"formData.Alias\" id=\"id_Alias\" type=\"text\" class=\"zm-form-input-control zm-form-input-control-width\" placeholder=\"中文标题/中文名称\" v-on:blur=\"onAliasBlur\" v-on:keydown.enter.native=\"onAliasBlur\" />\r\n\r\n        </el-form-item>\r\n\r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 5240, "\"", 5332, 1);
#nullable restore
#line 187 "C:\google\能力\QuanoTec.Web.Advantech\QuanoTec.WebStart\Views\ConfigTime\CategoryEdit.cshtml"
// Localized Name label as the form item's label attribute. The label slot below also renders it,
// with a tooltip.
WriteAttributeValue("", 5253, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"), 5253, 79, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"Name\">\r\n            <template slot=\"label\">\r\n                <span>\r\n                    ");
#nullable restore
#line 189 "C:\google\能力\QuanoTec.Web.Advantech\QuanoTec.WebStart\Views\ConfigTime\CategoryEdit.cshtml"
               // The label slot writes the localized Name label next to a help icon.
               Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"));

#line default
#line hidden
#nullable disable
            // Name is editable only in add mode, matching the renameMsg tooltip. The Acv item that
            // follows renders only while notSupportFieldShow is truthy.
            WriteLiteral("\r\n                    <el-tooltip class=\"item\" effect=\"dark\" placement=\"right\">\r\n                        <i class=\"el-icon-question\"></i>\r\n                        <div slot=\"content\">\r\n                            <p>{{renameMsg}}</p>\r\n                        </div>\r\n                    </el-tooltip>\r\n                </span>\r\n            </template>\r\n            <el-input v-model=\"formData.Name\" id=\"id_Name\" type=\"text\" :disabled=\"edtype!=\'add\'\" class=\"zm-form-input-control zm-form-input-control-width\" placeholder=\"英文名称/代码名称\" />\r\n\r\n</el-form-item>\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\"");
            BeginWriteAttribute("label", " label=\"", 6130, "\"", 6216, 1);
#nullable restore
#line 200 "C:\google\能力\QuanoTec.Web.Advantech\QuanoTec.WebStart\Views\ConfigTime\CategoryEdit.cshtml"
// Localized label for the Acv item.
WriteAttributeValue("", 6138, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_ACV"), 6138, 78, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" prop=\"Acv\">\r\n\r\n");
#nullable restore
#line 202 "C:\google\能力\QuanoTec.Web.Advantech\QuanoTec.WebStart\Views\ConfigTime\CategoryEdit.cshtml"
// Numeric select for Acv, filled from a boolean pick list and bound to formData.Acv.
Write(Html.ElNumSelect("id_Acv", QuanoTec.Util.PickListUtil.Sys_Bool,"formData.Acv",null,null,""));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"      label=\"角色终端\"  prop=\"AppNO\">\r\n\r\n");
#nullable restore
#line 208 "C:\google\能力\QuanoTec.Web.Advantech\QuanoTec.WebStart\Views\ConfigTime\CategoryEdit.cshtml"
// AppNO options come from a ViewData string. The explicit cast leaves null as null but throws if
// the entry holds a non-string.
Write(Html.ElSelect("id_AppNO",(string)ViewData["SysSettingKeyValueStr"],"formData.AppNO",null,null,""));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"忽略名称\"  prop=\"IgnoreName\">\r\n\r\n");
#nullable restore
#line 212 "C:\google\能力\QuanoTec.Web.Advantech\QuanoTec.WebStart\Views\ConfigTime\CategoryEdit.cshtml"
// IgnoreName uses the same boolean pick list as Acv, and the add defaults set it to false.
Write(Html.ElNumSelect("id_IgnoreName",QuanoTec.Util.PickListUtil.Sys_Bool,"formData.IgnoreName",null,null,""));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n\r\n        ");
                // Second partial, run through the same Begin, Run, Write, End sequence as the
                // first. It renders inside the form, so any fields it emits bind to the same
                // formData.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "1895c2b77173302247f0bfaa0c5d4171b7184bc35fc64578c0eda4affae863d717332", async() => {
                }
                );
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
                // Name taken from the second static attribute.
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_1.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_1);
                // The same ViewData instance is shared with this partial as with the first.
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;
                __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    // Empty child content is used when no tag helper has set output content.
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                // Restores the outer context. This is needed before further markup and attributes
                // are written at page level.
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("\r\n<el-form-item class=\"form-group\"");
                BeginWriteAttribute("label", "      label=\"", 6797, "\"", 6891, 1);
#nullable restore
#line 218 "C:\google\能力\QuanoTec.Web.Advantech\QuanoTec.WebStart\Views\ConfigTime\CategoryEdit.cshtml"
// Localized Remark label for the textarea item.
WriteAttributeValue("", 6810, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Remark"), 6810, 81, false);

#line default
#line hidden
#nullable disable
                EndWriteAttribute();
                // Remark is a five-row textarea that closes the form, followed by the opening of
                // the bottom toolbar.
                WriteLiteral(@"  prop=""Remark"">

<el-input v-model=""formData.Remark""  id=""id_Remark"" type=""textarea"" :rows=""5""  class=""zm-form-input-control""/>

</el-form-item>

    </el-form>
    
    </div>

 <el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-center"">

");
#nullable restore
#line 231 "C:\google\能力\QuanoTec.Web.Advantech\QuanoTec.WebStart\Views\ConfigTime\CategoryEdit.cshtml"
               // Same "detail" check as the top toolbar, so both Save buttons appear or hide
               // together.
               if (edtype != "detail")
              { 

#line default
#line hidden
#nullable disable
                WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
#nullable restore
#line 237 "C:\google\能力\QuanoTec.Web.Advantech\QuanoTec.WebStart\Views\ConfigTime\CategoryEdit.cshtml"
              }

#line default
#line hidden
#nullable disable
                // Cancel is always rendered, so a detail view can still leave through doCancel.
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
        /// Page properties filled by injection before ExecuteAsync runs. Html is the one this page
        /// uses, for the title and the selects.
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
