/*
 * Serves the job pages of the configuration area: a list of all jobs and an edit form. SetJobEdit
 * first picks the starting tab and fills common data through PackageCommon. It then builds the
 * category tree JSON and presets the application and category for new jobs. Finally it makes sure
 * AppNo and CategoryNo exist in ViewData and adds a picker of flow definitions.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using Services;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Util;
using QuanoTec.WebApp;
using QuanoTec.WebApp.PortalBase;

namespace QuanoTec.WebStart.Controllers
{
    [DesignRoute("ConfigTime/[action].aspx")]
    public class SetJobController : SystemSettingPage
    {
        internal override bool ShouldUseDefaults()
        {
            return true;
        }

        /// <summary>
        /// Lists all jobs. On failure listData is unset and sbrMsg carries the error text.
        /// </summary>
        public IDesignActionResult SetJob()
        {
            StringBuilder err = new StringBuilder();
            List<SysSetJob> list = null;
            if (BasicInstance<SetJobService>.Instance.AddRecord(CurrentSession.GetConnectionKey(), out list, ref err))
            {
                this.ViewData["listData"] = list;
            }
            else
            {
                this.ViewData["sbrMsg"] = err.ToString();
            }
            return View();
        }

        public IDesignActionResult SetJobEdit(string edtype, string id, string tab)
        {
            this.ViewData["Edtype"] = edtype;
            this.ViewData["Id"] = id;
            // A null or empty tab opens tab_job.
            this.ViewData["Tab"] = string.IsNullOrEmpty(tab) ? "tab_job" : tab;
            StringBuilder err = new StringBuilder();

            this.PackageCommon(CurrentSession.GetConnectionKey(), err);
            List<SysCategory> secondCateList = null;
            if (BasicInstance<SysCategoryService>.Instance.AddRecord(CurrentSession.GetConnectionKey(), out secondCateList, ref err))
            {
                this.ViewData["AppAndCategoryNo"] = GetAppAndCategoryTreeJson(secondCateList);
                // Only a new job with at least one category gets its defaults from
                // SetDefaultAppAndCategoryNo.
                if (edtype == "Insert" && secondCateList.Count > 0)
                {
                    SetDefaultAppAndCategoryNo(secondCateList, true);
                }
            }
            // Adds AppNo and CategoryNo as empty strings when nothing earlier set them. That
            // happens, for example, when editing an existing job or after a failed category fetch.
            if (!this.ViewData.ContainsKey("AppNo"))
            {
                this.ViewData["AppNo"] = "";
            }
            if (!this.ViewData.ContainsKey("CategoryNo"))
            {
                this.ViewData["CategoryNo"] = "";
            }
            #region sys_flowdefine

            List<SysFlowDefine> flowDefineList = null;
            if (BasicInstance<FlowDefineCore>.Instance.AddRecord(CurrentSession.GetConnectionKey(), out flowDefineList, ref err))
            {
                // Flow definitions are keyed by SerialNo and shown by Name alone.
                this.ViewData["PickSourceFlowDefine"] = PickListUtil.BuildPickListArray(flowDefineList, c => c.SerialNo, c => c.Name);
            }
            #endregion
            return this.View();
        }

        /// <summary>
        /// Builds an object literal by hand, with keys snos and names holding parallel arrays in
        /// list order. One category J1/Daily/D gives {snos:["J1"],names:["Daily(D"]}. A null list
        /// gives empty arrays.
        /// </summary>
        private string GetAppAndCategoryTreeJson(List<SysCategory> secondCateList)
        {
            List<string> appNoSNO = new List<string>();
            List<string> appItems = new List<string>();
            if (secondCateList != null)
            {
                foreach (SysCategory c in secondCateList)
                {
                    appNoSNO.Add("\"" + c.SerialNo + "\"");
                    appItems.Add("\"" + c.Name + "(" + c.Alias + "\"");
                }
            }
            return "{snos:[" + string.Join(",", appNoSNO) + "],names:[" + string.Join(",", appItems) + "]}";
        }
    }
}
