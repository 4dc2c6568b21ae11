/*
 * Backs the configuration pages for pick lists, which are named option lists that other pages
 * choose values from. Each action reads its request arguments, loads records through singleton
 * services that share one StringBuilder for error text, and puts the results into ViewData before
 * returning the view. PickList filters the list by mode and search arguments, PickListData shows
 * the constant items of one list, and PickListEdit prepares the dropdown sources that the editor
 * needs.
 */
using System.Collections.Generic;
using System.Text;
using QuanoTec.Util;
using QuanoTec.Sys.Service;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Global;
using QuanoTec.WebApp.PortalBase;
using QuanoTec.WebApp;
using QuanoTec.Sys;
using QuanoTec.Sys.Resources;
using QuanoTec.Sys.Core;
using Services;
using QuanoTec.Sys.Utils;

namespace QuanoTec.WebStart.Controllers;

[DesignRoute("ConfigTime/[action].aspx")]
public class PickListController : SystemPage
{
    public IDesignActionResult PickListData(string pid)
    {
        var errorinfo = new StringBuilder();
        List<SysPickListConst> list;
        // The probe record carries only ItemName, so the lookup finds the constant items of the
        // list named by pid; on failure the error text goes to the view instead of the JSON data.
        if (BasicInstance<PickListConstService>.Instance.FindByCategory(CurrentSession.GetSysUser(),
                new SysPickListConst
                {
                    ItemName = pid
                }, out list, ref errorinfo))
        {
            ViewData[JsonDB.Json] = list;
        }
        else
        {
            ViewData[config._query_fail_] = errorinfo.ToString();
        }

        // Set whether or not the lookup succeeded, so the view always knows which list it belongs
        // to.
        ViewData[config._configid_] = pid;
        return View();
    }

    public IDesignActionResult PickListDataEdit(string edtype, string id, string pid)
    {
        ViewData[config._editype_] = edtype;
        ViewData[config._id_] = id;
        ViewData[config._configid_] = pid;
        return View();
    }

    public IDesignActionResult PickListEdit(string edtype, string id, string loadtype = "db", int popupID = 0)
    {
        ViewData[config._editype_] = edtype;
        ViewData[config._id_] = id;
        ViewData[config._popupID_] = popupID;
        ViewData[config._loadtype_] = loadtype;
        var errorinfo = new StringBuilder();
        // PackageCommon and the three loads below all append to the same errorinfo. When one of
        // the loads fails, its ViewData key is left unset and the page still renders.
        PackageCommon(CurrentSession.GetSysUser(), errorinfo);
        //表列表
        List<SysSetTable> SetTable;
        if (BasicInstance<SetTableService>.Instance.AddRecord(CurrentSession.GetSysUser(), out SetTable,
                ref errorinfo))
        {
            // Each table is keyed by SNO and labelled "Alias Name", for example "Orders T_ORDER".
            ViewData[config._settable_] = PickListUtil.BuildPickListArray(SetTable, c => c.SNO,
                c => c.Alias + " " + c.Name);
        }

        //列表选项列表
        List<SysPickList> SetList;
        if (BasicInstance<PickListService>.Instance.AddRecord(CurrentSession.GetSysUser(), out SetList, ref errorinfo))
        {
            ViewData[config._setlist_] = PickListUtil.BuildPickListArray(SetList, c => c.SNO,
                c => c.Alias + " : " + c.Name);
        }

        List<SysSetDatabase> SetDatabase;
        SysSetDatabase MainSetDatabase = null;
        if (BasicInstance<DatabaseService>.Instance.LoadAllOrdered(CurrentSession.GetSysUser(), out SetDatabase,
                ref errorinfo))
        {
            // Databases are labelled by Name. A database with IsMain > 0 is keyed by an empty
            // string rather than its Name.
            ViewData[config._setdb_] = PickListUtil.BuildPickListArray(SetDatabase, c => c.IsMain > 0 ? "" : c.Name,
                c => c.Name);
            // If more than one database has IsMain > 0, the loop keeps the last one.
            foreach (SysSetDatabase setdb in SetDatabase)
            {
                if (setdb.IsMain > 0)
                {
                    MainSetDatabase = setdb;
                }
            }
        }

        ViewData[config._maindb_] = MainSetDatabase == null || MainSetDatabase.IsMain > 0
            ? ""
            : MainSetDatabase.SNO;
        return View();
    }

    public IDesignActionResult PickList(string searchtxt = "", int stime = 0, string mtype = "", string stype = "",
        string pkg = "")
    {
        var errorinfo = new StringBuilder();
        List<SysPickList> jsonModel;
        // The default filter stays in place when mtype is empty or matches neither Table nor
        // Static.
        var listsql = config._CONST_1;
        if (!string.IsNullOrEmpty(mtype))
        {
            if (mtype == PickListType.Table.ToString())
            {
                // The integer is concatenated into the string, so the Table mode gives dbtype.TYPE
                // followed by "1" and then dbtype.DBTABLE. The Static mode below uses "0" in the
                // same place.
                listsql = dbtype.TYPE + 1 + dbtype.DBTABLE;
            }
            else if (mtype == PickListType.Static.ToString())
            {
                listsql = dbtype.TYPE + 0 + dbtype.DBTABLE;
            }
        }

        PackageListCommon(CurrentSession.GetSysUser(), errorinfo);
        // checkAndBuildWhere receives listsql by ref together with the search text, the SNO and
        // NAME columns, stime, stype and pkg. It must return true before the query runs; otherwise
        // its error text is shown.
        if (checkAndBuildWhere(ref listsql, config._CONST_1, searchtxt,
                new[] { dbtype.SNO, dbtype.NAME }, stime, true, stype, pkg, errorinfo))
        {
            if (BasicInstance<PickListService>.Instance.FetchRecord(CurrentSession.GetSysUser(), listsql, out jsonModel,
                    ref errorinfo))
            {
                ViewData[JsonDB.Json] = jsonModel;
            }
            else
            {
                ViewData[config._query_fail_] = errorinfo.ToString();
            }
        }
        else
        {
            ViewData[config._query_fail_] = errorinfo.ToString();
        }

        return View();
    }
}
