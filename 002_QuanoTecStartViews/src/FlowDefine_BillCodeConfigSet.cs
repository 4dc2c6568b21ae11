/*
 * Renders a pop-up page for choosing which columns of a table take part in a bill-code setting and
 * giving each one a display alias. On mount, the page asks the parent window for its configuration
 * through a function named after field. If typekey is SysSetForm, columns come from SysSetTable
 * getData for refno. Otherwise the page lists the tables and views of database refno, and the
 * chosen main table supplies the columns. setTableColumnData filters the columns and re-checks
 * fields saved before. window.saveIsOk hands the checked fields and the main table back through a
 * second field-named parent function.
 */
using System;
using System.Globalization;
using System.Text.Encodings.Web;
using System.Threading.Tasks;
using QuanoTec.Toolkit;
namespace QuanoTec.StartViews
{
    /// <summary>
    /// Renders the bill-code column-configuration dialog. It talks to the parent frame through the
    /// callbacks fieldDlgFrameReady and fieldDlgFrameReturnData, built from the field value.
    /// </summary>
    public class FlowDefine_BillCodeConfigSet:RazorViewBase<object> {
        /// <summary>
        /// Sets the title, menu key and layout first, then registers the Scripts section, then
        /// writes the form and table markup.
        /// </summary>
        public override async   Task ExecuteAsync(){
ViewData["Title"] = "单据编号配置";
ViewData["MenuKey"] = "CustomFonts";
Layout = @"../Shared/_Manage.cshtml"; 
    var cultureTag=ViewData["CultureTag"]; 
            string field = ViewData["field"] as string;
 // The lambda's output becomes the section named Scripts, kept apart from the body written after
 // it.
 DefineSection("Scripts", async () => { 
WriteLiteral("\r\n\r\n    <script type=\"text/javascript\">\r\n        var popupID=");
                                                       // popupID comes out bare when it is numeric, so
                                                       // isInIframe can multiply it by 1 and compare it
                                                       // with 0.
                                                       WriteLiteral(ToScriptNumber(ViewData["popupID"]));

WriteLiteral(";\r\n        var isCreate=");
                                                      // isCreate is tested with ==1 later, so both a
                                                      // numeric 1 and a quoted "1" count as true.
                                                      WriteLiteral(ToScriptNumber(ViewData["isCreate"]));

WriteLiteral(";\r\n        var rowIndex=");
                                                      // rowIndex is emitted the same way and kept in the
                                                      // component's data.
                                                      WriteLiteral(ToScriptNumber(ViewData["rowIndex"]));

WriteLiteral(";\r\n        var field = \'");
                                        // field is the prefix of the parent's callback names. If
                                        // field is "code", the page calls parent.codeDlgFrameReady
                                        // and later parent.codeDlgFrameReturnData. Escaping keeps
                                        // the value inside its single quotes.
                                        WriteLiteral(JavaScriptEncoder.Default.Encode(field ?? ""));

// mounted loads data only inside a pop-up. The parent's DlgFrameReady function must return
// synchronously an object with typekey, refno, mtable and valueData. SysSetForm sources are read
// as entities, with isEntity set to true. Other sources fetch the table list, and if mtable was
// already set, its columns load at once. showMainTable hides the table selector for SysSetForm.
// tableAliasDisabled returns a function that enables a row's alias input only while a checked row
// has the same name.
WriteLiteral("\';\r\n        function isInIframe(){\r\n            return (1*popupID)>0;\r\n        }\r\n        var sres={};\r\n\r\n          \r\n\r\nsres.myVue = ManageVue({\r\n  data() {\r\n       return {\r\n          popupID:popupID,\r\n          rowIndex:rowIndex,\r\n          isCreate:(isCreate==1),\r\n          allTables:[],\r\n                    multipleSelection: [],\r\n                    collist: [],\r\n                    colTableList: [],\r\n                    typekey: \"\",\r\n                    refno: \"\",\r\n                    mtable: \"\",\r\n           valueData: {},\r\n                    allDbValues: { }\r\n       };\r\n  },\r\nmounted(){ \r\n    var that = this;\r\n            //that.initConditions();\r\n            if(isInIframe())\r\n            {\r\n                //隐藏框架的上 左 下\r\n                that.hideFrameDiv();\r\n                var cfgdata=window.parent[field + \"DlgFrameReady\"](popupID, window);\r\n                that.typekey = cfgdata.typekey;\r\n                that.refno = cfgdata.refno;\r\n                that.mtable = cfgdata.mtable;\r\n      " +
"              that.valueData = cfgdata.valueData;\r\n                if (that.typekey == \"SysSetForm\") {\r\n                        zmutil.getJson(\"SysSetTable\", \"getData\", { id: that.refno }, function (objData) {\r\n                            that.setTableColumnData(objData,true);\r\n                        });\r\n                } else {\r\n                    that.getAllTableAndViewsByDb(that.refno, function (tlist) {\r\n                        console.log(tlist);\r\n                        that.allTables = tlist;\r\n                        if (that.mtable) {\r\n                            that.getDataByPyName(that.mtable);\r\n                        }\r\n                    });\r\n                }\r\n              \r\n            }\r\n           \r\n},\r\n computed: {\r\n                showMainTable: function () {\r\n                    var that = this;\r\n                     return that.typekey != \"SysSetForm\";\r\n                },\r\n                tableAliasDisabled() {\r\n                    var that = this;\r\n                    return function (row, index" +
") {\r\n                        var selection = that.multipleSelection;\r\n                        if (!selection) { \r\n                            return true;\r\n                        }\r\n                        for (var item of selection) { \r\n                            if (item.name == row.name) { \r\n                                return false;\r\n                            }\r\n                        }\r\n                        return true;\r\n                    };\r\n                }\r\n },\r\n    methods: {\r\n        mainTableChanged: function (val) {\r\n                    var that = this;\r\n                     console.log(val);\r\n                    that.getDataByPyName(val);\r\n        },\r\n        setTableColumnData: function (objData,isEntity) {\r\n                    var that = this;\r\n                    var fields = [];\r\n                    for (var col of objData.Columns) {\r\n                        var name = col[\"8\"];\r\n                        if (isEntity) {\r\n                            name = zmutil.firstLower(col[\"1");

// setTableColumnData reads the column name from key 8. For entity sources it instead takes key 1
// with its first letter lowered. It skips columns whose key 9 is above 0, columns of type
// Collection, Virtual or VirtualObject, and columns of data type TEXT, LOB or TIMESTAMP. An empty
// alias falls back to the column name.
WriteLiteral("\"]);\r\n                        }\r\n                        var alias = col[\"2\"];\r\n                            if (col[\"9\"] > 0) {\r\n                                //主键\r\n                                continue;\r\n                            }\r\n                        var propType = col[\"10\"];\r\n                        if (propType == \"Collection\" || propType == \"Virtual\" || propType == \"VirtualObject\") {\r\n                            //集合类型的字段\r\n                            continue;\r\n                        }\r\n                        var dataType = col[\"3\"];\r\n                        if (dataType == \"TEXT\" || dataType == \"LOB\" || dataType == \"TIMESTAMP\") {\r\n     \r\n                            continue;\r\n                        }\r\n                        var newItem = {};\r\n                        newItem.name = name;\r\n                        newItem[\"dataType\"] = dataType;\r\n                        if (!alias) {\r\n                            alias = name;\r\n                        }\r\n                        newItem.alias");

// Saved fields are matched to the new columns by name. A match copies the saved alias onto the row
// and checks it. With saved [{name:"code", alias:"Bill No"}] and columns code and date, only code
// is checked and it shows "Bill No". Saved names that are not among the columns are dropped.
WriteLiteral(" = alias;\r\n                        fields.push(newItem);\r\n                    }\r\n                    that.collist = fields;\r\n            var valueData = that.valueData;\r\n            var selection = [];\r\n            if (valueData && valueData.fields && valueData.fields.length > 0) {\r\n                        for (var row of that.collist) {\r\n                           var findItem= valueData.fields.find(function (item) {\r\n                                return item.name == row.name;\r\n                            });\r\n                            console.log(findItem);\r\n                            if (findItem) {\r\n                                row.alias = findItem.alias;\r\n                                selection.push(row);\r\n                            }\r\n                        }\r\n                        console.log(that.collist);\r\n                             that.multipleSelection = selection;\r\n                        that.colTableList = that.collist;\r\n                that.$nextTick(function () {\r\n\r\n          ");

// The check marks are applied in $nextTick so the table has rendered the new rows before
// toggleRowSelection gets the same row objects. getDataByPyName loads columns by table name within
// database refno as non-entity data. getAllTableAndViewsByDb caches each list by database in
// allDbValues, so a second call with the same db runs the callback without a request.
WriteLiteral("                  console.log(that.multipleSelection);\r\n                            that.multipleSelection.forEach(row => {\r\n                                this.$refs.colTableList.toggleRowSelection(row);\r\n                            });\r\n                });\r\n            }\r\n            else {\r\n                that.colTableList = fields;\r\n            }\r\n        },\r\n                getDataByPyName: function (pyname) {\r\n                        var that = this;\r\n                    zmutil.getJson(\"SysSetTable\", \"getDataByPyName\", { pyname: pyname, dbsno: that.refno }, function (objData) {\r\n                            that.setTableColumnData(objData,false);\r\n                        });\r\n                   \r\n                },\r\n                getAllTableAndViewsByDb: function (db, callback) {\r\n                    var that = this;\r\n                    var funname = \"getAllTableAndViewsByDb\";\r\n                    var querys = { db: db };\r\n                    if (that.allDbValues[db]) {\r\n                        if (");

// saveValueData sets valueData.fields to the checked rows, which carry any edited aliases, and
// returns valueData.
WriteLiteral("callback) {\r\n                            callback(that.allDbValues[db]);\r\n                        }\r\n                    }\r\n                    else {\r\n                        zmutil.getJson(\"SysSetTable\", funname, querys, function (objData) {\r\n                            console.log(objData);\r\n                            that.allDbValues[db] = objData.list;\r\n                            if (callback) {\r\n                                callback(objData.list);\r\n                            }\r\n\r\n                        });\r\n                    }\r\n\r\n                },\r\n                saveValueData: function () {\r\n                    var that = this;\r\n                    var selection = that.multipleSelection;\r\n                    that.valueData.fields = selection;\r\n                    return that.valueData;\r\n                },\r\n        checkSave: function() {\r\n            var that = this;\r\n           if (!that.multipleSelection || that.multipleSelection.length == 0) {\r\n                    that.$message(\"最少选择一个字段！\");\r\n                    return false;");

// checkSave blocks saving with a message when no field is checked. On success, the parent's
// DlgFrameReturnData gets {result:"ok", data, mtable} under popupID, and true goes back to the
// caller of window.saveIsOk.
WriteLiteral("\r\n            }\r\n            return true;\r\n        },\r\n                handleSelectionChange(val) {\r\n                    console.log(val);\r\n                    this.multipleSelection = val;\r\n                },\r\n        saveIsOkInner: function() {\r\n            var that = this;\r\n            if (that.checkSave()) {\r\n                var citem = {\r\n                    result: \"ok\",\r\n                    data: that.saveValueData(),\r\n                    mtable: that.mtable\r\n                };\r\n                window.parent[field + \"DlgFrameReturnData\"](popupID, citem);\r\n                return true;\r\n            }\r\n            return false;\r\n        }\r\n    }\r\n});\r\n\r\n\r\n  window.saveIsOk = function () {\r\n      return sres.myVue.saveIsOkInner();\r\n       };\r\n</script>\r\n<style type=\"text/css\">\r\n    .icons_container{\r\n          display:flex;\r\n            flex-direction:row;\r\n            flex-wrap:wrap;\r\n    }\r\n    .cur_select_fun{\r\n        display:flex;\r\n        flex-direction:row;\r\n    }\r\n    .device_mobi  .cur_select_fun{");

// The .device_mobi class stacks the cur_select_fun area in a column instead of a row.
WriteLiteral("\r\n        flex-direction:column;\r\n    }\r\n\r\n    .cur_select_fun_right{\r\n         display:flex;\r\n        flex-direction:column;\r\n    }\r\n\r\n</style>\r\n");
 }); 
// Changing the main table calls mainTableChanged, which reloads the columns. Saved field names
// that also exist in the new table are checked again. The table's selection-change event keeps
// multipleSelection equal to the checked rows.
WriteLiteral("\r\n\r\n\r\n<div class=\"zm-form-wrapper\">\r\n    <el-form ref=\"formData\"  label-width=\"120px\" class=\"zm-form\">\r\n        <el-form-item class=\"form-group\" v-if=\"showMainTable\" label=\"主表\" prop=\"mtable\">\r\n            <el-select v-model=\"mtable\" id=\'id_MainTable\' class=\'zm-form-select-control \' v-on:change=\'mainTableChanged\'>\r\n                <el-option v-for=\"item in allTables\"\r\n                           :key=\"item.value\"\r\n                           :label=\"item.content\"\r\n                           :value=\"item.value\">\r\n                </el-option>\r\n            </el-select>\r\n        </el-form-item>\r\n        <el-table ref=\"colTableList\"\r\n                  :data=\"colTableList\"\r\n                  style=\"width: 100%\"\r\n                v-on:selection-change=\"handleSelectionChange\">\r\n            <el-table-column type=\"selection\"\r\n                             width=\"55\">\r\n            </el-table-column>\r\n            <el-table-column prop=\"name\"\r\n                             label=\"字段名称\">\r\n            </el-table-column>\r\n        ");

// The alias input edits row.alias in place, so the change reaches the objects in multipleSelection
// that saveValueData returns. The input stays disabled until its row is checked.
WriteLiteral("    <el-table-column prop=\"alias\"\r\n                             label=\"显示名称\">\r\n                <template v-slot=\"scope\">\r\n                    <el-input v-model=\"scope.row['alias']\" maxlength=\"300\" \r\n                              placeholder='请输入显示名称' :disabled=\"tableAliasDisabled(scope.row,scope.$index)\"\r\n                              size=\"mini\"/>\r\n                </template>\r\n            </el-table-column>\r\n        </el-table>\r\n    </el-form>\r\n\r\n</div>\r\n    \r\n");
        }

        /// <summary>
        /// Makes a script literal from a view-data value, emitting numbers bare and everything else
        /// as an escaped, double-quoted string.
        /// </summary>
        private static string ToScriptNumber(object value)
        {
            // Formats with invariant culture so the decimal point is always "." whatever the
            // server's culture.
            string text = Convert.ToString(value, CultureInfo.InvariantCulture);
            // Float style accepts sign, fraction, exponent and surrounding whitespace but not
            // group separators. "-3" and "4e1" parse, while "1,5" stays text.
            if (decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out decimal number))
            {
                // Writes the parsed value back in invariant form. "4e1" becomes 40, and "0.10"
                // keeps its scale as 0.10.
                return number.ToString(CultureInfo.InvariantCulture);
            }
            // Non-numeric text is escaped and put in double quotes, so it reaches the script as a
            // string.
            return text == null ? "null" : "\"" + JavaScriptEncoder.Default.Encode(text) + "\"";
        }
    }
}
