/*
 * Renders the management page for creating a form: it sets page metadata and layout, reads default
 * identifiers and option lists from ViewData, registers a Scripts section holding a Vue component,
 * and then writes the Element UI form markup that binds to that component. The component seeds
 * formData from the defaults when it mounts. It keeps the master and category pickers in step with
 * the selected app, and checks whether the typed name already exists. On save it either jumps to a
 * table-based editor or validates and hands the collected fields to a column editor or a visual
 * editor. The markup depends on the script's names: ref formData, formRules and the handler names
 * must match on both sides.
 */
using QuanoTec.Util;
using System;
using System.Data;
using System.Web;
using System.Threading.Tasks;
using System.Text;

#pragma warning disable 8625
#nullable restore
namespace QuanoTec.StartViews {
	/// <summary>
	/// The model type is object and the body reads no model; every input comes from ViewData
	/// entries filled elsewhere.
	/// </summary>
	public class Form_FormCreate : RazorViewBase<object>
	{
		/// <summary>
		/// Output is written in order. The Scripts content is passed as a delegate instead of being
		/// written inline, so the body markup below is the first visible output.
		/// </summary>
		public override async Task ExecuteAsync()
		{
			// Title and MenuKey are handed on through ViewData for the layout to read.
			ViewData["Title"] = "创建表单";
ViewData["MenuKey"] = "Form";
// Set before any body output, so the whole page is wrapped in the shared manage layout.
Layout = "../Shared/_Manage.cshtml";

				// The as-string cast gives null instead of throwing when a key is missing or holds
				// another type.
				string CultureTag = ViewData["CultureTag"] as string;
				// Each Default* value seeds one formData field in mounted: the FormAppNo, AppNo
				// and category defaults pick the initial apps and categories, the MasterNo default
				// picks the master, and the DbNo default picks the database.
				string DefaultDbNo = ViewData["DefaultDbNo"] as string;
				string DefaultFormAppNo = ViewData["DefaultFormAppNo"] as string;
				string DefaultFormCategoryNo = ViewData["DefaultFormCategoryNo"] as string;
				string DefaultAppNo = ViewData["DefaultAppNo"] as string;
				string DefaultCategoryNo = ViewData["DefaultCategoryNo"] as string;
				string DefaultMasterNo = ViewData["DefaultMasterNo"] as string;
			WriteLiteral("\r\n");
// The section body is one script: a Vue options object passed through PageFormCommon and then
// ManageVue, with C# values spliced into its data() block.
DefineSection("Scripts", async() => {
				WriteLiteral("\r\n\r\n    ");
				// The shared common script is written before the inline script that calls
				// PageFormCommon and ManageVue.
				PartialView(new Shared_PageFormCommonScript());
				// Each default is written between double quotes, so in data() it always becomes a
				// JavaScript string; for example, a DefaultDbNo of 3 arrives as "3".
				WriteLiteral("\r\n\t\t<style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n        var myVue = ManageVue(PageFormCommon({\r\n  data() {\r\n    return {\r\n        DefaultDbNo:\"");
				Write(DefaultDbNo);
				WriteLiteral("\",\r\n        DefaultFormAppNo:\"");
				Write(DefaultFormAppNo);
				WriteLiteral("\",\r\n        DefaultAppNo:\"");
				Write(DefaultAppNo);
				WriteLiteral("\",\r\n        DefaultFormCategoryNo:\"");
				Write(DefaultFormCategoryNo);
				WriteLiteral("\",\r\n        DefaultCategoryNo:\"");
				Write(DefaultCategoryNo);
				WriteLiteral("\",\r\n         DefaultMasterNo:\"");
				Write(DefaultMasterNo);
				WriteLiteral("\",\r\n\t\tmasterInfo:");
				// Written raw rather than quoted, so the ViewData string must already be a valid
				// JavaScript expression. optionsMaster scans it for the entry whose AppNO equals
				// formData.FormAppNO and returns that entry's Val, or [] when none matches.
				Write(Html.Raw(ViewData["MasterDataValueString"]));
				WriteLiteral(",\r\n                    menuInfo: ");
				// Also emitted raw, so it must be valid JavaScript for the script to parse.
				Write(Html.Raw(ViewData["MenuStringList"]));
				WriteLiteral(",\r\n        categoryInfo:");
				// One list serves two pickers: optionsCategory matches entries on
				// formData.FormAppNO and optionsTableCategory matches them on formData.AppNO.
				Write(Html.Raw(ViewData["CategoryStringList"]));
				// formNameExist and tableNameExist are set by the name lookups in
				// handleItemNameInputBlur. formData starts empty and is replaced in mounted. Each
				// formRules key must equal the prop of an el-form-item for validate to apply it.
				WriteLiteral(",\r\n\t\tedtype:\"add\",\r\n          activeTabName :\"id_base\",\r\n         preId:\"id_\",\r\n         formNameExist:false,\r\n         tableNameExist:false,\r\n\t\t formData:{},\r\n\r\nformRules:{\r\n\t\t\t\t\tName:[{ required: true, trigger: 'blur', message:'");
				// The Name label is localized for CultureTag. Name is required, must pass
				// keyStrUpperFirstValidator and may be at most 50 characters, all checked on blur.
				Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"));
				WriteLiteral(" 不能为空' },\r\n{ trigger: 'blur', validator:zmutil.keyStrUpperFirstValidator},\r\n{ trigger: 'blur', max:50, message:'");
				Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"));
				// Alias is required and capped at 250 characters. RowNumberField and TabFontColor
				// are each capped at 5 characters, and their messages use localized labels.
				WriteLiteral(" 长度不能大于50' }],\r\n\t\t\t\t\tAlias:[{ required: true, trigger: 'blur', message:'标题不能为空' },\r\n                    { trigger: 'blur', max:250, message:'标题长度不能大于250' }],\r\n\t\t\t\t\tRowNumberField:[{ trigger: 'blur', max:5, message:'");
				Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Tab_Background_Color"));
				WriteLiteral(" 长度不能大于5' }],\r\n\t\t\t\t\tTabFontColor:[{ trigger: 'blur', max:5, message:'");
				Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Tab_Font_Color"));
				// isCreateTypeBoth is true only for CreateBoth or VisualCreateBoth. It gates the
				// Alias, Name and tab markup and chooses the doSave branch. editTableItemShow
				// multiplies ListHtmlType by 1 to coerce it, so a string "9" with RunAt 1 gives
				// true, while "8" gives false.
				WriteLiteral(" 长度不能大于5' }]},\r\n\r\n         typeKey:\"SysSetForm\"\r\n\r\n\r\n\r\n    }\r\n\r\n  },\r\n            computed: {\r\n                isCreateTypeBoth: function () {\r\n                    var that = this;\r\n                    return that.formData.CreateType == 'CreateBoth' || that.formData.CreateType == 'VisualCreateBoth'\r\n                },\r\n                formAppNO: function () {\r\n                    var that = this;\r\n                    return that.formData.FormAppNO;\r\n                },\r\n                isPage: function () {\r\n                    var that = this;\r\n                    return true;\r\n                },\r\n                editTableItemShow: function () {\r\n                    var that = this;\r\n                    if (that.formData.RunAt == 1 && (1 * that.formData.ListHtmlType == 7 || 1 * that.formData.ListHtmlType == 9 || 1 * that.formData.ListHtmlType == 11)) {\r\n                        return true;\r\n                    }\r\n                    return false;\r\n                },\r\n      disabledEditType: function() { \r\n   ");
				// The literal continues the previous one; together they form a single script. Each
				// options* property returns the Val of the first info whose AppNO matches, so with
				// duplicate AppNO entries only the earlier one is used.
				WriteLiteral("    var that=this;\r\n          if (that.formData.RunAt == 1) {\r\n              return false;\r\n          }\r\n          return true;\r\n      },\r\n      optionsMaster() {\r\n        var that=this;\r\n        for(var i in that.masterInfo){\r\n                var info=that.masterInfo[i];\r\n                if(info.AppNO==that.formData.FormAppNO){\r\n                    return info.Val;\r\n                }\r\n            }\r\n        return [];\r\n      },\r\n      optionsCategory() {\r\n        var that=this;\r\n        for(var i in that.categoryInfo){\r\n                var info=that.categoryInfo[i];\r\n                if(info.AppNO==that.formData.FormAppNO){\r\n                    return info.Val;\r\n                }\r\n            }\r\n        return [];\r\n      },\r\n      optionsTableCategory() {\r\n        var that=this;\r\n        for(var i in that.categoryInfo){\r\n                var info=that.categoryInfo[i];\r\n                if(info.AppNO==that.formData.AppNO){\r\n                    return info.Val;\r\n                }\r\n            }\r\n        return []");
				// The mounted hook starts with VisualCreateBoth, so the name fields and tabs show
				// at once. onAliasBlur derives Name from Alias only when Name is empty. In the
				// change handlers, new values are assigned inside $nextTick: a master with
				// masterType Manage is preferred, and for categories the first matching ignoreName
				// is preferred, otherwise the first item. In doSaveCore, a duplicate table name
				// blocks saving, but a duplicate form name does not. AddMenuType "2" sends
				// AddMenuParentSno instead of the parent text. Every field is URI-encoded into the
				// query, and type=form is appended.
				WriteLiteral(@";
      }
      
      ,saveBtnTitle:function(){
           var that=this;
                    //if(that.isCreateTypeBoth){
           //    return ""保存"";
           //}
           //else{
               return ""下一步"";
          // }
      }
  },


						mounted(){
							
		var that=this;

                that.formData = that.setFormDataCommon({
                    ""CreateType"": ""VisualCreateBoth"",
                    ""Name"": """",
                    ""Alias"": """",
                    ""FormAppNO"":that.DefaultFormAppNo,
                    ""FormCategory"":that.DefaultFormCategoryNo,
                    ""MasterNO"": that.DefaultMasterNo,
                    ""TableSNO"": """",
                    ""AppNO"": that.DefaultAppNo,
                    ""Category"":that.DefaultCategoryNo,
                    ""DbSNO"": that.DefaultDbNo
                });
			
                        }
						,
				

		methods: {
               onAliasBlur: function (e) {
                var that = this;
                console.log(""onAliasBlur"");
                if (that.formData.Alias && (!that.formData.Name)) {

                    zmutil.textToCode(that.formData.Alias, {}, function (retObj) {
                        that.formData.Name = retObj.Name;
                        that.handleItemNameInputBlur(e);
                    });
                }
                },
            handleItemNameInputBlur: function(e) {
                var that = this;
                console.log(e);
                zmutil.getJson(that.typeKey, ""getDataListByName"", {
                    name: that.formData.Name
                }, function(rdata) {
                    console.log(rdata);
                    if ((rdata instanceof Array) && rdata.length > 0) {
                        // alert(that.formData.Name);
                        that.formNameExist = true;
                    }
                    else {
                        that.formNameExist = false;
                    }
                });


                 zmutil.getJson(""SysSetTable"", ""getDataListByName"", {
                    name: that.formData.Name
                }, function(rdata) {
                    console.log(rdata);
                    if ((rdata instanceof Array) && rdata.length > 0) {
                        // alert(that.formData.Name);
                        that.tableNameExist = true;
                    }
                    else {
                        that.tableNameExist = false;
                    }
                });
            },
             tableAppNOChanged:function(){
				var that=this;
                console.log(that.formData.AppNO);
                 if(that.optionsTableCategory.length>0){
                        var categoryfirst = that.findCategoryByIgnoreName(that.optionsTableCategory, true);
                     that.$nextTick(function(){
                         that.formData.Category=categoryfirst.value;
                     });
                 }
            },
                findManageMaster: function (optionsMasterList){
                    var that = this;
                    for (var item of optionsMasterList){
                        if (item.masterType == ""Manage""){
                            return item;
                        }
                    }
                    return optionsMasterList[0];
                },
                findCategoryByIgnoreName: function (optionsCategoryList, ignoreName) {
                    var that = this;
                    for (var item of optionsCategoryList) {
                        if (item.ignoreName == ignoreName) {
                            return item;
                        }
                    }
                    return optionsCategoryList[0];
                },
            appNOChanged:function(){
				var that=this;
                console.log(that.formData.FormAppNO);
                if(that.optionsMaster.length>0){
                     var masterInfofirst=that.findManageMaster(that.optionsMaster);
                     that.$nextTick(function(){
                         that.formData.MasterNO=masterInfofirst.value;
                          that.masterNOChangedByInfo(masterInfofirst);
                     });
                }

                 if(that.optionsCategory.length>0){
                        var categoryfirst = that.findCategoryByIgnoreName(that.optionsCategory,false);
                     that.$nextTick(function(){
                         that.formData.FormCategory=categoryfirst.value;
                     });
                 }
            },
            masterNOChanged:function(){
				var that=this;
                console.log(that.formData.MasterNO);
                if(that.optionsMaster.length>0){
                        for(var i in that.optionsMaster){
                            var info=that.optionsMaster[i];
                            if(info.value==that.formData.MasterNO){
                                that.masterNOChangedByInfo(info);
                                break;
                            }
                        }
                }
            },
            masterNOChangedByInfo:function(info){
                var that=this;
                console.log(info);
                 that.$nextTick(function(){
                      //that.formData.DesignType=info.designType;
                      //that.formData.ViewCodeType=info.viewCodeType;
                      that.formData.GenerateType=info.generateType;
                 });
            }
            ,
			 doCancel:function(){
				var that=this;
            location.href=""Form.aspx"";
        }
        ,
         doSave:function(){
			   var that=this;
                    if (that.isCreateTypeBoth) {
                    return that.doSaveCore(null);
               }
               else{
                    location.href=""FastBill.aspx?sno=""+that.formData.TableSNO+""&type=table"";
               }
         }
,
         doSaveCore:function(callback){
			var that=this;
           this.$refs.formData.validate(function(valid,errorRules){
            if (valid) {
                if (that.tableNameExist) {
                    alert(""已经存在该名称的表实体，创建方式请选择由表实体生成"");
                     return false
                }
                            var AddMenuType = """" + that.formData.AddMenuType;
                            var AddMenuParent = that.formData.AddMenuParentText;
                            if (AddMenuType == ""2"") {
                                AddMenuParent = that.formData.AddMenuParentSno;
                            }
                            var paramStrs = ""AppNO="" + encodeURIComponent(that.formData.AppNO) + ""&Category="" + encodeURIComponent(that.formData.Category) + ""&DbSNO="" + encodeURIComponent(that.formData.DbSNO) +
                            ""&FormAppNO="" + encodeURIComponent(that.formData.FormAppNO) + ""&FormCategory="" + encodeURIComponent(that.formData.FormCategory) + ""&MasterNO="" + encodeURIComponent(that.formData.MasterNO) +
                            ""&AddMenuType="" + encodeURIComponent(AddMenuType) + ""&AddMenuParent="" + encodeURIComponent(AddMenuParent) + ""&PackageNo="" + encodeURIComponent(that.formData.PackageNo) +
                            ""&Name="" + encodeURIComponent(that.formData.Name) + ""&Alias="" + encodeURIComponent(that.formData.Alias) + ""&type=form"";
                            if (that.formData.CreateType == ""CreateBoth"") {
                                location.href = ""ColumnMutiEdit.aspx?"" + paramStrs;
                            }
                            else if (that.formData.CreateType == ""VisualCreateBoth"") {
                                zmutil.getJson(that.typeKey, ""visualCreateBoth"", paramStrs, function (rdata) {
                                    console.log(rdata);
                                    location.href = rdata.visualEditUrl;
                                });
                            }
                    
			        }else {
				          zmutil.validatorShowError(that,errorRules);
                          if(callback){
                              callback(false,data);
                          }
				          return false
				     }
			  });
        }

  }
        }));



    </script>
");
			}
			);
			// ref="formData" here is the handle that doSaveCore reaches through
			// this.$refs.formData. The top and bottom button rows call the same doSave and
			// doCancel.
			WriteLiteral(@"<el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">

                           <el-button  type=""primary"" class=""btn  do-save"" v-on:click=""doSave"">
                               {{saveBtnTitle}}
                            </el-button>
                   <el-button   class=""btn  do-cancel"" v-on:click=""doCancel"">
                        取消
                    </el-button>

                   </el-button-group>
  </el-col>
</el-row>

<div class=""zm-form-wrapper"">     


<el-form ref=""formData"" :model=""formData"" :rules=""formRules""  label-width=""120px""  class=""zm-form"">

<el-form-item class=""form-group""      label=""创建方式""  prop=""CreateType"">
");
			// The chosen CreateType decides what shows: CreateByTable reveals only the table
			// entity picker, and the two Both types reveal the name fields and tabs.
			Write(Html.ElSelect("id_CreateType", QuanoTec.Util.PickListUtil.FormCreateType, "formData.CreateType", null, null, false, ""));
			WriteLiteral(@"
 
</el-form-item> 
   
<el-form-item class=""form-group""  v-if=""formData.CreateType=='CreateByTable'""    label=""表实体""  prop=""TableSNO"">
");
			// ViewData must hold a two-dimensional string array or be null; any other type makes
			// this cast throw. The picked TableSNO is what doSave appends to the FastBill link.
			Write(Html.ElSelect("id_TableSNO", (string[,])ViewData["PlAllEntitys"], "formData.TableSNO", null, null, false, ""));
			// Both alerts follow the lookup flags. The warning only informs, while tableNameExist
			// also makes doSaveCore refuse to continue.
			WriteLiteral(@"					
</el-form-item>


        <el-form-item class=""form-group"" label=""标题Title"" v-if=""isCreateTypeBoth"" prop=""Alias"">
            <el-input v-model=""formData.Alias"" id=""id_Alias"" type=""text"" class=""zm-form-input-control zm-form-input-control-width"" placeholder=""中文标题/中文名称"" v-on:blur=""onAliasBlur"" v-on:keydown.enter.native=""onAliasBlur"" />

</el-form-item>


        <el-form-item class=""form-group"" label=""名称Code"" v-if=""isCreateTypeBoth"" prop=""Name"">
            <el-input v-model=""formData.Name"" id=""id_Name"" type=""text"" class=""zm-form-input-control zm-form-input-control-width"" placeholder=""英文名称/代码名称"" v-on:blur=""handleItemNameInputBlur"" />

</el-form-item> 
<el-alert v-if=""formNameExist&&isCreateTypeBoth""
                  title=""该名称的表单已经存在，新表单将会覆盖该表单""
    type=""warning"">
  </el-alert>
  <el-alert v-if=""tableNameExist&&isCreateTypeBoth""
    title=""已经存在该名称的表实体，创建方式请选择由表实体生成""
    type=""error"">
  </el-alert>

        <el-tabs class=""zm-nav-tabs"" v-model=""activeTabName"" v-if=""isCreateTypeBoth"">
    
<el-tab-pane  name=""id_base"" label=""表单"">

<el-form-item class=""form-group""      label=""角色终端""  prop=""FormAppNO"">

");
			// This overload takes the key-value string, and its change handler appNOChanged resets
			// MasterNO and FormCategory from the newly selected app.
			Write(Html.ElSelect("id_FormAppNO", (string)ViewData["SysSettingKeyValueStr"], "formData.FormAppNO", null, "appNOChanged", ""));
			WriteLiteral(@"
					
</el-form-item> 
<el-form-item class=""form-group""      label=""业务类别""  prop=""FormCategory"">
    <el-select v-model=""formData.FormCategory""  id='id_FormCategory' class='zm-form-select-control '  >
     <el-option
      v-for=""item in optionsCategory""
      :key=""item.value""
      :label=""item.label""
      :value=""item.value"">
    </el-option>
</el-select>				
</el-form-item> 

<el-form-item class=""form-group""      label=""母板(Master)""  prop=""MasterNO"">

<el-select v-model=""formData.MasterNO""  id='id_MasterNO' class='zm-form-select-control '  v-on:change='masterNOChanged' >
     <el-option
      v-for=""item in optionsMaster""
      :key=""item.value""
      :label=""item.label""
      :value=""item.value"">
    </el-option>
</el-select>
					
</el-form-item>


                ");
			// The shared partial sits inside this tab and inside the same el-form, so its markup
			// is nested within that form and tab.
			PartialView(new Shared_PageFormCommon());
			WriteLiteral(@"

</el-tab-pane>

<el-tab-pane  name=""id_table""    label=""表实体"">

<el-form-item class=""form-group""");
			// Builds the label attribute from one value part, the localized _Database text,
			// matching the single WriteAttributeValue call below.
			BeginWriteAttribute("label", "      label=\"", 15835, "\"", 15931, 1);
			WriteAttributeValue("", 15848, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Database"), 15848, 83, false);
			EndWriteAttribute();
			// The prop must stay DbSNO so this item lines up with formData.DbSNO, which doSaveCore
			// sends.
			WriteLiteral("  prop=\"DbSNO\">\r\n");
			// Database choices come from a two-dimensional string array; as with the table entity
			// list, another type here makes the cast throw.
			Write(Html.ElSelect("id_DbSNO", (string[,])ViewData["PlAllDatabases"], "formData.DbSNO", null, null, false, ""));
			WriteLiteral(@"			
</el-form-item> 

<el-form-item class=""form-group""      label=""角色终端""  prop=""AppNO"">
                    ");
			// The extra attribute text disables the select whenever isRelease is true. Changing
			// the app runs tableAppNOChanged, which refills Category from optionsTableCategory.
			Write(Html.ElSelect("id_AppNO", (string)ViewData["SysSettingKeyValueStr"], "formData.AppNO", null, "tableAppNOChanged", " :disabled='isRelease' "));
			WriteLiteral(@"
                </el-form-item> 
<el-form-item class=""form-group""      label=""业务类别""  prop=""Category"">

                    <el-select v-model=""formData.Category"" id='id_Category' :disabled='isRelease' class='zm-form-select-control '>
     <el-option
      v-for=""item in optionsTableCategory""
      :key=""item.value""
      :label=""item.label""
      :value=""item.value"">
    </el-option>
</el-select>	
					
</el-form-item> 

</el-tab-pane>


</el-tabs>
    </el-form>
    
    </div>

     <el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-center"">
                           <el-button  type=""primary"" class=""btn  do-save"" v-on:click=""doSave"">
                               {{saveBtnTitle}}
                            </el-button>
                   <el-button   class=""btn  do-cancel"" v-on:click=""doCancel"">
                        取消
                    </el-button>

    </el-button-group>
  </el-col>
</el-row>
");
		}
	}
}
#pragma warning restore 1591
