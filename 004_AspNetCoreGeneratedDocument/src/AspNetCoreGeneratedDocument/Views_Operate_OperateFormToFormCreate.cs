/*
 * Renders the page for creating an operation that copies data from one form to another, as an
 * Element UI form driven by Vue. On the server it reads the edit type, parent ids, template type
 * and the form, pick-list, report, entity and package catalogs from ViewData, then writes a
 * Scripts section that embeds those values into a Vue root and a reusable table-to-table-editor
 * component. In the browser, choosing the other form calls getFormToFormData, which fills the
 * column mapping rows, the sub-form tabs and the popup field list. doSave checks formRules and
 * then checkSaveData, posts formData with all mappings to createFormToFormData, and on success
 * returns to the operate list.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
    using global::QuanoTec.WebStart;
    using global::QuanoTec.Sys;
    using global::QuanoTec.Sys.Model;
    using global::QuanoTec.WebStart.Helpers;

    /// <summary>
    /// Untyped Razor page: the model is object, so every input arrives through ViewData. The
    /// identifier attribute ties the class to its .cshtml path, and CreateNewOnMetadataUpdate lets
    /// hot reload swap in a new type instead of patching this one.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Operate/OperateFormToFormCreate.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Operate_OperateFormToFormCreate : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<object>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the page top to bottom. It reads ViewData, sets the title and layout, defines the
        /// Scripts section and then writes the body markup. Every write is synchronous, so nothing
        /// here is awaited.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
    // The `as string` casts yield null when a key is missing, and later writes replace null or
    // empty with defaults. For edtype the default is "add", and "detail" hides both create
    // buttons.
    string edtype = ViewData["edtype"] as string;
    // Record id. It becomes billId, is empty in add mode and is sent as SNO on save.
    string id = ViewData["id"] as string;
    // Parent id. It becomes formData.ParentSNO, is one end of the getFormToFormData call and goes
    // into the cancel URL.
    string pid = ViewData["pid"] as string;
    // Page kind. Empty becomes "free" in the script. It filters OperatePageTypeList and picks the
    // default OperatePageType and TargetType.
    string ptype = ViewData["ptype"] as string;
    // Template type. Its value ("otherToThisForm", "subFormFastSelectCreate", "thisToOtherForm"
    // and others) decides the mapping direction, the popup card and which editors show the
    // duplicate-check column.
    string ttype = ViewData["ttype"] as string;
    // Becomes superSubFormSno in the default formData.
    string sform = ViewData["sform"] as string;
    // Compared with the chosen PackageNo in inFunPkgDisabled.
    string parentPackageNo= ViewData["ParentPackageNo"] as string;
    // SNO of the mapping column that refParentColumn preselects as "parentId".
    string refSuperColSno=ViewData["refSuperColSno"] as string;
    // Unboxing cast, unlike the `as` casts above. A missing entry throws NullReferenceException
    // and a non-int value throws InvalidCastException, so the controller must always supply an int
    // here.
    int SupportFun=(int)ViewData["SupportFun"];
    // Current table id, shown read-only and used as the default formData.TableSno.
    string TableSno=ViewData["TableSno"] as string;
    // The controller must supply CurForm. With `as`, a missing value gives null, and the Alias
    // read on the next line would then throw.
    SysSetForm curForm = ViewData["CurForm"] as SysSetForm;
    // Written HTML-encoded into the Vue data as curFormTitle.
    var curFormTitle = curForm.Alias;
    // Title comes from a helper that combines the edit type with the fixed page label.
    ViewData["Title"] = Html.MakeTitleByEditType(edtype,"按钮模板创建操作");
    ViewData["MenuKey"] = "Operate";
    // Relative layout path. Both the body and the Scripts section render inside _Manage.cshtml.
    Layout = "../Shared/_Manage.cshtml";
    
    // Culture key for the localized Name, RNO and ACV labels further down.
    string CultureTag = ViewData["CultureTag"] as string;
    
    WriteLiteral("\r\n");

    // The lambda runs only when the layout renders the "Scripts" section, so everything in it
    // lands wherever the layout places that section, not at this point in the body.
    DefineSection("Scripts", async() => {
        // The flex rows keep each mapping row's select and its value input on one line, and the
        // fixed 193px width stops the input from stretching. The script then opens the JavaScript
        // string that receives ptype.
        WriteLiteral(@"

		<style type=""text/css"">

        .left-value-box, .right-value-box {
            display: flex;
            flex-direction:row;
        }

        .right-value-box-input{
            width:193px;
        }
    </style>
    <script type=""text/javascript"">
var ptype = """);
        // Write HTML-encodes its value, so quotes or ampersands in ptype reach the JavaScript
        // literal as entities and cannot close the string early.
        Write(string.IsNullOrEmpty(ptype) ? "free" : ptype);
        WriteLiteral("\";\r\n        var ttype = \"");
        // A null ttype writes nothing, which leaves the JavaScript ttype as an empty string.
        Write(ttype);
        WriteLiteral(@""";
var OperatePageTypes = ");
        // Html.Raw bypasses encoding, so the helper's output is pasted in as a JavaScript array
        // expression of {value, label} items and must already be valid script.
        Write(Html.Raw(Html.GetDataValueLabelList(QuanoTec.Util.PickListUtil.OperatePageType)));
        // Filters the page types by ptype. FreePage is kept only for "free", Report only for
        // "report", and List, Edit and All only for "form"; any other value is dropped. For
        // example, ptype "form" leaves three options. The editor component defined next receives
        // its rows and source columns from the parent as props.
        WriteLiteral(@";

var OperatePageTypeList = [];
OperatePageTypes.forEach(function(item, index) { 
    if (item.value == ""FreePage"") {
        if (ptype == ""free"") {
            OperatePageTypeList.push(item);
        }
    }
    else if (item.value == ""Report"") {
        if (ptype == ""report"") {
            OperatePageTypeList.push(item);
        }
    }
            else if (item.value == ""List"" || item.value == ""Edit"" ||item.value == ""All"") {
                if (ptype == ""form"") {
                    OperatePageTypeList.push(item);
                }
            }
});

        function createTableToTableEditor(scriptType) {

            var tableToTableEditor = {
                /**
               * 组件的属性列表
               */
                props: {
                    edtype: {
                        type: String,
                        value: """"
                    },
                    cexist: {
       ");
        // mainItems is an array prop that the methods change with splice. Because the prop holds
        // the parent's own array, deletes and moves land in the parent's mainItems or
        // subitem.items, and doSave posts those edited rows.
        WriteLiteral(@"                 type: Boolean,
                        value:false
                    },
                    mainSrcCols: {
                        type: Array,
                        value: []
                    },
                    mainItems: {
                        type: Array,
                        value:[]
                    }
                },
                data: function () {
                    return {
                        curValue: """",
                    }
                },

                mounted: function () {
                    var that = this;
                },
                /**
                 * 组件的方法列表
                 */
                methods: {

                    doItemDelete: function (row, index) {
                        var that = this;
                        var curLen = that.mainItems.length;
                        that.mainItems.splice(index, 1);
                    },
                    doItemUp: function (row, index) {
                        var that = this;
                        var deleteArray = ");
        // Moving a row removes it with splice and reinserts it one place up or down. For [a,b,c],
        // moving up at index 2 gives [a,c,b]. The buttons are disabled at the first and last
        // index, so index-1 never reaches -1 and index+1 never passes the end. The cexist options
        // write "None" or "Yes" into a row's ListShow.
        WriteLiteral(@"that.mainItems.splice(index, 1);
                        that.mainItems.splice(index - 1, 0, deleteArray[0]);
                    },
                    doItemDown: function (row, index) {
                        var that = this;
                        var deleteArray = that.mainItems.splice(index, 1);
                        that.mainItems.splice(index + 1, 0, deleteArray[0]);
                    },
                },
                computed: {
                    cexistOptionData: function () {
                        var that = this;
                        var cexistOptions= [
                            {
                                key: ""None"",
                                label: ""不判断""
                            }, {
                                key: ""Yes"",
                                label: ""判断""
                            }
                        ];
                        return cexistOptions;
                    },
                    //stype: stype,//来源类型  flow   bc   design
                    rtypeOptionData: function () {
                        var that = this;
                        var rtypeOptionData = [
                            {
                                key: ""none"",
        ");
        // Each key is stored in the row's CustomField. "num" and "str" take a typed constant and
        // "varProp" takes a source column, both in GroupName; the other keys need no value.
        // rtypeIsProp and rtypeIsInput are computed values that return functions, so the template
        // can ask about each row. itemCanNotMoveDown reads the current length, so after a delete
        // the new last row disables its down button.
        WriteLiteral(@"                        label: ""不处理""
                            }, {
                                key: ""typeDefault"",
                                label: ""默认值""
                            }, {
                                key: ""num"",
                                label: ""数值常量""
                            }, {
                                key: ""str"",
                                label: ""字符串常量""
                            }, {
                                key: ""guid"",
                                label: ""唯一Id""
                            }, {
                                key: ""parentId"",
                                label: ""父Id""
                            }, {
                                key: ""varProp"",
                                label: ""变量属性""
                            }, {
                                key: ""booltrue"",
                                label: ""布尔真值""
                            }
                            , {
                                key: ""boolfalse"",
                                label: ""布尔假值""
                            }
                        ];
                        return rtypeOptionData;
                    },
                    rtypeIsProp() {
                        var that = this;
                        return function (row, index) {
                            return row[""CustomField""] == ""varProp"";
                        };
                    },
                    rtypeIsInput() {
                        var that = this;
                        return function (row, index) {
                            return row[""CustomField""] == ""num"" || row[""CustomField""] == ""str"";
                        };
                    },
                    itemCanNotMoveUp() {
                        var that = this;
                        return function (row, index) {
                            return index == 0;
                        };
                    },
                    itemCanNotMoveDown() {
                        var that = this;
                        return function (row, index) {
                            var curLen = that.mainItems.length;
                            return (curLen - 1) == index;
                        };
                    }
                },
                template: '\
                  <el-table :data=""mainItems"" style=""width:100%"">\
              <el-table-column prop=""label""\
       ");
        // The first column shows the row label set by extColValueLabel. In the value column, the
        // text input and the column select both bind GroupName, so switching a row from "str" to
        // "varProp" keeps the old text until a column is picked.
        WriteLiteral(@"                        label=""字段名""\
                               width=""200"">\
              </el-table-column>\
              <el-table-column min-width=""300"" label=""设置值"">\
                  <template v-slot=""scope"">\
                      <div class=""right-value-box"">\
                          <el-select size=""mini"" v-model=""scope.row[\'CustomField\']""\
                                     class=""zm-form-grid-select-control"">\
                              <el-option v-for=""item in rtypeOptionData"" :value=""item.key"" :key=""item.key"" :label=""item.label""></el-option>\
                          </el-select>\
                          <el-input v-model=""scope.row[\'GroupName\']"" class=""right-value-box-input"" maxlength=""300"" v-show=""rtypeIsInput(scope.row,scope.$index)""\
                                    placeholder=\'请输入值\'\
                                    size=""mini""></el-input>\
                          <el-select v-model=""scope.row[\'GroupName\']"" size=""mini"" v-show=""rtypeIsProp(scope.row,scope.$index)""\
                          class=""zm-form-grid-select-control"">\
      ");
        // Source-column options use item.key, which extColValueLabel sets to the column SNO, so a
        // "varProp" row stores a source SNO in GroupName. isInMappingCol later matches on exactly
        // that. The duplicate-check column renders only when the cexist prop is true.
        WriteLiteral(@"                        <el-option v-for=""item in mainSrcCols"" :value=""item.key"" :key=""item.key"" :label=""item.label""></el-option>\
                          </el-select>\
                      </div>\
                  </template>\
                      </el-table-column>\
                              <el-table-column v-if=""cexist"" min-width=""150"" label=""重复判断"">\
                          <template v-slot=""scope"">\
                              <div class=""right-value-box"">\
                                          <el-select size=""mini"" v-model=""scope.row[\'ListShow\']""\
                                             class=""zm-form-grid-select-control"">\
                                              <el-option v-for=""item in cexistOptionData"" :value=""item.key"" :key=""item.key"" :label=""item.label""></el-option>\
                                  </el-select>\
                              </div>\
                          </template>\
                      </el-table-column>\
              <el-table-column label=""操作""");
        // Registration with Vue.component is global, so it must run before the root below mounts
        // the markup that uses table-to-table-editor. The root's data embeds the server values;
        // every later method reads state from these fields.
        WriteLiteral(@">\
                  <template v-slot=""scope"">\
                      <el-button type=""text"" v-on:click=""doItemDelete(scope.row,scope.$index)"">删除</el-button>\
                      <el-button type=""text"" :disabled=""itemCanNotMoveUp(scope.row,scope.$index)"" v-on:click=""doItemUp(scope.row,scope.$index)"">上移</el-button>\
                      <el-button type=""text"" :disabled=""itemCanNotMoveDown(scope.row,scope.$index)"" v-on:click=""doItemDown(scope.row,scope.$index)"">下移</el-button>\
                  </template>\
              </el-table-column>\
          </el-table>\
                '
            };

            Vue.component(""table-to-table-editor"", tableToTableEditor);

        }

        createTableToTableEditor();

ManageVue({
  data() {
    return {
			OperatePageTypeList:OperatePageTypeList,
			 edtype:""");
        // mounted uses edtype: "add" builds default formData, and anything else loads the record
        // through fillData.
        Write(string.IsNullOrEmpty(edtype) ? "add" : edtype);
        WriteLiteral("\",\r\n                    ttype: ttype,\r\n         billId:\"");
        // Empty in add mode. doSave copies it into formData.SNO.
        Write(string.IsNullOrEmpty(id) ? "" : id);
        WriteLiteral("\",\r\n                    addTableSno: \"");
        // Default TableSno for a new record.
        Write(string.IsNullOrEmpty(TableSno) ? "" : TableSno);
        WriteLiteral("\",\r\n                    sform: \"");
        Write(string.IsNullOrEmpty(sform) ? "" : sform);
        WriteLiteral("\",\r\n                    refSuperColSno: \"");
        // Read by refParentColumn after each main mapping load.
        Write(string.IsNullOrEmpty(refSuperColSno) ? "" : refSuperColSno);
        WriteLiteral("\",\r\n                    parentPackageNo: \"");
        // Package of the parent. inFunPkgDisabled compares the selected PackageNo against it.
        Write(string.IsNullOrEmpty(parentPackageNo) ? "" : parentPackageNo);
        WriteLiteral("\",\r\n                    addSupportFun: ");
        // The int is written bare, so the script receives a number rather than a string.
        Write(SupportFun);
        WriteLiteral(" ,\r\n                    plAllFormInfo: ");
        // Raw JSON array of forms with value, label and tableSNO, read by otherFormSnoChanged and
        // the other-form select. It must be present: a null writes nothing and the object literal
        // no longer parses.
        Write(Html.Raw(ViewData["PlAllFormInfo"] as string));
        WriteLiteral(" ,\r\n                    plAllPickListInfo: ");
        // Raw JSON array of pick lists. curPlAllPickListInfo keeps only those whose tableSNO
        // equals the chosen otherTableSno.
        Write(Html.Raw(ViewData["PlAllPickListInfo"] as string));
        WriteLiteral(" ,\r\n                    plAllReportInfo: ");
        // Raw JSON array of report components for the existing-report select.
        Write(Html.Raw(ViewData["PlAllReportInfo"] as string));
        WriteLiteral(" ,\r\n                    plAllEntitys: ");
        // The direct cast throws if the entry is not a string[,]. refreshNameAlias splits each
        // label on "--" into alias and code name, so labels must follow "alias--name". For
        // example, "Customer--customer" yields the code name "customer".
        Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlAllEntitys"])));
        WriteLiteral(" ,\r\n                    curFormTitle: \"");
        Write(curFormTitle);
        // mainItems holds the mapping rows and mainSrcCols the source columns, both bound to the
        // main editor. The sub-form arrays feed the tabs, and actabName "subtab0" selects the
        // first tab, whose name is 'subtab'+0. winItems holds the popup columns edited when a new
        // pick list or report is created, and the four popup choices are stored in
        // formData.WinSelectType.
        WriteLiteral(@""",
                    mainItems: [],
                    mainSrcCols: [],
                    mainDstCols: [],
                    dstSubFormList: [],
                    srcSubFormList: [],
                    actabName:""subtab0"",
                    preId:""id_"",
                    tableCols: [],
                    winItems: [],
                    winSelectTypeOptionData: [{
                        key: ""existpick"",
                        label: ""现有字典""
                    }, {
                        key: ""existreport"",
                        label: ""现有弹窗报表组件""
                    }, {
                        key: ""createpick"",
                        label: ""新建字典""
                    }, {
                        key: ""createreport"",
                        label: ""新建弹窗报表组件""
                    }],
                    listShowOptionData: [{
                        key: ""None"",
                        label: ""删除""
                    }, {
                        key: ""Yes"",
   ");
        // The visibility choices are written into winItems[].ListShow, where "Yes" means shown.
        // formData starts empty and mounted or fillData replaces it. formRules is keyed by
        // formData property and is checked by doSave through the form ref.
        WriteLiteral("                     label: \"显示\"\r\n                    }, {\r\n                        key: \"No\",\r\n                        label: \"隐藏\"\r\n                    }],\r\n\t\t formData:{},\r\n\r\nformRules:{\r\n\t\t\t\t\tName:[{ required: true, trigger: \'blur\', message:\'");
        // The localized Name label is embedded in the required-field message, written HTML-encoded
        // inside a single-quoted literal.
        Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"));
        // Name must also pass the shared key validator and be at most 50 characters.
        WriteLiteral(" 不能为空\' },\r\n{ trigger: \'blur\', validator:zmutil.keyStrValidator},\r\n{ trigger: \'blur\', max:50, message:\'");
        Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"));
        // Display name and the reverse names are limited to 25 characters, and RNO must pass the
        // integer validator.
        WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tDisplayName:[{required: true, trigger: \'blur\', max:25, message:\'显示名称 长度不能大于25\' }],\r\n\t\t\t\t\tBeforeChangeStatus:[{required: true, trigger: \'blur\', max:25, message:\'属性2名称 长度不能大于25\' }],\r\n\t\t\t\t\tAfterChangeStatus:[{required: true, trigger: \'blur\', max:25, message:\'属性2值 长度不能大于25\' }],\r\n\t\t\t\t\tReverseName:[{ trigger: \'blur\', max:25, message:\'反向代码名称 长度不能大于25\' }],\r\n\t\t\t\t\tReverseDisplayName:[{ trigger: \'blur\', max:25, message:\'反向显示名 长度不能大于25\' }],\r\n\t\t\t\t\tRNO:[{ trigger: \'blur\', validator:zmutil.intValidator}]\r\n                },\r\n pid :\"");
        // Parent id copied into the Vue data. fillData may later overwrite it from the loaded
        // record.
        Write(string.IsNullOrEmpty(pid) ? "" : pid);
        // For a new record, mounted builds the defaults. For example, ptype "report" gives
        // OperatePageType "Report" and TargetType "Report", while "form" gives "List" and "Form".
        // inFunPkg starts at 1, RNO at 1 and Acv at true. For "otherToThisForm" the page type
        // becomes "Edit", and the page-type select is disabled in that direction.
        WriteLiteral("\",\r\n ptype :ptype,\r\n\r\n         typeKey:\"SysOperate\"\r\n\r\n\r\n\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t" +
"\t\tmounted(){\r\n\t\t\t\t\t\t\r\n\t\tvar that=this;\r\n            if(that.edtype!=\"" +
"add\"){\r\n                that.fillData(that.billId);\r\n            }\r\n\t\t\telse{\r\n    " +
"            that.formData= {\r\n                        WinSelectType: \"existpick\"" +
",\r\n                        PicklistSno: \"\",\r\n                        ReportSn" +
"o: \"\",\r\n                        WinAlias: \"\",\r\n                        WinName:" +
" \"\",\r\n                        \"superSubFormSno\": that.sform,\r\n               " +
"         PackageNo: \"\",\r\n                        inFunPkg:1,\r\n                " +
"        \"otherTableSno\": \"\",\r\n                        \"otherFormSno\": \"\",\r\n\t" +
"\t            \"Name\": \"\",\r\n\t\t            \"ParentSNO\":that.pid,\r\n\t\t         " +
"   \"DisplayName\": \"\",\r\n\t\t            \"Acv\": true,\r\n\t\t            \"Operate" +
"PageType\":that.ptype==\"free\"?\"FreePage\":(that.ptype==\"report\"?\"Report\":\"List" +
"\"),\r\n                        \"TemplateType\": that.ttype,\r\n\t\t            \"Tab" +
"leSno\":that.addTableSno,\r\n\t\t            \"ReverseName\": \"\",\r\n\t\t            " +
"\"ReverseDisplayName\": \"\",\r\n                    \"SupportFun\":that.addSupportF" +
"un,\r\n                                    \"TargetType\": that.ptype == \"free\" ? \"F" +
"reePage\" : (that.ptype == \"report\" ? \"Report\" : \"Form\"),\r\n                  " +
"                  \"ReverseType\":0,\r\n                                    \"InP" +
"ageType\":0,\r\n                                    \"Constroller\":\'\',\r\n\t\t         " +
"   \"RNO\": 1,\r\n\t\t            \"Remark\": \"\"\r\n\t            };\r\n                " +
"if (that.ttype == \"otherToThisForm\") {\r\n                        that.formData.Op" +
"eratePageType = \"Edit\";\r\n                }\r\n\t\t\t\tthat.setCtrStatus();\r\n\r\n          " +
"      //test\r\n                //ttype  otherToThisForm\r\n                // if ");
        // inFunPkgDisabled is always true for "thisToOtherForm". With no package chosen it is
        // false; otherwise it is true only when the package differs from the parent's. For
        // example, parent "P1" with selection "P2" disables the field, and packageNoChanged then
        // forces inFunPkg to 1. The cexist flags turn on the duplicate-check column: the main
        // editor gets it for "subFormFastSelectCreate" and the sub-form editors for
        // "otherToThisForm".
        WriteLiteral("(that.ttype == \"otherToThisForm\") {\r\n                //         that" +
".formData.otherFormSno = \"f18bec5a76d849788627091a25a21a61\";\r\n                " +
"//         that.otherFormSnoChanged(that.formData.otherFormSno);\r\n               " +
" // }\r\n                // else {\r\n                //         that.formData.otherFo" +
"rmSno = \"2cfe4532e20b450681307e5eec5d54cf\";\r\n                //         that.otherFo" +
"rmSnoChanged(that.formData.otherFormSno);\r\n                // }\r\n                " +
"   \r\n\t\t\t}\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\r\n            computed: {\r\n                inFun" +
"PkgDisabled: function () {\r\n                    var that = this;\r\n                " +
"    if (that.ttype == \"thisToOtherForm\") {\r\n                        return true;" +
"\r\n                    }\r\n                    var parentPackageNo = that.parentPa" +
"ckageNo;\r\n                    var PackageNo = that.formData.PackageNo;\r\n           " +
"        if (!PackageNo) {\r\n                        return false;\r\n                  " +
"  }\r\n                    return PackageNo != parentPackageNo;\r\n                }," +
"\r\n                mainEditCheckExist: function () {\r\n                    var that = " +
"this;\r\n                    return that.ttype == \"subFormFastSelectCreate\";\r\n         " +
"       },\r\n                subEditCheckExist: function () {\r\n                    v");
        // The sub-form tabs show only once getFormToFormData has returned non-empty sub-form lists
        // on both sides. The pick-list options follow otherTableSno, so they change whenever the
        // other form changes. The other-form label switches between source and target wording
        // through isSrcToThisForm.
        WriteLiteral(@"ar that = this;
                    return that.ttype == ""otherToThisForm"";
                },
                hasDstSubFormList: function () {
                    var that = this;
                    return that.dstSubFormList && that.dstSubFormList.length > 0;
                },
                curPlAllPickListInfo: function () {
                    var that = this;
                    var plAllPickListInfo=that.plAllPickListInfo;
                    var otherTableSno=that.formData.otherTableSno;
                    var list=[];
                     for (var item of plAllPickListInfo) {
                        if (item.tableSNO ==otherTableSno) {
                             list.push(item);
                        }
                    }
                   return list;
                }
                ,
                 otherFormSnoText: function () {
                    var that = this;
                    if(that.isSrcToThisForm){
                         return ""来源表单"";
             ");
        // isSrcToThisForm is true for "otherToThisForm" and "subFormFastSelectCreate". It swaps
        // source and destination in otherFormSnoChanged, shows the popup card, picks the
        // "from"/"gen" name prefixes, enables the popup checks in checkSaveData and disables the
        // page-type select. The winItems move guards mirror the editor's: the first row cannot go
        // up and the last cannot go down.
        WriteLiteral("       }\r\n                    else{\r\n                        return \"目标表单\";\r\n                    }\r\n                }" +
"\r\n                ,\r\n                 otherTableSnoText: function () {\r\n       " +
"             var that = this;\r\n                    if(that.isSrcToThisForm){\r\n  " +
"                       return \"来源表实体\";\r\n                    }\r\n               " +
"     else{\r\n                        return \"目标表实体\";\r\n                    }\r" +
"\n                   \r\n                }\r\n                ,\r\n                is" +
"SrcToThisForm: function () {\r\n                    var that = this;\r\n               " +
"     return that.ttype == \'otherToThisForm\' || that.ttype == \'subFormFastSelectCr" +
"eate\';\r\n                }\r\n                ,\r\n                winItemCanNotMoveU" +
"p() {\r\n                    var that = this;\r\n                    return function " +
"(row, index) {\r\n                        return index == 0;\r\n                   " +
" };\r\n                },\r\n                winItemCanNotMoveDown() {\r\n             " +
"       var that = this;\r\n                    return function (row, index) {\r\n      ");
        // The tip appears only when creating a new pick list and more than one popup column is set
        // to "Yes". For example, two "Yes" rows show it and one does not; an empty or missing list
        // returns false early.
        WriteLiteral(@"                  var curLen = that.winItems.length;
                        return (curLen - 1) == index;
                    };
                },
                isWinSelectTypeShowPickTips: function () {
                    var that = this;
                    if (that.formData.WinSelectType != 'createpick') {
                        return false;
                    }
                    var winItems=that.winItems
                    if (!winItems) {
                        return false;
                    }
                    if (winItems.length<1){
                        return false;
                    }
                    var showCount = 0;
                    for (var col of winItems) {
                        if (col.ListShow == ""Yes"") {
                            showCount = showCount + 1;
                        }
                    }
                    return showCount > 1;
                }
                ,
   ");
        // isWinSelectTypeCreate shows the popup column table and the name/alias inputs for the two
        // create choices. isChangeColStatus shows the read-only table rows whenever TemplateType
        // is non-empty. packageNoChanged waits for $nextTick so inFunPkgDisabled has recomputed
        // with the new PackageNo before deciding whether to force inFunPkg to 1.
        WriteLiteral(@"             isWinSelectTypeCreate: function () {
                    var that = this;
                    return that.formData.WinSelectType == 'createpick' || that.formData.WinSelectType == 'createreport';
                }
              ,
                isChangeColStatus: function () {
                    var that = this;
                    return that.formData.TemplateType != """";
                }
            },
            methods: {
                packageNoChanged: function (val) {
                    var that = this;
                    console.log(val);
                    that.$nextTick(function () {
                        if (that.inFunPkgDisabled) {
                            that.formData.inFunPkg = 1;
                        }
                    });
                },
                doWinItemUp: function (row, index) {
                    var that = this;
                    var deleteArray = that.winItems.splice(index, 1);
                    that.winItems.splice(in");
        // isInMappingCol reports whether a source column is read by any mapping row, meaning a
        // "varProp" row whose GroupName equals the column SNO. It returns false for an empty list.
        WriteLiteral(@"dex - 1, 0, deleteArray[0]);
                },
                doWinItemDown: function (row, index) {
                    var that = this;
                    var deleteArray = that.winItems.splice(index, 1);
                    that.winItems.splice(index + 1, 0, deleteArray[0]);
                },
                isInMappingCol: function (items, sno) {
                    var that = this;
                    for (var item of items) {
                        if (item.CustomField == ""varProp"" && item.GroupName == sno) {
                            return true;
                        }

                    }
                    return false;
                },
                doRefreshField: function (val) {
                    var that = this;
                    console.log(val);
                    var mainItems = that.mainItems;
                    var mainSrcCols = that.mainSrcCols;
                    console.log(mainItems);
                    console.log(mainSrcCols);
         ");
        // doRefreshField rebuilds winItems from the source columns. It skips key columns
        // (KeyType>0) and "Collection" properties and deep-clones the rest, so edits to ListShow
        // do not touch mainSrcCols. Mapped columns come first marked "Yes" and the rest follow
        // marked "None". For example, with A mapped, B unmapped and C a key, the result is [A Yes,
        // B None].
        WriteLiteral(@"           var listData = [];
                    var hidelistData = [];
                    for (var item of mainSrcCols) {
                        if (item.KeyType>0) { 
                            continue;
                        }
                        if (item.PropType == ""Collection"") {
                            continue;
                        }
                        var newItem = zmutil.deepClone(item);
                        if (that.isInMappingCol(mainItems, item.SNO)) {
                            newItem.ListShow = ""Yes"";
                            listData.push(newItem);
                        }
                        else {
                            newItem.ListShow = ""None"";
                            hidelistData.push(newItem);
                        }
                    }
                    console.log(listData);
                    console.log(hidelistData);
                    for (var item of hidelistData) {
                        listData.push(item");
        // onWinSelectTypeChanged reruns refreshNameAlias so WinName and WinAlias match the new
        // popup type. In subOtherFormSnoChanged, subitem is the destination tab and the selected
        // value names a source sub-form; "none" loads nothing. The call uses ismain 0 and passes
        // the tab's RefPropNo, then assigns the loaded columns and mapping rows to that tab only.
        WriteLiteral(@");
                    }
                    that.winItems = listData;
                },
                onWinSelectTypeChanged: function (val) {
                    var that = this;
                    console.log(val);
                    that.refreshNameAlias();
                },
                subOtherFormSnoChanged: function (subitem) {
                    var that = this;
                    console.log(subitem);
                    //subitem 是目标数据
                    var otherFormSno=subitem.otherFormSno;
                    if(otherFormSno&&otherFormSno!=""none""){
                            //srcitem 是源数据
                            var srcitem = that.findDataByValue(that.srcSubFormList, otherFormSno);

                        that.getFormToFormData(srcitem.SubFormSNO, subitem.SubFormSNO, that.ttype, 0, subitem.RefPropNo, function (retobj) {
                            console.log(retobj);
                            subitem.srcCols = that.extColValueLabel(retobj.curTable.Column");
        // extDstSubForm created srcCols, dstCols and items on every tab up front, so these
        // assignments replace existing properties that the tab's editor is already bound to.
        WriteLiteral(@"List);
                            console.log(subitem.srcCols);
                            subitem.dstCols = that.extColValueLabel(retobj.otherTable.ColumnList);
                            subitem.items=that.extColValueLabel(retobj.mappingCols);
                            console.log(subitem);
                        });

                    }
                    else{
                    
                    }
                },
                 refreshNameAlias: function () {
                    var that = this;
                    var otherTableSno=that.formData.otherTableSno;
                    if(!otherTableSno){
                        return;
                    }
                    var selectTable=that.findDataByValue(that.plAllEntitys,otherTableSno);
                    if((!selectTable)||(!selectTable.value)){
                        return;
                    }
                    var label=selectTable.label;
                    var ary=label.split(""--"");
            ");
        // refreshNameAlias does nothing until otherTableSno matches an entity with a value.
        // Otherwise it splits the label "alias--name". For example, "Customer--customer" with
        // isSrcToThisForm sets Name "fromcustomer"; under "createpick" WinName becomes
        // "plDyncustomer" with WinAlias "Customer", and under "createreport" WinName becomes the
        // lower-cased "reportcustomer". In the other direction Name becomes "gencustomer" and the
        // popup fields are left alone.
        WriteLiteral(@"        var alias=ary[0];
                    var name=ary[1];
                    if( that.isSrcToThisForm){
                        that.formData.Name=""from""+name;
                        that.formData.DisplayName=""选择""+alias;
                        if(that.formData.WinSelectType==""createpick""){
                                      that.formData.WinName=""plDyn""+name;
                                      that.formData.WinAlias=alias;
                        }
                        else if(that.formData.WinSelectType==""createreport""){
                            that.formData.WinName = ""report"" + name.toLowerCase();;
                                that.formData.WinAlias=""选择""+alias;
                        }
                    }
                    else{
                        that.formData.Name=""gen""+name;
                        that.formData.DisplayName=""生成""+alias;
                    }
                },
               
                findDataByValue: function (list,value) {
  ");
        // findDataByValue returns the first item whose value matches, or null. extColValueLabel
        // changes each item in place, giving value and key the SNO and label "Alias--Name", and
        // returns the same array.
        WriteLiteral(@"                  var that = this;
                    for (var col of list) {
                        if (col.value == value) {
                            return col;
                        }
                    }
                    return null;
                },
                extColValueLabel: function (list) {
                    var that = this;
                    for (var col of list) {
                        col.value =col.SNO;
                        col.key = col.SNO;
                        col.label = col.Alias + ""--"" + col.Name;
                    }
                    return list;
                },
                extDstSubForm: function (list) {
                    var that = this;
                    for (var col of list) {
                        col.srcCols =[];
                        col.dstCols=[];
                        col.items = [];
                    }
                    return list;
                },
                extSubFormValueLabel: functio");
        // The source sub-form options always start with a "none" entry so a tab can be left
        // unmapped; the real sub-forms get value and key from SNO and label from Name.
        // getFormToFormData wraps zmutil.getJson with typeKey "SysOperate" and passes the response
        // to the callback unchanged.
        WriteLiteral(@"n (list) {
                    var that = this;
                    var newList = [];
                    newList.push({
                        Name:""不处理"",
                        SNO: ""none"",
                        value: ""none"",
                        key: ""none"",
                        label: ""不处理""
                    });
                    for (var col of list) {
                        col.value = col.SNO;
                        col.key = col.SNO;
                        col.label =col.Name;
                        newList.push(col);
                    }
                    return newList;
                },
                getFormToFormData: function (srcId,dstId,ttype,ismain,pcol,callback) {
                  var that = this;
                    zmutil.getJson(that.typeKey, ""getFormToFormData"", {
                            id: srcId, 
                            otherId: dstId,
                            ttype:ttype, 
                            ismain: ismain,
       ");
        // otherFormSnoChanged runs only when the chosen form is found. It first copies the form's
        // tableSNO into otherTableSno. By default the current parent pid is the source and the
        // selection is the destination; for isSrcToThisForm they swap. For example,
        // "otherToThisForm" with pid "A" and selection "B" loads B to A with ismain 1.
        WriteLiteral(@"                     pcol:pcol
                        }, function (retobj) {
                           callback(retobj);
                        });
                },
                otherFormSnoChanged: function (val) {
                    var that = this;
                    console.log(val);
                    var item = that.findDataByValue(that.plAllFormInfo, val);
                    if (item) {
                        console.log(item);
                        that.formData.otherTableSno = item.tableSNO;
                        var srcId = that.pid;
                        var dstId = val;
                        if (that.isSrcToThisForm) {
                            srcId = val ;
                            dstId = that.pid;
                        }
                        that.getFormToFormData(srcId, dstId, that.ttype, 1, """", function (retobj) {
                            console.log(retobj);
                            //curTable 是 src  otherTable 是dst 从src到dst
         ");
        // curTable is the source and otherTable the destination. The mapping rows pass through
        // refParentColumn before they replace mainItems. The sub-form lists are replaced only when
        // both sides have sub-forms, so otherwise the previous tabs stay. refreshNameAlias runs
        // last because it needs the otherTableSno set above.
        WriteLiteral(@"                   that.mainSrcCols = that.extColValueLabel(retobj.curTable.ColumnList);
                            console.log(that.mainSrcCols);
                            that.mainDstCols = that.extColValueLabel(retobj.otherTable.ColumnList);
                            var mainItemList = that.extColValueLabel(retobj.mappingCols);
                            that.refParentColumn(mainItemList,true);
                            that.mainItems = mainItemList;
                            if (retobj.otherSubFormList && retobj.otherSubFormList.length > 0
                                && retobj.curSubFormList && retobj.curSubFormList.length > 0) {
                                that.dstSubFormList = that.extDstSubForm(retobj.otherSubFormList);
                                that.srcSubFormList = that.extSubFormValueLabel(retobj.curSubFormList);
                            }
                            that.refreshNameAlias();
                        });
                    }
                },");
        // refParentColumn marks the row whose SNO equals refSuperColSno as taking the parent id.
        // With no match, every row keeps the setting the server sent.
        WriteLiteral(@"
                refParentColumn: function (mainItemList,isMain) {
                    var that = this;
                    console.log(""refParentColumn"");
                    var refSuperColSno = that.refSuperColSno;
                    console.log(refSuperColSno);
                    for (var col of mainItemList) {
                        if (col.SNO == refSuperColSno) {
                            console.log(""refParentColumn FINED"");
                            col.CustomField = ""parentId"";
                            console.log(col);
                        }
                    }
                
                },
                otherPickListSnoChanged: function (val) {
                    var that = this;
                    console.log(val);
                },
                 otherReportSnoChanged: function (val) {
                    var that = this;
                    console.log(val);
                },
                findColumnByValue:function(value){
                ");
        // otherTableSnoChanged and formDataNameChanged hand off to or check existing fields only;
        // TableSnoChanged does nothing.
        WriteLiteral(@"    var that = this;
                    for (var col of that.tableCols){
                        if(col.value==value){
                            return col;
                        }
                    }
                    return null;
                },
                refreshByColumn: function (col) {
                    var that = this;
                    that.formData.Name = ""change""+col.name;
                    that.formData.DisplayName = col.alias;
                    that.formData.ReverseName = ""changeReverse"" + col.name;
                    that.formData.ReverseDisplayName = ""反""+col.alias;
                    
                },
                otherTableSnoChanged: function (e) {
                   var that = this;
                   that.refreshNameAlias();
                },
                TableSnoChanged: function (e) {
                    var that = this;
                },
			formDataNameChanged:function(){
				var that=this;
				var name=that.formData.Name;
			");
        // doCancel builds the list URL from pid and ptype by plain concatenation and also runs
        // after a successful save. checkSaveData checks the popup only for isSrcToThisForm: an
        // existing pick list needs PicklistSno and an existing report needs ReportSno. It reports
        // the first failure through $message and returns false.
        WriteLiteral(@"	if(name){
				}
			},
			 doCancel:function(){
				var that=this;		
               location.href=""Operate.aspx""+'?pid='+that.pid+""&ptype=""+that.ptype;
                },
                checkSaveData: function (data) {
                    var that = this;
                    if (that.isSrcToThisForm) {
                        var WinSelectType = data.WinSelectType;
                        if (WinSelectType == ""existpick"") {
                            if (!data.PicklistSno) {
                                that.$message(""需要选择弹窗字典！"");
                                return false;
                            }
                        }
                        else if (WinSelectType == ""existreport"") {
                            if (!data.ReportSno) {
                                that.$message(""需要选择弹窗报表！"");
                                return false;
                            }
                        }
                        else {
                            //两种新建的方式 createp");
        // For the two create choices the popup code name must be non-empty, match the key-pattern
        // check and not be a reserved word.
        WriteLiteral(@"ick createreport
                            if (!(data.WinName)) {
                                that.$message(""弹窗名称不能为空！"");
                                return false;
                            }
                            if (WinSelectType == ""existreport"") {
                                if (!zmutil.checkIsKey(data.WinName)) {
                                    that.$message(""弹窗名称不符合要求，需要字母数字的组合！"");
                                    return false;
                                }
                            }
                            else {
                                if (!zmutil.checkIsKeyLower(data.WinName)) {
                                    that.$message(""弹窗名称不符合要求，需要小写字母数字的组合！"");
                                    return false;
                                }
                            }
                            if (zmutil.checkIsKeyWord(data.WinName)) {
                                that.$message(""弹窗名称不能是系统保留关键字！"");
                                re");
        // A create choice also needs a popup title, a non-empty winItems list (filled by
        // doRefreshField) and at least one column set to "Yes".
        WriteLiteral(@"turn false;
                            }

                            if (!(data.WinAlias)) {
                                that.$message(""弹窗标题名称不能为空！"");
                                return false;
                            }
                            if (!zmutil.checkIsKeyChinese(data.WinName)) {
                                that.$message(""弹窗标题名称只能是汉字字母数字的组合！"");
                                return false;
                            }

                            var winItems = that.winItems;
                            if ((!winItems) || winItems.length < 1) {
                                that.$message(""弹窗字段不能为空，需要刷新字段并选择显示！"");
                                return false;
                            }
                            var hasShowCount = 0;
                            for (var col of winItems) {
                                if (col.ListShow == ""Yes"") {
                                    hasShowCount = 1;
                                }
                ");
        // For every direction, Name must be non-empty, match the key pattern and not be reserved.
        WriteLiteral(@"            }
                            if (hasShowCount < 1) {
                                that.$message(""弹窗字段至少需要一个显示的字段！"");
                                return false;
                            }

                        }
                    }
                    if (!(data.Name)) {
                        that.$message(""操作代码名称不能为空！"");
                        return false;
                    }
                    if (!zmutil.checkIsKey(data.Name)) {
                        that.$message(""操作代码名称不符合要求，需要字母数字下划线的组合！"");
                        return false;
                    }
                    if (zmutil.checkIsKeyWord(data.Name)) {
                        that.$message(""操作代码名称不能是系统保留关键字！"");
                        return false;
                    }

                    if (!(data.DisplayName)) {
                        that.$message(""操作显示名称不能为空！"");
                        return false;
                    }

                    if (!zmutil.checkIsKeyChinese(data.Dis");
        // DisplayName must pass the character check and at least one mapping row must exist.
        // doSave runs the form rules first, then copies SNO, ParentSNO and the three edited lists
        // onto formData itself before checkSaveData, so those properties stay on formData
        // afterwards.
        WriteLiteral(@"playName)) {
                        that.$message(""显示名称只能是汉字字母数字的组合！"");
                        return false;
                    }

                    var mainItems = that.mainItems;
                    if ((!mainItems) || mainItems.length < 1) {
                        that.$message(""字段列表不能为空！"");
                        return false;
                    }

                    return true;
                }
,
         doSave:function(){
			var that=this;
           this.$refs.formData.validate(function(valid,errorRules){
        if (valid) {
         
                var data=that.formData;
                data[""SNO""]=that.billId;
                data[""ParentSNO""]=that.pid;
                data[""winItems""]=that.winItems;
                data[""mainItems""]=that.mainItems;
                data[""dstSubFormList""]=that.dstSubFormList;
            if (!that.checkSaveData(data)) { 
                return;
            }
                            this.loading = true;
                 z");
        // Posts to createFormToFormData. A msgStatus of "ok" alerts and returns to the list
        // through doCancel; any other status shows msgContent. If the form rules fail,
        // validatorShowError reports them and nothing is posted. fillData replaces formData with
        // the loaded record and takes pid from its ParentSNO when present.
        WriteLiteral(@"mutil.postJson(that.typeKey, ""createFormToFormData"", {}, data, function (robj) {
					            this.loading = false;
                                console.log(robj);
                                if(robj.msgStatus==""ok""){
                                    alert(""创建成功！"");
                                    that.doCancel();
                                }
                                else{
                                    alert(robj.msgContent);
                                }
                 });
			}else {
				  zmutil.validatorShowError(that,errorRules);
				  return false
				}
			  });
        }
,
		 setCtrStatus:function() {
				 var that = this;

		}
,
         fillData:function(billId) {
			var that=this;
            zmutil.fillData(that.typeKey,billId, function (obj) {
				that.formData=obj;


                if(obj[""ParentSNO""]){
					that.pid=obj[""ParentSNO""];
				}

				that.setCtrStatus();
            });
        }

  }
});

    </script>
");
    });
    // The top button row. Its create and cancel buttons call the same doSave and doCancel as the
    // bottom row.
    WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list" +
" zm-button-list-right\">\r\n\r\n");
    // In detail mode only cancel renders.
    if(edtype != "detail"){
    WriteLiteral("                           <el-button  type=\"primary\" class=\"btn " +
" do-save\" v-on:click=\"doSave\">\r\n                               创建\r\n           " +
"                 </el-button>\r\n");
    }
    // ref="formData" is the name doSave's $refs.formData.validate looks up, and formRules drives
    // that validation. The template type is read-only because ttype fixed it in mounted.
    WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:cl" +
"ick=\"doCancel\">\r\n                        取消\r\n                    </el-bu" +
"tton>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n" +
"\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n    <el-form ref" +
"=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"z" +
"m-form\">\r\n\r\n        <el-form-item class=\"form-group\" label=\"模板类型\" prop=\"Templ" +
"ateType\">\r\n            ");
    // Server-side select helper bound to formData.TemplateType, with options from the template
    // type pick list, disabled.
    Write(Html.ElSelect("id_TemplateType", QuanoTec.Util.PickListUtil.Sys_Operate_TemplateType, "formData.TemplateType", null,null, false," :disabled=\'true\' "));
    // The other-form select drives otherFormSnoChanged. The popup card shows only for
    // isSrcToThisForm. The main editor binds mainItems and mainSrcCols. Each sub-form tab is named
    // 'subtab'+index to match actabName, and its editor binds that tab's own items and srcCols.
    // The page-type select offers only the filtered OperatePageTypeList.
    WriteLiteral("\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" label=\"当" +
"前表实体\" prop=\"TableSno\" v-if=\"isChangeColStatus\">\r\n             <el-select v-model" +
"=\"formData.TableSno\" id=\'id_TableSno\' class=\'zm-form-select-control \' :disabled=\"t" +
"rue\"  v-on:change=\"TableSnoChanged\">\r\n                <el-option v-for=\"item in p" +
"lAllEntitys\"\r\n                           :key=\"item.value\"\r\n                   " +
"        :label=\"item.label\"\r\n                           :value=\"item.value\">\r\n  " +
"              </el-option>\r\n            </el-select>\r\n        </el-form-item>\r\n\r" +
"\n        <el-form-item class=\"form-group\" :label=\"otherFormSnoText\" prop=\"otherFormS" +
"no\">\r\n            <el-select v-model=\"formData.otherFormSno\" id=\'id_otherFormSno\' " +
"class=\'zm-form-select-control \' v-on:change=\"otherFormSnoChanged\">\r\n             " +
"   <el-option v-for=\"item in plAllFormInfo\"\r\n                           :key=\"item.va" +
"lue\"\r\n                           :label=\"item.label\"\r\n                        " +
"   :value=\"item.value\">\r\n                </el-option>\r\n            </el-select>" +
"\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" :label=\"o" +
"therTableSnoText\"  prop=\"otherTableSno\" v-if=\"isChangeColStatus\">\r\n            <el-" +
"select v-model=\"formData.otherTableSno\" id=\'id_otherTableSno\' :disabled=\"true\" cla" +
"ss=\'zm-form-select-control \' v-on:change=\"otherTableSnoChanged\">\r\n               " +
" <el-option v-for=\"item in plAllEntitys\"\r\n                           :key=\"item.val" +
"ue\"\r\n                           :label=\"item.label\"\r\n                        " +
"   :value=\"item.value\">\r\n                </el-option>\r\n            </el-select>" +
"\r\n        </el-form-item>\r\n        \r\n        <el-card v-show=\"isSrcToThisForm\" cl" +
"ass=\"box-card\">\r\n            <div slot=\"header\" class=\"clearfix\">\r\n             " +
"   <span>弹窗窗口选择</span>\r\n            </div>\r\n            <div class=\"text item\"" +
">\r\n                <el-form-item class=\"form-group\"  label=\"弹窗类型\" prop=\"PicklistS" +
"no\">\r\n                <el-select v-model=\"formData.WinSelectType\" id=\'id_WinSelectT" +
"ype\' v-on:change=\"onWinSelectTypeChanged\" class=\'zm-form-select-control \'>\r\n      " +
"              <el-option v-for=\"item in winSelectTypeOptionData\"\r\n                  " +
"             :key=\"item.key\"\r\n                               :label=\"item.label\"" +
"\r\n                               :value=\"item.key\">\r\n                    </el-" +
"option>\r\n                </el-select>\r\n                </el-form-item>\r\n         " +
"       <el-form-item class=\"form-group\" v-if=\"formData.WinSelectType==\'existpick\'\"" +
" label=\"弹窗字典\" prop=\"PicklistSno\">\r\n                     <el-select v-model=\"form" +
"Data.PicklistSno\" id=\'id_PicklistSno\' class=\'zm-form-select-control \' v-on:change=" +
"\"otherPickListSnoChanged\">\r\n                          <el-option v-for=\"item in c" +
"urPlAllPickListInfo\"\r\n                               :key=\"item.value\"\r\n            " +
"                   :label=\"item.label\"\r\n                               :value=\"i" +
"tem.value\">\r\n                           </el-option>\r\n                     </el-" +
"select>\r\n                </el-form-item>\r\n\r\n                <el-form-item class=" +
"\"form-group\" v-if=\"formData.WinSelectType==\'existreport\'\" label=\"报表组件\" prop=\"Re" +
"portSno\">\r\n                     <el-select v-model=\"formData.ReportSno\" id=\'id_Repo" +
"rtSno\' class=\'zm-form-select-control \' v-on:change=\"otherReportSnoChanged\">\r\n       " +
"                   <el-option v-for=\"item in plAllReportInfo\"\r\n                   " +
"            :key=\"item.value\"\r\n                               :label=\"item.label\"" +
"\r\n                               :value=\"item.value\">\r\n                           </el" +
"-option>\r\n                     </el-select>\r\n                </el-form-item>\r\n\r\n" +
"                <el-form-item  v-if=\"isWinSelectTypeCreate\"  class=\"form-group\" labe" +
"l-width=\"0\" prop=\"winItems\">\r\n                    <el-table :data=\"winItems\" style" +
"=\"width:100%\">\r\n                        <el-table-column prop=\"label\" label=\"字段" +
"\">\r\n                        </el-table-column>\r\n                        <el-tabl" +
"e-column label=\"显示类型\">\r\n                            <template v-slot=\"scope\">\r\n " +
"                               <el-select size=\"mini\" v-model=\"scope.row[\'ListShow\']" +
"\" class=\"zm-form-grid-select-control\">\r\n                                    <el-" +
"option v-for=\"item in listShowOptionData\" :value=\"item.key\" :key=\"item.key\" :label=" +
"\"item.label\"></el-option>\r\n                                </el-select>\r\n       " +
"                     </template>\r\n                        </el-table-column>\r\n       " +
"                 <el-table-column label=\"操作\">\r\n                              <te" +
"mplate slot=\"header\" slot-scope=\"scope\">\r\n                                <el-bu" +
"tton v-on:click=\"doRefreshField\" type=\"text\" size=\"small\">刷新字段</el-button>\r\n     " +
"                       </template>\r\n                            <template v-slot=\"s" +
"cope\">\r\n                                <el-button type=\"text\" :disabled=\"winItemCan" +
"NotMoveUp(scope.row,scope.$index)\" v-on:click=\"doWinItemUp(scope.row,scope.$index)\">上" +
"移</el-button>\r\n                                <el-button type=\"text\" :disabled=\"winI" +
"temCanNotMoveDown(scope.row,scope.$index)\" v-on:click=\"doWinItemDown(scope.row,scope.$" +
"index)\">下移</el-button>\r\n                            </template>\r\n                " +
"        </el-table-column>\r\n                    </el-table>\r\n                    <" +
"el-alert v-if=\"isWinSelectTypeShowPickTips\" title=\"字典最多支持显示三个字段，多出的显示字段系统将自" +
"动忽略\" type=\"info\">\r\n                    </el-alert>\r\n                </el-form-i" +
"tem>\r\n\r\n                <el-form-item class=\"form-group\" v-if=\"isWinSelectTypeCreat" +
"e\" label=\"别名(标题)\" prop=\"WinAlias\">\r\n                    <el-input v-model=\"form" +
"Data.WinAlias\" id=\"id_WinAlias\" type=\"text\" class=\"zm-form-input-control zm-form-in" +
"put-control-width\" placeholder=\"中文标题/中文名称\" />\r\n                </el-form-item>" +
"\r\n                <el-form-item class=\"form-group\" v-if=\"isWinSelectTypeCreate\" lab" +
"el=\"名称(Code)\" prop=\"WinName\">\r\n                    <el-input v-model=\"formData.Win" +
"Name\" id=\"id_WinName\" type=\"text\" class=\"zm-form-input-control zm-form-input-contro" +
"l-width\" placeholder=\"英文名称/代码名称\" />\r\n                </el-form-item>\r\n        " +
"        \r\n            </div>\r\n        </el-card>\r\n\r\n        <el-form-item  clas" +
"s=\"form-group\" label-width=\"0\" prop=\"mainItems\">\r\n            <table-to-table-edi" +
"tor :cexist=\"mainEditCheckExist\" :main-items=\"mainItems\" :main-src-cols=\"mainSrcCols" +
"\"></table-to-table-editor>\r\n        </el-form-item>\r\n\r\n        <el-form-item v-sh" +
"ow=\"hasDstSubFormList\" class=\"form-group\" label-width=\"0\" prop=\"dstSubFormList\">\r\n" +
"            <el-tabs type=\"border-card\" v-model=\"actabName\">\r\n                <el-" +
"tab-pane v-for=\"(subitem, subindex) in dstSubFormList\" :key=\"subitem.SNO\" :label=\"su" +
"bitem.Name\" :name=\"\'subtab\'+subindex\">\r\n                    <el-form-item class=" +
"\"form-group\" label=\"源子表单\" prop=\"otherFormSno\">\r\n                        <el-se" +
"lect v-model=\"subitem.otherFormSno\" id=\'id_sub_otherFormSno\' class=\'zm-form-select-c" +
"ontrol \' v-on:change=\"subOtherFormSnoChanged(subitem)\">\r\n                        " +
"    <el-option v-for=\"item in srcSubFormList\"\r\n                                   " +
"    :key=\"item.value\"\r\n                                       :label=\"item.label" +
"\"\r\n                                       :value=\"item.value\">\r\n                 " +
"           </el-option>\r\n                        </el-select>\r\n                  " +
"  </el-form-item>\r\n                    <el-form-item class=\"form-group\" label-width=" +
"\"0\" prop=\"dstSubFormListItems\">\r\n                        <table-to-table-editor " +
":cexist=\"subEditCheckExist\" :main-items=\"subitem.items\" :main-src-cols=\"subitem.srcCo" +
"ls\"></table-to-table-editor>\r\n                    </el-form-item>\r\n                " +
"    </el-tab-pane>\r\n            </el-tabs>\r\n        </el-form-item>\r\n\r\n        <" +
"el-form-item class=\"form-group\"      label=\"代码名称\"  prop=\"Name\">\r\n\r\n            <el" +
"-input v-model=\"formData.Name\" id=\"id_Name\" type=\"text\" v-on:change=\"formDataNameCh" +
"anged\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n\r\n</el-form-i" +
"tem> \r\n<el-form-item class=\"form-group\"      label=\"显示名称\"  prop=\"DisplayName\">\r\n  " +
"          <el-input v-model=\"formData.DisplayName\" id=\"id_DisplayName\" type=\"text\" c" +
"lass=\"zm-form-input-control  zm-form-input-control-width\" />\r\n</el-form-item> \r\n<el-" +
"form-item class=\"form-group\"      label=\"操作页面类型\"  prop=\"OperatePageType\">\r\n       " +
"     <el-select id=\"id_OperatePageType\" v-model=\"formData.OperatePageType\" :disabled=\"" +
"isSrcToThisForm\" placeholder=\"请选择\">\r\n    <el-option\r\n      v-for=\"item in OperatePa" +
"geTypeList\"\r\n      :key=\"item.value\"\r\n      :label=\"item.label\"\r\n      :value=\"item" +
".value\">\r\n    </el-option>\r\n  </el-select>\t\t\t\t\t\r\n</el-form-item> \r\n        <el" +
"-form-item class=\"form-group\" label=\"菜单按钮权限\" prop=\"SupportFun\">\r\n            ");
    // Numeric yes/no select bound to formData.SupportFun, whose default came from the server.
    Write(Html.ElNumSelect("id_SupportFun", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.SupportFun", null, null, ""));
    WriteLiteral("\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" label=" +
"\"功能模板\" prop=\"PackageNo\">\r\n            ");
    // Package options come from the PlAllPackages string[,]; a change calls packageNoChanged.
    Write(Html.ElSelect("id_PackageNo",(string[,])ViewData["PlAllPackages"], "formData.PackageNo", null,"packageNoChanged",false,""));
    WriteLiteral("\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" label=" +
"\"在功能扩展里\" prop=\"inFunPkg\">\r\n            ");
    // Disabled whenever inFunPkgDisabled is true, after packageNoChanged has forced the value to
    // 1.
    Write(Html.ElNumSelect("id_inFunPkg", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.inFunPkg", null,null," :disabled=\"inFunPkgDisabled\" "));
    WriteLiteral("\r\n        </el-form-item>\r\n<el-form-item class=\"form-group\"");
    // The label attribute is written through the attribute writer. Its value is the localized
    // "_RNO" text, which is HTML-encoded.
    BeginWriteAttribute("label", "      label=\"", 48123, "\"", 48214, 1);
    WriteAttributeValue("", 48136, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_RNO"), 48136, 78, false);
    EndWriteAttribute();
    // RNO is a text input; the intValidator rule and the default of 1 set in mounted apply to it.
    WriteLiteral("  prop=\"RNO\">\r\n\r\n            <el-input v-model=\"formData.RNO\" id=\"id_RNO\" " +
"type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n\r\n</el" +
"-form-item>\r\n      \r\n        <el-form-item class=\"form-group\"  v-if=\"notSupportFi" +
"eldShow\"");
    // The active-flag row renders only when notSupportFieldShow is true, and its label is the
    // localized "_ACV" text.
    BeginWriteAttribute("label", "      label=\"", 48459, "\"", 48550, 1);
    WriteAttributeValue("", 48472, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_ACV"), 48472, 78, false);
    EndWriteAttribute();
    WriteLiteral("  prop=\"Acv\">\r\n\r\n");
    // Numeric boolean select bound to formData.Acv, which mounted sets to true for new records.
    Write(Html.ElNumSelect("id_Acv", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.Acv", null, null, ""));
    WriteLiteral(@"
					
</el-form-item> 

    </el-form>
    
    </div>

 <el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-center"">

");
    // The bottom button row repeats the top row's detail-mode rule.
    if(edtype != "detail"){
    WriteLiteral("                           <el-button  type=\"primary\" class=\"btn " +
" do-save\" v-on:click=\"doSave\">\r\n                               创建\r\n           " +
"                 </el-button>\r\n");
    }
    WriteLiteral(@"
                   <el-button   class=""btn  do-cancel"" v-on:click=""doCancel"">
                        取消
                    </el-button>

    </el-button-group>
  </el-col>
</el-row>
");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Injected by the Razor view activator before ExecuteAsync runs.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        /// <summary>
        /// Html is the helper that every Html.* call in ExecuteAsync goes through, including the
        /// select builders and Html.Raw.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<object> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
