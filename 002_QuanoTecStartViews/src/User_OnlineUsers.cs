/*
 * Renders a management page, inside the _Manage layout, that lists the online user sessions. It
 * reads a UserSession list and a fallback message from ViewData and writes one table row per
 * session. Each row's sno attribute holds the SessionID, which the page script reads back to find
 * the session behind a clicked link. The kick-out actions call zmutil.getJson with typeKey
 * OnlineUserList and then reload the page, so the table is rebuilt from fresh server data. Headers
 * and button captions come from Lang.GetString for the culture tag.
 */
#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    using System.Collections.Generic;
    using System.Text;
    using System.Threading.Tasks;
    using QuanoTec.Sys;
    using QuanoTec.Sys.Core;
    using QuanoTec.Sys.Global;
    using QuanoTec.Sys.Model;
    using QuanoTec.Sys.Resources;

    public class User_OnlineUsers : RazorViewBase<object>
    {
        public override async Task ExecuteAsync()
        {
ViewData["Title"] = "在线用户";
ViewData["MenuKey"] = "OnlineUsers";
Layout = "../Shared/_Manage.cshtml";
var cultureTag = ViewData["CultureTag"] as string;

// The as casts give null when the key is missing or holds another type; a null list takes the else
// branch below and shows sbrMsg instead.
List<Sys.Model.UserSession> listData = ViewData["listData"] as List<Sys.Model.UserSession>;
string sbrMsg = ViewData["sbrMsg"] as string;

            // The page puts the Scripts section where it places that section. getCurId climbs two
            // parents from the clicked element (anchor, then td, then tr) to read the row's sno
            // attribute. The edit helpers navigate to OnlineUsersEdit.aspx with an edtype and an
            // id. doDelete asks for confirmation, calls zmutil.deleteData, and reloads on success.
            DefineSection("Scripts", async() => {
WriteLiteral("\r\n    <style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n" +
"    <script type=\"text/javascript\">\r\n" +
"        var typeKey=\"OnlineUserList\";\r\n\r\n\r\n" +
"        function getCurId(obj) {\r\n" +
"            return $(obj).parent().parent().attr('sno');\r\n" +
"        };\r\n" +
"        function doEdit(billId,edtype){\r\n" +
"            location.href=\"OnlineUsersEdit.aspx?edtype=\"+edtype+\"&id=\"+billId;\r\n" +
"        }\r\n" +
"        function doAdd(){\r\n\r\n" +
"            doEdit(\"\",\"add\");\r\n\r\n" +
"           \r\n" +
"        }\r\n" +
"          function doView(obj){\r\n" +
"              var billId=getCurId(obj);\r\n" +
"            doEdit(billId,\"detail\");\r\n" +
"        }\r\n" +
"          function doUpdate(obj){\r\n" +
"              var billId=getCurId(obj);\r\n" +
"            doEdit(billId,\"update\");\r\n" +
"        }\r\n" +
"          function doDelete(obj){\r\n" +
"              zmutil.confirm(\"确定要删除当前数据吗？\",function(){\r\n" +
"               var billId=getCurId(obj);\r\n" +
"               zmutil.deleteData(typeKey,billId,function(obj){\r\n" +
"                   location.reload();\r\n" +
"               });\r\n" +
"              });\r\n" +
"          }\r\n\r\n\t\r\n" +
"\t  zmutil.ready(function(){\r\n\t\t\t");
// Closes the zmutil.ready callback opened by the previous literal, leaving it with an empty body.
// doKickOutAll confirms, then calls kickOutAll with no arguments. doKickOut confirms, then sends
// kickOut with the clicked row's session ID. Both reload only from the success callback. ManageVue
// receives empty data and methods.
WriteLiteral("\r\n\r\n        });\r\n" +
"        //********************   KickOut   ************************\r\n" +
"         function doKickOutAll() {\r\n" +
"             zmutil.confirm(\"确定要提出全部用户吗？\",function(){\r\n" +
"                zmutil.getJson(typeKey, \"kickOutAll\", {}, function(obj){\r\n" +
"                   location.reload();\r\n" +
"               });\r\n" +
"              });\r\n" +
"        };\r\n" +
"        function doKickOut(obj) {\r\n" +
"              zmutil.confirm(\"确定要提出当前用户吗？\",function(){\r\n" +
"               var billId=getCurId(obj);\r\n" +
"                zmutil.getJson(typeKey, \"kickOut\", { id:billId}, function(obj){\r\n" +
"                   location.reload();\r\n" +
"               });\r\n" +
"              });\r\n" +
"        }\r\n\r\n" +
"        ManageVue({\r\n" +
"  data() {\r\n" +
"    return {\t\t\r\n" +
"    }\r\n" +
"  },\r\n" +
"mounted(){\r\n" +
"},\r\n" +
"methods: {\r\n" +
"    \r\n" +
"  }\r\n" +
"});\r\n" +
"    </script>\r\n");
            }
            );
// The only toolbar action is kicking out all users; the button calls doKickOutAll.
WriteLiteral("\r\n\r\n            <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");
WriteLiteral("\r\n                        <el-button type=\"primary\" class=\"do-add\" onclick=\"doKickOutAll()\">\r\n                         ");
                    Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Kick_Out_All_Users"));
WriteLiteral("\r\n                        </el-button>\r\n" +
"                   </el-button-group>\r\n" +
"  </el-col>\r\n" +
"</el-row>\r\n\r\n" +
"<div class=\"row wrapper wrapper-content\">  \r\n" +
"    <div  class=\"ibox-content form-horizontal\">\r\n" +
"    <div class=\"table-responsive\">\r\n" +
"    <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n" +
"            <tr class=\"R_Grid_Head\">\r\n" +
"                <td style=\"width: 5%\">\r\n" +
"                    ");
               Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_SN"));
WriteLiteral("\r\n                </td>\r\n                <td style=\"width: 15%\">\r\n                    ");
               Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_User_ID"));
WriteLiteral("\r\n                </td>\r\n                <td style=\"width: 15%\">\r\n                    ");
               Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Login_Time"));
WriteLiteral("\r\n                </td>\r\n                <td style=\"width: 15%\">\r\n                    ");
               Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Latest_Operation_Time"));
WriteLiteral("\r\n                </td>\r\n                <td style=\"width: 10%\">\r\n                    ");
               Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Client_Device"));
WriteLiteral("\r\n                </td>\r\n                <td style=\"width: 10%\">\r\n                    IP\r\n                </td>" +
"\r\n                <td style=\"width: 10%\">\r\n                    ");
               Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Operate"));
WriteLiteral("\r\n                </td>\r\n            </tr>\r\n");
               // This counter only numbers the visible rows. It starts at 0 and is incremented
               // before it is written, so three sessions show 1, 2 and 3. The sno attribute on
               // each row holds the SessionID, not this number.
               int sno = 0;
                if (listData != null)
                {
                    foreach (var data in listData)
                    {
                        sno++;

WriteLiteral("                    <tr");
// The kick-out link sits in a td directly inside this tr, which matches the two-parent climb in
// getCurId.
BeginWriteAttribute("sno", " sno=\"", 4304, "\"", 4329, 1);
WriteAttributeValue("", 4310, data.SessionID, 4310, 19, false);
EndWriteAttribute();
WriteLiteral(">\r\n                        <td class=\"t_c\">\r\n                            ");
                       Write(sno);
WriteLiteral("\r\n                        </td>\r\n                        <td>\r\n                     " +
"       ");
                       // Each listed session needs a non-null CurrentUser for this cell to render.
                       Write(data.CurrentUser.UserID);
WriteLiteral("\r\n                        </td>\r\n                        <td class=\"t_c\">\r\n      " +
"                      ");
                       Write(data.UserLoginTime);
WriteLiteral("\r\n                        </td>\r\n                        <td class=\"t_c\">\r\n      " +
"                      ");
                       Write(data.UserKeepAliveTime);
WriteLiteral("\r\n                        </td>\r\n                        <td class=\"t_c\">\r\n      " +
"                      ");
                       // Shows "Mobile" when IsMobile is true and "PC" otherwise; these words are
                       // not localized.
                       Write(data.IsMobile?"Mobile":"PC");
WriteLiteral("\r\n                        </td>\r\n                        <td>\r\n                    " +
"        ");
                       Write(data.RemoteIP);
WriteLiteral("\r\n                        </td>\r\n" +
"                        <td class=\"t_c nowrap\">\r\n" +
"                            <a href=\"javascript:void(0)\" onclick=\"doKickOut(this)\">");
                                                                               Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Kick_Out"));
WriteLiteral("</a>\r\n                        </td>\r\n                    </tr>\r\n");
                    }

                }
                else
                {

// Reached only when listData is null; an empty but non-null list renders just the header row, with
// no message. A colspan of 20 spans all seven columns.
WriteLiteral("            <tr>\r\n                <td colspan=\"20\">\r\n                    ");
               Write(sbrMsg);
WriteLiteral("\r\n                </td>\r\n            </tr>\r\n");
                }

WriteLiteral("        </table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n\r\n    \r\n\r\n");
        }
    }
}
#pragma warning restore 1591
