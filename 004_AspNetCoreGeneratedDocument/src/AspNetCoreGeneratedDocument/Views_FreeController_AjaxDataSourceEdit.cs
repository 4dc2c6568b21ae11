/*
 * Renders the edit form for one data-source action inside a management layout. The server side
 * sets the title, menu key and layout, writes five shared editor partials and a script into the
 * "Scripts" section, and writes the Vue form markup into the body. Only a few ViewData values
 * reach the page this way; nearly all behaviour runs in the browser. The script reads the item
 * being edited from globals on window.parent and builds a Vue instance whose formData mirrors that
 * item's fields. Form items show or hide according to ajaxType, methodtype, mtype, convertType,
 * hasCallback and refreshOrLevel. When the parent calls window.saveIsOk, the form is validated and
 * the result is passed back through window.parent.frameReturnData together with the popup id.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Security.Claims;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore;
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Hosting;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Razor.Runtime.TagHelpers;
    using QuanoTec.WebStart;
    using QuanoTec.WebStart.Helpers;
    using QuanoTec.Util;
    #line 2 "E:\\Project\\модель\\MyQuanoTecModel\\WebStart\\Views\\FreeController\\AjaxDataSourceEdit.cshtml"
    
    #line default
    #line hidden
    #nullable restore
    /// <summary>
    /// View page for the path "/Views/FreeController/AjaxDataSourceEdit.cshtml", typed on object
    /// because it reads everything from ViewData and never from a model. The identifier attribute
    /// is what lets the view engine find this class by that path.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/FreeController/AjaxDataSourceEdit.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_FreeController_AjaxDataSourceEdit : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<
#nullable restore
#line 2 "E:\\Project\\модель\\MyQuanoTecModel\\WebStart\\Views\\FreeController\\AjaxDataSourceEdit.cshtml"
object
#line default
#line hidden
#nullable disable
    >
    {
        /// <summary>
        /// Name attribute for the first partial rendered in the Scripts section. The partial tag
        /// helper reads its Name from this attribute's Value, and the same attribute object is
        /// added to the execution context so the output still carries it.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/ScriptEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// Name attribute for the second partial, the parameter editor. The form below uses
        /// param-editor elements for both mothodParams and params.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/ParamEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// Name attribute for the third partial, the flow editor. The form below uses
        /// flow-js-editor elements for segmentFunScript, ajaxScript and convertScript.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_2 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/FlowEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// Name attribute for the fourth partial, the class editor. It is rendered in the same way
        /// as the other four partials.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_3 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/ClassEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// Name attribute for the fifth partial, the data-source editor. The form below uses a
        /// data-source-editor element when ajaxType is "netthrough".
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_4 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/DataSourceEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        #line hidden
        #pragma warning disable 0649
        /// <summary>
        /// The tag helper context that is currently open. Each Begin call on the scope manager
        /// replaces it, and the matching End call restores the outer context.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        #pragma warning restore 0649
        /// <summary>
        /// Runs every tag helper added to the current execution context. One runner instance is
        /// reused for all five partials.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        #pragma warning disable 0169
        /// <summary>
        /// String buffer for tag helper attribute values. Every attribute on this page is either a
        /// static field or ViewData, so the buffer is never filled.
        /// </summary>
        private string __tagHelperStringValueBuffer;
        #pragma warning restore 0169
        /// <summary>
        /// Backing store for the lazily created scope manager. It stays null until the first
        /// partial is rendered.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// Creates the scope manager on first access and returns the same instance after that. This
        /// means a page that never renders the Scripts section never builds one.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                // The null check makes creation happen once for each page instance. Pages are not
                // shared between requests, so no locking is done here.
                if (__backed__tagHelperScopeManager == null)
                {
                    // The manager is given the page's start and end writing-scope methods. This
                    // lets each partial's child content be buffered and not written straight into
                    // the page.
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        /// <summary>
        /// Holds the partial tag helper. A new instance replaces the old one for each of the five
        /// partial elements, and each instance is used only between its own Begin and End.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper;
        #pragma warning disable 1998
        /// <summary>
        /// Sets page-level ViewData and the layout, registers the Scripts section, and then writes
        /// the form body. The section lambda is only registered here. It runs when the layout
        /// renders that section, so the script and partials end up wherever _Manage.cshtml places
        /// them.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line 3 "E:\\Project\\модель\\MyQuanoTecModel\\WebStart\\Views\\FreeController\\AjaxDataSourceEdit.cshtml"
  
    // The title and menu key are read by the layout. MenuKey is a fixed key string and does not
    // depend on this form's data.
    ViewData["Title"] = "数据动作";
    ViewData["MenuKey"] = "CustomFonts";
    // The relative layout path is resolved from this view's folder. It therefore points at the
    // Shared folder next to FreeController.
    Layout = "../Shared/_Manage.cshtml";

#line default
#line hidden
#nullable disable
#nullable restore
#line 9 "E:\\Project\\модель\\MyQuanoTecModel\\WebStart\\Views\\FreeController\\AjaxDataSourceEdit.cshtml"
    // The "as" cast yields null when the CultureTag entry is missing or is not a string, so this
    // line never throws.
    string ctag = ViewData["CultureTag"] as string;

#line default
#line hidden
#nullable disable
            // Everything written inside this lambda goes into the "Scripts" section. The five
            // partials come first and the script comes after them. As a result, whatever the
            // partials put on the page exists before ManageVue is called in the script.
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n     ");
                // Opens a self-closing partial element. The long string is a unique id for this
                // tag helper instance, and the empty lambda means the element has no child
                // content.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "8b9dc8b6d3c5ba99b2877d3e0f41e1f1b085942f0c21d84ef350e1d776cf86e16166", async() => {
                }
                );
                // A fresh tag helper is created for each partial and added to the open context.
                // Without the Add call, RunAsync would not process it.
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
                // The partial to render is taken from the static attribute's Value. The attribute
                // is then recorded on the context so it stays part of the element's attribute
                // list.
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_0.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
                // Passes this page's ViewData to the partial, so the partial sees the same entries
                // this page received, such as popupID or CultureTag.
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;
                __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                // Renders the partial. If the helper did not set its own content,
                // SetOutputContentAsync fills in the (empty) child content before the output is
                // written.
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                // Writes the rendered output at this point in the section. End must follow, or the
                // next Begin would nest inside this partial's context.
                Write(__tagHelperExecutionContext.Output);
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                // The same Begin, create, set Name, set ViewData, run, write and End sequence
                // repeats for the parameter editor partial.
                WriteLiteral("\r\n    ");
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "8b9dc8b6d3c5ba99b2877d3e0f41e1f1b085942f0c21d84ef350e1d776cf86e17843", async() => {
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
                // Same sequence for the flow editor partial. Each partial's output lands in the
                // section in the order the sequences appear.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "8b9dc8b6d3c5ba99b2877d3e0f41e1f1b085942f0c21d84ef350e1d776cf86e19521", async() => {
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
                WriteLiteral("\r\n\r\n    ");
                // Same sequence for the class editor partial.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "8b9dc8b6d3c5ba99b2877d3e0f41e1f1b085942f0c21d84ef350e1d776cf86e111203", async() => {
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
                WriteLiteral("\r\n\r\n    ");
                // Same sequence for the data-source editor partial. This is the last partial
                // before the inline script.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "8b9dc8b6d3c5ba99b2877d3e0f41e1f1b085942f0c21d84ef350e1d776cf86e112886", async() => {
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
                // Starts the inline script. The next three values are written into JavaScript by
                // Write, which HTML-encodes them. popupID and isCreate have no quotes around them,
                // so they must render as number literals. For example, a popupID of 3 becomes "var
                // popupID=3;".
                WriteLiteral(@"
    <script type=""text/javascript"">
        var popupID=");
                // ViewData["popupID"] is the id the parent window uses to tell popups apart. It is
                // passed back in both frameReady and frameReturnData.
                Write(
#nullable restore
#line 14 "E:\Project\модель\MyQuanoTecModel\WebStart\Views\FreeController\AjaxDataSourceEdit.cshtml"
             ViewData["popupID"]

#line default
#line hidden
#nullable disable
                );
                // isCreate is written bare and later compared with ==1, so it has to render as a
                // number. Because == is loose, a value of 1 or "1" both make the Vue data field
                // isCreate true.
                WriteLiteral(";\r\n        var isCreate=");
                Write(
#nullable restore
#line 15 "E:\Project\модель\MyQuanoTecModel\WebStart\Views\FreeController\AjaxDataSourceEdit.cshtml"
              ViewData["isCreate"]

#line default
#line hidden
#nullable disable
                );
                // The name is placed inside double quotes. After HTML encoding, a quote or an
                // angle bracket in the name appears in the script as an entity rather than as the
                // raw character.
                WriteLiteral(";\r\n        var nameEdit=\"");
                Write(
#nullable restore
#line 16 "E:\Project\модель\MyQuanoTecModel\WebStart\Views\FreeController\AjaxDataSourceEdit.cshtml"
                 ViewData["name"]

#line default
#line hidden
#nullable disable
                );
                // Reads editData, dataSourceScript, globalNameSpace and dataSourceTypeKey from
                // window.parent, so the opener must set those globals before this page loads.
                // isInIframe multiplies popupID by 1: popupID 3 gives true, while 0 or an empty
                // value gives false.
                WriteLiteral(@""";
        var editData = window.parent._ajaxDataSourceEditData;

        var dataSourceScript = window.parent._ajaxDataSourceScript;

    
        console.log(""dataSourceScript"");
        console.log(dataSourceScript);


        var globalNameSpace = window.parent._globalNameSpace;


        console.log(""globalNameSpace"");
        console.log(globalNameSpace);

        var dataSourceTypeKey = window.parent._dataSourceTypeKey;
        function isInIframe(){
            return (1*popupID)>0;
        }

var myVue = ManageVue({
  data() {
       return {
          popupID:popupID,
                    dataSourceScript: dataSourceScript,
                    globalNameSpace: globalNameSpace,
                    typeKey:dataSourceTypeKey,
          isCreate:(isCreate==1),
           formData: {
               name: nameEdit,
                        refreshOrLevel: editData.refreshOrLevel,
               controller: editData.controller,
               action: editData.action,
       ");
                // The netMethodId and mtype lines below fill in values for items that have never
                // had them. A missing netMethodId gets a fresh id from window.$guid(), and a
                // missing mtype becomes "responsebody".
                WriteLiteral(@"        ext:editData.ext,
                        type: editData.type,
               ajaxType:editData.ajaxType,
               ajaxScript:editData.ajaxScript,
               url: editData.url,
               convertType:editData.convertType,
               convertScript:editData.convertScript,
                        segmentFunScript: editData.segmentFunScript,
                methodtype : editData.methodtype,
                mothodParams : editData.mothodParams,
                note : editData.note,
               params: editData.params,
                        data: editData.data,
                        hasCallback: editData.hasCallback,
                        callbackName: editData.callbackName,
                        netMethodId: editData.netMethodId ? editData.netMethodId : window.$guid(),
                        mtype: editData.mtype ? editData.mtype : ""responsebody"",
               second: editData.second
           },
                    mtypeData: [ {
                       ");
                // The option lists drive the select elements in the form. mtypeData matches on its
                // "value" field, while convertTypeData, actiontypeData, methodtypeData and
                // ajaxTypeData match on "key". The form's conditions compare formData fields
                // against these key strings.
                WriteLiteral(@" value: 'responsebody',
                        label: '数据请求(Get)动作'
                    }, {
                        value: 'httppost',
                        label: '数据提交(Post)请求'
                    }],
           convertTypeData: [{
               key:""default"",
               label:""默认""
           },{
               key:""custom"",
               label:""自定义""
           },{
               key:""all"",
               label:""全部""
           }],
                    //ajax 自动加载 ,save 保存  delete 删除  one 获取单条 list查询列表 common 默认
                    actiontypeData: [{
                        key: ""common"",
                        label: ""默认""
                    }, {
                        key: ""ajax"",
                        label: ""自动加载""
                    }, {
                        key: ""save"",
                        label: ""数据保存""
                    }, {
                        key: ""delete"",
                        label: ""数据删除""
                    }, {
                        k");
                // ajaxTypeData has three choices. "netthrough" shows the data-source editor.
                // "default" shows controller, action, mtype and params. "custom" shows only the
                // ajaxScript editor.
                WriteLiteral(@"ey: ""one"",
                        label: ""获取单条""
                    }, {
                        key: ""list"",
                        label: ""查询列表""
                    }],

                    methodtypeData: [{
                        key: ""codeSegment"",
                        label: ""内联片段""
                    }, {
                        key: ""fun"",
                        label: ""操作动作函数""
                    }, {
                        key: ""segmentFun"",
                        label: ""内联片段与动作函数""
                    }],
                    ajaxTypeData: [{
                        key: ""netthrough"",
                        label: ""网络穿透动作""
                    }, {
               key:""default"",
               label:""指定请求地址""
           },{
               key:""custom"",
               label:""自定义脚本""
           }],
       };
  },
mounted(){ 
    var that = this;
            if(isInIframe())
            {
                //隐藏框架的上 左 下
                that.hideFrameDiv();
        ");
                // Inside an iframe, the page hides the frame's surrounding parts and then calls
                // frameReady with the popup id and its own window. This happens in mounted, so the
                // parent is told only after the Vue instance and its refs exist. requestUrl treats
                // a controller of "/" as empty to avoid a double slash. For example, controller
                // "/Home", action "List" and ext ".json" give "/Home/List.json", and controller
                // "/" with action "list" and ext "" gives "/list".
                WriteLiteral(@"        window.parent.frameReady(popupID, window);
            }
},
    computed: {
         isDataSave: function() { 
            var that = this;
                    return that.formData.type == ""save"";
        },
        
        requestUrl: function() { 
            var that = this;
            var curl = that.formData.controller;
            if (curl == ""/"") {
                curl = """";
            }
                    return """" + curl + ""/"" + that.formData.action + that.formData.ext;
        },
                formDataMothodParams: {
                    get: function () {
                        var that = this;
                        console.log(""formDatamothodParams get"");
                        console.log(that.formData.mothodParams);
                        var str = """";
                        if (that.formData.mothodParams) {
                            str = JSON.stringify(that.formData.mothodParams);
                        }
                        console.log(str);");
                // formDataMothodParams turns the mothodParams array into a JSON string for the
                // param-editor's v-model. An empty or falsy value reads as "". Writing "" stores
                // [], and any other string goes through JSON.parse, which throws on malformed
                // text.
                WriteLiteral(@"
                        return str;
                    },
                    set: function (str) {
                        var that = this;
                        console.log(""formDatamothodParams set"");
                        console.log(str);
                        if (!str) {
                            that.formData.mothodParams = [];
                        }
                        else {
                            that.formData.mothodParams = JSON.parse(str);
                        }
                    }
                },
                formDataParams: {
                    get: function () {
                        var that = this;
                        console.log(""formDataParams get"");
                        console.log(that.formData.params);
                                var str = """";
                        if(that.formData.params) {
                            str = JSON.stringify(that.formData.params);
                        }
                        cons");
                // formDataParams works the same way for params: it reads back a JSON string and
                // writes through JSON.parse, with an empty string becoming []. paramsString, by
                // contrast, treats params as an object of query pairs.
                WriteLiteral(@"ole.log(str);
                        return str;
                    },
                    set: function (str) {
                        var that = this;
                        console.log(""formDataParams set"");
                        console.log(str);
                        if (!str) {
                            that.formData.params = [];
                        }
                        else {
                            that.formData.params = JSON.parse(str);
                        }
                    }
                },
        paramsString: {
            get: function() {
                var that = this;
                var arr = [];
                for (var prop in that.formData.params) { 
                    arr.push(""""+prop+""=""+that.formData.params[prop])
                }
                return arr.join(""&"");
            },
            set: function(str) {
                var that = this;
                if (!str) { 
                    that.formData.params = {};");
                // paramsString splits on "&" and then on "=", keeping only the first two pieces.
                // For example, "a=1&b" gives {a:"1", b:""}, and "a=1=2" gives {a:"1"}. In
                // checkSave, the checks compare against "" with ==, so only an empty string fails
                // the emptiness test.
                WriteLiteral(@"
                }
                var arr =str.split(""&"");
                var data = {};
                for (var item of arr) { 
                    var keyValue=item.split(""="");
                    data[keyValue[0]] = keyValue.length>1? keyValue[1]:"""";
                }
                that.formData.params = data;
            }
        }
    },
    methods: {
        checkSave: function() {
             var that = this;
            if (that.formData.ajaxType == ""custom"") {
                if (that.formData.ajaxScript == """") {
                    that.$message(""ajax自定义脚本不能为空！"");
                    return false;
                }
            }
            else {
                if (that.formData.name == """") {
                    that.$message(""名称不能为空！"");
                    return false;
                }
                else if (!zmutil.checkIsKey(that.formData.name)) {
                    that.$message(""名称不规范！"");
                    return false;
                }
           ");
                // Save rules. With ajaxType "custom", only ajaxScript must be non-empty, and name,
                // controller and action are not checked. Otherwise name and action must each be
                // non-empty, pass zmutil.checkIsKey and not be a reserved keyword, and controller
                // must be non-empty unless ajaxType is "netthrough". When refreshOrLevel is 1, second must pass checkIsInt and
                // 1*second must be above 0, so "0" or "-5" is refused. The first failing rule
                // shows its message and stops the check.
                WriteLiteral(@"     else if (zmutil.checkIsKeyWordToUnderScore(that.formData.name)) {
                    that.$message(""名称不能是系统保留关键词！"");
                    return false;
                }

                if (that.formData.ajaxType != ""netthrough"" && that.formData.controller == """") {
                    that.$message(""控制器没有选择！"");
                    return false;
                }

                if (that.formData.action == """") {
                    that.$message(""动作不能为空！"");
                    return false;
                }
                else if (!zmutil.checkIsKey(that.formData.action)) {
                    that.$message(""动作不规范！"");
                    return false;
                }
                 else if (zmutil.checkIsKeyWordToUnderScore(that.formData.action)) {
                    that.$message(""动作不能是系统保留关键词！"");
                    return false;
                }
            }
            if (that.formData.refreshOrLevel==1) { 
                if (!zmutil.checkIsInt(that.formData.second)) { 
                 that.$message(""刷新时");
                // saveIsOkInner starts with checkSave. When ajaxType is "netthrough", the editor's
                // checkData must also pass. The editor's saveData then supplies the parameters,
                // which replace formData.params, and the script text, which goes into
                // citem.dataSourceScript. The $refs entry exists only when ajaxType is
                // "netthrough", because that editor is rendered under v-if.
                WriteLiteral(@"间不规范！"");
                return false;
                 }
                if (1 * that.formData.second <= 0) { 
                    that.$message(""刷新时间需要大于0的整数！"");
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
                        };
                if (that.formData.ajaxType == ""netthrough"") {
                    if (!that.$refs.refDataSourceEditor.checkData()) {
                        return false;
                    }
                    var dataSourceEditorData = that.$refs.refDataSourceEditor.saveData();
                    console.log(dataSourceEditorData);
                    that.formData.params = dataSourceEditorData.itemData.parameters;
                    citem.dataSourceScript = dataSourceEditorData.scriptData;
               ");
                // For other ajax types, the dataSourceScript bound to the editor is sent
                // unchanged. url is recomputed from requestUrl just before returning, and a falsy
                // params becomes []. citem.data points at the live formData object, not a copy.
                // saveIsOk is put on window so the parent can call it and receive true or false.
                WriteLiteral(@" }
                else {
                    citem.dataSourceScript = that.dataSourceScript;
                }

                        that.formData.url = that.requestUrl;
                        if (!that.formData.params) {
                            that.formData.params = [];
                        }
                citem.data = that.formData;
             
                window.parent.frameReturnData(popupID, citem);
                return true;
            }
            return false;
        },
        ctypeChanged: function() {

        }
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
     /*
        .ajax-data-source-editor{
            width:90%;
        }
                */

        table.param-table{
             margin-left:0;
             margin-right:0;
        }
");
                // Closes the style block. This is the last content of the Scripts section;
                // everything after it goes into the page body.
                WriteLiteral("</style>\r\n");
            }
            );
            // The body begins with the form bound to formData. Action type, note, name and method
            // type are always shown. Labels are set to 120px.
            WriteLiteral("\r\n<div class=\"zm-form-wrapper\">\r\n        <el-form ref=\"formData\" :model=\"formData\"  label-width=\"120px\"  class=\"zm-form\">\r\n        <el-form-item class=\"form-group\" label=\"动作类型\" prop=\"type\">\r\n            <el-select v-model=\'formData.type\' size=\"mini\" class=\"zm-form-select-control\">\r\n                <el-option v-for=\"item in actiontypeData\" :value=\"item.key\" :key=\"item.key\" :label=\"item.label\"></el-option>\r\n            </el-select>\r\n        </el-form-item>\r\n<el-form-item class=\"form-group\" label=\"注释/中文说明\" prop=\"note\">\r\n            <el-input v-model=\"formData.note\" id=\"id_note\" type=\"text\" size=\"mini\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n </el-form-item>\r\n<el-form-item class=\"form-group\"      label=\"标识/英文名称\"  prop=\"name\">\r\n            <el-input v-model=\"formData.name\" id=\"id_Name\" type=\"text\" size=\"mini\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n</el-form-item>\r\n        <el-form-item class=\"form-group\" label=\"方法类型\" prop=\"methodtype\">\r\n            <el-select size=\"mi");
            // segmentFunScript is shown only when methodtype is "segmentFun". mothodParams is
            // shown for "fun" or "segmentFun" and bound through the formDataMothodParams string
            // property, not the array itself.
            WriteLiteral("ni\" v-model=\'formData.methodtype\' class=\"zm-form-select-control\">\r\n                <el-option v-for=\"item in methodtypeData\" :value=\"item.key\" :key=\"item.key\" :label=\"item.label\"></el-option>\r\n            </el-select>\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" v-if=\"formData.methodtype==\'segmentFun\'\" label=\"函数调用前\" prop=\"segmentFunScript\">\r\n            <flow-js-editor sname=\"函数调用前\" id=\'id_segmentFunScript\' v-model=\"formData.segmentFunScript\" :typekey=\"typeKey\" subkey=\"segmentFunScript\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n        </el-form-item>\r\n        <el-form-item v-if=\"formData.methodtype==\'fun\'||formData.methodtype==\'segmentFun\'\" class=\"form-group\" label=\"方法参数\" prop=\"mothodParams\">\r\n            <param-editor id=\'id_mothodParams\' v-model=\"formDataMothodParams\" :has-param-type=\"false\"\r\n                          :has-param-val-type=\"formData.methodtype==\'codeSegment\'||formData.methodtype==\'segmentFun\'\"\r\n                          :has-param-val=\"formData.meth");
            // The controller item is hidden for "custom" and "netthrough" ajax types. This matches
            // checkSave, which skips the controller check for "netthrough" and skips all name and
            // route checks for "custom".
            WriteLiteral("odtype==\'codeSegment\'||formData.methodtype==\'segmentFun\'\" :has-other=\"false\" param-val-title=\"参数值\"\r\n            class=\'script-edit zm-form-script-control \'></param-editor>\r\n        </el-form-item>\r\n\r\n        <el-form-item  class=\"form-group\"  label=\"动作类型\"  prop=\"ajaxType\">\r\n            <el-select size=\"mini\" v-model=\'formData.ajaxType\' class=\"zm-form-select-control\">\r\n       <el-option v-for=\"item in ajaxTypeData\" :value=\"item.key\" :key=\"item.key\" :label=\"item.label\"></el-option>\r\n  </el-select>\t\t\t\t\r\n</el-form-item>\r\n<el-form-item v-if=\"formData.ajaxType!=\'custom\'&&formData.ajaxType!=\'netthrough\'\" class=\"form-group\" label=\"控制器\" prop=\"controller\">\r\n            ");
            // The controller list comes from ViewData["PlAllControllers"]. The cast to string[,]
            // throws if that entry holds a different type. The helper is given
            // "formData.controller" as the bound field and a mini size attribute.
            Write(Html.ElSelect("id_controller", (string[,])ViewData["PlAllControllers"], "formData.controller", null, null, false, "  size='mini' "));
            // Action and the read-only Url are shown unless ajaxType is "custom". The Url text is
            // the requestUrl computed value, so it updates as controller, action or ext change.
            WriteLiteral("\r\n        </el-form-item>\r\n<el-form-item  v-if=\"formData.ajaxType!=\'custom\'\"  class=\"form-group\"   label=\"动作\"  prop=\"action\">\r\n            <el-input size=\"mini\" v-model=\"formData.action\" id=\"id_action\" type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n</el-form-item>\r\n        <el-form-item v-if=\"formData.ajaxType==\'no\'\" class=\"form-group\" label=\"url后缀\" prop=\"ext\">\r\n            <el-input size=\"mini\" v-model=\"formData.ext\" id=\"id_ext\" type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n</el-form-item> \r\n<el-form-item v-if=\"formData.ajaxType!=\'custom\'\"   class=\"form-group\"   label=\"Url\"  prop=\"requestUrl\">\r\n    <span  class=\"zm-form-input-control\">{{requestUrl}}</span>\r\n</el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"formData.ajaxType!=\'custom\'\" label=\"请求方式\" prop=\"mtype\">\r\n            <el-select size=\"mini\" v-model=\'formData.mtype\' class=\"zm-form-select-control\">\r\n                <el-option v-for=\"item in mtypeData\" :value=\"item.value\" :key=\"item.");
            // Submit data appears only when mtype is "httppost". The params editor appears only
            // for the "default" style, not "custom" or "netthrough", and is bound through
            // formDataParams. ajaxScript appears only for "custom".
            WriteLiteral("value\" :label=\"item.label\"></el-option>\r\n                </el-select>\r\n            </el-form-item>\r\n        <el-form-item class=\"form-group\" v-if=\"formData.ajaxType!=\'custom\'&&formData.mtype==\'httppost\'\" label=\"提交数据\" prop=\"data\">\r\n            <el-input size=\"mini\" v-model=\"formData.data\" id=\"id_data\" type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n        </el-form-item>\r\n\r\n <el-form-item v-if=\"formData.ajaxType!=\'custom\'&&formData.ajaxType!=\'netthrough\'\" class=\"form-group\" label=\"参数\" prop=\"params\">\r\n     <param-editor id=\'id_params\' v-model=\"formDataParams\" :has-param-type=\"true\" :has-param-val-type=\"true\" :has-param-val=\"true\" :has-other=\"false\" param-val-title=\"参数值\" class=\'script-edit zm-form-script-control \'></param-editor>\r\n</el-form-item> \r\n\r\n<el-form-item  class=\"form-group\" v-if=\"formData.ajaxType==\'custom\'\"  label=\"请求脚本\"  prop=\"ajaxScript\">\r\n       <flow-js-editor sname=\"ajax脚本\" id=\'id_ajaxScript\' v-model=\"formData.ajaxScript\" :typekey=\"typeKey\" subkey=\"ajaxScript\" class=\'s");
            // The data-source editor is created only for "netthrough". It is given the method id,
            // request type, current params, the action as function name and the global namespace,
            // and it binds dataSourceScript both ways. The convert type select is always shown.
            WriteLiteral("cript-edit zm-form-script-control \'></flow-js-editor>\r\n</el-form-item>\r\n\r\n\r\n        <data-source-editor v-if=\"formData.ajaxType==\'netthrough\'\" ref=\"refDataSourceEditor\" id=\'id_Dt\'\r\n                            :netid=\"formData.netMethodId\"  :mtype=\"formData.mtype\"\r\n        :default-params=\"formData.params\" :funname=\"formData.action\"\r\n                            v-model=\"dataSourceScript\"  v-bind:typekey=\"typeKey\"  \r\n                            subkey=\"ajaxDataSource\" :nspace=\"globalNameSpace\" class=\'script-edit zm-form-script-control ajax-data-source-editor\'></data-source-editor>\r\n\r\n        <el-form-item  class=\"form-group\"  label=\"数据转换类型\"  prop=\"convertType\">\r\n            <el-select size=\"mini\" v-model=\'formData.convertType\' class=\"zm-form-select-control\">\r\n       <el-option v-for=\"item in convertTypeData\" :value=\"item.key\" :key=\"item.key\" :label=\"item.label\"></el-option>\r\n  </el-select>\t\t\t\t\r\n</el-form-item>\r\n<el-form-item  class=\"form-group\" v-if=\"formData.convertType==\'custom\'||formData.convertType==\'all\'\"");
            // The convertScript editor appears when convertType is "custom" or "all", and never
            // for "default".
            WriteLiteral("  label=\"数据转换\"  prop=\"convertScript\">\r\n     <flow-js-editor sname=\"数据转换\" id=\'id_convertScript\' v-model=\"formData.convertScript\" :typekey=\"typeKey\" subkey=\"convertScript\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n</el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" label=\"是否回调\" prop=\"hasCallback\">\r\n            ");
            // The callback yes/no select is bound to formData.hasCallback. The callback name input
            // appears only when hasCallback == 1, and that loose comparison also accepts the
            // string "1".
            Write(Html.ElNumSelect("id_hasCallback", PickListUtil.Sys_YesNo, "formData.hasCallback", null, null, "  size='mini' "));
            WriteLiteral("\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" v-if=\"formData.hasCallback==1\" label=\"回调名称\" prop=\"callbackName\">\r\n            <el-input size=\"mini\" v-model=\"formData.callbackName\" id=\"id_callbackName\" type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n        </el-form-item>\r\n\r\n\r\n\r\n        <el-form-item  class=\"form-group\"  label=\"定时刷新\"  prop=\"refreshOrLevel\">\r\n            ");
            // The timed refresh yes/no select is bound to refreshOrLevel. The seconds input
            // appears under the same condition of 1 that makes checkSave require a positive
            // integer.
            Write(Html.ElNumSelect("id_refreshOrLevel", PickListUtil.Sys_YesNo, "formData.refreshOrLevel", null, null, "  size='mini' "));
            // Closes the form and its wrapper. The Vue instance created in the Scripts section
            // takes over this markup once ManageVue mounts it.
            WriteLiteral("\r\n        </el-form-item>\r\n\r\n<el-form-item  class=\"form-group\" v-if=\"formData.refreshOrLevel==1\"  label=\"刷新时间(s)\"  prop=\"second\">\r\n            <el-input size=\"mini\" v-model=\"formData.second\" id=\"id_second\" type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n</el-form-item> \r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n    \r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// The RazorInject properties are set by the view activator before ExecuteAsync runs. Their
        /// setters are private, so nothing else on this page assigns them.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        /// <summary>
        /// Html provides the ElSelect and ElNumSelect helpers used for the controller, callback and
        /// refresh selects. It must be injected before the body is written.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<object> Html { get; private set; }
    }
}
#pragma warning restore 1591
