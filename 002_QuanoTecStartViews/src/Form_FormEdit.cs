/*
 * Builds the management page that creates, shows or edits one form definition stored under the
 * type key SysSetForm, together with the client script that drives it. ExecuteAsync reads the edit
 * type and record id from ViewData, sets page metadata and the shared manage layout, and then
 * defines a Scripts section. That section holds the editor partials and a Vue app, created by
 * ManageVue(PageFormCommon(...)), whose first data comes from more ViewData entries. The markup
 * after the section is a tabbed el-form bound to that app's formData. Server-side checks on edtype
 * pick the toolbar buttons, while client-side v-if and v-show hide tabs and fields by edit mode,
 * form type (RunAt) and iframe use. On the client, mounted loads the record or fills defaults, and
 * then builds the load, save and delete flow trees that the fix-flow editors show.
 */
using System;
using System.Text;
using QuanoTec.Util;
using System.Threading.Tasks;
using QuanoTec.Toolkit;
using QuanoTec.Sys.Resources;

namespace QuanoTec.StartViews
{
    /// <summary>
    /// Page class for the form-definition editor. All of its output is produced by ExecuteAsync,
    /// which writes literal text and values in the order the page shows them.
    /// </summary>
    public class Form_FormEdit : RazorViewBase<object>
	{
        /// <summary>
        /// Every Write and WriteLiteral call appends to the page in the order it runs, so moving a
        /// call moves its text. The Scripts section body is only captured here as a delegate and is
        /// placed where the layout renders that section.
        /// </summary>
        public override async Task ExecuteAsync()
		{
            
                    // edtype is null when the entry is missing or is not a string. The client
                    // script turns null or empty into "add", but the server-side toolbar checks
                    // only compare it with "detail", so a null edtype gets the save-button
                    // toolbar.
                    string edtype = ViewData["edtype"] as string;
                    // The record id also comes from ViewData and may be null. It is written into
                    // the client data as billId, and every navigation method builds its query
                    // string from that value.
                    string id = ViewData["id"] as string;
                    // The page title depends on the edit type; MakeTitleByEditType receives the
                    // raw edtype, which may be null.
                    ViewData["Title"] = Html.MakeTitleByEditType(edtype, "表单");
                    // These keys are read by the layout and shared parts. The typekey here and the
                    // client-side typeKey both say SysSetForm, so a change to one should change
                    // the other, because the client passes typeKey to save, load and script
                    // checks.
                    ViewData["MenuKey"] = "Form";
                    ViewData["pageKey"] = "FormEdit";
                    ViewData["typekey"] = "SysSetForm";
                    // The shared manage layout wraps this page and decides where the Scripts
                    // section is rendered.
                    Layout = "../Shared/_Manage.cshtml";
                    // CultureTag picks the language for every Lang.GetString lookup below, in both
                    // validation messages and field labels.
                    var CultureTag = ViewData["CultureTag"] as string;
            WriteLiteral("\r\n");
            // The Scripts section carries the editor partials, a style block and the inline script
            // that creates the Vue app; the layout places it.
            DefineSection("Scripts", async() => {
WriteLiteral("\r\n\r\n\t\t\t\r\n\t\t    \r\n");
 // The partials are written ahead of the inline script in a fixed order. The script calls
 // ManageVue, PageFormCommon, ctrDlgExtData, ctrDlgExtMethod and the fixFlow helpers at once
 // without defining them, so those names must already be in scope when it runs.
 PartialView(new Shared_ScriptEditor()); 
WriteLiteral("\r\n\r\n");
 PartialView(new Shared_FlowEditor()); 
WriteLiteral("\r\n\r\n");
 PartialView(new Shared_ClassEditor()); 
WriteLiteral("\r\n");
 PartialView(new Shared_CtrSelectScript()); 
WriteLiteral("\r\n    ");
 PartialView(new Shared_BoolConditionEditor()); 
WriteLiteral("\r\n");
 PartialView(new Shared_PageConfigEditor()); 
WriteLiteral("\r\n    ");
 PartialView(new Shared_PageFormCommonScript());
WriteLiteral("\r\n\r\n\r\n    ");
 PartialView(new Shared_FixFlowEditor()); 
WriteLiteral("\r\n    ");
 PartialView(new Shared_NamePackageEditor()); 
WriteLiteral("\r\n    ");
 PartialView(new Shared_RawCodeEditor()); 
WriteLiteral("\r\n    ");
 PartialView(new Shared_BillCodeConfigSetEditor()); 
WriteLiteral("\r\n    ");
 PartialView(new Shared_PackageFunEditor()); 
// frameReady and frameReturnData are put on window so that child dialog frames can call back into
// this page; both only forward to the ctrDlg helpers and do nothing extra on a true result. The
// app is kept in myVue so that saveIsOkAsyn at the end can reach doSaveCore. data() wraps the
// initial state in ctrDlgExtData, and popupID is emitted next as a bare script expression.
WriteLiteral("\r\n\t\t<style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n\r\n\r\n            window.frameReady = function (key, window) {\r\n               if " +
"(ctrDlgFrameReady(key, window)) { \r\n               }\r\n            };\r\n             window.frameReturnData = function (key, data) {\r\n                   if (ctrDlgF" +
"rameReturnData(key, data) ) { \r\n           \r\n               }\r\n            };\r\n\r\n        var myVue = ManageVue(PageFormCommon({\r\n  data() {\r\n        return ctrDlgExtData({\r\n            popupID: ");
// popupID is emitted without quotes, so it must be numeric text for the script to parse.
// isInIframe later computes 1*popupID > 0, so for example 3 means the page runs inside a dialog
// frame and 0 means it is a normal page.
Write(ViewData["popupID"]);
WriteLiteral(",\r\n            allColFields: ");
// The Html.Raw values are written unencoded as script literals, so each ViewData entry must
// already be valid script text such as a JSON array. allColFields must be a list of column objects
// with Name and Alias, because commonConditionsSetVariable iterates them that way.
Write(Html.Raw(ViewData["AllColFields"]));
WriteLiteral(",\r\n            masterInfo: ");
// masterInfo is a list of entries with AppNO and Val, where Val is an option list of value and
// label items. optionsMaster returns the Val of the entry whose AppNO equals formData.AppNO.
Write(Html.Raw(ViewData["MasterDataValueString"]));
WriteLiteral(",\r\n            categoryInfo: ");
// categoryInfo has the same AppNO and Val shape as masterInfo and feeds optionsCategory in the
// same way.
Write(Html.Raw(ViewData["CategoryStringList"]));
WriteLiteral(",\r\n                    menuInfo: ");
Write(Html.Raw(ViewData["MenuStringList"]));
WriteLiteral(",\r\n                    defaultOperateInsertStr: \'");
// The four default-operate strings are placed inside single quotes, so their text must contain no
// unescaped single quote or line break or the script will not parse. They become the defaultop
// bindings of the matching operate-condition editors.
Write(Html.Raw(ViewData["defaultOperateInsertStr"]));
WriteLiteral("\',\r\n                    defaultOperateModifyStr: \'");
Write(Html.Raw(ViewData["defaultOperateModifyStr"]));
WriteLiteral("\',\r\n                    defaultOperateDetailStr: \'");
Write(Html.Raw(ViewData["defaultOperateDetailStr"]));
WriteLiteral("\',\r\n                    defaultOperateDeleteStr: \'");
Write(Html.Raw(ViewData["defaultOperateDeleteStr"]));
WriteLiteral("\',\r\n            edtype: \"");
// An empty or missing edit type becomes "add" on the client. This is the value that nameDisabled,
// isNotAdd, mounted and doSaveCore test.
Write(string.IsNullOrEmpty(edtype) ? "add" : edtype);
WriteLiteral("\",\r\n            billId: \"");
// billId is "" for a new record. mounted loads a record only when edtype is not "add", so the
// empty id is not sent to fillData on the add path.
Write(string.IsNullOrEmpty(id) ? "" : id);
WriteLiteral("\",\r\n                    packageFunConfig: ");
// packageFunConfig is passed raw to the package-fun editor as its pfcfg binding.
Write(Html.Raw(ViewData["packageFunConfig"]));
// ftypes lists 16 extension slots, each with a display title, a slot key (stype), a content kind
// (ftype) and an empty items array. The edit-page slots come first and the list-page slots, whose
// stype starts with List or ClientList, come after. The whole array is bound to the package-fun
// editor.
WriteLiteral(",\r\n                    ftypes: [{\r\n                        title: \"样式\",\r\n                        stype: \"Css\",\r\n                        ftype: \"CssData\",\r\n                        items: []\r\n                    }, {\r\n                        title: \"页面加载时\",\r\n                        stype: \"ClientOnLoadScript\",\r\n                        ftype: \"JsFlow\",\r\n                        items: []\r\n                    }, {\r\n                        title: \"页面数据\",\r\n                        stype: \"ClientJsData\",\r\n                        ftype: \"JsData\",\r\n                        items: []\r\n                    }, {\r\n                        title: \"页面方法\",\r\n                        stype: \"ClientJsMethods\",\r\n                        ftype: \"JsMethods\",\r\n                        items: []\r\n                    }, {\r\n                        title: \"后台类扩展\",\r\n                        stype: \"ServerScriptMethods\",\r\n                        ftype: \"ScriptMethods\",\r\n                        items: []\r\n                    }, {\r\n                ");
WriteLiteral("        title: \"后台开始载入时\",\r\n                        stype: \"ServerBeginLoadScript\",\r\n                        ftype: \"ScriptFlow\",\r\n                        items: []\r\n                    }, {\r\n                        title: \"后台载入完成时\",\r\n                        stype: \"ServerAfterLoadScript\",\r\n                        ftype: \"ScriptFlow\",\r\n                        items: []\r\n                    }, {\r\n                        title: \"功能扩展组件\",\r\n                        stype: \"DesignConfig\",\r\n                        ftype: \"DesignConfig\",\r\n                        items: []\r\n                    }, {\r\n                        title: \"后台切入操作\",\r\n                        stype: \"ServerCutInScript\",\r\n                        ftype: \"ScriptFlow\",\r\n                        items: []\r\n                    }, {\r\n                        title: \"前端切入操作\",\r\n                        stype: \"ClientCutInScript\",\r\n                        ftype: \"JsFlow\",\r\n                        items: []\r\n                    }, {\r\n                        tit");
WriteLiteral("le: \"列表页切入操作\",\r\n                        stype: \"ListClientCutInScript\",\r\n                        ftype: \"JsFlow\",\r\n                        items: []\r\n                    },\r\n                    {\r\n                        title: \"列表页样式\",\r\n                        stype: \"ListCss\",\r\n                        ftype: \"CssData\",\r\n                        items: []\r\n                    }, {\r\n                        title: \"列表页页面加载时\",\r\n                        stype: \"ClientListOnLoadScript\",\r\n                        ftype: \"JsFlow\",\r\n                        items: []\r\n                    }, {\r\n                        title: \"列表页页面数据\",\r\n                        stype: \"ClientListJsData\",\r\n                        ftype: \"JsData\",\r\n                        items: []\r\n                    }, {\r\n                        title: \"列表页页面方法\",\r\n                        stype: \"ClientListJsMethods\",\r\n                        ftype: \"JsMethods\",\r\n                        items: []\r\n                    }, {\r\n                        title: \"");
// activeTabName "id_base" matches the name of the first tab, so the basic tab opens first.
// formData starts empty and is replaced in mounted. The three node configs are filled by the
// init*FixFlow methods. Each formRules key must match a form item's prop for its rules to run.
// Name is required, must pass zmutil.keyStrValidator and is limited to 50 characters.
WriteLiteral("列表页功能扩展组件\",\r\n                        stype: \"ListDesignConfig\",\r\n                        ftype: \"DesignConfig\",\r\n                        items: []\r\n                    }\r\n                    ],\r\n            activeTabName: \"id_base\",\r\n            preId: \"id_\",\r\n            formData: {},\r\n                    saveNodeConfig: {},\r\n                    loadNodeConfig: {},\r\n                    deleteNodeConfig: {},\r\n            formRules: {\r\n                Name: [{ required: true, trigger: \'blur\', message: \'");
// Each validation message joins a localized field label with fixed suffix text, all looked up with
// the same CultureTag.
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, $"_Name"));
WriteLiteral(" 不能为空\' },\r\n                { trigger: \'blur\', validator: zmutil.keyStrValidator },\r\n                { trigger: \'blur\', max: 50, message: \'");
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, $"_Name"));
// Alias is required and limited to 25 characters; its "required" message is fixed text and not
// localized.
WriteLiteral(" 长度不能大于50\' }],\r\n                Alias: [{ required: true, trigger: \'blur\', message: \'别名(标" +
"题)不能为空\' }, { trigger: \'blur\', max: 25, message: \'");
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, $"_Alias"));
// Remark has only a length rule of at most 1800 characters, checked on blur, so it may stay empty.
WriteLiteral(" 长度不能大于25\' }],\r\n                Remark: [{ trigger: \'blur\', max: 1800, message: \'");
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, $"_Remark"));
// RowNumberField is checked only for length, up to 100 characters, on blur.
WriteLiteral(" 长度不能大于1800\' }],\r\n                RowNumberField: [{ trigger: \'blur\', max: 100, message: \'");
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, $"_Tab_Background_Color"));
// TabFontColor allows at most 5 characters.
WriteLiteral(" 长度不能大于5\' }],\r\n                TabFontColor: [{ trigger: \'blur\', max: 5, message: \'");
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, $"_Tab_Font_Color"));
// nameDisabled locks the Name field once a record exists, because renaming goes through the
// separate doReName page. showTextDataFunCfg needs SupportFun 1, an existing record and DataFun
// above 0. fieldTextDataFunCfg gives the label for DataFunCfg: DataFun 4 or 8 gets the
// department-field label and any other value, such as 2, the person-field label. isPage is always
// true, because isPageSubControl returns false.
WriteLiteral(" 长度不能大于5\' }]\r\n            },\r\n\r\n            typeKey: \"SysSetForm\"\r\n\r\n\r\n\r\n        });\r\n\r\n  },\r\n  computed: {\r\n                nameDisabled: function () {\r\n                    var that = this;\r\n                    return that.edtype != \'add\';\r\n                },\r\n                showTextDataFunCfg: function () {\r\n                    var that = this;\r\n                    return that.formData.SupportFun == 1 && that.edtype != \'add\' && that.formData.DataFun > 0;\r\n                },\r\n                fieldTextDataFunCfg: function () {\r\n                    var that = this;\r\n                    if (that.formData.DataFun == 4 || that.formData.DataFun==8){\r\n                        return \"部门字段\";\r\n                    }\r\n                    return \"人员字段\";\r\n                },\r\n\r\n\r\n                isPage: function () {\r\n                    var that = this;\r\n                    return !that.isPageSubControl;\r\n                },\r\n         isPageSubControl: function() { \r\n            var that=this;\r\n          return false;\r\n  ");
// editTableItemShow is true only for RunAt 1 with ListHtmlType 7, 9 or 11. The 1* turns a string
// such as "9" into a number before the strict compare. disabledEditType is the inverse of RunAt 1,
// so EditType can be edited only for that form type. isInIframe turns popupID into a number.
// optionsMaster walks masterInfo and returns the first entry matching the chosen AppNO.
WriteLiteral("    },\r\n      editTableItemShow: function() {\r\n          var that = this;\r\n                    if (that.formData.RunAt == 1 && (1 * that.formData.ListHtmlType == 7 || 1 * that.formData.ListHtmlType == 9 || 1 * that.formData.ListHtmlType == 11)) {\r\n              return true;\r\n          }\r\n          return false;\r\n      },\r\n                //是否是完全的子表单\r\n                isSubForm: function () {\r\n                    var that = this;\r\n                    if (that.formData.RunAt == 1) {\r\n                        return true;\r\n                    }\r\n                    return false;\r\n                },\r\n      disabledEditType: function() { \r\n            var that=this;\r\n          if (that.formData.RunAt == 1) {\r\n              return false;\r\n          }\r\n          return true;\r\n      },\r\n       isInIframe:function (){\r\n            var that=this;\r\n            return (1*that.popupID)>0;\r\n        },\r\n      optionsMaster() {\r\n        var that=this;\r\n        for(var i in that.masterInfo){\r\n                var info=that.maste");
// optionsCategory works like optionsMaster, and both return an empty list when no entry matches,
// for example while AppNO is still "". tableEntityDisabled follows isNotAdd, so the table entity
// can be chosen only when adding. saveBtnTitle shows plain "保存" for an existing record and
// "保存并下一步" when adding.
WriteLiteral("rInfo[i];\r\n                if(info.AppNO==that.formData.AppNO){\r\n                    return info.Val;\r\n                }\r\n            }\r\n        return [];\r\n      },\r\n      optionsCategory() {\r\n        var that=this;\r\n        for(var i in that.categoryInfo){\r\n                var info=that.categoryInfo[i];\r\n                if(info.AppNO==that.formData.AppNO){\r\n                    return info.Val;\r\n                }\r\n            }\r\n        return [];\r\n      },\r\n       isNotAdd() {\r\n        var that=this;\r\n        return that.edtype!=\"add\";\r\n      }\r\n      ,\r\n      tableEntityDisabled:function(){\r\n             var that=this;\r\n           if(that.isNotAdd){\r\n               return true;\r\n           }\r\n           else{\r\n               return false;\r\n           }\r\n      }\r\n      ,saveBtnTitle:function(){\r\n           var that=this;\r\n           if(that.isNotAdd){\r\n               return \"保存\";\r\n           }\r\n           else{\r\n               return \"保存并下一步\";\r\n           }\r\n      }\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\r\n\t");
// In a dialog frame, mounted first hides the frame chrome and then calls the parent's frameReady
// with popupID and this window, so the parent can drive the child. For an existing record,
// fillData loads the data asynchronously and zmutil.checkAllScript runs for this typeKey and
// billId in "edit" mode. For a new record, formData gets the default object below after passing
// through setFormDataCommon.
WriteLiteral("\tvar that=this;\r\n\t\t\t\r\n\t\t\tif(that.isInIframe)\r\n            {\r\n                 //隐藏框架的上 左 下\r\n                that.hideFrameDiv();\r\n\r\n                window.parent.frameReady(that.popupID, window);\r\n            }\r\n\r\n\t\t\t\r\n            if(that.edtype!=\"add\"){\r\n                that.fillData(that.billId);\r\n                zmutil.checkAllScript(that.typeKey,that.billId,1,\"edit\");\r\n            }\r\n\t\t\telse{\r\n                    that.formData = that.setFormDataCommon({\r\n                    \"Name\": \"\",\r\n                    \"OnSetDefaultValue\": \"\",\r\n                    \"Acv\": true,\r\n                    \"DealRequest\": \"\",\r\n                    \"Remark\": \"\",\r\n                    \"ListTestParam\": \"\",\r\n                    \"TestParam\": \"\",\r\n                    \"Alias\": \"\",\r\n                    \"OrderInfo\": \"\",\r\n                    \"NamePackage\": \"\",\r\n                    \"RunAt\": 0,\r\n                    \"ListHtml\": \"\",\r\n                    \"EditType\": 0,\r\n                    \"ListHtmlType\": 0,\r\n                    \"AppNO\": \"\",\r\n ");
WriteLiteral("                   \"Category\": \"\",\r\n                    \"SupportFun\": 1,\r\n                    \"MasterNO\": \"\",\r\n                    \"PageConfigs\": \"\",\r\n                    \"PageDatas\": \"\",\r\n                    \"PageEvents\": \"\",\r\n                     \"PageComputed\": \"\",\r\n                      \"LisPageComputed\": \"\",\r\n                    \"PageMethods\": \"\",\r\n                    \"PageAfterLoadData\": \"\",\r\n                    \"PageBegin\": \"\",\r\n                    \"PageLoadStart\": \"\",\r\n                    \"PageLoadEnd\": \"\",\r\n                    \"PageReady\": \"\",\r\n                    \"PageShow\": \"\",\r\n                    \"PageUnload\": \"\",\r\n                    \"PagePullDownRefresh\": \"\",\r\n                    \"PageReachBottom\": \"\",\r\n                    \"PageShareAppMessage\": \"\",\r\n                    \"PageStyles\": \"\",\r\n                    \"PageObservers\": \"\",\r\n                    \"OnListDataStart\": \"\",\r\n                    \"OnListDataEnd\": \"\",\r\n                    \"ListPageConfigs\": \"\",\r\n                    \"ListPageDatas\": ");
// The add-mode defaults select the "OnLine" design type, the "VueServer" view code type and the
// "SinglePage" generate type. Picking a master later overwrites GenerateType through
// masterNOChangedByInfo.
WriteLiteral("\"\",\r\n                    \"ListPageEvents\": \"\",\r\n                    \"ListPageMethods\": \"\",\r\n                    \"ListPageAfterLoadData\": \"\",\r\n                    \"ListPageBegin\": \"\",\r\n                    \"ListPageLoadStart\": \"\",\r\n                    \"ListPageLoadEnd\": \"\",\r\n                    \"ListPageReady\": \"\",\r\n                    \"ListPageShow\": \"\",\r\n                    \"ListPageUnload\": \"\",\r\n                    \"ListPagePullDownRefresh\": \"\",\r\n                    \"ListPageReachBottom\": \"\",\r\n                    \"ListPageShareAppMessage\": \"\",\r\n                    \"ListPageStyles\": \"\",\r\n                    \"ListPageObservers\": \"\",\r\n                    \"DesignType\": \"OnLine\",\r\n                    \"ViewCodeType\": \"VueServer\",\r\n                    \"GenerateType\": \"SinglePage\",\r\n                    \"TableSNO\": \"\",\r\n                    \"LayoutHtml\": \"\",\r\n                    \"OnPreLoad\": \"\",\r\n                    \"OnLoadComplete\": \"\",\r\n                    \"OnPreAdd\": \"\",\r\n                    \"OnAddComplete\": \"\",\r\n ");
WriteLiteral("                   \"OnPreUpdate\": \"\",\r\n                    \"OnUpdateComplete\": \"\",\r\n                    \"OnPreDelete\": \"\",\r\n                    \"OnDeleteComplete\": \"\",\r\n                    \"PageFinishLoadData\": \"\",\r\n                    \"OnPageBeforeSave\": \"\",\r\n                    \"OnPageAfterSave\": \"\",\r\n                    \"OnPreSyncAdd\": \"\",\r\n                    \"OnPageLoadSetData\": \"\",\r\n                    \"OnPreSyncUpdate\": \"\",\r\n                    \"OnPageSaveOkOrCancel\": \"\",\r\n                    \"OnPreSyncDelete\": \"\",\r\n                    \"OnPageSaveCheckData\": \"\",\r\n                    \"BillCodeConfig\": \"\",\r\n                    \"SupportFlow\":false,\r\n                    \"DisableToolbar\": false,\r\n                    \"OrderType\": 0,\r\n                    \"IsViewModel\": false,\r\n                    \"OrdinalEnable\": false,\r\n                    \"ExportExcel\": false,\r\n                    \"IsTreeView\": false,\r\n                    \"AutoRowCellEdit\": false,\r\n                    \"UseMutiSelectOperates\":false,\r\n       ");
WriteLiteral("             \"RefColSno\": \"\",\r\n                    \"RefColValue\": \"\",\r\n                    \"ListLayoutHtml\": \"\",\r\n                    \"OnAfterSave\": \"\",\r\n                    \"OnAfterSave_text\": \"\",\r\n                    \"OnBeforeSave\": \"\",\r\n                    \"OnSetDataUpdate\": \"\",\r\n                    \"OnPageSaveBeforePostData\": \"\",\r\n                    \"RowNumberField\": \"\",\r\n                        \"HasAttachSource\": 0,\r\n                        \"AttachSourceName\": \'\',\r\n                        \"AttachSourceScript\": \'\',\r\n                        \"AttachSourceConfig\": \'\',\r\n                        \"AttachSourceViewConfig\": \'\',\r\n                        \"ColOne\": \'\',\r\n                        \"ColTwo\": \'\',\r\n                        \"ColThree\": \'\',\r\n                        \"RefPicklist\": \'\',\r\n                        \"AttachSourceType\": 0,\r\n                        \"AttachSourceFields\": \'\',\r\n                        \"SourceMappings\": \'\',\r\n                        \"SourceMappingScript\": \'\',\r\n                        \"DataF");
WriteLiteral("un\": 0,\r\n                        \"DataFunCfg\": \'\',\r\n                    \"TabFontColor\": \"\",\r\n                        \"NativeScript\": \"\",\r\n                        \"InsertConditions\": \'\',\r\n                        \"UpdateConditions\": \'\',\r\n                        \"DeleteConditions\": \'\',\r\n                        \"DetailConditions\": \'\',\r\n\r\n                        /*\r\n                        \"InsertOperateType\": 0,\r\n                        \"UpdateOperateType\": 0,\r\n                        \"DeleteOperateType\": 0,\r\n                        \"DetailOperateType\": 0,\r\n                        \"InsertListConditions\": \'\',\r\n                        \"UpdateListConditions\": \'\',\r\n                        \"DeleteListConditions\": \'\',\r\n                        \"DetailListConditions\": \'\',\r\n                        */\r\n\r\n                        \"PageSaveSuccessType\": 0,\r\n                        \"BillCodeType\": 0,\r\n                        \"DataSource\": \'\',\r\n                        \"EditDataSourceType\": 0,\r\n                        \"EditDataS");
WriteLiteral("ource\": \'\',\r\n                        \"BillCodeConfig\": \'\',\r\n                        \"BillCodeField\": \'\',\r\n                        \"ListScrollerType\": 0,\r\n                        \"PageHide\": \'\',\r\n                        \"ListPageHide\": \'\',\r\n                        \"IgnorePointId\": 0,\r\n                        \"SqlModeType\": 0,\r\n                        \"LoadAllType\": 0,\r\n                        \"ListTopConditions\": \'\',\r\n                        \"GridOpConditions\": \'\',\r\n                        \"ListAfterSetDataScript\": \'\',\r\n                        \"ListAfterGenSearchScript\": \'\',\r\n                        \"SaveConditions\": \'\',\r\n                        \"CancelConditions\": \'\',\r\n                        \"PopUpType\": 0,\r\n                        \"ListAdvSearchConfirmScript\": \'\',\r\n                        \"GridFootConditions\": \'\',\r\n                        \"EditOpConditions\": \'\',\r\n                        \"EditPopUpType\": 0,\r\n                        \"ListSysOperateType\":\"None\",\r\n                        \"ListTopBarType\": 0,\r\n ");
// The list-operate defaults set ListSysOperateType and ListMutiSelectType to "None" and the
// locked-field and position numbers to 0. After the defaults, the three fix-flow trees are built
// on both paths. Their edit nodes read formData only when they are used, so building them before
// the async load finishes still shows the loaded scripts later.
WriteLiteral("                       \"ListMutiSelectType\":\"None\",\r\n                        \"GridFootOpText\": \'\',\r\n                        \"ListPageChangedBegin\": \'\',\r\n                        \"ListPageChangedRow\": \'\',\r\n                        \"ListPageChangedEnd\": \'\',\r\n                        \"HeadTopScriptBegin\": \'\',\r\n                        \"OnListDataRow\": \'\',\r\n                        \"GridFootFirstTextType\": 0,\r\n                        \"GridFootCheckText\": \'\',\r\n                        \"MutiUpdateConditions\": \'\',\r\n                        \"MutiDeleteConditions\": \'\',\r\n                        \"MutiDetailConditions\": \'\',\r\n                                \"ListMutiSelectLockedField\":0,\r\n                                \"ListGridOpLockedField\":0,\r\n                                \"ListGridOpPosition\":0,\r\n                                \"ListMutiSelectConfig\":\'\',\r\n                                \"ListGridOpConfig\":\'\'\r\n                });\r\n\t\t\t\tthat.setCtrStatus();\r\n\t\t\t}\r\n\r\n\r\n               that.initSaveFixFlow();\r\n               th");
// doReName leaves the page for the rename screen, passing the current billId. initDeleteFixFlow
// builds a chain in which each helper call adds a child to the node returned before it. The chain
// runs from a start node to a common pre-delete point node, the OnPreDelete edit node, a system
// delete node, the OnDeleteComplete edit node and a system finish node. The root goes into
// deleteNodeConfig.
WriteLiteral("at.initLoadFixFlow();\r\n                that.initDeleteFixFlow();\r\n\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\t\tmethods: ctrDlgExtMethod(  {\r\n                doReName: function (e) {\r\n                    var that = this;\r\n                    location.href = \"ReName.aspx?edtype=SysSetForm&id=\" + that.billId;\r\n                },\r\n                initDeleteFixFlow: function () {\r\n                    var that = this;\r\n                    var fixFlowType = \"delete\";\r\n\r\n                    var nodeConfig = fixFlowCreateStartNode(\"删除开始\", \"删除开始\");\r\n                    var commonOperatornode = fixFlowAddChildPointNode(nodeConfig, \"终端删除前统一处理\", \"终端删除前统一处理commonOperator\");\r\n\r\n                    var OnPreDelete = that.setCommonFixFlowEditNode(commonOperatornode, \"开始删除时\", \"开始删除时\", \"OnPreDelete\", fixFlowType);\r\n\r\n                    var sysDeleteCorenode = fixFlowAddChildSysNode(OnPreDelete, \"系统删除\", \"系统执行删除核心动作\");\r\n\r\n                    var OnDeleteComplete = that.setCommonFixFlowEditNode(sysDeleteCorenode, \"删除完成时\", \"删除完成时\", \"OnDeleteCo");
// initLoadFixFlow starts the same way with a start node, a common pre-load point node and the
// OnPreLoad edit node. It then builds two branches whose roots are made before they are attached:
// the add branch leads to the OnSetDefaultValue edit node.
WriteLiteral("mplete\", fixFlowType);\r\n                    \r\n                    var sysfinishnode = fixFlowAddChildSysNode(OnDeleteComplete, \"系统删除完成\", \"系统删除完成并返回删除结果\");\r\n\r\n                    console.log(nodeConfig);\r\n                    that.deleteNodeConfig = nodeConfig;\r\n                  \r\n                },\r\n\r\n                initLoadFixFlow: function () {\r\n                    var that = this;\r\n                    var fixFlowType = \"load\";\r\n\r\n                    var nodeConfig = fixFlowCreateStartNode(\"载入前\", \"载入前\");\r\n                    var requestBeforeLoadnode = fixFlowAddChildPointNode(nodeConfig, \"终端载入前统一处理\", \"终端载入前统一处理commonGet\");\r\n\r\n\r\n                    var OnPreLoad = that.setCommonFixFlowEditNode(requestBeforeLoadnode, \"开始载入时\", \"开始载入时\", \"OnPreLoad\", fixFlowType);\r\n\r\n\r\n                    //\t新增\r\n                    var createnode = fixFlowCreateBranchNode(\"新增\", \"新增\");\r\n\r\n                    var syscreatenode = fixFlowAddChildPointNode(createnode, \"终端设置默认值\", \"终端统一设置默认值\");\r\n\r\n                    var OnSetDefault");
// The update branch goes through a system fetch node to OnSetDataUpdate.
// fixFlowAddChildConditionNode attaches both branch roots under OnPreLoad in push order, add first
// and update second. OnLoadComplete and the finish node follow the condition node, and the root
// goes into loadNodeConfig.
WriteLiteral("Value = that.setCommonFixFlowEditNode(syscreatenode, \"设置默认值\", \"设置当前表单新建状态下的默认值\", \"OnSetDefaultValue\", fixFlowType);\r\n\r\n                    //\t修改\r\n                    var updatenode = fixFlowCreateBranchNode(\"修改\", \"修改\");\r\n                    var sysupdatenode = fixFlowAddChildSysNode(updatenode, \"系统获取数据\", \"系统获取当前单条数据\");\r\n                    var OnSetDataUpdate = that.setCommonFixFlowEditNode(sysupdatenode, \"设置修改时数据\", \"设置修改时默认数据\", \"OnSetDataUpdate\", fixFlowType);\r\n                    var conditionNodes = [];\r\n                    conditionNodes.push(createnode);\r\n                    conditionNodes.push(updatenode);\r\n                    var conditionNode = fixFlowAddChildConditionNode(OnPreLoad, \"判读新增修改\", \"判读新增修改\", conditionNodes);\r\n\r\n                    var OnLoadComplete = that.setCommonFixFlowEditNode(conditionNode, \"载入完成时\", \"载入完成时\", \"OnLoadComplete\", fixFlowType);\r\n\r\n                    var sysfinishnode = fixFlowAddChildSysNode(OnLoadComplete, \"全部载入完成\", \"全部载入完成并返回载入结果\");\r\n\r\n                    console.log(no");
// initSaveFixFlow follows the same pattern: a start node, a requestBeforeSave point node and then
// OnBeforeSave. Its add branch runs OnPreAdd, then a system save-new node, then OnAddComplete.
WriteLiteral("deConfig);\r\n                    that.loadNodeConfig = nodeConfig;\r\n                  \r\n                },\r\n                \r\n            initSaveFixFlow: function () {\r\n                    var that = this;\r\n                    var fixFlowType = \"save\";\r\n\r\n                    var nodeConfig = fixFlowCreateStartNode(\"保存前\", \"保存前\");\r\n                    var requestBeforeSavenode = fixFlowAddChildPointNode(nodeConfig, \"终端保存前统一处理\", \"终端保存前统一处理requestBeforeSave\");\r\n\r\n\r\n                    var OnBeforeSave = that.setCommonFixFlowEditNode(requestBeforeSavenode, \"开始保存时\", \"开始保存时\", \"OnBeforeSave\", fixFlowType);\r\n\r\n\r\n                    //\t新增\r\n                    var createnode = fixFlowCreateBranchNode(\"新增\", \"新增\");\r\n                    var OnPreAdd = that.setCommonFixFlowEditNode(createnode, \"在新增前\", \"在新增前\", \"OnPreAdd\", fixFlowType);\r\n                    var syscreatenode = fixFlowAddChildSysNode(OnPreAdd, \"系统保存新增数据\", \"系统保存新增数据\");\r\n                    var OnAddComplete = that.setCommonFixFlowEditNode(syscreatenode, \"在新增后\",");
// The update branch runs OnPreUpdate, a system save-update node and then OnUpdateComplete. Both
// branches hang from a condition node under OnBeforeSave, followed by a requestAfterSave point
// node and then OnAfterSave.
WriteLiteral(" \"在新增后\", \"OnAddComplete\", fixFlowType);\r\n\r\n                    //\t修改\r\n                    var updatenode = fixFlowCreateBranchNode(\"修改\", \"修改\");\r\n                    var OnPreUpdate = that.setCommonFixFlowEditNode(updatenode, \"在修改前\", \"在修改前\", \"OnPreUpdate\", fixFlowType);\r\n                    var sysupdatenode = fixFlowAddChildSysNode(OnPreUpdate, \"系统保存修改数据\", \"系统保存修改数据\");\r\n                    var OnUpdateComplete = that.setCommonFixFlowEditNode(sysupdatenode, \"在修改后\", \"在修改后\", \"OnUpdateComplete\", fixFlowType);\r\n                    var conditionNodes = [];\r\n                    conditionNodes.push(createnode);\r\n                    conditionNodes.push(updatenode);\r\n                    var conditionNode = fixFlowAddChildConditionNode(OnBeforeSave, \"判读新增修改\", \"判读新增修改\", conditionNodes);\r\n\r\n                    var requestAfterSavenode = fixFlowAddChildPointNode(conditionNode, \"终端保存后统一处理\", \"终端保存后统一处理requestAfterSave\");\r\n\r\n\r\n                    var OnAfterSave = that.setCommonFixFlowEditNode(requestAfterSavenode, \"保存完成时\", \"");
// The finish node closes the save chain and the root goes into saveNodeConfig; the block comment
// sketches the same order. setCommonFixFlowEditNode adds an edit node tied to one formData field
// and attaches two closures that capture that, field and fixFlowType. The fix-flow editor calls
// them later to fetch and store the script.
WriteLiteral("保存完成时\", \"OnAfterSave\", fixFlowType);\r\n                    var sysfinishnode = fixFlowAddChildSysNode(OnAfterSave, \"OnAfterSave\", \"系统保存完成并返回保存结果\");\r\n\r\n                    console.log(nodeConfig);\r\n                    that.saveNodeConfig = nodeConfig;\r\n                    /**\r\n                     *保存前\r\n\r\n                终端保存前统一处理\r\n                requestAfterSave\r\n\r\n\r\n                1开始保存时\r\n\r\n                判读新增修改\r\n\r\n                新增\r\n                1在新增前\r\n                x系统保存新增数据\r\n                1在新增后\r\n\r\n\r\n                修改\r\n                1在更新前\r\n                x系统保存修改数据\r\n                1在更新后\r\n\r\n                终端保存后统一处理\r\n                requestAfterSave\r\n\r\n                1在更新前\r\n                保存完成时\r\n\r\n                系统保存完成\r\n                系统保存完成并返回保存结果\r\n                     *\r\n                     */\r\n            },\r\n                setCommonFixFlowEditNode: function (parentNode, nodeName, nodeNote, field, fixFlowType) {\r\n                    var that = this;\r\n                    var curnode = ");
// getParamsConfig reads that.formData[field] at call time and not when the node was built, so it
// sees whatever formData holds then, including an object replaced by fillData. The "search" case
// gives conditions, sorter, a ZmPageData of the entity name and pager.
WriteLiteral("fixFlowAddChildEditNode(parentNode, nodeName, nodeNote, field);\r\n                    curnode.getParamsConfig = function (paramItem) {\r\n                        paramItem.scriptType = \"script\";\r\n                        paramItem.content = that.formData[field];\r\n\r\n                        var parameterList = [];\r\n                        if (fixFlowType == \"search\") {\r\n                            parameterList = [{\r\n                                name: \"conditions\",\r\n                                type: \"ZmQueryConditionList\"\r\n                            }, {\r\n                                name: \"sorter\",\r\n                                type: \"ZmSorter\"\r\n                            }\r\n                                , {\r\n                                name: \"retMsg\",\r\n                                type: \"ZmPageData<\" + that.formData.Name + \">\"\r\n                            }\r\n                                ,\r\n                            {\r\n                                name: \"pager\",\r\n                   ");
// For "load", the parameter list is sno, then data (an entity of the chosen table) except for the
// OnPreLoad node, then retMsg. For example, OnPreLoad gets sno and retMsg, while OnLoadComplete
// gets sno, data and retMsg.
WriteLiteral("             type: \"ZmPager\"\r\n                            }\r\n                            ];\r\n                        }\r\n                        else if (fixFlowType == \"load\") {\r\n\r\n                              parameterList = [{\r\n                                name: \"sno\",\r\n                                note: \"数据id\",\r\n                                type: \"String\"\r\n                             }\r\n                            ];\r\n                            if (field != \"OnPreLoad\") {\r\n                                parameterList.push({\r\n                                    name: \"data\",\r\n                                    note: \"数据对象\",\r\n                                    type: that.formData.Name,\r\n                                    custype: \"entity\",\r\n                                    typeId: that.formData.TableSNO,\r\n                                });\r\n                            }\r\n                            parameterList.push({\r\n                                name: \"retMsg\",\r\n                    ");
// For "save", each node gets the entity data and a ZmPageData retMsg typed with formData.Name. For
// "delete", it gets sno and a ZmReturnMsg. Any other flow type leaves the list empty.
WriteLiteral("            note: \"消息对象\",\r\n                                type: \"ZmPageData<\" + that.formData.Name + \">\"\r\n                            });\r\n\r\n                        }\r\n                        else if (fixFlowType == \"save\") {\r\n                            parameterList = [{\r\n                                name: \"data\",\r\n                                note: \"数据对象\",\r\n                                type: that.formData.Name,\r\n                                custype: \"entity\",\r\n                                typeId: that.formData.TableSNO,\r\n                            }\r\n                                , {\r\n                                name: \"retMsg\",\r\n                                note: \"消息对象\",\r\n                                type: \"ZmPageData<\" + that.formData.Name + \">\"\r\n                            }\r\n                            ];\r\n\r\n                        }\r\n                        else if (fixFlowType == \"delete\") {\r\n                            parameterList = [{\r\n                                n");
// typekey, subkey and cuskey tell the editor which record, field and flow the script belongs to.
// setResultValue writes the edited script back through Vue.set, so a field missing from formData
// still becomes reactive. doCopyAddFields leaves for the copy-add screen with the table, form id
// and alias.
WriteLiteral("ame: \"sno\",\r\n                                note: \"数据id\",\r\n                                type: \"String\"\r\n                            }, {\r\n                                name: \"retMsg\",\r\n                                note: \"消息对象\",\r\n                                type: \"ZmReturnMsg\"\r\n                            }\r\n                            ];\r\n\r\n                        }\r\n                        paramItem.parameters = parameterList;\r\n                                paramItem.typekey = that.typeKey;\r\n                        paramItem.subkey = field;\r\n                        paramItem.cuskey = fixFlowType;\r\n                    };\r\n                    curnode.setResultValue = function (content) {\r\n                        Vue.set(that.formData, field, content);\r\n                    };\r\n                return curnode;\r\n                },\r\n                doCopyAddFields: function () {\r\n                    var that = this;\r\n                    location.href = \"CopyAddFields.aspx?id=\" + that.formData.TableSN");
// doMutiAddFields opens the batch column editor in append mode for this form's table. appNOChanged
// runs after AppNO changes, when optionsMaster and optionsCategory already reflect the new value.
// If a list has entries, its first entry becomes the selection on the next tick, and the master
// choice also updates GenerateType.
WriteLiteral("O + \"&formid=\" + that.billId + \"&formalias=\" + that.formData.Alias + \"&edtype=form\";\r\n                },\r\n                doMutiAddFields: function () {\r\n                    var that = this;\r\n                    location.href = \"ColumnMutiEdit.aspx?pid=\" + that.formData.TableSNO + \"&fid=\" + that.billId + \"&Alias=\" + that.formData.Alias + \"&type=form&stype=append\";\r\n                },\r\n            appNOChanged:function(){\r\n\t\t\t\tvar that=this;\r\n                console.log(that.formData.AppNO);\r\n                if(that.optionsMaster.length>0){\r\n                     var masterInfofirst=that.optionsMaster[0];\r\n                     that.$nextTick(function(){\r\n                         that.formData.MasterNO=masterInfofirst.value;\r\n                          that.masterNOChangedByInfo(masterInfofirst);\r\n                     });\r\n                }\r\n\r\n                 if(that.optionsCategory.length>0){\r\n                     var categoryfirst=that.optionsCategory[0];\r\n                     that.$nextTick(function(){\r\n     ");
// masterNOChanged finds the option whose value loosely equals MasterNO and hands it to
// masterNOChangedByInfo; no match means no change. masterNOChangedByInfo applies the master's
// settings on the next tick.
WriteLiteral("                    that.formData.Category=categoryfirst.value;\r\n                     });\r\n                 }\r\n            },\r\n            masterNOChanged:function(){\r\n\t\t\t\tvar that=this;\r\n                console.log(that.formData.MasterNO);\r\n                if(that.optionsMaster.length>0){\r\n                        for(var i in that.optionsMaster){\r\n                            var info=that.optionsMaster[i];\r\n                            if(info.value==that.formData.MasterNO){\r\n                                that.masterNOChangedByInfo(info);\r\n                                break;\r\n                            }\r\n                        }\r\n                }\r\n            },\r\n            masterNOChangedByInfo:function(info){\r\n                var that=this;\r\n                console.log(info);\r\n                 that.$nextTick(function(){\r\n                      //that.formData.DesignType=info.designType;\r\n                      //that.formData.ViewCodeType=info.viewCodeType;\r\n                      that.formData.Gener");
// Only GenerateType is taken from the chosen master. doCancel goes back in browser history instead
// of to a fixed list page. doSave calls doSaveCore without a callback, which means a real save.
// doSaveCore runs the el-form validation on the form ref "formData", and data is the same object
// as formData, so setting SNO also changes formData.
WriteLiteral("ateType=info.generateType;\r\n                 });\r\n            }\r\n            ,\r\n\t\t\t doCancel:function(){\r\n\t\t\t\tvar that=this;\r\n                    window.history.back();\r\n            //location.href=\"Form.aspx\";\r\n        },\r\n                doOperate: function () {\r\n                    var that = this;\r\n                    var billId = that.billId;\r\n                    location.href = \"Operate.aspx?ptype=form&pid=\" + billId;\r\n                }\r\n        ,\r\n         doSave:function(){\r\n\t\t\tvar that=this;\r\n            return that.doSaveCore(null);\r\n         }\r\n,\r\n         doSaveCore:function(callback){\r\n\t\t\tvar that=this;\r\n           this.$refs.formData.validate(function(valid,errorRules){\r\n            if (valid) {\r\n              \r\n                    var data=that.formData;\r\n                        data[\"SNO\"]=that.billId;\r\n\r\n                         if (!that.$refs.pageConfig.checkData(data)) { \r\n                                return false;\r\n                            }\r\n                if (that.$refs.packageFu");
// pageConfig.checkData must accept the data. The package-fun editor is optional, since its tab is
// not rendered when adding or in a frame, and when present its saveToData must also succeed. With
// a callback, the data is handed back without posting so the caller can save it. Without one,
// zmutil.doSave posts it; afterwards an existing record reloads the page and a new one goes to the
// referring page.
WriteLiteral("n && that.$refs.packageFun.saveToData) {\r\n                    if (!that.$refs.packageFun.saveToData(data)) {\r\n                        return false;\r\n                    }\r\n                }\r\n\r\n                if (callback) {\r\n                    //iframe status\r\n                    callback(true, data);\r\n                }\r\n                else {\r\n                    this.loading = true;\r\n                    zmutil.doSave(that.typeKey, that.edtype, data, function () {\r\n                        this.loading = false;\r\n                        if (callback) {\r\n                            callback(true, data);\r\n                        }\r\n                        if (that.edtype != \"add\") {\r\n                            location.reload();\r\n                        }\r\n                        else {\r\n                                        //后退并刷新页面\r\n                                        window.location.href = document.referrer;\r\n\r\n                        }\r\n                    });\r\n                }\r\n\t\t\t        }else {");
// On failed validation the errors are shown, and a callback, if given, gets false with the data.
// The returns inside the validate callback end only that callback, so callers learn the result
// through their own callback. The two SetVariable handlers differ only in the isList flag they
// pass to commonConditionsSetVariable, which fills the variables a condition editor may offer and
// then calls callback(context).
WriteLiteral("\r\n\t\t\t\t          zmutil.validatorShowError(that,errorRules);\r\n                          if(callback){\r\n                              callback(false,data);\r\n                          }\r\n\t\t\t\t          return false\r\n\t\t\t\t     }\r\n\t\t\t  });\r\n        }\r\n,\r\n\t\t setCtrStatus:function() {\r\n\t\t\tvar that=this;\r\n\t\t\t\t\r\n\r\n\t\t},\r\n            editConditionsSetVariable: function (context, callback) {\r\n                    var that = this;\r\n                    that.commonConditionsSetVariable(context, false, callback);\r\n            },\r\n                    listConditionsSetVariable: function (context, callback) {\r\n                    var that = this;\r\n                    that.commonConditionsSetVariable(context, true, callback);\r\n                },\r\n            commonConditionsSetVariable: function (context,isList, callback) {\r\n                var that = this;\r\n                var allVariableList = [];\r\n                var allTypesData = [];\r\n                    allVariableList.push({\r\n                    value: \"isPc\",\r\n             ");
// isPc is offered in both modes. In list mode an item variable typed as the entity is added, along
// with one type entry for the entity whose children are the columns, each named with
// zmutil.firstLower and returning String.
WriteLiteral("       vtype: \"Boolean\",\r\n                    package: \"\",\r\n                        note: \"是否在电脑端\",\r\n                    id: \"isPc\"\r\n                });\r\n                var entityName = that.formData.Name;\r\n                var allColFields = that.allColFields;\r\n                    console.log(allColFields);\r\n                if (isList) {\r\n                    allVariableList.push({\r\n                        value: \"item\",\r\n                        vtype: entityName,\r\n                        package: \"\",\r\n                            note: \"列表内的元素\",\r\n                        id: \"item\"\r\n                    });\r\n                    var funs = [];\r\n                    for (var field of allColFields) {\r\n                        var funName = zmutil.firstLower(field.Name);\r\n                        funs.push({\r\n                            value: funName,\r\n                            label: funName,\r\n                            name: funName,\r\n                            note: field.Alias,\r\n                            is");
// Edit mode has no type entries; it offers page-state flags instead, starting with isCreate and
// notCreate.
WriteLiteral("fun: false,\r\n                            isThis: false,\r\n                            params: [],\r\n                            returnType: \"String\"\r\n                        });\r\n                    }\r\n\r\n                    allTypesData.push({\r\n                        value: entityName,\r\n                        name: entityName,\r\n                        package: \"\",\r\n                        label: entityName,\r\n                        children: funs,\r\n                        funs: funs,\r\n                        isThis: false\r\n                    });\r\n                }\r\n                else {\r\n\r\n                        allVariableList.push({\r\n                            value: \"isCreate\",\r\n                            vtype: \"Boolean\",\r\n                            package: \"\",\r\n                            note: \"是否是创建页面\",\r\n                            id: \"isCreate\"\r\n                        });\r\n\r\n                        allVariableList.push({\r\n                            value: \"notCreate\",\r\n                      ");
// The edit-mode flags go on with isEdit, isDetail and the edit-type string etype.
WriteLiteral("      vtype: \"Boolean\",\r\n                            package: \"\",\r\n                            note: \"是否是非创建页面\",\r\n                            id: \"notCreate\"\r\n                        });\r\n\r\n\r\n                          allVariableList.push({\r\n                            value: \"isEdit\",\r\n                            vtype: \"Boolean\",\r\n                            package: \"\",\r\n                            note: \"是否是编辑页面\",\r\n                            id: \"isEdit\"\r\n                        });\r\n\r\n                          allVariableList.push({\r\n                            value: \"isDetail\",\r\n                            vtype: \"Boolean\",\r\n                            package: \"\",\r\n                            note: \"是否是详情页面\",\r\n                            id: \"isDetail\"\r\n                        });\r\n\r\n                        allVariableList.push({\r\n                            value: \"etype\",\r\n                            vtype: \"String\",\r\n                            package: \"\",\r\n                            note: \"编辑类型");
// sno and the save and cancel visibility flags follow, all as fixed variable ids.
WriteLiteral("\",\r\n                            id: \"etype\"\r\n                        });\r\n                        allVariableList.push({\r\n                            value: \"sno\",\r\n                            vtype: \"String\",\r\n                            package: \"\",\r\n                            note: \"编号\",\r\n                            id: \"sno\"\r\n                        });\r\n\r\n                        allVariableList.push({\r\n                            value: \"savedataShow\",\r\n                            vtype: \"Boolean\",\r\n                            note: \"显示保存\",\r\n                            package: \"\",\r\n                            id: \"savedataShow\"\r\n                        });\r\n\r\n                        allVariableList.push({\r\n                            value: \"canceldataShow\",\r\n                            vtype: \"Boolean\",\r\n                            package: \"\",\r\n                            note: \"显示取消\",\r\n                            id: \"canceldataShow\"\r\n                        });\r\n\r\n                        allVariabl");
// In edit mode each column adds a String variable named by zmutil.dataFieldNameGen from the entity
// and column names. The lists are stored on the context before the callback runs. fillData has two
// sources, chosen by isInIframe.
WriteLiteral("eList.push({\r\n                            value: \"pageDisabled\",\r\n                            vtype: \"Boolean\",\r\n                            package: \"\",\r\n                            note: \"页面是否被禁用\",\r\n                            id: \"pageDisabled\"\r\n                        });\r\n\r\n                        for (var field of allColFields) {\r\n                            var funName = zmutil.dataFieldNameGen(entityName,field.Name);\r\n                            allVariableList.push({\r\n                                value: funName,\r\n                                vtype: \"String\",\r\n                                package: \"\",\r\n                                note: field.Alias,\r\n                                id: funName\r\n                            });\r\n                        }\r\n                }\r\n\r\n                context.allVariableList = allVariableList;\r\n                context.allTypesData = allTypesData;\r\n\r\n\r\n                callback(context);\r\n            }\r\n         ,\r\n         fillData:function(billId) {\r\n");
// In a frame, formData becomes the parent window's _editMainData object by reference, with no
// server call and no package-fun load. Otherwise zmutil.fillData fetches the record, stores it and
// passes its PackageFuns to the package-fun editor when that editor exists. doEdit reopens this
// page with the given edit type and id.
WriteLiteral("\t\t\tvar that=this;\r\n                    if (that.isInIframe) {\r\n                        var obj = window.parent._editMainData;\r\n                        console.log(\"isInIframe\");\r\n                        console.log(obj);\r\n                        that.formData = obj;\r\n                        that.setCtrStatus();\r\n                    } else {\r\n                        zmutil.fillData(that.typeKey,billId, function (obj) {\r\n\t\t\t\t            that.formData=obj;\r\n                            if (that.$refs.packageFun && that.$refs.packageFun.loadData) {\r\n                                that.$refs.packageFun.loadData(obj.PackageFuns);\r\n                            }\r\n\t\t\t\t            that.setCtrStatus();\r\n                        });\r\n                    }\r\n        }\r\n\r\n        ,\r\n                doEdit: function (billId, edtype) {\r\n                    location.href = \"FormEdit.aspx?edtype=\" + edtype + \"&id=\" + billId;\r\n                },\r\n                doView: function () {\r\n                    var that = this;\r\n       ");
// doView and doUpdate reopen this page in detail or update mode for the same record. The other
// methods leave for a related screen, passing billId as id, pid or fid as each screen expects.
WriteLiteral("             var billId = that.billId;\r\n                    that.doEdit(billId, \"detail\");\r\n                },\r\n                doUpdate: function () {\r\n                    var that = this;\r\n                    var billId = that.billId;\r\n                    that.doEdit(billId, \"update\");\r\n                },\r\n                doGenFreePage: function () {\r\n                    var that = this;\r\n                    var billId = that.billId;\r\n                    location.href = \"FormToFreeController.aspx?edtype=add&fid=\" + billId;\r\n                },\r\n                doFormListEdit: function () {\r\n                    var that = this;\r\n                    var billId = that.billId;\r\n                    location.href = \"FormListEdit.aspx?edtype=update&id=\" + billId;\r\n                },\r\n                doFormDependency: function () {\r\n                    var that = this;\r\n                    var billId = that.billId;\r\n                    location.href = \"SetDependency.aspx?ptype=form&pid=\" + billId;\r\n                }");
// doDesignEdit and doDesignList build a site path from the app name, the category name, the form
// Name and "edit" or "index". The app name or category name is replaced by "" when its ignore flag
// is truthy.
WriteLiteral(",\r\n                doPrint: function () {\r\n                    var that = this;\r\n                    var billId = that.billId;\r\n                    location.href = \"Print.aspx?ptype=form&pid=\" + billId;\r\n                }\r\n                 //按钮\r\n                , doOperate: function () {\r\n                    var that = this;\r\n                    var billId = that.billId;\r\n                    location.href = \"Operate.aspx?ptype=form&pid=\" + billId;\r\n                },\r\n                doFormConditions: function () {\r\n                    var that = this;\r\n                    var billId = that.billId;\r\n                    location.href = \"SetCondition.aspx?ptype=form&pid=\" + billId;\r\n                },\r\n                doSubForm: function () {\r\n                    var that = this;\r\n                    var billId = that.billId;\r\n                    location.href = \"SubForm.aspx?pid=\" + billId;\r\n                },\r\n                doDesignEdit: function () {\r\n                    var that = this;\r\n                 ");
// The segments are joined by zmutil.joinNotEmpty with "/"; the edit design page gets sno=0 in its
// query and the list page gets no query.
WriteLiteral("   var billId = that.billId;\r\n                    var dataItem = that.formData;\r\n                    var AppCodeIgnoreName = dataItem.AppIgnoreName?\"\":dataItem.AppName;\r\n                    var CategoryCodeIgnoreName = dataItem.CategoryIgnoreName ? \"\" : dataItem.CategoryName;\r\n\r\n                    location.href = \"/\" + zmutil.joinNotEmpty(\"/\", AppCodeIgnoreName, CategoryCodeIgnoreName,\r\n                        dataItem.Name, \"edit\") + \".html?sno=0\";\r\n                },\r\n                doDesignList: function () {\r\n                    var that = this;\r\n                    var billId = that.billId;\r\n                    var dataItem = that.formData;\r\n                    var AppCodeIgnoreName = dataItem.AppIgnoreName ? \"\" : dataItem.AppName;\r\n                    var CategoryCodeIgnoreName = dataItem.CategoryIgnoreName ? \"\" : dataItem.CategoryName;\r\n                    location.href = \"/\" + zmutil.joinNotEmpty(\"/\", AppCodeIgnoreName, CategoryCodeIgnoreName,\r\n                        dataItem.Name, \"index\") + \".htm");
// saveIsOkAsyn lets a parent frame run validation and the pre-save checks through doSaveCore with
// its own callback. It receives valid and the data back without this page posting anything.
WriteLiteral("l\";\r\n                }\r\n                \r\n\r\n  })\r\n        }));\r\n\r\n\r\n   window.saveIsOkAsyn = function (callback) {\r\n            myVue.doSaveCore(callback);\r\n       };\r\n\r\n    </script>\r\n");

    // This ends the section delegate, so nothing more is written into the Scripts section.
    return;
}
);
// The top toolbar is hidden on the client inside a dialog frame, while the server decides which
// buttons it holds.
WriteLiteral("<el-row v-if=\"!isInIframe\">\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-" +
"button-list-right\">\r\n\r\n");
                        // Only the exact value "detail" selects the read-only toolbar; add,
                        // update, null and any other value get the save button.
                        if (edtype != "detail")
                        {
// The save button's text comes from saveBtnTitle, and the extra button switches to detail view.
WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSav" +
"e\">\r\n                               {{saveBtnTitle}}\r\n                             <" +
"/el-button>\r\n                <el-button class=\"btn\" v-on:click=\"doView\">\r\n                    详情\r\n" +
"                </el-button>\r\n");
 }
                        else
                        {
// In detail mode the toolbar offers editing, list editing, buttons, conditions, printing and
// sub-forms. The two design buttons appear only for RunAt 0, since they open the built pages for
// that form type.
WriteLiteral("                <el-button class=\"btn  \" v-on:click=\"doUpdate\">\r\n                    编辑\r\n " +
"               </el-button>\r\n                <el-button class=\"btn  \" v-on:click=\"doForm" +
"ListEdit\">\r\n                    列表编辑\r\n                </el-button>\r\n          " +
"      <el-button class=\"btn  \" v-on:click=\"doOperate\">\r\n                    按钮\r\n      " +
"          </el-button>\r\n                <el-button class=\"btn  \" v-on:click=\"doFormCondit" +
"ions\">\r\n                    条件\r\n                </el-button>\r\n                <el-" +
"button class=\"btn  \" v-on:click=\"doPrint\">\r\n                    打印\r\n                " +
"</el-button>\r\n                <el-button class=\"btn  \" v-on:click=\"doSubForm\">\r\n       " +
"             子表单\r\n                </el-button>\r\n                <el-button class=\"btn  \" v-i" +
"f=\"formData.RunAt==0\" v-on:click=\"doDesignEdit\">\r\n                    设计编辑页\r\n       " +
"         </el-button>\r\n                <el-button class=\"btn  \" v-if=\"formData.RunAt==0\" v-on:click=\"doD" +
"esignList\">\r\n                    设计列表页\r\n                </el");
WriteLiteral("-button>\r\n");
// The batch-add and copy-add buttons use the form's TableSNO, so they act on the table chosen for
// this form.
WriteLiteral("                <el-button class=\"btn  \" v-on:click=\"doMutiAddFields\">\r\n            " +
"        批量添加\r\n                </el-button>\r\n                <el-button class=\"btn  \" v-" +
"on:click=\"doCopyAddFields\">\r\n                    复制添加\r\n                </el-button>\r\n" +
"");
 } 
// Cancel appears in every mode. The el-form ref "formData" is what doSaveCore validates, and
// formRules supplies its rules. The rename button is attached to Name only while nameDisabled is
// true.
WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n            " +
"            取消\r\n                    </el-button>\r\n\r\n                   </el-button-gro" +
"up>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n    <el-f" +
"orm ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n\r" +
"\n<el-tabs class=\"zm-nav-tabs\" v-model=\"activeTabName\">\r\n    \r\n    \r\n    <el-tab-pane  name=\"id_" +
"base\" label=\"基本\">\r\n\r\n\r\n            \r\n\r\n<el-form-item class=\"form-group\"      label=\"表单名称Code\"  prop=" +
"\"Name\">\r\n\r\n                    <el-input :disabled=\"nameDisabled\" v-model=\"formData.Name\" id=\"id_Nam" +
"e\" type=\"text\" class=\"zm-form-input-control\">\r\n                        <el-button v-if=\"nameD" +
"isabled\" slot=\"append\" class=\"btn btn-info form-in-btn\" v-on:click=\"doReName\">改名</el-button>\r\n</e" +
"l-input>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"别名(标题)\"  prop=\"Alias" +
"\">\r\n\r\n<el-input v-model=\"formData.Alias\"  id=\"id_Alias\" type=\"text\" class=\"zm-form-input-control\"/>" +
"\r\n\r\n</el-form-item>\r\n\r\n\r\n\r\n<el-form-item class=\"form-group\"      label=\"角色终端\"  prop=\"AppNO\">" +
"\r\n\r\n");
// The AppNO select takes its options from the SysSettingKeyValueStr string and calls appNOChanged
// on change, which resets the master and category to the first entries for that app.
Write(Html.ElSelect("id_AppNO", (string)ViewData["SysSettingKeyValueStr"], "formData.AppNO",null, "appNOChanged", ""));

// The category options come from optionsCategory, so they are empty until an AppNO with a matching
// categoryInfo entry is chosen. The items from here on marked notSupportFieldShow show only when
// that flag is truthy.
WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"业务类别\"  prop=\"Ca" +
"tegory\">\r\n    <el-select v-model=\"formData.Category\"  id=\'id_Category\' class=\'zm-form-" +
"select-control \'  >\r\n     <el-option\r\n      v-for=\"item in optionsCategory\"\r\n      :ke" +
"y=\"item.value\"\r\n      :label=\"item.label\"\r\n      :value=\"item.value\">\r\n    </el-option>\r\n</" +
"el-select>\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"     v-if=\"notSupportFieldSho" +
"w\"");
// The label attribute is built from a localized string, so the shown text follows CultureTag.
BeginWriteAttribute("label", "    label=\"", 46862, "\"", 46951, 1);
WriteAttributeValue("", 46873, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, $"_ACV"), 46873, 78, false);
EndWriteAttribute();
WriteLiteral("  prop=\"Acv\">\r\n\r\n");
// ElNumSelect binds Acv to the Sys_Bool pick list.
Write(Html.ElNumSelect("id_Acv", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.Acv", null, null, ""));
WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n\r\n\r\n<el-form-item class=\"form-group\"    v-if=\"notSupportFie" +
"ldShow\"");
BeginWriteAttribute("label", "     label=\"", 47127, "\"", 47227, 1);
WriteAttributeValue("", 47139, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, $"_Is_View_Model"), 47139, 88, false);
EndWriteAttribute();
WriteLiteral("  prop=\"IsViewModel\">\r\n\r\n");
Write(Html.ElNumSelect("id_IsViewModel", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.IsViewModel", null, null, ""));
WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"     v-if=\"notSupportFieldSh" +
"ow\"");
BeginWriteAttribute("label", "    label=\"", 47424, "\"", 47524, 1);
WriteAttributeValue("", 47435, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, $"_Ordinal_Enable"), 47435, 89, false);
EndWriteAttribute();
WriteLiteral("  prop=\"OrdinalEnable\">\r\n\r\n");
Write(Html.ElNumSelect("id_OrdinalEnable", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.OrdinalEnable", null, null, ""));
// The master select lists optionsMaster for the current AppNO and calls masterNOChanged, which
// copies the master's GenerateType.
WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n\r\n                <el-form-item class=\"form-group\"      label=\"母板" +
"(Master)\"  prop=\"MasterNO\">\r\n\r\n<el-select v-model=\"formData.MasterNO\"  id=\'id_MasterNO" +
"\' class=\'zm-form-select-control \'  v-on:change=\'masterNOChanged\' >\r\n     <el-option\r\n      v-" +
"for=\"item in optionsMaster\"\r\n      :key=\"item.value\"\r\n      :label=\"item.label\"\r\n      :val" +
"ue=\"item.value\">\r\n    </el-option>\r\n</el-select>\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item cla" +
"ss=\"form-group\"      label=\"设计类型\"  prop=\"DesignType\">\r\n\r\n");
// The design type, view code type and generate type selects are disabled whenever
// notSupportFieldShow is falsy.
Write(Html.ElSelect("id_DesignType", QuanoTec.Util.PickListUtil.DesignConfig, "formData.DesignType",null,null,false,":disabled=\'!notSupportFieldShow\'"));

WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"视图代码类型\"  pro" +
"p=\"ViewCodeType\">\r\n\r\n");
Write(Html.ElSelect("id_ViewCodeType", QuanoTec.Util.PickListUtil.ViewCodeType, "formData.ViewCodeType",null,null,false,":disabled=\'!notSupportFieldShow\'"));

WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"生成页面类型\"  prop=\"G" +
"enerateType\">\r\n\r\n");
Write(Html.ElSelect("id_GenerateType", QuanoTec.Util.PickListUtil.GenerateType, "formData.GenerateType",null,null,false,":disabled=\'!notSupportFieldShow\'"));

WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"表单类型\"  prop=\"Ru" +
"nAt\">\r\n\r\n");
// RunAt, the form type, drives many later conditions. Value 1 enables EditType and the
// editable-table options, 0 shows the design buttons, and values above 0 show OrderType.
Write(Html.ElSelect("id_RunAt", QuanoTec.Util.PickListUtil.FormFormType, "formData.RunAt",null,null,true,""));

WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"编辑类型\"  prop=" +
"\"EditType\">\r\n\r\n");
// EditType is disabled unless RunAt is 1, through disabledEditType.
Write(Html.ElSelect("id_EditType", QuanoTec.Util.PickListUtil.FormEditType, "formData.EditType",null,null,true,":disabled=\'disabledEditType\'"));

// These two options appear only when editTableItemShow holds: RunAt 1 and ListHtmlType 7, 9 or 11.
WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"    v-if=\"editTableItem" +
"Show\"     label=\"点击自动编辑\"  prop=\"AutoRowCellEdit\">\r\n");
Write(Html.ElNumSelect("id_AutoRowCellEdit", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.AutoRowCellEdit", null, null, ""));
WriteLiteral("\t\t\t\t\t\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"    v-if=\"editTableItemShow" +
"\"     label=\"表格多选操作\"      prop=\"UseMutiSelectOperates\">\r\n");
Write(Html.ElNumSelect("id_UseMutiSelectOperates", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.UseMutiSelectOperates", null, null, ""));
WriteLiteral("\t\t\t\t\t\r\n</el-form-item> \r\n\r\n\r\n<el-form-item class=\"form-group\"    v-if=\"notSupport" +
"FieldShow\"");
BeginWriteAttribute("label", "     label=\"", 49719, "\"", 49821, 1);
WriteAttributeValue("", 49731, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, $"_Disable_Toolbar"), 49731, 90, false);
EndWriteAttribute();
WriteLiteral("  prop=\"DisableToolbar\">\r\n\r\n");
Write(Html.ElNumSelect("id_DisableToolbar", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.DisableToolbar", null, null, ""));
WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n\r\n\r\n<el-form-item class=\"form-group\"      v-if=\"notSupport" +
"FieldShow\"");
BeginWriteAttribute("label", "   label=\"", 50032, "\"", 50131, 1);
WriteAttributeValue("", 50042, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, $"_Tab_Font_Color"), 50042, 89, false);
EndWriteAttribute();
// TabFontColor has a 5-character limit in formRules. The table entity select follows.
WriteLiteral("  prop=\"TabFontColor\">\r\n\r\n<el-input v-model=\"formData.TabFontColor\"  id=\"id_TabFontColo" +
"r\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-gr" +
"oup\"      label=\"表实体\"  prop=\"TableSNO\">\r\n\r\n");
// PlAllEntitys must be a string[,] or null in ViewData; any other type makes this cast throw. The
// select is disabled once the record exists.
Write(Html.ElSelect("id_TableSNO",(string[,])ViewData["PlAllEntitys"],"formData.TableSNO",null,null,false,":disabled=\'tableEntityDisabled\'"));

WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"    v-if=\"notSupportFi" +
"eldShow\"      label=\"测试参数\"       prop=\"TestParam\">\r\n\r\n<el-input v-model=\"formData.TestPara" +
"m\"  id=\"id_TestParam\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item>\r\n\r\n<el-for" +
"m-item class=\"form-group\"      label=\"菜单按钮权限\"  prop=\"SupportFun\">\r\n");
// SupportFun uses the yes/no pick list, and its value 1 is what lets the data-permission items
// appear.
Write(Html.ElNumSelect("id_SupportFun", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.SupportFun", null, null, ""));
WriteLiteral("\t\t\t\r\n</el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"不处理终端编" +
"号\" prop=\"IgnorePointId\">\r\n                    ");
Write(Html.ElNumSelect("id_IgnorePointId", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.IgnorePointId", null, null, ""));
// DataFun uses v-show rather than v-if, so it stays in the page but hidden unless SupportFun is 1
// and the record exists.
WriteLiteral("\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" v-" +
"show=\"formData.SupportFun==1&&edtype!=\'add\'\" label=\"数据权限\" prop=\"DataFun\">\r\n\r\n               " +
"     ");
Write(Html.ElNumSelect("id_DataFun", QuanoTec.Util.PickListUtil.Sys_DataFun, "formData.DataFun", null, null, ""));
// The DataFunCfg label is computed, switching between the department and person texts by DataFun.
WriteLiteral("\r\n\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" v-sh" +
"ow=\"showTextDataFunCfg\" :label=\"fieldTextDataFunCfg\" prop=\"DataFunCfg\">\r\n\r\n                  " +
"  ");
// The DataFunCfg options are the table's columns from PlColFields, which must also be a string[,]
// or null.
Write(Html.ElSelect("id_DataFunCfg",(string[,])ViewData["PlColFields"],"formData.DataFunCfg",null,null,false,""));

WriteLiteral("\r\n\r\n                </el-form-item>\r\n\r\n<el-form-item class=\"form-group\"      label=\"支持工作" +
"流\"  prop=\"SupportFlow\">\r\n");
Write(Html.ElNumSelect("id_SupportFlow", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.SupportFlow", null, null, ""));
WriteLiteral("\t\t\t\r\n</el-form-item>\r\n\r\n              <el-form-item class=\"form-group\"  label=\"保" +
"存动作\" prop=\"PageSaveSuccessType\">\r\n                    ");
// PageSaveSuccessType selects from Sys_FormSaveSuccessType.
Write(Html.ElNumSelect("id_PageSaveSuccessType", QuanoTec.Util.PickListUtil.Sys_FormSaveSuccessType, "formData.PageSaveSuccessType", null, null, ""));
WriteLiteral("\r\n                </el-form-item>\r\n\r\n                ");
 // The shared page-form fields partial is placed inside the basic tab, between the save action and
 // Remark.
 PartialView(new Shared_PageFormCommon());
// Remark is a five-row textarea with the 1800-character rule. The advanced tab shows OrderType
// only when RunAt is above 0.
WriteLiteral("\r\n\r\n             \r\n\r\n                <el-form-item class=\"form-group\"      label=\"备注\"  pr" +
"op=\"Remark\">\r\n\r\n<el-input v-model=\"formData.Remark\"  id=\"id_Remark\" type=\"textarea\" :rows=\"5" +
"\"  class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n\r\n</el-tab-pane>\r\n            <el-tab-p" +
"ane name=\"id_adv\" label=\"高级\">\r\n                <el-form-item class=\"form-group\" v-if=\"formData.RunAt>0\" lab" +
"el=\"排序类型\" prop=\"OrderType\">\r\n                    ");
Write(Html.ElNumSelect("id_OrderType", QuanoTec.Util.PickListUtil.Sys_OrderType, "formData.OrderType", null, null, ""));
// For RunAt 0 only OrderInfo shows. For RunAt above 0, OrderType 0 shows OrderInfo and OrderType 1
// or more shows RowNumberField instead; for example RunAt 1 with OrderType 2 shows OrderType and
// RowNumberField.
WriteLiteral("\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\"" +
" v-if=\"formData.RunAt<1||(formData.RunAt>0&&formData.OrderType<1)\" label=\"默认排序\" prop=\"OrderInfo\">" +
"\r\n                    <el-input v-model=\"formData.OrderInfo\" id=\"id_OrderInfo\" type=\"text\" clas" +
"s=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n                <el-form-item clas" +
"s=\"form-group\" v-if=\"formData.OrderType>0&&formData.RunAt>0\" label=\"行号字段\" prop=\"RowNumberField\">" +
"\r\n                    ");
Write(Html.ElSelect("id_RowNumberField",(string[,])ViewData["PlColFields"],"formData.RowNumberField",null,null,false,""));
// The bill code type select decides which bill code items follow.
WriteLiteral("\r\n                </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\"" +
" label=\"支持单据编号\" prop=\"SupportFun\">\r\n                    ");
Write(Html.ElNumSelect("id_BillCodeType", QuanoTec.Util.PickListUtil.Sys_BillCodeType, "formData.BillCodeType", null, null, ""));
// The bill code config editor appears only for BillCodeType 7 and gets the type key, the type and
// the table.
WriteLiteral("\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" " +
"v-if=\"formData.BillCodeType==7\" label=\"单据编号配置\" prop=\"BillCodeConfig\">\r\n                    <b" +
"ill-code-config-editor id=\'id_BillCodeConfig\' v-model=\"formData.BillCodeConfig\"\r\n            " +
"                                 v-bind:typekey=\"typeKey\" v-bind:btype=\"formData.BillCodeType" +
"\"\r\n                                             v-bind:refno=\"formData.TableSNO\"");
WriteLiteral(@"
                                             class='script-edit zm-form-script-control ' field=""fieldBillCodeConfig""></bill-code-config-editor>
                </el-form-item>
                <el-form-item class=""form-group"" v-if=""formData.BillCodeType>0"" label=""单据编号字段"" prop=""BillCodeField"">
                    ");
// BillCodeField shows for any BillCodeType above 0 and lists the table's columns.
Write(Html.ElSelect("id_BillCodeField",(string[,])ViewData["PlColFields"],"formData.BillCodeField",null,null,false,""));
// The raw data-source fields show only when notSupportFieldShow is truthy.
WriteLiteral("\r\n                </el-form-item>\r\n\r\n\r\n\r\n\r\n                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"DataSource\" prop=\"D" +
"ataSource\">\r\n                    <el-input v-model=\"formData.DataSource\" id=\"id_DataSource\" type=" +
"\"text\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n\r\n\r\n\r\n              " +
"  <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"EditDataSourceType\" prop=\"Ed" +
"itDataSourceType\">\r\n                    <el-input v-model=\"formData.EditDataSourceType\" id=\"id_Ed" +
"itDataSourceType\" type=\"text\" class=\"zm-form-input-control\" />\r\n                </el-form-item>" +
"\r\n\r\n\r\n\r\n                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"EditDataSou" +
"rce\" prop=\"EditDataSource\">\r\n                    <el-input v-model=\"formData.EditDataSource\" id=\"i" +
"d_EditDataSource\" type=\"text\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n\r\n   " +
"             <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"SqlModeType\" prop");
// SqlModeType has two editors bound to the same field: a text input under notSupportFieldShow and
// a pick list for RunAt below 1. When both show, they edit the same value.
WriteLiteral("=\"SqlModeType\">\r\n                    <el-input v-model=\"formData.SqlModeType\" id=\"id_Sql" +
"ModeType\" type=\"text\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n\r\n  " +
"              <el-form-item class=\"form-group\" v-if=\"formData.RunAt<1\" label=\"数据提交方式\" prop=\"SqlMode" +
"Type\">\r\n                    ");
Write(Html.ElNumSelect("id_SqlModeType", QuanoTec.Util.PickListUtil.Sys_SqlModeType, "formData.SqlModeType", null, null, ""));
// PopUpType uses the yes/no pick list.
WriteLiteral("\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" labe" +
"l=\"支持弹出窗口\" prop=\"PopUpType\">\r\n                    ");
Write(Html.ElNumSelect("id_PopUpType", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.PopUpType", null, null, ""));
// The permissions and buttons tab exists only for saved records. Each operate-condition editor
// gets a default operate type, here 1 for insert, and asks the list or edit SetVariable handler
// for the variables it can offer.
WriteLiteral(@"
                </el-form-item>
            </el-tab-pane>
            <el-tab-pane name=""id_layout"" v-if=""isNotAdd"" label=""权限与按钮"">

                <el-form-item class=""form-group"" label=""新建按钮"" prop=""InsertConditions"">
                    <operate-condition-editor id='id_InsertConditions' :default-operate-type=""1"" v-model=""formData.InsertConditions"" :defaultop=""defaultOperateInsertStr"" opname=""Insert"" field=""fieldInsertConditions"" v-on:listsetvariable=""listConditionsSetVariable"" v-on:editsetvariable=""editConditionsSetVariable""></operate-condition-editor>
                </el-form-item>
                <el-form-item class=""form-group"" label=""编辑按钮"" prop=""UpdateConditions"">
                    <operate-condition-editor id='id_UpdateConditions' :default-operate-type=""3"" v-model=""formData.UpdateConditions"" :defaultop=""defaultOperateModifyStr"" opname=""Update"" field=""fieldUpdateConditions"" v-on:listsetvariable=""listConditionsSetVariable"" v-on:editsetvariable=""editConditionsSetVariable""></operate-condition");
// The update editor uses default operate type 3 and the delete editor 1, each with its
// server-supplied default string.
WriteLiteral(@"-editor>
                </el-form-item>
                <el-form-item class=""form-group"" label=""删除按钮"" prop=""DeleteConditions"">
                    <operate-condition-editor id='id_DeleteConditions' :default-operate-type=""1"" v-model=""formData.DeleteConditions"" :defaultop=""defaultOperateDeleteStr"" opname=""Delete"" field=""fieldDeleteConditions"" v-on:listsetvariable=""listConditionsSetVariable"" v-on:editsetvariable=""editConditionsSetVariable""></operate-condition-editor>
                </el-form-item>
                <el-form-item class=""form-group"" label=""详情按钮"" prop=""DetailConditions"">
                    <operate-condition-editor id='id_DetailConditions' :default-operate-type=""0"" v-model=""formData.DetailConditions"" :defaultop=""defaultOperateDetailStr"" opname=""Detail"" field=""fieldDetailConditions"" v-on:listsetvariable=""listConditionsSetVariable"" v-on:editsetvariable=""editConditionsSetVariable""></operate-condition-editor>
                </el-form-item>
                <el-form-item class=""form-group"" labe");
// The save, cancel and edit-button-group conditions use bool-condition editors, which ask only the
// edit-mode variable handler.
WriteLiteral(@"l=""保存按钮"" prop=""SaveConditions"">
                    <bool-condition-editor ref=""refSaveConditions"" v-model=""formData.SaveConditions"" id=""id_SaveConditions"" field=""fieldSaveConditions"" v-on:setvariable=""editConditionsSetVariable""></bool-condition-editor>
                </el-form-item>
                <el-form-item class=""form-group"" label=""取消按钮"" prop=""CancelConditions"">
                    <bool-condition-editor ref=""refCancelConditions"" v-model=""formData.CancelConditions"" id=""id_CancelConditions"" field=""fieldCancelConditions"" v-on:setvariable=""editConditionsSetVariable""></bool-condition-editor>
                </el-form-item>
                <el-form-item class=""form-group"" label=""编辑页按钮组"" prop=""EditOpConditions"">
                    <bool-condition-editor ref=""refEditOpConditions"" v-model=""formData.EditOpConditions"" id=""id_EditOpConditions"" field=""fieldEditOpConditions"" v-on:setvariable=""editConditionsSetVariable""></bool-condition-editor>
                </el-form-item>

                <el-form-it");
// The multi-select update, delete and detail editors all use default operate type 1.
WriteLiteral(@"em class=""form-group""  label=""多选编辑按钮"" prop=""MutiUpdateConditions"">
                    <operate-condition-editor id='id_MutiUpdateConditions' :default-operate-type=""1"" v-model=""formData.MutiUpdateConditions"" :defaultop=""defaultOperateModifyStr"" opname=""Update"" field=""fieldMutiUpdateConditions"" v-on:listsetvariable=""listConditionsSetVariable"" v-on:editsetvariable=""editConditionsSetVariable""></operate-condition-editor>
                </el-form-item>

                <el-form-item class=""form-group"" label=""多选删除按钮"" prop=""MutiDeleteConditions"">
                    <operate-condition-editor id='id_MutiDeleteConditions' :default-operate-type=""1"" v-model=""formData.MutiDeleteConditions"" :defaultop=""defaultOperateDeleteStr"" opname=""Delete"" field=""fieldMutiDeleteConditions"" v-on:listsetvariable=""listConditionsSetVariable"" v-on:editsetvariable=""editConditionsSetVariable""></operate-condition-editor>
                </el-form-item>

                <el-form-item class=""form-group"" label=""多选详情按钮"" prop=""MutiDetailCo");
// The button-list shortcut is hidden inside a dialog frame.
WriteLiteral(@"nditions"">
                    <operate-condition-editor id='id_MutiDetailConditions' :default-operate-type=""1"" v-model=""formData.MutiDetailConditions"" :defaultop=""defaultOperateDetailStr"" opname=""Detail"" field=""fieldMutiDetailConditions"" v-on:listsetvariable=""listConditionsSetVariable"" v-on:editsetvariable=""editConditionsSetVariable""></operate-condition-editor>
                </el-form-item>

                <el-form-item size=""large"">
                    <el-button v-if=""!isInIframe"" class=""btn  "" size=""mini"" v-on:click=""doOperate"">
                        维护按钮列表
                    </el-button>
                </el-form-item>
            </el-tab-pane>




<el-tab-pane  name=""id_css""  v-if=""isNotAdd""  label=""样式"">
<el-form-item class=""form-group""     label-width=""0""   prop=""PageStyles"">

<css-editor id='id_PageStyles'  v-model=""formData.PageStyles""  class='script-edit zm-form-script-control script-edit-big'></css-editor>
</el-form-item> 

</el-tab-pane>


<el-tab-pane  name=""id_confi");
// The config tab renders the page-config editor with ref pageConfig, and doSaveCore calls
// checkData on it before saving. The fix-flow editors below show the three trees built in mounted.
WriteLiteral("g\"  v-if=\"isNotAdd\"  label=\"配置\">\r\n<el-form-item class=\"form-group\"      label-width=\"0\"  pr" +
"op=\"PageConfigs\">\r\n\r\n<page-config-editor id=\'pageConfig\' ref=\"pageConfig\"  v-model=\"formData" +
".PageConfigs\" :level=\"4\" :hascontroller=\"false\"  :hastemplatevalues=\"false\"    v-on:selectcompo" +
"nent=\"configSelectComponent\"  class=\'script-edit zm-form-script-control script-edit-big\'></page-con" +
"fig-editor>\r\n\r\n</el-form-item> \r\n</el-tab-pane>\r\n\r\n\r\n            <el-tab-pane name=\"id_event\" v" +
"-if=\"isNotAdd\" label=\"后台流程\">\r\n                <el-tabs tab-position=\"top\">\r\n                 " +
"   <el-tab-pane label=\"加载\"><fix-flow-editor :value=\"loadNodeConfig\"></fix-flow-editor></el-tab-pane>" +
"\r\n                    <el-tab-pane label=\"保存\"><fix-flow-editor :value=\"saveNodeConfig\"></fix-flow-e" +
"ditor></el-tab-pane>\r\n                    <el-tab-pane label=\"删除\"><fix-flow-editor :value=\"delete" +
"NodeConfig\"></fix-flow-editor></el-tab-pane>\r\n                    <el-tab-pane label=\"扩展\">\r\n\r\n    " +
"                    <el-form-item class=\"form-group\" label=\"类扩展\" ");
// The extension tab edits DealRequest as class script under this typeKey, and edits the namespace
// and package imports.
WriteLiteral("prop=\"DealRequest\">\r\n                            <class-script-editor id=\'id_DealRequest" +
"\' v-bind:has-methods=\"true\" page-type=\"controller\" v-bind:has-fields=\"true\" v-bind:has-props=\"true\"" +
" v-model=\"formData.DealRequest\" v-bind:typekey=\"typeKey\" subkey=\"DealRequest\" class=\'script-edit z" +
"m-form-script-control \'></class-script-editor>\r\n                        </el-form-item>\r\n      " +
"                  <el-form-item class=\"form-group\" label=\"命名空间/包引入\" prop=\"NamePackage\">\r\n            " +
"                <name-package-editor id=\'id_NamePackage\' v-model=\"formData.NamePackage\" class=\'sc" +
"ript-edit zm-form-script-control \' field=\"fieldNamePackage\"></name-package-editor>\r\n           " +
"             </el-form-item>\r\n\r\n");
 // The native code editor is written only when Html.SupportNativeScript accepts the current
 // ViewData.
 if (Html.SupportNativeScript(ViewData))
                        {
WriteLiteral("                            <el-form-item class=\"form-group\" label=\"原生代码\" prop=\"NativeScrip" +
"t\">\r\n                                <raw-code-editor id=\'id_NativeScript\' v-model=\"formData" +
".NativeScript\" field=\"fieldNativeScript\"></raw-code-editor>\r\n                            </e" +
"l-form-item>\r\n");
                        }
// The sync-update and sync-delete script editors show only when notSupportFieldShow is truthy,
// with localized labels.
WriteLiteral("                     \r\n                        <el-form-item class=\"form-group\" v-if=\"notSu" +
"pportFieldShow\"");
BeginWriteAttribute("label", " label=\"", 63421, "\"", 63522, 1);
WriteAttributeValue("", 63429, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, $"_On_Pre_Sync_Update"), 63429, 93, false);
EndWriteAttribute();
WriteLiteral(" prop=\"OnPreSyncUpdate\">\r\n\r\n                            <script-editor id=\'id_OnPreSyncUpdate" +
"\' v-model=\"formData.OnPreSyncUpdate\" class=\'script-edit zm-form-script-control \'></script-editor" +
">\r\n                        </el-form-item>\r\n                        <el-form-item class=\"form-gr" +
"oup\" v-if=\"notSupportFieldShow\"");
BeginWriteAttribute("label", " label=\"", 63839, "\"", 63940, 1);
WriteAttributeValue("", 63847, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, $"_On_Pre_Sync_Delete"), 63847, 93, false);
EndWriteAttribute();
WriteLiteral(" prop=\"OnPreSyncDelete\">\r\n\r\n                            <script-editor id=\'id_OnPreSyncDelete\'" +
" v-model=\"formData.OnPreSyncDelete\" class=\'script-edit zm-form-script-control \'></script-editor>" +
"\r\n                        </el-form-item>\r\n                    </el-tab-pane>\r\n                " +
"</el-tabs>\r\n            </el-tab-pane>\r\n<el-tab-pane  name=\"id_pagejs\"  v-if=\"isNotAdd\"  label=\"页面流" +
"程\">\r\n");
 // The page-flow tab content comes from the shared client-script partial.
 PartialView(new Shared_ClientScriptHtm());
// The package-fun tab is left out when adding and inside a frame, so its ref packageFun may be
// missing. That is why doSaveCore and fillData test for it first.
WriteLiteral("\r\n</el-tab-pane>\r\n            <el-tab-pane name=\"id_package_fun\" v-if=\"isNotAdd&&!isInIframe" +
"\" label=\"功能扩展\">\r\n                <el-form-item class=\"form-group\" label-width=\"0\" prop=\" ftypes\">\r" +
"\n\r\n                    <package-fun-editor id=\'id_package-fun\' ref=\"packageFun\" :ftypes=\"ftypes\" :" +
"pfcfg=\"packageFunConfig\"\r\n                                        parenttype=\"form\" v-bind:parentid=" +
"\"billId\"\r\n                                        v-bind:has-methods=\"true\" v-bind:has-fields=\"tr" +
"ue\"\r\n                                        v-bind:has-props=\"true\" page-type=\"controller\"\r\n        " +
"                                v-bind:typekey=\"typeKey\" subkey=\"PackageFun\"\r\n                " +
"                        class=\'script-edit zm-form-script-control \'></package-fun-editor>\r\n\r\n        " +
"        </el-form-item>\r\n\r\n\r\n            </el-tab-pane>\r\n\r\n\r\n</el-tabs>\r\n\r\n\r\n    </el-form>\r\n  " +
"  \r\n    </div>\r\n\r\n <el-row  v-if=\"!isInIframe\">\r\n  <el-col :span=\"24\">\r\n      <el-button-group class" +
"=\"zm-button-list zm-button-list-center\">\r\n\r\n");
                        // The bottom toolbar follows the same detail versus non-detail choice as
                        // the top one.
                        if (edtype != "detail")
                        {
WriteLiteral("                <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\"" +
">\r\n                    {{saveBtnTitle}}\r\n                </el-button>\r\n");
 }
                        else
                        {
// In detail mode the bottom bar adds editing, dependencies and free-page generation.
WriteLiteral("                <el-button class=\"btn  \" v-on:click=\"doUpdate\">\r\n                    编辑" +
"\r\n                </el-button>\r\n                <el-button class=\"btn  \" v-on:click=\"d" +
"oFormDependency\">\r\n                    依赖\r\n                </el-button>\r\n       " +
"         <el-button class=\"btn \" v-on:click=\"doGenFreePage\">\r\n                    生成自由页面\r" +
"\n                </el-button>\r\n");
 } 
// Cancel closes the bottom bar in every mode.
WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n     " +
"                   取消\r\n                    </el-button>\r\n\r\n    </el-button-group>\r\n  </el" +
"-col>\r\n</el-row>\r\n");
 // The shared bottom partial is written last, after the closing toolbar row.
 PartialView(new Shared_CtrSelectBottom()); 
WriteLiteral("\r\n");

        }
	}
}
