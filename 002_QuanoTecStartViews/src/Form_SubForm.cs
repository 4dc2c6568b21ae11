/*
 * Renders a management page that lists the sub-form entries of one parent form inside the shared
 * management layout. ExecuteAsync reads all its inputs from ViewData: the culture tag for
 * localized labels, the parent form id pid, the list of SysSetSubForm rows and a fallback message.
 * It first registers a Scripts section holding the page's style and client-side navigation
 * functions, then writes a button bar and a table with one row per entry. The client functions
 * find a row's id through the sno attribute written on each table row, so the row markup and the
 * scripts must change together.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Encodings.Web;
using System.Threading.Tasks;
using QuanoTec.Sys;
using QuanoTec.Sys.Resources;
using QuanoTec.Sys.Model;
using MySql.Data.MySqlClient;
using QuanoTec.WebStart.Controllers;

namespace QuanoTec.StartViews
{
    /// <summary>
    /// Page class whose model type is dynamic; it takes all its data from ViewData rather than from
    /// the model.
    /// </summary>
    public class Form_SubForm : QuanoTec.StartViews.RazorViewBase<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Builds the page in one pass, so the write order below is the HTML order, except for the
        /// Scripts section, which is handed to the layout rather than written in place.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // Both values stay in ViewData, where the layout can read them.
            ViewData["Title"] = "子表单";
            ViewData["MenuKey"] = "Form";

			// The path is relative, and the body written by this method becomes the layout's body
			// content.
			this.Layout = "../Shared/_Manage.cshtml";
			// Each read uses as, so a missing or differently typed entry gives null instead of
			// throwing; a null by is passed unchanged to every Lang.GetString call.
			String by = ViewData["CultureTag"] as string;
            String pid = ViewData["pid"] as String;
            // A null list selects the message row at the end, while an empty list gives a table
            // with only its header row and no message.
            List<SysSetSubForm> list = ViewData["listData"] as List<SysSetSubForm>;

			// Written only in the branch where list is null.
			String sbrMsg = ViewData["sbrMsg"] as String;


            // The section body is a callback stored for the layout to run when it renders Scripts,
            // and it captures pid from this method.
            DefineSection("Scripts", async () =>
            {
                // typeKey names the entity type that doDelete passes to zmutil.deleteData; the
                // chunk ends by opening a JavaScript string literal for pid, which the next
                // literal closes.
                WriteLiteral("\r\n" +
                    "    <style type=\"text/css\">\r\n" +
                    "\r\n" +
                    "        .relationul{\r\n" +
                    "            list-style-type:none;\r\n" +
                    "        }\r\n" +
                    "    </style>\r\n" +
                    "    <script type=\"text/javascript\">\r\n" +
                    "        var typeKey=\"SysSetSubForm\";\r\n" +
                    "\r\n" +
                    "var pid =\"");
                // JavaScriptEncoder escapes quotes, backslashes and similar characters so pid
                // stays inside the literal; a null or empty pid gives pid = "", and doAdd,
                // doFormEdit and doFormView then build URLs with an empty id.
                WriteLiteral(string.IsNullOrEmpty(pid) ? "" : JavaScriptEncoder.Default.Encode(pid));
                // getCurId climbs from the clicked link to its td and then to its tr and reads
                // sno, so it works only for links placed directly in a cell of a data row. doEdit
                // sends edtype detail or update with that row id, while doAdd sends the parent pid
                // instead. doDelete asks for confirmation, deletes by typeKey and row id, then
                // reloads the page to refresh the table. doSubFormRelation_Add passes the row id
                // as pid, the sub-form id as ptype and the parent form id as formid.
                WriteLiteral("\";\r\n" +
                    "\r\n" +
                    "        function getCurId(obj) {\r\n" +
                    "            return $(obj).parent().parent().attr('sno');\r\n" +
                    "        };\r\n" +
                    "        function doEdit(billId,edtype){\r\n" +
                    "            location.href=\"SubFormEdit.aspx?edtype=\"+edtype+\"&id=\"+billId;\r\n" +
                    "        }\r\n" +
                    "        function doAdd(){\r\n" +
                    "\r\n" +
                    " location.href=\"SubFormEdit.aspx?edtype=add&pid=\"+pid;\r\n" +
                    "\r\n" +
                    "           \r\n" +
                    "        }\r\n" +
                    "         function doFormList(){\r\n" +
                    "             location.href=\"Form.aspx\";\r\n" +
                    " \r\n" +
                    "\r\n" +
                    "           \r\n" +
                    "        }\r\n" +
                    "         function doFormEdit(){\r\n" +
                    "\r\n" +
                    " \r\n" +
                    "             location.href=\"FormEdit.aspx?edtype=update&id=\"+pid;\r\n" +
                    "           \r\n" +
                    "        }\r\n" +
                    "        function doFormView() {\r\n" +
                    "\r\n" +
                    "\r\n" +
                    "            location.href = \"FormEdit.aspx?edtype=detail&id=\" + pid;\r\n" +
                    "\r\n" +
                    "        }\r\n" +
                    "        \r\n" +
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
                    "          }\r\n" +
                    "           function doSubFormEdit(obj,subformSNO) {\r\n" +
                    "                location.href=\"FormEdit.aspx?edtype=update&id=\"+subformSNO;\r\n" +
                    "           }\r\n" +
                    "\r\n" +
                    "    function doSubFormRelation_Add(obj,subformSNO) {\r\n" +
                    "        var billId = getCurId(obj);\r\n" +
                    "        location.href = \"FormRelation.aspx?pid=\" + billId + \"&ptype=\" + subformSNO+ \"&formid=\" + pid;\r\n" +
                    "    }\r\n" +
                    "\r\n" +
                    "    function doSubFormRelation_Delete(obj, relationSNO) {\r\n" +
                    "    }\r\n" +
                    "\r\n" +
                    "    \r\n" +
                    "ManageVue({\r\n" +
                    "  data() {\r\n" +
                    "    return {\r\n" +
                    "\t\t\t\r\n" +
                    "    }\r\n" +
                    "\r\n" +
                    "  },\r\n" +
                    "\r\n" +
                    "\r\n" +
                    "\t\t\t\t\t\tmounted(){\r\n" +
                    "\t\t\t\t\t\t\t\r\n" +
                    "\t\t\t\r\n" +
                    "\r\n" +
                    "\t\t\t\r\n" +
                    "\r\n" +
                    "\t\t\t\t\t\t}\r\n" +
                    "\t\t\t\t\t\t,\r\n" +
                    "\t\t\t\t\r\n" +
                    "\r\n" +
                    "\r\n" +
                    "\r\n" +
                    "\t\tmethods: {\r\n" +
                    "    \r\n" +
                    "  }\r\n" +
                    "});\r\n" +
                    "\r\n" +
                    "    </script>\r\n");
            });

            // In the button bar, three buttons go back to the parent form's list, edit and detail
            // pages, and the primary button calls doAdd; only the add button's label is localized.
            WriteLiteral("<el-row>\r\n" +
                "  <el-col :span=\"24\">\r\n" +
                "      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n" +
                "\r\n" +
                "                        <el-button type=\"default\" class=\"do-add\" onclick=\"doFormList()\">\r\n" +
                "                             返回表单列表\r\n" +
                "                        </el-button>\r\n" +
                "                          <el-button type=\"default\" class=\"do-add\" onclick=\"doFormEdit()\">\r\n" +
                "                             返回表单编辑\r\n" +
                "                        </el-button>\r\n" +
                "            <el-button type=\"default\" class=\"do-add\" onclick=\"doFormView()\">\r\n" +
                "                返回表单详情\r\n" +
                "            </el-button>\r\n" +
                "                        <el-button type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n" +
                "                        ");
            // Lang.GetString looks up a label by culture tag and key, and the same pattern fills
            // the header cells below.
            Write(Lang.GetString(by, "_Add_New"));
            WriteLiteral("\r\n" +
                "                        </el-button>\r\n" +
                "                   </el-button-group>\r\n" +
                "  </el-col>\r\n" +
                "</el-row>\r\n" +
                "<div class=\"row wrapper wrapper-content\">  \r\n" +
                "    <div  class=\"ibox-content form-horizontal\">\r\n" +
                "    <div class=\"table-responsive\">\r\n" +
                "    <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n" +
                "  <tr>\r\n" +
                "           \r\n" +
                " <td style=\"width:20% \">\r\n" +
                "\t\t\t\t");
            Write(Lang.GetString(by, "_Operate"));
            WriteLiteral("\r\n" +
                "\t\t\t</td> \r\n" +
                " <td style=\"width:10% \">\r\n" +
                "\t\t\t\t");
            Write(Lang.GetString(by, "_Tab_Name"));
            WriteLiteral("\r\n" +
                "\t\t\t</td> \r\n" +
                " <td style=\"width:15% \">\r\n" +
                "\t\t\t\t");
            Write(Lang.GetString(by, "_Sub_Form"));
            WriteLiteral("\r\n" +
                "\t\t\t</td> \r\n" +
                " <td style=\"width:30% \">\r\n" +
                "\t\t\t\t关联关系\r\n" +
                "\t\t\t</td> \r\n" +
                " <td style=\"width:20% \">\r\n" +
                "\t\t\t\t");
            Write(Lang.GetString(by, "_Update_Time"));
            WriteLiteral("\r\n" +
                "\t\t\t</td> \r\n" +
                "\r\n" +
                "        </tr>\r\n");

            // Any non-null list takes this branch, including an empty one.
            if (list != null)
            {
                foreach (var item in list)
                {
                    // getCurId reads the sno attribute on this tr, so every action link in the row
                    // acts on item.SNO.
                    WriteLiteral("                                <tr sno='");
                    Write(item.SNO);
                    WriteLiteral("'>\r\n" +
                        "                                   \r\n" +
                        "             <td>\r\n" +
                        "                            <a href=\"javascript:void(0)\" onclick=\"doView(this)\">\r\n" +
                        "                                            ");
                    Write(Lang.GetString(by, "_View"));
                    WriteLiteral("\r\n" +
                        "                                        </a>\r\n" +
                        "                                        | <a href=\"javascript:void(0)\" onclick=\"doUpdate(this)\">\r\n" +
                        "                                            ");
                    Write(Lang.GetString(by, "_Edit"));
                    WriteLiteral("\r\n" +
                        "                                        </a>\r\n" +
                        "                                        |\r\n" +
                        "                                        <a href=\"javascript:void(0)\" onclick=\"doDelete(this)\">\r\n" +
                        "                                            ");
                    Write(Lang.GetString(by, "_Delete"));
                    WriteLiteral("\r\n" +
                        "                                        </a>\r\n" +
                        "                        </td> \r\n" +
                        "             <td>\r\n" +
                        "                            ");
                    // Name is written as the tab name cell, matching the second header column.
                    Write(item.Name);
                    WriteLiteral("\r\n" +
                        "                        </td> \r\n" +
                        "             <td>\r\n");
                    // The sub-form link appears only when the related SubForm object is present,
                    // and the cell stays empty otherwise. The link passes SubFormSNO directly, so
                    // doSubFormEdit opens the sub-form's own form edit page instead of using the
                    // row id.
                    if (item.SubForm != null)
                    {
                        WriteLiteral("                                                   <a href=\"javascript:void(0)\" onclick=\"doSubFormEdit(this,'");
                        Write(item.SubFormSNO);
                        WriteLiteral("')\">");
                        Write(item.SubForm.Name);
                        WriteLiteral("</a> \r\n");
                    }
                    WriteLiteral("                        </td> \r\n" +
                        "             <td>\r\n" +
                        "                            ");
                    // Html.Raw writes the markup returned by GetRelationShow without encoding it.
                    // A link follows that opens the relation page for this row and its sub-form.
                    Write(Html.Raw(FormController.GetRelationShow(item)));
                    WriteLiteral("\r\n" +
                        "                                        <a href=\"javascript:void(0)\" onclick=\"doSubFormRelation_Add(this,'");
                    Write(item.SubFormSNO);
                    WriteLiteral("')\">维护关联关系</a>\r\n" +
                        "                        </td> \r\n" +
                        "             <td>\r\n" +
                        "                            ");
                    // EDT fills the update time column and is written as given, with no format
                    // string applied here.
                    Write(item.EDT);
                    WriteLiteral("\r\n" +
                        "                        </td> \r\n" +
                        "\r\n" +
                        "                                </tr>\r\n");
                }
            }
            else
            {
                // colspan 20 is larger than the five header columns, so the message cell spans the
                // whole table width.
                WriteLiteral("                            <tr>\r\n" +
                    "                                <td colspan=\"20\">\r\n" +
                    "                                    ");
                Write(sbrMsg);
                WriteLiteral("\r\n" +
                    "                                </td>\r\n" +
                    "                            </tr>\r\n");
            }

            // Closes the table and the wrapper divs opened before the header row; this runs in
            // both branches.
            WriteLiteral("\r\n" +
                "</table>\r\n" +
                "    </div>\r\n" +
                "       </div>\r\n" +
                "    \r\n" +
                "    </div>\r\n");
        }
    }
}
