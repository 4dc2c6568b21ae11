/*
 * Renders a management list of SysSetForm records as a table, with one row per record and action
 * links for each. It first stores the title, menu key and layout path, then reads a culture tag,
 * the record list and a message from ViewData. A "Scripts" section writes a filter-search partial
 * and an inline script. In that script, each row handler finds the record id from the row's sno
 * attribute, then either navigates to a related page or posts a delete or copy request through
 * zmutil. The same script fills a ManageVue data object with three option lists, and the
 * filter-search element in the body binds to them. When no list is supplied, a single row shows
 * the message instead.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Dynamic;
    using System.Linq.Expressions;
    using System.Net.Http;
    using System.Security.Claims;
    using System.Text;
    using System.Text.Encodings.Web;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Hosting;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.Razor.Internal;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
    using Microsoft.AspNetCore.Razor;
    using Microsoft.AspNetCore.Razor.Hosting;
    using Microsoft.AspNetCore.Razor.Runtime;
    using Microsoft.AspNetCore.Razor.Runtime.TagHelpers;
    using Microsoft.Extensions.Configuration;
    using Microsoft.Extensions.DependencyInjection;
    using Microsoft.Extensions.Hosting;
    using QuanoTec.Sys.GenCode;
    using QuanoTec.Sys.Model;
    using QuanoTec.Sys.Resources;
    using QuanoTec.WebStart.Helpers;

    /// <summary>
    /// Ties this page class to the view path /Views/Form/Form.cshtml.
    /// </summary>
    [RazorCompiledItemMetadata("Identifier", "/Views/Form/Form.cshtml")]
    internal sealed class Views_Form_Form : RazorPage<object>
    {
        /// <summary>
        /// Set by injection before ExecuteAsync runs; the Scripts section uses it to render the
        /// FilterSearch partial and to serialize the option lists.
        /// </summary>
        [RazorInject]
        public IHtmlHelper<object> Html { get; private set; }

        /// <summary>
        /// Writes the body in document order: the filter bar and add button, the header row, the
        /// data rows or a message row, and then the closing tags. The Scripts callback is only
        /// registered here and is written wherever the layout renders that section.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            ViewData["Title"] = "表单";
            ViewData["MenuKey"] = "Form";
            Layout = "../Shared/_Manage.cshtml";
            var cultureTag = ViewData["CultureTag"] as string;
            var listData = ViewData["listData"] as List<SysSetForm>;
            var msg = ViewData["sbrMsg"] as string;

            // The lambda runs later, when the section is rendered, so it reads ViewData as it
            // stands then, not as it stood at this point.
            DefineSection("Scripts", async () =>
            {
                WriteLiteral("\r\n\r\n\r\n    ");
                // The partial gets a null model but this page's ViewData, so it sees the same
                // option lists and culture tag.
                Write(await Html.PartialAsync("../Shared/FilterSearch", null, ViewData));
                WriteLiteral(
                    "\r\n\r\n\r\n    <script type=\"text/javascript\">\r\n" +
                    "        var typeKey=\"SysSetForm\";\r\n" +
                    "\r\n" +
                    "\r\n" +
                    "        function getCurId(obj) {\r\n" +
                    "            return $(obj).parent().parent().attr('sno');\r\n" +
                    "        };\r\n" +
                    "        function doEdit(billId,edtype){\r\n" +
                    "            location.href=\"FormEdit.aspx?edtype=\"+edtype+\"&id=\"+billId;\r\n" +
                    "        }\r\n" +
                    "        function doAdd(){\r\n" +
                    "            location.href=\"FormCreate.aspx\";\r\n" +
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
                    "          }\r\n" +
                    "\r\n" +
                    "\t\t\t  function doCopy(obj) {\r\n" +
                    "                var billId = getCurId(obj);\r\n" +
                    "                zmutil.showCopyWin(function (retdata) {\r\n" +
                    "                    var data = retdata;\r\n" +
                    "                    data[\"SNO\"] = billId;\r\n" +
                    "                    data[\"Alias\"] = retdata[\"Remark\"];\r\n" +
                    "                    zmutil.postJson(typeKey, \"copyData\", { }, data, function (obj) {\r\n" +
                    "                        location.reload();\r\n" +
                    "                    });\r\n" +
                    "                });\r\n" +
                    "            }\r\n" +
                    "\r\n" +
                    "\r\n" +
                    "        function doFormPrint(obj) {\r\n" +
                    "            var billId = getCurId(obj);\r\n" +
                    "            location.href = \"FormPrint.aspx?pid=\" + billId;\r\n" +
                    "        }\r\n" +
                    "        //\r\n" +
                    "          //打印\r\n" +
                    "        function doPrint(obj) {\r\n" +
                    "            var billId = getCurId(obj);\r\n" +
                    "            location.href = \"Print.aspx?ptype=form&pid=\" + billId;\r\n" +
                    "        }\r\n" +
                    "         //按钮\r\n" +
                    "        function doOperate(obj) {\r\n" +
                    "            var billId = getCurId(obj);\r\n" +
                    "            location.href = \"Operate.aspx?ptype=form&pid=\" + billId;\r\n" +
                    "        }\r\n" +
                    "        function doFormTab(obj) {\r\n" +
                    "            var billId = getCurId(obj);\r\n" +
                    "            location.href = \"FormTab.aspx?pid=\" + billId;\r\n" +
                    "        }\r\n" +
                    "         function doFormConditions(obj) {\r\n" +
                    "            var billId = getCurId(obj);\r\n" +
                    "            location.href = \"SetCondition.aspx?ptype=form&pid=\" + billId;\r\n" +
                    "        }\r\n" +
                    "        function doSubForm(obj) {\r\n" +
                    "            var billId = getCurId(obj);\r\n" +
                    "            location.href = \"SubForm.aspx?pid=\" + billId;\r\n" +
                    "        }\r\n" +
                    "        function doFormField(obj) {\r\n" +
                    "            var billId = getCurId(obj);\r\n" +
                    "            location.href = \"FormField.aspx?pid=\" + billId;\r\n" +
                    "        }\r\n" +
                    "        function doFormListEdit(obj) {\r\n" +
                    "            var billId = getCurId(obj);\r\n" +
                    "            location.href = \"FormListEdit.aspx?edtype=update&id=\" + billId;\r\n" +
                    "        }\r\n" +
                    "        \r\n" +
                    "            \r\n" +
                    "ManageVue({\r\n" +
                    "  data() {\r\n" +
                    "    return {\r\n" +
                    "                    CategoryMTypeList: ");
                // The explicit cast throws InvalidCastException if the entry holds something other
                // than a string[,]; a null entry passes the cast. Html.Raw emits the helper's
                // result unencoded, straight into the JavaScript object literal. The extra empty
                // string and label are passed to the helper as its added-option arguments.
                Write(Html.Raw(Html.GetDataValueLabelListWithAdd((string[,])ViewData["CategoryMTypeList"], "", "全部")));
                WriteLiteral(",\r\n                    IsSysBillTypeList: ");
                // Unlike the other two lists, this one comes from a static pick list and not from
                // ViewData, so it is the same for every request.
                Write(Html.Raw(Html.GetDataValueLabelList(QuanoTec.Util.PickListUtil.IsSysBillTypeList)));
                WriteLiteral(",\r\n                    plListAllPackages: ");
                Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlListAllPackages"])));
                // Closes the data object; the mounted hook and the methods block are empty, so the
                // Vue instance contributes only these three lists.
                WriteLiteral(
                    ",\r\n" +
                    "                 \r\n" +
                    "              }\r\n" +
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
                    "    </script>\r\n" +
                    "    <style type=\"text/css\">\r\n" +
                    "  \r\n" +
                    "\r\n" +
                    "    </style>\r\n");
            });

            // The filter-search attributes bind to the data properties defined above:
            // CategoryMTypeList to mtypeoptions, plListAllPackages to pkgoptions and
            // IsSysBillTypeList to stypeoptions. Renaming a property on either side breaks that
            // binding. The add button calls doAdd, which opens FormCreate.aspx.
            WriteLiteral(
                "<el-row>\r\n" +
                "  <el-col :span=\"24\">\r\n" +
                "        <filter-search :hasstime=\"true\" :hasmtype=\"true\" mtypetxt=\"类别\" :mtypeoptions=\"CategoryMTypeList\" :pkgoptions=\"plListAllPackages\"\r\n" +
                "                       :hasstype=\"true\" stypetxt=\"系统\" :stypeoptions=\"IsSysBillTypeList\"></filter-search>\r\n" +
                "\r\n" +
                "      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n" +
                "                        <el-button type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n" +
                "                        ");
            // Each Lang.GetString call looks up a resource key for cultureTag, which may be null
            // if ViewData lacked it.
            Write(Lang.GetString(cultureTag, "_Add_New"));
            // The five header widths add up to 100 percent: 40, 11, 19, 11 and 19.
            WriteLiteral(
                "\r\n" +
                "                        </el-button>\r\n" +
                "                   </el-button-group>\r\n" +
                "  </el-col>\r\n" +
                "</el-row>\r\n" +
                "<div class=\"row wrapper wrapper-content\">  \r\n" +
                "    <div  class=\"ibox-content form-horizontal\">\r\n" +
                "    <div class=\"table-responsive\">\r\n" +
                "    <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n" +
                "  <tr>\r\n" +
                "\r\n" +
                "                    <td style=\"width:40% \">\r\n" +
                "                        ");
            Write(Lang.GetString(cultureTag, "_Operate"));
            WriteLiteral(
                "\r\n" +
                "                    </td>\r\n" +
                "                    <td style=\"width:11% \">\r\n" +
                "                        ");
            Write(Lang.GetString(cultureTag, "_Name"));
            // This header text is a literal, unlike its neighbours, so it does not change with
            // cultureTag.
            WriteLiteral(
                "\r\n" +
                "                    </td>\r\n" +
                "                    <td style=\"width:19% \">\r\n" +
                "                        业务类别--系统应用\r\n" +
                "                    </td>\r\n" +
                "                    <td style=\"width:11% \">\r\n" +
                "                        ");
            Write(Lang.GetString(cultureTag, "_Remark"));
            WriteLiteral(
                "\r\n" +
                "                    </td>\r\n" +
                "                    <td style=\"width:19% \">\r\n" +
                "                        ");
            Write(Lang.GetString(cultureTag, "_Update_Time"));
            WriteLiteral(
                "\r\n" +
                "                    </td>\r\n" +
                "\r\n" +
                "                </tr>\r\n");

            // A non-null but empty list writes only the header row, with no message row.
            if (listData != null)
            {
                foreach (var t in listData)
                {
                    // Write HTML-encodes SNO, and the result becomes the id that every row handler
                    // sends to the server or puts in a URL.
                    WriteLiteral("                    <tr sno='");
                    Write(t.SNO);
                    WriteLiteral(
                        "'>\r\n" +
                        "                       \r\n" +
                        " <td>\r\n" +
                        "\t\t\t\t<a href=\"javascript:void(0)\" onclick=\"doView(this)\">\r\n" +
                        "                                ");
                    // Every link passes `this`, so each handler works out its record from the DOM
                    // rather than from a value embedded in the onclick attribute.
                    Write(Lang.GetString(cultureTag, "_View"));
                    WriteLiteral(
                        "\r\n" +
                        "                            </a>\r\n" +
                        "                            | <a href=\"javascript:void(0)\" onclick=\"doUpdate(this)\">\r\n" +
                        "                                ");
                    Write(Lang.GetString(cultureTag, "_Edit"));
                    WriteLiteral(
                        "\r\n" +
                        "                            </a>\r\n" +
                        "                            |\r\n" +
                        "                              <a href=\"javascript:void(0)\" onclick=\"doFormListEdit(this)\">\r\n" +
                        "                                  列表页编辑\r\n" +
                        "                              </a>\r\n" +
                        "                            |\r\n" +
                        "                            <a href=\"javascript:void(0)\" onclick=\"doDelete(this)\">\r\n" +
                        "                                ");
                    Write(Lang.GetString(cultureTag, "_Delete"));
                    WriteLiteral(
                        "\r\n" +
                        "                            </a>\r\n" +
                        "                            | <a href=\"javascript:void(0)\" onclick=\"doCopy(this)\">\r\n" +
                        "                                ");
                    Write(Lang.GetString(cultureTag, "_Copy"));
                    WriteLiteral(
                        "\r\n" +
                        "                            </a>\r\n" +
                        "                            | <a href=\"javascript:void(0)\" onclick=\"doOperate(this)\">\r\n" +
                        "                                按钮\r\n" +
                        "                            </a>\r\n" +
                        "                            | <a href=\"javascript:void(0)\" onclick=\"doFormConditions(this)\">\r\n" +
                        "                                条件\r\n" +
                        "                            </a>\r\n" +
                        "                             | <a href=\"javascript:void(0)\" onclick=\"doPrint(this)\">\r\n" +
                        "                                打印\r\n" +
                        "                            </a>\r\n" +
                        "                            | <a href=\"javascript:void(0)\" onclick=\"doSubForm(this)\">\r\n" +
                        "                                子表单\r\n" +
                        "                            </a>\r\n");
                    // The two design links appear only when RunAt equals the integer value of
                    // EnumRunModel.MainTab; rows with any other run mode omit them.
                    if (t.RunAt == (Int32)QuanoTec.Util.EnumRunModel.MainTab)
                    {
                        WriteLiteral("                                    <span>|</span><a href='/");
                        // Builds a root-relative path from the app code, category code, form name
                        // and "edit". For example, if those are a, b and c, the link is
                        // /a/b/c/edit.html?sno=0.
                        Write(ZmNameSpace.JoinNotEmpty("/", new string[] { t.AppCodeIgnoreName, t.CategoryCodeIgnoreName, t.Name, "edit" }) + ".html?sno=0");
                        WriteLiteral("'>设计编辑页</a>\r\n                                        <span>|</span><a href='/");
                        // Uses the same path parts with "index" and no query string, and the link
                        // opens in a new tab.
                        Write(ZmNameSpace.JoinNotEmpty("/", new string[] { t.AppCodeIgnoreName, t.CategoryCodeIgnoreName, t.Name, "index" }) + ".html");
                        WriteLiteral("' target=\"_blank\">设计列表页</a>\r\n");
                    }
                    WriteLiteral("                          \r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
                    // Write HTML-encodes each field, so markup in names or aliases shows as text.
                    Write(t.Name);
                    WriteLiteral("\r\n\t\t\t</td>\r\n                                <td>\r\n                                    ");
                    Write(t.CategoryAlias);
                    WriteLiteral(" -- ");
                    Write(t.AppAlias);
                    WriteLiteral("\r\n                                </td>\r\n                                <td>\r\n\t\t\t\t");
                    Write(t.Alias);
                    WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
                    // EDT is written through Write, so it appears in whatever text form that value
                    // gives.
                    Write(t.EDT);
                    WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");
                }
            }
            else
            {
                // A colspan of 20 is more than the five columns, so this single cell stretches
                // across the whole row.
                WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        ");
                Write(msg);
                WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");
            }

            WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");
        }
    }
}
#pragma warning restore 1591
