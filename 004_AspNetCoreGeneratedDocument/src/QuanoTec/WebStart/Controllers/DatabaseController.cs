/*
 * Serves admin pages for table definitions. Table loads one page of SysSetTable records filtered
 * by the request's parameters. It puts them, a row-count message and a package list from GPmsBase
 * into ViewData, then renders the view. The two batch-add actions only return their views.
 * GetOperate builds the HTML string of per-row action links, localized through the culture tag.
 */
using Microsoft.AspNetCore.Mvc;
using QuanoTec.DataCommon;
using QuanoTec.Api;
using QuanoTec.Backgrounds;
using QuanoTec.Base;
using QuanoTec.Definition;
using QuanoTec.DDD.Organizations;
using QuanoTec.DDD.Users;
using QuanoTec.Json;
using QuanoTec.Util;
using QuanoTec.Admin.Services;
using QuanoTec.Admin.Models;
using QuanoTec.WebStart.Helpers;
using QuanoTec.Admin.WF;
using QuanoTec.Sys.Model;

namespace QuanoTec.WebStart.Controllers
{
    public class DatabaseController : BaseAdminController
    {
        public IActionResult Table()
        {
            var service = new SysSetTableService();
            // Asks for page 1 with a page size of 1000, so at most one page of records reaches the
            // view.
            var data = service.DoTask(DoColumService.DoType.listData, new DoColumService.Request()
            {
                PageSize = 1000,
                PageIndex = 1,
                Parameters = this.GetParameters()
            });
            // The `as` cast gives null if Data is not a List of SysSetTable, so the view must cope
            // with a null listData.
            ViewData["listData"] = data.Data as List<QuanoTec.Sys.Model.SysSetTable>;
            if (data.TotalRows == 0)
            {
                ViewData["sbrMsg"] = "暂没有数据";
            }
            else
            {
                ViewData["sbrMsg"] = "共" + data.TotalRows + "行 当前第" + data.CurPage + "/" + data.PageCount + "页";
            }

            Admin.Services.GPmsBase gPmsBase = new GPmsBase();

            // The package list comes back as a two-dimensional string array and is handed to the
            // view unchanged.
            string[,] PlListAllPackages = gPmsBase.PlList("SysPackages");

            ViewData["PlListAllPackages"] = PlListAllPackages;
            return View();
        }


        public ActionResult TableBatchAdd()
        {
            return View();
        }

        public ActionResult TableBatchAddTables()
        {
            return View();
        }


        /// <summary>
        /// Each anchor calls a client-side handler with itself as the argument, so the page's
        /// script must define doView, doUpdate and the rest.
        /// </summary>
        public static string GetOperate(string cultureTag, QuanoTec.Sys.Model.SysSetTable model)
        {
            string str="";
            str+="<a href=\"javascript:void(0)\" onclick=\"doView(this)\" >"+Lang.GetString(cultureTag,"_Detail")+"</a>";
            // Records with IsSys other than 0 get only the Detail link. Others also get update,
            // delete, multi-edit and copy, each preceded by a "|" separator.
            if (model.IsSys == 0)
            {

                str += "|<a href=\"javascript:void(0)\" onclick=\"doUpdate(this)\" >" + Lang.GetString(cultureTag, "_Update") + "</a>";
                str += "|<a href=\"javascript:void(0)\" onclick=\"doDelete(this)\" >" + Lang.GetString(cultureTag, "_Delete") + "</a>";
                
                str+="|<a href=\"javascript:void(0)\" onclick=\"doColumnMutiEdit(this)\" >"+Lang.GetString(cultureTag,"_Multi_Edit")+"</a>";
                str += "|<a href=\"javascript:void(0)\" onclick=\"doCopy(this)\" >" + Lang.GetString(cultureTag, "_Copy") + "</a>";
                // The two extra links are added only for entity types Table and View.
                if (model.EntityType == QuanoTec.Sys.Model.EntityTableType.Table || model.EntityType == EntityTableType.View)
                {
                    str += "|<a href=\"javascript:void(0)\" onclick=\"doFastBill(this)\" > 快速表单</a>";
                    str += "|<a href=\"javascript:void(0)\" onclick=\"doEditCode(this)\" > 代码编辑/设置模块</a>";
                }

            }
            return str;
        }




    }
}
