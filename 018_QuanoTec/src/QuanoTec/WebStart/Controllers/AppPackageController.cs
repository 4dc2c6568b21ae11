/*
 * Serves the ConfigTime pages for app packages and builds the operation entries used by the
 * package list. The list action calls InitSystemSettingData first, because the code it returns
 * decides whether the package service adds a record or fetches existing ones. The list the service
 * produces, or its accumulated message, is then handed to the view through ViewData.
 */
using com.jalvanix.ixritec.appcom.common.util;
using System.Collections.Generic;
using QuanoTec.Sys.Global;
using QuanoTec.Util.Com;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Sys.Resources;
using QuanoTec.WebApp.Models;
using QuanoTec.WebApp.PortalBase;
using QuanoTec.WebStart.Models;

namespace QuanoTec.WebStart.Controllers
{
    [DesignRoute("ConfigTime/[action].aspx")]
    public class AppPackageController : SystemPage
    {
        /// <summary>
        /// Returns three JSON-like entries (view, edit, delete), each ending with a comma, with the
        /// localized label spliced between the Name part and the permExp part. Delete reuses the
        /// edit permission, the table argument is not read, and AppendLine puts a line break after
        /// every piece.
        /// </summary>
        public static string AppPackageGetOperate(string CultureTag, SysAppPackage table)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine(@"{""Name"":""view"",");
            sb.AppendLine(Lang.GetString(CultureTag, "VIEW"));
            sb.AppendLine(@",""permExp"":""AppPackagePermCtrl_View""},");
            sb.AppendLine(@"{""Name"":""edit"",");
            sb.AppendLine(Lang.GetString(CultureTag, "EDIT"));
            sb.AppendLine(@",""permExp"":""AppPackagePermCtrl_Edit""},");
            sb.AppendLine(@"{""Name"":""delete"",");
            sb.AppendLine(Lang.GetString(CultureTag, "DELETE"));
            sb.AppendLine(@",""permExp"":""AppPackagePermCtrl_Edit""},");
            return sb.ToString();
        }
        public IDesignActionResult AppPackage()
        {
            string rCode = this.InitSystemSettingData(Request, true);
            System.Text.StringBuilder sbrMsg = new System.Text.StringBuilder();
            List<SysAppPackage> AppPackageLst = null;
            // AddRecord is tried only when no code came back. FetchRecord runs with that code
            // otherwise, or when AddRecord fails.
            if (StringUtil.IsNullOrEmpty(rCode) && BasicInstance<SysAppPackageService>.Instance.AddRecord(CurrentSession.GetReqCultureTag(), out AppPackageLst, ref sbrMsg))
            {
                ViewData["AppPackageLst"] = AppPackageLst;
            }
            else if (BasicInstance<SysAppPackageService>.Instance.FetchRecord(CurrentSession.GetReqCultureTag(), rCode, out AppPackageLst, ref sbrMsg))
            {
                ViewData["AppPackageLst"] = AppPackageLst;
            }
            else
            {
                // The message buffer reaches the view only when both service calls fail.
                ViewData["warningMessage"] = sbrMsg.ToString();
            }
            return View();
        }

        public IDesignActionResult AppPackageEdit(string edtype, string id)
        {
            this.InitSystemSettingData(Request, false);
            ViewData["edtype"] = edtype;
            ViewData["id"] = id;
            return View();
        }
        
        public IDesignActionResult AllDependencyPackage()
        {
            return View();
        }
    }
}
