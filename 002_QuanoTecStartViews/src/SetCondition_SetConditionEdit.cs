/*
 * Renders the add, edit and detail page for one SysSetCondition under a parent form, report or
 * dictionary, with the page driven by a client-side ManageVue instance. Server code reads edtype,
 * id, pid, ptype and the picklist arrays from ViewData and writes them into the Vue data block. On
 * mount the script either loads the record by billId or fills default values. Picking a column
 * parses its label into field name, remark and data type, and changing the value source resets
 * ValueKey. doSave validates against formRules, sends the record with SNO and ParentSNO set, then
 * reloads the page or returns to the list. The markup shows the value inputs that match
 * ValueSourceType and hides the save buttons in detail mode.
 */
namespace QuanoTec.StartViews{using System;
using QuanoTec.Sys.Resources;
using QuanoTec.Util;
public class SetCondition_SetConditionEdit : RazorViewBase<object> {
public override async System.Threading.Tasks.Task ExecuteAsync() {
  var edtype=ViewData["edtype"] as string;
var id=ViewData["id"] as string; 
var pid=ViewData["pid"] as string;
var ptype=ViewData["ptype"] as string;
        // The title follows the edit mode, so the same view serves add, update and detail.
        ViewData["Title"] = Html.MakeTitleByEditType(edtype,"条件");
        ViewData["MenuKey"] = "SetCondition";  
    Layout = "../Shared/_Manage.cshtml";
var CultureTag=ViewData["CultureTag"] as string;
var firstAppKey=ViewData["firstAppKey"] as string;
WriteLiteral("\r\n");
DefineSection("Scripts", async () => { 
WriteLiteral("\r\n\r\n    ");
 // These three partials are written into the Scripts section ahead of the ManageVue call, so their
 // output is in place before the form script runs.
 PartialView(new Shared_ScriptEditor()); 
WriteLiteral("\r\n    ");
 PartialView(new Shared_FlowEditor()); 
WriteLiteral("\r\n    ");
 PartialView(new Shared_NamePackageEditor()); 
WriteLiteral(@"


		<style type=""text/css"">


    </style>
    <script type=""text/javascript"">

ManageVue({
  data() {
    return {
			plAllConditionCols:");
// The value/label list built from the string[,] is written raw as a JavaScript literal.
// ColSNOChanged later searches it by "value" and reads "label", so the entries need both keys.
Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlAllConditionCols"])));
WriteLiteral(",\r\n\t\t\t edtype:\"");
// A missing edtype becomes "add", which makes mounted build an empty record instead of calling
// fillData with an empty billId.
Write(string.IsNullOrEmpty(edtype)?"add":edtype);
WriteLiteral("\",\r\n                    firstAppKey: \"");
Write(firstAppKey);
WriteLiteral("\",\r\n         billId:\"");
Write(string.IsNullOrEmpty(id)?"":id);
// Rule keys must match the formData property names and the prop attributes on the form items, or
// validate cannot check them. The limits are FieldSNO 25, Name required and at most 50, ValueKey
// 250, ValueString 750, OData and Remark 250, and RNO must pass the integer validator.
WriteLiteral("\",\r\n         preId:\"id_\",\r\n\t\t formData:{},\r\n                   \r\nformRules:{\r\n\t\t\t\t\tFieldSNO:[{ trigger: \'blur\', max:25, message:\'字段 长度不能大于25\' }],\r\n\t\t\t\t\tName:[{ required: true, trigger: \'blur\', message:\'");
Write(Lang.GetString(CultureTag,"_Name"));
WriteLiteral(@" 不能为空' },
{ trigger: 'blur', max:50, message:'");
Write(Lang.GetString(CultureTag,"_Name"));
WriteLiteral(@" 长度不能大于50' }],
					ValueKey:[{ trigger: 'blur', max:250, message:'ValueKey 长度不能大于250' }],
					ValueString:[{ trigger: 'blur', max:750, message:'ValueString 长度不能大于750' }],
					OData:[{ trigger: 'blur', max:250, message:'附加数据 长度不能大于250' }],
					RNO:[{ trigger: 'blur', validator:zmutil.intValidator}],
					Remark:[{ trigger: 'blur', max:250, message:'");
Write(Lang.GetString(CultureTag,"_Remark"));
WriteLiteral(@" 长度不能大于250' }]},
 pid :""");
// pid is kept in the Vue data because doSave copies it into ParentSNO and doCancel uses it to
// return to the right list.
Write(string.IsNullOrEmpty(pid)?"":pid);
WriteLiteral("\",\r\n ptype :\"");
Write(string.IsNullOrEmpty(ptype)?"":ptype);
// parametersReserveScript is bound to the flow-script-editor below as the parameter list offered
// to the value script. labelValueKey renames the ValueKey input to match the chosen source.
WriteLiteral("\",\r\n\r\n         typeKey:\"SysSetCondition\"\r\n         ,\r\n                    parametersReserveScript: [{\r\n                        name: \"conditions\",\r\n                        type: \"ZmQueryConditionList\"\r\n                    }, {\r\n                        name: \"sorter\",\r\n                        type: \"ZmSorter\"\r\n                    }\r\n                        , {\r\n                        name: \"retMsg\",\r\n                        type: \"ZmPageData<ZmHash>\"\r\n                    }\r\n                        ,\r\n                    {\r\n                        name: \"pager\",\r\n                        type: \"ZmPager\"\r\n                    }\r\n                    ],\r\n\r\n\r\n    }\r\n\r\n            },\r\n    computed: {\r\n            labelValueKey: function () {\r\n                        var that = this;\r\n                        var valueSourceType = that.formData.ValueSourceType;\r\n                        if (valueSourceType == \"Query\") {\r\n                            return \"参");
// The new-record defaults put ParentSNO as pid, ValueSourceType as Query, Relation as Equal,
// DataType as VarChar, RNO as 1 and PageFilterType as 1. Any property left out here would not be
// reactive once the form binds to it.
WriteLiteral("数的键key\";\r\n                        }\r\n                        else if (valueSourceType == \"Session\") {\r\n                            return \"用户数据的键key\";\r\n                        }\r\n                        else if (valueSourceType == \"Script\") {\r\n                            return \"脚本变量名\";\r\n                        }\r\n                    else if (valueSourceType == \"Const\") {\r\n                        return \"变量名\";\r\n                    }\r\n                        return \"键key\";\r\n            }\r\n    },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\r\n\t\tvar that=this;\r\n\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n            if(that.edtype!=\"add\"){\r\n                that.fillData(that.billId);\r\n            }\r\n\t\t\telse{\r\n                this.formData={\r\n\t\t\"Name\": \"\",\r\n\t\t\"ParentSNO\":that.pid,\r\n\t\t\"CData\": \"\",\r\n\t\t\"OData\": \"\",\r\n\t\t\"Acv\": true,\r\n\t\t\"ValueSourceType\": \"Query\",\r\n\t\t\"");
// valueSourceTypeChanged sets ValueKey from the new source. AppKeySession copies firstAppKey, and
// Const or Script build "var" plus Name, so a Name of "Age" gives "varAge". Any other source
// clears it.
WriteLiteral("Relation\": \"Equal\",\r\n\t\t\"DataType\": \"VarChar\",\r\n\t\t\"AppNO\": \"\",\r\n\t\t\"ColSNO\": \"\",\r\n\t\t\"FieldSNO\": \"\",\r\n\t\t\"LeftBracket\": \"\",\r\n\t\t\"ValueKey\": \"\",\r\n\t\t\"RightBracket\": \"\",\r\n\t\t\"ValueString\": \"\",\r\n\t\t\"RNO\": 1,\r\n                        \"RefType\": \'\',\r\n                        \"NamePackage\": \'\',\r\n                        \"PageFilterType\":1,\r\n                        \"ReserveType\": 0,\r\n                        \"ReserveInt\": 0,\r\n                        \"ReserveString\": \'\',\r\n                        \"ReserveData\": \'\',\r\n                        \"ReserveScript\": \'\',\r\n\t\t\"Remark\": \"\"\r\n\t};\r\n\t\t\t\tthat.setCtrStatus();\r\n\t\t\t}\r\n\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n                valueSourceTypeChanged: function (valueSourceType) {\r\n                    var that = this;\r\n                if (valueSourceType == \"AppKeySession\") {\r\n                    that.formData.ValueKey = that.firstAppKey;\r\n                }\r\n                else if (valueSourceType == \"Const\" || valueSourceType == \"Script\") {\r\n   ");
// doSave writes SNO from billId and ParentSNO from pid before posting, so these two fields cannot
// be edited on the form. After the save, an edit reloads in place and an add goes back to the list
// through doCancel.
WriteLiteral("                 that.formData.ValueKey = \"var\" + that.formData.Name;\r\n                }\r\n                else { \r\n                    that.formData.ValueKey = \"\";\r\n                }\r\n            },\r\n\t\t\t doCancel:function(){\r\n\t\t\t\tvar that=this;\r\n\r\n\r\n\t\t\t\t\t\t\r\n\t\t\t\r\n            location.href=\"SetCondition.aspx\"+\'?pid=\'+that.pid+\"&ptype=\"+that.ptype;\r\n        }\r\n,\r\n         doSave:function(){\r\n\t\t\tvar that=this;\r\n           this.$refs.formData.validate(function(valid,errorRules){\r\n        if (valid) {\r\n          this.loading = true;\r\n            var data=that.formData;\r\n                data[\"SNO\"]=that.billId;\r\n\r\ndata[\"ParentSNO\"]=that.pid;\r\n\r\n                zmutil.doSave(that.typeKey,that.edtype,data, function () {\r\n\t\t\t\t\tthis.loading = false;\r\n                    if(that.edtype!=\"add\"){\r\n                        location.reload();\r\n                    }\r\n                    else\r\n                    {\r\n                        that.doCancel();\r\n                    }\r\n                 ");
// fillData replaces formData with the loaded record and takes pid from its ParentSNO when present,
// so later saves and the cancel link follow the stored parent.
WriteLiteral(@"});
			}else {
				  zmutil.validatorShowError(that,errorRules);
				  return false
				}
			  });
        }
,
		 setCtrStatus:function() {
			var that=this;
				

    //that.ColSNOChanged(that.formData.ColSNO);
    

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

  
    , ColSNOChanged: function(obj) {

        var that=this;
        if(!that.formData.ColSNO){
            return;
        }
        var curData=zmutil.getListDataByKeyValue(that.plAllConditionCols,""value"",that.formData.ColSNO);
        if(!curData)
        {
              return;
        }
        var selecttext = curData.label;//选中的文本
        var selectvalue = curData.value;//选中的value
        if (selecttext && selecttext.indexOf('(') > 0) {
            var list = selecttext.split('(');
            var text = list[1];
            if (text.indexOf(')') > 0) {

                var textlist = text.split(')');
                var colname = zmutil.stringTrim(list[0]);
                text = zmutil.stringTrim(textlist[0]);
                var datatype = zmutil.stringTrim(textlist[1]);
                that.formData.FieldSNO = colname;
                that.formData.Name= colname;
                that.formData.Remark= text;
                that.formData.DataType = datatype;

                if(that.ptype==""picklist"")
                {
                    that.formData.ValueKey=""fvalue"";
                }
                else{
                     that.formData.ValueKey=colname;
                }
                

");
// ColSNOChanged only acts on labels in the form "name (text) type". For example, "Age (user age)
// Int" gives FieldSNO and Name "Age", Remark "user age" and DataType "Int". A label without "("
// after the first character, or without a closing ")", leaves the form unchanged. ValueKey becomes
// "fvalue" for picklist parents and the column name otherwise.
WriteLiteral(@"            }

        }
    }
    

  }
});

    </script>
"); 
}); 
WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");
// Any edtype other than exactly "detail", including null, shows the save button. The bottom button
// row repeats the same test.
if(edtype!="detail"){
WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
} 
// ref="formData" is the name doSave looks up in $refs to run validation, and :rules binds the
// formRules object above.
WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n\r\n<el-form-item class=\"form-group\"    v-if=\"notSupportFieldShow\"     label=\"条件数据\"  prop=\"CData\">\r\n\r\n");
Write(Html.ElSelect("id_CData",PickListUtil.ConditionLinkType,"formData.CData",null,null));
WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"  v-if=\"notSupportFieldShow\"       label=\"左括号\"  prop=\"LeftBracket\">\r\n\r\n");
Write(Html.ElSelect("id_LeftBracket",PickListUtil.LeftBracket,"formData.LeftBracket",null,null));
WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"列字段\"  prop=\"ColSNO\">\r\n    <el-select v-model=\"formData.ColSNO\"  id=\'id_ColSNO\' class=\'zm-form-select-control \'  v-on:change=\'ColSNOChanged\'>\r\n        <el-option\r\n      v-for=\"item in plAllConditionCols\"\r\n      :key=\"item.value\"\r\n      :label=\"item.label\"\r\n      :value=\"item.value\">\r\n    </el-option>\r\n    </el-select>\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"   v-if=\"notSupportFieldShow\"      label=\"字段\"  prop=\"FieldSNO\">\r\n\r\n<el-input v-model=\"formData.FieldSNO\"  id=\"id_FieldSNO\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
BeginWriteAttribute("label", "      label=\"", 9466, "\"", 9558, 1);
WriteAttributeValue("", 9479, Lang.GetString(CultureTag,"_Name"), 9479, 79, false);
EndWriteAttribute();
WriteLiteral("  prop=\"Name\">\r\n\r\n<el-input v-model=\"formData.Name\" :disabled=\'!notSupportFieldShow\' id=\"id_Name\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"数据类型\"  prop=\"DataType\">\r\n");
Write(Html.ElSelect("id_DataType",PickListUtil.Sys_DataType,"formData.DataType",null,null));
WriteLiteral("\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"条件类型\"  prop=\"Relation\">\r\n");
Write(Html.ElSelect("id_Relation",PickListUtil.Relation,"formData.Relation",null,null));
WriteLiteral("\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"值来源类型\"  prop=\"ValueSourceType\">\r\n    ");
// The last argument names valueSourceTypeChanged, the method that resets ValueKey whenever the
// source type changes.
Write(Html.ElSelect("id_ValueSourceType", (string[,])ViewData["valueSourceType"],"formData.ValueSourceType",null,"valueSourceTypeChanged"));
// Two ValueKey items exclusive by v-if share the same prop. AppKeySession picks the key from the
// sysSettingList options, and every other source uses a text box labelled by labelValueKey.
WriteLiteral("\t\t\t\r\n</el-form-item>\r\n         <el-form-item class=\"form-group\" v-if=\"formData.ValueSourceType!=\'AppKeySession\'\" :label=\"labelValueKey\" prop=\"ValueKey\">\r\n                    <el-input v-model=\"formData.ValueKey\" id=\"id_ValueKey\" type=\"text\" class=\"zm-form-input-control\"/>\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" v-if=\"formData.ValueSourceType==\'AppKeySession\'\" label=\"角色终端\" prop=\"ValueKey\">\r\n            ");
Write(Html.ElSelect("id_select_ValueKey",(string[,])ViewData["sysSettingList"],"formData.ValueKey",null,null));
// The Const and Script inputs use v-if, while NamePackage uses v-show, so it stays in the DOM
// while hidden. PageFilterType uses a numeric yes/no select whose new-record default is 1.
WriteLiteral("\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"formData.ValueSourceType==\'Const\'\" label=\"固定值\" prop=\"ValueString\">\r\n            <el-input v-model=\"formData.ValueString\"  id=\"id_ValueString\" type=\"text\" class=\"zm-form-input-control\"/>\r\n        </el-form-item>\r\n\r\n     \r\n        <el-form-item class=\"form-group\" v-if=\"formData.ValueSourceType==\'Script\'\" label=\"公式脚本\" prop=\"ReserveScript\">\r\n            <template slot=\"label\">\r\n                <span>\r\n                    公式脚本\r\n                    <el-tooltip class=\"item\" effect=\"dark\" placement=\"right\">\r\n                        <i class=\"el-icon-question\"></i>\r\n                        <div slot=\"content\">\r\n                            <p>在公式脚本中，将脚本变量名{{formData.ValueKey}}声明名赋值，后续将会使用该变量名</p>\r\n                        </div>\r\n                    </el-tooltip>\r\n                </span>\r\n            </template>\r\n            <flow-script-editor sname=\"取值脚本\" id=\'id_ReserveScript\' v-bind:parameters=\"parametersReserveScript\" v-model=\"formData.ReserveScript\" v-bind:typekey=\"typeKey\" subkey=\"ReserveScript\" class=\'script-edit zm-form-script-control \'></flow-script-editor>\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-show=\"formData.ValueSourceType==\'Script\'\" label=\"命名空间/包名\" prop=\"NamePackage\">\r\n            <name-package-editor id=\'id_NamePackage\' v-model=\"formData.NamePackage\" field=\"fieldNamePackage\"></name-package-editor>\r\n        </el-form-item>\r\n\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"RefType\" prop=\"RefType\">\r\n            <el-input v-model=\"formData.RefType\" id=\"id_RefType\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ReserveType\" prop=\"ReserveType\">\r\n            <el-input v-model=\"formData.ReserveType\" id=\"id_ReserveType\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ReserveInt\" prop=\"ReserveInt\">\r\n            <el-input v-model=\"formData.ReserveInt\" id=\"id_ReserveInt\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ReserveString\" prop=\"ReserveString\">\r\n            <el-input v-model=\"formData.ReserveString\" id=\"id_ReserveString\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ReserveData\" prop=\"ReserveData\">\r\n            <el-input v-model=\"formData.ReserveData\" id=\"id_ReserveData\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n\r\n\r\n\r\n        <el-form-item class=\"form-group\" label=\"仅过滤\" prop=\"PageFilterType\">\r\n            <template slot=\"label\">\r\n                <span>\r\n                    仅过滤\r\n                    <el-tooltip class=\"item\" effect=\"dark\" placement=\"right\">\r\n                        <i class=\"el-icon-question\"></i>\r\n                        <div slot=\"content\">\r\n                            <p>在表单和报表页面中，如果不是仅过滤，将会在页面上出现该字段，并对该字段做关联处理</p>\r\n                        </div>\r\n                    </el-tooltip>\r\n                </span>\r\n            </template>\r\n            ");
Write(Html.ElNumSelect("id_PageFilterType",PickListUtil.Sys_YesNo,"formData.PageFilterType",null,null));
WriteLiteral("\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\"    v-if=\"notSupportFieldShow\"     label=\"附加数据\"  prop=\"OData\">\r\n\r\n<el-input v-model=\"formData.OData\"  id=\"id_OData\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"   v-if=\"notSupportFieldShow\"      label=\"右括号\"  prop=\"RightBracket\">\r\n\r\n");
Write(Html.ElSelect("id_RightBracket",PickListUtil.RightBracket,"formData.RightBracket",null,null));
WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
BeginWriteAttribute("label", "      label=\"", 14733, "\"", 14824, 1);
WriteAttributeValue("", 14746, Lang.GetString(CultureTag,"_RNO"), 14746, 78, false);
EndWriteAttribute();
WriteLiteral("  prop=\"RNO\">\r\n\r\n<el-input v-model=\"formData.RNO\"  id=\"id_RNO\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"    v-if=\"notSupportFieldShow\"");
BeginWriteAttribute("label", "    label=\"", 15015, "\"", 15104, 1);
WriteAttributeValue("", 15026, Lang.GetString(CultureTag,"_ACV"), 15026, 78, false);
EndWriteAttribute();
WriteLiteral("  prop=\"Acv\">\r\n\r\n");
// Acv is bound through a numeric select although the new-record default sets it to the boolean
// true.
Write(Html.ElNumSelect("id_Acv",PickListUtil.Sys_Bool,"formData.Acv",null,null));
WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
BeginWriteAttribute("label", "      label=\"", 15246, "\"", 15340, 1);
WriteAttributeValue("", 15259, Lang.GetString(CultureTag,"_Remark"), 15259, 81, false);
EndWriteAttribute();
WriteLiteral("  prop=\"Remark\">\r\n\r\n<el-input v-model=\"formData.Remark\"  id=\"id_Remark\" type=\"textarea\" :rows=\"5\"  class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item>\r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n");
// The save and cancel pair is rendered again below the form under the same detail check as the top
// row.
if(edtype!="detail"){
WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
} 
WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n");
}
}}
