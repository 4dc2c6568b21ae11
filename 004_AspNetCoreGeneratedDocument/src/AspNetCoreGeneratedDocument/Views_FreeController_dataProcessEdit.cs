/*
 * Renders a popup form for editing one data-processing record of a field. The form is built from
 * Element-style tags bound to a Vue instance. ExecuteAsync first sets ViewData entries and the
 * layout, then registers a Scripts section and writes the form body. The Scripts section renders
 * two shared partials and emits a client script that takes the record, popupID and helper
 * functions from window.parent. Dropdowns are filled on the server from pick-list helpers, and
 * several labels are localized through Lang.GetString using the CultureTag view-data value. On
 * save, the client hands the edited object back to the parent window through frameReturnData,
 * keyed by popupID.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Text.Encodings.Web;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    using QuanoTec.Sys.Resources;
    using QuanoTec.Util;
    using QuanoTec.WebStart;
    using QuanoTec.WebStart.Helpers;
    using QuanoTec.WebToolkit;
    using QuanoTec.Sys;
    using global::Microsoft.AspNetCore.Razor.TagHelpers;
    /// <summary>
    /// The Identifier metadata ties this page class to the view path, which is how the Razor
    /// runtime finds it when the view is requested.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/FreeController/dataProcessEdit.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_FreeController_dataProcessEdit : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #line hidden
        /// <summary>
        /// The Razor runtime assigns these injected helpers before ExecuteAsync runs. Html is the
        /// one the body relies on, for the ElSelect, ElSelectFilterClear and ElNumSelect calls.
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
        /// This attribute is static and readonly, so every instance of the page shares it. Its
        /// Value is cast to string and becomes the Name of the first partial tag helper,
        /// ../Shared/ScriptEditor.
        /// </summary>
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/ScriptEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// This is the matching attribute for the second partial, ../Shared/FlowEditor. It is used
        /// the same way as the ScriptEditor attribute above.
        /// </summary>
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/FlowEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// This field holds the tag-helper context that is currently open. Each Begin call replaces
        /// it, and each End call puts back the enclosing context, so a Begin must always be paired
        /// with an End.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        /// <summary>
        /// The runner executes every tag helper added to a context. One runner is created per page
        /// instance and reused for both partial tags.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private string __tagHelperStringValueBuffer;
        /// <summary>
        /// This is the backing field for the lazily created scope manager below. It stays null
        /// until the first tag helper scope is opened.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// The scope manager is built on first access so that it can capture this instance's
        /// StartTagHelperWritingScope and EndTagHelperWritingScope. Those delegates redirect output
        /// while a tag's content is being produced.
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
        /// This single field is reused for both partial tags. Each CreateTagHelper call overwrites
        /// it before the new instance is configured, so after the second tag it refers only to the
        /// FlowEditor helper.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper;
        #pragma warning disable 1998
        /// <summary>
        /// The order matters here. ViewData values and Layout are set first, the Scripts section is
        /// only registered (its callback runs later, wherever the layout renders it), and then the
        /// body markup is written to the page output.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // ViewData is shared with the layout page in the same request, so this title, which
            // means "data processing", and the menu key are visible to it.
            ViewData["Title"] = "数据处理";
            // MenuKey is stored as the fixed string CustomFonts. Nothing else on this page reads
            // it.
            ViewData["MenuKey"] = "CustomFonts";
            
            #line 7 "/Views/FreeController/dataProcessEdit.cshtml"
  
    // The body written below is wrapped by _Manage.cshtml. The relative path is resolved from this
    // view's folder.
    Layout = "../Shared/_Manage.cshtml";
// The as cast returns null when CultureTag is missing or is not a string. That value, null or not,
// is passed straight to every Lang.GetString call in the field tab.
var cultureTag = ViewData["CultureTag"] as string; 

#line default
#line hidden
            // DefineSection only stores this callback; nothing in it runs now. Its output goes to
            // the section's own buffer when the layout renders Scripts, so the partials and the
            // script end up wherever the layout places that section.
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n    ");
                // This opens a scope for a self-closing partial tag. The body delegate is empty
                // because a self-closing tag has no child content. The long string is only a
                // unique identifier for this tag instance.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "4ad91b7278e65f3efae7ebbdb702fac0449a8e6e1c75643a2e1224bd83d5895a5206", async() => {
                }
                );
                // A fresh PartialTagHelper is created and added to the context, so the runner
                // below will execute it.
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
                #nullable restore
#line 153 "/Views/FreeController/dataProcessEdit.cshtml"
// Setting Name selects which partial view to render, here ../Shared/ScriptEditor. The path is
// relative to this view's folder.
__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_0.Value;

#line default
#line hidden
                #nullable disable
                // The name attribute is also recorded on the context, so the tag's attribute list
                // matches what was set on the helper.
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
                #nullable restore
#line 155 "/Views/FreeController/dataProcessEdit.cshtml"
// Passing this page's ViewData to the partial gives it the same entries, such as popupID,
// CultureTag and PlAllPickLists.
__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;

#line default
#line hidden
                #nullable disable
                // The view-data attribute is recorded on the context with the ViewData dictionary
                // as its value, mirroring the assignment above.
                __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                // RunAsync executes the PartialTagHelper, which renders the named partial into the
                // context's Output.
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                // Default content is generated only when the helper left the output untouched. For
                // this self-closing tag that content is empty.
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                // The rendered partial is written into the Scripts section buffer, ahead of the
                // inline script below.
                Write(__tagHelperExecutionContext.Output);
                // End closes this tag's scope and returns the enclosing context, which is what
                // __tagHelperExecutionContext should hold before the next Begin.
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("\r\n    ");
                // This repeats the same Begin, create, Name, ViewData, run, write and End steps
                // for the ../Shared/FlowEditor partial. Its output follows the ScriptEditor
                // output.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "4ad91b7278e65f3efae7ebbdb702fac0449a8e6e1c75643a2e1224bd83d5895a6880", async() => {
                }
                );
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
                #nullable restore
#line 156 "/Views/FreeController/dataProcessEdit.cshtml"
__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_1.Value;

#line default
#line hidden
                #nullable disable
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_1);
                #nullable restore
#line 158 "/Views/FreeController/dataProcessEdit.cshtml"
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
                // The script starts by declaring popupID. The value written next is placed
                // directly into the JavaScript source without quotes.
                WriteLiteral("\r\n    <script type=\"text/javascript\">\r\n        var popupID=");
#nullable restore
#line 161 "/Views/FreeController/dataProcessEdit.cshtml"
              // Write HTML-encodes the value and writes nothing for null. So popupID must be
              // present and must form a valid bare JavaScript value, for example 7, which gives
              // var popupID=7;. A missing value leaves var popupID=; and the script will not
              // parse.
              Write(ViewData["popupID"]);

#line default
#line hidden
#nullable disable
                // formData is set to the parent's dataProcessData object itself, not a copy, so
                // edits in this form change the parent's object even before saving. isInIframe
                // multiplies popupID by 1 and tests it, so 7 gives true while 0 or a non-numeric
                // value gives false. mounted runs PropTypeChanged and DataTypeChanged once to set
                // the starting state of the groups from the loaded values.
                WriteLiteral(";\r\n        var dataProcessEditBinding = window.parent._dataProcessEditBinding;\r\n        var dataProcessData = window.parent._dataProcessData;\r\n\r\n        function isInIframe(){\r\n            return (1*popupID)>0;\r\n        }\r\n        var parentRoot = window.parent.Root;\r\n\r\n        var ctrTypeOption = parentRoot.getAllTagType();\r\n        console.log(ctrTypeOption);\r\n\r\n        var funPageType = parentRoot._store.state.funPageType;\r\n        console.log(funPageType);\r\n\r\n        var funPageInfo = parentRoot._store.state.funPageInfo;\r\n        console.log(funPageInfo);\r\nvar myVue = ManageVue({\r\n  data() {\r\n       return {\r\n          popupID:popupID,\r\n          ctrTypeOption:ctrTypeOption,\r\n             activeTabName :\"id_base\",\r\n             formData:dataProcessData\r\n       };\r\n  },\r\nmounted(){ \r\n    var that = this;\r\n            if(isInIframe())\r\n            {\r\n                //隐藏框架的上 左 下\r\n                that.hideFrameDiv();\r\n                window.parent.frameReady(popupID, window);\r\n            }\r\n             that.PropTypeChanged(that.formData.propType);\r\n                that.");
                // typeKey asks the parent Root for the key matching funPageType, and every script
                // editor receives it. parametersList returns a function that builds the parameter
                // list e, val, obj for a script editor. Only val changes, and it changes with
                // formData.propType. For example, propType NameValues with refNo 12 gives val a
                // custype of staticPl, a typeId of 12, and the static-dictionary suffix added to
                // its note.
                WriteLiteral(@"DataTypeChanged(that.formData.dataType);
},
    computed: {
                typeKey: function () {
                    return parentRoot.getTypeKeyByFunPageType(funPageType);
                },
                // 控制显示的内容
                parametersList: function () {
                    var that = this;
                    return function (value) {
                        var valParam = {
                            name: ""val"",
                            type: ""Object"",
                            label: ""新值"",
                            note: ""当输入控件的值发生变化的时候获取到的新值""
                        };
                        if (that.formData.propType == ""NameValues"") {
                            valParam.custype = ""staticPl"";
                            valParam.typeId = that.formData.refNo;
                            valParam.note = valParam.note + "" 静态字典"";
                        }
                        else if (that.formData.propType == ""RefNameValues"") {
                            valParam.custype = ""flPlData"";
                            valParam.typeId = that.formData.refNo;
                            valParam.note = valParam.note + "" 动态字典"";
                        }
                        var list = [{
                            name: ""e"",
                            type: ""Object"",
                            label:""事件对象"",
                            note:""当输入控件的值发生变化的时候传入的事件对象""

                        },valParam, {
                            name: ""obj");
                // Each "Start" computed property pairs a switch with a derived field name. The
                // getter is true whenever the stored name is truthy. Turning the switch on builds
                // the name from pathValue with only the first dot replaced, because String.replace
                // with a string pattern changes one match: "order.item.qty" becomes
                // "order_item.qty_disabled". This needs pathValue to be a string. Turning it off
                // stores an empty string, which the getter then reads as false.
                WriteLiteral(@""",
                            type: ""Object"",
                            label: ""数据对象"",
                            note: ""当前数据对象""
                        }];
                        return list;
                    }
                },
                fieldDisabledStart: {
                    get: function () {
                        var that = this;
                        if (that.formData.fieldDisabled) {
                            return true;
                        }
                        return false;
                    },
                    set: function (val) {
                        var that = this;
                        if (val){
                            that.formData.fieldDisabled =that.formData.pathValue.replace(""."", ""_"") + ""_disabled"";
                        }
                        else{
                            that.formData.fieldDisabled = """";
                        }
                     
                    }
                },
                fieldVisibleStart: {
                    get: function () {
                        var that = this;
                        if (that.formData.fieldVisible) {
                         ");
                // fieldVisibleStart and fieldMustStart follow the same getter and setter pattern,
                // with the suffixes _visible and _must. requestUrl concatenates type and
                // beforeGetData into a relative .html path.
                WriteLiteral(@"   return true;
                        }
                        return false;
                    },
                    set: function (val) {
                        var that = this;
                        if (val){
                            that.formData.fieldVisible =that.formData.pathValue.replace(""."", ""_"") + ""_visible"";
                        }
                        else{
                            that.formData.fieldVisible = """";
                        }
                     
                    }
                },
                fieldMustStart: {
                    get: function () {
                        var that = this;
                        if (that.formData.fieldMust) {
                            return true;
                        }
                        return false;
                    },
                    set: function (val) {
                        var that = this;
                        if (val) {
                            that.formData.fieldMust = that.formData.pathValue.replace(""."", ""_"") + ""_must"";
                        }
                        else {
                            that.formData.fieldMust = """";
                        }

                    }
                },
        requestUrl: function() { 
            var that = this");
                // As an example of requestUrl, type "list" with beforeGetData "load" yields
                // "list/load.html". DataTypeChanged calls $s on fg_L for VARCHAR and CHAR, and
                // calls $s on fg_P and fg_S for NUMERIC and DECIMAL. Every other data type,
                // including any unknown value, falls through to default and calls $h on all three
                // groups.
                WriteLiteral(@";
            return """" + that.formData.type + ""/"" + that.formData.beforeGetData + "".html"";
        }
    },
    methods: {
         DataTypeChanged: function(value) {
                var that = this;
                switch (value) {
                    case 'VARCHAR':
                    case 'CHAR':
                        $s('fg_L');
                        $h('fg_P');
                        $h('fg_S');
                        break;
                    case 'NUMERIC':
                    case 'DECIMAL':
                        $h('fg_L');
                        $s('fg_P');
                        $s('fg_S');
                        break;
                    case 'TEXT':
                    case 'LOB':
                    case 'INT':
                    case 'DATE':
                    case 'DATETIME':
                    default:
                        $h('fg_L');
                        $h('fg_P');
                        $h('fg_S');
                        break;
                }
            },
            PropTypeChanged: f");
                // PropTypeChanged routes Inherit, Collection and VirtualObject to $s on the entity
                // reference group, and routes Reference, NameValues and RefNameValues to $s on the
                // picklist group. Any other value calls $h on both groups. Only Collection calls
                // $s on fg_RefPropNo. checkSave rejects only a funName that is exactly the empty
                // string, since the == comparison is false for undefined.
                WriteLiteral(@"unction (value) {
                var that = this;
                //Single,Virtual, Inherit, Reference,NameValues,Collection
                //ce_fg_RefNo_entity ce_fg_RefNo_picklist
                switch (value) {
                    case 'Inherit':
                    case 'Collection':
                    case 'VirtualObject':
                        $s('fg_RefNo_entity');
                        $h('fg_RefNo_picklist');
                        break;
                    case 'Reference':
                    case 'NameValues':
                    case 'RefNameValues':
                        $s('fg_RefNo_picklist');
                        $h('fg_RefNo_entity');
                        break;
                    default:
                        $h('fg_RefNo_entity');
                        $h('fg_RefNo_picklist');
                        break;
                }
                if (value == 'Collection') {
                    $s('fg_RefPropNo');
                }
                else {
                    $h('fg_RefPropNo');
                }
            },
        checkSave: function() {
             v");
                // This continues checkSave. The type, action and refresh-time checks are present
                // only as comments, so they do not run.
                WriteLiteral(@"ar that = this;
            if (that.formData.funName == """") {
                that.$message(""名称不能为空！"");
                return false;
            }
     

            // if (that.formData.type == """") {
            //    that.$message(""类型没有选择！"");
            //    return false;
            //}

            //  if (that.formData.beforeGetData == """") {
            //    that.$message(""动作不能为空！"");
            //    return false;
            //}
            //else if (!zmutil.checkIsKey(that.formData.beforeGetData)) { 
            //     that.$message(""动作不规范！"");
            //    return false;
            //}
            
            //if (that.formData.checkValueType==1) { 
            //    if (!zmutil.checkIsInt(that.formData.checkValueScript)) { 
            //     that.$message(""刷新时间不规范！"");
            //    return false;
            //     }
            //    if (1 * that.formData.checkValueScript <= 0) { 
            //        that.$message");
                // saveIsOkInner sends the parent { result: "ok", data: formData } through
                // frameReturnData under this popupID and returns true. If checkSave fails it
                // returns false and sends nothing. window.saveIsOk exposes the method outside the
                // Vue instance so that code holding this window can trigger a save and read the
                // boolean result.
                WriteLiteral(@"(""刷新时间需要大于0的整数！"");
            //    return false;
            //    }
            //}
            
            return true;
        },
        saveIsOkInner: function() {
            var that = this;
            if (that.checkSave()) {
                //that.formData.url = that.requestUrl;
                //if (!that.formData.getDataScript) { 
                //    that.formData.getDataScript = {};
                //}
                var citem = {
                    result: ""ok"",
                    data: that.formData,
                };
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
            flex-wrap");
                // These styles lay out icon containers as wrapping flex rows and set the grey,
                // small text used by the validation tips in the check tab.
                WriteLiteral(@":wrap;
    }
    .check-value-script-tips{
        color: #999;
}
.check-value-script-tipline{
    color: #999;
    line-height: 24px;
    font-size: 11px;
}

</style>
");
                });
// The body is written to the main page output, outside the Scripts section. The form binds to
// formData, and activeTabName starts on id_base to match the script's data. funName is rendered
// disabled, so it is shown here but cannot be edited.
WriteLiteral("\r\n\r\n\r\n<div class=\"zm-form-wrapper\">\r\n              \r\n <el-form ref=\"formData\" :model=\"formData\"  label-width=\"120px\"  class=\"zm-form\">\r\n     <el-tabs class=\"zm-nav-tabs\" v-model=\"activeTabName\">\r\n    <el-tab-pane  name=\"id_base\" label=\"基本\">\r\n<el-form-item class=\"form-group\"      label=\"名称\"  prop=\"funName\">\r\n                    <el-input v-model=\"formData.funName\" :disabled=\"true\" id=\"id_funName\" type=\"text\" class=\"zm-form-input-control\" />\r\n</el-form-item> \r\n\r\n <el-form-item  class=\"form-group\"  label=\"类型\"  prop=\"type\">\r\n");
                #nullable restore
#line 538 "/Views/FreeController/dataProcessEdit.cshtml"
// The type dropdown is produced on the server from the dataProcessType pick list and bound to
// formData.type. The pick list decides which values the client can store.
Write(Html.ElSelect("id_type",  QuanoTec.Util.PickListUtil.dataProcessType,"formData.type",null,null,false,""));

#line default
#line hidden
#nullable disable
                // The control-type options come from ctrTypeOption, which the parent's
                // getAllTagType supplies. Each item's value serves as both its key and its option
                // value, and the label is read from its content field.
                WriteLiteral("\t\t\t\r\n</el-form-item>\r\n <el-form-item  class=\"form-group\"  label=\"控件类型\"  prop=\"ctrType\">\r\n     <el-select v-model=\"formData.ctrType\"  id=\'id_ctrType\'  class=\'zm-form-select-control \'  >\r\n         <el-option\r\n      v-for=\"item in ctrTypeOption\"\r\n      :key=\"item.value\"\r\n      :label=\"item. content\"\r\n      :value=\"item.value\">\r\n    </el-option>\r\n    </el-select>\t\t\r\n</el-form-item>\r\n\r\n<el-form-item  class=\"form-group\"  label=\"获取数据类型\"  prop=\"getDataType\">\r\n");
#nullable restore
#line 554 "/Views/FreeController/dataProcessEdit.cshtml"
// getDataType draws on the dataProcessGetDataType list. When its value is 'custom', the script
// editor that follows is shown.
Write(Html.ElSelect("id_getDataType",  QuanoTec.Util.PickListUtil.dataProcessGetDataType,"formData.getDataType",null,null,false,""));

#line default
#line hidden
#nullable disable
                // Each flow-js-editor gets the same typeKey and a parameter list from
                // parametersList. subkey names which formData property the editor edits.
                WriteLiteral("\t\t\t\r\n</el-form-item>\r\n<el-form-item  class=\"form-group\" v-if=\"formData.getDataType==\'custom\'\"  label=\"获取数据脚本\"  prop=\"getDataScript\">\r\n                    <flow-js-editor sname=\"获取数据脚本\" id=\'id_getDataScript\' v-model=\"formData.getDataScript\" class=\'script-edit zm-form-script-control \' v-bind:parameters=\"parametersList(\'getDataScript\')\" v-bind:typekey=\"typeKey\" subkey=\"getDataScript\"></flow-js-editor>\r\n</el-form-item> \r\n<el-form-item  class=\"form-group\"  label=\"设置数据类型\"  prop=\"setDataType\">\r\n");
#nullable restore
#line 563 "/Views/FreeController/dataProcessEdit.cshtml"
// setDataType reuses the dataProcessGetDataType list, so the same 'custom' value is what reveals
// the set-data script editor.
Write(Html.ElSelect("id_setDataType",  QuanoTec.Util.PickListUtil.dataProcessGetDataType,"formData.setDataType",null,null,false,""));

#line default
#line hidden
#nullable disable
                WriteLiteral("\t\t\t\r\n</el-form-item>\r\n<el-form-item  class=\"form-group\" v-if=\"formData.setDataType==\'custom\'\"  label=\"设置数据脚本\"  prop=\"setDataScript\">\r\n                    <flow-js-editor sname=\"设置数据脚本\" id=\'id_setDataScript\' v-model=\"formData.setDataScript\" class=\'script-edit zm-form-script-control \' v-bind:parameters=\"parametersList(\'setDataScript\')\" v-bind:typekey=\"typeKey\" subkey=\"setDataScript\"></flow-js-editor>\r\n</el-form-item> \r\n</el-tab-pane>\r\n<el-tab-pane  name=\"id_check\"  label=\"校验\">\r\n     <el-form-item  class=\"form-group\"  label=\"校验类型\"  prop=\"checkValueType\">\r\n         ");
#nullable restore
#line 573 "/Views/FreeController/dataProcessEdit.cshtml"
    // The check tab's checkValueType selects which block of tips is displayed below. It also
    // decides whether the function-name field is shown.
    Write(Html.ElSelect("id_checkValueType",  QuanoTec.Util.PickListUtil.dataProcessCheckValueType,"formData.checkValueType",null,null,false,""));

#line default
#line hidden
#nullable disable
                // The function-name input is hidden only for 'inline'. Each tip block is tied to
                // one exact checkValueType string, so a value that matches none of them shows no
                // tips, while the script editor itself always stays visible.
                WriteLiteral("\t\t\t\r\n    </el-form-item>\r\n    <el-form-item class=\"form-group\"      label=\"函数名称\"  v-if=\"formData.checkValueType!=\'inline\'\"   prop=\"checkValueFunName\">\r\n<el-input v-model=\"formData.checkValueFunName\"  id=\"id_checkValueFunName\" type=\"text\" class=\"zm-form-input-control\"/>\r\n</el-form-item> \r\n<el-form-item  class=\"form-group\"   label=\"校验脚本\"  prop=\"checkValueScript\">\r\n       <div class=\"check-value-script-tips\" v-if=\"formData.checkValueType==\'inline\'\">\r\n           <div  class=\"check-value-script-tipline\">内联 校验内容写到数据变化方法里</div>\r\n           <div  class=\"check-value-script-tipline\">主要变量 val 数据字段的值 对于字典等复杂类型val.key 为数据字段的值</div>\r\n           <div  class=\"check-value-script-tipline\">return false 为校验失败</div>\r\n       </div>\r\n        <div class=\"check-value-script-tips\" v-if=\"formData.checkValueType==\'privateFun\'\">\r\n           <div  class=\"check-value-script-tipline\">私有函数 校验内容写到单独函数里  数据变化方法里调用该函数</div>\r\n           <div  class=\"check-value-script-tipline\">主要变量 val 数据字段的值 type 数据变化类型 值：change 数据变化时  save 数据保存时候</div>\r\n        ");
                // These tips cover the privateAjaxFun and globalFun cases. The async variants
                // describe a callback parameter in place of a return value.
                WriteLiteral(@"   <div  class=""check-value-script-tipline"">return false 为校验失败</div>
       </div>
         <div class=""check-value-script-tips"" v-if=""formData.checkValueType=='privateAjaxFun'"">
           <div  class=""check-value-script-tipline"">私有异步函数 校验内容写到单独函数里  数据变化方法里调用该函数 函数异步执行 通过callback参数返回</div>
           <div  class=""check-value-script-tipline"">主要变量 val 数据字段的值 type 数据变化类型 值：change 数据变化时  save 数据保存时候,callback 回调函数callback(true/false)</div>
           <div  class=""check-value-script-tipline"">校验成功后 必须调用 callback(true)方法</div>
       </div>
         <div class=""check-value-script-tips"" v-if=""formData.checkValueType=='globalFun'"">
           <div  class=""check-value-script-tipline"">全局函数 校验内容写到单独函数里  数据变化方法和数据保存等位置会调用该函数</div>
           <div  class=""check-value-script-tipline"">主要变量 val 数据字段的值 type 数据变化类型 值：change 数据变化时  save 数据保存时候</div>
           <div  class=""check-value-script-tipline"">return false 为校验失败</div>
       </div>
         <div class=""check-value-script-tips"" v-if=""formData.checkValueType=='globalAja");
                // The globalAjaxFun tips are followed by the script editor for checkValueScript,
                // which is rendered for every check type.
                WriteLiteral(@"xFun'"">
           <div  class=""check-value-script-tipline"">全局异步 校验内容写到单独函数里  数据变化方法和数据保存等位置会调用该函数 函数异步执行 通过callback参数返回</div>
           <div  class=""check-value-script-tipline"">主要变量 val 数据字段的值 type 数据变化类型 值：change 数据变化时  save 数据保存时候,callback 回调函数callback(true/false)</div>
           <div  class=""check-value-script-tipline"">校验成功后 必须调用 callback(true)方法</div>
       </div>
                    <flow-js-editor sname=""校验脚本"" id='id_checkValueScript' v-model=""formData.checkValueScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('checkValueScript')"" v-bind:typekey=""typeKey"" subkey=""checkValueScript""></flow-js-editor>
</el-form-item> 
    </el-tab-pane>
<el-tab-pane  name=""id_script""  label=""脚本"">
 <el-form-item  class=""form-group""   label=""获取数据前""  prop=""beforeGetDataScript"">
                    <flow-js-editor sname=""获取数据前"" id='id_beforeGetDataScript' v-model=""formData.beforeGetDataScript"" class='script-edit zm-form-script-control ' v-bind:parameter");
                // The script tab holds four editors, for before and after getting data and before
                // and after setting data. Each one is bound to its own formData property, named by
                // its subkey.
                WriteLiteral(@"s=""parametersList('beforeGetDataScript')"" v-bind:typekey=""typeKey"" subkey=""beforeGetDataScript""></flow-js-editor>
</el-form-item> 
 <el-form-item  class=""form-group""   label=""获取数据后""  prop=""afterGetDataScript"">
                    <flow-js-editor sname=""获取数据后"" id='id_afterGetDataScriptt' v-model=""formData.afterGetDataScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('afterGetDataScript')"" v-bind:typekey=""typeKey"" subkey=""afterGetDataScript""></flow-js-editor>
</el-form-item> 

<el-form-item  class=""form-group""   label=""设置数据前""  prop=""beforeSetDataScript"">
                    <flow-js-editor sname=""设置数据前"" id='id_beforeSetDataScript' v-model=""formData.beforeSetDataScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('beforeSetDataScript')"" v-bind:typekey=""typeKey"" subkey=""beforeSetDataScript""></flow-js-editor>
</el-form-item> 

<el-form-item  class=""form-group""   label=""设置数据后""  prop=""afterSetDataScript"">
                    <flow-js-editor sname=""设置数据后"" id='id_afterSetDataScript' v-model=""formData.afterSetDataScript"" class='script-edit zm-form-script-control ' v-bind:parameters=");
                // The field tab starts here. Its alias label is written as an attribute whose
                // value comes from the resource lookup below.
                WriteLiteral("\"parametersList(\'afterSetDataScript\')\" v-bind:typekey=\"typeKey\" subkey=\"afterSetDataScript\"></flow-js-editor>\r\n</el-form-item> \r\n    </el-tab-pane>\r\n\r\n     <el-tab-pane  name=\"id_field\"  label=\"字段\">\r\n         <el-form-item class=\"form-group\"");
                // The label attribute is emitted in parts: a prefix, a single computed value and a
                // closing quote. EndWriteAttribute completes it.
                BeginWriteAttribute("label", "      label=\"", 16853, "\"", 16946, 1);
#nullable restore
#line 614 "/Views/FreeController/dataProcessEdit.cshtml"
// The "_Alias" text is looked up for cultureTag. Because the value is not marked literal, it is
// HTML-encoded when written.
WriteAttributeValue("", 16866, QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Alias"), 16866, 80, false);

#line default
#line hidden
#nullable disable
                EndWriteAttribute();
                WriteLiteral("  prop=\"alias\">\r\n\r\n<el-input v-model=\"formData.alias\"  id=\"id_Alias\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n         <el-form-item class=\"form-group\"      label=\"属性类型\"  prop=\"propType\">\r\n");
#nullable restore
#line 618 "/Views/FreeController/dataProcessEdit.cshtml"
// Passing "PropTypeChanged" ties this select to the script method of that name, so changing
// propType re-runs the group logic that mounted applied at load time.
Write(Html.ElSelect("id_PropType",  QuanoTec.Util.PickListUtil.EntityPropType,"formData.propType","","PropTypeChanged",false,""));

#line default
#line hidden
#nullable disable
                // fg_RefNo_picklist starts with display:none. Only PropTypeChanged, during mount
                // or on change, decides its state afterward.
                WriteLiteral(@"		
</el-form-item> 
<el-form-item class=""form-group""  id=""fg_RefNo_picklist""   style=""display:none;""     label=""关联字典""  prop=""refNo"">
                    ");
#nullable restore
#line 621 "/Views/FreeController/dataProcessEdit.cshtml"
// PlAllPickLists must be a two-dimensional string array. Any other non-null type throws
// InvalidCastException at render time, while null passes the cast unchanged.
Write(Html.ElSelectFilterClear("id_RefNo_picklist",  (string[,]) ViewData["PlAllPickLists"],"formData.refNo",null,null,false,""));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
                BeginWriteAttribute("label", "      label=\"", 17572, "\"", 17669, 1);
#nullable restore
#line 622 "/Views/FreeController/dataProcessEdit.cshtml"
// The data-type label is localized with the "_Data_Type" key, the same way as the alias label.
WriteAttributeValue("", 17585, QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Data_Type"), 17585, 84, false);

#line default
#line hidden
#nullable disable
                EndWriteAttribute();
                WriteLiteral("  prop=\"dataType\">\r\n\r\n");
#nullable restore
#line 624 "/Views/FreeController/dataProcessEdit.cshtml"
// The "DataTypeChanged" argument hooks this select to the script method, which acts on the fg_L,
// fg_P and fg_S groups defined next.
Write(Html.ElSelect("id_DataType",  QuanoTec.Util.PickListUtil.Sys_DataType,"formData.dataType","","DataTypeChanged",false,""));

#line default
#line hidden
#nullable disable
                // The id fg_L is the group that DataTypeChanged targets for length. Its label is
                // localized with "_Length".
                WriteLiteral("\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"  id=\"fg_L\"");
                BeginWriteAttribute("label", "      label=\"", 17855, "\"", 17949, 1);
#nullable restore
#line 626 "/Views/FreeController/dataProcessEdit.cshtml"
WriteAttributeValue("", 17868, QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Length"), 17868, 81, false);

#line default
#line hidden
#nullable disable
                EndWriteAttribute();
                // fg_P is the precision group that DataTypeChanged handles together with fg_S for
                // NUMERIC and DECIMAL.
                WriteLiteral("  prop=\"l\">\r\n\r\n<el-input v-model=\"formData.l\"  id=\"id_L\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"  id=\"fg_P\"");
                BeginWriteAttribute("label", "      label=\"", 18115, "\"", 18212, 1);
#nullable restore
#line 629 "/Views/FreeController/dataProcessEdit.cshtml"
WriteAttributeValue("", 18128, QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Precision"), 18128, 84, false);

#line default
#line hidden
#nullable disable
                EndWriteAttribute();
                // fg_S is the scale group. Its label uses the "_Scale" resource key.
                WriteLiteral("  prop=\"p\">\r\n\r\n<el-input v-model=\"formData.p\"  id=\"id_P\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"  id=\"fg_S\"");
                BeginWriteAttribute("label", "      label=\"", 18378, "\"", 18471, 1);
#nullable restore
#line 632 "/Views/FreeController/dataProcessEdit.cshtml"
WriteAttributeValue("", 18391, QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Scale"), 18391, 80, false);

#line default
#line hidden
#nullable disable
                EndWriteAttribute();
                // notNull is bound to a checkbox, so it stores a boolean. The key type select
                // follows.
                WriteLiteral("  prop=\"s\">\r\n\r\n<el-input v-model=\"formData.s\"  id=\"id_S\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"不为空\"  prop=\"notNull\">\r\n     <el-checkbox v-model=\"formData.notNull\"  id=\"id_notNull\" type=\"text\" class=\"zm-form-input-control\">是</el-checkbox>\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"主键类型\"  prop=\"keyType\">\r\n");
#nullable restore
#line 636 "/Views/FreeController/dataProcessEdit.cshtml"
// The key type uses ElNumSelect rather than ElSelect, called with one fewer argument, and is
// filled from the Sys_TableKeyType list.
Write(Html.ElNumSelect("id_KeyType",  QuanoTec.Util.PickListUtil.Sys_TableKeyType,"formData.keyType",null,null,""));

#line default
#line hidden
#nullable disable
                // The control tab binds each switch to a computed "Start" property, so toggling it
                // rewrites the stored field name through the setter. The name inputs are disabled
                // because their text is only derived from pathValue. The value checkboxes appear
                // only while their switch is on.
                WriteLiteral(@"			
</el-form-item> 
 </el-tab-pane>



            <el-tab-pane name=""id_control"" label=""控制"">

                <el-form-item label=""开启禁用字段"" prop=""fieldDisabledStart"">
                    <el-switch v-model=""fieldDisabledStart""></el-switch>
                </el-form-item>
                <el-form-item v-if=""fieldDisabledStart"" class=""form-group"" label=""禁用字段名"" prop=""fieldDisabled"">
                    <el-input v-model=""formData.fieldDisabled"" id=""id_fieldDisabled"" :disabled=""true"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>
                <el-form-item v-if=""fieldDisabledStart"" class=""form-group"" label=""禁用字段值"" prop=""fieldDisabledValue"">
                    <el-checkbox v-model=""formData.fieldDisabledValue"" id=""id_fieldDisabledValue"" type=""text"" class=""zm-form-input-control"">勾选为真(true)</el-checkbox>
                </el-form-item>



                <el-form-item label=""开启显示字段"" prop=""fieldVisibleStart"">
                    <el-switch v-model=""fieldVisibleStart""></el-switch>
                </el-form-item>
                <");
                // The visible and must pairs repeat the disabled pattern, each writing its own
                // suffix into formData.
                WriteLiteral(@"el-form-item v-if=""fieldVisibleStart"" class=""form-group"" label=""显示字段名"" prop=""fieldVisible"">
                    <el-input v-model=""formData.fieldVisible"" id=""id_fieldVisible"" :disabled=""true"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>
                <el-form-item v-if=""fieldVisibleStart"" class=""form-group"" label=""显示字段值"" prop=""fieldVisibleValue"">
                    <el-checkbox v-model=""formData.fieldVisibleValue"" id=""id_fieldVisibleValue"" type=""text"" class=""zm-form-input-control"">勾选为真(true)</el-checkbox>
                </el-form-item>

                <el-form-item label=""开启必输字段"" prop=""fieldMustStart"">
                    <el-switch v-model=""fieldMustStart""></el-switch>
                </el-form-item>
                <el-form-item v-if=""fieldMustStart"" class=""form-group"" label=""必输字段名"" prop=""fieldMust"">
                    <el-input v-model=""formData.fieldMust"" id=""id_fieldMust"" :disabled=""true"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>
                <el-form-item v-if=""fieldMustStart"" class=""form-group"" label=""必输字段值"" prop=""fieldMustValue"">
      ");
                // The advanced tab's tooltip explains the default value types. Its example shows a
                // custom script assigning into obj by field name.
                WriteLiteral(@"              <el-checkbox v-model=""formData.fieldMustValue"" id=""id_fieldMustValue"" type=""text"" class=""zm-form-input-control"">勾选为真(true)</el-checkbox>
                </el-form-item>
        
            </el-tab-pane>


 <el-tab-pane  name=""id_adv""  label=""高级"">
     <el-form-item  class=""form-group""  label=""默认值类型""  prop=""defaultValueType"">
          <template slot=""label"">
            <span>默认值类型
              <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                <i class=""el-icon-question""></i>
                <div slot=""content"">
                  <p>默认值类型 默认:根据数据类型生成默认值，不输出：不再输出值，自定义:根据脚本设置 如：obj[""myfield""]=123;</p>
                </div>
              </el-tooltip>
            </span>
            </template>
");
#nullable restore
#line 675 "/Views/FreeController/dataProcessEdit.cshtml"
 // defaultValueType uses its own dataProcessDefaultValueType list. A value of 'custom' reveals the
 // default value script editor.
 Write(Html.ElSelect("id_defaultValueType",  QuanoTec.Util.PickListUtil.dataProcessDefaultValueType,"formData.defaultValueType",null,null,false,""));

#line default
#line hidden
#nullable disable
                WriteLiteral(@"			
</el-form-item>
     <el-form-item  class=""form-group"" v-if=""formData.defaultValueType=='custom'""    label=""默认值脚本""  prop=""defaultValueScript"">
                    <flow-js-editor sname=""默认值脚本"" id='id_defaultValueScript' v-model=""formData.defaultValueScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('defaultValueScript')"" v-bind:typekey=""typeKey"" subkey=""defaultValueScript""></flow-js-editor>
    </el-form-item> 
    <el-form-item  class=""form-group""  label=""加载数据类型""  prop=""loadScriptType"">
");
#nullable restore
#line 679 "/Views/FreeController/dataProcessEdit.cshtml"
// The load, save and list selects all reuse the dataProcessGetDataType list, so in each case
// 'custom' is the value that reveals the matching script editor.
Write(Html.ElSelect("id_loadScriptType",  QuanoTec.Util.PickListUtil.dataProcessGetDataType,"formData.loadScriptType",null,null,false,""));

#line default
#line hidden
#nullable disable
                WriteLiteral(@"			
</el-form-item>
     <el-form-item  class=""form-group"" v-if=""formData.loadScriptType=='custom'""    label=""加载数据脚本""  prop=""loadScript"">
                    <flow-js-editor sname=""加载数据脚本"" id='id_loadScript' v-model=""formData.loadScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('loadScript')"" v-bind:typekey=""typeKey"" subkey=""loadScript""></flow-js-editor>
    </el-form-item> 
    <el-form-item  class=""form-group""  label=""保存数据类型""  prop=""saveScriptType"">
");
#nullable restore
#line 683 "/Views/FreeController/dataProcessEdit.cshtml"
// saveScriptType follows the same rule, with its editor bound to formData.saveScript.
Write(Html.ElSelect("id_saveScriptType",  QuanoTec.Util.PickListUtil.dataProcessGetDataType,"formData.saveScriptType",null,null,false,""));

#line default
#line hidden
#nullable disable
                WriteLiteral(@"			
</el-form-item>
    <el-form-item  class=""form-group"" v-if=""formData.saveScriptType=='custom'""    label=""保存数据脚本""  prop=""saveScript"">
                    <flow-js-editor sname=""保存数据脚本"" id='id_saveScript' v-model=""formData.saveScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('saveScript')"" v-bind:typekey=""typeKey"" subkey=""saveScript""></flow-js-editor>
    </el-form-item> 
    <el-form-item  class=""form-group""  label=""列表数据类型""  prop=""listScriptType"">
");
#nullable restore
#line 687 "/Views/FreeController/dataProcessEdit.cshtml"
// listScriptType is the last selector. Its editor is bound to formData.listScript.
Write(Html.ElSelect("id_listScriptType",  QuanoTec.Util.PickListUtil.dataProcessGetDataType,"formData.listScriptType",null,null,false,""));

#line default
#line hidden
#nullable disable
                // The closing tags end the advanced tab, the tab set, the form and the wrapper div
                // opened at the start of the body.
                WriteLiteral(@"			
</el-form-item>
    <el-form-item  class=""form-group""  v-if=""formData.listScriptType=='custom'""   label=""列表数据脚本""  prop=""listScript"">
                    <flow-js-editor sname=""列表数据脚本"" id='id_listScript' v-model=""formData.listScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('listScript')"" v-bind:typekey=""typeKey"" subkey=""listScript""></flow-js-editor>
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
