/*
 * Renders the page for adding a function to a role terminal. ExecuteAsync first reads the defaults
 * and option lists that the controller left in ViewData. It writes them into a Vue component
 * declared in the Scripts section, then writes an Element form whose fields bind to that
 * component's formData. The component fills formData from the defaults in mounted, refills the
 * dependent dropdowns when a terminal or master changes, and checks the entered name against forms
 * and tables on blur. On save, the funtype values listed in singleAdd post straight to SysSetting
 * addFun; any other funtype moves on to FlowFunConfig.aspx with the choices in the query string.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using AspNetCoreGeneratedDocument;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Http.Features;
    using Microsoft.AspNetCore.Routing;
    using Microsoft.Extensions.Configuration;
    using Microsoft.AspNetCore.Html;
    using System.Text.Encodings.Web;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Razor.TagHelpers;
    using Microsoft.AspNetCore.Mvc.ViewComponents;
    using QuanoTec.Sys.Resources;
    using QuanoTec.Util;
    using QuanoTec.Sys.Model;
    using Microsoft.AspNetCore.Mvc.Razor.Infrastructure;
    using QuanoTec.WebStart.Helpers;
#line default
#line hidden
#nullable disable
    /// <summary>
    /// The Identifier ties this class to /Views/Setting/AddFunction.cshtml, which is how the view
    /// engine finds it for that view path.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Setting/AddFunction.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Setting_AddFunction : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #line hidden
        /// <summary>
        /// Writes the page in one pass. The Scripts section is only registered here, and the layout
        /// renders it later.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            ViewData["Title"] = "添加功能";
            ViewData["MenuKey"] = "Setting";

            // The layout path is relative to this view's folder, so moving the view changes which
            // file this resolves to.
            Layout = "../Shared/_Manage.cshtml";

            // Each string read uses 'as', so a missing or non-string entry becomes null, and Write
            // then outputs nothing for it. For example, a null funtype is written into the script
            // as funtype:"".
            string CultureTag = ViewData["CultureTag"] as string;
            string appno = ViewData["appno"] as string;
            string funtype = ViewData["funtype"] as string;
            // This is an unboxing cast, unlike the 'as' reads around it. ccapp must be present as
            // a boxed int, or the page throws before anything is written.
            int ccapp = (int)ViewData["ccapp"];
            string DefaultDbNo = ViewData["DefaultDbNo"] as string;
            string DefaultFormAppNo = ViewData["DefaultFormAppNo"] as string;
            string DefaultFormCategoryNo = ViewData["DefaultFormCategoryNo"] as string;
            string DefaultAppNo = ViewData["DefaultAppNo"] as string;
            string DefaultCategoryNo = ViewData["DefaultCategoryNo"] as string;
            string DefaultMasterNo = ViewData["DefaultMasterNo"] as string;
            string DefaultMenuNo = ViewData["DefaultMenuNo"] as string;
            WriteLiteral("\r\n");
            // The lambda captures the locals above, so the section writes the values read at the
            // start of ExecuteAsync, even though it runs later when the layout renders the
            // section.
            DefineSection("Scripts", async() => {
                // Opens the options object passed to ManageVue. Each data field below is spliced
                // in from a server value. Write HTML-encodes the string values, so characters such
                // as & or " reach the script as entities rather than as themselves.
                WriteLiteral("\r\n\r\n\t\t<style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\nvar myVue =ManageVue({\r\n  data() {\r\n    return {\r\n        ccapp: ");
#nullable restore
#line 26 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\AddFunction.cshtml"
      // Written without quotes, so it lands in the script as a number. The FormAppNO select's
      // :disabled='ccapp<1' expression reads this value.
      Write(ccapp);

#line default
#line hidden
#nullable disable
                WriteLiteral(",\r\n        funtype:\"");
#nullable restore
#line 27 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\AddFunction.cshtml"
            // funtype decides singleAdd and funTypeText, and mounted copies it into
            // formData.funtype, which is posted with the form.
            Write(funtype);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n         appno:\"");
#nullable restore
#line 28 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\AddFunction.cshtml"
           // appno is read only by doCancel, which returns to SettingEdit.aspx?edtype=update&id=
           // with this value.
           Write(appno);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n          DefaultDbNo:\"");
#nullable restore
#line 29 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\AddFunction.cshtml"
                  // This default and the Default* values that follow are not bound directly.
                  // mounted copies them into formData, which is what the selects edit and what
                  // doSave sends.
                  Write(DefaultDbNo);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n           DefaultMenuNo:\"");
#nullable restore
#line 30 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\AddFunction.cshtml"
                     Write(DefaultMenuNo);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n        DefaultFormAppNo:\"");
#nullable restore
#line 31 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\AddFunction.cshtml"
                    Write(DefaultFormAppNo);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n        DefaultAppNo:\"");
#nullable restore
#line 32 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\AddFunction.cshtml"
                 Write(DefaultAppNo);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n        DefaultFormCategoryNo:\"");
#nullable restore
#line 33 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\AddFunction.cshtml"
                          Write(DefaultFormCategoryNo);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n        DefaultCategoryNo:\"");
#nullable restore
#line 34 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\AddFunction.cshtml"
                     Write(DefaultCategoryNo);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n         DefaultMasterNo:\"");
#nullable restore
#line 35 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\AddFunction.cshtml"
                    Write(DefaultMasterNo);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n\t\tmasterInfo:");
#nullable restore
#line 36 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\AddFunction.cshtml"
               // Html.Raw skips encoding, so MasterDataValueString must already be a JavaScript
               // literal. optionsMaster reads it as entries carrying AppNO and Val. If it is null,
               // this writes "masterInfo:," and the script does not parse.
               Write(Html.Raw(ViewData["MasterDataValueString"]));

#line default
#line hidden
#nullable disable
                WriteLiteral(",\r\n        categoryInfo:");
#nullable restore
#line 37 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\AddFunction.cshtml"
                // Also written raw. Its entries are matched twice: by formData.FormAppNO in
                // optionsCategory, and by formData.AppNO in optionsTableCategory.
                Write(Html.Raw(ViewData["CategoryStringList"]));

#line default
#line hidden
#nullable disable
                // edtype stays "add" on this page, and doSave's callback tests it. formNameExist
                // and tableNameExist start false and are changed only by the blur lookups. The
                // keys in formRules must match the prop names on the el-form-item elements, or the
                // validation does not run.
                WriteLiteral(",\r\n\t\tedtype:\"add\",\r\n          activeTabName :\"id_base\",\r\n         preId:\"id_\",\r\n         formNameExist:false,\r\n         tableNameExist:false,\r\n\t\t formData:{},\r\n\r\nformRules:{\r\n\t\t\t\t\tName:[{ required: true, trigger: 'blur', message:'");
#nullable restore
#line 46 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\AddFunction.cshtml"
                                                                                        // The field label in the message comes from
                                                                                        // Lang.GetString for the current CultureTag, so the
                                                                                        // message follows the page language. The rule list
                                                                                        // also calls zmutil.keyStrValidator and limits the
                                                                                        // length to 50.
                                                                                        Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"));

#line default
#line hidden
#nullable disable
                WriteLiteral(" 不能为空' },\r\n{ trigger: 'blur', validator:zmutil.keyStrValidator},\r\n{ trigger: 'blur', max:50, message:'");
#nullable restore
#line 48 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\AddFunction.cshtml"
                                        Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"));

#line default
#line hidden
#nullable disable
                WriteLiteral(" 长度不能大于50' }],\r\n\t\t\t\t\tAlias:[{ required: true, trigger: 'blur', message:'标题不能为空' },\r\n                    { trigger: 'blur', max:250, message:'标题长度不能大于250' }],\r\n\t\t\t\t\tTabBackgroundColor:[{ trigger: 'blur', max:5, message:'");
#nullable restore
#line 51 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\AddFunction.cshtml"
                                                                  // Both tab colour fields have only a 5-character
                                                                  // maximum and no required rule, so an empty value
                                                                  // passes validation.
                                                                  Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Tab_Background_Color"));

#line default
#line hidden
#nullable disable
                WriteLiteral(" 长度不能大于5' }],\r\n\t\t\t\t\tTabFontColor:[{ trigger: 'blur', max:5, message:'");
#nullable restore
#line 52 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\AddFunction.cshtml"
                                                          Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Tab_Font_Color"));

#line default
#line hidden
#nullable disable
                // editTableItemShow multiplies ListHtmlType by 1 to turn a string into a number,
                // so "9" counts as 9. It is true only when RunAt is 1 and the value is 7, 9 or 11.
                // optionsMaster and optionsCategory return the Val of the first entry whose AppNO
                // equals formData.FormAppNO, and [] when nothing matches. noticeMsg wraps
                // funTypeText in a fixed sentence.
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
                        || that.funtype == ""CenterFile"" || that.funtype == ""Message"" || that.funtype == """);
                // funTypeText maps each of the seven funtype values that singleAdd lists to a
                // display label, and every other value to a fallback label. A new single-add type
                // therefore needs to be added in both places.
                WriteLiteral(@"WorkFlow"") {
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
 ");
                // saveBtnTitle shows a confirm label for singleAdd types and a next-step label
                // otherwise. mounted replaces formData as a whole object. CreateType starts as
                // "CreateBoth", which the two name-clash alerts test, and TableSNO starts empty.
                WriteLiteral("          var that=this;\r\n          if (that.singleAdd) { \r\n              return \"确认添加\";\r\n          }\r\n           //if(that.formData.CreateType==\"CreateBoth\"){\r\n           //    return \"保存\";\r\n           //}\r\n           //else{\r\n               return \"下一步\";\r\n          // }\r\n      }\r\n  },\r\n\r\n\r\n    mounted() {\r\n\r\n        var that = this;\r\n        that.formData = {\r\n            \"funtype\": that.funtype,\r\n            \"CreateType\": \"CreateBoth\",\r\n            \"Name\": \"\",\r\n            \"Alias\": \"\",\r\n            \"FormAppNO\": that.DefaultFormAppNo,\r\n            \"FormCategory\": that.DefaultFormCategoryNo,\r\n            \"MasterNO\": that.DefaultMasterNo,\r\n            \"TableSNO\": \"\",\r\n            \"AppNO\": that.DefaultAppNo,\r\n            \"Category\": that.DefaultCategoryNo,\r\n            \"MenuSNO\":that.DefaultMenuNo,\r\n            \"DbSNO\": that.DefaultDbNo\r\n        };\r\n\r\n    }\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\t\tmethods: {\r\n            handleItemNameInputBlur: function(e) {\r\n                var that = this;\r\n                console.log(e);\r\n    ");
                // Sends two separate lookups for the same name: one under typeKey (SysSetForm) and
                // one under SysSetTable. Each callback sets only its own flag. The flag becomes
                // true only for a non-empty array and false for anything else, so the replies can
                // arrive in either order.
                WriteLiteral(@"            zmutil.getJson(that.typeKey, ""getDataListByName"", {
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
                    ");
                // tableAppNOChanged and appNOChanged read the computed option lists at once,
                // because v-model has already updated the AppNO value. They write the first option
                // on the next tick, after the selects re-render with the new list. An empty list
                // leaves the old value in place. appNOChanged also passes the first master to
                // masterNOChangedByInfo, so GenerateType follows it.
                WriteLiteral(@"}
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
                     var categoryfirst=");
                // masterNOChanged finds the option whose value equals the chosen MasterNO and
                // copies its generateType into formData.GenerateType. If no option matches,
                // GenerateType keeps its earlier value.
                WriteLiteral(@"that.optionsCategory[0];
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
    ");
                // doSave runs the Element form validation through the el-form with ref formData. A
                // name clash with an existing table stops the save with an alert. A clash with an
                // existing form does not stop it; it only shows the warning alert. For singleAdd
                // types, the callback of zmutil.doSave calls doCancel because edtype is "add",
                // which returns to the terminal's edit page.
                WriteLiteral(@"        }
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
              location.href=""FlowFunConfig.aspx?AppNO=""+encodeURIComponent(that.formData.A");
                // Every value is passed through encodeURIComponent, so names with & or spaces
                // survive in the query string. When validation fails, zmutil.validatorShowError
                // shows the failed rules and nothing is sent.
                WriteLiteral(@"ppNO)+""&Category=""+encodeURIComponent(that.formData.Category)+""&DbSNO=""+encodeURIComponent(that.formData.DbSNO)+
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
");
            }
            );
            // Both the top and the bottom button groups call doSave and doCancel. The
            // ref="formData" on el-form is the name doSave looks up in $refs.
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               {{saveBtnTitle}}\r\n                            </el-button>\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n<div class=\"zm-form-wrapper\">     \r\n\r\n\r\n<el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n\r\n<el-form-item class=\"form-group\"    v-if=\"notSupportFieldShow\"   label=\"创建方式\"  prop=\"CreateType\">\r\n");
#nullable restore
#line 77 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\AddFunction.cshtml"
// CreateType starts as CreateBoth from mounted. Both name-clash alerts appear only while it stays
// CreateBoth.
Write(Html.ElSelect("id_CreateType",PickListUtil.FormCreateType,"formData.CreateType"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n \r\n</el-form-item> \r\n   \r\n<el-form-item class=\"form-group\"  v-if=\"notSupportFieldShow\"    label=\"表实体\"  prop=\"TableSNO\">\r\n");
#nullable restore
#line 82 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\AddFunction.cshtml"
// The cast leaves a missing PlAllEntitys entry as null, but any value that is not a string[,]
// throws InvalidCastException while the page is being written.
Write(Html.ElSelect("id_TableSNO",(string[,])ViewData["PlAllEntitys"],"formData.TableSNO"));

#line default
#line hidden
#nullable disable
            // The blur handler on Name starts the two name lookups, and the two alerts below read
            // their flags. Alias is validated only by formRules and is not checked against
            // existing data.
            WriteLiteral("\t\t\t\t\t\r\n</el-form-item> \r\n\r\n\r\n<el-form-item class=\"form-group\"      label=\"标题Title\" v-if=\"notSupportFieldShow\"  prop=\"Alias\">\r\n<el-input v-model=\"formData.Alias\"  id=\"id_Alias\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n\r\n\r\n<el-form-item class=\"form-group\"      label=\"名称Code\" v-if=\"notSupportFieldShow\"  prop=\"Name\">\r\n<el-input v-model=\"formData.Name\"  id=\"id_Name\" type=\"text\" class=\"zm-form-input-control\"  v-on:blur=\"handleItemNameInputBlur\" />\r\n\r\n</el-form-item> \r\n<el-alert\r\n    :title=\"noticeMsg\"\r\n    type=\"success\">\r\n  </el-alert>\r\n<el-alert\r\nv-if=\"formNameExist&&(formData.CreateType=='CreateBoth')\" \r\n    title=\"该名称的表单已经存在，新表单将会覆盖该表单\"\r\n    type=\"warning\">\r\n  </el-alert>\r\n  <el-alert\r\n  v-if=\"tableNameExist&&(formData.CreateType=='CreateBoth')\"\r\n    title=\"已经存在该名称的表实体，创建方式请选择由表实体生成\"\r\n    type=\"error\">\r\n  </el-alert>\r\n\r\n<el-tabs class=\"zm-nav-tabs\" v-model=\"activeTabName\" >\r\n    \r\n<el-tab-pane  name=\"id_base\" label=\"表单\">\r\n\r\n<el-form-item class=\"form-group\"      label=\"角色终端\"  prop=\"FormAp");
            WriteLiteral("pNO\">\r\n\r\n     ");
#nullable restore
#line 114 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\AddFunction.cshtml"
// The handler name appNOChanged must match the method in the Scripts section. The extra attribute
// text uses ccapp from the component data.
Write(Html.ElSelect("id_FormAppNO",(string)ViewData["SysSettingKeyValueStr"],"formData.FormAppNO",null, "appNOChanged"," :disabled='ccapp<1'"));

#line default
#line hidden
#nullable disable
            // The FormCategory and MasterNO options come from computed properties keyed on
            // FormAppNO, so both lists rebuild when the terminal changes. Picking a master fires
            // masterNOChanged.
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"业务类别\"  prop=\"FormCategory\">\r\n    <el-select v-model=\"formData.FormCategory\"  id=\'id_FormCategory\' class=\'zm-form-select-control \'  >\r\n     <el-option\r\n      v-for=\"item in optionsCategory\"\r\n      :key=\"item.value\"\r\n      :label=\"item.label\"\r\n      :value=\"item.value\">\r\n    </el-option>\r\n</el-select>\t\t\t\t\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"      label=\"母板(Master)\"  prop=\"MasterNO\">\r\n\r\n<el-select v-model=\"formData.MasterNO\"  id=\'id_MasterNO\' class=\'zm-form-select-control \'  v-on:change=\'masterNOChanged\' >\r\n     <el-option\r\n      v-for=\"item in optionsMaster\"\r\n      :key=\"item.value\"\r\n      :label=\"item.label\"\r\n      :value=\"item.value\">\r\n    </el-option>\r\n</el-select>\r\n\t\t\t\t\t\r\n</el-form-item> \r\n\r\n\r\n\r\n<el-form-item class=\"form-group\"      label=\"父菜单\"  prop=\"MenuSNO\">\r\n");
#nullable restore
#line 154 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\AddFunction.cshtml"
// Same cast rule as PlAllEntitys: null passes through, and any other type throws.
Write(Html.ElSelect("id_MenuSNO",(string[,])ViewData["MenuStringList"],"formData.MenuSNO"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\t\t\t\t\r\n</el-form-item> \r\n\r\n</el-tab-pane>\r\n\r\n<el-tab-pane  name=\"id_table\"    label=\"表实体\">\r\n\r\n<el-form-item class=\"form-group\"");
            // The label attribute is written in pieces, so its localized text is encoded as an
            // attribute value.
            BeginWriteAttribute("label", "      label=\"", 14468, "\"", 14564, 1);
#nullable restore
#line 160 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\AddFunction.cshtml"
WriteAttributeValue("", 14481, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Database"), 14481, 83, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"DbSNO\">\r\n");
#nullable restore
#line 161 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\AddFunction.cshtml"
// DbSNO starts from DefaultDbNo. On the FlowFunConfig path it is sent unchanged in the query
// string.
Write(Html.ElSelect("id_DbSNO",(string[,])ViewData["PlAllDatabases"],"formData.DbSNO"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\t\t\t\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"      label=\"角色终端\"  prop=\"AppNO\">\r\n");
#nullable restore
#line 164 "S:\05Acc\个人车辆管理\WebStart\Views\Setting\AddFunction.cshtml"
// Uses the same SysSettingKeyValueStr list as FormAppNO, but calls tableAppNOChanged and is never
// disabled, so this terminal can differ from the form's terminal.
Write(Html.ElSelect("id_AppNO",(string)ViewData["SysSettingKeyValueStr"],"formData.AppNO",null,"tableAppNOChanged",""));

#line default
#line hidden
#nullable disable
            // The Category options come from optionsTableCategory, so they follow AppNO rather
            // than FormAppNO. The second button group repeats the top one.
            WriteLiteral("\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"业务类别\"  prop=\"Category\">\r\n\r\n  <el-select v-model=\"formData.Category\"  id=\'id_Category\' class=\'zm-form-select-control \'  >\r\n     <el-option\r\n      v-for=\"item in optionsTableCategory\"\r\n      :key=\"item.value\"\r\n      :label=\"item.label\"\r\n      :value=\"item.value\">\r\n    </el-option>\r\n</el-select>\t\r\n\t\t\t\t\t\r\n</el-form-item> \r\n\r\n</el-tab-pane>\r\n\r\n\r\n</el-tabs>\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n     <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               {{saveBtnTitle}}\r\n                            </el-button>\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// The view activator sets the injected properties before ExecuteAsync runs. default! only
        /// keeps them non-null until then.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        /// <summary>
        /// Html is the helper that Raw and the ElSelect calls above go through.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
