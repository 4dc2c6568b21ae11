/*
 * Builds the global system settings edit page under ConfigTime/[action].aspx. SysGlobalEdit loads
 * themes, connectors, tables, pick lists, columns and free-controller entries through singleton
 * services and turns each into pick-list data in ViewData. It then loads the global settings
 * record and renders it in edit mode. Each lookup sets its ViewData entry only when its load
 * succeeds, and all lookups share one Message builder. The table list loaded earlier is reused to
 * label the column entries, so it has to be loaded before them.
 */
using System;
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
using DataAccess2;
using com.jalvanix.ixritec.appcom.common.extract;

namespace QuanoTec.WebStart.Controllers;

[DesignRoute("ConfigTime/[action].aspx")]
public class SysGlobalController : SystemPage
{
    /// <summary>
    /// Returns the quoted SNOs and the quoted alias-and-name labels, joined by a full-width colon,
    /// as two brace-wrapped lists in the same order. For example, one theme gives
    /// {"sno"}{"alias：name"}, and null gives "{}{}".
    /// </summary>
    public static string GetSetThemeDataValueString(List<SysSetTheme> SetThemeList)
    {
        List<string> keys = new List<string>();
        List<string> values = new List<string>();

        if (SetThemeList != null)
        {
            foreach (SysSetTheme entity in SetThemeList)
            {
                keys.Add("\"" + entity.SNO + "\"");
                values.Add("\"" + entity.Alias + "：" + entity.Name + "\"");
            }
        }

        return "{" + string.Join(",", keys.ToArray()) + "}" +
               "{" + string.Join(",", values.ToArray()) + "}";
    }

    public IDesignActionResult SysGlobalEdit()
    {

        StringBuilder Message = new StringBuilder();

        List<SysSetTheme> setThemeList = new List<SysSetTheme>();
        if (BasicInstance<ThemeService>.Instance.LoadThemes(CurrentSession.GetCultureId(), out setThemeList, ref Message))
        {
            this.ViewData["PcSetThemeSNOPickListValues"] = GetSetThemeDataValueString(setThemeList);
            // The same themes also go out as a pick-list array labelled name then alias, the
            // reverse of the string form above.
            ViewData["SysSetThemeMPickListValues"] = PickListUtil.BuildPickListArray<SysSetTheme>(setThemeList, (c) => c.SNO,
                (c) => c.Name + "：" + c.Alias);
        }

        SetDefaultButtonViewData(FKey.FKey_Save);

        List<string> dataLengthForTypeList = new List<string>();
        // Default data-length-per-type entries are added to an empty list and handed to the view.
        LoadGenData.AddDefaultEntries(dataLengthForTypeList);
        ViewData["DefaultDataLengthForTypeList"] = dataLengthForTypeList;

        List<SysSetConnector> SetConnectorEntityList = null;
        // Only connectors matching Connector_SetGlobalFlag are offered.
        if (BasicInstance<ConnectorService>.Instance.FetchRecord(CurrentSession.GetCultureId(), FKey.Connector_SetGlobalFlag, out SetConnectorEntityList, ref Message))
        {
            ViewData["SetGlobal_SysSetConnectorValue"] = PickListUtil.BuildPickListArray<SysSetConnector>(SetConnectorEntityList,
                (c) => c.SNO,
                (c) => c.Name + "：" + c.Alias);
        }

        List<SysSetTable> tableEntityList = null;

        if (BasicInstance<SetTableService>.Instance.AddRecord(CurrentSession.GetCultureId(), out tableEntityList, ref Message))
        {
            ViewData["PcTitle"] = PickListUtil.BuildPickListArray<SysSetTable>(tableEntityList,
                (c) => c.SNO,
                (c) => c.Alias + "：" + c.Name);
        }

        List<SysPickList> listEntityList = null;

        if (BasicInstance<PickListService>.Instance.AddRecord(CurrentSession.GetCultureId(), out listEntityList, ref Message))
        {
            // Pick lists are split by type: table lists feed PcUrlAppKey and static lists feed
            // PcUrlCategoryKey.
            ViewData["PcUrlAppKey"] = PickListUtil.BuildFilterPickListArray<SysPickList>(listEntityList,
                (c) => c.PickListType == PickListType.Table,
                (c) => c.SNO,
                (c) => c.Name + "(" + c.Alias);

            ViewData["PcUrlCategoryKey"] = PickListUtil.BuildFilterPickListArray<SysPickList>(listEntityList,
                (c) => c.PickListType == PickListType.Static,
                (c) => c.SNO,
                (c) => c.Name + "(" + c.Alias);
        }
        List<SysSetColumn> entlst = null;
        if (BasicInstance<ColumnService>.Instance.FetchRecord(CurrentSession.GetCultureId(), FKey.Column_SettingName_ApprovalFlowNodeType, out entlst, ref Message))
        {
            // Each column is labelled with its table's alias from tableEntityList, or an empty
            // string when no table matches, followed by the column's own alias.
            ViewData["ApprovalFlowNodeTypeValue"] = PickListUtil.BuildPickListArray<SysSetColumn>(entlst, (c) => c.SNO,
               (c) => (getTableText(tableEntityList, c.TableSNO) + "：" + c.Alias));
        }

        List<SysFreeController> entlst2 = null;

        // The free-controller singleton is cast to its generic core base so FetchRecord can be
        // called with the GetTableInfo filter.
        if (((BasicCoreBase<SysFreeController, FreeControllerCore, SysFreeControllerDAL>)BasicInstance<FreeControllerCore>.Instance).FetchRecord(CurrentSession.GetCultureId(), FKey.FreeController_GetTableInfo, out entlst2, ref Message))
        {
            ViewData["GetTableInfoValue"] = PickListUtil.BuildPickListArray<SysFreeController>(entlst2,
                (c) => c.SNO,
                (c) => c.Name + "：" + c.Alias);
        }
        // Plugin assembly info is serialised to JSON for the module tree.
        ZmHashList hashlist = FrameRegister.GetPluginAssemblyInfos();
        ViewData["OpenModuleTreeSource"] = JsonHelper.HashListToJson(hashlist);


        List<SysGlobal> entlstSysGlobal = null;
        if (BasicInstance<SysGlobalService>.Instance.AddRecord(CurrentSession.GetCultureId(), out entlstSysGlobal, ref Message))
        {

            SysGlobal editEntity = null;
            // Only the first settings record is used, so an empty list returned from a successful
            // load would throw ArgumentOutOfRangeException here.
            SysGlobal entity = entlstSysGlobal[0];

            ViewData["EcSNO"] = entity.SNO;
            ViewData["id"] = entity.SNO;
            ViewData["edtype"] = FKey.FKey_Edit;
            // When the full record loads, the shared config is packed and the record becomes the
            // view's model. Otherwise the method falls through to a view with no model.
            if (BasicInstance<SysGlobalService>.Instance.FetchRecord(CurrentSession.GetCultureId(), entity, out editEntity, ref Message))
            {
                PackageFunCommonConfig(CurrentSession.GetCultureId(), Message);
                return View(editEntity);
            }
        }
        else
        {
            // A failed settings load stops the page with an exception saying the system parameter
            // settings were not read.
            throw new Exception("未读取到系统参数设置数据");
        }

        return View();
    }
    /// <summary>
    /// Searches the tables in order for a matching SNO and returns that table's alias, or "" when
    /// none matches.
    /// </summary>
    public string getTableText(List<SysSetTable> allEntityList, string tableSNO)
    {
        foreach(SysSetTable entity in allEntityList)
        {
            if (entity.SNO == tableSNO)
            {
                return entity.Alias;
            }
        }
        return "";
    }
}
