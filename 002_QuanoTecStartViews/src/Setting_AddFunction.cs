/*
 * Renders the page for adding a function to a 角色终端. ExecuteAsync copies values that the request
 * placed in ViewData into a Vue instance written in the Scripts section, then writes the Element
 * UI form that instance drives. In the browser, mounted seeds formData from the Default* values.
 * Computed lists filter masterInfo and categoryInfo by the chosen terminal, and blur lookups set
 * name-exists flags. doSave reads those flags and then posts the form for single-add function
 * types, or otherwise navigates to FlowFunConfig.aspx carrying the chosen values.
 */
using System;
using System.Data;
using QuanoTec;
using QuanoTec.Util;
using QuanoTec.Sys;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
using System.Threading.Tasks;
using System.Text;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using QuanoTec.Sys.Service;
using QuanoTec.Toolkit;

namespace QuanoTec.StartViews
{
    /// <summary>
    /// Page class with no fields of its own, so every value it renders comes from ViewData for the
    /// current request.
    /// </summary>
    public class Setting_AddFunction : RazorViewBase<dynamic>
    {
		/// <summary>
		///页面加载时器会触发
		/// </summary>
        public override async Task ExecuteAsync()
        {
            // Title and MenuKey are stored back into ViewData, where the layout set on the next
            // line can read them.
            ViewData["Title"] = "添加功能";
            ViewData["MenuKey"] = "Setting";
            Layout = "../Shared/_Manage.cshtml";
            // Each string is read with as, so a missing key gives null, and Write outputs nothing
            // for it, leaving an empty JavaScript string such as funtype:"".
            string CultureTag = ViewData["CultureTag"] as string;
            string appno = ViewData["appno"] as string;
            string funtype = ViewData["funtype"] as string;
            // ccapp is the only value unboxed directly, so a missing entry or a non-int value
            // throws here, before anything is written.
            int ccapp = (int)ViewData["ccapp"];
            string DefaultDbNo = ViewData["DefaultDbNo"] as string;
            string DefaultFormAppNo = ViewData["DefaultFormAppNo"] as string;
            string DefaultFormCategoryNo = ViewData["DefaultFormCategoryNo"] as string;
            string DefaultAppNo = ViewData["DefaultAppNo"] as string;
            string DefaultCategoryNo = ViewData["DefaultCategoryNo"] as string;
            string DefaultMasterNo = ViewData["DefaultMasterNo"] as string;
            string DefaultMenuNo = ViewData["DefaultMenuNo"] as string;
            WriteLiteral("\r\n");

            // The Scripts section body is a callback that runs when the layout renders the
            // section. It assembles the Vue data() literal by interleaving fixed JavaScript text
            // with the ViewData values.
            DefineSection("Scripts", async() => {
                WriteLiteral(@"

		<style type=""text/css"">


    </style>
    <script type=""text/javascript"">
var myVue =ManageVue({
  data() {
    return {
        ccapp: ");


                // ccapp is written unquoted, so it becomes a JavaScript number. The template
                // disables the form-side terminal select while ccapp<1; with ccapp 0, FormAppNO
                // stays at DefaultFormAppNo.
                Write(ccapp);

                WriteLiteral(",\r\n        funtype:\"");


                // funtype lands between double quotes as a JavaScript string. singleAdd and
                // funTypeText compare it against fixed names.
                Write(funtype);

                WriteLiteral("\",\r\n         appno:\"");


                // appno is used only by doCancel, which returns to SettingEdit.aspx in update mode
                // for this id.
                Write(appno);

                WriteLiteral("\",\r\n          DefaultDbNo:\"");


                // The Default* values are kept in data so that mounted can copy them into formData
                // as the initial selections.
                Write(DefaultDbNo);

                WriteLiteral("\",\r\n           DefaultMenuNo:\"");


                Write(DefaultMenuNo);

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


                // MasterDataValueString and CategoryStringList are written raw as JavaScript
                // literals. optionsMaster, optionsCategory and optionsTableCategory each return
                // the Val of the first entry whose AppNO matches the selected terminal, or [] if
                // none matches.
                Write(Html.Raw(ViewData["MasterDataValueString"]));

                WriteLiteral(",\r\n        categoryInfo:");


                Write(Html.Raw(ViewData["CategoryStringList"]));

                // activeTabName id_base opens the form tab first. The name-exists flags start
                // false, and formData starts empty until mounted fills it. Each formRules key
                // matches a prop on a form item.
                WriteLiteral(@",
		edtype:""add"",
          activeTabName :""id_base"",
         preId:""id_"",
         formNameExist:false,
         tableNameExist:false,
		 formData:{},

formRules:{
					Name:[{ required: true, trigger: 'blur', message:'");


                // The label comes from Lang.GetString for CultureTag and is written inside a
                // single-quoted JavaScript string. The fixed Chinese text after it completes the
                // message.
                Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"));

                WriteLiteral(@" 不能为空' },
{ trigger: 'blur', validator:zmutil.keyStrValidator},
{ trigger: 'blur', max:50, message:'");


                Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"));

                // Name must be non-empty, pass zmutil.keyStrValidator and be at most 50
                // characters. Alias must be non-empty and at most 250 characters. All rules fire
                // on blur.
                WriteLiteral(@" 长度不能大于50' }],
					Alias:[{ required: true, trigger: 'blur', message:'标题不能为空' },
                    { trigger: 'blur', max:250, message:'标题长度不能大于250' }],
					TabBackgroundColor:[{ trigger: 'blur', max:5, message:'");


                // TabBackgroundColor and TabFontColor carry only a 5-character maximum, so empty
                // values pass validation.
                Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Tab_Background_Color"));

                WriteLiteral(@" 长度不能大于5' }],
					TabFontColor:[{ trigger: 'blur', max:5, message:'");


                Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Tab_Font_Color"));

                // singleAdd is true for Department, Role, BillCodeType, SysParam, CenterFile,
                // Message and WorkFlow. For those types, saveBtnTitle shows 确认添加; for any other
                // funtype it shows 下一步. funTypeText maps the same seven names to display text for
                // noticeMsg and returns 未知功能 otherwise. mounted replaces formData with a new
                // object, so fields it omits, such as GenerateType, start undefined.
                WriteLiteral(@" 长度不能大于5' }]},

         typeKey:""SysSetForm""



    }

  },
  computed: {
                editTableItemShow: function () {
                    var that = this;
                    if (that.formData.RunAt == 1 && (1 * that.formData.ListHtmlType == 7 || 1 * that.formData.ListHtmlType == 9 || 1 * that.formData.ListHtmlType == 11)) {
                        return true;
                    }
                    return false;
                },
      disabledEditType: function() { 
       var that=this;
          if (that.formData.RunAt == 1) {
              return false;
          }
          return true;
      },
      optionsMaster() {
        var that=this;
        for(var i in that.masterInfo){
                var info=that.masterInfo[i];
                if(info.AppNO==that.formData.FormAppNO){
                    return info.Val;
                }
            }
        return [];
      },
      optionsCategory() {
        var that=this;
        for(var i in that.categoryInfo){
                var info=that.categoryInfo[i];
                if(info.AppNO==that.formData.FormAppNO){
                    return info.Val;
                }
            }
        return [];
      },
      optionsTableCategory() {
        var that=this;
        for(var i in that.categoryInfo){
                var info=that.categoryInfo[i];
                if(info.AppNO==that.formData.AppNO){
                    return info.Val;
                }
            }
        return [];
      },
      noticeMsg: function() { 
        var that=this;
          var msg = ""将在该终端添加"";
          msg = msg + that.funTypeText;
          msg = msg + ""功能"";
          return msg;
      }
      ,
      singleAdd: function() { 
           var that=this;
                    if (that.funtype == ""Department"" || that.funtype == ""Role"" || that.funtype == ""BillCodeType"" || that.funtype == ""SysParam""
                        || that.funtype == ""CenterFile"" || that.funtype == ""Message"" || that.funtype == ""WorkFlow"") {
                        return true;
          }
          return false;
      }
      ,
      funTypeText: function() { 
        var that=this;
          if (that.funtype == ""Department"") { 
              return ""部门"";
          }
          else  if (that.funtype == ""Message"") { 
              return ""系统消息"";
          }
           else  if (that.funtype == ""Role"") { 
              return ""角色权限"";
          }
           else  if (that.funtype == ""WorkFlow"") { 
              return ""工作流"";
          }
                    else if (that.funtype == ""BillCodeType"") {
                        return ""单据编号"";
                    }
                    else if (that.funtype == ""SysParam"") {
                        return ""系统参数"";
                    }
                    else if (that.funtype == ""CenterFile"") {
                        return ""中心存储"";
                    }
                    
                    
          return ""未知功能"";
      }
      ,saveBtnTitle:function(){
           var that=this;
          if (that.singleAdd) { 
              return ""确认添加"";
          }
           //if(that.formData.CreateType==""CreateBoth""){
           //    return ""保存"";
           //}
           //else{
               return ""下一步"";
          // }
      }
  },


    mounted() {

        var that = this;
        that.formData = {
            ""funtype"": that.funtype,
            ""CreateType"": ""CreateBoth"",
            ""Name"": """",
            ""Alias"": """",
            ""FormAppNO"": that.DefaultFormAppNo,
            ""FormCategory"": that.DefaultFormCategoryNo,
            ""MasterNO"": that.DefaultMasterNo,
            ""TableSNO"": """",
            ""AppNO"": that.DefaultAppNo,
            ""Category"": that.DefaultCategoryNo,
            ""MenuSNO"":that.DefaultMenuNo,
            ""DbSNO"": that.DefaultDbNo
        };

    }
						,
				

		methods: {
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
                     var categoryfirst=that.optionsTableCategory[0];
                     that.$nextTick(function(){
                         that.formData.Category=categoryfirst.value;
                     });
                 }
            },
            appNOChanged:function(){
				var that=this;
                console.log(that.formData.FormAppNO);
                if(that.optionsMaster.length>0){
                     var masterInfofirst=that.optionsMaster[0];
                     that.$nextTick(function(){
                         that.formData.MasterNO=masterInfofirst.value;
                          that.masterNOChangedByInfo(masterInfofirst);
                     });
                }

                 if(that.optionsCategory.length>0){
                     var categoryfirst=that.optionsCategory[0];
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
                      that.formData.GenerateType=info.generateType;
                 });
        }
            ,
			 doCancel:function(){
				   var that=this;
                   location.href=""SettingEdit.aspx?edtype=update&id=""+that.appno;
        }
,
         doSave:function(){
			var that=this;
           this.$refs.formData.validate(function(valid,errorRules){
            if (valid) {
                if (that.tableNameExist) {
                    alert(""已经存在该名称的表实体，创建方式请选择由表实体生成"");
                     return false
                }
                if (that.singleAdd) {
                     var data=that.formData;
                     zmutil.doSave(""SysSetting"",""addFun"",data, function () {
					this.loading = false;
                    if(that.edtype!=""add""){
                        location.reload();
                    }
                    else
                    {
                        that.doCancel();
                    }
                 });
                }
                else { 
              location.href=""FlowFunConfig.aspx?AppNO=""+encodeURIComponent(that.formData.AppNO)+""&Category=""+encodeURIComponent(that.formData.Category)+""&DbSNO=""+encodeURIComponent(that.formData.DbSNO)+
              ""&FormAppNO=""+encodeURIComponent(that.formData.FormAppNO)+""&FormCategory=""+encodeURIComponent(that.formData.FormCategory)+""&MasterNO=""+encodeURIComponent(that.formData.MasterNO)+
              ""&Name=""+encodeURIComponent(that.formData.Name)+""&Alias=""+encodeURIComponent(that.formData.Alias)+""&type=form"";
                }
			        }else {
				          zmutil.validatorShowError(that,errorRules);
				          return false
				     }
			  });
        }

  }
});



    </script>
");});

// Both button rows call doSave, which first validates formData against formRules. It stops with an
// alert if tableNameExist is set. For singleAdd types it posts formData via zmutil.doSave to
// SysSetting addFun. Otherwise it navigates to FlowFunConfig.aspx with AppNO, Category, DbSNO,
// FormAppNO, FormCategory, MasterNO, Name and Alias URI-encoded, plus type=form.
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

<el-form-item class=""form-group""    v-if=""notSupportFieldShow""   label=""创建方式""  prop=""CreateType"">
");


// The third ElSelect argument names the formData path the select binds to; here it is CreateType,
// which mounted sets to CreateBoth.
Write(Html.ElSelect("id_CreateType", QuanoTec.Util.PickListUtil.FormCreateType, "formData.CreateType", null, null, false, ""));

WriteLiteral("\r\n \r\n</el-form-item> \r\n   \r\n<el-form-item class=\"form-group\"  v-if=\"notSupportFieldShow\"    label=\"表实体\"  prop=\"TableSNO\">\r\n");


// PlAllEntitys is cast to string[,], so an entry of any other type throws here; a missing key
// passes null.
Write(Html.ElSelect("id_TableSNO", (string[,])ViewData["PlAllEntitys"], "formData.TableSNO", null, null, false, ""));

// On blur, handleItemNameInputBlur looks up Name in SysSetForm and in SysSetTable. A non-empty
// array reply sets formNameExist or tableNameExist, and any other reply clears it. The warning and
// error alerts appear only while CreateType is CreateBoth.
WriteLiteral("\t\t\t\t\t\r\n</el-form-item> \r\n\r\n\r\n<el-form-item class=\"form-group\"      label=\"标题Title\" v-if=\"notSupportFieldShow\"  prop=\"Alias\">\r\n<el-input v-model=\"formData.Alias\"  id=\"id_Alias\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n\r\n\r\n<el-form-item class=\"form-group\"      label=\"名称Code\" v-if=\"notSupportFieldShow\"  prop=\"Name\">\r\n<el-input v-model=\"formData.Name\"  id=\"id_Name\" type=\"text\" class=\"zm-form-input-control\"  v-on:blur=\"handleItemNameInputBlur\" />\r\n\r\n</el-form-item> \r\n<el-alert\r\n    :title=\"noticeMsg\"\r\n    type=\"success\">\r\n  </el-alert>\r\n<el-alert\r\nv-if=\"formNameExist&&(formData.CreateType=='CreateBoth')\" \r\n    title=\"该名称的表单已经存在，新表单将会覆盖该表单\"\r\n    type=\"warning\">\r\n  </el-alert>\r\n  <el-alert\r\n  v-if=\"tableNameExist&&(formData.CreateType=='CreateBoth')\"\r\n    title=\"已经存在该名称的表实体，创建方式请选择由表实体生成\"\r\n    type=\"error\">\r\n  </el-alert>\r\n\r\n<el-tabs class=\"zm-nav-tabs\" v-model=\"activeTabName\" >\r\n    \r\n<el-tab-pane  name=\"id_base\" label=\"表单\">\r\n\r\n<el-form-item class=\"form-group\"      label=\"角色终端\"  prop=\"FormAppNO\">\r\n\r\n     ");


// This call passes SysSettingKeyValueStr as a string, names appNOChanged as its change handler and
// adds the ccapp-based disabled binding. On the next tick, appNOChanged sets MasterNO and
// FormCategory to the first options for the new FormAppNO and copies that master's generateType.
Write(Html.ElSelect("id_FormAppNO", (string)ViewData["SysSettingKeyValueStr"], "formData.FormAppNO", null, "appNOChanged", " :disabled='ccapp<1'"));

// masterNOChanged finds the optionsMaster entry whose value equals the chosen MasterNO and copies
// its generateType into formData.GenerateType. Changing FormCategory has no handler.
WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"业务类别\"  prop=\"FormCategory\">\r\n    <el-select v-model=\"formData.FormCategory\"  id='id_FormCategory' class='zm-form-select-control '  >\r\n     <el-option\r\n      v-for=\"item in optionsCategory\"\r\n      :key=\"item.value\"\r\n      :label=\"item.label\"\r\n      :value=\"item.value\">\r\n    </el-option>\r\n</el-select>\t\t\t\t\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"      label=\"母板(Master)\"  prop=\"MasterNO\">\r\n\r\n<el-select v-model=\"formData.MasterNO\"  id='id_MasterNO' class='zm-form-select-control '  v-on:change='masterNOChanged' >\r\n     <el-option\r\n      v-for=\"item in optionsMaster\"\r\n      :key=\"item.value\"\r\n      :label=\"item.label\"\r\n      :value=\"item.value\">\r\n    </el-option>\r\n</el-select>\r\n\t\t\t\t\t\r\n</el-form-item> \r\n\r\n\r\n\r\n<el-form-item class=\"form-group\"      label=\"父菜单\"  prop=\"MenuSNO\">\r\n");


// MenuSNO options come from MenuStringList; the initial value is DefaultMenuNo, set in mounted.
Write(Html.ElSelect("id_MenuSNO", (string[,])ViewData["MenuStringList"], "formData.MenuSNO", null, null, false, ""));

WriteLiteral("\t\t\t\t\r\n</el-form-item> \r\n\r\n</el-tab-pane>\r\n\r\n<el-tab-pane  name=\"id_table\"    label=\"表实体\">\r\n\r\n<el-form-item class=\"form-group\"");

// The localized Database label goes through the attribute writer, which HTML-encodes the value
// instead of writing it as literal text.
BeginWriteAttribute("label", "      label=\"", 14468, "\"", 14564, 1);
WriteAttributeValue("", 14481, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Database"), 14481, 83, false);
EndWriteAttribute();


WriteLiteral("  prop=\"DbSNO\">\r\n");


// DbSNO is seeded from DefaultDbNo and is sent only on the FlowFunConfig.aspx path, not by the
// addFun post beyond formData itself.
Write(Html.ElSelect("id_DbSNO", (string[,])ViewData["PlAllDatabases"], "formData.DbSNO", null, null, false, ""));

WriteLiteral("\t\t\t\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"      label=\"角色终端\"  prop=\"AppNO\">\r\n");


// The table-side terminal select uses tableAppNOChanged, which on the next tick resets only
// Category to the first optionsTableCategory entry. It has no disabled binding, so ccapp does not
// lock it.
Write(Html.ElSelect("id_AppNO", (string)ViewData["SysSettingKeyValueStr"], "formData.AppNO", null, "tableAppNOChanged", ""));

// Category options follow formData.AppNO, not FormAppNO, so the two tabs can point at different
// terminals.
WriteLiteral("\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"业务类别\"  prop=\"Category\">\r\n\r\n  <el-select v-model=\"formData.Category\"  id='id_Category' class='zm-form-select-control '  >\r\n     <el-option\r\n      v-for=\"item in optionsTableCategory\"\r\n      :key=\"item.value\"\r\n      :label=\"item.label\"\r\n      :value=\"item.value\">\r\n    </el-option>\r\n</el-select>\t\r\n\t\t\t\t\t\r\n</el-form-item> \r\n\r\n</el-tab-pane>\r\n\r\n\r\n</el-tabs>\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n     <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               {{saveBtnTitle}}\r\n                            </el-button>\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n");

        }

    }
}
