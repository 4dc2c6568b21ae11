/*
 * Writes a script block and a style block. The script defines createParamEditor and calls it at
 * once, so the global Vue component "param-editor" exists as soon as the script runs. The
 * component edits a list of parameter objects shown as a table. Its value prop carries the list as
 * a JSON string, which the watcher parses into parameters. Every edit or delete serializes the
 * whole list again and emits it through the input event, keeping a v-model binding in step.
 * Boolean props decide which optional columns the table shows.
 */
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Razor;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Shared/ParamEditor.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Views_Shared_ParamEditor : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    #nullable disable
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // With no layout, only the script and style blocks are written.
            Layout = null;
            // hasParamType, hasParamValType, hasParamVal and hasOther each turn on one template
            // column. paramValTitle and otherTitle are the header texts. otherName is the property
            // key that the extra column reads and writes on each parameter.
            WriteLiteral("    <script type=\"text/javascript\">\r\nfunction createParamEditor(scriptType) {\r\n\r\n\r\n    var ParamEditor = {\r\n        /**\r\n       * 组件的属性列表\r\n       */\r\n        props: {\r\n            value: {\r\n                type: String,\r\n                value: \"\"\r\n            },\r\n            hasParamType: {\r\n                type: Boolean,\r\n                value: false\r\n            },\r\n            hasParamVal: {\r\n                type: Boolean,\r\n                value: false\r\n            },\r\n                hasParamValType: {\r\n                    type: Boolean,\r\n                    value: false\r\n                },\r\n                paramValTitle: {\r\n                    type: String,\r\n                    value: \"参数值\"\r\n                },\r\n            hasOther: {\r\n                type: Boolean,\r\n                value: false\r\n            },\r\n            otherTitle: {\r\n                type: String,\r\n                value: \"\"\r\n            },\r\n            otherName: {\r\n                type: String,\r\n                value: \"\"\r\n          ");
            // curValue holds the last string the component loaded or emitted. The watcher returns
            // early when the incoming value equals it, so the component's own emit coming back
            // through v-model does not reparse and replace parameters. With immediate set, the
            // handler also runs once at creation. A falsy value leaves parameters unchanged.
            // valuechange sets curValue before emitting, so the echo is already known when it
            // arrives.
            WriteLiteral("  }\r\n        },\r\n        data: function() {\r\n            return {\r\n                curValue: \"\",\r\n                parameters: [],\r\n            }\r\n        },\r\n        watch: {\r\n            value: {\r\n                handler: function (newVal) {\r\n                    var that = this;\r\n\r\n                    if (newVal == that.curValue) {\r\n                        return;\r\n                    }\r\n                    if (newVal) {\r\n                        that.curValue = newVal;\r\n                        that.loadData(newVal);\r\n                    }\r\n                },\r\n                immediate: true\r\n            },\r\n        },\r\n        mounted: function() {\r\n            var that = this;\r\n            that.initEditor();\r\n        },\r\n        /**\r\n         * 组件的方法列表\r\n         */\r\n        methods: {\r\n            valuechange: function(newVal) {\r\n                var that = this;\r\n                that.curValue = newVal;\r\n                console.log(newVal);\r\n                that.$emit(\'input\', newVal);\r\n            },\r\n     ");
            // loadData parses only strings that contain ']' past the first character: "[]" has ']'
            // at index 1 and becomes an empty list, while a string with no ']' leaves parameters
            // unchanged. Malformed JSON that passes the test makes JSON.parse throw. saveData
            // sends the full list through valuechange. newParameter gives rtype "str" and empty
            // name, type and val, plus an empty otherName key when hasOther is set. doAddParameter
            // only pushes the new row, so the row is not emitted until a later edit or delete
            // saves the list.
            WriteLiteral("       loadData: function(val) {\r\n                var that = this;\r\n                if (val && val.indexOf(\']\') > 0) {\r\n                    that.parameters = JSON.parse(val);\r\n                }\r\n            },\r\n            initEditor: function() {\r\n                var that = this;\r\n            },\r\n            saveData: function() {\r\n                var that = this;\r\n                var saveStr = JSON.stringify(that.parameters);\r\n                that.valuechange(saveStr);\r\n            },\r\n            newParameter: function() {\r\n                var that = this;\r\n                var parameter= {\r\n                    name: \"\",\r\n                    type: \"\",\r\n                    rtype:\"str\",\r\n                    val: \"\"\r\n                }\r\n                if (that.hasOther) { \r\n                    parameter[that.otherName] = \"\";\r\n                }\r\n                return parameter;\r\n            },\r\n            doAddParameter: function() {\r\n                var that = this;\r\n                that.parameters.push(that");
            // doDeleteParameter removes one row by index and then saves. parameterChanged finds
            // the row from the input's rindex attribute, turned into a number by 1*: a change in
            // the input with rindex "2" sets parameters[2][key] to that input's value and saves
            // the whole list. Vue.set keeps a key reactive even when it was missing on the item,
            // for example an otherName key on rows parsed from JSON. The per-field handlers pass
            // the key that parameterChanged writes.
            WriteLiteral(".newParameter());\r\n            },\r\n            doDeleteParameter: function(index) {\r\n                var that = this;\r\n                that.parameters.splice(index, 1);\r\n                that.saveData();\r\n            },\r\n            parameterChanged: function(e,key) {\r\n                var that = this;\r\n                var $input = $(e.currentTarget);\r\n                var newValue = $input.val();\r\n                var index = 1 * $input.attr(\"rindex\");\r\n                var item = that.parameters[index];\r\n                Vue.set(item,key, newValue);\r\n                that.saveData();\r\n            },\r\n            parameterOtherChanged: function(e) {\r\n                var that = this;\r\n                that.parameterChanged(e, that.otherName);\r\n            },\r\n                parameterRtypeChanged: function (e) {\r\n                    var that = this;\r\n                    that.parameterChanged(e, \"rtype\");\r\n                },\r\n            parameterValChanged: function(e) {\r\n                var that = this;\r\n                that.parameterChanged(e, \"val");
            // rtypeOption lists six value types: code, str, num, variable, globalProp and
            // globalVariable. The "str" default from newParameter is one of them, so the select
            // shows a valid choice for new rows.
            WriteLiteral("\");\r\n            },\r\n            parameterNameChanged: function(e) {\r\n                var that = this;\r\n                that.parameterChanged(e, \"name\");\r\n            },\r\n            parameterTypeChanged: function(e) {\r\n               var that = this;\r\n                that.parameterChanged(e, \"type\");\r\n            },\r\n        },\r\n         computed: {\r\n                rtypeOption: function () {\r\n                    var that = this;\r\n                    return [{\r\n                        value: \"code\",\r\n                        content: \"表达式\"\r\n                    }, {\r\n                        value: \"str\",\r\n                        content: \"字符串常量\"\r\n                    }, {\r\n                        value: \"num\",\r\n                        content: \"数值常量\"\r\n                    }, {\r\n                        value: \"variable\",\r\n                        content: \"已有变量\"\r\n                    }, {\r\n                        value: \"globalProp\",\r\n                        content: \"当前属性\"\r\n                    }, {\r\n              ");
            // getParamItemOtherVal returns a function rather than a value, because the key it
            // reads (otherName) is only known per instance and the template calls it for each row.
            // The template's header row ends with the add button.
            WriteLiteral("          value: \"globalVariable\",\r\n                        content: \"当前数据\"\r\n                    }\r\n                    ]\r\n                },\r\n            getParamItemOtherVal: function() {\r\n                var that = this;\r\n                 return function(item) {\r\n                     return item[that.otherName];\r\n                 };\r\n            }\r\n        },\r\n        template: \'\\\r\n                      <table  width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\\\r\n                                      <tr>\\\r\n                                                    <th class=\"param-header\">参数名称</th>\\\r\n                                                        <th class=\"param-header\" v-if=\"hasParamType\">参数类型</th>\\\r\n                                                      <th class=\"param-header\"  v-if=\"hasParamValType\">参数值类型</th>\\\r\n                                                        <th class=\"param-header\" v-if=\"hasParamVal\">{{paramValTitle}}</th>\\\r\n                                                    <th cla");
            // Rows are keyed by index. Each input is bound one way through :value and saves only
            // on its change event, so a value is stored when the field commits, not on every
            // keystroke.
            WriteLiteral("ss=\"param-header\" v-if=\"hasOther\">{{otherTitle}}</th>\\\r\n                                                        <th class=\"param-header\"> <el-button type=\"button\" size=\"mini\" v-on:click=\"doAddParameter\" >添加</el-button></th>\\\r\n                                       </tr>\\\r\n                                        <tr v-for=\"(pitem,index) in parameters\"  :key=\"index\"  >\\\r\n                                                   <td>\\\r\n                                                          <input  type=\"text\" :value=\"pitem.name\" :rindex=\"index\"  v-on:change=\"parameterNameChanged\"   placeholder=\"请输入参数名称\"/>\\\r\n                                                    </td>\\\r\n                                                    <td v-if=\"hasParamType\">\\\r\n                                                           <input  type=\"text\"   :value=\"pitem.type\" :rindex=\"index\"   v-on:change=\"parameterTypeChanged\"   placeholder=\"请输入参数类型\"/>\\\r\n                                                        </td>\\\r\n                               ");
            // The select lists rtypeOption, showing each entry's content as its label and storing
            // its value in rtype.
            WriteLiteral("                           <td  v-if=\"hasParamValType\">\\\r\n                                                                    <select   :value=\"pitem.rtype\" :rindex=\"index\"   v-on:change=\"parameterRtypeChanged\">\\\r\n                                                                                    <option v-for=\"item in rtypeOption\"  :key=\"item.value\"  :label=\"item.content\"  :value=\"item.value\">{{item.content}}</option>\\\r\n                                                                      </select>\\\r\n                                                        </td>\\\r\n                                                        <td v-if=\"hasParamVal\">\\\r\n                                                           <input  type=\"text\"   :value=\"pitem.val\" :rindex=\"index\"   v-on:change=\"parameterValChanged\"   placeholder=\"请输入参数值\"/>\\\r\n                                                    </td>\\\r\n                                                        <td v-if=\"hasOther\">\\\r\n                                                     ");
            // The extra column's placeholder is built from otherTitle. Each row's delete button
            // passes its own index. The component is registered globally, and param-header sets
            // the header text style.
            WriteLiteral("      <input  type=\"text\"   :value=\"getParamItemOtherVal(pitem)\" :rindex=\"index\"   v-on:change=\"parameterOtherChanged\"   :placeholder=\"\\\'请输入\\\'+otherTitle\"/>\\\r\n                                                    </td>\\\r\n                                                        <td> <el-button type=\"button\" size=\"mini\" v-on:click=\"doDeleteParameter(index)\" >删除</el-button></td>\\\r\n                                         </tr>\\\r\n                        </table>\\\r\n        \'\r\n    };\r\n    Vue.component(\"param-editor\", ParamEditor);\r\n}\r\n\r\n createParamEditor();\r\n\r\n    </script>\r\n    <style type=\"text/css\">             \r\n\r\n.dfd{\r\n  width: 100%;\r\n  height: 100%;\r\n    }\r\n\r\n    .param-header {\r\n        font-size: 14px;\r\n        color: #606266;\r\n    }\r\n        </style>\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// The properties marked RazorInject are set by the framework when it activates the page,
        /// before ExecuteAsync runs.
        /// </summary>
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
