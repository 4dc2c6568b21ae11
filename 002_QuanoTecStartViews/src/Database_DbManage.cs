/*
 * Renders a management page that lists one database's tables and views. The server reads listData,
 * a message and dbsno from ViewData and writes one row per item, with the item's Name in the row's
 * sno attribute. The inline script handlers recover that name through getCurId and build URLs to
 * the detail, table design and table data pages, carrying dbsno along. When listData is null, a
 * single row with the message is written instead.
 */
#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using QuanoTec.Sys;
    using QuanoTec.Util;

    public class Database_DbManage : RazorViewBase<object>
    {
        public override async Task ExecuteAsync()
        {
            ViewData["Title"] = "数据库管理工具";
            ViewData["MenuKey"] = "Database";
            Layout = "../Shared/_Manage.cshtml";

            string cultureTag = ViewData["CultureTag"] as string;
            // The as casts yield null when an entry is missing or has another type; a null
            // listData selects the message branch, while an empty list renders only the header
            // row.
            List<QuanoTec.Sys.Model.RemarkModelBase> listData = ViewData["listData"] as List<QuanoTec.Sys.Model.RemarkModelBase>;
            string sbrMsg = ViewData["sbrMsg"] as string;
            string dbsno = ViewData["dbsno"] as string;


    DefineSection("Scripts", async() => {
WriteLiteral(@"
    <style type=""text/css"">

    </style>
    <script type=""text/javascript"">
        var dbsno = """);
                 // dbsno is written into a JavaScript string literal and appended to the table
                 // design and table data URLs.
                 Write(dbsno);
            // getCurId climbs two levels, from the link to its cell and then to the row, so the
            // links must stay direct children of the td for the sno lookup to work. doAdd and
            // doView both open DatabaseEdit, with "add" and an empty id, or with "detail" and the
            // row name.
            WriteLiteral(@""";
        var typeKey = ""SysSetDatabase"";


        function getCurId(obj) {
            return $(obj).parent().parent().attr('sno');
        };
        function doEdit(billId, edtype) {
            location.href = ""DatabaseEdit.aspx?edtype="" + edtype + ""&id="" + billId;
        }
        function doAdd() {

            doEdit("""", ""add"");


        }
        function doView(obj) {
            var billId = getCurId(obj);
            doEdit(billId, ""detail"");
        }
        function doDbManageTable(obj) {
            var billId = getCurId(obj);
            location.href = ""DbManageTable.aspx?tablename="" + billId + ""&dbsno="" + dbsno;
        }
        function doDbManageData(obj) {
            var billId = getCurId(obj);
            location.href = ""DbManageData.aspx?edtype=db&idname="" + billId + ""&dbsno="" +dbsno;
        };

        ManageVue({
            data() {
                return {

                }

            },


            mounted() {





          ");
            WriteLiteral(@"  }
            ,




            methods: {

            }
        });

    </script>
");
        }
        );

WriteLiteral(@"<el-row>
    <el-col :span=""24"">
        <el-button-group class=""zm-button-list zm-button-list-right"">


            <el-button type=""primary"" class=""do-add"" onclick=""doAdd()"">
                ");
           Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Add_New"));
            WriteLiteral(@"
            </el-button>
        </el-button-group>
    </el-col>
</el-row>
<div class=""row wrapper wrapper-content"">
    <div class=""ibox-content form-horizontal"">
        <div class=""table-responsive"">
            <table class=""table table-bordered table-hover"" border=""0"" cellpadding=""2"" cellspacing=""1"">
                <tr>

                    <td style=""width:25% "">
                        ");
                   Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Operate"));
            WriteLiteral(@"
                    </td>
                    <td style=""width:20% "">
                        ");
                   Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Name"));
            WriteLiteral(@"
                    </td>
                    <td style=""width:20% "">
                        类型
                    </td>

                </tr>
");
                // The header row is written in both cases; only the rows below depend on whether
                // listData was provided.
                if (listData != null)
                {
                    foreach (QuanoTec.Sys.Model.RemarkModelBase item in listData)
                    {
            WriteLiteral("                            <tr");
            // The sno attribute carries item.Name, which becomes billId in every row handler.
            BeginWriteAttribute("sno", " sno=\'", 2989, "\'", 3009, 1);
WriteAttributeValue("", 2995, item.Name, 2995, 14, false);
            EndWriteAttribute();
            WriteLiteral(@">

                                <td>
                                    <a href=""javascript:void(0)"" onclick=""doView(this)"">
                                        ");
                                   Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_View"));
            WriteLiteral("\r\n                                    </a>\r\n");
                                    // IsEnabled decides both the links and the type column:
                                    // enabled items get design and data links and are labelled 表,
                                    // while the others get only the View link and are labelled 视图.
                                    if (item.IsEnabled)
                                    {
            WriteLiteral(@"                                        <span>|</span>
                                        <a href=""javascript:void(0)"" onclick=""doDbManageTable(this)"">
                                            表设计
                                        </a>
                                        <span>|</span>
                                        <a href=""javascript:void(0)"" onclick=""doDbManageData(this)"">
                                            表数据
                                        </a>
");
                                    }
            WriteLiteral("                                </td>\r\n                                <td>\r\n                                    ");
                               Write(item.Name);
            WriteLiteral("\r\n                                </td>\r\n                                <td>\r\n                                    ");
                               Write(item.IsEnabled ? "表" : "视图");
            WriteLiteral("\r\n                                </td>\r\n                            </tr>\r\n");
                    }
                }
                else
                {
            // The colspan is wider than the three header columns, so the message spans the whole
            // row.
            WriteLiteral("                        <tr>\r\n                            <td colspan=\"20\">\r\n                                ");
                           Write(sbrMsg);
            WriteLiteral("\r\n                            </td>\r\n                        </tr>\r\n");
                }
            WriteLiteral("\r\n            </table>\r\n        </div>\r\n    </div>\r\n\r\n</div>\r\n");
        }
    }
}
#pragma warning restore 1591
