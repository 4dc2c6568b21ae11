/*
 * Renders the admin page for adding, editing or viewing one SysPackageFun record, which belongs to
 * a parent identified by pid and ptype. The server reads ViewData, picks the page title and
 * layout, and writes a Vue app whose data, such as the column list and validation rules, is filled
 * in from server values. On load the app either fetches the record by billId through
 * zmutil.fillData or builds a blank record with defaults. Choosing a column in the ValueNo select
 * fills Name, ValuePath, Remark, DataType and ValueKey from that column's label. Save checks the
 * form rules, posts through zmutil.doSave, then reloads the page or goes back to the PackageFun
 * list.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
using QuanoTec.Util;
namespace QuanoTec.StartViews
{
    #nullable restore
    public class PackageFun_PackageFunEdit : RazorViewBase<dynamic>
    {
        #pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
            			// Each value is null when its ViewData key is missing or does not hold a
            			// string; the Write calls below turn null or empty id, pid and ptype into
            			// empty JavaScript strings.
            			string edtype = ViewData["edtype"] as string;
			string id = ViewData["id"] as string;
			string pid = ViewData["pid"] as string;
			string ptype = ViewData["ptype"] as string;
            // The title text depends on edtype, so the add, update and detail modes each get their
            // own heading.
            ViewData["Title"] = Html.MakeTitleByEditType(edtype, "模板包功能");
            ViewData["MenuKey"] = "PackageFun";
            Layout = "../Shared/_Manage.cshtml";
            string CultureTag = ViewData["CultureTag"] as string;
			string firstAppKey = ViewData["firstAppKey"] as string;
WriteLiteral("\r\n");
// The shared editor partials are written into the Scripts section before the inline script, so
// they come ahead of the ManageVue call in that section.
DefineSection("Scripts", async() => {
WriteLiteral("\r\n\r\n    ");
 PartialView(new Shared_ScriptEditor()); 
WriteLiteral("\r\n    ");
 PartialView(new Shared_FlowEditor()); 
WriteLiteral("\r\n    ");
 PartialView(new Shared_NamePackageEditor()); 
WriteLiteral("\r\n\r\n\r\n\t\t<style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n\r\nManageVue({\r\n  data() {\r\n    return {\r\n\t\t\tplAllConditionCols:");
// The column list feeds both the ValueNo dropdown options and the lookup in ValueNoChanged. The
// explicit cast throws if ViewData holds something that is not a string[,].
Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlAllConditionCols"])));
WriteLiteral(",\r\n\t\t\t edtype:\"");
// An empty edtype becomes "add" on the client, so mounted creates a blank record. On the server
// the raw value is kept, and the checks against "detail" further down treat null like any other
// edit mode.
Write(string.IsNullOrEmpty(edtype) ? "add":edtype);
WriteLiteral("\",\r\n                    firstAppKey: \"");
// firstAppKey becomes the default ValueKey when the value source switches to AppKeySession in
// valueSourceTypeChanged.
Write(firstAppKey);
WriteLiteral("\",\r\n         billId:\"");
// billId is sent as SNO on save and passed to fillData in every mode except add.
Write(string.IsNullOrEmpty(id) ? "":id);
// The max values in these rules are character limits checked on blur, and Name is the only
// required field. Field labels in the messages come from Lang for the current CultureTag.
WriteLiteral("\",\r\n         preId:\"id_\",\r\n\t\t formData:{},\r\n                   \r\nformRules:{\r\n\t\t\t\t\tValuePath:[{ trigger: 'blur', max:25, message:'字段 长度不能大于25' }],\r\n\t\t\t\t\tName:[{ required: true, trigger: 'blur', message:'");
Write(Lang.GetString(CultureTag, "_Name"));
WriteLiteral(" 不能为空' },\r\n{ trigger: 'blur', max:50, message:'");
Write(Lang.GetString(CultureTag, "_Name"));
WriteLiteral(" 长度不能大于50' }],\r\n\t\t\t\t\tValueKey:[{ trigger: 'blur', max:250, message:'ValueKey 长度不能大于250' }],\r\n\t\t\t\t\tValueString:[{ trigger: 'blur', max:750, message:'ValueString 长度不能大于750' }],\r\n\t\t\t\t\tScriptMethods:[{ trigger: 'blur', max:250, message:'附加数据 长度不能大于250' }],\r\n\t\t\t\t\tRNO:[{ trigger: 'blur', validator:zmutil.intValidator}],\r\n\t\t\t\t\tRemark:[{ trigger: 'blur', max:250, message:'");
Write(Lang.GetString(CultureTag, "_Remark"));
// pid and ptype are copied into the Vue data so doCancel can rebuild the list URL and doSave can
// set ParentSNO.
WriteLiteral(" 长度不能大于250' }]},\r\n pid :\"");
Write(string.IsNullOrEmpty(pid) ? "":pid);
WriteLiteral("\",\r\n ptype :\"");
Write(string.IsNullOrEmpty(ptype) ? "":ptype);
// typeKey names the record type for zmutil.doSave and zmutil.fillData and is also bound to the
// script editor. parametersCssData lists the parameter names and types handed to the CssData
// script editor.
WriteLiteral("\",\r\n\r\n         typeKey:\"SysPackageFun\"\r\n         ,\r\n                    parametersCssData: [{\r\n                        name: \"conditions\",\r\n                        type: \"ZmQueryConditionList\"\r\n                    }, {\r\n                        name: \"sorter\",\r\n                        type: \"ZmSorter\"\r\n                    }\r\n                        , {\r\n                        name: \"retMsg\",\r\n                        type: \"ZmPageData<ZmHash>\"\r\n                    }\r\n                        ,\r\n                    {\r\n                        name: \"pager\",\r\n                        type: \"ZmPager\"\r\n                    }\r\n                    ],\r\n\r\n\r\n    }\r\n\r\n            },\r\n");
// labelValueKey picks the ValueKey caption from PackageOverrideType: Query, Session, Script and
// Const each get their own text, and any other value gets the generic key caption.
WriteLiteral("    computed: {\r\n            labelValueKey: function () {\r\n                        var that = this;\r\n                        var valueSourceType = that.formData.PackageOverrideType;\r\n                        if (valueSourceType == \"Query\") {\r\n                            return \"参数的键key\";\r\n                        }\r\n                        else if (valueSourceType == \"Session\") {\r\n                            return \"用户数据的键key\";\r\n                        }\r\n                        else if (valueSourceType == \"Script\") {\r\n                            return \"脚本变量名\";\r\n                        }\r\n                    else if (valueSourceType == \"Const\") {\r\n                        return \"变量名\";\r\n                    }\r\n                        return \"键key\";\r\n            }\r\n    },\r\n\r\n\r\n");
// In add mode the record starts with ParentSNO set to pid, PackageOverrideType "Query",
// PackageFunType "Equal", DataType "VarChar", Acv true, RNO 1 and ParentType 1. Every other field
// starts empty or 0, so each bound field has a value before the user edits it.
WriteLiteral("\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\r\n\t\tvar that=this;\r\n\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n            if(that.edtype!=\"add\"){\r\n                that.fillData(that.billId);\r\n            }\r\n\t\t\telse{\r\n                this.formData={\r\n\t\t\"Name\": \"\",\r\n\t\t\"ParentSNO\":that.pid,\r\n\t\t\"ScriptFlow\": \"\",\r\n\t\t\"ScriptMethods\": \"\",\r\n\t\t\"Acv\": true,\r\n\t\t\"PackageOverrideType\": \"Query\",\r\n\t\t\"PackageFunType\": \"Equal\",\r\n\t\t\"DataType\": \"VarChar\",\r\n\t\t\"JsData\": \"\",\r\n\t\t\"ValueNo\": \"\",\r\n\t\t\"ValuePath\": \"\",\r\n\t\t\"JsFlow\": \"\",\r\n\t\t\"ValueKey\": \"\",\r\n\t\t\"JsMethods\": \"\",\r\n\t\t\"ValueString\": \"\",\r\n\t\t\"RNO\": 1,\r\n                        \"PackageNo\": '',\r\n                        \"NamePackage\": '',\r\n                        \"ParentType\":1,\r\n                        \"ReserveType\": 0,\r\n                        \"SubFunType\": 0,\r\n                        \"ConfigJson\": '',\r\n                        \"ConfigPath\": '',\r\n                        \"CssData\": '',\r\n\t\t\"Remark\": \"\"\r\n\t};\r\n\t\t\t\tthat.setCtrStatus();\r\n\t\t\t}\r\n\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n");
// valueSourceTypeChanged runs when the value-source dropdown changes. AppKeySession sets ValueKey
// to firstAppKey, Const or Script sets it to "var" plus the current Name (Name "Price" gives
// "varPrice"), and any other source clears it. Later edits to Name do not update ValueKey.
// doCancel returns to the PackageFun list for the same pid and ptype.
WriteLiteral("\t\tmethods: {\r\n                valueSourceTypeChanged: function (valueSourceType) {\r\n                    var that = this;\r\n                if (valueSourceType == \"AppKeySession\") {\r\n                    that.formData.ValueKey = that.firstAppKey;\r\n                }\r\n                else if (valueSourceType == \"Const\" || valueSourceType == \"Script\") {\r\n                    that.formData.ValueKey = \"var\" + that.formData.Name;\r\n                }\r\n                else { \r\n                    that.formData.ValueKey = \"\";\r\n                }\r\n            },\r\n\t\t\t doCancel:function(){\r\n\t\t\t\tvar that=this;\r\n\r\n\r\n\t\t\t\t\t\t\r\n\t\t\t\r\n            location.href=");
// doSave posts only after the form passes formRules; otherwise zmutil.validatorShowError shows the
// failed rules. SNO and ParentSNO are set from billId and pid just before posting, which
// overwrites whatever the loaded record held. After a successful save, edit modes reload the page
// and add mode goes back to the list through doCancel.
WriteLiteral("\"PackageFun.aspx\"+'?pid='+that.pid+\"&ptype=\"+that.ptype;\r\n        }\r\n,\r\n         doSave:function(){\r\n\t\t\tvar that=this;\r\n           this.$refs.formData.validate(function(valid,errorRules){\r\n        if (valid) {\r\n          this.loading = true;\r\n            var data=that.formData;\r\n                data[\"SNO\"]=that.billId;\r\n\r\ndata[\"ParentSNO\"]=that.pid;\r\n\r\n                zmutil.doSave(that.typeKey,that.edtype,data, function () {\r\n\t\t\t\t\tthis.loading = false;\r\n                    if(that.edtype!=\"add\"){\r\n                        location.reload();\r\n                    }\r\n                    else\r\n                    {\r\n                        that.doCancel();\r\n                    }\r\n                 });\r\n\t\t\t}else {\r\n\t\t\t\t  zmutil.validatorShowError(that,errorRules);\r\n\t\t\t\t  return false\r\n\t\t\t\t}\r\n\t\t\t  });\r\n        }\r\n,\r\n");
// fillData replaces formData as a whole with the object returned for billId, so fields missing
// from that object have no default value.
WriteLiteral("\t\t setCtrStatus:function() {\r\n\t\t\tvar that=this;\r\n\t\t\t\t\r\n\r\n    //that.ValueNoChanged(that.formData.ValueNo);\r\n    \r\n\r\n\t\t}\r\n,\r\n         fillData:function(billId) {\r\n\t\t\tvar that=this;\r\n            zmutil.fillData(that.typeKey,billId, function (obj) {\r\n\t\t\t\tthat.formData=obj;\r\n\r\n\r\n");
// When the loaded record has a ParentSNO, it replaces the pid from the query string, so later
// cancel and save calls use the record's own parent.
WriteLiteral("if(obj[\"ParentSNO\"]){" + "\r\n\t\t\t\t\tthat.pid=obj[\"ParentSNO\"]" + ";");
WriteLiteral("\r\n\t\t\t\t}\r\n\r\n");
// ValueNoChanged returns early when no column is chosen or the value is not in plAllConditionCols.
// Otherwise it expects a label of the form "column (text) type", with "(" not at the start. For
// example, "Price (Unit price) Decimal" gives colname "Price", Remark "Unit price" and DataType
// "Decimal". Labels without both brackets change nothing. ValueKey becomes "fvalue" when ptype is
// "picklist", and the column name otherwise.
WriteLiteral("\t\t\t\tthat.setCtrStatus();\r\n            });\r\n        }\r\n\r\n  \r\n    , ValueNoChanged: function(obj) {\r\n\r\n        var that=this;\r\n        if(!that.formData.ValueNo){\r\n            return;\r\n        }\r\n        var curData=zmutil.getListDataByKeyValue(that.plAllConditionCols,\"value\",that.formData.ValueNo);\r\n        if(!curData)\r\n        {\r\n              return;\r\n        }\r\n        var selecttext = curData.label;//选中的文本\r\n        var selectvalue = curData.value;//选中的value\r\n        if (selecttext && selecttext.indexOf('(') > 0) {\r\n            var list = selecttext.split('(');\r\n            var text = list[1];\r\n            if (text.indexOf(')') > 0) {\r\n\r\n                var textlist = text.split(')');\r\n                var colname = zmutil.stringTrim(list[0]);\r\n                text = zmutil.stringTrim(textlist[0]);\r\n                var datatype = zmutil.stringTrim(textlist[1]);\r\n                that.formData.ValuePath = colname;\r\n                that.formData.Name= colname;\r\n                that.formData.Remark= text;\r\n                that.formData.DataType = datatype;\r\n\r\n                if(that.ptype==\"picklist\")\r\n                {\r\n                    that.formData.ValueKey=\"fvalue\";\r\n                }\r\n                else{\r\n                     that.formData.ValueKey=colname;\r\n                }\r\n                \r\n\r\n            }\r\n\r\n        }\r\n    }\r\n    \r\n\r\n  }\r\n});\r\n\r\n    </script>\r\n");
}
);
WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");
 // The save button is left out entirely in detail mode, but the cancel button is always written,
 // so a detail view can only go back.
 if(edtype!="detail"){ 
WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
 } 
// Form items marked with notSupportFieldShow show only when that flag is truthy. Their prop names
// tie each item to the matching formRules entry.
WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n\r\n<el-form-item class=\"form-group\"    v-if=\"notSupportFieldShow\"     label=\"模板包功能数据\"  prop=\"ScriptFlow\">\r\n\r\n");
// ScriptFlow takes its options from PickListUtil.ConditionLinkType and is bound to
// formData.ScriptFlow.
Write(Html.ElSelect("id_ScriptFlow", PickListUtil.ConditionLinkType, "formData.ScriptFlow", null, null, false, ""));
WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"  v-if=\"notSupportFieldShow\"       label=\"左括号\"  prop=\"JsFlow\">\r\n\r\n");
// This select is built from plAllConditionCols on the client rather than by Html.ElSelect, so its
// change event can call ValueNoChanged.
WriteLiteral("\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"列字段\"  prop=\"ValueNo\">\r\n    <el-select v-model=\"formData.ValueNo\"  id=\'id_ValueNo\' class=\'zm-form-select-control \'  v-on:change=\'ValueNoChanged\'>\r\n        <el-option\r\n      v-for=\"item in plAllConditionCols\"\r\n      :key=\"item.value\"\r\n      :label=\"item.label\"\r\n      :value=\"item.value\">\r\n    </el-option>\r\n    </el-select>\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"   v-if=\"notSupportFieldShow\"      label=\"字段\"  prop=\"ValuePath\">\r\n\r\n<el-input v-model=\"formData.ValuePath\"  id=\"id_ValuePath\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
// The label attribute carries the localized Name caption for the current CultureTag.
BeginWriteAttribute("label", "      label=\"", 9493, "\"", 9585, 1);
WriteAttributeValue("", 9506, Lang.GetString(CultureTag, "_Name"), 9506, 79, false);
EndWriteAttribute();
// Name is disabled whenever notSupportFieldShow is falsy, so in that case it changes only through
// the column pick in ValueNoChanged or through loaded data.
WriteLiteral("  prop=\"Name\">\r\n\r\n<el-input v-model=\"formData.Name\" :disabled=\'!notSupportFieldShow\' id=\"id_Name\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"数据类型\"  prop=\"DataType\">\r\n");
Write(Html.ElSelect("id_DataType", PickListUtil.Sys_DataType, "formData.DataType", null, null, false, ""));
WriteLiteral("\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"模板包功能类型\"  prop=\"PackageFunType\">\r\n");
WriteLiteral("</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"值来源类型\"  prop=\"PackageOverrideType\">\r\n    ");
// The value-source options come from ViewData["valueSourceType"], and valueSourceTypeChanged is
// passed as the change handler so ValueKey is reset each time the source changes.
Write(Html.ElSelect("id_PackageOverrideType", (string[,])ViewData["valueSourceType"], "formData.PackageOverrideType", null, "valueSourceTypeChanged", false, ""));
// Only one of the two ValueKey items renders at a time: a free-text input for most sources, and a
// select built from ViewData["sysSettingList"] for AppKeySession. Both use prop ValueKey, so the
// 250-character rule applies to either one.
WriteLiteral("\t\t\t\r\n</el-form-item>\r\n         <el-form-item class=\"form-group\" v-if=\"formData.PackageOverrideType!=\'AppKeySession\'\" :label=\"labelValueKey\" prop=\"ValueKey\">\r\n                    <el-input v-model=\"formData.ValueKey\" id=\"id_ValueKey\" type=\"text\" class=\"zm-form-input-control\"/>\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" v-if=\"formData.PackageOverrideType==\'AppKeySession\'\" label=\"角色终端\" prop=\"ValueKey\">\r\n            ");
Write(Html.ElSelect("id_select_ValueKey", (string[,])ViewData["sysSettingList"], "formData.ValueKey", null, null, false, ""));
// ValueString appears only for Const and the CssData script editor only for Script. NamePackage
// uses v-show instead of v-if, so its editor stays in the page, just hidden, for other sources.
WriteLiteral("\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"formData.PackageOverrideType==\'Const\'\" label=\"固定值\" prop=\"ValueString\">\r\n            <el-input v-model=\"formData.ValueString\"  id=\"id_ValueString\" type=\"text\" class=\"zm-form-input-control\"/>\r\n        </el-form-item>\r\n\r\n     \r\n        <el-form-item class=\"form-group\" v-if=\"formData.PackageOverrideType==\'Script\'\" label=\"公式脚本\" prop=\"CssData\">\r\n            <template slot=\"label\">\r\n                <span>\r\n                    公式脚本\r\n                    <el-tooltip class=\"item\" effect=\"dark\" placement=\"right\">\r\n                        <i class=\"el-icon-question\"></i>\r\n                        <div slot=\"content\">\r\n                            <p>在公式脚本中，将脚本变量名{{formData.ValueKey}}声明名赋值，后续将会使用该变量名</p>\r\n                        </div>\r\n                    </el-tooltip>\r\n                </span>\r\n            </template>\r\n            <flow-script-editor sname=\"取值脚本\" id=\'id_CssData\' v-bind:parameters=\"parametersCssData\" v-model=\"formData.CssData\" v-bind" +
":typekey=\"typeKey\" subkey=\"CssData\" class=\'script-edit zm-form-script-control \'></flow-script-editor>\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-show=\"formData.PackageOverrideType==\'Script\'\" label=\"命名空间/包名\" prop=\"NamePackage\">\r\n            <name-package-editor id=\'id_NamePackage\' v-model=\"formData.NamePackage\" field=\"fieldNamePackage\"></name-package-editor>\r\n        </el-form-item>\r\n\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"PackageNo\" prop=\"PackageNo\">\r\n            <el-input v-model=\"formData.PackageNo\" id=\"id_PackageNo\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ReserveType\" prop=\"ReserveType\">\r\n            <el-input v-model=\"formData.ReserveType\" id=\"id_ReserveType\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"SubFunType\" prop=\"SubFunType\"");
// PackageNo, ReserveType, SubFunType, ConfigJson and ConfigPath are editable only when
// notSupportFieldShow is truthy; otherwise they keep their loaded or default values.
WriteLiteral(">\r\n            <el-input v-model=\"formData.SubFunType\" id=\"id_SubFunType\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ConfigJson\" prop=\"ConfigJson\">\r\n            <el-input v-model=\"formData.ConfigJson\" id=\"id_ConfigJson\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ConfigPath\" prop=\"ConfigPath\">\r\n            <el-input v-model=\"formData.ConfigPath\" id=\"id_ConfigPath\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n\r\n\r\n\r\n        <el-form-item class=\"form-group\" label=\"仅过滤\" prop=\"ParentType\">\r\n            <template slot=\"label\">\r\n                <span>\r\n                    仅过滤\r\n                    <el-tooltip class=\"item\" effect=\"dark\" placement=\"right\">\r\n                        <i class=\"el-icon-question\"></i>\r\n                        <div slot=\"content\">\r\n                   ");
WriteLiteral("         <p>在表单和报表页面中，如果不是仅过滤，将会在页面上出现该字段，并对该字段做关联处理</p>\r\n                        </div>\r\n                    </el-tooltip>\r\n                </span>\r\n            </template>\r\n            ");
// ParentType uses a numeric yes/no select, matching the numeric default of 1 set in mounted for
// new records.
Write(Html.ElNumSelect("id_ParentType", PickListUtil.Sys_YesNo, "formData.ParentType", null, null, ""));
WriteLiteral("\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\"    v-if=\"notSupportFieldShow\"     label=\"附加数据\"  prop=\"ScriptMethods\">\r\n\r\n<el-input v-model=\"formData.ScriptMethods\"  id=\"id_ScriptMethods\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"   v-if=\"notSupportFieldShow\"      label=\"右括号\"  prop=\"JsMethods\">\r\n\r\n");
WriteLiteral("\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
BeginWriteAttribute("label", "      label=\"", 14793, "\"", 14884, 1);
WriteAttributeValue("", 14806, Lang.GetString(CultureTag, "_RNO"), 14806, 78, false);
EndWriteAttribute();
// RNO is typed as text but checked by zmutil.intValidator on blur, so values that fail that check
// block the save.
WriteLiteral("  prop=\"RNO\">\r\n\r\n<el-input v-model=\"formData.RNO\"  id=\"id_RNO\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"    v-if=\"notSupportFieldShow\"");
BeginWriteAttribute("label", "    label=\"", 15075, "\"", 15164, 1);
WriteAttributeValue("", 15086, Lang.GetString(CultureTag, "_ACV"), 15086, 78, false);
EndWriteAttribute();
WriteLiteral("  prop=\"Acv\">\r\n\r\n");
// Acv is bound through a numeric select over PickListUtil.Sys_Bool while the add-mode default is
// the boolean true.
Write(Html.ElNumSelect("id_Acv", PickListUtil.Sys_Bool, "formData.Acv", null, null, ""));
WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
BeginWriteAttribute("label", "      label=\"", 15306, "\"", 15400, 1);
WriteAttributeValue("", 15319, Lang.GetString(CultureTag, "_Remark"), 15319, 81, false);
EndWriteAttribute();
WriteLiteral("  prop=\"Remark\">\r\n\r\n<el-input v-model=\"formData.Remark\"  id=\"id_Remark\" type=\"textarea\" :rows=\"5\"  class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item>\r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n");
 // Same rule as the top button bar: save is hidden in detail mode and cancel is always shown.
 if(edtype!="detail"){ 
WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
 } 
WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n");

        }
        #pragma warning restore 1998
    }
}
#nullable restore
