/*
 * Renders the add, edit and detail page for one print setting record: it reads request values from
 * ViewData, writes an Element UI form whose fields bind to formData, and registers a Scripts
 * section holding the Vue component that drives the form. On the server the code fills in titles,
 * localized labels, pick lists, script variables and whether the Save buttons appear. After load
 * the browser takes over: mounted either loads the record by billId or fills add-mode defaults,
 * and change handlers keep Name, QueryParams, OperateType and paper size consistent. doSave
 * validates and posts formData under the typeKey SysPrintSet. The ViewData keys edtype, id, pid,
 * ptype, CultureTag, pathNames, PlAllPages, PlAllFreePages and PlAllOperateGroupLists feed both
 * the markup and the script.
 */
namespace QuanoTec.StartViews
{
    using System;
    using System.Collections.Generic;
    using QuanoTec.Sys.Resources;
    using QuanoTec.Toolkit;
    using QuanoTec.Util;


    /// <summary>
    /// View class typed on object, so it has no model and every input arrives through ViewData,
    /// cast with as; a missing key or a value of another type gives null rather than an exception.
    /// </summary>
    public class Print_PrintEdit:RazorViewBase<object>
    {
         #line hidden
        /// <summary>
        /// Sets title and layout, hands the Scripts section over as a lambda, then writes the body
        /// markup; the lambda closes over the locals declared here, so edtype, id, pid, ptype,
        /// CultureTag and pathNames are read before DefineSection for the script to use them.
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            // edtype is the page mode; null or empty becomes "add" in the script, while the Razor
            // tests below compare it to "detail" directly, so a null value still shows the Save
            // buttons.
            var edtype = ViewData["edtype"] as string;
            // id is the record key; it becomes billId on the client, which fillData loads and
            // doSave writes back as SNO.
            var id = ViewData["id"] as string;
            // pid and ptype go into global script variables and the cancel URL, and new records
            // store them as RefSno and RefType.
            var pid = ViewData["pid"] as string;
            // ptype values tested on this page are 'free', 'form' and 'report': 'free' swaps the
            // page selector for a free page selector and hides template options, while 'form' and
            // 'report' preselect default design creation.
            var ptype = ViewData["ptype"] as string;
            // Title text depends on the edit mode, with 打印 (print) as the subject.
            ViewData["Title"] = Html.MakeTitleByEditType(edtype, "打印");
            ViewData["MenuKey"] = "Print";
            // Body is wrapped in the shared management layout, resolved relative to this view's
            // folder.
            Layout = "../Shared/_Manage.cshtml";

// CultureTag selects the language for every Lang.GetString label and validation message below.
var CultureTag=ViewData["CultureTag"] as string;
			// pathNames lists extra stylesheet names; the foreach in the Scripts section
			// enumerates it, so it must be a non-null List<string> when that section is written,
			// and an empty list simply adds no links.
			List<string> pathNames = ViewData["pathNames"] as List<string>;
			
WriteLiteral("\r\n");



// Scripts section content is written in this order: shared editor partials, per-page stylesheets,
// an empty style block, the common operate script, then the inline Vue component.
DefineSection("Scripts", async() => {
WriteLiteral("\r\n\r\n");
// Editor partials come first, ahead of the script that sets up the component using param-editor
// and flow-js-editor tags in the body.
PartialView(new Shared_ScriptEditor() { });

WriteLiteral("\r\n");
PartialView(new Shared_ParamEditor() { });

WriteLiteral("\r\n");
PartialView(new Shared_FlowEditor() { });

WriteLiteral("\r\n    ");
PartialView(new Shared_BoolConditionEditor() { });

WriteLiteral("\r\n");

// One link tag per name, e.g. a name "print" yields href="/css/print.css".
foreach (string item2 in pathNames)
{
 

WriteLiteral("        <link");

BeginWriteAttribute("href", " href=\"", 812, "\"", 839, 3);
WriteAttributeValue("", 819, "/css/", 819, 5, true);
// Only the middle part of the href comes from data; the "/css/" prefix and ".css" suffix are
// written as literal attribute values.
WriteAttributeValue("", 824, item2, 824, 11, false);
WriteAttributeValue("", 835, ".css", 835, 4, true);
EndWriteAttribute();
WriteLiteral(" rel=\"stylesheet\" type=\"text/css\" />\r\n");

}
// Empty style block followed by the common operate script partial, both placed before the inline
// script.
WriteLiteral("\t\t<style type=\"text/css\">\r\n\r\n    </style>\r\n\r\n\r\n    ");
PartialView(new Shared_CommonOperateScript() { });

// pid and ptype become page-level script variables, read later by data(), by mounted for RefSno
// and RefType, and by doCancel.
WriteLiteral("\r\n        \r\n    <script type=\"text/javascript\">\r\n         var pid =");

WriteLiteral("\"");
// A null or empty pid is written as an empty string literal, e.g. pid null gives var pid ="";.
Write((string.IsNullOrEmpty(pid) ?"":pid)
);
WriteLiteral("\"");
WriteLiteral(";\r\n        var ptype =");

WriteLiteral("\"");
// Same fallback for ptype; data() then copies it into the component's ptype field, which
// isCreateTplTypeList, pageActionChanged and the v-if tests read.
Write((string.IsNullOrEmpty(ptype) ?"":ptype)
);
WriteLiteral("\"");
// Start of the options passed to ManageVue(CommonOperateManageVue(...)); data() returns
// CommonOperateExtendVueData called with this page's own state.
WriteLiteral(";\r\n\r\n        ManageVue(CommonOperateManageVue({\r\n  data() {\r\n                return CommonOperateExtendVueData({\r\n                    isOverideUpdateOrRemove: false,\r\n                    firstPageAction: \"");

// firstPageAction is the first key of PlAllPages and becomes PageAction for a new record; mounted
// then calls pageActionChanged, which sets Name to the action plus "print" ("one" gives
// "oneprint"), seeds QueryParams with a sno parameter for "one" when it is empty or "[]", resets
// it to "[]" for "search", and for ptype form sets OperateType to Edit for "one" and Global
// otherwise.
Write(Html.GetSelectFirstKey(ViewData["PlAllPages"] as string[,]));

WriteLiteral("\",\r\n                    allFreePages: ");

// allFreePages is written raw as a value/label list; pageSnoChanged scans it for the chosen value,
// takes the text after the last "(" up to the next ")" and appends "Data", so a label
// "Orders(order)" gives PageAction "orderData" and, through pageActionChanged, Name
// "orderDataprint".
Write(Html.Raw(Html.GetDataValueLabelList(ViewData["PlAllFreePages"] as string[,])));

WriteLiteral(",\r\n                    paperTypeList: ");

// paperTypeList feeds refreshWidthHeight: a label with a full-width "（" after its first character
// is cut to its last bracketed part and split on "×", so a label ending in （210×297） gives Width
// 210 and Height 297, swapped to 297 and 210 for Landscape; other labels leave the size unchanged.
Write(Html.Raw(Html.GetDataValueLabelList(QuanoTec.Util.PickListUtil.PRT_PaperType)));

WriteLiteral(",\r\n                    edtype: \"");

// Client edtype falls back to "add"; mounted, doSave and the v-if tests branch on this value.
Write((string.IsNullOrEmpty(edtype) ? "add" : edtype));

WriteLiteral("\",\r\n                    ptype: ptype,\r\n                    isCreateTpl: false,\r\n   " +
"                 isCreateTplInt: 0,\r\n                    billId: \"");

// billId is empty in add mode; doSave still writes it into data as SNO.
Write((string.IsNullOrEmpty(id) ? "" : id));

WriteLiteral("\",\r\n                    plAllOperateGroupLists: ");

// Inserted raw, so the ViewData value must already be valid script-literal text.
Write(Html.Raw(ViewData["PlAllOperateGroupLists"]));

// preId matches the id_ prefix used by the form fields, activeTabName opens the 基本 (basic) tab
// first, and formRules maps formData keys to validators run on blur and again by validate in
// doSave.
WriteLiteral(",\r\n                    preId: \"id_\",\r\n                    activeTabName: \"id_base\",\r\n  " +
"                  formData: {},\r\n                    formRules: {\r\n                      " +
"  Name: [{ required: true, trigger: \'blur\', message: \'");

// Localized Name label inside the required-field message; Name must also pass
// zmutil.keyStrValidator and stay within 50 characters.
Write(Lang.GetString(CultureTag, "_Name"));

WriteLiteral(" 不能为空\' },\r\n             " +
"           { trigger: \'blur\', validator: zmutil.keyStrValidator },\r\n             " +
"           { trigger: \'blur\', max: 50, message: \'");

Write(Lang.GetString(CultureTag, "_Name"));

// Size and margin fields only need to be integers; Alias (the title) is required and at most 50
// characters.
WriteLiteral(" 长度不能大于50\' }],\r\n\r\n           " +
"             Width: [{ trigger: \'blur\', validator: zmutil.intValidator }],\r\n       " +
"                 Height: [{ trigger: \'blur\', validator: zmutil.intValidator }],\r\n    " +
"                    MarginTop: [{ trigger: \'blur\', validator: zmutil.intValidator }]" +
",\r\n                        MarginRight: [{ trigger: \'blur\', validator: zmutil.in" +
"tValidator }],\r\n                        MarginBottom: [{ trigger: \'blur\', validat" +
"or: zmutil.intValidator }],\r\n                        MarginLeft: [{ trigger: \'blu" +
"r\', validator: zmutil.intValidator }],\r\n                        Alias: [{ require" +
"d: true, trigger: \'blur\', message: \'标题不能为空\' },\r\n                        { trigge" +
"r: \'blur\', max: 50, message: \'标题的长度不能大于50\' }],\r\n                        Remark" +
": [{ trigger: \'blur\', max: 1000, message: \'");

// Remark is limited to 1000 characters, with a localized label in the message.
Write(Lang.GetString(CultureTag, "_Remark"));

// commonOperateType is fixed to "print"; isInIframe is true when popupID times 1 exceeds 0;
// isCreateTplTypeList offers 0 (plain edit), 1 (reset design to default, left out for ptype
// 'free') and 9 (clear design). mounted loads the record through fillData unless edtype is "add";
// for add it fills defaults (A4, Portrait, 210 by 297, margins 10, Alias 打印, OperateType Global),
// applies pageActionChanged, turns on isCreateTpl for form or report, then setCtrStatus.
// commonConditionsSetVariable builds condition variables: isPc, plus item for lists or page-state
// flags otherwise, then passes context to callback.
WriteLiteral(" 长度不能大于1000\' }]\r\n                    },\r\n                    activeC" +
"ollapseName: \"none\",\r\n                    typeKey: \"SysPrintSet\"\r\n                " +
"});\r\n\r\n  },\r\n            computed: {\r\n                commonOperateType: functio" +
"n () {\r\n                    var that = this;\r\n                    return \"print\"" +
";\r\n                },\r\n                isInIframe: function () {\r\n                 " +
"   var that = this;\r\n                    return (1 * that.popupID) > 0;\r\n            " +
"    },\r\n                isCreateTplTypeList: function () {\r\n                     " +
"var that = this;\r\n                    var list = [];\r\n                    list.pus" +
"h({\r\n                        value:0,\r\n                        label:\"普通编辑\"\r\n    " +
"                });\r\n                    if (that.ptype != \'free\') {\r\n               " +
"         list.push({\r\n                            value: 1,\r\n                         " +
"   label: \"重置设计内容为默认设计\"\r\n                        });\r\n                    }\r" +
"\n                    list.push({\r\n                        value: 9,\r\n              " +
"          label: \"清空设计内容\"\r\n                    });\r\n\r\n                    return l" +
"ist;\r\n                }\r\n            },\r\n\t\t\t\t\t\tmounted(){" +
"\r\n\t\t\t\t\t\t\t\r\n\t\tvar that=this;\r\n\t\t\t\r\n                            if (th" +
"at.edtype != \"add\") {\r\n                                that.fillData(that.billId);\r" +
"\n                            }\r\n                            else {\r\n                " +
"                that.formData = {\r\n                                    \"Name\": \"\"," +
"\r\n                                    \"PaperType\": \"A4\",\r\n                        " +
"            \"PaperOrientation\": \"Portrait\",\r\n                                    \"" +
"Width\": 210,\r\n                                    \"Height\": 297,\r\n                  " +
"                  \"MarginTop\": 10,\r\n                                    \"MarginRight" +
"\": 10,\r\n                                    \"MarginLeft\": 10,\r\n                   " +
"                 \"MarginBottom\": 10,\r\n                                    \"QueryParam" +
"s\": \"\",\r\n                                    \"ActionName\": \"\",\r\n                   " +
"                 \"BeforeQueryData\": \"\",\r\n                                    \"Page" +
"Action\": that.firstPageAction,\r\n                                    \"RefType\": ptyp" +
"e,\r\n                                    \"DesignConfig\": \"\",\r\n                     " +
"               \"RefSno\": pid,\r\n                                    \"QueryMethod\": \"g" +
"et\",\r\n                                    \"DataSource\": \"query\",\r\n              " +
"                      \"CustomAction\": false,\r\n                                    \"Ac" +
"v\": true,\r\n                                    \"Remark\": \"\",\r\n                    " +
"                \"Alias\": \"打印\",\r\n                                    \"Vscript\": \"\"," +
"\r\n                                    \"AfterQueryData\": \"\",\r\n                       " +
"             \"PageSno\": \"\",\r\n                                    \"DesignConfig\": \"\"" +
",\r\n                                    \"ReserveInt\": 0,\r\n                       " +
" \"OpColor\": \'\',\r\n                        \"OpImage\": \'\',\r\n                        \"" +
"PropName1\": \'\',\r\n                        \"PropValue1\": \'\',\r\n                      " +
"  \"ReserveScript\": \'\',\r\n                        \"OperateType\": \"Global\",\r\n      " +
"                  \"OperateSubType\": 0,\r\n                        \"SupportFun\": 1,\r\n" +
"                        \"ReserveType\": 0,\r\n                        \"PageHeader\": " +
"0,\r\n                        \"PageFooter\": 0,\r\n                        \"OperatePageT" +
"ype\": 0,\r\n                        \"PropName2\": \'\',\r\n                        \"Pro" +
"pValue2\": \'\',\r\n                        \"PropName3\": \"\",\r\n                       " +
" \"PropValue3\": \"\",\r\n                        \"OpClass\": \'\',\r\n                    " +
"    \"OpStyle\": \'\',\r\n                        \"OpSize\": \'\',\r\n                       " +
" \"OpDisabled\": \'\',\r\n                        \"ReserveData\": \'\',\r\n                 " +
"       \"DesignConfigType\": 0,\r\n                        \"DesignTemplate\": \'\',\r\n   " +
"                     \"PackageNo\": \'\',\r\n                        \"QueryDataScript\": " +
"\'\',\r\n                        \"ReserveDataConfig\": \'\',\r\n                        \"" +
"FastCreateConfig\": \'\',\r\n                        \"Tips\": \'\',\r\n                    " +
"    \"PropType\": 0,\r\n                        \"OperateClickType\": 0,\r\n               " +
"         \"GroupType\": 0,\r\n                        \"GroupNo\": \'\',\r\n                " +
"        \"IconType\": \"None\",\r\n                        \"OpImage\": \'\',\r\n             " +
"           \"OpEffect\": \'\',\r\n                        \"BackgroundColor\": \'\',\r\n      " +
"                  \"BorderColor\": \'\',\r\n                        \"IconCls\": \'\',\r\n     " +
"                   \"TextCls\": \'\',\r\n                        \"WidthType\": \"None\",\r\n   " +
"                     \"WidthPc\": 0,\r\n                        \"WidthMobi\": 0,\r\n        " +
"                \"AliasBinding\": \'\',\r\n                        \"BtnRenderType\": 0,\r\n   " +
"                     \"BorderCls\": \'\',\r\n                        \"AllCls\": \'\',\r\n    " +
"                            };\r\n                                that.pageActionChanged(that.f" +
"ormData.PageAction);\r\n                                if (that.ptype == \"form\" || that." +
"ptype == \"report\"){\r\n                                    that.isCreateTpl = true;\r\n  " +
"                              }\r\n                                that.setCtrStatus();\r\n " +
"                           }\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\t\tmethods: {\r\n    " +
"           \r\n                listConditionsSetVariable: function (context, call" +
"back) {\r\n                    var that = this;\r\n                    that.common" +
"ConditionsSetVariable(context, true, callback);\r\n                },\r\n             " +
"   commonConditionsSetVariable: function (context, isList, callback) {\r\n            " +
"        var that = this;\r\n                    var allVariableList = [];\r\n          " +
"          var allTypesData = [];\r\n                    allVariableList.push({\r\n      " +
"                  value: \"isPc\",\r\n                        vtype: \"Boolean\",\r\n         " +
"               package: \"\",\r\n                        note: \"是否在电脑端\",\r\n                   " +
"     id: \"isPc\"\r\n                    });\r\n                    var entityName = that" +
".formData.Name;\r\n                    var allColFields = [];\r\n                    cons" +
"ole.log(allColFields);\r\n                    if (isList) {\r\n                        allVaria" +
"bleList.push({\r\n                            value: \"item\",\r\n                         " +
"   vtype: entityName,\r\n                            package: \"\",\r\n                    " +
"        note: \"列表内的元素\",\r\n                            id: \"item\"\r\n                   " +
"     });\r\n                        var funs = [];\r\n                        for (var f" +
"ield of allColFields) {\r\n                            var funName = zmutil.firstLower" +
"(field.Name);\r\n                            funs.push({\r\n                               " +
" value: funName,\r\n                                label: funName,\r\n                  " +
"              name: funName,\r\n                                note: field.Alias,\r\n     " +
"                           isfun: false,\r\n                                isThis: false" +
",\r\n                                params: [],\r\n                                returnT" +
"ype: \"String\"\r\n                            });\r\n                        }\r\n\r\n        " +
"                allTypesData.push({\r\n                            value: entityName,\r\n " +
"                           name: entityName,\r\n                            package: \"\"," +
"\r\n                            label: entityName,\r\n                            children:" +
" funs,\r\n                            funs: funs,\r\n                            isThis: fal" +
"se\r\n                        });\r\n                    }\r\n                    else {\r\n\r\n " +
"                       allVariableList.push({\r\n                            value: \"is" +
"Create\",\r\n                            vtype: \"Boolean\",\r\n                            pac" +
"kage: \"\",\r\n                            note: \"是否是创建页面\",\r\n                         " +
"   id: \"isCreate\"\r\n                        });\r\n\r\n                        allVariableL" +
"ist.push({\r\n                            value: \"notCreate\",\r\n                            vt" +
"ype: \"Boolean\",\r\n                            package: \"\",\r\n                            no" +
"te: \"是否是非创建页面\",\r\n                            id: \"notCreate\"\r\n                        " +
"});\r\n\r\n\r\n                        allVariableList.push({\r\n                            value" +
": \"isEdit\",\r\n                            vtype: \"Boolean\",\r\n                            pac" +
"kage: \"\",\r\n                            note: \"是否是编辑页面\",\r\n                            id:" +
" \"isEdit\"\r\n                        });\r\n\r\n                        allVariableList.pus" +
"h({\r\n                            value: \"isDetail\",\r\n                            vtype: " +
"\"Boolean\",\r\n                            package: \"\",\r\n                            note: " +
"\"是否是详情页面\",\r\n                            id: \"isDetail\"\r\n                        });\r\n\r\n    " +
"                    allVariableList.push({\r\n                            value: \"ety" +
"pe\",\r\n                            vtype: \"String\",\r\n                            packa" +
"ge: \"\",\r\n                            note: \"编辑类型\",\r\n                            id: \"et" +
"ype\"\r\n                        });\r\n                        allVariableList.push({" +
"\r\n                            value: \"sno\",\r\n                            vtype: \"String\"" +
",\r\n                            package: \"\",\r\n                            note: \"编号\",\r\n " +
"                           id: \"sno\"\r\n                        });\r\n\r\n                 " +
"       allVariableList.push({\r\n                            value: \"savedataShow\",\r" +
"\n                            vtype: \"Boolean\",\r\n                            note: \"显" +
"示保存\",\r\n                            package: \"\",\r\n                            id: \"sa" +
"vedataShow\"\r\n                        });\r\n\r\n                        allVariableList.pu" +
"sh({\r\n                            value: \"canceldataShow\",\r\n                        " +
"    vtype: \"Boolean\",\r\n                            package: \"\",\r\n                " +
"            note: \"显示取消\",\r\n                            id: \"canceldataShow\"\r\n       " +
"                 });\r\n\r\n                        allVariableList.push({\r\n                " +
"            value: \"pageDisabled\",\r\n                            vtype: \"Boolean\",\r\n " +
"                           package: \"\",\r\n                            note: \"页面是否被禁" +
"用\",\r\n                            id: \"pageDisabled\"\r\n                        });\r\n\r\n     " +
"                   for (var field of allColFields) {\r\n                            var f" +
"unName = zmutil.dataFieldNameGen(entityName, field.Name);\r\n                        " +
"    allVariableList.push({\r\n                                value: funName,\r\n         " +
"                       vtype: \"String\",\r\n                                package: \"\"," +
"\r\n                                note: field.Alias,\r\n                                id" +
": funName\r\n                            });\r\n                        }\r\n                 " +
"   }\r\n\r\n                    context.allVariableList = allVariableList;\r\n             " +
"       context.allTypesData = allTypesData;\r\n\r\n\r\n                    callback(cont" +
"ext);\r\n                }\r\n                ,\r\n            pageActionChanged: func" +
"tion (val) {\r\n                var that = this;\r\n                that.formData.Name = " +
"val + \"print\";\r\n                if (that.formData.PageAction == \"one\" && (that.form" +
"Data.QueryParams == \"\" || that.formData.QueryParams == \"[]\")) {\r\n                  " +
"  that.formData.QueryParams = \'[{ \"name\": \"sno\", \"type\": \"\", \"val\": \"that.sno\"" +
", \"dval\": \"1\" }]\';\r\n                }\r\n                else if (that.formData.Page" +
"Action == \"search\") {\r\n                    Vue.set(that.formData, \"QueryParams\", \"[" +
"]\");\r\n                   // that.formData.QueryParams = \"\";\r\n                }\r\n  " +
"              if (that.ptype == \"form\" ) {\r\n                    if (val == \"one\") {" +
"\r\n                        that.formData.OperateType = \"Edit\";\r\n                   " +
" }\r\n                    else {\r\n                       that.formData.OperateType =" +
" \"Global\";\r\n                    }   \r\n                }\r\n            },\r\n     " +
"       pageSnoChanged: function(val) { \r\n                var that=this;\r\n         " +
"       for (var item of that.allFreePages) {\r\n                \r\n                    if" +
" (item.value == val) { \r\n                        var label = item.label;\r\n            " +
"            var ary=label.split(\'(\');\r\n                        var last = ary[ary.len" +
"gth - 1];\r\n                        var pageVal = last.split(\')\')[0]+\"Data\";\r\n          " +
"              console.log(pageVal);\r\n                        that.formData.PageActio" +
"n = pageVal;\r\n                       that.pageActionChanged(that.formData.PageActio" +
"n);\r\n                    }\r\n                }\r\n            },\r\n                ref" +
"reshWidthHeight: function (val, paperOrientation) {\r\n                    var that = t" +
"his;\r\n                    for (var item of that.paperTypeList) {\r\n                    " +
"    if (item.value == val) {\r\n                            var label = item.label;\r\n  " +
"                          if (label.indexOf(\'（\') > 0) {\r\n                             " +
"   var ary = label.split(\'（\');\r\n                                var last = ary[ary.length" +
" - 1];\r\n                                var pageVal = last.split(\'）\')[0];\r\n            " +
"                    var whlist = pageVal.split(\'×\');\r\n\r\n                            " +
"    if (paperOrientation == \"Landscape\") {\r\n                                    that.f" +
"ormData.Width = 1 * whlist[1];\r\n                                    that.formData.Heig" +
"ht = 1 * whlist[0];\r\n                                }\r\n                              " +
"  else {\r\n                                    that.formData.Width = 1 * whlist[0];\r\n   " +
"                                 that.formData.Height = 1 * whlist[1];\r\n                " +
"                }\r\n                                \r\n                            }\r\n" +
"                        }\r\n                    }\r\n                },\r\n                PaperO" +
"rientationChanged: function (val) {\r\n                    var that = this;\r\n         " +
"           that.refreshWidthHeight(that.formData.PaperType, val);\r\n                }," +
"\r\n            paperTypeChanged: function(val) { \r\n                var that=this;\r\n" +
"                    that.refreshWidthHeight(val, that.formData.PaperOrientation);\r\n" +
"            }");

// doSave validates formData, then, when QueryParams has "}" after index 0, parses it as JSON rows:
// each name must be present, not sysprint, and letters, digits or underscore starting with a
// letter, with the row number in the message. IsCreateTpl is the 0/1/9 select on edit and the
// checkbox as 1 or 0 on add; when it is 1, width below 210 or height below 130 is refused (200 by
// 297 fails). After commonOperateCheck passes and commonOperateSave runs, zmutil.doSave posts
// under typeKey; edit reloads, add returns through doCancel. fillData replaces formData and reruns
// setCtrStatus.
WriteLiteral(",\r\n\t\t\t doCancel:function(){\r\n\t\t\t\tvar that=this;\r\n            locati" +
"on.href=\"Print.aspx?ptype=\"+ptype+\"&pid=\"+pid;\r\n        }\r\n,\r\n         doSave:func" +
"tion(){\r\n\t\t\tvar that=this;\r\n           this.$refs.formData.validate(function(va" +
"lid,errorRules){\r\n        if (valid) {\r\n\r\n                var data=that.formData;\r" +
"\n                            //校验数据参数\r\n                            var queryParams" +
" = data.QueryParams;\r\n            if (queryParams && queryParams.indexOf(\'}\')>0) {\r\n   " +
"                             var queryParamsList = JSON.parse(queryParams);\r\n       " +
"                         console.log(queryParamsList);\r\n                for (var index " +
"= 0; index < queryParamsList.length; index++) {\r\n                            var curPa" +
"ram = queryParamsList[index];\r\n                                    var msglast = \"行：\" + " +
"(index+1);\r\n                    if (!curParam.name) {\r\n                               " +
"         that.$message(\"数据参数中的参数名称不能为空！\" + msglast);\r\n                             " +
"           return false\r\n                    }\r\n                     " +
"               if (curParam.name==\"sysprint\") {\r\n                                      " +
"  that.$message(\"数据参数中的参数名称不能为系统参数名sysprint！\" + msglast);\r\n                      " +
"              return false\r\n                                    }\r\n\r\n                  " +
"  if (!zmutil.checkIsKeyUnderscode(curParam.name)) {\r\n                                  " +
"      that.$message(\"数据参数中的参数名称不符合要求，只能输入字母,数字和下滑线，字母开头！\" + msglast);\r\n            " +
"                            return false\r\n                    }\r\n\r\n                }\r\n   " +
"         }\r\n\r\n                data[\"SNO\"]=that.billId;\r\n\r\n            if (that.edt" +
"ype != \"add\") {\r\n                                data[\"IsCreateTpl\"] = that.isCreateT" +
"plInt\r\n            }\r\n            else {\r\n                                data[\"IsCre" +
"ateTpl\"] = that.isCreateTpl ? 1 : 0;\r\n            }\r\n\r\n            if (data[\"IsCrea" +
"teTpl\"] == 1) {\r\n\r\n                if (data.Width < 210 || data.Height < 130) {\r\n      " +
"                   alert(\"需要生成默认打印设计的情况下，纸张宽度不能小于210高度不能小于130\");\r\n                " +
"         return false\r\n                }\r\n            }\r\n                         " +
"   if (!that.commonOperateCheck(data)) {\r\n                                return fal" +
"se\r\n                                }\r\n                            that.commonOperateSa" +
"ve(data);\r\n                           \r\n                            this.loading = tr" +
"ue;\r\n                zmutil.doSave(that.typeKey,that.edtype,data, function () {\r\n\t\t\t" +
"\t\tthis.loading = false;\r\n                    if(that.edtype!=\"add\"){\r\n       " +
"                 location.reload();\r\n                    }\r\n                    else\r" +
"\n                    {\r\n                        that.doCancel();\r\n                  " +
"  }\r\n                 });\r\n\t\t\t}else {\r\n\t\t\t\t  zmutil.validatorShowError(that,erro" +
"rRules);\r\n\t\t\t\t  return false\r\n\t\t\t\t}\r\n\t\t\t  });\r\n        }\r\n,\r\n\t\t setCtrSt" +
"atus:function() {\r\n\t\t\tvar that=this;\r\n             that.commonOperateLoad();\r\n" +
"\r\n\t\t}\r\n,\r\n         fillData:function(billId) {\r\n\t\t\tvar that=this;\r\n            " +
"zmutil.fillData(that.typeKey,billId, function (obj) {\r\n\t\t\t\tthat.formData=obj;\r\n\r" +
"\n\r\n\r\n\t\t\t\tthat.setCtrStatus();\r\n            });\r\n                },\r\n           " +
"     clscreateFilter(queryString) {\r\n                    return (innerOperate) => {" +
"\r\n                        return (innerOperate.value.toLowerCase().indexOf(queryStr" +
"ing.toLowerCase()) === 0);\r\n                    };\r\n                },\r\n            " +
"    clshandleAutoSelect(item) {\r\n                    var that = this;\r\n             " +
"       console.log(item);\r\n                    that.formData.OpClass = item.value;" +
"\r\n                },\r\n                clshandleIconClick(ev) {\r\n                   " +
" console.log(ev);\r\n                    this.$refs.autoopclass.focus();\r\n            " +
"    }\r\n\r\n  }\r\n        }));\r\n\r\n    </script>\r\n");


});

// Top button bar; the same pair is repeated below the form.
WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list" +
" zm-button-list-right\">\r\n\r\n");

// Save is omitted only when edtype is exactly "detail"; null, add and update all show it, while
// Cancel is written in every mode.
if (edtype != "detail")
{
WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save" +
"\" v-on:click=\"doSave\">\r\n                               保存\r\n                            " +
"</el-button>\r\n");

}

// doCancel goes to Print.aspx with the current ptype and pid in the query string, e.g. ptype form
// and pid 12 give Print.aspx?ptype=form&pid=12; doSave also calls it after adding a record.
WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCan" +
"cel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n        " +
"           </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=" +
"\"zm-form-wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=\"formData\"" +
" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n        <el-tabs class" +
"=\"zm-nav-tabs\" v-model=\"activeTabName\">\r\n            <el-tab-pane name=\"id_base\" l" +
"abel=\"基本\">\r\n\r\n<el-form-item class=\"form-group\"      label=\"数据类型\"  prop=\"RefTyp" +
"e\">\r\n<el-input disabled v-model=\"formData.RefType\"  id=\"id_RefType\" type=\"text\" cl" +
"ass=\"zm-form-input-control\"/>\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"  " +
"v-if=\"ptype==\'free\'\" label=\"数据页\"  prop=\"PageSno\">\r\n    ");

// PageSno select filled from PlAllFreePages, shown only when ptype is 'free'; picking one runs
// pageSnoChanged, which derives PageAction from the label.
Write(Html.ElSelect("id_PageSno", ViewData["PlAllFreePages"] as string[,], "formData.PageSno", null, "pageSnoChanged", false, ""));

WriteLiteral("\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"  v-if=\"ptype!=\'free\'\"     " +
"label=\"数据页面\"  prop=\"PageAction\">\r\n            ");

// For any other ptype the page action is chosen directly from PlAllPages, firing
// pageActionChanged.
Write(Html.ElSelect("id_PageAction", ViewData["PlAllPages"] as string[,], "formData.PageAction", null, "pageActionChanged", false, ""));

WriteLiteral("\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"  v-if=\"formData.PageAct" +
"ion==\'search\'\"      label=\"数据来源\"  prop=\"DataSource\">\r\n");

// Data source choice appears only for the search action; the value 'page' hides the custom action,
// action name and query parameter fields.
Write(Html.ElSelect("id_DataSource", QuanoTec.Util.PickListUtil.Sys_DataSource, "formData.DataSource", null, null, false, ""));

WriteLiteral("\t\t\t\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"    v-if=\"formData.D" +
"ataSource!=\'page\'\"    label=\"自定义动作\"  prop=\"CustomAction\">\r\n");

// CustomAction is picked from Sys_Bool; ActionName shows only while it is truthy and the source is
// not 'page'.
Write(Html.ElNumSelect("id_CustomAction", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.CustomAction", null, null, ""));

WriteLiteral("\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"     v-if=\"formData.Data" +
"Source!=\'page\'&&formData.CustomAction\"    label=\"动作名称\"  prop=\"ActionName\">\r\n    <el-i" +
"nput v-model=\"formData.ActionName\"  id=\"id_ActionName\" type=\"text\" class=\"zm-form-in" +
"put-control\"/>\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"     v-if=\"notSuppo" +
"rtFieldShow\"     label=\"请求方法\"  prop=\"QueryMethod\">\r\n");

// Query method and several later fields depend on notSupportFieldShow; new records default
// QueryMethod to get.
Write(Html.ElSelect("id_QueryMethod", QuanoTec.Util.PickListUtil.Sys_HttpMethod, "formData.QueryMethod", null, null, false, ""));

WriteLiteral("\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"     v-if=\"formData.Data" +
"Source!=\'page\'\"    label=\"数据参数\"  prop=\"QueryParams\">\r\n            <param-editor id="
);

// QueryParams holds the text the param editor produces; other-name dval matches the dval key in
// the sno parameter that pageActionChanged inserts, and doSave parses this text as JSON rows.
WriteLiteral(@"'id_QueryParams' v-model=""formData.QueryParams"" :has-param-val=""true"" :has-other=""true"" param-val-title=""参数值"" other-title=""设计时参数值"" other-name=""dval"" class='script-edit zm-form-script-control '></param-editor>
</el-form-item>

        <el-form-item class=""form-group"" label=""标题"" prop=""Alias"">
                    <el-input v-model=""formData.Alias"" id=""id_Alias"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />
        </el-form-item>
        <el-form-item class=""form-group""");

// Labels here take their text from Lang by CultureTag, so wording changes with the culture while
// prop names stay fixed for formRules.
BeginWriteAttribute("label", " label=\"", 24702, "\"", 24789, 1);
WriteAttributeValue("", 24710, Lang.GetString(CultureTag, "_Name"), 24710, 79, false);
EndWriteAttribute();

WriteLiteral(" prop=\"Name\">\r\n                    <el-input v-model=\"formData.Name\" id=\"id_Nam" +
"e\" type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n       " +
" </el-form-item>\r\n\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"edtype==\'add\'\" " +
"label=\"纸张类型\" prop=\"PaperType\">\r\n");

// Paper type, orientation, width and height appear only in add mode; changing paper type calls
// paperTypeChanged, which reapplies the label size with the current orientation.
Write(Html.ElSelect("id_PaperType", QuanoTec.Util.PickListUtil.PRT_PaperType, "formData.PaperType", null, "paperTypeChanged", false, ""));

WriteLiteral("\t\t\t\r\n</el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"edtyp" +
"e==\'add\'&&formData.PaperType!=\'Custom\'\"");

// Orientation is hidden for Custom paper; changing it calls PaperOrientationChanged, which
// recalculates size from the current paper type.
BeginWriteAttribute("label", " label=\"", 25288, "\"", 25388, 1);
WriteAttributeValue("", 25296, Lang.GetString(CultureTag, "_Paper_Orientation"), 25296, 92, false);
EndWriteAttribute();

WriteLiteral(" prop=\"PaperOrientation\">\r\n            ");

Write(Html.ElSelect("id_PaperOrientation", QuanoTec.Util.PickListUtil.PRT_PaperOrientation, "formData.PaperOrientation", null, "PaperOrientationChanged", false, ""));

WriteLiteral("\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"edtyp" +
"e==\'add\'\"");

BeginWriteAttribute("label", " label=\"", 25652, "\"", 25740, 1);
WriteAttributeValue("", 25660, Lang.GetString(CultureTag, "_Width"), 25660, 80, false);
EndWriteAttribute();

// Width and Height are editable only for Custom paper; otherwise they hold what refreshWidthHeight
// derived from the paper label.
WriteLiteral(" prop=\"Width\">\r\n\r\n            <el-input v-model=\"formData.Width\" id=\"id_Wi" +
"dth\" type=\"text\" class=\"zm-form-input-control\" :disabled=\"formData.PaperType!=\'Custom" +
"\'\" />\r\n\r\n</el-form-item>\r\n        <el-form-item class=\"form-group\" v-if=\"edtype==\'" +
"add\'\"");

BeginWriteAttribute("label", " label=\"", 25987, "\"", 26076, 1);
WriteAttributeValue("", 25995, Lang.GetString(CultureTag, "_Height"), 25995, 81, false);
EndWriteAttribute();

// Height follows the same rule; the header, footer and margin fields after it appear only under
// notSupportFieldShow, and new records start them at 0 for header and footer and 10 for margins.
WriteLiteral(" prop=\"Height\">\r\n\r\n            <el-input v-model=\"formData.Height\" id=\"id_" +
"Height\" type=\"text\" class=\"zm-form-input-control\" :disabled=\"formData.PaperType!=\'Cu" +
"stom\'\" />\r\n\r\n</el-form-item>\r\n\r\n\r\n        <el-form-item v-if=\"notSupportFieldShow" +
"\" class=\"form-group\" label=\"页眉高度\" prop=\"PageHeader\">\r\n\r\n            <el-input v-mod" +
"el=\"formData.PageHeader\" id=\"id_PageHeader\" type=\"text\" class=\"zm-form-input-control" +
"\" />\r\n\r\n        </el-form-item>\r\n        <el-form-item v-if=\"notSupportFieldShow\" c" +
"lass=\"form-group\" label=\"页脚高度\" prop=\"PageFooter\">\r\n\r\n            <el-input v-model=" +
"\"formData.PageFooter\" id=\"id_PageFooter\" type=\"text\" class=\"zm-form-input-control\" /" +
">\r\n\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\"     v-if=\"" +
"notSupportFieldShow\"");

BeginWriteAttribute("label", "    label=\"", 26836, "\"", 26932, 1);
WriteAttributeValue("", 26847, Lang.GetString(CultureTag, "_Margin_Top"), 26847, 85, false);
EndWriteAttribute();

WriteLiteral("  prop=\"MarginTop\">\r\n\r\n<el-input v-model=\"formData.MarginTop\"  id=\"id_Margin" +
"Top\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item" +
" class=\"form-group\"     v-if=\"notSupportFieldShow\"");

BeginWriteAttribute("label", "    label=\"", 27142, "\"", 27240, 1);
WriteAttributeValue("", 27153, Lang.GetString(CultureTag, "_Margin_Right"), 27153, 87, false);
EndWriteAttribute();

WriteLiteral("  prop=\"MarginRight\">\r\n\r\n<el-input v-model=\"formData.MarginRight\"  id=\"id_Mar" +
"ginRight\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form" +
"-item class=\"form-group\"     v-if=\"notSupportFieldShow\"");

BeginWriteAttribute("label", "    label=\"", 27456, "\"", 27555, 1);
WriteAttributeValue("", 27467, Lang.GetString(CultureTag, "_Margin_Bottom"), 27467, 88, false);
EndWriteAttribute();

WriteLiteral("  prop=\"MarginBottom\">\r\n\r\n<el-input v-model=\"formData.MarginBottom\"  id=\"id_" +
"MarginBottom\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-f" +
"orm-item class=\"form-group\"     v-if=\"notSupportFieldShow\"");

BeginWriteAttribute("label", "    label=\"", 27774, "\"", 27871, 1);
WriteAttributeValue("", 27785, Lang.GetString(CultureTag, "_Margin_Left"), 27785, 86, false);
EndWriteAttribute();

WriteLiteral("  prop=\"MarginLeft\">\r\n\r\n<el-input v-model=\"formData.MarginLeft\"  id=\"id_Margi" +
"nLeft\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item>\r\n              " +
"  <el-form-item class=\"form-group\"");

BeginWriteAttribute("label", " label=\"", 28068, "\"", 28157, 1);
WriteAttributeValue("", 28076, Lang.GetString(CultureTag, "_Remark"), 28076, 81, false);
EndWriteAttribute();

WriteLiteral(" prop=\"Remark\">\r\n                    <el-input v-model=\"formData.Remark\" id=\"id" +
"_Remark\" type=\"textarea\" :rows=\"5\" class=\"zm-form-input-control\" />\r\n               " +
" </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" v-if=\"edtype==\'add" +
"\'&&ptype!=\'free\'\"");

// The checkbox item has an empty label and offers default design creation only for new, non-free
// records; on save isCreateTpl becomes IsCreateTpl 1 or 0. On update a select bound to
// isCreateTplInt lists isCreateTplTypeList, starting at 0.
BeginWriteAttribute("label", " label=\"", 28425, "\"", 28433, 0);
EndWriteAttribute();

WriteLiteral(" prop=\"isCreateTpl\">\r\n                    <el-checkbox v-model=\"isCreateTpl\">创" +
"建默认打印设计{{ptype}}</el-checkbox>\r\n                </el-form-item>\r\n               " +
" <el-form-item class=\"form-group\" v-if=\"edtype==\'update\'\" label=\"设计内容\" prop=\"isCre" +
"ateTplInt\">\r\n                    <el-select id=\"id_isCreateTplInt\" v-model=\"isCreateTpl" +
"Int\" placeholder=\"请选择\">\r\n                        <el-option v-for=\"item in isCreateTp" +
"lTypeList\"\r\n                                   :key=\"item.value\"\r\n                      " +
"             :label=\"item.label\"\r\n                                   :value=\"item.val" +
"ue\">\r\n                        </el-option>\r\n                    </el-select>\r\n       " +
"         </el-form-item>\r\n            </el-tab-pane>\r\n\r\n            <el-tab-pane name=" +
"\"id_adv\"  label=\"高级\">\r\n\r\n        <el-form-item class=\"form-group\" label=\"菜单按钮" +
"权限\" prop=\"SupportFun\">\r\n            ");

// Advanced tab: SupportFun is picked from Sys_YesNo, and new records start at 1.
Write(Html.ElNumSelect("id_SupportFun", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.SupportFun", null, null, ""));

// Before and after query scripts are edited as flow scripts tied to typeKey and stored as text in
// formData.
WriteLiteral("\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\"      label" +
"=\"查询前脚本\"  prop=\"BeforeQueryData\">\r\n            <flow-js-editor sname=\"查询前脚本\" id="+
"\'id_BeforeQueryData\' v-model=\"formData.BeforeQueryData\" v-bind:typekey=\"typeKey\" subke" +
"y=\"BeforeQueryData\" class=\'script-edit zm-form-script-control \'></flow-js-editor>\r\n</el" +
"-form-item> \r\n\r\n<el-form-item class=\"form-group\"      label=\"查询后脚本\"  prop=\"AfterQue" +
"ryData\">\r\n            <flow-js-editor sname=\"查询后脚本\" id=\'id_AfterQueryData\' v-model=\"fo" +
"rmData.AfterQueryData\" v-bind:typekey=\"typeKey\" subkey=\"BeforeQueryData\" class=\'script-" +
"edit zm-form-script-control \'></flow-js-editor>\r\n</el-form-item>\r\n\r\n        <el-form" +
"-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ReserveScript\" prop=\"Reserv" +
"eScript\">\r\n            <el-input v-model=\"formData.ReserveScript\" id=\"id_ReserveScript" +
"\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n\r\n        " +
"<el-form-item class=\"form-group\" label=\"操作类型\" prop=\"OperateType\">\r\n            ");

// OperateType is disabled while isOverideUpdateOrRemove is true, which data() sets to false; for
// ptype form, pageActionChanged overwrites it when the page action changes.
Write(Html.ElSelect("id_OperateType", QuanoTec.Util.PickListUtil.OperateType, "formData.OperateType", null, null, false, " :disabled=\'isOverideUpdateOrRemove\' "));

// Reserve and operation detail fields below are text inputs shown only under notSupportFieldShow;
// mounted seeds each with an empty string or 0 for new records.
WriteLiteral(@"
        </el-form-item>


        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""OperateSubType"" prop=""OperateSubType"">
            <el-input v-model=""formData.OperateSubType"" id=""id_OperateSubType"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>


        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""OperatePageType"" prop=""OperatePageType"">
            <el-input v-model=""formData.OperatePageType"" id=""id_OperatePageType"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>


      

        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""OpStyle"" prop=""OpStyle"">
            <el-input v-model=""formData.OpStyle"" id=""id_OpStyle"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>

        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""OpSize"" prop=""OpSize"">
            <el-input v-model=""formData.OpSize"" id=""id_OpSize"" type=""text"" class=""zm-form-input-control");

WriteLiteral(@""" />
        </el-form-item>

        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""ReserveData"" prop=""ReserveData"">
            <el-input v-model=""formData.ReserveData"" id=""id_ReserveData"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>

        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""DesignConfigType"" prop=""DesignConfigType"">
            <el-input v-model=""formData.DesignConfigType"" id=""id_DesignConfigType"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>

        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""DesignTemplate"" prop=""DesignTemplate"">
            <el-input v-model=""formData.DesignTemplate"" id=""id_DesignTemplate"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>


        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""QueryDataScript"" prop=""QueryDataScript"">
            <el-input v-model=""formData.QueryDataScript"" id=""id_QueryDataSc");

WriteLiteral(@"ript"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>

        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""ReserveDataConfig"" prop=""ReserveDataConfig"">
            <el-input v-model=""formData.ReserveDataConfig"" id=""id_ReserveDataConfig"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>

        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""FastCreateConfig"" prop=""FastCreateConfig"">
            <el-input v-model=""formData.FastCreateConfig"" id=""id_FastCreateConfig"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>

        <el-form-item class=""form-group""    v-if=""notSupportFieldShow""");

// Acv label is localized; new records start with Acv true.
BeginWriteAttribute("label", "       label=\"", 33285, "\"", 33377, 1);
WriteAttributeValue("", 33299, Lang.GetString(CultureTag, "_ACV"), 33299, 78, false);
EndWriteAttribute();

WriteLiteral("  prop=\"Acv\">\r\n");

Write(Html.ElNumSelect("id_Acv", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.Acv", null, null, ""));

WriteLiteral("\t\t\t\r\n</el-form-item> \r\n\r\n        ");

// Shared package fields, written inside the advanced tab.
PartialView(new Shared_PackageCommon() { });

WriteLiteral("\r\n\r\n                <el-collapse v-model=\"activeCollapseName\" >\r\n                    " +
"");

// Common operate fields sit in a collapse bound to activeCollapseName, which starts as "none".
PartialView(new Shared_CommonOperate() {});

WriteLiteral(@"
                </el-collapse>

            </el-tab-pane>
        </el-tabs>
    </el-form>
    
    </div>

 <el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-center"">

");

// Bottom bar repeats the top one with the same rule: Save unless edtype is "detail", Cancel in
// every mode.
if (edtype != "detail")
{
WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save" +
"\" v-on:click=\"doSave\">\r\n                               保存\r\n                            " +
"</el-button>\r\n");

}

WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCan" +
"cel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n    </e" +
"l-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n\r\n\r\n");

// Shared bottom partial, written after the form and buttons at the end of the body.
PartialView(new Shared_CommonOperateBottom() { });

WriteLiteral("\r\n");

        }
#pragma warning restore 1998
    }
}
