/*
 * Renders the menu tree management page. ExecuteAsync sets the title, menu key and layout, reads
 * the culture tag and pid from ViewData, registers a Scripts section with styles, plain JavaScript
 * page functions and a Vue component, then writes a selection header, the toolbar buttons, the
 * tree and a second button row. On mount the component fetches the whole tree for the app chosen
 * in the #appno element and keeps the top-level children both in the component and in the global
 * ctrTreesData. A node click stores its id and label in the global curMenu, which the toolbar
 * functions read to pick the record to edit, move, delete or add under.
 */
#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    #line 1 "..\..\Areas\SysSetting\Views\SysMenus\Menu\Menu.cshtml"

#line default
#line hidden
    #line 2 "..\..\Areas\SysSetting\Views\SysMenus\Menu\Menu.cshtml"

#line default
#line hidden
    #line 3 "..\..\Areas\SysSetting\Views\SysMenus\Menu\Menu.cshtml"

#line default
#line hidden
    #line 4 "..\..\Areas\SysSetting\Views\SysMenus\Menu\Menu.cshtml"
using System.Web;

#line default
#line hidden

    #line 6 "..\..\Areas\SysSetting\Views\SysMenus\Menu\Menu.cshtml"
using global::QuanoTec.Sys.Resources;

#line default
#line hidden

#line 7 "..\..\Areas\SysSetting\Views\SysMenus\Menu\Menu.cshtml"
using global::QuanoTec.Toolkit;

#line default
#line hidden

    /// <summary>
    /// Menu/Menu
    /// </summary>
    public class Menu_Menu : RazorViewBase<dynamic> {
        /// <summary>
        /// All ViewData reads and page settings happen before the Scripts section is registered and
        /// the body is written.
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteAsync() {
            #line 4 "..\..\Areas\SysSetting\Views\SysMenus\Menu\Menu.cshtml"
 
    ViewData["Title"]="菜单";
	ViewData["MenuKey"]="Menu";
    Layout = "../Shared/_Manage.cshtml";

            #line default
            #line hidden

            #line 12 "..\..\Areas\SysSetting\Views\SysMenus\Menu\Menu.cshtml"
// by is the culture tag for the three localized toolbar labels; the other button texts are fixed.
var by = ViewData["CultureTag"] as string;
string pid = ViewData["pid"] as string;
var listData = ViewData["listData"];
var sbrMsg = ViewData["sbrMsg"];

            #line default
            #line hidden

            // The callback writes a style block and then one script that declares the globals
            // typeKey, curMenu and ctrTreesData before the functions and the Vue component that
            // share them.
            DefineSection("Scripts", async() => {
WriteLiteral(@"


    <style type=""text/css"">
        .cur-left{
            display:flex;
            flex-direction:row;
        }
        .cur-left-title{
            float:left;
        }
        .cur-select{
            margin-left: 20px;
            margin-top: 20px;
        }
        .cur-select-name{
            margin-left:10px;
        }
        .cur-select-value{
            margin-left:10px;

        }
        .app-change-select{
            width:150px;
            margin-top: 15px;
            margin-left: 20px;
        }
    </style>
    <script type=""text/javascript"">
        var typeKey=""SysMenu"";
        var curMenu={};
var ctrTreesData = [];

        var pid =""");

            #line 62 "..\..\Areas\SysSetting\Views\SysMenus\Menu\Menu.cshtml"
            // pid is placed inside a JavaScript double-quoted string, so a null or empty value
            // becomes an empty string.
            Write(string.IsNullOrEmpty(pid) ? "" : pid);

            #line default
            #line hidden
// doEdit builds the MenuEdit link from an id, an edtype of add, detail or update, a parent id and
// the current #appno value. doAdd passes defaultPid as the parent, while doAddChild, doView,
// doUpdate and doMove alert and stop when curMenu holds no id. doAppChange replaces or appends the
// appno query parameter and reloads: for "Menu.aspx?pid=1" and value 2 it yields
// "Menu.aspx?pid=1&appno=2", and for "Menu.aspx?appno=1" it yields "Menu.aspx?appno=2". doDelete
// asks for confirmation before deleting and reloads the page after the delete call returns.
WriteLiteral("\";\r\n        var defaultPid=\"00000000000000000000000000000000\";\r\n\r\n        functio" +
"n getCurId(obj) {\r\n            return curMenu[\"SNO\"];\r\n        };\r\n        function doEd" +
"it(billId,edtype,pid){\r\n\r\n            location.href=\"MenuEdit.aspx?edtype=\"+edtype+\"&id=\"" +
"+billId+\"&pid=\"+pid+\"&ptype=\"+$(\"#appno\").val();\r\n        }\r\n        function doAdd(obj){" +
"\r\n             doEdit(\"\",\"add\",defaultPid);\r\n        }\r\n         function doExport(obj" +
"){\r\n             location.href=\"MenuExport.aspx?appno=\"+$(\"#appno\").val();\r\n        }\r\n  " +
"         function doMenuPrice(obj){\r\n             location.href=\"MenuPrice.aspx?appno=\"+$(\"" +
"#appno\").val();\r\n        }\r\n        \r\n         function doAddChild(obj) {\r\n              v" +
"ar billId=getCurId(obj);\r\n              if(!billId){\r\n                  alert(\"请选择节点\")" +
"\r\n                   return;\r\n              }\r\n              doEdit(\"\",\"add\",billId);" +
"\r\n        }\r\n          function doView(obj){\r\n              var billId=getCurId(obj);\r\n" +
"              if(!billId){\r\n                  alert(\"请选择节点\")\r\n                   return" +
";\r\n              }\r\n              doEdit(billId,\"detail\",curMenu[\"SNO\"]);\r\n        }\r\n  " +
"        function doUpdate(obj){\r\n              var billId=getCurId(obj);\r\n               i" +
"f(!billId){\r\n                  alert(\"请选择节点\")\r\n                   return;\r\n              " +
"}\r\n             doEdit(billId,\"update\",curMenu[\"SNO\"]);\r\n        }\r\n\r\n        \r\n       func" +
"tion doBatchAddChild(obj){\r\n              var billId=getCurId(obj);\r\n               if (!bi" +
"llId) {\r\n                   //不选择节点的情况\r\n                   billId = \"\";\r\n               }" +
"\r\n               else {\r\n                   var hasFind = false;\r\n                   for" +
" (var item of ctrTreesData) { \r\n                       if (item.id == billId) {\r\n           " +
"                hasFind = true;\r\n                           break;\r\n                       }" +
"\r\n                   }\r\n                   if (!hasFind) {\r\n                        alert(" +
"\"批量添加节点需要不选择节点或者选择一级节点\")\r\n                        return;\r\n                  " +
" }\r\n               }\r\n              location.href=\"BatchAdd.aspx?id=\"+billId+\"&appno=\"+$(\"" +
"#appno\").val();\r\n        }\r\n\r\n        function doMove(obj){\r\n              var billId=g" +
"etCurId(obj);\r\n               if(!billId){\r\n                  alert(\"请选择节点\")\r\n                   return;\r\n            " +
"  }\r\n              location.href=\"MenuMove.aspx?id=\"+billId+\"&appno=\"+$(\"#appno\").val();\r\n  " +
"      }\r\n          function doDelete(obj){\r\n              zmutil.confirm(\"确定要删除当前数" +
"据吗？\",function(){\r\n               var billId=getCurId(obj);\r\n               zmutil.deleteDa" +
"ta(typeKey,billId,function(obj){\r\n                   location.reload();\r\n               });\r" +
"\n              });\r\n          }\r\n\r\n        function doUpdateParent() {\r\n    \r\n        }" +
"\r\n\r\n        function doAppChange(obj) {\r\n            var addOrReplaceUrlParams=function(url" +
",key,value){\r\n                var ary=url.split(\"?\");\r\n                var isfind=false;\r" +
"\n                var addtag=\"?\";\r\n                if(ary.length>1){\r\n                 " +
"   addtag=\"&\";\r\n                    var paramAry=ary[1].split(\"&\")\r\n                    var " +
"newAry=[];\r\n                    var itemIndex ;\r\n                    for(itemIndex in paramAry" +
"){\r\n                        var item=paramAry[itemIndex];\r\n                            if(" +
"item.indexOf(key+\"=\")>-1||item.indexOf(key+\" \")>-1)\r\n                            {\r\n  " +
"                              isfind=true;\r\n                                item=key+\"=\"+valu" +
"e;\r\n                            }\r\n                            newAry.push(item);\r\n        " +
"            }\r\n                    ary[1]=newAry.join(\"&\");\r\n                }\r\n              " +
"  var newurl=ary.join(\"?\");\r\n                if(!isfind){\r\n                    newurl=newurl" +
"+addtag+key+\"=\"+value;\r\n                }\r\n                return newurl;\r\n            };\r" +
"\n           var hrefurl= addOrReplaceUrlParams(window.location.href,\"appno\",obj.value);\r\n     " +
"      window.location.href = hrefurl;\r\n       }\r\n       \r\n\r\n        ManageVue({\r\n  data() " +
"{\r\n       return {\r\n           ctrTrees:[],\r\n                        highlightCurrent: tru" +
"e,\r\n                        defaultProps: {\r\n                            children: \'children" +
"\',\r\n                            label: \'label\'\r\n                        }\r\n                 " +
"   }\r\n  },\r\nmounted(){ \r\n    var that = this;\r\n    zmutil.getJson(typeKey, \"getDataTreeAll\"," +
" { AppNO:$(\"#appno\").val()},  function (obj) {\r\n              \r\n                 console.lo" +
"g(obj);\r\n                 ctrTreesData=obj.children;\r\n\t\t\t\tthat.ctrTrees=obj.children;\r\n\r\n    " +
"        });\r\n},\r\nmethods: {\r\n        handleNodeClick(data) {\r\n                        var th" +
"at = this;\r\n                        console.log(data);\r\n                   curMenu[\"SNO\"]=dat" +
"a.id;\r\n                  curMenu[\"Name\"]=data.label;\r\n                  console.log(curMenu);\r" +
"\n                  $(\".cur-select-value\").text(curMenu[\"Name\"]);\r\n        }\r\n  }\r\n});\r\n    <" +
"/script>\r\n");

            }
            );
WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n        <div class=\"cur-left\">\r\n                " +
"    ");

            #line 193 "..\..\Areas\SysSetting\Views\SysMenus\Menu\Menu.cshtml"
               // LbSystemSettingString is written as raw markup without encoding, so it must
               // already hold finished HTML.
               Write(Html.Raw(ViewData["LbSystemSettingString"]));

            #line default
            #line hidden
// The cur-select-value span starts empty; handleNodeClick fills it with the label of the clicked
// node, so it always shows the last selection.
WriteLiteral("\r\n                    <div class=\"cur-select\">\r\n                        <span class=" +
"\"cur-select-name\">当前选择：</span>\r\n                        <span class=\"cur-select-valu" +
"e\"></span>\r\n                    </div>\r\n                    </div>\r\n  </el-col>\r\n</el-row>" +
"\r\n<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-" +
"list-right\">\r\n                     <el-button class=\"btn btn-default  \" onclick=\"doAddChild()" +
"\">\r\n                        ");

            #line 202 "..\..\Areas\SysSetting\Views\SysMenus\Menu\Menu.cshtml"
                    // Add child, edit and delete all act on the node stored in curMenu, so a node
                    // must be clicked first; add child and edit alert when nothing is selected.
                    Write(Lang.GetString(by,"_Add_Child_Menu"));

            #line default
            #line hidden
WriteLiteral("\r\n                    </el-button>\r\n\r\n                    <el-button class=\"btn b" +
"tn-default  \" onclick=\"doUpdate()\">\r\n                        ");

            #line 205 "..\..\Areas\SysSetting\Views\SysMenus\Menu\Menu.cshtml"
                    Write(Lang.GetString(by,"_Edit_Selected"));

            #line default
            #line hidden
WriteLiteral("\r\n                    </el-button>\r\n                    <el-button class=\"btn b" +
"tn-default  \" onclick=\"doDelete()\">\r\n                        ");

            #line 207 "..\..\Areas\SysSetting\Views\SysMenus\Menu\Menu.cshtml"
                    Write(Lang.GetString(by,"_Delete_Selected"));

            #line default
            #line hidden
// The top-level add button needs no selection, but move does. The tree uses id as node-key. Each
// node click replaces curMenu's SNO and Name with the node's id and label, and getDataTreeAll,
// called on mount with the #appno value as AppNO, supplies the children it shows.
WriteLiteral(@"
                    </el-button>
                        <el-button  class=""btn btn-primary "" onclick=""doAdd()"">
                        添加顶层菜单
                        </el-button>
                         <el-button  class=""btn btn-primary "" onclick=""doMove()"">
                            移动菜单
                        </el-button>
                   </el-button-group>
  </el-col>
</el-row>
<div class=""row wrapper wrapper-content"">  
    <div  class=""ibox-content form-horizontal"">
        <div class=""st_tree"">
            <el-tree :data=""ctrTrees""   :props=""defaultProps"" ref=""ctrtree"" 
            :highlight-current=""highlightCurrent"" 
            v-on:node-click=""handleNodeClick"" node-key=""id"" ></el-tree>
        </div>

</div>

</div>
<el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">
                    <el-button class=""btn btn-default  "" onclick=""doBatchAddChild()"">
    ");
// Batch add accepts either no selection, which sends an empty id, or a node found in ctrTreesData.
// Because ctrTreesData holds only the top-level children from the tree load, a deeper node is
// refused with an alert. Export and the price/cost page pass only the #appno value.
WriteLiteral(@"                    批量添加
                    </el-button>
                    <el-button class=""btn btn-default  "" onclick=""doExport()"">
                        导出
                    </el-button>
                    <el-button class=""btn btn-default  "" onclick=""doMenuPrice()"">
                        报价/成本
                    </el-button>

     </el-col>
</el-row>");

        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
