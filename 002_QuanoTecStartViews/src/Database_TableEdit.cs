/*
 * Renders the edit page for one table entity definition as HTML plus an embedded Vue component
 * script built on Element UI. ExecuteAsync reads the edit mode and record id from ViewData, sets
 * the title, menu key and layout, then registers a "Scripts" section holding the component's form
 * state, validation rules and actions, each of which talks to the server under the type key
 * "SysSetTable". The body then writes toolbars whose buttons depend on the edit mode, and a form
 * bound to the formData object the script creates. ViewData strings reach the script through
 * JavaScriptEncoder, and dropdown options come from Html helper calls; the form's ref "formData"
 * must match the this.$refs.formData lookup in doSave, or saving cannot validate.
 */
using System.Text.Encodings.Web;
using System.Threading.Tasks;
using QuanoTec.Sys;
using QuanoTec.Util;

namespace QuanoTec.StartViews
{
	///<summary>
	///Database/TableEdit.cshtml
	///</summary>
	public class Database_TableEdit : RazorViewBase<object>
	{

        /// <summary>
        /// Writes the page in order: the Scripts section is handed to DefineSection as a callback
        /// rather than written in place, and everything after it is direct body output.
        /// </summary>
        public override async Task ExecuteAsync()
        {

// edtype may be null, and the two sides read null differently: the script turns it into "add",
// while the server-side checks only compare against "detail" and "add". For example, a null edtype
// gives edtype:"add" in the script and also renders Save and the reference buttons, since null !=
// "add".
string edtype = ViewData["edtype"] as string;
string id = ViewData["id"] as string;


            // The title comes from the helper, given the edit mode and the entity label "表".
            ViewData["Title"] = Html.MakeTitleByEditType(edtype, "表");
            ViewData["MenuKey"] = "Table";
            Layout = "../Shared/_Manage.cshtml";
            // CultureTag selects the language for every Lang.GetString label and validation
            // message below.
            string CultureTag = (ViewData["CultureTag"] as string);
            string DefaultAppNo = ViewData["DefaultAppNo"] as string;
            // Null becomes "" here, so the add-mode default at the AppNO line encodes a string
            // rather than null, and a new record starts with an empty AppNO.
            if(string.IsNullOrEmpty(DefaultAppNo)){
                DefaultAppNo="";
            }
            string DefaultCategoryNo = ViewData["DefaultCategoryNo"] as string;
            if(string.IsNullOrEmpty(DefaultCategoryNo)){
                DefaultCategoryNo="";
            }

WriteLiteral("\r\n");
// The lambda writes only the script block. Its content is the concatenation of the following
// WriteLiteral and Write calls, so any JavaScript edit must keep the joined text valid across
// those call boundaries.
DefineSection("Scripts", async () => {

WriteLiteral("\r\n\r\n\r\n    ");
// The shared package script is written before the component definition, which wraps its options in
// PackageCommon(...) and passes them to ManageVue.
PartialView(new Shared_PackageCommonScript());

WriteLiteral("\r\n\r\n\r\n\t\t<style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n\r\nManageVue(PackageCommon({\r\n  data() {\r\n    return {\r\n\t\t\tfirstDbSno:'");
// firstDbSno takes the first key of the same PlAllDatabases array that feeds the database
// dropdown, so a new record defaults to the first listed database. The key is written as-is
// between single quotes.
Write(Html.GetSelectFirstKey((string[,])ViewData["PlAllDatabases"]));
WriteLiteral("',\r\n\t\t\t edtype:\"");
// A null or empty mode becomes "add"; otherwise it is JavaScript-encoded into the double-quoted
// string, so "update" yields edtype:"update".
Write(string.IsNullOrEmpty(edtype) ? "add" : JavaScriptEncoder.Default.Encode(edtype));
WriteLiteral("\",\r\n         billId:\"");
// billId stays "" in add mode. It becomes SNO on save and the id in every server call and
// navigation URL.
Write(string.IsNullOrEmpty(id) ? "" : JavaScriptEncoder.Default.Encode(id));
// formRules is keyed by the form items' prop names. Name is required, must pass
// zmutil.keyStrUpperFirstValidator and is capped at 50 characters; Alias is required and capped at
// 25, PyName at 25 and Remark at 250. Each message starts with the localized field label.
WriteLiteral("\",\r\n         preId:\"id_\",\r\n\t\t formData:{},\r\n\r\n\r\n\r\nformRules:{\r\n\t\t\t\t\tName:[{ required: true, trigger: 'blur', message:'");
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"));
WriteLiteral(" 不能为空' },\r\n{ trigger: 'blur', validator:zmutil.keyStrUpperFirstValidator},\r\n{ trigger: 'blur', max:50, message:'");
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"));
WriteLiteral(" 长度不能大于50' }],\r\n                        Alias: [{ required: true, trigger: 'blur', max: 25, message: '");
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Alias"));
WriteLiteral(" 长度不能大于25' }],\r\n\t\t\t\t\tPyName:[{ trigger: 'blur', max:25, message:'物理名称 长度不能大于25' }],\r\n\t\t\t\t\tRemark:[{ trigger: 'blur', max:250, message:'");
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Remark"));
// mounted chooses the initial data. In any mode but "add", fillData(billId) replaces formData with
// the server record; in add mode, defaults pass through setPackageDataCommon, and setCtrStatus
// runs afterwards.
WriteLiteral(" 长度不能大于250' }]},\r\n\r\n         typeKey:\"SysSetTable\"\r\n\r\n\r\n\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\r\n\t\tvar that=this;\r\n\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n            if(that.edtype!=\"add\"){\r\n                that.fillData(that.billId);\r\n            }\r\n\t\t\telse{\r\n                this.formData = that.setPackageDataCommon({\r\n                    Acv: true,\r\n                    Alias: \"\",\r\n                    AppNO: \"");
// The default business terminal comes from ViewData, normalized to "" above and encoded for the
// double-quoted string.
Write(JavaScriptEncoder.Default.Encode(DefaultAppNo));
WriteLiteral("\",\r\n                    Category: \"");
Write(JavaScriptEncoder.Default.Encode(DefaultCategoryNo));
// The remaining defaults are fixed: DbSNO is firstDbSno, EntityType is "Table", the three
// custom-view flags are false, the script and package text fields are empty, and SqlModeType and
// RNO are 0.
WriteLiteral("\",\r\n                    DbSNO: that.firstDbSno,\r\n                    EntityType: \"Table\",\r\n                        \"CommonNamePackage\": '',\r\n                        \"OrderInfo\": '',\r\n                        \"PreScript\": '',\r\n                        \"LastScript\": '',\r\n                        \"ReserveScript\": '',\r\n                        \"NativeScript\": '',\r\n                        \"ServiceNativeScript\": '',\r\n                        \"IserviceNativeScript\": '',\r\n                        \"IserviceSyncScript\": '',\r\n                        \"IserviceNamePackage\": '',\r\n                        \"EntityNamePackage\": '',\r\n                        \"SqlModeType\": 0,\r\n                    Name: \"\",\r\n                    PyName: \"\",\r\n                    RNO: 0,\r\n                    Remark: \"\",\r\n                    CustomName: \"\",\r\n                    IsCustomTypeUpdate:false,\r\n                    IsCustomTypeInsert:false,\r\n                    IsCustomTypeDelete:false,\r\n                    });\r\n\t\t\t\tthat.setCtrStatus();\r\n\t\t\t}\r\n\t\t\t");
// nameDisabled is true in every mode but "add", which locks Name after creation; renaming goes
// through doReName instead. tableEntityTypeChanged sets IsCustomTypeInsert true only when the new
// type is "CustomView" and false for any other choice, so switching away clears it.
WriteLiteral("\t\t\t}\r\n\t\t\t\t\t\t,\r\n    computed: {\r\n        nameDisabled: function () {\r\n            var that = this;\r\n            return that.edtype != 'add';\r\n        }\r\n    },\r\n\r\n\r\n\r\n\t\tmethods: {\r\n                doReName: function (e) {\r\n                    var that = this;\r\n                    location.href = \"ReName.aspx?edtype=SysSetTable&id=\" + that.billId;\r\n                },\r\n            tableEntityTypeChanged: function(val) { \r\n            \tvar that=this;\r\n                if (val == \"CustomView\") {\r\n                    that.formData.IsCustomTypeInsert = true;\r\n                }\r\n                else {\r\n                that.formData.IsCustomTypeInsert = false;\r\n                }\r\n            \r\n            },\r\n\r\n\t\t\t doCancel:function(){\r\n\t\t\t\tvar that=this;\r\n                    window.history.back();\r\n            // location.href=\"Table.aspx\";\r\n        },\r\n                doDbManageData: function () {\r\n                    var that = this;\r\n                    location.href = \"DbManageData.aspx?edtype=entity&idname=\" + th");
// doQueryReference only shows the server's msgContent. doAddPickList first runs the same reference
// query, so the confirmation can list existing dictionaries as "alias--name".
WriteLiteral("at.billId + \"&dbsno=\" + that.formData.DbSNO;\r\n                },\r\n            doQueryReference: function () {\r\n                    var that = this;\r\n                    zmutil.getJson(that.typeKey, \"doQueryReference\", { id: that.billId }, function (resObj) {\r\n                        console.log(resObj);\r\n                        alert(resObj.msgContent);\r\n                });\r\n            },\r\n                doAddPickList: function () {\r\n                    var that = this;\r\n                    zmutil.getJson(that.typeKey, \"doQueryReference\", { id: that.billId }, function (resObj) {\r\n                        console.log(resObj);\r\n                        var msg = \"将为该表单添加动态字典，是否确定继续?\";\r\n                        var picklists = resObj.picklists;\r\n                        if (picklists && picklists.length > 0) {\r\n                            var list = [];\r\n                            for (var pick of picklists) {\r\n                                list.push(pick.alias + \"--\" + pick.name);\r\n                            ");
// With two existing dictionaries, the prompt reads "该表单已经存在2个动态字典…". Only after confirmation does
// addPickListByTable run, and the page opens PickListEdit for the returned id only when msgContent
// is non-empty.
WriteLiteral("}\r\n                            msg = \"该表单已经存在\" + list.length + \"个动态字典，分别为：\" + list.join(\",\") + \",是否确定继续添加?\";\r\n                        }\r\n                        that.$confirm(msg, '提示', {\r\n                            confirmButtonText: '确定',\r\n                            cancelButtonText: '取消',\r\n                            type: 'warning'\r\n                        }).then(() => {\r\n                            console.log(\"确定了\");\r\n                            zmutil.getJson(that.typeKey, \"addPickListByTable\", { id: that.billId }, function (addObj) {\r\n                                console.log(addObj);\r\n                                if (addObj.msgContent) {\r\n                                    location.href = \"PickListEdit.aspx?edtype=update&id=\" + addObj.msgContent;\r\n                                }\r\n                            });\r\n                        });\r\n                    });\r\n                },\r\n                doSyncPackage: function () {\r\n                    var that = this;\r\n                    zm");
// doSyncPackage builds up to three lists from one reference query: forms, dictionaries and menus.
// Each entry adds the package text to "alias--name", and each list contributes a message only when
// it is non-empty.
WriteLiteral("util.getJson(that.typeKey, \"doQueryReference\", { id: that.billId }, function (resObj) {\r\n                        console.log(resObj);\r\n                        var forms = resObj.forms;\r\n                        var formsMsg = \"\";\r\n                        if (forms && forms.length > 0) {\r\n                            var list = [];\r\n                            for (var pick of forms) {\r\n                                list.push(pick.alias + \"--\" + pick.name + \"  \" + pick.packageNoText);\r\n                            }\r\n                            formsMsg = \"存在使用的表单，分别为：\" + list.join(\",\") + \"\";\r\n                        }\r\n                        var picklists = resObj.picklists;\r\n                        var picklistsMsg = \"\";\r\n                        if (picklists && picklists.length > 0) {\r\n                            var list = [];\r\n                            for (var pick of picklists) {\r\n                                list.push(pick.alias + \"--\" + pick.name + \"  \" + pick.packageNoText);\r\n                   ");
WriteLiteral("         }\r\n                            picklistsMsg = \"存在使用的字典，分别为：\" + list.join(\",\") + \"\";\r\n                        }\r\n                        var menulists = resObj.menulists;\r\n                        var menulistsMsg = \"\";\r\n                        if (menulists && menulists.length > 0) {\r\n                            var list = [];\r\n                            for (var pick of menulists) {\r\n                                list.push(pick.alias + \"--\" + pick.name + \"  \" + pick.packageNoText);\r\n                            }\r\n                            menulistsMsg = \"存在使用的菜单，分别为：\" + list.join(\",\") + \"\";\r\n                        }\r\n                        if (formsMsg || picklistsMsg || menulistsMsg) {\r\n\r\n                            var msg = \"存在以下使用项：\" + formsMsg + \" \" + picklistsMsg + \" \" + menulistsMsg + \"，点击确定将会把上述使用项的功能模板修改为当前功能模板，是否继续?\";\r\n\r\n                            that.$confirm(msg, '提示', {\r\n                                confirmButtonText: '确定',\r\n                                cancelButtonText: '");
// The sync call sends formData.PackageNo with the id and runs only after confirmation. When all
// three lists are empty, a notice is shown and nothing is sent. doSave validates through the form
// ref, then writes billId into formData.SNO on the bound object itself before posting.
WriteLiteral("取消',\r\n                                type: 'warning'\r\n                            }).then(() => {\r\n                                console.log(\"确定了\");\r\n                                zmutil.getJson(that.typeKey, \"doSyncPackageNO\", { id: that.billId, packageNo: that.formData.PackageNo }, function (addObj) {\r\n                                    console.log(addObj);\r\n                                    that.$message(addObj.msgContent);\r\n                                });\r\n                            });\r\n                        }\r\n                        else {\r\n                            that.$message(\"不存在相关的表单、字典或者菜单信息，无需处理！\");\r\n                        }\r\n                    });\r\n                }\r\n,\r\n         doSave:function(){\r\n\t\t\tvar that=this;\r\n           this.$refs.formData.validate(function(valid,errorRules){\r\n        if (valid) {\r\n          this.loading = true;\r\n            var data=that.formData;\r\n                data[\"SNO\"]=that.billId;\r\n\r\n\r\n                zmutil.doSave(that.typeKey,that.edtype,d");
// After a save, edit modes reload the page, while add mode returns to the referring page.
// setCtrStatus has an empty body but is called after both load paths. onAliasBlur generates Name
// from Alias only when Alias is set and Name is empty, so it never overwrites a name. fillData
// swaps in the server object wholesale.
WriteLiteral("ata, function () {\r\n\t\t\t\t\tthis.loading = false;\r\n                    if(that.edtype!=\"add\"){\r\n                        location.reload();\r\n                           \r\n                    }\r\n                    else\r\n                    {\r\n                        //后退并刷新页面\r\n                        window.location.href = document.referrer;\r\n                    }\r\n                 });\r\n\t\t\t}else {\r\n\t\t\t\t  zmutil.validatorShowError(that,errorRules);\r\n\t\t\t\t  return false\r\n\t\t\t\t}\r\n\t\t\t  });\r\n        }\r\n,\r\n\t\t setCtrStatus:function() {\r\n\t\t\tvar that=this;\r\n\t\t\t\t\r\n\r\n\t\t}\r\n                , onAliasBlur:function(e){\r\n                    var that = this;\r\n                    if (that.formData.Alias && (!that.formData.Name)){\r\n\r\n                        zmutil.textToCode(that.formData.Alias, { }, function (retObj) {\r\n                            that.formData.Name = retObj.Name;\r\n                        });\r\n                    }\r\n                }\r\n,\r\n         fillData:function(billId) {\r\n\t\t\tvar that=this;\r\n            zmutil.fillD");
WriteLiteral("ata(that.typeKey,billId, function (obj) {\r\n\t\t\t\tthat.formData=obj;\r\n\r\n\r\n\r\n\t\t\t\tthat.setCtrStatus();\r\n            });\r\n        }\r\n\r\n  }\r\n        }));\r\n\r\n    </script>\r\n");

});

// The top toolbar holds the actions that depend on the mode.
WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");
// Save is omitted only in "detail" mode; every other value, including null, shows it.
if(edtype!="detail"){

WriteLiteral("                <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                    保存\r\n                </el-button>\r\n");
}

WriteLiteral("\r\n");
// These actions all send billId to the server, so they are rendered only outside "add" mode.
if(edtype!="add"){

WriteLiteral("                <el-button  class=\"btn  do-save\" v-on:click=\"doQueryReference\">\r\n                    引用查询\r\n                </el-button>\r\n                <el-button class=\"btn  do-save\" v-on:click=\"doAddPickList\">\r\n                    添加字典\r\n                </el-button>\r\n                <el-button class=\"btn  do-save\" v-on:click=\"doSyncPackage\">\r\n                    同步功能模板\r\n                </el-button>\r\n");
// The data management button also needs a debug environment. The closing "}}" below ends both this
// check and the enclosing non-add branch.
if(QuanoTec.Sys.Global.AppEnvironment.IsDebug){

WriteLiteral("                    <el-button class=\"btn\" v-on:click=\"doDbManageData\">\r\n                        表数据管理\r\n                    </el-button>\r\n");
}}

// The el-form ref and :rules names must match doSave and formRules in the script. The Alias input
// calls onAliasBlur on blur and on Enter.
WriteLiteral("\r\n\r\n\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n        <el-form-item class=\"form-group\" label=\"表显示名\" prop=\"Alias\">\r\n            <el-input v-model=\"formData.Alias\" id=\"id_Alias\" type=\"text\" v-on:blur=\"onAliasBlur\" v-on:keydown.enter.native=\"onAliasBlur\" class=\"zm-form-input-control zm-form-input-control-width\" placeholder=\"中文标题/中文名称\" />\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\"");
// The Name item's label attribute is written through the attribute writer from the localized
// "_Name" text, although the label slot below replaces what is shown.
BeginWriteAttribute("label", "      label=\"", 12437, "\"", 12529, 1);
WriteAttributeValue("", 12450, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"), 12450, 79, false);
EndWriteAttribute();
// The rename button appears only while nameDisabled is true, that is, for records that already
// exist.
WriteLiteral("  prop=\"Name\">\r\n            <template slot=\"label\">\r\n                <span>\r\n                    标识名称\r\n                    <el-tooltip class=\"item\" effect=\"dark\" placement=\"right\">\r\n                        <i class=\"el-icon-question\"></i>\r\n                        <div slot=\"content\">\r\n                            <p>标识名称为数据库表的实体名称，大写字母开头的驼峰命名</p>\r\n                            <p>驼峰中间的大写字母对应数据名称的下划线加小写字母</p>\r\n                            <p>如学生表此处填写StudentTable对应数据库表名称student_table</p>\r\n                            <p>人员表此处填写Person对应数据库表名称person</p>\r\n                            <p>销售单表此处填写XiaoShouDan对应数据库表名称xiao_shou_dan</p>\r\n                        </div>\r\n                    </el-tooltip>\r\n                </span>\r\n            </template>\r\n            <el-input :disabled=\"nameDisabled\" v-model=\"formData.Name\" id=\"id_Name\" type=\"text\" class=\"zm-form-input-control zm-form-input-control-width\" placeholder=\"英文名称/代码名称\">\r\n                <el-button v-if=\"nameDisabled\" slot=\"append\" class=\"btn btn-info form-in-btn\" v-on:click=\"doReName\">改名</el-button>\r\n            </el-input>\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"");
BeginWriteAttribute("label", "      label=\"", 13665, "\"", 13761, 1);
WriteAttributeValue("", 13678, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Database"), 13678, 83, false);
EndWriteAttribute();
WriteLiteral("  prop=\"DbSNO\">\r\n\r\n");
// Database options come from the same array that set firstDbSno, so a new record's default matches
// the first option.
Write(Html.ElSelect("id_DbSNO", (string[,])ViewData["PlAllDatabases"], "formData.DbSNO", null, null, false, ""));
// The physical-name item renders only when notSupportFieldShow is truthy on the component.
WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"    v-if=\"notSupportFieldShow\"       label=\"物理名称\"  prop=\"PyName\">\r\n\r\n<el-input v-model=\"formData.PyName\"  id=\"id_PyName\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"类型\"  prop=\"EntityType\">\r\n\r\n");
// Changing the type calls tableEntityTypeChanged, which keeps IsCustomTypeInsert in step with the
// "CustomView" choice.
Write(Html.ElSelect("id_EntityType", QuanoTec.Util.PickListUtil.EntityTableType, "formData.EntityType", null, "tableEntityTypeChanged", false, ""));
// The source-table name is needed for both "View" and "CustomView", so the item shows for either.
WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"    v-if=\"formData.EntityType=='View'||formData.EntityType=='CustomView'\"       label=\"原始表名称\"  prop=\"CustomName\">\r\n<el-input v-model=\"formData.CustomName\"  id=\"id_CustomName\" type=\"text\" class=\"zm-form-input-control\"/>\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"    v-if=\"formData.EntityType=='CustomView'\"  label=\"自定义表创建\"  prop=\"IsCustomTypeInsert\">\r\n\r\n");
// This select is rendered disabled, so its value changes only through tableEntityTypeChanged or
// the loaded record.
Write(Html.ElNumSelect("id_IsCustomTypeInsert", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.IsCustomTypeInsert", null, null, " disabled='true' "));
WriteLiteral("\r\n\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"    v-if=\"notSupportFieldShow&&formData.EntityType=='CustomView'\"  label=\"自定义表修改\"  prop=\"IsCustomTypeUpdate\">\r\n\r\n");
// The update and delete flags show only for "CustomView", and only when notSupportFieldShow is
// also truthy.
Write(Html.ElNumSelect("id_IsCustomTypeUpdate", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.IsCustomTypeUpdate", null, null, ""));
WriteLiteral("\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"    v-if=\"notSupportFieldShow&&formData.EntityType=='CustomView'\"  label=\"自定义表删除\"  prop=\"IsCustomTypeDelete\">\r\n\r\n");
Write(Html.ElNumSelect("id_IsCustomTypeDelete", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.IsCustomTypeDelete", null, null, ""));
WriteLiteral("\r\n\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"      label=\"角色终端\"  prop=\"AppNO\">\r\n\r\n            ");
// AppNO options come from a single ViewData string rather than a key array, and the select is
// disabled whenever isRelease is truthy.
Write(Html.ElSelect("id_AppNO", (string)ViewData["SysSettingKeyValueStr"], "formData.AppNO", null, null, " :disabled='isRelease' "));
WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"业务类别\"  prop=\"Category\">\r\n\r\n            ");
// Category follows the same pattern as AppNO: options from a ViewData string, disabled under
// isRelease.
Write(Html.ElSelect("id_Category", (string)ViewData["CategoryStringList"], "formData.Category", null, null, " :disabled='isRelease' "));
WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n        <el-form-item class=\"form-group\"  label=\"默认排序\" prop=\"OrderInfo\">\r\n\r\n            <el-input v-model=\"formData.OrderInfo\" id=\"id_OrderInfo\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\"    v-if=\"notSupportFieldShow\"");
BeginWriteAttribute("label", "       label=\"", 16158, "\"", 16250, 1);
WriteAttributeValue("", 16172, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_ACV"), 16172, 78, false);
EndWriteAttribute();
WriteLiteral("  prop=\"Acv\">\r\n\r\n");
// Acv uses the shared boolean pick list and binds to formData.Acv, which defaults to true for new
// records.
Write(Html.ElNumSelect("id_Acv", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.Acv", null, null, ""));
WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n        ");
// The shared package fields sit inside this el-form, so they bind to the same formData and are
// saved with it.
PartialView(new Shared_PackageCommon());
WriteLiteral("\r\n<el-form-item class=\"form-group\"");
BeginWriteAttribute("label", "      label=\"", 16464, "\"", 16558, 1);
WriteAttributeValue("", 16477, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Remark"), 16477, 81, false);
EndWriteAttribute();
WriteLiteral("  prop=\"Remark\">\r\n\r\n<el-input v-model=\"formData.Remark\"  id=\"id_Remark\" type=\"textarea\" :rows=\"5\"  class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item>\r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n");
// The bottom toolbar repeats only Save, with the same "detail" check, and Cancel; the reference
// actions appear only at the top.
if(edtype!="detail"){

WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
}

WriteLiteral("\r\n\r\n      \r\n\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n");
        }

    }
}
