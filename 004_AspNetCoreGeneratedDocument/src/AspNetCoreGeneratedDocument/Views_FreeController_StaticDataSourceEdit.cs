/*
 * Renders a popup page for editing a static data source: a name, a JSON body, a data conversion
 * type, a conversion script and a JSON level. ExecuteAsync sets the title, menu key and layout,
 * then registers a "Scripts" section and writes the form markup. The section first renders three
 * shared partial views, then a script that reads server values through JsValue and the parent
 * window's pending edit content, and builds a Vue app bound to the form. When the parent window
 * calls window.saveIsOk, the app collects the JSON from the visual editor and hands the form data
 * back through window.parent.frameReturnData.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;

    /// <summary>
    /// Keys this page to its view path; the second attribute asks hot reload to build a new type
    /// instead of patching this one when the view changes.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/FreeController/StaticDataSourceEdit.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_FreeController_StaticDataSourceEdit : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        /// <summary>
        /// Names of the three partials written at the top of the Scripts section, in this order;
        /// the paths resolve relative to this view's folder.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/ScriptEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/FlowEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_2 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/JsonVisualEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// Holds the context of the partial currently being processed; Begin sets it and End gives
        /// back the enclosing one (null at top level).
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        /// <summary>
        /// One runner is reused for all three partials because each is run and finished before the
        /// next begins.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private string __tagHelperStringValueBuffer;
        /// <summary>
        /// Backing field for the scope manager below, created on first use so a page that never
        /// renders a tag helper doesn't allocate one.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// Binds the page's writing-scope methods so that any child content of a tag helper is
        /// buffered instead of going straight to the response.
        /// </summary>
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
        /// <summary>
        /// Writes the page body; the Scripts delegate is only stored here and runs when the layout
        /// renders that section.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line (1,1)-(16,1) "/Views/FreeController/StaticDataSourceEdit.cshtml"
 

    // The title reads "static data source"; these ViewData entries and Layout must be set before
    // the body is written so the layout page can read them.
    ViewData["Title"] = "静态数据源";
    ViewData["MenuKey"] = "CustomFonts";
    Layout = "../Shared/_Manage.cshtml";
    string cultureTag = ViewData["CultureTag"] as string;


#line default
#line hidden
#nullable disable

#nullable restore
#line (18,3)-(140,1) "/Views/FreeController/StaticDataSourceEdit.cshtml"
// Registers the delegate under "Scripts"; the layout has to render a section with this name, or
// MVC raises an error for a defined but unrendered section.
DefineSection("Scripts",async() => {
#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\r\n    ");
            // Opens a self-closing partial element with an empty body, so the partial's output
            // alone makes up this element.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "c0b7a0964cd32e9fe2bb28bba261816c6f05bde69d89182692dbbfe84c0d35b95556", async() => {
            }
            );
            // A new PartialTagHelper is created for each of the three partials, so no state is
            // carried from one partial to the next.
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
#nullable restore
#line (20,8)-(20,59) "/Views/FreeController/StaticDataSourceEdit.cshtml"
// Name decides which shared view is rendered; here it is ScriptEditor.
__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_0.Value;

#line default
#line hidden
#nullable disable
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
#nullable restore
#line (20,8)-(20,61) "/Views/FreeController/StaticDataSourceEdit.cshtml"
// Passes this page's ViewData, so the partial sees the same popupID, name and other entries as
// this view.
__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;

#line default
#line hidden
#nullable disable
            __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            // Runs the partial helper, which writes the named view into the output.
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            // If the helper left the content untouched, the empty child body is run and used as
            // content instead.
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            // Writes the finished element to the section, then End restores the enclosing context
            // before the next partial starts.
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n    ");
            // Same sequence as above for the FlowEditor partial, which the page's flow-js-editor
            // element draws on.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "c0b7a0964cd32e9fe2bb28bba261816c6f05bde69d89182692dbbfe84c0d35b97235", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
#nullable restore
#line (21,8)-(21,58) "/Views/FreeController/StaticDataSourceEdit.cshtml"
__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_1.Value;

#line default
#line hidden
#nullable disable
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_1);
#nullable restore
#line (21,8)-(21,60) "/Views/FreeController/StaticDataSourceEdit.cshtml"
__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;

#line default
#line hidden
#nullable disable
            __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n    ");
            // Same sequence again for the JsonVisualEditor partial, which backs the page's
            // json-visual-editor element.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "c0b7a0964cd32e9fe2bb28bba261816c6f05bde69d89182692dbbfe84c0d35b98915", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
#nullable restore
#line (22,8)-(22,58) "/Views/FreeController/StaticDataSourceEdit.cshtml"
__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_2.Value;

#line default
#line hidden
#nullable disable
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_2);
#nullable restore
#line (22,8)-(22,60) "/Views/FreeController/StaticDataSourceEdit.cshtml"
__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;

#line default
#line hidden
#nullable disable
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
#line (25,21)-(25,36) "/Views/FreeController/StaticDataSourceEdit.cshtml"
              // JsValue writes a number bare and anything else as a JSON string; a null popupID
              // becomes "", and because 1*"" is 0 the page then acts as if it is not in an iframe.
              Write(JsValue(ViewData["popupID"]));

#line default
#line hidden
#nullable disable
            WriteLiteral(";\r\n        var isCreate=");
#nullable restore
#line (26,20)-(26,31) "/Views/FreeController/StaticDataSourceEdit.cshtml"
              // The page is in create mode only when this value turns into the text "1", such as
              // int 1 or "1", because the script tests isCreate==1.
              Write(JsValue(ViewData["isCreate"]));

#line default
#line hidden
#nullable disable
            WriteLiteral(";\r\n        var nameEdit=\"");
#nullable restore
#line (27,23)-(27,32) "/Views/FreeController/StaticDataSourceEdit.cshtml"
                // The name is JavaScript-escaped and placed between the surrounding quotes; Write
                // then HTML-encodes the escaped text again.
                Write(global::System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(Convert.ToString(ViewData["name"])));

#line default
#line hidden
#nullable disable
            WriteLiteral("\";\r\n        var refreshOrLevel=");
#nullable restore
#line (28,29)-(28,48) "/Views/FreeController/StaticDataSourceEdit.cshtml"
                      Write(JsValue(ViewData["refreshOrLevel"]));

#line default
#line hidden
#nullable disable
            WriteLiteral(";\r\n        var convertType=\"");
#nullable restore
#line (29,26)-(29,41) "/Views/FreeController/StaticDataSourceEdit.cshtml"
               // Unlike the entries above, convertType goes into the quoted string with HTML
               // encoding only, not JavaScript escaping.
               Write(ViewData["convertType"]);

#line default
#line hidden
#nullable disable
            // The script pretty-prints editContent with 2-space indents only when '}' appears
            // after index 0: '{"a":1}' is reformatted, while '[1,2]' is left as is, and a parse
            // error is logged with the raw text kept. saveIsOkInner stops with false when the JSON
            // editor's saveConfigData returns a falsy result; otherwise it copies the JSON into
            // formData.data and passes {result:"ok", data:formData} to the parent. checkSave
            // always returns true here.
            WriteLiteral("\";\r\n        var convertScript=window.parent._dataSourceEditConvertScript;\r\n        var editContent = window.parent._staticDataSourceEditContent;\r\n        function isInIframe(){\r\n            return (1*popupID)>0;\r\n        }\r\n\r\nif (editContent && editContent.indexOf(\'}\') > 0) {\r\n\r\n    try {\r\n\r\n        editContent = JSON.stringify(JSON.parse(editContent), null, 2);\r\n    }\r\n    catch (err) {\r\n        console.log(err);\r\n    }\r\n}\r\n      \r\n\r\n\r\nvar myVue = ManageVue({\r\n  data() {\r\n       return {\r\n          popupID:popupID,\r\n          refreshOrLevel:refreshOrLevel,\r\n          isCreate:(isCreate==1),\r\n          formData:{\r\n             name:nameEdit,\r\n             refreshOrLevel:refreshOrLevel,\r\n             convertType:convertType,\r\n              convertScript:convertScript,\r\n             data:editContent\r\n          },\r\n            //\t {\r\n                //\t\ttype:\"static\",\r\n                //\t\tname:\"staticmodel\",\r\n                //\t\trefreshOrLevel:0,\r\n                //\t\tdata:JSON.stringify(staticData)\r\n                //\t},\r\n           jsonOptionData: [{\r\n               key:0,\r\n               label:\"一级节点\"\r\n           },{\r\n               key:1,\r\n               label:\"二级节点\"\r\n           }],\r\n\r\n           convertTypeData: [{\r\n               key:\"default\",\r\n               label:\"默认\"\r\n           },{\r\n               key:\"custom\",\r\n               label:\"自定义\"\r\n           },{\r\n               key:\"all\",\r\n               label:\"全部\"\r\n           }],\r\n       };\r\n  },\r\nmounted(){ \r\n    var that = this;\r\n            if(isInIframe())\r\n            {\r\n                //隐藏框架的上 左 下\r\n                that.hideFrameDiv();\r\n                window.parent.frameReady(popupID, window);\r\n            }\r\n},\r\n computed: {\r\n                typeKey: function () {\r\n                    return \"SysSetForm\";\r\n                },\r\n                // 控制显示的内容\r\n                parametersList: function () {\r\n                    return function (value) {\r\n                        return [];\r\n                    }\r\n                },\r\n        itemCanNotMoveUp() {\r\n            var that = this;\r\n            return function(row, index) {\r\n                return index == 0;\r\n            };\r\n        }\r\n },\r\n    methods: {\r\n        checkSave: function() {\r\n            //that.$message(\"没有选中的图标！\");\r\n            return true;\r\n        },\r\n        saveIsOkInner: function() {\r\n            var that = this;\r\n            if (that.checkSave()) {\r\n                        var jsonConfigData = that.$refs.jsoneditor.saveConfigData();\r\n                        if (!jsonConfigData.result) {\r\n                            return false;\r\n                        }\r\n                        console.log(jsonConfigData);\r\n                that.formData.data = jsonConfigData.json;\r\n                var citem = {\r\n                    result: \"ok\",\r\n                    data: that.formData,\r\n                };\r\n                window.parent.frameReturnData(popupID, citem);\r\n                return true;\r\n            }\r\n            return false;\r\n        },\r\n        ctypeChanged: function() {\r\n\r\n        }\r\n    }\r\n});\r\n\r\n\r\n  window.saveIsOk = function () {\r\n      return myVue.saveIsOkInner();\r\n       };\r\n</script>\r\n<style type=\"text/css\">\r\n    .icons_container{\r\n          display:flex;\r\n            flex-direction:row;\r\n            flex-wrap:wrap;\r\n    }\r\n\r\n</style>\r\n");
        }
        );
#nullable restore
#line (140,4)-(140,11) "/Views/FreeController/StaticDataSourceEdit.cshtml"
          
#line default
#line hidden
#nullable disable
#nullable restore
#line (141,1)-(161,1) "/Views/FreeController/StaticDataSourceEdit.cshtml"

#line default
#line hidden
#nullable disable
            // Visibility depends on convertType: "custom" shows only the script editor, "all"
            // shows both the script editor and the JSON level select, and "default" shows only the
            // level select.
            WriteLiteral("\r\n\r\n\r\n<div class=\"zm-form-wrapper\">\r\n              \r\n <el-form ref=\"formData\" :model=\"formData\"  label-width=\"120px\"  class=\"zm-form\">\r\n<el-form-item class=\"form-group\"      label=\"名称\"  prop=\"name\">\r\n<el-input v-model=\"formData.name\"  id=\"id_Name\" type=\"text\" class=\"zm-form-input-control\"/>\r\n</el-form-item>\r\n\r\n<el-form-item class=\"form-group\"  label-width=\"0\" prop=\"data\">\r\n            <json-visual-editor ref=\"jsoneditor\" id='id_data' v-model=\"formData.data\" :support-array-root=\"false\" :support-array-item=\"true\"></json-visual-editor>\r\n</el-form-item> \r\n\r\n<el-form-item  class=\"form-group\"  label=\"数据转换类型\"  prop=\"convertType\">\r\n  <el-select  v-model='formData.convertType'   class=\"zm-form-select-control\">\r\n       <el-option v-for=\"item in convertTypeData\" :value=\"item.key\" :key=\"item.key\" :label=\"item.label\"></el-option>\r\n  </el-select>\t\t\t\t\r\n</el-form-item>\r\n<el-form-item  class=\"form-group\" v-if=\"formData.convertType=='custom'||formData.convertType=='all'\"  label=\"数据转换脚本\"  prop=\"convertScript\">\r\n            <flo");
            // Continues the markup from the previous call; the break between the two literals is
            // arbitrary, so any edit must keep the joined text valid HTML.
            WriteLiteral("w-js-editor sname=\"数据转换脚本\" id='id_convertScript' v-model=\"formData.convertScript\" class='script-edit zm-form-script-control ' v-bind:parameters=\"parametersList('convertScript')\" v-bind:typekey=\"typeKey\" subkey=\"convertScript\"></flow-js-editor>\r\n</el-form-item> \r\n <el-form-item  class=\"form-group\" v-if=\"formData.convertType!='custom'\"  label=\"Json层级\"  prop=\"refreshOrLevel\">\r\n  <el-select  v-model='formData.refreshOrLevel'   class=\"zm-form-select-control\">\r\n       <el-option v-for=\"item in jsonOptionData\" :value=\"item.key\" :key=\"item.key\" :label=\"item.label\"></el-option>\r\n  </el-select>\t\t\t\t\r\n</el-form-item>\r\n </el-form>\r\n    \r\n    </div>\r\n    \r\n");
        }
        #pragma warning restore 1998

        #line default
        #line hidden
        #nullable disable

        /// <summary>
        /// The view activator sets these injected properties before ExecuteAsync runs.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        /// <summary>
        /// Used by JsValue to serialize non-numeric values, so it must be injected before any
        /// JsValue call.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; } = default!;

        /// <summary>
        /// Converts a ViewData value into a JavaScript literal for the inline script.
        /// </summary>
        private global::Microsoft.AspNetCore.Html.IHtmlContent JsValue(object value)
        {
            // Formats with the invariant culture so that a double such as 1.5 becomes "1.5" and
            // never "1,5", which would break the script; a null value gives an empty string.
            string text = global::System.Convert.ToString(value, global::System.Globalization.CultureInfo.InvariantCulture);
            // NumberStyles.Float accepts a sign, a decimal point, an exponent and surrounding
            // spaces but no thousands separators, so "1e3" is written bare while "1,000" is
            // quoted.
            if (double.TryParse(text, global::System.Globalization.NumberStyles.Float, global::System.Globalization.CultureInfo.InvariantCulture, out _))
            {
                return new global::Microsoft.AspNetCore.Html.HtmlString(text);
            }
            // Non-numeric text is written as a JSON string, for example abc becomes "abc", with
            // quotes and special characters escaped.
            return Json.Serialize(text ?? string.Empty);
        }
    }
}
#pragma warning restore 1591
