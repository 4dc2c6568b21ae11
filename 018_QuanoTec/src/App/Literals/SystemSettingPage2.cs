/*
 * Prepares a system settings page before the base pre-init runs. It fetches settings for the
 * current culture tag and picks one serial number from the query string or the settings' Level. It
 * then builds settingOptions and settingScript by placing the serial numbers and titles between
 * fixed ResourceKeys pieces.
 */
using System.Collections.Generic;
using System.Text;
using QuanoTec.Sys;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.WebApp.PortalBase;
using QuanoTec.WebStart.Controllers;
using Core2;

namespace App.Literals
{

    internal class SystemSettingPage2 : SystemPage
    {
        internal List<QuanoTec.Sys.Model.SysSetting> settings = new List<QuanoTec.Sys.Model.SysSetting>();
        internal string selectedSettingNo = string.Empty;
        internal string settingOptions = string.Empty;
        internal string settingScript = AppEnvironment.eptyPath;

        protected override bool OnPagePreInit(object context)
        {
            // When a culture override exists nothing is fetched and all fields keep their initial
            // values; the base pre-init runs either way.
            if (!HasCultureOverride())
            {
                StringBuilder err = new StringBuilder();
                List<QuanoTec.Sys.Model.SysSetting> list = new List<QuanoTec.Sys.Model.SysSetting>();
                var blnOk = new SysSettingService().AddRecord(GetCultureTag(), out list, ref err);
                // On a false result settings and selectedSettingNo keep their earlier values, but
                // the options and script are still built from them.
                if (blnOk)
                {
                    settings = list;
                    SelectSetting(settings);
                }
                settingOptions = BuildSettingOptions();
                settingScript = ResourceKeys.bolp() + selectedSettingNo + ResourceKeys.bups() + settingOptions + ResourceKeys.bupt() + selectedSettingNo + ResourceKeys.bupu();
            }
            return base.OnPagePreInit(context);
        }

        private string BuildSettingOptions()
        {
            List<string> serialNos = new List<string>();
            List<string> titles = new List<string>();
            foreach (QuanoTec.Sys.Model.SysSetting setting in settings)
            {
                // Both lists grow in the same loop, so index i in each belongs to the same
                // setting; with no settings, nothing appears between the fixed pieces.
                serialNos.Add(ResourceKeys.aiyr() + setting.SerialNo + ResourceKeys.aiyr());
                titles.Add(ResourceKeys.aiyr() + setting.Title + ResourceKeys.aiyr());
            }
            return ResourceKeys.bokw() + string.Join(ResourceKeys.aixa(), serialNos) + ResourceKeys.bokx() + string.Join(ResourceKeys.aixa(), titles) + ResourceKeys.boky();
        }

        private void SelectSetting(List<QuanoTec.Sys.Model.SysSetting> list)
        {
            string requested = Request.QueryString(AppEnvironment.PageSNO);
            string selected = string.Empty;
            foreach (QuanoTec.Sys.Model.SysSetting setting in list)
            {
                // A serial number equal to the query value wins at once. Otherwise the last
                // setting whose Level equals its default wins: for serials 3 and 5, both at the
                // default Level, and a query of 9, the result is 5. If neither case occurs the
                // result is empty.
                if (setting.SerialNo == requested)
                {
                    selected = setting.SerialNo;
                    break;
                }
                if (setting.Level == default)
                {
                    selected = setting.SerialNo;
                }
            }
            selectedSettingNo = selected;
        }
    }
}
