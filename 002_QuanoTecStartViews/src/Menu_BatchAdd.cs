/*
 * Renders the page for adding several menu entries at once, either under one parent menu or at the
 * top level, for the app given by appno. ExecuteAsync reads the parent id, appno, the isRoot flag
 * and its label from ViewData, sets the title, menu key and layout, then registers a Scripts
 * section holding a Vue component and writes the form markup. The server values are spliced into
 * the component's data so the browser starts with them. In the browser the user types indented
 * text, presses the parse button to get a tree back from the server, reviews it, and saves the
 * parsed result.
 */
#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    #line 1 "..\..\Areas\SysSetting\Views\SysMenus\Menu\BatchAdd.cshtml"

#line default
#line hidden
    #line 2 "..\..\Areas\SysSetting\Views\SysMenus\Menu\BatchAdd.cshtml"

#line default
#line hidden
    #line 3 "..\..\Areas\SysSetting\Views\SysMenus\Menu\BatchAdd.cshtml"

#line default
#line hidden
    #line 4 "..\..\Areas\SysSetting\Views\SysMenus\Menu\BatchAdd.cshtml"
using System.Web;

#line default
#line hidden

    #line 6 "..\..\Areas\SysSetting\Views\SysMenus\Menu\BatchAdd.cshtml"
using global::QuanoTec.Sys.Resources;

#line default
#line hidden

#line 7 "..\..\Areas\SysSetting\Views\SysMenus\Menu\BatchAdd.cshtml"
using global::QuanoTec.Toolkit;

#line default
#line hidden

    /// <summary>
    /// Menus/BatchAdd
    /// </summary>
    public class Menu_BatchAdd : RazorViewBase<dynamic> {
        /// <summary>
        /// Writes in a fixed order: it reads ViewData and sets page settings first, then registers
        /// the Scripts section through DefineSection, and only then writes the body literals. The
        /// section's callback runs when the section is rendered, but the locals it uses are already
        /// set by then.
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteAsync() {
            #line 4 "..\..\Areas\SysSetting\Views\SysMenus\Menu\BatchAdd.cshtml"
 
            // The string values are read with as, so a missing or non-string entry gives null, and
            // the writes below turn that null into an empty string.
            string id= ViewData["id"] as string;
            string appno= ViewData["appno"] as string;
            // Unlike the strings, isRoot is unboxed with a direct cast, so ViewData must hold an
            // int under this key; a null or another type throws before anything is written.
            int isRoot= (int)ViewData["isRoot"];
            string isRootText = ViewData["isRootText"] as string;
    

            #line 9 "..\..\Areas\SysSetting\Views\SysMenus\Menu\BatchAdd.cshtml"
  
    // These three settings are made before any output, so the shared manage layout and its menu
    // highlighting see them.
    ViewData["Title"]="移动菜单";
	ViewData["MenuKey"]="Menu";
    Layout = "../Shared/_Manage.cshtml";

            #line default
            #line hidden

            #line 15 "..\..\Areas\SysSetting\Views\SysMenus\Menu\BatchAdd.cshtml"
// CultureTag selects the language for the two Lang.GetString lookups in the Name validation
// messages; it is passed on unchanged, null included.
var CultureTag = ViewData["CultureTag"] as string;

            #line default
            #line hidden
WriteLiteral("\r\n");


            // The callback writes the whole Vue setup as literal text, with the server values
            // written between the fragments.
            DefineSection("Scripts", async() => {
WriteLiteral("\r\n\r\n    <script type=\"text/javascript\">\r\n\r\nManageVue({\r\n  data() {\r\n    return {\r\n " +
"        billId:\"");

            #line 23 "..\..\Areas\SysSetting\Views\SysMenus\Menu\BatchAdd.cshtml"
               // billId lands inside a JavaScript double-quoted string, so a null or empty id
               // becomes billId:"", the same empty id the menu tree page sends when no node is
               // selected.
               Write(string.IsNullOrEmpty(id) ? "" : id);

            #line default
            #line hidden
WriteLiteral("\",\r\n         appno:\"");

            #line 24 "..\..\Areas\SysSetting\Views\SysMenus\Menu\BatchAdd.cshtml"
            Write(string.IsNullOrEmpty(appno) ? "" : appno);

            #line default
            #line hidden
WriteLiteral("\",\r\n          isRootText:\"");

            #line 25 "..\..\Areas\SysSetting\Views\SysMenus\Menu\BatchAdd.cshtml"
                  Write(string.IsNullOrEmpty(isRootText) ? "" : isRootText);

            #line default
            #line hidden
WriteLiteral("\",\r\n          isRoot:");

            #line 26 "..\..\Areas\SysSetting\Views\SysMenus\Menu\BatchAdd.cshtml"
             // isRoot is written unquoted, so it becomes a JavaScript number and the markup's
             // v-if="isRoot==0" compares numbers: with 0 the parent select is shown, with any
             // other value it is hidden.
             Write(isRoot);

            #line default
            #line hidden
// parseTrees holds the tree shown in el-tree, allAddHash the keyed map returned by the parse call,
// and allAddList its keys, which become the tree's checked keys. doParse refuses empty text, then
// posts billId, appno, isRoot and addNodeText to batchAddParseText. For example, a response whose
// allAddList is {a:…, b:…} gives allAddList ['a','b'], so both nodes start checked. doSave
// validates the form, alerts and stops while allAddList is empty, then posts allAddHash and
// parseTrees to saveBatchAdd and returns through doCancel. If the response sets removeThree, a
// message lists removeText.
WriteLiteral(",\r\n          addNodeText:\"\",\r\n         preId:\"id_\",\r\n          parseTrees:[],\r\n         " +
"  allAddList:[],\r\n        allAddHash: {},\r\n\t\t formData:{},\r\n\r\nformRules:{\r\n\t\t\t\t\t" +
"Name:[{ required: true, trigger: \'blur\', message:\'");

            #line 37 "..\..\Areas\SysSetting\Views\SysMenus\Menu\BatchAdd.cshtml"
                                                                // The Name messages put the localized field name
                                                                // before a fixed suffix, once for the required check
                                                                // and once for the 50-character limit.
                                                                Write(Lang.GetString(CultureTag,"_Name"));

            #line default
            #line hidden
WriteLiteral(" 不能为空\' },\r\n{ trigger: \'blur\', max:50, message:\'");

            #line 38 "..\..\Areas\SysSetting\Views\SysMenus\Menu\BatchAdd.cshtml"
                                                                Write(Lang.GetString(CultureTag,"_Name"));

            #line default
            #line hidden
WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tRNO:[{ trigger: \'blur\', validator:zmutil.intValidator}" +
"]\r\n                \r\n                },\r\n\r\n         typeKey:\"SysMenu\"\r\n\r\n    }\r\n\r\n " +
" },\r\n\r\n  computed: {\r\n      isIconTypeIcon() {\r\n       var that=this;\r\n        return t" +
"hat.formData.IconType==\"Icon\";\r\n      }\r\n  },\r\nmounted(){\r\n\t\t\t\tvar that=this;\t\t\t\t\r\n\t" +
"\tthat.fillData(that.billId);\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n " +
"   \r\n\r\n\t\t\t doCancel:function(){\r\n\t\t\t\tvar that=this;\r\n              location.href=" +
"\"Menu.aspx\"+\'?pid=\'+that.pid+\"&appno=\"+that.appno;\r\n        }\r\n,\r\n         doSave:functio" +
"n(){\r\n\t\t\tvar that=this;\r\n           this.$refs.formData.validate(function(valid,errorRules" +
"){\r\n        if (valid) {\r\n            if (that.allAddList.length < 1) {\r\n                " +
"alert(\"没有要添加的数据\");\r\n                return false;\r\n            }\r\n\r\n          this." +
"loading = true;\r\n              var data = {\r\n                     billId:that.billId,\r\n      " +
"               appno:that.appno,\r\n                     isRoot:that.isRoot,\r\n                    " +
" allAddHash:that.allAddHash,\r\n                     parseTrees:that.parseTrees,\r\n               " +
" };\r\n            zmutil.postJson(that.typeKey, \"saveBatchAdd\", {},data, function () {\r\n\t\t\t\t\t" +
"this.loading = false;\r\n                    that.doCancel();\r\n                 });\r\n\t\t\t}e" +
"lse {\r\n\t\t\t\t zmutil.validatorShowError(that,errorRules);\r\n\t\t\t\t  return false\r\n\t\t\t\t}\r\n\t" +
"\t\t  });\r\n        }\r\n,\r\n\t\t setCtrStatus:function() {\r\n\t\t\tvar that=this;\r\n\t\t\t\t\r\n\t\t}" +
"\r\n,\r\n         fillData:function(billId) {\r\n\t\t\tvar that=this;\r\n            zmutil.fillData(th" +
"at.typeKey,billId, function (obj) {\r\n\t\t\t\tthat.formData=obj;\r\n                that.formData." +
"SNO = billId;\r\n                if(obj[\"ParentSNO\"]){\r\n\t\t\t\t\tthat.pid=obj[\"ParentSNO\"];\r\n\t\t\t\t}" +
"\r\n\t\t\t\tthat.setCtrStatus();\r\n            });\r\n        },\r\n            doParse: function()" +
" { \r\n                var that=this;\r\n                if (!that.addNodeText) { \r\n              " +
"      alert(\"添加节点内容不能为空！\")\r\n                    return;\r\n                }\r\n                var data = {\r\n   " +
"                  billId:that.billId,\r\n                     appno:that.appno,\r\n                " +
"     isRoot:that.isRoot,\r\n                     addNodeText:that.addNodeText,\r\n                " +
"};\r\n                zmutil.postJson(that.typeKey, \"batchAddParseText\", {},data, function (res" +
"Data) {\r\n                console.log(resData);\r\n\r\n                    that.parseTrees = resData" +
".trees;\r\n                    that.allAddHash = resData.allAddList;\r\n                    var al" +
"lAddList = [];\r\n                    for (var addItemKey in resData.allAddList) { \r\n               " +
"         allAddList.push(addItemKey);\r\n                    }\r\n                    that.allAddLi" +
"st = allAddList;\r\n                    if (resData.removeThree) { \r\n                       that" +
".$message(\"超过三级的菜单将不会添加进来:\"+resData.removeText);\r\n                    }\r\n\r\n         " +
"        });\r\n            }\r\n  }\r\n});\r\n\r\n    </script>\r\n\r\n   \r\n");

            }
            );
// Save and cancel appear both above and below the form, and each pair calls the same doSave and
// doCancel methods.
WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-but" +
"ton-list-right\">\r\n                           <el-button  type=\"primary\" class=\"btn  do-save" +
"\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-" +
"button>\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n     " +
"                   取消\r\n                    </el-button>\r\n\r\n                   </el-button-grou" +
"p>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n    " +
"<el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-f" +
"orm\">\r\n<el-form-item class=\"form-group\"  label=\"添加类型\"  prop=\"isRootText\">\r\n<el-input ");

            #line 135 "..\..\Areas\SysSetting\Views\SysMenus\Menu\BatchAdd.cshtml"
// This input binds to the component's top-level isRootText, not to formData, and is disabled, so
// it only shows the add type.
WriteLiteral("v-model=\"isRootText\"   :disabled=\"true\" ");

            #line default
            #line hidden
WriteLiteral("  id=\"id_isRootText\" type=\"text\" class=\"zm-form-input-control\"/>\r\n</el-form-item> \r\n<el" +
"-form-item class=\"form-group\"   label=\"角色终端\"  prop=\"appno\">\r\n");

            #line 137 "..\..\Areas\SysSetting\Views\SysMenus\Menu\BatchAdd.cshtml"
// PlAllSysSettingList must be a two-dimensional string array or null, since a value of any other
// type makes the cast throw; the select is bound to appno and disabled, so the app cannot be
// changed on this page.
Write(Html.ElSelect("id_appno", (string[,])ViewData["PlAllSysSettingList"], "appno", "", "", false," :disabled='true' ")
);

            #line default
            #line hidden
WriteLiteral("\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"  v-if=\"isRoot==0\"    lab" +
"el=\"父级菜单\"  prop=\"billId\">\r\n");

            #line 140 "..\..\Areas\SysSetting\Views\SysMenus\Menu\BatchAdd.cshtml"
// Same pattern for the parent choice: PlAllParentMenus feeds a disabled select bound to billId,
// and it sits inside the isRoot==0 block.
Write(Html.ElSelect("id_billId", (string[,])ViewData["PlAllParentMenus"], "billId", "", "", false," :disabled='true' ")
);

            #line default
            #line hidden
// The textarea feeds doParse; its placeholder asks for child lines to carry extra leading spaces
// or # signs. The parsed tree below shows checkboxes keyed by id, with allAddList as the default
// checked keys.
WriteLiteral("\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"  label=\"添加节点\"  prop=" +
"\"addNodeText\">\r\n<el-input type=\"textarea\" :rows=\"10\" v-model=\"addNodeText\"    placeholder=" +
"\"请输入添加节点内容,子节点文本前面多出空格或者#号\"   id=\"id_addNodeText\"  class=\"zm-form-input-con" +
"trol\"/>\r\n  \r\n</el-form-item> \r\n<el-form-item class=\"form-group\"     label=\"解析节点\"  pro" +
"p=\"billIdparse\">\r\n <el-button   class=\"btn\" v-on:click=\"doParse\">解析</el-button>\t\t\t\r\n</e" +
"l-form-item> \r\n\r\n<el-form-item class=\"form-group\"     label=\"解析后\"  prop=\"billIdparse\">\r\n <e" +
"l-tree\r\n  :data=\"parseTrees\"\r\n  show-checkbox\r\n  node-key=\"id\"\r\n  :default-checked-keys=\"allAd" +
"dList\">\r\n</el-tree>\t\t\r\n</el-form-item> \r\n\r\n    </el-form>\r\n    </div>\r\n <el-row>\r\n  <e" +
"l-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n   " +
"                        <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n " +
"                              保存\r\n                            </el-button>\r\n                  " +
" <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n   " +
"                 </el-button>\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n\r\n\r\n");

        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
