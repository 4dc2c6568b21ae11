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
    using global::Microsoft.AspNetCore.Razor;
    using global::Microsoft.AspNetCore.Routing;

    #line default
    #line hidden
    #nullable restore
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/PointApp/PointAppEdit.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_PointApp_PointAppEdit : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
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
            #nullable restore
#line 3 "D:\DOCUMENTS\develop\TestCoreWeb\QuanoTec.WebStart\Views\PointApp\PointAppEdit.cshtml"
  
    string edtype = ViewData["edtype"] as string;
    string id = ViewData["id"] as string;

    ViewData["Title"] = global::QuanoTec.WebStart.Helpers.HtmlHelperExt.MakeTitleByEditType(Html,edtype, "终端应用");
    ViewData["MenuKey"] = "PointApp";
    Layout = "../Shared/_Manage.cshtml";
    string CultureTag = ViewData["CultureTag"] as string;

#line default
#line hidden
            WriteLiteral("\r\n");
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n\r\n\r\n\r\n    ");
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "bbbf40898280ff53929f83444260315636d185f9b856fa8cffaf17afed63eb215329", async() => {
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
                WriteLiteral("\r\n\r\n\t\t<style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n\r\nManageVue({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n\t\t\t edtype:\"");
#nullable restore
#line 45 "D:\DOCUMENTS\develop\TestCoreWeb\QuanoTec.WebStart\Views\PointApp\PointAppEdit.cshtml"
              Write(string.IsNullOrEmpty(edtype) ? "add" : edtype);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n         billId:\"");
#nullable restore
#line 46 "D:\DOCUMENTS\develop\TestCoreWeb\QuanoTec.WebStart\Views\PointApp\PointAppEdit.cshtml"
             Write(string.IsNullOrEmpty(id) ? "" : id);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n         preId:\"id_\",\r\n\t\t formData:{},\r\n\r\nformRules:{\r\n\t\t\t\t\tName:[{ required: true, trigger: \'blur\', message:\'");
#nullable restore
#line 50 "D:\DOCUMENTS\develop\TestCoreWeb\QuanoTec.WebStart\Views\PointApp\PointAppEdit.cshtml"
                                                             Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag ,"_Name"));

#line default
#line hidden
#nullable disable
                WriteLiteral(" 不能为空' },\r\n{ trigger: 'blur', validator:zmutil.keyStrValidator},\r\n{ trigger: 'blur', max:50, message:'");
#nullable restore
#line 52 "D:\DOCUMENTS\develop\TestCoreWeb\QuanoTec.WebStart\Views\PointApp\PointAppEdit.cshtml"
                                                             Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag ,"_Name"));

#line default
#line hidden
#nullable disable
                WriteLiteral(" 长度不能大于50' }],\r\n\t\t\t\t\tAlias:[{ trigger: 'blur', max:25, message:'");
#nullable restore
#line 53 "D:\DOCUMENTS\develop\TestCoreWeb\QuanoTec.WebStart\Views\PointApp\PointAppEdit.cshtml"
                                                         Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag ,"_Alias"));

#line default
#line hidden
#nullable disable
                WriteLiteral(" 长度不能大于25' }],\r\n\t\t\t\t\tRemark:[{ trigger: 'blur', max:250, message:'");
#nullable restore
#line 54 "D:\DOCUMENTS\develop\TestCoreWeb\QuanoTec.WebStart\Views\PointApp\PointAppEdit.cshtml"
                                                          Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag ,"_Remark"));

#line default
#line hidden
#nullable disable
                WriteLiteral(" 长度不能大于250' }]},\r\n\r\n         typeKey:\"SysPointApp\"\r\n\r\n\r\n\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\r\n\t\tvar that=this;\r\n\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n            if(that.edtype!=\"add\"){\r\n                that.fillData(that.billId);\r\n            }\r\n\t\t\telse{\r\n                    that.formData = that.setPackageCommon({\r\n                        \"Name\": \"\",\r\n                        \"Alias\": \"\",\r\n                        \"Acv\": true,\r\n                        \"Remark\": \"\",\r\n                        \"RNO\": 0,\r\n                        \"SupportFun\":0,\r\n                        \"AppType\": 0,\r\n                        \"SubType\": 0,\r\n                        \"MenuType\": 0,\r\n                        \"ManageType\": 0,\r\n                        \"AppIcon\": '',\r\n                        \"AppParams\": '',\r\n                        \"AppContent\": '',\r\n                        \"AppInfo\": '',\r\n                        \"ManageCenterInfo\": '',\r\n                        \"PointInfo\": '',\r\n                        \"AppAttach\": '',\r\n                        \"OtherAttach\": '',\r\n                        \"ReserveInt\": 0,\r\n                        \"IconType\": 0,\r\n                        \"ReserveString\": '',\r\n                        \"ReserveText\": '',\r\n                        \"ReserveData\": ''\r\n                       \r\n                    });\r\n\t\t\t\tthat.setCtrStatus();\r\n\t\t\t}\r\n\r\n\r\n\r\n\t\t\t\r\n\r\n\r\n\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n                onAliasBlur: function (e) {\r\n                    var that = this;\r\n                    if (that.formData.Alias && (!that.formData.Name)) {\r\n\r\n                        zmutil.textToCode(that.formData.Alias, {}, function (retObj) {\r\n                            that.formData.Name = zmutil.firstLower(retObj.Name);\r\n                        });\r\n                    }\r\n                }\r\n                ,\r\n\r\n\t\t\t doCancel:function(){\r\n\t\t\t\tvar that=this;\r\n\r\n\r\n\t\t\t\t\t\t\r\n\t\t\t\r\n            location.href=\"PointApp.aspx\";\r\n        }\r\n,\r\n         doSave:function(){\r\n\t\t\tvar that=this;\r\n           this.$refs.formData.validate(function(valid,errorRules){\r\n        if (valid) {\r\n          this.loading = true;\r\n            var data=that.formData;\r\n                data[\"SNO\"]=that.billId;\r\n\r\n\r\n                zmutil.doSave(that.typeKey,that.edtype,data, function () {\r\n\t\t\t\t\tthis.loading = false;\r\n                    if(that.edtype!=\"add\"){\r\n                        location.reload();\r\n                    }\r\n                    else\r\n                    {\r\n                        that.doCancel();\r\n                    }\r\n                 });\r\n\t\t\t}else {\r\n\t\t\t\t  zmutil.validatorShowError(that,errorRules);\r\n\t\t\t\t  return false\r\n\t\t\t\t}\r\n\t\t\t  });\r\n        }\r\n,\r\n\t\t setCtrStatus:function() {\r\n\t\t\tvar that=this;\r\n\t\t\t\t\r\n\r\n\t\t}\r\n,\r\n         fillData:function(billId) {\r\n\t\t\tvar that=this;\r\n            zmutil.fillData(that.typeKey,billId, function (obj) {\r\n\t\t\t\tthat.formData=obj;\r\n\r\n\r\n\r\n\t\t\t\tthat.setCtrStatus();\r\n            });\r\n        }\r\n\r\n  }\r\n});\r\n\r\n    </script>\r\n");
            }
            );
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");
#nullable restore
#line 147 "D:\DOCUMENTS\develop\TestCoreWeb\QuanoTec.WebStart\Views\PointApp\PointAppEdit.cshtml"
             if (edtype!="detail"){

#line default
#line hidden
#nullable disable
                WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
#nullable restore
#line 151 "D:\DOCUMENTS\develop\TestCoreWeb\QuanoTec.WebStart\Views\PointApp\PointAppEdit.cshtml"
            }

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n\r\n        <el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", " label=\"", 5069, "\"", 5157, 1);
#nullable restore
#line 165 "D:\DOCUMENTS\develop\TestCoreWeb\QuanoTec.WebStart\Views\PointApp\PointAppEdit.cshtml"
WriteAttributeValue("", 5077, QuanoTec.Sys.Resources.Lang.GetString(CultureTag ,"_Alias"), 5077, 80, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" prop=\"Alias\">\r\n\r\n            <el-input v-model=\"formData.Alias\" id=\"id_Alias\" type=\"text\" class=\"zm-form-input-control zm-form-input-control-width\" placeholder=\"中文标题/中文名称\" v-on:blur=\"onAliasBlur\" v-on:keydown.enter.native=\"onAliasBlur\"  />\r\n\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 5469, "\"", 5561, 1);
#nullable restore
#line 169 "D:\DOCUMENTS\develop\TestCoreWeb\QuanoTec.WebStart\Views\PointApp\PointAppEdit.cshtml"
WriteAttributeValue("", 5482, QuanoTec.Sys.Resources.Lang.GetString(CultureTag ,"_Name"), 5482, 79, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"Name\">\r\n            <el-input v-model=\"formData.Name\" id=\"id_Name\" type=\"text\" class=\"zm-form-input-control zm-form-input-control-width\" placeholder=\"英文名称/代码名称\" />\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" label=\"应用类型\" prop=\"AppType\">\r\n            ");
#nullable restore
#line 172 "D:\DOCUMENTS\develop\TestCoreWeb\QuanoTec.WebStart\Views\PointApp\PointAppEdit.cshtml"
       Write(global::QuanoTec.WebStart.Helpers.HtmlHelperExt.ElNumSelect(Html,"id_AppType",global::QuanoTec.Util.PickListUtil.Sys_PointAppType,"formData.AppType"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\"  label=\"菜单位置\" prop=\"MenuType\">\r\n            ");
#nullable restore
#line 175 "D:\DOCUMENTS\develop\TestCoreWeb\QuanoTec.WebStart\Views\PointApp\PointAppEdit.cshtml"
       Write(global::QuanoTec.WebStart.Helpers.HtmlHelperExt.ElNumSelect(Html,"id_MenuType",global::QuanoTec.Util.PickListUtil.Sys_AppMenuType,"formData.MenuType"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\"  label=\"图标类型\" prop=\"IconType\">\r\n            ");
#nullable restore
#line 178 "D:\DOCUMENTS\develop\TestCoreWeb\QuanoTec.WebStart\Views\PointApp\PointAppEdit.cshtml"
       Write(global::QuanoTec.WebStart.Helpers.HtmlHelperExt.ElNumSelect(Html,"id_IconType",global::QuanoTec.Util.PickListUtil.Sys_AppIconType,"formData.IconType"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"formData.IconType>0\" label=\"图标\" prop=\"AppIcon\">\r\n            <el-input v-model=\"formData.AppIcon\" id=\"id_AppIcon\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"应用参数\" prop=\"AppParams\">\r\n            <el-input v-model=\"formData.AppParams\" id=\"id_AppParams\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"应用内容\" prop=\"AppContent\">\r\n            <el-input v-model=\"formData.AppContent\" id=\"id_AppContent\" type=\"textarea\" :rows=\"5\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"有链接\" prop=\"ManageType\">\r\n            ");
#nullable restore
#line 186 "D:\DOCUMENTS\develop\TestCoreWeb\QuanoTec.WebStart\Views\PointApp\PointAppEdit.cshtml"
       Write(global::QuanoTec.WebStart.Helpers.HtmlHelperExt.ElNumSelect(Html,"id_ManageType",global::QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.ManageType"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" label=\"角色终端\" prop=\"AppNO\">\r\n\r\n            ");
#nullable restore
#line 189 "D:\DOCUMENTS\develop\TestCoreWeb\QuanoTec.WebStart\Views\PointApp\PointAppEdit.cshtml"
       Write(global::QuanoTec.WebStart.Helpers.HtmlHelperExt.ElSelect(Html,"id_AppNO",(string)ViewData["SysSettingKeyValueStr"],"formData.AppNO"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" label=\"支持权限\" prop=\"SupportFun\">\r\n\r\n            ");
#nullable restore
#line 193 "D:\DOCUMENTS\develop\TestCoreWeb\QuanoTec.WebStart\Views\PointApp\PointAppEdit.cshtml"
       Write(global::QuanoTec.WebStart.Helpers.HtmlHelperExt.ElNumSelect(Html,"id_SupportFun",global::QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.SupportFun"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"运营类型\" prop=\"SubType\">\r\n            ");
#nullable restore
#line 197 "D:\DOCUMENTS\develop\TestCoreWeb\QuanoTec.WebStart\Views\PointApp\PointAppEdit.cshtml"
       Write(global::QuanoTec.WebStart.Helpers.HtmlHelperExt.ElNumSelect(Html,"id_SubType",global::QuanoTec.Util.PickListUtil.Sys_MsgSubType,"formData.SubType"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ManageCenterInfo\" prop=\"ManageCenterInfo\">\r\n            <el-input v-model=\"formData.ManageCenterInfo\" id=\"id_ManageCenterInfo\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"AppInfo\" prop=\"AppInfo\">\r\n            <el-input v-model=\"formData.AppInfo\" id=\"id_AppInfo\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"PointInfo\" prop=\"PointInfo\">\r\n            <el-input v-model=\"formData.PointInfo\" id=\"id_PointInfo\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"AppAttach\" prop=\"AppAttach\">\r\n            <el-input v-model=\"formData.AppAttach\" id=\"id_AppAttach\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </");
            WriteLiteral("el-form-item>\r\n\r\n       \r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"OtherAttach\" prop=\"OtherAttach\">\r\n            <el-input v-model=\"formData.OtherAttach\" id=\"id_OtherAttach\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ReserveInt\" prop=\"ReserveInt\">\r\n            <el-input v-model=\"formData.ReserveInt\" id=\"id_ReserveInt\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n\r\n\r\n       \r\n\r\n\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ReserveString\" prop=\"ReserveString\">\r\n            <el-input v-model=\"formData.ReserveString\" id=\"id_ReserveString\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ReserveText\" prop=\"ReserveText\">\r\n            <el-input v-model=\"formData.ReserveText\" id=\"id_ReserveText\" type=\"text\" class=");
            WriteLiteral("\"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ReserveData\" prop=\"ReserveData\">\r\n            <el-input v-model=\"formData.ReserveData\" id=\"id_ReserveData\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n       \r\n        ");
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "bbbf40898280ff53929f83444260315636d185f9b856fa8cffaf17afed63eb2121417", async() => {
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
            WriteLiteral("\r\n\r\n        <el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", " label=\"", 10371, "\"", 10457, 1);
#nullable restore
#line 228 "D:\DOCUMENTS\develop\TestCoreWeb\QuanoTec.WebStart\Views\PointApp\PointAppEdit.cshtml"
WriteAttributeValue("", 10379, QuanoTec.Sys.Resources.Lang.GetString(CultureTag ,"_ACV"), 10379, 78, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" prop=\"Acv\">\r\n\r\n            ");
#nullable restore
#line 230 "D:\DOCUMENTS\develop\TestCoreWeb\QuanoTec.WebStart\Views\PointApp\PointAppEdit.cshtml"
       Write(global::QuanoTec.WebStart.Helpers.HtmlHelperExt.ElNumSelect(Html,"id_Acv",global::QuanoTec.Util.PickListUtil.Sys_Bool,"formData.Acv"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\r\n        </el-form-item>\r\n\r\n\r\n        <el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 10624, "\"", 10718, 1);
#nullable restore
#line 235 "D:\DOCUMENTS\develop\TestCoreWeb\QuanoTec.WebStart\Views\PointApp\PointAppEdit.cshtml"
WriteAttributeValue("", 10637, QuanoTec.Sys.Resources.Lang.GetString(CultureTag ,"_Remark"), 10637, 81, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"Remark\">\r\n\r\n<el-input v-model=\"formData.Remark\"  id=\"id_Remark\" type=\"textarea\" :rows=\"5\"  class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item>\r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n");
#nullable restore
#line 247 "D:\DOCUMENTS\develop\TestCoreWeb\QuanoTec.WebStart\Views\PointApp\PointAppEdit.cshtml"
             if (edtype!="detail"){

#line default
#line hidden
#nullable disable
                WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
#nullable restore
#line 251 "D:\DOCUMENTS\develop\TestCoreWeb\QuanoTec.WebStart\Views\PointApp\PointAppEdit.cshtml"
            }

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n");
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
    }
}
#pragma warning restore 1591
