/*
 * Renders a popup picker that lists page components in a tree grouped by app name and returns the
 * chosen one to the parent window. ExecuteAsync sets the title and layout, writes a Scripts
 * section, then writes a tree bound to allCtrsTreeData. In the section, popupID, level and
 * viewCodeType are written through JsValue and appNo as a raw string; a Vue app stored on
 * sres.myVue then fetches the controls on mount, builds the tree and records the clicked node.
 * window.saveIsOk is the parent window's entry point: it returns the selection only when a leaf
 * with a pagePath is chosen.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/FreePage/AllControlsSelect.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_FreePage_AllControlsSelect : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line (1,1)-(16,1) "/Views/FreePage/AllControlsSelect.cshtml"
 

    // The title reads "component selection"; these entries and Layout are set before the body so
    // the layout can read them.
    ViewData["Title"] = "组件选择";
    ViewData["MenuKey"] = "CustomFonts";
    Layout = "../Shared/_Manage.cshtml";
     
    string cultureTag = ViewData["CultureTag"] as string;


#line default
#line hidden
#nullable disable

#nullable restore
#line (18,3)-(160,1) "/Views/FreePage/AllControlsSelect.cshtml"
// The delegate is stored under "Scripts" and runs when the layout renders that section.
DefineSection("Scripts",async() => {
#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\r\n    <script type=\"text/javascript\">\r\n        var popupID=");
#nullable restore
#line (21,21)-(21,36) "/Views/FreePage/AllControlsSelect.cshtml"
              // A number is written bare, other values as JSON strings; a null or zero popupID
              // makes isInIframe false, so the frame is not hidden and the parent is not notified.
              Write(JsValue(ViewData["popupID"]));

#line default
#line hidden
#nullable disable
            WriteLiteral(";\r\n        var level=");
#nullable restore
#line (22,19)-(22,30) "/Views/FreePage/AllControlsSelect.cshtml"
             Write(JsValue(ViewData["level"]));

#line default
#line hidden
#nullable disable
            WriteLiteral(";\r\n        var viewCodeType=");
#nullable restore
#line (23,27)-(23,42) "/Views/FreePage/AllControlsSelect.cshtml"
                    // viewCodeType is sent to the server's getAllControls call to choose which
                    // controls are listed.
                    Write(JsValue(ViewData["viewCodeType"]));

#line default
#line hidden
#nullable disable
            WriteLiteral(";\r\n        var appNo=\"");
#nullable restore
#line (24,20)-(24,30) "/Views/FreePage/AllControlsSelect.cshtml"
             // appNo goes into the quoted string with HTML encoding only; an empty value turns off
             // the app filter in the script.
             Write(ViewData["appNo"]);

#line default
#line hidden
#nullable disable
            // mounted calls initControls first, then hides the frame and signals frameReady when
            // inside an iframe. curSelectDataParams turns each param into "name  note paramType"
            // and joins them with commas, giving "" when there are no params.
            WriteLiteral("\";\r\n        \r\n        function isInIframe(){\r\n            return (1*popupID)>0;\r\n        }\r\n        var sres={};\r\n    \r\nsres.myVue = ManageVue({\r\n  data() {\r\n       return {\r\n          popupID:popupID,\r\n          viewCodeType:viewCodeType,\r\n          appNo:appNo,\r\n          level:level,\r\n          curSelectData:{},\r\n          allCtrsTreeData:[],\r\n          defaultProps: {\r\n            children: 'children',\r\n            label: 'label'\r\n        }\r\n       };\r\n  },\r\nmounted(){ \r\n    var that = this;\r\n            that.initControls();\r\n            if(isInIframe())\r\n            {\r\n                //隐藏框架的上 左 下\r\n                that.hideFrameDiv();\r\n                window.parent.frameReady(popupID, window);\r\n            }\r\n},\r\n computed: {\r\n        curSelectDataParams() {\r\n            var that = this;\r\n         if (that.curSelectData.params && that.curSelectData.params.length > 0) { \r\n             var list = [];\r\n             for (var p of that.curSelectData.params) { \r\n                 list.push(p.name+\"  \"+p.note+\" ");
            // initControls fetches every control and builds a fresh list before it assigns the
            // tree, so the tree changes only once per fetch; findParentByAppName scans the
            // top-level groups in order for a matching value.
            WriteLiteral("\"+p.paramType);\r\n\r\n             }\r\n             return list.join();\r\n         }\r\n         return \"\";\r\n        }\r\n },\r\n    methods: {\r\n          initControls: function() { \r\n                 var that = this;\r\n                zmutil.getJson(\"SysFreePage\", \"getAllControls\", { viewCodeType: that.viewCodeType }, function(retData) {\r\n\r\n                    console.log(\"getAllControls\");\r\n                    console.log(retData);\r\n                                //转换为treedata\r\n                        var allCtrsTreeData=[]\r\n\r\n                    var findParentByAppName = function(appName) {\r\n                        for (var item of allCtrsTreeData) {\r\n\r\n                            if (item.value == appName) {\r\n                                return item;\r\n                            }\r\n                        }\r\n\r\n                        return null;\r\n                    };\r\n\r\n                        for (var ttype of retData) {\r\n                            if ((that.appNo) && that.appNo != ttype.appNo) {\r\n          ");
            // Items with a non-matching appNo are skipped when appNo is set. Each kept item is
            // changed in place to become a leaf (value = pagePath, label = pagePath plus title,
            // empty children) under one group per appName, so two items with appName "X" share a
            // single "X" node.
            WriteLiteral("                      //指定了appNo但是不等于appNo\r\n                                continue\r\n                            }\r\n                            var newType = findParentByAppName(ttype.appName);\r\n                            if (!newType) {\r\n                                 newType = {\r\n                                    value: ttype.appName,\r\n                                    label: ttype.appName,\r\n                                    children: []\r\n                                };\r\n                                allCtrsTreeData.push(newType);\r\n                            }\r\n                           \r\n                            ttype.value = ttype.pagePath;\r\n                            ttype.label = ttype.pagePath+\" \"+ttype.title;\r\n                            ttype.children = [];\r\n                            newType.children.push(ttype);\r\n                        }\r\n                    that.allCtrsTreeData = allCtrsTreeData;\r\n\r\n                });\r\n            \r\n            },\r\n        checkSave: functi");
            // handleNodeClick ignores group nodes, which have no pagePath, so only leaves become
            // curSelectData. A save without a selected leaf shows a "no component selected"
            // message and returns false; otherwise {result:"ok", data:curSelectData} goes to the
            // parent.
            WriteLiteral("on() {\r\n            var that = this;\r\n            if (!that.curSelectData.pagePath) { \r\n                 that.$message(\"没有选中的组件！\");\r\n                return false;\r\n            }\r\n            return true;\r\n        },\r\n        handleNodeClick(fun) {\r\n            var that = this;\r\n            console.log(fun);\r\n            if (fun.pagePath) {\r\n                that.curSelectData = fun;\r\n            }\r\n        },\r\n        saveIsOkInner: function() {\r\n            var that = this;\r\n            if (that.checkSave()) {\r\n                var citem = {\r\n                    result: \"ok\",\r\n                    data: that.curSelectData,\r\n                };\r\n                window.parent.frameReturnData(popupID, citem);\r\n                return true;\r\n            }\r\n            return false;\r\n        }\r\n    }\r\n});\r\n\r\n\r\n  window.saveIsOk = function () {\r\n      return sres.myVue.saveIsOkInner();\r\n       };\r\n</script>\r\n<style type=\"text/css\">\r\n    .icons_container{\r\n          display:flex;\r\n            flex-direction:row;\r\n      ");
            // Continues the style block; on the device_mobi layout the selection row stacks
            // vertically instead of horizontally.
            WriteLiteral("      flex-wrap:wrap;\r\n    }\r\n    .cur_select_fun{\r\n        display:flex;\r\n        flex-direction:row;\r\n    }\r\n    .device_mobi  .cur_select_fun{\r\n        flex-direction:column;\r\n    }\r\n\r\n    .cur_select_fun_right{\r\n         display:flex;\r\n        flex-direction:column;\r\n    }\r\n\r\n</style>\r\n");
        }
        );
#nullable restore
#line (160,4)-(160,11) "/Views/FreePage/AllControlsSelect.cshtml"
          
#line default
#line hidden
#nullable disable
#nullable restore
#line (161,1)-(177,1) "/Views/FreePage/AllControlsSelect.cshtml"

#line default
#line hidden
#nullable disable
            // The tree uses the "children" and "label" keys from defaultProps, and each click
            // passes the clicked node's data object to handleNodeClick.
            WriteLiteral("\r\n\r\n\r\n<div class=\"zm-form-wrapper\">\r\n    <div class=\"cur_select_fun\">\r\n        <div class=\"cur_select_fun_left\">\r\n            当前选择：\r\n        </div>\r\n        <div class=\"cur_select_fun_right\">\r\n            <span class=\"cur_fun_title\">{{curSelectData.label}}</span>\r\n        </div>\r\n    </div>\r\n        <el-tree :data=\"allCtrsTreeData\" :props=\"defaultProps\" v-on:node-click=\"handleNodeClick\"></el-tree>\r\n</div>\r\n    \r\n");
        }
        #pragma warning restore 1998

        #line default
        #line hidden
        #nullable disable

        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        /// <summary>
        /// Used by JsValue to serialize non-numeric values, so it must be injected before the page
        /// runs.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; } = default!;

        /// <summary>
        /// Works like the converter in the data source editor: invariant-culture text that parses
        /// as a double is written bare, and anything else, including an empty string for null, is
        /// written as a JSON string.
        /// </summary>
        private global::Microsoft.AspNetCore.Html.IHtmlContent JsValue(object value)
        {
            string text = global::System.Convert.ToString(value, global::System.Globalization.CultureInfo.InvariantCulture);
            if (double.TryParse(text, global::System.Globalization.NumberStyles.Float, global::System.Globalization.CultureInfo.InvariantCulture, out _))
            {
                return new global::Microsoft.AspNetCore.Html.HtmlString(text);
            }
            return Json.Serialize(text ?? string.Empty);
        }
    }
}
#pragma warning restore 1591
