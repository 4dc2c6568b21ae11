/*
 * Renders a popup page for debugging one connector function: a Vue component script plus an
 * el-form body that lists global and action parameters, runs the function and shows what came
 * back. ExecuteAsync stores the page settings and layout, defines a Scripts section holding two
 * shared partials and the inline script, then writes the form markup. Five ViewData values are
 * written straight into the script as JavaScript variables, so each must render as a valid
 * expression. In the browser, the component gets formData and fundata from the parent frame,
 * builds editable rows from the connector scripts' public members, and keeps the entered values in
 * formData.DebugInfo, which the parent collects through window.saveIsOk.
 */
using System.Threading.Tasks;

namespace QuanoTec.StartViews
{
    /// <summary>
    /// View class for the connector debug page. Its model type is object, and nothing in this class
    /// reads a model: every input comes from ViewData on the server or from the parent frame in the
    /// browser.
    /// </summary>
    public class SetConnector_SetConnectorDebug : RazorViewBase<object>
    {
        /// <summary>
        /// Produces the response in a fixed order: ViewData and Layout first, then the Scripts
        /// section delegate, then the body literal. Nothing is awaited here or inside the section
        /// delegate, so the work is only a series of writes. The markup literal at the end binds to
        /// component data names such as allPropertyList, paramList, responseData and cantdebug, so
        /// the script must keep defining them under the same names.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // Title and MenuKey go into ViewData for readers outside this class; nothing in this
            // class reads them back.
            ViewData["Title"] = "Http调试";
            ViewData["MenuKey"] = "CustomFonts";
            // The layout path is relative and is assigned before any content or section is
            // written.
            Layout = "../Shared/_Manage.cshtml";
            // Line break that starts the body output, ahead of the markup literal written at the
            // end of this method.
            WriteLiteral("\r\n");
            // Everything for the Scripts section is written inside this delegate, not into the
            // body. The emitted script ends by assigning window.saveIsOk, which the parent frame
            // can call. It runs saveIsOkInner, and only if checkSave passes for both lists does it
            // call savedebugInfoData and post {result: 'ok', data: formData} to
            // window.parent.frameReturnData with popupID, returning true. savedebugInfoData stores
            // allPropertyList, replaces the parameters of the funList entry named funName or
            // appends one with fundata.type, then writes the JSON into formData.DebugInfo.
            DefineSection("Scripts", async () =>
            {
                WriteLiteral("\r\n\r\n    ");
                // The script editor partial is written ahead of the page script, so its output
                // comes first in the section.
                PartialView(new Shared_ScriptEditor());
                WriteLiteral("\r\n    ");
                // The parameter editor partial follows, still ahead of the inline script block.
                PartialView(new Shared_ParamEditor());
                // Each literal chunk ends with a 'var name=' prefix, and the Write after it
                // supplies the value; the closing semicolon opens the next chunk, so chunks and
                // writes must stay paired in this order. Later, checkSave validates
                // allPropertyList and then paramList before a run or a save. int, long and bigint
                // need a non-empty value that passes zmutil.checkIsInt. double must not be NaN, so
                // 'abc' fails. bool and Boolean accept exactly 'true' or 'false', so 'True' fails.
                // ZmHashList needs '[' and ']' and valid JSON; the other object types need '{' and
                // '}'.
                WriteLiteral("\r\n    <script type=\"text/javascript\">\r\n        var popupID=");
                // popupID names this page in the parent's frameReady and frameReturnData calls.
                // isInIframe multiplies it by 1 and tests > 0: a rendered 3 gives 3 > 0, so the
                // mounted hook hides the frame parts and loads data. A 0 or a non-numeric value
                // (NaN > 0 is false) leaves the form with its empty defaults.
                Write(ViewData["popupID"]);
                WriteLiteral(";\r\n        var isCreate=");
                // isCreate is only tested with loose equality against 1 when component data is
                // built, so a rendered 1 gives isCreate true and any other value, 0 or 2 alike,
                // gives false.
                Write(ViewData["isCreate"]);
                WriteLiteral(";\r\n        var rowIndex=");
                // rowIndex is copied into component data unchanged.
                Write(ViewData["rowIndex"]);
                WriteLiteral(";\r\n        var isConnector = ");
                // isConnector, and level below, are likewise copied into component data unchanged.
                Write(ViewData["isConnector"]);
                WriteLiteral(";\r\n        var level = ");
                // level is the last spliced value, so the raw string after it begins by closing
                // this declaration before the script's functions.
                Write(ViewData["level"]);
                // The raw string holds the rest of the script and the styles. On mount inside an
                // iframe, the component takes formData and fundata from frameReady, sets funName
                // to fundata.name and calls getConnectorData with ischange false. That gathers
                // public members from ScriptString, then ConnectorScript, and parses DebugInfo
                // before building rows. As a result, saved values matched by name override the
                // type defaults: '0' for int, long and double kinds, 'false' for bool, '{}' or
                // '[]' for object types, and '' for string. A type such as DateTime sets cantdebug
                // and ends that list before its row.
                WriteLiteral("""
;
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
                    funName: "",
                    fundata: {},
                    isCreate:(isCreate==1),
                    activeTabName: "id_body",
                    activeTabresponse: "id_res_body",
                    typeKey: 'SysSetConnector',
                    formDataParams: '',
                    funNameOptions: [],
                    allPropertyList: [],
                    paramList: [],
                    cantdebug: false,
                    cantdebugmsg: "",
                    debugInfoObj: {
                        propertyList: [],
                        funList: []
                    },
                    hasResponseData:false,
                    hasResponseIsMsg:false,
                    responseStringNotMsg:"",

                    responseData: {
                        msgStatus: "no",
                        msgContent: "ok",
                        responseHeaders: {
                        },
                        responseStatusCode: 200,
                        responseStatusDescription: "OK",
                        ResponseString: "",
                        requestMethod: "POST",
                        requestUrl: "",
                        requestQuery: {
                                "ajax": 1
                            },
                        requestMethodData: {
                                type: "json",
                                data: ""
                            },
                        requestHeader: {},
                        requestConfig: {}
                    }
                    ,
          formData:{
                    }
                  ,
                    valueTypeOptionData: [{
                        value: "str",
                        content: "字符串常量"
                    }, {
                        value: "num",
                        content: "数值常量"
                    }],
       };
  },
mounted(){ 
            var that = this; 
            if(isInIframe())
            {
                    //隐藏框架的上 左 下
                    that.hideFrameDiv();
                    var frontData= window.parent.frameReady(popupID, window);
                    console.log("frontData");
                    console.log(frontData);
                    that.formData = frontData.formData;
                    that.fundata = frontData.fundata;
                     that.funName = that.fundata.name;
                    that.getConnectorData(that.formData.SNO, false);
            }
},
    computed: {
        isJsonValue: function () {
                    var that = this;
                    return function (row) {
                        var paramType = row.paramType;
                        if (paramType == "ZmHash" || paramType == "ZmHashList") { 
                            return true;
                        }
                        return false;
                    }
        },
                responseDataResponseString: {
                    get: function () { //get函数
                        var that = this;
                        if (that.hasResponseIsMsg) {
                            return that.responseData.ResponseString;
                        }
                        else {
                            return that.responseStringNotMsg;
                        }
                    },
                    set: function (val) { //set函数
                        var that = this;
                    }
                },
                responseHeaders: {
                    get: function () { //get函数
                        var that = this;
                        return that.formatGetResponseData("responseHeaders");
                     
                    },
                    set: function (val) { //set函数
                        var that = this;
                        that.formatSetResponseData("responseHeaders");
                    }
                },
                requestMethodData: {
                    get: function () { //get函数
                        var that = this;
                        return that.formatGetResponseData("requestMethodData");
                    },
                    set: function (val) { //set函数
                        var that = this;
                        that.formatSetResponseData("requestMethodData");
                    }
          
                },
                requestConfig: {
                    get: function () { //get函数
                        var that = this;
                        return that.formatGetResponseData("requestConfig");

                    },
                    set: function (val) { //set函数
                        var that = this;
                        that.formatSetResponseData("requestConfig");
                    }

                },
                requestQuery: {
                    get: function () { //get函数
                        var that = this;
                        return that.formatGetResponseData("requestQuery");

                    },
                    set: function (val) { //set函数
                        var that = this;
                        that.formatSetResponseData("requestQuery");
                    }

                },
                requestHeader: {
                    get: function () { //get函数
                        var that = this;
                        return that.formatGetResponseData("requestHeader");
                    },
                    set: function (val) { //set函数
                        var that = this;
                        that.formatSetResponseData("requestHeader");
                    }

                },
 },
    methods: {
        formatGetResponseData: function (field) {
                    var that = this;
                    var data = that.responseData[field];
                    return JSON.stringify(data, null, 4);
        },
                formatSetResponseData: function (field,val) {
                    var that = this;
                },
                doexecdebug: function () {
                    var that = this;
                    console.log("doexecdebug");
                    if (!that.checkSave()) { 
                        return;
                    }
                that.savedebugInfoData();
                    var data = that.formData;
                    zmutil.postJson(that.typeKey, "debugFun", {
                        funName: that.funName
                    }, data, function (rdata) {
                        console.log(rdata);
                        that.hasResponseData = true;
                        if (rdata !== null) {
                            if (typeof rdata === 'object' && Object.prototype.toString.call(rdata) === '[object Object]') {
                                if (rdata.msgStatus && rdata.requestMethod) {
                                    that.hasResponseIsMsg = true;
                                    that.responseData = rdata;
                                }
                                else {
                                    that.hasResponseIsMsg = false;
                                    that.responseStringNotMsg = JSON.stringify(rdata, null, 4);
                                }
                            }
                            else if (Array.isArray(rdata)) {
                                that.hasResponseIsMsg = false;
                                that.responseStringNotMsg = JSON.stringify(rdata, null, 4);
                            }
                            else {
                                that.hasResponseIsMsg = false;
                                that.responseStringNotMsg = "" + rdata;
                            }
                        }
                        else {
                            that.hasResponseIsMsg = false;
                            that.responseStringNotMsg = "返回值为空！";
                        }
                    });
                },
                getSelectFun: function () {
                    var that = this;
                    return that.fundata;
                },
                getSelectDebugInfoFun: function () {
                    var that = this;
                    var funName = that.funName;
                    if (that.debugInfoObj && that.debugInfoObj.funList) {
                        var funNameOptions = that.debugInfoObj.funList;
                        for (var item of funNameOptions) {
                            if (funName == item.name) {
                                return item;
                            }
                        }
                    }
                    return null;
                },
                funNameChanged: function () {
                    var that = this;
                    var fun = that.getSelectFun();
                    console.log(fun);
                    var debugfun = that.getSelectDebugInfoFun();
                    console.log(debugfun);
                    var paramList = [];
                    if (fun && fun.parameters && fun.parameters.length > 0) {
                        for (var p of fun.parameters) {
                            var funparam = {
                                name: p.name,
                                note: p.name,
                                paramType: p.type,
                                sourceType: "select",
                                rtype: "str",
                                rval: "",
                                rprop: "",
                                rpackage: "",
                                ntype: "",
                            };
                            var hassetval = false;
                            if (debugfun && debugfun.parameters) {
                                hassetval = that.setrvalByName(funparam, debugfun.parameters);
                            }
                            if (!hassetval) { 
                                if (!that.setrvalBytype(funparam)) {
                                    break;
                                }
                            }
                            paramList.push(funparam);
                        }
                    }
                    console.log(paramList);
                    that.paramList=(paramList);
                },
                setallPropertyList: function (allPropertyList) {
                    var that = this;
                    var paramList = [];
                    if (allPropertyList && allPropertyList.length > 0) {
                        for (var p of allPropertyList) {
                            var funparam = {
                                name: p.name,
                                note: p.note??p.name,
                                paramType: p.type,
                                sourceType: "select",
                                rtype: "str",
                                rval: "",
                                rprop: "",
                                rpackage: "",
                                ntype: "",
                            };
                            var hassetval = false;
                            if (that.debugInfoObj && that.debugInfoObj.propertyList) {
                                hassetval = that.setrvalByName(funparam, that.debugInfoObj.propertyList);
                            }
                            if (!hassetval) {
                                if (!that.setrvalBytype(funparam)) {
                                    break;
                                }
                            }
                            paramList.push(funparam);
                        }
                    }
                    console.log(paramList);
                    that.allPropertyList = (paramList);
        },
        setrvalBytype: function (funparam) {
                    var that = this;
                    switch (funparam.paramType) {
                        case "int":
                        case "INT":
                        case "Int":
                            funparam.rval = "0";
                            break;
                        case "long":
                        case "Long":
                        case "bigint":
                            funparam.rval = "0";
                            break;
                        case "double":
                            funparam.rval = "0";
                            break;
                        case "bool":
                        case "Boolean":
                            funparam.rval = "false";
                            break;
                        case "ZmHash":
                            funparam.rval = "{}";
                            break;
                        case "ZmReturnMsg":
                            funparam.rval = "{}";
                            break;
                        case "ZmHashList":
                            funparam.rval = "[]";
                            break;
                        case "string":
                        case "String":
                            funparam.rval = "";
                            break;
                        default:
                            that.cantdebug = true;
                            that.cantdebugmsg = "存在不支持调试的参数类型：" + funparam.paramType + ",仅支持如下类型的调试：String,int,long,Boolean,double,ZmHash,ZmReturnMsg,ZmHashList";
                            return false;
                    }
            return true;
        },
        savedebugInfoData: function () {
            var that = this;
            if (!that.debugInfoObj) {
                that.debugInfoObj = {
                    propertyList: [],
                    funList: []
                };
            }
            that.debugInfoObj.propertyList = that.allPropertyList;
            var that = this;
            var funName = that.funName;
            var hasexist = false;
            if (that.debugInfoObj.funList) {
                var funNameOptions = that.debugInfoObj.funList;
                for (var item of funNameOptions) {
                    if (funName == item.name) {
                                item.parameters = that.paramList;
                        hasexist = true;
                    }
                }
            }
            if (!hasexist) {
                that.debugInfoObj.funList.push({
                            name: funName,
                            type: that.fundata.type,
                            parameters: that.paramList
                });
            }
            that.formData.DebugInfo = JSON.stringify(that.debugInfoObj);
        },
                setrvalByName: function (pparam, list){
                    var that = this;
                    for (var item of list) {
                        if (item.name == pparam.name) {
                            pparam.rtype = item.rtype;
                            pparam.rval = item.rval;
                            pparam.rprop = item.rprop;
                            pparam.rpackage = item.rpackage;
                            pparam.ntype = item.ntype;
                            return true;
                        }
                    }
                    return false;
                },
                getConnectorData: function (billId, ischange) {
                    var that = this;
                    var obj = that.formData;
                        var allPropertyList = [];
                        var allMethodList = [];

                        var infoScriptString = zmutil.getSplitClassInfo(obj.ScriptString);
                        var infoConnectorScript = zmutil.getSplitClassInfo(obj.ConnectorScript);
                        if (infoScriptString && infoScriptString.propertys) {
                            for (var item of infoScriptString.propertys) {
                                if (item.tpublic == "public") {
                                    allPropertyList.push(item);
                                }

                            }
                        }
                        if (infoConnectorScript && infoConnectorScript.propertys) {
                            for (var item of infoConnectorScript.propertys) {
                                if (item.tpublic == "public") {
                                    allPropertyList.push(item);
                                }
                            }
                        }

                        if (infoScriptString && infoScriptString.methods) {
                            for (var item of infoScriptString.methods) {
                                if (item.tpublic == "public") {
                                    item.value = item.name;
                                    item.content = item.name + " " + item.note;
                                    allMethodList.push(item);
                                }
                            }
                        }
                        if (infoConnectorScript && infoConnectorScript.methods) {
                            for (var item of infoConnectorScript.methods) {
                                if (item.tpublic == "public") {
                                    item.value = item.name;
                                    item.content = item.name + " " + item.note;
                                    allMethodList.push(item);
                                }
                            }
                        }

                        console.log(allPropertyList);

                        console.log(allMethodList);
                        if (ischange) {
                            var assignList = [];
                            for (var propItem of allPropertyList) {
                                var assignModel = {
                                    name: propItem.name,
                                    note: propItem.note,
                                    assignType: propItem.type,
                                    sourceType: "select",
                                    rtype: "code",
                                    rval: "",
                                    rpackage: "",
                                    rprop: "",
                                    ntype: "",
                                };
                                assignList.push(assignModel);
                            }
                            that.setFlowData("assignList", assignList);
                            that.$refs.refbatchAssignList.setAssignList(assignList);

                        }
  
                        console.log(that.formData);
                        if (that.formData.DebugInfo) {
                            that.debugInfoObj =JSON.parse(that.formData.DebugInfo);
                        }
                        that.funNameOptions = allMethodList;
                        that.setallPropertyList(allPropertyList);
                        that.funNameChanged();
                 
                },
                checkSavelist: function (list) {
                    var that = this;
                    for (var funparam of list) {
                        var rval = funparam.rval;
                        var msg = " 名称：" + funparam.name + "类型：" + funparam.paramType;
                        switch (funparam.paramType) {
                            case "int":
                            case "INT":
                            case "Int":
                            case "long":
                            case "Long":
                            case "bigint":
                                if (rval == "") {
                                    alert("整数类型不能为空" + msg);
                                    return false;

                                }
                                if (!zmutil.checkIsInt(rval)) {
                                    alert("整数类型只能输入数字" + msg);
                                    return false;
                                }
                                break;
                            case "double":
                                if (isNaN(rval)) {
                                    alert("double类型只能输入数字" + msg);
                                    return false;
                                }
                                break;
                            case "bool":
                            case "Boolean":
                                if (rval != "false" && rval != "true") {
                                    alert("Boolean类型只能输入true或者false"+msg);
                                    return false;
                                }
                                break;
                            case "ZmHash":
                            case "ZmReturnMsg":
                            case "ZmHashList":
                                if (rval == "") {
                                    alert("对象json不能为空" + msg);
                                    return false;
                                }
                                var tval = rval.trim();
                                if (funparam.paramType == "ZmHashList") {
                                    if (tval.indexOf('[') >= 0 && tval.indexOf(']') >= 0) {

                                        try {
                                            that.valobj = JSON.parse(tval);
                                        }
                                        catch (ex) {
                                            alert("ZmHashList类型json不合法" + msg);
                                            return false;
                                        }
                                    }
                                    else {
                                        alert("ZmHashList类型json不合法" + msg);
                                        return false;
                                    }

                                }
                                else {
                                    if (tval.indexOf('{') >= 0 && tval.indexOf('}') >= 0) {
                                        try {
                                            that.valobj = JSON.parse(tval);
                                        }
                                        catch (ex) {
                                            alert("对象类型json不合法" + msg);
                                            return false;
                                        }
                                    }
                                    else {
                                        alert("对象类型json不合法" + msg);
                                        return false;
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                    }
                        return true;
                    },
        checkSave: function() {
            var that = this;
            if (!that.checkSavelist(that.allPropertyList)) {
                return false;
            }
           return that.checkSavelist(that.paramList);
        },
        saveIsOkInner: function() {
            var that = this;
            if (that.checkSave()) {
                        that.savedebugInfoData();
                var citem = {
                    result: "ok",
                    data: that.formData,
                };
                window.parent.frameReturnData(popupID, citem);
                return true;
            }
            return false;
        }
        
      

              

    }
});


  window.saveIsOk = function () {
      return sres.myVue.saveIsOkInner();
       };
</script>
<style type="text/css">
        .post_div{
            border-left: 1px solid #DCDFE6;
            border-right: 1px solid #DCDFE6;
            border-bottom: 1px solid #DCDFE6;
        }
        .param-row{
            border-top:1px solid #DCDFE6;
            color:#333;
            display:flex;
            flex-direction:column;

        }

        .param-row-left-right{
            margin-left: 10px;
            margin-right: 10px;
        }
        .param-row-val-item {
          float:left;
        }

        .param-row-val{
            margin-left:10px;
            margin-right:10px;
        }

        .param-row-val-txt-label{
            float: left;
            color: #111;
        }
        .param-row-val-input{
            width: 100%;
        }

        .param-row-val-script-edit .monacoeditor{
            width:100%;
        }
</style>

""");
            });
            // Body markup bound to the component. Both parameter lists render one row per entry
            // keyed by name, and isJsonValue picks json-editor for ZmHash and ZmHashList, with a
            // plain input otherwise. The action select is disabled, so funName only comes from
            // fundata. The run button, hidden while cantdebug is set, calls doexecdebug, which
            // validates, saves DebugInfo and posts formData to debugFun. A reply carrying
            // msgStatus and requestMethod fills responseData and shows all five tabs. An array or
            // other object appears as 4-space-indented JSON in the body tab only, a string as is,
            // and null as a fixed message.
            WriteLiteral("""



<div class="zm-form-wrapper">
     
    <el-form ref="formData" :model="formData"  label-width="120px"  class="zm-form">

        <el-form-item class="form-group" label="全局参数" prop="AppScript2">
      
                <div class="post_div">
                    <div v-for="row in allPropertyList" :key="row.name" class="param-row" style="width:100%">
                        <div class="param-row-left-right param-row-left">
                            <div class="param-row-val-item param-row-val-name">
                                <span class="param-row-label">参数名:</span>
                                <span class="param-row-val">{{row['name']}}</span>
                            </div>
                            <div class="param-row-val-item param-row-val-type">
                                <span class="param-row-label">参数类型:</span>
                                <span class="param-row-val">{{row['paramType']}}</span>
                            </div>
                            <div class="param-row-val-item param-row-val-note">
                                <span class="param-row-label">描述:</span>
                                <span class="param-row-val">{{row['note']}}</span>
                            </div>
                            <div class="param-row-val-item param-row-val-note">
                                <span class="param-row-label">参数值:</span>
                            </div>

                        </div>
                        <div class="param-row-left-right  param-row-right">
                            <div v-if="isJsonValue(row)" class=" param-row-val-json">
                                <json-editor v-model="row['rval']" class='script-edit script-edit-small param-row-val-script-edit' placeholder='请输入参数值'></json-editor>
                            </div>
                            <div v-else class="param-row-val-txt">
                                <el-input v-model="row['rval']" class='param-row-val-input' placeholder='请输入参数值' size="mini">
                            </div>
                        </div>
                    </div>
                </div>

        </el-form-item>


                <el-form-item class="form-group" label="调试动作" prop="funName">
                    <select id="funName" v-model="funName" :disabled="true" class='zm-form-select-control  frame-min-select '>
                        <option v-for="item in funNameOptions"
                                :key="item.value"
                                :label="item.content"
                                :value="item.value">
                            {{item.content}}
                        </option>
                    </select>
                </el-form-item>
                <el-form-item class="form-group" label="动作参数" prop="HttpBody">
                    <div class="post_div">
                        <div v-for="row in paramList" :key="row.name" class="param-row" style="width:100%">
                    <div class="param-row-left-right param-row-left">
                            <div class="param-row-val-item param-row-val-name">
                                <span class="param-row-label">参数名:</span>
                                <span class="param-row-val">{{row['name']}}</span>
                            </div>
                            <div class="param-row-val-item param-row-val-type">
                                <span class="param-row-label">参数类型:</span>
                                <span class="param-row-val">{{row['paramType']}}</span>
                            </div>
                            <div class="param-row-val-item param-row-val-note">
                                <span class="param-row-label">描述:</span>
                                <span class="param-row-val">{{row['note']}}</span>
                            </div>
                            <div class="param-row-val-item param-row-val-note">
                                <span class="param-row-label">参数值:</span>
                            </div>

                    </div>
                    <div class="param-row-left-right  param-row-right">
                            <div v-if="isJsonValue(row)" class=" param-row-val-json">
                            <json-editor v-model="row['rval']" class='script-edit script-edit-small param-row-val-script-edit' placeholder='请输入参数值'></json-editor>
                            </div>
                            <div v-else class="param-row-val-txt">
                                <el-input v-model="row['rval']" class='param-row-val-input' placeholder='请输入参数值' size="mini">
                            </div>
                    </div>
                        </div>
                    </div>
                </el-form-item>

             
        <el-form-item class="form-group" label="" prop="funbtn">
            <span class="cantdebugmsg" v-if="cantdebug">
                {{cantdebugmsg}}
            </span>
            <el-button v-else type="success" class="do-add" v-on:click="doexecdebug">
                执行调试
            </el-button>
        </el-form-item>

        <el-tabs class="zm-nav-tabs" v-if="hasResponseData" v-model="activeTabresponse">
            <el-tab-pane name="id_path_base" v-if="hasResponseIsMsg" label="Http基本">
                <el-form-item class="form-group" label="请求状态" prop="msgStatus">
                    <span class="response-text">{{responseData.msgStatus}}</span>
                </el-form-item>
                <el-form-item class="form-group" label="返回内容" prop="msgContent">
                    <span class="response-text">{{responseData.msgContent}}</span>
                </el-form-item>
                <el-form-item class="form-group" label="请求地址" prop="requestUrl">
                    <span class="response-text">{{responseData.requestUrl}}</span>
                </el-form-item>
                <el-form-item class="form-group" label="请求头" prop="requestHeader">
                    <json-editor id='id_requestHeader' v-model="requestHeader" class='script-edit zm-form-script-control '></json-editor>
                </el-form-item>
                <el-form-item class="form-group" label="请求配置数据" prop="requestConfig">
                    <json-editor id='id_requestConfig' v-model="requestConfig" class='script-edit zm-form-script-control '></json-editor>
                </el-form-item>
            </el-tab-pane>
            <el-tab-pane name="id_rppath" v-if="hasResponseIsMsg" label="Http请求参数">
                <el-form-item class="form-group" label-width="0" prop="requestQuery">
                    <json-editor id='id_requestQuery' v-model="requestQuery" class='script-edit zm-form-script-control '></json-editor>
                </el-form-item>
            </el-tab-pane>
            <el-tab-pane name="id_rpath" v-if="hasResponseIsMsg" label="Http请求提交">
                <el-form-item class="form-group" label="请求方法" prop="requestMethod">
                    <span class="response-text">{{responseData.requestMethod}}</span>
                </el-form-item>
                <el-form-item class="form-group" label="请求方法数据" prop="requestMethodData">
                        <json-editor id='id_requestMethodData' v-model="requestMethodData" class='script-edit zm-form-script-control '></json-editor>
                </el-form-item>
              
            </el-tab-pane>
            <el-tab-pane name="id_path" v-if="hasResponseIsMsg" label="Http响应头">
                <el-form-item class="form-group" label="http响应状态" prop="responseStatusCode">
                    <span class="response-text">{{responseData.responseStatusCode}}{{responseData.responseStatusDescription}}</span>
                </el-form-item>
                <el-form-item class="form-group" label-width="0" prop="responseHeaders">
                    <json-editor id='id_responseHeaders' v-model="responseHeaders" class='script-edit zm-form-script-control '></json-editor>
                </el-form-item>
            </el-tab-pane>

            <el-tab-pane name="id_res_body"  label="Http响应体">

                <el-form-item class="form-group" label-width="0" prop="ResponseString">
                    <json-editor id='id_ResponseString' v-model="responseDataResponseString" class='script-edit zm-form-script-control '></json-editor>
                </el-form-item>
</el-tab-pane>


</el-tabs>

    </el-form>
    
</div>
    

""");
        }

        /// <summary>
        /// Parameterless constructor with no setup; all page state is set in ExecuteAsync.
        /// </summary>
        public SetConnector_SetConnectorDebug()
        {
        }
    }
}
