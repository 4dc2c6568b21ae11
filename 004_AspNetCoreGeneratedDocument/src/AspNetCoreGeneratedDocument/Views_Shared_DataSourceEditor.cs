#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line default
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    #nullable restore
    #line 3 "D:\work\project_outweb\QuanoTec\npc2025\WebStart\Views\Shared\DataSourceEditor.cshtml"
    using System.Text.Json;
    
    #line default
    #line hidden
    #nullable disable

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Shared/DataSourceEditor.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Shared_DataSourceEditor : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line 1 "D:\work\project_outweb\QuanoTec\npc2025\WebStart\Views\Shared\DataSourceEditor.cshtml"
  
    Layout = null;

#line default
#line hidden
#nullable disable
            WriteLiteral(@"    <script type=""text/javascript"">
function createDataSourceEditor() {


    var DataSourceEditor = {
        /**
       * 组件的属性列表
       */
        props: {
            value: {
                type: String,
                value: """"
            },
                defaultParams: {
                    type: Array,
                    value:[]
                    },
            funname: {
                type: String,
                value: """"
                },
                netid: {
                    type: String,
                    value: """"
                },
                mtype: {
                    type: String,
                    value: """"
                },
                typekey: {
                    type: String,
                    value: """"
                },
                subkey: {
                    type: String,
                    value: """"
                },
                cuskey: {
                    type: String,
                    val");
            WriteLiteral(@"ue: """"
                },
                nspace: {
                    type: String,
                    value: """"
                },
                extData: {
                    type: Object,
                    default: function () {
                        return {};
                    }
                }
        },
        data: function() {
                return {
                    propItem: {
                        name: """",
                        type: """",
                        netid: """",
                        //方法字段和属性类型
                        mtype: ""common"",
                        note: """",
                        annotation: """",
                        parameters: [],
                        content: """",
                        tpublic: ""public"",
                        tstatic: ""none"",
                        toverride: ""none"",
                    }
                    ,
                    editIndex: -1,
                    iscreate:true,
           ");
            WriteLiteral(@"         items:[],
                    clsobj: {
                        editType: 'visual',
                        scriptStr: """",
                        namePackage: """",
                        scriptConfig: """",
                        info: {
                            methods: [],
                            propertys: [],
                            fields: [],
                        },
                    },
                   curValue: """",
                    curnetid: """",
            }
        },
        watch: {
            value: {
                    handler:function(newVal) {
                            var that = this;
                            if (newVal == that.curValue) {
                                return;
                            }
                            if (newVal) {
                                    that.curValue = newVal;
                            that.loadData(newVal, that.curnetid);
                            }
                    },
   ");
            WriteLiteral(@"                 immediate: true
                },
                funname: {
                    handler:function (newVal) {
                        var that = this;
                        if (newVal) {
                            Vue.set(that.propItem, ""name"", newVal);
                        }
                    },
                    immediate: true
                },
                netid: {
                    handler: function (newVal) {
                        var that = this;
                        if (newVal == that.curnetid) {
                            return;
                        }
                        if (newVal) {
                            that.curnetid = newVal;
                            that.loadData(that.curValue, newVal);
                        }
                    },
                    immediate: true
                },
                mtype: {
                    handler: function (newVal) {
                        var that = this;
            ");
            WriteLiteral(@"            if (newVal) {
                            Vue.set(that.propItem, ""mtype"", newVal);
                        }
                    },
                    immediate: true
                },
        },
        mounted: function() {
            var that = this;
            that.initEditor();
        },
        /**
         * 组件的方法列表
         */
        methods: {
            valuechange: function(newVal) {
                var that = this;
                that.curValue = newVal;
                console.log(newVal);
                //that.$emit('input', newVal);
            },
            loadData: function (val, netid) {
                var that = this;
                if (!netid) {
                    return;
                }
                console.log(""loadData"");
                console.log(val);
                console.log(netid);
                var clsobj = zmutil.getSplitClassObject(val);
                that.clsobj = clsobj;
                    console.log(""clsob");
            WriteLiteral(@"j"");
                    console.log(clsobj);
                var items = clsobj.info.methods;
                var editIndex = -1;
                var iscreate = true;
                    console.log(""items"");
                    console.log(items);
                //
                if (items && items.length > 0) {
                    for (var index = 0; index < items.length; index++) {
                        var item = items[index];
                        if (item.netid == netid) {
                            iscreate = false;
                            editIndex = index;
                            that.propItem = item;
                            break;
                        }
                    }
                }
                    if (iscreate && that.propItem.netid && that.propItem.netid != netid) {
                        that.propItem = { name: """", type: """", netid: """", mtype: ""common"", note: """", annotation: """", parameters: [], content: """", tpublic: ""public"", tstatic: ""none"", toverride: ""none"" };
                    }
                    console.log(iscreate);
                    console.log(that.propItem);
                    if (!that.propItem.netid) {
                    //第一次
                        Vue.set(that.propItem, ""netid"", that.curnetid);
                    Vue.set(");
            WriteLiteral(@"that.propItem, ""mtype"", that.mtype);
                        if (!that.propItem.name) {
                            Vue.set(that.propItem, ""name"", that.funname);
                        }
                    Vue.set(that.propItem, ""type"", ""ZmHash"");
                    var content = zmutil.getReturnHashScript(that.nspace);
                    Vue.set(that.propItem, ""content"", content);
                    if (that.defaultParams && that.defaultParams.length > 0) {
                        Vue.set(that.propItem, ""parameters"", that.defaultParams);
                    }
                }
                console.log(that.propItem.name);
                    console.log(that.propItem);

                that.items = items;
                that.editIndex = editIndex;
                that.iscreate = iscreate;
            },
            initEditor: function() {
                var that = this;
            },
                checkData: function () {
                    var that = this;
             ");
            WriteLiteral(@"       if (!that.$refs.refClassFormItemEditor.checkData()) { 
                        return false;
                    }
                    return true;
                },
             formitemchanged: function (items, item) {
                    var that = this;
                    
             },
            saveData: function() {
                var that = this;
                    var clsobj = this.clsobj;
                    //添加
                if (that.editIndex<0) {
                        clsobj.info.methods.push(that.propItem);
                        that.editIndex = clsobj.info.methods.length - 1;
                }
                    var resultObj = zmutil.configToScriptCore(""script"", clsobj.info, ""method"")
                    clsobj.scriptStr = resultObj.script;
                    clsobj.namePackage = resultObj.namespace;
                    clsobj.scriptConfig = resultObj.scriptConfig;
                    var saveStr = zmutil.saveSplitClassObject(clsobj);
                    that.valuechange(saveStr);
                return {
             ");
            WriteLiteral(@"           scriptData: saveStr,
                        itemData:that.propItem,
                        funname:that.funname
                }
            },
        
        },
         computed: {
            getSourceItemOtherVal: function() {
                var that = this;
                 return function(item) {
                     return item[that.funname];
                 };
            }
        },
        template: '\
    <div style=""clear:both;margin-left:50px;"">\
   <class-form-item-script-editor  ref=""refClassFormItemEditor""  :prop-item=""propItem"" :editIndex=""editIndex"" \
:items=""items"" script-type=""script""   v-on:itemchanged=""formitemchanged""  itype=""method"" pageType=""controller"" \
    :ext-data=""extData"" :typekey=""typekey"" :subkey=""subkey"" :cuskey=""cuskey"" :has-param-value=""true"" \
        :hidefunname=""true""  :hidemore=""true"" :hidemtype=""true"" ></class-form-item-script-editor>\
</div>\
        '
    };
    Vue.component(""data-source-editor"", DataSourceEditor);
}

 createDataSourceEditor();

    </script>
    <style type=""text/css"">             

.dfd{
  width: 100%;
  height: 100%;
}
        </style>
");
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
