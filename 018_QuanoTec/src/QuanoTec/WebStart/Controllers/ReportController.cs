/*
 * Serves the configuration-time report designer pages under ConfigTime/[action].aspx. Report lists
 * every report, and the list actions for fields, charts, nested reports and group-bys load rows
 * for the parent code pid; each puts either the rows in ViewData["data"] or the collected error
 * text in ViewData["ErrorMsg"]. The edit actions copy their route parameters into ViewData and
 * fill drop-down option lists from several services, all read through CurrentSession.GetContext().
 * Each request uses one StringBuilder that every service call appends error text to, and in the
 * edit actions a failed load just leaves its ViewData key unset.
 */
using QuanoTec.Sys.Core;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Util;
using QuanoTec.WebApp.PortalBase;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using Services;
using QuanoTec.Sys.Enums;

namespace QuanoTec.WebStart.Controllers
{ 
    [DesignRoute("ConfigTime/[action].aspx")]
    public class ReportController : SystemSettingPage
    {
        internal override bool ShouldUseDefaults()
        {
            return true;
        }

        /// <summary>
        /// 报表
        /// </summary>
        public IDesignActionResult Report()
        {
            // When HasCultureOverride is true, the report list is not loaded and the view gets
            // neither data nor ErrorMsg.
            if (!HasCultureOverride())
            {
                StringBuilder sbSqlError = new StringBuilder();
                List<SysReportMain> list = null;
                // AddRecord acts as a loader here: it hands the reports back through the out list
                // and returns false on failure, with the reason appended to sbSqlError.
                if (BasicInstance<SysReportService>.Instance.AddRecord(CurrentSession.GetContext(), out list, ref sbSqlError))
                {
                    this.ViewData["data"] = list;
                }
                else
                {
                    this.ViewData["ErrorMsg"] = sbSqlError.ToString();
                }
            }

            return View();
        }
        /// <summary>
        /// 报表设计
        /// </summary>
        /// <param name="edtype">编辑状态</param>
        /// <param name="id">对象编码</param>
        /// <param name="tab">默认页签</param>
        /// <param name="popupID">上一次打开ID</param>
        public IDesignActionResult ReportEdit(string edtype, string id, string tab,int popupID=0)
        {
            StringBuilder sbSqlError = new StringBuilder();
            // PackageCommon runs first and uses the same sbSqlError, so any error text it appends
            // stays in the builder seen by every later call.
            PackageCommon(CurrentSession.GetContext(), sbSqlError);

            #region 常量
            //常量
            List<SysSetting> settings = new List<SysSetting>();
            // settings is passed to several helpers below even when this load fails; only on
            // success is it turned into the settings string.
            if (BasicInstance<SysSettingService>.Instance.AddRecord(CurrentSession.GetContext(), out settings, ref sbSqlError))
            {
                this.ViewData["settings"] = LoadReportSetting(settings);
            }
            #endregion

            #region 应用
            //应用
            List<SysCategory> list = null;
            if (BasicInstance<SysCategoryService>.Instance.AddRecord(CurrentSession.GetContext(), out list, ref sbSqlError))
            {
                this.ViewData["CategoryOption"] = GetDataCategoryString(list, settings);
                // A default app and category are picked only when creating a record and the
                // category list is non-empty; edit mode and empty lists skip this.
                if (edtype == GlobalConstant.Edtype_Add && list.Count > 0)
                {
                    SetDefaultAppAndCategoryNo(list, false);
                }
            }

            // If nothing earlier in this request stored appStyleNo or categoryNo, each gets an
            // empty string, so the view can read both keys in every branch (edit mode, failed
            // load, empty list).
            if (!this.ViewData.ContainsKey("appStyleNo"))
            {
                this.ViewData["appStyleNo"] = GlobalConstant.StrEmpty;
            }

            if (!this.ViewData.ContainsKey("categoryNo"))
            {
                this.ViewData["categoryNo"] = GlobalConstant.StrEmpty;
            }

            // GetMenuTree takes the whole session and an empty string, and returns the list
            // directly instead of a success flag, so the menu options are built unconditionally.
            List<SysMenu> MenuList = BasicInstance<MenuService>.Instance.GetMenuTree(this.CurrentSession, GlobalConstant.StrEmpty, ref sbSqlError);
            this.ViewData["menuoption"] = GetDataMenuString(MenuList, settings);
            #endregion

            #region 地址本
            List<SysMaster> SysMasterlist = null;
            if (BasicInstance<SysMasterService>.Instance.AddRecord(CurrentSession.GetContext(), out SysMasterlist, ref sbSqlError))
            {
                this.ViewData["addressbookoption"] = GetMasterDataValueString(settings, SysMasterlist);
                // Each address-book entry becomes a pick-list item valued by SerialNo and labelled
                // by Alias.
                this.ViewData["addressbookdatasource"] = PickListUtil.BuildPickListArray(SysMasterlist, considition => considition.SerialNo, considition => considition.Alias);

            }
            #endregion

            #region 数据库
            List<SysSetDatabase> lstDatabases = null;
            if (BasicInstance<DatabaseService>.Instance.LoadAllOrdered(CurrentSession.GetContext(), out lstDatabases, ref sbSqlError))
            {
                this.ViewData["databaseoption"] = PickListUtil.BuildPickListArray(lstDatabases, considition => considition.SerialNo, considition => considition.Name);
            }
            #endregion

            #region 页面参数
            this.ViewData["edtype"] = edtype;
            this.ViewData["id"] = id;
            this.ViewData["tab"] = tab;
            this.ViewData["popupID"] = popupID;
            #endregion

            #region 数据下拉
            List<SysPickList> picks = null;
            if (BasicInstance<PickListService>.Instance.AddRecord(CurrentSession.GetContext(), out picks, ref sbSqlError))
            {
                // Labels join Alias and Name with a slash, e.g. Alias "Dept" and Name "Department"
                // give "Dept/Department", while the value stays SerialNo.
                this.ViewData["picklistdataoption"] = PickListUtil.BuildPickListArray(picks, considition => considition.SerialNo, considition => considition.Alias + "/" + considition.Name);
            }
            #endregion



            // Runs after every ViewData entry above is set and uses the same sbSqlError as the
            // loaders.
            PackageFunCommonConfig(CurrentSession.GetContext(), sbSqlError);
            return View();
        }

        /// <summary>
        /// 把设置成常量加到数据字典值后面
        /// </summary>
        private string LoadReportSetting(List<SysSetting> settings)
        {
            // Builds a JavaScript object literal with unquoted keys holding two parallel arrays:
            // each setting's SerialNo goes into sno and its Title into value at the same index.
            // Settings (S1, "Tax") and (S2, "Rate") give {sno:["S1","S2"],value:["Tax","Rate"]};
            // an empty list gives {sno:[],value:[]}.
            List<string> lstSNO = new List<string>();
            List<string> lstTitle = new List<string>();
            foreach (SysSetting setting in settings)
            {
                lstSNO.Add("\"" + setting.SerialNo + "\"");
                lstTitle.Add("\"" + setting.Title + "\"");
            }
            return "{sno:[" + string.Join(",", lstSNO) + "],value:[" + string.Join(",", lstTitle) + "]}";
        }

        #region 报表栏位

        /// <summary>
        /// 报表栏位
        /// </summary>
        public IDesignActionResult ReportField(string pid)
        {
            StringBuilder sbSqlError = new StringBuilder();
            List<SysReportField> list = null;
            // pid goes into the condition's CodeText field; no other field of the condition is
            // set.
            SysReportField condition = new SysReportField() { CodeText = pid };
            if (BasicInstance<ReportFieldService>.Instance.FetchRecord(CurrentSession.GetContext(), condition, out list, ref sbSqlError))
            {
                this.ViewData["data"] = list;
            }
            else
            {
                this.ViewData["ErrorMsg"] = sbSqlError.ToString();
            }
            // pid is stored whether or not the load succeeded.
            this.ViewData["pid"] = pid;
            return View();
        }

        /// <summary>
        /// 报表栏位编辑
        /// </summary>
        /// <param name="edtype">编辑状态</param>
        /// <param name="id">对象编码</param>
        /// <param name="pid">主编码</param>
        /// <param name="popupID">弹出页面ID</param>
        public IDesignActionResult ReportFieldEdit(string edtype, string id, string pid,int popupID=0)
        {
            // Route values go into ViewData before any load, so they reach the view even if both
            // loads below fail.
            this.ViewData["edtype"] = edtype;
            this.ViewData["id"] = id;
            this.ViewData["pid"] = pid;
            this.ViewData["popupID"] = popupID;

            StringBuilder sbSqlError = new StringBuilder();

            #region 窗体

            List<SysSetForm> lstForm = null;
            if (BasicInstance<SetFormService>.Instance.AddRecord(CurrentSession.GetContext(), out lstForm, ref sbSqlError))
            {
                // Form options use SerialNo as value and Alias as label.
                this.ViewData["formoption"] = PickListUtil.BuildPickListArray(lstForm, considition => considition.SerialNo, considition => considition.Alias);
            }
            #endregion

            #region 数据下拉
            List<SysPickList> picks = null;
            if (BasicInstance<PickListService>.Instance.AddRecord(CurrentSession.GetContext(), out picks, ref sbSqlError))
            {
                this.ViewData["picklistdataoption"] = PickListUtil.BuildPickListArray(picks, considition => considition.SerialNo, considition => considition.Alias + "/" + considition.Name);
            }
            #endregion
            return View();
        }
        #endregion
        #region 报表图形

        /// <summary>
        /// 报表图形
        /// </summary>
        public IDesignActionResult ReportChart(string pid)
        {
            StringBuilder sbSqlError = new StringBuilder();
            List<SysReportChart> list = null;
            // Here the parent code is carried in ChartTitle, and the lookup goes through
            // ListCharts rather than FetchRecord.
            SysReportChart condition = new SysReportChart() { ChartTitle = pid };
            if (BasicInstance<ReportChartService>.Instance.ListCharts(CurrentSession.GetContext(), condition, out list, ref sbSqlError))
            {
                this.ViewData["data"] = list;
            }
            else
            {
                this.ViewData["ErrorMsg"] = sbSqlError.ToString();
            }
            this.ViewData["pid"] = pid;
            return View();
        }

        /// <summary>
        /// 报表图形
        /// </summary>
        public IDesignActionResult ReportChartEdit(string edtype, string id, string pid)
        {
            this.ViewData["edtype"] = edtype;
            this.ViewData["id"] = id;
            this.ViewData["pid"] = pid;


            StringBuilder sbSqlError = new StringBuilder();
            // Fills fieldoption from the parent report's fields; the error builder is not put into
            // ViewData, so a failed load only leaves fieldoption unset.
            InitChartFiled(pid, ref sbSqlError);
            return View();
        }
        #endregion
        #region 报表嵌套

        /// <summary>
        /// 报表嵌套
        /// </summary>
        public IDesignActionResult ReportNested(string pid)
        {
            StringBuilder sbSqlError = new StringBuilder();
            List<SysReportNested> list = null;
            // Nested reports are looked up with pid in the condition's ReportCode field.
            SysReportNested condition = new SysReportNested() { ReportCode = pid };
            if (BasicInstance<NestedReportService>.Instance.FetchRecord(CurrentSession.GetContext(), condition, out list, ref sbSqlError))
            {
                this.ViewData["data"] = list;
            }
            else
            {
                this.ViewData["ErrorMsg"] = sbSqlError.ToString();
            }
            this.ViewData["pid"] = pid;
            return View();
        }
        /// <summary>
        /// 报表嵌套编辑
        /// </summary>
        public IDesignActionResult ReportNestedEdit(string edtype, string id, string pid)
        {
            this.ViewData["edtype"] = edtype;
            this.ViewData["id"] = id;
            this.ViewData["pid"] = pid;

            StringBuilder sbSqlError = new StringBuilder();
            #region 报表

            List<SysReportMain> list = null;

            // Every report is offered as a nesting target, labelled "Alias/Name" and valued by
            // SerialNo; this load takes no pid, so the list is not narrowed to the parent.
            if (BasicInstance<SysReportService>.Instance.AddRecord(CurrentSession.GetContext(), out list, ref sbSqlError))
            {
                this.ViewData["sysreportoption"] = PickListUtil.BuildPickListArray(list, considition => considition.SerialNo, considition => considition.Alias + "/" + considition.Name);
            }
            #endregion
            return View();
        }
        #endregion
        #region 报表分组

        /// <summary>
        /// 报表分组
        /// </summary>
        public IDesignActionResult ReportGroupBy(string pid)
        {
            StringBuilder sbSqlError = new StringBuilder();
            List<SysReportGroupBy> list = null;
            // The group-by condition carries pid in GroupSortCode.
            SysReportGroupBy condition = new SysReportGroupBy() { GroupSortCode = pid };
            if (BasicInstance<ReportGroupByService>.Instance.FetchRecord(CurrentSession.GetContext(), condition, out list, ref sbSqlError))
            {
                this.ViewData["data"] = list;
            }
            else
            {
                this.ViewData["ErrorMsg"] = sbSqlError.ToString();
            }
            this.ViewData["pid"] = pid;
            return View();
        }
        /// <summary>
        /// 报表分组编辑
        /// </summary>
        public IDesignActionResult ReportGroupByEdit(string edtype, string id, string pid)
        {
            this.ViewData["edtype"] = edtype;
            this.ViewData["id"] = id;
            this.ViewData["pid"] = pid;

            StringBuilder sbSqlError = new StringBuilder();
            // Group-by editing fills the same fieldoption list as chart editing.
            InitChartFiled(pid, ref sbSqlError);
            return View();
        }
        #endregion
        /// <summary>
        /// 获取所有栏位
        /// </summary>
        private void InitChartFiled(string pid, ref StringBuilder sbSqlError)
        {
            List<SysReportField> list = null;
            // Passes a condition whose only set field is CodeText = pid and publishes the result
            // as fieldoption (SerialNo value, Alias label); on failure fieldoption stays unset and
            // the error text stays in the caller's builder.
            if (BasicInstance<ReportFieldService>.Instance.FetchRecord(CurrentSession.GetContext(), new SysReportField() { CodeText = pid }, out list, ref sbSqlError))
            {
                this.ViewData["fieldoption"] = PickListUtil.BuildPickListArray(list, considition => considition.SerialNo, considition => considition.Alias);
            }
        }
    }
}
