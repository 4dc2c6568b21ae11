#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#nullable restore
#line 1 "D:\quanotec\idm\Src\WebAdmin\Views\_ViewImports.cshtml"
using QuanoTec.Sys.Model;

#line default
#line hidden
#nullable disable
    using QuanoTec.Util;
    using QuanoTec.WebStart.Helpers;
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Razor.Hosting;
    using Microsoft.AspNetCore.Razor;
    /// <summary>
    /// View generated from `/Views/ConfigTime/ReName.cshtml`
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/ConfigTime/ReName.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Views_ConfigTime_ReName : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    #nullable disable
    {
        #pragma warning disable 1998
        /// <inheritdoc />
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line 4 "D:\quanotec\idm\Src\WebAdmin\Views\ConfigTime\ReName.cshtml"
   
    string edtype=ViewData["edtype"] as string;
    string id=ViewData["id"] as string;
    string dataItemListJson=ViewData["dataItemListJson"] as string;

    ViewData["Title"] = Html.MakeTitleByEditType(@edtype,"修改名称");
    ViewData["MenuKey"] = "Category";
    Layout="../Shared/_Manage.cshtml";

    string CultureTag=ViewData["CultureTag"] as string;

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n");
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n\r\n\t\t<style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n\r\n        ManageVue({\r\n            data() {\r\n                return {\r\n\r\n                    edtype: \"");
#nullable restore
#line 42 "D:\quanotec\idm\Src\WebAdmin\Views\ConfigTime\ReName.cshtml"
                       Write((string.IsNullOrEmpty(edtype)?"add":edtype));

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n                    billId: \"");
#nullable restore
#line 43 "D:\quanotec\idm\Src\WebAdmin\Views\ConfigTime\ReName.cshtml"
                       Write((string.IsNullOrEmpty(id)?"":id));

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n                    dataItemList: ");
#nullable restore
#line 44 "D:\quanotec\idm\Src\WebAdmin\Views\ConfigTime\ReName.cshtml"
                             Write(Html.Raw(dataItemListJson));

#line default
#line hidden
#nullable disable
                WriteLiteral(",\r\n                    preId: \"id_\",\r\n                    formData: {\r\n                        ReNameBillType: \"");
#nullable restore
#line 46 "D:\quanotec\idm\Src\WebAdmin\Views\ConfigTime\ReName.cshtml"
                                   Write((string.IsNullOrEmpty(edtype))?"add":edtype);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n                        ReNameData: \"");
#nullable restore
#line 47 "D:\quanotec\idm\Src\WebAdmin\Views\ConfigTime\ReName.cshtml"
                                Write((string.IsNullOrEmpty(id))?"":id);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n                        OldText: \"\",\r\n                        NewText: \"\",\r\n                        ReNameType: \"RenameAnyWhere\"\r\n                    },\r\n                    formRules: {\r\n                        NewText: [{ required: true, trigger: \'blur\', message: \'新名称不能为空\' },\r\n                        { trigger: \'blur\', max: 50, message: \'新名称长度不能大于50\' }]\r\n                    },\r\n                    typeKey: \"SysConfigTime\"\r\n                }\r\n\r\n            }\r\n          , computed: {\r\n                renameMsg: function () {\r\n                    var that = this;\r\n                      if (that.edtype != \"add\") {\r\n                          return \"不能在此处修改名称，如需修改，请到客户端 实用工具-》改名 里面进行修改\";\r\n                      }\r\n                      else {\r\n                          return \"如果想后续对该名称进行修改，名称不能太简单，不能是系统关键词\";\r\n                      }\r\n                }\r\n            }\r\n            ,\r\n            mounted() {\r\n                var that = this;\r\n                that.refreshOldText();\r\n                if (that.edty" +
                    "pe == \"SysSetTable\") {\r\n                    that.formRules.NewText.push(\r\n                        { trigger: \'blur\', validator: zmutil.keyStrUpperFirstValidator, message: \'新名称的输入不符号要求，大写开头的字母组合，不能连续大写字母\' }\r\n                    );\r\n                }\r\n                else {\r\n                    that.formRules.NewText.push(\r\n                        { trigger: \'blur\', validator: zmutil.keyStrValidator, message: \'新名称的输入不符号要求\' }\r\n                    );\r\n                }\r\n            }\r\n\t\t\t,\r\n            methods: {\r\n                reNameDataChanged: function (val) {\r\n                    var that = this;\r\n                    console.log(val);\r\n                    that.refreshOldText();\r\n                },\r\n                refreshOldText: function (e) {\r\n                    var that = this;\r\n                    var ReNameData = that.formData.ReNameData;\r\n                    for (var item of that.dataItemList) {\r\n                        if (item.sno == ReNameData) {\r\n                            that.formData.OldText " +
                    "= item.name;\r\n                        }\r\n                    }\r\n                }\r\n                ,\r\n                doCancel: function () {\r\n                    var that = this;\r\n                    window.history.go(-1);\r\n                }\r\n                ,\r\n                doSave: function () {\r\n                    var that = this;\r\n                    this.$refs.formData.validate(function (valid, errorRules) {\r\n                        if (valid) {\r\n                            var msg = \"目前改名方式会采用模糊替换的方式进行多处替换，如果旧名称比较常用或者和系统关键词相同，会出现修改错误， 改名前注意备份，确定要将名称\" + that.formData.OldText + \"替换成新名称\" + that.formData.NewText + \"吗？\";\r\n                            that.$confirm(msg, \'提示\', {\r\n                                confirmButtonText: \'确定\',\r\n                                cancelButtonText: \'取消\',\r\n                                type: \'warning\'\r\n                            }).then(() => {\r\n                                \r\n                                that.loading = true;\r\n                                var d");
                    WriteLiteral("ata = that.formData;\r\n                                zmutil.postJson(that.typeKey, \"reNameData\", {}, data, function () {\r\n                                        that.loading = false;\r\n                                    alert(\"修改成功!\");\r\n                                    that.doCancel();\r\n                                });\r\n                            }).catch(() => {\r\n                                console.log(\"修改已经取消！\");\r\n                            });;\r\n\r\n                        } else {\r\n                            zmutil.validatorShowError(that, errorRules);\r\n                            return false\r\n                        }\r\n                    });\r\n                }\r\n\r\n            }\r\n});\r\n\r\n    </script>\r\n");
            }
            );
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");
#nullable restore
#line 130 "D:\quanotec\idm\Src\WebAdmin\Views\ConfigTime\ReName.cshtml"
           if(edtype!="detail"){

#line default
#line hidden
#nullable disable
            WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
#nullable restore
#line 134 "D:\quanotec\idm\Src\WebAdmin\Views\ConfigTime\ReName.cshtml"
    }

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n\r\n    \r\n\r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n        <el-form-item class=\"form-group\" label=\"改名类型\" prop=\"ReNameBillType\">\r\n            ");
#nullable restore
#line 153 "D:\quanotec\idm\Src\WebAdmin\Views\ConfigTime\ReName.cshtml"
       Write(Html.ElSelect("id_ReNameBillType",PickListUtil.Sys_ReNameBillType,"formData.ReNameBillType",null,null,false," :disabled='true' "));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\"  label=\"改名数据\" prop=\"ReNameData\">\r\n            <el-select v-model=\"formData.ReNameData\" id=\'id_ReNameData\' :disabled=\"true\" class=\'zm-form-select-control\' v-on:change=\"reNameDataChanged\">\r\n                <el-option v-for=\"item in dataItemList\"\r\n                           :key=\"item.sno\"\r\n                           :label=\"item.alias\"\r\n                           :value=\"item.sno\">\r\n                </el-option>\r\n            </el-select>\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" label=\"该名前\" prop=\"OldText\">\r\n            <el-input v-model=\"formData.OldText\" :disabled=\"true\" id=\"id_OldText\" type=\"text\" class=\"zm-form-input-control zm-form-input-control-width\" placeholder=\"该名前名称\"/>\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" label=\"改名后\" prop=\"NewText\">\r\n            <el-input v-model=\"formData.NewText\" id=\"id_NewText\" type=\"text\" class=\"zm-form-input-control zm-form-input-control-width\" placeholder=\"请输入");
            WriteLiteral("改名后名称\" />\r\n</el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" label=\"改名方式\" prop=\"ReNameType\">\r\n            ");
#nullable restore
#line 176 "D:\quanotec\idm\Src\WebAdmin\Views\ConfigTime\ReName.cshtml"
       Write(Html.ElSelect("id_ReNameType",PickListUtil.Sys_ReNameType,"formData.ReNameType",null,null,false," :disabled='true' "));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n        </el-form-item>\r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n");
#nullable restore
#line 187 "D:\quanotec\idm\Src\WebAdmin\Views\ConfigTime\ReName.cshtml"
           if(edtype!="detail"){

#line default
#line hidden
#nullable disable
            WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
#nullable restore
#line 191 "D:\quanotec\idm\Src\WebAdmin\Views\ConfigTime\ReName.cshtml"
    }

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n");
        }
        #pragma warning restore 1998
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
        #nullable disable
    }
}
#pragma warning restore 1591
