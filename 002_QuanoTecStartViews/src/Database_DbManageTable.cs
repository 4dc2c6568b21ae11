/*
 * Renders a structure editor for one table, chosen by dbsno and tablename from ViewData. Both
 * values are JavaScript-encoded into global variables. On mount the page loads the table's column
 * list from SysSetTable getDataByPyName. It keeps two aligned arrays: columnList, which the grid
 * edits, and columnListOrigin, a deep copy holding the last saved values. Grid actions build ALTER
 * TABLE text from tablename and the origin values and send it through execSql to /execSQL. A
 * rename, retype or comment change updates the origin entry and leaves edit mode in the success
 * callback; adding or dropping a column reloads the page. Each row's idx must equal its array
 * position, because it indexes both arrays.
 */
#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    #line hidden
    
    #nullable restore
    public class Database_DbManageTable : QuanoTec.StartViews.RazorViewBase<dynamic>
    {
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            ViewData["Title"] = "数据库表结构设计";
            ViewData["MenuKey"] = "Database";
            Layout = "../Shared/_Manage.cshtml";
            string cultureTag = ViewData["CultureTag"] as string;
            string dbsno = ViewData["dbsno"] as string;
            // All three ViewData reads yield null when a key is missing; dbsno and tablename are
            // replaced by empty strings before encoding.
            string tablename = ViewData["tablename"] as string;
            
            #nullable restore
            DefineSection("Scripts", async() => {
                // The modify_column_* edit icons stay at opacity 0 until the pointer is over their
                // cell, then fade in over 0.2s. The same block repeats for the name, type and
                // comment columns.
                WriteLiteral(@"
    <style type=""text/css"">
        .modify_column_name {
            width: 16px;
            height: 16px;
            position: relative;
            right: -5px;
            top: 50%;
            transform: translateY(-50%);
            cursor: pointer;
            opacity: 0;
            transition: opacity 0.2s ease-in-out;
        }

        .column_name:hover .modify_column_name {
            opacity: 1;
        }

        .modify_column_name:hover {
            opacity: 0.8 !important;
        }

        .modify_column_name:hover {
            opacity: 0.8;
        }



        .modify_column_type {
            width: 16px;
            height: 16px;
            position: relative;
            right: -5px;
            top: 50%;
            transform: translateY(-50%);
            cursor: pointer;
            opacity: 0;
            transition: opacity 0.2s ease-in-out;
        }

        .column_type:hover .modify_column_type {
            opacity: 1;
       ");
                // The end of this literal opens the JavaScript string that receives the encoded
                // dbsno next. The cell padding override uses !important to beat the table
                // library's own cell styles.
                WriteLiteral(@" }

        .modify_column_type:hover {
            opacity: 0.8 !important;
        }

        .modify_column_type:hover {
            opacity: 0.8;
        }


        .modify_column_comment {
            width: 16px;
            height: 16px;
            position: relative;
            right: -5px;
            top: 50%;
            transform: translateY(-50%);
            cursor: pointer;
            opacity: 0;
            transition: opacity 0.2s ease-in-out;
        }

        .column_comment:hover .modify_column_comment {
            opacity: 1;
        }

        .modify_column_comment:hover {
            opacity: 0.8 !important;
        }

        .modify_column_comment:hover {
            opacity: 0.8;
        }

        .el-table .cell {
            padding: 0 5px !important;
        }

    </style>
    <script type=""text/javascript"">

        var dbsno = """);
                // The encoded value stays inside the double quotes around it, so quotes or script
                // tags in dbsno cannot break out of the string.
                WriteLiteral(global::System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(dbsno ?? string.Empty));
                WriteLiteral("\";\r\n        var tablename = \"");
                // tablename is encoded the same way; the ALTER builders later join this global
                // straight into their SQL text.
                WriteLiteral(global::System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(tablename ?? string.Empty));
                // These row helpers match the ones on the data page: getCurId reads sno two levels
                // up, and doEdit navigates to DatabaseEdit.aspx with edtype and id. They back only
                // the toolbar's add button, not the column grid.
                WriteLiteral("\";\r\n        var typeKey=\"SysSetDatabase\";\r\n\r\n        function getCurId(obj) {\r\n            return $(obj).parent().parent().attr(\'sno\');\r\n        };\r\n        function doEdit(billId,edtype){\r\n            location.href=\"DatabaseEdit.aspx?edtype=\"+edtype+\"&id=\"+billId;\r\n        }\r\n        function doAdd(){\r\n\r\n doEdit(\"\",\"add\");\r\n\r\n           \r\n        }\r\n          function doView(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"detail\");\r\n        }\r\n          function doUpdate(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"update\");\r\n        }\r\n          function doDelete(obj){\r\n              zmutil.confirm(\"确定要删除当前数据吗？\",function(){\r\n               var billId=getCurId(obj);\r\n               zmutil.deleteData(typeKey,billId,function(obj){\r\n                   location.reload();\r\n               });\r\n              });\r\n          }\r\n\r\n            function doTest(obj) {\r\n                var billId = getCurId(obj);\r\n                zmutil.getJson(typeKey, \"testDataCon");
                // On mount, getDataByPyName is called with datatype "1". Each returned column gets
                // idx equal to its position, plus isNew false and onColumnNameEdit false.
                // columnName is copied from Name so the grid and the SQL builders share one field.
                WriteLiteral(@"nection"", { id: billId }, function (obj) {
                    // location.reload();
                });
            };
            
ManageVue({
  data() {
    return {
                    columnList:[],
                    columnListOrigin: [],
		
    }

  },


						mounted(){
                            var that = this;

                zmutil.getJson(""SysSetTable"", ""getDataByPyName"", { pyname: tablename, dbsno: dbsno, datatype: ""1"" }, function (objData) {
                                console.log(objData);
                                var columnList = objData.ColumnList;
                                for (let i = 0; i < columnList.length; i++) {
                                    columnList[i]['idx'] = i;
                                    columnList[i]['columnName'] = columnList[i].Name;
                                    var col = columnList[i];
                                    col.isNew = false;
                                    col.onColumnNameEdit = false;
");
                // columnType is copied from DataType. Origin is a JSON deep copy, so grid edits do
                // not change it until a save succeeds. The top-level functions declared below read
                // window.columnList.value and window.columnListOrigin, which exist only after this
                // callback runs. The methods list exposes those hoisted functions to the template.
                // getSqlLang maps the schema's database type to "plsql" for oracle, "mysql" for
                // mysql and "sql" for anything else.
                WriteLiteral(@"                                        col.columnName = col.Name;
                                     col.columnType = col.DataType;
                        
                                }
                                var columnListOrigin = JSON.parse(JSON.stringify(columnList))

                                that.columnList = columnList;
                                that.columnListOrigin = columnListOrigin;
                                window.columnList = { value: that.columnList };
                                window.columnListOrigin = that.columnListOrigin;
                            });
			

						}
						,
				


		methods: {
                    modifyColumnName, modifyColumnType, modifyColumnComment,
                    addCol, cancelAdd, doColAdd, delCol
    
  }
});


        function getSqlLang(schema) {
            let sqlLang = ""sql""
            const dbType = dbSchemaProxy.getDbType(schema).toLowerCase()
            if (dbType === ""oracle"") {
                sqlLang = ""plsql""
            } else if (dbType === ""mysql"") {
                sqlLang = ""mysql""
            }
            return sqlLang
        }

        function modifyColumnName(seq, newName) {
            const sql = ""alter table "" + tablename+ "" change "" + columnListOri");
                // modifyColumnName keeps type, default and comment from origin and swaps in only
                // the new name. For origin {columnName:"age", columnType:"int", columnDefault:"0",
                // columnComment:"years"}, table student and newName "age2", it builds: alter table
                // student change age age2 int DEFAULT 0 comment 'years'. The seq argument is the
                // row's idx, used directly as an index into both arrays.
                WriteLiteral(@"gin[seq].columnName + "" "" + newName + "" "" + columnListOrigin[seq].columnType + "" DEFAULT "" + columnListOrigin[seq].columnDefault + "" comment '"" + columnListOrigin[seq].columnComment + ""'"";
            execSql(sql, () => {
                columnListOrigin[seq].columnName = newName
                columnList.value[seq].onColumnNameEdit = false
            })
        }

        function modifyColumnType(seq, newType) {
            const sql = ""alter table "" + tablename+ "" modify "" + columnListOrigin[seq].columnName + "" "" + newType + "" DEFAULT "" + columnListOrigin[seq].columnDefault + "" comment '"" + columnListOrigin[seq].columnComment + ""'"";
            execSql(sql, () => {
                columnListOrigin[seq].columnType = newType
                columnList.value[seq].onColumnTypeEdit = false
            })
        }

        function modifyColumnComment(seq, newComment) {
            const sql = ""alter table "" + tablename+ "" modify "" + columnListOrigin[seq].columnName + "" "" + columnListOrigin[se");
                // modifyColumnType and modifyColumnComment use "modify" with the saved name and
                // change only the type or the comment. addCol finds the clicked row by idx, adds 1
                // to the idx of every later row, and inserts an empty placeholder into origin at
                // the same position so both arrays stay aligned. For rows 0,1,2, addCol(0) turns
                // 1,2 into 2,3 and puts the new row at position 1. The new row is nullable "YES",
                // and its after field names the row it follows.
                WriteLiteral(@"q].columnType + "" DEFAULT "" + columnListOrigin[seq].columnDefault + "" comment '"" + newComment + ""'"";
            execSql(sql, () => {
                columnListOrigin[seq].columnComment = newComment
                columnList.value[seq].onColumnCommentEdit = false
            })
        }

        function addCol(targetIdx) {
            const index = columnList.value.findIndex(item => item.idx === targetIdx);
            if (index !== -1) {
                for (let i = index + 1; i < columnList.value.length; i++) {
                    columnList.value[i].idx += 1;
                }
                columnListOrigin.splice(index + 1, 0, {});
                columnList.value.splice(index + 1, 0, { isNew: true, columnName: """", columnType: """", isNullable: ""YES"", columnComment: """", after: columnList.value[index].columnName });
            }
        }

        function cancelAdd(targetIdx) {
            // 1. 找到要删除元素的索引
            const index = columnList.value.findIndex(item => item.idx === targetIdx);
            if (index === -1) {
                ");
                // cancelAdd undoes addCol in reverse. It subtracts 1 from the idx of every later
                // row, then removes the entry at that position from both arrays. doColAdd maps
                // isNullable "YES" to "default null" and anything else to "not null". For
                // {columnName:"email", columnType:"varchar(64)", isNullable:"NO",
                // columnComment:"mail", after:"name"} it builds: alter table T add email
                // varchar(64) not null  comment 'mail' after name.
                WriteLiteral(@"console.warn(`未找到 idx 为 ${targetIdx} 的元素`);
                return;
            }

            // 2. 先将其后所有元素的 idx 减 1
            for (let i = index + 1; i < columnList.value.length; i++) {
                columnList.value[i].idx -= 1;
            }

            // 3. 删除该元素
            columnList.value.splice(index, 1);
            columnListOrigin.splice(index, 1);
        }

        function doColAdd(column) {
            let sql = ""alter table "" + tablename+ "" add "" + column.columnName + "" "" + column.columnType;
            if (""YES"" === column.isNullable) {
                sql += "" default null ""
            } else {
                sql += "" not null ""
            }
            sql += "" comment '"" + column.columnComment + ""' after "" + column.after;
            execSql(sql, () => location.reload())
        }

        function delCol(seq) {
            const sql = ""alter table "" + tablename+ "" drop "" + columnListOrigin[seq].columnName;
            execSql(sql, () => location.reload() ");
                // delCol drops the column by its saved name, not the edited one. execSql posts
                // form-encoded dbsno, tablename, sql and maxLine 1. succ runs only when the
                // promise resolves; a rejection is just logged, so origin and edit flags stay as
                // they were and the user can retry.
                WriteLiteral(@")
        }

        function execSql(sql, succ) {
            const params = new URLSearchParams()
            params.append(""dbsno"", dbsno)
            params.append(""tablename"", tablename)
            params.append(""sql"", sql)
            params.append(""maxLine"", 1)
            http.post(""/execSQL"", params)
                .then((resp) => {
                    if (succ) {
                        succ(resp)
                    }
                }).catch((error) => {
                    console.log(error);
                });
        }

    </script>
");
            }
            );
            // The add button uses a plain onclick, so it calls the global doAdd, which navigates
            // away rather than adding a grid column.
            WriteLiteral("<el-row >\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n                        <el-button type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n                        ");
            Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag,"_Add_New"));
            // The grid binds to columnList. The first span prints columnName along with the isNew
            // and onColumnNameEdit flags. New rows get a bare input; saved rows show their name
            // and a hover icon that switches on name edit mode.
            WriteLiteral("\r\n                        </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">  \r\n    <div  class=\"ibox-content form-horizontal\">\r\n        <div class=\"table-responsive\">\r\n\r\n            <el-table :data=\"columnList\" style=\"width: 100%\" height=\"470\">\r\n                <el-table-column label=\"名称\" width=\"250\">\r\n                    <template v-slot=\"scope\">\r\n                        <span>{{ scope.row.columnName }}{{ scope.row.isNew }}{{ scope.row.onColumnNameEdit }}</span>\r\n                        <el-input v-if=\"scope.row.isNew\" v-model=\"scope.row.columnName\" style=\"margin-bottom: 10px;\" />\r\n                        <div v-if=\"(!scope.row.isNew) && (!scope.row.onColumnNameEdit)\" class=\"column_name\">\r\n                            <span>{{ scope.row.columnName }}</span>\r\n                            <span class=\"modify_column_name\">\r\n                                <el-icon :size=\"12\" style=\"cursor: pointer;\" title=\"修改名称\" v-on:click=\"scope.row.onColumnNam");
            // Save sends the row's idx and edited name to modifyColumnName. Cancel leaves edit
            // mode and restores the name from the origin entry at the same idx, which only works
            // while idx matches the array position.
            WriteLiteral(@"eEdit = true""></el-icon>
                            </span>
                        </div>
                        <div v-if=""scope.row.onColumnNameEdit"">
                            <el-input v-model=""scope.row.columnName"" style=""margin-bottom: 10px;width: 200px;"" />
                            <div style=""display: inline-block;margin-left: 3px;"">
                                <el-icon title=""保存"" style=""cursor: pointer;margin-right: 5px;"" :size=""12""
                                v-on:click=""modifyColumnName(scope.row.idx, scope.row.columnName)"">
                                </el-icon>
                                <el-icon title=""取消"" style=""cursor: pointer;"" :size=""12""
                                v-on:click=""scope.row.onColumnNameEdit = false; scope.row.columnName = columnListOrigin[scope.row.idx].columnName"">
                                </el-icon>
                            </div>
                        </div>
                    </template>
                </el-table-colu");
            // The type column follows the name column's pattern, with its own flag,
            // onColumnTypeEdit, so name and type edits on one row are independent.
            WriteLiteral(@"mn>
                <el-table-column label=""类型"" width=""180"">
                    <template #default=""scope"">
                        <el-input v-if=""scope.row.isNew"" v-model=""scope.row.columnType"" style=""margin-bottom: 10px;"" />
                        <div v-if=""!scope.row.isNew && !scope.row.onColumnTypeEdit"" class=""column_type"">
                            <span>{{ scope.row.columnType }}</span>
                            <span class=""modify_column_type"">
                                <el-icon :size=""12"" style=""cursor: pointer;"" title=""修改类型""
                                v-on:click=""scope.row.onColumnTypeEdit = true"">
                                    <Edit />
                                </el-icon>
                            </span>
                        </div>
                        <div v-if=""scope.row.onColumnTypeEdit"">
                            <el-input v-model=""scope.row.columnType"" style=""margin-bottom: 10px;width: 135px;"" />
                            <div style=""di");
            // Save calls modifyColumnType with the typed value; cancel restores the saved type
            // from origin by idx.
            WriteLiteral(@"splay: inline-block;margin-left: 3px;"">
                                <el-icon title=""保存"" style=""cursor: pointer;margin-right: 5px;"" :size=""12""
                                v-on:click=""modifyColumnType(scope.row.idx, scope.row.columnType)"">
                                    <Check />
                                </el-icon>
                                <el-icon title=""取消"" style=""cursor: pointer;"" :size=""12""
                                v-on:click=""scope.row.onColumnTypeEdit = false; scope.row.columnType = columnListOrigin[scope.row.idx].columnType"">
                                    <Close />
                                </el-icon>
                            </div>
                        </div>
                    </template>
                </el-table-column>
                <el-table-column label=""可空"" width=""100"">
                    <template #default=""scope"">
                        <el-switch v-model=""scope.row.isNullable"" class=""ml-2"" :disabled=""scope.row.columnKey =");
            // The switch stores "YES" or "NO" in isNullable and is disabled for primary-key rows
            // (columnKey 'PRI'). Only doColAdd reads this field, so it shapes the SQL only for new
            // rows.
            WriteLiteral(@"= 'PRI'""
                                   style=""margin-left: 10px; --el-switch-on-color: #13ce66;"" active-value=""YES""
                                   inactive-value=""NO"" />
                    </template>
                </el-table-column>
                <el-table-column label=""注释"">
                    <template #default=""scope"">
                        <el-input v-if=""scope.row.isNew"" v-model=""scope.row.columnComment"" style=""margin-bottom: 10px;""
                                  type=""textarea"" autosize />
                        <div v-if=""!scope.row.isNew && !scope.row.onColumnCommentEdit"" class=""column_comment"">
                            <span>{{ scope.row.columnComment }}</span>
                            <span class=""modify_column_comment"">
                                <el-icon :size=""12"" style=""cursor: pointer;"" title=""修改注释""
                                v-on:click=""scope.row.onColumnCommentEdit = true"">
                                    <Edit />
                      ");
            // The comment column uses autosizing textareas for new rows and for edit mode;
            // otherwise it shows the comment with a hover edit icon.
            WriteLiteral(@"          </el-icon>
                            </span>
                        </div>
                        <div v-if=""scope.row.onColumnCommentEdit"">
                            <el-input v-model=""scope.row.columnComment"" style=""margin-bottom: 10px;min-width: 76%;""
                                      type=""textarea"" autosize />
                            <div style=""display: inline-block;margin-left: 3px;"">
                                <el-icon title=""保存"" style=""cursor: pointer;margin-right: 5px;"" :size=""12""
                                v-on:click=""modifyColumnComment(scope.row.idx, scope.row.columnComment)"">
                                    <Check />
                                </el-icon>
                                <el-icon title=""取消"" style=""cursor: pointer;"" :size=""12""
                                v-on:click=""scope.row.onColumnCommentEdit = false; scope.row.columnComment = columnListOrigin[scope.row.idx].columnComment"">
                                    <Close />
");
            // The comment cancel restores from origin by idx. In the action column, new rows get
            // save (doColAdd with the whole row) and cancel (cancelAdd by idx).
            WriteLiteral(@"                                </el-icon>
                            </div>
                        </div>
                    </template>
                </el-table-column>
                <el-table-column label=""操作"" width=""70"">
                    <template #default=""scope"">
                        <div v-if=""scope.row.isNew"">
                            <el-icon title=""保存新增"" style=""cursor: pointer;margin-right: 5px;"" :size=""12""
                            v-on:click=""doColAdd(scope.row)"">
                                <Check />
                            </el-icon>
                            <el-icon title=""取消新增"" style=""cursor: pointer;"" :size=""12"" v-on:click=""cancelAdd(scope.row.idx)"">
                                <Close />
                            </el-icon>
                        </div>
                        <div v-if=""!scope.row.isNew"">
                            <el-icon title=""新增字段"" style=""cursor: pointer;margin-right: 5px;"" :size=""12""
                            v-");
            // On saved rows, plus inserts a new column after this one. The drop runs only from the
            // popconfirm's confirm event, so one click on the minus icon alone changes nothing.
            WriteLiteral(@"on:click=""addCol(scope.row.idx)"">
                                <Plus />
                            </el-icon>
                            <el-popconfirm title=""删除此字段？"" hide-after=""0"" v-on:confirm=""delCol(scope.row.idx)"">
                                <template #reference>
                                    <el-icon title=""删除字段"" style=""cursor: pointer;"" :size=""12"">
                                        <Minus />
                                    </el-icon>
                                </template>
                            </el-popconfirm>
                        </div>
                    </template>
                </el-table-column>
            </el-table>

        </div>
       </div>
</div>
");
        }
    }
}
#pragma warning restore 1591
