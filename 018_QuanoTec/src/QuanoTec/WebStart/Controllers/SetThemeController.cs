/*
 * Backs the theme list, edit and view pages under the ConfigTime route, reading themes from the
 * singleton ThemeService with the current session's culture id and collecting error text in a
 * StringBuilder passed by ref.
 */
using System.Collections.Generic;
using System.Text;
using QuanoTec.Design;
using QuanoTec.Sys;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Util;
using QuanoTec.WebApp.PortalBase;
using Services;

namespace QuanoTec.WebStart.Controllers
{
    /// <summary>
    /// SetTheme设计类
    /// </summary>
    [DesignRoute("ConfigTime/[action].aspx")]
    public class SetThemeController : SystemPage
    {
        /**
        * 授权模板列表
        **/
        public IDesignActionResult SetTheme()
        {
            StringBuilder sbErr = new StringBuilder();

            List<SysSetTheme> SetThemeList;
            // On failure the collected error text takes the place of the list in ViewData, under
            // errInfo.
            if (BasicInstance<ThemeService>.Instance.LoadThemes(CurrentSession.GetCultureId(), out SetThemeList, ref sbErr))
            {
                ViewData["SetThemeList"] = SetThemeList;
            }
            else
            {
                ViewData["errInfo"] = sbErr.ToString();
            }

            return View();
        }

        /**
        * 授权模板编辑
        **/
        public IDesignActionResult SetThemeEdit(string edtype, string id)
        {
            StringBuilder sbErr = new StringBuilder();

            PackageCommon(CurrentSession.GetCultureId(), sbErr);

            // The edit page loads no theme itself; edtype and id are only passed through for the
            // view to use.
            ViewData["edtype"] = edtype;
            ViewData["id"] = id;
            return View();
        }

        /**
        * 授权模板查看
        **/
        public IDesignActionResult ThemeView(string id)
        {
            StringBuilder sbErr = new StringBuilder();

            SysSetTheme SetThemeQry = new SysSetTheme();
            SetThemeQry.SNO = id;

            SysSetTheme SetTheme = null;
            // The theme is looked up by a query object carrying only its SNO; if the lookup fails,
            // SetTheme is left unset in ViewData and the error text is dropped.
            if (BasicInstance<ThemeService>.Instance.GetTheme(CurrentSession.GetCultureId(), SetThemeQry, out SetTheme, ref sbErr))
            {
                ViewData["SetTheme"] = SetTheme;
            }

            return View();
        }
    }
}
