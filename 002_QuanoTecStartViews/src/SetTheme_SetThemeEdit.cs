/*
 * Renders the add, update or detail form for one SysSetTheme record, driven by the edtype and id
 * strings in ViewData. The server writes edtype, defaulting to "add", and id into the data of a
 * Vue component, along with validation rules and the SysSetTheme type key. On mount, the component
 * either loads the record or seeds formData with defaults. The server-side edtype branches only
 * change a save-button label. Saving, cancelling and the update-to-newest action all run
 * client-side through zmutil calls. Each form item's prop must match a formRules key for its rules
 * to apply.
 */
#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using QuanoTec.Sys.Model;
    using QuanoTec.Sys.Resources;
    using QuanoTec.StartViews;
	
	
	public class SetTheme_SetThemeEdit : RazorViewBase<object>
	{
		public override async Task ExecuteAsync()
		{
			// Both values may be null when the keys are missing; each use below handles null
			// separately.
			string edtype=ViewData["edtype"] as string;
			string id=ViewData["id"] as string;
			
			// MakeTitleByEditType receives edtype unchanged, so a null edtype reaches it as null
			// rather than as "add".
			ViewData["Title"] = Html.MakeTitleByEditType(edtype,"主题");
		ViewData["MenuKey"] = "SetTheme";
		Layout = "../Shared/_Manage.cshtml";
		string CultureTag=ViewData["CultureTag"] as string;
	WriteLiteral("\r\n");

			// The script-editor and package-common partials are written ahead of the inline script
			// that calls PackageCommon and uses the css-editor element.
			DefineSection("Scripts",async() => {
WriteLiteral(@"

			
		    
");
 PartialView(new Shared_ScriptEditor()); 
WriteLiteral("\r\n\r\n    ");
 PartialView(new Shared_PackageCommonScript()); 
WriteLiteral(@"
		<style type=""text/css"">


    </style>
    <script type=""text/javascript"">

ManageVue(PackageCommon({
  data() {
    return {
			
			 edtype:""");
 // A null or empty edtype becomes "add", which sends mounted into the defaults branch. A request
 // with neither value yields edtype:"add" and billId:"".
 Write(string.IsNullOrEmpty(edtype)?"add":edtype);
WriteLiteral("\",\r\n         billId:\"");
 Write(string.IsNullOrEmpty(id)?"":id);
WriteLiteral(@""",
         preId:""id_"",
		 formData:{},

formRules:{
					Name:[{ required: true, trigger: 'blur', message:'");
 // Every rule fires on blur. Name is required, checked by zmutil.keyStrUnderscodeValidator and
 // capped at 50 characters. ThemeDefault is capped at 50, Alias at 25 and Remark at 250. doSave
 // validates the whole form against these rules before sending anything.
 Write(Lang.GetString(CultureTag,"_Name_Key_Word"));
WriteLiteral(" 不能为空' },\r\n{ trigger: \'blur\', validator:zmutil.keyStrUnderscodeValidator},\r\n{ trigger: \'blur\', max:50, message:\'");
 Write(Lang.GetString(CultureTag,"_Name_Key_Word"));
WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tThemeDefault:[{ trigger: \'blur\', max:50, message:\'主题色 长度不能大于50\' }],\r\n\t\t\t\t\tAlias:[{ trigger: \'blur\', max:25, message:\'别名 长度不能大于25\' }],\r\n\t\t\t\t\tRemark:[{ trigger: \'blur\', max:250, message:\'");
 Write(Lang.GetString(CultureTag,"_Remark"));
// On mount, any edtype other than "add" loads the record by billId through fillData. Add mode
// builds defaults (Acv true, IsSystem and FromSystem false, ThemeType "None", empty strings
// elsewhere) and passes them through setPackageDataCommon. doNewest asks for confirmation, then
// calls zmutil.getJson with the "doNewest" action and the record id, reporting success and
// reloading. Cancelling the dialog shows an info message instead.
WriteLiteral(" 长度不能大于250\' }]},\r\n\r\n         typeKey:\"SysSetTheme\"\r\n\r\n\r\n\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\r\n\t\tvar that=this;\r\n\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n            if(that.edtype!=\"add\"){\r\n                that.fillData(that.billId);\r\n            }\r\n\t\t\telse{\r\n                    this.formData = that.setPackageDataCommon({\r\n                      \"SNO\": \"\",\r\n    \"Name\": \"\",\r\n    \"Alias\": \"\",\r\n    \"ThemeType\": \"None\",\r\n    \"Remark\": \"\",\r\n    \"Acv\": true,\r\n                        \"IsSystem\": false,\r\n                        \"FromSystem\":false,\r\n    \"ThemeStyle\": \"\",\r\n    \"ThemeDefault\": \"\",\r\n    \"ThemeConfig\": \"\",\r\n    \"ThemeScript\": \"\"\r\n                    });\r\n\t\t\t\tthat.setCtrStatus();\r\n\t\t\t}\r\n\r\n\r\n\r\n\t\t\t\r\n\r\n\r\n\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n                doNewest: function () {\r\n                    var that = this;\r\n                    that.$confirm(\'更新将把该条记录覆盖为系统最新版本, 是否继续?\', \'提示\', {\r\n                        confirmButtonText: \'确定\',\r\n                        cancelButtonText: \'取消\',\r\n                        ty");

// doCancel always returns to SetTheme.aspx. doSave validates through $refs.formData, so the
// el-form's ref must keep that name.
WriteLiteral("pe: \'warning\'\r\n                    }).then(() => {\r\n                        zmutil.getJson(that.typeKey, \"doNewest\", {\r\n                            id: that.billId\r\n                        }, function (resObj) {\r\n                            that.$message({\r\n                                type: \'success\',\r\n                                message: \'更新成功!\'\r\n                            });\r\n                            location.reload();\r\n\r\n                        });\r\n\r\n                    }).catch(() => {\r\n                        that.$message({\r\n                            type: \'info\',\r\n                            message: \'已取消更新\'\r\n                        });\r\n                    });\r\n                }\r\n                ,\r\n\t\t\t doCancel:function(){\r\n\t\t\t\tvar that=this;\r\n\r\n\r\n\t\t\t\t\t\t\r\n\t\t\t\r\n            location.href=\"SetTheme.aspx\";\r\n        }\r\n,\r\n         doSave:function(){\r\n\t\t\tvar that=this;\r\n           this.$refs.formData.validate(function(valid,errorRules){\r\n        if (valid) {\r\n          this.loading = true;\r\n");

// Before saving, SNO is overwritten with billId, so in add mode SNO is sent as "". After
// zmutil.doSave succeeds, add mode returns to the list through doCancel and other modes reload in
// place. fillData replaces formData wholesale with the fetched object, then calls setCtrStatus.
WriteLiteral("            var data=that.formData;\r\n                data[\"SNO\"]=that.billId;\r\n\r\n\r\n                zmutil.doSave(that.typeKey,that.edtype,data, function () {\r\n\t\t\t\t\tthis.loading = false;\r\n                    if(that.edtype!=\"add\"){\r\n                        location.reload();\r\n                    }\r\n                    else\r\n                    {\r\n                        that.doCancel();\r\n                    }\r\n                 });\r\n\t\t\t}else {\r\n\t\t\t\t  zmutil.validatorShowError(that,errorRules);\r\n\t\t\t\t  return false\r\n\t\t\t\t}\r\n\t\t\t  });\r\n        }\r\n,\r\n\t\t setCtrStatus:function() {\r\n\t\t\tvar that=this;\r\n\t\t\t\t\r\n\r\n\t\t}\r\n,\r\n         fillData:function(billId) {\r\n\t\t\tvar that=this;\r\n            zmutil.fillData(that.typeKey,billId, function (obj) {\r\n\t\t\t\tthat.formData=obj;\r\n\r\n\r\n\r\n\t\t\t\tthat.setCtrStatus();\r\n            });\r\n        }\r\n\r\n  }\r\n        }));\r\n\r\n    </script>\r\n");
			});
WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");
			// Both branches bind the same doSave handler; only the label differs, with detail mode
			// reading "save private".
			if(edtype!="detail"){
WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                </el-button>\r\n");
			}else{
WriteLiteral("                <el-button type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                    保存私有\r\n                </el-button>\r\n");
			}
// The update button is decided client-side: it shows only when formData has IsSystem false and
// FromSystem true, and it runs doNewest.
WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n            <el-button type=\"success\" v-if=\"(!formData.IsSystem)&&formData.FromSystem\" class=\"btn  do-save\" v-on:click=\"doNewest\">\r\n                更新\r\n            </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n\r\n<el-form-item class=\"form-group\"");
			BeginWriteAttribute("label", "      label=\"", 5459, "\"", 5560, 1);
// The label comes from a Lang lookup written as an attribute value, so the text is encoded rather
// than output raw.
WriteAttributeValue("", 5472, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name_Key_Word"), 5472, 88, false);
			EndWriteAttribute();
// ThemeStyle is edited in a css-editor element bound to formData.ThemeStyle. The ThemeConfig item
// renders only while notSupportFieldShow is truthy.
WriteLiteral("  prop=\"Name\">\r\n\r\n<el-input v-model=\"formData.Name\"  id=\"id_Name\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"主题色\"  prop=\"ThemeDefault\">\r\n\r\n<el-input v-model=\"formData.ThemeDefault\"  id=\"id_ThemeDefault\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"别名\"  prop=\"Alias\">\r\n\r\n<el-input v-model=\"formData.Alias\"  id=\"id_Alias\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"主题样式\"  prop=\"ThemeStyle\">\r\n\r\n<css-editor id=\'id_ThemeStyle\'  v-model=\"formData.ThemeStyle\"  class=\'script-edit zm-form-script-control \'></css-editor>\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"    v-if=\"notSupportFieldShow\"      label=\"配置\"  prop=\"ThemeConfig\">\r\n\r\n<el-input v-model=\"formData.ThemeConfig\"  id=\"id_ThemeConfig\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-" +
"item> \r\n<el-form-item class=\"form-group\"   v-if=\"notSupportFieldShow\"");
			BeginWriteAttribute("label", "       label=\"", 6583, "\"", 6675, 1);
WriteAttributeValue("", 6597, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_ACV"), 6597, 78, false);
			EndWriteAttribute();
WriteLiteral("  prop=\"Acv\">\r\n\r\n");

 // Acv is chosen from the Sys_Bool pick list and bound to formData.Acv; it sits inside an item
 // also gated by notSupportFieldShow.
 Write(Html.ElNumSelect("id_Acv", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.Acv",null, null,""));
  
WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n        <el-form-item class=\"form-group\" label=\"系统主题\" prop=\"IsSystem\">\r\n\r\n            ");
 // The IsSystem select is written with :disabled='true', so the flag is shown but cannot be
 // changed from this form.
 Write(Html.ElNumSelect("id_IsSystem", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.IsSystem","","", ":disabled=\'true\'")); 
WriteLiteral(@"

        </el-form-item>
        <el-form-item class=""form-group""   v-if=""notSupportFieldShow""       label=""主题类型""  prop=""ThemeType"">

");
 // ThemeType uses the Sys_ThemeType pick list; new records start at "None" from the mount
 // defaults.
 Write(Html.ElSelect("id_ThemeType", QuanoTec.Util.PickListUtil.Sys_ThemeType, "formData.ThemeType",null, null,false, ""));
  
WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n        ");
 // Written inside the el-form, so any items this partial emits appear between ThemeType and
 // Remark.
 PartialView(new Shared_PackageCommon()); 
WriteLiteral("\r\n<el-form-item class=\"form-group\"");
			BeginWriteAttribute("label", "      label=\"", 7320, "\"", 7414, 1);
WriteAttributeValue("", 7333, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Remark"), 7333, 81, false);
			EndWriteAttribute();
WriteLiteral("  prop=\"Remark\">\r\n\r\n<el-input v-model=\"formData.Remark\"  id=\"id_Remark\" type=\"textarea\" :rows=\"5\"  class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item>\r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n");
			// The bottom button bar repeats the top one branch for branch, so a change to either
			// must be mirrored in the other.
			if(edtype!="detail"){
WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
			}else{
WriteLiteral("                <el-button type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                    保存私有\r\n                </el-button>\r\n");
			}
WriteLiteral("\r\n           \r\n\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n            <el-button type=\"success\" v-if=\"(!formData.IsSystem)&&formData.FromSystem\" class=\"btn  do-save\" v-on:click=\"doNewest\">\r\n                更新\r\n            </el-button>\r\n\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n");
		}
	}
}
#pragma warning restore 1591
