/*
 * Renders a settings page as an ASP.NET Core Razor view: it sets the page title, menu key and
 * layout, then registers a "Scripts" section and writes the form markup. The section renders two
 * shared partials and then an inline script. That script builds a Vue instance through ManageVue,
 * binding its formData to the config object held by the parent window. The form shows checkboxes
 * for generating validation, default-value, load, save and list scripts, with an editor for each
 * extra script. When hosted in a popup frame (popupID above zero), the page reports readiness to
 * the parent window, and saving hands the edited data back to it.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line hidden
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Razor;
    using Microsoft.AspNetCore.Razor.Runtime.TagHelpers;
    /// <summary>
    /// The identifier ties this class to the view path used for view lookup.
    /// CreateNewOnMetadataUpdate makes a hot-reload edit produce a new type instead of patching
    /// this one in place.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/FreeController/dataProcessCfg.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_FreeController_dataProcessCfg : Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #line hidden
        #pragma warning disable 0169
        private string __tagHelperStringValueBuffer;
        #pragma warning restore 0169
        /// <summary>
        /// Holds the execution context of the tag currently being processed. Begin replaces it and
        /// End restores the enclosing one, so after each tag it returns to the outer value.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        /// <summary>
        /// A single runner serves both partial tags in the section, because RunAsync takes the
        /// per-tag context as its argument.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                // Built lazily on first use, then reused for every later Begin/End pair during
                // this render.
                if (__backed__tagHelperScopeManager == null)
                {
                    // The scope manager is bound to the page's writing-scope methods, so a tag's
                    // child content is written into a buffer instead of straight into the
                    // response.
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        /// <summary>
        /// One field is reused for both partial tags. CreateTagHelper gives it a fresh instance for
        /// each tag, so values set for the first tag do not carry into the second.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper;
        #pragma warning disable 1998
        /// <summary>
        /// Assigning ViewData entries and Layout before any output means the layout page, rendered
        /// after this body, reads them through the same ViewData.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            ViewData["Title"] = "数据处理设置";
            ViewData["MenuKey"] = "CustomFonts";
            Layout = "../Shared/_Manage.cshtml";
            string cultureTag = ViewData["CultureTag"] as string;

            // The section body runs only when the layout renders "Scripts". ASP.NET Core reports
            // an error if a defined section is never rendered or ignored by the layout.
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n    ");
                // A self-closing partial tag has no child content, so the content callback is
                // empty. The id string only distinguishes this tag instance from the second one.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "3ed5e5426340839f5c9932133feb63e5a754c02fa195546bc195b3bce8c9af075202", async() => {
                }
                );
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
                // The partial name comes from the static attribute "../Shared/ScriptEditor", a
                // path resolved relative to this view's folder.
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_0.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
                // Handing over this page's ViewData lets the partial read the same Title, MenuKey
                // and popupID entries.
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = ViewData;
                __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                // The runner invokes the partial helper, which renders the named view into the
                // context's Output.
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                // SetOutputContentAsync fills the output from child content only when the helper
                // left it untouched. Here that child content is empty.
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                // End pops this tag's scope and returns the enclosing context (none at this top
                // level), so the next Begin starts clean.
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("\r\n    ");
                // The flow editor partial is written after the script editor and before the inline
                // script. Anything those partials add to the page is therefore present when the
                // script below runs.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "3ed5e5426340839f5c9932133feb63e5a754c02fa195546bc195b3bce8c9af076875", async() => {
                }
                );
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
                // The name comes from the second static attribute, "../Shared/FlowEditor".
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_1.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_1);
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = ViewData;
                __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("\r\n    <script type=\"text/javascript\">\r\n        var popupID=");
                // The popupID value is HTML-encoded and written as the right-hand side of a
                // JavaScript assignment. isInIframe multiplies it by 1, so for example "3" gives
                // 3, which is greater than 0, and the page treats itself as framed.
                Write(ViewData["popupID"]);
                // formData is the parent window's _dataProcessConfig object itself rather than a
                // copy, so form edits alter that object directly. When framed, mounted hides the
                // surrounding frame parts and passes popupID and this window to the parent's
                // frameReady. parametersList returns an empty parameter list for every script key,
                // and typeKey is the fixed "SysSetForm" handed to each editor.
                WriteLiteral(";\r\n        var dataProcessConfig = window.parent._dataProcessConfig;\r\n\r\n        function isInIframe(){\r\n            return (1*popupID)>0;\r\n        }\r\nvar myVue = ManageVue({\r\n  data() {\r\n       return {\r\n          popupID:popupID,\r\n             activeTabName :\"id_base\",\r\n             formData:dataProcessConfig,\r\n       };\r\n  },\r\nmounted(){ \r\n    var that = this;\r\n            if(isInIframe())\r\n            {\r\n                //隐藏框架的上 左 下\r\n                that.hideFrameDiv();\r\n                window.parent.frameReady(popupID, window);\r\n            }\r\n            }, computed: {\r\n    typeKey: function () { \r\n                    return \"SysSetForm\";\r\n    },\r\n                // 控制显示的内容\r\n                parametersList: function () {\r\n                    return function (value) {\r\n                        return [];\r\n                    }\r\n                }\r\n            },\r\n    methods: {\r\n        checkSave: function() {\r\n             var that = this;\r\n            //if (that.formData.defaultGen == \"\") {\r\n            //");
                WriteLiteral("    that.$message(\"名称不能为空！\");\r\n            //    return false;\r\n            //}\r\n            // if (that.formData.type == \"\") {\r\n            //    that.$message(\"类型没有选择！\");\r\n            //    return false;\r\n            //}\r\n\r\n            //  if (that.formData.beforeGetData == \"\") {\r\n            //    that.$message(\"动作不能为空！\");\r\n            //    return false;\r\n            //}\r\n            //else if (!zmutil.checkIsKey(that.formData.beforeGetData)) { \r\n            //     that.$message(\"动作不规范！\");\r\n            //    return false;\r\n            //}\r\n            \r\n\r\n            //    if (1 * that.formData.checkValueScript <= 0) { \r\n            //        that.$message(\"刷新时间需要大于0的整数！\");\r\n            //    return false;\r\n            //    }\r\n            //}\r\n            \r\n            return true;\r\n        },\r\n        saveIsOkInner: function() {\r\n            var that = this;\r\n            if (that.checkSave()) {\r\n                //that.formData.url = that.requestUrl;\r\n                //if (!that.formData.getDataScript) {");
                // On a passing check, saveIsOkInner sends {result: "ok", data: formData} to the
                // parent's frameReturnData under this popupID. window.saveIsOk exposes it to the
                // parent and returns whether the data was sent.
                WriteLiteral(" \r\n                //    that.formData.getDataScript = {};\r\n                //}\r\n                var citem = {\r\n                    result: \"ok\",\r\n                    data: that.formData,\r\n                };\r\n                window.parent.frameReturnData(popupID, citem);\r\n                return true;\r\n            }\r\n            return false;\r\n        },\r\n    }\r\n});\r\n  window.saveIsOk = function () {\r\n      return myVue.saveIsOkInner();\r\n       };\r\n\r\n\r\n\r\n</script>\r\n<style type=\"text/css\">\r\n    .icons_container{\r\n          display:flex;\r\n            flex-direction:row;\r\n            flex-wrap:wrap;\r\n    }\r\n\r\n</style>\r\n");
            }
            );
            // The body markup is written in consecutive literal chunks that together form a single
            // form. Each "generate" checkbox is paired with an extra-script editor that appears
            // only when notSupportFieldShow and that checkbox's flag are both true.
            WriteLiteral("\r\n\r\n\r\n<div class=\"zm-form-wrapper\">\r\n              \r\n <el-form ref=\"formData\" :model=\"formData\"  label-width=\"150px\"  class=\"zm-form\">\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"生成校验脚本\" prop=\"checkValueGen\">\r\n    <el-checkbox v-model=\"formData.checkValueGen\"  id=\"id_checkValueGen\" type=\"text\" class=\"zm-form-input-control\">是</el-checkbox>\r\n</el-form-item>\r\n        <el-form-item class=\"form-group\" label=\"附加校验脚本\" v-if=\"notSupportFieldShow&&formData.checkValueGen\" prop=\"checkValueScript\">\r\n            <flow-js-editor sname=\"附加校验脚本\" id='id_checkValueScript' v-model=\"formData.checkValueScript\" class='script-edit zm-form-script-control ' v-bind:parameters=\"parametersList('checkValueScript')\" v-bind:typekey=\"typeKey\" subkey=\"checkValueScript\"></flow-js-editor>\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"      label=\"生成默认值脚本\"  prop=\"defaultGen\">\r\n      <el-checkbox v-model=\"formData.defaultGen\" id=\"id_defaultGen\"  class=\"zm-form-check-control\">是</el-checkbox>\r\n</el-form-item");
            // The load and save pairs follow the same checkbox-plus-editor pattern, each editor
            // bound by subkey to its own formData field.
            WriteLiteral(">\r\n        <el-form-item class=\"form-group\" label=\"附加默认值脚本\" v-if=\"notSupportFieldShow&&formData.defaultGen\" prop=\"defaultScript\">\r\n            <flow-js-editor sname=\"附加默认值脚本\" id='id_defaultScript' v-model=\"formData.defaultScript\" class='script-edit zm-form-script-control ' v-bind:parameters=\"parametersList('defaultScript')\" v-bind:typekey=\"typeKey\" subkey=\"defaultScript\"></flow-js-editor>\r\n</el-form-item> \r\n\r\n<el-form-item  class=\"form-group\"  label=\"生成加载数据脚本\"  prop=\"loadGen\">\r\n<el-checkbox v-model=\"formData.loadGen\" id=\"id_loadGen\"  class=\"zm-form-check-control\">是</el-checkbox>\t\t\r\n</el-form-item>\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow&&formData.loadGen\" label=\"附加加载数据脚本\" prop=\"loadScript\">\r\n            <flow-js-editor sname=\"附加加载数据脚本\" id='id_loadScript' v-model=\"formData.loadScript\" class='script-edit zm-form-script-control ' v-bind:parameters=\"parametersList('loadScript')\" v-bind:typekey=\"typeKey\" subkey=\"loadScript\"></flow-js-editor>\r\n</el-form-item> \r\n\r\n <el-form-item  class=\"f");
            WriteLiteral("orm-group\"   label=\"生成保存数据脚本\"  prop=\"saveGen\">\r\n<el-checkbox v-model=\"formData.saveGen\" id=\"id_saveGen\"  class=\"zm-form-check-control\">是</el-checkbox>\r\n</el-form-item>\r\n        <el-form-item class=\"form-group\" label=\"附加保存数据脚本\" v-if=\"notSupportFieldShow&&formData.saveGen\" prop=\"saveScript\">\r\n            <flow-js-editor sname=\"附加保存数据脚本\" id='id_saveScript' v-model=\"formData.saveScript\" class='script-edit zm-form-script-control ' v-bind:parameters=\"parametersList('saveScript')\" v-bind:typekey=\"typeKey\" subkey=\"saveScript\"></flow-js-editor>\r\n</el-form-item> \r\n <el-form-item  class=\"form-group\"  label=\"生成列表脚本\"  prop=\"listGen\">\r\n         <el-checkbox v-model=\"formData.listGen\" id=\"id_listGen\"  class=\"zm-form-check-control\">是</el-checkbox>\t\r\n    </el-form-item>\r\n        <el-form-item class=\"form-group\" label=\"附加列表脚本\" v-if=\"notSupportFieldShow&&formData.listGen\" prop=\"listScript\">\r\n            <flow-js-editor sname=\"附加列表脚本\" id='id_listScript' v-model=\"formData.listScript\" class='script-edit zm-form-script-control ' v-");
            // The pageDisabled checkbox carries the disabled attribute, so it displays the stored
            // value but cannot be toggled in this form.
            WriteLiteral("bind:parameters=\"parametersList('listScript')\" v-bind:typekey=\"typeKey\" subkey=\"listScript\"></flow-js-editor>\r\n</el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" label=\"启用禁用字段\" prop=\"pageDisabled\">\r\n            <el-checkbox v-model=\"formData.pageDisabled\" disabled=\"true\" id=\"id_pageDisabled\" class=\"zm-form-check-control\">是</el-checkbox>\r\n        </el-form-item>\r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n    \r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// The framework fills these injected properties before ExecuteAsync runs. The private
        /// setters keep the page from replacing them.
        /// </summary>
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
        /// <summary>
        /// Both name attributes are static and immutable, so every render of this view shares the
        /// same two instances.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", (object)"../Shared/ScriptEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", (object)"../Shared/FlowEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
    }
}
#pragma warning restore 1591
