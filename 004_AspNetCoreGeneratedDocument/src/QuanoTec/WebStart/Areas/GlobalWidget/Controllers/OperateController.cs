/*
 * Returns two views, and the config edit action first copies the stype and field request values,
 * plus a page-style list fetched for this view's path, into ViewData for its view to read.
 */
using QuanoTec.WebStart.Controllers;
using Microsoft.AspNetCore.Mvc;

namespace QuanoTec.WebStart.Areas.GlobalWidget.Controllers
{
    public partial class OperateController : BaseManageMController
    {
        public IActionResult Index()
        {
            return View();
        }

        public IActionResult OperateConfigEdit()
        {
            var stype = Request.MGetString("stype");
            var field = Request.MGetString("field");
            ViewData["stype"] = stype;
            ViewData["field"] = field;
            ViewData["pathNames"] = GetWebPageStyles("GlobalWidget/Operate/OperateConfigEdit", "Z按钮风格扩展");
            return View();
        }
    }
}
