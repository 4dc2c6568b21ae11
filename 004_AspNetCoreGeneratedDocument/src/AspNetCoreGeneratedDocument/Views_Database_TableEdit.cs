#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line default
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Razor.TagHelpers;
    #nullable restore
#line 1 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\_ViewImports.cshtml"
using QuanoTec.WebStart;

#line default
#line hidden
    #nullable disable
    #nullable restore
#line 2 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\_ViewImports.cshtml"
using QuanoTec.WebStart.Helpers;

#line default
#line hidden
    #nullable disable
    #nullable restore
#line 3 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Html;

#line default
#line hidden
    #nullable disable
    #nullable restore
#line 4 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Http;

#line default
#line hidden
    #nullable disable
    #nullable restore
#line 5 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.ViewFeatures;

#line default
#line hidden
    #nullable disable
    #nullable restore
#line 6 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\_ViewImports.cshtml"
using System.Threading.Tasks;

#line default
#line hidden
    #nullable disable
    #nullable restore
#line 7 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\_ViewImports.cshtml"
using QuanoTec.Sys.Resources;

#line default
#line hidden
    #nullable disable
    #nullable restore
#line 8 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\_ViewImports.cshtml"
using QuanoTec.Util;

#line default
#line hidden
    #nullable disable
    #nullable restore
#line 1 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\Database\TableEdit.cshtml"
using QuanoTec.Toolkit;

#line default
#line hidden
    #nullable disable
    #nullable restore
#line 2 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\Database\TableEdit.cshtml"
using QuanoTec.WebToolkit;

#line default
#line hidden
    #nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Database/TableEdit.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Database_TableEdit : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/PackageCommonScript", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/PackageCommon", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        private string __tagHelperStringValueBuffer;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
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
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper;
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            string edtype = ViewData["edtype"] as string;
            string id = ViewData["id"] as string;
            ViewData["Title"] = Html.MakeTitleByEditType(edtype,"表");
            ViewData["MenuKey"] = "Table";
            Layout = "../Shared/_Manage.cshtml";
            string CultureTag = ViewData["CultureTag"] as string;
            string DefaultAppNo = ViewData["DefaultAppNo"] as string;
            if(string.IsNullOrEmpty(DefaultAppNo)){DefaultAppNo="";}
            string DefaultCategoryNo = ViewData["DefaultCategoryNo"] as string;
            if(string.IsNullOrEmpty(DefaultCategoryNo)){DefaultCategoryNo="";}
            
            #line default
            #line hidden
            #nullable disable
            WriteLiteral("\r\n");
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n\r\n\r\n    ");
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "4ba365662cee9d6d0a6027a070fcdacf5f2c45341c1cb8eaadaaa504708c27e55625", async() => {
                }
                );
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_0.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;
                __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("\r\n\r\n\r\n\t\t<style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n\r\nManageVue(PackageCommon({\r\n  data() {\r\n    return {\r\n\t\t\tfirstDbSno:\'");
                Write(Html.GetSelectFirstKey(((string[,])ViewData["PlAllDatabases"])));
                WriteLiteral("\',\r\n\t\t\t edtype:\"");
#nullable restore
#line 47 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\Database\TableEdit.cshtml"
        Write(string.IsNullOrEmpty(edtype) ? "add" : edtype);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n         billId:\"");
#nullable restore
#line 48 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\Database\TableEdit.cshtml"
            Write(string.IsNullOrEmpty(id) ? "" : id);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n         preId:\"id_\",\r\n\t\t formData:{},\r\n\r\n\r\n\r\nformRules:{\r\n\t\t\t\t\tName:[{ required: true, trigger: \'blur\', message:\'");
#nullable restore
#line 53 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\Database\TableEdit.cshtml"
                                         Write(Lang.GetString(CultureTag, "_Name"));

#line default
#line hidden
#nullable disable
                WriteLiteral(" 不能为空\' },\r\n{ trigger: \'blur\', validator:zmutil.keyStrUpperFirstValidator},\r\n{ trigger: \'blur\', max:50, message:\'");
#nullable restore
#line 54 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\Database\TableEdit.cshtml"
                                     Write(Lang.GetString(CultureTag, "_Name"));

#line default
#line hidden
#nullable disable
                WriteLiteral(" 长度不能大于50\' }],\r\n                        Alias: [{ required: true, trigger: \'blur\', max: 25, message: \'");
#nullable restore
#line 55 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\Database\TableEdit.cshtml"
                                                                            Write(Lang.GetString(CultureTag, "_Alias"));

#line default
#line hidden
#nullable disable
                WriteLiteral(" 长度不能大于25\' }],\r\n\t\t\t\t\tPyName:[{ trigger: \'blur\', max:25, message:\'物理名称 长度不能大于25\' }],\r\n\t\t\t\t\tRemark:[{ trigger: \'blur\', max:250, message:\'");
#nullable restore
#line 57 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\Database\TableEdit.cshtml"
                                              Write(Lang.GetString(CultureTag, "_Remark"));

#line default
#line hidden
#nullable disable
                WriteLiteral(" 长度不能大于250\' }]},\r\n\r\n         typeKey:\"SysSetTable\"\r\n\r\n\r\n\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\r\n\t\tvar that=this;\r\n\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n            if(that.edtype!=\"add\"){\r\n                that.fillData(that.billId);\r\n            }\r\n\t\t\telse{\r\n                this.formData = that.setPackageDataCommon({\r\n                    Acv: true,\r\n                    Alias: \"\",\r\n                    AppNO: \"");
#nullable restore
#line 81 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\Database\TableEdit.cshtml"
                      Write(DefaultAppNo);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n                    Category: \"");
#nullable restore
#line 82 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\Database\TableEdit.cshtml"
                          Write(DefaultCategoryNo);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n                    DbSNO: that.firstDbSno,\r\n                    EntityType: \"Table\",\r\n                        \"CommonNamePackage\": \'\',\r\n                        \"OrderInfo\": \'\',\r\n                        \"PreScript\": \'\',\r\n                        \"LastScript\": \'\',\r\n                        \"ReserveScript\": \'\',\r\n                        \"NativeScript\": \'\',\r\n                        \"ServiceNativeScript\": \'\',\r\n                        \"IserviceNativeScript\": \'\',\r\n                        \"IserviceSyncScript\": \'\',\r\n                        \"IserviceNamePackage\": \'\',\r\n                        \"EntityNamePackage\": \'\',\r\n                        \"SqlModeType\": 0,\r\n                    Name: \"\",\r\n                    PyName: \"\",\r\n                    RNO: 0,\r\n                    Remark: \"\",\r\n                    CustomName: \"\",\r\n                    IsCustomTypeUpdate:false,\r\n                    IsCustomTypeInsert:false,\r\n                    IsCustomTypeDelete:false,\r\n                    });\r\n\t\t\t\tthat.setCtrStatus();\r\n\t\t\t}\r\n\t\t\t");
                WriteLiteral(@"			}
						,
    computed: {
        nameDisabled: function () {
            var that = this;
            return that.edtype != 'add';
        }
    },



		methods: {
                doReName: function (e) {
                    var that = this;
                    location.href = ""ReName.aspx?edtype=SysSetTable&id="" + that.billId;
                },
            tableEntityTypeChanged: function(val) { 
            	var that=this;
                if (val == ""CustomView"") {
                    that.formData.IsCustomTypeInsert = true;
                }
                else {
                that.formData.IsCustomTypeInsert = false;
                }
            
            },

			 doCancel:function(){
				var that=this;
                    window.history.back();
            // location.href=""Table.aspx"";
        },
                doDbManageData: function () {
                    var that = this;
                    location.href = ""DbManageData.aspx?edtype=entity&idname="" + th");
                WriteLiteral(@"at.billId + ""&dbsno="" + that.formData.DbSNO;
                },
            doQueryReference: function () {
                    var that = this;
                    zmutil.getJson(that.typeKey, ""doQueryReference"", { id: that.billId }, function (resObj) {
                        console.log(resObj);
                        alert(resObj.msgContent);
                });
            },
                doAddPickList: function () {
                    var that = this;
                    zmutil.getJson(that.typeKey, ""doQueryReference"", { id: that.billId }, function (resObj) {
                        console.log(resObj);
                        var msg = ""将为该表单添加动态字典，是否确定继续?"";
                        var picklists = resObj.picklists;
                        if (picklists && picklists.length > 0) {
                            var list = [];
                            for (var pick of picklists) {
                                list.push(pick.alias + ""--"" + pick.name);
                            ");
                WriteLiteral(@"}
                            msg = ""该表单已经存在"" + list.length + ""个动态字典，分别为："" + list.join("","") + "",是否确定继续添加?"";
                        }
                        that.$confirm(msg, '提示', {
                            confirmButtonText: '确定',
                            cancelButtonText: '取消',
                            type: 'warning'
                        }).then(() => {
                            console.log(""确定了"");
                            zmutil.getJson(that.typeKey, ""addPickListByTable"", { id: that.billId }, function (addObj) {
                                console.log(addObj);
                                if (addObj.msgContent) {
                                    location.href = ""PickListEdit.aspx?edtype=update&id="" + addObj.msgContent;
                                }
                            });
                        });
                    });
                },
                doSyncPackage: function () {
                    var that = this;
                    zm");
                WriteLiteral(@"util.getJson(that.typeKey, ""doQueryReference"", { id: that.billId }, function (resObj) {
                        console.log(resObj);
                        var forms = resObj.forms;
                        var formsMsg = """";
                        if (forms && forms.length > 0) {
                            var list = [];
                            for (var pick of forms) {
                                list.push(pick.alias + ""--"" + pick.name + ""  "" + pick.packageNoText);
                            }
                            formsMsg = ""存在使用的表单，分别为："" + list.join("","") + """";
                        }
                        var picklists = resObj.picklists;
                        var picklistsMsg = """";
                        if (picklists && picklists.length > 0) {
                            var list = [];
                            for (var pick of picklists) {
                                list.push(pick.alias + ""--"" + pick.name + ""  "" + pick.packageNoText);
                   ");
                WriteLiteral(@"         }
                            picklistsMsg = ""存在使用的字典，分别为："" + list.join("","") + """";
                        }
                        var menulists = resObj.menulists;
                        var menulistsMsg = """";
                        if (menulists && menulists.length > 0) {
                            var list = [];
                            for (var pick of menulists) {
                                list.push(pick.alias + ""--"" + pick.name + ""  "" + pick.packageNoText);
                            }
                            menulistsMsg = ""存在使用的菜单，分别为："" + list.join("","") + """";
                        }
                        if (formsMsg || picklistsMsg || menulistsMsg) {

                            var msg = ""存在以下使用项："" + formsMsg + "" "" + picklistsMsg + "" "" + menulistsMsg + ""，点击确定将会把上述使用项的功能模板修改为当前功能模板，是否继续?"";

                            that.$confirm(msg, '提示', {
                                confirmButtonText: '确定',
                                cancelButtonText: '");
                WriteLiteral(@"取消',
                                type: 'warning'
                            }).then(() => {
                                console.log(""确定了"");
                                zmutil.getJson(that.typeKey, ""doSyncPackageNO"", { id: that.billId, packageNo: that.formData.PackageNo }, function (addObj) {
                                    console.log(addObj);
                                    that.$message(addObj.msgContent);
                                });
                            });
                        }
                        else {
                            that.$message(""不存在相关的表单、字典或者菜单信息，无需处理！"");
                        }
                    });
                }
,
         doSave:function(){
			var that=this;
           this.$refs.formData.validate(function(valid,errorRules){
        if (valid) {
          this.loading = true;
            var data=that.formData;
                data[""SNO""]=that.billId;


                zmutil.doSave(that.typeKey,that.edtype,d");
                WriteLiteral(@"ata, function () {
					this.loading = false;
                    if(that.edtype!=""add""){
                        location.reload();
                           
                    }
                    else
                    {
                        //后退并刷新页面
                        window.location.href = document.referrer;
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
                , onAliasBlur:function(e){
                    var that = this;
                    if (that.formData.Alias && (!that.formData.Name)){

                        zmutil.textToCode(that.formData.Alias, { }, function (retObj) {
                            that.formData.Name = retObj.Name;
                        });
                    }
                }
,
         fillData:function(billId) {
			var that=this;
            zmutil.fillD");
                WriteLiteral("ata(that.typeKey,billId, function (obj) {\r\n\t\t\t\tthat.formData=obj;\r\n\r\n\r\n\r\n\t\t\t\tthat.setCtrStatus();\r\n            });\r\n        }\r\n\r\n  }\r\n        }));\r\n\r\n    </script>\r\n");
            });
            WriteLiteral(@"<el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">

");
#nullable restore
#line 298 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\Database\TableEdit.cshtml"
            if(edtype != "detail")
            {

#line default
#line hidden
#nullable disable
                WriteLiteral("                <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                    保存\r\n                </el-button>\r\n");
#nullable restore
#line 302 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\Database\TableEdit.cshtml"
            }

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n");
#nullable restore
#line 303 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\Database\TableEdit.cshtml"
            if(edtype != "add")
            {

#line default
#line hidden
#nullable disable
                WriteLiteral(@"                <el-button  class=""btn  do-save"" v-on:click=""doQueryReference"">
                    引用查询
                </el-button>
                <el-button class=""btn  do-save"" v-on:click=""doAddPickList"">
                    添加字典
                </el-button>
                <el-button class=""btn  do-save"" v-on:click=""doSyncPackage"">
                    同步功能模板
                </el-button>
");
#nullable restore
#line 312 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\Database\TableEdit.cshtml"
                if (QuanoTec.Sys.Global.AppEnvironment.IsDebug)
                {

#line default
#line hidden
#nullable disable
                    WriteLiteral("                    <el-button class=\"btn\" v-on:click=\"doDbManageData\">\r\n                        表数据管理\r\n                    </el-button>\r\n");
#nullable restore
#line 316 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\Database\TableEdit.cshtml"
                }

#line default
#line hidden
#nullable disable
#nullable restore
#line 317 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\Database\TableEdit.cshtml"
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
        <el-form-item class=""form-group"" label=""表显示名"" prop=""Alias"">
            <el-input v-model=""formData.Alias"" id=""id_Alias"" type=""text"" v-on:blur=""onAliasBlur"" v-on:keydown.enter.native=""onAliasBlur"" class=""zm-form-input-control zm-form-input-control-width"" placeholder=""中文标题/中文名称"" />
        </el-form-item>
        <el-form-item class=""form-group""");
            BeginWriteAttribute("label", "      label=\"", 12437, "\"", 12529, 1);
#nullable restore
#line 344 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\Database\TableEdit.cshtml"
WriteAttributeValue("", 12450, Lang.GetString(CultureTag,"_Name"), 12450, 79, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(@"  prop=""Name"">
            <template slot=""label"">
                <span>
                    标识名称
                    <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                        <i class=""el-icon-question""></i>
                        <div slot=""content"">
                            <p>标识名称为数据库表的实体名称，大写字母开头的驼峰命名</p>
                            <p>驼峰中间的大写字母对应数据名称的下划线加小写字母</p>
                            <p>如学生表此处填写StudentTable对应数据库表名称student_table</p>
                            <p>人员表此处填写Person对应数据库表名称person</p>
                            <p>销售单表此处填写XiaoShouDan对应数据库表名称xiao_shou_dan</p>
                        </div>
                    </el-tooltip>
                </span>
            </template>
            <el-input :disabled=""nameDisabled"" v-model=""formData.Name"" id=""id_Name"" type=""text"" class=""zm-form-input-control zm-form-input-control-width"" placeholder=""英文名称/代码名称"">
 ");
            WriteLiteral(@"               <el-button v-if=""nameDisabled"" slot=""append"" class=""btn btn-info form-in-btn"" v-on:click=""doReName"">改名</el-button>
            </el-input>
</el-form-item> 

<el-form-item class=""form-group""");
            BeginWriteAttribute("label", "      label=\"", 13665, "\"", 13761, 1);
#nullable restore
#line 368 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\Database\TableEdit.cshtml"
WriteAttributeValue("", 13678, Lang.GetString(CultureTag,"_Database"), 13678, 83, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"DbSNO\">\r\n\r\n");
#nullable restore
#line 370 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\Database\TableEdit.cshtml"
Write(Html.ElSelect("id_DbSNO", ((string[,])ViewData["PlAllDatabases"]), "formData.DbSNO",null,null, false, ""));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"    v-if=\"notSupportFieldShow\"       label=\"物理名称\"  prop=\"PyName\">\r\n\r\n<el-input v-model=\"formData.PyName\"  id=\"id_PyName\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"类型\"  prop=\"EntityType\">\r\n\r\n");
#nullable restore
#line 377 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\Database\TableEdit.cshtml"
Write(Html.ElSelect("id_EntityType", PickListUtil.EntityTableType, "formData.EntityType",null,"tableEntityTypeChanged", false, ""));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"    v-if=\"formData.EntityType==\'View\'||formData.EntityType==\'CustomView\'\"       label=\"原始表名称\"  prop=\"CustomName\">\r\n<el-input v-model=\"formData.CustomName\"  id=\"id_CustomName\" type=\"text\" class=\"zm-form-input-control\"/>\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"    v-if=\"formData.EntityType==\'CustomView\'\"  label=\"自定义表创建\"  prop=\"IsCustomTypeInsert\">\r\n\r\n");
#nullable restore
#line 386 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\Database\TableEdit.cshtml"
Write(Html.ElNumSelect("id_IsCustomTypeInsert", PickListUtil.Sys_Bool, "formData.IsCustomTypeInsert", null, null, " disabled='true' "));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"    v-if=\"notSupportFieldShow&&formData.EntityType==\'CustomView\'\"  label=\"自定义表修改\"  prop=\"IsCustomTypeUpdate\">\r\n\r\n");
#nullable restore
#line 392 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\Database\TableEdit.cshtml"
Write(Html.ElNumSelect("id_IsCustomTypeUpdate", PickListUtil.Sys_Bool, "formData.IsCustomTypeUpdate", null, null, ""));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"    v-if=\"notSupportFieldShow&&formData.EntityType==\'CustomView\'\"  label=\"自定义表删除\"  prop=\"IsCustomTypeDelete\">\r\n\r\n");
#nullable restore
#line 398 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\Database\TableEdit.cshtml"
Write(Html.ElNumSelect("id_IsCustomTypeDelete", PickListUtil.Sys_Bool, "formData.IsCustomTypeDelete", null, null, ""));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"      label=\"角色终端\"  prop=\"AppNO\">\r\n\r\n            ");
#nullable restore
#line 404 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\Database\TableEdit.cshtml"
       Write(Html.ElSelect("id_AppNO", ((string)ViewData["SysSettingKeyValueStr"]), "formData.AppNO",null,null," :disabled='isRelease' "));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"业务类别\"  prop=\"Category\">\r\n\r\n            ");
#nullable restore
#line 409 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\Database\TableEdit.cshtml"
       Write(Html.ElSelect("id_Category", ((string)ViewData["CategoryStringList"]), "formData.Category",null,null," :disabled='isRelease' "));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n        <el-form-item class=\"form-group\"  label=\"默认排序\" prop=\"OrderInfo\">\r\n\r\n            <el-input v-model=\"formData.OrderInfo\" id=\"id_OrderInfo\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\"    v-if=\"notSupportFieldShow\"");
            BeginWriteAttribute("label", "       label=\"", 16158, "\"", 16250, 1);
#nullable restore
#line 418 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\Database\TableEdit.cshtml"
WriteAttributeValue("", 16172, Lang.GetString(CultureTag,"_ACV"), 16172, 78, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"Acv\">\r\n\r\n");
#nullable restore
#line 420 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\Database\TableEdit.cshtml"
Write(Html.ElNumSelect("id_Acv", PickListUtil.Sys_Bool, "formData.Acv",null,null, ""));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n        ");
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "4ba365662cee9d6d0a6027a070fcdacf5f2c45341c1cb8eaadaaa504708c27e529617", async() => {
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
            WriteLiteral("\r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 16464, "\"", 16558, 1);
#nullable restore
#line 423 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\Database\TableEdit.cshtml"
WriteAttributeValue("", 16477, Lang.GetString(CultureTag,"_Remark"), 16477, 81, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"Remark\">\r\n\r\n<el-input v-model=\"formData.Remark\"  id=\"id_Remark\" type=\"textarea\" :rows=\"5\"  class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item>\r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n");
#nullable restore
#line 437 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\Database\TableEdit.cshtml"
            if(edtype != "detail")
            {

#line default
#line hidden
#nullable disable
                WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
#nullable restore
#line 441 "E:\VS2022_Projects\QuanoTec.DesignerApi.25120101\21.1\Views\Database\TableEdit.cshtml"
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
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
    }
}
#pragma warning restore 1591
