/*
 * Serves the condition pages of the configuration area. SetCondition lists the conditions stored
 * under one parent code, and CusConditionEdit only echoes its popup parameters. SetConditionEdit
 * gathers the pick lists its edit form needs and chooses the field source by ptype. A ptype
 * containing "report" reads report fields whose CodeText is pid. A ptype containing "formdraft"
 * reads the form pid and then the columns of the table named in its SearchFilter. Any other ptype
 * reads the pick list pid and then the columns of its SourceTable. Every lookup shares one err
 * builder, and results reach the view only through ViewData.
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
    public class SetConditionController : SystemPage
    {
        /// <summary>
        /// Lists the conditions whose Code equals pid. A failed fetch leaves listData unset and
        /// puts the error text in sbrMsg.
        /// </summary>
        public IDesignActionResult SetCondition(string pid, string ptype)
        {
            StringBuilder err = new StringBuilder();
            List<SysSetCondition> list = null;
            bool success = true;
            if (BasicInstance<ConditionService>.Instance.FetchRecord(CurrentSession.GetConnectionKey(), new SysSetCondition { Code = pid }, out list, ref err))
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

        public IDesignActionResult SetConditionEdit(string edtype, string id, string pid, string ptype)
        {
            this.ViewData["Edtype"] = edtype;
            this.ViewData["Id"] = id;
            // Code and CustomFrom keep pid and ptype exactly as passed in. They are stored before
            // pid may be replaced below, so the view gets the caller's values.
            this.ViewData["Code"] = pid;
            this.ViewData["CustomFrom"] = ptype;
            StringBuilder err = new StringBuilder();
            // Handles an existing record opened without a parent code. For example, edtype other
            // than "Insert", id "C01" and an empty pid fetch the condition whose SerialNo is C01
            // and take pid from its Code, which keys the source lookups below. For Insert, or when
            // pid is given, pid stays as passed. A failed lookup leaves pid empty.
            if (string.IsNullOrEmpty(pid) && edtype != "Insert" && !string.IsNullOrEmpty(id))
            {
                SysSetCondition model = null;
                if (BasicInstance<ConditionService>.Instance.FetchRecord(CurrentSession.GetConnectionKey(), new SysSetCondition { SerialNo = id }, out model, ref err))
                {
                    pid = model.Code;
                }
            }
            //计算检索项
            if (!string.IsNullOrEmpty(ptype) && ptype.ToLower().Contains("report"))
            {
                // ptype is compared lowercased, so "Report" and "myreport" both take this branch.
                // A null or empty ptype falls through to the final else.
                SysReportField wheremodel = new SysReportField { CodeText = pid };
                List<SysReportField> list = null;
                if (BasicInstance<ReportFieldService>.Instance.FetchRecord(CurrentSession.GetConnectionKey(), wheremodel, out list, ref err))
                {
                    // Each option is keyed by the field's SerialNo. Its text is Name(Alias) with
                    // DataType appended directly, e.g. Amount(Total)decimal. A failed fetch leaves
                    // PickSourceField unset, and the method carries on.
                    this.ViewData["PickSourceField"] = PickListUtil.BuildPickListArray(list, c => c.SerialNo, c => c.Name + "(" + c.Alias + ")" + c.DataType);
                }
            }
            else if (!string.IsNullOrEmpty(ptype) && ptype.ToLower().Contains("formdraft"))
            {
                //表单对应的表格
                SysSetForm wheremodel = new SysSetForm
                {
                    SerialNo = pid
                };
                SysSetForm model = null;
                if (BasicInstance<SetFormService>.Instance.FetchRecord(CurrentSession.GetConnectionKey(), wheremodel, out model, ref err))
                {
                    // The form's SearchFilter is used as the table serial number whose columns
                    // become the choices.
                    string tableNo = model.SearchFilter;
                    SysSetColumn wcmodel = new SysSetColumn
                    {
                        TableSNO = tableNo
                    };
                    List<SysSetColumn> columnsList = null;
                    if (BasicInstance<ColumnService>.Instance.FetchRecord(CurrentSession.GetConnectionKey(), wcmodel, out columnsList, ref err))
                    {
                        this.ViewData["PickSourceField"] = PickListUtil.BuildPickListArray(columnsList, c => c.SerialNo, c => c.Name + "(" + c.Alias + ")" + c.DataType);
                    }
                }
            }
            else
            {
                //计算检索项
                SysPickList model = null;
                // In the remaining case pid is treated as a pick list serial number. The columns
                // of that pick list's SourceTable become the choices.
                if (BasicInstance<PickListService>.Instance.FetchRecord(CurrentSession.GetConnectionKey(), new SysPickList { SerialNo = pid }, out model, ref err))
                {
                    List<SysSetColumn> columnsList = null;
                    if (BasicInstance<ColumnService>.Instance.FetchRecord(CurrentSession.GetConnectionKey(), new SysSetColumn { TableSNO = model.SourceTable }, out columnsList, ref err))
                    {
                        this.ViewData["PickSourceField"] = PickListUtil.BuildPickListArray(columnsList, c => c.SerialNo, c => c.Name + "(" + c.Alias + ")" + c.DataType);
                    }
                }
            }

            List<SysSetting> appList = new List<SysSetting>();
            // This is the only fetch here whose failure throws. The exception text is whatever the
            // shared err builder holds, and the earlier lookups also wrote to that builder.
            if (!BasicInstance<SysSettingService>.Instance.AddRecord(CurrentSession.GetConnectionKey(), out appList, ref err))
            {
                throw new Exception(err.ToString());
            }

            bool isAppSetting = false;
            string firstAppKey = "";
            List<SysSetting> appLists = new List<SysSetting>();
            List<string> appKeys = new List<string>();
            // Keeps the first setting for each non-empty AppKey, in list order. With keys A, "",
            // A, B the picker gets A and B, and firstAppKey is A. isAppSetting turns true once any
            // key is kept.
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
            // sources holds the keys handed to ExcludePickKeys with ValueSourceType.
            // SourceType_App is always included. SourceType_Sys is added only when no setting had
            // an AppKey.
            sources.Add(PickListUtil.SourceType_App);
            if (!isAppSetting)
            {
                sources.Add(PickListUtil.SourceType_Sys);
            }
            this.ViewData["ValueSourceType"] = PickListUtil.ExcludePickKeys(PickListUtil.ValueSourceType, sources.ToArray());
            return this.View();
        }

        /// <summary>
        /// Only copies its arguments into ViewData for the popup view. field and stype default to
        /// empty strings.
        /// </summary>
        public IDesignActionResult CusConditionEdit(int rowIndex, int isCreate, int popupID, string field = "", string stype = "")
        {
            this.ViewData["PopupID"] = popupID;
            this.ViewData["IsCreate"] = isCreate;
            this.ViewData["RowIndex"] = rowIndex;
            this.ViewData["Field"] = field;
            this.ViewData["Stype"] = stype;
            return this.View();
        }
    }
}
