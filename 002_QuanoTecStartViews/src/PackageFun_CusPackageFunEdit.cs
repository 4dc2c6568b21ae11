/*
 * Renders a popup editor for one package-function extension record. The server writes page
 * variables and a JSON list of existing records into the script, and a Vue instance edits a
 * formData object taken from the parent window. checkSave validates the form. saveIsOkInner stamps
 * create or update fields and returns the object through window.parent.frameReturnData. The parent
 * starts that save through the global window.saveIsOk. Deleting a row on the existing-records tab
 * removes it on the server at once, then splices it out of the local list.
 */
using System.Threading.Tasks;
using QuanoTec.Sys;
using QuanoTec.Toolkit;
using QuanoTec.Sys.Model;
namespace QuanoTec.StartViews
{
    /// <summary>
    /// Razor view with an object model: every value it uses comes from ViewData or, at run time,
    /// from the parent window.
    /// </summary>
    public class PackageFun_CusPackageFunEdit : RazorViewBase<object>
    {
        public override async Task ExecuteAsync()
        {
            ViewData["Title"] = "设置功能扩展组件";
            ViewData["MenuKey"] = "CustomFonts";
            // The layout path is relative to this view, and the Scripts section defined below is
            // rendered wherever that layout places it.
            Layout = "../Shared/_Manage.cshtml";
            string curVueLang = ViewData["CultureTag"] as string;
            // ptype, sftype and pno are later written inside single-quoted JavaScript strings, so
            // a null value leaves the JavaScript variable as an empty string.
            string ptype = ViewData["ptype"] as string;
            string sftype = ViewData["sftype"] as string;
            string pno = ViewData["pno"] as string;
DefineSection("Scripts", async()=>{
WriteLiteral("\r\n\r\n    <script type=\"text/javascript\">\r\n        var popupID=");
// popupID, isCreate and rowIndex are written without quotes, so ViewData must hold values that
// print as JavaScript literals. isInIframe treats any popupID above 0 as a popup: 3 gives true, 0
// gives false.
Write(ViewData["popupID"]);
WriteLiteral(";\r\n        var isCreate=");
Write(ViewData["isCreate"]);
WriteLiteral(";\r\n        var rowIndex=");
Write(ViewData["rowIndex"]);
WriteLiteral(";\r\n        var sftype = \'");
Write(sftype);
WriteLiteral("\';\r\n        var ptype = \'");
Write(ptype);
WriteLiteral("\';\r\n        var pno = \'");
Write(pno);
// Vue data: allCurPackageFunJsonList holds the existing records. formData starts empty and is
// replaced in mounted. isCreate becomes a boolean only when the written value equals 1.
WriteLiteral("\';\r\n        function isInIframe(){\r\n            return (1*popupID)>0;\r\n        }\r\n        var sres={};\r\nsres.myVue = ManageVue({\r\n  data() {\r\n       return {\r\n          popupID:popupID,\r\n                    pno: pno,\r\n                    ptype: ptype,\r\n          allCurPackageFunJsonList: ");
// Html.Raw writes the JSON unencoded so it becomes an array literal in the script, which means the
// ViewData entry must hold valid JSON array text.
Write(Html.Raw(ViewData["allCurPackageFunJsonList"]));
// mounted takes formData by reference from the parent's _funPkgControlData, so edits show up in
// the parent's object. When that value is missing, a blank form with empty ctype, psno, pname,
// typeStr, ptype and packageNo is used instead.
WriteLiteral(",\r\n          rowIndex:rowIndex,\r\n                    baseactiveTabName: \"id_base_info\",\r\n                    sftype: sftype,\r\n          isCreate:(isCreate==1),\r\n          formData:{},\r\n                    ntypeOptionData: [{\r\n                            key: \"default\",\r\n                            label: \"默认(按照优先级加载)\"\r\n                        }, {\r\n                            key: \"selectid\",\r\n                            label: \"指定名称\"\r\n                        }\r\n                    ],\r\n                    ltypeOptionData: [{\r\n                        key: \"default\",\r\n                        label: \"默认(按照优先级加载)\"\r\n                    }, {\r\n                        key: \"selectid\",\r\n                        label: \"指定名称\"\r\n                    }, {\r\n                        key: \"notfind\",\r\n                        label: \"没有找到\"\r\n                    }\r\n                    ],\r\n       };\r\n  },\r\nmounted(){ \r\n    var that = this;\r\n                that.formData = window.parent._funPkgControlData;\r\n                console.lo");
// In a popup, the page hides the surrounding frame areas and reports itself with
// frameReady(popupID, window), passing this window to the parent. itemCanNotDelete returns a
// function so the table can pass each row: a row counts as in use when its SNO equals
// formData.csno or formData.nsno.
WriteLiteral("g(\"formData:\");\r\n                console.log(that.formData);\r\n    if (!that.formData) {\r\n        that.formData = {\r\n                        ctype :\"\",\r\n                        psno :\"\",\r\n                        pname :\"\",\r\n                        typeStr:\"\",\r\n                        ptype :\"\",\r\n                        packageNo:\"\"\r\n        };\r\n    }\r\n            if(isInIframe())\r\n            {\r\n                //隐藏框架的上 左 下\r\n                that.hideFrameDiv();\r\n                window.parent.frameReady(popupID, window);\r\n                    \r\n            }\r\n},\r\n computed: {\r\n                itemCanNotDelete() {\r\n                    var that = this;\r\n                    return function (row, index) {\r\n                        return row.SNO == that.formData.csno || row.SNO == that.formData.nsno;\r\n                    };\r\n                },\r\n                 pnameDisabled: function () {\r\n                    var that = this;\r\n                     return that.allCurNamePackageFunList && that.allCurNamePackageFunList");
// The name group is every record whose Name equals the typed pname and whose SubFunType equals
// this page's sftype. As soon as that group has any member, pnameDisabled locks the name field.
WriteLiteral(".length > 0;\r\n                 },\r\n                allCurNamePackageFunList: function () {\r\n                    var that = this;\r\n                    return that.allCurPackageFunJsonList.filter(function (item) {\r\n                        return item.Name == that.formData.pname && item.SubFunType == that.sftype;\r\n                    });\r\n                },\r\n                nextNamePackageFunList: function () {\r\n                    var that = this;\r\n                    var options = [];\r\n                    var allCurNamePackageFunList = that.allCurNamePackageFunList;\r\n                    for (var item of allCurNamePackageFunList) {\r\n                        var content = item.Name + \"--\" + item.PackageRno;\r\n                        if (item.PackageName) {\r\n                            content = content + \"--\" + item.PackageName + \"--\" + item.PackageAlias;\r\n                        }\r\n                        else {\r\n                            content = content + \"--\" + \"默认\" + \"--\" + \"default\";\r\n                    ");
// Each option label joins Name, PackageRno, PackageName and PackageAlias with double dashes.
// Example: Name A, PackageRno 2 and no PackageName gives A--2 followed by the built-in default
// label and "default".
WriteLiteral("    }\r\n                        options.push({\r\n                            value: item.SNO,\r\n                            content: content\r\n                        });\r\n                    }\r\n                    return options;\r\n                },\r\n                ctypeOptionData: function () {\r\n                    var that = this;\r\n                    var options = [{\r\n                        value: \"create\",\r\n                        content: \"创建\"\r\n                    },\r\n                    {\r\n                        value: \"update\",\r\n                        content: \"修改\"\r\n                    }];\r\n                    return options;\r\n                }\r\n },\r\n    methods: {\r\n        checkSave: function() {\r\n              var that = this;\r\n                   if (!that.formData.pname) {\r\n                        that.$message(\"名称不能为空！\");\r\n                   return false;\r\n                }\r\n                    var packageNo = that.formData.packageNo;\r\n                    var allCurPackageFunJsonList = that.allCur");
// checkSave first rejects an empty name. It then scans all records, not only the name group, for
// the chosen packageNo. In create mode any match rejects the save; otherwise only a match whose
// SNO differs from csno rejects it. Example: updating csno X with packageNo P passes if only X has
// P, and fails if record Y also has P.
WriteLiteral("PackageFunJsonList;\r\n                    for (var item of allCurPackageFunJsonList) {\r\n                        if (item.PackageNo == packageNo) {\r\n                            if (that.formData.ctype == \"create\") {\r\n                                that.$message(\"已经存在相同功能模板的记录！\");\r\n                                return false;\r\n                            }\r\n                            else {// update\r\n                                if (that.formData.csno != item.SNO) {\r\n                                    that.$message(\"已经存在相同功能模板的记录！\");\r\n                                    return false;\r\n                                }\r\n                            }\r\n                        }\r\n                    }\r\n            return true;\r\n        },\r\n        saveIsOkInner: function() {\r\n            var that = this;\r\n            if (that.checkSave()) {\r\n                if (that.formData.ctype == \"create\") {\r\n                    that.formData.sftype = that.sftype;\r\n                    that.formData.psno = that.pno;\r\n     ");
// On create, the record is tied to this page's sftype, pno and ptype and marked lstate ok. On any
// other ctype, lstate becomes ok unless it is notfind, which is kept. Failed validation returns
// false without calling the parent.
WriteLiteral("               that.formData.ptype = that.ptype;\r\n                    that.formData.lstate = \"ok\";\r\n                }\r\n                else {\r\n                            if (that.formData.lstate != \"notfind\") {\r\n                                that.formData.lstate = \"ok\";\r\n                            }\r\n                }\r\n                var citem = {\r\n                    result: \"ok\",\r\n                    data: that.formData,\r\n                };\r\n                window.parent.frameReturnData(popupID, citem);\r\n                return true;\r\n            }\r\n            return false;\r\n        },\r\n        doItemDeleteCore: function (row) {\r\n            var that = this;\r\n            zmutil.deleteData(\"SysPackageFun\", row.SNO, function (obj) {\r\n                var allCurPackageFunJsonList = that.allCurPackageFunJsonList;\r\n                var index = 0;\r\n                for (var item of allCurPackageFunJsonList) {\r\n                    if (item.SNO == row.SNO) {\r\n                        break;\r\n                    }\r");
// After the server delete succeeds, the local list is searched by SNO and the match is spliced
// out, which refreshes the name group and the table. If no SNO matches, index ends at the list
// length and splice removes nothing. doItemDelete refuses rows in use, then asks for confirmation
// before deleting.
WriteLiteral("\n                    index++;\r\n                }\r\n                allCurPackageFunJsonList.splice(index, 1);\r\n            });\r\n        },\r\n                doItemDelete: function (row,index) {\r\n                    var that = this;\r\n                    console.log(\"doItemDelete\");\r\n                    console.log(row);\r\n                    if (row.SNO == that.formData.csno || row.SNO == that.formData.nsno) {\r\n                        that.$message({\r\n                            type: \'warning\',\r\n                            message: \'该条记录正在使用中，不能删除...\'\r\n                        });\r\n                        return;\r\n                    }\r\n                    that.$confirm(\'不管页面是否保存，此操作将提前永久删除该功能模板, 是否继续?\', \'提示\', {\r\n                        confirmButtonText: \'确定\',\r\n                        cancelButtonText: \'取消\',\r\n                        type: \'warning\'\r\n                    }).then(() => {\r\n                        that.doItemDeleteCore(row);\r\n                    }).catch(() => {\r\n                        console.log(\"");
// createNew only switches ctype to create, so the current field values become the new record.
// ntypeChanged clears nsno when leaving selectid, so an earlier specific choice is not saved.
// window.saveIsOk exposes the Vue save to the parent window.
WriteLiteral("已取消删除\");\r\n                    });\r\n\r\n\r\n                },\r\n                createNew: function () {\r\n                    var that = this;\r\n                    that.formData.ctype = \"create\";\r\n                    console.log(\"createNew\");\r\n\r\n                },\r\n                ntypeChanged: function (val) {\r\n                    var that = this;\r\n                    console.log(val);\r\n                    if (val != \"selectid\") {\r\n                        that.formData.nsno = \"\";\r\n                    }\r\n                    console.log(\"ntypeChanged\");\r\n                },\r\n        ctypeChanged: function() {\r\n                    var that = this;\r\n                    console.log(\"ctypeChanged\");\r\n        }\r\n    }\r\n});\r\n\r\n\r\n  window.saveIsOk = function () {\r\n      return sres.myVue.saveIsOkInner();\r\n       };\r\n</script>\r\n<style type=\"text/css\">\r\n    .icons_container{\r\n          display:flex;\r\n            flex-direction:row;\r\n            flex-wrap:wrap;\r\n    }\r\n</style>\r\n");
});

// The ctype and ltype selects are disabled, so their values change only through createNew or the
// incoming formData.
WriteLiteral("\r\n<div class=\"zm-form-wrapper\">\r\n              \r\n <el-form ref=\"formData\" :model=\"formData\"  label-width=\"120px\"  class=\"zm-form\">\r\n        <el-tabs class=\"zm-nav-tabs\" v-model=\"baseactiveTabName\">\r\n            <el-tab-pane name=\"id_base_info\" label=\"基本\">\r\n           <el-form-item class=\"form-group\" label=\"编辑状态\" prop=\"ctype\" id=\"id_formData_ctype_group\">\r\n                    <el-select :disabled=\"true\" isfixed maxdropheight=\"120\" v-model=\'formData.ctype\' v-on:change=\"ctypeChanged\" class=\"zm-form-select-control\">\r\n               <el-option v-for=\"item in ctypeOptionData\" :value=\"item.value\" :key=\"item.value\" :label=\"item.content\"></el-option>\r\n          </el-select>\r\n                    <el-button v-on:click=\"createNew\">创建新的</el-button>\r\n            </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"加载类型\" prop=\"ltype\">\r\n                    <el-select :disabled=\"true\" isfixed maxdropheight=\"120\" v-model=\'formData.ltype\' class=\"zm-form-select-control\">\r\n                        <el-option v-");
// The name input is locked through pnameDisabled as soon as records with that name exist for this
// sftype.
WriteLiteral("for=\"item in ltypeOptionData\" :value=\"item.key\" :key=\"item.key\" :label=\"item.label\"></el-option>\r\n                    </el-select>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"名称\" prop=\"pname\">\r\n                    <el-input :disabled=\"pnameDisabled\"  v-model=\"formData.pname\" id=\"id_pname\" type=\"text\" class=\"zm-form-input-control zm-form-input-control-width\" />\r\n            </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"功能模板\" prop=\"PackageNo\">\r\n                    ");
// Builds the package choice bound to formData.packageNo from the PlAllPackages entry. Any value
// there other than a string[,] or null makes the cast throw.
Write(Html.ElSelect("id_PackageNo", (string[,])ViewData["PlAllPackages"], "formData.packageNo", null, null, false, ""));
// The specific next-load select appears only when ntype is selectid, and it offers the SNO values
// of the name group.
WriteLiteral("\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"备注\" prop=\"note\">\r\n                    <el-input v-model=\"formData.note\" id=\"id_note\" type=\"text\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n            </el-tab-pane>\r\n            <el-tab-pane name=\"id_view_next\" label=\"下次\">\r\n <el-form-item  class=\"form-group\"  label=\"下次加载类型\"  prop=\"ntype\">\r\n                    <el-select isfixed maxdropheight=\"120\" v-model=\'formData.ntype\' v-on:change=\"ntypeChanged\" class=\"zm-form-select-control\">\r\n       <el-option v-for=\"item in ntypeOptionData\" :value=\"item.key\" :key=\"item.key\" :label=\"item.label\"></el-option>\r\n  </el-select>\t\t\t\t\r\n</el-form-item>\r\n                <el-form-item v-if=\"formData.ntype == \'selectid\'\"  class=\"form-group\" label=\"指定值\" prop=\"nsno\">\r\n                    <el-select isfixed maxdropheight=\"120\" v-model=\'formData.nsno\'  class=\"zm-form-select-control\">\r\n                        <el-option v-for=\"item in nextNamePackageFunList\" :value=\"item.v");
// The existing-records tab lists the name group, with its template name, alias and priority.
WriteLiteral("alue\" :key=\"item.value\" :label=\"item.content\"></el-option>\r\n                    </el-select>\r\n                </el-form-item>\r\n            </el-tab-pane>\r\n            <el-tab-pane name=\"id_view_adv\" label=\"已存在\">\r\n        <el-form-item class=\"form-group\" label-width=\"0\" prop=\"allCurNamePackageFunList\">\r\n            <el-table :data=\"allCurNamePackageFunList\" style=\"width:100%\">\r\n                <el-table-column label=\"名称\" prop=\"Name\"></el-table-column>\r\n                <el-table-column label=\"功能模板\">\r\n                    <template v-slot=\"scope\">\r\n                        <span>{{scope.row[\'PackageName\']}}</span>\r\n                        <span>{{scope.row[\'PackageAlias\']}}</span>\r\n                    </template>\r\n                </el-table-column>\r\n                        <el-table-column label=\"优先级\" prop=\"PackageRno\"></el-table-column>\r\n                        <el-table-column label=\"操作\">\r\n                            <template v-slot=\"scope\">\r\n                                <el-button type=\"text\" :disabled=\"ite");
// Delete is disabled for rows that itemCanNotDelete marks as in use, and doItemDelete repeats the
// same check before deleting.
WriteLiteral("mCanNotDelete(scope.row,scope.$index)\" v-on:click=\"doItemDelete(scope.row,scope.$index)\">删除</el-button>\r\n                            </template>\r\n                        </el-table-column>\r\n            </el-table>\r\n</el-form-item>\r\n            </el-tab-pane>\r\n\r\n        </el-tabs>\r\n    </el-form>\r\n    \r\n    </div>\r\n    \r\n");
        }
    }
}
