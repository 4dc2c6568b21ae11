/*
 * Renders the page that configures HTTP authentication for a flow step. It sets the page metadata
 * and layout, then registers a Scripts section and writes the form markup. The Scripts section
 * renders the shared editor partials and an inline Vue app, with server values from ViewData and
 * pick lists written straight into the JavaScript. When the page is opened inside a popup frame,
 * the app loads the stored settings from the parent window with frameReady. It sends the edited
 * formData back through frameReturnData when the parent calls window.saveIsOk. The "script flow"
 * tab shows a fixed node tree whose edit nodes read and write the same script fields of formData
 * that the form itself binds.
 */
using System.Threading.Tasks;
using QuanoTec.Util;
using QuanoTec.Tools;

namespace QuanoTec.StartViews
{
    /// <summary>
    /// Razor view with an untyped model (object). All input comes from ViewData and from the parent
    /// window once the page runs in the browser.
    /// </summary>
    public class FlowDefine_HttpRequestAuth : RazorViewBase<object>
    {
        /// <summary>
        /// Sets the view properties first, then defines the Scripts section, then writes the body
        /// markup. The section only registers a lambda, so its content is written wherever the
        /// layout renders that section, not at this point in the output.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // The title text means "HTTP authentication".
            ViewData["Title"] = @"Http鉴权";
            ViewData["MenuKey"] = @"CustomFonts";
            // The layout path is relative to this view's folder. The body written below becomes
            // the layout's body content.
            Layout = @"../Shared/_Manage.cshtml";
            var _CultureTag = ViewData["CultureTag"];
            WriteLiteral("\r\n");
            // The Vue script depends on helpers that this view never defines: ManageVue,
            // fixFlowCreateStartNode, the other fixFlow* functions, flowScriptDataToSplitStr and
            // splitStrToFlowScriptData. It also uses components such as script-editor and
            // fix-flow-editor. The partials rendered first come ahead of the inline script in this
            // section.
            DefineSection("Scripts", async () => {
                WriteLiteral("\r\n\r\n    ");
                // These partials are written in this fixed order, each followed by literal
                // whitespace, before the script block opens.
                PartialView(new QuanoTec.StartViews.Shared_ScriptEditor());
                WriteLiteral("\r\n    ");
                PartialView(new QuanoTec.StartViews.Shared_RightValueEditor());
                WriteLiteral("\r\n    ");
                PartialView(new QuanoTec.StartViews.Shared_KeyRightValueEditor());
                WriteLiteral("\r\n    ");
                PartialView(new QuanoTec.StartViews.Shared_FlowEditor());
                WriteLiteral("\r\n    ");
                PartialView(new QuanoTec.StartViews.Shared_FixFlowEditor());
                WriteLiteral("\r\n");
                WriteLiteral(@"    <script type=""text/javascript"">
        var popupID=");
                // Each ViewData value is written without quotes, so it must render as a valid
                // JavaScript literal. For example, a popupID of 5 produces "var popupID=5;". These
                // five globals are copied into the Vue data below.
                Write(ViewData["popupID"]);
                WriteLiteral(";\r\n        var isCreate=");
                Write(ViewData["isCreate"]);
                WriteLiteral(";\r\n        var rowIndex=");
                Write(ViewData["rowIndex"]);
                WriteLiteral(";\r\n        var isConnector = ");
                // isConnector later chooses which parent-window dialog function doEditRequestObj
                // calls. level is the dialog nesting depth that function adds one to.
                Write(ViewData["isConnector"]);
                WriteLiteral(";\r\n        var level = ");
                Write(ViewData["level"]);
                // isInIframe multiplies popupID by 1 to force a number. A popupID of 5 gives true
                // and 0 gives false, so a zero id means the page is treated as standalone.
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
                // Html.Raw stops the serialized option list from being HTML-encoded, so it lands
                // in the script as a JavaScript array. The items carry a value property, which the
                // rightValueTypes computed property filters on.
                Write(Html.Raw(Html.GetDataValueLabelList(PickListUtil.Sys_RightValueType)));
                WriteLiteral(",\r\n                    positionTypeOptions: ");
                // The position-type options feed the position dropdown of every key-right-value
                // editor in the form.
                Write(Html.Raw(Html.GetDataValueLabelList(PickListUtil.Sys_HttpPositionType)));
                // isCreate becomes true only when the server value equals 1. formData starts with
                // authType "none" and three key/value fields (tokenField, keyField, pwdField) that
                // share one shape: key, title, position type ptype, right-value type rtype and its
                // value parts.
                WriteLiteral(",\r\n          isCreate:(isCreate==1),\r\n          activeTabName :\"id_base\",\r\n             typeKey: \'SysFlowDefine\',\r\n                       listNodeConfig: {},\r\n          formData:{\r\n                        authType: \"none\",\r\n                        tokenField: {\r\n                            key: \"\",\r\n                            title: \"\",\r\n                            ptype: \"none\",\r\n                            rtype: \"str\",\r\n                            rval: \"\",\r\n                            rprop: \"\",\r\n                            rpackage: \"\",\r\n                            ntype: \"\",\r\n                        },\r\n                        keyField: {\r\n                            key: \"\",\r\n                            title:\"\",\r\n                            ptype: \"none\",\r\n                            rtype: \"str\",\r\n                            rval: \"\",\r\n                            rprop: \"\",\r\n                            rpackage: \"\",\r\n                            ntype: \"\",\r\n                        },\r\n               ");
                // Each of the five script hooks is an object holding a scriptString.
                // setCommonFixFlowEditNode converts these objects to and from the flow editor's
                // string format.
                WriteLiteral("         pwdField: {\r\n                            key: \"\",\r\n                            title: \"\",\r\n                            ptype: \"none\",\r\n                            rtype: \"str\",\r\n                            rval: \"\",\r\n                            rprop: \"\",\r\n                            rpackage: \"\",\r\n                            ntype: \"\",\r\n                        },\r\n                        cusParams: [],\r\n                        requestType: \"none\",\r\n                        requestObj: {},\r\n                        authBeginScript:{\r\n                                      scriptString:\"\"\r\n                        },\r\n                                authEndScript: {\r\n                                              scriptString:\"\"\r\n                                },\r\n                                requestBeginScript: {\r\n                                              scriptString:\"\"\r\n                                },\r\n                                requestEndScript: {\r\n                                      ");
                // mounted runs initFormData first. Inside a frame it hides the surrounding frame
                // parts and asks the parent for data with frameReady. When editing (isCreate
                // false) and the parent supplies formData as a JSON string, the parsed object
                // replaces formData as a whole, so any default field missing from the stored JSON
                // is gone. initFixFlow runs last whether or not the page is in a frame.
                WriteLiteral("        scriptString:\"\"\r\n                                },\r\n                                // 鉴权条件类型 all 始终鉴权 condition 满足条件鉴权\r\n                         conditionType: \"none\",\r\n                                 //条件表达式\r\n                          conditionExpress: '',\r\n                                  // 设置信息前 设置token和参数等信息前面\r\n                                 requestBeforeSetScript:{\r\n                                              scriptString:\"\"\r\n                                },\r\n                    }\r\n       };\r\n  },\r\nmounted(){ \r\n            var that = this;\r\n            that.initFormData();\r\n            if(isInIframe())\r\n            {\r\n                //隐藏框架的上 左 下\r\n                that.hideFrameDiv();\r\n                    var frontData = window.parent.frameReady(popupID, window);\r\n                    console.log(\"frontData-----------------------------------------\");\r\n                    console.log(frontData);\r\n                    if ((!isCreate) && frontData && frontData.formData) {\r\n                  ");
                // rightValueTypes hides the "varNew" and "varProp" entries from every value
                // editor. keyPwdFieldShow is true only for basicAuth. tokenFieldShow is true for
                // apiKey, token and oauth2. tokenFieldLabel picks the token row's label from
                // authType and falls back to the generic label.
                WriteLiteral("      console.log(\"formData-----------------------------------------\");\r\n                                            console.log(frontData.formData);\r\n                        that.formData = JSON.parse( frontData.formData);\r\n                        console.log(that.formData);\r\n                    }\r\n            }\r\n        that.initFixFlow();\r\n},\r\n    computed: {\r\n            conditionTypeIsCondition: function () {\r\n                            var that = this;\r\n                       return that.formData.conditionType==\"condition\";\r\n                        },\r\n                rightValueTypes: function () {\r\n                    var that = this;\r\n                    var list=[];\r\n                    var rightValueTypeOptions = that.rightValueTypeOptions;\r\n                    for (var item of rightValueTypeOptions){\r\n                        if (item.value != \"varNew\" && item.value != \"varProp\") {\r\n                            list.push(item);\r\n                        }\r\n                    }\r\n                    return list;\r\n                },\r\n                keyPwdFieldShow: function () {\r\n                    var that = this;\r\n                    //  \"none\", \"basicAuth\", \"apiKey\" ,\"token\",\"oauth2\r\n                    return that.formData.authType == \"basicAuth\";\r\n                },\r\n                tokenFieldShow: function () {\r\n                    var that = this;\r\n                    //  \"none\", \"basicAuth\", \"apiKey\" ,\"token\",\"oauth2\r\n                    return that.formData.authType == \"apiKey\" || that.formData.authType == \"token\" || that.formData.authType == \"oauth2\";\r\n                },\r\n                tokenFieldLabel: function () {\r\n                    var that = this;\r\n                    if (that.formData.authType == \"apiKey\"){\r\n                        return \"api key\";\r\n                    }\r\n                    else if (that.formData.authType == \"oauth2\") {\r\n                        return \"oauth2的token\";\r\n                    }\r\n                    \r\n                    return \"Token设置\";\r\n                ");
                // initFixFlow builds the tree by chaining each node onto the one before it, so the
                // call order is the execution order shown in the editor. The chain runs: start,
                // then the before-auth script, then the condition-check system node, then a
                // condition node with two branches, then the before-setting script, then the
                // auth-method point node, then the after-auth script, then the finish node.
                WriteLiteral("}\r\n },\r\n    methods: {\r\n                initFixFlow :function () {\r\n                    var that = this;\r\n                    var fixFlowType=\"auth\";\r\n                            var nodeConfig = fixFlowCreateStartNode(\"鉴权开始\", \"鉴权开始\");\r\n\r\n                          var authBeginScript = that.setCommonFixFlowEditNode(nodeConfig, \"鉴权前\", \"鉴权前\", \"authBeginScript\", \"authBeginScript\");\r\n\r\n                          var sysListCorenode = fixFlowAddChildSysNode(authBeginScript, \"鉴权条件判定\", \"鉴权条件判定\");\r\n\r\n                          //满足条件或始终执行\r\n                          var createnode = fixFlowCreateBranchNode(\"满足条件或始终执行\", \"满足条件或始终执行\");\r\n                          var requestBeginScript = that.setCommonFixFlowEditNode(createnode, \"鉴权请求前\", \"鉴权请求前\", \"requestBeginScript\", \"requestBeginScript\");\r\n                          var syscreatenode = fixFlowAddChildSysNode(requestBeginScript, \"执行鉴权请求\", \"执行鉴权请求如果存在的话\");\r\n                         var requestEndScript = that.setCommonFixFlowEditNode(syscreatenode, \"鉴权请求后\", \"鉴权请求后\", \"request");
                // The "condition met or always" branch chains request-begin script, then the
                // request call, then request-end script. The "not met" branch only holds a skip
                // node. Both branch roots are built first and handed to
                // fixFlowAddChildConditionNode together, and later nodes attach after the
                // condition node.
                WriteLiteral("EndScript\", \"requestEndScript\");\r\n\r\n                           //不满足条件\r\n                            var updatenode = fixFlowCreateBranchNode(\"不满足条件\", \"不满足条件\");\r\n                            var sysupdatenode = fixFlowAddChildSysNode(updatenode, \"跳过鉴权请求\", \"跳过不执行鉴权请求\");\r\n                            var conditionNodes = [];\r\n                            conditionNodes.push(createnode);\r\n                            conditionNodes.push(updatenode);\r\n                  var conditionNode = fixFlowAddChildConditionNode(sysListCorenode, \"判断鉴权执行条件\", \"判断鉴权执行条件\", conditionNodes);\r\n\r\n                   var requestBeforeSetScript = that.setCommonFixFlowEditNode(conditionNode, \"设置信息前\", \"设置参数相关信息前\", \"requestBeforeSetScript\", \"requestBeforeSetScript\");\r\n\r\n                  var requestAfterSearchDatanode = fixFlowAddChildPointNode(requestBeforeSetScript, \"鉴权方式处理\", \"根据鉴权方式设置鉴权参数到网络请求对象\");\r\n\r\n                 var authEndScript = that.setCommonFixFlowEditNode(requestAfterSearchDatanode, \"鉴权后\", \"鉴权后\", \"authEndScript\", \"authEndScript\"");
                // The finished tree goes into listNodeConfig, which the fix-flow-editor tab binds.
                // setCommonFixFlowEditNode adds an edit node for one formData field. Every call
                // here passes the same name as both field and fixFlowType, so subkey and cuskey
                // end up equal.
                WriteLiteral(");\r\n\r\n                    var sysfinishnode = fixFlowAddChildSysNode(authEndScript, \"鉴权完成\", \"鉴权完成\");\r\n\r\n                    console.log(nodeConfig);\r\n                    that.listNodeConfig = nodeConfig;\r\n\r\n                },\r\n                setCommonFixFlowEditNode : function (parentNode, nodeName, nodeNote, field, fixFlowType) {\r\n                    var that = this;\r\n                    var curnode = fixFlowAddChildEditNode(parentNode, nodeName, nodeNote, field);\r\n                    curnode.getParamsConfig = function (paramItem) {\r\n                          var typeKey=that.typeKey;\r\n                           var parameterList =[{\r\n                                        name: \"requestConfigMain\",\r\n                                        note: \"请求参数 包括请求头部 请求体 和 cookie等相关信息\",\r\n                                        type: \"ZmHash\"\r\n                                    }\r\n                                    ];\r\n                        paramItem.scriptType = \"script\";\r\n                        var content=fl");
                // getParamsConfig reads formData[field] at call time, not when the node is built,
                // so it sees data loaded later. It offers the script a single requestConfigMain
                // parameter of type ZmHash. setResultValue converts the edited text back and
                // stores it with Vue.set, which keeps a newly added key reactive after formData
                // has been replaced.
                WriteLiteral("owScriptDataToSplitStr(that.formData[field]);\r\n                        console.log(content);\r\n                        paramItem.content =content;\r\n                        paramItem.parameters =parameterList;\r\n                        paramItem.typekey = typeKey;\r\n                        paramItem.subkey = field;\r\n                        paramItem.cuskey = fixFlowType;\r\n                    };\r\n                    curnode.setResultValue = function (content) {\r\n                        var scriptData=splitStrToFlowScriptData(content);\r\n                                         console.log(scriptData);\r\n                                Vue.set(that.formData, field, scriptData);\r\n                    };\r\n                    return curnode;\r\n                },\r\n                doEditRequestObj: function (val) {\r\n                    var that = this;\r\n                    console.log(\"httpRequestSet\");\r\n                    var isCreate = 0;\r\n                    if ((!that.formData.requestObj)||JSON.stringify(that.formData.");
                // doEditRequestObj opens the request editor in create mode when requestObj is
                // missing or serializes to "{}". The dialog opens one level deeper: from level 1
                // it opens at level 2. Connector pages use window.parent.rootShowDialogWinByLevel,
                // and all others use window.parent.Root.showDialogWinByLevel. The current
                // requestObj goes in as a JSON string, and the callback replaces it with
                // calldata.data.
                WriteLiteral("requestObj) == \"{}\") {\r\n                        isCreate = 1;\r\n                    }\r\n\r\n                    var newLevel = that.level + 1;\r\n                    var showDialogFun = that.isConnector ? window.parent.rootShowDialogWinByLevel : window.parent.Root.showDialogWinByLevel;\r\n                    showDialogFun(newLevel, \"httpRequestSet\", {\r\n                        isConnector: that.isConnector,\r\n                        level: newLevel,\r\n                        rowIndex: 0,\r\n                        isCreate: isCreate\r\n                    }, function (calldata) {\r\n                        console.log(\"callback................\");\r\n                        console.log(calldata);\r\n                        that.formData.requestObj = calldata.data;\r\n                    }, { formData: JSON.stringify(that.formData.requestObj) });\r\n\r\n                },\r\n                authTypeChanged: function (val) {\r\n                    var that = this;\r\n                    var formData = that.formData;\r\n                    if (val");
                // authTypeChanged fills in default parameter names. basicAuth gets "account" and
                // "password". apiKey, token and oauth2 put the token in the query with the key
                // "key", "token" or "access_token". Any other type leaves every field as it was,
                // and fields from an earlier type are never cleared. The method returns true in
                // all cases.
                WriteLiteral(" == \"basicAuth\") {\r\n                        formData.keyField.key=\"account\";\r\n                        formData.pwdField.key = \"password\";\r\n                    }\r\n                    else if (val == \"apiKey\" || val == \"token\" || val == \"oauth2\") {\r\n                        formData.tokenField.ptype = \"query\";\r\n                        if (val == \"apiKey\")\r\n                        {\r\n                            formData.tokenField.key = \"key\";\r\n                        }\r\n                        else if (val == \"token\") {\r\n                            formData.tokenField.key = \"token\";\r\n                        }\r\n                        else if (val == \"oauth2\") {\r\n                            formData.tokenField.key = \"access_token\";\r\n                        }\r\n                        \r\n                    }\r\n                    else\r\n                    {\r\n                    }\r\n                    return true;\r\n                },\r\n        checkSave: function() {\r\n                     var that = this;\r\n           ");
                // Saving is refused only when conditionType is "condition" and conditionExpress is
                // empty or falsy. If the check passes, the parent gets {result:"ok", data:
                // formData}, the live object rather than a JSON string. window.saveIsOk exposes
                // this check-and-return step to the parent frame.
                WriteLiteral("           if(that.conditionTypeIsCondition&&(!that.formData.conditionExpress)){\r\n                                that.$message(\"当选择满足下方条件才鉴权时，鉴权条件表达式不能为空！\");\r\n                            return false;\r\n                      }\r\n                    // that.$refs.refCusParams.checkDataSave(\"自定义参数\");\r\n            return true;\r\n        },\r\n        saveIsOkInner: function() {\r\n            var that = this;\r\n            if (that.checkSave()) {\r\n                var citem = {\r\n                    result: \"ok\",\r\n                    data: that.formData,\r\n                };\r\n                window.parent.frameReturnData(popupID, citem);\r\n                return true;\r\n            }\r\n            return false;\r\n        }\r\n        ,\r\n       \r\n        initFormData: function() { \r\n            var that = this;\r\n                    var data = that.formData;\r\n                },\r\n    }\r\n});\r\n\r\n\r\n  window.saveIsOk = function () {\r\n      return sres.myVue.saveIsOkInner();\r\n       };\r\n</script>\r\n<style type=\"text/css\">\r\n\r\n</style>\r\n");
                
            });
            // The body holds one Element UI form bound to formData and split into tabs.
            // activeTabName starts on "id_base", so the basic tab opens first.
            WriteLiteral("\r\n\r\n\r\n<div class=\"zm-form-wrapper\">\r\n     \r\n    <el-form ref=\"formData\" :model=\"formData\"  label-width=\"120px\"  class=\"zm-form\">\r\n<el-tabs class=\"zm-nav-tabs\" v-model=\"activeTabName\">\r\n    \r\n  <el-tab-pane  name=\"id_base\" label=\"基本\">\r\n\r\n                <el-form-item class=\"form-group\" label=\"鉴权方式\" prop=\"authType\">\r\n                    ");
            // The auth-type select is bound to formData.authType, with the pick list
            // Sys_HttpAuthType supplying its choices. authTypeChanged, the Vue method above, is
            // passed as an argument, and its return value is written out as markup.
            Write(Html.ElSelect("id_authType",PickListUtil.Sys_HttpAuthType,"formData.authType","","authTypeChanged",false,""));
            // v-show keeps all three key-right-value editors in the DOM and only hides them, so
            // values typed under one auth type stay in formData after switching. Only the token
            // editor passes has-position="true".
            WriteLiteral("\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" v-show=\"tokenFieldShow\"  :label=\"tokenFieldLabel\"  prop=\"tokenField\">\r\n                    <key-right-value :field=\"formData.tokenField\" :has-position=\"true\" :position-types=\"positionTypeOptions\"  :right-value-types=\"rightValueTypes\" id=\"id_tokenField\" />\r\n                </el-form-item>\r\n                  <el-form-item class=\"form-group\" v-show=\"keyPwdFieldShow\"  label=\"账号\"   prop=\"keyField\">\r\n                    <key-right-value :field=\"formData.keyField\"  :position-types=\"positionTypeOptions\"  :right-value-types=\"rightValueTypes\" id=\"id_keyField\" />\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" v-show=\"keyPwdFieldShow\"   label=\"密码\"   prop=\"pwdField\">\r\n                    <key-right-value :field=\"formData.pwdField\"  :position-types=\"positionTypeOptions\" :right-value-types=\"rightValueTypes\" id=\"id_pwdField\" />\r\n                </el-form-item>\r\n\r\n                <el-form-item class=\"form-gr");
            // The edit button opens the nested request dialog through doEditRequestObj. The custom
            // parameters table edits formData.cusParams in place and uses the same filtered value
            // types and position options.
            WriteLiteral("oup\" label=\"鉴权请求\" prop=\"authObj\">\r\n                    <el-button class=\"btn  do-cancel\" v-on:click=\"doEditRequestObj\">\r\n                        编辑\r\n                    </el-button>\r\n                </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" label=\"自定义参数:\" prop=\"cusParamsLabel\">\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label-width=\"0\" prop=\"cusParams\">\r\n                    <key-right-value-table ref=\"refCusParams\" :data-list=\"formData.cusParams\" :right-value-types=\"rightValueTypes\" :has-position=\"true\" :position-types=\"positionTypeOptions\" />\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"鉴权执行条件\" prop=\"conditionType\">\r\n                    ");
            // Unlike the auth-type select, this select passes null instead of a change handler, so
            // changing the condition type runs no extra logic.
            Write(Html.ElSelect("id_conditionType",PickListUtil.Sys_HttpAuthConditionType,"formData.conditionType",null,null,false,""));
            // v-if removes the expression input from the DOM unless conditionType is "condition",
            // which matches the rule checkSave enforces. The script-flow tab shows listNodeConfig.
            // The third tab binds the same five script objects directly with script-editor and
            // appears only while notSupportFieldShow is truthy.
            WriteLiteral("\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" v-if=\"conditionTypeIsCondition\" label=\"鉴权条件表达式\" prop=\"conditionExpress\">\r\n                    <el-input v-model=\"formData.conditionExpress\" id=\"id_conditionExpress\" type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n                </el-form-item>\r\n            </el-tab-pane>\r\n            <el-tab-pane name=\"id_script\" label=\"脚本流程\">\r\n                <fix-flow-editor :value=\"listNodeConfig\"></fix-flow-editor>\r\n            </el-tab-pane>\r\n            <el-tab-pane v-if=\"notSupportFieldShow\" name=\"id_script_bak\" label=\"脚本\">\r\n\r\n                <el-form-item class=\"form-group\" label=\"鉴权前:\" prop=\"authBeginScript\">\r\n                    <script-editor id='id_authBeginScript' v-model=\"formData.authBeginScript\" class='script-edit zm-form-script-control '></script-editor>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"鉴权后:\" prop=\"authEndScript\">\r\n                    <script-");
            // The last two script editors close the third tab. The tab bar, form and wrapper div
            // then close, and this ends the body markup written into the layout.
            WriteLiteral("editor id='id_authEndScript' v-model=\"formData.authEndScript\" class='script-edit zm-form-script-control '></script-editor>\r\n                </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" label=\"鉴权请求前:\" prop=\"requestBeginScript\">\r\n                    <script-editor id='id_requestBeginScript' v-model=\"formData.requestBeginScript\" class='script-edit zm-form-script-control '></script-editor>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"鉴权请求后:\" prop=\"requestEndScript\">\r\n                    <script-editor id='id_requestEndScript' v-model=\"formData.requestEndScript\" class='script-edit zm-form-script-control '></script-editor>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"设置信息前:\" prop=\"requestBeforeSetScript\">\r\n                    <script-editor id='id_requestBeforeSetScript' v-model=\"formData.requestBeforeSetScript\" class='script-edit zm-form-script-control '></script-editor>\r\n                </el-form-item>\r\n            </el-tab-pane>\r\n\r\n</el-tabs>\r\n\r\n    </el-form>\r\n    \r\n</div>\r\n    \r\n");
        }
    }
}
