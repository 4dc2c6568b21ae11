/*
 * Fills the About page with the current license and branding details. The license is reloaded
 * first, so the later getters read fresh values, and the logo is refreshed only when a license is
 * actually loaded.
 */
using QuanoTec.Util;
using QuanoTec.Sys.Service;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Global;
using QuanoTec.WebApp.PortalBase;
using QuanoTec.WebApp;
using QuanoTec.Sys;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Resources;
using QuanoTec.Sys.Utils;

namespace QuanoTec.WebStart.Controllers;

[DesignRoute("ConfigTime/[action].aspx")]
public class PortalController : SystemPage
{
    public IDesignActionResult AboutInfo()
    {
        // Must run before the getters below, which read the license state it reloads.
        AppEnvironment.LicenseReload();
        if (AppEnvironment.CurLicense() != null)
        {
            AppEnvironment.ReloadLogo();
        }

        // Read after the optional ReloadLogo, so a refreshed logo is shown.
        ViewData[config._logo_] = BasicInstance<SysSettingService>.Instance.UserLogo;
        ViewData[config._licensedto_] = GetLicensedTo();
        ViewData[config._licensetype_] = GetCurLicenseLevelText();
        ViewData[config._licenseistrial_] = GetLicenseIsTrial();
        ViewData[config._licenseid_] = GetLicenseID();
        ViewData[config._licensedstart_] = GetLicensedStartDate();
        ViewData[config._licensedend_] = GetLicensedExpirationDate();
        ViewData[config._licenseuser_] = GetLicensedUsers();
        ViewData[config._userpermissions_] = GetCopyRightEN();
        ViewData[config._copyright_] = GetLicenseCopyRightCN();
        return View();
    }
}
