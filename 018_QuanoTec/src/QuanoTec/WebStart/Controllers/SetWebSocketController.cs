/*
 * Serves the web-socket settings pages under ConfigTime/[action].aspx. The list action loads all
 * records through the singleton service and passes them to the view, or passes the service's error
 * text on failure. The edit action picks add or edit mode from whether any record exists and
 * defaults the record id and tab. It also fills the category pick list, setting default app and
 * category numbers only when adding.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Formula;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Util;
using QuanoTec.WebApp.PortalBase;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using Services;
using com.jalvanix.ixritec.appcom.common.extract;

namespace QuanoTec.WebStart.Controllers;

[DesignRoute("ConfigTime/[action].aspx")]
public class SetWebSocketController : SystemSettingPage
{ 
	/// <summary>
	/// Overrides the base page's check so that it answers true.
	/// </summary>
	internal override bool ShouldUseDefaults()
	{
		return true;
	}
    public IDesignActionResult SetWebSocket()
    {
        StringBuilder Message = new StringBuilder();
        List<SysSetWebSocket> allEntityList = new List<SysSetWebSocket>();
        if (BasicInstance<SysSetWebSocketService>.Instance.AddRecord(CurrentSession.GetCultureId(), out allEntityList, ref Message))
        {
            // The list is stored under SysUserList, the same ViewData key the user list page uses.
            ViewData["SysUserList"] = allEntityList;
        }
        else
        {
            ViewData["GetDataError"] = Message.ToString();
        }
        return View();
    }

    public IDesignActionResult SetWebSocketEdit(string edtype = "", string id = "", string tab = "")
    {
        StringBuilder Message = new StringBuilder();

        List<SysSetWebSocket> allEntlst = new List<SysSetWebSocket>();
        // A failed load is treated as no records, so the page falls back to add mode.
        if (!BasicInstance<SysSetWebSocketService>.Instance.AddRecord(CurrentSession.GetCultureId(), out allEntlst, ref Message))
        {
            allEntlst = new List<SysSetWebSocket>();
        }

        // With at least one record, an empty edtype becomes edit and an empty id becomes the first
        // record's SNO. Values supplied by the caller are kept.
        if (allEntlst.Count > 0)
        {
            if (string.IsNullOrEmpty(edtype))
                edtype = FKey.FKey_Edit;
            if (string.IsNullOrEmpty(id))
                id = allEntlst[0].SNO;
        }
        else
        {
            if (string.IsNullOrEmpty(edtype))
                edtype = FKey.FKey_Add;
        }

        ViewData["edtype"] = edtype;
        ViewData["id"] = id;
        // The tab defaults to "1" when none is given.
        ViewData["tab"] = string.IsNullOrEmpty(tab) ? "1" : tab;

        // The same Message builder is passed on to PackageCommon and to the category load.
        PackageCommon(CurrentSession.GetCultureId(), Message);

        List<SysCategory> categoryEntlst = null;

        if (BasicInstance<SysCategoryService>.Instance.AddRecord(CurrentSession.GetCultureId(), out categoryEntlst, ref Message))
        {
            ViewData["CategoryPickListValues"] = BuildCategoryDataValueString(categoryEntlst);
            // Defaults are filled in only in add mode and only when categories exist.
            if (edtype == FKey.FKey_Add && categoryEntlst.Count > 0)
            {
                SetDefaultAppAndCategoryNo(categoryEntlst, true);
            }
        }

        // Both keys the view reads are set to empty strings if SetDefaultAppAndCategoryNo did not
        // set them.
        if (!ViewData.ContainsKey("DefaultAppNo"))
        {
            ViewData["DefaultAppNo"] = "";
        }

        if (!ViewData.ContainsKey("DefaultCategoryNo"))
        {
            ViewData["DefaultCategoryNo"] = "";
        }

        return View();
    }

    /// <summary>
    /// Builds two brace-wrapped, comma-separated lists in matching order: the quoted SNOs, then the
    /// quoted labels built from each category's name and alias. A null or empty list yields "{}{}".
    /// </summary>
    string BuildCategoryDataValueString(List<SysCategory> categoryList)
    {
        List<string> keys = new List<string>();
        List<string> values = new List<string>();

        if (categoryList != null)
        {
            foreach (SysCategory entity in categoryList)
            {
                keys.Add("\"" + entity.SNO + "\"");
                values.Add("\"" + entity.Name + "(" + entity.Alias + "\"");
            }
        }

        return "{" + string.Join(",", keys.ToArray()) + "}" +
               "{" + string.Join(",", values.ToArray()) + "}";
    }
}
