/*
 * Renders the create, edit and detail page for the global system settings record. The C# side
 * reads the edit type, record id, culture tag and option lists from ViewData, picks the management
 * layout, and writes a Vue form built from Element UI tags. The Scripts section carries helper
 * partials, stylesheet links and one inline script; its mainVueObj holds all client state, is
 * seeded with server JSON, and is finally handed to ThirdOauthEditorScriptManageVue and ManageVue.
 * On a non-add page, fillData loads the record and unpacks several JSON-text fields into side
 * state such as tabConfigTabs, dataConfig, printConfig and encryptType. doSave packs that state
 * back into formData before posting it with zmutil.doSave. Three iframe dialogs hand their results
 * back through window-level callbacks keyed by number.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;

using QuanoTec.Util;
using QuanoTec.Sys.Resources;
using QuanoTec.Toolkit;

namespace QuanoTec.StartViews{   
	
/// <summary>
/// View for the global settings page. All output is written by ExecuteAsync, and the class keeps no
/// state of its own between calls.
/// </summary>
public class SysGlobal_SysGlobalEdit : RazorViewBase<object>
{

        /// <summary>
        /// Writes the page in document order: page settings, then the Scripts section registration,
        /// then the form body with its dialogs. edtype does three jobs: it feeds the title, it
        /// decides whether the two Save button groups are written, and it is copied into the
        /// client, where it chooses between loading a record and starting blank. Only the exact
        /// text "detail" hides Save, so a null or empty edtype still produces an editable page.
        /// </summary>
        public async override Task ExecuteAsync()
        {

            // Both values are read with as, so a missing key or a non-string value gives null
            // instead of throwing. Further down, null edtype is written to the client as "add" and
            // null id as an empty billId.
            String edtype = ViewData["edtype"] as String;
			String id = ViewData["id"] as String;


            // The title helper gets the edit type and the fixed caption for global settings.
            // Title, MenuKey and Layout are only set here; nothing later in this view reads them
            // back.
            ViewData["Title"] = Html.MakeTitleByEditType(edtype, "全局设置");
            ViewData["MenuKey"] = @"SysGlobalEdit";
            Layout = "../Shared/_Manage.cshtml";

        

        // CultureTag is used by every Lang.GetString call for validation messages and localized
        // labels. pathNames has no null check: if the key is absent, the foreach inside the
        // Scripts section throws when it tries to enumerate the list.
        String CultureTag = ViewData["CultureTag"] as string;
        List<String> pathNames = ViewData["pathNames"] as List<String>;
         
WriteLiteral(@"
");

            // The lambda registered here is the "Scripts" section. It holds everything the page
            // needs on the client: the shared editor partials, one stylesheet link per path name,
            // the style block and the inline Vue script. It captures edtype, id, CultureTag and
            // pathNames from the enclosing method and reads them inside its body.
            DefineSection("Scripts",async() => {

WriteLiteral("\r\n\r\n\t\t\t\r\n\t\t    \r\n");

// Seven shared partials are written first, in a fixed order, with whitespace literals between
// them. Their output precedes the inline script, so anything they write ahead of it comes earlier
// in document order than mainVueObj and the two calls that receive it at the end of the script.
PartialView(new Shared_ScriptEditor());

WriteLiteral("\r\n");

PartialView(new Shared_FlowEditor());

WriteLiteral("\r\n\r\n");

PartialView(new Shared_ClassEditor());

WriteLiteral("\r\n    ");

// This partial is paired with Shared_ThirdOauthEditor, which is written much later inside the
// third-party login card of the form body. The inline script ends by calling
// ThirdOauthEditorScriptManageVue with mainVueObj.
PartialView(new Shared_ThirdOauthEditorScript()); 

WriteLiteral("\r\n    ");

PartialView(new Shared_NamePackageEditor());

WriteLiteral("\r\n    ");

PartialView(new Shared_PackageFunEditor());

WriteLiteral("\r\n    ");

PartialView(new Shared_BoolConditionEditor());

// Each entry of pathNames becomes one stylesheet link under the css folder. For example, a name
// "blue" writes a link ending in blue.css. The name goes through Write while the surrounding tag
// text goes through WriteLiteral. An empty list writes no links.
WriteLiteral("\r\n");    foreach(String by in pathNames)
    {
    
WriteLiteral("         <link href=\"/css/");

           Write( by );

WriteLiteral(".css\" rel=\"stylesheet\" type=\"text/css\" />\r\n");

    }
    
// Opens the style block for the custom form rows and the config tree, then the inline script.
// fontDlgData, resourceDlgData and linkDlgData track the three iframe dialogs. Each key is sent to
// its child page as popupID. window.frameReady and window.frameReturnData, when called with one of
// those keys, store a window or a result on the matching object, and the Ok handlers read them
// from there. _linkFunParams is a window-level holder that linkDlgSelectShow fills before opening
// the link dialog. The top-level id counter numbers config-tree nodes from 1000 upward and is
// shared by every method that creates nodes.
WriteLiteral(@"		<style type=""text/css"">
            .cur_form_div{
                display:flex;
                flex-direction:column;
            margin-bottom:30px;
}
.cus_form_item{
    margin-top:10px;
            margin-left: 30px;
}
.cus_form_item_lab{
     margin-left:10px;
}
.cus_form_item_val{
    margin-left:10px;
}

.custom-tree-container{
    overflow-x:auto;
    margin-bottom:20px;
}
.custom-config-tree{
    min-width:800px;
}
.btn-edit-default-field{
    margin-top:20px;
}

    </style>
    <script type=""text/javascript"">

           var fontDlgData={
               key:2
           };

           var resourceDlgData={
               key:3
           };


           var linkDlgData={
               key:5
           };


           window.frameReady = function (key, window) {
               if (key == fontDlgData.key) { 
                    fontDlgData.dlgWindow=window;
               }
               else  if (key == resourceDlgData.key) { 
                    resourceDlgData.dlgWindow=window;
               }    
               else  if (key == linkDlgData.key) { 
                    linkDlgData.dlgWindow=window;
               } 
            };
             window.frameReturnData = function (key, data) {
                   if (key == fontDlgData.key) { 
                    fontDlgData.dlgRetData=data;
               }
               else  if (key == resourceDlgData.key) { 
                    resourceDlgData.dlgRetData=data;
               }
                else  if (key == linkDlgData.key) { 
                    linkDlgData.dlgRetData=data;
               }
            };

            
window._linkFunParams = {
    ide: """",//参数
    lt : ""form"",
    ib : """",
    url : """",
    ln : """",
    dfirst : """",
    dsecond : """"
};
let id = 1000;

        var mainVueObj = {
    data() {
        return {
                    plSetConnectorList: ");

    // PlSetConnectorList must be a string[,] (or null) in ViewData, because any other type makes
    // this cast throw. Html.GetDataValueLabelList is also used for the PickListUtil lists below.
    // The client reads value and label from each entry of those lists, in findLabelByValue and in
    // the print-type filters.
    Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlSetConnectorList"])));

WriteLiteral(",\r\n                    allPlugins: ");

        // AllPluginJson is emitted as raw text, so it must already be a valid JSON array. The
        // client reads key and label for the plugin checkboxes, and isBaseCache,
        // baseCacheQualifier and baseCacheDescription in allCacheTypes.
        Write(Html.Raw(ViewData["AllPluginJson"]));

WriteLiteral(",\r\n                    defaultOperateInsertStr:\'");

        // The five default operate strings are written between single quotes into JavaScript
        // string literals. Each value must therefore contain no unescaped single quote, backslash
        // or line break, or the whole inline script fails to parse. They reach the five
        // operate-condition editors through their defaultop bindings.
        Write(Html.Raw(ViewData["defaultOperateInsertStr"]));

WriteLiteral("\',\r\n                    defaultOperateModifyStr: \'");

        Write(Html.Raw(ViewData["defaultOperateModifyStr"]));

WriteLiteral("\',\r\n                    defaultOperateDetailStr: \'");

        Write(Html.Raw(ViewData["defaultOperateDetailStr"]));

WriteLiteral("\',\r\n                    defaultOperateDeleteStr: \'");

        Write(Html.Raw(ViewData["defaultOperateDeleteStr"]));

WriteLiteral("\',\r\n                    defaultOperateSubFormStr: \'");

        Write(Html.Raw(ViewData["defaultOperateSubFormStr"]));

WriteLiteral("\',\r\n            entityPropTypeList:");

        // The entity property type, table key type and yes/no lists are used only by the
        // default-field table, where findLabelByValue swaps stored codes for labels. The print
        // type list feeds the two computed filters that build the PC and mobile print selects.
        Write(Html.Raw(Html.GetDataValueLabelList(QuanoTec.Util.PickListUtil.EntityPropType)));

WriteLiteral(",\r\n            tableKeyTypeList:");

        Write(Html.Raw(Html.GetDataValueLabelList(QuanoTec.Util.PickListUtil.Sys_TableKeyType)));

WriteLiteral(",\r\n             yesNoList:");

        Write(Html.Raw(Html.GetDataValueLabelList(QuanoTec.Util.PickListUtil.Sys_YesNo)));

WriteLiteral(",\r\n                      printTypeList:");

        Write(Html.Raw(Html.GetDataValueLabelList(QuanoTec.Util.PickListUtil.Sys_PrintType)));

WriteLiteral(",\r\n                    packageFunConfig: ");

        // packageFunConfig is raw JSON bound to the pfcfg property of the package-fun editor in
        // the function extension tab, alongside ftypes.
        Write(Html.Raw(ViewData["packageFunConfig"]));

// ftypes gives the package-fun editor five sections, each pairing a display title with stype and
// ftype codes and an empty items array. printConfig holds default print endpoints. fillData
// overwrites them key by key from the stored PrintConfig, so any key missing from the saved JSON
// keeps its default. selectPlugins, dataConfig, thirdOauths and the tab colours start empty and
// are filled by fillData or by the user. Every page object (defaultPage, loginPage and the rest)
// starts with the same four link fields, which linkDlgOk extends with UrlParams, UrlType and
// UrlFirst.
WriteLiteral(",\r\n                    ftypes: [{\r\n                        title: \"全局样式\",\r\n                        stype: \"ListCss\",\r\n                        ftype: \"CssData\",\r\n                        items: []\r\n                    }, {\r\n                        title: \"后台脚本\",\r\n                        stype: \"ServerScriptMethods\",\r\n                        ftype: \"ScriptMethods\",\r\n                        items: []\r\n                    }, {\r\n                        title: \"AppJs方法\",\r\n                        stype: \"ClientJsMethods\",\r\n                        ftype: \"JsMethods\",\r\n                        items: []\r\n                    }, {\r\n                        title: \"配置文件\",\r\n                        stype: \"ClientOnLoadScript\",\r\n                        ftype: \"ConfigPath\",\r\n                        items: []\r\n                    }, {\r\n                        title: \"后台切入操作\",\r\n                        stype: \"ServerCutInScript\",\r\n                        ftype: \"ScriptFlow\",\r\n                        items: []\r\n                    " +
"}\r\n                    ],\r\n\r\n            printConfig: {\r\n                        websocketUrl: \"ws://127.0.0.1:35762\",\r\n                        websocketTocken: \"CloudPrintConnectionTocken\",\r\n                        lodopUrl: \"ws://127.0.0.1:9401\",\r\n                        clodopUrl: \"ws://127.0.0.1:8000/c_webskt/\"\r\n            },\r\n                    selectPlugins: [],\r\n            tabColor: \"\",\r\n            tabBackgroundColor: \"\",\r\n            tabSelectedColor: \"\",\r\n            dataConfig: [],\r\n                    thirdOauths: [],\r\n            resourceDlgSrc: \"\",\r\n            resourceDlgActive: false,\r\n            linkDlgSrc: \"\",\r\n            linkDlgActive: false,\r\n            defaultPage:{\r\n                AppName:\'\'\r\n                ,Catagory:\'\'\r\n                ,FunKey:\'\'\r\n                ,Operator:\'\'\r\n            },\r\n                    loginPage: {\r\n                        AppName: \'\'\r\n                        , Catagory: \'\'\r\n                        , FunKey: \'\'\r\n                        , Operator: \'\'\r\n");

// curTabEditType, curTabEditIndex and curTabIconkey are shared by the font, image and link
// dialogs. Each Show method records which collection, row or page, and which field, to change; the
// matching Ok method writes there later. Opening a second dialog before confirming the first
// therefore retargets the first one's result. tabConfigTabs holds the bottom-tab rows that
// checkTabsValid, the tab table and doSave all work on.
WriteLiteral("                    },\r\n                    afterLoginPage: {\r\n                        AppName: \'\'\r\n                        , Catagory: \'\'\r\n                        , FunKey: \'\'\r\n                        , Operator: \'\'\r\n                    },\r\n                    noFunctionPage: {\r\n                        AppName: \'\'\r\n                        , Catagory: \'\'\r\n                        , FunKey: \'\'\r\n                        , Operator: \'\'\r\n                    },\r\n                    qrcodeFun: {\r\n                         AppName: \'\'\r\n                        , Catagory: \'\'\r\n                        , FunKey: \'\'\r\n                        , Operator: \'\'\r\n                    },\r\n                    logoutFun: {\r\n                         AppName: \'\'\r\n                        , Catagory: \'\'\r\n                        , FunKey: \'\'\r\n                        , Operator: \'\'\r\n                    },\r\n                    mainFun: {\r\n                        AppName: \'\'\r\n                        , Catagory: \'\'\r\n                        , F" +
"unKey: \'\'\r\n                        , Operator: \'\'\r\n                    },\r\n            curTabIconkey: \'icon\',\r\n                    curTabEditType: \"\",\r\n            fontDlgSrc: \"\",\r\n            fontDlgActive: false,\r\n            curTabEditIndex: 0,\r\n            fontNameIconFile: \"\",\r\n            ucodeIconFile: \"\",\r\n            clsIconFile: \"\",\r\n            tabConfigTabs: [],\r\n            edtype: \"");

        // mounted reads this value. Anything other than "add" calls fillData with billId; "add"
        // only calls setCtrStatus. The value is written inside double quotes, so it must not
        // contain a double quote itself.
        Write ( string.IsNullOrEmpty(edtype) ? "add" : edtype);

WriteLiteral("\",\r\n            billId: \"");

        // billId is the record key passed to zmutil.fillData, written into data.SNO by doSave, and
        // bound to the package-fun editor as parentid. An absent id becomes an empty string, which
        // matches the add path.
        Write ( string.IsNullOrEmpty(id) ? "" : id);

WriteLiteral("\",\r\n            preId: \"id_\",\r\n            formData: {},\r\n\r\n            formRules: {\r\n                Name: [{ required: true, trigger: \'blur\', message: \'");

        // The Name rules run three checks on blur: required, zmutil.keyStrValidator, and a
        // 50-character maximum. The localized field caption is put in front of the Chinese message
        // text. The only input carrying prop Name is the disabled full-name box, so these rules
        // check formData.Name even though it cannot be edited on this page.
        Write (QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"));
        

WriteLiteral(@" 不能为空' },
                { trigger: 'blur', validator: zmutil.keyStrValidator },
                { trigger: 'blur', max: 50, message: '");

        Write (QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"));
        

// The remaining limits are 25 characters for Title and for the namespace and default code fields,
// and 250 for Remark. They run on blur and again when doSave calls validate on the form ref, which
// rejects the save before any packing starts.
WriteLiteral(@" 长度不能大于50' }],
                Title: [{ trigger: 'blur', max: 25, message: '标题 长度不能大于25' }],
                FirstSpace: [{ trigger: 'blur', max: 25, message: '产品命名空间 长度不能大于25' }],
                ProductSpace: [{ trigger: 'blur', max: 25, message: '产品命名空间 长度不能大于25' }],
                DefaultAppCodeName: [{ trigger: 'blur', max: 25, message: '通用App代码 长度不能大于25' }],
                DefaultCategoryCodeName: [{ trigger: 'blur', max: 25, message: '通用类别代码 长度不能大于25' }],
                DefaultOpPackageName: [{ trigger: 'blur', max: 25, message: '通用分类代码 长度不能大于25' }],
                Remark: [{ trigger: 'blur', max: 250, message: '");

        Write (QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Remark"));

// encryptType, encryptConfig, encryptScript and encryptFlowScript are the unpacked form of
// formData.EncryptConfig. loadEncryptData fills them, refreshEncryptScript rebuilds encryptScript,
// and saveEncryptData joins them back. parametersEncryptFlowScript gives the flow editor one
// String parameter, src, the text to encrypt. The six manual flags start false, which keeps the
// guarded selects in their cards disabled. hasWebsocketPrintType and hasClodopPrintType are true
// when either the PC or the mobile print type has that value.
WriteLiteral(@" 长度不能大于250' }]
            },
            encryptType:""none"",

             encryptConfig:{pre:"""", suf:"""", key:""""},
                    encryptScript: """",
                    
            encryptFlowScript:"""",
            parametersEncryptFlowScript: [{
                name: ""src"",
                type: ""String"",
                note: ""加密前的字符串""
            }
            ],
                optionsEncryptType: [{
                    value: ""none"",
                    label: ""无""
                },
                {
                    value: ""MD5"",
                    label: ""MD5加密""
                },
                  {
                    value: ""Sha1"",
                    label: ""Sha1加密""
                },
                {
                    value: ""Sha256"",
                    label: ""Sha256加密""
                },
                {
                    value: ""ToBase64String"",
                    label: ""base64编码""
                },
                {
                    val" +
"ue: \"DESEncryptToBase64\",\r\n                    label: \"des加密后base64编码\"\r\n                },\r\n                {\r\n                    value: \"flow\",\r\n                    label: \"自定义码流\"\r\n                }\r\n                ],\r\n            activeTabName: \"id_base\",\r\n             manualLog:false,\r\n                    logTableCols: [],\r\n                    manualBillCodeType: false,\r\n                    manualAccount: false,\r\n                    manualCenterFile: false,\r\n                    manualThirdAuth: false,\r\n                    manualClientsAuth: false,\r\n            typeKey: \"SysGlobal\"\r\n        }\r\n    },\r\n    computed: {\r\n                        hasWebsocketPrintType: function () {\r\n                            var that = this;\r\n                            if (that.formData.PrintTypePc==\"websocket\"||that.formData.PrintTypeMobi==\"websocket\") \r\n                            {\r\n                                return true;\r\n                            }\r\n                            return false;\r\n                    " +
"    },\r\n                    hasClodopPrintType: function () {\r\n                                var that = this;\r\n                                    if (that.formData.PrintTypePc==\"clodop\"||that.formData.PrintTypeMobi==\"clodop\") \r\n                                {\r\n                                    return true;\r\n                                }\r\n                                return false;\r\n                            },\r\n                    printTypePcOptions: function () {\r\n                        var that = this;\r\n                        var list = [];\r\n                            for (var item of that.printTypeList) {\r\n                              if (item.value==\"html\"||item.value==\"websocket\"||item.value==\"lodop\"||item.value==\"clodop\") {\r\n                                      list.push(item);\r\n                            }\r\n                        }\r\n                        console.log(\"printTypePcOptions:\");\r\n                        console.log(list);\r\n                        return list;\r\n       " +
"             },\r\n                        printTypeMobiOptions: function () {\r\n                            var that = this;\r\n                            var list = [];\r\n                                for (var item of that.printTypeList) {\r\n                                      if (item.value==\"none\"||item.value==\"websocket\"||item.value==\"clodop\") {\r\n                                          list.push(item);\r\n                                }\r\n                            }\r\n                            console.log(\"printTypePcOptions:\");\r\n                            console.log(list);\r\n                            return list;\r\n                        },\r\n        formDataFullName: {\r\n                    get: function () {\r\n                        var that = this;\r\n                return that.formData.FirstSpace + \".\" + that.formData.ProductSpace + \".\" + that.formData.Name;\r\n                    },\r\n                    set: function (t) {\r\n                        var that = this;\r\n                        console.");

// allCacheTypes always starts with the "default" entry. It then adds one entry per plugin that
// both has isBaseCache set and is ticked in selectPlugins, keyed by baseCacheQualifier. For
// example, ticking a cache plugin with qualifier "q1" adds option q1. Unticking it removes the
// option but leaves formData.DefaultCacheType as it was. isCustomCacheType is false for an empty
// or "default" value, which hides the host and port fields. encryptTypeNeedKey is true only for
// DESEncryptToBase64. encryptTypeIsFlow accepts "flow" or "script", and encryptTypeIsNotNone
// rejects an empty value, "none" and "script".
WriteLiteral(@"log(t);
                    }
        },
        allCacheTypes: function () {
                    var that = this;
            var list = [];
            list.push({
                key:""default"",
                label:""默认""
            });
            var selectPlugins = that.selectPlugins;
            for (var item of that.allPlugins) {
                if (item.isBaseCache) {
                    if (selectPlugins.indexOf(item.key)>=0) {
                                list.push({
                                    key: item.baseCacheQualifier,
                                    label: item.baseCacheDescription
                                });
                    }
                }
            }
                    console.log(""allCacheTypes:"");
                    console.log(list);
            return list;
        },
                isCustomCacheType: function () {
                    var that = this;
                    var cacheType = that.formData.DefaultCacheType;
     " +
"               if (!cacheType) {\r\n                        return false;\r\n                    }\r\n                    if (cacheType == \"default\") {\r\n                        return false;\r\n                    }\r\n                    return true;\r\n                },\r\n        encryptTypeNeedKey: function() {\r\n                var that = this;\r\n                return that.encryptType == \"DESEncryptToBase64\";\r\n        },\r\n            encryptTypeIsFlow: function() {\r\n                var that = this;\r\n                if (that.encryptType == \"flow\" || that.encryptType == \"script\") {\r\n                    return true;\r\n                }\r\n                return false;\r\n            },\r\n                encryptTypeIsNotNone: function () {\r\n                    var that = this;\r\n                    if (!that.encryptType) {\r\n                        return false;\r\n                    }\r\n                    if (that.encryptType == \"none\" || that.encryptType == \"script\") {\r\n                        return false;\r\n                    " +
"}\r\n                    return true;\r\n                },\r\n        defaultFieldsList: function() { \r\n            var that = this;\r\n            var json = that.formData.ListPageEvents;\r\n            if (json && json.indexOf(\"]\") > 0 && json.indexOf(\"}\") > 0) { \r\n               var list= JSON.parse(json);\r\n                console.log(list);\r\n                    var ControlTypeData = [\r\n                                                    [\'文本\', \'inputtext\'],\r\n                                                    [\'数字\', \'inputnumber\'],\r\n                                                    [\'日期\', \'ctrdate\'],\r\n                                                    [\'日期时间\', \'ctrdatetime\'],\r\n                                                    [\'密码\', \'inputpassword\'],\r\n                                                    [\'字典\', \'picklist\'],\r\n                                                    [\'图片上传\', \'ctrimage\'],\r\n                                                    [\'文件上传\', \'ctrfile\'],\r\n                                        ");

// defaultFieldsList parses formData.ListPageEvents only when the text contains both ] and } after
// its first character; otherwise it returns an empty list, so an empty field shows an empty table.
// Text that passes the check but is not valid JSON makes JSON.parse throw. Each parsed row gets
// PropTypeText, KeyTypeText and CanNullText from findLabelByValue. CustomFieldText comes from the
// control table; for example, "ctrdate" gets the date label, and an unknown code leaves it unset.
// tabImageIconSrc returns the stored path in row[iconkey] unchanged as the image source.
WriteLiteral(@"            ['视频上传', 'ctrvideo'],
                                                    ['虚拟字段', 'vdata'],
                                                    ['多行文本', 'textarea'],
                                                    ['超文本', 'richeditor']
                ];
                for (var item of list) {
                    item.PropTypeText = that.findLabelByValue(that.entityPropTypeList,item.PropType);
                    item.KeyTypeText = that.findLabelByValue(that.tableKeyTypeList,item.KeyType);
                    item.CanNullText = that.findLabelByValue(that.yesNoList,item.CanNull);
 
                      for (var ctrType of ControlTypeData) {
                        if (ctrType[1] == item.CustomField) {
                            item.CustomFieldText = ctrType[0];
                        }
                    }
                }
                return list;
            }
            return [];
        },
        tabImageIconSrc() {
            var that = this;
          " +
"  return function(row, iconkey) {\r\n                var that = this;\r\n                return row[iconkey];\r\n            };\r\n        },\r\n        showConfigTreeInput() {\r\n            var that = this;\r\n            return function(node, data) {\r\n                return data.type == \"String\";\r\n\r\n            };\r\n        },\r\n\r\n\r\n\r\n        tabLinkText() {\r\n            var that = this;\r\n            return function(rowData) {\r\n                var text = \"\";\r\n                if (rowData[\"UrlType\"]) {\r\n                    text = text + rowData[\"UrlType\"] + \":\";\r\n                }\r\n                if (rowData[\"AppName\"]) {\r\n                    text = text + \"/\" + rowData[\"AppName\"];\r\n                }\r\n                if (rowData[\"Catagory\"]) {\r\n                    text = text + \"/\" + rowData[\"Catagory\"];\r\n                }\r\n                text = text + \"/\" + rowData[\"FunKey\"];\r\n                text = text + \"/\" + rowData[\"Operator\"];\r\n                if (rowData[\"UrlParams\"]) {\r\n                    text = text + \"?\" + row");

// tabLinkText builds the caption for a link button in this order: an optional "UrlType:" prefix,
// /AppName and /Catagory when set, /FunKey and /Operator always, then ?UrlParams when set. For
// example, {UrlType:"fun", AppName:"a", Catagory:"c", FunKey:"k", Operator:"o", UrlParams:"x=1"}
// gives "fun:/a/c/k/o?x=1", and a blank page object gives "//". tabClassIconFile returns
// spanIconFile plus fontname and iconfont when present. tabCanNotMoveUp blocks row 0 and
// tabCanNotMoveDown blocks the last row, which keeps the move methods inside the array.
WriteLiteral(@"Data[""UrlParams""];
                }
                return text;
            };
        },
        tabClassIconFile() {
            var that = this;
            return function(row) {
                var that = this;
                var clsArray = [];
                clsArray.push(""spanIconFile"");
                  if (row.fontname) {
                    clsArray.push(row.fontname);
                }
                if (row.iconfont) {
                    clsArray.push(row.iconfont);
                }
                return clsArray;
            };
        },
        tabCanNotMoveUp() {
            var that = this;
            return function(row, index) {
                return index == 0;
            };
        },
        tabCanNotMoveDown() {
            var that = this;
            return function(row, index) {
                var curLen = that.tabConfigTabs.length;
                return (curLen - 1) == index;
            };
        }
    },

    mounted() {


     " +
"   var that = this;\r\n\r\n\r\n\r\n\r\n        if (that.edtype != \"add\") {\r\n            that.fillData(that.billId);\r\n        }\r\n        else {\r\n            that.setCtrStatus();\r\n        }\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n    }\r\n    ,\r\n\r\n\r\n\r\n\r\n    methods: {\r\n           editConditionsSetVariable: function (context, callback) {\r\n                    var that = this;\r\n                    that.commonConditionsSetVariable(context, false, callback);\r\n            },\r\n                    listConditionsSetVariable: function (context, callback) {\r\n                    var that = this;\r\n                    that.commonConditionsSetVariable(context, true, callback);\r\n                },\r\n            commonConditionsSetVariable: function (context,isList, callback) {\r\n                var that = this;\r\n                var allVariableList = [];\r\n                var allTypesData = [];\r\n                    allVariableList.push({\r\n                    value: \"isPc\",\r\n                    vtype: \"Boolean\",\r\n                    package: \"\",\r\n    " +
"                note: \"是否在电脑端\",\r\n                    id: \"isPc\"\r\n                });\r\n                var entityName =\"SysGlobal\";\r\n                if (isList) {\r\n                    allVariableList.push({\r\n                        value: \"item\",\r\n                        vtype: entityName,\r\n                        package: \"\",\r\n                            note: \"列表内的元素\",\r\n                        id: \"item\"\r\n                    });\r\n                }\r\n                else {\r\n                        allVariableList.push({\r\n                            value: \"isCreate\",\r\n                            vtype: \"Boolean\",\r\n                            package: \"\",\r\n                            note: \"是否是创建页面\",\r\n                            id: \"isCreate\"\r\n                        });\r\n\r\n                        allVariableList.push({\r\n                            value: \"notCreate\",\r\n                            vtype: \"Boolean\",\r\n                            package: \"\",\r\n                            note: \"是否是非创建页面\",\r\n            " +
"            id: \"notCreate\"\r\n                        });\r\n\r\n                          allVariableList.push({\r\n                            value: \"isEdit\",\r\n                            vtype: \"Boolean\",\r\n                            package: \"\",\r\n                            note: \"是否是编辑页面\",\r\n                            id: \"isEdit\"\r\n                        });\r\n\r\n                          allVariableList.push({\r\n                            value: \"isDetail\",\r\n                            vtype: \"Boolean\",\r\n                            package: \"\",\r\n                            note: \"是否是详情页面\",\r\n                            id: \"isDetail\"\r\n                        });\r\n\r\n                        allVariableList.push({\r\n                            value: \"etype\",\r\n                            vtype: \"String\",\r\n                            package: \"\",\r\n                            note: \"编辑类型\",\r\n                            id: \"etype\"\r\n                        });\r\n                        allVariableList.push({\r\n          " +
"                  value: \"sno\",\r\n                            vtype: \"String\",\r\n                            package: \"\",\r\n                            note: \"编号\",\r\n                            id: \"sno\"\r\n                        });\r\n\r\n                        allVariableList.push({\r\n                            value: \"savedataShow\",\r\n                            vtype: \"Boolean\",\r\n                            note: \"显示保存\",\r\n                            package: \"\",\r\n                            id: \"savedataShow\"\r\n                        });\r\n\r\n                        allVariableList.push({\r\n                            value: \"canceldataShow\",\r\n                            vtype: \"Boolean\",\r\n                            package: \"\",\r\n                            note: \"显示取消\",\r\n                            id: \"canceldataShow\"\r\n                        });\r\n\r\n                        allVariableList.push({\r\n                            value: \"pageDisabled\",\r\n                            vtype: \"Boolean\",\r\n                   " +
"          package: \"\",\r\n                            note: \"页面是否被禁用\",\r\n                            id: \"pageDisabled\"\r\n                        });\r\n                }\r\n\r\n                context.allVariableList = allVariableList;\r\n                context.allTypesData = allTypesData;\r\n\r\n\r\n                callback(context);\r\n            }\r\n         ,\r\n                addLog: function () {\r\n                    var that = this;\r\n                    that.addFunction(\"Log\");\r\n                },\r\n                logTableChanged: function (val) {\r\n                    var that = this;\r\n                    console.log(val);\r\n                    if (!val) {\r\n                        return;\r\n                    }\r\n                    zmutil.getJson(\"SysSetTable\", \"getData\", { id: val }, function (objData) {\r\n\r\n                        console.log(objData);\r\n\r\n                        that.logTableCols = objData.Columns;\r\n\r\n\r\n                    });\r\n                }\r\n               " +
" ,\r\n                manualLogClick: function (");

// manualLogClick and the other manual toggles follow one pattern. Turning a flag off happens at
// once; turning it on waits for manualClick's confirmation and sets the flag only in the confirmed
// branch. Each flag enables the selects of its card. addFunction leaves this page for the
// add-function page, with the function type, app number and can-change-app flag in the query
// string. addCenterFile first asks the server for the root app through getRootApp, then forwards
// that app's SNO with 0 as the flag.
WriteLiteral(@") {
                    var that = this;
                    if (that.manualLog) {//已经在编辑
                        that.manualLog = false;
                    }
                    else {
                        that.manualClick(function () {
                            that.manualLog = true;
                        });
                    }
                },

                addFunction: function (funtype, appno,canChangeApp) {
                    var that = this;
                    location.href = ""AddFunction.aspx?funtype="" + funtype + ""&appno="" + appno + ""&ccapp="" + canChangeApp;
                },
                addCenterFile: function () {
                    var that = this;
                    zmutil.getJson(that.typeKey, ""getRootApp"", {}, function (rnobj) {
                        console.log(rnobj);
                        if (!rnobj || (!rnobj.SNO)) {
                            alert(""获取根终端出错"");
                        }
                        that.addFunction(""CenterFile");

// findLabelByValue compares with ==, so a numeric code matches its string form (1 matches "1").
// When nothing matches it returns the value itself. checkTabsValid requires 2 to 5 bottom tabs.
// Row by row, it also requires title, UrlFirst, icon, activeIcon and iconfont, and reports the
// first gap with a 1-based row number; for example, a third row without icon is reported as row 3.
// doTabDelete refuses to go below two rows and doTabAdd stops at five, so the count limits also
// hold while editing, not only on save.
WriteLiteral(@""", rnobj.SNO, 0);
                        
                    }, function (rnobj) {
   
                        alert(""出错"");
                    });
    
                   
                },

        findLabelByValue: function(list,val){ 
            var that = this;
            for (var item of list) {
                if (item.value == val) {
                    return item.label;
                }
            }
            return val;
        },
        checkTabsValid: function() {
            var that = this;
            var curLen = that.tabConfigTabs.length;
            if (curLen < 2) {
                Vue.prototype.$message.warning(""底部tab最少有2个"");
                return false;
            }
            else if (curLen > 5) {
                Vue.prototype.$message.warning(""底部tab最多有5个"");
                return false;
            }
            for (var i = 0; i < curLen; i++) {
                var newItem = that.tabConfigTabs[i];
                if (!newItem.title) {
   " +
"                 Vue.prototype.$message.warning(\"底部tab项标题不能为空，第\" + (i + 1) + \"行\");\r\n                    return false;\r\n                }\r\n                if (!newItem.UrlFirst) {\r\n                    Vue.prototype.$message.warning(\"底部tab项链接地址不能为空，第\" + (i + 1) + \"行\");\r\n                    return false;\r\n                }\r\n                if (!newItem.icon) {\r\n                    Vue.prototype.$message.warning(\"底部tab项普通图标不能为空，第\" + (i + 1) + \"行\");\r\n                    return false;\r\n                }\r\n                if (!newItem.activeIcon) {\r\n                    Vue.prototype.$message.warning(\"底部tab项激活图标不能为空，第\" + (i + 1) + \"行\");\r\n                    return false;\r\n                }\r\n                if (!newItem.iconfont) {\r\n                    Vue.prototype.$message.warning(\"底部tab项字体图标不能为空，第\" + (i + 1) + \"行\");\r\n                    return false;\r\n                }\r\n\r\n            }\r\n            return true;\r\n        },\r\n        saveTabTitleInput: function(row) {\r\n\r\n        },\r\n        handleTabTitleInputBlur: fu" +
"nction(row) {\r\n\r\n        },\r\n        doTabDelete: function(row, index) {\r\n\r\n            var that = this;\r\n            var curLen = that.tabConfigTabs.length;\r\n            if (curLen <= 2) {\r\n                Vue.prototype.$message.warning(\"底部tab最少有2个，你可以添加完新的再删除该条\");\r\n                return;\r\n            }\r\n            that.tabConfigTabs.splice(index, 1);\r\n        },\r\n        doTabUp: function(row, index) {\r\n            var that = this;\r\n            var deleteArray = that.tabConfigTabs.splice(index, 1);\r\n            that.tabConfigTabs.splice(index - 1, 0, deleteArray[0]);\r\n        },\r\n        doTabDown: function(row, index) {\r\n            var that = this;\r\n            var deleteArray = that.tabConfigTabs.splice(index, 1);\r\n            that.tabConfigTabs.splice(index + 1, 0, deleteArray[0]);\r\n        },\r\n        doTabAddShow: function() {\r\n            var that = this;\r\n            if (that.checkTabsValid()) {\r\n\r\n                var cfg = that.tabConfigTabs;\r\n                console.log(cfg);\r\n                va" +
"r cfgstr = JSON.stringify(cfg);\r\n                console.log(cfgstr);\r\n                alert(cfgstr);\r\n            }\r\n        },\r\n\r\n        checkConfigTreeValid: function() {\r\n            var that = this;\r\n            return true;\r\n        },\r\n        doConfigTreeShow: function() {\r\n            var that = this;\r\n            if (that.checkConfigTreeValid()) {\r\n\r\n                var cfg = that.dataConfig;\r\n                console.log(cfg);\r\n               \r\n\r\n                var jsonData = that.treeDataToJsonData(cfg)\r\n\r\n\r\n                 var cfgstr = JSON.stringify(jsonData);\r\n\r\n                that.formData.ListPageBegin = cfgstr;\r\n                console.log(cfgstr);\r\n\r\n               alert(cfgstr);\r\n            }\r\n        },\r\n        doTabAdd: function() {\r\n            var that = this;\r\n            var curLen = that.tabConfigTabs.length;\r\n            if (curLen >= 5) {\r\n                Vue.prototype.$message.warning(\"底部tab最多有5个\");\r\n                return;\r\n            }\r\n            var newItem = {\r\n      " +
"          title: \"\",\r\n                icon: \"\",\r\n                activeIcon: \"\",\r\n                fontname: \"\",\r\n                iconfont: \"\",\r\n                iconunicode: \"\",\r\n                AppName: \"\",\r\n                Catagory: \"\",\r\n                FunKey: \"\",\r\n                Operator: \"\",\r\n                UrlParams: \"\",\r\n                UrlFirst: \"\",\r\n                UrlType: \"\",\r\n            };\r\n            that.tabConfigTabs.push(newItem);\r\n        },\r\n\r\n        appendConfig(data, type) {\r\n              var that = this;\r\n            const newChild = { id: id++, label: \'newadd\', type: type };\r\n            if (type == \"Object\") {\r\n                newChild.children = [];\r\n            }\r\n            else {\r\n                newChild.val = \"\";\r\n            }\r\n            if (!data.children) {\r\n                this.$set(data, \'children\', []);\r\n            }\r\n            data.children.push(newChild);\r\n        },\r\n         appendTreeRootConfig(type) {\r\n             var that = this;\r\n            const newChil" +
"d = { id: id++, label: 'newadd', type: type };\r\n            if (type == \"Object\") {\r\n                newChild.children = [];\r\n            }\r\n            else {\r\n                newChild.val = \"\";\r\n            }\r\n            that.dataConfig.push(newChild);\r\n        },\r\n\r\n        removeConfig(node, data) {\r\n            const parent = node.parent;\r\n            const children = parent.data.children || parent.data;\r\n            const index = children.findIndex(d => d.id === data.id);\r\n            children.splice(index, 1);\r\n        },\r\n        doEditDefaultField: function() {\r\n            var that = this;\r\n            location.href=\"ColumnMutiEdit.aspx?pid=\"+that.formData.SNO+\"&type=global\";\r\n            },\r\n            doCancel: function() {\r\n                var that = this;\r\n                //location.href=\"Table.aspx\";\r\n            }\r\n        ,\r\n            encryptTypeChanged: function(e) {\r\n                var that = this;\r\n                that.refreshEncryptScript();\r\n        }\r\n        ,\r\n            encrypt");

// refreshEncryptScript regenerates encryptScript when the type changes or when the key, prefix or
// suffix field loses focus. It returns early for flow types and clears the script for none. For
// example, DESEncryptToBase64 with pre "p", key "k" and suf "s" gives String dst=
// "p"+CryptUtil.DESEncryptToBase64(src,"k")+"s"; followed by return dst; on a new line. MD5 with
// no extras gives String dst= CryptUtil.MD5(src);. A DES type with no key passes the literal
// "nokey" as the second argument.
WriteLiteral(@"ConfigBlur: function(e) {
            var that = this;
                that.refreshEncryptScript();
        }
                 ,
            refreshEncryptScript: function(e) {
                var that = this;
                if (that.encryptTypeIsFlow) { 
                    return;
                }
     
                var encryptType = that.encryptType;
                console.log(encryptType);
                if (!encryptType || encryptType == ""none"") {
                    that.encryptScript = """";
                    return;
                }

                var pre = that.encryptConfig.pre;
                var suf = that.encryptConfig.suf;
                var key = that.encryptConfig.key;
                console.log(that.encryptConfig);

                var line = ""\r\n"";
                var dq = ""\"""";
                var dst = ""String dst= "";
                if (pre) {
                        dst = dst + dq + pre + dq + ""+"";
                }
                var keystr ="""";
                if (that.encryptTypeNeedKey) {
                    if (key) {
                        keystr = "",\"""" + key+""\"""";
                    }
                    else {
                            keystr = "","" + ""\""nokey\"""";
                    }
                   
                }

                dst = dst + ""CryptUtil."" + encryptType + ""(src"" + keystr + "")"";
               
                if (suf) {
                        dst = dst + ""+""+ dq + suf + dq ;
                }
                dst = dst + "";"";

                    dst = dst +  line + ""return dst;"";

                that.encryptScript = dst;
                console.log(that.encryptScript);
            }
                ,
         loadEncryptData: function(src) {
              var that = this;
               var  encryptType = """";
              var script = """";
              var config = """";
              var splitStr = zmutil.getMethodSplitStr();
                    if (src && src.indexOf(splitStr) >=" + @" 0) {
                        var ary = src.split(splitStr);
                 script = ary[0];
                 encryptType = ary[2];
                 config = ary[3];
             }
                if (!encryptType) {
                    encryptType = ""none"";
                }

             if (encryptType == ""flow"" || encryptType == ""script"") {
                     that.encryptFlowScript = src;
                     that.encryptScript = """";
             }
             else {
                    that.encryptFlowScript = """";
                    that.encryptScript = script;
                 if (config) {
                      that.encryptConfig = JSON.parse(config);
                 }
             }
             if (encryptType == ""script"") {
                 encryptType = ""flow"";
             }
             that.encryptType = encryptType;
         }
        ,
        saveEncryptData: function() {
            var that = this;
            var encryptType = that.encryptType;
        " +
"    if (encryptType == \"flow\" || encryptType == \"script\") {\r\n                return that.encryptFlowScript;\r\n            }\r\n            else if (encryptType == \"none\") {\r\n                return \"\";\r\n            }\r\n            else {\r\n                var clsObj = {\r\n                    scriptStr: that.encryptScript,\r\n                    namePackage: \"\",\r\n                    scriptConfig: \"\",\r\n                    editType: encryptType,\r\n                    info: that.encryptConfig\r\n                };\r\n                var ret = zmutil.saveSplitMethodObject(clsObj);\r\n                return ret;\r\n            }\r\n        }\r\n        ,\r\n         checkAndSavePrintData: function () {\r\n                    var that = this;\r\n                    var config={};\r\n                    if(that.hasClodopPrintType){\r\n                        if(!that.printConfig.clodopUrl){\r\n                            alert(\"打印设置 clodop地址需要输入！\");\r\n                            return false;\r\n                        }\r\n                        config." +
"clodopUrl=that.printConfig.clodopUrl;\r\n                    }\r\n                          if(that.hasWebsocketPrintType){\r\n                                if(!that.printConfig.websocketUrl){\r\n                                    alert(\"打印设置 websocket地址需要输入！\");\r\n                                     return false;\r\n                                }\r\n                                config.websocketUrl=that.printConfig.websocketUrl;\r\n\r\n                                  if(!that.printConfig.websocketTocken){\r\n                                    alert(\"打印设置 websocket密钥需要输入！\");\r\n                                     return false;\r\n                                }\r\n                                 config.websocketTocken=that.printConfig.websocketTocken;\r\n\r\n                          }\r\n                        that.formData.PrintConfig = JSON.stringify(config);\r\n             return true;\r\n                },\r\n        doSave: function() {\r\n            var that = this;\r\n            this.$refs.formData.validate(function(valid," +
" errorRules) {\r\n                if (valid) {\r\n\r\n                    if (!that.checkTabsValid()) { \r\n                        return false;\r\n                    }\r\n\r\n                    //保存配置文件 tabbar\r\n                    var tabBar = {\r\n                        color:that.tabColor,\r\n                        backgroundColor:that.tabBackgroundColor,\r\n                        selectedColor:that.tabSelectedColor,\r\n                        tabs:that.tabConfigTabs\r\n                    };\r\n                    var cfg = {\r\n                        defaultPage:that.defaultPage,\r\n                                loginPage: that.loginPage,\r\n                                afterLoginPage: that.afterLoginPage,\r\n                                noFunctionPage: that.noFunctionPage,\r\n                                qrcodeFun: that.qrcodeFun,\r\n                                logoutFun: that.logoutFun,\r\n                                mainFun: that.mainFun,\r\n                        tabBar:tabBar\r\n                    };\r\n             " +
"       that.formData.ListPageConfigs=JSON.stringify(cfg);\r\n\r\n                    if (!that.checkConfigTreeValid()) { \r\n                          return false;\r\n                    }\r\n                            if (!that.checkAndSavePrintData()) {\r\n                                return false;\r\n                            }\r\n                    var cfg = that.dataConfig;\r\n                    var jsonData = that.treeDataToJsonData(cfg)\r\n                    var cfgstr = JSON.stringify(jsonData);\r\n                            if (that.isCustomCacheType && that.selectPlugins.indexOf(that.formData.DefaultCacheType) < 0) {\r\n                                alert(\"默认缓存类型必须在选中的插件中！\");\r\n                                return false;\r\n                    }\r\n                            that.formData.PluginInfo = that.selectPlugins.join(\",\");\r\n\r\n                            that.formData.ListPageBegin = cfgstr;\r\n\r\n                            if (!that.checkSavethirdOauths()) {\r\n                                return false\r\n " +
"                           }\r\n                            that.formData.ThirdOauthConfigs = JSON.stringify(that.thirdOauths);\r\n                            that.formData.EncryptConfig = that.saveEncryptData();\r\n\r\n                    this.loading = true;\r\n                    var data = that.formData;\r\n                    data[\"SNO\"] = that.billId;\r\n                    if (that.$refs.packageFun && that.$refs.packageFun.saveToData) {\r\n                        if (!that.$refs.packageFun.saveToData(data)) {\r\n                            return false;\r\n                        }\r\n                    }\r\n                    //test\r\n                     // data[\"CurInfo\"] =\"\";\r\n                            \r\n                    zmutil.doSave(that.typeKey, that.edtype, data, function() {\r\n                        this.loading = false;\r\n                        if (that.edtype != \"add\") {\r\n                            location.reload();\r\n                        }\r\n                        else {\r\n                            that" +
".doCancel();\r\n                        }\r\n                    });\r\n                } else {\r\n                    zmutil.validatorShowError(that, errorRules);\r\n                    return false\r\n                }\r\n            });\r\n        }\r\n        ,\r\n        setCtrStatus: function() {\r\n            var that = this;\r\n                    if (that.formData.ThirdOauthConfigs && that.formData.ThirdOauthConfigs.indexOf(\'}\') > 0) {\r\n                        that.thirdOauths = JSON.parse(that.formData.ThirdOauthConfigs);\r\n                    }\r\n\r\n        }\r\n        ,\r\n        treeDataToJsonData: function(treeData) {\r\n            var that = this;\r\n            var jsonData = {};\r\n            for (var index in treeData) {\r\n                var item = treeData[index];\r\n                if (item.type == \"Object\") {\r\n                    jsonData[item.label] = that.treeDataToJsonData(item.children);\r\n                }\r\n                else {\r\n                    jsonData[item.label] = item.val;\r\n                }\r\n            }\r");

// jsonDataToTreeData reverses treeDataToJsonData. Each key becomes a node with a fresh id from the
// shared counter. Objects become "Object" nodes with recursive children; every other value becomes
// a "String" node holding the raw value, so a stored number stays a number. Arrays count as
// objects, so ["x"] becomes an Object node with a child labelled "0". On save, treeDataToJsonData
// maps each label to its val, or to the recursive result for Object nodes, so duplicate labels at
// one level keep only the last. Example: {a:"1",o:{b:"2"}} becomes nodes a and o(b), then the same
// object again.
WriteLiteral(@"
            return jsonData;
        }
,
            jsonDataToTreeData: function(jsonData) { 
                var that=this;
               var treeData = [];
                for (var key in jsonData) { 
                    var val = jsonData[key];
                    var treeItem = {
                        id: id++,
                        label:key
                    };
                    if (val instanceof Object) {
                        treeItem.type = ""Object"";
                        treeItem.children = that.jsonDataToTreeData(val);
                    }
                    else {
                        treeItem.type = ""String"";
                        treeItem.val = val;
                    }
                    treeData.push(treeItem);
                }
                return treeData;
            },
         fillData:function(billId) {
			var that=this;
            zmutil.fillData(that.typeKey,billId, function (obj) {
				that.formData=obj;
                console.");

// fillData is the load path for edit and detail pages. zmutil.fillData returns the record, which
// replaces formData; the JSON-text fields are then unpacked. ListPageBegin and ListPageConfigs are
// parsed without guards, so an empty or invalid value throws and skips the remaining steps.
// ListPageConfigs must also contain tabBar. defaultPage is always replaced, while the other six
// page objects keep their blanks when absent. PrintConfig is merged key by key into the defaults.
// Then the log columns are fetched, EncryptConfig is split, PluginInfo becomes selectPlugins, and
// the package-fun editor receives PackageFuns. setCtrStatus runs last.
WriteLiteral(@"log(obj.ListPageBegin);
               var jsonData = JSON.parse(obj.ListPageBegin);
                console.log(jsonData);
             var treeData =that.jsonDataToTreeData(jsonData);
                console.log(treeData);
                that.dataConfig = treeData;
                console.log(obj.ListPageConfigs);
                var cfgJson=JSON.parse(obj.ListPageConfigs);
                var cfgTabJson=cfgJson.tabBar;
                console.log(cfgTabJson);
                that.defaultPage = cfgJson.defaultPage;
                if(cfgJson.loginPage)
                {
                            that.loginPage = cfgJson.loginPage;
                }
                        if (cfgJson.afterLoginPage) {
                            that.afterLoginPage = cfgJson.afterLoginPage;
                }
                        if (cfgJson.noFunctionPage) {
                            that.noFunctionPage = cfgJson.noFunctionPage;
                        }
                        if (cfgJson.qrcod" +
"eFun) {\r\n                            that.qrcodeFun = cfgJson.qrcodeFun;\r\n                        }\r\n                        if (cfgJson.logoutFun) {\r\n                            that.logoutFun = cfgJson.logoutFun;\r\n                        }\r\n                        if (cfgJson.mainFun) {\r\n                            that.mainFun = cfgJson.mainFun;\r\n                        }\r\n                        that.logTableChanged(that.formData.LogTableSno);\r\n\r\n                that.tabColor=cfgTabJson.color;\r\n                that.tabBackgroundColor=cfgTabJson.backgroundColor;\r\n                that.tabSelectedColor=cfgTabJson.selectedColor;\r\n                that.tabConfigTabs=cfgTabJson.tabs;\r\n\r\n                        if (obj.PrintConfig) {\r\n                            var jsonDataPrintConfig = JSON.parse(obj.PrintConfig);\r\n                            for(var prop in jsonDataPrintConfig){\r\n                                that.printConfig[prop]=jsonDataPrintConfig[prop];\r\n                            }\r\n                  " +
"      }\r\n                        that.loadEncryptData(obj.EncryptConfig);\r\n                        that.selectPlugins = that.pluginsToArray(obj.PluginInfo);\r\n                if (that.$refs.packageFun && that.$refs.packageFun.loadData) {\r\n                    that.$refs.packageFun.loadData(obj.PackageFuns);\r\n                }\r\n\t\t\t\tthat.setCtrStatus();\r\n            });\r\n        },\r\n        pluginsToArray: function (str) {\r\n            if (str) { \r\n                var list = str.split(\",\");\r\n                return list;\r\n            }\r\n            return [];\r\n        \r\n        }\r\n\r\n\r\n        ,\r\n        RunTimeScript: function(type) {\r\n            var that=this;\r\n            zmutil.getJson(that.typeKey, \"runTimeScript\", { type: type }, function (rnobj) {\r\n                console.log(rnobj);\r\n                alert(\"完成\");\r\n            }, function (rnobj) {\r\n                console.log(rnobj);\r\n                alert(\"出错\");\r\n            });\r\n        },\r\n        doMenuRunTimeScript: function() {\r\n            var that=t");

// RunTimeScript sends one script type name to the runTimeScript action for this type key through
// zmutil.getJson, and shows an alert from either callback. The two sync buttons map to
// OnSysMenuChanged and OnSysFunctionChanged. fontDlgSelectShow records the target collection and
// row, points the iframe at the icon picker with popupID set to the font dialog key, and opens the
// dialog.
WriteLiteral(@"his;
            that.RunTimeScript(""OnSysMenuChanged"");
        },
        doFunctionRunTimeScript: function() {
            var that=this;
            that.RunTimeScript(""OnSysFunctionChanged"");
        },
            fontDlgSelectShow:function(etype,row,index){
                var that=this;
                    that.curTabEditType = etype;
                that.curTabEditIndex = index;
                that.fontDlgSrc=""/ConfigTime/IconSelect.aspx?popupID=""+fontDlgData.key+""&language=html&fromp=menu"";
                that.fontDlgActive=true;
            
            }
             ,
            fontDlgClose:function(){
                var that=this;
                that.fontDlgActive=false;
            }
             ,
            fontDlgOk:function(){

                var that=this;
                 var childWin = fontDlgData.dlgWindow;
                        if (childWin.saveIsOk) {
                            if (childWin.saveIsOk()) {

                               var fdata=");

// fontDlgOk acts only if the registered child window has saveIsOk and that call returns true;
// otherwise the dialog stays open and nothing changes. From the returned data, fontName, cls and
// ucode are copied into fontname, iconfont and iconunicode of the recorded row, in thirdOauths
// when the edit type says so and in tabConfigTabs otherwise. The row object is changed in place,
// so the icon span built by tabClassIconFile updates without rebuilding the list.
WriteLiteral(@" fontDlgData.dlgRetData ;
                               console.log(fdata);
                            if (that.curTabEditType == ""thirdOauths""){
                                that.thirdOauths[that.curTabEditIndex][""fontname""] = fdata.fontName;
                                that.thirdOauths[that.curTabEditIndex][""iconfont""] = fdata.cls;
                                that.thirdOauths[that.curTabEditIndex][""iconunicode""] = fdata.ucode;
                            }else{

                            
                               that.tabConfigTabs[that.curTabEditIndex][""fontname""] = fdata.fontName;
                               that.tabConfigTabs[that.curTabEditIndex][""iconfont""] = fdata.cls;
                               that.tabConfigTabs[that.curTabEditIndex][""iconunicode""] = fdata.ucode;
}
                                 //that.fontNameIconFile=fdata.fontName;
                                 //that.ucodeIconFile=fdata.ucode;
                                 //that.clsIconFile=fda");

// linkDlgSelectShow prepares the link picker's query. disablescript, disablefun and disableurl are
// always set to 1. inputpage=1 is added for indexes up to 9, which includes every negative page
// code. The row's UrlType, UrlFirst and Operator go in as lType, df and ds. Those values and
// UrlParams are also stored on window._linkFunParams. The ?? fallback replaces only null or
// undefined, so an empty string passes through; Operator has no fallback. The index is kept in
// curTabEditIndex for linkDlgOk.
WriteLiteral(@"ta.cls;
                                that.fontDlgClose();
                            }
                        }
            
          }
        ,
            linkDlgSelectShow: function(row, index) {
                var that = this;
                that.curTabEditIndex = index;
                var pp = [];
                pp.push(""disablescript=1"");
                pp.push(""disablefun=1"");
                pp.push(""disableurl=1"");
                    if (index<=9){
                        pp.push(""inputpage=1"");
                    }
              
                window._linkFunParams.ide = row[""UrlParams""] ?? """";
                window._linkFunParams.lt = row[""UrlType""] ?? """";

                pp.push(""lType=""+window._linkFunParams.lt);

                window._linkFunParams.dfirst = row[""UrlFirst""] ?? """";
                 pp.push(""df=""+window._linkFunParams.dfirst);
                window._linkFunParams.dsecond = row[""Operator""];
                pp.push(""ds=""+window._linkFunP");

// Example: tab row 2 with UrlType "fun", UrlFirst "a" and Operator "o" gives
// popupID=5&disablescript=1&disablefun=1&disableurl=1&inputpage=1&lType=fun&df=a&ds=o after the
// picker path. linkDlgOk follows the same rule as the other Ok handlers: it proceeds only when the
// child's saveIsOk returns true, then reads the stored result.
WriteLiteral(@"arams.dsecond);

                that.linkDlgSrc = ""/mng/linkProperty.aspx?popupID="" + linkDlgData.key + ""&""+pp.join(""&"");
                that.linkDlgActive = true;
            }
             ,
            linkDlgClose:function(){
                var that=this;
                that.linkDlgActive=false;
            }
             ,
            linkDlgOk:function(){

                var that=this;
                 var childWin = linkDlgData.dlgWindow;
                        if (childWin.saveIsOk) {
                            if (childWin.saveIsOk()) {
                               var callbackData= linkDlgData.dlgRetData ;
                                console.log(callbackData);
        
                                //curTabEditIndex为-1时候选择的是默认页面
                            var rowData ={};
                            if (that.curTabEditIndex >= 0){
                                rowData = that.tabConfigTabs[that.curTabEditIndex];
                            }
                ");

// curTabEditIndex selects the object to update. A value of 0 or more is a bottom-tab row. The odd
// codes -3 through -13 select loginPage, afterLoginPage, noFunctionPage, qrcodeFun, logoutFun and
// mainFun in turn. Any other value, which the home-page button sends as -1, falls through to
// defaultPage. These codes must match the ones passed by the buttons in the global config tab.
WriteLiteral(@"            else if (that.curTabEditIndex ==-3){
                                rowData = that.loginPage;
                            }
                            else if (that.curTabEditIndex ==-5){
                                rowData = that.afterLoginPage;
                            }
                            else if (that.curTabEditIndex == -7) {
                                rowData = that.noFunctionPage;
                            }
                            else if (that.curTabEditIndex == -9) {
                                rowData = that.qrcodeFun;
                            }
                              else if (that.curTabEditIndex == -11) {
                                rowData = that.logoutFun;
                            }
                            else if (that.curTabEditIndex == -13) {
                                rowData = that.mainFun;
                            }
                            else
                            {//-1
               ");

// The picked object is changed in place. jIde, type and dfirst become UrlParams, UrlType and
// UrlFirst. AppName and Catagory are blanked when the matching ignore count is above 0. For
// example, AppIgnoreName 1 with AppName "a" stores an empty AppName, so tabLinkText drops the /a
// part. FunKey is cleared only for the home page when PathSpaceType equals 3; otherwise it is
// copied. doSave serializes these objects as they are, so the fields written here are what
// ListPageConfigs stores.
WriteLiteral(@"                 rowData = that.defaultPage;
                            }

                                rowData[""UrlParams""] = callbackData.jIde;
                                rowData[""UrlType""] = callbackData.type;
                                rowData[""UrlFirst""] = callbackData.dfirst;
                                 rowData[""AppName""] =callbackData.AppIgnoreName>0?"""": callbackData.AppName;
                                 rowData[""Catagory""] = callbackData.CategoryIgnoreName>0?"""":callbackData.CategoryName;
                                if (that.curTabEditIndex == -1 && callbackData.PathSpaceType == 3) {
                                    //默认页面可以忽略PathSpaceType FunKey
                                    rowData[""FunKey""] = """";
                                }
                                else { 
                                     rowData[""FunKey""] = callbackData.FunKey;
                                }
                                 rowData[""Operator""] = callbackData.key");

// resourceDlgSelectShow records the target collection, row and icon field (icon or activeIcon),
// then opens the single-image picker; resourceDlgOk writes to that field. The Close methods only
// hide their dialog and leave the recorded target in place for the next Ok.
WriteLiteral(@";
                                that.linkDlgClose();
                            }
                        }
            
          }
        ,
                resourceDlgSelectShow: function (etype, row, index, iconkey) {
                var that=this;
                    that.curTabEditType = etype;
                that.curTabEditIndex = index;
                 that.curTabIconkey = iconkey;
                that.resourceDlgSrc=""/ConfigTime/Resource.aspx?popupID=""+resourceDlgData.key+""&muti=0&type=image"";
                that.resourceDlgActive=true;
            
            }
             ,
            resourceDlgClose:function(){
                var that=this;
                that.resourceDlgActive=false;
            }
             ,
            resourceDlgOk: function() {
                var that = this;
                var childWin = resourceDlgData.dlgWindow;
                if (childWin.saveIsOk) {
                    if (childWin.saveIsOk()) {

                        var c");

// After a confirmed pick, only the first returned file is used, and its filePath goes into the
// recorded field. For example, choosing two files for activeIcon on row 0 stores the first path in
// tabConfigTabs[0].activeIcon. An empty result leaves the row unchanged, and the dialog still
// closes because the close call is outside the length check.
WriteLiteral(@"allbackData = resourceDlgData.dlgRetData;
                        if (callbackData && callbackData.length > 0) {
                            var t = callbackData[0];
                            console.log(t);
                            //obj.title.lpid = t.fileId;
                            //obj.title.lp = t.filePath;
                            //obj.title.lw = t.fileWidth;
                            //obj.title.lh = t.fileHeight;
                                if (that.curTabEditType == ""thirdOauths"") {
                                    that.thirdOauths[that.curTabEditIndex][that.curTabIconkey] = t.filePath;
                                } else {


                                    that.tabConfigTabs[that.curTabEditIndex][that.curTabIconkey] = t.filePath;
                                }
                            console.log(t.filePath);
                        }
                        that.resourceDlgClose();
                    }
                }
            }

     ");

// manualClick shows a yes/no warning that manual editing clears the table structure relations. It
// runs callback only on yes; on no it just logs. All six manual toggles go through this one gate,
// so changing the prompt or its buttons changes every card at once.
WriteLiteral(@"           , 
                manualClick: function (callback) {
                    var that = this;
                    this.$confirm('手动编辑需要清楚表结构关系, 是否继续?', '提示', {
                        confirmButtonText: '是',
                        cancelButtonText: '否',
                        type: 'warning'
                    }).then(() => {
                        callback();
                    }).catch(() => {
                        console.log(""不再继续编辑"");
                    });
                },
                manualBillCodeTypeClick: function () {
                    var that = this;
                    if (that.manualBillCodeType) {//已经在编辑
                        that.manualBillCodeType = false;
                    }
                    else {
                        that.manualClick(function () {
                            that.manualBillCodeType = true;
                        });
                    }
                },
                manualAccountClick: function () {
       ");

// The account and central storage toggles follow the same rule as the log toggle: immediate off,
// confirmed on.
WriteLiteral(@"             var that = this;
                    if (that.manualAccount) {//已经在编辑
                        that.manualAccount = false;
                    }
                    else {
                        that.manualClick(function () {
                            that.manualAccount = true;
                        });
                    }
                },
                manualCenterFileClick: function () {
                    var that = this;
                    if (that.manualCenterFile) {//已经在编辑
                        that.manualCenterFile = false;
                    }
                    else {
                        that.manualClick(function () {
                            that.manualCenterFile = true;
                        });
                    }
                },
                manualClientsAuthClick: function () {
                    var that = this;
                    if (that.manualClientsAuth) {//已经在编辑
                        that.manualClientsAuth = false;
");

// The script ends by passing mainVueObj to ThirdOauthEditorScriptManageVue and then to ManageVue.
// Both get the same object, so any change the first call makes to it is present when the second
// call receives it.
WriteLiteral(@"                    }
                    else {
                        that.manualClick(function () {
                            that.manualClientsAuth = true;
                        });
                    }
                },
                manualThirdAuthClick: function () {
                    var that = this;
                    if (that.manualThirdAuth) {//已经在编辑
                        that.manualThirdAuth = false;
                    }
                    else {
                        that.manualClick(function () {
                            that.manualThirdAuth = true;
                        });
                    }
                },

  }
};
        ThirdOauthEditorScriptManageVue(mainVueObj);
        ManageVue(mainVueObj);

    </script>
");

            } );

// Top button bar of the form. Its Save button and the one in the bottom bar both call doSave.
WriteLiteral(@"<el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">

");

            // Only the exact text "detail" suppresses Save, so add, edit, null and any other edit
            // type get the button.
            if (edtype != "detail") {


// doSave first runs the form rules. It then works through these steps in order: bottom-tab checks,
// then the tab bar and seven page objects into ListPageConfigs; print checks into PrintConfig; the
// config tree into ListPageBegin; the cache-type check against selectPlugins; PluginInfo as a
// comma list; third-party logins into ThirdOauthConfigs; encryption into EncryptConfig; SNO set to
// billId; and the package-fun editor's saveToData. A failing step returns before zmutil.doSave,
// but fields packed by earlier steps stay in formData. After the call, edit pages reload and add
// pages call doCancel.
WriteLiteral(@"                           <el-button  type=""primary"" class=""btn  do-save"" v-on:click=""doSave"">
                               保存
                            </el-button>
");

        }

// The form's ref name formData is what doSave validates, and activeTabName chooses the visible
// tab. The full-name input is bound to formDataFullName, which joins FirstSpace, ProductSpace and
// Name with dots; for example, "p", "q" and "n" give "p.q.n". Its setter only logs and the input
// is disabled, so the name cannot be changed here.
WriteLiteral(@"
                   </el-button-group>
  </el-col>
</el-row>

            <div class=""zm-form-wrapper"">
              
    <el-form ref=""formData"" :model=""formData"" :rules=""formRules""  label-width=""120px""  class=""zm-form"">
<el-tabs class=""zm-nav-tabs"" v-model=""activeTabName"">
    
    
    <el-tab-pane  name=""id_base"" label=""基本"">
<el-form-item class=""form-group""      label=""全名""  prop=""Name"">
                    <template slot=""label"">
                        <span>
                            全名
                            <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                                <i class=""el-icon-question""></i>
                                <div slot=""content"">
                                    <p>不能在此处修改名称，如需修改，请到客户端工具 先生成当前项目模板 然后再用模板创建新名称的项目</p>
                                </div>
                            </el-tooltip>
                        </span>
                    </template>
                    <el-input v-model=""formDataFullName"" di");

// Items with v-if="notSupportFieldShow" render only when that flag is truthy. Their formData
// fields are still loaded and saved with the rest of formData whether or not the item is shown.
WriteLiteral(@"sabled=""disabled"" id=""id_Name"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />

</el-form-item>

<el-form-item class=""form-group""      label=""标题""  prop=""Title"">

                    <el-input v-model=""formData.Title"" id=""id_Title"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />

</el-form-item>

                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""首包名/命名空间"" prop=""FirstSpace"">

<el-input v-model=""formData.FirstSpace""  id=""id_FirstSpace"" type=""text"" class=""zm-form-input-control""/>

</el-form-item>

                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""次包名/命名空间"" prop=""ProductSpace"">

<el-input v-model=""formData.ProductSpace""  id=""id_ProductSpace"" type=""text"" class=""zm-form-input-control""/>

</el-form-item>

<el-form-item class=""form-group""      label=""通用App代码""  prop=""DefaultAppCodeName"">

                    <el-input v-model=""formData.DefaultAppCodeName"" :disabled=""true"" id=""id_");

// The three default code fields are always disabled. They travel unchanged in formData and are
// still checked by their 25-character rules on save.
WriteLiteral(@"DefaultAppCodeName"" type=""text"" class=""zm-form-input-control   zm-form-input-control-width"" />

</el-form-item>

<el-form-item class=""form-group""      label=""通用类别代码""  prop=""DefaultCategoryCodeName"">

                    <el-input v-model=""formData.DefaultCategoryCodeName"" :disabled=""true"" id=""id_DefaultCategoryCodeName"" type=""text"" class=""zm-form-input-control   zm-form-input-control-width"" />

</el-form-item>

<el-form-item class=""form-group""      label=""通用分类代码""  prop=""DefaultOpPackageName"">

                    <el-input v-model=""formData.DefaultOpPackageName"" :disabled=""true"" id=""id_DefaultOpPackageName"" type=""text"" class=""zm-form-input-control   zm-form-input-control-width"" />

</el-form-item>

<el-form-item class=""form-group""      label=""主题风格""  prop=""AppStyle"">

");

        // PlAllThemes must be a string[,] in ViewData or the cast throws. The select helper gets
        // the element id, the option list and the model path it binds to.
        Write(Html.ElSelect("id_AppStyle", (string[,])ViewData["PlAllThemes"], "formData.AppStyle"));

WriteLiteral(@"
					
</el-form-item>


                <el-form-item class=""form-group"" label=""开发模式"" prop=""DevMode"">
                    ");

        // The remaining selects in this tab follow the same three-argument pattern: element id,
        // PickListUtil list, and formData path.
        Write(Html.ElNumSelect("id_DevMode", QuanoTec.Util.PickListUtil.Sys_DevMode, "formData.DevMode"));

WriteLiteral(@"
                </el-form-item>
                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""功能模式"" prop=""FunMode"">
                    ");

        Write(Html.ElNumSelect("id_FunMode", QuanoTec.Util.PickListUtil.Sys_FunModeType, "formData.FunMode"));

WriteLiteral(@"
                </el-form-item>
                <el-form-item class=""form-group"" label=""主键风格"" prop=""KeyType"">
                    ");

        Write(Html.ElNumSelect("id_KeyType", QuanoTec.Util.PickListUtil.Sys_DbKeyType, "formData.KeyType"));

WriteLiteral(@"
                </el-form-item>

<el-form-item class=""form-group""   v-if=""notSupportFieldShow""      label=""生成页面类型""  prop=""GenerateType"">

");

        Write(Html.ElSelect("id_GenerateType", QuanoTec.Util.PickListUtil.GenerateType, "formData.GenerateType"));

WriteLiteral(@"
					
</el-form-item>

<el-form-item class=""form-group""   v-if=""notSupportFieldShow""     label=""默认架构""  prop=""ArchMode"">

");

        Write(Html.ElSelect("id_ArchMode", QuanoTec.Util.PickListUtil.GridView_ArchMode, "formData.ArchMode"));

WriteLiteral(@"
					
</el-form-item>

<el-form-item class=""form-group""  v-if=""notSupportFieldShow""    label=""描述""  prop=""Notes"">

<el-input v-model=""formData.Notes""  id=""id_Notes"" type=""text"" class=""zm-form-input-control""/>

</el-form-item>

<el-form-item class=""form-group""      label=""支持权限""  prop=""SupportFun"">

");

        Write(Html.ElNumSelect("id_SupportFun", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.SupportFun"));

WriteLiteral(@"
					
</el-form-item>

 <el-form-item class=""form-group""  label=""调试级别"" prop=""DebugLevel"">
                    ");

        Write(Html.ElSelect("id_DebugLevel", QuanoTec.Util.PickListUtil.Sys_DebugLevel, "formData.DebugLevel"));

WriteLiteral(@"
                </el-form-item>

                <el-form-item class=""form-group"" label=""自定义图标"" prop=""IconType"">
                    ");

        Write(Html.ElNumSelect("id_IconType", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.IconType"));

WriteLiteral(@"
                </el-form-item>

                <el-form-item class=""form-group""  label=""运行端版本号"" prop=""RunVersionCode"">
                    <el-input v-model=""formData.RunVersionCode"" id=""id_RunVersionCode"" type=""text"" class=""zm-form-input-control   zm-form-input-control-width"" />
                </el-form-item>


                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""BillTemplateType"" prop=""BillTemplateType"">
                    <el-input v-model=""formData.BillTemplateType"" id=""id_BillTemplateType"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>

                <el-form-item class=""form-group""  label=""请求监控""   prop=""IsSys"">

");

        Write(Html.ElNumSelect("id_IsSys", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.IsSys"));

WriteLiteral(@"
					
</el-form-item>
                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""脚本类型"" prop=""ScriptType"">
                    ");

        Write(Html.ElNumSelect("id_ScriptType", QuanoTec.Util.PickListUtil.Sys_Global_ScriptType, "formData.ScriptType"));

WriteLiteral(@"
                </el-form-item>


                <el-form-item class=""form-group""    v-if=""notSupportFieldShow""");

            // The Acv label is written as an attribute in three calls, which must stay together
            // and in this order, so the localized text from Lang.GetString becomes the attribute's
            // value.
            BeginWriteAttribute("label", "    label=\"", 62065, "\"", 62154, 1);

            WriteAttributeValue("", 62076, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_ACV"), 62076, 78, false);

            EndWriteAttribute();

WriteLiteral(@"  prop=""Acv"">

");

        Write(Html.ElNumSelect("id_Acv", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.Acv"));

WriteLiteral(@"
					
</el-form-item>


               

");

// These raw text inputs expose stored fields only when notSupportFieldShow is set.
// ThirdOauthConfigs shown here is overwritten by doSave from thirdOauths, so typing in it has no
// lasting effect.
WriteLiteral(@"
                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""ThirdOauthConfigs"" prop=""ThirdOauthConfigs"">
                    <el-input v-model=""formData.ThirdOauthConfigs"" id=""id_ThirdOauthConfigs"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>



                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""HasType"" prop=""HasType"">
                    <el-input v-model=""formData.HasType"" id=""id_HasType"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>



                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""TypeScript"" prop=""TypeScript"">
                    <el-input v-model=""formData.TypeScript"" id=""id_TypeScript"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>



                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""IsType"" prop=""IsType"">
             ");

        WriteLiteral(@"       <el-input v-model=""formData.IsType"" id=""id_IsType"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>



");

WriteLiteral(@"



");

WriteLiteral(@"

               

");

WriteLiteral(@"


                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""SelfScript"" prop=""SelfScript"">
                    <el-input v-model=""formData.SelfScript"" id=""id_SelfScript"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>


");

WriteLiteral(@"

                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""DefaultType"" prop=""DefaultType"">
                    <el-input v-model=""formData.DefaultType"" id=""id_DefaultType"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>



");

// VersionCode is disabled and is saved unchanged with the rest of formData.
WriteLiteral(@"                
                <el-form-item class=""form-group""      label=""数据版本号""  prop=""VersionCode"">
                    <el-input v-model=""formData.VersionCode"" :disabled=""true"" id=""id_VersionCode"" type=""text"" class=""zm-form-input-control   zm-form-input-control-width"" />
</el-form-item>

<el-form-item class=""form-group""");

            // The Remark label is built like the Acv label, from the localized caption; the Remark
            // input below is checked against the 250-character rule.
            BeginWriteAttribute("label", "      label=\"", 65448, "\"", 65542, 1);

            WriteAttributeValue("", 65461, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Remark"), 65461, 81, false);

            EndWriteAttribute();

// The backend script tab binds the controller script and namespace editors directly to formData
// fields. doSave sends their text as it is, without the packing the JSON-backed tabs need.
WriteLiteral(@"  prop=""Remark"">

<el-input v-model=""formData.Remark""  id=""id_Remark"" type=""textarea"" :rows=""5""  class=""zm-form-input-control""/>

</el-form-item>
</el-tab-pane>
<el-tab-pane  name=""id_script"" label=""后台脚本"">

<el-form-item class=""form-group""      label=""控制器脚本""  prop=""CommonDaoScript"">
                    <class-script-editor id='id_CommonDaoScript' v-bind:has-methods=""true"" v-bind:has-fields=""true"" v-bind:has-props=""true"" v-model=""formData.CommonDaoScript"" v-bind:typekey=""typeKey"" subkey=""CommonDaoScript"" class='script-edit zm-form-script-control '></class-script-editor>
</el-form-item>
<el-form-item class=""form-group""      label=""命名空间/包""  prop=""NamePackage"">

                    <name-package-editor id='id_NamePackage' v-model=""formData.NamePackage"" field=""fieldNamePackage""></name-package-editor>

</el-form-item>

<el-form-item class=""form-group""    v-if=""notSupportFieldShow""      label=""Api脚本""  prop=""CommonApiScript"">

<script-editor id='id_CommonApiScript'  v-model=""formData.CommonApiScri");

WriteLiteral(@"pt""  class='script-edit zm-form-script-control '></script-editor>
</el-form-item>

<el-form-item class=""form-group""   v-if=""notSupportFieldShow""       label=""Service脚本""  prop=""CommonServiceScript"">

<script-editor id='id_CommonServiceScript'  v-model=""formData.CommonServiceScript""  class='script-edit zm-form-script-control '></script-editor>
</el-form-item>
</el-tab-pane>





<el-tab-pane  name=""id_tabBottom"" label=""底部tab"">
<el-form-item class=""form-group""     label-width=""0""  prop=""AppScript2"">
    <div class=""tab_bottom_div""> 
      

         <el-button-group class=""zm-button-list zm-button-list-right"">
                           <el-button size=""mini"" type=""primary"" class=""btn"" v-on:click=""doTabAdd"">
                                添加tab
                            </el-button>
                   <el-button  size=""mini"" class=""btn  do-cancel"" v-on:click=""doTabAddShow"">
                        显示Json
                    </el-button>

                   </el-button-group>
      <");

// The bottom-tab table edits tabConfigTabs rows in place. The link button passes the row and its
// index to linkDlgSelectShow, and the icon columns open the image or font pickers with the field
// name to fill. doTabAddShow runs checkTabsValid and, if it passes, shows the rows as JSON in an
// alert without saving anything.
WriteLiteral(@"el-table :data=""tabConfigTabs"" style=""width:100%"">
                  <el-table-column
                    label=""标题""
                    width=""100"">
                     <template v-slot=""scope"">
                        <el-input v-model=""scope.row['title']"" maxlength=""300"" v-on:change=""saveTabTitleInput(scope.row)"" 
                           placeholder='请输入标题' 
                           size=""mini"" 
                           v-on:blur=""handleTabTitleInputBlur""/>
                  </template>
                  </el-table-column>

                  <el-table-column
                    label=""链接地址""
                    width=""350"">
                     <template v-slot=""scope"">
      <el-button class=""btnIconFile"" type=""text"" v-on:click=""linkDlgSelectShow(scope.row,scope.$index)"">{{tabLinkText(scope.row)}}</el-button>
                    </template>
                  </el-table-column>

                   <el-table-column
                    label=""普通图标""
                    width=""180""");

// Both image columns pass 'tabConfigTabs' as the edit type, which resourceDlgOk uses to pick
// tabConfigTabs over thirdOauths. They also pass the field name, icon or activeIcon, that receives
// the file path.
WriteLiteral(@">
                     <template v-slot=""scope"">
                          <el-image
      style=""width:30px; height:30px""
                                              :src=""tabImageIconSrc(scope.row,'icon')"" fit=""fill""></el-image><el-button class=""btnIconFile"" type=""text"" v-on:click=""resourceDlgSelectShow('tabConfigTabs',scope.row,scope.$index,'icon')"">选择</el-button>
                    </template>
                  </el-table-column>

                   <el-table-column
                    label=""激活图标""
                    width=""100"">
                     <template v-slot=""scope"">
                     <el-image
      style=""width:30px; height:30px""
                                              :src=""tabImageIconSrc(scope.row,'activeIcon')"" fit=""fill""></el-image><el-button class=""btnIconFile"" type=""text"" v-on:click=""resourceDlgSelectShow('tabConfigTabs',scope.row,scope.$index,'activeIcon')"">选择</el-button>
                    </template>
                  </el-table-column>

               ");

// The font icon column renders the classes from tabClassIconFile, and its button sends the row
// index to fontDlgSelectShow.
WriteLiteral(@"   <el-table-column
                    label=""字体图标""
                    width=""100"">
                     <template v-slot=""scope"">
                                    <span :class=""tabClassIconFile(scope.row)""></span> <el-button class=""btnIconFile"" type=""text"" v-on:click=""fontDlgSelectShow('tabConfigTabs',scope.row,scope.$index)"">选择</el-button>
                    </template>
                  </el-table-column>


                   

                     <el-table-column
                  fixed=""right""
                  label=""操作""
                  align=""center""
                  header-align=""center""
                  min-width=""100"">
                  <template v-slot=""scope"">
                     <el-button type=""text""   v-on:click=""doTabDelete(scope.row,scope.$index)"">删除</el-button>
                     <el-button type=""text"" :disabled=""tabCanNotMoveUp(scope.row,scope.$index)"" v-on:click=""doTabUp(scope.row,scope.$index)"">上移</el-button>
                     <el-button type=""text"" :d");

// doTabUp and doTabDown move a row by removing it and reinserting it one slot away; for example,
// [A,B,C] with Up on index 2 gives [A,C,B]. The disabled bindings keep Up off row 0 and Down off
// the last row. The colour pickers set tabColor, tabBackgroundColor and tabSelectedColor, which
// doSave packs with the rows into tabBar.
WriteLiteral(@"isabled=""tabCanNotMoveDown(scope.row,scope.$index)"" v-on:click=""doTabDown(scope.row,scope.$index)"">下移</el-button>
                  </template>
               </el-table-column>
            
            </el-table>

              <div class=""cur_form_div"">
            <div class=""cus_form_item"">
                <span class=""el-form-item__label cus_form_item_lab"">
                    tab上的文字默认颜色	
                </span>
                 <el-color-picker class=""cus_form_item_val"" v-model=""tabColor"" size=""mini""></el-color-picker>
            </div>
            <div class=""cus_form_item"">
                <span class=""el-form-item__label cus_form_item_lab"">
                    tab的背景色
                </span>
                 <el-color-picker class=""cus_form_item_val"" v-model=""tabBackgroundColor"" size=""mini""></el-color-picker>
            </div>
            <div class=""cus_form_item"">
                <span class=""el-form-item__label cus_form_item_lab"">
                    tab上的文字选中时的颜色		
     ");

// Each page button passes its page object and a fixed code to linkDlgSelectShow: -1 home, -3
// login, -5 after login, -7 no permission, -9 QR code, -11 logout, -13 main data. linkDlgOk maps
// the same codes back, so adding a page needs a button here, a branch there, and an entry in the
// object doSave packs.
WriteLiteral(@"           </span>
                 <el-color-picker class=""cus_form_item_val"" v-model=""tabSelectedColor"" size=""mini""></el-color-picker>
            </div>
        </div>
            </div> 
</el-form-item>
</el-tab-pane>


<el-tab-pane  name=""id_globalcfg"" label=""全局配置"">


       <div class=""cur_form_div"">
            <div class=""cus_form_item"">
                <span class=""el-form-item__label cus_form_item_lab"">
                    首页
                </span>
                <el-button class=""cus_form_item_val btnIconFile cus_form_item_default_page "" type=""text"" v-on:click=""linkDlgSelectShow(defaultPage,-1)"">{{tabLinkText(defaultPage)}}</el-button>
            </div>
                    <div class=""cus_form_item"">
                        <span class=""el-form-item__label cus_form_item_lab"">
                            登录页
                        </span>
                        <el-button class=""cus_form_item_val btnIconFile cus_form_item_default_page "" type=""text"" v-on:click=""linkDlgSele");

// The caption of each page button comes from tabLinkText on the same object, so it refreshes as
// soon as linkDlgOk writes the new link fields.
WriteLiteral(@"ctShow(loginPage,-3)"">{{tabLinkText(loginPage)}}</el-button>
                    </div>
                     <div class=""cus_form_item"">
                        <span class=""el-form-item__label cus_form_item_lab"">
                            登录后页
                        </span>
                        <el-button class=""cus_form_item_val btnIconFile cus_form_item_default_page "" type=""text"" v-on:click=""linkDlgSelectShow(afterLoginPage,-5)"">{{tabLinkText(afterLoginPage)}}</el-button>
                    </div>
                    <div class=""cus_form_item"">
                        <span class=""el-form-item__label cus_form_item_lab"">
                            没有权限页
                        </span>
                        <el-button class=""cus_form_item_val btnIconFile cus_form_item_default_page "" type=""text"" v-on:click=""linkDlgSelectShow(noFunctionPage,-7)"">{{tabLinkText(noFunctionPage)}}</el-button>
                    </div>
                    <div class=""cus_form_item"">
                       ");

WriteLiteral(@" <span class=""el-form-item__label cus_form_item_lab"">
                            二维码功能
                        </span>
                        <el-button class=""cus_form_item_val btnIconFile cus_form_item_default_page "" type=""text"" v-on:click=""linkDlgSelectShow(qrcodeFun,-9)"">{{tabLinkText(qrcodeFun)}}</el-button>
                    </div>
                     <div class=""cus_form_item"">
                        <span class=""el-form-item__label cus_form_item_lab"">
                            登出功能
                        </span>
                        <el-button class=""cus_form_item_val btnIconFile cus_form_item_default_page "" type=""text"" v-on:click=""linkDlgSelectShow(logoutFun,-11)"">{{tabLinkText(logoutFun)}}</el-button>
                    </div>
                    <div class=""cus_form_item"">
                        <span class=""el-form-item__label cus_form_item_lab"">
                            主要数据
                        </span>
                        <el-button class=""cus_form_item_val");

WriteLiteral(@" btnIconFile cus_form_item_default_page "" type=""text"" v-on:click=""linkDlgSelectShow(mainFun,-13)"">{{tabLinkText(mainFun)}}</el-button>
                    </div>

                   

        </div>

                <el-form-item class=""form-group"" label=""默认控制器"" prop=""DefaultController"">
                    ");

        // PlFreeControllerList must be a string[,] in ViewData; its selection is stored in
        // formData.DefaultController.
        Write(Html.ElSelect("id_DefaultController", (string[,])ViewData["PlFreeControllerList"], "formData.DefaultController"));

// The extension card binds plain inputs and one select to formData. None of them takes part in
// doSave's packing steps.
WriteLiteral(@"
                </el-form-item>

                <el-card class=""box-card"">
                    <div slot=""header"" class=""clearfix"">
                        <span>扩展设置</span>
                    </div>
                    <div class=""text item"">

                        <el-form-item class=""form-group""  label=""启用原生代码"" prop=""NativeScriptType"">
                            ");

        Write(Html.ElNumSelect("id_NativeScriptType", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.NativeScriptType"));

WriteLiteral(@"
                        </el-form-item>
                        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""ComputedScriptType"" prop=""ComputedScriptType"">
                            <el-input v-model=""formData.ComputedScriptType"" id=""id_ComputedScriptType"" type=""text"" class=""zm-form-input-control"" />
                        </el-form-item>
                        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""ExtScriptType"" prop=""ExtScriptType"">
                            <el-input v-model=""formData.ExtScriptType"" id=""id_ExtScriptType"" type=""text"" class=""zm-form-input-control"" />
                        </el-form-item>
                        <el-form-item class=""form-group"" label=""软件制造商"" prop=""Manufacturer"">
                            <el-input v-model=""formData.Manufacturer"" id=""id_Manufacturer"" type=""text"" class=""zm-form-input-control   zm-form-input-control-width"" />
                        </el-form-item>
                        <el-form-item clas");

WriteLiteral(@"s=""form-group"" label=""官方网址"" prop=""WebsiteUrl"">
                            <el-input v-model=""formData.WebsiteUrl"" id=""id_WebsiteUrl"" type=""text"" class=""zm-form-input-control   zm-form-input-control-width"" />
                        </el-form-item>

                        <el-form-item class=""form-group"" v-if=""notSupportFieldShow""  label=""隐私协议"" prop=""PrivacyAgreement"">
                            <el-input v-model=""formData.PrivacyAgreement"" id=""id_PrivacyAgreement"" type=""text"" class=""zm-form-input-control"" />
                        </el-form-item>

                        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""升级程序"" prop=""RunUpgradeScript"">
                            <el-input v-model=""formData.RunUpgradeScript"" id=""id_RunUpgradeScript"" type=""text"" class=""zm-form-input-control"" />
                        </el-form-item>

                        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""升级程序类"" prop=""RunUpgradeCls"">
                          ");

WriteLiteral(@"  <el-input v-model=""formData.RunUpgradeCls"" id=""id_RunUpgradeCls"" type=""text"" class=""zm-form-input-control"" />
                        </el-form-item>

                        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""升级程序包"" prop=""RunUpgradeNamePackage"">
                            <el-input v-model=""formData.RunUpgradeNamePackage"" id=""id_RunUpgradeNamePackage"" type=""text"" class=""zm-form-input-control"" />
                        </el-form-item>


                       
                    </div>
                </el-card>

                 <el-card class=""box-card"">
                     <div slot=""header"" class=""clearfix"">
                         <span>表单默认按钮</span>
                     </div>
                     <div class=""text item"">
                        <el-form-item class=""form-group"" label=""新建按钮"" prop=""InsertConditions"">
                            <operate-condition-editor id='id_InsertConditions' :default-operate-type=""0"" stype=""global"" :defaultop=""def");

// All five operate-condition editors share listConditionsSetVariable and
// editConditionsSetVariable. Both call commonConditionsSetVariable, which puts a variable list and
// an empty allTypesData on the context and then calls callback with it. List mode offers isPc and
// item, typed as SysGlobal. Edit mode offers isPc plus nine page-state variables, such as
// isCreate, isEdit, sno and pageDisabled, for ten in all. Each editor receives its default operate
// text through defaultop.
WriteLiteral(@"aultOperateInsertStr"" v-model=""formData.InsertConditions"" opname=""Insert"" field=""fieldInsertConditions"" v-on:listsetvariable=""listConditionsSetVariable"" v-on:editsetvariable=""editConditionsSetVariable""></operate-condition-editor>
                        </el-form-item>
                        <el-form-item class=""form-group"" label=""编辑按钮"" prop=""UpdateConditions"">
                            <operate-condition-editor id='id_UpdateConditions' :default-operate-type=""0"" stype=""global"" :defaultop=""defaultOperateModifyStr"" v-model=""formData.UpdateConditions"" opname=""Update"" field=""fieldUpdateConditions"" v-on:listsetvariable=""listConditionsSetVariable"" v-on:editsetvariable=""editConditionsSetVariable""></operate-condition-editor>
                        </el-form-item>
                        <el-form-item class=""form-group"" label=""删除按钮"" prop=""DeleteConditions"">
                            <operate-condition-editor id='id_DeleteConditions' :default-operate-type=""0"" stype=""global"" :defaultop=""defaultOperateDeleteS");

WriteLiteral(@"tr"" v-model=""formData.DeleteConditions"" opname=""Delete"" field=""fieldDeleteConditions"" v-on:listsetvariable=""listConditionsSetVariable"" v-on:editsetvariable=""editConditionsSetVariable""></operate-condition-editor>
                        </el-form-item>
                        <el-form-item class=""form-group"" label=""详情按钮"" prop=""DetailConditions"">
                            <operate-condition-editor id='id_DetailConditions' :default-operate-type=""0"" stype=""global"" :defaultop=""defaultOperateDetailStr"" v-model=""formData.DetailConditions"" opname=""Detail"" field=""fieldDetailConditions"" v-on:listsetvariable=""listConditionsSetVariable"" v-on:editsetvariable=""editConditionsSetVariable""></operate-condition-editor>
                        </el-form-item>
                         <el-form-item class=""form-group"" label=""子表单按钮"" prop=""SubOperateConditions"">
                            <operate-condition-editor id='id_SubOperateConditions' :default-operate-type=""0"" stype=""global"" :defaultop=""defaultOperateSubFormStr"" v-m");

// The sub-form editor uses opname Update, the same as the edit-button editor, but binds to its own
// SubOperateConditions field.
WriteLiteral(@"odel=""formData.SubOperateConditions"" opname=""Update"" field=""fieldSubOperateConditions"" v-on:listsetvariable=""listConditionsSetVariable"" v-on:editsetvariable=""editConditionsSetVariable""></operate-condition-editor>
                         </el-form-item>
                      
                        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""DropdownConditions"" prop=""DropdownConditions"">
                            <el-input v-model=""formData.DropdownConditions"" id=""id_DropdownConditions"" type=""text"" class=""zm-form-input-control"" />
                        </el-form-item>

                        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""ListTopBarType"" prop=""ListTopBarType"">
                            <el-input v-model=""formData.ListTopBarType"" id=""id_ListTopBarType"" type=""text"" class=""zm-form-input-control"" />
                        </el-form-item>


                        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""Opera");

// The account card's two selects are disabled until manualAccountClick is confirmed. The table
// select appears when the flag is on or when HasAccount is above 0.
WriteLiteral(@"teShowImageType"" prop=""OperateShowImageType"">
                            <el-input v-model=""formData.OperateShowImageType"" id=""id_OperateShowImageType"" type=""text"" class=""zm-form-input-control"" />
                        </el-form-item>



                 
                    </div>
                 </el-card>

                <el-card class=""box-card"">
                    <div slot=""header"" class=""clearfix"">
                        <span>登录帐号</span>
                        <el-button style=""float: right; padding: 3px 0"" type=""text"" v-on:click=""manualAccountClick"">手动编辑</el-button>
                    </div>
                    <div class=""text item"">
                        <el-form-item class=""form-group"" label=""是否有登录表"" prop=""HasAccount"">
                            ");

        // The trailing argument adds a :disabled binding to !manualAccount. The same pattern ties
        // every guarded select in the following cards to its own manual flag.
        Write(Html.ElNumSelect("id_HasAccount", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.HasAccount", "", "", " :disabled='!manualAccount'"));

WriteLiteral("\t");

WriteLiteral(@"
                        </el-form-item>
                        <el-form-item class=""form-group"" v-if=""manualAccount||formData.HasAccount>0"" label=""登录帐号表"" prop=""AppAccount"">
                            ");

        // PlAllEntitys supplies the entity list for every table picker in this and the following
        // cards, and must be a string[,] each time it is cast.
        Write(Html.ElSelect("id_AppAccount", (string[,])ViewData["PlAllEntitys"], "formData.AppAccount", "", null, false, " :disabled='!manualAccount'"));

// The PC and mobile selects draw from printTypePcOptions and printTypeMobiOptions. These filter
// printTypeList down to fixed value sets: four values for PC and three for mobile. Each filter
// logs the list it builds.
WriteLiteral(@"
                        </el-form-item>
                    </div>
                </el-card>

                <el-card class=""box-card"">
                    <div slot=""header"" class=""clearfix"">
                        <span>打印设置</span>
                    </div>
                    <div class=""text item"">
                        <el-form-item class=""form-group"" label=""电脑端打印类型"" prop=""PrintTypePc"">
                          <el-select v-model=""formData.PrintTypePc""  id='id_PrintTypePc'  class='zm-form-select-control '  >
                               <el-option v-for=""item in printTypePcOptions""
                                   :key=""item.value""
                                   :label=""item.label""
                                   :value=""item.value"">
                                </el-option>
                          </el-select>
                        </el-form-item>
                        <el-form-item class=""form-group"" label=""移动端打印类型"" prop=""PrintTypeMobi"">
                 ");

// The websocket address and key fields appear when either select uses websocket. The clodop
// address field follows hasClodopPrintType.
WriteLiteral(@"               <el-select v-model=""formData.PrintTypeMobi""  id='id_PrintTypeMobi'  class='zm-form-select-control '  >
                               <el-option v-for=""item in printTypeMobiOptions""
                                   :key=""item.value""
                                   :label=""item.label""
                                   :value=""item.value"">
                                </el-option>
                          </el-select>
                        </el-form-item>
                        <el-form-item v-if=""hasWebsocketPrintType"" class=""form-group"" label=""websocket地址"" prop=""websocketUrl"">
                            <el-input v-model=""printConfig.websocketUrl"" id=""id_websocketUrl"" type=""text"" class=""zm-form-input-control"" />
                        </el-form-item>
                        <el-form-item v-if=""hasWebsocketPrintType"" class=""form-group"" label=""websocket密钥"" prop=""websocketTocken"">
                            <el-input v-model=""printConfig.websocketTocken"" id=""id_websocke");

// checkAndSavePrintData, run by doSave, builds PrintConfig from only the fields the chosen types
// need. A missing required value alerts and stops the save. For example, PC websocket with mobile
// none stores only websocketUrl and websocketTocken. The lodop address is never copied into
// config, so it is not saved.
WriteLiteral(@"tTocken"" type=""text"" class=""zm-form-input-control"" />
                        </el-form-item>
                        <el-form-item v-if=""notSupportFieldShow"" class=""form-group"" label=""lodop地址"" prop=""lodopUrl"">
                            <el-input v-model=""printConfig.lodopUrl"" id=""id_lodopUrl"" type=""text"" class=""zm-form-input-control"" />
                        </el-form-item>
                        <el-form-item  v-if=""hasClodopPrintType"" class=""form-group"" label=""clodop地址"" prop=""clodopUrl"">
                            <el-input v-model=""printConfig.clodopUrl"" id=""id_clodopUrl"" type=""text"" class=""zm-form-input-control"" />
                        </el-form-item>
                    </div>
                </el-card>

                <el-card v-if=""notSupportFieldShow"" class=""box-card"">
");

// The bill numbering card renders only with notSupportFieldShow. Its table selects appear when
// manualBillCodeType is on or when HasBillCodeType is above 0.
WriteLiteral(@"                    <div slot=""header"" class=""clearfix"">
                        <span>单据自动编号</span>
                        <el-button style=""float: right; padding: 3px 0"" type=""text"" v-on:click=""manualBillCodeTypeClick"">手动编辑</el-button>
                    </div>
                    <div class=""text item"">
                        <el-form-item class=""form-group"" label=""是否自动编号"" prop=""HasBillCodeType"">
                            ");

        Write(Html.ElNumSelect("id_HasBillCodeType", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.HasBillCodeType", "", "", " :disabled='!manualBillCodeType'"));

WriteLiteral("\t");

WriteLiteral(@"
                        </el-form-item>
                        <el-form-item class=""form-group"" v-if=""manualBillCodeType||formData.HasBillCodeType>0"" label=""编号设置表"" prop=""BillCodeRef"">
                            ");

        Write(Html.ElSelect("id_BillCodeRef", (string[,])ViewData["PlAllEntitys"], "formData.BillCodeRef", "", null, false, " :disabled='!manualBillCodeType'"));

WriteLiteral(@"
                        </el-form-item>
                        <el-form-item class=""form-group"" v-if=""manualBillCodeType||formData.HasBillCodeType>0"" label=""序列号表"" prop=""SerialNumberRef"">
                            ");

        Write(Html.ElSelect("id_SerialNumberRef", (string[,])ViewData["PlAllEntitys"], "formData.SerialNumberRef", "", null, false, " :disabled='!manualBillCodeType'"));

// The oauth2 card's login table select appears when manualClientsAuth is on or HasClientsAuth is
// truthy, and stays disabled until the flag is confirmed.
WriteLiteral(@"
                        </el-form-item>
                    </div>
                </el-card>


                <el-card class=""box-card"">
                    <div slot=""header"" class=""clearfix"">
                        <span>oauth2 api与登录</span>
                        <el-button style=""float: right; padding: 3px 0"" type=""text"" v-on:click=""manualClientsAuthClick"">手动编辑</el-button>
                    </div>
                    <div class=""text item"">
                        <el-form-item class=""form-group"" label=""启用登录"" prop=""HasClientsAuth"">
                            ");

        Write(Html.ElNumSelect("id_HasClientsAuth", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.HasClientsAuth", "", "", " :disabled='!manualClientsAuth'"));

WriteLiteral("\t");

WriteLiteral(@"
                        </el-form-item>
                        <el-form-item class=""form-group"" v-if=""manualClientsAuth||formData.HasClientsAuth"" label=""授权登录表"" prop=""AuthClients"">
                            ");

        Write(Html.ElSelect("id_AuthClients", (string[,])ViewData["PlAllEntitys"], "formData.AuthClients", "", "", false, " :disabled='!manualClientsAuth'"));

WriteLiteral(@"
                        </el-form-item>
                    </div>
                </el-card>


                <el-card class=""box-card"">
                    <div slot=""header"" class=""clearfix"">
                        <span>资源中心存储</span>
                        <el-button style=""float: right; padding: 3px 0"" type=""text"" v-on:click=""manualCenterFileClick"">手动编辑</el-button>
                    </div>
                    <div class=""text item"">
                        <el-form-item class=""form-group"" label=""是否中心存储"" prop=""IsCenterFile"">
                            ");

        // The add button appears while IsCenterFile is falsy and calls addCenterFile. That call
        // leaves this page if the root app lookup returns.
        Write(Html.ElNumSelect("id_IsCenterFile", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.IsCenterFile", "", "", " :disabled='!manualCenterFile'"));

WriteLiteral(@"
                            <el-button type=""primary"" v-if=""!(formData.IsCenterFile)"" v-on:click=""addCenterFile"">添加中心存储</el-button>
                        </el-form-item>
                        <el-form-item class=""form-group"" v-if=""manualCenterFile||formData.IsCenterFile"" label=""中心存储表"" prop=""CenterFileRef"">
                            ");

        Write(Html.ElSelect("id_CenterFileRef", (string[,])ViewData["PlAllEntitys"], "formData.CenterFileRef", "", "", false, " :disabled='!manualCenterFile'"));

WriteLiteral(@"
                        </el-form-item>
                    </div>
                </el-card>

                <el-card class=""box-card"">
                    <div slot=""header"" class=""clearfix"">
                        <span>系统日志</span>
                        <el-button style=""float: right; padding: 3px 0"" type=""text"" v-on:click=""manualLogClick"">手动编辑</el-button>
                    </div>
                    <div class=""text item"">
                        <el-form-item class=""form-group"" label=""是否已经添加"" prop=""HasLog"">
                            ");

        // The add button next to HasLog calls addLog, which passes only the "Log" type to
        // addFunction.
        Write(Html.ElNumSelect("id_HasLog", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.HasLog", "", "", " :disabled='!manualLog'"));

WriteLiteral("\t<el-button type=\"primary\" v-if=\"!(formData.HasLog)\" v-on:click=\"addLog\">添加系统日志</el-button>\r\n" +
"                        </el-form-item>\r\n                        <el-form-item" +
" class=\"form-group\" v-if=\"manualLog||formData.HasLog\" label=\"系统日志表\" " +
"prop=\"LogTableSno\">\r\n                            ");

        // The extra argument names logTableChanged as the change handler. That method loads the
        // chosen table's Columns from SysSetTable into logTableCols, and a falsy selection leaves
        // the old columns in place. fillData also calls it with the stored LogTableSno, so the
        // column selects have options on load.
        Write(Html.ElSelect("id_LogTableSno", (string[,])ViewData["PlAllEntitys"], "formData.LogTableSno", "", "logTableChanged", false, " :disabled='!manualLog'"));

// Each log column select lists logTableCols entries. Element 0 is the value, and elements 1 and 2
// joined by a space form the label. All six column selects share the manualLog gate.
WriteLiteral(@"
                        </el-form-item>
                        <el-form-item class=""form-group"" v-if=""manualLog||formData.HasLog"" label=""日志内容列"" prop=""LogContentColSno"">
                            <el-select v-model=""formData.LogContentColSno"" class=""zm-form-select-control"" :disabled='!manualLog'>
                                <el-option v-for=""item in logTableCols"" :value=""item['0']"" :key=""item['0']"" :label=""item['1']+' '+item['2']""></el-option>
                            </el-select>
                        </el-form-item>
                        <el-form-item class=""form-group"" v-if=""manualLog||formData.HasLog"" label=""日志账号列"" prop=""LogAccountColSno"">
                            <el-select v-model=""formData.LogAccountColSno"" class=""zm-form-select-control"" :disabled='!manualLog'>
                                <el-option v-for=""item in logTableCols"" :value=""item['0']"" :key=""item['0']"" :label=""item['1']+' '+item['2']""></el-option>
                            </el-select>
                      ");

WriteLiteral(@"  </el-form-item>
                        <el-form-item class=""form-group"" v-if=""manualLog||formData.HasLog"" label=""日志附加信息列"" prop=""LogAdditionalColSno"">
                            <el-select v-model=""formData.LogAdditionalColSno"" class=""zm-form-select-control"" :disabled='!manualLog'>
                                <el-option v-for=""item in logTableCols"" :value=""item['0']"" :key=""item['0']"" :label=""item['1']+' '+item['2']""></el-option>
                            </el-select>
                        </el-form-item>
                        <el-form-item class=""form-group"" v-if=""manualLog||formData.HasLog"" label=""日志日期列"" prop=""LogTimeColSno"">
                            <el-select v-model=""formData.LogTimeColSno"" class=""zm-form-select-control"" :disabled='!manualLog'>
                                <el-option v-for=""item in logTableCols"" :value=""item['0']"" :key=""item['0']"" :label=""item['1']+' '+item['2']""></el-option>
                            </el-select>
                        </el-form-item>
   ");

WriteLiteral(@"                     <el-form-item class=""form-group"" v-if=""manualLog||formData.HasLog"" label=""日志类型列"" prop=""LogTypeColSno"">
                            <el-select v-model=""formData.LogTypeColSno"" class=""zm-form-select-control"" :disabled='!manualLog'>
                                <el-option v-for=""item in logTableCols"" :value=""item['0']"" :key=""item['0']"" :label=""item['1']+' '+item['2']""></el-option>
                            </el-select>
                        </el-form-item>
                        <el-form-item class=""form-group"" v-if=""manualLog||formData.HasLog"" label=""日志关联编号列"" prop=""LogSnoColSno"">
                            <el-select v-model=""formData.LogSnoColSno"" class=""zm-form-select-control"" :disabled='!manualLog'>
                                <el-option v-for=""item in logTableCols"" :value=""item['0']"" :key=""item['0']"" :label=""item['1']+' '+item['2']""></el-option>
                            </el-select>
                        </el-form-item>
                        <el-form-item c");

WriteLiteral(@"lass=""form-group"" v-if=""manualLog||formData.HasLog"" label=""日志记录级别"" prop=""LogType"">
                            ");

        Write(Html.ElNumSelect("id_LogType", QuanoTec.Util.PickListUtil.Sys_LogType, "formData.LogType", "", "", " :disabled='!manualLog'"));

// loadEncryptData splits the stored EncryptConfig on zmutil.getMethodSplitStr(), taking part 0 as
// the script, part 2 as the type and part 3 as the JSON config; text without the separator means
// none. For flow or script types, the whole stored text becomes encryptFlowScript, and script is
// shown as flow. saveEncryptData saves encryptFlowScript unchanged for flow types and an empty
// string for none. For other types it saves the object built through zmutil.saveSplitMethodObject,
// whose output must put those parts where loadEncryptData reads them.
WriteLiteral(@"
                        </el-form-item>
                    </div>
                </el-card>

                <el-card class=""box-card"">
                    <div slot=""header"" class=""clearfix"">
                        <span>全局加密方式</span>
                    </div>
                    <div class=""text item"">
                <el-form-item class=""form-group"" label=""加密方式"" prop=""encryptType"">
                    <el-select v-model=""encryptType"" id='id_encryptType' v-on:change='encryptTypeChanged' class='zm-form-select-control '>
                        <el-option v-for=""item in optionsEncryptType""
                                   :key=""item.value""
                                   :label=""item.label""
                                   :value=""item.value"">
                        </el-option>
                    </el-select>
                </el-form-item>
                <el-form-item class=""form-group"" v-show=""encryptTypeNeedKey&&!encryptTypeIsFlow"" label=""加密密钥key"" prop=""encryptConfigkey"">");

// The key field shows only for DESEncryptToBase64; prefix and suffix show for the other non-flow
// types except none. Every blur calls refreshEncryptScript, so the generated script follows the
// last edit.
WriteLiteral(@"
                    <el-input v-model=""encryptConfig.key"" id=""id_key"" type=""text"" placeholder=""请输入加密密钥key"" v-on:blur=""encryptConfigBlur"" class=""zm-form-input-control"" />
                </el-form-item>
                <el-form-item class=""form-group"" v-show=""encryptTypeIsNotNone&&!encryptTypeIsFlow"" label=""加密后添加前缀"" prop=""encryptConfigpre"">
                    <el-input v-model=""encryptConfig.pre"" id=""id_pre"" type=""text"" placeholder=""请输入加密后添加前缀，将在加密后的结果前面添加该字符串"" v-on:blur=""encryptConfigBlur"" class=""zm-form-input-control"" />
                </el-form-item>
                <el-form-item class=""form-group"" v-show=""encryptTypeIsNotNone&&!encryptTypeIsFlow"" label=""加密后添加后缀"" prop=""encryptConfigsuf"">
                    <el-input v-model=""encryptConfig.suf"" id=""id_suf"" type=""text"" placeholder=""请输入加密后添加前缀，将在加密后的结果后面添加该字符串"" v-on:blur=""encryptConfigBlur"" class=""zm-form-input-control"" />
                </el-form-item>
                <el-form-item class=""form-group"" v-show=""encryptTypeIsFlow"" label=""自定义加密"" prop");

// The flow editor binds encryptFlowScript directly. For flow types, saveEncryptData returns this
// text as it is, without the split packing.
WriteLiteral(@"=""encryptFlowScript"">
                    <flow-script-editor sname=""自定义加密"" id='id_encryptFlowScript' v-model=""encryptFlowScript"" v-bind:typekey=""typeKey"" subkey=""encryptFlowScript"" v-bind:parameters=""parametersEncryptFlowScript"" class='script-edit zm-form-script-control '></flow-script-editor>
                </el-form-item>
              
                    </div>
                </el-card>
                <el-card class=""box-card"">
                    <div slot=""header"" class=""clearfix"">
                        <span>第三方授权登录</span>
                        <el-button style=""float: right; padding: 3px 0"" type=""text"" v-on:click=""manualThirdAuthClick"">手动编辑</el-button>
                    </div>
                    <div class=""text item"">
                        <el-form-item class=""form-group"" label=""是否已经添加"" prop=""HasThirdAuth"">
                            ");

        Write(Html.ElNumSelect("id_HasThirdAuth", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.HasThirdAuth", "", "", " :disabled='!manualThirdAuth'"));

WriteLiteral("\t");

WriteLiteral(@"
                        </el-form-item>
                        <el-form-item class=""form-group"" v-if=""manualThirdAuth||formData.HasThirdAuth"" label=""授权帐号列"" prop=""AuthAccount"">
                            ");

        // PlAllPickColumns must be a string[,] in ViewData; it feeds the column that third-party
        // logins map to.
        Write(Html.ElSelect("id_AuthAccount", (string[,])ViewData["PlAllPickColumns"], "formData.AuthAccount", "", "", false, " :disabled='!manualThirdAuth'"));

WriteLiteral("\r\n                        </el-form-item>\r\n                        ");

// Shared_ThirdOauthEditor writes the editor for the thirdOauths rows. setCtrStatus, run after
// fillData and on add pages from mounted, fills thirdOauths from ThirdOauthConfigs only when that
// text has } after its first character. doSave writes thirdOauths back as JSON.
PartialView(new Shared_ThirdOauthEditor()); 

// The two style tabs bind their CSS editors straight to ListPageStyles and ListPageDatas, so both
// are saved as typed.
WriteLiteral(@"
                    </div>
                </el-card>



</el-tab-pane>

<el-tab-pane  name=""id_pagecfg"" label=""全局样式"">
<el-form-item class=""form-group""   label-width=""0""  prop=""ListPageStyles"">

<css-editor id='id_ListPageStyles'  v-model=""formData.ListPageStyles""  class='script-edit zm-form-script-control  script-edit-big'></css-editor>
</el-form-item>

</el-tab-pane>

<el-tab-pane  name=""id_default_style"" label=""默认样式"">
<el-form-item class=""form-group""   label-width=""0""  prop=""ListPageDatas"">
<css-editor id='id_ListPageDatas'  v-model=""formData.ListPageDatas""  class='script-edit zm-form-script-control  script-edit-big'></css-editor>
</el-form-item>

</el-tab-pane>


<el-tab-pane  name=""id_default_field"" label=""默认字段"">
<el-form-item class=""form-group""   label-width=""0""  prop=""ListPageEvents"">

     <el-table :data=""defaultFieldsList"" style=""width:100%""");

// The default-field table shows defaultFieldsList, so it reads ListPageEvents but never writes it.
// Edits happen on the column edit page that doEditDefaultField opens with the record's SNO.
WriteLiteral(@">
                 <el-table-column
                    label=""显示名""
                    prop=""Alias""
                    width=""120"">
                  </el-table-column>
                   <el-table-column
                    label=""字段名""
                     prop=""Name""
                    width=""120"">
                  </el-table-column>
                  <el-table-column
                    label=""组件类型""
                     prop=""CustomFieldText""
                    width=""100"">
                  </el-table-column>
                  <el-table-column
                    label=""数据类型""
                     prop=""DataType""
                    width=""140"">
                  </el-table-column>
                   <el-table-column
                    label=""属性类型""
                     prop=""PropTypeText""
                    width=""140"">
                  </el-table-column>

                  <el-table-column
                    label=""主键""
                     prop=""KeyTypeText""
        ");

WriteLiteral(@"            width=""140"">
                  </el-table-column>

                   <el-table-column
                    label=""可空""
                     prop=""CanNullText""
                    width=""80"">
                  </el-table-column>
                   <el-table-column
                    label=""顺序""
                     prop=""RNO""
                    width=""70"">
                  </el-table-column>
                   <el-table-column
                    label=""备注""
                     prop=""Remark""
                    width=""70"">
                  </el-table-column>
            </el-table>
<json-editor id='id_ListPageEvents'    v-if=""notSupportFieldShow""   v-model=""formData.ListPageEvents""  class='script-edit zm-form-script-control '></json-editor>


                   <el-button   class=""btn btn-edit-default-field"" v-on:click=""doEditDefaultField"">
                        跳转到编辑字段页面
                    </el-button>

</el-form-item>

</el-tab-pane>

<el-tab-pane  name=""id_appj");

// The config tab edits dataConfig. The root buttons call appendTreeRootConfig and each node's
// buttons call appendConfig. Both create a node labelled newadd with the next id, with a children
// array for Object and an empty val otherwise. appendConfig adds a missing children array through
// $set, so Vue tracks it. doConfigTreeShow converts the tree, writes the JSON to ListPageBegin and
// alerts it.
WriteLiteral(@"s"" label=""AppJs"">
<el-form-item class=""form-group""     label-width=""0""  prop=""AppScript"">
                    <class-js-editor id='id_AppScript' v-model=""formData.AppScript"" v-bind:has-methods=""true"" v-bind:hide-tab=""true"" v-bind:typekey=""typeKey"" subkey=""appScript"" class='script-edit zm-form-script-control '></class-js-editor>
</el-form-item>
</el-tab-pane>


<el-tab-pane  name=""id_config"" label=""配置文件"">
<el-form-item class=""form-group""     label-width=""0""  prop=""ListPageBegin"">

 <div   class=""custom-tree-btn"" style=""height:50px;"">
     <el-button-group class=""zm-button-list zm-button-list-right"">

                    <el-button  size=""mini"" type=""primary"" class=""btn"" v-on:click=""() => appendTreeRootConfig('String')"">
                        添加
                    </el-button>
                    <el-button  size=""mini"" type=""primary"" class=""btn"" v-on:click=""() => appendTreeRootConfig('Object')"">
                        添加对象
                    </el-button>
                   <el-button  ");

// Only String nodes get a value input, through showConfigTreeInput, so Object nodes carry children
// and no value.
WriteLiteral(@"size=""mini"" class=""btn  do-cancel"" v-on:click=""doConfigTreeShow"">
                        显示Json
                    </el-button>

                   </el-button-group>
</div>

<div   class=""custom-tree-container"">
  <div class=""block"">
    <el-tree
    class=""custom-config-tree""
      :data=""dataConfig""
      :show-checkbox=""false""
      node-key=""id""
      default-expand-all
      :expand-on-click-node=""false"">
      <span class=""custom-tree-node"" slot-scope=""{ node,data }"">
        <input  type=""text""  v-model=""data.label"" />
        <span>:</span>
        <input  type=""text"" v-if=""showConfigTreeInput(node,data)"" v-model=""data.val"" />
        <span>
          <el-button
            type=""text""
            size=""mini""
            v-on:click=""() => appendConfig(data,'String')"">
            添加
          </el-button>
          <el-button
            type=""text""
            size=""mini""
            v-on:click=""() => appendConfig(data,'Object')"">
            添加对象
          </el-but");

WriteLiteral(@"ton>
          <el-button
            type=""text""
            size=""mini""
            v-on:click=""() => removeConfig(node, data)"">
            删除
          </el-button>
        </span>
      </span>
    </el-tree>
  </div>
</div>

</el-form-item>
</el-tab-pane>

<el-tab-pane  name=""id_plugin"" label=""插件设置"">
                <el-form-item class=""form-group"" label-width=""0"" prop=""PluginInfo"">
                    <el-checkbox-group v-model=""selectPlugins"">
                        <el-checkbox v-for=""pluginitem in allPlugins"" :label=""pluginitem.key"" :name=""pluginitem.key"" :key=""pluginitem.key"">{{pluginitem.label}}</el-checkbox>
                    </el-checkbox-group>
</el-form-item>

                <el-form-item class=""form-group"" label=""默认缓存类型"" prop=""DefaultCacheType"">
                    <el-select v-model=""formData.DefaultCacheType"" id='id_DefaultCacheType' class='zm-form-select-control '>
                        <el-option v-for=""item in allCacheTypes""
                               ");

// The cache select draws from allCacheTypes and stores the option key. doSave rejects a custom
// value that is not among selectPlugins, and host and port show only while isCustomCacheType is
// true.
WriteLiteral(@"    :key=""item.key""
                                   :label=""item.label""
                                   :value=""item.key"">
                        </el-option>
                    </el-select>
                </el-form-item>
                <el-form-item class=""form-group"" v-if=""isCustomCacheType"" label=""主机"" prop=""CacheHost"">
                    <template slot=""label"">
                        <span>
                            主机
                            <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                                <i class=""el-icon-question""></i>
                                <div slot=""content"">
                                    <p>该缓存的主机host，ip地址或者域名</p>
                                </div>
                            </el-tooltip>
                        </span>
                    </template>
                    <el-input v-model=""formData.CacheHost"" id=""id_CacheHost"" type=""text"" class=""zm-form-input-control zm-form-input-control-width"" />
   ");

WriteLiteral(@"             </el-form-item>
                <el-form-item class=""form-group"" v-if=""isCustomCacheType"" label=""端口"" prop=""CachePort"">
                    <template slot=""label"">
                        <span>
                            端口
                            <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                                <i class=""el-icon-question""></i>
                                <div slot=""content"">
                                    <p>该缓存的端口号，0代表该缓存的默认端口</p>
                                </div>
                            </el-tooltip>
                        </span>
                    </template>
                    <el-input v-model=""formData.CachePort"" id=""id_CachePort"" type=""text"" class=""zm-form-input-control zm-form-input-control-width"" />
                </el-form-item>



                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""StartCodeType"" prop=""StartCodeType"">
                    <el-input v-model=""formData.St");

// The sync tab binds the two scripts directly to formData. Its buttons call RunTimeScript with the
// menu or function change type, which acts on the server without saving this form.
WriteLiteral(@"artCodeType"" id=""id_StartCodeType"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>
                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""CacheShareType"" prop=""CacheShareType"">
                    <el-input v-model=""formData.CacheShareType"" id=""id_CacheShareType"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>
            </el-tab-pane>

<el-tab-pane  name=""id_syn"" label=""数据同步"">
<el-form-item class=""form-group""      label=""同步菜单""  prop=""OnListDataStart"">

<script-editor id='id_OnListDataStart'  v-model=""formData.OnListDataStart""  class='script-edit zm-form-script-control '></script-editor><el-button class=""btn btn-info form-in-btn"" v-on:click=""doMenuRunTimeScript"">更新菜单</el-button>
</el-form-item>

<el-form-item class=""form-group""      label=""同步功能""  prop=""OnListDataEnd"">

<script-editor id='id_OnListDataEnd'  v-model=""formData.OnListDataEnd""  class='script-edit zm-form-script-control '></script-editor><el-button");

// The packageFun ref is how fillData and doSave reach this editor. loadData receives PackageFuns,
// and saveToData can stop the save by returning a falsy value. Both calls are skipped when the ref
// or the method is absent.
WriteLiteral(@" class=""btn btn-info form-in-btn"" v-on:click=""doFunctionRunTimeScript"">更新功能</el-button>
</el-form-item>
</el-tab-pane>

            <el-tab-pane name=""id_package_fun"" label=""功能扩展"">
                <el-form-item class=""form-group"" label-width=""0"" prop="" ftypes"">
                    <package-fun-editor id='id_package-fun' ref=""packageFun"" :ftypes=""ftypes"" :pfcfg=""packageFunConfig""
                                        parenttype=""globalData"" v-bind:parentid=""billId""
                                        v-bind:has-methods=""true"" v-bind:has-fields=""true""
                                        v-bind:has-props=""true"" page-type=""controller""
                                        v-bind:typekey=""typeKey"" subkey=""PackageFun""
                                        class='script-edit zm-form-script-control '></package-fun-editor>

                </el-form-item>
            </el-tab-pane>

</el-tabs>

    </el-form>
    
    </div>

 <el-row>
  <el-col :span=""24"">
      <el-button-group");

WriteLiteral(" class=\"zm-button-list zm-button-list-center\">\r\n\r\n");

            // Same rule as the top bar: only the exact text "detail" leaves out the bottom Save
            // button.
            if (edtype != "detail") {


WriteLiteral(@"                           <el-button  type=""primary"" class=""btn  do-save"" v-on:click=""doSave"">
                               保存
                            </el-button>
");

        }

// Each dialog's iframe loads the src set by its Show method, and visible.sync ties it to its
// Active flag. Both before-close and Cancel call the Close method. OK calls the handler that reads
// the child window's result and closes the dialog only when saveIsOk succeeds.
WriteLiteral(@"

    </el-button-group>
  </el-col>
</el-row>


<el-dialog title=""选择文字图标"" width=""96%""  :visible.sync=""fontDlgActive"" :before-close=""fontDlgClose"" center>
      <iframe :src=""fontDlgSrc"" frameborder=""0"" width=""100%"" height=""350px""></iframe>
      <span slot=""footer"" class=""dialog-footer"">
        <el-button type=""primary"" v-on:click=""fontDlgOk"">确 定</el-button>
        <el-button v-on:click=""fontDlgClose"">取 消</el-button>
      </span>
</el-dialog>


<el-dialog title=""选择图片"" width=""96%""  :visible.sync=""resourceDlgActive"" :before-close=""resourceDlgClose"" center>
      <iframe :src=""resourceDlgSrc"" frameborder=""0"" width=""100%"" height=""350px""></iframe>
      <span slot=""footer"" class=""dialog-footer"">
        <el-button type=""primary"" v-on:click=""resourceDlgOk"">确 定</el-button>
        <el-button v-on:click=""resourceDlgClose"">取 消</el-button>
      </span>
</el-dialog>


<el-dialog title=""选择连接地址"" width=""96%""  :visible.sync=""linkDlgActive"" :before-close=""linkDlgClose"" center>
      <iframe :sr");

// The link dialog closes the page body. Its OK runs linkDlgOk, which applies the chosen link to
// the row or page selected by curTabEditIndex.
WriteLiteral("c=\"linkDlgSrc\" frameborder=\"0\" width=\"100%\" height=\"350px\"></iframe>\r\n" +
"      <span slot=\"footer\" class=\"dialog-footer\">\r\n        <el-button type=" +
"\"primary\" v-on:click=\"linkDlgOk\">确 定</el-button>\r\n        <el-button v-o" +
"n:click=\"linkDlgClose\">取 消</el-button>\r\n      </span>\r\n</el-dialog>\r\n");

        }
    }
}
