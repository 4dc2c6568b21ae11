/*
 * Serves the dependency pages of the configuration area. SetDependency lists dependencies under
 * one parent code, and SetDependencyEdit gathers the choices its edit form offers. The edit action
 * first recovers a missing parent code from the record itself. It then builds the application-key
 * picker and value source types from system settings. Next it adds pickers for business tables,
 * pick lists and application packages, and it calls PackageCommon last. All lookups share one err
 * builder. Only the settings fetch throws on failure; each other fetch just leaves its ViewData
 * key unset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using Services;
using QuanoTec.Sys;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Util;
using QuanoTec.WebApp;
using QuanoTec.WebApp.PortalBase;

namespace QuanoTec.WebStart.Controllers
{
    [DesignRoute("ConfigTime/[action].aspx")]
    public class SetDependencyController : SystemPage
    {
        /// <summary>
        /// Lists the dependencies whose Code equals pid. A failed fetch leaves listData unset and
        /// puts the error text in sbrMsg.
        /// </summary>
        public IDesignActionResult SetDependency(string pid, string ptype)
        {
            StringBuilder err = new StringBuilder();
            List<SysSetDependency> list = null;
            bool success = true;
            if (BasicInstance<DependencyService>.Instance.FetchRecord(CurrentSession.GetConnectionKey(), new SysSetDependency { Code = pid }, out list, ref err))
            {
                this.ViewData["listData"] = list;
            }
            else
            {
                this.ViewData["sbrMsg"] = err.ToString();
            }
            this.ViewData["showCreateBtn"] = success;
            this.ViewData["pid"] = pid;
            this.ViewData["ptype"] = ptype;

            return this.View();
        }


        public IDesignActionResult SetDependencyEdit(string edtype, string id, string pid, string ptype)
        {
            this.ViewData["Edtype"] = edtype;
            this.ViewData["Id"] = id;
            // Code and CustomFrom get pid and ptype as received, before the lookup below can
            // change pid.
            this.ViewData["Code"] = pid;
            this.ViewData["CustomFrom"] = ptype;

            StringBuilder err = new StringBuilder();

            // For an existing record opened without pid, the dependency is fetched by SerialNo =
            // id and pid is taken from its Code. A failed fetch leaves pid empty.
            if (string.IsNullOrEmpty(pid) && edtype != "Insert" && !string.IsNullOrEmpty(id))
            {
                SysSetDependency model = null;
                if (BasicInstance<DependencyService>.Instance.FetchRecord(CurrentSession.GetConnectionKey(), new SysSetDependency { SerialNo = id }, out model, ref err))
                {
                    pid = model.Code;
                }
            }

            #region sys_setting
            List<SysSetting> appList = new List<SysSetting>();
            // A failed settings fetch aborts the action with the text collected in err.
            if (!BasicInstance<SysSettingService>.Instance.AddRecord(CurrentSession.GetConnectionKey(), out appList, ref err))
            {
                throw new Exception(err.ToString());
            }

            bool isAppSetting = false;
            string firstAppKey = "";
            List<SysSetting> appLists = new List<SysSetting>();
            List<string> appKeys = new List<string>();
            // Only the first setting per non-empty AppKey is kept, in list order. For example,
            // keys X, X, "" and Y yield the options X and Y, with firstAppKey X.
            foreach (SysSetting s in appList)
            {
                if (!string.IsNullOrEmpty(s.AppKey) && !appKeys.Contains(s.AppKey))
                {
                    if (string.IsNullOrEmpty(firstAppKey))
                    {
                        firstAppKey = s.AppKey;
                    }
                    appKeys.Add(s.AppKey);

                    appLists.Add(s);
                    isAppSetting = true;
                }
            }
            this.ViewData["firstAppKey"] = firstAppKey;
            this.ViewData["AppList"] = PickListUtil.BuildPickListArray(appLists, c => c.AppKey, c => c.Title + "<" + c.AppKey + ">");

            List<string> sources = new List<string>();
            // These keys are passed to ExcludePickKeys with Sys_DependencySourceType.
            // SourceType_App is always passed. SourceType_Sys is passed only when no setting
            // carried an AppKey.
            sources.Add(PickListUtil.SourceType_App);
            if (!isAppSetting)
            {
                sources.Add(PickListUtil.SourceType_Sys);
            }
            this.ViewData["ValueSourceType"] = PickListUtil.ExcludePickKeys(PickListUtil.Sys_DependencySourceType, sources.ToArray());

            //业务表
            List<SysSetTable> tableList = null;
            if (BasicInstance<SetTableService>.Instance.AddRecord(CurrentSession.GetConnectionKey(), out tableList, ref err))
            {
                // Business tables, pick lists and application packages are each keyed by SerialNo
                // and shown as Alias--Name.
                this.ViewData["PickSourceTable"] = PickListUtil.BuildPickListArray(tableList, c => c.SerialNo, c => c.Alias + "--" + c.Name);
            }
            //选择列表
            List<SysPickList> pickList = null;
            if (BasicInstance<PickListService>.Instance.AddRecord(CurrentSession.GetConnectionKey(), out pickList, ref err))
            {
                this.ViewData["PickSourcePickList"] = PickListUtil.BuildPickListArray(pickList, c => c.SerialNo, c => c.Alias + "--" + c.Name);
            }
            //业务库
            List<SysAppPackage> appPackageList = null;
            if (BasicInstance<SysAppPackageService>.Instance.AddRecord(CurrentSession.GetConnectionKey(), out appPackageList, ref err))
            {
                this.ViewData["PickSourceAppPackage"] = PickListUtil.BuildPickListArray(appPackageList, c => c.SerialNo, c => c.Alias + "--" + c.Name);
            }
            #endregion

            // PackageCommon runs after the pickers and gets the same err builder, which may
            // already hold messages from failed lookups.
            this.PackageCommon(CurrentSession.GetConnectionKey(), err);

            return this.View();
        }
    }
}
