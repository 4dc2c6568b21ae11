/*
 * Renders an admin page that lists form definitions in a table and wires each row to client-side
 * actions. ExecuteAsync first reads the page title, menu key, layout, culture tag, the list of
 * SysSetForm rows and a fallback message from ViewData. It then registers a "Scripts" section that
 * holds the filter-search partial, the JavaScript row handlers, and a Vue instance seeded with
 * pick-list data. After that it writes the filter bar, a localized header row, and one table row
 * per form, or a single message row when no list was supplied. Every row link finds its record id
 * by reading the sno attribute on its enclosing tr, so the script and the row markup must keep the
 * same nesting.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QuanoTec.StartViews;

/// <summary>
/// Razor-style view with an object model; all of its data arrives through ViewData rather than the
/// model.
/// </summary>
public class Form_Form : RazorViewBase<object> {
    public override async Task ExecuteAsync() {
        this.ViewData["Title"] = "表单";
        this.ViewData["MenuKey"] = "Form";
        this.Layout = "../Shared/_Manage.cshtml";
        // These casts use "as", so a missing key or a value of another type gives null instead of
        // throwing; for listData, null selects the message row further down.
        var culTag = this.ViewData["CultureTag"] as string;
        var listData = this.ViewData["listData"] as List<QuanoTec.Sys.Model.SysSetForm>;
        var sbrMsg = this.ViewData["sbrMsg"] as string;
        // The section body runs only when the layout renders the "Scripts" section, so it writes
        // into that place in _Manage.cshtml rather than into the table markup that follows.
        DefineSection("Scripts", new Func<Task>(async () => {
WriteLiteral("\r\n\r\n\r\n    ");
PartialView(new Shared_FilterSearch());
// The row handlers rely on getCurId going from the clicked link up two parents to the tr and
// reading its sno, so each link must sit directly inside a td. typeKey names the record type for
// zmutil.deleteData and zmutil.postJson. doCopy sends the source row id as SNO and copies the
// dialog's Remark into Alias. Every other handler only navigates with the id in the query string.
WriteLiteral("\r\n\r\n\r\n    <script type=\"text/javascript\">\r\n        var typeKey=\"SysSetForm\";\r\n\r\n\r\n        function getCurId(obj) {\r\n            return $(obj).parent().parent().attr(\'sno\');\r\n        };\r\n        function doEdit(billId,edtype){\r\n            location.href=\"FormEdit.aspx?edtype=\"+edtype+\"&id=\"+billId;\r\n        }\r\n        function doAdd(){\r\n            location.href=\"FormCreate.aspx\";\r\n        }\r\n          function doView(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"detail\");\r\n        }\r\n          function doUpdate(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"update\");\r\n        }\r\n          function doDelete(obj){\r\n              zmutil.confirm(\"确定要删除当前数据吗？\",function(){\r\n               var billId=getCurId(obj);\r\n               zmutil.deleteData(typeKey,billId,function(obj){\r\n                   location.reload();\r\n               });\r\n              });\r\n          }\r\n\r\n\t\t\t  function doCop" +
"y(obj) {\r\n                var billId = getCurId(obj);\r\n                zmutil.showCopyWin(function (retdata) {\r\n                    var data = retdata;\r\n                    data[\"SNO\"] = billId;\r\n                    data[\"Alias\"] = retdata[\"Remark\"];\r\n                    zmutil.postJson(typeKey, \"copyData\", { }, data, function (obj) {\r\n                        location.reload();\r\n                    });\r\n                });\r\n            }\r\n\r\n\r\n        function doFormPrint(obj) {\r\n            var billId = getCurId(obj);\r\n            location.href = \"FormPrint.aspx?pid=\" + billId;\r\n        }\r\n        //\r\n          //打印\r\n        function doPrint(obj) {\r\n            var billId = getCurId(obj);\r\n            location.href = \"Print.aspx?ptype=form&pid=\" + billId;\r\n        }\r\n         //按钮\r\n        function doOperate(obj) {\r\n            var billId = getCurId(obj);\r\n            location.href = \"Operate.aspx?ptype=form&pid=\" + billId;\r\n        }\r\n        function doFormTab(obj) {\r\n            var billId = getCurId(obj);" +
"\r\n            location.href = \"FormTab.aspx?pid=\" + billId;\r\n        }\r\n         function doFormConditions(obj) {\r\n            var billId = getCurId(obj);\r\n            location.href = \"SetCondition.aspx?ptype=form&pid=\" + billId;\r\n        }\r\n        function doSubForm(obj) {\r\n            var billId = getCurId(obj);\r\n            location.href = \"SubForm.aspx?pid=\" + billId;\r\n        }\r\n        function doFormField(obj) {\r\n            var billId = getCurId(obj);\r\n            location.href = \"FormField.aspx?pid=\" + billId;\r\n        }\r\n        function doFormListEdit(obj) {\r\n            var billId = getCurId(obj);\r\n            location.href = \"FormListEdit.aspx?edtype=update&id=\" + billId;\r\n        }\r\n        \r\n            \r\nManageVue({\r\n  data() {\r\n    return {\r\n                    CategoryMTypeList: ");
// Html.Raw writes the helper's output without encoding, directly into a JavaScript object literal,
// so the output must already be valid script. The explicit string[,] cast throws if ViewData holds
// some other type under this key.
Write(Html.Raw(Html.GetDataValueLabelListWithAdd((string[,])this.ViewData["CategoryMTypeList"], "", "全部")));
WriteLiteral(",\r\n                    IsSysBillTypeList: ");
Write(Html.Raw(Html.GetDataValueLabelList(QuanoTec.Util.PickListUtil.IsSysBillTypeList)));
WriteLiteral(",\r\n                    plListAllPackages: ");
// Fills plListAllPackages, which the filter-search element below binds through :pkgoptions.
Write(Html.Raw(Html.GetDataValueLabelList((string[,])this.ViewData["PlListAllPackages"])));
WriteLiteral(",\r\n                 \r\n              }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n  }\r\n});\r\n\r\n    </script>\r\n    <style type=\"text/css\">\r\n  \r\n\r\n    </style>\r\n");
        }
        ));
// The :mtypeoptions, :pkgoptions and :stypeoptions bindings name the data properties declared in
// the Vue instance in the Scripts section, so renaming either side breaks the filter dropdowns.
WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n        <filter-search :hasstime=\"true\" :hasmtype=\"true\" mtypetxt=\"类别\" :mtypeoptions=\"CategoryMTypeList\" :pkgoptions=\"plListAllPackages\"\r\n                       :hasstype=\"true\" stypetxt=\"系统\" :stypeoptions=\"IsSysBillTypeList\"></filter-search>\r\n\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n                        <el-button type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n                        ");
Write(QuanoTec.Sys.Resources.Lang.GetString(culTag, "_Add_New"));
WriteLiteral("\r\n                        </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">  \r\n    <div  class=\"ibox-content form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n    <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n  <tr>\r\n\r\n                    <td style=\"width:40% \">\r\n                        ");
Write(QuanoTec.Sys.Resources.Lang.GetString(culTag, "_Operate"));
WriteLiteral("\r\n                    </td>\r\n                    <td style=\"width:11% \">\r\n                        ");
Write(QuanoTec.Sys.Resources.Lang.GetString(culTag, "_Name"));
WriteLiteral("\r\n                    </td>\r\n                    <td style=\"width:19% \">\r\n                        业务类别--系统应用\r\n                    </td>\r\n                    <td style=\"width:11% \">\r\n                        ");
Write(QuanoTec.Sys.Resources.Lang.GetString(culTag, "_Remark"));
WriteLiteral("\r\n                    </td>\r\n                    <td style=\"width:19% \">\r\n                        ");
Write(QuanoTec.Sys.Resources.Lang.GetString(culTag, "_Update_Time"));
WriteLiteral("\r\n                    </td>\r\n\r\n                </tr>\r\n");
            // A null list shows the fallback message, but an empty list shows only the header row
            // with no message.
            if (listData != null) {
                foreach (var row in listData) {
WriteLiteral("                    <tr");
// The sno attribute carries row.SNO and is the only link between a table row and the id that the
// script handlers send to the server or put in URLs.
BeginWriteAttribute("sno", " sno=\'", 5660, "\'", 5679, 1);
WriteAttributeValue("", 5666, row.SNO, 5666, 13, false);
EndWriteAttribute();
WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t<a href=\"javascript:void(0)\" onclick=\"doView(this)\">\r\n                                ");
Write(QuanoTec.Sys.Resources.Lang.GetString(culTag, "_View"));
WriteLiteral("\r\n                            </a>\r\n                            | <a href=\"javascript:void(0)\" onclick=\"doUpdate(this)\">\r\n                                ");
Write(QuanoTec.Sys.Resources.Lang.GetString(culTag, "_Edit"));
WriteLiteral("\r\n                            </a>\r\n                            |\r\n                              <a href=\"javascript:void(0)\" onclick=\"doFormListEdit(this)\">\r\n                                  列表页编辑\r\n                              </a>\r\n                            |\r\n                            <a href=\"javascript:void(0)\" onclick=\"doDelete(this)\">\r\n                                ");
Write(QuanoTec.Sys.Resources.Lang.GetString(culTag, "_Delete"));
WriteLiteral("\r\n                            </a>\r\n                            | <a href=\"javascript:void(0)\" onclick=\"doCopy(this)\">\r\n                                ");
Write(QuanoTec.Sys.Resources.Lang.GetString(culTag, "_Copy"));
WriteLiteral("\r\n                            </a>\r\n                            | <a href=\"javascript:void(0)\" onclick=\"doOperate(this)\">\r\n                                按钮\r\n                            </a>\r\n                            | <a href=\"javascript:void(0)\" onclick=\"doFormConditions(this)\">\r\n                                条件\r\n                            </a>\r\n                             | <a href=\"javascript:void(0)\" onclick=\"doPrint(this)\">\r\n                                打印\r\n                            </a>\r\n                            | <a href=\"javascript:void(0)\" onclick=\"doSubForm(this)\">\r\n                                子表单\r\n                            </a>\r\n");
                            // The two design links are written only for rows whose RunAt is 0;
                            // other rows end after the "子表单" link.
                            if (row.RunAt == 0) {
WriteLiteral("                                    <span>|</span><a");
BeginWriteAttribute("href", " href=\'", 7634, "\'", 7786, 2);
WriteAttributeValue("", 7641, "/", 7641, 1, true);
// The href is "/" followed by the joined path plus ".html?sno=0". For example, if the helper joins
// app "crm", category "sales", name "Order" and "edit" with slashes, the link becomes
// /crm/sales/Order/edit.html?sno=0.
WriteAttributeValue("", 7642, QuanoTec.Sys.GenCode.ZmNameSpace.JoinNotEmpty("/", new string[]{row.AppCodeIgnoreName, row.CategoryCodeIgnoreName, row.Name, "edit"}) + ".html?sno=0", 7642, 144, false);
EndWriteAttribute();
WriteLiteral(">设计编辑页</a>\r\n                                        <span>|</span><a");
BeginWriteAttribute("href", " href=\'", 7855, "\'", 8002, 2);
WriteAttributeValue("", 7862, "/", 7862, 1, true);
// Built the same way as the edit link but ending in "index.html" with no query string. The target
// attribute written next opens it in a new tab.
WriteAttributeValue("", 7863, QuanoTec.Sys.GenCode.ZmNameSpace.JoinNotEmpty("/", new string[]{row.AppCodeIgnoreName, row.CategoryCodeIgnoreName, row.Name, "index"}) + ".html", 7863, 139, false);
EndWriteAttribute();
WriteLiteral(" target=\"_blank\">设计列表页</a>\r\n");
                            }
WriteLiteral("                          \r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
// Name and Alias go through HttpUtility.HtmlEncode, so markup characters in those values appear as
// text in the cell.
Write(System.Web.HttpUtility.HtmlEncode(row.Name));
WriteLiteral("\r\n\t\t\t</td>\r\n                                <td>\r\n                                    ");
// The category and app aliases share one cell, separated by " -- ", which matches the "业务类别--系统应用"
// header.
Write(row.CategoryAlias);
WriteLiteral(" -- ");
Write(row.AppAlias);
WriteLiteral("\r\n                                </td>\r\n                                <td>\r\n\t\t\t\t");
Write(System.Web.HttpUtility.HtmlEncode(row.Alias));
WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
// EDT is written with its default string form, so its formatting depends on the value's type and
// the current culture.
Write(row.EDT);
WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");
                }
            }else{
// colspan 20 is larger than the five header columns, so this single cell spans the whole table
// width.
WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        ");
// sbrMsg comes from an "as string" cast and can be null when the controller sets no message.
Write(sbrMsg);
WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");
            }
WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");
    }

    public Form_Form() {
    }
}
