#pragma warning disable 1591
using System.Data;
using System.Threading.Tasks;
using System.Web;
using QuanoTec.Sys.Resources;
using QuanoTec.WebStart.Controllers;

namespace QuanoTec.StartViews
{
    /// <summary>
    /// One page of a log file: a row per log line under the file's columns, each cell highlighted
    /// by LogController.LightCode, then the pager the controller built.
    /// </summary>
    public class Log_LogMx : RazorViewBase<object>
    {
        public override async Task ExecuteAsync()
        {
            ViewData["Title"] = "日志明细";
            ViewData["MenuKey"] = "Log";
            Layout = "../Shared/_Manage.cshtml";
            var culture = ViewData["CultureTag"] as string;
            var listData = ViewData[Core2.ResourceKeys.ListDataKey()] as DataTable;
            var pagerHtml = ViewData[Core2.ResourceKeys.PagerHtmlKey()] as string;
            DefineSection("Scripts", async () => {
                WriteLiteral("\r\n    <script type=\"text/javascript\">\r\nManageVue({\r\n  data() {\r\n    return {\r\n    }\r\n  },\r\n  methods: {\r\n  }\r\n});\r\n    </script>\r\n");
            });
            WriteLiteral("<div class=\"row wrapper wrapper-content\">\r\n    <div class=\"ibox-content form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n    <table class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n");
            if (listData != null)
            {
                WriteLiteral("  <tr>\r\n");
                foreach (DataColumn col in listData.Columns)
                {
                    WriteLiteral("    <td>");
                    Write(col.ColumnName);
                    WriteLiteral("</td>\r\n");
                }
                WriteLiteral("  </tr>\r\n");
                foreach (DataRow row in listData.Rows)
                {
                    WriteLiteral("  <tr>\r\n");
                    foreach (DataColumn col in listData.Columns)
                    {
                        WriteLiteral("    <td>");
                        Write(Html.Raw(LogController.LightCode(HttpUtility.HtmlEncode(row[col].ToString()))));
                        WriteLiteral("</td>\r\n");
                    }
                    WriteLiteral("  </tr>\r\n");
                }
            }
            WriteLiteral("    </table>\r\n    </div>\r\n");
            Write(Html.Raw(pagerHtml));
            WriteLiteral("\r\n    </div>\r\n</div>\r\n");
        }
    }
}
#pragma warning restore 1591
