/*
 * Drives the setting configuration pages under the ConfigTime route: a list, an edit page, a view
 * page and an add-function form. Each action calls singleton services with the session's culture
 * id, threads one StringBuilder by ref through every call so error text accumulates, and stores
 * what succeeded in ViewData, mostly as two-dimensional code/label pick-list arrays built by
 * PickListUtil. The lookups depend on their order: the table list is fetched before the column
 * lists so column labels can carry their table alias through getTableText. In AddFunction the
 * settings list then feeds the category, master and default-selection steps.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QuanoTec.Design;
using QuanoTec.Sys;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Util;
using QuanoTec.WebApp.PortalBase;
using Services;
using DataAccess2;

namespace QuanoTec.WebStart.Controllers
{
    /// <summary>
    /// Setting设计类
    /// </summary>
    [DesignRoute("ConfigTime/[action].aspx")]
    public class SettingController : SystemSettingPage
    {
        /**
        * 授权列表
        **/
        public IDesignActionResult Setting()
        {
            StringBuilder sbErr = new StringBuilder();

            List<SysSetting> settingList;
            // A failed fetch puts the error text under errInfo instead of the list.
            if (BasicInstance<SysSettingService>.Instance.AddRecord(CurrentSession.GetCultureId(), out settingList, ref sbErr))
            {
                ViewData["settingList"] = settingList;
            }
            else
            {
                ViewData["errInfo"] = sbErr.ToString();
            }

            return View();
        }

        /**
        * 授权编辑
        **/
        public IDesignActionResult SettingEdit(string edtype, string id)
        {
            ViewData["edtype"] = edtype;
            ViewData["id"] = id;

            List<string> SetType = new List<string>();
            // The setting type options come from LoadGenData, which adds its default entries to
            // the empty list.
            LoadGenData.AddDefaultEntries(SetType);
            ViewData["SetTypeList"] = SetType;

            StringBuilder sbErr = new StringBuilder();

            PackageCommon(CurrentSession.GetCultureId(), sbErr);
            SysSetting sysSetting =null;
            bool bGetSetting = false;
            // With an empty id no setting is fetched and bGetSetting stays false; that flag later
            // gates the notice-based column lookup.
            if(!string.IsNullOrEmpty(id))
            {
                SysSetting settingQry = new SysSetting();
                settingQry.SNO = id;
                if (BasicInstance<SysSettingService>.Instance.FetchRecord(CurrentSession.GetCultureId(), settingQry, out sysSetting, ref sbErr))
                {
                    bGetSetting = true;
                }
            }

            //取主档列表
            List<SysMaster> masterList;
            if (BasicInstance<SysMasterService>.Instance.AddRecord(CurrentSession.GetCultureId(), out masterList, ref sbErr))
            {
                ViewData["masterList"] = BuildMasterDataString(masterList);
            }

            //取表结构配置的表列表
            List<SysSetTable> tableList;
            if (BasicInstance<SetTableService>.Instance.AddRecord(CurrentSession.GetCultureId(), out tableList, ref sbErr))
            {
                ViewData["tableList"] = PickListUtil.BuildPickListArray<SysSetTable>(tableList, c => c.SNO, c => c.Alias + '_' + c.Name);
            }

            //取表的动态字典列表
            List<SysPickList> pickList;
            if (BasicInstance<PickListService>.Instance.AddRecord(CurrentSession.GetCultureId(), out pickList, ref sbErr))
            {
                ViewData["tableDictList"] = PickListUtil.BuildFilterPickListArray<SysPickList>(pickList, c => c.PickListType == PickListType.Table, c => c.SNO, c => c.Name + '[' + c.Alias);
                ViewData["staticDictList"] = PickListUtil.BuildFilterPickListArray<SysPickList>(pickList, c => c.PickListType == PickListType.Static, c => c.SNO, c => c.Name + '[' + c.Alias);
            }

            //取公共字段配置的列表，固定类型是全局ID
            List<SysSetColumn> fixedColList;
            // Column labels join the owning table's alias and the column alias: table alias
            // "Order" and column alias "ID" give "Order_ID", while a column whose table is not in
            // tableList gets "_ID".
            if (BasicInstance<ColumnService>.Instance.FetchRecord(CurrentSession.GetCultureId(),SysSetColumn.GlobalID,out fixedColList, ref sbErr))
            {
                ViewData["fixedColList"] = PickListUtil.BuildPickListArray<SysSetColumn>(fixedColList, c => c.SNO, 
                c=> getTableText(tableList, c.TableSNO) + '_' + c.Alias);
            }

            //取公共字段配置的列表，固定类型是登录用户
            List<SysSetColumn> fixedColList2;
            if (BasicInstance<ColumnService>.Instance.FetchRecord(CurrentSession.GetCultureId(), SysSetColumn.UserBaseSNO, out fixedColList2, ref sbErr))
            {
                ViewData["fixedColList2"] = PickListUtil.BuildPickListArray<SysSetColumn>(fixedColList2, c => c.SNO,
                c => getTableText(tableList, c.TableSNO) + '_' + c.Alias);
            }

            // masterCols starts as an empty 0×0 array, so the view always receives an array. The
            // region lookup may fill it, and the notice lookup below replaces it when it applies,
            // so the notice columns win when both conditions hold.
            string[,] masterCols = new string[0, 0];
            SysGlobal globalIns = AppEnvironment.CurGlobal;

            if(globalIns.GetOffset()>0 && !string.IsNullOrEmpty(globalIns.GetRegion()))
            {
                List<SysSetColumn> temColumnList;
                if (BasicInstance<ColumnService>.Instance.FetchRecord(CurrentSession.GetCultureId(), new SysSetColumn() { TableSNO = globalIns.GetRegion() }, out temColumnList, ref sbErr))
                {
                    masterCols = PickListUtil.BuildPickListArray<SysSetColumn>(temColumnList, c => c.SNO,
                        c => getTableText(tableList , c.TableSNO) + '_' + c.Alias);
                }
            }
            // Runs only when the setting was actually fetched, has HasUser set and names a notice
            // pick list; the columns come from that pick list's SourceTable.
            if(bGetSetting && sysSetting!=null && sysSetting.HasUser && !string.IsNullOrEmpty(sysSetting.GetNotice()))
            {
                SysPickList pickList2;
                if (BasicInstance<PickListService>.Instance.FetchRecord(CurrentSession.GetCultureId(), new SysPickList() {SNO=sysSetting.GetNotice() },out pickList2, ref sbErr))
                {
                    List<SysSetColumn> temColumnList2;
                    if (BasicInstance<ColumnService>.Instance.FetchRecord(CurrentSession.GetCultureId(), new SysSetColumn() { TableSNO = pickList2.SourceTable }, out temColumnList2, ref sbErr))
                    {
                        masterCols = PickListUtil.BuildPickListArray<SysSetColumn>(temColumnList2, c => c.SNO,
                            c => getTableText(tableList, c.TableSNO) + '_' + c.Alias);
                    }
                }
            }

            ViewData["masterColList"] = masterCols;

            List<SysFreePage> pageList;
            // The service instance is cast to its generic base type, and that type's FetchRecord
            // is called with the page type code turned into a string by + "".
            if (((BasicCoreBase<SysFreePage, FreePageService, SysFreePageDAL>)BasicInstance<FreePageService>.Instance).FetchRecord(CurrentSession.GetCultureId(), SysFreePage.Free3ColumnType + "", out pageList, ref sbErr))
            {
                ViewData["pageList"] = PickListUtil.BuildPickListArray<SysFreePage>(pageList, c => c.SNO, c => c.Name + '_' + c.Alias);
            }

            List<SysSetConnector> dsList;
            if (BasicInstance<ConnectorService>.Instance.FetchRecord(CurrentSession.GetCultureId(),SysSetConnector.PortSystemDBType+"", out dsList, ref sbErr))
            {
                ViewData["connList"] = PickListUtil.BuildPickListArray<SysSetConnector>(dsList, c => c.SNO, c => c.Name + '_' + c.Alias);
            }

            //控制台相关的配置项
            PackageFunCommonConfig(CurrentSession.GetCultureId(), sbErr);

            return View();
        }

        /// <summary>
        /// Scans the list for the table whose SNO equals tableSNO and returns the Alias of the
        /// first match. When nothing matches it returns an empty string, so a label still forms,
        /// starting with the underscore.
        /// </summary>
        public string getTableText(List<SysSetTable> allEntityList, string tableSNO)
        {
            foreach (SysSetTable entity in allEntityList)
            {
                if (entity.SNO == tableSNO)
                {
                    return entity.Alias;
                }
            }
            return "";
        }

        /**
        * 授权-查看
        **/
        public IDesignActionResult ControllerScript()
        {
            StringBuilder sbErr = new StringBuilder();

            SysSetting sysSetting;
            // SettingData serves as the query. The master list is fetched by the returned
            // setting's SNO, so it is only attempted after a successful fetch.
            if (BasicInstance<SysSettingService>.Instance.FetchRecord(CurrentSession.GetCultureId(), SettingData, out sysSetting, ref sbErr))
            {
                ViewData["SysSetting"] = sysSetting;

                //取主档列表
                List<SysMaster> masterList;
                if (BasicInstance<SysMasterService>.Instance.FetchRecord(CurrentSession.GetCultureId(), sysSetting.SNO, out masterList, ref sbErr))
                {
                    ViewData["masterList"] = BuildMasterDataString(masterList);
                }
            }
            else
            {
                // On failure the error text is written straight to the response, and the view is
                // still returned, without SysSetting.
                Request.ResponseWriteText(sbErr.ToString());
            }
            return View();
        }

        /// <summary>
        /// 表单增加
        /// </summary>
        /// <param name="appno">应用</param>
        /// <param name="funtype">应用功能类型</param>
        /// <param name="ccapp">级连应用</param>
        public IDesignActionResult AddFunction(string appno ,string funtype, int ccapp)
        {
            // ViewData["appNO"] starts as the appno argument but is replaced by the first
            // category's AppNO when categories load below.
            ViewData["targetType"] = MenuTargetType.Form;
            //申请编号
            ViewData["appNO"] = appno;
            //功能类型
            ViewData["funType"] = funtype;
            //级连应用
            ViewData["isCCApp"] = ccapp; 
            StringBuilder sbErr = new StringBuilder();

            List<SysSetDatabase> databaseList;
            // When at least one database exists, the first one's SNO becomes the preselected
            // dataBaseSNO.
            if (BasicInstance<DatabaseService>.Instance.RemoveRecord(CurrentSession.GetCultureId(), out databaseList, ref sbErr))
            {
                ViewData["databaseList"] = PickListUtil.BuildPickListArray<SysSetDatabase>(databaseList, c => c.SNO, c => c.Name);
                if (databaseList.Count > 0)
                {
                    ViewData["dataBaseSNO"] = databaseList[0].SNO;
                }
            }

            //取表结构配置的表列表
            List<SysSetTable> tableList;
            if (BasicInstance<SetTableService>.Instance.AddRecord(CurrentSession.GetCultureId(), out tableList, ref sbErr))
            {
                ViewData["tableList"] = PickListUtil.BuildPickListArray<SysSetTable>(tableList, c => c.SNO, c => c.Alias + '_' + c.Name);
            }

            //取授权列表
            List<SysSetting> settingList = new List<SysSetting>();
            if (BasicInstance<SysSettingService>.Instance.AddRecord(CurrentSession.GetCultureId(), out settingList, ref sbErr))
            {
                ViewData["SettingList"] = GetSettingValueArray(settingList);
            }

            //取数据分类列表
            List<SysCategory> categoryList;
            if (BasicInstance<SysCategoryService>.Instance.SelectAllCategories(out categoryList, ref sbErr))
            {

                // The settings list from the previous step is passed in, so the category string
                // depends on that fetch having filled settingList.
                ViewData["categoryList"] = GetDataCategoryString(categoryList, settingList);

                if (categoryList.Count > 0)
                {
                    SysCategory category = categoryList[0];
                    ViewData["appNO"] = category.AppNO;
                    ViewData["categorySNO"] = category.SNO;
                }
            }

            //取主档列表
            List<SysMaster> masterList;
            if (BasicInstance<SysMasterService>.Instance.AddRecord(CurrentSession.GetCultureId(), out masterList, ref sbErr))
            {
                ViewData["masterList"] = GetMasterDataValueString(settingList, masterList);
            }

            // Runs after the category, setting and master fetches. It overwrites categorySNO with
            // the category matching appno and adds SettingSNO and masterNO. If the category fetch
            // left categoryList null or empty, nothing is set.
            GetDefaultSetting(categoryList, settingList, masterList, appno);

            //取菜单列表
            List<SysMenu> menuList;
            if (BasicInstance<MenuService>.Instance.SelectChildren(new SysMenu() { Route = MenuLevel.TopMenu.ToString() }, out menuList, ref sbErr))
            {
                // Only top-menu children whose Code equals appno are kept. Length counts cells, so
                // it is above zero once one row exists, and [0, 0] is the SNO of the first kept
                // menu.
                string[,] arrayValue = PickListUtil.BuildFilterPickListArray<SysMenu>(menuList,c =>c.Code == appno, c => c.SNO, c => c.Name);
                if(arrayValue.Length>0)
                {
                    //默认选择第一项
                    ViewData["defaultMenuNO"] = arrayValue[0, 0];
                }
                ViewData["menuList"] = arrayValue;
            }

            return View();
        }

        /// <summary>
        /// 得到授权选取列表
        /// </summary>
        /// <param name="settingList"></param>
        /// <returns></returns>
        private string GetSettingValueArray(List<SysSetting> settingList)
        {
            List<string> allSNO = new List<string>();
            List<string> allName = new List<string>();

            // Builds the same code/name literal shape as the category string, with each setting's
            // SNO and Title in list order, e.g. {code : ["S1"],name : ["Leave"]}; an empty list
            // gives {code : [],name : []}.
            foreach (SysSetting pickListEntity in settingList)
            {
                allSNO.Add(@"""" + pickListEntity.SNO + @"""");
                allName.Add(@"""" + pickListEntity.Title + @"""");
            }

            return @"{code : [" + string.Join(",", allSNO) + @"],name : [" + string.Join(",", allName) + @"]}";
        }

        /// <summary>
        /// 得到授权绑定的数据分类
        /// </summary>
        /// <param name="categoryList"></param>
        private void GetDefaultSetting(List<SysCategory> categoryList, List<SysSetting> settingList, List<SysMaster> masterList, string orgAppNO)
        {
            //第1种情况，应用、授权相同的情况
            if (categoryList != null && categoryList.Count > 0)
            {
                // The first category is the fallback when none matches orgAppNO.
                SysCategory category = categoryList[0];

                //按照appno优先的原则，选择数据分类
                foreach (SysCategory cat2 in categoryList)
                {
                    // The first category whose AppNO equals orgAppNO and whose IgnoreName is false
                    // wins. With categories (A, app2), (B, app1, IgnoreName true), (C, app1) and
                    // orgAppNO app1, C is chosen; with orgAppNO app3, A stays.
                    if (cat2.AppNO == orgAppNO && cat2.IgnoreName== false)
                    {
                        category =cat2;
                        break;
                    }
                }
                ViewData["categorySNO"] = category.SNO;

                //选择授权分类的第一项作为默认
                SysSetting firstSetting = SysSetting.FindSettingBySNO(settingList, category.AppNO);

                // The default setting is the one FindSettingBySNO returns for the chosen
                // category's AppNO, and its SNO and MasterNO become the preselected values.
                ViewData["SettingSNO"] = firstSetting.SNO;
                ViewData["masterNO"] = firstSetting.MasterNO;
            }
        }
    }
}
