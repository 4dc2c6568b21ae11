/*
 * Serves the configuration pages for point apps. PointApp decides between loading every record and
 * a filtered fetch, based on the string that InitSystemSettingData returns. PointAppEdit only
 * prepares common data and the edit mode and id. The static helper builds fixed operation text in
 * an INI-like layout.
 */
using System.Collections.Generic;
using System.Text;
using QuanoTec;
using QuanoTec.Util;
using QuanoTec.Sys.Service;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Global;
using QuanoTec.WebApp.PortalBase;
using QuanoTec.WebApp;
using QuanoTec.Sys;
using QuanoTec.Sys.Resources;
using com.jalvanix.ixritec.appcom.common.util;
using QuanoTec.Sys.Core;
using Services;
using QuanoTec.Sys.Utils;

namespace QuanoTec.WebStart.Controllers;

[DesignRoute("ConfigTime/[action].aspx")]
public class PointAppController : SystemPage
{
    /// <summary>
    /// Returns three sections, [Dictionary], [Menu] and [Search]. Each holds one localized caption
    /// line for CultureTag followed by "Values=Data". The table argument is not read.
    /// </summary>
    public static string PointAppGetOperate(string CultureTag, SysPointApp table)
    {
        var sb = new StringBuilder();
        sb.AppendLine("[Dictionary]");
        sb.AppendLine(Lang.GetString(CultureTag, "config_Dictionary"));
        sb.AppendLine("Values=Data");
        sb.AppendLine("[Menu]");
        sb.AppendLine(Lang.GetString(CultureTag, "config_Menu"));
        sb.AppendLine("Values=Data");
        sb.AppendLine("[Search]");
        sb.AppendLine(Lang.GetString(CultureTag, "config_StandardQuery"));
        sb.AppendLine("Values=Data");
        return sb.ToString();
    }

    public IDesignActionResult PointApp()
    {
        // The returned string selects the query. When it is empty, the full record list comes from
        // AddRecord; otherwise it is passed to FetchRecord as the filter.
        var systemperson = InitSystemSettingData(Request, true);
        var sb = new StringBuilder();
        List<SysPointApp> Json = null;
        if (string.IsNullOrEmpty(systemperson) &&
            BasicInstance<PointAppService>.Instance.AddRecord(CurrentSession.GetSysUser(), out Json, ref sb))
        {
            ViewData[JsonDB.Json] = Json;
        }
        else if (BasicInstance<PointAppService>.Instance.FetchRecord(CurrentSession.GetSysUser(), systemperson, out Json,
                ref sb))
        {
            ViewData[JsonDB.Json] = Json;
        }
        else
        {
            ViewData[config._query_fail_] = sb.ToString();
        }

        return View();
    }

    public IDesignActionResult PointAppEdit(string edtype, string id)
    {
        var sb = new StringBuilder();
        PackageCommon(CurrentSession.GetSysUser(), sb);
        // Called only for its side effects on the request's settings; the returned string is
        // discarded here.
        InitSystemSettingData(Request, false);

        ViewData[config._editype_] = edtype;
        ViewData[config._id_] = id;
        return View();
    }
}
