/*
 * Renders the edit page for a business-type record as an Element UI form driven by a Vue
 * component. ExecuteAsync reads the edit type, record id and culture tag from ViewData and sets
 * the page title, menu key and layout. It defines a "Scripts" section holding two shared partials
 * and the inline component script, then writes the button rows and form fields. The script loads
 * an existing record, or builds a blank one when the edit type is "add", and shows or hides the
 * length, precision and scale groups to match the selected data type. Saving posts through zmutil
 * under the "SysSetBusinessType" type key.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Builder;
    using global::Microsoft.AspNetCore.Hosting;
    using global::Microsoft.AspNetCore.Http;
    using global::Microsoft.AspNetCore.Http.Features;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
#nullable restore

    using global::QuanoTec.Toolkit;

    using global::QuanoTec.Sys.Resources;





    using global::QuanoTec.WebToolkit;


#line default
#line hidden
#nullable disable
#nullable restore
    using System.Security.Principal;

#line default
#line hidden
#nullable disable
#nullable restore

#line default
#line hidden
#nullable disable
    using Microsoft.AspNetCore.Razor.TagHelpers;
    using QuanoTec.WebStart;
    using QuanoTec.WebStart.Helpers;
    #nullable restore
    // Ties this class to its view path, so the runtime can find it by
    // "/Views/Database/SetBusinessTypeEdit.cshtml".
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Database/SetBusinessTypeEdit.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable disable
    internal sealed class Views_Database_SetBusinessTypeEdit : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        /// <summary>
        /// Static partial-name attributes, shared by every render: index 0 and 1 feed the two
        /// partials in the Scripts section, and index 2 feeds the partial inside the form.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/ScriptEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/PackageCommonScript", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_2 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/PackageCommon", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// Holds the context of the tag helper now being run; each partial replaces it with Begin
        /// and restores it with End, so the pairs must not interleave.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private string __tagHelperStringValueBuffer;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// Created on first use and bound to this page's writing-scope methods, so a render that
        /// never reaches a tag helper never allocates one.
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
        /// A single field reused by all three partials; each block assigns a fresh instance from
        /// CreateTagHelper before setting its Name and ViewData.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper;

        #pragma warning disable 1998
        /// <summary>
        /// Renders the whole page in one pass: it sets ViewData and Layout, registers the Scripts
        /// section, then writes the body markup in document order.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // Both values are read with "as string", so a missing key or a value of another type
            // gives null rather than throwing; the script later turns null or empty into "add" and
            // "".
            string edtype=ViewData["edtype"] as string;        
            string id=ViewData["id"] as string;
            

            // The title text depends on the edit type through MakeTitleByEditType, and MenuKey is
            // set to "SetBusinessType".
            ViewData["Title"]=HtmlHelperExt.MakeTitleByEditType(Html,edtype,"业务类型");            ViewData["MenuKey"]="SetBusinessType";
            Layout  = "../Shared/_Manage.cshtml";
            // Every localized label and validation message below is looked up with this tag, so a
            // null tag goes straight to each Lang.GetString call.
            string CultureTag=ViewData["CultureTag"] as string;


            #nullable restore 
#line 30 "Views/Database/SetBusinessTypeEdit.cshtml"
 WriteLiteral("\r\n");

#line default
#line hidden
#line 32 "Views/Database/SetBusinessTypeEdit.cshtml"
// The section body is a lambda that runs when the layout renders the section, not here; it
// captures edtype, id and CultureTag from the enclosing method.
DefineSection("Scripts", async() => {
                WriteLiteral(@"

			
		    
");

#line 38 "Views/Database/SetBusinessTypeEdit.cshtml"
                 
                // Each partial follows the same order: Begin a scope, create the helper, set Name
                // and ViewData, run it, fill default content only if no helper changed it, write
                // the output, then End.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "c42d078463b5517ed0e7fdac635055cdd32b96d3e48fccbd3d9918c11c621ea85699", async() => {
                }
                );
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_0.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
                // Passes the page's own ViewData, so the partial sees the same edtype, id and
                // CultureTag entries.
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;
                __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("\r\n    ");
#line 39 "Views/Database/SetBusinessTypeEdit.cshtml"
               __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "c42d078463b5517ed0e7fdac635055cdd32b96d3e48fccbd3d9918c11c621ea87372", async() => {
                }
                );
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_1.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_1);
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;
                __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                // From here the literal text is the inline component script; the C# writes in
                // between inject values into its JavaScript string literals.
                WriteLiteral("\r\n\r\n\t\t<style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n\r\nManageVue(PackageCommon({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n\t\t\t edtype:\"");
#line 55 "Views/Database/SetBusinessTypeEdit.cshtml"
                     // An empty or missing edit type becomes "add", so mounted() treats the page
                     // as a new record; for example, a null edtype gives edtype:"add".
                     Write(string.IsNullOrEmpty(edtype)?"add":edtype);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n         billId:\"");
#line 56 "Views/Database/SetBusinessTypeEdit.cshtml"
                    // An empty or missing id becomes an empty billId, which doSave later copies
                    // into the SNO field.
                    Write(string.IsNullOrEmpty(id)?"":id);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n         preId:\"id_\",\r\n\t\t formData:{},\r\n\r\nformRules:{\r\n\t\t\t\t\tName:[{ required: true, trigger: \'blur\', message:\'");
#line 59 "Views/Database/SetBusinessTypeEdit.cshtml"
                                                                                                // The Name rules are required,
                                                                                                // zmutil.keyStrValidator and at most 50 characters;
                                                                                                // the two messages take the localized name label.
                                                                                                Write(Lang.GetString(CultureTag,"_Name_Key_Word"));

#line default
#line hidden
#nullable disable
                WriteLiteral(@" 不能为空' },
{ trigger: 'blur', validator:zmutil.keyStrValidator},
{ trigger: 'blur', max:50, message:'");
#line 60 "Views/Database/SetBusinessTypeEdit.cshtml"
                                                                       Write(Lang.GetString(CultureTag,"_Name_Key_Word"));

#line default
#line hidden
#nullable disable
                // Alias and DefaultValue allow up to 25 characters and Remark up to 250; L, P and
                // S go through zmutil.intValidator. mounted() loads the record for any mode other
                // than "add" and builds a blank one otherwise, and in both cases calls
                // setCtrStatus only after formData is set. doSave validates first; on success it
                // sets SNO to billId, then after saving reloads the page for an edit or returns to
                // the list through doCancel for an add. DataTypeChanged calls $s on fg_L for
                // VARCHAR and CHAR, $s on fg_P and fg_S for NUMERIC, and $h on the other groups;
                // any other value, including an unset one, calls $h on all three.
                WriteLiteral(@" 长度不能大于50' }],
					Alias:[{ trigger: 'blur', max:25, message:'别名 长度不能大于25' }],
					L:[{ trigger: 'blur', validator:zmutil.intValidator}],
					P:[{ trigger: 'blur', validator:zmutil.intValidator}],
					S:[{ trigger: 'blur', validator:zmutil.intValidator}],
					DefaultValue:[{ trigger: 'blur', max:25, message:'默认值 长度不能大于25' }],
					Remark:[{ trigger: 'blur', max:250, message:'");
#line 66 "Views/Database/SetBusinessTypeEdit.cshtml"
                                                         Write(Lang.GetString(CultureTag,"_Remark"));

#line default
#line hidden
#nullable disable
                WriteLiteral(@" 长度不能大于250' }]},

         typeKey:""SysSetBusinessType""



    }

  },


						mounted(){
							

		var that=this;
			
			

			
            if(that.edtype!=""add""){
                that.fillData(that.billId);
            }
			else{
                    this.formData = that.setPackageDataCommon({}); 
				that.setCtrStatus();
			}




			


						}
						,
					




		methods: {
    

			 doCancel:function(){
				var that=this;


						
			
            location.href=""SetBusinessType.aspx"";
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
				



            that.DataTypeChanged(that.formData.DataType);

            

		}
,
         fillData:function(billId) {
			var that=this;
            zmutil.fillData(that.typeKey,billId, function (obj) {
				that.formData=obj;



				that.setCtrStatus();
            });
        }

            ,
            DataTypeChanged: function(value) {
                switch (value) {
                    case 'VARCHAR':
                    case 'CHAR':
                        $s('fg_L');
                        $h('fg_P');
                        $h('fg_S');
                        break;
                    case 'NUMERIC':
                        $h('fg_L');
                        $s('fg_P');
                        $s('fg_S');
                        break;
                    case 'TEXT':
                    case 'LOB':
                    case 'INT':
                    case 'DATE':
                    case 'DATETIME':
                    default:
                        $h('fg_L');
                        $h('fg_P');
                        $h('fg_S');
                        break;
                }
            }
            

  }
        }));

    </script>
");
            }
            );
            // Starts the top button row; the buttons bind to the doSave and doCancel methods
            // defined in the script section.
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");
#line 176 "Views/Database/SetBusinessTypeEdit.cshtml"
 // The save button is left out only when the edit type is exactly "detail"; a null edtype is not
 // equal to "detail", so a new record still gets the button.
 if (edtype!="detail")
 {

#line default
#line hidden
#nullable disable
            WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
#line 182 "Views/Database/SetBusinessTypeEdit.cshtml"
 }

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n\r\n<el-form-item class=\"form-group\"");
            // Writes the label attribute with the localized name text; the same Begin, value and
            // End pattern repeats for each localized label below.
            BeginWriteAttribute("label", "      label=\"", 4941, "\"", 5042, 1);
#nullable restore
#line 200 "Views/Database/SetBusinessTypeEdit.cshtml"
WriteAttributeValue("", 4954, Lang.GetString(CultureTag,"_Name_Key_Word"), 4954, 88, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"Name\">\r\n\r\n<el-input v-model=\"formData.Name\"  id=\"id_Name\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"别名\"  prop=\"Alias\">\r\n\r\n<el-input v-model=\"formData.Alias\"  id=\"id_Alias\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"可空\"  prop=\"CanNull\">\r\n\r\n");
#nullable restore
#line 213 "Views/Database/SetBusinessTypeEdit.cshtml"
// CanNull uses the boolean pick list and is bound to formData.CanNull.
Write(Html.ElNumSelect("id_CanNull",  QuanoTec.Util.PickListUtil.Sys_Bool,  "formData.CanNull", null,null, "" ));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 5557, "\"", 5654, 1);
#nullable restore
#line 215 "Views/Database/SetBusinessTypeEdit.cshtml"
WriteAttributeValue("", 5570, Lang.GetString(CultureTag,"_Data_Type"), 5570, 84, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"DataType\">\r\n\r\n");
#nullable restore
#line 225 "Views/Database/SetBusinessTypeEdit.cshtml"
// The data-type select names DataTypeChanged, the method in the script section that toggles the
// fg_L, fg_P and fg_S groups; the values it switches on (VARCHAR, CHAR, NUMERIC and others) come
// from the Sys_DataType pick list.
Write(Html.ElSelect("id_DataType",  QuanoTec.Util.PickListUtil.Sys_DataType,  "formData.DataType",  "","DataTypeChanged",false,""));

#line default
#line hidden
#nullable disable
            // The length, precision and scale groups carry the ids fg_L, fg_P and fg_S, which
            // DataTypeChanged passes to $s and $h, so renaming them here would break that switch.
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"  id=\"fg_L\"");
            BeginWriteAttribute("label", "      label=\"", 5844, "\"", 5938, 1);
#nullable restore
#line 227 "Views/Database/SetBusinessTypeEdit.cshtml"
WriteAttributeValue("", 5857, Lang.GetString(CultureTag,"_Length"), 5857, 81, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"L\">\r\n\r\n<el-input v-model=\"formData.L\"  id=\"id_L\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"  id=\"fg_P\"");
            BeginWriteAttribute("label", "      label=\"", 6104, "\"", 6201, 1);
#nullable restore
#line 232 "Views/Database/SetBusinessTypeEdit.cshtml"
WriteAttributeValue("", 6117, Lang.GetString(CultureTag,"_Precision"), 6117, 84, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"P\">\r\n\r\n<el-input v-model=\"formData.P\"  id=\"id_P\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"  id=\"fg_S\"");
            BeginWriteAttribute("label", "      label=\"", 6367, "\"", 6460, 1);
#nullable restore
#line 237 "Views/Database/SetBusinessTypeEdit.cshtml"
WriteAttributeValue("", 6380, Lang.GetString(CultureTag,"_Scale"), 6380, 80, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"S\">\r\n\r\n<el-input v-model=\"formData.S\"  id=\"id_S\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"默认值\"  prop=\"DefaultValue\">\r\n\r\n<el-input v-model=\"formData.DefaultValue\"  id=\"id_DefaultValue\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 6819, "\"", 6910, 1);
#nullable restore
#line 245 "Views/Database/SetBusinessTypeEdit.cshtml"
WriteAttributeValue("", 6832, Lang.GetString(CultureTag,"_ACV"), 6832, 78, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"Acv\">\r\n\r\n");
#nullable restore
#line 248 "Views/Database/SetBusinessTypeEdit.cshtml"
// Acv uses the same boolean pick list as CanNull and is bound to formData.Acv.
Write(Html.ElNumSelect("id_Acv",  QuanoTec.Util.PickListUtil.Sys_Bool,  "formData.Acv", null,null, "" ));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 7052, "\"", 7146, 1);
#nullable restore
#line 250 "Views/Database/SetBusinessTypeEdit.cshtml"
WriteAttributeValue("", 7065, Lang.GetString(CultureTag,"_Remark"), 7065, 81, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // The two script fields use the script-editor element bound to OnSetDefaultValue and
            // OnCheckSave; this element is only available because the ScriptEditor partial is in
            // the Scripts section.
            WriteLiteral("  prop=\"Remark\">\r\n\r\n<el-input v-model=\"formData.Remark\"  id=\"id_Remark\" type=\"textarea\" :rows=\"5\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"设置值脚本\"  prop=\"OnSetDefaultValue\">\r\n\r\n<script-editor id=\'id_OnSetDefaultValue\'  v-model=\"formData.OnSetDefaultValue\"  class=\'script-edit zm-form-script-control \'></script-editor>\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"保存值脚本\"  prop=\"OnCheckSave\">\r\n\r\n<script-editor id=\'id_OnCheckSave\'  v-model=\"formData.OnCheckSave\"  class=\'script-edit zm-form-script-control \'></script-editor>\r\n</el-form-item>\r\n        ");
#nullable restore
#line 260 "Views/Database/SetBusinessTypeEdit.cshtml"
   // Renders the PackageCommon partial inside the form, after the last field, using the same
   // ViewData as the page.
   __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "c42d078463b5517ed0e7fdac635055cdd32b96d3e48fccbd3d9918c11c621ea821464", async() => {
    }
    );
    __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
    __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
    __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_2.Value;
    __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_2);
    __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;
    __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
    await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
    if (!__tagHelperExecutionContext.Output.IsContentModified)
    {
        await __tagHelperExecutionContext.SetOutputContentAsync();
    }
    Write(__tagHelperExecutionContext.Output);
    __tagHelperExecutionContext = __tagHelperScopeManager.End();
    // Closes the form and opens the bottom button row, which repeats the top row's rule that the
    // save button is hidden only for "detail".
    WriteLiteral("\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n");
#nullable restore
#line 271 "Views/Database/SetBusinessTypeEdit.cshtml"
 if (edtype!="detail")
 {

#line default
#line hidden
#nullable disable
            WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
#nullable restore
#line 277 "Views/Database/SetBusinessTypeEdit.cshtml"
 }

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n");
        }
        #pragma warning restore 1998
        #nullable restore
        /// <summary>
        /// These injected services are set by the view activator before ExecuteAsync runs; Html,
        /// used for the title and the select helpers, must be present by then.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
