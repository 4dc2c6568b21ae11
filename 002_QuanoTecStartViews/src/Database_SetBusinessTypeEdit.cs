/*
 * Renders the add, edit or detail form for one SysSetBusinessType record, with the mode chosen by
 * the edtype ViewData value. The server writes edtype (defaulting to "add") and the record id into
 * a Vue component wrapped by PackageCommon, along with validation rules whose messages come from
 * localized labels. On mount, other modes load the record through zmutil.fillData, while add mode
 * starts from setPackageDataCommon({}); both then call setCtrStatus, which passes the Length,
 * Precision and Scale groups to $s or $h depending on DataType. doSave validates, stores billId as
 * SNO and calls zmutil.doSave; afterwards, edits reload the page and adds return to the list. Save
 * buttons are rendered only when edtype is not "detail".
 */
namespace QuanoTec.StartViews
{
    using System;
    using System.Text;
    using System.Threading.Tasks;
    using System.Collections.Concurrent;
    using System.Text.Encodings.Web;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using QuanoTec;
    using QuanoTec.Sys.Resources;
    using QuanoTec.Util;
    using QuanoTec.Sys.Model;
    using QuanoTec.Sys;

    public  class Database_SetBusinessTypeEdit : RazorViewBase<object>
    {
        /// <inheritdoc />
        public override async Task ExecuteAsync()
        {
            // edtype and id are read before the title is set, because MakeTitleByEditType builds
            // the title from edtype.
            var edtype =  ViewData["edtype"] as string;
            var id =  ViewData["id"] as string;
            this.ViewData["Title"] = this.Html.MakeTitleByEditType(edtype, "业务类型");
            this.ViewData["MenuKey"] = "SetBusinessType";
            this.Layout = "../Shared/_Manage.cshtml";
            var Culturetag =  ViewData["CultureTag"] as string;
WriteLiteral("\r\n");
            // The section body runs when the layout renders "Scripts", after ExecuteAsync has set
            // up the locals it captures.
            this.DefineSection("Scripts", async () => {
WriteLiteral(@"

			
		    
");
                 // Both partials are written into the Scripts section ahead of the inline script,
                 // so their output is on the page before the ManageVue(PackageCommon(...)) call
                 // runs.
                 PartialView(new Shared_ScriptEditor()); 
WriteLiteral("\r\n    ");
                 PartialView(new Shared_PackageCommonScript()); 
WriteLiteral(@"

		<style type=""text/css"">


    </style>
    <script type=""text/javascript"">

ManageVue(PackageCommon({
  data() {
    return {
			
			 edtype:""");
#nullable restore
#line 57 "Views/Database/Database_SetBusinessTypeEdit.cshtml"
                // A null or empty edtype becomes "add", so both the server and the client treat a
                // missing mode as create. The value is JavaScript-encoded because it sits inside a
                // double-quoted literal.
                WriteLiteral(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(edtype)?"add":edtype));

#line default
#line hidden
#nullable disable
WriteLiteral("\",\r\n         billId:\"");
#nullable restore
#line 58 "Views/Database/Database_SetBusinessTypeEdit.cshtml"
            // A missing id becomes "", which is the billId used for SNO when adding.
            WriteLiteral(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(id)?"":id));

#line default
#line hidden
#nullable disable
// The rule keys match the el-form-item prop names below, and Element's form validates each field
// against its entry.
WriteLiteral("\",\r\n         preId:\"id_\",\r\n\t\t formData:{},\r\n\r\nformRules:{\r\n\t\t\t\t\tName:[{ re" +
"quired: true, trigger: \'blur\', message:\'");
#nullable restore
#line 62 "Views/Database/Database_SetBusinessTypeEdit.cshtml"
                                                           Write(Lang.GetString(Culturetag,"_Name_Key_Word"));

#line default
#line hidden
#nullable disable
// Name must pass keyStrValidator and be at most 50 characters, on top of the required rule.
WriteLiteral(" 不能为空\' },\r\n{ trigger: \'blur\', validator:zmutil.keyStrValidator},\r\n{ trigger: \'bl" +
"ur\', max:50, message:\'");
#nullable restore
#line 63 "Views/Database/Database_SetBusinessTypeEdit.cshtml"
                                           Write(Lang.GetString(Culturetag,"_Name_Key_Word"));

#line default
#line hidden
#nullable disable
// Alias and DefaultValue allow 25 characters and Remark 250; L, P and S must pass intValidator.
WriteLiteral(@" 长度不能大于50' }],
					Alias:[{ trigger: 'blur', max:25, message:'别名 长度不能大于25' }],
					L:[{ trigger: 'blur', validator:zmutil.intValidator}],
					P:[{ trigger: 'blur', validator:zmutil.intValidator}],
					S:[{ trigger: 'blur', validator:zmutil.intValidator}],
					DefaultValue:[{ trigger: 'blur', max:25, message:'默认值 长度不能大于25' }],
					Remark:[{ trigger: 'blur', max:250, message:'");
#nullable restore
#line 67 "Views/Database/Database_SetBusinessTypeEdit.cshtml"
                                           Write(Lang.GetString(Culturetag,"_Remark"));

#line default
#line hidden
#nullable disable
// typeKey names the record type for zmutil.fillData and zmutil.doSave.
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
                    }");
WriteLiteral(@"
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
                        $s('fg_P')");
WriteLiteral(@";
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
                return;
            #pragma warning restore SA1005 // Single line comments should begin with single space
            #pragma warning restore SA1512 // Single-line comments should not be followed by blank line
            });

WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-" +
"button-list-right\">\r\n\r\n");
#nullable restore
#line 170 "Views/Database/Database_SetBusinessTypeEdit.cshtml"
                // A null edtype is not "detail", so the save button is shown, which matches the
                // "add" default written into the script.
                if(edtype!="detail")
                { 

#line default
#line hidden
#nullable disable
WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doS" +
"ave\">\r\n                               保存\r\n                            </el-button>\r\n");
#nullable restore
#line 175 "Views/Database/Database_SetBusinessTypeEdit.cshtml"
                }

#line default
#line hidden
#nullable disable
WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n       " +
"                 取消\r\n                    </el-button>\r\n\r\n                   </el-button" +
"-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n             " +
" \r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"z" +
"m-form\">\r\n\r\n<el-form-item class=\"form-group\"      label=\"");
#nullable restore
#line 186 "Views/Database/Database_SetBusinessTypeEdit.cshtml"
                                 Write(Lang.GetString(Culturetag,"_Name_Key_Word"));

#line default
#line hidden
#nullable disable
WriteLiteral("\"  prop=\"Name\">\r\n\r\n<el-input v-model=\"formData.Name\"  id=\"id_Name\" type=\"text\" class" +
"=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=" +
"\"别名\"  prop=\"Alias\">\r\n\r\n<el-input v-model=\"formData.Alias\"  id=\"id_Alias\" type=\"text\" class=" +
"\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=" +
"\"可空\"  prop=\"CanNull\">\r\n\r\n");

// CanNull uses the Sys_Bool pick list through ElNumSelect, bound to formData.CanNull.
Write(Html.ElNumSelect("id_CanNull", PickListUtil.Sys_Bool, "formData.CanNull", (string)null, (string)null, ""));

WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"");
#nullable restore
#line 201 "Views/Database/Database_SetBusinessTypeEdit.cshtml"
                                 Write(Lang.GetString(Culturetag,"_Data_Type"));

#line default
#line hidden
#nullable disable
WriteLiteral("\"  prop=\"DataType\">\r\n\r\n");

// The DataTypeChanged name is passed alongside the DataType binding; the select's options come
// from PickListUtil.Sys_DataType.
Write(Html.ElSelect("id_DataType", PickListUtil.Sys_DataType, "formData.DataType", "", "DataTypeChanged", false, ""));

// fg_L, fg_P and fg_S are the wrapper ids that DataTypeChanged passes to $s and $h.
WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"  id=\"fg_L\"      lab" +
"el=\"");
#nullable restore
#line 206 "Views/Database/Database_SetBusinessTypeEdit.cshtml"
                                     Write(Lang.GetString(Culturetag,"_Length"));

#line default
#line hidden
#nullable disable
WriteLiteral("\"  prop=\"L\">\r\n\r\n<el-input v-model=\"formData.L\"  id=\"id_L\" type=\"text\" class=\"zm-for" +
"m-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"  id=\"fg_P\"      labe" +
"l=\"");
#nullable restore
#line 210 "Views/Database/Database_SetBusinessTypeEdit.cshtml"
                                       Write(Lang.GetString(Culturetag,"_Precision"));

#line default
#line hidden
#nullable disable
WriteLiteral("\"  prop=\"P\">\r\n\r\n<el-input v-model=\"formData.P\"  id=\"id_P\" type=\"text\" class=\"zm-for" +
"m-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"  id=\"fg_S\"      labe" +
"l=\"");
#nullable restore
#line 214 "Views/Database/Database_SetBusinessTypeEdit.cshtml"
                                     Write(Lang.GetString(Culturetag,"_Scale"));

#line default
#line hidden
#nullable disable
WriteLiteral("\"  prop=\"S\">\r\n\r\n<el-input v-model=\"formData.S\"  id=\"id_S\" type=\"text\" class=\"zm-for" +
"m-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"默认值\"  pr" +
"op=\"DefaultValue\">\r\n\r\n<el-input v-model=\"formData.DefaultValue\"  id=\"id_DefaultValue\" type=\"tex" +
"t\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      l" +
"abel=\"");
#nullable restore
#line 221 "Views/Database/Database_SetBusinessTypeEdit.cshtml"
                                 Write(Lang.GetString(Culturetag,"_ACV"));

#line default
#line hidden
#nullable disable
WriteLiteral("\"  prop=\"Acv\">\r\n\r\n");

Write(Html.ElNumSelect("id_Acv", PickListUtil.Sys_Bool, "formData.Acv", (string)null, (string)null, ""));

WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"");
#nullable restore
#line 226 "Views/Database/Database_SetBusinessTypeEdit.cshtml"
                                 Write(Lang.GetString(Culturetag,"_Remark"));

#line default
#line hidden
#nullable disable
// The two script-editor elements bind OnSetDefaultValue and OnCheckSave straight into formData, so
// they are saved with the other fields.
WriteLiteral("\"  prop=\"Remark\">\r\n\r\n<el-input v-model=\"formData.Remark\"  id=\"id_Remark\" type=\"textare" +
"a\" :rows=\"5\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-gro" +
"up\"      label=\"设置值脚本\"  prop=\"OnSetDefaultValue\">\r\n\r\n<script-editor id=\'id_OnSetDefaultValue\'" +
"  v-model=\"formData.OnSetDefaultValue\"  class=\'script-edit zm-form-script-control \'></script-edit" +
"or>\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"保存值脚本\"  prop=\"OnCheckSave\">" +
"\r\n\r\n<script-editor id=\'id_OnCheckSave\'  v-model=\"formData.OnCheckSave\"  class=\'script-edit zm-f" +
"orm-script-control \'></script-editor>\r\n</el-form-item>\r\n        ");
#nullable restore
#line 233 "Views/Database/Database_SetBusinessTypeEdit.cshtml"
         // The Shared_PackageCommon partial is rendered inside the el-form, so any fields it
         // writes share the same formData model.
         PartialView(new Shared_PackageCommon()); 

#line default
#line hidden
#nullable disable
WriteLiteral("\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el" +
"-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n");
#nullable restore
#line 241 "Views/Database/Database_SetBusinessTypeEdit.cshtml"
                // The bottom button row repeats the top one, with the same "detail" check on the
                // save button.
                if(edtype!="detail")
                { 

#line default
#line hidden
#nullable disable
WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doS" +
"ave\">\r\n                               保存\r\n                            </el-button>\r\n");
#nullable restore
#line 246 "Views/Database/Database_SetBusinessTypeEdit.cshtml"
                }

#line default
#line hidden
#nullable disable
WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n       " +
"                 取消\r\n                    </el-button>\r\n\r\n    </el-button-group>\r\n  </el" +
"-col>\r\n</el-row>\r\n");
        }
    }
}
