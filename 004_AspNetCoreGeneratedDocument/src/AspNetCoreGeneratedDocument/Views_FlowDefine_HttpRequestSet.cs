/*
 * Renders the settings page for one HTTP request step of a flow definition as a Razor page whose
 * body is a Vue form and whose Scripts section carries the page logic. ExecuteAsync sets the
 * title, menu key and layout, writes the form markup for the body, and registers the Scripts
 * section. That section pulls in five shared partial views through PartialTagHelper, copies
 * popupID, isCreate, rowIndex, isConnector and level from ViewData into script variables, and
 * builds a Vue instance around formData. When popupID is positive, the page loads its starting
 * data from the parent window and hands the edited formData back through window.saveIsOk.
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
#line 2 "D:\源代码管理\非插件类模块\逻辑引擎\WebStartNet\Views\_ViewImports.cshtml"
using QuanoTec.WebStart;

#line default
#line hidden
#nullable disable
    using global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers;
#nullable restore
#line 1 "D:\源代码管理\非插件类模块\逻辑引擎\WebStartNet\Views\FlowDefine\HttpRequestSet.cshtml"
using QuanoTec.WebStart.Helpers;

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "D:\源代码管理\非插件类模块\逻辑引擎\WebStartNet\Views\FlowDefine\HttpRequestSet.cshtml"
using QuanoTec.Util;

#line default
#line hidden
#nullable disable

    /// <summary>
    /// The identifier attribute is how the Razor runtime matches this page class to the view path,
    /// so a controller returning this view by name reaches ExecuteAsync below; the model is dynamic
    /// and is never read here, because all input arrives through ViewData.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/FlowDefine/HttpRequestSet.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_FlowDefine_HttpRequestSet : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #line hidden
        #pragma warning disable 0169
        private string __tagHelperStringValueBuffer;
        #pragma warning restore 0169
        /// <summary>
        /// Holds the context of the tag currently being processed; Begin replaces it for each
        /// partial tag and End restores the enclosing one, so it is only meaningful between a
        /// matching Begin and End pair.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        /// <summary>
        /// One runner serves all five partial tags in turn; it is created with the page instance
        /// and runs whatever tag helpers have been added to the current execution context.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        /// <summary>
        /// Backing store for the lazily built scope manager below; it stays null until the Scripts
        /// section first touches a tag.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// Built on first use and then reused, so every Begin and End pair in this page goes
        /// through one manager and nested writing scopes stay balanced.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                if (__backed__tagHelperScopeManager == null)
                {
                    // The manager gets the page's own StartTagHelperWritingScope and
                    // EndTagHelperWritingScope, so output produced while a tag runs is buffered in
                    // a separate scope instead of going straight to the response.
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        /// <summary>
        /// One field is reused for all five partial tags; each use assigns a fresh instance from
        /// CreateTagHelper, so no Name or ViewData carries over from the previous tag.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper;
        /// <summary>
        /// The five static attributes hold the partial view names, resolved relative to this view's
        /// folder; their order of use below (ScriptEditor, RightValueEditor, KeyRightValueEditor,
        /// FlowEditor, FixFlowEditor) is the order their output appears in the Scripts section,
        /// ahead of the page's own script block.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/ScriptEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/RightValueEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_2 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/KeyRightValueEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_3 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/FlowEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_4 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/FixFlowEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        #line hidden
        /// <summary>
        /// These injected properties are filled in by the page activator before ExecuteAsync runs;
        /// the default! initializers only satisfy nullable analysis and are overwritten at
        /// activation.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        /// <summary>
        /// Html is the helper the body relies on for Raw output and for the ElSelect and
        /// ElNumSelect calls that write the select controls.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; } = default!;
        #pragma warning disable 1998
        /// <summary>
        /// Runs once per request, top to bottom: it sets ViewData and Layout, registers the Scripts
        /// section as a deferred callback, then writes the body markup; the layout executes
        /// afterwards and renders both the body and the section.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line 9 "D:\源代码管理\非插件类模块\逻辑引擎\WebStartNet\Views\FlowDefine\HttpRequestSet.cshtml"
  
    // Title and MenuKey are left in ViewData for the layout to read; the page itself never uses
    // them again.
    ViewData["Title"] = "Http请求";
    ViewData["MenuKey"] = "CustomFonts";
    // The layout path is relative to this view's folder; because a layout is set, everything this
    // method writes becomes the body that the layout places, not a complete document.
    Layout = "../Shared/_Manage.cshtml";
    // The as-cast gives null when CultureTag is missing or not a string, so reading it cannot
    // throw.
    string CultureTag = ViewData["CultureTag"] as string;

#line default
#line hidden
#nullable disable
#nullable restore
#line 6 "D:\源代码管理\非插件类模块\逻辑引擎\WebStartNet\Views\FlowDefine\HttpRequestSet.cshtml"
  


#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n");
            // The lambda passed to DefineSection does not run here; it runs only when the layout
            // renders the Scripts section, which is after the body markup from the end of this
            // method has already been produced.
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n\r\n    ");
                // Starts a self-closing partial tag with an empty child-content delegate; the
                // string argument is a per-tag unique identifier used by the runtime and is not
                // read anywhere else here.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "9d863e3d97e50a551410da39aa15dc74a1519b67c29b7f71f1fb0aa1f6210d8c6162", async() => {
                }
                );
                // A new PartialTagHelper is created and registered with the context before its
                // properties are set, so the runner sees it when RunAsync is called.
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
                // The helper gets its view name from the static attribute, and the same attribute
                // is recorded on the context so the tag's attribute list matches what the helper
                // was given.
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_0.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
                // Passing the page's own ViewData lets the partial see the same entries this page
                // sets, such as Title and the popup values the controller placed there.
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;
                __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                // RunAsync lets the partial helper render the named view into the tag's output;
                // that output has to exist before the next steps test and write it.
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                // Only when no helper has set the content does the child content get rendered,
                // which for this self-closing tag is empty.
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                // Writing the output and then calling End, in that order, emits the partial's
                // markup into the section and restores the outer execution context; swapping them
                // would write against the wrong scope.
                Write(__tagHelperExecutionContext.Output);
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("\r\n    ");
                // Second partial tag, same sequence as above, rendering the RightValueEditor
                // partial.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "9d863e3d97e50a551410da39aa15dc74a1519b67c29b7f71f1fb0aa1f6210d8c7832", async() => {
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
                WriteLiteral("\r\n    ");
                // Third partial tag, rendering the KeyRightValueEditor partial; the
                // key-right-value-table elements in the body appear to depend on what this partial
                // registers, since nothing else on the page defines them.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "9d863e3d97e50a551410da39aa15dc74a1519b67c29b7f71f1fb0aa1f6210d8c9502", async() => {
                }
                );
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_2.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_2);
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;
                __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("\r\n    ");
                // Fourth partial tag, rendering the FlowEditor partial.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "9d863e3d97e50a551410da39aa15dc74a1519b67c29b7f71f1fb0aa1f6210d8c11172", async() => {
                }
                );
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_3.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_3);
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;
                __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("\r\n    ");
                // Fifth partial tag, rendering the FixFlowEditor partial that precedes the
                // fix-flow-editor element used on the script flow tab.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "9d863e3d97e50a551410da39aa15dc74a1519b67c29b7f71f1fb0aa1f6210d8c12843", async() => {
                }
                );
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_4.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_4);
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;
                __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                // Opens the page script; the next five writes place ViewData values directly after
                // the equals signs, so each entry must render as a valid JavaScript value, for
                // example popupID 5 gives var popupID=5;.
                WriteLiteral("\r\n    <script type=\"text/javascript\">\r\n        var popupID=");
#nullable restore
#line 24 "D:\源代码管理\非插件类模块\逻辑引擎\WebStartNet\Views\FlowDefine\HttpRequestSet.cshtml"
               // popupID identifies this page to the parent window; every call back to the parent
               // (frameReady, frameReturnData) passes it.
               Write(ViewData["popupID"]);

#line default
#line hidden
#nullable disable
                WriteLiteral(";\r\n        var isCreate=");
#nullable restore
#line 25 "D:\源代码管理\非插件类模块\逻辑引擎\WebStartNet\Views\FlowDefine\HttpRequestSet.cshtml"
                 // isCreate is expected to be 1 for a new step; the script compares it with ==1 in
                 // data and also tests !isCreate in mounted, so 0 means load existing data.
                 Write(ViewData["isCreate"]);

#line default
#line hidden
#nullable disable
                WriteLiteral(";\r\n        var rowIndex=");
#nullable restore
#line 26 "D:\源代码管理\非插件类模块\逻辑引擎\WebStartNet\Views\FlowDefine\HttpRequestSet.cshtml"
                 // rowIndex is copied into the Vue data unchanged; nothing in this page's script
                 // uses it beyond that.
                 Write(ViewData["rowIndex"]);

#line default
#line hidden
#nullable disable
                WriteLiteral(";\r\n        var isConnector = ");
#nullable restore
#line 27 "D:\源代码管理\非插件类模块\逻辑引擎\WebStartNet\Views\FlowDefine\HttpRequestSet.cshtml"
                     // isConnector switches connector-only features; with value 1 the auth tab,
                     // the public auth option, the async callback field and the script flow tab
                     // become available.
                     Write(ViewData["isConnector"]);

#line default
#line hidden
#nullable disable
                WriteLiteral(";\r\n        var level = ");
#nullable restore
#line 28 "D:\源代码管理\非插件类模块\逻辑引擎\WebStartNet\Views\FlowDefine\HttpRequestSet.cshtml"
                // level is the dialog nesting depth; below 1 the page counts as a root request,
                // and doEditAuthObj opens its child dialog at level plus one.
                Write(ViewData["level"]);

#line default
#line hidden
#nullable disable
                // isInIframe multiplies by 1 to coerce popupID to a number, so 3 or "3" give true
                // and 0 gives false; sres.myVue keeps the Vue instance reachable for
                // window.saveIsOk at the end of the script.
                WriteLiteral(";\r\n\r\n        function isInIframe(){\r\n            return (1*popupID)>0;\r\n        }\r\n        var sres={};\r\n        sres.myVue = ManageVue({\r\n  data() {\r\n       return {\r\n          popupID:popupID,\r\n                    isConnector: isConnector,\r\n                    level: level,\r\n                    rightValueTypeOptions: ");
#nullable restore
#line 44 "D:\源代码管理\非插件类模块\逻辑引擎\WebStartNet\Views\FlowDefine\HttpRequestSet.cshtml"
                                     // The pick list is written through Html.Raw, so the helper's
                                     // text lands unencoded in the script and must already be a
                                     // valid JavaScript expression; the rightValueTypes computed
                                     // property filters this list before the tables see it.
                                     Write(Html.Raw(HtmlHelperExt.GetDataValueLabelList(Html, PickListUtil.Sys_RightValueType)));

#line default
#line hidden
#nullable disable
                WriteLiteral(",\r\n                    positionTypeOptions: ");
#nullable restore
#line 45 "D:\源代码管理\非插件类模块\逻辑引擎\WebStartNet\Views\FlowDefine\HttpRequestSet.cshtml"
                                   // Position type options go to every key-right-value table,
                                   // though only the heads table turns positions on.
                                   Write(Html.Raw(HtmlHelperExt.GetDataValueLabelList(Html, PickListUtil.Sys_HttpPositionType)));

#line default
#line hidden
#nullable disable
                // These are the defaults for a new step; when an existing step is loaded in
                // mounted, the whole formData object is replaced by the parsed JSON, so any field
                // missing from the saved JSON is not restored from these defaults.
                WriteLiteral(@",
          rowIndex:rowIndex,
          isCreate:(isCreate==1),
          activeTabName :""id_base"",
                    authList:[],
                    allFunKeys: [],
                    connectorData:{},
                    scriptType: 'script',
				                 listNodeConfig: {},
                  formData:{
                        method:""get"",
                        useBaseUrl:0,
                        url:"""",
                        bodyType:""none"",
                        querys: [],
                        heads: [],
                        paths: [],
                        posts: [],
                        authType: ""none"",
                        authKey: """",
                        authObj:{},
                        querysType: 0,
                        querysScript: """",
                        postsType: 0,
                        postsScript: """",
						authBeginScript: {
                                              ");
                // The five script slots each start as an object holding an empty scriptString; the
                // fix flow edit nodes read and write these objects by field name, so the field
                // names here must match the names passed to setCommonFixFlowEditNode.
                WriteLiteral(@"                                    scriptString:""""
                                        },
						authEndScript: {
                                                      scriptString:""""
                                        },
						requestBeginScript: {
                                                      scriptString:""""
                                        },
						requestCenterScript: {
                                                      scriptString:""""
                                        },
						requestEndScript: {
                                                      scriptString:""""
                                        },
                                                //请求同异步类型  空或者sync为同步  async异步  all同时支持
                                                   asyncType: '',
                                                   //同时支持同步和异步的判断条件
                                                      asyncCondition: '',
                  ");
                // mounted runs initFormData, then, inside a frame, asks the parent for frontData:
                // formData is parsed from JSON only when not creating, authList and connectorData
                // are copied when present, and scriptType is taken as given, so a missing value
                // makes isZmScript true. For js scripts the function keys are fetched
                // asynchronously, so the preurl select stays empty until that reply arrives.
                // initFixFlow runs last, after any loaded data is in place, and it runs even
                // outside a frame.
                WriteLiteral(@"                                                     //异步上下文
                                                                 asyncContext : '',
                                                                         //异步回调
                                                                            asyncCallBack: '',
                                                                                    //异步数据处理脚本
                                                                                               asyncDealDataScript: {
                                                      scriptString:""""
                                        },
                       
         }
       };
  },
mounted(){ 
            var that = this;
            that.initFormData();
            if(isInIframe())
            {
                //隐藏框架的上 左 下
                that.hideFrameDiv();
                    var frontData=window.parent.frameReady(popupID, window);
                    console.log(""frontData"");
                    console.log(frontData);
                    if (frontData)
                    {
                        if ((!isCreate)  && frontData.formData) {
                            that.formData = JSON.parse(frontData.formData);
                        }
                        if( frontData.authList){
                            that.authList = frontData.authList;
                        }
                        if (that.isConnector == 1 && frontData.connectorData) {
                            that.connectorData = frontData.connectorData;
                        }
                        that.scriptType = frontData.scriptType;
                        if (that.scriptType == ""js"") {
                            zmutil.getJson(""SysFlowDefine"", ""getAllFunKeys"", {}, function (obj) {
                                console.log(""getAllFunKeys"");
                                console.log(obj);
                                that.allFunKeys = obj.list;
                            });
                        }
                    }
            }
                               that.initFixFlow();
},
    computed: {
             inConnector:function(){
                            var that = this;
                             if (that.isConnector==1) {
                                return true;
                            }
                            return false;
             },
                      notInConnector:function(){
                         return !that.inConnector;
                    },
        isJs:function(){
                    var that = this;
                    if (that.scriptType==""js"") {
                        return true;
                    }
                    return false;
        },
                isZmScript: function () {
                    var that = this;
                    if (that.scriptType != ""js"") {
                        return true;
                    }
                    return false;
                },
                         //非子请求
                isRootZmScript: function () {
                      var that = this;
                      return that.isZmScript&&that.level<1;
                },
                       //非同步请求
                        asyncTypeContainAsync: function () {
                             var that = this;
                            return that.isZmScript&&(that.formData.asyncType==""all""||that.formData.asyncType==""async"");
                        },

                hasBaseUrl:function(){
                    var that = this;
                    if (that.connectorData && that.connectorData.UseBaseUrl == 1) {
                        return true;
                    }
                    return false;
                },
                rightValueTypes: function () {
                    var that = this;
                    var list = [];
                    var rightValueTypeOptions = that.rightValueTypeOptions;
                    for (var item of rightValueTypeOptions) {
                        if (item.value != ""varNew"" && item.value != ""varProp"") {
                            list.push(item);
                        }
                    }
                    return list;
                },
                authTypeOptions: function () {
                    var that = this;
                    var list = [];
                    list.push({
                        value: ""none"",
                        label: ""无"",
                    });
                    list.push({
                        value: ""private"",
                        label: ""私有鉴权"",
                    });
                    if (that.isConnector ==1) {
                        list.push({
                            value: ""public"",
                            label: ""共有鉴权"",
                        });
                    }
                    return list;
                },
                authListOptions:function(){
                    var that = this;
                    var list = [];
                    var authList=that.authList;
                    if (authList && authList.length>0){
                        for (var item of authList){
                            list.push({
                                value: item.name,
                                label: item.name,
                            });
                        }
                    }
                    return list;
                },
       
 },
    methods: {
                 initFixFlow :function () {
                            var that = this;
                            var fixFlowType=""request"";
                                    var nodeConfig = fixFlowCreateStartNode(""请求开始"", ""请求开始"");

                                       var requestBeginScript = that.setCommonFixFlowEditNode(nodeConfig, ""请求准备"", ""请求准备"", ""requestBeginScript"", ""requestBeginScript"");

                                       var requestAfterSearchDatanode = fixFlowAddChildPointNode(requestBeginScript, ""请求前的处理"", ""处理url地址参数等"");

                                       var requestCenterScript  = that.setCommonFixFlowEditNode(requestAfterSearchDatanode, ""请求前"", ""请求前"", ""requestCenterScript"", ""requestCenterScript"");


                                                                                   var requestAfterrequestCenterScript = fixFlowAddChildPointNode(requestCenterScript, ""请求的处理"", ""处理请求头等"");

                                                                                       var authBeginScript  = that.setCommonFixFlowEditNode(requestAfterrequestCenterScript, ""鉴权前"", ""鉴权前"", ""authBeginScript"", ""authBeginScript"");

                                                                                    var requestAfterauthBeginScript = fixFlowAddChildPointNode(authBeginScript, ""鉴权请求"", ""鉴权请求的处理"");

                                                                                               var authEndScript  = that.setCommonFixFlowEditNode(requestAfterauthBeginScript, ""鉴权后"", ""鉴权后"", ""authEndScript"", ""authEndScript"");

                                                                            var requestAfterauthEndScript = fixFlowAddChildPointNode(authEndScript, ""系统请求处理"", ""系统请求处理"");

                                                                  var sysListCorenode = fixFlowAddChildSysNode(requestAfterauthEndScript, ""支持异步判定"", ""支持异步判定"");

                                  //满足条件或始终执行
                                   var createnode = fixFlowCreateBranchNode(""异步或者同时支持"", ""异步或者同时支持"");
                                  var asyncDealDataScript = that.setCommonFixFlowEditNode(createnode, ""异步数据处理"", ""异步数据处理"", ""asyncDealDataScript"", ""asyncDealDataScript"");

                                   //不满足条件
                                    var updatenode = fixFlowCreateBranchNode(""非异步"", ""非异步"");
                                   var sysupdatenode = fixFlowAddChildSysNode(updatenode, ""跳过处理"", ""跳过处理"");
                                    var conditionNodes = [];
                                    conditionNodes.push(createnode);
                                    conditionNodes.push(updatenode);
                                  var conditionNode = fixFlowAddChildConditionNode(sysListCorenode, ""判断请求异步条件"", ""判断请求异步条件"", conditionNodes);

                                    var requestAfterSearchDatanode = fixFlowAddChildPointNode(conditionNode, ""执行请求动作"", ""执行请求动作"");
                                     var requestEndScript = that.setCommonFixFlowEditNode(requestAfterSearchDatanode, ""请求后"", ""请求后"", ""requestEndScript"", ""requestEndScript"");

                                    var sysfinishnode = fixFlowAddChildSysNode(requestEndScript, ""请求完成"", ""请求完成"");

                            console.log(nodeConfig);
                            that.listNodeConfig = nodeConfig;

                        },
                        setCommonFixFlowEditNode : function (parentNode, nodeName, nodeNote, field, fixFlowType) {
                            var that = this;
                            var curnode = fixFlowAddChildEditNode(parentNode, nodeName, nodeNote, field);
                            curnode.getParamsConfig = function (paramItem) {
                                  var typeKey=that.typeKey;
                                   var parameterList =[{
                                                name: ""requestConfigMain"",
                                                note: ""请求参数 包括请求头部 请求体 和 cookie等相关信息"",
                                                type: ""ZmHash""
                                            }
                                            ];
                                paramItem.scriptType = ""script"";
                                var content=flowScriptDataToSplitStr(that.formData[field]);
                                console.log(content);
                                paramItem.content =content;
                                paramItem.parameters =parameterList;
                                paramItem.typekey = typeKey;
                                paramItem.subkey = field;
                                paramItem.cuskey = fixFlowType;
                            };
                            curnode.setResultValue = function (content) {
                                var scriptData=splitStrToFlowScriptData(content);
                                                 console.log(scriptData);
                                        Vue.set(that.formData, field, scriptData);
                            };
                            return curnode;
                        },
                findOrCreatePaths: function (nitem) {
                    var that = this;
                    for (var item of that.formData.paths) {
                        if (item.key == nitem){
                            return item;
                        }
                    }
                    //没有找到 重新创建
                    var newItem = {
                        key: nitem,
                        title: nitem,
                        note: """",
                        ptype: ""none"",
                        rtype: ""str"",
                        rval: """",
                        rprop: """",
                        rpackage: """",
                        ntype: """",
                    };
                    return newItem;
                },
                urlChanged:function(newVal){
                    var that = this;
                    var list = [];
                    if (newVal)
                    {
                       var regPaths = /\{\{(.+?)\}\}/gi; // 匹配大括号/花括号正则
                        var matchs = newVal.match(regPaths);
                        
                        console.log(matchs);
                        if (matchs){
                            for(var item of matchs){
                                var nitem= item.substr(2, item.length-4);
                                var pathItem = that.findOrCreatePaths(nitem);
                                list.push(pathItem);
                            }
                        }
                      console.log(list);
                     }
                    that.formData.paths = list;

                },
        checkSave: function() {
            var that = this;
            if (!that.formData.url) { 
                that.$message(""没有选择表/视图！"");
                return false;
            }
           if(that.asyncTypeContainAsync){
               if (!that.formData.asyncContext) {
                        that.$message(""需要指定异步上下文变量！"");
                        return false;
                    }


              if (that.inConnector&&!that.formData.asyncCallBack) {
                   that.$message(""需要指定异步回调函数！"");
                   return false;
             }
                    
           }
         if(that.isRootZmScript&&that.formData.asyncType=='all'){
                               if (!that.formData.asyncCondition) {
                                        that.$message(""需要指定是否异步变量！"");
                                return false;
                            }

                   }
                   
            return true;
        },
        saveIsOkInner: function() {
            var that = this;
            if (that.checkSave()) {
                var citem = {
                    result: ""ok"",
                    data: that.formData,
                };
                        window.parent.frameReturnData(popupID, citem);
                return true;
            }
            return false;
        },
                doEditAuthObj:function(){
                    var that = this;
                    console.log(""httpRequestAuth"");
                    var isCreate=0;
                    if ((!that.formData.authObj) || JSON.stringify(that.formData.authObj) == ""{}"")
                    {
                        isCreate=1;
                    }
                    var newLevel = that.level + 1;
                    var showDialogFun = that.isConnector ? window.parent.rootShowDialogWinByLevel : window.parent.Root.showDialogWinByLevel;
                    showDialogFun(newLevel,""httpRequestAuth"", {
                        isConnector: that.isConnector,
                        level: newLevel,
                        rowIndex: 0,
                        isCreate: isCreate
                    }, function (calldata) {
                        console.log(""callback................"");
                        console.log(calldata);
                        that.formData.authObj = calldata.data;
                    }, { formData: JSON.stringify(that.formData.authObj) });
        },
        initFormData: function() { 
            var that = this;
                }, 
             
    }
});


  window.saveIsOk = function () {
      return sres.myVue.saveIsOkInner();
       };
</script>
<style type=""text/css"">
    .icons_container{
          display:flex;
            flex-direction:row;
            flex-wrap:wrap;
    }
    .cur_select_fun{
        display:flex;
        flex-direction:row;
    }
    .device_mobi  .cur_select_fun{
        flex-direction:column;
    }

    .cur_select_fun_right{
         display:flex;
        flex-direction:column;
    }

</style>
");

            }
            );
            // This markup is the page body; the Vue instance from the Scripts section mounts onto
            // it, and activeTabName starts at id_base, so the base tab is the one open first.
            WriteLiteral("\r\n\r\n\r\n<div class=\"zm-form-wrapper\">\r\n     \r\n    <el-form ref=\"formData\" :model=\"formData\"  label-width=\"120px\"  class=\"zm-form\">\r\n<el-tabs class=\"zm-nav-tabs\" v-model=\"activeTabName\">\r\n    \r\n  <el-tab-pane  name=\"id_base\" label=\"基本\">\r\n\r\n                <el-form-item class=\"form-group\" v-if=\"hasBaseUrl\" label=\"使用baseUrl\" prop=\"useBaseUrl\">\r\n                    ");
#nullable restore
#line 299 "D:\源代码管理\非插件类模块\逻辑引擎\WebStartNet\Views\FlowDefine\HttpRequestSet.cshtml"
               // useBaseUrl is shown only when hasBaseUrl is true, meaning
               // connectorData.UseBaseUrl is 1, which in turn happens only in a connector whose
               // parent supplied that data.
               Write(Html.ElNumSelect("id_useBaseUrl", PickListUtil.Sys_YesNo, "formData.useBaseUrl", null, null, ""));

#line default
#line hidden
#nullable disable
            // The page select appears only for js scripts and lists allFunKeys; the URL label and
            // tooltip switch between "action" for js and "Url" otherwise, and the input's change
            // event calls urlChanged to rebuild the path parameters from its placeholders.
            WriteLiteral(@"
                </el-form-item>

                <el-form-item v-if=""isJs"" class=""form-group"" label=""页面"" prop=""preurl"">
                    <el-select v-model=""formData.preurl"" id=""id_preurl"" class=""zm-form-select-control"" placeholder=""请选择"">
                        <el-option v-for=""item in allFunKeys""
                                   :key=""item.value""
                                   :label=""item.label""
                                   :value=""item.value"">
                        </el-option>
                    </el-select>
                </el-form-item>

<el-form-item class=""form-group""   label=""Url""  prop=""url"">
                    <template slot=""label"">
                        <span v-if=""isJs"">
                            动作
                            <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                                <i class=""el-icon-question""></i>
                                <div slot=""content"">
                                    <p>请求的动作</p>
                                </div>
                            </el-tooltip>
                        </span>
                        <span v-else>
                            Url
                            <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                                <i class=""el-icon-question""></i>
                                <div slot=""content"">
                                    <p>http请求的Url地址，参数用双大括号包裹</p>
                                </div>
                            </el-tooltip>
                        </span>
                    </template>
                    <el-input v-model=""formData.url"" id=""id_url"" type=""text"" class=""zm-form-input-control"" v-on:change=""urlChanged"" />
                </el-form-item>
                <el-form-item class=""form-group""  label=""请求方法"" prop=""method"">
                    ");
#nullable restore
#line 335 "D:\源代码管理\非插件类模块\逻辑引擎\WebStartNet\Views\FlowDefine\HttpRequestSet.cshtml"
               // The method select drives the body tab further down, which is shown only while
               // formData.method is exactly 'post'.
               Write(Html.ElSelect("id_method", PickListUtil.Sys_HttpMethod, "formData.method", null, null, false, ""));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" v-if=\"isRootZmScript\" label=\"同步异步\" prop=\"asyncType\">\r\n                    ");
#nullable restore
#line 338 "D:\源代码管理\非插件类模块\逻辑引擎\WebStartNet\Views\FlowDefine\HttpRequestSet.cshtml"
               // The sync or async select appears only under isRootZmScript; nested requests
               // (level 1 and up) and js scripts keep whatever asyncType they already have.
               Write(Html.ElSelect("id_asyncType", PickListUtil.Sys_HttpAsyncType, "formData.asyncType", null, null, false, ""));

#line default
#line hidden
#nullable disable
            // These three inputs use the same visibility conditions that checkSave uses to require
            // them, so a field is never required while it is hidden: asyncCondition for a root
            // script with asyncType all, asyncContext when asyncTypeContainAsync, and
            // asyncCallBack only in a connector.
            WriteLiteral(@"
                </el-form-item>
                <el-form-item class=""form-group"" v-if=""isRootZmScript&&formData.asyncType=='all'"" label=""是否异步变量"" prop=""asyncCondition"">
                    <el-input v-model=""formData.asyncCondition"" id=""id_asyncCondition"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />
                </el-form-item>
                <el-form-item class=""form-group"" v-if=""asyncTypeContainAsync"" label=""异步上下文变量"" prop=""asyncContext"">
                    <el-input v-model=""formData.asyncContext"" id=""id_asyncContext"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />
                </el-form-item>
                <el-form-item class=""form-group"" v-if=""inConnector&&asyncTypeContainAsync"" label=""异步回调函数"" prop=""asyncCallBack"">
                    <el-input v-model=""formData.asyncCallBack"" id=""id_asyncCallBack"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />
                </el-form-item>
</el-tab-pane>

<el-tab-pane  name=""id_query""    label=""Url查询参数"">
                <el-form-item class=""form-group"" label=""参数类型"" prop=""querysType"">
                    ");
#nullable restore
#line 349 "D:\源代码管理\非插件类模块\逻辑引擎\WebStartNet\Views\FlowDefine\HttpRequestSet.cshtml"
               // The query parameter type is numeric; value 2 swaps in a single variable input for
               // querysScript, while the querys table below stays visible for any type.
               Write(Html.ElNumSelect("id_querysType", PickListUtil.Sys_HttpQuerysPostParamType, "formData.querysType", null, null, ""));

#line default
#line hidden
#nullable disable
            // The querys table edits formData.querys in place through its data-list binding, with
            // positions turned off; the heads tab that follows exists only for non-js scripts.
            WriteLiteral(@"
                </el-form-item>
                <el-form-item class=""form-group"" v-if=""formData.querysType==2"" label=""参数变量"" prop=""querysScript"">
                    <el-input v-model=""formData.querysScript"" id=""id_querysScript"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>

                <el-form-item class=""form-group"" label-width=""0"" prop=""querys"">
    <div class=""query_div"">

                        <key-right-value-table ref=""refQuerys"" :data-list=""formData.querys"" :right-value-types=""rightValueTypes"" :has-position=""false"" :position-types=""positionTypeOptions"" />
            </div> 
</el-form-item>



</el-tab-pane>

            <el-tab-pane name=""id_head"" v-if=""isZmScript"" label=""Http请求头"">
                <el-form-item class=""form-group"" label-width=""0"" prop=""HttpHead"">
                    <div class=""post_div"">
                        <key-right-value-table ref=""refHeads"" :data-list=""formData.heads"" :right-value-types=""rightValueTypes"" :has-position=" );
            // This literal continues the has-position attribute cut off at the end of the previous
            // literal; the two writes join into one attribute, so nothing may be written between
            // them. Only the heads table turns positions on.
            WriteLiteral(@"""true"" :position-types=""positionTypeOptions"" />
                    </div>
                </el-form-item>
            </el-tab-pane>


            <el-tab-pane name=""id_body"" v-if=""formData.method=='post'"" label=""Http请求体"">
                <el-form-item class=""form-group"" label=""提交数据类型"" prop=""bodyType"">
                    ");
#nullable restore
#line 386 "D:\源代码管理\非插件类模块\逻辑引擎\WebStartNet\Views\FlowDefine\HttpRequestSet.cshtml"
               // The body tab, with the body type, parameter type and posts table, exists only
               // while the method is 'post'; switching the method away hides the tab but keeps
               // posts and bodyType in formData.
               Write(Html.ElSelect("id_bodyType", PickListUtil.Sys_HttpPostType, "formData.bodyType", null, null, false, ""));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"参数类型\" prop=\"postsType\">\r\n                    ");
#nullable restore
#line 389 "D:\源代码管理\非插件类模块\逻辑引擎\WebStartNet\Views\FlowDefine\HttpRequestSet.cshtml"
               // As with queries, a posts type of 2 shows the postsScript variable input alongside
               // the posts table.
               Write(Html.ElNumSelect("id_postsType", PickListUtil.Sys_HttpQuerysPostParamType, "formData.postsType", null, null, ""));

#line default
#line hidden
#nullable disable
            // The path tab's table is read-only in practice: hidbtns hides its buttons and its
            // rows come from urlChanged, as the empty-text explains; that empty-text string
            // carries on into the next literal.
            WriteLiteral(@"
                </el-form-item>
                <el-form-item class=""form-group"" v-if=""formData.postsType==2"" label=""参数变量"" prop=""postsScript"">
                    <el-input v-model=""formData.postsScript"" id=""id_postsScript"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>
                <el-form-item class=""form-group"" label-width=""0"" prop=""HttpBody"">
                    <div class=""post_div"">
                        <key-right-value-table ref=""refPosts"" :data-list=""formData.posts"" :right-value-types=""rightValueTypes"" :has-position=""false"" :position-types=""positionTypeOptions"" />
                    </div>
                </el-form-item>
</el-tab-pane>

            <el-tab-pane name=""id_path"" v-if=""isZmScript"" label=""路径参数"">
                <el-form-item class=""form-group"" label-width=""0"" prop=""PathParams"">
                    <div class=""post_div"">
                        <key-right-value-table ref=""refPaths"" :data-list=""formData.paths"" empty-text=""从URL路径中自动解析，例如：h");
            // Completes the empty-text string split across the previous literal. The auth tab
            // below needs a connector, a non-js script and level below 1; its auth type options
            // come from authTypeOptions, so public appears only in a connector.
            WriteLiteral(@"ttps://www.test.com/{ {id} },id即为路径参数"" :hidbtns=""true"" :right-value-types=""rightValueTypes"" :has-position=""false"" :position-types=""positionTypeOptions"" />
                    </div>
                </el-form-item>
            </el-tab-pane>


            <el-tab-pane name=""id_auth"" v-if=""inConnector&&isZmScript&&level<1"" label=""鉴权"">
                <el-form-item class=""form-group"" label=""鉴权引用类型"" prop=""authType"">
                    <el-select v-model=""formData.authType"" id=""id_authType"" class=""zm-form-select-control"" placeholder=""请选择"" >
                        <el-option v-for=""item in authTypeOptions""
                                   :key=""item.value""
                                   :label=""item.label""
                                   :value=""item.value"">
                        </el-option>
                    </el-select>
                </el-form-item>
                <el-form-item v-if=""formData.authType=='public'"" class=""form-group"" label=""选择共有鉴权"" prop=""authKey"">
                    <el-select v-model=""formData.authKey"" i");
            // Continues the id attribute split across the previous literal. A public auth type
            // picks an authKey from authListOptions, while a private one opens the nested auth
            // dialog through doEditAuthObj instead of editing inline.
            WriteLiteral(@"d=""id_authKey"" class=""zm-form-select-control"" placeholder=""请选择"">
                        <el-option v-for=""item in authListOptions""
                                   :key=""item.value""
                                   :label=""item.label""
                                   :value=""item.value"">
                        </el-option>
                    </el-select>
                </el-form-item>
                <el-form-item v-if=""formData.authType=='private'"" class=""form-group"" label=""编辑私有鉴权"" prop=""authObj"">
                    <el-button class=""btn  do-cancel"" v-on:click=""doEditAuthObj"">
                        编辑
                    </el-button>
                </el-form-item>
            </el-tab-pane>
            <el-tab-pane name=""id_script"" v-if=""inConnector"" label=""脚本流程"">
                <fix-flow-editor :value=""listNodeConfig""></fix-flow-editor>
            </el-tab-pane>
            <el-tab-pane v-if=""notSupportFieldShow"" name=""id_script_bak");
            // Continues the name attribute cut off in the previous literal. The script flow tab
            // shows the fixed pipeline from listNodeConfig only in a connector, and the script tab
            // that follows is shown only while notSupportFieldShow is truthy.
            WriteLiteral("\" label=\"脚本\">\r\n\r\n                 <el-form-item class=\"form-group\" label=\"准备请求:\" prop=\"requestBeginScript\">\r\n                    <script-editor id=\'id_requestBeginScript\' v-model=\"formData.requestBeginScript\" class=\'script-edit zm-form-script-control \'></script-editor>\r\n                </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" label=\"请求前:\" prop=\"requestCenterScript\">\r\n                    <script-editor id=\'id_requestCenterScript\' v-model=\"formData.requestCenterScript\" class=\'script-edit zm-form-script-control \'></script-editor>\r\n                </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" v-if=\"asyncTypeContainAsync\" label=\"异步数据处理:\" prop=\"asyncDealDataScript\">\r\n                    <script-editor id=\'id_asyncDealDataScript\' v-model=\"formData.asyncDealDataScript\" class=\'script-edit zm-form-script-control \'></script-editor>\r\n                </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" label=\"请求后:\" prop=\"requestEndScript\">\r\n                   ");
            // The auth script editors in this tab, like the auth tab itself, appear only for
            // non-js scripts; each editor binds with v-model to the same formData script objects
            // that the fix flow edit nodes read and replace.
            WriteLiteral(@" <script-editor id='id_requestEndScript' v-model=""formData.requestEndScript"" class='script-edit zm-form-script-control '></script-editor>
                </el-form-item>

                <el-form-item v-if=""isZmScript"" class=""form-group"" label=""鉴权前:"" prop=""authBeginScript"">
                    <script-editor id='id_authBeginScript' v-model=""formData.authBeginScript"" class='script-edit zm-form-script-control '></script-editor>
                </el-form-item>
                <el-form-item v-if=""isZmScript"" class=""form-group"" label=""鉴权后:"" prop=""authEndScript"">
                    <script-editor id='id_authEndScript' v-model=""formData.authEndScript"" class='script-edit zm-form-script-control '></script-editor>
                </el-form-item>
            </el-tab-pane>
</el-tabs>

    </el-form>
    
</div>



    
");
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
