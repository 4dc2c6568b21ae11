/*
 * Renders a fixed block of script and style that registers a global Vue component,
 * select-filter-editor. The component shows a native select and a search icon that opens a dialog,
 * where a text filter narrows a table built from the same options. It keeps its own curValue,
 * copies the incoming value prop into it through an immediate watcher, and reports each selection
 * through input and change events, so a parent can bind it with v-model. A selection reaches
 * valuechange in three ways: the select's change event, a double-click on a table row, or the
 * dialog's confirm button after a single click has stored the row key. The page has no model, so
 * every request gets the same text.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#nullable restore
#line (1,2)-(1,13) "\WebStart\Views\_ViewImports.cshtml"
using QuanoTec.WebStart;

#line default
#line hidden
#nullable disable
#nullable restore
#line (2,2)-(2,27) "\WebStart\Views\_ViewImports.cshtml"
using QuanoTec.WebToolkit;

#line default
#line hidden
#nullable disable
    /// <summary>
    /// The metadata attribute ties this class to the view path
    /// /Views/Shared/SelectFilterEditor.cshtml, which is how the view is found by that path. The
    /// second attribute makes a metadata update create a new type instead of patching this one in
    /// place.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Shared/SelectFilterEditor.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Shared_SelectFilterEditor : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole fragment in one call and awaits nothing, so the returned task is
        /// already complete when the method returns. The dialog's table uses getRowKey, which
        /// returns row.value, so current-row-key lines up with the select's option values. Opening
        /// the dialog copies curValue into tableRowKey, so the current choice starts highlighted.
        /// Cancelling or closing only hides the dialog and leaves curValue as it was.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // With a null layout the text below is sent as it is, without being wrapped in a
            // shared layout page.
            Layout = null;
            // createSelectFilterEditor runs as soon as the script is parsed, so the Vue global
            // must already be loaded before this fragment. filterOptions keeps each option whose
            // label contains filterString, using a case-sensitive indexOf: filter "ab" keeps label
            // "xabc" but not "ABC", and an empty filter returns options unchanged. The watcher
            // returns early on a value equal to curValue, which stops the value coming back after
            // an emitted input from reloading the component. A falsy value is also skipped, which
            // leaves curValue as it was. Only size "mini" adds the frame-min-select class.
            WriteLiteral(@"    <script type=""text/javascript"">
function createSelectFilterEditor(scriptType) {

    var SelectFilterEditor = {
        /**
       * 组件的属性列表
       */
        props: {
            value: {
                type: String,
                value: """"
            },
                options: {
                    type: Array,
                    value:[]
                },
                size: {
                    type: String,
                    value: ""normal""
                },
            field: {
                    type: String,
                    value: ""selectfilter""
            }
        },
        data: function() {
            return {
                curValue: """",
                tableRowKey: """",
                filterString: """",
                selectFilterDlgActive:false,
                propTypeOptionData:[{
                            key:"""",
                            label:""默认""
                        },{
                            key:""hash"",
                            label:""hash""
                        }, {
                            key:""prop"",
                            label:""prop""
                        }],
                listSelectFilters:[]
            }
        },
        watch: {
                value: {
                    handler: function (newVal) {
                        var that = this;
                        if (newVal == that.curValue) {
                            return;
                        }
                        if (newVal) {
                            that.curValue = newVal;
                            that.loadData(newVal);
                        }
                    },
                    immediate: true
                } 
        },
        mounted: function() {
            var that = this;
            that.initEditor();
        },
        /**
         * 组件的方法列表
         */
        methods: {
                onTableRowDblclick: function (e) {
                    var that = this;
                    console.log(""onTableRowDblclick"");
                    console.log(e);
                    that.tableRowKey = e.value;
                    that.saveData(that.tableRowKey);
                    that.selectFilterDlgClose();
                },
                onTableRowClick: function (e) {
                    var that = this;
                    console.log(""onTableRowClick"");
                    console.log(e);
                    that.tableRowKey = e.value;
                },
                getRowKey: function (row) {
                    return row.value;
                },
                selectChanged: function (e) {
                    var that = this;
                    console.log(e.target.value);
                    that.saveData(e.target.value);
                },
            checkData: function(formData) { 
                var that = this;       
                return true;
            },
            valuechange: function(newVal) {
                var that = this;
                that.curValue = newVal;
                console.log(newVal);
                that.$emit('input', newVal);
               that.$emit('change', newVal);
            },
            loadData: function(val) {
                var that = this;
            },
            initEditor: function() {
                   var that = this;
                    var field = that.field;
            },
             saveData: function (newVal) {
                var that = this;
                    that.valuechange(newVal);
            },
                    selectFilterDlgSelectShow:function () {
                    var that = this;
                        that.tableRowKey = that.curValue;
                    that.selectFilterDlgActive = true;
                },
        selectFilterDlgClose:function () {
            var that = this;
            that.selectFilterDlgActive = false;
        },
        selectFilterDlgOk:function () {
            var that = this;
                    that.saveData(that.tableRowKey);
            that.selectFilterDlgClose();
        }
        },
         computed:{
                selectClsList: function () {
                    var that = this;
                    var size = that.size;
                    var list = [];
                    if (size==""mini"") {
                        list.push(""frame-min-select"");
                    }
                    return list;
                },
             filterOptions: function () {
                 var that = this;
                 var options = that.options;
                 var filterString = that.filterString;
                 if (filterString) { 
                     var list = [];
                     for (var item of options) {
                         if (item.label.indexOf(filterString) >= 0) {
                                list.push(item);
                         }
                     }
                     return list;
                 }
                return options;
        }
        },
        template: '\
<div class=""clearfix"">\
        <div class=""select-filter-line"">\
                                  <select :size=""size""  v-model=""curValue"" class=""frame-select select-filter-select"" :class=""selectClsList"" v-on:change=""selectChanged"" >\
                   <option v-for=""item in options"" :key=""item.value"" :label=""item.label""  :value=""item.value""> {{item.label}}</option>\
        </select>\
                        <i class=""el-icon-search select-filter-icon""  v-on:click=""selectFilterDlgSelectShow""></i>\
    </div>\
    <el-dialog title=""查询选择数据"" width=""96%""  :visible.sync=""selectFilterDlgActive"" :before-close=""selectFilterDlgClose"" center>\
           <el-input placeholder=""搜索过滤内容"" v-model=""filterString""></el-input>\
                 <el-table :data=""filterOptions""  :row-key=""getRowKey"" :current-row-key=""tableRowKey""  v-on:row-click=""onTableRowClick""  v-on:row-dblclick=""onTableRowDblclick"" height=""300""   style=""width: 100%"">\
              <el-table-column \
                    prop=""label"" \
                label=""内容""> \
              </el-table-column> \
            </el-table> \
          <span slot=""footer"" class=""dialog-footer"">\
            <el-button type=""primary"" v-on:click=""selectFilterDlgOk"">确 定</el-button>\
            <el-button v-on:click=""selectFilterDlgClose"">取 消</el-button>\
          </span>\
    </el-dialog>\
</div>\
        '
    };

    Vue.component(""select-filter-editor"", SelectFilterEditor);

}

 createSelectFilterEditor();

    </script>
    <style type=""text/css"">
 .select-filter-line {
        width: 100%;
        display:flex;
        flex-direction:row;
        justify-content:space-between;
        align-items: center;
}
.select-filter-select {
        width: 90%;
}
    .select-filter-icon {
        margin:5px;
        color: #666666;
        cursor:pointer;
        width: 10%;
}
        </style>
");
        }
        #pragma warning restore 1998
        #nullable restore
        /// <summary>
        /// The framework fills each of these properties when the page is activated, because each
        /// carries the inject attribute; the private setters keep other code from replacing them.
        /// The page's own output reads none of them.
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
        /// Typed to dynamic to match the page's dynamic model type.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
