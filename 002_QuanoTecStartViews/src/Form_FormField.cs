/*
 * Renders a management page that lists form-field records and links each one to an add, view,
 * update or delete action. Every value it uses comes from ViewData: the page title and menu key,
 * the culture tag used for localized labels, the parent id `pid`, the record list and a fallback
 * message. The Scripts section defines browser functions that open FormFieldEdit.aspx with an
 * `edtype` and an id, or delete a record through `zmutil.deleteData` and then reload the page. The
 * body writes a toolbar and a table with one row per record. Each row carries its record key in an
 * `sno` attribute, which the row links read back.
 */
#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    using System.Collections.Generic;
    using System.Text.Encodings.Web;
    using System.Threading.Tasks;
    using QuanoTec.Sys.Resources;

    public class Form_FormField : RazorViewBase<object>
    {
#pragma warning disable 1998
        /// <summary>
        /// Runs only after the caller has filled ViewData; a missing key or a value of the wrong
        /// type becomes null through the `as` casts instead of throwing.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            ViewData["Title"] = "字段";
            ViewData["MenuKey"] = "Form";
            Layout = "../Shared/_Manage.cshtml";
            // Every Lang.GetString call below takes this tag, so all labels follow a single
            // culture.
            string by = ViewData["CultureTag"] as string;
            string pid = ViewData["pid"] as string;
            List<QuanoTec.Sys.Model.SysSetFormField> listdata = ViewData["listData"] as List<QuanoTec.Sys.Model.SysSetFormField>;
            // The "sbrMsg" value is shown only when the list is null.
            string id = ViewData["sbrMsg"] as string;

            // `typeKey` in this script names the record type passed to `zmutil.deleteData`, so it
            // must match the server-side type key.
            DefineSection("Scripts", async () =>
            {
                WriteLiteral("\r\n    <style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n        var typeKey=\"SysSetFormField\";\r\n\r\nvar pid =\"");
                // A null or empty `pid` becomes an empty string, so `doAdd` then navigates with
                // `pid=` and no value. The value is JavaScript-encoded because it lands inside a
                // double-quoted string literal.
                Write(Html.Raw(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(pid) ? "" : pid)));
                // `getCurId` goes from the clicked anchor to its `td` and then to the `tr`, and
                // reads `sno` there. It depends on the row links being direct children of a cell
                // in a row that has `sno`. `doDelete` asks for confirmation first and reloads the
                // page only in the delete callback.
                WriteLiteral("\";\r\n\r\n        function getCurId(obj) {\r\n            return $(obj).parent().parent().attr('sno');\r\n        };\r\n        function doEdit(billId,edtype){\r\n            location.href=\"FormFieldEdit.aspx?edtype=\"+edtype+\"&id=\"+billId;\r\n        }\r\n        function doAdd(){\r\n\r\n location.href=\"FormFieldEdit.aspx?edtype=add&pid=\"+pid;\r\n\r\n           \r\n        }\r\n          function doView(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"detail\");\r\n        }\r\n          function doUpdate(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"update\");\r\n        }\r\n          function doDelete(obj){\r\n              zmutil.confirm(\"确定要删除当前数据吗？\",function(){\r\n               var billId=getCurId(obj);\r\n               zmutil.deleteData(typeKey,billId,function(obj){\r\n                   location.reload();\r\n               });\r\n              });\r\n          }\r\nManageVue({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t");
                WriteLiteral("\tmethods: {\r\n    \r\n  }\r\n});\r\n\r\n    </script>\r\n");
            });

            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n\r\n                        <el-button type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n                        ");
            Write(Lang.GetString(by, "_Add_New"));
            WriteLiteral("\r\n                        </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">  \r\n    <div  class=\"ibox-content form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n    <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n  <tr>\r\n           \r\n <td style=\"width:10% \">\r\n\t\t\t\t");
            Write(Lang.GetString(by, "_Operate"));
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:40% \">\r\n\t\t\t\t");
            Write(Lang.GetString(by, "_Name"));
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:10% \">\r\n\t\t\t\t");
            Write(Lang.GetString(by, "_Display"));
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:10% \">\r\n\t\t\t\t");
            Write(Lang.GetString(by, "_Width"));
            WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");
            // An empty list writes only the header row. A null list writes a single message row
            // instead.
            if (listdata != null)
            {
                foreach (var item in listdata)
                {
                    WriteLiteral("                    <tr");
                    // The record's SNO becomes the row's `sno` attribute, which is the id that
                    // `doView`, `doUpdate` and `doDelete` read.
                    BeginWriteAttribute("sno", " sno='", 2986, "'", 3005, 1);
                    WriteAttributeValue("", 2992, item.SNO, 2992, 13, false);
                    EndWriteAttribute();
                    WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t<a href=\"javascript:void(0)\" onclick=\"doView(this)\">\r\n                                ");
                    Write(Lang.GetString(by, "_View"));
                    WriteLiteral("\r\n                            </a>\r\n                            | <a href=\"javascript:void(0)\" onclick=\"doUpdate(this)\">\r\n                                ");
                    Write(Lang.GetString(by, "_Edit"));
                    WriteLiteral("\r\n                            </a>\r\n                            |\r\n                            <a href=\"javascript:void(0)\" onclick=\"doDelete(this)\">\r\n                                ");
                    Write(Lang.GetString(by, "_Delete"));
                    WriteLiteral("\r\n                            </a>\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
                    Write(item.Name);
                    WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
                    // The Display flag is written as the literal text true or false and is not
                    // localized.
                    Write(item.Display ? "true" : "false");
                    WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
                    Write(item.Width);
                    WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");
                }
            }
            else
            {
                // `colspan` of 20 is larger than the four header columns, so the message cell
                // stretches across the whole row.
                WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        ");
                Write(id);
                WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");
            }

            WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");
        }
    }
}
#pragma warning restore 1591
