/*
 * Serves the connector pages of the configuration area: a list of stored connectors, a picker of
 * built-in connectors not yet stored, an edit form and a debug popup. SetConnectorOpen compares
 * the stored list with SysInitData.SysSetConnectorDic by serial number. It offers only the
 * dictionary entries that have no stored match. SetConnectorEdit fills common data through
 * PackageCommon and then adds category and table choices, while SetConnectorDebug only echoes its
 * parameters.
 */
using System;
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
    public class SetConnectorController : SystemSettingPage
    {
        internal override bool ShouldUseDefaults()
        {
            return true;
        }

        /// <summary>
        /// Lists all connectors. On failure listData is unset and sbrMsg carries the error text.
        /// </summary>
        public IDesignActionResult SetConnector()
        {
            StringBuilder err = new StringBuilder();
            List<SysSetConnector> list = null;
            if (BasicInstance<ConnectorService>.Instance.AddRecord(CurrentSession.GetConnectionKey(), out list, ref err))
            {
                this.ViewData["listData"] = list;
            }
            else
            {
                this.ViewData["sbrMsg"] = err.ToString();
            }
            return View();
        }

        public IDesignActionResult SetConnectorOpen()
        {
            StringBuilder err = new StringBuilder();
            List<SysSetConnector> list = null;
            // success becomes true only when at least one built-in connector is left to offer. It
            // stays false both after a failed fetch and when nothing remains, and Message then
            // carries the reason.
            bool success = false;
            if (BasicInstance<ConnectorService>.Instance.AddRecord(CurrentSession.GetConnectionKey(), out list, ref err))
            {
                List<SysSetConnector> conList = new List<SysSetConnector>();
                Dictionary<string, SysSetConnector> dic = SysInitData.SysSetConnectorDic;
                foreach (string key in dic.Keys)
                {
                    // A dictionary key is offered only when FilterBySno finds no stored connector
                    // with that serial number. With built-in keys K1 and K2, and K1 already
                    // stored, only K2 is offered.
                    if (SysSetConnector.FilterBySno(list, key).Count <= 0)
                    {
                        conList.Add(dic[key]);
                    }
                }
                if (conList.Count > 0)
                {
                    // Options are keyed by SerialNo and shown as Name--Alias.
                    this.ViewData["PickSourceConnector"] = PickListUtil.BuildPickListArray(conList,
                        c => c.SerialNo, c => c.Name + "--" + c.Alias);
                    success = true;
                }
                else
                {
                    this.ViewData["Message"] = "没有可以开放的内置内容";
                }
            }
            else
            {
                this.ViewData["Message"] = err.ToString();
            }
            this.ViewData["Success"] = success;
            return View();
        }

        public IDesignActionResult SetConnectorEdit(string edtype, string id, bool issys = false)
        {
            this.ViewData["Edtype"] = edtype;
            this.ViewData["Id"] = id;
            this.ViewData["issys"] = issys;
            StringBuilder err = new StringBuilder();
            this.PackageCommon(CurrentSession.GetConnectionKey(), err);
            List<SysCategory> secondCateList = null;
            // A failed category or table fetch only leaves its ViewData key unset, and the page
            // still renders.
            if (BasicInstance<SysCategoryService>.Instance.AddRecord(CurrentSession.GetConnectionKey(), out secondCateList, ref err))
            {
                this.ViewData["AppAndCategoryNo"] = GetAppAndCategoryTreeJson(secondCateList);
            }
            List<SysSetTable> tableList = null;
            if (BasicInstance<SetTableService>.Instance.AddRecord(CurrentSession.GetConnectionKey(), out tableList, ref err))
            {
                this.ViewData["PickSourceTable"] = PickListUtil.BuildPickListArray(tableList, c => c.SerialNo, c => c.Alias + "--" + c.Name);
            }
            return View();
        }
        public IDesignActionResult SetConnectorDebug(int rowIndex,int isCreate,int isConnector,int level,int popupID)
        {
            this.ViewData["PopupID"] = popupID;
            this.ViewData["IsConnector"] = isConnector;
            this.ViewData["Level"] = level;
            this.ViewData["IsCreate"] = isCreate;
            this.ViewData["RowIndex"] = rowIndex;
            return View();
        }

        /// <summary>
        /// Builds an object literal by hand, with unquoted keys snos and names holding parallel
        /// arrays in list order. Categories S1/Alpha/A and S2/Beta/B give
        /// {snos:["S1","S2"],names:["Alpha(A","Beta(B"]}. A null list gives {snos:[],names:[]}.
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
