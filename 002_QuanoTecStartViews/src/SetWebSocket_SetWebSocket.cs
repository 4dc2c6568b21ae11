/*
 * Renders the list page of WebSocket settings from ViewData: one table row per SysSetWebSocket
 * entry, or a single message row when there is no list. Each row carries its SNO in a sno
 * attribute. The page script reads that attribute back: it climbs from the clicked link to its row
 * to get the id. Add, view and edit navigate to the edit page with an edtype query value, while
 * delete and execute first ask for confirmation and then go through zmutil calls keyed by typeKey.
 * The style and script are handed to the layout as the Scripts section rather than written inline.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
using QuanoTec.Util;

namespace QuanoTec.StartViews
{
    /// <summary>
    /// The view takes object as its model type, and every value it shows is read from ViewData.
    /// </summary>
    public class SetWebSocket_SetWebSocket : RazorViewBase<object>
    {
        public override async Task ExecuteAsync()
        {
            // These entries and Layout are set before any output; the MenuKey value is the same
            // one the edit page sets, so both pages share one menu key.
            ViewData["Title"] = "WebSocket";
            ViewData["MenuKey"] = "SetWebSocket";
            Layout = "../Shared/_Manage.cshtml";
            // Each as-cast yields null when the key is missing or holds another type; a null
            // listData selects the message row further down instead of data rows.
            var CultureTag = ViewData["CultureTag"] as string;
            List<SysSetWebSocket> listData = ViewData["listData"] as List<SysSetWebSocket>;
            string sbrMsg = ViewData["sbrMsg"] as string;

            // Registered as the Scripts section, so where this style and script land in the output
            // is decided by the layout, not by this spot in the body.
            DefineSection("Scripts", new Func<Task>(() =>
            {
                WriteLiteral("\r\n    <style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n");
                // getCurId goes two parents up from the clicked anchor (a, then td, then tr) and
                // returns that row's sno, so the links must stay direct children of their cell.
                // doAdd passes an empty id with edtype add; doView and doUpdate pass the row id
                // with detail or update.
                WriteLiteral("    <script type=\"text/javascript\">\r\n"
                    + "        var typeKey=\"SysSetWebSocket\";\r\n\r\n\r\n"
                    + "        function getCurId(obj) {\r\n"
                    + "            return $(obj).parent().parent().attr('sno');\r\n"
                    + "        };\r\n"
                    + "        function doEdit(billId,edtype){\r\n"
                    + "            location.href=\"SetWebSocketEdit.aspx?edtype=\"+edtype+\"&id=\"+billId;\r\n"
                    + "        }\r\n"
                    + "        function doAdd(){\r\n\r\n"
                    + " doEdit(\"\",\"add\");\r\n\r\n"
                    + "        }\r\n"
                    + "          function doView(obj){\r\n"
                    + "              var billId=getCurId(obj);\r\n"
                    + "            doEdit(billId,\"detail\");\r\n"
                    + "        }\r\n"
                    + "          function doUpdate(obj){\r\n"
                    + "              var billId=getCurId(obj);\r\n"
                    + "            doEdit(billId,\"update\");\r\n"
                    + "        }\r\n"
                    + "          function doDelete(obj){\r\n"
                    + "              zmutil.confirm(\"确定要删除当前数据吗？\",function(){\r\n"
                    + "               var billId=getCurId(obj);\r\n"
                    + "               zmutil.deleteData(typeKey,billId,function(obj){\r\n"
                    + "                   location.reload();\r\n"
                    + "               });\r\n"
                    + "              });\r\n"
                    + "          }\r\n\r\n");
                // After confirmation the row id is sent to the execWebSocket action, and the msg
                // field of the reply is shown in an alert. Only rows with a MainScript get the
                // link that calls this.
                WriteLiteral("        function doExec(obj) {\r\n"
                    + "            zmutil.confirm(\"确定要执行一次当前WebSocket吗？\", function () {\r\n"
                    + "                var billId = getCurId(obj);\r\n"
                    + "                zmutil.getJson(typeKey, \"execWebSocket\", { id: billId }, function (obj) {\r\n"
                    + "                    console.log(obj);\r\n"
                    + "                    alert(obj.msg);\r\n"
                    + "                });\r\n"
                    + "            });\r\n"
                    + "        }\r\n\r\n\r\n");
                // ManageVue receives empty data, mounted and methods. The buttons and links on
                // this page use plain onclick handlers rather than Vue bindings.
                WriteLiteral("ManageVue({\r\n"
                    + "  data() {\r\n"
                    + "    return {\r\n"
                    + "    }\r\n"
                    + "  },\r\n"
                    + "\t\t\t\t\t\tmounted(){\r\n"
                    + "\t\t\t\t\t\t}\r\n"
                    + "\t\t\t\t\t\t,\r\n"
                    + "\t\tmethods: {\r\n"
                    + "  }\r\n"
                    + "});\r\n\r\n"
                    + "    </script>\r\n");
                return Task.CompletedTask;
            }));

            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n\r\n"
                + "                        <el-button type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n                        ");
            // Button and column captions come from Lang for the current CultureTag; the name,
            // remark and status headers are fixed text.
            Write(Lang.GetString(CultureTag, "_Add_New"));
            WriteLiteral("\r\n                        </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n"
                + "<div class=\"row wrapper wrapper-content\">  \r\n    <div  class=\"ibox-content form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n"
                + "    <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n  <tr>\r\n"
                + "                        <td style=\"width:20% \">\r\n\t\t\t\t");
            Write(Lang.GetString(CultureTag, "_Operate"));
            WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t名称\r\n\t\t\t</td> \r\n"
                + " <td style=\"width:20% \">\r\n\t\t\t\t备注\r\n\t\t\t</td> \r\n"
                + " <td style=\"width:30% \">\r\n\t\t\t\t状态\r\n\t\t\t</td> \r\n"
                + " <td style=\"width:15% \">\r\n\t\t\t\t");
            Write(Lang.GetString(CultureTag, "_Update_Time"));
            WriteLiteral("\r\n\t\t\t</td> \r\n\r\n\r\n        </tr>\r\n");
            // A null list writes sbrMsg in one row spanning colspan 20; an empty but non-null list
            // writes neither data rows nor the message.
            if (listData != null)
            {
                foreach (var row_idx in listData)
                {
                    // The row's SNO goes into the sno attribute that getCurId reads back in the
                    // browser.
                    WriteLiteral("                    <tr sno='");
                    Write(row_idx.SNO);
                    WriteLiteral("'>\r\n                     <td>\r\n\t\t\t\t<a href=\"javascript:void(0)\" onclick=\"doUpdate(this)\">\r\n                            ");
                    Write(Lang.GetString(CultureTag, "_Edit"));
                    WriteLiteral("\r\n                        </a>\r\n                                    <span>|</span><a href=\"javascript:void(0)\" onclick=\"doDelete(this)\">\r\n                            ");
                    Write(Lang.GetString(CultureTag, "_Delete"));
                    WriteLiteral("\r\n                        </a>\r\n");
                    // The execute link is only written when MainScript is neither null nor empty.
                    if (!string.IsNullOrEmpty(row_idx.MainScript))
                    {
                        WriteLiteral("                                        <span>|</span>\r\n"
                            + "                                           <a href=\"javascript:void(0)\" onclick=\"doExec(this)\">\r\n"
                            + "                                               执行\r\n"
                            + "                                           </a>\r\n");
                    }
                    WriteLiteral("                                </td> \r\n <td>\r\n\t\t\t\t");
                    Write(row_idx.Name);
                    WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
                    Write(row_idx.Remark);
                    WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n ");
                    // The stored status is turned into a string and mapped to its display text
                    // through the WebSocketStatusType pick list.
                    Write(Html.GetPickListDisplayText(PickListUtil.WebSocketStatusType, row_idx.WebSocketStatus.ToString()));
                    WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
                    // EDT fills the column headed by the _Update_Time label.
                    Write(row_idx.EDT);
                    WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");
                }
            }
            else
            {
                WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        ");
                Write(sbrMsg);
                WriteLiteral("\r\n                    </td>\r\n\r\n                </tr>\r\n");
            }
            WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");
        }

        public SetWebSocket_SetWebSocket()
        {
        }
    }
}
