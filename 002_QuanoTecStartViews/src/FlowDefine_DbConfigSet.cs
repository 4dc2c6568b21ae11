/*
 * Renders the database step editor page: a Vue form, normally shown in a popup frame, that
 * configures a dbselect, dbinsert, dbupdate or dbdelete step against one table, with joins, fields
 * and conditions. Server code reads ViewData for the database number, step type, culture and pick
 * lists, and writes them into the form markup and into a Scripts section. The script binds the
 * form directly to the parent window's _dbCommonData object and loads table column metadata on
 * demand through a per-page cache. From that metadata it derives aliases, join options, fields and
 * conditions. The parent calls window.saveIsOk, which validates the form and, only when every
 * check passes, hands the same object back through window.parent.frameReturnData.
 */
using System.Data;
using System.Text;



using QuanoTec.Sys.Resources;
using QuanoTec.Util;
using QuanoTec.StartViews;


using System.Dynamic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Web;

namespace QuanoTec.StartViews
{
    #line hidden
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Text;
    using global::System.Threading.Tasks;
    
    /// <summary>
    /// Has no fields of its own; everything it needs comes from ViewData, and all output goes
    /// through the inherited Write, WriteLiteral and attribute writers.
    /// </summary>
    public class FlowDefine_DbConfigSet : QuanoTec.StartViews.RazorViewBase<object>
    {
        #line hidden
        #pragma warning disable 1998
        /// <summary>
        /// Writes the Scripts section first and then the form markup. Nothing here is awaited, so
        /// the whole body runs synchronously even though the method is async.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
// Used only to localize the database label. A missing value, or one that is not a string, becomes
// null through the as cast.
string by = ViewData["CultureTag"] as string;
// Becomes the Vue data property dbsno. The read-only database select shows it, and getDataByPyName
// sends it with every column lookup.
string dbsno = ViewData["dbsno"] as string;
// Becomes the Vue data property stype. When it is dbquery or dbscript, isFlow is false, so the
// result type and query range rows are hidden.
string stype = ViewData["stype"] as string;
            ViewData["Title"] = "数据库设置";
            ViewData["MenuKey"] = "CustomFonts";
            Layout = "../Shared/_Manage.cshtml";
WriteLiteral("\r\n");
        
            // Script partials, the inline Vue app and the page styles all go into the Scripts
            // section, kept apart from the form markup written after it.
            DefineSection("Scripts", async() => {
WriteLiteral("\r\n    ");
#nullable restore
#line 21 "..\..\server\wwwapp\View\FlowDefine\FlowDefine_DbConfigSet.cshtml"
  // These three partials are written before the inline script. That script calls DbCommonManageVue
  // and DbCommonFieldsScriptExtData without defining them, so both must already exist on the page
  // when it runs.
  PartialView(new FlowDefine_DbCommonConditionsScript());

#line default
#line hidden
#nullable disable
WriteLiteral("\r\n    ");
#nullable restore
#line 22 "..\..\server\wwwapp\View\FlowDefine\FlowDefine_DbConfigSet.cshtml"
  PartialView(new FlowDefine_DbCommonFieldsScript());

#line default
#line hidden
#nullable disable
WriteLiteral("\r\n    ");
#nullable restore
#line 23 "..\..\server\wwwapp\View\FlowDefine\FlowDefine_DbConfigSet.cshtml"
  PartialView(new FlowDefine_DbCommonScript());

#line default
#line hidden
#nullable disable
// popupID, isCreate and rowIndex are written as bare script expressions rather than strings, so
// each ViewData value must render as a number. isInIframe multiplies popupID by 1 and treats any
// result above 0 as running inside a popup, e.g. 3 gives true and 0 gives false.
WriteLiteral("\r\n    <script type=\"text/javascript\">\r\n        var popupID=");
#nullable restore
#line 25 "..\..\server\wwwapp\View\FlowDefine\FlowDefine_DbConfigSet.cshtml"
               Write(ViewData["popupID"]);

#line default
#line hidden
#nullable disable
WriteLiteral(";\r\n        var isCreate=");
#nullable restore
#line 26 "..\..\server\wwwapp\View\FlowDefine\FlowDefine_DbConfigSet.cshtml"
                Write(ViewData["isCreate"]);

#line default
#line hidden
#nullable disable
WriteLiteral(";\r\n        var rowIndex=");
#nullable restore
#line 27 "..\..\server\wwwapp\View\FlowDefine\FlowDefine_DbConfigSet.cshtml"
                Write(ViewData["rowIndex"]);

#line default
#line hidden
#nullable disable
// dbCommonData is the parent window's object, not a copy, and formData is set to it below. Every
// edit in this form therefore changes the parent's data even before saving. When no table is
// chosen yet, the step counts as newly created: for dbselect, an empty or void resultType becomes
// HashList, and other tags keep their resultType.
WriteLiteral(@";
        function isInIframe(){
            return (1*popupID)>0;
        }
        var sres={};
        var dbCommonData=window.parent._dbCommonData;
if (!dbCommonData.table) {//数据表为空的时候默认是第一次的新建状态
    if (dbCommonData.tag == ""dbselect"") {
        if ((!dbCommonData.resultType) || dbCommonData.resultType == ""void"") {
            dbCommonData.resultType = ""HashList"";
        }
    }
}

sres.myVue = DbCommonManageVue({
  data() {
                var datas = {
                    dbsno: """);
#nullable restore
#line 42 "..\..\server\wwwapp\View\FlowDefine\FlowDefine_DbConfigSet.cshtml"
                       // dbsno and stype are written inside double-quoted script strings, so both
                       // data properties hold strings.
                       Write(dbsno);

#line default
#line hidden
#nullable disable
WriteLiteral("\",\r\n                    stype: \"");
#nullable restore
#line 43 "..\..\server\wwwapp\View\FlowDefine\FlowDefine_DbConfigSet.cshtml"
                       Write(stype);

#line default
#line hidden
#nullable disable
// isCreate becomes a boolean by comparing the written number with 1. allTableValues is the
// column-metadata cache that getDataByPyName fills. joinFieldsForRefresh is a counter that goes up
// each time join table metadata arrives. DbCommonFieldsScriptExtData receives the data object
// before it is returned, so it can add properties. On mount, initFormData loads metadata first.
// Then, only inside a popup, the frame chrome is hidden and frameReady tells the parent that this
// window is usable.
WriteLiteral(@""",
                    popupID: popupID,
                    rowIndex: rowIndex,
                    isCreate: (isCreate == 1),
                    allTableValues: {},
                    fieldCheckAll: false,
                    fieldInRefresh: false,
                    hasSeniorFieldType: true,
                    activeTabName: ""id_base"",
                    joinFieldsForRefresh: 10000,
                    formData: dbCommonData
                };
        DbCommonFieldsScriptExtData(datas);
        return datas;
  },
mounted(){ 
            var that = this;
            that.initFormData();
            if(isInIframe())
            {
                //隐藏框架的上 左 下
                that.hideFrameDiv();
                window.parent.frameReady(popupID, window);
            }
},
    computed: {
                 isDbSql: function() {
                     var that = this;
                     return that.stype == ""dbquery"";
                },
                isDbSqlOrScript: function() {
                           var that = this;
    ");
                // isFlow is simply the negation of isDbSqlOrScript. dataStartLabel sets both the
                // start field's label and its error messages: pageNoSize means a page number
                // counted from 1, and any other range means a position counted from 0. isDbEdit
                // covers only dbupdate and dbinsert, so dbdelete gets neither select nor edit
                // behavior. resultTypeOptions always offers void. dbselect adds Hash and HashList,
                // dbinsert adds int and long, and the other tags get void alone.
                WriteLiteral(@"                       return that.stype == ""dbquery""||that.stype == ""dbscript"";
               },
                         isFlow: function() {
                                  var that = this;
                                  return !that.isDbSqlOrScript;
                       },
                dataStartLabel: function () {
                    var that = this;
                    return that.formData.selectType == 'pageNoSize' ? ""从1开始页码"" : ""从0开始位置"";
                },
        isDbSelect: function() { 
          var that = this;
            return that.formData.tag == ""dbselect"";
        },
        isDbEdit: function() { 
            var that = this;
            return that.formData.tag == ""dbupdate""||that.formData.tag == ""dbinsert"";
        },
        resultTypeOptions: function() {
            var that = this;
            var list = [];
              list.push({
                    value: ""void"",
                    label: ""无"",
                });
            if (that.formData.tag == ""dbselect"") {
                list.push");
                // JoinCanNotMoveUp and JoinCanNotMoveDown are computed values that return
                // functions, so the table template can call them for each row. They disable moving
                // up on the first row and moving down on the last row, which keeps doJoinUp and
                // doJoinDown inside the array bounds.
                WriteLiteral(@"({
                    value: ""Hash"",
                    label: ""单个对象Hash"",
                });
                list.push({
                    value: ""HashList"",
                    label: ""对象列表HashList"",
                });
            }
            else {
                if (that.formData.tag == ""dbinsert"") {
                    list.push({
                        value: ""int"",
                        label: ""整数int"",
                    });
                    list.push({
                        value: ""long"",
                        label: ""长整数long"",
                    });
                }
            }
            return list;
        },
        JoinCanNotMoveUp() {
            var that = this;
            return function(row, index) {
                return index == 0;
            };
        },
        JoinCanNotMoveDown() {
            var that = this;
            return function(row, index) {
                var curLen = that.formData.joins.length;
                return (curLen - 1) == index;
            };
        },
        joinFields: function() {
            var that = this;
            return function(row) {
                va");
                // joinFields reads joinFieldsForRefresh before it checks the cache. That read
                // makes the join-field options depend on the counter, so bumping it re-evaluates
                // them once a table's columns have been cached. onFields does not read the
                // counter. Both return an empty list until the table's metadata is cached, and
                // both build their options through columnToOptions.
                WriteLiteral(@"r joinTable = row[""joinTable""];
                if (that.joinFieldsForRefresh < 0) { 
                      return [];
                }
                if (that.allTableValues[joinTable]) {
                    var table = that.allTableValues[joinTable];
                    return that.columnToOptions(table);
                }
                return [];
            };
        },

        onFields: function() {
            var that = this;
            return function(row) {
                var onTable = row[""onTable""];
                if (that.allTableValues[onTable]) { 
                  var table = that.allTableValues[onTable];
                    return that.columnToOptions(table);
                }
                return [];
            };
        },
        onJoinTables: function() {
            var that = this;
            return function(row) {
                return that.allTables;
            };
        },
        allTables: function() {
            var that = this;
            var list = [];
            var formData = this.fo");
                // allTables lists the main table first, then each join's table in join order.
                // Empty names are skipped and duplicates are kept. onJoinTables returns this same
                // list for every row, so a join can only attach to a table already in the query.
                // findColumnByName returns the first column whose name matches, or null.
                WriteLiteral(@"rmData;
            if (formData.table) {
                list.push({
                    value: formData.table,
                    label: formData.table
                });
            }
            var joins = formData.joins;
            if (joins && joins.length > 0) {
                for (var join of joins) {
                    if (join.joinTable) {
                        list.push({
                            value: join.joinTable,
                            label: join.joinTable
                        });
                    }
                }
            }
            return list;
        },
 },
    methods: {
        findColumnByName: function(table, colName) { 
                 for (var col of table.Columns) {
                        var value = col[""8""];
                     if (value == colName) { 
                         return col;
                     }
                    }
            return null;
        },
        columnToOptions: function(table) {
  ");
                // Column objects are keyed by numeric strings. col["8"] serves as the column name
                // and option value. When col["2"] is set, it is appended to the label, e.g. a name
                // of id with "2" set to X gives the label idX. checkSave stops at the first
                // failure after showing one message, so each save attempt reports only one
                // problem. A missing table fails for every tag, while the checks that follow apply
                // only to dbselect.
                WriteLiteral(@"                  var colums = [];
                    for (var col of table.Columns) {
                        var label = col[""8""];
                        if (col[""2""]) {
                            label = label + col[""2""];
                        }
                        colums.push({
                            value: col[""8""],
                            label: label
                        });
                    }
                    return colums;
        },
        checkSave: function() {
            var that = this;
            if (!that.formData.table) { 
                that.$message(""没有选择表/视图！"");
                return false;
            }
            if (that.isDbSelect) {
                if (that.formData.joins && that.formData.joins.length > 0) {
                    if (!that.formData.alias) {
                        that.$message(""有连接条件的情况下表别名不能为空！"");
                        return false;
                    }
                    var rowNumber = 0;
                    for (var join of that.formData.joins) {
                        rowNumber++;
                        if ");
                // Join rows are checked in order, with a 1-based row number in each message.
                // joinTable, joinTableAlias, joinField, onTable and onField must all be non-empty.
                // The main alias becomes required as soon as any join exists.
                WriteLiteral(@"(!join[""joinTable""]) {
                            that.$message(""连接表不能为空！连接->行"" + rowNumber);
                            return false;
                        }
                        if (!join[""joinTableAlias""]) {
                            that.$message(""表别名不能为空！连接->行"" + rowNumber);
                            return false;
                        }
                        if (!join[""joinField""]) {
                            that.$message(""字段不能为空！连接->行"" + rowNumber);
                            return false;
                        }
                        if (!join[""onTable""]) {
                            that.$message(""被连接表不能为空！连接->行"" + rowNumber);
                            return false;
                        }
                        if (!join[""onField""]) {
                            that.$message(""被连接字段不能为空！连接->行"" + rowNumber);
                            return false;
                        }
                    }
                }
     ");
                // When isAllCount is 1 (loose equality, so "1" also counts), a total-count
                // variable name is required. Any range other than all needs ordering: either
                // custom order SQL text, or at least one field whose order is asc or desc. For
                // example, fields with orders '' and 'desc' pass at the second row.
                WriteLiteral(@"           if (that.formData.isAllCount == 1) {
                    if (!that.formData.allCount) {
                        that.$message(""总条数变量不能为空！"");
                        return false;
                    }
                }
                if (that.formData.selectType != 'all') {

                    if (!that.formData.cusOrders) {
                        var hasFieldOrder = false;
                        if (that.formData.fields && that.formData.fields.length > 0) {
                            var rowNumber = 0;
                            for (var field of that.formData.fields) {
                                rowNumber++;
                                if (field[""order""] == ""asc"" || field[""order""] == ""desc"") {
                                    hasFieldOrder = true
                                    break;
                                }
                            }
                        }
                        if (!hasFieldOrder) {
                            that.$mes");
                // dataLimit and dataStart are compared with string literals using loose equality.
                // An empty string or "0" is rejected, and a numeric 0 already fails the empty
                // check. top needs only a limit, while startLimit and pageNoSize also need a
                // start. Only pageNoSize rejects a start of "0", because its pages count from 1.
                WriteLiteral(@"sage(""当查询范围不是全部时，必须设置排序信息！"");
                            return false;
                        }

                    }


                    if (that.formData.selectType == 'top' || that.formData.selectType == 'startLimit' || that.formData.selectType == 'pageNoSize') {

                        if (that.formData.dataLimit == """") {
                            that.$message(""查询条数不能为空！"");
                            return false;
                        }
                        if (that.formData.dataLimit == ""0"") {
                            that.$message(""查询条数不能为0！"");
                            return false;
                        }

                        if (that.formData.selectType == 'startLimit' || that.formData.selectType == 'pageNoSize') {

                            if (that.formData.dataStart == """") {
                                that.$message(that.dataStartLabel + ""不能为空！"");
                                return false;
                            }
                            if (that.formData.selectType == 'pageNoSize') {
                                if (that.formData.dataStart == ""0"") {
            ");
                // Each custom-SQL pair follows one rule. A type above 0 requires its text, a type
                // of exactly 0 clears the text, and any other type leaves the text as it is. The
                // clearing writes into formData, which is the parent's object, so it happens even
                // when a later check rejects the save.
                WriteLiteral(@"                        that.$message(that.dataStartLabel + ""不能为0！"");
                                    return false;
                                }
                            }
                        }
                    }
                }


                if (that.formData.cusJoinsType > 0) {
                    if (!that.formData.cusJoins) {
                        that.$message(""连接sql不能为空！"");
                        return false;
                    }
                }
                else if (that.formData.cusJoinsType == 0) {
                    that.formData.cusJoins = """";
                }


                if (that.formData.cusConditionsType > 0) {
                    if (!that.formData.cusConditions) {
                        that.$message(""条件sql不能为空！"");
                        return false;
                    }
                }
                else if (that.formData.cusConditionsType == 0) {
                    that.formData.cusConditions = """";
                }

                if (that.formData.cusOrdersType");
                // Orders, fields and groups follow the same type-and-text rule as joins and
                // conditions. All five run only for dbselect.
                WriteLiteral(@" > 0) {
                    if (!that.formData.cusOrders) {
                        that.$message(""排序sql不能为空！"");
                        return false;
                    }
                }
                else if (that.formData.cusOrdersType == 0) {
                    that.formData.cusOrders = """";
                }


                if (that.formData.cusFieldsType > 0) {
                    if (!that.formData.cusFields) {
                        that.$message(""字段sql不能为空！"");
                        return false;
                    }
                }
                else if (that.formData.cusFieldsType == 0) {
                    that.formData.cusFields = """";
                }

                if (that.formData.cusGroupsType > 0) {
                    if (!that.formData.cusGroups) {
                        that.$message(""分组sql不能为空！"");
                        return false;
                    }
                }
                else if (that.formData.cusGroupsType == 0) {
                    that.formData");
                // checkSaveFields and then checkSaveConditions run for every tag after the
                // dbselect block, and either can still reject the save. saveIsOkInner sends data
                // only on success: it passes result ok plus formData to frameReturnData with this
                // popup's id and returns true. window.saveIsOk, defined after the app, is how the
                // parent triggers it. doJoinUp removes a row and reinserts it one slot earlier,
                // e.g. index 2 of [a,b,c] gives [a,c,b].
                WriteLiteral(@".cusGroups = """";
                }
            }
            if (!that.checkSaveFields()) {
                 return false;
            }
             if (!that.checkSaveConditions()) {
                 return false;
            }
            return true;
        },
        saveIsOkInner: function() {
            var that = this;
            if (that.checkSave()) {
                var citem = {
                    result: ""ok"",
                    data: that.formData,
                };
                window.parent.frameReturnData(popupID, citem);
                return true;
            }
            return false;
        }
        ,
        doJoinDelete: function(row, index) {

            var that = this;
            that.formData.joins.splice(index, 1);
        },
        doJoinUp: function(row, index) {
            var that = this;
            var deleteArray = that.formData.joins.splice(index, 1);
            that.formData.joins.splice(index - 1, 0, deleteArray[0]);
        },
        doJoinDown: function(row, index) {
            var th");
                // doJoinDown reinserts the row one slot later, e.g. index 0 of [a,b,c] gives
                // [b,a,c]. doJoinAdd appends an inner join whose onTable is the main table. When
                // that table's columns are already cached, it preselects the table's key column,
                // or its first suitable column, as onField; otherwise onField stays empty. Because
                // it pushes onto formData.joins, joins must already be an array.
                WriteLiteral(@"at = this;
            var deleteArray = that.formData.joins.splice(index, 1);
            that.formData.joins.splice(index + 1, 0, deleteArray[0]);
        },
        doJoinAdd: function() {
            var that = this;
             var newItem = {
                joinType: ""innerJoin"",
                joinTable: """",
                joinTableAlias: """",
                joinField: """",
                   onTable:that.formData.table,
                   onField: """",
            };
            var table = that.allTableValues[that.formData.table];
            if (table) {
                var fcol = that.getTableKeyOrFirstCol(table);
                   if (fcol && fcol[""8""]) {
                 newItem[""onField""] = fcol[""8""];
                   }
            }
            that.formData.joins.push(newItem);
        },

        getDataByPyName: function(pyname,callback) { 
            var that = this;
            if (that.allTableValues[pyname]) {
                if (callback) {
                 ");
                // On a cache hit the callback runs immediately. On a miss, zmutil.getJson asks
                // SysSetTable/getDataByPyName with the name and this page's dbsno, and the
                // callback runs when the reply arrives. The reply is cached under its CustomName,
                // not the requested name, so later calls hit the cache only when the two match.
                // initFormData loads the saved main table, then each join table, bumping the
                // counter after each join's reply so its field list fills in.
                WriteLiteral(@"   callback(that.allTableValues[pyname]);
                }
            }
            else {
                        zmutil.getJson(""SysSetTable"", ""getDataByPyName"", { pyname: pyname, dbsno: that.dbsno }, function (objData) {
                      that.allTableValues[objData.CustomName] = objData;
                      if (callback) { 
                          callback(objData);
                      }
               
                 });
            }
        },
        initFormData: function() { 
            var that = this;
            if (that.formData.table) { 
                that.tableChangedCore(that.formData.table);
                if (that.formData.joins) { 
                    for (var join of that.formData.joins) {
                        var joinTable = join[""joinTable""];
                         that.getDataByPyName(joinTable, function(objData) {
                             //为了强制刷新数据
                           that.joinFieldsForRefresh = that.joinFieldsForRefresh + 1;
                 ");
                // tableChangedCore only loads the table into the cache and logs it. tableChanged,
                // bound to the table select, rebuilds the step from the new table's columns. The
                // alias becomes the table name's first character, e.g. order_item gives o. Fields,
                // conditions and joins are all replaced, so earlier settings for them are lost.
                WriteLiteral(@"       });
                    }
                }
            }
        },

       tableChangedCore: function(val) {
            var that = this;
            that.getDataByPyName(val, function(objData) {
                console.log(objData);
            });
        },
        tableChanged: function(val) {
            var that = this;
            console.log(val);
            that.getDataByPyName(val, function(objData) {
                that.formData.alias = """" + val[0];
                var fields = [];
                var conditions = [];
                for (var col of objData.Columns) {
                      var name = col[""8""];
                    if (that.isDbEdit) {
                        var keyType = 1 * col[""9""];
                                if (that.formData.tag == ""dbupdate"") {
                                    if (keyType > 0) {
                                        //主键
                                        var newConditionItem = that.newConditionItem();
                                        newConditionItem.field = name;
          ");
                // For edit tags, col["9"], read as a number, decides how each column is treated.
                // For dbupdate, every column with a value above 0 becomes a condition carrying its
                // data type and its l, p and s values. A value of 1 is never a field for insert or
                // update; for dbinsert it also sets resultType to long when the type is BIGINT and
                // to int otherwise.
                WriteLiteral(@"                              newConditionItem[""dataType""] = col[""3""];
                                        newConditionItem[""l""] = col[""4""];
                                        newConditionItem[""p""] = col[""5""];
                                        newConditionItem[""s""] = col[""6""];
                                        conditions.push(newConditionItem);
                                    }
                                }
                        if (keyType == 1) {
                            if (that.formData.tag == ""dbinsert"") {
                                //自增主键
                                that.formData.resultType = (col[""3""] == ""BIGINT"" ? ""long"" : ""int"");
                            }
                            continue;
                        }
                        else if (keyType > 1) {
                            if (that.formData.tag == ""dbinsert"") {
                                //非自增主键
                                that.formData.resultType = ""void"";
                            }
                            else {
         ");
                // For dbinsert, a value above 1 sets resultType to void and the column stays a
                // field, but dbupdate drops it from the fields. For dbselect and dbdelete every
                // column becomes a field and no conditions are built. Columns that reach this
                // point become fields, in column order, with the name, data type and l, p, s
                // values copied from the column.
                WriteLiteral(@"                           //修改时候不修改自增主键
                                continue;
                            }

                        }
                    }
            
                    var newItem = that.newField();
                    newItem.name = name;
                    newItem[""dataType""] = col[""3""];
                    newItem[""l""] = col[""4""];
                    newItem[""p""] = col[""5""];
                    newItem[""s""] = col[""6""];
                    fields.push(newItem);
                }
                that.formData.fields =fields;

                that.formData.conditions =conditions;
                that.formData.joins = [];
            });
        },
        genArrayAlias: function(joinIndex) {
            var that = this;
            var arrayAlias = [];
            if (that.formData.alias) {
                arrayAlias.push(that.formData.alias);
            }
            var joins = that.formData.joins;
            if (joins && joins.length > 0) {
                for (var index = 0; index < joins.length; index++) {
            ");
                // genArrayAlias collects the main alias and every other join's alias. It skips the
                // row at joinIndex, so that row's current alias does not count as a collision with
                // itself. genJoinTableAlias first tries the table's first letter. It then appends
                // the first letter of each later underscore-separated part, checking after each
                // addition.
                WriteLiteral(@"        if (index != joinIndex) {
                        var join = joins[index];
                        if (join[""joinTableAlias""]) {
                            arrayAlias.push(join[""joinTableAlias""]);
                        }
                    }
                }
            }
            return arrayAlias;
        },
       genJoinTableAlias: function(tableName, joinIndex) {
              var that = this;
              var arrayAlias =that.genArrayAlias(joinIndex);
                var alias = """" + tableName[0];
           if (arrayAlias.indexOf(alias) < 0) {
               return alias;
           }
           if (tableName.indexOf(""_"")) {
               var arr = tableName.split(""_"");
               for (var index = 1; index < arr.length; index++) {
                   alias = alias + arr[index][0];
                   if (arrayAlias.indexOf(alias) < 0) {
                       return alias;
                   }
               }
           ");
                // If every letter attempt is taken, counters are appended to the last attempt
                // cumulatively. For example, order_item with o and oi taken tries o, then oi, then
                // oi1, then oi12. After counter 999 the last attempt is returned even if it is
                // taken.
                WriteLiteral(@"}
           var intIndex = 1;
           while (intIndex < 1000) { 
                alias = alias + intIndex;
                  if (arrayAlias.indexOf(alias) < 0) {
                       return alias;
                   }
               intIndex++;
           }
           return alias;
       },
        joinTableChanged: function(row, index){
            var that = this;
            var joinTable = row[""joinTable""];
             that.getDataByPyName(joinTable, function(objData) {

                 if (!row[""joinField""]) {
                     var fcol = that.getTableKeyOrFirstCol(objData);
                     if (fcol && fcol[""8""]) {
                         row[""joinField""] = fcol[""8""];
                     }
                 }
                 if (!row[""joinTableAlias""]) { 
                     row[""joinTableAlias""] = that.genJoinTableAlias(joinTable, index);
                 }
                 //为了强制刷新数据
               that.joinFieldsForRefresh = that.joinFieldsForRefresh + 1;
                console.log(objData);
          ");
                // joinTableChanged fills only blank values. joinField gets the new table's key or
                // first suitable column, joinTableAlias gets a fresh alias, and then the counter
                // is bumped. getTableKeyOrFirstCol returns the first column whose col["9"] is
                // truthy. Failing that, it returns the first INT, LONG, BIGINT or VARCHAR column,
                // then simply the first column, and finally null for a table with no columns.
                WriteLiteral(@"  });
        
        }
        ,
        getTableKeyOrFirstCol: function(table) {
            var that = this;
            var colums = [];
            for (var col of table.Columns) {
                if (col[""9""]) {
                    return col;
                }
                var dataType = col[""3""];
                if (dataType == ""INT"" || dataType == ""LONG"" || dataType == ""BIGINT"" || dataType == ""VARCHAR"") {
                    colums.push(col);
                }
            }
            if (colums.length > 0) {
                return colums[0];
            }
            if (table.Columns.length > 0) {
                return table.Columns[0];
            }
            return null;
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
    .device_mobi  .cur_select_fun{
        flex-direction:column;
    }

    .cur_select_fun_right{
         display:flex;
        flex-direction:column;
");
                // type-value-row keeps each custom-SQL type selector and its input side by side
                // without wrapping. Under device_mobi, the selection area stacks vertically.
                WriteLiteral(@"    }

        .type-value-row{
            display: flex;
            flex-direction: row;
            flex-wrap:nowrap;
        }

</style>
");
            }
            );
// Every control binds into formData or page data, so edits land in the parent's shared object at
// once. The first tab opens by default because activeTabName starts as id_base.
WriteLiteral("\r\n\r\n\r\n<div class=\"zm-form-wrapper\">\r\n     \r\n    <el-form ref=\"formData\" :model=\"formData\"  label-width=\"120px\"  class=\"zm-form\">\r\n<el-tabs class=\"zm-nav-tabs\" v-model=\"activeTabName\">\r\n    \r\n  <el-tab-pane  name=\"id_base\" label=\"基本\">\r\n                <el-form-item class=\"form-group\"");
// The database label is the localized _Database string for the culture tag read from ViewData.
BeginWriteAttribute("label", " label=\"", 23350, "\"", 23441, 1);
#nullable restore
#line 464 "..\..\server\wwwapp\View\FlowDefine\FlowDefine_DbConfigSet.cshtml"
WriteAttributeValue("", 23358, QuanoTec.Sys.Resources.Lang.GetString(by, "_Database"), 23358, 83, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
WriteLiteral(" prop=\"DbSNO\">\r\n                    ");
#nullable restore
#line 465 "..\..\server\wwwapp\View\FlowDefine\FlowDefine_DbConfigSet.cshtml"
               // The database select is bound to the page-level dbsno, not to formData, and is
               // always disabled. The cast throws InvalidCastException if ViewData holds a value
               // that is not a string[,].
               Write(Html.ElSelect("id_DbSNO", (string[,])ViewData["PlAllDatabases"], "dbsno", null, null, false, " :disabled='true'"));

#line default
#line hidden
#nullable disable
WriteLiteral("\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\"      label=\"表/视图\"  prop=\"table\">\r\n");
#nullable restore
#line 468 "..\..\server\wwwapp\View\FlowDefine\FlowDefine_DbConfigSet.cshtml"
// This table list and the join table lists come from the same ViewData array, so they offer the
// same names. Picking a table runs tableChanged.
Write(Html.ElSelect("id_table", (string[,])ViewData["PlAllTableAndViews"], "formData.table", null, "tableChanged", false, ""));

#line default
#line hidden
#nullable disable
// The alias input appears only for dbselect. The result type select is editable only for dbselect
// and dbinsert; for other tags it simply shows the current value.
WriteLiteral(@"				
</el-form-item> 

<el-form-item class=""form-group"" v-if=""isDbSelect""    label=""别名""  prop=""alias"">
                    <el-input v-model=""formData.alias"" id=""id_alias"" type=""text"" class=""zm-form-input-control zm-form-input-control-width"" />
                </el-form-item>

                <el-form-item class=""form-group"" v-if=""isFlow"" label=""结果类型"" prop=""resultType"">

                    <select id=""id_resultType"" :disabled=""(!isDbSelect)&&(formData.tag != 'dbinsert')"" v-model=""formData.resultType"" class='zm-form-select-control frame-select frame-min-select zm-form-input-control-width'>
                                 <option
                                  v-for=""item in resultTypeOptions""
                                  :key=""item.value""
                                  :label=""item.label""
                                  :value=""item.value"">
                                  {{item.label}}
                                </option>
                         </select>

				
</el-form-item>

                <el-form-item cla");
WriteLiteral("ss=\"form-group\" v-if=\"isDbSelect&&isFlow\" label=\"查询范围\" prop=\"selectType\">\r\n");
#nullable restore
#line 490 "..\..\server\wwwapp\View\FlowDefine\FlowDefine_DbConfigSet.cshtml"
// The query range options come from PickListUtil.DbSelectSelectType. Its values must include the
// all, top, startLimit and pageNoSize strings that the script compares against.
Write(Html.ElSelect("id_selectType", QuanoTec.Util.PickListUtil.DbSelectSelectType, "formData.selectType", null, null, false, ""));

#line default
#line hidden
#nullable disable
// The limit and start inputs appear for the same ranges checkSave validates. The start input's
// label follows dataStartLabel, so it changes when pageNoSize is picked.
WriteLiteral("\t\t\t\t\t\r\n</el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" v-if=\"isDbSelect&&isFlow&&(formData.selectType=='top'||formData.selectType=='startLimit'||formData.selectType=='pageNoSize')\" label=\"查询条数\" prop=\"dataLimit\">\r\n<el-input v-model=\"formData.dataLimit\"  id=\"id_dataLimit\" type=\"text\" class=\"zm-form-input-control\"/>\t\r\n</el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" v-if=\"isDbSelect&&isFlow&&(formData.selectType=='startLimit'||formData.selectType=='pageNoSize')\" :label=\"dataStartLabel\" prop=\"dataStart\">\r\n<el-input v-model=\"formData.dataStart\"  id=\"id_dataStart\" type=\"text\" class=\"zm-form-input-control\"/>\t\r\n</el-form-item>\r\n                <el-form-item class=\"form-group\" v-if=\"isDbSelect&&isFlow\" label=\"查询总条数\" prop=\"isAllCount\">\r\n                    ");
#nullable restore
#line 499 "..\..\server\wwwapp\View\FlowDefine\FlowDefine_DbConfigSet.cshtml"
               // isAllCount and isRawName use the numeric yes/no list. The total-count variable
               // input appears only when isAllCount is 1, the same condition checkSave tests.
               Write(Html.ElNumSelect("id_isAllCount", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.isAllCount", null, null, ""));

#line default
#line hidden
#nullable disable
WriteLiteral("\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" v-if=\"isDbSelect&&isFlow&&(formData.isAllCount==1)\" label=\"总条数变量\" prop=\"allCount\">\r\n                    <el-input v-model=\"formData.allCount\" id=\"id_allCount\" type=\"text\" class=\"zm-form-input-control zm-form-input-control-width\" />\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" v-if=\"isDbSelect&&isFlow\" label=\"保留原始名称\" prop=\"isRawName\">\r\n");
#nullable restore
#line 504 "..\..\server\wwwapp\View\FlowDefine\FlowDefine_DbConfigSet.cshtml"
Write(Html.ElNumSelect("id_isRawName", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.isRawName", null, null, ""));

#line default
#line hidden
#nullable disable
// The join tab exists only for dbselect, which matches checkSave validating join rows only for
// that tag.
WriteLiteral(@"			
</el-form-item> 

</el-tab-pane>


<el-tab-pane  name=""id_join"" v-if=""isDbSelect""    label=""连接"">
    <el-form-item class=""form-group""     label-width=""0""  prop=""AppScript2"">
    <div class=""join_div""> 
     
                <el-table :data=""formData.joins"" style=""width:100%"">

                 <el-table-column
                    label=""连接类型""
                    width=""120"">
                    <template v-slot=""scope"">
                        ");
#nullable restore
#line 521 "..\..\server\wwwapp\View\FlowDefine\FlowDefine_DbConfigSet.cshtml"
                   // Join types come from PickListUtil.DbJoinType; new rows from doJoinAdd start
                   // as innerJoin.
                   Write(Html.ElSelect("", QuanoTec.Util.PickListUtil.DbJoinType, "scope.row['joinType']", null, null, false, ""));

#line default
#line hidden
#nullable disable
WriteLiteral(@"
                  </template>
                  </el-table-column>

                   <el-table-column
                    label=""连接表""
                    width=""120"">
                    <template v-slot=""scope"">
                        ");
#nullable restore
#line 529 "..\..\server\wwwapp\View\FlowDefine\FlowDefine_DbConfigSet.cshtml"
                   // Each row's table select passes the row and its index to joinTableChanged. The
                   // index is what keeps that row's own alias out of the collision check.
                   Write(Html.ElSelect("", (string[,])ViewData["PlAllTableAndViews"], "scope.row['joinTable']", null, "joinTableChanged(scope.row,scope.$index)", false, ""));

#line default
#line hidden
#nullable disable
// The joinField options come from joinFields(row), which stays empty until the row's table
// metadata is cached.
WriteLiteral(@"
                  </template>
                  </el-table-column>

                  <el-table-column
                    label=""表别名""
                    width=""80"">
                     <template v-slot=""scope"">
                        <el-input v-model=""scope.row['joinTableAlias']"" placeholder='请输入表别名' size=""mini"" >
                  </template>
                  </el-table-column>

                   <el-table-column
                    label=""字段""
                    width=""150"">
                    <template v-slot=""scope"">
                        <select   v-model=""scope.row['joinField']""  class='zm-form-select-control frame-select frame-min-select'  >
                                 <option
                                  v-for=""item in joinFields(scope.row)""
                                  :key=""item.value""
                                  :label=""item.label""
                                  :value");
// onTable offers only tables already in the query, and onField lists that table's cached columns.
WriteLiteral(@"=""item.value"">
                                  {{item.label}}
                                </option>
                         </select>
                  </template>
                  </el-table-column>

                    <el-table-column
                    label=""被连接表""
                    width=""120"">
                    <template v-slot=""scope"">
                        <select   v-model=""scope.row['onTable']""  class='zm-form-select-control frame-select frame-min-select'  >
                                 <option
                                  v-for=""item in onJoinTables(scope.row)""
                                  :key=""item.value""
                                  :label=""item.label""
                                  :value=""item.value"">
                                  {{item.label}}
                                </option>
                            </select>
                  </template>
                  </el-table-column>

                    <el-table-colum");
WriteLiteral(@"n
                    label=""被连接字段""
                    width=""150"">
                    <template v-slot=""scope"">
                        <select   v-model=""scope.row['onField']""  class='zm-form-select-control frame-select frame-min-select'  >
                                 <option
                                  v-for=""item in onFields(scope.row)""
                                  :key=""item.value""
                                  :label=""item.label""
                                  :value=""item.value"">
                                  {{item.label}}
                                </option>
                            </select>
                  </template>
                  </el-table-column>

                 <el-table-column
                  fixed=""right""
                  label=""操作""
                  align=""center""
                  header-align=""center""
                  min-width=""100"">
                   <template slot=""header"" slot-scope=""scope"">
          ");
// The header button appends a row. The per-row buttons delete a row or move it by one slot, with
// the move buttons disabled at the ends of the list.
WriteLiteral(@"                  <el-button v-on:click=""doJoinAdd"" type=""text"" size=""small"">添加</el-button>
                     </template>
                  <template v-slot=""scope"">
                     <el-button type=""text""   v-on:click=""doJoinDelete(scope.row,scope.$index)"">删除</el-button>
                     <el-button type=""text"" :disabled=""JoinCanNotMoveUp(scope.row,scope.$index)"" v-on:click=""doJoinUp(scope.row,scope.$index)"">上移</el-button>
                     <el-button type=""text"" :disabled=""JoinCanNotMoveDown(scope.row,scope.$index)"" v-on:click=""doJoinDown(scope.row,scope.$index)"">下移</el-button>
                  </template>
               </el-table-column>
            </el-table>
            </div> 
</el-form-item>

<el-form-item class=""form-group"" v-if=""isDbSelect""    label=""连接sql""  prop=""cusJoins"">
                    <template slot=""label"">
                        <span>
                            连接sql
                            <el-tooltip class=""item"" effect=""dark"" pl");
// The tooltip describes the expected join SQL text, which is placed after the join rows above.
WriteLiteral("acement=\"right\">\r\n                                <i class=\"el-icon-question\"></i>\r\n                                <div slot=\"content\">\r\n                                    <p>连接扩展sql，会放到上表的连接信息后 多个需要以空格分割，连接形式(inner join/left join 等)+表名 表别名 on 连接条件(表别名.字段1 比较 表别名2.字段2)  的形式 如 inner join my_table m on  c.id=m.parent_id 类似</p>\r\n                                </div>\r\n                            </el-tooltip>\r\n                        </span>\r\n                    </template>\r\n                    <div class=\"type-value-row\">\r\n                        ");
#nullable restore
#line 593 "..\..\server\wwwapp\View\FlowDefine\FlowDefine_DbConfigSet.cshtml"
                   // The custom join type options come from ViewData SysNoneStrVariable. The text
                   // input shows only when the type is above 0, the same test checkSave uses.
                   Write(Html.ElNumSelect("id_cusJoinsType", (string[,])ViewData["SysNoneStrVariable"], "formData.cusJoinsType", null, null, ""));

#line default
#line hidden
#nullable disable
WriteLiteral(@"
                        <el-input v-model=""formData.cusJoins"" v-if=""formData.cusJoinsType>0"" id=""id_cusJoins"" type=""text"" class=""zm-form-input-control"" />
                    </div>

   
</el-form-item> 

</el-tab-pane>

<el-tab-pane  name=""id_field"" v-if=""formData.tag!='dbdelete'""  label=""字段"">
                ");
#nullable restore
#line 605 "..\..\server\wwwapp\View\FlowDefine\FlowDefine_DbConfigSet.cshtml"
           // The fields tab is hidden for dbdelete.
           PartialView(new FlowDefine_DbCommonFields());

#line default
#line hidden
#nullable disable
WriteLiteral("\r\n</el-tab-pane>\r\n\r\n            <el-tab-pane name=\"id_where\" v-if=\"formData.tag!=\'dbinsert\'\" label=\"条件\">\r\n                ");
#nullable restore
#line 608 "..\..\server\wwwapp\View\FlowDefine\FlowDefine_DbConfigSet.cshtml"
           // The conditions tab is hidden for dbinsert.
           PartialView(new FlowDefine_DbCommonConditions());

#line default
#line hidden
#nullable disable
WriteLiteral(@"
</el-tab-pane>
</el-tabs>

    </el-form>
    
</div>
    
");
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
