/*
 * Renders a SQL console page for one database, identified by dbsno from ViewData. The Scripts
 * section writes dbsno into a JavaScript string and sets up a ManageVue component. Its doExecSql
 * posts the textarea's SQL and dbsno to execSqlAndReturnData under typeKey SysSetDatabase. The
 * reply's msgStatus decides what is shown: the status text, then either the error message or a
 * result table. The table's columns come from the keys of the first returned row.
 */
#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    #line hidden
    using System.Linq;
    using System.Threading.Tasks;
    using QuanoTec.Sys;
    
    #nullable restore
    public class Database_DbManageSql : QuanoTec.StartViews.RazorViewBase<dynamic>
    {
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            ViewData["Title"] = "数据库sql编辑器";
            ViewData["MenuKey"] = "Database";
            Layout = "../Shared/_Manage.cshtml";
            string cultureTag = ViewData["CultureTag"] as string;
            // dbsno is null when ViewData has no string under that key; it is turned into an empty
            // string before encoding below.
            string dbsno = ViewData["dbsno"] as string;
            
            #nullable restore
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n    <style type=\"text/css\">\r\n  \r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n        var dbsno = \"");
                // JavaScriptEncoder escapes quotes, backslashes and HTML-sensitive characters, so
                // the value stays inside the double-quoted literal opened just before it and
                // cannot end the string or the script block.
                WriteLiteral(global::System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(dbsno ?? string.Empty));
                // Component state holds the editable sql (it starts as a sample select), the reply
                // status and message, and the result rows. msgStatusText maps "ok" and "error" to
                // display text and gives an empty string for anything else, which hides the status
                // row.
                WriteLiteral(@""";
        var typeKey=""SysSetDatabase"";
ManageVue({
  data() {
    return {
            typeKey: typeKey,
             dbsno: dbsno,
                    msgStatus:"""",
            formData: {},
             msg:"""",
                    dataList:[],
             sql: ""select * from demo_student"",
    }

  },

						mounted(){
							
		

						}
						,

            computed: {
                msgStatusText: function () {
                    var that = this;
                    var msgStatus = that.msgStatus;
                    if (msgStatus == ""ok"") { 
                        return ""执行成功"";
                    }
                    else if (msgStatus == ""error"") {
                        return ""执行失败"";
                    }
                    return """";
                },
                tableHeaderList: function () {
                    var that = this;
                    var dataList = that.dataList;
                    var headerList = [];
                    if (dat");
                // Headers come only from the first row's own keys. For example, [{id:1,name:"a"}]
                // yields two columns, id and name, while an empty or missing list yields none. A
                // key found only in later rows gets no column. doExecSql first clears status,
                // message and rows, so output from the last run does not linger while the request
                // is pending; the SQL goes in Remark and the database key in SNO.
                WriteLiteral(@"aList && dataList.length > 0) {
                        var row = dataList[0];
                        for (var prop in row) {
                            headerList.push({
                                id: prop,
                                label: prop,
                                prop: prop
                            });
                        }
                    }
                    return headerList;
                },
            },


		methods: {
            doExecSql: function () {
                var that = this;
                    that.msgStatus = """";
                    that.msg = """";
                    that.dataList = [];
                           var data = {
                                Remark: that.sql,
                        SNO: that.dbsno,
                           };
                    zmutil.postJson(typeKey, ""execSqlAndReturnData"", {}, data, function (retMsg) {
                        console.log(retMsg);
                        if (retMsg.");
                // On "ok" the message is cleared; for any other status the server's msgContent is
                // shown. dataList is replaced only by a non-empty array, so a missing or empty
                // list becomes [].
                WriteLiteral(@"msgStatus == ""ok"") {
                            that.msg = """";
                        }
                        else {
                            that.msg = retMsg.msgContent;
                        }
                        that.msgStatus = retMsg.msgStatus;
                        var dataList = [];
                        if (retMsg.dataList && retMsg.dataList.length > 0) {
                            dataList = retMsg.dataList;
                        }
                        that.dataList = dataList;
                    });
            }
  }
});

    </script>
");
            }
            );
            // The status row appears only when msgStatus is non-empty. The message row shows only
            // for 'error', and the result table only for 'ok', so a failed run never shows stale
            // rows.
            WriteLiteral("<div class=\"zm-form-wrapper\">\r\n    <el-form ref=\"formData\" :model=\"formData\" label-width=\"120px\" class=\"zm-form\">\r\n\r\n        <el-form-item class=\"form-group\" label=\"sql\" prop=\"SqlScript\">\r\n            <el-input :rows=\"5\" v-model=\"sql\" id=\"id_SqlScript\" type=\"textarea\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" label=\"操作\" prop=\"msg\">\r\n            <el-button type=\"primary\"  v-on:click=\"doExecSql\">\r\n                执行\r\n            </el-button>\r\n        </el-form-item>\r\n\r\n        <el-form-item v-if=\"msgStatus\" class=\"form-group\" label=\"状态\" prop=\"msg\">\r\n            {{msgStatusText}}\r\n        </el-form-item>\r\n        <el-form-item v-if=\"msgStatus ==\'error\'\" class=\"form-group\" label=\"消息\" prop=\"msg\">\r\n            {{msg}}\r\n        </el-form-item>\r\n        <el-form-item v-if=\"msgStatus ==\'ok\'\" class=\"form-group\" label=\"结果\" prop=\"dataList\">\r\n            <el-table :data=\"dataList\">\r\n                <template v-for=\"item in tableHeaderList\">\r\n                    <");
            // One column is rendered for each header, and each is keyed by the property name,
            // which is also its label and its row field.
            WriteLiteral("el-table-column  :key=\"item.id\" :label=\"item.label\" :prop=\"item.prop\" align=\"center\" />\r\n                </template>\r\n            </el-table>\r\n        </el-form-item>\r\n\r\n    </el-form>\r\n\r\n</div>\r\n\r\n");
        }
    }
}
#pragma warning restore 1591
