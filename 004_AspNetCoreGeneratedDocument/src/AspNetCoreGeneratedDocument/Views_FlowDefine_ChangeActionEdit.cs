/*
 * Renders a management-area page for editing one data-change action, and it is meant to run inside
 * a popup frame. ExecuteAsync sets the title, menu key and layout, then registers a Scripts
 * section and writes the form markup. The Scripts section renders two shared partial views and
 * then an inline script whose leading variables come from ViewData. That script builds a Vue
 * instance that reads and changes objects owned by window.parent, checks the form, and hands the
 * result back through frameReturnData. ScriptValue turns ViewData values into JavaScript literals
 * for that script.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
#nullable restore
#line 1 "Areas\Manage\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "Areas\Manage\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 3 "Areas\Manage\Views\_ViewImports.cshtml"
using QuanoTec.Toolkit;

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "Areas\Manage\Views\_ViewImports.cshtml"
using QuanoTec.WebToolkit;

#line default
#line hidden
#nullable disable
    /// <summary>
    /// The identifier is the view path this page is registered under, so it is the path that
    /// lookups must match.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/FlowDefine/ChangeActionEdit.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_FlowDefine_ChangeActionEdit : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #line hidden
        #pragma warning disable 0169
        private string __tagHelperStringValueBuffer;
        #pragma warning restore 0169
        /// <summary>
        /// Begin replaces this context and End restores the outer one, so it only points at a live
        /// context between each matching Begin and End pair.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        /// <summary>
        /// One runner serves both partial tag helpers, because they run one after the other and
        /// never overlap.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// The scope manager is created lazily on first use, and the backing field above stays null
        /// until then. It is built with this page's Start/End writing-scope callbacks, so any
        /// captured child content goes through this page's writer.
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
        /// <summary>
        /// A single field is reused for both partial tags, and each use assigns a fresh instance
        /// from CreateTagHelper before it is configured.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper;
        #pragma warning disable 1998
        /// <summary>
        /// The order of steps matters. ViewData and Layout are set before any output, and the
        /// Scripts section is only registered here. Its delegate runs later, at the point where the
        /// layout renders that section. The body markup is written directly.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line 5 "Areas\Manage\Views\FlowDefine\ChangeActionEdit.cshtml"
  
    ViewData["Title"] = "数据变化执行动作";
    ViewData["MenuKey"] = "CustomFonts";
    // The relative layout path is resolved against this view's own location.
    Layout = "../Shared/_Manage.cshtml";
#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "Areas\Manage\Views\FlowDefine\ChangeActionEdit.cshtml"
 
    string cultureTag = ViewData["CultureTag"] as string;

#line default
#line hidden
#nullable disable
            // The delegate body runs only when the section is rendered. It writes the ScriptEditor
            // partial, then the FlowEditor partial, and then the inline script and style.
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n\r\n    ");
                // The partial tag is self-closing, so its child-content delegate is empty.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "ff67e4ab930a7b0be5fcd9b1dd0b24bf27010139de53b2a33069be24472f64a65196", async() => {
                }
                );
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
                // The partial name comes from the static attribute, which here is the shared
                // ScriptEditor view.
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_0.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
                // The page's own ViewData is handed over, so the partial sees the same entries,
                // such as popupID and isCreate.
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;
                __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                // When the tag helper left the content untouched, the output is filled from the
                // empty child content, so nothing extra is written.
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                // End pops the scope, so the second partial starts from the outer context and not
                // a nested one.
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("\r\n    ");
                // These steps repeat the ones above, but with the FlowEditor partial name taken
                // from the second static attribute.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "ff67e4ab930a7b0be5fcd9b1dd0b24bf27010139de53b2a33069be24472f64a66867", async() => {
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
                WriteLiteral("\r\n    <script type=\"text/javascript\">\r\n        var popupID=");
#nullable restore
#line 16 "Areas\Manage\Views\FlowDefine\ChangeActionEdit.cshtml"
              // Suppose popupID is 5. ScriptValue then writes the bare number 5, and isInIframe()
              // returns true. A missing value becomes "" instead, which multiplies to 0, so the
              // page behaves as not framed.
              Write(ScriptValue(ViewData["popupID"]));

#line default
#line hidden
#nullable disable
                WriteLiteral(";\r\n        var isCreate=");
#nullable restore
#line 17 "Areas\Manage\Views\FlowDefine\ChangeActionEdit.cshtml"
                // The string "1" is written as 1, so (isCreate == 1) in data() is true. mounted,
                // by contrast, tests the raw variable for truthiness.
                Write(ScriptValue(ViewData["isCreate"]));

#line default
#line hidden
#nullable disable
                WriteLiteral(";\r\n        var nameEdit=\"");
#nullable restore
#line 18 "Areas\Manage\Views\FlowDefine\ChangeActionEdit.cshtml"
                 // Write HTML-encodes the value before it is placed inside the quoted JavaScript
                 // string. This differs from popupID and isCreate, which go through ScriptValue.
                 Write(ViewData["name"]);

#line default
#line hidden
#nullable disable
                WriteLiteral("\";\r\n        var hasobj=0;\r\n        var convertType=\"");
#nullable restore
#line 20 "Areas\Manage\Views\FlowDefine\ChangeActionEdit.cshtml"
                     Write(ViewData["convertType"]);

#line default
#line hidden
#nullable disable
                WriteLiteral("\";\r\n        var typepre = \"");
#nullable restore
#line 21 "Areas\Manage\Views\FlowDefine\ChangeActionEdit.cshtml"
                   Write(ViewData["typepre"]);

#line default
#line hidden
#nullable disable
                // These are the parent window's own objects, not copies. Pushing keys into
                // selectedDataProcessKeyArray, or editing formData once it is replaced in mounted,
                // changes state the parent holds.
                WriteLiteral(@""";
        var changeActionEdit = window.parent._changeActionEdit;
        var allchangeAction = window.parent._allchangeAction;
        var allDataProcessList = window.parent._changeActionAllDataProcessList;
        var selectedDataProcessKeyArray = window.parent._changeActionSelectedDataProcessKeyArray;
");
                // isInIframe coerces popupID to a number, so for example "3" is true, while 0, ""
                // and non-numeric values are false. typeData lists the three selectable action
                // types, and formData below defaults to the flow type.
                WriteLiteral(@"
        function isInIframe(){
            return (1*popupID)>0;
        }
var myVue = ManageVue({
    data() {
        return {
            popupID: popupID,
            isCreate: (isCreate == 1),
            allchangeAction: allchangeAction,
            allDataProcessList: allDataProcessList,
            selectedDataProcessKeyArray: selectedDataProcessKeyArray,
            oldFunName: """",
            oldScript: """",
            typeData: [{
                key: ""flow"",
                label: ""码流脚本""
            }, {
                key: ""formula"",
                label: ""公式""
            }, {
                key: ""setvalformula"",
                label: ""赋值公式""
            }],
    ");
                // mounted acts only when the page is framed. It hides the surrounding frame parts
                // and tells the parent it is ready. When editing, it adopts the parent's record
                // and saves funName and script as the baselines that checkSave and scriptChanged
                // compare against.
                WriteLiteral(@"        formData: {
                type: ""flow"",
                funName: """",
                alias: """",
                setName: """",
                script: """",
                formula: """"
            },
            baseactiveTabName: ""id_base_info""
        };
    },
    mounted() {
        var that = this;
        if (isInIframe()) {
            //隐藏框架的上 左 下
            that.hideFrameDiv();
            window.parent.frameReady(popupID, window);

            if (isCreate) {

            } else {
                that.formData = changeActionEdit;
                that.oldFunName = changeActionEdit.funName;
                that.oldScript = changeActionEdit.script;

            }
        }
    },
    computed: {
        typeKey: function () {
            return ""SysSetForm"";
        },
        // 控制显示的内容
        parametersList: function () {
            return function (value) {
                return [];
            }
        },
        isTypeFlow: function () {
  ");
                // findAllDataProcessListByKey does a linear scan and returns the first item whose
                // key matches, or null. scriptChangedGetDataList skips names already selected and
                // pushes the matched item's key. Since that key equals the name, a name repeated
                // in one list is added only once.
                WriteLiteral(@"          var that = this;
            return that.formData.type == ""flow""
        }
    },
    methods: {
                findAllDataProcessListByKey:function(key){
                    var that = this;
                     for(var item of that.allDataProcessList){
                        if(item.key==key){
                             return item;
                        }
                    }
                    return null;
                },
                scriptChangedGetDataList: function (dataList){ 
                    var that = this;
                    for(var item of dataList){
                        var name=item.name;
                        if(that.selectedDataProcessKeyArray.indexOf(name)>=0){
                            continue;
                        }
                        var dataItem=that.findAllDataProcessListByKey(name);
                        if(dataItem&&dataItem.key){
                            that.selectedDataProcessKeyArray.push(dataItem.key);
            ");
                // scriptChangedSetDataList fills funName only when it is empty. It takes the last
                // entry's name, converts it with underScoreToCamelCase and appends ChangeAction.
                // Its callers pass only non-empty lists, so the index is always valid.
                // scriptChanged works only when the text differs from oldScript. It splits the
                // text on the shared separator and continues only when the third part is "flow".
                WriteLiteral(@"            }
                    }
                    console.log(that.selectedDataProcessKeyArray);
                },
            scriptChangedSetDataList: function (dataList){
                  var that = this;
                  if(!that.formData.funName)
                  {
                    var name=dataList[dataList.length-1].name;
                    var fname= zmutil.underScoreToCamelCase(name)+""ChangeAction"";
                    that.formData.funName=fname;
                  }
            },
                scriptChanged: function (val) {
                    var that = this;
                    console.log(val);
                    if (that.oldScript != val) {
                        var splitStr = zmutil.getMethodSplitStr();
                        if (val && val.indexOf(splitStr) >= 0) {
                            var ary = val.split(splitStr);
                            if (ary[2] == ""flow"") {
                                var design = ary[3];
                        ");
                // The fourth part of the split text is posted as DesignConfig, and the response's
                // non-empty get and set lists drive the two helpers above. oldScript is updated at
                // once, before this asynchronous reply comes back.
                WriteLiteral(@"        console.log(design);
                                zmutil.postJson('SysFlowDefine', ""scriptGetSetDatas"", {}, {
                                    DesignConfig: design
                                }, function (rdata) {
                                    console.log(rdata);
                                    if (rdata && rdata.getDataList && rdata.getDataList.length > 0) {
                                        that.scriptChangedGetDataList(rdata.getDataList);
                                    }

                                    if (rdata && rdata.setDataList && rdata.setDataList.length > 0) {
                            that.scriptChangedSetDataList(rdata.setDataList);
                                    }
                                });
                            }
                        }
                        that.oldScript = val;
                    }
                },
                checkSave: function() {
                    var that = this;
           ");
                // Checks run in this order. First the script must not be empty. Then an edit that
                // keeps the old funName returns true straight away and skips every name rule
                // below. Finally the name must be present and longer than three characters, so
                // "abc" fails and "abcd" passes. After that come the key-pattern and reserved-word
                // checks.
                WriteLiteral(@"         
                    var formData = that.formData;
                    if (!formData.script) {
                        that.$message(""变化动作不能为空！"");
                        return false;
                    }
                    var isCreate = that.isCreate;
                    if (!isCreate) {
                        if (formData.funName == that.oldFunName) {
                            //动作名称没有修改
                            return true;
                        }
                    }
                    if (!formData.funName) {
                        that.$message(""动作名称不能为空！"");
                        return false;
                    }
                    if (formData.funName.length<=3) {
                        that.$message(""动作名称太短，需要大于3个字符！"");
                        return false;
                    }
                    if (!zmutil.checkIsKey(formData.funName)) {
                        that.$message(""动作名称不符合要求，需要字母数字下划线的组合！"");
                        return false;
    ");
                // The last check rejects a name that matches any method in the parent's client
                // schema. The data list is read here only to be logged.
                WriteLiteral(@"                }
                    if (zmutil.checkIsKeyWord(formData.funName)) {
                        that.$message(""动作名称不能是系统保留关键字！"");
                        return false;
                    }
                    var clientSchemaData = window.parent.Root.getClientSchemaData();
                    console.log(clientSchemaData);
                    var dataList = clientSchemaData.data;
                    console.log(dataList);
                    var methodList = clientSchemaData.method;
                    console.log(methodList);
                    for (var method of methodList) {
                        if (method.name == formData.funName) {
                                    that.$message(""动作名称不能是已经存在的方法或者事件名称，请修改动作名称！"");
                                    return false;
                        }
                    }
                    return true;
        },
        saveIsOkInner: function() {
            var that = this;
            if (that.checkSave()) {
            ");
                // saveIsOkInner sends the form data and the selected keys to the parent only after
                // checkSave passes, and returns true in that case. window.saveIsOk below exposes
                // this for the parent to call. doRefresh, doClear and typeChanged only log their
                // argument.
                WriteLiteral(@"    var citem = {
                    result: ""ok"",
                    data: {
                        formData:that.formData,
                        selectedDataProcessKeyArray: that.selectedDataProcessKeyArray
                    }
                };
                window.parent.frameReturnData(popupID, citem);
                return true;
            }
            return false;
                },
                doRefresh: function (e) {
                    console.log(e);

                },

                doClear: function (e) {
                    console.log(e);

                },
                typeChanged: function (e) {
                    console.log(e);

        }
    }
});


  window.saveIsOk = function () {
      return myVue.saveIsOkInner();
       };
</script>
<style type=""text/css"">

        .condition_div .el-transfer .el-transfer-panel {
            width:360px;
        }

</style>
");
            });
            // The type selector appears only when the type is not flow. Because new records
            // default to flow, it is hidden unless the type is already something else. Edits in
            // flow-js-editor raise its changed event, and that event drives scriptChanged.
            WriteLiteral("\r\n\r\n\r\n<div class=\"zm-form-wrapper\">\r\n              \r\n <el-form ref=\"formData\" :model=\"formData\"  label-width=\"120px\"  class=\"zm-form\">\r\n\r\n        <el-tabs class=\"zm-nav-tabs\" v-model=\"baseactiveTabName\">\r\n\r\n            <el-tab-pane name=\"id_base_info\" label=\"执行动作\">\r\n        <el-form-item v-if=\"formData.type!=\'flow\'\" class=\"form-group\" label=\"类型\" prop=\"type\">\r\n            <el-select v-model=\'formData.type\' v-on:change=\"typeChanged\" class=\"zm-form-select-control\">\r\n                <el-option v-for=\"item in typeData\" :value=\"item.key\" :key=\"item.key\" :label=\"item.label\"></el-option>\r\n            </el-select>\r\n             </el-form-item>\r\n                    <el-form-item class=\"form-group\" label=\"变化动作\" prop=\"script\">\r\n                        <flow-js-editor sname=\"变化动作\" id=\'id_script\' v-model=\"formData.script\" v-on:changed=\"scriptChanged\" class=\'script-edit zm-form-script-control \' v-bind:parameters=\"parametersList(\'script\')\" v-bind:typekey=\"typeKey\" subkey=\"changeActionScript\"></flow-js-editor>\r\n                    </el-form-item>\r\n");
            // The second tab's refresh and clear buttons follow the same non-flow condition as the
            // type selector.
            WriteLiteral(@"                <el-form-item class=""form-group"" label=""动作名称"" prop=""funName"">
             <el-input v-model=""formData.funName"" id=""id_funName"" placeholder=""动作英文名称，必须输入"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>
                <el-form-item class=""form-group"" label=""动作说明"" prop=""alias"">
            <el-input v-model=""formData.alias"" id=""id_alias"" placeholder=""动作中文注释说明，可空""  type=""text"" class=""zm-form-input-control"" />
        </el-form-item>
            </el-tab-pane>
            <el-tab-pane name=""id_base_change"" label=""数据变化"">
                <el-form-item class=""form-group"" v-if=""formData.type!='flow'"" label-width=""0"" prop=""hasobjbtns"">
                    <el-button v-on:click=""doRefresh"" type=""text"" size=""small"">刷新</el-button>
                    <el-button v-on:click=""doClear"" type=""text"" size=""small"">清空</el-button>
                </el-form-item>
                <el-form-item class=""form-group"" label-width=""0"" prop=""selectedDataProcessKeyArray");
            // The transfer uses allDataProcessList as its source and binds its selection to
            // selectedDataProcessKeyArray, which is the same array scriptChangedGetDataList pushes
            // into.
            WriteLiteral(@""">
                    <div class=""condition_div"">
                        <el-transfer v-model=""selectedDataProcessKeyArray"" :data=""allDataProcessList"" :titles=""['待选择的', '选中的数据处理']""></el-transfer>
                    </div>
                </el-form-item>

            </el-tab-pane>

        </el-tabs>
 </el-form>
    
    </div>
");
        }
        #pragma warning restore 1998
        /// <summary>
        /// ScriptValue uses the invariant culture, so output does not depend on server locale. An
        /// integer text stays bare, so "42" becomes 42. A finite float is written in round-trip
        /// form, so "3.5" becomes 3.5. Anything else, including "NaN", "1e400" or null, becomes a
        /// JSON-quoted string. Null becomes an empty string first.
        /// </summary>
        private object ScriptValue(object value)
        {
            // Both parsing and formatting use this culture, so a value like "3.5" is never read
            // with a comma decimal separator.
            var culture = global::System.Globalization.CultureInfo.InvariantCulture;
            var text = Convert.ToString(value, culture);
            // NumberStyles.Integer allows signs and surrounding spaces but no decimal point or
            // exponent. That means "-7" stays numeric, while "1e3" falls through to the float
            // check.
            if (long.TryParse(text, global::System.Globalization.NumberStyles.Integer, culture, out var whole))
            {
                return whole.ToString(culture);
            }
            // The IsFinite check sends overflow such as "1e400", which parses to infinity, to the
            // JSON branch instead of writing a value JavaScript cannot take.
            if (double.TryParse(text, global::System.Globalization.NumberStyles.Float, culture, out var number) && double.IsFinite(number))
            {
                return number.ToString("R", culture);
            }
            // The ?? keeps Serialize from being given null, so the result is always a quoted
            // string literal.
            return Json.Serialize(text ?? string.Empty);
        }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        /// <summary>
        /// The injected JSON helper is what ScriptValue uses to quote non-numeric values.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<dynamic> Html { get; private set; }
        /// <summary>
        /// This holds the partial view name for the first partial tag in the Scripts section. It is
        /// shared by all instances because it is static and never changes.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/ScriptEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// This holds the partial view name for the second partial tag, which is rendered after the
        /// ScriptEditor partial.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/FlowEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
    }
}
#pragma warning restore 1591
