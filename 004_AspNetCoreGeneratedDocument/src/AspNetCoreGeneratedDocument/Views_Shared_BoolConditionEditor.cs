/*
 * Renders a view whose whole output is literal text: a browser script that defines two Vue
 * components, followed by a stylesheet. The bool-condition-editor component holds a value that is
 * either "true", "false" or a condition packed as five segments joined by "|_|__|_|". Its
 * condition is edited in an iframe dialog, and the returned design JSON is turned into script by a
 * server post before the value is packed again and emitted as input. The operate-condition-editor
 * component packs an output type, list and edit condition strings and two detail strings with
 * "||____||". It embeds two bool-condition-editor instances through v-model, so their emitted
 * values flow into its own packed value. Both components publish global window callbacks, named
 * from their field prop, that the dialog page calls to hand over its window and its result; these
 * exist from mount on, before any dialog opens.
 */
namespace AspNetCoreGeneratedDocument
{
    using System.Threading.Tasks;
    /// <summary>
    /// The metadata ties this class to the view path /Views/Shared/BoolConditionEditor.cshtml.
    /// CreateNewOnMetadataUpdate tells hot reload to create a new type when the view changes rather
    /// than patch this one. RazorPage&lt;dynamic&gt; leaves the model untyped, and no model value
    /// is read here.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Shared/BoolConditionEditor.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Shared_BoolConditionEditor : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
#nullable restore
#line (1,2)-(30,23) "Views/Shared/BoolConditionEditor.cshtml"

    // With no layout, rendering yields only the script and style below, not wrapped in any layout
    // page.
    Layout = null;

#line default
#line hidden
#nullable disable
            // Literal chunks are written back to back, so a chunk can end mid-token (here
            // "ScriptConf" continues as "ig" in the next chunk) and the output is still one
            // continuous script. getEditorDefaultCondition returns a new object on each call, with
            // a fresh sno from window.$guid(false), so callers never share or mutate one instance.
            // getEditorBoolTrueDefaultCondition adds one item that tests the variable named
            // boolItem with the comparison "isTrue", then serializes the whole condition as
            // DesignConfig.
            WriteLiteral("    <script type=\"text/javascript\">\r\n    function getEditorDefaultCondition() {\r\n        return {\r\n            sno: window.$guid(false),\r\n            //0 标准条件 1 特殊公式 9 否则\r\n            ctype: 0,\r\n            // 0 and  1 or 2 zidingyi\r\n            ruleType: 0,\r\n            name: \"分支\",\r\n            code: \"\",\r\n            items: []\r\n        };\r\n    }\r\n    function getEditorBoolTrueDefaultCondition(boolItem) {\r\n        var cfg = getEditorDefaultCondition();\r\n        cfg.items.push({\r\n            \"leftBracket\": \"\",\r\n            \"relation\": \"\",\r\n            \"ltype\": \"variable\",\r\n            \"lname\": boolItem,\r\n            \"lprop\": \"\",\r\n            \"vtype\": \"\",\r\n            \"comparison\": \"isTrue\",\r\n            \"rtype\": \"code\",\r\n            \"rval\": \"\",\r\n            \"rprop\": \"\",\r\n            \"ntype\": \"\",\r\n            \"rightBracket\": \"\"\r\n        });\r\n        var DesignConfig = JSON.stringify(cfg)\r\n        var editType = \"common\"\r\n        var ScriptString = boolItem;\r\n        var OtherString = \"\";\r\n        var ScriptConf");
            // The packed order is ScriptString, OtherString, editType, DesignConfig, ScriptConfig;
            // loadData below reads the segments back by these positions. For example,
            // getEditorBoolTrueDefaultCondition("isEdit") yields
            // "isEdit|_|__|_||_|__|_|common|_|__|_|{...}|_|__|_|", with empty OtherString and
            // ScriptConfig segments. DesignConfigObj starts as the same shape that
            // getEditorDefaultCondition returns.
            WriteLiteral(@"ig = """";
        var splitStr = ""|_|__|_|"";
        var saveStr = ScriptString + splitStr + OtherString + splitStr + editType + splitStr + DesignConfig + splitStr + ScriptConfig;
        return saveStr;
    }
function createBoolConditionEditor(scriptType) {


    

    var BoolConditionEditor = {
        /**
       * 组件的属性列表
       */
        props: {
            value: {
                type: String,
                value: """"
            },
                defaultValue: {
                    type: String,
                    value: ""true""
                },
            field: {
                    type: String,
                    value: """"
            }
        },
        data: function() {
            return {
                curValue: """",
                    DesignConfig: """",
                    editType: ""common"",
                    ScriptString: """",
                    OtherString: """",
                    ScriptConfig: """",
                    DesignConfigObj: {
    ");
            // boolConditionDlgData.key (856) is the popupID put into the dialog URL, and the
            // window callbacks accept only calls carrying this key. The labels 0, 1 and 2 in
            // bindselectList are the values that the bindType computed property maps to "true",
            // "false" and a bound condition.
            WriteLiteral(@"                    sno: window.$guid(false),
                        //0 标准条件 1 特殊公式 9 否则
                        ctype: 0,
                        // 0 and  1 or 2 zidingyi
                        ruleType: 0,
                        name: ""分支"",
                        code: """",
                        items: []
                    },
                    splitStr: ""|_|__|_|"",
                boolConditionDlgActive:false,
                boolConditionDlgSrc:"""",
                    boolConditionDlgData:{
                        key: 856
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
                    bindselectList: [{
                        text: ""是""");
            // The immediate watcher runs once at creation and then on each change of value. It
            // returns early when the new value equals curValue, so a value this component has just
            // emitted is not parsed again. mounted registers the dialog callbacks through
            // initEditor. checkData accepts any form data by returning true.
            WriteLiteral(",\r\n                        label: 0\r\n                    }, {\r\n                        text: \"否\",\r\n                        label: 1\r\n                    }, {\r\n                        text: \"绑定\",\r\n                        label: 2\r\n                    }],\r\n                listBoolConditions:[]\r\n            }\r\n        },\r\n        watch: {\r\n                value: {\r\n                handler: function (newVal) {\r\n                    var that = this;\r\n                    if (newVal == that.curValue) {\r\n                        return;\r\n                    }\r\n                    that.curValue = newVal;\r\n                    that.loadData(newVal);\r\n                },\r\n                    immediate: true\r\n                } \r\n        },\r\n        mounted: function() {\r\n            var that = this;\r\n            that.initEditor();\r\n        },\r\n        /**\r\n         * 组件的方法列表\r\n         */\r\n        methods: {\r\n       \r\n            checkData: function(formData) { \r\n                  var that = this;       \r\n                retu");
            // valuechange sets curValue before emitting input, which is what lets the value
            // watcher skip the echo of its own emit. loadData splits on the separator and assigns
            // segments by position; ScriptConfig is read only when a fifth segment exists. A value
            // with no separator, such as "true", becomes ScriptString alone, with editType
            // "common", while DesignConfig keeps whatever it held before.
            WriteLiteral(@"rn true;
            },
            valuechange: function(newVal) {
                var that = this;
                that.curValue = newVal;
                console.log(newVal);
                that.$emit('input', newVal);
            },
            loadData: function(val) {
                var that = this;
                    var splitStr = that.splitStr;
                    var dataStr = val;
                    if (dataStr && dataStr.indexOf(splitStr) >= 0) {
                        var arry = dataStr.split(splitStr);
                        that.ScriptString = arry[0];
                        that.OtherString = arry[1];
                        that.editType = arry[2];
                        that.DesignConfig = arry[3];
                        if (arry.length > 4) {
                            that.ScriptConfig = arry[4];
                        }
                    }
                    else if (dataStr) {
                        that.ScriptString = dataStr;
                     ");
            // An empty DesignConfig gets a new default condition object; any other value goes
            // through JSON.parse, which throws on malformed text. initEditor names its two
            // callbacks from the field prop: a field "listbtn" yields window.listbtnDlgFrameReady
            // and window.listbtnDlgFrameReturnData. Each instance overwrites the names for its
            // field, so the last one mounted with a given field receives the calls. DlgFrameReady
            // stores the dialog's window, which boolConditionDlgOk later calls into.
            WriteLiteral(@"   that.editType = ""common"";
                    }
                    console.log(that.DesignConfig);
                if (!that.DesignConfig) {
                        that.DesignConfigObj =getEditorDefaultCondition();
                } else {
                        that.DesignConfigObj = JSON.parse(that.DesignConfig);
                }   
            },
           
            initEditor: function() {
                   var that = this;
                    var field = that.field;

                    window[field+""DlgFrameReady""] = function (key, window) {
                        console.log(""DlgFrameReady"");
                        if (key == that.boolConditionDlgData.key) {
                            that.boolConditionDlgData.dlgWindow = window;
                            return true;
                        }
                        return false;
                    };
                    window[field + ""DlgFrameReturnData""] = function (key, data) {
                        conso");
            // DlgFrameReturnData keeps the dialog's result until OK is pressed; a call with any
            // other key is refused with false. saveData repacks the five fields in the order
            // loadData reads them. A missing OtherString or ScriptConfig is replaced with "" so
            // the packed text gets an empty segment rather than the text "undefined".
            WriteLiteral(@"le.log(""DlgFrameReturnData"");
                        if (key == that.boolConditionDlgData.key) {
                            that.boolConditionDlgData.dlgRetData = data;
                            return true;
                        }
                        return false;
                    };
            },
            saveData: function() {
                var that = this;
                    var DesignConfig = that.DesignConfig;
                    var editType = that.editType;
                    var ScriptString = that.ScriptString;
                    var OtherString = that.OtherString;
                    if (!OtherString) {
                        OtherString = """";
                    }
                    var ScriptConfig = that.ScriptConfig;
                    if (!ScriptConfig) {
                        ScriptConfig = """";
                    }
                    var saveStr = ScriptString + that.splitStr + OtherString + that.splitStr + editType + that.splitStr + DesignCon");
            // doshowBoolCondition opens the dialog on the current condition object, with index -1
            // and create 0. boolConditionDlgSelectShow emits setvariable with an empty context and
            // a callback, and the dialog opens only when the parent invokes that callback. Before
            // the dialog is shown, the callback places the variable list, the type data and the
            // initial conditions in globals on this window.
            WriteLiteral(@"fig + that.splitStr + ScriptConfig;

                that.valuechange(saveStr);
            },
            doshowBoolCondition: function() {
                var that = this;
                    that.boolConditionDlgSelectShow(that.DesignConfigObj, -1, 0);
            },
  
                boolConditionDlgSelectShow: function (cdata, index, create) {
                    var that = this;
                    var context = {
                        allVariableList:[],
                        allTypesData:[]
                    };
                    that.$emit(""setvariable"", context, function (context) {
                        console.log(""setvariable result"");
                        console.log(context);
                        window._allVariableList = context.allVariableList;
                        window.allTypesData = context.allTypesData;
                        window._initConditions = cdata;
                        that.boolConditionDlgData.cdata = cdata;
                        t");
            // For field "editbtn" the source is
            // "/ConfigTime/CusConditionEdit.aspx?popupID=856&isCreate=0&rowIndex=-1&field=editbtn&stype=bc".
            // Setting the active flag opens the el-dialog, which loads that source in its iframe.
            // boolConditionDlgClose clears the source first, so the iframe page is unloaded and
            // then loaded fresh the next time. onSelectboolConditionConfigComponent keeps the
            // returned condition both as an object and as its JSON text.
            WriteLiteral(@"hat.boolConditionDlgData.index = index;
                        that.boolConditionDlgData.create = create;
                        that.boolConditionDlgSrc = ""/ConfigTime/CusConditionEdit.aspx?popupID="" + that.boolConditionDlgData.key + ""&isCreate="" + create + ""&rowIndex="" + index + ""&field="" + that.field + ""&stype=bc"";
                        that.boolConditionDlgActive = true;
                    });
                  
                },
        boolConditionDlgClose:function () {
            var that = this;
            that.boolConditionDlgSrc = """";
            that.boolConditionDlgActive = false;
        },
                onSelectboolConditionConfigComponent: function (retData, boolConditionPre, inputData) {
                    var that = this;
                    var index= that.boolConditionDlgData.index;
                    var create = that.boolConditionDlgData.create;
                    console.log(retData);
                    that.DesignConfigObj = retData;
                    ");
            // The serialized condition is posted with scriptType "js" and the current editType.
            // The ScriptString in the response replaces the local one, and only then does saveData
            // emit. The emitted value therefore changes only after the response arrives, although
            // DesignConfig was updated before the post. boolConditionDlgOk uses the window that
            // DlgFrameReady stored, and it acts only when that window has a saveIsOk function that
            // returns truthy; otherwise the dialog stays open.
            WriteLiteral(@"that.DesignConfig = JSON.stringify(retData);

     
                    zmutil.postJson(""SysFlowDefine"", ""toIfConditionScriptData"", {
                        scriptType: ""js"",
                        editType: that.editType
                    }, {
                        NamePackage:"""",
                        ScriptString: that.DesignConfig,
                        ConnectorScript:""""
                    }, function (rdata) {

                        console.log(rdata);
                        that.ScriptString = rdata.ScriptString;
                        console.log(that.ScriptString);
                        that.saveData();
                    });
        },
        boolConditionDlgOk:function () {
            var that = this;
                    var childWin = that.boolConditionDlgData.dlgWindow;
            if (childWin.saveIsOk) {
                if (childWin.saveIsOk()) {
                            console.log(that.boolConditionDlgData);
                            var callba");
            // The condition is applied only when the stored result has result 'ok'. Once saveIsOk
            // has passed, the dialog closes even when no such result was stored. bindShowScript
            // shows nothing for "true" or "false", the script text for any other non-empty value,
            // and "无绑定内容" (no bound content) for an empty one.
            WriteLiteral(@"ckData = that.boolConditionDlgData.dlgRetData;
                    console.log(callbackData);
                    if (callbackData && callbackData.result == 'ok') {
                                that.onSelectboolConditionConfigComponent(callbackData.data)
                    }
                    that.boolConditionDlgClose();
                }
            }
        }
        },
         computed:{
                bindShowScript: function () {
                    var that = this;
                    var val = that.ScriptString;
                    if (val == ""true"") {
                        return """";
                    }
                    else if (val == ""false"") {
                        return """";
                    }
                    else {
                        if (val) {
                            return val;
                        }
                        return ""无绑定内容"";
                    }
             
             },
                bindType: {
          ");
            // Any ScriptString other than "true" or "false" maps to 2, including an empty one, so
            // a new editor with no value shows the bind option. The setter turns 0 into "true", 1
            // into "false" and any other choice into "".
            WriteLiteral(@"          get: function () {
                        var that = this;
                        var val = that.ScriptString;
                        // if (that.ScriptString == """" || that.ScriptString == undefined) {
                        //     val = that.defaultValue;
                        // }
                        if (val == ""true"") {
                            return 0;
                        }
                        else if (val == ""false"") {
                            return 1;
                        }
                        else {
                            return 2;
                        }
                    },
                    set: function (val) {
                        var that = this;
                        var newValue = """";
                        if (val == 0) {
                            newValue = ""true"";
                        }
                        else if (val == 1) {
                            newValue = ""false"";
                        }
                        else {
 ");
            // Choosing bind (2) clears ScriptString to "", and the getter maps "" back to 2, so
            // the selection stays on bind until a condition is saved. Each choice emits the
            // repacked value at once through saveData.
            WriteLiteral(@"                           newValue = """";
                        }
                        that.ScriptString = newValue;
                        that.saveData();
                       
                    }
                },
                selectStyles: function () {
                    var that = this;
                    return {
                        width: ""70px""
                    };
                },
                inputStyles: function () {
                    var that = this;
                    return {
                        width: ""110px""
                    };
                }
        },
        template: '\
        <div class=""clearfix"">\
                      <div class=""fkw_bool_binding"">\
                         <el-select size=""mini"" :style=""selectStyles""  class=""modify-select""  v-model=""bindType"">\
                            <el-option v-for=""obj in bindselectList"" :key=""obj.label"" :value=""obj.label"" :label=""obj.text""></e");
            // The edit button appears only in bind mode. The dialog's before-close hook and its
            // cancel button both clear and hide it through boolConditionDlgClose.
            // createBoolConditionEditor() runs as the script loads, so bool-condition-editor is
            // registered globally before the operate editor's template, which uses it, is defined.
            WriteLiteral(@"l-option>\
                            </el-select> \
                                    <span class=""fkw_bool_binding-span"">{{bindShowScript}}</span>\
                            <el-button type=""button"" size=""mini"" v-if=""bindType==2""  v-on:click=""doshowBoolCondition"" >编辑</el-button>\
                      </div>\
    <el-dialog title=""选择条件"" width=""96%""  :visible.sync=""boolConditionDlgActive"" :before-close=""boolConditionDlgClose"" center>\
          <iframe :src=""boolConditionDlgSrc"" frameborder=""0"" width=""100%"" height=""350px""></iframe>\
          <span slot=""footer"" class=""dialog-footer"">\
            <el-button type=""primary"" v-on:click=""boolConditionDlgOk"">确 定</el-button>\
            <el-button v-on:click=""boolConditionDlgClose"">取 消</el-button>\
          </span>\
    </el-dialog>\
</div>\
        '
    };

    Vue.component(""bool-condition-editor"", BoolConditionEditor);

}

 createBoolConditionEditor();


    function createOperateConditionEditor(scriptType) {


        var Ope");
            // The stype prop selects the mode ("form", "subform" or "global"), which decides the
            // option list and labels further on. defaultOperateType is used only when the incoming
            // value has no separator.
            WriteLiteral(@"rateConditionEditor = {
            /**
           * 组件的属性列表
           */
            props: {
                value: {
                    type: String,
                    value: """"
                },
                defaultOperateType: {
                    type: Number,
                    value: 0
                },
                field: {
                    type: String,
                    value: """"
                }
                ,
                opname: {
                    type: String,
                    value: """"
                },
                //默认按钮风格
                defaultop: {
                    type: String,
                    value: """"
                },
                //form subform global
                stype: {
                    type: String,
                    value: ""form""
                }
            },
            data: function () {
                return {
                    curValue: ""0"",
                    conditionOperateT");
            // The separator "||____||" differs from the bool editor's "|_|__|_|", and the inner
            // separator text does not contain it, so nested condition values do not split at the
            // outer level. curValue starts as "0", so an initial value of exactly "0" is skipped
            // by the watcher and loadData does not run for it.
            WriteLiteral(@"ype: 0,
                    listConditionsScript: """",
                    editConditionsScript: """",
                    listOperateDetail: """",
                    editOperateDetail: """",
                    splitStr: ""||____||"",
                    operateConfigDlgActive: false,
                    operateConfigDlgSrc: """",
                    operateConfigDlgData: {
                        key: 856
                    }
                }
            },
            watch: {
                value: {
                    handler: function (newVal) {
                        var that = this;
                        if (newVal == that.curValue) {
                            return;
                        }
                        that.curValue = newVal;
                        that.loadData(newVal);
                    },
                    immediate: true
                }
            },
            mounted: function () {
                var that = this;
                that.initEditor();
            },
            /**
             * 组件的方法列表
             */
            methods: {
               ");
            // When the requested detail is empty and a defaultop is set, the dialog opens on
            // defaultop instead. The detail is published as window._operateConfigEditData, and
            // otype ("list" or "edit") is stored so OK knows which field to fill. A missing stype
            // falls back to "form"; for field "btn" the source becomes
            // "/ConfigTime/OperateConfigEdit.aspx?popupID=856&field=btn&stype=form".
            WriteLiteral(@" operateConfigDlgSelectShow: function (opDetailData,otype) {
                    var that = this;
                    console.log(""operateConfigDlgSelectShow"");
                    var defaultop=that.defaultop;
                    if(defaultop&&!opDetailData){
                        opDetailData = defaultop;
                    }
                    console.log(opDetailData);
                    window._operateConfigEditData = opDetailData;
                    that.operateConfigDlgData.cdata = opDetailData;
                    that.operateConfigDlgData.otype = otype;
                    var stype = that.stype;
                    if (!stype) { 
                        stype = ""form"";
                    }
                    that.operateConfigDlgSrc = ""/ConfigTime/OperateConfigEdit.aspx?popupID="" + that.operateConfigDlgData.key + ""&field="" + that.field + ""&stype="" + stype;
                    that.operateConfigDlgActive = true;
                },
                operateConfigDlgOk: function");
            // As in the bool editor, OK needs the stored dialog window to expose saveIsOk and that
            // function to return truthy. Only a result of 'ok' is applied: otype "edit" writes
            // editOperateDetail, and any other otype writes listOperateDetail.
            WriteLiteral(@" () {
                    var that = this;
                    var childWin = that.operateConfigDlgData.dlgWindow;
                    if (childWin.saveIsOk) {
                        if (childWin.saveIsOk()) {
                            console.log(that.operateConfigDlgData);
                            var callbackData = that.operateConfigDlgData.dlgRetData;
                            console.log(callbackData);
                            if (callbackData && callbackData.result == 'ok') {
                                var valDataStr = callbackData.data;
                                console.log(that.operateConfigDlgData.otype);
                                if (that.operateConfigDlgData.otype == ""edit"") {
                                    that.editOperateDetail = valDataStr;
                                }
                                else {
                                    that.listOperateDetail = valDataStr;
                                }
                             ");
            // The new detail is emitted before the dialog closes, and the dialog closes even when
            // no 'ok' result arrived. doListOperateDetailSet and doEditOperateDetailSet open the
            // same dialog, each on its own current detail string and otype. checkData accepts any
            // form data.
            WriteLiteral(@"   that.saveData();
                            }
                            that.operateConfigDlgClose();
                        }
                    }
                },
                operateConfigDlgClose: function () {
                    var that = this;
                    that.operateConfigDlgSrc = """";
                    that.operateConfigDlgActive = false;
                },
                doListOperateDetailSet: function (formData) {
                    var that = this;
                    that.operateConfigDlgSelectShow(that.listOperateDetail, ""list"");
                },
                doEditOperateDetailSet: function (formData) {
                    var that = this;
                    that.operateConfigDlgSelectShow(that.editOperateDetail, ""edit"");
                },
                checkData: function (formData) {
                    var that = this;
                    return true;
                },
                valuechange: function (newVal) {
               ");
            // loadData turns the first segment into a number with 1 * arry[0], so "3" becomes 3.
            // The detail strings are read only when a fifth segment exists. A value without the
            // separator, including an empty one, takes defaultOperateType and fills defaults
            // through setByOperateType, keeping any condition strings already held.
            WriteLiteral(@"     var that = this;
                    that.curValue = newVal;
                    console.log(newVal);
                    that.$emit('input', newVal);
                },
                loadData: function (val) {
                    var that = this;
                    var splitStr = that.splitStr;
                    var dataStr = val;
                    if (dataStr && dataStr.indexOf(splitStr) >= 0) {
                        var arry = dataStr.split(splitStr);
                        that.conditionOperateType = 1 * arry[0];
                        that.listConditionsScript = arry[1];
                        that.editConditionsScript = arry[2];
                        if (arry.length > 4) {
                            that.listOperateDetail = arry[3];
                            that.editOperateDetail = arry[4];
                        }
                    }
                    else {
                        var operateType = that.defaultOperateType;
                        //0:不输");
            // Only empty values are filled; the edit condition also counts as empty when it is
            // "false", while the list condition does not. Both flags are taken before anything is
            // assigned, so the "false" written first can still be replaced by a branch below.
            // vname is "isEdit" when opname is "Detail" and "isDetail" otherwise. Traced on empty
            // values: type 3 gives list "true" and edit a packed isTrue condition on vname; type 2
            // gives list "false" and the same edit condition; type 1 gives list "true" and edit
            // "false"; type 0 leaves both "false".
            WriteLiteral(@"出, 1:列表页 , 2:编辑页,3:全部
                        that.conditionOperateType = operateType;
                        that.setByOperateType(operateType);
                    }
                    console.log(that.conditionOperateType);
                },
                setByOperateType: function (operateType) {
                    var that = this;
                    //为空的时候赋值 不为空的时候不管
                    var listSetDefault = !(that.listConditionsScript);
                    var editSetDefault = that.editConditionsScript==""false""||!(that.editConditionsScript);
                    if (listSetDefault) {
                        that.listConditionsScript = ""false"";
                    }
                    if (editSetDefault) {
                        that.editConditionsScript = ""false"";
                    }
                    var vname = that.opname == ""Detail"" ? ""isEdit"" : ""isDetail"";
                    if (operateType == 3) {
                        if (listSetDefault) {
                      ");
            // Because a list value of "false" is not treated as empty, switching from type 2 to
            // type 3 keeps list at "false" instead of setting "true". The edit condition set by
            // type 2 is also kept, since it is neither empty nor "false".
            WriteLiteral(@"      that.listConditionsScript = ""true"";
                        }
                        if (editSetDefault) {
                            that.editConditionsScript = getEditorBoolTrueDefaultCondition(vname);
                        }
                    }
                    else if (operateType == 2) {
                        if (listSetDefault) {
                            that.listConditionsScript = ""false"";
                        }
                        if (editSetDefault) {
                            that.editConditionsScript = getEditorBoolTrueDefaultCondition(vname);
                        }
                    }
                    else if (operateType == 1) {
                        if (listSetDefault) {
                            that.listConditionsScript = ""true"";
                        }
                        if (editSetDefault) {
                            that.editConditionsScript = ""false"";
                        }
                    }
                },
");
            // The callbacks here use the suffixes "OpDlgFrameReady" and "OpDlgFrameReturnData".
            // The nested editors receive the fields 'list' + field and 'edit' + field. For field
            // "btn" the globals are therefore window.btnOpDlgFrameReady,
            // window.listbtnDlgFrameReady and window.editbtnDlgFrameReady, all distinct names.
            WriteLiteral(@"                initEditor: function () {
                    var that = this;
                    var field = that.field;
                    window[field + ""OpDlgFrameReady""] = function (key, window) {
                        console.log(""OpDlgFrameReady"");
                        if (key == that.operateConfigDlgData.key) {
                            that.operateConfigDlgData.dlgWindow = window;
                            return true;
                        }
                        return false;
                    };
                    window[field + ""OpDlgFrameReturnData""] = function (key, data) {
                        console.log(""OpDlgFrameReturnData"");
                        if (key == that.operateConfigDlgData.key) {
                            that.operateConfigDlgData.dlgRetData = data;
                            return true;
                        }
                        return false;
                    };
                },
                saveData: function () {
");
            // Falsy condition and detail strings are written as "" so each segment stays in place.
            // conditionOperateType 0 is not replaced and is written as "0".
            WriteLiteral(@"                    var that = this;
                    var conditionOperateType = that.conditionOperateType;
                    var listConditionsScript = that.listConditionsScript;
                    var editConditionsScript = that.editConditionsScript;
                    if (!editConditionsScript) {
                        editConditionsScript = """";
                    }
                    var listConditionsScript = that.listConditionsScript;
                    if (!listConditionsScript) {
                        listConditionsScript = """";
                    }

                    var listOperateDetail = that.listOperateDetail;
                    if (!listOperateDetail) {
                        listOperateDetail = """";
                    }
                    var editOperateDetail = that.editOperateDetail;
                    if (!editOperateDetail) {
                        editOperateDetail = """";
                    }
                    var saveStr = conditionOperateType + t");
            // For example, type 1 with list "true", edit "false" and no details packs as
            // "1||____||true||____||false||____||||____||". Splitting that gives five segments, so
            // loadData also restores both empty details. The two SetVariable methods pass a nested
            // editor's setvariable request outward as listsetvariable or editsetvariable, with the
            // same callback. The parent must call that callback for the nested condition dialog to
            // open.
            WriteLiteral(@"hat.splitStr + listConditionsScript 
                    + that.splitStr + editConditionsScript
                        + that.splitStr + listOperateDetail
                        + that.splitStr + editOperateDetail;
                    that.valuechange(saveStr);
                },
                editConditionsSetVariable: function (context, callback) {
                    var that = this;
                    that.$emit(""editsetvariable"", context, callback);
                },
                listConditionsSetVariable: function (context, callback) {
                    var that = this;
                    that.$emit(""listsetvariable"", context, callback);
                },
            },
            computed: {
                operateselectList: function () {
                    var that = this;
                    if (that.isGlobalOrSubForm) {
                        return [{
                            text: ""默认"",
                            label: 0
                        }, {
   ");
            // Global and subform modes offer only 默认 (default, 0) and 自定义 (custom, 1). Form mode
            // offers 不输出 (no output, 0), 列表页 (list page, 1), 编辑页 (edit page, 2) and 全部 (all, 3),
            // the types that setByOperateType distinguishes.
            WriteLiteral(@"                         text: ""自定义"",
                            label: 1
                        }];
                    }
                    else {
                        return [{
                            text: ""不输出"",
                            label: 0
                        }, {
                            text: ""列表页"",
                            label: 1
                        }, {
                            text: ""编辑页"",
                            label: 2
                        }, {
                            text: ""全部"",
                            label: 3
                        }];
                    }
                 
                },
                isGlobal: function () {
                    var that = this;
                    return that.stype == ""global"";
                },
                isForm: function () {
                    var that = this;
                    return that.stype == ""form"";
                },
                isSubForm: functio");
            // The detail button reads 已设置 (already set) when a detail string exists and 设置 (set)
            // otherwise. The list label becomes 按钮显示 (button display) in global or subform mode
            // and 列表页显示 (list page display) in form mode.
            WriteLiteral(@"n () {
                    var that = this;
                    return that.stype == ""subform"";
                },
                isGlobalOrSubForm: function () {
                    var that = this;
                    return that.stype == ""global""||that.stype == ""subform"";
                },
                editOperateDetailSetText: function () {
                    var that = this;
                    var editOperateDetail = that.editOperateDetail;
                    if (editOperateDetail) {
                        return ""已设置"";
                    }
                    return ""设置"";
                },
                listOperateDetailSetText: function () {
                    var that = this;
                    var listOperateDetail = that.listOperateDetail;
                    if (listOperateDetail) {
                        return ""已设置"";
                    }
                    return ""设置"";
                },
                listVScriptText: function () {
                    ");
            // The setter must fill defaults through setByOperateType before saveData, so that the
            // emitted string already contains them. The editConditions and listConditions pairs
            // are the v-model targets of the nested editors.
            WriteLiteral(@"var that = this;
                    if (that.isGlobalOrSubForm) {
                        return ""按钮显示"";
                    }
                    return ""列表页显示"";
                },
                operateType: {
                    get: function () {
                        var that = this;
                        return that.conditionOperateType;
                    },
                    set: function (val) {
                        var that = this;
                        that.conditionOperateType = val;
                        that.setByOperateType(that.conditionOperateType);
                        that.saveData();
                    }
                },
                editConditions: {
                    get: function () {
                        var that = this;
                        return that.editConditionsScript;
                    },
                    set: function (val) {
                        var that = this;
                        that.editConditionsScript ");
            // A nested editor's input event lands in these setters, which store the new string and
            // emit the outer packed value at once. listfield and editfield prefix the field so the
            // two nested editors get different window callback names.
            WriteLiteral(@"= val;
                        that.saveData();
                    }
                },
                listConditions: {
                    get: function () {
                        var that = this;
                        return that.listConditionsScript;

                    },
                    set: function (val) {
                        var that = this;
                        that.listConditionsScript = val;
                        that.saveData();
                    }
                },
                listfield: function () {
                    var that = this;
                    return 'list' + that.field;
                },
                editfield: function () {
                    var that = this;
                    return 'edit' + that.field;
                },
                selectStyles: function () {
                    var that = this;
                    return {
                        width: ""110px""
                    };
                },
      ");
            // The list block shows for types 1 and 3, and the edit block for types 2 and 3. In
            // global mode only 0 and 1 can be chosen, and v-show hides the list label and
            // condition editor while its detail button stays visible.
            WriteLiteral(@"          inputStyles: function () {
                    var that = this;
                    return {
                        width: ""110px""
                    };
                }
            },
            template: '\
            <div class=""clearfix operate-condition-editor"">\
                             <el-select size=""mini"" :style=""selectStyles""  class=""operate-condition-editor-select""  v-model=""operateType"">\
                                <el-option v-for=""obj in operateselectList"" :key=""obj.label"" :value=""obj.label"" :label=""obj.text""></el-option>\
                            </el-select> \
                                    <div class=""operate-condition-editor-item"" v-if=""conditionOperateType==1||conditionOperateType==3"">\
                                            <span v-show=""!isGlobal"" class=""operate-condition-editor-label"">{{listVScriptText}}:</span>\
                                         <bool-condition-editor v-show=""!isGlobal""  ref=""reflistConditions"" v-model=""listCond");
            // Each detail button opens the operate dialog for its own block, and its label
            // reflects whether that detail is already set.
            WriteLiteral(@"itions"" :field=""listfield"" v-on:setvariable=""listConditionsSetVariable""></bool-condition-editor>\
                                                <el-button type=""button"" size=""mini"" v-on:click=""doListOperateDetailSet""  class=""operate-condition-editor-item-set"" >{{listOperateDetailSetText}}</el-button>\
                            </div>\
                                <div class=""operate-condition-editor-item""  v-if=""conditionOperateType==2||conditionOperateType==3"">\
                                <span class=""operate-condition-editor-label"">编辑页显示:</span>\
                                            <bool-condition-editor  ref=""refeditConditions""  v-model=""editConditions"" :field=""editfield"" v-on:setvariable=""editConditionsSetVariable""></bool-condition-editor>\
                                                     <el-button type=""button""  size=""mini""  v-on:click=""doEditOperateDetailSet"" class=""operate-condition-editor-item-set"" >{{editOperateDetailSetText}}</el-button>\
                             ");
            // The dialog's close hook and cancel button both clear the iframe source through
            // operateConfigDlgClose. createOperateConditionEditor() runs once the script is
            // parsed, after bool-condition-editor is already registered. The styles that follow
            // lay out the operate editor.
            WriteLiteral(@"   </div>\
                        <el-dialog title=""按钮风格"" width=""96%""  :visible.sync=""operateConfigDlgActive"" :before-close=""operateConfigDlgClose"" center>\
                          <iframe :src=""operateConfigDlgSrc"" frameborder=""0"" width=""100%"" height=""350px""></iframe>\
                          <span slot=""footer"" class=""dialog-footer"">\
                            <el-button type=""primary"" v-on:click=""operateConfigDlgOk"">确 定</el-button>\
                            <el-button v-on:click=""operateConfigDlgClose"">取 消</el-button>\
                          </span>\
                    </el-dialog>\
            </div>\
            '
        };

        Vue.component(""operate-condition-editor"", OperateConditionEditor);

    }

    createOperateConditionEditor();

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

    .operate-condition-editor{
        display:");
            // The editor and each item row lay out their children horizontally, and items are
            // centred vertically so labels line up with the mini selects and buttons.
            WriteLiteral(@"flex;
        flex-direction:row;
    }

    .operate-condition-editor-item {
        display: flex;
        flex-direction: row;
        align-items:center;
    }

    .operate-condition-editor-label{
        margin-left:10px;
        margin-right:10px;
        color: #606266;
    }

    .operate-condition-editor-item-set{
        margin-left: 10px;
    }
        </style>
");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Each property marked RazorInject is assigned from the request services when the page is
        /// activated, before ExecuteAsync runs; the default! initializer only quiets nullable
        /// warnings until then.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        /// <summary>
        /// Url builds URLs for the current request context.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        /// <summary>
        /// Component lets the view invoke view components.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        /// <summary>
        /// Json serializes values for output in the view.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        /// <summary>
        /// Html is the HTML helper, typed to the page's dynamic model.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; } = default!;
    }
}
