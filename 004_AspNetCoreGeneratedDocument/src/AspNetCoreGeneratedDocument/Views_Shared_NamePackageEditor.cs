/*
 * Writes, with no layout, a script that defines and at once runs a function registering the
 * name-package-editor Vue component, plus a style block. The component keeps a list of entries
 * with path and title: loadData parses the value prop into that list, and every add, delete or
 * paste serializes the list back to JSON and emits it as input. New entries come from a dialog
 * holding an iframe; two window functions named after the field prop, checked against a key,
 * receive that dialog's window and result, and the OK button turns the returned data into a dotted
 * path, skipping paths already listed.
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
    using global::System.Web;
    using global::Microsoft.AspNetCore.Html;
    using global::Microsoft.AspNetCore.Mvc.TagHelpers;
    using global::QuanoTec.WebStart;
    using global::QuanoTec.WebStart.Helpers;

#line default
#line hidden
    /// <summary>
    /// Ties this class to the view path /Views/Shared/NamePackageEditor.cshtml, by which a view
    /// lookup finds it.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", @"/Views/Shared/NamePackageEditor.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Shared_NamePackageEditor : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the script and style as one text stream spread over several WriteLiteral calls;
        /// the splits fall mid-statement and carry no meaning. Nothing is awaited, hence warning
        /// 1998 is off around it.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
  
    // No layout, so only the script and style reach the output.
    Layout = null;

#line default
#line hidden
            // Watching value with immediate set runs the handler once during creation too, so a
            // value present from the start is parsed before mounted. A value equal to curValue, or
            // a falsy one, is skipped, so clearing the prop leaves the list as it was.
            // namePackageDlgData.key is the number sent to the dialog as popupID and compared in
            // both window callbacks. checkData accepts any form data.
            WriteLiteral(@"    <script type=""text/javascript"">
function createNamePackageEditor(scriptType) {


    var NamePackageEditor = {
        /**
       * 组件的属性列表
       */
        props: {
            value: {
                type: String,
                value: """"
            },
            field: {
                    type: String,
                    value: """"
            }
        },
        data: function() {
            return {
                curValue: """",
                namePackageDlgActive:false,
                namePackageDlgSrc:"""",
                    namePackageDlgData:{
                        key: 85
                    },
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
                listNamePackages:[]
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
            checkData: function(formData) { 
                  var that = this;       
                return true;
            },
            valuechange: function(newVal) {
                var that = this;
                that.curValue = newVal;
            ");
            // Setting curValue before emitting means that when the parent passes the emitted
            // string back as value, the watcher sees it unchanged and does not parse it again.
            // loadData first looks for a '}' after position 0 and takes the string as JSON; else,
            // with a ';' after position 0, it splits on ';', removes the first import and
            // namespace word and all whitespace in each piece, and keeps pieces with a dot after
            // position 0, titled by their last segment. For example, import a.b.Foo;import c.Bar
            // gives paths a.b.Foo and c.Bar with titles Foo and Bar.
            WriteLiteral(@"    console.log(newVal);
                that.$emit('input', newVal);
            },
            loadData: function(val) {
                var that = this;
                if (val) {
                        if (val.indexOf('}') > 0){
                            //json
                            that.listNamePackages = JSON.parse(val);
                        }
                        else if (val.indexOf(';') > 0) {

                            var list=[];
                            var splitlist = val.split(';');
                            for (var str of splitlist){
                                var newStr = str.replace(""import "","""");
                                newStr = newStr.replace(""namespace "", """");
                                newStr=newStr.replace(/\s+/g, '');
                                if (newStr.indexOf('.')>0){
                                    var arry = newStr.split('.');
                                    var last = arry[arry.length-1];
                        ");
            // Any other text, such as a lone a.b.Foo, an empty string or a missing value leaves an
            // empty list, and malformed JSON makes JSON.parse throw out of loadData. A list saved
            // as [] has neither character and so also reads back empty. initEditor publishes two
            // functions on window whose names start with the field prop; each stores its argument
            // and returns true only when the caller's key equals namePackageDlgData.key, so a
            // second editor with the same field replaces the first editor's functions.
            WriteLiteral(@"            list.push({
                                        path: newStr,
                                        title: last
                                    });
                                }
                            }
                            that.listNamePackages = list;

                        }
                        else{
                            that.listNamePackages = [];
                        }
                   
                    }
                    else { 
                        that.listNamePackages = [];
                    }
            },
            initEditor: function() {
                   var that = this;
                    var field = that.field;

                    window[field+""DlgFrameReady""] = function (key, window) {
                        console.log(""DlgFrameReady"");
                        if (key == that.namePackageDlgData.key) {
                            that.namePackageDlgData.dlgWindow = window;
                    ");
            // saveData emits the whole list as JSON, which loadData reads back through its '}'
            // branch. doPasteData hands zmutil.doPaste a callback that, for a non-empty paste,
            // appends each item whose path is not yet listed, checking against the growing list so
            // duplicates inside the paste are dropped too, then saves once. Delete also saves
            // through componentChanged. doAddNamePackage opens the dialog with index -1 and empty
            // path and title as cdata, and namePackageDlgSelectShow puts the popup key, the field
            // and a level into the iframe address before showing it.
            WriteLiteral(@"        return true;
                        }
                        return false;
                    };
                    window[field + ""DlgFrameReturnData""] = function (key, data) {
                        console.log(""DlgFrameReturnData"");
                        if (key == that.namePackageDlgData.key) {
                            that.namePackageDlgData.dlgRetData = data;
                            return true;
                        }
                        return false;
                    };
            },
            saveData: function() {
                var that = this;
                    var saveStr = JSON.stringify(that.listNamePackages);
                that.valuechange(saveStr);
            },
                doCopyData: function () {
                    var that = this;
                    zmutil.doCopy(that,""namespaces"", that.listNamePackages);
                  
                },
                doPasteData: function () {
                    var that = this;
                   
                    zmutil.doPaste(that, ""namespaces"", function (copyValue) { 
                        if (copyValue && copyValue.length > 0) {
                            var listNamePackages = that.listNamePackages;
                            for (var item of copyValue) {
                                if (that.findByPathName(item.path)) {
                                    console.log(""该组件已经添加过"" + item.path);
                                    continue;
                                }
                                listNamePackages.push(item);
                            }
                            that.listNamePackages = listNamePackages;
                            that.componentChanged();
                        }
                    });
                },
            doAddNamePackage: function() {
                var that = this;
                    that.namePackageDlgSelectShow({
                        index:-1,
                        path:"""",
                        title:""""
                    });
            },
   
            findByPathName:function(path){
                var that = this;
                for (var item of that.listNamePackages){
                    if (item.path==path){
                        return item;
                    }
                }
                return null;
            },
            doDeleteNamePackage: function(index) {
                var that = this;
                that.listNamePackages.splice(index, 1);
                that.componentChanged();
            },
            componentChanged: function() {
                var that = this;
                that.saveData();
            },
                namePackageDlgSelectShow:function (cdata) {
                    var that = this;
                    that.namePackageDlgData.cdata = cdata;
                    that.namePackageDlgSrc = ""/ConfigTime/NamePackageSelect.aspx?popupID="" + that.namePackageDlgData.key + ""&field=""+that.field+""&level=2"";
                    that.namePackageDlgActive = true;
                },
        namePackageDlg");
            // Closing clears the iframe address as well as hiding the dialog, so the next open
            // loads the page afresh. namePackageDlgOk needs the window stored by the ready
            // callback and calls its saveIsOk; when that is missing or returns false the dialog
            // stays open. With result ok, the returned data becomes a path such as com.util.List
            // from prefix com, package util and value List, titled with note; a path already
            // listed raises an alert and nothing is added, otherwise the list is saved. The
            // defining function runs right after its definition, so the component exists once this
            // script executes.
            WriteLiteral(@"Close:function () {
            var that = this;
            that.namePackageDlgSrc = """";
            that.namePackageDlgActive = false;
        },
                onSelectnamePackageConfigComponent: function (retData, namePackagePre, inputData) {
            var that = this;
                    var that = this;
                    var path = namePackagePre + ""."" + retData.package + ""."" + retData.value;
                    if (that.findByPathName(path)) {
                        alert(""该组件已经添加过"");
                        return;
                    }
                    that.listNamePackages.push({
                        path: path, title: retData.note
                    });
                    that.componentChanged();

        },
        namePackageDlgOk:function () {
            var that = this;
                    var childWin = that.namePackageDlgData.dlgWindow;
            if (childWin.saveIsOk) {
                if (childWin.saveIsOk()) {
                            console.log(that.namePackageDlgData);
                            var callbackData = that.namePackageDlgData.dlgRetData;
                    console.log(callbackData);
                    if (callbackData && callbackData.result == 'ok') {
                                that.onSelectnamePackageConfigComponent(callbackData.data, callbackData.namePackagePre, that.namePackageDlgData.cdata)
                    }
                    that.namePackageDlgClose();
                }
            }
        }
        },
         computed:{
            getParamItemOtherVal: function() {
                var that = this;
                 return function(item) {
                     return item[that.otherName];
                 };
            }

        },
        template: '\
<div class=""clearfix"">\
      <table  width=""100%"" border=""0"" cellpadding=""0"" cellspacing=""0"">\
                                          <tr>\
                                                    <th>路径</th>\
                                                        <th>说明</th>\
                                                                <th> <el-button type=""primary"" size=""mini""  v-on:click=""doAddNamePackage"" >添加</el-button><el-button type=""button"" size=""mini""  v-on:click=""doCopyData"" >复制</el-button><el-button type=""button"" size=""mini""  v-on:click=""doPasteData"" >粘贴</el-button></th>\
                                           </tr>\
                                            <tr v-for=""(item,index) in listNamePackages""  :key=""index""  >\
                                                       <td>\
                                                              <span>{{item.path}}</span>\
                                                        </td>\
                                                            <td>\
                                                              <span>{{item.title}}</span>\
                                                        </td>\
                                                                                     <td><el-button type=""button"" size=""mini"" v-on:click=""doDeleteNamePackage(index)"" >删除</el-button></td>\
                                             </tr>\
                            </table>\
    <el-dialog title=""选择命名空间/包"" width=""96%""  :visible.sync=""namePackageDlgActive"" :before-close=""namePackageDlgClose"" center>\
          <iframe :src=""namePackageDlgSrc"" frameborder=""0"" width=""100%"" height=""350px""></iframe>\
          <span slot=""footer"" class=""dialog-footer"">\
            <el-button type=""primary"" v-on:click=""namePackageDlgOk"">确 定</el-button>\
            <el-button v-on:click=""namePackageDlgClose"">取 消</el-button>\
          </span>\
    </el-dialog>\
</div>\
        '
    };

    Vue.component(""name-package-editor"", NamePackageEditor);

}

 createNamePackageEditor();

    </script>
    <style type=""text/css"">             
.box-card{
    margin-bottom:10px;
}
.input-view-key{
    max-width:150px;
}
.dfd{
  width: 100%;
  height: 100%;
}
        </style>
");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Set by the view activator before ExecuteAsync; default! only quiets nullable warnings
        /// until then.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
