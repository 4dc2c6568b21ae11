/*
 * Renders a field picker that runs inside an iframe popup: the user ticks columns of a table,
 * edits their display names, and the result goes back to the parent window. The server writes
 * popupID, isCreate and rowIndex as JSON literals and field as text, and field selects the parent
 * callbacks field + "DlgFrameReady" and field + "DlgFrameReturnData". The ready callback returns
 * typekey, refno, mtable and valueData; for typekey "SysSetForm" the columns come from one
 * SysSetTable getData call on refno, otherwise the tables of database refno are listed and the
 * columns of mtable are fetched by name. setTableColumnData filters the columns and restores
 * earlier choices from valueData.fields, and saveIsOkInner writes the new selection back into
 * valueData.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Razor;
#line 1 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 2 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 3 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 4 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.ViewFeatures;

#line default
#line hidden
#line 5 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\_ViewImports.cshtml"
using System.ComponentModel;

#line default
#line hidden
#line 6 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 7 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\_ViewImports.cshtml"
using System.Threading.Tasks;

#line default
#line hidden
#line 8 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\_ViewImports.cshtml"
using System.Linq.Expressions;

#line default
#line hidden
#line 9 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 10 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc;

#line default
#line hidden
#line 11 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Rendering;

#line default
#line hidden
#line 12 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.ViewFeatures;

#line default
#line hidden
#line 2 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\FlowDefine\BillCodeConfigSet.cshtml"

#line default
#line hidden
    using Microsoft.AspNetCore.Razor.Hosting;
    // Razor page with a dynamic model, found by the view path in its Identifier metadata.
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/FlowDefine/BillCodeConfigSet.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    
    #nullable restore
    internal sealed class Views_FlowDefine_BillCodeConfigSet : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    #nullable disable
    {
        #pragma warning disable 1998
        /// <summary>
        /// Sets ViewData and Layout, registers the Scripts section, which runs only when the layout
        /// renders it, then writes the form markup as the body. Warning 1998 is off because nothing
        /// is awaited.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line 4 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\FlowDefine\BillCodeConfigSet.cshtml"
  
    ViewData["Title"] = "单据编号配置";
    ViewData["MenuKey"] = "CustomFonts";
    // Resolved from this view's folder; this layout must render the Scripts section below, or
    // ASP.NET Core reports it as defined but not rendered.
    Layout = "../Shared/_Manage.cshtml";
   var _app_CultureTag = ViewData["CultureTag"] as string;
    var field = ViewData["field"] as string;

#line default
#line hidden
#nullable disable

#nullable restore
#line 10 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\FlowDefine\BillCodeConfigSet.cshtml"
  
    // The script needs ManageVue and zmutil on the page and the two field-named callbacks on the
    // parent window.
    DefineSection("Scripts", async () =>
    {

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\r\n    <script type=\"text/javascript\">\r\n        var popupID=");
#nullable restore
#line 14 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\FlowDefine\BillCodeConfigSet.cshtml"
               // "5" is written as 5, so isInIframe sees 1*5>0; non-numeric text is written as a
               // quoted string and a missing value as null, giving NaN or 0, and then nothing
               // loads, since mounted does all its work inside the iframe branch.
               Write(ScriptLiteral(ViewData["popupID"]));

#line default
#line hidden
#nullable disable
            WriteLiteral(";\r\n        var isCreate=");
#nullable restore
#line 15 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\FlowDefine\BillCodeConfigSet.cshtml"
                 Write(ScriptLiteral(ViewData["isCreate"]));

#line default
#line hidden
#nullable disable
            WriteLiteral(";\r\n        var rowIndex=");
#nullable restore
#line 16 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\FlowDefine\BillCodeConfigSet.cshtml"
                 // rowIndex is emitted the same way, e.g. "2" as 2, and is kept in the component
                 // data.
                 Write(ScriptLiteral(ViewData["rowIndex"]));

#line default
#line hidden
#nullable disable
            WriteLiteral(";\r\n        var field = \'");
#nullable restore
#line 17 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\FlowDefine\BillCodeConfigSet.cshtml"
                // Written raw between the quotes. A missing field writes nothing, so the script
                // looks up window.parent["DlgFrameReady"] and window.parent["DlgFrameReturnData"].
                Write(field);

#line default
#line hidden
#nullable disable
            // Doubled quotes in these verbatim strings come out as single quotes, and the script
            // runs on across consecutive WriteLiteral calls, breaking even mid-word. collist holds
            // the filtered columns, colTableList what the table shows, multipleSelection the
            // ticked rows, and allDbValues caches table lists per database key. The ready callback
            // must return its config object directly, because its fields are read on the next
            // lines.
            WriteLiteral(@"';
        function isInIframe(){
            return (1*popupID)>0;
        }
        var sres={};

          

sres.myVue = ManageVue({
  data() {
       return {
          popupID:popupID,
          rowIndex:rowIndex,
          isCreate:(isCreate==1),
          allTables:[],
                    multipleSelection: [],
                    collist: [],
                    colTableList: [],
                    typekey: """",
                    refno: """",
                    mtable: """",
           valueData: {},
                    allDbValues: { }
       };
  },
mounted(){ 
    var that = this;
            //that.initConditions();
            if(isInIframe())
            {
                //隐藏框架的上 左 下
                that.hideFrameDiv();
                var cfgdata=window.parent[field + ""DlgFrameReady""](popupID, window);
                that.typekey = cfgdata.typekey;
                that.refno = cfgdata.refno;
                that.mtable = cfgdata.mtable;
                    ");
            // For "SysSetForm" the columns are read with isEntity true. Otherwise the table list
            // is loaded, and the columns of mtable are fetched only when mtable is set, so an
            // empty mtable leaves the column table empty until a main table is chosen.
            // showMainTable hides the table selector for "SysSetForm".
            WriteLiteral(@"that.valueData = cfgdata.valueData;
                if (that.typekey == ""SysSetForm"") {
                        zmutil.getJson(""SysSetTable"", ""getData"", { id: that.refno }, function (objData) {
                            that.setTableColumnData(objData,true);
                        });
                } else {
                    that.getAllTableAndViewsByDb(that.refno, function (tlist) {
                        console.log(tlist);
                        that.allTables = tlist;
                        if (that.mtable) {
                            that.getDataByPyName(that.mtable);
                        }
                    });
                }
              
            }
           
},
 computed: {
                showMainTable: function () {
                    var that = this;
                     return that.typekey != ""SysSetForm"";
                },
                tableAliasDisabled() {
                    var that = this;
                    return function (row, index");
            // tableAliasDisabled returns a function that the template calls for each row: the
            // alias input is enabled only when a ticked row has the same name, a missing selection
            // disables every input, and index is ignored. mainTableChanged reloads the columns
            // when another main table is picked.
            WriteLiteral(@") {
                        var selection = that.multipleSelection;
                        if (!selection) { 
                            return true;
                        }
                        for (var item of selection) { 
                            if (item.name == row.name) { 
                                return false;
                            }
                        }
                        return true;
                    };
                }
 },
    methods: {
        mainTableChanged: function (val) {
                    var that = this;
                     console.log(val);
                    that.getDataByPyName(val);
        },
        setTableColumnData: function (objData,isEntity) {
                    var that = this;
                    var fields = [];
                    for (var col of objData.Columns) {
                        var name = col[""8""];
                        if (isEntity) {
                            name = zmutil.firstLower(col[""1");
            // Each column is a row keyed by the strings "8", "1", "2", "9", "10" and "3". The name
            // comes from "8", or from "1" with its first letter lowered when isEntity is true. A
            // row is skipped when "9" is above 0, when "10" is Collection, Virtual or
            // VirtualObject, or when "3" is TEXT, LOB or TIMESTAMP.
            WriteLiteral(@"""]);
                        }
                        var alias = col[""2""];
                            if (col[""9""] > 0) {
                                //主键
                                continue;
                            }
                        var propType = col[""10""];
                        if (propType == ""Collection"" || propType == ""Virtual"" || propType == ""VirtualObject"") {
                            //集合类型的字段
                            continue;
                        }
                        var dataType = col[""3""];
                        if (dataType == ""TEXT"" || dataType == ""LOB"" || dataType == ""TIMESTAMP"") {
     
                            continue;
                        }
                        var newItem = {};
                        newItem.name = name;
                        newItem[""dataType""] = dataType;
                        if (!alias) {
                            alias = name;
                        }
                        newItem.alias");
            // An empty alias from "2" falls back to the name: a column with "8" = "code" and "2" =
            // "" becomes { name: "code", dataType, alias: "code" }. When valueData.fields is
            // non-empty, each kept column whose name matches a saved field takes the saved alias
            // and joins the selection; saved fields whose name no longer appears are dropped.
            WriteLiteral(@" = alias;
                        fields.push(newItem);
                    }
                    that.collist = fields;
            var valueData = that.valueData;
            var selection = [];
            if (valueData && valueData.fields && valueData.fields.length > 0) {
                        for (var row of that.collist) {
                           var findItem= valueData.fields.find(function (item) {
                                return item.name == row.name;
                            });
                            console.log(findItem);
                            if (findItem) {
                                row.alias = findItem.alias;
                                selection.push(row);
                            }
                        }
                        console.log(that.collist);
                             that.multipleSelection = selection;
                        that.colTableList = that.collist;
                that.$nextTick(function () {

          ");
            // $nextTick waits until the table has rendered colTableList before ticking rows, and
            // the ticked objects are the same ones the table shows. When nothing was saved,
            // colTableList gets the filtered list and no rows are ticked here. getDataByPyName
            // reads columns by table name and database refno, with isEntity false.
            WriteLiteral(@"                  console.log(that.multipleSelection);
                            that.multipleSelection.forEach(row => {
                                this.$refs.colTableList.toggleRowSelection(row);
                            });
                });
            }
            else {
                that.colTableList = fields;
            }
        },
                getDataByPyName: function (pyname) {
                        var that = this;
                    zmutil.getJson(""SysSetTable"", ""getDataByPyName"", { pyname: pyname, dbsno: that.refno }, function (objData) {
                            that.setTableColumnData(objData,false);
                        });
                   
                },
                getAllTableAndViewsByDb: function (db, callback) {
                    var that = this;
                    var funname = ""getAllTableAndViewsByDb"";
                    var querys = { db: db };
                    if (that.allDbValues[db]) {
                        if (");
            // getAllTableAndViewsByDb answers from allDbValues once a database has been fetched,
            // and otherwise stores objData.list under db before calling back; callback may be
            // omitted. Two calls for the same db made before the first reply both fetch.
            // saveValueData sets valueData.fields to the ticked rows, which carry the aliases
            // typed into the inputs, and returns that same valueData object.
            WriteLiteral(@"callback) {
                            callback(that.allDbValues[db]);
                        }
                    }
                    else {
                        zmutil.getJson(""SysSetTable"", funname, querys, function (objData) {
                            console.log(objData);
                            that.allDbValues[db] = objData.list;
                            if (callback) {
                                callback(objData.list);
                            }

                        });
                    }

                },
                saveValueData: function () {
                    var that = this;
                    var selection = that.multipleSelection;
                    that.valueData.fields = selection;
                    return that.valueData;
                },
        checkSave: function() {
            var that = this;
           if (!that.multipleSelection || that.multipleSelection.length == 0) {
                    that.$message(""最少选择一个字段！"");
                    return false;");
            // handleSelectionChange replaces multipleSelection with the table's full selection.
            // saveIsOkInner, reached through window.saveIsOk, returns false after checkSave's
            // message when nothing is ticked; otherwise it sends { result: "ok", data: valueData,
            // mtable } to the parent's field + "DlgFrameReturnData" and returns true.
            WriteLiteral(@"
            }
            return true;
        },
                handleSelectionChange(val) {
                    console.log(val);
                    this.multipleSelection = val;
                },
        saveIsOkInner: function() {
            var that = this;
            if (that.checkSave()) {
                var citem = {
                    result: ""ok"",
                    data: that.saveValueData(),
                    mtable: that.mtable
                };
                window.parent[field + ""DlgFrameReturnData""](popupID, citem);
                return true;
            }
            return false;
        }
    }
});


  window.saveIsOk = function () {
      return sres.myVue.saveIsOkInner();
       };
</script>
<style type=""text/css"">
    .icons_container{
          display:flex;
            flex-direction:row;
            flex-wrap:wrap;
    }
    .cur_select_fun{
        display:flex;
        flex-direction:row;
    }
    .device_mobi  .cur_select_fun{");
            // Under device_mobi, cur_select_fun stacks vertically; elsewhere it stays a row.
            WriteLiteral(@"
        flex-direction:column;
    }

    .cur_select_fun_right{
         display:flex;
        flex-direction:column;
    }

</style>
");

#line default
#line hidden
#nullable disable
                }
            );

#line 256 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\FlowDefine\BillCodeConfigSet.cshtml"
  

#line default
#line hidden
#nullable disable
#nullable restore
#line 257 "E:\cctool-project\service-cctool-web\QuanoTec.WebToolkit\Views\FlowDefine\BillCodeConfigSet.cshtml"
   

#line default
#line hidden
#nullable disable

            // Bound by name to the component: the main-table select appears only when
            // showMainTable is true, writes mtable and calls mainTableChanged on change, and
            // ref="colTableList" is the handle the restore step uses to tick rows.
            WriteLiteral(@"


<div class=""zm-form-wrapper"">
    <el-form ref=""formData""  label-width=""120px"" class=""zm-form"">
        <el-form-item class=""form-group"" v-if=""showMainTable"" label=""主表"" prop=""mtable"">
            <el-select v-model=""mtable"" id='id_MainTable' class='zm-form-select-control ' v-on:change='mainTableChanged'>
                <el-option v-for=""item in allTables""
                           :key=""item.value""
                           :label=""item.content""
                           :value=""item.value"">
                </el-option>
            </el-select>
        </el-form-item>
        <el-table ref=""colTableList""
                  :data=""colTableList""
                  style=""width: 100%""
                v-on:selection-change=""handleSelectionChange"">
            <el-table-column type=""selection""
                             width=""55"">
            </el-table-column>
            <el-table-column prop=""name""
                             label=""字段名称"">
            </el-table-column>
        ");
            // Each input edits the alias on its row object in place, so the edit travels with that
            // row in multipleSelection; maxlength caps it at 300 characters.
            WriteLiteral(@"    <el-table-column prop=""alias""
                             label=""显示名称"">
                <template v-slot=""scope"">
                    <el-input v-model=""scope.row['alias']"" maxlength=""300"" 
                              placeholder='请输入显示名称' :disabled=""tableAliasDisabled(scope.row,scope.$index)""
                              size=""mini""/>
                </template>
            </el-table-column>
        </el-table>
    </el-form>

</div>
    
");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Converts a ViewData value into a JavaScript literal: text that parses as a finite number
        /// under the invariant culture is written as that number, e.g. "7" as 7 and "-0.25" as
        /// -0.25; other strings stay quoted JSON, and non-strings are serialized as they are.
        /// </summary>
        private global::Microsoft.AspNetCore.Html.IHtmlContent ScriptLiteral(object value)
        {
            // Text such as "NaN" or "Infinity" parses but fails IsFinite, so it is written as a
            // quoted string.
            if (value is string text && double.TryParse(text, global::System.Globalization.NumberStyles.Float, global::System.Globalization.CultureInfo.InvariantCulture, out var number) && double.IsFinite(number))
            {
                return Json.Serialize(number);
            }
            return Json.Serialize(value);
        }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        /// <summary>
        /// Injected on page activation; ScriptLiteral relies on it before any script value is
        /// written.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
