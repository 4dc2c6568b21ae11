/*
 * Renders the batch-add page for menus: it reads id, appno, isRoot and isRootText from ViewData,
 * sets the title, menu key and the _Manage layout, then writes a Vue component into the Scripts
 * section and the Element form markup into the body. The server values become literals in the
 * component's data, so the form, the two disabled selects and the tree all bind to them. On the
 * client, mounted calls fillData for billId. doParse posts addNodeText to batchAddParseText and
 * fills parseTrees, allAddHash and allAddList. doSave refuses an empty allAddList, posts the
 * parsed result to saveBatchAdd and then leaves through doCancel.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using QuanoTec.WebStart.Helpers;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Menu/BatchAdd.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Menu_BatchAdd : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the page in one synchronous pass. Nothing is awaited, which is why warning 1998
        /// is switched off around it. The Scripts lambda runs when the layout renders that section,
        /// not at this point in the body.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // The as-casts give null for a missing or non-string entry. The IsNullOrEmpty checks
            // below turn that null into an empty JavaScript string, so billId:"" is written rather
            // than a broken literal.
            string id = ViewData["id"] as string;
            
            string appno = ViewData["appno"] as string;
            
            // This is an unboxing cast, so the entry must hold a boxed int. If the entry is
            // absent, the cast throws NullReferenceException; if it holds any other type, it
            // throws InvalidCastException. Either way the throw happens before anything is
            // written.
            int isRoot = (int)ViewData["isRoot"];
            
            string isRootText = ViewData["isRootText"] as string;

	// Title and MenuKey go into ViewData for the layout, which renders after this body. The layout
	// path is relative to this view's folder.
	ViewData["Title"] = "移动菜单";
    ViewData["MenuKey"]="Menu";
    Layout = "../Shared/_Manage.cshtml";
    // CultureTag may be null. It is passed unchanged to Lang.GetString for the two Name validation
    // messages.
    string CultureTag = ViewData["CultureTag"] as string;

            WriteLiteral("\r\n");
            // The script placed in this section depends on globals that it does not define itself,
            // such as ManageVue and zmutil.
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n\r\n    <script type=\"text/javascript\">\r\n\r\nManageVue({\r\n  data() {\r\n    return {\r\n         billId:\"");
                // The value is written between double quotes inside the script, and Write
                // HTML-encodes it first. For example, a null id yields billId:"".
                Write(string.IsNullOrEmpty(id)?"":id);
                WriteLiteral("\",\r\n         appno:\"");
                Write(string.IsNullOrEmpty(appno)?"":appno);
                WriteLiteral("\",\r\n          isRootText:\"");
                Write(string.IsNullOrEmpty(isRootText)?"":isRootText);
                WriteLiteral("\",\r\n          isRoot:");
                // isRoot is written without quotes, so JavaScript receives a number such as 0. The
                // body's v-if="isRoot==0" compares against that number to decide whether to show
                // the parent-menu select.
                Write(isRoot);
                // Name must be present and at most 50 characters. RNO goes through
                // zmutil.intValidator. In doParse, allAddList is rebuilt from the keys of the
                // returned allAddList object: for example, {a:…, b:…} becomes ["a","b"]. That
                // array drives the tree's default-checked-keys, and its length is the only gate in
                // doSave. Both postJson calls use typeKey "SysMenu". doCancel builds its URL from
                // pid, which fillData sets only when the loaded record has a ParentSNO.
                WriteLiteral(",\r\n          addNodeText:\"\",\r\n         preId:\"id_\",\r\n          parseTrees:[],\r\n           allAddList:[],\r\n        allAddHash: {},\r\n\t\t formData:{},\r\n\r\nformRules:{\r\n\t\t\t\t\tName:[{ required: true, trigger: 'blur', message:'");
                // The localized Name label is inserted into both rule messages, so each message
                // reads "<label> …".
                Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"));
                WriteLiteral(" 不能为空' },\r\n{ trigger: 'blur', max:50, message:'");
                Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"));
                WriteLiteral(" 长度不能大于50' }],\r\n\t\t\t\t\tRNO:[{ trigger: 'blur', validator:zmutil.intValidator}]\r\n                \r\n                },\r\n\r\n         typeKey:\"SysMenu\"\r\n\r\n    }\r\n\r\n  },\r\n\r\n  computed: {\r\n      isIconTypeIcon() {\r\n       var that=this;\r\n        return that.formData.IconType==\"Icon\";\r\n      }\r\n  },\r\nmounted(){\r\n\t\t\t\tvar that=this;\t\t\t\t\r\n\t\tthat.fillData(that.billId);\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n\r\n\t\t\t doCancel:function(){\r\n\t\t\t\tvar that=this;\r\n              location.href=\"Menu.aspx\"+'?pid='+that.pid+\"&appno=\"+that.appno;\r\n        }\r\n,\r\n         doSave:function(){\r\n\t\t\tvar that=this;\r\n           this.$refs.formData.validate(function(valid,errorRules){\r\n        if (valid) {\r\n            if (that.allAddList.length < 1) {\r\n                alert(\"没有要添加的数据\");\r\n                return false;\r\n            }\r\n\r\n          this.loading = true;\r\n              var data = {\r\n                     billId:that.billId,\r\n                     appno:that.appno,\r\n                     isRoot:that.isRoot,\r\n                     allAddHash:that.allAddHash,\r\n                     parseTrees:that.parseTrees,\r\n                };\r\n            zmutil.postJson(that.typeKey, \"saveBatchAdd\", {},data, function () {\r\n\t\t\t\t\tthis.loading = false;\r\n                    that.doCancel();\r\n                 });\r\n\t\t\t}else {\r\n\t\t\t\t zmutil.validatorShowError(that,errorRules);\r\n\t\t\t\t  return false\r\n\t\t\t\t}\r\n\t\t\t  });\r\n        }\r\n,\r\n\t\t setCtrStatus:function() {\r\n\t\t\tvar that=this;\r\n\t\t\t\t\r\n\t\t}\r\n,\r\n         fillData:function(billId) {\r\n\t\t\tvar that=this;\r\n            zmutil.fillData(that.typeKey,billId, function (obj) {\r\n\t\t\t\tthat.formData=obj;\r\n                that.formData.SNO = billId;\r\n                if(obj[\"ParentSNO\"]){\r\n\t\t\t\t\tthat.pid=obj[\"ParentSNO\"];\r\n\t\t\t\t}\r\n\t\t\t\tthat.setCtrStatus();\r\n            });\r\n        },\r\n            doParse: function() { \r\n                var that=this;\r\n                if (!that.addNodeText) { \r\n                    alert(\"添加节点内容不能为空！\")\r\n                    return;\r\n                }\r\n                var data = {\r\n                     billId:that.billId,\r\n                     appno:that.appno,\r\n                     isRoot:that.isRoot,\r\n                     addNodeText:that.addNodeText,\r\n                };\r\n                zmutil.postJson(that.typeKey, \"batchAddParseText\", {},data, function (resData) {\r\n                console.log(resData);\r\n\r\n                    that.parseTrees = resData.trees;\r\n                    that.allAddHash = resData.allAddList;\r\n                    var allAddList = [];\r\n                    for (var addItemKey in resData.allAddList) { \r\n                        allAddList.push(addItemKey);\r\n                    }\r\n                    that.allAddList = allAddList;\r\n                    if (resData.removeThree) { \r\n                       that.$message(\"超过三级的菜单将不会添加进来:\"+resData.removeText);\r\n                    }\r\n\r\n                 });\r\n            }\r\n  }\r\n});\r\n\r\n    </script>\r\n\r\n   \r\n");
            }
            );
            // The Save and Cancel buttons appear twice, at the top and the bottom, and both pairs
            // bind to the same handlers. ref="formData" is the form that doSave validates through
            // $refs.formData.
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n<el-form-item class=\"form-group\"  label=\"添加类型\"  prop=\"isRootText\">\r\n<el-input v-model=\"isRootText\"   :disabled=\"true\"   id=\"id_isRootText\" type=\"text\" class=\"zm-form-input-control\"/>\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"   label=\"角色终端\"  prop=\"appno\">\r\n");

// The ViewData entry must be a string[,] or null; any other type makes this cast throw. The
// trailing argument passes the :disabled='true' attribute, so the app is shown but cannot be
// changed here.
Write(Html.ElSelect("id_appno",(string[,])ViewData["PlAllSysSettingList"],"appno","","",false," :disabled='true' "));

            WriteLiteral("\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"  v-if=\"isRoot==0\"    label=\"父级菜单\"  prop=\"billId\">\r\n");

// This select is rendered unconditionally but is shown only when isRoot is 0. It uses the same
// cast rule with PlAllParentMenus.
Write(Html.ElSelect("id_billId",(string[,])ViewData["PlAllParentMenus"],"billId","","",false," :disabled='true' "));

            // The textarea feeds addNodeText, which doParse sends for parsing; the placeholder
            // says child lines start with extra spaces or #. The el-tree shows parseTrees with
            // checkboxes and keys each node by id, so entries in allAddList match node ids.
            WriteLiteral("\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"  label=\"添加节点\"  prop=\"addNodeText\">\r\n<el-input type=\"textarea\" :rows=\"10\" v-model=\"addNodeText\"    placeholder=\"请输入添加节点内容,子节点文本前面多出空格或者#号\"   id=\"id_addNodeText\"  class=\"zm-form-input-control\"/>\r\n  \r\n</el-form-item> \r\n<el-form-item class=\"form-group\"     label=\"解析节点\"  prop=\"billIdparse\">\r\n <el-button   class=\"btn\" v-on:click=\"doParse\">解析</el-button>\t\t\t\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"     label=\"解析后\"  prop=\"billIdparse\">\r\n <el-tree\r\n  :data=\"parseTrees\"\r\n  show-checkbox\r\n  node-key=\"id\"\r\n  :default-checked-keys=\"allAddList\">\r\n</el-tree>\t\t\r\n</el-form-item> \r\n\r\n    </el-form>\r\n    </div>\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n\r\n\r\n");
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
