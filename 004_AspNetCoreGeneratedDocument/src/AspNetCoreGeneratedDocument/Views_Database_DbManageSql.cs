/*
 * Renders an SQL editor page: a textarea bound to a query, an execute button, and a status,
 * message or result table that depends on the last response. The database number comes from
 * ViewData and is embedded in the Scripts section, where a Vue instance stores it. doExecSql posts
 * the query text and that number to the "execSqlAndReturnData" action. It then writes the returned
 * status, message and rows into Vue state, and computed properties turn that state into a status
 * label and table columns.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.Routing;
    using System.Linq;
    using System.Text.Encodings.Web;
    using System.Threading.Tasks;
    using QuanoTec.Sys.Resources;
    
    /// <summary>
    /// Ties this class to the view path "/Views/Database/DbManageSql.cshtml" for lookup by the view
    /// engine.
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Database/DbManageSql.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Database_DbManageSql : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #line hidden
        public Views_Database_DbManageSql()
        {
        }
        /// <summary>
        /// These injected helper properties are assigned before ExecuteAsync runs.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; } = default!;
        #pragma warning disable 1998
        /// <summary>
        /// Sets the title, menu key and layout, reads the culture tag and database number,
        /// registers the Scripts section, then writes the form markup.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            
  
    ViewData["Title"] = "数据库sql编辑器";
    ViewData["MenuKey"] = "Database";
    Layout = "../Shared/_Manage.cshtml";
        var CultureTag=ViewData["CultureTag"] as string;
                // This value goes into the script as a string and is later sent as SNO with every
                // query. When it is null, the script gets an empty string.
                string dbsno = ViewData["dbsno"] as string;

// The lambda runs only when the layout renders "Scripts", and it keeps `dbsno` from this method.
DefineSection("Scripts", async() => {
WriteLiteral("\r\n    <style type=\"text/css\">\r\n  \r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n        var dbsno = \"");
Write(dbsno);
// While `msgStatus` is empty, no status, message or result row is shown. msgStatusText maps "ok"
// and "error" to their labels and any other value to an empty string.
WriteLiteral("\";\r\n        var typeKey=\"SysSetDatabase\";\r\nManageVue({\r\n  data() {\r\n    return {\r\n            typeKey: typeKey,\r\n             dbsno: dbsno,\r\n                    msgStatus:\"\",\r\n            formData: {},\r\n             msg:\"\",\r\n                    dataList:[],\r\n             sql: \"select * from demo_student\",\r\n    }\r\n\r\n  },\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\t\t\t\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\r\n            computed: {\r\n                msgStatusText: function () {\r\n                    var that = this;\r\n                    var msgStatus = that.msgStatus;\r\n                    if (msgStatus == \"ok\") { \r\n                        return \"执行成功\";\r\n                    }\r\n                    else if (msgStatus == \"error\") {\r\n                        return \"执行失败\";\r\n                    }\r\n                    return \"\";\r\n                },\r\n                tableHeaderList: function () {\r\n                    var that = this;\r\n                    var dataList = that.dataList;\r\n                    var headerList = [];\r\n                    if (dat");
// tableHeaderList builds columns only from the keys of the first row. For example, a first row
// {Id:1, Name:"a"} gives the columns Id and Name, keys found only in later rows get no column, and
// an empty list gives no columns. doExecSql clears the status, message and rows before posting, so
// stale results disappear while the request runs.
WriteLiteral("aList && dataList.length > 0) {\r\n                        var row = dataList[0];\r\n                        for (var prop in row) {\r\n                            headerList.push({\r\n                                id: prop,\r\n                                label: prop,\r\n                                prop: prop\r\n                            });\r\n                        }\r\n                    }\r\n                    return headerList;\r\n                },\r\n            },\r\n\r\n\r\n\t\tmethods: {\r\n            doExecSql: function () {\r\n                var that = this;\r\n                    that.msgStatus = \"\";\r\n                    that.msg = \"\";\r\n                    that.dataList = [];\r\n                           var data = {\r\n                                Remark: that.sql,\r\n                        SNO: that.dbsno,\r\n                           };\r\n                    zmutil.postJson(typeKey, \"execSqlAndReturnData\", {}, data, function (retMsg) {\r\n                        console.log(retMsg);\r\n                        if (retMsg.");
// The message is kept only when the status is not "ok". A missing or empty `dataList` in the
// response becomes an empty array, so the table renders no rows.
WriteLiteral("msgStatus == \"ok\") {\r\n                            that.msg = \"\";\r\n                        }\r\n                        else {\r\n                            that.msg = retMsg.msgContent;\r\n                        }\r\n                        that.msgStatus = retMsg.msgStatus;\r\n                        var dataList = [];\r\n                        if (retMsg.dataList && retMsg.dataList.length > 0) {\r\n                            dataList = retMsg.dataList;\r\n                        }\r\n                        that.dataList = dataList;\r\n                    });\r\n            }\r\n  }\r\n});\r\n\r\n    </script>\r\n");
}
);
// The status row appears for any non-empty status. The error message appears only when the status
// is "error", and the result table only when it is "ok".
WriteLiteral("<div class=\"zm-form-wrapper\">\r\n    <el-form ref=\"formData\" :model=\"formData\" label-width=\"120px\" class=\"zm-form\">\r\n\r\n        <el-form-item class=\"form-group\" label=\"sql\" prop=\"SqlScript\">\r\n            <el-input :rows=\"5\" v-model=\"sql\" id=\"id_SqlScript\" type=\"textarea\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" label=\"操作\" prop=\"msg\">\r\n            <el-button type=\"primary\"  v-on:click=\"doExecSql\">\r\n                执行\r\n            </el-button>\r\n        </el-form-item>\r\n\r\n        <el-form-item v-if=\"msgStatus\" class=\"form-group\" label=\"状态\" prop=\"msg\">\r\n            {{msgStatusText}}\r\n        </el-form-item>\r\n        <el-form-item v-if=\"msgStatus ==\'error\'\" class=\"form-group\" label=\"消息\" prop=\"msg\">\r\n            {{msg}}\r\n        </el-form-item>\r\n        <el-form-item v-if=\"msgStatus ==\'ok\'\" class=\"form-group\" label=\"结果\" prop=\"dataList\">\r\n            <el-table :data=\"dataList\">\r\n                <template v-for=\"item in tableHeaderList\">\r\n                    <");
// Each column uses the key from the first row as its Vue key, label and bound property, so the
// keys must be unique, and they are, because they come from a single object.
WriteLiteral("el-table-column  :key=\"item.id\" :label=\"item.label\" :prop=\"item.prop\" align=\"center\" />\r\n                </template>\r\n            </el-table>\r\n        </el-form-item>\r\n\r\n    </el-form>\r\n\r\n</div>\r\n\r\n");
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
