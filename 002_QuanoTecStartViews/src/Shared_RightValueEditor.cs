/*
 * Emits a fixed HTML fragment that registers two Vue components and their styles.
 * "right-table-value" edits a single rval entry on a row object. "right-value" pairs a type
 * dropdown with a text box bound to the rtype and rval fields of a field object. The view has no
 * model logic: ExecuteAsync only writes one literal string. The page must have loaded Vue and the
 * el-input and el-select elements before this output runs, and it must run before any Vue instance
 * that uses these tags is compiled.
 */
using System;
using System.Threading.Tasks;
using System.Web;
namespace QuanoTec.StartViews
{
    /// <summary>
    /// The object model argument is never read; every byte of output is constant.
    /// </summary>
    public class Shared_RightValueEditor:RazorViewBase<object>
    {
        /// <summary>
        /// Output is written in one WriteLiteral call, so nothing here is HTML-encoded and the
        /// fragment is the same on every request.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // Setting Layout to null means no layout page wraps the output, so it can be inserted
            // into another page as a partial.
            Layout = null;
            {
                // Escaping inside this string works on two levels. In C#, \\\r\n becomes a
                // backslash followed by CRLF, which continues a double-quoted JavaScript string,
                // so each template is one JS string across several source lines. In the same way,
                // \\\" becomes \" inside that JS string, so row["rval"] reaches the template
                // intact. Removing a backslash ends the JS string too early and breaks the whole
                // script. In right-value, curValue records the last value sent through
                // valuechange. The value watcher returns early when the incoming value matches it,
                // and otherwise stores any non-null value. valuechange emits input for v-model
                // first, then changed with the value copied into value, currentTarget.value and
                // detail.value.
                WriteLiteral("    <script type=\"text/javascript\">\r\n    (function createrightTableValue() {\r\n        var rightTableValue = {\r\n            /**\r\n           * 组件的属性列表\r\n           */\r\n            props: {\r\n                row: {\r\n                    type: Object,\r\n                    value: {}\r\n                }\r\n            },\r\n            data: function () {\r\n                return {\r\n                    test:1\r\n                }\r\n            },\r\n            mounted:" + " function () {\r\n                var that = this;\r\n                that.initControl();\r\n            },\r\n            /**\r\n             * 组件的方法列表\r\n             */\r\n            methods: {\r\n                initControl: function () {\r\n                    var that = this;\r\n                }\r\n            }," + "\r\n            template: \"<div class='right-table-value-box'>\\\r\n                                    <div class='right-table-value-item'>\\\r\n                                                <el-input v-model='row[\\\"rval\\\"]' type='text' placeholder='请输入值'  size='mini' class='zm-form-input-control right-table-value-item-rval'/>\\\r\n                                    </div>\\\r\n                             </div>\"\r\n        };\r\n        Vue.component(\"right-table-value\", rightTableValue);\r\n    })();\r\n    </script>\r\n    <style type=\"text/css\">\r\n\r\n    .right-t" +
                    "able-value-box {\r\n        display: flex;\r\n        flex-direction: row;\r\n    }\r\n\r\n    .right-table-value-item {\r\n        display: flex;\r\n        flex-direction: row;\r\n        margin-right: 2px;\r\n    }\r\n        </style>\r\n\r\n\r\n\r\n<script type=\"text/javascript\">\r\n    (function createrightValue() {\r\n        var rightValue = {\r\n            /**\r\n           * 组件的属性列表\r\n           */\r\n            props: {\r\n                value: {\r\n                    type: String,\r\n                    value: \"\"\r\n                },\r\n                field: {\r\n              " +
                    "      type: Object,\r\n                    value: {}\r\n                }\r\n                ,\r\n                rightValueTypes: {\r\n                    type: Array,\r\n                    value: []\r\n                },\r\n\r\n            },\r\n            data: function () {\r\n                return {\r\n                    dom: {},\r\n                    language: \"\",\r\n                    curValue: '',//内容变化的时候防止一直更新 相同时不在做更新\r\n                }\r\n            },\r\n            mounted: function () {\r\n        " +
                    "        var that = this;\r\n                that.initControl();\r\n            },\r\n            /**\r\n             * 组件的方法列表\r\n             */\r\n            methods: {\r\n                initControl: function () {\r\n                    var that = this;\r\n                },\r\n\r\n                valuechange: function (newVal) {\r\n                    var that = this;\r\n                    var e = {\r\n                        value: newVal,\r\n                        currentTarget: {\r\n                            value: newVal\r\n                        },\r\n                        " +
                    "detail: {\r\n                            value: newVal\r\n                        }\r\n                    }\r\n                    that.curValue = newVal;\r\n\r\n\r\n                    that.$emit('input', newVal);\r\n                    that.$emit('changed', e);\r\n                }\r\n                ,\r\n                getSaveValue: function () {\r\n                    var that = this;\r\n                    return \"\";\r\n                }\r\n            },\r\n            watch: {\r\n                value: function (newVal) {\r\n           " +
                    "         var that = this;\r\n                    if (newVal == that.curValue) {\r\n                        return;\r\n                    }\r\n                    if (newVal != null) {\r\n                        that.curValue = newVal;\r\n                    }\r\n                }\r\n            },\r\n            template: \"<div class='right-value-box'>\\\r\n                                    <div class='right-value-item'>\\\r\n                                                                <el-select v-model='field.rtype' class='zm-form-grid-select-control  right-value-item-rtype'>\\\r\n                        " +
                    "                         <el-option v-for='item in rightValueTypes' :value='item.value' :key='item.value' :label='item.label'></el-option>\\\r\n                                                 </el-select>\\\r\n                                     </div>\\\r\n                                    <div class='right-value-item'>\\\r\n                                                    <el-input v-model='field.rval' type='text' placeholder='请输入值' class='zm-form-input-control right-value-item-rval'/>\\\r\n                                    </div>\\" +
                    "\r\n                             </div>\"\r\n        };\r\n        Vue.component(\"right-value\", rightValue);\r\n    })();\r\n</script>\r\n\r\n<style type=\"text/css\">\r\n    .right-value-box {\r\n        display: flex;\r\n        flex-direction: row;\r\n    }\r\n\r\n    .right-value-item {\r\n        display: flex;\r\n        flex-direction: row;\r\n        margin-right: 2px;\r\n    }\r\n</style>\r\n");
            }
        }
    }
}
