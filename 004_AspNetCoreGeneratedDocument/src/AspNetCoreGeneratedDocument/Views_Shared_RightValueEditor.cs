/*
 * Renders, with no layout, a fixed block of script and style that registers two Vue components for
 * editing a right-hand value. right-table-value shows one text input bound to the rval key of the
 * row object it receives. right-value pairs a select over rtype, filled from the rightValueTypes
 * array, with a text input over rval on the field object. Both components bind into objects passed
 * in as props, so edits change the caller's objects in place.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;

    // Links the class to the view path /Views/Shared/RightValueEditor.cshtml so the Razor runtime
    // can resolve it by that identifier. The dynamic model type means no model is checked.
    [Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Shared/RightValueEditor.cshtml")]
    #nullable restore
    internal sealed class Views_Shared_RightValueEditor : Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    #nullable disable
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // A null Layout leaves the output as a bare fragment of script and style tags, with no
            // layout page around it.
            Layout = null;
// The right-table-value template puts a backslash before each line break, which JavaScript reads
// as a line continuation inside the string. This literal ends midway through the input's class
// attribute, and the next WriteLiteral call continues the same JavaScript string, so the text at
// the boundary between the two calls must be kept exactly.
WriteLiteral("    <script type=\"text/javascript\">\r\n    (function createrightTableValue() {\r\n        var rightTableValue = {\r\n            /**\r\n           * 组件的属性列表\r\n           */\r\n            props: {\r\n                row: {\r\n                    type: Object,\r\n                    value: {}\r\n                }\r\n            },\r\n            data: function () {\r\n                return {\r\n                    test:1\r\n                }\r\n            },\r\n            mounted: function () {\r\n                var that = this;\r\n                that.initControl();\r\n            },\r\n            /**\r\n             * 组件的方法列表\r\n             */\r\n            methods: {\r\n                initControl: function () {\r\n                    var that = this;\r\n                }\r\n            },\r\n            template: \"<div class='right-table-value-box'>\\\r\n                                    <div class='right-table-value-item'>\\\r\n                                                <el-input v-model='row[\\\"rval\\\"]' type='text' placeholder='请输入值'  size='mini' class=");
// In right-value, valuechange stores the new value in curValue before it emits two events: input
// with the raw value, and changed with the value also placed under currentTarget.value and
// detail.value. The value watcher returns early when the prop equals curValue, so a value the
// parent echoes back is not taken twice; otherwise it keeps any non-null value. getSaveValue
// returns an empty string, while the edited data lives in field.rtype and field.rval. Each script
// runs inside an immediately invoked function, so its locals stay out of global scope.
WriteLiteral(@"'zm-form-input-control right-table-value-item-rval'/>\
                                    </div>\
                             </div>""
        };
        Vue.component(""right-table-value"", rightTableValue);
    })();
    </script>
    <style type=""text/css"">

    .right-table-value-box {
        display: flex;
        flex-direction: row;
    }

    .right-table-value-item {
        display: flex;
        flex-direction: row;
        margin-right: 2px;
    }
        </style>



<script type=""text/javascript"">
    (function createrightValue() {
        var rightValue = {
            /**
           * 组件的属性列表
           */
            props: {
                value: {
                    type: String,
                    value: """"
                },
                field: {
                    type: Object,
                    value: {}
                }
                ,
                rightValueTypes: {
                    type: Array,
                    value: []
                },

            },
            data: function () {
                return {
                    dom: {},
                    language: """",
                    curValue: '',//内容变化的时候防止一直更新 相同时不在做更新
                }
            },
            mounted: function () {
                var that = this;
                that.initControl();
            },
            /**
             * 组件的方法列表
             */
            methods: {
                initControl: function () {
                    var that = this;
                },

                valuechange: function (newVal) {
                    var that = this;
                    var e = {
                        value: newVal,
                        currentTarget: {
                            value: newVal
                        },
                        detail: {
                            value: newVal
                        }
                    }
                    that.curValue = newVal;


                    that.$emit('input', newVal);
                    that.$emit('changed', e);
                }
                ,
                getSaveValue: function () {
                    var that = this;
                    return """";
                }
            },
            watch: {
                value: function (newVal) {
                    var that = this;
                    if (newVal == that.curValue) {
                        return;
                    }
                    if (newVal != null) {
                        that.curValue = newVal;
                    }
                }
            },
            template: ""<div class='right-value-box'>\
                                    <div class='right-value-item'>\
                                                                <el-select v-model='field.rtype' class='zm-form-grid-select-control  right-value-item-rtype'>\
                                                     <el-option v-for='item in rightValueTypes' :value='item.value' :key='item.value' :label='item.label'></el-option>\
                                                 </el-select>\
                                     </div>\
                                    <div class='right-value-item'>\
                                                    <el-input v-model='field.rval' type='text' placeholder='请输入值' class='zm-form-input-control right-value-item-rval'/>\
                                    </div>\
                             </div>""
        };
        Vue.component(""right-value"", rightValue);
    })();
</script>

<style type=""text/css"">
    .right-value-box {
        display: flex;
        flex-direction: row;
    }

    .right-value-item {
        display: flex;
        flex-direction: row;
        margin-right: 2px;
    }
</style>
");
        }
        #pragma warning restore 1998

        #nullable restore
        /// <summary>
        /// Assigned by the Razor page activator through dependency injection before the page
        /// executes, as are the other RazorInject properties below. The default! initializer only
        /// quiets nullable warnings until then.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        #nullable disable

        #nullable restore
        /// <summary>
        /// Injected helper for building URLs from routes and content paths.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; } = default!;
        #nullable disable

        #nullable restore
        /// <summary>
        /// Injected helper for rendering view components from within the page.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; } = default!;
        #nullable disable

        #nullable restore
        /// <summary>
        /// Injected helper that serializes objects to JSON for use in markup or scripts.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; } = default!;
        #nullable disable

        #nullable restore
        /// <summary>
        /// Injected HTML helper typed to dynamic, matching the RazorPage&lt;dynamic&gt; base.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<dynamic> Html { get; private set; } = default!;
        #nullable disable
    }
}
#pragma warning restore 1591
