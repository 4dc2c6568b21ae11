/*
 * Serves the admin-only category pages: Category lists every SysCategory sorted by calcOrder, and
 * CategoryEdit prepares the one object the edit form shows. The edtype request value decides
 * whether that object is built fresh or loaded from storage.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.information;
using com.jalvanix.ixritec.appcom.tools;
using com.jalvanix.ixritec.appcom.tools.lang;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Security.Claims;
using com.jalvanix.ixritec.appcom.business;
using System.IO.Compression;
using QuanoTec.WebToolkit.LowCode;
using QuanoTec.Sys.Model;
using com.jalvanix.ixritec.appcom.business.validator;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.AspNetCore.Razor.Hosting;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using System;
using QuanoTec.WebToolkit.FacadeChain;
using QuanoTec.WebToolkit.Common;
using System.Web;

namespace QuanoTec.WebStart.Controllers
{
    [Authorize(Roles = SysConst.ROLE_NAME_ADMIN)]
     public partial class ConfigTimeController : BaseController    
    {
        //显示业务列表-GEN-BEGIN:doList
        //显示业务列表-GEN-END:doList

        //显示类别的业务列表-GEN-BEGIN:categoryDoList
        public ActionResult Category()
        {
            // Stores this action's URL in ReturnURL before querying.
            ReturnURL = Url.Action("Category");
            // The string is passed as the condition-and-order clause, so no filter applies and
            // rows are sorted by calcOrder.
            ViewData["listData"] = new TSysCategory().FindListByCondandOrder("order by calcOrder");
            tweb.AddMsg("查询成功");
            return View();
        }

        public ActionResult CategoryEdit()
        {
            string edtype= tweb.fs("edtype");
            SysCategory aobj = null;
            // Only the exact, case-sensitive value add builds a new object; any other edtype loads
            // one by id.
            if (edtype.Equals("add"))
            {
                // A new category starts at level 1 with pid 0, calcOrder 1, and bootDefine and
                // isWSON set to 0.
                aobj = new SysCategory().newNormalData();
                aobj.calcLevel = 1;
                aobj.pid = 0;
                aobj.calcOrder = 1;
                aobj.bootDefine = 0;
                aobj.isWSON = 0;
            }
            else
            {
                string id = tweb.fs("id");
                // The id is read from the request as a string and passed unchanged to loadById.
                aobj = (SysCategory)new TSysCategory().loadById(id);
            }
            ViewData["aobj"] = aobj;
            return View();
        }
        //显示类别的业务列表-GEN-END:categoryDoList
    }
}
