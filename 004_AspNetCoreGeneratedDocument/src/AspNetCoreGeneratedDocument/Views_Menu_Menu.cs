/*
 * Renders the menu management page: a menu tree for the app currently chosen in #appno, a label
 * showing the selected node, and buttons that navigate to edit, batch-add, move, export and price
 * pages. On mount, the Vue component fetches getDataTreeAll for that appno. It stores the returned
 * children both in ctrTrees, for the el-tree, and in the global ctrTreesData. Clicking a node
 * writes its id and label into the global curMenu, and every selection-based handler reads that
 * through getCurId. Most handlers only build a query string and set location.href. doDelete
 * instead calls zmutil.deleteData and reloads the page.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Menu/Menu.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Menu_Menu : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Sets the ViewData title and menu key and the layout, registers the Scripts section, and
        /// then writes the body markup. Nothing is awaited.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
 
  ViewData["Title"] = "菜单";
    ViewData["MenuKey"]="Menu";
    Layout = "../Shared/_Manage.cshtml";
    string CultureTag = ViewData["CultureTag"] as string;

  // If pid is missing or empty, it is written into the script's global pid as an empty string.
  string pid = ViewData["pid"] as string;
  List<QuanoTec.Sys.Model.SysMenu> listData = ViewData["listData"] as List<QuanoTec.Sys.Model.SysMenu>;
string sbrMsg=ViewData["sbrMsg"] as string;
            DefineSection("Scripts", async() => {
                // typeKey, curMenu and ctrTreesData are page globals rather than Vue data. They
                // are shared between the plain onclick handlers and the component's mounted and
                // handleNodeClick.
                WriteLiteral("\r\n\r\n\r\n    <style type=\"text/css\">\r\n        .cur-left{\r\n            display:flex;\r\n            flex-direction:row;\r\n        }\r\n        .cur-left-title{\r\n            float:left;\r\n        }\r\n        .cur-select{\r\n            margin-left: 20px;\r\n            margin-top: 20px;\r\n        }\r\n        .cur-select-name{\r\n            margin-left:10px;\r\n        }\r\n        .cur-select-value{\r\n            margin-left:10px;\r\n\r\n        }\r\n        .app-change-select{\r\n            width:150px;\r\n            margin-top: 15px;\r\n            margin-left: 20px;\r\n        }\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n        var typeKey=\"SysMenu\";\r\n        var curMenu={};\r\nvar ctrTreesData = [];\r\n\r\n        var pid =\"");
                Write(string.IsNullOrEmpty(pid)?"":pid);
                // getCurId ignores its argument and returns curMenu["SNO"], which stays undefined
                // until a node is clicked; that is what triggers the "请选择节点" alerts. doEdit sends
                // edtype add, detail or update, with ptype taken from #appno. doAdd passes
                // defaultPid as the parent. doBatchAddChild accepts either no selection (id="") or
                // an id found directly in ctrTreesData, so only first-level nodes pass; choosing a
                // deeper node alerts. In addOrReplaceUrlParams, "Menu.aspx?pid=1&appno=A" becomes
                // "Menu.aspx?pid=1&appno=B", and "Menu.aspx" becomes "Menu.aspx?appno=B".
                WriteLiteral("\";\r\n        var defaultPid=\"00000000000000000000000000000000\";\r\n\r\n        function getCurId(obj) {\r\n            return curMenu[\"SNO\"];\r\n        };\r\n        function doEdit(billId,edtype,pid){\r\n\r\n            location.href=\"MenuEdit.aspx?edtype=\"+edtype+\"&id=\"+billId+\"&pid=\"+pid+\"&ptype=\"+$(\"#appno\").val();\r\n        }\r\n        function doAdd(obj){\r\n             doEdit(\"\",\"add\",defaultPid);\r\n        }\r\n         function doExport(obj){\r\n             location.href=\"MenuExport.aspx?appno=\"+$(\"#appno\").val();\r\n        }\r\n           function doMenuPrice(obj){\r\n             location.href=\"MenuPrice.aspx?appno=\"+$(\"#appno\").val();\r\n        }\r\n        \r\n         function doAddChild(obj) {\r\n              var billId=getCurId(obj);\r\n              if(!billId){\r\n                  alert(\"请选择节点\")\r\n                   return;\r\n              }\r\n              doEdit(\"\",\"add\",billId);\r\n        }\r\n          function doView(obj){\r\n              var billId=getCurId(obj);\r\n              if(!billId){\r\n                  alert(\"请选择节点\")\r\n                  return;\r\n              }\r\n              doEdit(billId,\"detail\",curMenu[\"SNO\"]);\r\n        }\r\n          function doUpdate(obj){\r\n              var billId=getCurId(obj);\r\n               if(!billId){\r\n                  alert(\"请选择节点\")\r\n                   return;\r\n              }\r\n             doEdit(billId,\"update\",curMenu[\"SNO\"]);\r\n        }\r\n\r\n        \r\n       function doBatchAddChild(obj){\r\n              var billId=getCurId(obj);\r\n               if (!billId) {\r\n                   //不选择节点的情况\r\n                   billId = \"\";\r\n               }\r\n               else {\r\n                   var hasFind = false;\r\n                   for (var item of ctrTreesData) { \r\n                       if (item.id == billId) {\r\n                           hasFind = true;\r\n                           break;\r\n                       }\r\n                   }\r\n                   if (!hasFind) {\r\n                        alert(\"批量添加节点需要不选择节点或者选择一级节点\")\r\n                        return;\r\n                   }\r\n               }\r\n              location.href=\"BatchAdd.aspx?id=\"+billId+\"&appno=\"+$(\"#appno\").val();\r\n        }\r\n\r\n        function doMove(obj){\r\n              var billId=getCurId(obj);\r\n               if(!billId){\r\n                  alert(\"请选择节点\")\r\n                   return;\r\n              }\r\n              location.href=\"MenuMove.aspx?id=\"+billId+\"&appno=\"+$(\"#appno\").val();\r\n        }\r\n          function doDelete(obj){\r\n              zmutil.confirm(\"确定要删除当前数据吗？\",function(){\r\n               var billId=getCurId(obj);\r\n               zmutil.deleteData(typeKey,billId,function(obj){\r\n                   location.reload();\r\n               });\r\n              });\r\n          }\r\n\r\n        function doUpdateParent() {\r\n    \r\n        }\r\n\r\n        function doAppChange(obj) {\r\n            var addOrReplaceUrlParams=function(url,key,value){\r\n                var ary=url.split(\"?\");\r\n                var isfind=false;\r\n                var addtag=\"?\";\r\n                if(ary.length>1){\r\n                    addtag=\"&\";\r\n                    var paramAry=ary[1].split(\"&\")\r\n                    var newAry=[];\r\n                    var itemIndex ;\r\n                    for(itemIndex in paramAry){\r\n                        var item=paramAry[itemIndex];\r\n                            if(item.indexOf(key+\"=\")>-1||item.indexOf(key+\" \")>-1)\r\n                            {\r\n                                isfind=true;\r\n                                item=key+\"=\"+value;\r\n                            }\r\n                            newAry.push(item);\r\n                    }\r\n                    ary[1]=newAry.join(\"&\");\r\n                }\r\n                var newurl=ary.join(\"?\");\r\n                if(!isfind){\r\n                    newurl=newurl+addtag+key+\"=\"+value;\r\n                }\r\n                return newurl;\r\n            };\r\n           var hrefurl= addOrReplaceUrlParams(window.location.href,\"appno\",obj.value);\r\n           window.location.href = hrefurl;\r\n       }\r\n       \r\n\r\n        ManageVue({\r\n  data() {\r\n       return {\r\n           ctrTrees:[],\r\n                        highlightCurrent: true,\r\n                        defaultProps: {\r\n                            children: 'children',\r\n                            label: 'label'\r\n                        }\r\n                    }\r\n  },\r\nmounted(){ \r\n    var that = this;\r\n    zmutil.getJson(typeKey, \"getDataTreeAll\", { AppNO:$(\"#appno\").val()},  function (obj) {\r\n              \r\n                 console.log(obj);\r\n                 ctrTreesData=obj.children;\r\n\t\t\t\tthat.ctrTrees=obj.children;\r\n\r\n            });\r\n},\r\nmethods: {\r\n        handleNodeClick(data) {\r\n                        var that = this;\r\n                        console.log(data);\r\n                   curMenu[\"SNO\"]=data.id;\r\n                  curMenu[\"Name\"]=data.label;\r\n                  console.log(curMenu);\r\n                  $(\".cur-select-value\").text(curMenu[\"Name\"]);\r\n        }\r\n  }\r\n});\r\n    </script>\r\n");
            }
            );
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n        <div class=\"cur-left\">\r\n                    ");
               // Html.Raw writes the ViewData value without encoding, so the string is inserted
               // into the page as markup exactly as stored.
               Write(Html.Raw(ViewData["LbSystemSettingString"]));

            WriteLiteral("\r\n                    <div class=\"cur-select\">\r\n                        <span class=\"cur-select-name\">当前选择：</span>\r\n                        <span class=\"cur-select-value\"></span>\r\n                    </div>\r\n                    </div>\r\n  </el-col>\r\n</el-row>\r\n<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n                     <el-button class=\"btn btn-default  \" onclick=\"doAddChild()\">\r\n                        ");
                   // Each button label comes from Lang.GetString with the page's CultureTag and a
                   // fixed resource key.
                   Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Add_Child_Menu"));

            WriteLiteral("\r\n                    </el-button>\r\n\r\n                    <el-button class=\"btn btn-default  \" onclick=\"doUpdate()\">\r\n                        ");
                   Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Edit_Selected"));

            WriteLiteral("\r\n                    </el-button>\r\n                    <el-button class=\"btn btn-default  \" onclick=\"doDelete()\">\r\n                        ");
                   Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Delete_Selected"));

            // The buttons use plain onclick, not v-on, so they call the global functions with no
            // argument, and obj is undefined inside each handler. The el-tree's node-key="id"
            // matches the id that handleNodeClick stores in curMenu.
            WriteLiteral("\r\n                    </el-button>\r\n                        <el-button  class=\"btn btn-primary \" onclick=\"doAdd()\">\r\n                        添加顶层菜单\r\n                        </el-button>\r\n                         <el-button  class=\"btn btn-primary \" onclick=\"doMove()\">\r\n                            移动菜单\r\n                        </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">  \r\n    <div  class=\"ibox-content form-horizontal\">\r\n        <div class=\"st_tree\">\r\n            <el-tree :data=\"ctrTrees\"   :props=\"defaultProps\" ref=\"ctrtree\" \r\n            :highlight-current=\"highlightCurrent\" \r\n            v-on:node-click=\"handleNodeClick\" node-key=\"id\" ></el-tree>\r\n        </div>\r\n\r\n</div>\r\n\r\n</div>\r\n<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n                    <el-button class=\"btn btn-default  \" onclick=\"doBatchAddChild()\">\r\n                        批量添加\r\n                    </el-button>\r\n  ");
            // The bottom button group continues here. Export and price both navigate with appno
            // read from #appno at click time, so they follow the currently selected app.
            WriteLiteral("                   <el-button class=\"btn btn-default  \" onclick=\"doExport()\">\r\n                        导出\r\n                    </el-button>\r\n                    <el-button class=\"btn btn-default  \" onclick=\"doMenuPrice()\">\r\n                        报价/成本\r\n                    </el-button>\r\n\r\n     </el-col>\r\n</el-row>");
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
