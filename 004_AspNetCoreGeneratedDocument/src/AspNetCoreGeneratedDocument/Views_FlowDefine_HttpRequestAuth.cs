/*
 * Renders a page for editing the HTTP authentication settings of a flow step. ExecuteAsync sets
 * the page's ViewData and layout, registers a "Scripts" section, and then writes the form markup.
 * The section holds five shared partial views and an inline script that builds a Vue instance with
 * default formData; the markup binds to that instance through v-model, v-show and event names.
 * When the page sits in a frame, it exchanges data with the parent window: it loads existing
 * settings on mount and returns formData on save.
 */
namespace AspNetCoreGeneratedDocument
{
    #line hidden
    using System;
    using System.Net.Http;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc.Localization;
    #nullable restore
using QuanoTec.WebStart;

#line default
#line hidden
using QuanoTec.WebStart.Helpers;

#line default
#line hidden
using QuanoTec.Toolkit;

#line default
#line hidden

#line default
#line hidden

#line default
#line hidden

#line default
#line hidden

#line default
#line hidden

#line default
#line hidden
using QuanoTec.Util;

#line default
#line hidden

#line default
#line hidden

#line default
#line hidden
using Newtonsoft.Json;

#line default
#line hidden
    // The runtime finds this page class by the view path given in this identifier, so the path has
    // to match the .cshtml location under Views.
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/FlowDefine/HttpRequestAuth.cshtml")]
    #nullable restore
    internal sealed class Views_FlowDefine_HttpRequestAuth : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    #nullable disable
    {
        /// <summary>
        /// Holds the context of the tag being rendered. Each Begin call replaces it and each End
        /// call restores the enclosing one, so it is only meaningful between a matching Begin/End
        /// pair.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        /// <summary>
        /// One runner is shared by all five partial tags in the Scripts section; each call runs
        /// only the helpers added to the context passed in.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private string __tagHelperStringValueBuffer;
        /// <summary>
        /// Stays null until the first access through __tagHelperScopeManager, which creates it on
        /// demand.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// Lazily builds the scope manager on first use and passes it the page's
        /// StartTagHelperWritingScope/EndTagHelperWritingScope, so tag helper content is buffered
        /// through the page's own writer stack instead of going straight to the response.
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
        /// A single field is reused for every partial tag. Each tag assigns a fresh instance from
        /// CreateTagHelper, so after rendering the field only refers to the last partial created.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper;
        #line hidden
        /// <summary>
        /// Static readonly attributes carry the partial view names, one per partial tag, and are
        /// shared by every render of this page. The "../Shared/" prefix is resolved relative to
        /// this view's folder.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/ScriptEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/RightValueEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_2 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/KeyRightValueEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_3 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/FlowEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_4 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/FixFlowEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        #line hidden
        #pragma warning disable 1998
        /// <summary>
        /// The order matters. ViewData and Layout are set first, and then DefineSection only
        /// registers the Scripts delegate. The body markup comes last. The section content is
        /// therefore written where the layout renders the section, not at its position in this
        /// method.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // These keys go into the same ViewData that is handed to each partial below, so the
            // partials can read them as well.
            ViewData["Title"] = "Http鉴权";
            ViewData["MenuKey"] = "CustomFonts";
            
  
    // The layout path is relative to this view's folder, and the layout wraps whatever this method
    // writes to the body.
    Layout = "../Shared/_Manage.cshtml";
            
            #line default
            #line hidden
            
   var cultureTag = ViewData["CultureTag"] as string;

#line default
#line hidden
            WriteLiteral("\r\n");
            // The delegate runs only when the layout renders the "Scripts" section. If the layout
            // never renders it, none of the partials or the inline script are emitted.
            DefineSection("Scripts", async() => {
                WriteLiteral(@"

    ");
                // Opens a scope for a self-closing partial tag. The empty async lambda is its
                // child content, because a self-closing tag has none. The string argument is an
                // opaque unique id for this tag occurrence.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "ff7999e688e8c50aa41e94e415bb666fe63785191ca9b75ee070a64f5f3c34aa6168", async() => {
                }
                );
                // A new PartialTagHelper is created for each tag so that its Name and ViewData do
                // not carry over from the previous partial.
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
                // The Name taken from the static attribute selects which shared partial is
                // rendered; this first one uses __tagHelperAttribute_0.
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_0.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
                // The page's own ViewData is passed through, so the partial sees popupID,
                // isCreate, Title and the other keys set on this page.
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;
                __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                // Running the helpers lets the PartialTagHelper render the named view into the
                // context's Output.
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                // If no helper replaced the output content, the child content is used instead; for
                // these self-closing tags that content is empty.
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                // End pops back to the enclosing context, and a new Begin is required before the
                // next tag can use the context again.
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("\r\n    ");
                // Repeats the same Begin, create, run and End sequence for the partial named by
                // __tagHelperAttribute_1.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "ff7999e688e8c50aa41e94e415bb666fe63785191ca9b75ee070a64f5f3c34aa7839", async() => {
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
                // Same sequence for the partial named by __tagHelperAttribute_2.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "ff7999e688e8c50aa41e94e415bb666fe63785191ca9b75ee070a64f5f3c34aa9510", async() => {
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
                // Same sequence for the partial named by __tagHelperAttribute_3.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "ff7999e688e8c50aa41e94e415bb666fe63785191ca9b75ee070a64f5f3c34aa11181", async() => {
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
                // Same sequence for the partial named by __tagHelperAttribute_4, which is the last
                // partial written before the inline script.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "ff7999e688e8c50aa41e94e415bb666fe63785191ca9b75ee070a64f5f3c34aa12853", async() => {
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
                // The ViewData values below are written unquoted straight after the "=" signs, so
                // they become JavaScript literals and must be numbers or other bare tokens for the
                // script to parse. For example, a popupID of 3 yields "var popupID=3;".
                WriteLiteral("\r\n    <script type=\"text/javascript\">\r\n        var popupID=");
#nullable restore
               // Write HTML-encodes the value before it is placed into the script text.
               Write(ViewData["popupID"]);

#line default
#line hidden
#nullable disable
                WriteLiteral(";\r\n        var isCreate=");
#nullable restore
                // On the client, isCreate is compared with 1 in data(). A value of 1 marks a new
                // entry, and any falsy value lets mounted load existing form data from the parent.
                Write(ViewData["isCreate"]);

#line default
#line hidden
#nullable disable
                WriteLiteral(";\r\n        var rowIndex=");
#nullable restore
                Write(ViewData["rowIndex"]);

#line default
#line hidden
#nullable disable
                WriteLiteral(";\r\n        var isConnector = ");
#nullable restore
                    // isConnector decides which parent-window dialog function doEditRequestObj
                    // calls when it opens the request editor.
                    Write(ViewData["isConnector"]);

#line default
#line hidden
#nullable disable
                WriteLiteral(";\r\n        var level = ");
#nullable restore
               // level is the current dialog depth. doEditRequestObj opens its child dialog at
               // level + 1, so a page at level 2 opens the request editor at level 3.
               Write(ViewData["level"]);

#line default
#line hidden
#nullable disable
                // isInIframe multiplies popupID by 1 to coerce it to a number, so only a positive
                // id counts as framed. For example, popupID 5 gives true, while 0 gives false; an
                // empty or non-numeric value coerces to 0 or NaN and also gives false.
                WriteLiteral(@";
        function isInIframe(){
            return (1*popupID)>0;
        }
        var sres={};
        sres.myVue = ManageVue({
  data() {
       return {
          popupID:popupID,
          rowIndex:rowIndex,
                    isConnector: isConnector,
                    level: level,
          rightValueTypeOptions: ");
#nullable restore
                            // Html.Raw emits the option list unencoded as a JavaScript literal.
                            // The rightValueTypes computed property then copies every item except
                            // those whose value is "varNew" or "varProp". That filtered list, not
                            // the full one, is what each key-right-value editor receives.
                            Write(Html.Raw(HtmlHelperExt.GetDataValueLabelList(Html, PickListUtil.Sys_RightValueType)));

#line default
#line hidden
#nullable disable
                WriteLiteral(",\r\n                    positionTypeOptions: ");
#nullable restore
                                    // The position type list is passed to every key-right-value
                                    // editor and to the custom parameter table as their
                                    // position-types.
                                    Write(Html.Raw(HtmlHelperExt.GetDataValueLabelList(Html, PickListUtil.Sys_HttpPositionType)));

#line default
#line hidden
#nullable disable
                // data() holds the blank defaults: authType "none", three key/value field objects
                // with the same shape, empty cusParams and requestObj, five script objects with an
                // empty scriptString, and conditionType "none". When framed, mounted hides the
                // surrounding frame parts and asks window.parent.frameReady for the existing data.
                // For an edit, it replaces formData with JSON.parse of frontData.formData, so the
                // stored object must carry every field the markup binds. initFixFlow then runs
                // after the possible replacement, so its nodes see the loaded data.
                WriteLiteral(@",
          isCreate:(isCreate==1),
          activeTabName :""id_base"",
             typeKey: 'SysFlowDefine',
                       listNodeConfig: {},
          formData:{
                        authType: ""none"",
                        tokenField: {
                            key: """",
                            title: """",
                            ptype: ""none"",
                            rtype: ""str"",
                            rval: """",
                            rprop: """",
                            rpackage: """",
                            ntype: """",
                        },
                        keyField: {
                            key: """",
                            title:"""",
                            ptype: ""none"",
                            rtype: ""str"",
                            rval: """",
                            rprop: """",
                            rpackage: """",
                            ntype: """",
                        },
" +
                    "                        pwdField: {\r\n                            key: \"\",\r\n                            title: \"\",\r\n                            ptype: \"none\",\r\n                            rtype: \"str\",\r\n                            rval: \"\",\r\n                            rprop: \"\",\r\n                            rpackage: \"\",\r\n                            ntype: \"\",\r\n                        },\r\n                        cusParams: [],\r\n                        requestType: \"none\",\r\n                        requestObj: {},\r\n                        authBeginScript:{\r\n                                      scriptString:\"\"\r\n                        },\r\n                                authEndScript: {\r\n                                              scriptString:\"\"\r\n                                },\r\n                                requestBeginScript: {\r\n                                              scriptString:\"\"\r\n                                },\r\n                                requestEndScript: {\r\n                                      " +
                    "        scriptString:\"\"\r\n                                },\r\n                                // 鉴权条件类型 all 始终鉴权 condition 满足条件鉴权\r\n                         conditionType: \"none\",\r\n                                 //条件表达式\r\n                          conditionExpress: \'\',\r\n                                  // 设置信息前 设置token和参数等信息前面\r\n                                 requestBeforeSetScript:{\r\n                                              scriptString:\"\"\r\n                                },\r\n                    }\r\n       };\r\n  },\r\nmounted(){ \r\n            var that = this;\r\n            that.initFormData();\r\n            if(isInIframe())\r\n            {\r\n                //隐藏框架的上 左 下\r\n                that.hideFrameDiv();\r\n                    var frontData = window.parent.frameReady(popupID, window);\r\n                    console.log(\"frontData-----------------------------------------\");\r\n                    console.log(frontData);\r\n                    if ((!isCreate) && frontData && frontData.formData) {\r\n      " +
                    @"                  console.log(""formData-----------------------------------------"");
                                            console.log(frontData.formData);
                        that.formData = JSON.parse( frontData.formData);
                        console.log(that.formData);
                    }
            }
        that.initFixFlow();
},
    computed: {
            conditionTypeIsCondition: function () {
                            var that = this;
                       return that.formData.conditionType==""condition"";
                        },
                rightValueTypes: function () {
                    var that = this;
                    var list=[];
                    var rightValueTypeOptions = that.rightValueTypeOptions;
                    for (var item of rightValueTypeOptions){
                        if (item.value != ""varNew"" && item.value != ""varProp"") {
                            list.push(item);
                        }
                    }
                    return list;
                },
                keyPwdFieldShow: function () {
                    var that = this;
                    //  ""none"", ""basicAuth"", ""apiKey"" ,""token"",""oauth2
                    return that.formData.authType == ""basicAuth"";
                },
                tokenFieldShow: function ()" +
                    @" {
                    var that = this;
                    //  ""none"", ""basicAuth"", ""apiKey"" ,""token"",""oauth2
                    return that.formData.authType == ""apiKey"" || that.formData.authType == ""token"" || that.formData.authType == ""oauth2"";
                },
                tokenFieldLabel: function () {
                    var that = this;
                    if (that.formData.authType == ""apiKey""){
                        return ""api key"";
                    }
                    else if (that.formData.authType == ""oauth2"") {
                        return ""oauth2的token"";
                    }
                    
                    return ""Token设置"";
                }
 },
    methods: {
                initFixFlow :function () {
                    var that = this;
                    var fixFlowType=""auth"";
                            var nodeConfig = fixFlowCreateStartNode(""鉴权开始"", ""鉴权开始"");

                          var authBeginScript = that.setCommonFixFlowEditNode(nodeConfig, ""鉴权前"", ""鉴权前"", ""authBeginScript"", ""authBeginScript"");

                          var sysListCorenode = fixFlowAddChildSysNode(authBeginScript, ""鉴权条件判定"", ""鉴权条件判定"");

                          //满足条件或始终执行
                          var createnode = fixFlowCreateBranchNode(""满足条件或始终执行"", ""满足条件或始终执行"");
                          var requestBeginScript = that.setCommonFixFlowEditNode(createnode, ""鉴权请求前"", ""鉴权请求前"", ""requestBeginScript"", ""requestBeginScript"");
                          var syscreatenode = fixFlowAddChildSysNode(requestBeginScript, ""执行鉴权请求"", ""执行鉴权请求如果存在的话"");
                         var requestEndScript = that.setCommonFixFlowEditNode(syscreatenode, ""鉴权请求后"", ""鉴权请求后"", ""request" +
                    "EndScript\", \"requestEndScript\");\r\n\r\n                           //不满足条件\r\n                            var updatenode = fixFlowCreateBranchNode(\"不满足条件\", \"不满足条件\");\r\n                            var sysupdatenode = fixFlowAddChildSysNode(updatenode, \"跳过鉴权请求\", \"跳过不执行鉴权请求\");\r\n                            var conditionNodes = [];\r\n                            conditionNodes.push(createnode);\r\n                            conditionNodes.push(updatenode);\r\n                  var conditionNode = fixFlowAddChildConditionNode(sysListCorenode, \"判断鉴权执行条件\", \"判断鉴权执行条件\", conditionNodes);\r\n\r\n                   var requestBeforeSetScript = that.setCommonFixFlowEditNode(conditionNode, \"设置信息前\", \"设置参数相关信息前\", \"requestBeforeSetScript\", \"requestBeforeSetScript\");\r\n\r\n                  var requestAfterSearchDatanode = fixFlowAddChildPointNode(requestBeforeSetScript, \"鉴权方式处理\", \"根据鉴权方式设置鉴权参数到网络请求对象\");\r\n\r\n                 var authEndScript = that.setCommonFixFlowEditNode(requestAfterSearchDatanode, \"鉴权后\", \"鉴权后\", \"authEndScript\", \"authEndScript\"" +
                    ");\r\n\r\n                    var sysfinishnode = fixFlowAddChildSysNode(authEndScript, \"鉴权完成\", \"鉴权完成\");\r\n\r\n                    console.log(nodeConfig);\r\n                    that.listNodeConfig = nodeConfig;\r\n\r\n                },\r\n                setCommonFixFlowEditNode : function (parentNode, nodeName, nodeNote, field, fixFlowType) {\r\n                    var that = this;\r\n                    var curnode = fixFlowAddChildEditNode(parentNode, nodeName, nodeNote, field);\r\n                    curnode.getParamsConfig = function (paramItem) {\r\n                          var typeKey=that.typeKey;\r\n                           var parameterList =[{\r\n                                        name: \"requestConfigMain\",\r\n                                        note: \"请求参数 包括请求头部 请求体 和 cookie等相关信息\",\r\n                                        type: \"ZmHash\"\r\n                                    }\r\n                                    ];\r\n                        paramItem.scriptType = \"script\";\r\n                        var content=fl" +
                    "owScriptDataToSplitStr(that.formData[field]);\r\n                        console.log(content);\r\n                        paramItem.content =content;\r\n                        paramItem.parameters =parameterList;\r\n                        paramItem.typekey = typeKey;\r\n                        paramItem.subkey = field;\r\n                        paramItem.cuskey = fixFlowType;\r\n                    };\r\n                    curnode.setResultValue = function (content) {\r\n                        var scriptData=splitStrToFlowScriptData(content);\r\n                                         console.log(scriptData);\r\n                                Vue.set(that.formData, field, scriptData);\r\n                    };\r\n                    return curnode;\r\n                },\r\n                doEditRequestObj: function (val) {\r\n                    var that = this;\r\n                    console.log(\"httpRequestSet\");\r\n                    var isCreate = 0;\r\n                    if ((!that.formData.requestObj)||JSON.stringify(that.formData." +
                    "requestObj) == \"{}\") {\r\n                        isCreate = 1;\r\n                    }\r\n\r\n                    var newLevel = that.level + 1;\r\n                    var showDialogFun = that.isConnector ? window.parent.rootShowDialogWinByLevel : window.parent.Root.showDialogWinByLevel;\r\n                    showDialogFun(newLevel, \"httpRequestSet\", {\r\n                        isConnector: that.isConnector,\r\n                        level: newLevel,\r\n                        rowIndex: 0,\r\n                        isCreate: isCreate\r\n                    }, function (calldata) {\r\n                        console.log(\"callback................\");\r\n                        console.log(calldata);\r\n                        that.formData.requestObj = calldata.data;\r\n                    }, { formData: JSON.stringify(that.formData.requestObj) });\r\n\r\n                },\r\n                authTypeChanged: function (val) {\r\n                    var that = this;\r\n                    var formData = that.formData;\r\n                    if (val" +
                    " == \"basicAuth\") {\r\n                        formData.keyField.key=\"account\";\r\n                        formData.pwdField.key = \"password\";\r\n                    }\r\n                    else if (val == \"apiKey\" || val == \"token\" || val == \"oauth2\") {\r\n                        formData.tokenField.ptype = \"query\";\r\n                        if (val == \"apiKey\")\r\n                        {\r\n                            formData.tokenField.key = \"key\";\r\n                        }\r\n                        else if (val == \"token\") {\r\n                            formData.tokenField.key = \"token\";\r\n                        }\r\n                        else if (val == \"oauth2\") {\r\n                            formData.tokenField.key = \"access_token\";\r\n                        }\r\n                        \r\n                    }\r\n                    else\r\n                    {\r\n                    }\r\n                    return true;\r\n                },\r\n        checkSave: function() {\r\n                     var that = this;\r\n           " +
                    "           if(that.conditionTypeIsCondition&&(!that.formData.conditionExpress)){\r\n                                that.$message(\"当选择满足下方条件才鉴权时，鉴权条件表达式不能为空！\");\r\n                            return false;\r\n                      }\r\n                    // that.$refs.refCusParams.checkDataSave(\"自定义参数\");\r\n            return true;\r\n        },\r\n        saveIsOkInner: function() {\r\n            var that = this;\r\n            if (that.checkSave()) {\r\n                var citem = {\r\n                    result: \"ok\",\r\n                    data: that.formData,\r\n                };\r\n                window.parent.frameReturnData(popupID, citem);\r\n                return true;\r\n            }\r\n            return false;\r\n        }\r\n        ,\r\n       \r\n        initFormData: function() { \r\n            var that = this;\r\n                    var data = that.formData;\r\n                },\r\n    }\r\n});\r\n\r\n\r\n  window.saveIsOk = function () {\r\n      return sres.myVue.saveIsOkInner();\r\n       };\r\n" +
                    @"</script>
<style type=""text/css"">

</style>
");
            }
            );
            // Opens the form wrapper, the el-form bound to formData, the tabs whose active tab
            // follows activeTabName (defaulting to id_base), and the first tab. These tags are
            // closed only in the later literals, so the nesting must stay balanced across all of
            // them.
            WriteLiteral("\r\n\r\n\r\n<div class=\"zm-form-wrapper\">\r\n     \r\n    <el-form ref=\"formData\" :model=\"formData\"  label-width=\"120px\"  class=\"zm-form\">\r\n<el-tabs class=\"zm-nav-tabs\" v-model=\"activeTabName\">\r\n    \r\n  <el-tab-pane  name=\"id_base\" label=\"基本\">\r\n\r\n                <el-form-item class=\"form-group\" label=\"鉴权方式\" prop=\"authType\">\r\n                    ");
#nullable restore
               // Changing the selection calls authTypeChanged, which overwrites the field keys
               // with defaults. basicAuth sets the account/password keys, while apiKey, token and
               // oauth2 set tokenField.ptype to "query" and its key to "key", "token" or
               // "access_token". Any other value leaves the fields untouched. Switching type
               // therefore discards keys the user typed for the previous type.
               Write(Html.ElSelect("id_authType", PickListUtil.Sys_HttpAuthType, "formData.authType", "", "authTypeChanged", false));

#line default
#line hidden
#nullable disable
            // Only basicAuth shows the account and password rows, while apiKey, token and oauth2
            // show the token row, labelled "api key", an oauth2 label or the generic token label.
            // The edit button calls doEditRequestObj, which opens the request editor as a new
            // entry when requestObj is missing or serializes to "{}". It passes the current
            // requestObj as JSON and stores the callback's calldata.data back into requestObj.
            WriteLiteral("\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" v-show=\"tokenFieldShow\"  :label=\"tokenFieldLabel\"  prop=\"tokenField\">\r\n                    <key-right-value :field=\"formData.tokenField\" :has-position=\"true\" :position-types=\"positionTypeOptions\"  :right-value-types=\"rightValueTypes\" id=\"id_tokenField\" />\r\n                </el-form-item>\r\n                  <el-form-item class=\"form-group\" v-show=\"keyPwdFieldShow\"  label=\"账号\"   prop=\"keyField\">\r\n                    <key-right-value :field=\"formData.keyField\"  :position-types=\"positionTypeOptions\"  :right-value-types=\"rightValueTypes\" id=\"id_keyField\" />\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" v-show=\"keyPwdFieldShow\"   label=\"密码\"   prop=\"pwdField\">\r\n                    <key-right-value :field=\"formData.pwdField\"  :position-types=\"positionTypeOptions\" :right-value-types=\"rightValueTypes\" id=\"id_pwdField\" />\r\n                </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" label=\"鉴权请求\" prop=\"authObj\">\r\n    " +
                "                <el-button class=\"btn  do-cancel\" v-on:click=\"doEditRequestObj\">\r\n                        编辑\r\n                    </el-button>\r\n                </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" label=\"自定义参数:\" prop=\"cusParamsLabel\">\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label-width=\"0\" prop=\"cusParams\">\r\n                    <key-right-value-table ref=\"refCusParams\" :data-list=\"formData.cusParams\" :right-value-types=\"rightValueTypes\" :has-position=\"true\" :position-types=\"positionTypeOptions\" />\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"鉴权执行条件\" prop=\"conditionType\">\r\n                    ");
#nullable restore
               // When conditionType is "condition", the expression input appears, and checkSave
               // blocks saving with a message if the expression is empty. saveIsOkInner runs
               // checkSave and, on success, sends { result: "ok", data: formData } to
               // window.parent.frameReturnData under this popupID and returns true. The global
               // window.saveIsOk exposes this to the parent.
               Write(Html.ElSelect("id_conditionType", PickListUtil.Sys_HttpAuthConditionType, "formData.conditionType"));

#line default
#line hidden
#nullable disable
            // listNodeConfig is the tree that initFixFlow builds. The start node leads to the
            // auth-begin script, then a condition check with two branches: one runs the
            // request-begin script, the request and the request-end script, and the other skips
            // the request. After that come the pre-set script, the auth-method handling point, the
            // auth-end script and the finish node. Each script node reads formData[field] through
            // getParamsConfig and writes it back with Vue.set in setResultValue, so the change
            // stays reactive.
            WriteLiteral("\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" v-if=\"conditionTypeIsCondition\" label=\"鉴权条件表达式\" prop=\"conditionExpress\">\r\n                    <el-input v-model=\"formData.conditionExpress\" id=\"id_conditionExpress\" type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n                </el-form-item>\r\n            </el-tab-pane>\r\n            <el-tab-pane name=\"id_script\" label=\"脚本流程\">\r\n                <fix-flow-editor :value=\"listNodeConfig\"></fix-flow-editor>\r\n            </el-tab-pane>\r\n            <el-tab-pane v-if=\"notSupportFieldShow\" name=\"id_script_bak\" label=\"脚本\">\r\n\r\n                <el-form-item class=\"form-group\" label=\"鉴权前:\" prop=\"authBeginScript\">\r\n                    <script-editor id=\'id_authBeginScript\' v-model=\"formData.authBeginScript\" class=\'script-edit zm-form-script-control \'></script-editor>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"鉴权后:\" prop=\"authEndScript\">\r\n                    <script-" +
                "editor id=\'id_authEndScript\' v-model=\"formData.authEndScript\" class=\'script-edit zm-form-script-control \'></script-editor>\r\n                </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" label=\"鉴权请求前:\" prop=\"requestBeginScript\">\r\n                    <script-editor id=\'id_requestBeginScript\' v-model=\"formData.requestBeginScript\" class=\'script-edit zm-form-script-control \'></script-editor>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"鉴权请求后:\" prop=\"requestEndScript\">\r\n                    <script-editor id=\'id_requestEndScript\' v-model=\"formData.requestEndScript\" class=\'script-edit zm-form-script-control \'></script-editor>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"设置信息前:\" prop=\"requestBeforeSetScript\">\r\n                    <script-editor id=\'id_requestBeforeSetScript\' v-model=\"formData.requestBeforeSetScript\" class=\'script-edit zm-form-script-control \'></script-e" +
                "ditor>\r\n                </el-form-item>");
            // Closes the script tab, the tab set, the form and the wrapper that the first body
            // literal opened. The fields on the script tab edit the same five script objects that
            // the flow nodes update.
            WriteLiteral("\r\n            </el-tab-pane>\r\n\r\n</el-tabs>\r\n\r\n    </el-form>\r\n    \r\n</div>\r\n    \r\n");
        }
        #pragma warning restore 1998
        #nullable restore
        /// <summary>
        /// The view activator fills these injected properties before ExecuteAsync runs, so they are
        /// not yet available inside a constructor.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// Html is the helper passed to HtmlHelperExt.GetDataValueLabelList and used for ElSelect
        /// and Raw in the page body and script above.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
