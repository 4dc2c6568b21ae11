#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using QuanoTec.Toolkit;
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Hosting;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Routing;
    using Microsoft.Extensions.Configuration;
    using Microsoft.Extensions.DependencyInjection;
    using Microsoft.Extensions.Hosting;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    
#line default
#line hidden
#nullable restore
    using QuanoTec.WebToolkit;
    
#line default
#line hidden
#nullable disable
    
#nullable restore
    using QuanoTec.WebStart;
    
#line default
#line hidden
#nullable disable
    
    #nullable restore
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Shared/BillCodeConfigSetEditor.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Shared_BillCodeConfigSetEditor : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #line hidden
        #pragma warning disable 0649
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        #pragma warning restore 0649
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
        #pragma warning disable 1998
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            Layout = null;
            WriteLiteral("    <script type=\"text/javascript\">\r\nfunction createBillCodeConfigEditor(scriptType) {\r\n\r\n\r\n    var BillCodeConfigEditor = {\r\n        /**\r\n       * 组件的属性列表\r\n       */\r\n        props: {\r\n            value: {\r\n                type: String,\r\n                value: \"\"\r\n            },\r\n                typekey: {\r\n                    type: String,\r\n                    value: \"\"\r\n                },\r\n                refno: {\r\n                    type: String,\r\n                    value: \"\"\r\n                },\r\n                mtable: {\r\n                    type: String,\r\n                    value: \"\"\r\n                },\r\n            field: {\r\n                    type: String,\r\n                    value: \"\"\r\n            }\r\n        },\r\n        data: function() {\r\n            return {\r\n                curValue: \"\",\r\n                 valueData: {},\r\n                billCodeConfigDlgActive:false,\r\n                billCodeConfigDlgSrc:\"\",\r\n                    billCodeConfigDlgData:{\r\n                        key: 88\r\n                    },\r\n               \r\n               \r\n            }\r\n        },\r\n        watch: {\r\n                value: {\r\n                    handler: function (newVal) {\r\n                        var that = this;\r\n                        if (newVal == that.curValue) {\r\n                            return;\r\n                        }\r\n                        if (newVal) {\r\n                            that.curValue = newVal;\r\n                            that.loadData(newVal);\r\n                        }\r\n                    },\r\n                    immediate: true\r\n                } \r\n        },\r\n        mounted: function() {\r\n            var that = this;\r\n            that.initEditor();\r\n        },\r\n        /**\r\n         * 组件的方法列表\r\n         */\r\n        methods: {\r\n            checkData: function(formData) { \r\n                  var that = this;       \r\n                return true;\r\n            },\r\n            valuechange: function(newValData) {\r\n                var that = this;\r\n                that.valueData = newValData;\r\n                var newVal=  JSON.stringify(newValData);\r\n                that.curValue = newVal;\r\n                console.log(newVal);\r\n                that.$emit('input', newVal);\r\n            },\r\n            loadData: function(val) {\r\n                var that = this;\r\n                    if (val && val.indexOf('}')>0) {\r\n                       that.valueData = JSON.parse(val);\r\n                    }\r\n                    else { \r\n\r\n                    }\r\n            },\r\n            initEditor: function() {\r\n                   var that = this;\r\n                    var field = that.field;\r\n\r\n                    window[field+\"DlgFrameReady\"] = function (key, window) {\r\n                        console.log(\"DlgFrameReady\");\r\n                        if (key == that.billCodeConfigDlgData.key) {\r\n                            that.billCodeConfigDlgData.dlgWindow = window;\r\n                            return {\r\n                                typekey: that.typekey,\r\n                                refno: that.refno,\r\n                                mtable: that.mtable,\r\n                                valueData: zmutil.deepClone(that.valueData),\r\n                            };\r\n                        }\r\n                        return false;\r\n                    };\r\n                    window[field + \"DlgFrameReturnData\"] = function (key, data) {\r\n                        console.log(\"DlgFrameReturnData\");\r\n                        if (key == that.billCodeConfigDlgData.key) {\r\n                            that.billCodeConfigDlgData.dlgRetData = data;\r\n                            return true;\r\n                        }\r\n                        return false;\r\n                    };\r\n            },       \r\n            dosetBillCodeConfig: function() {\r\n                var that = this;\r\n                    that.billCodeConfigDlgSelectShow({\r\n                        index:-1,\r\n                        path:\"\",\r\n                        title:\"\"\r\n                    });\r\n            },\r\n   \r\n                billCodeConfigDlgSelectShow:function (cdata) {\r\n                    var that = this;\r\n                    that.billCodeConfigDlgData.cdata = cdata;\r\n                    that.billCodeConfigDlgSrc = \"/ConfigTime/BillCodeConfigSet.aspx?popupID=\" + that.billCodeConfigDlgData.key + \"&field=\"+that.field+\"&level=2\";\r\n                    that.billCodeConfigDlgActive = true;\r\n                },\r\n        billCodeConfigDlgClose:function () {\r\n            var that = this;\r\n            that.billCodeConfigDlgSrc = \"\";\r\n            that.billCodeConfigDlgActive = false;\r\n        },\r\n                onSelectbillCodeConfigConfigComponent: function (retData, mtable) {\r\n                    var that = this;\r\n                    var that = this;\r\n                    that.valuechange(retData);\r\n                    that.$emit('mtablechanged', mtable);\r\n        },\r\n        billCodeConfigDlgOk:function () {\r\n            var that = this;\r\n                    var childWin = that.billCodeConfigDlgData.dlgWindow;\r\n            if (childWin.saveIsOk) {\r\n                if (childWin.saveIsOk()) {\r\n                            console.log(that.billCodeConfigDlgData);\r\n                            var callbackData = that.billCodeConfigDlgData.dlgRetData;\r\n                    console.log(callbackData);\r\n                    if (callbackData && callbackData.result == 'ok') {\r\n                                that.onSelectbillCodeConfigConfigComponent(callbackData.data, callbackData.mtable)\r\n                    }\r\n                    that.billCodeConfigDlgClose();\r\n                }\r\n            }\r\n        }\r\n        },\r\n         computed:{\r\n                textBillCodeConfig: function () {\r\n                var that = this;\r\n                   var valueData = that.valueData;\r\n                  var ary = [];\r\n                 if (valueData && valueData.fields && valueData.fields.length > 0) {\r\n                        for (var row of valueData.fields) {\r\n                            ary.push(row.alias);\r\n                        }\r\n                 }\r\n                 return ary.join();\r\n            }\r\n        },\r\n        template: '\\\r\n<div class=\"clearfix\">\\\r\n                          <span>{{textBillCodeConfig}}</span>\\\r\n                                               <el-button type=\"primary\" size=\"mini\"  v-on:click=\"dosetBillCodeConfig\" >设置</el-button>\\\r\n    <el-dialog title=\"单据编号配置\" width=\"96%\"  :visible.sync=\"billCodeConfigDlgActive\" :before-close=\"billCodeConfigDlgClose\" center>\\\r\n          <iframe :src=\"billCodeConfigDlgSrc\" frameborder=\"0\" width=\"100%\" height=\"350px\"></iframe>\\\r\n          <span slot=\"footer\" class=\"dialog-footer\">\\\r\n            <el-button type=\"primary\" v-on:click=\"billCodeConfigDlgOk\">确 定</el-button>\\\r\n            <el-button v-on:click=\"billCodeConfigDlgClose\">取 消</el-button>\\\r\n          </span>\\\r\n    </el-dialog>\\\r\n</div>\\\r\n        '\r\n    };\r\n\r\n    Vue.component(\"bill-code-config-editor\", BillCodeConfigEditor);\r\n\r\n}\r\n\r\n createBillCodeConfigEditor();\r\n\r\n    </script>\r\n    <style type=\"text/css\">             \r\n.box-card{\r\n    margin-bottom:10px;\r\n}\r\n.input-view-key{\r\n    max-width:150px;\r\n}\r\n.dfd{\r\n  width: 100%;\r\n  height: 100%;\r\n}\r\n        </style>\r\n");
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
