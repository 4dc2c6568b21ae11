/*
 * Renders the editor page for one HTTP request step of a flow. The C# side sets page metadata,
 * registers a Scripts section and writes an el-* form whose inline script builds a Vue app through
 * ManageVue, with the request held in formData. ViewData values (popupID, isCreate, rowIndex,
 * isConnector, level) are spliced into that script as bare JavaScript, so the server picks the
 * mode and the browser does the rest. Inside a popup frame the app pulls existing data from the
 * parent window on mount and hands the edited formData back through window.saveIsOk. The markup's
 * v-if conditions reuse the computed flags that checkSave uses to decide which fields are
 * required.
 */
using System;
using System.Threading.Tasks;
using QuanoTec.Toolkit;

namespace QuanoTec.StartViews
{
    /// <summary>
    /// The generic argument is object and ExecuteAsync never reads a model; every input the page
    /// needs comes from ViewData.
    /// </summary>
    public class FlowDefine_HttpRequestSet : RazorViewBase<object>
    {
        /// <summary>
        /// Metadata and Layout are set first, then the Scripts section is registered as a delegate
        /// that is not invoked here, and the body markup is written last. The section script and
        /// the body markup share Vue names (formData, activeTabName, listNodeConfig, the computed
        /// flags), so renaming one side means renaming the other.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // Title and MenuKey are only stored here; nothing else in this class reads them back.
            ViewData["Title"] = "Http请求";
            ViewData["MenuKey"] = "CustomFonts";
            Layout = "../Shared/_Manage.cshtml";
            _ = ViewData["CultureTag"];
            WriteLiteral("\r\n");
            // The lambda is handed over as a Func<Task> and not called here, so everything inside
            // it, including the ViewData reads below, happens only when the section delegate is
            // run. It contains no await, so its Task completes synchronously once the writes
            // finish.
            DefineSection("Scripts", new Func<Task>(async () =>
            {
                WriteLiteral("\r\n\r\n    ");
                // The five editor partials are written before the inline script, so their output
                // comes first in the section. The script then calls fixFlow* and flowScript*
                // helpers, and the markup uses script-editor, key-right-value-table and
                // fix-flow-editor elements, all of which have to be available by the time
                // ManageVue mounts.
                PartialView(new Shared_ScriptEditor());
                WriteLiteral("\r\n    ");
                PartialView(new Shared_RightValueEditor());
                WriteLiteral("\r\n    ");
                PartialView(new Shared_KeyRightValueEditor());
                WriteLiteral("\r\n    ");
                PartialView(new Shared_FlowEditor());
                WriteLiteral("\r\n    ");
                PartialView(new Shared_FixFlowEditor());
                // Each ViewData value below is written between "var x=" and ";" with no quotes, so
                // it must render as a valid JavaScript expression such as a number, otherwise the
                // script fails to parse. isInIframe multiplies popupID by 1 to force a numeric
                // comparison: popupID 5 gives true, 0 gives false, and a non-numeric value becomes
                // NaN, which also gives false.
                WriteLiteral(@"
    <script type=""text/javascript"">
        var popupID=");
                // popupID identifies this popup to the parent window: mounted passes it to
                // frameReady and saveIsOkInner passes it to frameReturnData.
                Write(ViewData["popupID"]);
                WriteLiteral(@";
        var isCreate=");
                // isCreate is read twice. data sets isCreate to true only when it equals 1, and
                // mounted loads saved formData from the parent only when the raw value is falsy.
                // So 0 means edit and 1 means create, while another truthy value such as 2 neither
                // creates nor loads.
                Write(ViewData["isCreate"]);
                WriteLiteral(@";
        var rowIndex=");
                // rowIndex is only copied into data; the script does not read it again.
                Write(ViewData["rowIndex"]);
                WriteLiteral(@";
        var isConnector = ");
                // isConnector is mostly compared with == 1. It adds the public option to
                // authTypeOptions and turns on inConnector, which drives the auth tab, the
                // script-flow tab and the required async callback. It also lets mounted copy
                // connectorData from the parent, which in turn drives hasBaseUrl. doEditAuthObj
                // instead tests it for truthiness to choose window.parent.rootShowDialogWinByLevel
                // over window.parent.Root.showDialogWinByLevel.
                Write(ViewData["isConnector"]);
                WriteLiteral(@";
        var level = ");
                // level is the dialog nesting depth, and a value below 1 counts as the root
                // request: that enables isRootZmScript and the auth tab. doEditAuthObj opens the
                // httpRequestAuth dialog at level + 1 and passes the current authObj as a JSON
                // string. It sets isCreate to 1 when authObj is missing or serializes to "{}", and
                // on callback replaces formData.authObj with calldata.data. From level 0 the child
                // opens at level 1 and is therefore not a root.
                Write(ViewData["level"]);
                WriteLiteral(@";

        function isInIframe(){
            return (1*popupID)>0;
        }
        var sres={};
        sres.myVue = ManageVue({
  data() {
       return {
          popupID:popupID,
                    isConnector: isConnector,
                    level: level,
                    rightValueTypeOptions: ");
                // The server-built value/label list lands here as a literal. The rightValueTypes
                // computed copies it without the entries whose value is varNew or varProp, and
                // only that filtered list reaches the key-right-value-table components.
                Write(Html.Raw(Html.GetDataValueLabelList(QuanoTec.Util.PickListUtil.Sys_RightValueType)));
                WriteLiteral(@",
                    positionTypeOptions: ");
                // positionTypeOptions goes unfiltered to every table, but only the request-header
                // table sets has-position to true.
                Write(Html.Raw(Html.GetDataValueLabelList(QuanoTec.Util.PickListUtil.Sys_HttpPositionType)));
                // The formData defaults describe a new GET request with no body, no auth, empty
                // parameter lists and one {scriptString} object per script hook. mounted runs
                // initFormData, then, only inside a popup, hides the frame parts and asks
                // window.parent.frameReady for data. When editing it replaces formData wholesale
                // with JSON.parse(frontData.formData), so keys absent from the saved JSON are not
                // refilled from these defaults. When frontData exists, scriptType is taken from
                // it, and "js" triggers fetching allFunKeys from SysFlowDefine/getAllFunKeys.
                // initFixFlow runs last, outside the popup check.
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
                                                      scriptString:""""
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
                                                                     //异步上下文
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
            }));
            // The markup binds to the computed flags. isJs and isZmScript split on scriptType ==
            // "js", so an undefined scriptType counts as ZmScript. isRootZmScript adds level < 1,
            // asyncTypeContainAsync needs ZmScript plus asyncType "all" or "async", and hasBaseUrl
            // needs connectorData.UseBaseUrl == 1. Tabs use v-if, so a tab whose condition turns
            // false is removed, while its formData values stay and are still returned on save.
            WriteLiteral(@"


<div class=""zm-form-wrapper"">
     
    <el-form ref=""formData"" :model=""formData""  label-width=""120px""  class=""zm-form"">
<el-tabs class=""zm-nav-tabs"" v-model=""activeTabName"">
    
  <el-tab-pane  name=""id_base"" label=""基本"">

                <el-form-item class=""form-group"" v-if=""hasBaseUrl"" label=""使用baseUrl"" prop=""useBaseUrl"">
                    ");
            // The base-URL switch appears only when hasBaseUrl is true. connectorData is filled
            // only in mounted for connector pages, so elsewhere useBaseUrl stays at its default 0.
            Write(Html.ElNumSelect("id_useBaseUrl", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.useBaseUrl"));
            // urlChanged runs on the input's change event and rebuilds formData.paths from every
            // {{name}} in the URL, matched non-greedily and cut with substr(2, length - 4). For
            // example, "/users/{{id}}/{{tab}}" yields the keys id and tab. An existing paths entry
            // with the same key is reused with its settings, and other keys get defaults (rtype
            // "str", empty values). Entries whose placeholder left the URL are dropped, an empty
            // URL clears the list, and a placeholder written twice yields two entries.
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
            // ElNumSelect is used for fields whose defaults are numbers (useBaseUrl, querysType,
            // postsType) and ElSelect for string fields (method, asyncType, bodyType). Each call
            // gets an element id, a pick list and the formData path it binds to.
            Write(Html.ElSelect("id_method", QuanoTec.Util.PickListUtil.Sys_HttpMethod, "formData.method"));
            // The body tab further down appears only when formData.method is exactly 'post'. For
            // other methods bodyType and posts are not editable, but they remain in formData.
            WriteLiteral(@"
                </el-form-item>
                <el-form-item class=""form-group"" v-if=""isRootZmScript"" label=""同步异步"" prop=""asyncType"">
                    ");
            // asyncType is offered only for a root ZmScript request. Its empty default keeps
            // asyncTypeContainAsync false, so none of the async fields or checks apply until it is
            // changed.
            Write(Html.ElSelect("id_asyncType", QuanoTec.Util.PickListUtil.Sys_HttpAsyncType, "formData.asyncType"));
            // checkSave applies the same visibility rules in order and stops at the first failure
            // with a message. formData.url must be non-empty. When asyncTypeContainAsync is true,
            // asyncContext is required, and in a connector asyncCallBack too. For a root ZmScript
            // with asyncType 'all', asyncCondition is required. A connector request with asyncType
            // 'async' and asyncContext set but no callback therefore fails at the callback check.
            // On success saveIsOkInner sends {result: "ok", data: formData} to
            // window.parent.frameReturnData, and window.saveIsOk returns that boolean.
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
            Write(Html.ElNumSelect("id_querysType", QuanoTec.Util.PickListUtil.Sys_HttpQuerysPostParamType, "formData.querysType"));
            // When querysType is 2, the querysScript input appears. The querys table is still
            // rendered, so both the variable name and the table rows stay in formData.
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
                        <key-right-value-table ref=""refHeads"" :data-list=""formData.heads"" :right-value-types=""rightValueTypes"" :has-position=""true"" :position-types=""positionTypeOptions"" />
                    </div>
                </el-form-item>
            </el-tab-pane>


            <el-tab-pane name=""id_body"" v-if=""formData.method=='post'"" label=""Http请求体"">
                <el-form-item class=""form-group"" label=""提交数据类型"" prop=""bodyType"">
                    ");
            // bodyType starts as "none" and is only editable while the body tab is shown.
            Write(Html.ElSelect("id_bodyType", QuanoTec.Util.PickListUtil.Sys_HttpPostType, "formData.bodyType"));
            WriteLiteral(@"
                </el-form-item>
                <el-form-item class=""form-group"" label=""参数类型"" prop=""postsType"">
                    ");
            // postsType mirrors querysType: the same pick list, a numeric default of 0, and value
            // 2 shows the postsScript variable input.
            Write(Html.ElNumSelect("id_postsType", QuanoTec.Util.PickListUtil.Sys_HttpQuerysPostParamType, "formData.postsType"));
            // The script-flow tab shows listNodeConfig, which initFixFlow builds as one chain. It
            // starts with requestBeginScript, requestCenterScript, authBeginScript and
            // authEndScript edit nodes separated by point nodes. A system node then feeds a
            // condition with two branches: an asyncDealDataScript edit node, or a skip node. A
            // point node, the requestEndScript edit node and a finish node close the chain. Each
            // edit node reads formData[field] only when getParamsConfig is called and offers one
            // ZmHash parameter, requestConfigMain. setResultValue converts the text back and
            // stores it with Vue.set.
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
                        <key-right-value-table ref=""refPaths"" :data-list=""formData.paths"" empty-text=""从URL路径中自动解析，例如：https://www.test.com/{ {id} },id即为路径参数"" :hidbtns=""true"" :right-value-types=""rightValueTypes"" :has-position=""false"" :position-types=""positionTypeOptions"" />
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
                    <el-select v-model=""formData.authKey"" id=""id_authKey"" class=""zm-form-select-control"" placeholder=""请选择"">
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
            <el-tab-pane v-if=""notSupportFieldShow"" name=""id_script_bak"" label=""脚本"">

                 <el-form-item class=""form-group"" label=""准备请求:"" prop=""requestBeginScript"">
                    <script-editor id='id_requestBeginScript' v-model=""formData.requestBeginScript"" class='script-edit zm-form-script-control '></script-editor>
                </el-form-item>

                <el-form-item class=""form-group"" label=""请求前:"" prop=""requestCenterScript"">
                    <script-editor id='id_requestCenterScript' v-model=""formData.requestCenterScript"" class='script-edit zm-form-script-control '></script-editor>
                </el-form-item>

                <el-form-item class=""form-group"" v-if=""asyncTypeContainAsync"" label=""异步数据处理:"" prop=""asyncDealDataScript"">
                    <script-editor id='id_asyncDealDataScript' v-model=""formData.asyncDealDataScript"" class='script-edit zm-form-script-control '></script-editor>
                </el-form-item>

                <el-form-item class=""form-group"" label=""请求后:"" prop=""requestEndScript"">
                    <script-editor id='id_requestEndScript' v-model=""formData.requestEndScript"" class='script-edit zm-form-script-control '></script-editor>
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

        /// <summary>
        /// The constructor is empty; all output is produced by ExecuteAsync.
        /// </summary>
        public FlowDefine_HttpRequestSet()
        {
        }
    }
}
