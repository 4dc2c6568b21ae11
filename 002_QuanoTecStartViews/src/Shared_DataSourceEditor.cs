/*
 * Registers a global Vue component, data-source-editor, that edits one method inside a serialized
 * class definition held in its value prop. The watchers on value and netid feed loadData, which
 * parses the string with zmutil.getSplitClassObject and picks the method whose netid matches. If
 * none matches, it prepares a new method seeded from funname, mtype, nspace and defaultParams. The
 * nested class-form-item-script-editor edits propItem, and checkData delegates to it. saveData
 * adds the method if it is new, regenerates the script and re-serializes the class, then returns
 * the string with the method and funname.
 */
using System;
using System.Threading.Tasks;
using QuanoTec.Toolkit;

namespace QuanoTec.StartViews
{
    /// <summary>
    /// The output is fixed text split over several literal writes, and the splits fall mid-token,
    /// so the chunks form valid script only when written in order.
    /// </summary>
    public class Shared_DataSourceEditor : RazorViewBase<object>
    {
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            // No layout wraps the output, so it can be placed inside another page.
            Layout = null;
// extData is the only prop given a default factory, so each component instance gets its own empty
// object rather than one shared across instances.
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
       ");
// propItem starts with the same blank method shape that loadData later uses as its reset object.
// clsobj starts as an empty visual class with no methods, properties or fields.
WriteLiteral(@"             value: """"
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
                    editInde");
// An editIndex of -1 means the method is not yet in clsobj.info.methods. curValue and curnetid
// record the last value and netid loaded, and the watchers compare against them, so an unchanged
// or echoed value does not trigger a reload.
WriteLiteral(@"x: -1,
                    iscreate:true,
                    items:[],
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
// The watchers are immediate, so they also run on creation. loadData returns early while netid is
// empty, so a value that arrives first is only kept in curValue and is parsed once the netid
// watcher fires with a non-empty id. funname renames propItem only when it is non-empty.
WriteLiteral(@"                   immediate: true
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
// valuechange only records the new string in curValue, without emitting an event. If the parent
// later passes that same string back as value, the watcher sees it equals curValue and skips
// reparsing.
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
// Matching is by netid. When a method's netid equals the requested one, propItem becomes that very
// object from the parsed list, so edits made through the child editor change the entry inside
// clsobj directly. When nothing matches and propItem still carries a different netid, it is
// replaced by a blank method, so one method's content is not saved under another id.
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
// A propItem without a netid is treated as new. It takes curnetid and the mtype prop, the funname
// prop only if it has no name, type ZmHash, a body from zmutil.getReturnHashScript for nspace, and
// defaultParams only when that array is non-empty. For example, with netid n1 and no matching
// method, editIndex ends at -1 and iscreate at true.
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
// checkData passes only when the child editor referenced as refClassFormItemEditor accepts its
// fields, so the template must already be rendered. saveData pushes propItem only while editIndex
// is negative, then sets editIndex to the new last position, so repeated saves update the same
// entry instead of adding copies.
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
// getSourceItemOtherVal is a computed property that returns a function, so a template can read
// item[funname] for any item passed in. createDataSourceEditor runs as soon as the script loads,
// so Vue must already be present and the tag is available to instances compiled afterwards.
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
    }
}
