/*
 * Renders a management page for the columns of one database table. On the server, it sets the page
 * title, menu key and layout, then writes the database and table identifiers from ViewData into an
 * inline script section, followed by the table markup. In the browser, mounted fetches the column
 * list, gives each row a positional idx and edit flags, and keeps a deep copy as columnListOrigin.
 * Each save, add or drop builds a MySQL-style ALTER TABLE statement from those rows and passes it
 * to execSql, which posts it to /execSQL. columnList and columnListOrigin must stay aligned index
 * for index, so every insert or removal splices both arrays at the same position.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line hidden
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using QuanoTec.Sys.Resources;

    #line default
    #line hidden
    #nullable restore
    /// <summary>
    /// Binds this page class to the identifier /Views/Database/DbManageTable.cshtml so the view can
    /// be found under that path.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Database/DbManageTable.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Database_DbManageTable : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole page in document order; nothing is awaited, which is why warning 1998
        /// is turned off around it.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // Title and MenuKey go into ViewData, where the layout and any other view sharing this
            // request can read them.
            ViewData["Title"] = "数据库表结构设计";
            
            
            ViewData["MenuKey"] = "Database";
            
            
            // The path is relative to this view's folder; the Scripts section defined below only
            // appears where this layout renders it.
            Layout = "../Shared/_Manage.cshtml";
            // Each "as string" cast yields null when the key is missing or holds a non-string;
            // dbsno and tablename are null-coalesced before encoding, but CultureTag is passed on
            // unchanged.
            var CultureTag = ViewData["CultureTag"] as string;
            var dbsno = ViewData["dbsno"] as string;
            var tablename = ViewData["tablename"] as string;

            // The section body is a delegate that runs when the layout renders "Scripts", not
            // here; it captures dbsno and tablename from the enclosing method.
            DefineSection("Scripts", async() => {
                // The CSS hides each edit icon with opacity 0 and fades it in while the pointer is
                // over its cell (column_name, column_type or column_comment), so the icons stay
                // out of the way until a cell is hovered.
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
                // The same hover rules repeat for the type and comment icons; the final rule
                // narrows Element Plus table cell padding to 5px on each side.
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
#nullable restore
#line (115,27)-(115,33) 2 "CSharp\src\Web\Areas\Inc\Views\Database\DbManageTable.cshtml"
// JavaScriptEncoder escapes dbsno for use inside the surrounding double-quoted JS literal, so
// quotes, backslashes or line breaks in the value cannot end the string early; null becomes an
// empty string.
WriteLiteral(global::System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(dbsno ?? string.Empty));

#line default
#line hidden
#nullable disable
                // Closes the dbsno literal and opens the tablename literal, so both become global
                // JS variables used by every SQL builder below.
                WriteLiteral("\";\r\n        var tablename = \"");
#nullable restore
#line (116,27)-(116,38) 2 "CSharp\src\Web\Areas\Inc\Views\Database\DbManageTable.cshtml"
// tablename gets the same JavaScript escaping and null handling as dbsno.
WriteLiteral(global::System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(tablename ?? string.Empty));

#line default
#line hidden
#nullable disable
                // getCurId reads the sno attribute two levels above the clicked element, and
                // doEdit navigates to an edit URL with an edtype of add, detail or update.
                // doDelete asks for confirmation, then deletes by typeKey and id and reloads.
                // After these helpers, the component options are handed to ManageVue, with
                // columnList for display and columnListOrigin as the last saved state.
                WriteLiteral(@""";
        var typeKey=""SysSetDatabase"";

        function getCurId(obj) {
            return $(obj).parent().parent().attr('sno');
        };
        function doEdit(billId,edtype){
            location.href=""DatabaseEdit.aspx?edtype=""+edtype+""&id=""+billId;
        }
        function doAdd(){

 doEdit("""",""add"");

           
        }
          function doView(obj){
              var billId=getCurId(obj);
            doEdit(billId,""detail"");
        }
          function doUpdate(obj){
              var billId=getCurId(obj);
            doEdit(billId,""update"");
        }
          function doDelete(obj){
              zmutil.confirm(""确定要删除当前数据吗？"",function(){
               var billId=getCurId(obj);
               zmutil.deleteData(typeKey,billId,function(obj){
                   location.reload();
               });
              });
          }

            function doTest(obj) {
                var billId = getCurId(obj);
                zmutil.getJson(typeKey, ""testDataConnection"", { id: billId }, function (obj) {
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
                // Each fetched row is copied into columnName and columnType, so the server object
                // {Name:'id', DataType:'int'} at position 0 becomes idx 0, columnName 'id',
                // columnType 'int', isNew false. The JSON round-trip then gives columnListOrigin
                // separate objects, so v-model edits to columnList leave the originals untouched
                // until a save succeeds.
                WriteLiteral(@"                                        col.columnName = col.Name;
                                     col.columnType = col.DataType;
                        
                                }
                                var columnListOrigin = JSON.parse(JSON.stringify(columnList))

                                that.columnList = columnList;
                                that.columnListOrigin = columnListOrigin;
                            });
			

						}
						,
				



		methods: {
    modifyColumnName: modifyColumnName,
    modifyColumnType: modifyColumnType,
    modifyColumnComment: modifyColumnComment,
    addCol: addCol,
    cancelAdd: cancelAdd,
    doColAdd: doColAdd,
    delCol: delCol
    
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
            const columnListOrigin = this.columnListOrigin;
            const sql = ""alter table "" + tablename+ "" change "" + columnListOrigin[seq].columnName + "" "" + newName + "" "" + columnListOri");
                // The CHANGE statement takes the type, default and comment from columnListOrigin
                // so that only the name differs. With tablename users, old name nm, new name name
                // and type varchar(20), it reads "alter table users change nm name varchar(20)
                // DEFAULT … comment '…'". The original is updated and the editor closed only in
                // the success callback. modifyColumnType keeps the saved name and uses MODIFY with
                // the new type.
                WriteLiteral(@"gin[seq].columnType + "" DEFAULT "" + columnListOrigin[seq].columnDefault + "" comment '"" + columnListOrigin[seq].columnComment + ""'"";
            execSql(sql, () => {
                columnListOrigin[seq].columnName = newName
                this.columnList[seq].onColumnNameEdit = false
            })
        }

        function modifyColumnType(seq, newType) {
            const columnListOrigin = this.columnListOrigin;
            const sql = ""alter table "" + tablename+ "" modify "" + columnListOrigin[seq].columnName + "" "" + newType + "" DEFAULT "" + columnListOrigin[seq].columnDefault + "" comment '"" + columnListOrigin[seq].columnComment + ""'"";
            execSql(sql, () => {
                columnListOrigin[seq].columnType = newType
                this.columnList[seq].onColumnTypeEdit = false
            })
        }

        function modifyColumnComment(seq, newComment) {
            const columnListOrigin = this.columnListOrigin;
            const sql = ""alter table "" + tablename+ "" modify "" + columnListOrigin[seq].columnName + "" "" + columnListOrigin[se");
                // The comment change resends the saved name, type and default with the new comment
                // text. addCol finds the row by idx and raises the idx of every later row by one.
                // It inserts an editable new row below, with after set to that row's name, and
                // puts an empty object into columnListOrigin at the same position so the two
                // arrays stay aligned.
                WriteLiteral(@"q].columnType + "" DEFAULT "" + columnListOrigin[seq].columnDefault + "" comment '"" + newComment + ""'"";
            execSql(sql, () => {
                columnListOrigin[seq].columnComment = newComment
                this.columnList[seq].onColumnCommentEdit = false
            })
        }

        function addCol(targetIdx) {
            const index = this.columnList.findIndex(item => item.idx === targetIdx);
            if (index !== -1) {
                for (let i = index + 1; i < this.columnList.length; i++) {
                    this.columnList[i].idx += 1;
                }
                this.columnList.splice(index + 1, 0, { isNew: true, columnName: """", columnType: """", isNullable: ""YES"", columnComment: """", after: this.columnList[index].columnName });
                this.columnListOrigin.splice(index + 1, 0, {});
            }
        }

        function cancelAdd(targetIdx) {
            // 1. 找到要删除元素的索引
            const index = this.columnList.findIndex(item => item.idx === targetIdx);
            if (index === -1) {
                ");
                // When the idx is not found, cancelAdd only logs a warning. Otherwise it lowers
                // later idx values and removes the entry from both arrays. doColAdd turns
                // isNullable "YES" into "default null" and anything else into "not null". For
                // example, {columnName:'age', columnType:'int', isNullable:'NO',
                // columnComment:'years', after:'name'} on users gives "alter table users add age
                // int not null  comment 'years' after name". The page reloads on success. delCol
                // drops the column by its saved name.
                WriteLiteral(@"console.warn(`未找到 idx 为 ${targetIdx} 的元素`);
                return;
            }

            // 2. 先将其后所有元素的 idx 减 1
            for (let i = index + 1; i < this.columnList.length; i++) {
                this.columnList[i].idx -= 1;
            }

            // 3. 删除该元素
            this.columnList.splice(index, 1);
            this.columnListOrigin.splice(index, 1);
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
            const sql = ""alter table "" + tablename+ "" drop "" + this.columnListOrigin[seq].columnName;
            execSql(sql, () => location.reload() ");
                // execSql sends dbsno, tablename, the statement and maxLine 1 as form parameters.
                // The success callback runs only when the post resolves. A rejection is just
                // logged, so the editor stays open and the page is not reloaded.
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
            // The toolbar's add button calls doAdd, which goes to the edit URL in add mode with an
            // empty id.
            WriteLiteral("<el-row >\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n                        <el-button type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n                        ");
#nullable restore
#line (379,25)-(379,67) 1 "CSharp\src\Web\Areas\Inc\Views\Database\DbManageTable.cshtml"
// Write HTML-encodes whatever Lang.GetString returns for the culture tag and the "_Add_New" key.
Write(Lang.GetString(CultureTag, "_Add_New"));

#line default
#line hidden
#nullable disable
            // The table renders columnList. In the name column, new rows get a plain input, saved
            // rows show the name with a hover edit icon, and edit mode shows an input with save
            // and cancel. Save passes the row's idx as the index into columnListOrigin.
            WriteLiteral(@"
                        </el-button>
                   </el-button-group>
  </el-col>
</el-row>
<div class=""row wrapper wrapper-content"">  
    <div  class=""ibox-content form-horizontal"">
        <div class=""table-responsive"">

            <el-table :data=""columnList"" style=""width: 100%"" height=""470"">
                <el-table-column label=""名称"" width=""250"">
                    <template v-slot=""scope"">
                        <span>{{ scope.row.columnName }}{{ scope.row.isNew }}{{ scope.row.onColumnNameEdit }}</span>
                        <el-input v-if=""scope.row.isNew"" v-model=""scope.row.columnName"" style=""margin-bottom: 10px;"" />
                        <div v-if=""(!scope.row.isNew) && (!scope.row.onColumnNameEdit)"" class=""column_name"">
                            <span>{{ scope.row.columnName }}</span>
                            <span class=""modify_column_name"">
                                <el-icon :size=""12"" style=""cursor: pointer;"" title=""修改名称"" v-on:click=""scope.row.onColumnNam");
            // Cancel copies the name back from columnListOrigin[idx], which relies on idx matching
            // the row's position in both arrays.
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
            // onColumnTypeEdit is never set when rows are loaded, so it starts undefined and
            // counts as false until the edit icon sets it to true.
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
            // Save sends the edited type to modifyColumnType; cancel restores the saved type from
            // columnListOrigin.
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
            // The switch maps on and off to "YES" and "NO" and is disabled for rows whose
            // columnKey is 'PRI'. It has no change handler, so the value only takes effect when
            // doColAdd reads it for a new row.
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
            // Comments are edited in an autosizing textarea and follow the same edit-flag, save
            // and cancel pattern as name and type.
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
            // New rows offer save (doColAdd) and cancel (cancelAdd). Saved rows offer insert-below
            // (addCol) and delete.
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
            // delCol runs only on the popconfirm's confirm event; hide-after 0 closes the popup
            // without delay.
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
        #pragma warning restore 1998
        /// <summary>
        /// This and the following RazorInject properties are assigned when the page is activated;
        /// default! only fills them until then.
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
        /// The HTML helper is typed IHtmlHelper&lt;dynamic&gt; to match the page's dynamic model.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
