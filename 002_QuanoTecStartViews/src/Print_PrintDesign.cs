/*
 * Renders a standalone HTML document for the print-layout designer, so no shared layout is used.
 * It passes the layout id, paper pick lists, the current global configuration and the save-init
 * flag into inline JavaScript. The designer scripts then load as either one bundle or separate
 * files, depending on `UseMergeLink`. The body is a Vue template whose bindings are resolved by
 * the instance mounted on `#approot`. `afterInitByData` optionally posts the registered controls
 * and the parsed design cells back to the server after a layout loads.
 */
namespace QuanoTec.StartViews
{
using System;
using System.Threading.Tasks;
using QuanoTec.Sys;


using System.Linq.Expressions;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
using ZmUtil=QuanoTec.Sys.Resources.Lang;
public class Print_PrintDesign : RazorViewBase<object>
{
public override async Task ExecuteAsync()
{
// A null `Layout` makes this view emit the whole page, from doctype to closing html tag.
Layout=null;
var cultureTag=ViewData["CultureTag"] as string;
var id=ViewData["id"] as string;
var configCurGlobal=ViewData["configCurGlobal"];
var configCurGlobalJson=ViewData["configCurGlobalJson"] as string;
// `bool.ToString()` yields `"True"` or `"False"`, and lowering it gives `"true"` or `"false"`.
// Those are valid JavaScript literals, which is why the value can be written unquoted into
// `getIsSaveInitConfig`.
var isSave= QuanoTec.Sys.Global.AppEnvironment.IsSaveInitConfig.ToString().ToLower();
WriteLiteral(@"<!DOCTYPE html>
<html lang=""en"">
<head>
    <meta charset=""utf-8"" />
    <meta http-equiv=""X-UA-Compatible"" content=""IE=edge"" />
    <title>打印设计器</title>
    <meta name=""viewport"" content=""width=device-width,minimum-scale=1.0,maximum-scale=1.0,user-scalable=no"" />
    <link href=""/zmfont/zmfont.css"" rel=""stylesheet"" type=""text/css"" />
    <link rel=""stylesheet"" href=""/element-ui/lib/theme-chalk/index-src.css?v=");
// The same literal serves as the `v` query value on every asset URL below and as `SYSTEM.version`.
// Changing it means changing each occurrence.
WriteLiteral("202501291277");
WriteLiteral("\">\r\n    <script src=\"/js/jquery.js?v=");
WriteLiteral("202501291277");
WriteLiteral("\"></script>\r\n    <script type=\'text/javascript\' src=\'/js/jquery-ext.js?v=");
WriteLiteral("202501291277");
WriteLiteral("\'></script>\r\n    <script type=\'text/javascript\' src=\'/js/framework.js?v=");
WriteLiteral("202501291277");
WriteLiteral("\'></script>\r\n    <script type=\'text/javascript\' src=\'/js/vue.js?v=");
WriteLiteral("202501291277");
WriteLiteral("\'></script>\r\n    <script src=\"/Scripts/vuex.js?v=");
WriteLiteral("202501291277");
// The layout id is written inside double quotes as a JavaScript string for the designer scripts to
// read.
WriteLiteral("\"></script>\r\n    <script src=\"/element-ui/lib/index.js\"></script>\r\n    <script>\r\n        window.printId = \"");
Write(id);
WriteLiteral("\";\r\n        window.paperTypeList= ");
// `Html.Raw` skips encoding, so `GetDataValueLabelList` must return text that is already a valid
// JavaScript expression.
Write(Html.Raw(Html.GetDataValueLabelList(QuanoTec.Util.PickListUtil.PRT_PaperType)));
WriteLiteral(";\r\n        window.paperOrientationList = ");
Write(Html.Raw(Html.GetDataValueLabelList(QuanoTec.Util.PickListUtil.PRT_PaperOrientation)));
// These globals start as empty objects so that later scripts can attach to them.
// `Comm.RegisterModelList` must be filled before `afterInitByData` runs, because that function
// iterates it.
WriteLiteral(";\r\n        window.disableAppFramework = true;\r\n        Util = {};\r\n        Util.top = window;\r\n        Root = {};\r\n        webctr = {};\r\n        _global = {};\r\n        Comm = {};\r\n        _temporary = {};    //临时数据\r\n        _props = {};\r\n        function getCurGlobalConfig() {\r\n            var cfg = ");
// Raw output again: `configCurGlobalJson` must already be JSON/JavaScript, or this inline script
// block fails to parse.
Write(Html.Raw(configCurGlobalJson));
WriteLiteral(";\r\n            return cfg;\r\n        }\r\n              function getIsSaveInitConfig() {\r\n              return ");
Write(isSave);
// When the save flag is true, each registered model contributes its tag, name, rank and the source
// text of its `getCurConfig` function (via `toString`). `obj.DesignConfig` must be a JSON string,
// because `JSON.parse` throws on anything else. The combined data is posted to
// `CodeTask`/`saveInitScript` under the layout name with `ctype` `print`. When the flag is false,
// nothing is sent.
WriteLiteral(@";
          }

      function afterInitByData(obj,vueObj) {
            if(getIsSaveInitConfig()){
                 var hashData={};
                 var nodeList=[];
                 Comm.RegisterModelList.forEach(function (item) {
                       console.log(item);
                     var hashNode={
                             tag:item.tag,
                             name: item.name,
                             rankId: item.rankId,
                             curConfig:item.getCurConfig.toString()
                     };
                     nodeList.push(hashNode);
                 });
                 hashData[""nodeList""]=nodeList;
                 var cells = JSON.parse(obj.DesignConfig);
                 hashData[""cells""]=cells;
                 console.log(hashData);
                         zmutil.postJson(""CodeTask"", ""saveInitScript"", { name: obj.Name,ctype:""print"" },hashData,
                     function (allData) {
                         console.log(allData);
                     });
          }
        }

    </script>

    <script type=""text/javascript"">
     //系统信息与设置
        var SYSTEM = {
            'version': '");
WriteLiteral("202501291277");
// `App` stores the application object both on `SYSTEM.app` and on `window.app` after calling
// `setTocken`. `getApp` returns undefined until `App` has been called.
WriteLiteral(@"'
        };
    function App(appdata) {
        appdata.setTocken();
        appdata.appcommon = appcommon;
        //$('title').text(appdata.appcommon.config.Title);
        //$("".systitle"").text(appdata.appcommon.config.Title);
        SYSTEM.app = appdata;
        window.app = appdata;
    }
    function getApp() {
        return SYSTEM.app;
    }

</script>
    <script src=""../Scripts/zmutil.js?v=");
WriteLiteral("202501291277");
// The utility scripts load after the inline functions are defined. Those functions reference
// `zmutil` and `Comm` only when invoked, so the later loading is not a problem.
WriteLiteral("\"></script>\r\n    <script src=\"/js/apputil.js?v=");
WriteLiteral("202501291277");
WriteLiteral("\"></script>\r\n    <script src=\"/RunTime/AppCommonJs.aspx?r=1&v=");
WriteLiteral("202501291277");
WriteLiteral("\"></script>\r\n    <script type=\"text/javascript\" src=\"/js/util.js?v=");
WriteLiteral("202501291277");
WriteLiteral("\"></script>\r\n    <script type=\"text/javascript\" src=\"/js/print-all.js?v=");
WriteLiteral("202501291277");
WriteLiteral("\"></script>\r\n    <link type=\"text/css\" href=\"/css/jquery-ext.css?v=");
WriteLiteral("202501291277");
WriteLiteral("\" rel=\"stylesheet\" />\r\n    <link type=\'text/css\' rel=\'stylesheet\' href=\'/Style/designer/vcomponents.min.css?v=");
WriteLiteral("202501291277");
WriteLiteral("\' />\r\n    <link type=\"text/css\" href=\"/Style/designer/funcpanel.min.css?v=");
WriteLiteral("202501291277");
WriteLiteral("\" rel=\"stylesheet\" />\r\n    <link type=\"text/css\" href=\"/Style/designer/modifycontrol.min.css?v=");
WriteLiteral("202501291277");
WriteLiteral("\" rel=\"stylesheet\" />\r\n    <link type=\"text/css\" href=\"/Style/designer/rootEdit.min.css?v=");
WriteLiteral("202501291277");
// Styles for draggable elements: absolutely positioned, unselectable boxes whose inner area and
// canvas stretch to the box size.
WriteLiteral(@""" rel=""stylesheet"" />
    <style type=""text/css"">
        .drag_div {
            position: absolute;
            box-sizing: border-box;
            left: 0;
            top: 0;
            user-select: none;
            z-index: 1;
        }

            .drag_div .drag_div_in {
                cursor: move;
                width: 100%;
                height: 100%;
                overflow: hidden;
                background-repeat: no-repeat;
                background-size: 100% 100%;
            }

                .drag_div .drag_div_in canvas {
                    width: 100%;
                    height: 100%;
                }

                .drag_div .drag_div_in p {
                    background-color: #fff;
                    text-align: center;
                    position: absolute;
                    bottom: 0;
                    font-size: 14px;
                    width: 100%;
                }


        .ef-node-form-he");
// Fixed slider width and editor layout. The 60px top margin on `editor_content` leaves room for
// the toolbar above it.
WriteLiteral(@"ader {
            height: 32px;
            color: #666;
            padding: 0 5px 0 8px;
            font-weight: 700;
            font-size: 12px;
            line-height: 32px;
        }
    </style>

    <style type=""text/css"">

        .top-slider {
            width: 300px;
            
            
        }

        .editor {
            height: 100%;
            background-color: #f7f7f7;
        }

            .editor .el-input-number {
                width: 80px;
            }

            .prop-el-slider div.el-slider__runway.show-input {
                margin-right: 120px;
            }

            .prop-el-slider div.el-slider__input {
                width: 110px;
            }
            .editor .editor_content {
                display: flex;
                margin-top:60px;
            }

                .editor .editor_content .context_menu {
                    visibility: hidden;
                    position: absolute;
     ");
// The context menu starts hidden. Its position and visibility come from the `menuStyle` binding in
// the body, and items without the `can` class stay greyed out.
WriteLiteral(@"               z-index: 999;
                    background: #fff;
                    box-shadow: 0 2px 2px rgba(0, 0, 0, 0.1);
                    border: 1px solid #ccc;
                    border-radius: 2px;
                    user-select: none;
                }

                    .editor .editor_content .context_menu li {
                        font-size: 12px;
                        text-align: left;
                        padding: 5px;
                        width: 170px;
                        color: #ccc;
                    }

                        .editor .editor_content .context_menu li.can {
                            color: #333;
                        }

                            .editor .editor_content .context_menu li.can:hover {
                                background-color: #efefef;
                            }

                        .editor .editor_conte");
// `editor_area` height is the viewport minus the same 60px used as the content margin, so the
// scrolling design area fills the rest of the screen.
WriteLiteral(@"nt .context_menu li span {
                            float: right;
                        }

                .editor .editor_content .editor_area {
                    flex: 1;
                    width:100%;
                    overflow: scroll;
                    text-align: center;
                    height: calc(100vh - 60px);
                }

                    .editor .editor_content .editor_area .editor_bg {
                        position: relative;
                        text-align: left;
                        background-color: #fff;
                        width: 300px;
                        height: 400px;
                        margin: 20px auto;
                        background-size: cover;
                    }
                        .editor .editor_content .editor_area .editor_bg .stander_line {
                            position: absolute;
                            border-color: black;
                            list-style: none");
// Dashed guides for margins, header and footer, each positioned through its style binding in the
// template.
WriteLiteral(@";
                        }

                    .editor .editor_content .editor_area .editor_bg .page_head_foot_line {
                        position: absolute;
                        border-top: 1px dashed #ececec;
                        user-select: none;
                        width: 100%;
                        height: 1px;
                    }
                    .editor .editor_content .editor_area .editor_bg .page_left_right_line {
                        position: absolute;
                        border-left: 1px dashed #ececec;
                        user-select: none;
                        width: 1px;
                        height: 100%;
                    }
        .full-line,
        .el-select {
            width: 100%;
        }

            .full-line .el-form-item__content,
            .el-select .el-form-item__content {
                width: calc(80% - 4px);
            }
    </style>
    ");
 // Renders the shared flow-editor partial in place, inside the head, before the designer scripts.
 PartialView(new Shared_FlowEditor()); 
WriteLiteral("\r\n\r\n");
// Chooses between the single `printdesign.js` file and the list of separate designer scripts. A
// script added to only one branch is absent in the other mode.
if(QuanoTec.Sys.Global.AppEnvironment.UseMergeLink) {
WriteLiteral("        <script src=\"/Scripts/printdesign.js?v=");
WriteLiteral("202501291277");
WriteLiteral("\"></script>\r\n");
 }else{
WriteLiteral("    <script type=\"text/javascript\" src=\"/Scripts/designer.js?v=");
WriteLiteral("202501291277");
WriteLiteral("\"></script>\r\n    <script type=\'text/javascript\' src=\'/Scripts/vcomponents.js?v=");
WriteLiteral("202501291277");
WriteLiteral("\'></script>\r\n    <script src=\"/Scripts/controledit.js?v=");
WriteLiteral("202501291277");
WriteLiteral("\"></script>\r\n    <script src=\"/Scripts/flow/flowdlg.js?v=");
WriteLiteral("202501291277");
WriteLiteral("\"></script>\r\n        <script src=\"/Scripts/print/printbar.js?v=");
WriteLiteral("202501291277");
WriteLiteral("\"></script>\r\n        <script src=\"/Scripts/print/printcommon.js?v=");
WriteLiteral("202501291277");
WriteLiteral("\"></script>\r\n    <script src=\"/Scripts/print/printcontrol.js?v=");
WriteLiteral("202501291277");
WriteLiteral("\"></script>\r\n        <script src=\"/Scripts/printdesigner/text.js?v=");
WriteLiteral("202501291277");
WriteLiteral("\"></script>\r\n        <script src=\"/Scripts/printdesigner/image.js?v=");
WriteLiteral("202501291277");
WriteLiteral("\"></script>\r\n        <script src=\"/Scripts/printdesigner/barcode.js?v=");
WriteLiteral("202501291277");
WriteLiteral("\"></script>\r\n    <script src=\"/Scripts/printdesigner/qrcode.js?v=");
WriteLiteral("202501291277");
WriteLiteral("\"></script>\r\n        <script src=\"/Scripts/printdesigner/line.js?v=");
WriteLiteral("202501291277");
WriteLiteral("\"></script>\r\n        <script src=\"/Scripts/printdesigner/rect.js?v=");
WriteLiteral("202501291277");
WriteLiteral(
"\"></script>\r\n        <script src=\"/Scripts/printdesigner/table.js?v=");
WriteLiteral("202501291277");
WriteLiteral("\"></script>\r\n        <script src=\"/Scripts/print/printfun.js?v=");
WriteLiteral("202501291277");
WriteLiteral("\"></script>\r\n        <script src=\"/Scripts/print/printdesign.js?v=");
WriteLiteral("202501291277");
WriteLiteral("\"></script>\r\n");
 }
// Body markup is a Vue template. The left panel hosts the function palette and the right panel
// hosts the property form for `modifyControl`.
WriteLiteral("</head>\r\n<body style=\"font-size:12px;\">\r\n    <div id=\"approot\">\r\n        <div class=\"editor\">\r\n            <div id=\"fkwToolbar\" class=\"fkw_toolbar\">\r\n                <fkw-toolbar></fkw-toolbar>\r\n            </div>\r\n            <div class=\"editor_content\">\r\n                <!--左侧工具栏-->\r\n                <modify-dlg-or-panel :panel-title=\"nodeMenuTitle\" class=\"modify_dlg\" :cus-panel-styles=\"nodeMenuStyle\" :dialog-show=\"leftBox\" v-on:dlgclose=\"doNodeMenuDialogClose\" :isdialog=\"isdialog\">\r\n                    <func-panel ref=\"funcPanel\"></func-panel>\r\n                </modify-dlg-or-panel>\r\n                <div class=\"editor_area\" v-on:click=\"activateLayout\" v-on:contextmenu.prevent=\"handleRightMenu\">\r\n                    <div class=\"editor_bg\" :style=\"pageStyle\" v-on:click=\"areaClick\" >\r\n                        <ul v-if=\"standerLineList.length>0\">\r\n                            <li v-for=\"(items,index) in standerLineList\" :key=\"index\" :style=\"items\" class=\"stander_line\"></li>\r\n");
// Each margin, header or footer guide renders only when its `pageData` value is greater than zero.
// Every control gets the editor component returned by `actualEditors`, keyed by its tag plus
// index.
WriteLiteral(@"                        </ul>

                        <div class=""page_left_right_line"" v-if=""pageData.MarginLeft>0"" :style=""pageMarginLeftStyle""></div>
                        <div class=""page_left_right_line"" v-if=""pageData.MarginRight>0"" :style=""pageMarginRightStyle""></div>


                        <div class=""page_head_foot_line"" v-if=""pageData.MarginTop>0"" :style=""pageMarginTopStyle""></div>
                        <div class=""page_head_foot_line"" v-if=""pageData.MarginBottom>0"" :style=""pageMarginBottomStyle""></div>

                        <div class=""page_head_foot_line"" v-if=""pageData.PageHeader>0"" :style=""pageHeaderStyle""></div>
                        <div class=""page_head_foot_line"" v-if=""pageData.PageFooter>0"" :style=""pageFooterStyle""></div>
                        <component v-for=""(obj,index) in pageData.controls"" :key=""obj.tag+index"" :is=""actualEditors(obj)"" :control=""obj"" :config=""obj"" v-on:update=""dragUpdate""
                                   v-on:activate=");
// Context-menu items show their key and label, and they are enabled only while
// `getActiveLayoutObj` is truthy. The hidden container holds the general dialog and the
// data-source window.
WriteLiteral(@"""activateLayout"" ></component>
                    </div>
                    <div class=""context_menu"" :style=""menuStyle"" v-on:click=""clickContextMenu"">
                        <ul>
                            <li v-for=""(v,k) in menuList"" :class=""{can:getActiveLayoutObj}"" :data-menukey=""k""><span>{{k}}</span>{{v}}</li>
                        </ul>
                    </div>

                </div>
                <!-- 右侧表单 -->
                <modify-dlg-or-panel :panel-title=""nodeFormTitle"" class=""modify_dlg"" :cus-panel-styles=""nodeFormStyle"" :dialog-show=""rightBox"" v-on:dlgclose=""doNodeFormDialogClose"" :isdialog=""isdialog"">
                    <flow-node-form ref=""nodeForm"" :control=""modifyControl""></flow-node-form>
                </modify-dlg-or-panel>
            </div>

            <div class=""flow_dlg_hide"">
                <com-dialog-win :is-pc=""isDevicePc"" :active=""dialogWin.active""  :active-type=""dialogWin.type"" :win-id=""dialogWin.winId"" v-on:dlgclose=""dialogWinClose""></com" +
"-dialog-win> \r\n                  <data-source-win :is-pc=\"isDevicePc\" :active=\"dataSourceWinActive\"></data-source-win> \r\n            </div>\r\n        </div>\r\n    </div>\r\n</body>\r\n</html>");
}
}
}
