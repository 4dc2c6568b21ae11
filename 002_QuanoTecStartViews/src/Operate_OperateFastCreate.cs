/*
 * Renders the page for quickly creating, editing or viewing one button operation record.
 * ExecuteAsync reads its settings from ViewData, sets the title, menu key and layout, and defines
 * a "Scripts" section. That section embeds the JavaScript-encoded settings into the data() of a
 * ManageVue component, then writes the Element form and its button rows. In the browser, mounted
 * either loads the existing record or builds default formData. doSave posts formData to
 * "fastCreate" on typeKey SysOperate, and doCancel goes back to Operate.aspx. formData and
 * tableCols are the shared client state that the form controls bind to.
 */
using System;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Text.Encodings.Web;
using QuanoTec.Toolkit;

namespace QuanoTec.StartViews
{
        /// <summary>
        /// The view's model is typed object and never read; every input arrives through ViewData
        /// keys set by the caller.
        /// </summary>
        public class Operate_OperateFastCreate : RazorViewBase<object>
    {
        /// <summary>
        /// Output order matters: the section callback, the top buttons, the form and the bottom
        /// buttons are written in sequence, and the markup refers to Vue members declared inside
        /// the section script.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // edtype picks the mode. An empty value becomes "add" in the script, and "detail"
            // hides both save buttons.
            string edtype=ViewData["edtype"] as string;
				// id becomes the client billId, which doSave copies into SNO, so it stays empty
				// when adding.
				string id=ViewData["id"] as string;
            // pid becomes the ParentSNO of new records and is passed back in the cancel URL.
            string pid = ViewData["pid"] as string; 

            // ptype selects which operate page types are offered. An empty value is written as
            // "free".
            string ptype = ViewData["ptype"] as string; 
            string ttype=ViewData["ttype"] as string; 
            // This is an unboxing cast, so ViewData["SupportFun"] must hold a boxed int. A null
            // value throws NullReferenceException and any other type throws InvalidCastException.
            int SupportFun = (int)ViewData["SupportFun"]; 
            string TableSno=ViewData["TableSno"] as string; 
            // parentPackageNo is compared with the chosen PackageNo to decide whether the inFunPkg
            // select is disabled.
            string parentPackageNo=ViewData["ParentPackageNo"] as string; 
            // The title text comes from the helper, combined with the edit type.
            ViewData["Title"] = Html.MakeTitleByEditType(edtype,"按钮操作");
            ViewData["MenuKey"] = "Operate";
            // CultureTag picks the language for the localized Name, RNO and ACV texts written
            // further down.
            Layout = "../Shared/_Manage.cshtml"; string  CultureTag = ViewData["CultureTag"] as string; 
            
WriteLiteral("\r\n");



            // Besides the fields and flow below, the script handles columns. tableChangedFetchData
            // posts TableSNO to SysSetColumn "getDataList" and stores cobj.data in tableCols. When
            // called with isChanged true and a ColumnSno already set, it replaces ColumnSno with
            // the first INT or VARCHAR column and refreshes the names from it. On load (isChanged
            // false) it only fills tableCols. findColumnByValue returns the tableCols entry whose
            // value matches, or null.
            base.DefineSection("Scripts", async() => {

WriteLiteral("\r\n\r\n\t\t<style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javas" +
"cript\">\r\nvar ptype = \"");

 // Each ViewData string is passed through JavaScriptEncoder before it lands inside a double-quoted
 // JS literal, so quotes or backslashes in the value cannot end the literal early.
 Write(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(ptype) ? "free" : ptype));

WriteLiteral("\";\r\nvar OperatePageTypes = ");

                   // Html.Raw writes the value/label list unencoded as a JS array expression. The
                   // filter below reads item.value, and the page type select shows item.label.
                   Write(Html.Raw(Html.GetDataValueLabelList(QuanoTec.Util.PickListUtil.OperatePageType)));

// The filter keeps one entry per ptype: "free" keeps FreePage, "report" keeps Report and "form"
// keeps List. For example, ptype "report" leaves only the Report item. Any other ptype leaves the
// list empty, even though the add defaults still set OperatePageType to "List".
WriteLiteral(";\r\n\r\nvar OperatePageTypeList = [];\r\nOperatePageTypes.forEach(function(item, index) " +
"{ \r\n    if (item.value == \"FreePage\") {\r\n        if (ptype == \"free\") {\r\n          " +
"  OperatePageTypeList.push(item);\r\n        }\r\n    }\r\n    else if (item.value" +
" == \"Report\") {\r\n        if (ptype == \"report\") {\r\n            OperatePageType" +
"List.push(item);\r\n        }\r\n    }\r\n            else if (item.value == \"List\"" +
") {\r\n                if (ptype == \"form\") {\r\n                    OperatePageTy" +
"peList.push(item);\r\n                }\r\n            }\r\n\r\n});\r\nManageVue({\r\n  d" +
"ata() {\r\n    return {\r\n\t\t\tOperatePageTypeList:OperatePageTypeList,\r\n\t\t\t edtype" +
":\"");

 // mounted compares this value with "add" to choose between loading the record and building
 // defaults.
 Write(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(edtype) ? "add" : edtype));

WriteLiteral("\",\r\n                    ttype: \"");

                       Write(JavaScriptEncoder.Default.Encode(ttype ?? ""));

WriteLiteral("\",\r\n         billId:\"");

            Write(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(id) ? "" : id));

WriteLiteral("\",\r\n                    addTableSno: \"");

                             // TableSno preselects the table for a new record. setCtrStatus then
                             // loads that table's columns without overwriting ColumnSno.
                             Write(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(TableSno) ? "" : TableSno));

WriteLiteral("\",\r\n                    parentPackageNo: \"");

                                Write(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(parentPackageNo) ? "" : parentPackageNo));

WriteLiteral("\",\r\n                    addSupportFun: ");

                               // SupportFun is written as a bare number literal, not a quoted
                               // string, so addSupportFun is numeric in the script.
                               Write(SupportFun);

// tableCols starts empty and is filled by the column fetch. formData starts empty until mounted
// assigns it.
WriteLiteral(" ,\r\n         preId:\"id_\",\r\n                    tableCols: [],\r\n\t\t formData" +
":{},\r\n\r\nformRules:{\r\n\t\t\t\t\tName:[{ required: true, trigger: \'blur\', message:\'");

                                             Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"));

// The Name rules run on blur: required, a key-format validator, and at most 50 characters. Each
// message starts with the localized field label.
WriteLiteral(" 不能为空\' },\r\n{ trigger: \'blur\', validator:zmutil.keyStrValidator},\r\n{ trigger: \'blur" +
"\', max:50, message:\'");

                                        Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"));

// DisplayName, BeforeChangeStatus and AfterChangeStatus are required with at most 25 characters.
// The reverse names are optional with at most 25, and RNO must pass the integer validator.
WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tDisplayName:[{required: true, trigger: \'blur\', max:25, " +
"message:\'显示名称 长度不能大于25\' }],\r\n\t\t\t\t\tBeforeChangeStatus:[{required: true, tr" +
"igger: \'blur\', max:25, message:\'属性2名称 长度不能大于25\' }],\r\n\t\t\t\t\tAfterChangeStat" +
"us:[{required: true, trigger: \'blur\', max:25, message:\'属性2值 长度不能大于25\' }],\r\n\t\t" +
"\t\t\tReverseName:[{ trigger: \'blur\', max:25, message:\'反向代码名称 长度不能大于25\' }],\r\n\t\t" +
"\t\t\tReverseDisplayName:[{ trigger: \'blur\', max:25, message:\'反向显示名 长度不能大于25\' }]" +
",\r\n\t\t\t\t\tRNO:[{ trigger: \'blur\', validator:zmutil.intValidator}]\r\n                }," +
"\r\n pid :\"");

     Write(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(pid) ? "" : pid));

// For non-add modes, mounted calls fillData. It loads the record by typeKey and billId, replaces
// formData, takes pid from ParentSNO when present, and calls setCtrStatus. For add it builds
// defaults: OperatePageType and TargetType come from ptype (free gives FreePage, report gives
// Report, anything else gives List and Form). Other defaults are BeforeChangeStatus "0",
// AfterChangeStatus "1", RNO 1 and inFunPkg 1. doSave first validates the form rules. It then
// writes SNO and ParentSNO onto formData itself and runs checkSaveData (Name present, key-shaped
// and not a reserved word; DisplayName present and made of Chinese letters, letters or digits).
// Finally it posts to "fastCreate". msgStatus "ok" alerts and navigates back; any other status
// alerts msgContent.
WriteLiteral("\",\r\n ptype :ptype,\r\n\r\n         typeKey:\"SysOperate\"\r\n\r\n\r\n\r\n    }\r\n\r\n  }" +
",\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\r\n\t\tvar that=this;\r\n\t\t\t\r\n\t\t\t" +
"\r\n\r\n\t\t\t\r\n            if(that.edtype!=\"add\"){\r\n                that.fillData(that" +
".billId);\r\n            }\r\n\t\t\telse{\r\n\r\n\r\n                that.formData= {\r\n" +
"\t\t\"Name\": \"\",\r\n\t\t\"ParentSNO\":that.pid,\r\n\t\t\"DisplayName\": \"\",\r\n\t\t\"Acv\": tr" +
"ue,\r\n\t\t\"OperatePageType\":that.ptype==\"free\"?\"FreePage\":(that.ptype==\"report\"?\"Re" +
"port\":\"List\"),\r\n                        \"TemplateType\": \"changeColStatus\",\r\n\t\t" +
"\"TableSno\":that.addTableSno,\r\n\t\t\"ColumnSno\": \"\",\r\n\t\t\"BeforeChangeStatus\": \"0\",\r\n\t" +
"\t\"AfterChangeStatus\": \"1\",\r\n\t\t\"ReverseName\": \"\",\r\n\t\t\"ReverseDisplayName\": \"\"," +
"\r\n        \"SupportFun\":that.addSupportFun,\r\n                        \"TargetType" +
"\": that.ptype == \"free\" ? \"FreePage\" : (that.ptype == \"report\" ? \"Report\" : \"Form" +
"\"),\r\n                        \"ReverseType\":0,\r\n                        \"InPag" +
"eType\":0,\r\n                        \"Constroller\":\'\',\r\n                        " +
"PackageNo: \"\",\r\n                        inFunPkg: 1,\r\n\t\t\"RNO\": 1,\r\n\t\t\"Remark" +
"\": \"\"\r\n\t};\r\n\t\t\t\tthat.setCtrStatus();\r\n\t\t\t}\r\n\r\n\r\n\r\n\t\t\t\r\n\r\n\r\n\r\n\r\n\t\t" +
"\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\r\n            computed: {\r\n                inFunPkgDisabled: funct" +
"ion () {\r\n                    var that = this;\r\n                    var parentP" +
"ackageNo = that.parentPackageNo;\r\n                    var PackageNo = that.f" +
"ormData.PackageNo;\r\n                    if (!PackageNo) {\r\n                   " +
"     return false;\r\n                    }\r\n                    return PackageN" +
"o != parentPackageNo;\r\n                },\r\n                isChangeColStatus: fu" +
"nction () {\r\n                    var that = this;\r\n                    return that" +
".formData.TemplateType == \"changeColStatus\";\r\n                }\r\n            },\r" +
"\n\r\n\r\n            methods: {\r\n                packageNoChanged: function (val) " +
"{\r\n                    var that = this;\r\n                    console.log(val);" +
"\r\n                    that.$nextTick(function () {\r\n                        if " +
"(that.inFunPkgDisabled) {\r\n                            that.formData.inFunPkg =" +
" 1;\r\n                        }\r\n                    });\r\n                },\r\n" +
"                tableChangedFetchData: function (tableSNO, isChanged) {\r\n      " +
"              var that = this;\r\n                    zmutil.postJson(\"SysSetColu" +
"mn\", \"getDataList\", { labalvalue: 1 }, {\r\n                        TableSNO: ta" +
"bleSNO\r\n                    }, function (cobj) {\r\n\r\n                        c" +
"onsole.log(cobj);\r\n                        that.tableCols = cobj.data;\r\n          " +
"              if (isChanged) {//选择改变的时候处理  加载的时候不处理\r\n                    " +
"        for (var col of cobj.data) {\r\n                                if (col.d" +
"ataType == \"INT\"||col.dataType == \"VARCHAR\") {\r\n                               " +
"     if (that.formData.ColumnSno)\r\n                                    {\r\n       " +
"                                 that.formData.ColumnSno = col.sno;\r\n             " +
"                           that.refreshByColumn(col);\r\n                            " +
"            break;\r\n                                    }\r\n                      " +
"          }\r\n                            }\r\n                        }\r\n\r\n  " +
"                  });\r\n                },\r\n                findColumnByValue:f" +
"unction(value){\r\n                    var that = this;\r\n                  " +
"  for (var col of that.tableCols){\r\n                        if(col.value==value" +
"){\r\n                            return col;\r\n                        }\r\n      " +
"              }\r\n                    return null;\r\n                },\r\n       " +
"         refreshByColumn: function (col) {\r\n                    var that = this" +
";\r\n                    that.formData.Name = \"change\"+col.name;\r\n                   " +
" that.formData.DisplayName = col.alias;\r\n                    that.formData.Reve" +
"rseName = \"changeReverse\" + col.name;\r\n                    that.formData.Rever" +
"seDisplayName = \"反\"+col.alias;\r\n                    \r\n                },\r\n     " +
"           ColumnSnoChanged: function (val) {\r\n                    var that = th" +
"is;\r\n                    var col = that.findColumnByValue(that.formData.Column" +
"Sno);\r\n                    if (col) {\r\n                        that.refreshByColu" +
"mn(col);\r\n                    }\r\n                },\r\n                TableSnoC" +
"hanged: function (e) {\r\n                    var that = this;\r\n                 " +
"   that.tableChangedFetchData(that.formData.TableSno, true);\r\n                },\r\n" +
"\t\t\tformDataNameChanged:function(){\r\n\t\t\t\tvar that=this;\r\n\t\t\t\tvar name" +
"=that.formData.Name;\r\n\t\t\t\tif(name){\r\n\t\t\t\t}\r\n\t\t\t},\r\n\t\t\t doCancel:functi" +
"on(){\r\n\t\t\t\tvar that=this;\t\t\r\n               location.href=\"Operate.aspx\"+\'?p" +
"id=\'+that.pid+\"&ptype=\"+that.ptype;\r\n        }\r\n                , checkSaveData: f" +
"unction (data) {\r\n                    var that = this;\r\n                    i" +
"f (!(data.Name)) {\r\n                        that.$message(\"操作代码名称不能为空！\");\r\n   " +
"                     return false;\r\n                    }\r\n                 " +
"   if (!zmutil.checkIsKey(data.Name)) {\r\n                        that.$message(" +
"\"操作代码名称不符合要求，需要字母数字下划线的组合！\");\r\n                        return false;\r\n " +
"                   }\r\n                    if (zmutil.checkIsKeyWord(data.Name))" +
" {\r\n                        that.$message(\"操作代码名称不能是系统保留关键字！\");\r\n                " +
"        return false;\r\n                    }\r\n\r\n                    if (!" +
"(data.DisplayName)) {\r\n                        that.$message(\"操作显示名称不能为空！\");\r\n   " +
"                     return false;\r\n                    }\r\n                 " +
"   if (!zmutil.checkIsKeyChinese(data.DisplayName)) {\r\n                        th" +
"at.$message(\"显示名称只能是汉字字母数字的组合！\");\r\n                        return false;" +
"\r\n                    }\r\n                    return true;\r\n                }" +
"\r\n                ,\r\n         doSave:function(){\r\n\t\t\tvar that=this;\r\n        " +
"   this.$refs.formData.validate(function(valid,errorRules){\r\n        if (valid" +
") {\r\n    \r\n                var data=that.formData;\r\n                data[\"SNO\"]=t" +
"hat.billId;\r\n                data[\"ParentSNO\"]=that.pid;\r\n                        " +
"    if (!that.checkSaveData(data)) {\r\n                                return;\r\n" +
"                            }\r\n                            this.loading = true;" +
"\r\n                            zmutil.postJson(that.typeKey, \"fastCreate\", {}, d" +
"ata, function (robj) {\r\n\t\t\t\t\tthis.loading = false;\r\n                         " +
"       console.log(robj);\r\n                                if(robj.msgStatus==\"" +
"ok\"){\r\n                                    alert(\"创建成功！\");\r\n                    " +
"                that.doCancel();\r\n                                }\r\n              " +
"                  else{\r\n                                    alert(robj.msgConten" +
"t);\r\n                                }\r\n\r\n                 });\r\n\t\t\t}else {\r\n" +
"\t\t\t\t  zmutil.validatorShowError(that,errorRules);\r\n\t\t\t\t  return false\r\n\t\t\t\t" +
"}\r\n\t\t\t  });\r\n        }\r\n,\r\n\t\t setCtrStatus:function() {\r\n\t\t\t\t var that =" +
" this;\r\n                 if(that.formData.TableSno)\r\n                 {\r\n      " +
"              that.tableChangedFetchData(that.formData.TableSno, false);\r\n      " +
"           }\r\n\r\n\t\t}\r\n,\r\n         fillData:function(billId) {\r\n\t\t\tvar that=this;\r\n" +
"            zmutil.fillData(that.typeKey,billId, function (obj) {\r\n\t\t\t\tthat." +
"formData=obj;\r\n\r\n\r\nif(obj[\"ParentSNO\"]){\r\n\t\t\t\t\tthat.pid=obj[\"ParentSNO\"];\r" +
"\n\t\t\t\t}\r\n\r\n\t\t\t\tthat.setCtrStatus();\r\n            });\r\n        }\r\n\r\n  }\r\n" +
"});\r\n\r\n    </script>\r\n");

            }
            );

WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-l" +
"ist zm-button-list-right\">\r\n\r\n");

           // The comparison is case-sensitive, so a null edtype or any value other than exactly
           // "detail" still shows the save button.
           if (edtype!="detail")
             {

WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save" +
"\" v-on:click=\"doSave\">\r\n                               保存\r\n                      " +
"      </el-button>\r\n");

             }

// Cancel is always shown. It navigates to Operate.aspx with the current pid and ptype, which
// fillData may have replaced with the record's ParentSNO.
WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel" +
"\">\r\n                        取消\r\n                    </el-button>\r\n\r\n " +
"                  </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <di" +
"v class=\"zm-form-wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=" +
"\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n\r\n        <el-" +
"form-item class=\"form-group\" label=\"模板类型\" prop=\"TemplateType\">\r\n            ");

       // isChangeColStatus is true only while TemplateType equals "changeColStatus". Picking
       // another template hides the table, column, reverse and in-page fields but does not clear
       // their values.
       Write(Html.ElSelect("id_TemplateType", QuanoTec.Util.PickListUtil.Sys_Operate_TemplateType, "formData.TemplateType"));

WriteLiteral("\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" label" +
"=\"表实体\" prop=\"TableSno\" v-if=\"isChangeColStatus\">\r\n            ");

       // The ViewData entry must be a string[,] or null, because any other type makes the cast
       // throw InvalidCastException. Changing the table calls TableSnoChanged, which refetches
       // columns with isChanged true.
       Write(Html.ElSelect("id_TableSno", (String[,])ViewData["PlAllEntitys"], "formData.TableSno", null, "TableSnoChanged"));

// Picking a column runs ColumnSnoChanged, which looks the value up in tableCols and passes the
// match to refreshByColumn. For a column named Status with alias X, Name becomes "changeStatus"
// and ReverseName becomes "changeReverseStatus". DisplayName becomes X and ReverseDisplayName
// becomes X with the 反 prefix.
WriteLiteral("\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" label" +
"=\"变更字段\" prop=\"ColumnSno\" v-if=\"isChangeColStatus\">\r\n            <el-select v-" +
"model=\"formData.ColumnSno\" id=\'id_ColumnSno\' class=\'zm-form-select-control \' v-on" +
":change=\"ColumnSnoChanged\">\r\n                <el-option v-for=\"item in tableCols" +
"\"\r\n                           :key=\"item.value\"\r\n                           :lab" +
"el=\"item.label\"\r\n                           :value=\"item.value\">\r\n              " +
"  </el-option>\r\n            </el-select>\r\n\r\n        </el-form-item>\r\n        <" +
"el-form-item class=\"form-group\" label=\"变更前值\" prop=\"BeforeChangeStatus\">\r\n            <e" +
"l-input v-model=\"formData.BeforeChangeStatus\" id=\"id_BeforeChangeStatus\" type=\"text" +
"\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n        <el-form-i" +
"tem class=\"form-group\" label=\"变更后值\" prop=\"AfterChangeStatus\">\r\n            <el-input " +
"v-model=\"formData.AfterChangeStatus\" id=\"id_AfterChangeStatus\" type=\"text\" class=\"" +
"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n\r\n        <el-form-item c" +
"lass=\"form-group\"      label=\"代码名称\"  prop=\"Name\">\r\n\r\n<el-input v-model=\"formData." +
"Name\"  id=\"id_Name\" type=\"text\" v-on:change=\"formDataNameChanged\" class=\"zm-form-in" +
"put-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"" +
"显示名称\"  prop=\"DisplayName\">\r\n<el-input v-model=\"formData.DisplayName\"  id=\"id_Displ" +
"ayName\" type=\"text\" class=\"zm-form-input-control\"/>\r\n</el-form-item> \r\n<el-form-it" +
"em class=\"form-group\"      label=\"操作页面类型\"  prop=\"OperatePageType\">\r\n\t<el-select id=" +
"\"id_OperatePageType\" v-model=\"formData.OperatePageType\" placeholder=\"请选择\">\r\n    <" +
"el-option\r\n      v-for=\"item in OperatePageTypeList\"\r\n      :key=\"item.value\"\r\n  " +
"    :label=\"item.label\"\r\n      :value=\"item.value\">\r\n    </el-option>\r\n  </el-se" +
"lect>\t\t\t\t\t\r\n</el-form-item> \r\n\r\n        <el-form-item class=\"form-group\" v-" +
"if=\"isChangeColStatus\" label=\"启用反向操作\" prop=\"ReverseType\">\r\n            ");

       // ReverseType is numeric. The reverse display name and reverse code name fields appear only
       // while it is greater than 0.
       Write(Html.ElNumSelect("id_ReverseType", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.ReverseType"));

WriteLiteral("\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" label=" +
"\"反向显示名\" prop=\"ReverseDisplayName\" v-if=\"isChangeColStatus&&formData.ReverseType>0" +
"\">\r\n            <el-input v-model=\"formData.ReverseDisplayName\" id=\"id_ReverseDispla" +
"yName\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n" +
"        <el-form-item class=\"form-group\" label=\"反向代码名\" prop=\"ReverseName\" v-if=\"isC" +
"hangeColStatus&&formData.ReverseType>0\">\r\n            <el-input v-model=\"formData" +
".ReverseName\" id=\"id_ReverseName\" type=\"text\" class=\"zm-form-input-control\" />\r\n    " +
"    </el-form-item>\r\n        \r\n        <el-form-item class=\"form-group\" v-if=\"is" +
"ChangeColStatus\" label=\"支持到编辑页面\" prop=\"InPageType\">\r\n            ");

       // InPageType starts at 0 for new records.
       Write(Html.ElNumSelect("id_InPageType", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.InPageType"));

WriteLiteral("\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" v-if=\"" +
"notSupportFieldShow\" label=\"Constroller\" prop=\"Constroller\">\r\n            <el-inpu" +
"t v-model=\"formData.Constroller\" id=\"id_Constroller\" type=\"text\" class=\"zm-form-input" +
"-control\" />\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" la" +
"bel=\"菜单按钮权限\" prop=\"SupportFun\">\r\n            ");

       // For new records this select starts from the SupportFun value read from ViewData.
       Write(Html.ElNumSelect("id_SupportFun", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.SupportFun"));

WriteLiteral("\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" label=" +
"\"功能模板\" prop=\"PackageNo\">\r\n            ");

       // The package list must also be a string[,] or null. packageNoChanged waits for $nextTick
       // so inFunPkgDisabled sees the new PackageNo. If that value is disabled, it then forces
       // inFunPkg back to 1.
       Write(Html.ElSelect("id_PackageNo", (String[,])ViewData["PlAllPackages"], "formData.PackageNo", null, "packageNoChanged"));

WriteLiteral("\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" label=" +
"\"在功能扩展里\" prop=\"inFunPkg\">\r\n            ");

       // inFunPkgDisabled is false when PackageNo is empty. Otherwise it is true exactly when
       // PackageNo differs from the parent package number.
       Write(Html.ElNumSelect("id_inFunPkg", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.inFunPkg", null, null, " :disabled=\"inFunPkgDisabled\" "));

WriteLiteral("\r\n        </el-form-item>\r\n<el-form-item class=\"form-group\"");

            // The label attribute is written in three calls: open with the prefix, write the
            // localized "_RNO" text as the value, then close the quote.
            BeginWriteAttribute("label", "      label=\"", 15243, "\"", 15334, 1);
            WriteAttributeValue("", 15256, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_RNO"), 15256, 78, false);
            EndWriteAttribute();

WriteLiteral("  prop=\"RNO\">\r\n\r\n<el-input v-model=\"formData.RNO\"  id=\"id_RNO\" type=\"text" +
"\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item>\r\n      \r\n        <el-form-" +
"item class=\"form-group\"  v-if=\"notSupportFieldShow\"");

            // The same three-call pattern writes the localized "_ACV" text as the Acv label.
            BeginWriteAttribute("label", "      label=\"", 15538, "\"", 15629, 1);
            WriteAttributeValue("", 15551, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_ACV"), 15551, 78, false);
            EndWriteAttribute();

WriteLiteral("  prop=\"Acv\">\r\n\r\n");

       // Acv uses the boolean pick list and defaults to true for new records.
       Write(Html.ElNumSelect("id_Acv", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.Acv"));

WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n <el" +
"-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-bu" +
"tton-list-center\">\r\n\r\n");

           // The bottom button row repeats the top one with the same edtype test, so any change to
           // the condition must be made in both places.
           if (edtype!="detail")
             {

WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save" +
"\" v-on:click=\"doSave\">\r\n                               保存\r\n                      " +
"      </el-button>\r\n");

             }

WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel" +
"\">\r\n                        取消\r\n                    </el-button>\r\n\r\n    <" +
"/el-button-group>\r\n  </el-col>\r\n</el-row>\r\n");

        }
    }
}
