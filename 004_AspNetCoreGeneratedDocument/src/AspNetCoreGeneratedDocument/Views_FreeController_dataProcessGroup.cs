#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line default
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#nullable restore
#line 1 "E:\ZM_WEB平台\08_00平台应用构建_6.0\01_源代码，运行环境配置_10\TalreLio.WebStart\Views\_ViewImports.cshtml"
using QuanoTec.WebToolkit;

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "E:\ZM_WEB平台\08_00平台应用构建_6.0\01_源代码，运行环境配置_10\TalreLio.WebStart\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 3 "E:\ZM_WEB平台\08_00平台应用构建_6.0\01_源代码，运行环境配置_10\TalreLio.WebStart\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/FreeController/dataProcessGroup.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_FreeController_dataProcessGroup : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/ScriptEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/FlowEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        #pragma warning disable 0169
        private string __tagHelperStringValueBuffer;
        #pragma warning restore 0169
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
            ViewData["Title"] = "数据处理组";
            ViewData["MenuKey"] = "CustomFonts";

#line default
#line hidden
#nullable restore
#line 4 "E:\ZM_WEB平台\08_00平台应用构建_6.0\01_源代码，运行环境配置_10\TalreLio.WebStart\Views\FreeController\dataProcessGroup.cshtml"
  
    Layout = "../Shared/_Manage.cshtml";
    var CultureTag = ViewData["CultureTag"] as string;

#line default
#line hidden
#nullable disable
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n    ");
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "1e8769261ba659b0384066b33d3f126880113980684a8c8d455cf7dd9d6bc7355213", async() => {
                }
                );
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_0.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
#line 6 "E:\ZM_WEB平台\08_00平台应用构建_6.0\01_源代码，运行环境配置_10\TalreLio.WebStart\Views\FreeController\dataProcessGroup.cshtml"
__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;

#line default
#line hidden
                __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("\r\n    ");
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "1e8769261ba659b0384066b33d3f126880113980684a8c8d455cf7dd9d6bc7356888", async() => {
                }
                );
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_1.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_1);
#line 7 "E:\ZM_WEB平台\08_00平台应用构建_6.0\01_源代码，运行环境配置_10\TalreLio.WebStart\Views\FreeController\dataProcessGroup.cshtml"
__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;

#line default
#line hidden
                __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("\r\n    <script type=\"text/javascript\">\r\n        var popupID=");
#nullable restore
#line 9 "E:\ZM_WEB平台\08_00平台应用构建_6.0\01_源代码，运行环境配置_10\TalreLio.WebStart\Views\FreeController\dataProcessGroup.cshtml"
              Write(ViewData["popupID"]);

#line default
#line hidden
#nullable disable
                WriteLiteral(";\r\n        var isCreate = ");
#nullable restore
#line 10 "E:\ZM_WEB平台\08_00平台应用构建_6.0\01_源代码，运行环境配置_10\TalreLio.WebStart\Views\FreeController\dataProcessGroup.cshtml"
                  Write(ViewData["isCreate"]);

#line default
#line hidden
#nullable disable
                WriteLiteral(";\r\n        var name = \'");
#nullable restore
#line 11 "E:\ZM_WEB平台\08_00平台应用构建_6.0\01_源代码，运行环境配置_10\TalreLio.WebStart\Views\FreeController\dataProcessGroup.cshtml"
                 Write(ViewData["name"]);

#line default
#line hidden
#nullable disable
                WriteLiteral(@"';
        var dataProcessConfig = window.parent._dataProcessConfig;
        var dataProcessGroupData = window.parent._dataProcessGroupData;
        var dataDefineList = window.parent._dataDefineList;
        var dataSourceList = window.parent._DataSourceList;
        var allMainDataList = window.parent._allMainDataList;
        var dataFieldOptions = window.parent._dataFieldOptions;
        console.log(dataSourceList);
        console.log(dataDefineList);
        console.log(dataProcessGroupData);
        console.log(allMainDataList);
        console.log(dataFieldOptions);

        function isInIframe(){
            return (1*popupID)>0;
        }
var myVue = ManageVue({
  data() {
       return {
          popupID:popupID,
                    isCreate: isCreate,
                    name: name,
                    activeTabName :""id_base"",
                    dataSourceList: dataSourceList,
                    dataDefineList: dataDefineList,
                    allMainDataList: allMainDataList,
                    dataProcessConfig: dataProcessConfig,
                    formData: dataProcessGroupData,
                    dataFieldOptions: dataFieldOptions,
                    typeData: [{
                        key: ""default"",
                        label: ""默认""
                    }, {
                        key: ""form"",
                        label: ""表单""
                    }, {
                        key: ""formSearch"",
                        label: ""表单搜索""
                    }, {
                        key: ""report"",
                        label: ""报表""
                    }, {
                        key: ""reportSearch"",
                        label: ""报表搜索""
                    }, {
                        key: ""dataDefine"",
                        label: ""数据定义""
                    }, {
                        key: ""dataDefineSearch"",
                        label: ""数据定义搜索""
                    }],
       };
  },
mounted(){ 
    var that = this;
            if(isInIframe())
            {
                //隐藏框架的上 左 下
                that.hideFrameDiv();
                window.parent.frameReady(popupID, window);
            }
            }, 
            
            computed: {
                isDataDefine: function () {
                    var that = this;
                    return that.formData.type == ""dataDefine"";
                },
                dataSourceOptionData: function () {
                    var that = this;
                    var list = [];
                    list.push({
                        value: """",
                        content: """",
                    });
                    if (that.dataSourceList && that.dataSourceList.length > 0) {
                        for (var item of that.dataSourceList) {
                            if (item.methodtype != ""fun"") {
                                list.push({
                                    value: item.name,
                                    content: item.note + "" "" + item.name
                                });
                            }
                        }
                    }
                    return list;
                },
                dataNameOption: function () {
                    var that = this;
                    var list = [];
                    list.push({
                        value: """",
                        content: """",
                    });
                    if (that.dataDefineList && that.dataDefineList.length > 0) {
                        for (var item of that.dataDefineList) {
                            list.push({
                                value: item.name,
                                content: item.name
                            });
                        }
                    }
                    if (that.allMainDataList && that.allMainDataList.length > 0) {
                        for (var item of that.allMainDataList) {
                            list.push({
                                value: item.Name,
                                content: item.Name
                            });
                        }
                    }
                    return list;
                },
    typeKey: function () { 
                    return ""SysSetForm"";
    },
                // 控制显示的内容
                parametersList: function () {
                    return function (value) {
                        return [];
                    }
                }
            },
    methods: {
        checkSave: function() {
             var that = this;
            //if (that.formData.defaultGen == """") {
            //    that.$message(""名称不能为空！"");
            //    return false;
            //}
            // if (that.formData.type == """") {
            //    that.$message(""类型没有选择！"");
            //    return false;
            //}

            //  if (that.formData.beforeGetData == """") {
            //    that.$message(""动作不能为空！"");
            //    return false;
            //}
            //else if (!zmutil.checkIsKey(that.formData.beforeGetData)) { 
            //     that.$message(""动作不规范！"");
            //    return false;
            //}
            

            //    if (1 * that.formData.checkValueScript <= 0) { 
            //        that.$message(""刷新时间需要大于0的整数！"");
            //    return false;
            //    }
            //}
            
            return true;
        },
        saveIsOkInner: function() {
            var that = this;
            if (that.checkSave()) {
                //that.formData.url = that.requestUrl;
                //if (!that.formData.getDataScript) { 
                //    that.formData.getDataScript = {};
                //}
                var citem = {
                    result: ""ok"",
                    data: that.formData,
                };
                window.parent.frameReturnData(popupID, citem);
                return true;
            }
            return false;
        },
    }
});
  window.saveIsOk = function () {
      return myVue.saveIsOkInner();
       };



</script>
<style type=""text/css"">
    .icons_container{
          display:flex;
            flex-direction:row;
            flex-wrap:wrap;
    }

</style>
");
            }
            );
            WriteLiteral("\r\n\r\n\r\n<div class=\"zm-form-wrapper\">\r\n              \r\n <el-form ref=\"formData\" :model=\"formData\"  label-width=\"120px\"  class=\"zm-form\">\r\n        <el-tabs class=\"zm-nav-tabs\" v-model=\"activeTabName\">\r\n            <el-tab-pane name=\"id_base\" label=\"基本\">\r\n        <el-form-item class=\"form-group\" label=\"名称\" prop=\"name\">\r\n            <el-input v-model=\"formData.name\" :disabled=\"true\" id=\"id_name\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"处理类型\" prop=\"type\">\r\n                    <el-select v-model=\'formData.type\' :disabled=\"true\" class=\"zm-form-select-control\">\r\n                        <el-option v-for=\"item in typeData\" :value=\"item.key\" :key=\"item.key\" :label=\"item.label\"></el-option>\r\n                    </el-select>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"数据定义\"  prop=\"dataName\">\r\n                    <el-select v-model=\"formData.dataName\" id=\'id_dataName\' :disabled=\"true\" class=\'zm");
            WriteLiteral(@"-form-select-control '>
                <el-option v-for=""item in dataNameOption""
                           :key=""item.value""
                           :label=""item. content""
                           :value=""item.value"">
                </el-option>
            </el-select>
            </el-form-item>
                <el-form-item class=""form-group"" label=""启用所有脚本"" prop=""allGen"">
                    <el-checkbox v-model=""formData.allGen"" id=""id_pageDisabled"" class=""zm-form-check-control"">是</el-checkbox>
                </el-form-item>
            </el-tab-pane>

            <el-tab-pane name=""id_change"" label=""数据改变"">

                <el-form-item class=""form-group"" label=""改变前"" prop=""beforeSetData"">
                    <el-checkbox v-model=""formData.beforeSetData"" id=""id_beforeSetData"" type=""text"" class=""zm-form-input-control"">是</el-checkbox>
                </el-form-item>
                <el-form-item class=""form-group"" label=""改变前动作"" v-if=""formData.beforeSetData"" prop=""beforeSetDataScri");
            WriteLiteral(@"pt"">
                    <flow-js-editor sname=""改变前动作"" id='id_beforeSetDataScript' v-model=""formData.beforeSetDataScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('beforeSetDataScript')"" v-bind:typekey=""typeKey"" subkey=""beforeSetDataScript""></flow-js-editor>
                </el-form-item>
                <el-form-item class=""form-group"" label=""改变后"" prop=""afterSetData"">
                    <el-checkbox v-model=""formData.afterSetData"" id=""id_afterSetData"" type=""text"" class=""zm-form-input-control"">是</el-checkbox>
                </el-form-item>
                <el-form-item class=""form-group"" label=""改变后动作"" v-if=""formData.afterSetData"" prop=""afterSetDataScript"">
                    <flow-js-editor sname=""改变后动作"" id='id_afterSetDataScript' v-model=""formData.afterSetDataScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('afterSetDataScript')"" v-bind:typekey=""typeKey"" subkey=""afterSetDataScript""></flow-js-editor>
                </el-for");
            WriteLiteral(@"m-item>

            </el-tab-pane>
            <el-tab-pane name=""id_delete"" v-if=""isDataDefine"" label=""删除"">

                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""改变前"" prop=""mutiDeleteData"">
                    <el-checkbox v-model=""formData.mutiDeleteData"" id=""id_mutiDeleteData"" type=""text"" class=""zm-form-input-control"">是</el-checkbox>
                </el-form-item>
                <el-form-item class=""form-group"" label=""改变前动作"" v-if=""notSupportFieldShow&&formData.mutiDeleteData"" prop=""mutiDeleteDataScript"">
                    <flow-js-editor sname=""改变前动作"" id='id_mutiDeleteDataScript' v-model=""formData.mutiDeleteDataScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('mutiDeleteDataScript')"" v-bind:typekey=""typeKey"" subkey=""mutiDeleteDataScript""></flow-js-editor>
                </el-form-item>
                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""改变后"" prop=""mutiEditData"">
                    <el-checkb");
            WriteLiteral(@"ox v-model=""formData.mutiEditData"" id=""id_mutiEditData"" type=""text"" class=""zm-form-input-control"">是</el-checkbox>
                </el-form-item>
                <el-form-item class=""form-group"" label=""改变后动作"" v-if=""notSupportFieldShow&&formData.mutiEditData"" prop=""mutiEditDataScript"">
                    <flow-js-editor sname=""改变后动作"" id='id_mutiEditDataScript' v-model=""formData.mutiEditDataScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('mutiEditDataScript')"" v-bind:typekey=""typeKey"" subkey=""mutiEditDataScript""></flow-js-editor>
                </el-form-item>
                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""改变前"" prop=""deleteIndexData"">
                    <el-checkbox v-model=""formData.deleteIndexData"" id=""id_deleteIndexData"" type=""text"" class=""zm-form-input-control"">是</el-checkbox>
                </el-form-item>
                <el-form-item class=""form-group"" label=""改变前动作"" v-if=""notSupportFieldShow&&formData.deleteIndexData"" p");
            WriteLiteral(@"rop=""deleteIndexScript"">
                    <flow-js-editor sname=""改变前动作"" id='id_deleteIndexScript' v-model=""formData.deleteIndexScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('deleteIndexScript')"" v-bind:typekey=""typeKey"" subkey=""deleteIndexScript""></flow-js-editor>
                </el-form-item>
                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""改变后"" prop=""editData"">
                    <el-checkbox v-model=""formData.editData"" id=""id_editData"" type=""text"" class=""zm-form-input-control"">是</el-checkbox>
                </el-form-item>
                <el-form-item class=""form-group"" label=""改变后动作"" v-if=""notSupportFieldShow&&formData.editData"" prop=""editDataScript"">
                    <flow-js-editor sname=""改变后动作"" id='id_editDataScript' v-model=""formData.editDataScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('editDataScript')"" v-bind:typekey=""typeKey"" subkey=""editDataScript""></flow-js-editor>
");
            WriteLiteral(@"                </el-form-item>
                <el-form-item class=""form-group"" label=""删除动作"" prop=""deleteAction"">
                    <el-select v-model='formData.deleteAction' class=""zm-form-select-control"">
                        <el-option v-for=""item in dataSourceOptionData"" :value=""item.value"" :key=""item.value"" :label=""item.content""></el-option>
                    </el-select>
                </el-form-item>
            </el-tab-pane>
            <el-tab-pane name=""id_script2"" v-if=""isDataDefine"" label=""保存"">

                <el-form-item class=""form-group"" label=""保存动作"" prop=""saveAction"">
                    <el-select v-model='formData.saveAction' class=""zm-form-select-control"">
                        <el-option v-for=""item in dataSourceOptionData"" :value=""item.value"" :key=""item.value"" :label=""item.content""></el-option>
                    </el-select>
                </el-form-item>
                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""生成默认值脚本"" prop=""defau");
            WriteLiteral(@"ltDataGen"">
                    <el-checkbox v-model=""formData.defaultDataGen"" id=""id_defaultDataGen"" class=""zm-form-check-control"">是</el-checkbox>
                </el-form-item>
                <el-form-item class=""form-group"" label=""附加默认值脚本"" v-if=""notSupportFieldShow&&formData.defaultDataGen"" prop=""defaultDataScript"">
                    <flow-js-editor sname=""附加默认值脚本"" id='id_defaultDataScript' v-model=""formData.defaultDataScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('defaultDataScript')"" v-bind:typekey=""typeKey"" subkey=""defaultDataScript""></flow-js-editor>
                </el-form-item>

                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""生成加载数据脚本"" prop=""loadDataGen"">
                    <el-checkbox v-model=""formData.loadDataGen"" id=""id_loadDataGen"" class=""zm-form-check-control"">是</el-checkbox>
                </el-form-item>
                <el-form-item class=""form-group"" v-if=""notSupportFieldShow&&formData.loadDataGen"" ");
            WriteLiteral(@"label=""附加加载数据脚本"" prop=""loadDataScript"">
                    <flow-js-editor sname=""附加加载数据脚本"" id='id_loadDataScript' v-model=""formData.loadDataScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('loadDataScript')"" v-bind:typekey=""typeKey"" subkey=""loadDataScript""></flow-js-editor>
                </el-form-item>

                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""生成保存数据脚本"" prop=""saveDataGen"">
                    <el-checkbox v-model=""formData.saveDataGen"" id=""id_saveDataGen"" class=""zm-form-check-control"">是</el-checkbox>
                </el-form-item>
                <el-form-item class=""form-group"" label=""附加保存数据脚本"" v-if=""notSupportFieldShow&&formData.saveDataGen"" prop=""saveDataScript"">
                    <flow-js-editor sname=""附加保存数据脚本"" id='id_saveDataScript' v-model=""formData.saveDataScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('saveDataScript')"" v-bind:typekey=""typeKey"" subkey=""saveDataScript"">");
            WriteLiteral(@"</flow-js-editor>
                </el-form-item>
                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""生成列表脚本"" prop=""listDataGen"">
                    <el-checkbox v-model=""formData.listDataGen"" id=""id_listDataGen"" class=""zm-form-check-control"">是</el-checkbox>
                </el-form-item>
                <el-form-item class=""form-group"" label=""附加列表脚本"" v-if=""notSupportFieldShow&&formData.listDataGen"" prop=""listDataScript"">
                    <flow-js-editor sname=""附加列表脚本"" id='id_listDataScript' v-model=""formData.listDataScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('listDataScript')"" v-bind:typekey=""typeKey"" subkey=""listDataScript""></flow-js-editor>
                </el-form-item>


            </el-tab-pane>


            <el-tab-pane name=""id_edit"" v-if=""notSupportFieldShow"" label=""编辑"">
                <el-form-item class=""form-group"" label=""启用编辑方法"" prop=""editGen"">
                    <el-checkbox v-model=""formData.editG");
            WriteLiteral(@"en"" id=""id_editGen"" class=""zm-form-check-control"">是</el-checkbox>
                </el-form-item>
                <el-form-item class=""form-group"" label=""编辑方法"" prop=""editScript"">
                    <flow-js-editor sname=""编辑方法"" id='id_editScript' v-model=""formData.editScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('editScript')"" v-bind:typekey=""typeKey"" subkey=""editScript""></flow-js-editor>

                </el-form-item>
                <el-form-item class=""form-group"" label=""启用按行编辑"" prop=""editIndexGen"">
                    <el-checkbox v-model=""formData.editIndexGen"" id=""id_editIndexGen"" class=""zm-form-check-control"">是</el-checkbox>
                </el-form-item>

                <el-form-item class=""form-group"" label=""按行编辑方法"" prop=""editIndexScript"">
                    <flow-js-editor sname=""按行编辑方法"" id='id_editIndexScript' v-model=""formData.editIndexScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('editIndexScript')"" v");
            WriteLiteral(@"-bind:typekey=""typeKey"" subkey=""editIndexScript""></flow-js-editor>
                </el-form-item>


            </el-tab-pane>
           
            <el-tab-pane name=""id_check2"" v-if=""notSupportFieldShow"" label=""校验"">

                <el-form-item class=""form-group"" label=""生成校验脚本"" prop=""checkDataGen"">
                    <el-checkbox v-model=""formData.checkDataGen"" id=""id_checkDataGen"" type=""text"" class=""zm-form-input-control"">是</el-checkbox>
                </el-form-item>
                <el-form-item class=""form-group"" label=""附加校验脚本"" v-if=""formData.checkDataGen"" prop=""checkDataScript"">
                    <flow-js-editor sname=""附加校验脚本"" id='id_checkDataScript' v-model=""formData.checkDataScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('checkDataScript')"" v-bind:typekey=""typeKey"" subkey=""checkDataScript""></flow-js-editor>
                </el-form-item>
            </el-tab-pane>

            <el-tab-pane name=""id_sort"" label=""排序"">
                <el");
            WriteLiteral(@"-form-item class=""form-group"" label=""排序行号"" prop=""hasRowNumber"">
                    <el-checkbox v-model=""formData.hasRowNumber"" id=""id_hasRowNumber"" type=""text"" class=""zm-form-input-control"">是</el-checkbox>
                </el-form-item>
                <el-form-item class=""form-group"" label=""行号字段"" v-if=""formData.hasRowNumber"" prop=""rowNumberField"">
                    <el-select v-model='formData.rowNumberField' class=""zm-form-select-control"">
                        <el-option v-for=""item in dataFieldOptions"" :value=""item.value"" :key=""item.value"" :label=""item.content""></el-option>
                    </el-select>
               </el-form-item>
            </el-tab-pane>
          
     
            <el-tab-pane name=""id_check"" v-if=""notSupportFieldShow"" label=""检验"">

 <el-form-item class=""form-group""      label=""生成校验脚本""   prop=""checkValueGen"">
    <el-checkbox v-model=""formData.checkValueGen""  id=""id_checkValueGen"" type=""text"" class=""zm-form-input-control"">是</el-checkbox>
</el-form-item> 
<");
            WriteLiteral(@"el-form-item  class=""form-group""   label=""附加校验脚本""   v-if=""formData.checkValueGen""  prop=""checkValueScript"">
            <flow-js-editor sname=""附加校验脚本"" id='id_checkValueScript' v-model=""formData.checkValueScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('checkValueScript')"" v-bind:typekey=""typeKey"" subkey=""checkValueScript""></flow-js-editor>
</el-form-item>
            </el-tab-pane>
            <el-tab-pane name=""id_script"" v-if=""notSupportFieldShow"" label=""脚本"">
<el-form-item class=""form-group""      label=""生成默认值脚本""  prop=""defaultGen"">
      <el-checkbox v-model=""formData.defaultGen"" id=""id_defaultGen""  class=""zm-form-check-control"">是</el-checkbox>
</el-form-item> 
 <el-form-item  class=""form-group""   label=""附加默认值脚本""  v-if=""formData.defaultGen""    prop=""defaultScript"">
            <flow-js-editor sname=""附加默认值脚本"" id='id_defaultScript' v-model=""formData.defaultScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('defaultScript')"" v-bi");
            WriteLiteral("nd:typekey=\"typeKey\" subkey=\"defaultScript\"></flow-js-editor>\r\n</el-form-item> \r\n\r\n<el-form-item  class=\"form-group\"  label=\"生成加载数据脚本\"  prop=\"loadGen\">\r\n<el-checkbox v-model=\"formData.loadGen\" id=\"id_loadGen\"  class=\"zm-form-check-control\">是</el-checkbox>\t\t\r\n</el-form-item>\r\n<el-form-item  class=\"form-group\"  v-if=\"formData.loadGen\"   label=\"附加加载数据脚本\"  prop=\"loadScript\">\r\n            <flow-js-editor sname=\"附加加载数据脚本\" id='id_loadScript' v-model=\"formData.loadScript\" class='script-edit zm-form-script-control ' v-bind:parameters=\"parametersList('loadScript')\" v-bind:typekey=\"typeKey\" subkey=\"loadScript\"></flow-js-editor>\r\n</el-form-item> \r\n\r\n <el-form-item  class=\"form-group\"   label=\"生成保存数据脚本\"  prop=\"saveGen\">\r\n<el-checkbox v-model=\"formData.saveGen\" id=\"id_saveGen\"  class=\"zm-form-check-control\">是</el-checkbox>\r\n</el-form-item> \r\n<el-form-item  class=\"form-group\"   label=\"附加保存数据脚本\"   v-if=\"formData.saveGen\"    prop=\"saveScript\">\r\n            <flow-js-editor sname=\"附加保存数据脚本\" id='id_saveScript' v-model=\"formData.");
            WriteLiteral("saveScript\" class='script-edit zm-form-script-control ' v-bind:parameters=\"parametersList('saveScript')\" v-bind:typekey=\"typeKey\" subkey=\"saveScript\"></flow-js-editor>\r\n</el-form-item> \r\n <el-form-item  class=\"form-group\"  label=\"生成列表脚本\"  prop=\"listGen\">\r\n         <el-checkbox v-model=\"formData.listGen\" id=\"id_listGen\"  class=\"zm-form-check-control\">是</el-checkbox>\t\r\n    </el-form-item>\r\n<el-form-item  class=\"form-group\"   label=\"附加列表脚本\"  v-if=\"formData.listGen\"    prop=\"listScript\">\r\n            <flow-js-editor sname=\"附加列表脚本\" id='id_listScript' v-model=\"formData.listScript\" class='script-edit zm-form-script-control ' v-bind:parameters=\"parametersList('listScript')\" v-bind:typekey=\"typeKey\" subkey=\"listScript\"></flow-js-editor>\r\n</el-form-item>\r\n\r\n      \r\n            </el-tab-pane>\r\n\r\n\r\n\r\n            <el-tab-pane name=\"id_control\" v-if=\"notSupportFieldShow\" label=\"控制\">\r\n            </el-tab-pane>\r\n\r\n            <el-tab-pane name=\"id_scriptreserve\" v-if=\"notSupportFieldShow\" label=\"保留\">\r\n                <el-fo");
            WriteLiteral(@"rm-item class=""form-group"" label=""生成默认值脚本"" prop=""defaultReserveGen"">
                    <el-checkbox v-model=""formData.defaultReserveGen"" id=""id_defaultReserveGen"" class=""zm-form-check-control"">是</el-checkbox>
                </el-form-item>
                <el-form-item class=""form-group"" label=""附加默认值脚本"" v-if=""formData.defaultReserveGen"" prop=""defaultReserveScript"">
                    <flow-js-editor sname=""附加默认值脚本"" id='id_defaultReserveScript' v-model=""formData.defaultReserveScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('defaultReserveScript')"" v-bind:typekey=""typeKey"" subkey=""defaultReserveScript""></flow-js-editor>
                </el-form-item>

                <el-form-item class=""form-group"" label=""生成加载数据脚本"" prop=""loadReserveGen"">
                    <el-checkbox v-model=""formData.loadReserveGen"" id=""id_loadReserveGen"" class=""zm-form-check-control"">是</el-checkbox>
                </el-form-item>
                <el-form-item class=""form-group"" v-if=""f");
            WriteLiteral(@"ormData.loadReserveGen"" label=""附加加载数据脚本"" prop=""loadReserveScript"">
                    <flow-js-editor sname=""附加加载数据脚本"" id='id_loadReserveScript' v-model=""formData.loadReserveScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('loadReserveScript')"" v-bind:typekey=""typeKey"" subkey=""loadReserveScript""></flow-js-editor>
                </el-form-item>

                <el-form-item class=""form-group"" label=""生成保存数据脚本"" prop=""saveReserveGen"">
                    <el-checkbox v-model=""formData.saveReserveGen"" id=""id_saveReserveGen"" class=""zm-form-check-control"">是</el-checkbox>
                </el-form-item>
                <el-form-item class=""form-group"" label=""附加保存数据脚本"" v-if=""formData.saveReserveGen"" prop=""saveReserveScript"">
                    <flow-js-editor sname=""附加保存数据脚本"" id='id_saveReserveScript' v-model=""formData.saveReserveScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('saveReserveScript')"" v-bind:typekey=""typeKey"" subkey=""s");
            WriteLiteral(@"aveReserveScript""></flow-js-editor>
                </el-form-item>
                <el-form-item class=""form-group"" label=""生成列表脚本"" prop=""cancelDataGen"">
                    <el-checkbox v-model=""formData.cancelDataGen"" id=""id_cancelDataGen"" class=""zm-form-check-control"">是</el-checkbox>
                </el-form-item>
                <el-form-item class=""form-group"" label=""附加列表脚本"" v-if=""formData.cancelDataGen"" prop=""cancelDataScript"">
                    <flow-js-editor sname=""附加列表脚本"" id='id_cancelDataScript' v-model=""formData.cancelDataScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('cancelDataScript')"" v-bind:typekey=""typeKey"" subkey=""cancelDataScript""></flow-js-editor>
                </el-form-item>


            </el-tab-pane>




        </el-tabs>
    </el-form>
    
    </div>
    
");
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
    }
}
#pragma warning restore 1591
