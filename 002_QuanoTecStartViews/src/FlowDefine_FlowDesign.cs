/*
 * Renders the standalone HTML page of a graphical flow designer built on X6, Vue and Element UI.
 * ExecuteAsync first reads request values from ViewData and fills in defaults for the flow type,
 * script type and keys. It then writes the page in a single top-to-bottom pass: static markup goes
 * out through WriteLiteral, and per-request values go out through Write into an inline script as
 * window globals and helper functions. A server flag chooses between one bundled designer script
 * and a list of separate ones, and two shared partial views are rendered into the head. The body
 * holds the Vue markup for the stencil, graph canvas, node form, script editors and dialog slots.
 */
namespace QuanoTec.StartViews
{
    using System;
    using System.Threading.Tasks;
    
    /// <summary>
    /// View with an untyped model; the whole page is produced by ExecuteAsync, and nothing here
    /// reads the model itself, only ViewData and global environment flags.
    /// </summary>
    public class FlowDefine_FlowDesign : RazorViewBase<object>
    {
        /// <summary>
        /// Writes every piece of output strictly in source order with no awaits, so moving a
        /// WriteLiteral/Write pair moves that text in the page; several literals break mid-tag and
        /// only make sense when concatenated with their neighbours.
        /// </summary>
        public override async Task ExecuteAsync()
        {
  
    // A null layout makes this view emit the complete document itself, from the doctype to the
    // closing html tag, instead of being wrapped in a layout page.
    Layout = null;
    var tag=ViewData["CultureTag"];
    // The as-casts yield null when a key is missing or holds a non-string value, and
    // string.IsNullOrEmpty below treats that the same as an empty string.
    var flowId = ViewData["id"] as string;
    var flowType= ViewData["ft"] as string;
    // An empty or missing flow type becomes "wf"; the toolbar markup compares flowType with 'wf'
    // to show Save and with 'cf' to show the to-code button, so any other value shows neither
    // button.
    if(string.IsNullOrEmpty(flowType)){
        flowType="wf"; // wf WorkFlow 工作流 ，cf  CodeFlow 码流
    }
    var scriptType= ViewData["scripttype"] as string;
    // Client code only tests for "js" (isScriptTypeJs and the js-editor) and "script"
    // (isScriptTypeScript and the script-editor); a value such as "typescript" passes through
    // unchanged but matches neither editor element.
    if(string.IsNullOrEmpty( scriptType)){
        scriptType="script";  //script  typescript  js  javascript
    }
    var typekey= ViewData["typekey"] as string;
    // The three keys are normalized from null to an empty string so that each Write below always
    // receives a string, and the client sees "" rather than depending on how a null is written.
    if(string.IsNullOrEmpty( typekey)){
        typekey="";
    }
    var subkey= ViewData["subkey"] as string;
    if(string.IsNullOrEmpty( subkey)){
        subkey="";  
    }
    var cuskey= ViewData["cuskey"] as string;
    if(string.IsNullOrEmpty( cuskey)){
        cuskey="";  
    }
    var configCurGlobal = ViewData["configCurGlobal"];
    // This string is later inserted raw as the right-hand side of "var cfg = ", so it must already
    // be a complete JavaScript or JSON value.
    var configCurGlobalJson=ViewData["configCurGlobalJson"] as string;


    // For a Boolean flag, ToString gives "True" or "False", and lower-casing turns that into the
    // JavaScript literals true and false, which are written unquoted as the return value of
    // getIsSaveInitConfig.
    var isSaveInitConfig= QuanoTec.Sys.Global.AppEnvironment.IsSaveInitConfig.ToString().ToLower();


// The head loads jQuery, its extensions, the framework script, Vue, X6 and Element UI before the
// inline script, and this literal ends right after "var cfg = " so the next Write completes that
// statement.
WriteLiteral(@"<!DOCTYPE html>
<html>
<head>
    <meta charset=""utf-8"">
    <meta name=""viewport"" content=""width=device-width, initial-scale=1"">
    <title>流程设计</title>
    <style>
        body {
            margin: 0;
            font-size: 14px;
        }
    </style>
    <link href=""/zmfont/zmfont.css"" rel=""stylesheet"" type=""text/css"" />
    <link rel=""stylesheet"" href=""/element-ui/lib/theme-chalk/index-src.css?v=202409161125"">
    <script src=""/js/jquery.js?v=202409161125""></script>
    <script type='text/javascript' src='/js/jquery-ext.js?v=202409161125'></script>
    <script type='text/javascript' src='/js/framework.js?v=202409161125'></script>
    <script type='text/javascript' src='/js/vue.js?v=202409161125'></script>
    <script src=""/x6/x6.js?v=202409161125""></script>
    <script src=""/element-ui/lib/index.js""></script>
    <script>
        function getCurGlobalConfig() {
            var cfg = ");
                Write(Html.Raw(configCurGlobalJson));
// Each Write here sits between two literal double quotes, so flowId, scriptType and the keys reach
// the browser as JavaScript string literals on window.
WriteLiteral(";\r\n            return cfg;\r\n        }\r\n        window.flowId =\"");
                  Write(flowId);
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
WriteLiteral("\";//wf WorkFlow 工作流 ，cf  CodeFlow 码流 \r\n        window.plAllFormLists= ");
                             // The cast throws InvalidCastException if the ViewData entry holds
                             // anything other than a two-dimensional string array; a missing entry
                             // casts to null and is passed on to GetDataValueLabelList. The
                             // helper's result is emitted raw as the value of a window property,
                             // so it must be a script expression.
                             Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlAllFormLists"])));
WriteLiteral(";\r\n        window.plAllReports= ");
                        Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlAllReports"])));
WriteLiteral(";\r\n        window.plAllFreePages= ");
                          Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlAllFreePages"])));
WriteLiteral(";\r\n        window.plAllEntitys= ");
                        Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlAllEntitys"])));
WriteLiteral(";\r\n         window.plFormEntityLists= ");
                             Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlFormEntityLists"])));
// User, role, department, column, table and source lists start as empty arrays, and Util, Root,
// webctr, _global, Comm, _temporary and _props are created as plain objects here so that scripts
// loaded afterwards can attach members to existing globals. Util.top points back at this window.
WriteLiteral(@";
                window.userList =[];
                window.roleList =[];
                window.departmentList =[];
                 window.mainColumns =[];
        window.allTableValues=[];
        window.allSourceList = [];
        window.disableAppFramework = true;
        Util = {};
        Util.top = window;
        Root = {};
        webctr = {};
        _global = {};
        Comm = {};
        _temporary = {};    //临时数据
        _props = {};
             function getIsSaveInitConfig() {
             return ");
               Write(isSaveInitConfig);
// afterInitByData runs only when getIsSaveInitConfig() returns true. It copies tag, name, rankId
// and nodeConfig from every entry of Comm.RegisterModelList into nodeList, takes cells from
// JSON.parse(obj.DesignConfig), and posts both to CodeTask/saveInitScript with ctype fixed to "wf"
// whatever window.flowType is; a DesignConfig that is not valid JSON throws before the post. Comm
// and zmutil are only looked up when the function is called, after the later scripts have loaded.
WriteLiteral(";\r\n         }\r\n        function isScriptTypeJs() { \r\n            return window.scrip" +
"tType == \"js\";\r\n        }\r\n        function isScriptTypeScript() {\r\n            re" +
"turn window.scriptType == \"script\";\r\n        }\r\n\r\n\r\n         function afterInitB" +
"yData(obj,vueObj) {\r\n              if(getIsSaveInitConfig()){\r\n                var ha" +
"shData={};\r\n                var nodeList=[];\r\n                Comm.RegisterModelList.f" +
"orEach(function (item) {\r\n                    var hashNode={\r\n                     " +
"       tag:item.tag,\r\n                            name: item.name,\r\n              " +
"              rankId: item.rankId,\r\n                            nodeConfig:item.nodeCo" +
"nfig\r\n                    };\r\n                    nodeList.push(hashNode);\r\n           " +
"     });\r\n                hashData[\"nodeList\"]=nodeList;\r\n                var graphData" +
" = JSON.parse(obj.DesignConfig);\r\n                var cells = graphData.cells;\r\n       " +
"         hashData[\"cells\"]=cells;\r\n                console.log(hashData);\r\n           " +
"           zmutil.postJson(\"CodeTask\", \"saveInitScript\", { name: obj.Name,ctype:\"wf\" }," +
"hashData,\r\n                    function (allData) {\r\n                        console." +
"log(allData);\r\n                    });\r\n            }\r\n       }\r\n    </script>\r\n    <s" +
"cript src=\"../Scripts/zmutil.js?v=202409161125\"></script>\r\n    <script type=\"text/javascript\" src=\"/js/util.js?v=202409161125" +
"\"></script>\r\n    <link type=\'text/css\' rel=\'stylesheet\' href=\'/Style/designer/vco" +
"mponents.min.css?v=202409161125\' />\r\n    <link type=\"text/css\" href=\"/Style/designer/funcpanel.min.css?v=202409161125" +
"\" rel=\"stylesheet\" />\r\n    <link type=\"text/css\" href=\"/Style/designer/modify" +
"control.min.css?v=202409161125\" rel=\"stylesheet\" />\r\n    ");
// The two partial views are rendered at this point in the head, after the globals and utility
// scripts above and before the designer scripts chosen below, so their output can rely on the
// former but not on the latter.
PartialView(new QuanoTec.StartViews.Shared_ScriptEditor());
WriteLiteral("\r\n    ");
PartialView(new QuanoTec.StartViews.Shared_FlowEditor());
// Styles for X6 snaplines and selection boxes, the stroked animate-text classes, and the layout
// classes; rules prefixed with device_mobile or device_pc switch sizes for phones and desktops,
// for example a 65px two-row toolbar on mobile instead of 32px.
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

        .x6-widget-snapline-vertical {
            border-right-color: #ff4e50 !important;
        }

        .x6-widget-snapline-horizontal {
            border-bottom-color: #ff4e50 !important;
        }

        .x6-widget-selection-box {
            border: 1px dashed #5f95ff;
            margin-top: -3px;
            margin-left: -3px;
        }

        .x6-widget-selection-inner {
            border: 1px dashed #5f95ff;
        }

        .animate-text1,
        .animate-text2,
        .animate-text3,
        .animate-text4 {
            font-weight: bold;
            fill: none;
            stroke-width: 2px;
            stroke-dasharray: 90 310;
            animation: stroke 3s infinite linear;
        }

        .animate-text1 {
            stroke: #873bf4;
            text-shadow: 0 0 2px #873bf4;
            animation-delay: -1.5s;
        }

        .animate-text2 {
            stroke: #ff6e06;
            text-shadow: 0 0 2px #ff6e06;
            animation-delay: -3s;
        }
    </style>
    <style>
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
     // With the merge flag on, the single bundled script replaces the whole list of separate
     // designer files; both branches write only script tags, so the rest of the page is identical
     // either way.
     if(QuanoTec.Sys.Global.AppEnvironment.UseMergeLink){
WriteLiteral("           <script src=\"/Scripts/wfdesign.js?v=202409161125\"></script>\r\n");
    }else{
// The separate files load in the listed order: designer, components, toolbar and edit helpers,
// then the flow helpers, then one script per workflow node kind (task, if/end, parallel/end,
// begin, end, swim lane), with flowdesign.js last.
WriteLiteral("        <script type=\"text/javascript\" src=\"/Scripts/designer.js?v=202409161125" +
"\"></script>\r\n        <script type=\'text/javascript\' src=\'/Scripts/vcomponents.js?v=202409161125" +
"\'></script>\r\n        <script src=\"/Scripts/toolbar.js?v=202409161125" +
"\"></script>\r\n        <script src=\"/Scripts/controledit.js?v=202409161125" +
"\"></script>\r\n        <script src=\"/Scripts/flow/flowdlg.js?v=202409161125" +
"\"></script>\r\n        <script src=\"/Scripts/flow/flowcommon.js?v=202409161125" +
"\"></script>\r\n        <script src=\"/Scripts/flow/flowmodifycontrol.js?v=202409161125" +
"\"></script>\r\n             <script src=\"/Scripts/wf/wftask.js?v=202409161125" +
"\"></script>\r\n             <script src=\"/Scripts/wf/wfif.js?v=202409161125" +
"\"></script>\r\n             <script src=\"/Scripts/wf/wfifend.js?v=202409161125" +
"\"></script>\r\n            <script src=\"/Scripts/wf/wfparallel.js?v=202409161125" +
"\"></script>\r\n            <script src=\"/Scripts/wf/wfparallelend.js?v=202409161125" +
"\"></script>\r\n             <script src=\"/Scripts/wf/wfbegin.js?v=202409161125" +
"\"></script>\r\n             <script src=\"/Scripts/wf/wfend.js?v=202409161125" +
"\"></script>\r\n             <script src=\"/Scripts/wf/wfswim.js?v=202409161125" +
"\"></script>\r\n    <script src=\"/Scripts/flow/flowdesign.js?v=202409161125" +
"\"></script>\r\n");
    }
// The #app element is the Vue root: editType 'flow' shows the designer, and editType 'script'
// shows one of the script editors further down. #stencil receives the node palette and #container
// the graph; modify-dlg-or-panel shows each side as a dialog or a fixed panel depending on
// isdialog.
WriteLiteral(@"</head>
<body>
        <div  id=""app"" class=""flow-design-wrap"">
            <div v-show=""editType=='flow'"" class=""flow-design-content"">
                <!--左侧工具栏-->
                <modify-dlg-or-panel :panel-title=""nodeMenuTitle"" class=""modify_dlg"" :cus-panel-styles=""nodeMenuStyle"" :dialog-show=""nodeMenuDialogShow""  v-on:dlgclose=""doNodeMenuDialogClose"" :isdialog=""isdialog"">
                    <div id=""stencil"" class=""flow-design-left-sider"">

                    </div>
                </modify-dlg-or-panel>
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
   ");
// Every toolbar button calls the same handleClick, which can tell them apart only by their name
// attribute (property, add, toscript, save), so renaming a name attribute changes which action
// runs. The property button is rendered only when isDevicePc is false.
WriteLiteral(@"                                     </div>
                                        <el-button name=""property"" v-on:click=""handleClick"" class=""item-space"" size=""mini"">
                                            属性
                                        </el-button>
                                    </el-tooltip>
                                    <el-tooltip placement=""bottom"">
                                        <div slot=""content"">
                                            <span>添加后续节点(Cmd + Q)</span>
                                        </div>
                                        <el-button name=""add"" v-on:click=""handleClick"" class=""item-space"" size=""mini"">
                                            添加
                                        </el-button>
                                    </el-tooltip>

                                        <el-tooltip placement=""bottom"" v-if=""flowType=='cf'"">
                                        <div slot=""content"">
                                            <span>将码流转换为代码(Cmd + T)</span>
                                        </div>
                                        <el-button name=");
WriteLiteral(@"""toscript"" v-on:click=""handleClick"" class=""item-space"" size=""mini"">
                                            转代码
                                        </el-button>
                                    </el-tooltip>

                                    <el-tooltip placement=""bottom""  v-if=""flowType=='wf'"">
                                        <div slot=""content"">
                                            <span>保存设计结果(Cmd + S)</span>
                                        </div>
                                        <el-button name=""save"" v-on:click=""handleClick"" class=""item-space"" size=""mini"">
                                            保存
                                        </el-button>
                                    </el-tooltip>

                                    <el-dropdown  class=""wf-top-dropdown"" v-on:command=""handleDropdownMenuCommand"">
                                        <span class=""wf-top-dropdown-link"">
                                            更多<i class=""el-icon-arrow-down el-icon--right""></i>
                                        </span>
                  ");
// Dropdown items are dispatched through handleDropdownMenuCommand by their command string; undo
// and redo are disabled while canUndo or canRedo is false.
WriteLiteral(@"                      <el-dropdown-menu slot=""dropdown"">
                                            <el-dropdown-item :disabled=""!canUndo"" command=""undo"">撤销 (Cmd + Z)</el-dropdown-item>
                                            <el-dropdown-item :disabled=""!canRedo"" command=""redo"">重做 (Cmd + Shift + Z)</el-dropdown-item>
                                            <el-dropdown-item command=""delete"">删除选中(delete)</el-dropdown-item>
                                            <el-dropdown-item command=""copy"">复制(Cmd + C)</el-dropdown-item>
                                            <el-dropdown-item command=""cut"">剪切 (Cmd + X)</el-dropdown-item>
                                            <el-dropdown-item command=""paste"">粘贴 (Cmd + V)</el-dropdown-item>
                                            <el-dropdown-item command=""savePNG"">保存PNG(Cmd + S)</el-dropdown-item>
                                            <el-dropdown-item command=""saveSVG"">保存SVG (Cmd + S)</el-dropdown-item>
                                  ");
WriteLiteral(@"          <el-dropdown-item command=""deleteAll"">清空(Cmd + D)</el-dropdown-item>
                                            <el-dropdown-item command=""print"">打印 (Cmd + P)</el-dropdown-item>
                                            <el-dropdown-item command=""toJSON"">导出 (Cmd + P)</el-dropdown-item>
                                        </el-dropdown-menu>
                                    </el-dropdown>
                                </div>
                            </div>
                            <!--流程图画板-->
                            <div id=""container"" class=""x6-graph""></div>
                        </div>
                    <!--右侧工具栏-->
                    <!-- 右侧表单 -->
                    <modify-dlg-or-panel :panel-title=""nodeFormTitle"" class=""modify_dlg"" :cus-panel-styles=""nodeFormStyle"" :dialog-show=""nodeFormDialogShow"" v-on:dlgclose=""doNodeFormDialogClose"" :isdialog=""isdialog"">
                        <flow-node");
// The node form receives the currently selected element through activeElement and can be reached
// as nodeForm. Both script editors bind the same editScriptContent, so whichever one scriptType
// shows edits the same text.
WriteLiteral(@"-form ref=""nodeForm"" :cur-data=""activeElement""></flow-node-form>
                    </modify-dlg-or-panel>
            </div>


            <script-editor  v-show=""editType=='script'&&scriptType=='script'""  id='id_CommonScript'  v-model=""editScriptContent""  class='script-edit zm-form-script-control  script-edit-big'></script-editor>
             <js-editor  v-show=""editType=='script'&&scriptType=='js'""  id='id_CommonScript'  v-model=""editScriptContent""  class='script-edit zm-form-script-control  script-edit-big'></js-editor>

            <div class=""flow_dlg_hide"">
                <com-dialog-win :is-pc=""isDevicePc"" :active=""dialogWin.active""  :active-type=""dialogWin.type"" :win-id=""dialogWin.winId"" v-on:dlgclose=""dialogWinClose""></com-dialog-win>
                <com-dialog-win :is-pc=""isDevicePc"" :active=""subDialogWin.active"" :active-type=""subDialogWin.type"" :win-id=""subDialogWin.winId"" v-on:dlgclose=""subDialogWinClose""></com-dialog-win>
            <com-dialog-win :is-pc=""isDevicePc"" :active=""thirdDialogWin.active"" :active-type=""thirdDialogWin.type"" :win-id=""thirdDialogWin.winId"" v-on:dlgclose=""thirdDialogWinClose""></co");
// Three independent dialog slots, each with its own state object (dialogWin, subDialogWin,
// thirdDialogWin) and close handler, so up to three dialogs can be open at once without sharing
// active, type or winId.
WriteLiteral(@"m-dialog-win>
        </div>
        </div>
  
</body>
</html>");
        }
        #pragma warning restore 1998
    }
}
