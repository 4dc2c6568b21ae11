/*
 * Renders the whole HTML page for the browser-based flow designer. ExecuteAsync reads its inputs
 * from ViewData and fills in defaults for the optional keys. It then writes the page head, body
 * and closing tags in one pass. Server values are placed into inline JavaScript, either as raw
 * script or JSON, or inside quoted strings, before Blockly and the designer scripts load. The
 * value of Global.AppEnvironment.UseMergeLink decides between one bundled designer script and the
 * full list of separate scripts. The body is a Vue template whose bindings point to state and
 * handlers held by those scripts.
 */
using QuanoTec.Sys;
using System;
using System.Threading.Tasks;
using Global = QuanoTec.Sys.Global;
namespace QuanoTec.StartViews
{
    /// <summary>
    /// A view that takes all of its input from ViewData and none from its model type, and writes
    /// the full document through WriteLiteral, Write and PartialView calls.
    /// </summary>
    public class FlowDefine_CfDesign : RazorViewBase<object>
    {
        /// <summary>
        /// Nothing in this method is awaited, so it runs synchronously and returns an
        /// already-completed task. The writes form one stream, so their order is the order of the
        /// HTML.
        /// </summary>
        public override async Task ExecuteAsync()
        {
// With no layout set, the view sends out this complete document, from DOCTYPE to the closing html
// tag, with nothing wrapped around it.
Layout=null;
_ = ViewData[@"CultureTag"];
// The id is written as the value of window.flowId and is not given a default, unlike the keys that
// follow.
string id=ViewData[@"id"] as string;
// A null or empty "ft" becomes "cf". In that case the Save button, which is shown only for 'wf',
// stays hidden.
string flowType=ViewData[@"ft"] as string;if (string.IsNullOrEmpty(flowType)) { flowType="cf"; }
// A missing "scripttype" becomes "script". This value picks the editor the body shows, the
// variable-dialog fields that appear, and the name sent with saveInitScript.
string scriptType=ViewData[@"scripttype"] as string;if (string.IsNullOrEmpty(scriptType)) { scriptType="script"; }
// typekey, subkey and cuskey are set to an empty string instead of null, so each JavaScript global
// below gets "" as its value. isControllerScript matches typekey and subkey against fixed names.
string typekey=ViewData[@"typekey"] as string;if (string.IsNullOrEmpty(typekey)) { typekey=""; }
string subkey=ViewData[@"subkey"] as string;if (string.IsNullOrEmpty(subkey)) { subkey=""; }
string cuskey=ViewData[@"cuskey"] as string;if (string.IsNullOrEmpty(cuskey)) { cuskey=""; }
_ = ViewData[@"configCurGlobal"];
// This text becomes the body of the object literal returned by getCurGlobalConfig. It must be a
// valid JavaScript expression, or the whole inline script block fails to parse.
string configCurGlobalJson=ViewData[@"configCurGlobalJson"] as string;
// This text is pasted in as the body of a function that takes Blockly. It must be statements that
// are valid inside that function.
string serverBlocks=ViewData[@"serverBlocks"] as string;
// toolboxJsonData and setCheckJsonData are each assigned straight to a window property. Each must
// be a single JavaScript expression.
string toolboxJsonData=ViewData[@"toolboxJsonData"] as string;
string setCheckJsonData=ViewData[@"setCheckJsonData"] as string;
// ToString().ToLower() turns a value that prints as True or False into the JavaScript literal true
// or false, so getIsSaveInitConfig returns a real boolean rather than an undefined identifier.
var saveInitConfig=QuanoTec.Sys.Global.AppEnvironment.IsSaveInitConfig.ToString().ToLower();

// This inline script comes before blockly_compressed.js and the designer scripts. Because scripts
// run in document order, the data and the zmRegBlock and zmRegGenerator queues already exist when
// those later files run. The two functions only push callbacks onto window.allRegBlock and
// window.allRegGenerators and do not call them.
WriteLiteral("<!DOCTYPE html>\r\n<html>\r\n<head>\r\n    <meta charset=\"utf-8\">\r\n    <meta name=\"viewport\" content=\"width=device-width, initial-scale=1\">\r\n    <title>流程设计</title>\r\n    <style>\r\n        body {\r\n            margin: 0;\r\n            font-size: 14px;\r\n        }\r\n    </style>\r\n    <link href=\"/zmfont/zmfont.css\" rel=\"stylesheet\" type=\"text/css\" />\r\n    <link rel=\"stylesheet\" href=\"/element-ui/lib/theme-chalk/index-src.css?v=202512301360\">\r\n    <script src=\"/js/jquery.js?v=202512301360\"></script>\r\n    <script type='text/javascript' src='/js/jquery-ext.js?v=202512301360'></script>\r\n    <script type='text/javascript' src='/js/framework.js?v=202512301360'></script>\r\n    <script type='text/javascript' src='/js/vue.js?v=202512301360'></script>\r\n    <script type=\"text/javascript\">\r\n        window.allRegBlock = [];\r\n        function zmRegBlock(callback) {\r\n            window.allRegBlock.push(callback);\r\n        }\r\n        window.allRegGenerators = [];\r\n        function zmRegGenerator(callback) {\r\n            window.allRegGenerators.push(callback);\r\n        }\r\n        var serverBlocks = function (Blockly) { \r\n             ");

// Html.Raw sends the block code as script text, not as encoded text. The semicolon and closing
// brace written next close the function, which is then queued through zmRegBlock.
Write(Html.Raw(serverBlocks));
WriteLiteral(";\r\n        };\r\n        zmRegBlock(serverBlocks);\r\n\r\n        window.setCheckJsonData = ");

// Written raw, so the JSON arrives as a JavaScript value, not as an encoded string.
Write(Html.Raw(setCheckJsonData));
WriteLiteral(";\r\n\r\n\r\n        window.toolboxJsonData = ");

Write(Html.Raw(toolboxJsonData));
WriteLiteral(@";

        window.rankIdToColourDic = {};
            function getIsSaveInitConfig() {
            return ");

Write(saveInitConfig);
WriteLiteral(@";
        }
    </script>
    <script type='text/javascript' src=""/blockly/blockly_compressed.js""></script>
");

// The Blockly core, the uncompressed block definitions, the zh-hans message pack and the
// element-ui library load here. They come after the globals above and before the config accessor
// and the designer scripts.
WriteLiteral("    <script type='text/javascript' src=\"/blockly/blocks_uncompressed.js\"></script>\r\n    <script type='text/javascript' src=\"/blockly/msg/zh-hans.js\"></script>\r\n    <script src=\"/element-ui/lib/index.js\"></script>\r\n    <script>\r\n        function getCurGlobalConfig() {\r\n            var cfg = ");

// Because the literal is evaluated each time the function runs, each call to getCurGlobalConfig
// returns a new object. Changes made by one caller are not seen by the next.
Write(Html.Raw(configCurGlobalJson));
WriteLiteral(";\r\n            return cfg;\r\n        }\r\n        window.flowId =\"");

// This value and the ones that follow are written inside double-quoted JavaScript strings, without
// Html.Raw.
Write(id);
WriteLiteral("\";\r\n        window.scriptType = \"");

Write(scriptType);
WriteLiteral("\";\r\n        window.typekey = \"");

Write(typekey);
WriteLiteral("\";\r\n        window.subkey = \"");

Write(subkey);
WriteLiteral("\";\r\n        window.cuskey = \"");

Write(cuskey);
WriteLiteral("\";\r\n        window.flowType =\"");

Write(flowType);
// The existing comment maps the two flowType values. Only "wf" shows the Save button in the
// toolbar.
WriteLiteral("\";//wf WorkFlow 工作流 ，cf  CodeFlow 码流 \r\n        window.plAllFormLists= ");

// Each ViewData entry is cast to string[,]. An entry of any other type throws InvalidCastException
// at this cast. The label list made by GetDataValueLabelList is written raw into a window global.
Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlAllFormLists"])));
WriteLiteral(";\r\n        window.plAllReports= ");

Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlAllReports"])));
WriteLiteral(";\r\n        window.plAllFreePages= ");

Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlAllFreePages"])));
WriteLiteral(";\r\n        window.plAllEntitys= ");

Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlAllEntitys"])));
WriteLiteral(";\r\n         window.plFormEntityLists= ");

Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlFormEntityLists"])));
// The empty lists and stub objects are assigned without var, so they become globals that later
// scripts can fill. isControllerScript returns true only when scriptType is "script" and one of
// these matches: typekey is SysFreePage, SysReportMain or SysSetForm with any subkey, or the pairs
// SysPickList with FilterScript, SysGlobal with CommonDaoScript, or SysSetting with
// ControllerScript. For example, with scriptType "js" and typekey SysFreePage, it returns false.
WriteLiteral(@";
                window.userList =[];
                window.roleList =[];
                window.departmentList =[];
                 window.mainColumns =[];
        window.allDataList = [];
        window.allPropList = [];
        window.allTableValues=[];
        window.allSourceList = [];
        window.allSourceListIsLoad =false;
        window.disableAppFramework = true;
        Util = {};
        Util.top = window;
        Root = {};
        webctr = {};
        _global = {};
        Comm = {};
        _temporary = {};    //临时数据
        _props = {};
        function isScriptTypeJs() { 
            return window.scriptType == ""js"";
        }
        function isScriptTypeScript() {
            return window.scriptType == ""script"";
        }
        function isControllerScript() {
            //判断是控制器的server脚本 控制器里面有请求与响应等
            if (isScriptTypeScript()) { 
                if (window.typekey == ""SysFreePage"" || window.typekey == ""SysReportMain"" || window.typekey == ""SysSetForm"") {
                    return true;
                }
                else if (window.typekey == ""SysPickList"" && window.subkey == ""FilterScript"") {
                    return true;
                }
                else if (window.typekey == ""SysGlobal"" && window.subkey == ""CommonDaoScript"") {
                    return true;
                }
                else if (window.typekey == ""SysSetting"" && window.subkey == ""ControllerScript"") {
                    return true;
                }
            }
            return false;
        }

        function afterInitWorkspaces(Blockly,vueObj) {
            if(getIsSaveInitConfig()){
                var hashData={};
                for(var blockKey in Blockly.Blocks){
                    console.log(blockKey);
                    var blockItem=Blockly.Blocks[blockKey];
                    var init = blockItem.init.toString();
                    console.log(init);
                    hashData[blockKey]=init;
                }
");

// When the flag is on, afterInitWorkspaces has already built hashData, which maps each key in
// Blockly.Blocks to the source text of its init function. Here it posts that map to CodeTask
// saveInitScript with the current scriptType as the name and ctype "cf". When the flag is off,
// nothing is sent.
WriteLiteral("                console.log(hashData);\r\n              zmutil.postJson(\"CodeTask\", \"saveInitScript\", { name: window.scriptType,ctype:\"cf\" },hashData,\r\n                function (allData) {\r\n                    console.log(allData);\r\n                });\r\n          }\r\n        }\r\n        \r\n    </script>\r\n    <script src=\"../Scripts/zmutil.js?v=202512301360\"></script>\r\n    <script type=\"text/javascript\" src=\"/js/util.js?v=202512301360\"></script>\r\n    <link type='text/css' rel='stylesheet' href='/Style/designer/vcomponents.min.css?v=202512301360' />\r\n    <link type=\"text/css\" href=\"/Style/designer/funcpanel.min.css?v=202512301360\" rel=\"stylesheet\" />\r\n    <link type=\"text/css\" href=\"/Style/designer/modifycontrol.min.css?v=202512301360\" rel=\"stylesheet\" />\r\n    ");

// The output of the partial view is written at this point in the head, after zmutil, util and the
// designer stylesheets.
PartialView(new Shared_ScriptEditor());

WriteLiteral("\r\n    ");

// The flow editor partial is written right after the script editor partial and before the page
// styles and designer scripts.
PartialView(new Shared_FlowEditor());

// Layout changes by device through the device_pc and device_mobile classes. On mobile, the toolbar
// stacks into a 65px column, the side panel is 400px tall and the center margins are removed.
WriteLiteral(@"
    <style type=""text/css"">

        html,
        body,
        #root {
            height: 100%;
        }

        body {
            margin: 0;
        }
        .flow-design-wrap {
            width: 100%;
            height: 100%;
        }

            .flow-design-wrap .flow-design-content {
                display: flex;
                width: 100%;
                height: 100%;
            }

        .flow-design-left-sider {
            position: relative;
            width: 100%;
            height: 100%;
            border-right: 1px solid rgba(0, 0, 0, 0.08);
        }

        .device_mobile .flow-design-left-sider {
            height: 400px;
        }

        .flow-design-wrap .flow-design-content .center-panel {
            height: 100%;
            margin-left: 5px;
            margin-right: 5px;
        }

        .device_mobile .flow-design-wrap .flow-design-content .center-panel {
            margin-left: 0;
            margin-right: 0;
        }

        .toolbarwrap {
            display: flex;
            align-items: center;
            height: 32px;
            background-color: #e9e9e9;
            border-bottom: 1px solid rgba(0, 0, 0, 0.08);
        }

        .device_mobile .toolbarwrap {
            flex-direction: column;
            height: 65px;
            flex-wrap: wrap;
        }

        .toptitle {
            display: flex;
            justify-content: center;
        }

        .device_pc .toptitle {
            width: 50%;
        }

        .toptitletext {
            color: #666;
            padding: 0 5px 0 8px;
            font-weight: 700;
            font-size: 12px;
            line-height: 32px;
        }

        .toptoolbar {
            display: flex;
            justify-content: space-between;
            padding-left: 10px;
            padding-right: 10px;
        }

        .device_pc .toptoolbar {
            width: 50%;
        }

        .device_mobile .toptoolbar {
            width: 90%;
        }

        .device_mobile div.x6-widget-stencil-title {
            display: none;
        }

        .ef-node-form-header {
            height: 32px;
            background-color: #e9e9e9;
            color: #666;
            padding: 0 5px 0 8px;
            font-weight: 700;
            font-size: 12px;
            line-height: 32px;
        }

        .toptoolbar .el-button {
            width: 60px;
            margin-left: 10px;
        }

        .wf-top-dropdown {
            margin-top: 5px;
        }

        .wf-top-dropdown-link {
            width: 60px;
            margin-left: 10px;
            cursor: pointer;
            color: #666;
        }
    </style>
");

 // When UseMergeLink is true, a single /Scripts/flowdesign.js file is loaded. Otherwise the
 // separate files below are loaded, and the last of them is /Scripts/cf/flowdesign.js, which has a
 // different path.
 if(Global.AppEnvironment.UseMergeLink) { 
WriteLiteral("        <script src=\"/Scripts/flowdesign.js?v=202512301360\"></script>\r\n");

 } else { 
// These scripts run in the order listed: the base designer and toolbar files first, then the cf
// helpers, then the block definitions in the cfdesigner folders (db, ct, ui, co, ca) and the da
// files, and finally cf/flowdesign.js after all of them.
WriteLiteral(@"            <script type=""text/javascript"" src=""/Scripts/designer.js?v=202512301360""></script>
            <script type='text/javascript' src='/Scripts/vcomponents.js?v=202512301360'></script>
            <script src=""/Scripts/toolbar.js?v=202512301360""></script>
            <script src=""/Scripts/controledit.js?v=202512301360""></script>
            <script src=""/Scripts/cf/flowdlg.js?v=202512301360""></script>
            <script src=""/Scripts/cf/flowcommon.js?v=202512301360""></script>
            <script src=""/Scripts/cf/flowmodifycontrol.js?v=202512301360""></script>
            <script src=""/Scripts/cf/cusblocks.js?v=202512301360""></script>
            <script src=""/Scripts/cf/blocklyext.js?v=202512301360""></script>
            <script src=""/Scripts/cf/clientclsfun.js?v=202512301360""></script>
            <script src=""/Scripts/cfdesigner/logconsole.js?v=202512301360""></script>
            <script src=""/Scripts/cfdesigner/returnfun.js?v=202512301360""></script>
            <script src=""/Scripts/cfd");

// This literal carries on the path started by the previous write. Consecutive writes join into one
// output, so the split does not appear in the page.
WriteLiteral(@"esigner/block.js?v=202512301360""></script>
            <script src=""/Scripts/cfdesigner/if.js?v=202512301360""></script>
            <script src=""/Scripts/cfdesigner/assign.js?v=202512301360""></script>
            <script src=""/Scripts/cfdesigner/fun.js?v=202512301360""></script>
            <script src=""/Scripts/cfdesigner/rawcode.js?v=202512301360""></script>
            <script src=""/Scripts/cfdesigner/httpaction.js?v=202512301360""></script>
            <script src=""/Scripts/cfdesigner/db/dbcommon.js?v=202512301360""></script>
            <script src=""/Scripts/cfdesigner/db/dbsqlcommon.js?v=202512301360""></script>
            <script src=""/Scripts/cfdesigner/db/dbparam.js?v=202512301360""></script>
            <script src=""/Scripts/cfdesigner/db/dbparamlist.js?v=202512301360""></script>
            <script src=""/Scripts/cfdesigner/db/dbprovider.js?v=202512301360""></script>
            <script src=""/Scripts/cfdesigner/entitycommon.js?v=202512301360""></script>
            <script src=""/Scripts/cfdesign");

WriteLiteral(@"er/ct/connector.js?v=202512301360""></script>
            <script src=""/Scripts/cfdesigner/ct/sendcommon.js?v=202512301360""></script>
            <script src=""/Scripts/cfdesigner/ct/wfflow.js?v=202512301360""></script>
            <script src=""/Scripts/cfdesigner/backbegin.js?v=202512301360""></script>
            <script src=""/Scripts/cfdesigner/useparamlist.js?v=202512301360""></script>
            <script src=""/Scripts/cfdesigner/trycatch.js?v=202512301360""></script>
            <script src=""/Scripts/cfdesigner/recordcommon.js?v=202512301360""></script>
             <script src=""/Scripts/cfdesigner/staticdata.js?v=202512301360""></script>
            <script src=""/Scripts/cfdesigner/pagelink.js?v=202512301360""></script>
            <script src=""/Scripts/cfdesigner/ui/uiselectsetdata.js?v=202512301360""></script>
            <script src=""/Scripts/cfdesigner/ui/uikeyvaldata.js?v=202512301360""></script>
            <script src=""/Scripts/cfdesigner/ui/uisetdata.js?v=202512301360""></script>
            <sc");

WriteLiteral(@"ript src=""/Scripts/cfdesigner/ui/uigetdata.js?v=202512301360""></script>
            <script src=""/Scripts/cfdesigner/ui/uialert.js?v=202512301360""></script>
            <script src=""/Scripts/cfdesigner/ui/uiconfirm.js?v=202512301360""></script>
            <script src=""/Scripts/cfdesigner/ui/uipagerefresh.js?v=202512301360""></script>
            <script src=""/Scripts/cfdesigner/ui/uigetid.js?v=202512301360""></script>
");

// This group covers the co block scripts for hash data, entity lists, variable input and typed
// return values.
WriteLiteral("            <script src=\"/Scripts/cfdesigner/co/hashgetsetdata.js?v=202512301360\"></script>\r\n            <script src=\"/Scripts/cfdesigner/co/entitylist.js?v=202512301360\"></script>\r\n");

WriteLiteral("        <script src=\"/Scripts/cfdesigner/co/vartwoinputstatement.js?v=202512301360\"></script>\r\n        <script src=\"/Scripts/cfdesigner/co/varinputstatement.js?v=202512301360\"></script>\r\n        <script src=\"/Scripts/cfdesigner/co/varinputvalue.js?v=202512301360\"></script>\r\n");

WriteLiteral("        <script src=\"/Scripts/cfdesigner/co/inputreturnvalue.js?v=202512301360\"></script>\r\n        <script src=\"/Scripts/cfdesigner/co/inputtypereturnvalue.js?v=202512301360\"></script>\r\n        <script src=\"/Scripts/cfdesigner/co/inputvalidreturnmsg.js?v=202512301360\"></script>\r\n        <script src=\"/Scripts/cfdesigner/co/inputtypereturnmsg.js?v=202512301360\"></script>\r\n");

WriteLiteral("        <script src=\"/Scripts/cfdesigner/co/vartypevalue.js?v=202512301360\"></script>\r\n        <script src=\"/Scripts/cfdesigner/co/varinputtypestatement.js?v=202512301360\"></script>\r\n        <script src=\"/Scripts/cfdesigner/co/vartypestatement.js?v=202512301360\"></script>\r\n");

WriteLiteral("            <script src=\"/Scripts/cfdesigner/co/hashdata.js?v=202512301360\"></script>\r\n        <script src=\"/Scripts/cfdesigner/co/hashlist.js?v=202512301360\"></script>\r\n        <script src=\"/Scripts/cfdesigner/ca/returnmsg.js?v=202512301360\"></script>\r\n        <script src=\"/Scripts/cfdesigner/ca/requestquery.js?v=202512301360\"></script>\r\n        <script src=\"/Scripts/cfdesigner/ca/requestdata.js?v=202512301360\"></script>\r\n            <script src=\"/Scripts/cfdesigner/ca/funauth.js?v=202512301360\"></script>\r\n            <script src=\"/Scripts/da/source.js?v=202512301360\"></script>\r\n            <script src=\"/Scripts/da/join.js?v=202512301360\"></script>\r\n            <script src=\"/Scripts/da/filter.js?v=202512301360\"></script>\r\n            <script src=\"/Scripts/da/group.js?v=202512301360\"></script>\r\n            <script src=\"/Scripts/da/output.js?v=202512301360\"></script>\r\n            <script src=\"/Scripts/cf/flowdesign.js?v=202512301360\"></script>\r\n");

 } 
// The Vue root #app switches between the block canvas, shown when editType is 'flow', and the
// script editors, shown when it is 'script'. The title and toolbar appear only once isReady is
// true. The Property button appears only when isDevicePc is false.
WriteLiteral(@"</head>
<body>
    <div id=""app"" class=""flow-design-wrap"">
        <div v-show=""editType=='flow'"" class=""flow-design-content"">
            <!--左侧工具栏-->
            <div class=""center-panel"">
                <!--流程图工具栏-->
                <div class=""toolbarwrap"">
                    <div class=""toptitle"" v-if=""isReady"">
                        <span class=""toptitletext"">{{pageTitle}}</span>
                    </div>
                    <div class=""toptoolbar"" v-if=""isReady"">
                        <el-tooltip v-if=""!isDevicePc"" placement=""bottom"">
                            <div slot=""content"">
                                <span>显示选中内容属性</span>
                            </div>
                            <el-button name=""property"" v-on:click=""handleClick"" class=""item-space"" size=""mini"">
                                属性
                            </el-button>
                        </el-tooltip>
                        <el-tooltip placement=""bottom"" v-if=""flowType=='cf先隐藏'"">
               ");

// The convert-to-code button is rendered only when flowType equals this exact literal. The Save
// button needs flowType to be 'wf'.
WriteLiteral(@"         <div slot=""content"">
                                <span>将码流转换为代码(Cmd + T)</span>
                            </div>
                            <el-button name=""toscript"" v-on:click=""handleClick"" class=""item-space"" size=""mini"">
                                转代码
                            </el-button>
                        </el-tooltip>

                        <el-tooltip placement=""bottom"" v-if=""flowType=='wf'"">
                            <div slot=""content"">
                                <span>保存设计结果(Cmd + S)</span>
                            </div>
                            <el-button name=""save"" v-on:click=""handleClick"" class=""item-space"" size=""mini"">
                                保存
                            </el-button>
                        </el-tooltip>

                        <el-dropdown class=""wf-top-dropdown"" v-on:command=""handleDropdownMenuCommand"">
                            <span class=""wf-top-dropdown-link"">
                    ");

// Each menu item sends its command name to handleDropdownMenuCommand. Undo and redo are disabled
// whenever canUndo or canRedo is false.
WriteLiteral(@"            更多<i class=""el-icon-arrow-down el-icon--right""></i>
                            </span>
                            <el-dropdown-menu slot=""dropdown"">
                                <el-dropdown-item :disabled=""!canUndo"" command=""undo"">撤销 (Cmd + Z)</el-dropdown-item>
                                <el-dropdown-item :disabled=""!canRedo"" command=""redo"">重做 (Cmd + Shift + Z)</el-dropdown-item>
                                <el-dropdown-item command=""delete"">删除选中(delete)</el-dropdown-item>
                                <el-dropdown-item command=""copy"">复制(Cmd + C)</el-dropdown-item>
                                <el-dropdown-item command=""cut"">剪切 (Cmd + X)</el-dropdown-item>
                                <el-dropdown-item command=""paste"">粘贴 (Cmd + V)</el-dropdown-item>
                                <el-dropdown-item command=""savePNG"">保存PNG(Cmd + S)</el-dropdown-item>
                                <el-dropdown-item command=""saveSVG"">保存SVG (Cmd + S)</el-dropdown-item>
            ");

WriteLiteral(@"                    <el-dropdown-item command=""deleteAll"">清空(Cmd + D)</el-dropdown-item>
                                <el-dropdown-item command=""print"">打印 (Cmd + P)</el-dropdown-item>
                                <el-dropdown-item command=""toJSON"">导出 (Cmd + E)</el-dropdown-item>
                                <el-dropdown-item command=""fromJSON"">导入 (Cmd + I)</el-dropdown-item>
                            </el-dropdown-menu>
                        </el-dropdown>
                    </div>
                </div>
                <!--流程图画板-->
                <div id=""blocklyDiv"" class=""container"" :style=""containerStyle""></div>
            </div>
            <!--右侧工具栏-->
            <!-- 右侧表单 -->
            <modify-dlg-or-panel :panel-title=""nodeFormTitle"" class=""modify_dlg"" :cus-panel-styles=""nodeFormStyle"" :dialog-show=""nodeFormDialogShow"" v-on:dlgclose=""doNodeFormDialogClose"" :isdialog=""isdialog"">
                <flow-node-form ref=""nodeForm"" :cur-data=""activeElement""></flow-node-form>
");

// Both editors bind to editScriptContent, and v-show only hides whichever one scriptType does not
// select, so both stay mounted. The three com-dialog-win instances each read their own state
// object (dialogWin, subDialogWin, thirdDialogWin) and have their own close handler.
WriteLiteral(@"            </modify-dlg-or-panel>
        </div>


        <script-editor v-show=""editType=='script'&&scriptType=='script'"" id='id_CommonScript' v-model=""editScriptContent"" class='script-edit zm-form-script-control  script-edit-big'></script-editor>
        <js-editor v-show=""editType=='script'&&scriptType=='js'"" id='id_CommonScript' v-model=""editScriptContent"" class='script-edit zm-form-script-control  script-edit-big'></js-editor>

        <div class=""flow_dlg_hide"">
            <com-dialog-win :is-pc=""isDevicePc"" :active=""dialogWin.active"" :active-type=""dialogWin.type"" :win-id=""dialogWin.winId"" v-on:dlgclose=""dialogWinClose""></com-dialog-win>
            <com-dialog-win :is-pc=""isDevicePc"" :active=""subDialogWin.active"" :active-type=""subDialogWin.type"" :win-id=""subDialogWin.winId"" v-on:dlgclose=""subDialogWinClose""></com-dialog-win>
            <com-dialog-win :is-pc=""isDevicePc"" :active=""thirdDialogWin.active"" :active-type=""thirdDialogWin.type"" :win-id=""thirdDialogWin.winId"" v-on:dlgclose=""thirdD");

// The variable dialog binds its form to the variableDialog object. The type autocomplete shows
// only for scriptType 'script'. Pressing Enter in that field runs the same handler as leaving it.
WriteLiteral(@"ialogWinClose""></com-dialog-win>
            <el-dialog :title=""variableDialog.title""
                       :visible.sync=""variableDialog.active""
                       width=""30%""
                       :before-close=""variableDialogClose"">
                <el-form ref=""variableDialogformData"" :model=""variableDialog"" label-width=""120px"" class=""zm-form"">
                    <el-form-item class=""form-group"" label=""变量类型"" v-if=""scriptType=='script'"" prop=""type"">
                        <el-autocomplete ref=""variableDialogType"" :disabled=""variableDialog.typeDisabled""
                                         v-model=""variableDialog.type""
                                         :fetch-suggestions=""variableDialogQuerySearch""
                                         placeholder=""请输入内容""
                                         v-on:select=""variableDialoghandleAutoSelect"" v-on:blur=""onVariableDialogTypeBlur"" v-on:keydown.enter.native=""onVariableDialogTypeBlur"">
                            <i class=""el");

WriteLiteral(@"-icon-arrow-down el-input__icon""
                               slot=""suffix""
                               v-on:click=""variableDialogHandleIconClick"">
                            </i>
                            <template slot-scope=""{ item }"">
                                {{ item.value }}
                            </template>
                        </el-autocomplete>
                    </el-form-item>
                    <el-form-item class=""form-group"" label=""变量名称"" prop=""name"">
                        <el-input v-model=""variableDialog.name"" id=""id_variableDialog_name"" type=""text"" class=""zm-form-input-control "" placeholder=""请输入变量名称"" />
                    </el-form-item>
                    <el-form-item class=""form-group"" label=""变量描述""  prop=""note"">
                        <el-input v-model=""variableDialog.note"" id=""id_variableDialog_note"" type=""text"" class=""zm-form-input-control"" placeholder=""请输入变量描述"" />
                    </el-form-item>

                    <el-form-item class=""form-g");

// The package field is always disabled and shows only for 'script'. Closing the dialog with the
// cross or the Cancel button both run variableDialogClose.
WriteLiteral(@"roup"" label=""变量包名"" v-if=""scriptType=='script'"" prop=""note"">
                        <el-input v-model=""variableDialog.package"" :disabled=""true"" id=""id_variableDialog_package"" type=""text"" class=""zm-form-input-control"" placeholder=""请输入变量包名"" />
                    </el-form-item>
                </el-form>

                <span slot=""footer"" class=""dialog-footer"">
                    <el-button v-on:click=""variableDialogClose"">取 消</el-button>
                    <el-button type=""primary"" v-on:click=""variableDialogOk"">确 定</el-button>
                </span>
            </el-dialog>
        </div>
    </div>   
</body>
</html>");

        }
    }
}
