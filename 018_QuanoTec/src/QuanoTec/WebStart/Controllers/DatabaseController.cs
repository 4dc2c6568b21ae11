/*
 * Serves the design-time configuration pages for databases, business types, tables, columns and
 * Excel import and export. Each action fills ViewData and returns a view, or writes an Excel file
 * to the response. Most actions follow one pattern: create a StringBuilder for messages, call a
 * service reached through BasicInstance<T>.Instance that returns a bool plus an out result, then
 * store the result in ViewData on success or the message text under the ERROR key on failure.
 * Several pages share private helpers that turn settings, categories, tables and columns into
 * pick-list text or JSON. One of these, getString_Obj, also writes into ViewData, so it must run
 * inside the current request.
 */
using System.Text;
using System.Collections.Generic;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Design;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.Formula;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
using QuanoTec.Sys.Service;
using QuanoTec.Util;
using QuanoTec.Util.Com;
using QuanoTec.WebApp.PortalBase;
using com.jalvanix.ixritec.appcom.common.util;
using System;
using com.jalvanix.ixritec.appcom.common.db;
using System.Linq;
using QuanoTec.Sys.Core;
using System.Web;
using System.ComponentModel;
using Core2;
using Services;
using DataAccess2;
using Utilities;
using Core;
using App.Export;

namespace QuanoTec.WebStart.Controllers
{
    /// <summary>
    /// The [action] token routes each public action to ConfigTime/&lt;ActionName&gt;.aspx.
    /// ViewData, View(), CurrentSession, Request and the Package*Common helpers used below come
    /// through inheritance from SystemPage.
    /// </summary>
    [DesignRoute("ConfigTime/[action].aspx")]
    public class DatabaseController : SystemPage
    {
        #region SetDatabase
        /// <summary>
        /// Lists the database entries. The view is returned in both branches, so the page itself
        /// must handle either a DataList or an ERROR entry being present.
        /// </summary>
        public IDesignActionResult Database()
        {
            StringBuilder sbrMsg = new StringBuilder();
            List<SysSetDatabase> list = null;
            // The call named AddRecord is used here only to read data: its bool tells success, and
            // the records come back through the out parameter.
            if (BasicInstance<DatabaseService>.Instance.AddRecord(CurrentSession.GetCultureTag(), out list, ref sbrMsg))
            {
                ViewData[ResourceKeys.DataList()] = list;
            }
            else
            {
                ViewData[ResourceKeys.ERROR()] = sbrMsg.ToString();
            }
            return View();
        }
        /// <summary>
        /// Static variant of the same lookup, for callers without a controller instance. It returns
        /// null instead of throwing when the service reports failure, so callers must null-check
        /// the result and read the StringBuilder they passed in for the reason.
        /// </summary>
        public static List<SysSetDatabase> DatabaseCore(string cultureTag, StringBuilder sbrMsg)
        {
            List<SysSetDatabase> list = null;
            if (BasicInstance<DatabaseService>.Instance.AddRecord(cultureTag, out list, ref sbrMsg))
            {
                return list;
            }
            return null;
        }
        /// <summary>
        /// PackageCommon runs first for its effect on ViewData. The class notes registered with
        /// FrameRegister are then serialised to JSON for the type picker. edtype and id are echoed
        /// back so the view can tell add mode from edit mode.
        /// </summary>
        public IDesignActionResult DatabaseEdit(string edtype, string id)
        {
            StringBuilder sbrMsg = new StringBuilder();
            PackageCommon(CurrentSession.GetCultureTag(), sbrMsg);

            ZmHashList zhl = FrameRegister.GetClassNoteList();
            ViewData[ResourceKeys.TypeList()] = JsonHelper.HashListToJson(zhl);
            ViewData[ResourceKeys.edtype()] = edtype;
            ViewData[ResourceKeys.id()] = id;
            return View();
        }
        #endregion

        #region Teble
        /// <summary>
        /// 表加快速指引单
        /// </summary>
        public IDesignActionResult FastBill(string sno, string type)
        {
            // Gathers everything the quick-guide page needs: optionally the table being edited,
            // then settings, menu, categories and master data, each stored as preformatted text
            // under its own ViewData key.
            string tableSno = sno;
            ViewData[ResourceKeys.TableSno()] = sno;
            ViewData[ResourceKeys.Type()] = type;
            StringBuilder sbrMsg = new StringBuilder();
            PackageCommon(CurrentSession.GetCultureTag(), sbrMsg);
            //表
            if (type == ResourceKeys.edit())
            {
                SysSetTable para = new SysSetTable() { SNO = tableSno };
                SysSetTable entity = null;
                if (BasicInstance<SetTableService>.Instance.FetchRecord(CurrentSession.GetCultureTag(), para, out entity, ref sbrMsg) == false)
                {
                    // A failed table lookup throws instead of storing an ERROR message, so the
                    // page does not render at all without its table.
                    throw new Exception(ResourceKeys.TableNotFound());
                }

                // getString_Table also writes the table's Name, Alias and PackageNo into ViewData
                // as separate entries, besides returning the JSON stored here.
                ViewData[ResourceKeys.Table()] = getString_Table(entity);
            }

            //设置-基础设置
            List<SysSetting> listSetting = new List<SysSetting>();
            // Because the argument is an out parameter, the empty-list initialiser is always
            // replaced by whatever the service assigns. That value is then handed on to the menu
            // and category builders whether or not this call succeeded.
            if (BasicInstance<SysSettingService>.Instance.AddRecord(CurrentSession.GetCultureTag(), out listSetting, ref sbrMsg))
            {
                ViewData[ResourceKeys.SysSetting()] = getString_SysSetting(listSetting);
            }
            //菜单
            List<SysMenu> listMenu = BasicInstance<MenuService>.Instance.GetMenuTree(CurrentSession, ResourceKeys.All(), ref sbrMsg);
            // The menu text is built from both the menu tree and the settings list, so it depends
            // on the settings having been loaded just above.
            ViewData[ResourceKeys.SysMenu()] = GetDataMenuString(listMenu, listSetting);
            //分类
            List<SysCategory> listCategory = null;
            if (BasicInstance<SysCategoryService>.Instance.AddRecord(CurrentSession.GetCultureTag(), out listCategory, ref sbrMsg))
            {
                // Besides returning the category pick list, this call also stores the
                // category-to-AppNO JSON under CategoryAppNO.
                ViewData[ResourceKeys.SysCategory()] = getString_Obj(listCategory, listSetting);
            }
            //主数据
            List<SysMaster> listMaster = null;
            if (BasicInstance<SysMasterService>.Instance.AddRecord(CurrentSession.GetCultureTag(), out listMaster, ref sbrMsg))
            {
                ViewData[ResourceKeys.SysMasterData()] = GetMasterDataValueString(listSetting, listMaster);
            }

            return View();
        }
        /// <summary>
        /// Builds one JSON object for the table. SNO, Name and Alias are each written twice, under
        /// a plain key and a table-specific key, so the view can read either. The fieldlist array
        /// holds one object per entry in ColumnList, in list order. Per column, the IsAppKey key
        /// carries column.RefSno, KeyType is written as an int, and PropType and DataType go
        /// through AddEnum.
        /// </summary>
        private string getString_Table(SysSetTable entity)
        {
            ViewData[ResourceKeys.Name()] = entity.Name;
            ViewData[ResourceKeys.TableAlias()] = entity.Alias;
            ViewData[ResourceKeys.PackageNo()] = entity.PackageNo;
            JSON json = new JSON();
            json.AddString(ResourceKeys.SNO(), entity.SNO);
            json.AddString(ResourceKeys.TableSnoField(), entity.SNO);
            json.AddString(ResourceKeys.Name(), entity.Name);
            json.AddString(ResourceKeys.TableName2(), entity.Name);
            json.AddString(ResourceKeys.Alias(), entity.Alias);
            json.AddString(ResourceKeys.TableAlias2(), entity.Alias);
            List<JSON> columnList = new List<JSON>();
            foreach (SysSetColumn column in entity.ColumnList)
            {
                JSON jsonColumn = new JSON();
                jsonColumn.AddString(ResourceKeys.SNO(), column.SNO);
                jsonColumn.AddString(ResourceKeys.Name(), column.Name);
                jsonColumn.AddString(ResourceKeys.Alias(), column.Alias);
                jsonColumn.AddEnum(ResourceKeys.PropType(), column.PropType);
                jsonColumn.AddString(ResourceKeys.IsAppKey(), column.RefSno);
                jsonColumn.AddInt(ResourceKeys.KeyType(), column.KeyType);
                jsonColumn.AddEnum(ResourceKeys.DataType(), column.DataType);
                columnList.Add(jsonColumn);
            }
            json.AddArray(ResourceKeys.fieldlist(), columnList);
            return json.ToJsonString();
        }
        /// <summary>
        /// Builds pick-list text from two parallel sequences, so index i of the ids matches index i
        /// of the titles. Each id and title is wrapped in the Quote key's text. The id block and
        /// the title block are each joined with the Comma key, then the two blocks are joined with
        /// ArraySplit and enclosed in AL_BRACKET and AR_BRACKET. For settings (S1, "Sales") and
        /// (S2, "Stock") the result is AL_BRACKET, quoted S1, Comma, quoted S2, ArraySplit, quoted
        /// Sales, Comma, quoted Stock, AR_BRACKET.
        /// </summary>
        private string getString_SysSetting(List<SysSetting> list)
        {
            List<string> idList = new List<string>();
            List<string> valueList = new List<string>();
            foreach (SysSetting setting in list)
            {
                idList.Add(ResourceKeys.Quote() + setting.SNO + ResourceKeys.Quote());
                valueList.Add(ResourceKeys.Quote() + setting.Title + ResourceKeys.Quote());
            }
            string pickList = ResourceKeys.AL_BRACKET() + string.Join(ResourceKeys.Comma(), idList) + ResourceKeys.ArraySplit() + string.Join(ResourceKeys.Comma(), valueList) + ResourceKeys.AR_BRACKET();
            return pickList;
        }
        /// <summary>
        /// Uses the same layout as getString_SysSetting, but each label is the category Alias plus
        /// the x2025 key plus the title of the category's setting. A null category list gives empty
        /// id and label blocks and a map with no entries. Either way, the map from category SNO to
        /// AppNO is written to ViewData before returning.
        /// </summary>
        private string getString_Obj(List<SysCategory> list, List<SysSetting> listSetiing)
        {
            List<string> idList = new List<string>();
            List<string> valueList = new List<string>();
            JSON jsonDefaultValue = new JSON();
            if (list != null)
            {
                foreach (SysCategory category in list)
                {
                    // This lookup is only for the label; the map below stores the raw AppNO, not
                    // the title.
                    string AppNO = getItemName(category.AppNO, listSetiing);
                    idList.Add(ResourceKeys.Quote() + category.SNO + ResourceKeys.Quote());
                    valueList.Add(ResourceKeys.Quote() + category.Alias + ResourceKeys.x2025() + AppNO + ResourceKeys.Quote());
                    jsonDefaultValue.AddString(category.SNO, category.AppNO);
                }
            }

            ViewData[ResourceKeys.CategoryAppNO()] = jsonDefaultValue.ToJsonString();

            string pickList = ResourceKeys.AL_BRACKET() + string.Join(ResourceKeys.Comma(), idList) + ResourceKeys.ArraySplit() + string.Join(ResourceKeys.Comma(), valueList) + ResourceKeys.AR_BRACKET();
            return pickList;
        }
        /// <summary>
        /// Linear scan with exact string comparison, so the first setting whose SNO equals AppNO
        /// wins. When nothing matches, an empty string is returned. For example, a category with
        /// Alias "Orders" and an unknown AppNO gets the label "Orders" followed only by the x2025
        /// text.
        /// </summary>
        private string getItemName(string AppNO, List<SysSetting> list)
        {
            foreach (SysSetting setting in list)
            {
                if (setting.SNO == AppNO)
                {
                    return setting.Title;
                }
            }
            return string.Empty;
        }
        #endregion

        #region SetBusinessType
        /// <summary>
        /// Same list-page pattern as Database: the business types go under DataList on success, or
        /// the message under ERROR on failure.
        /// </summary>
        public IDesignActionResult SetBusinessType()
        {
            StringBuilder sbrMsg = new StringBuilder();
            List<SysSetBusinessType> list = null;
            if (BasicInstance<BusinessTypeService>.Instance.AddRecord(CurrentSession.GetCultureTag(), out list, ref sbrMsg))
            {
                ViewData[ResourceKeys.DataList()] = list;
            }
            else
            {
                ViewData[ResourceKeys.ERROR()] = sbrMsg.ToString();
            }
            return View();
        }
        /// <summary>
        /// Edit page for one business type. PackageCommon prepares the shared ViewData, and edtype
        /// and id are echoed for the view.
        /// </summary>
        public IDesignActionResult SetBusinessTypeEdit(string edtype, string id)
        {
            StringBuilder sbrMsg = new StringBuilder();
            PackageCommon(CurrentSession.GetCultureTag(), sbrMsg);
            ViewData[ResourceKeys.edtype()] = edtype;
            ViewData[ResourceKeys.id()] = id;
            return View();
        }
        #endregion

        #region Table
        /// <summary>
        /// Builds the HTML for a table's row actions by appending resource fragments line by line,
        /// each block closed with HtmlClose. Button captions are localised through Lang.GetString
        /// using CultureTag. Every table gets the edit button. Only non-system tables also get
        /// delete, three further OperateHtml pairs, export-template, another OperateHtml pair and
        /// import-config-data. A system table therefore produces exactly three lines.
        /// </summary>
        public static string GetOperate(string CultureTag, SysSetTable table)
        {
            StringBuilder bud = new StringBuilder();
            bud.AppendLine(ResourceKeys.EditBtnOpen());
            bud.AppendLine(Lang.GetString(CultureTag, ResourceKeys.EditLang()));
            bud.AppendLine(ResourceKeys.HtmlClose());
            //创建系统数据表的时候，不显示删除字段按钮
            if (!table.IsSystem)
            {
                bud.AppendLine(ResourceKeys.DeleteBtnOpen());
                bud.AppendLine(Lang.GetString(CultureTag, ResourceKeys.DeleteLang()));
                bud.AppendLine(ResourceKeys.HtmlClose());
                bud.AppendLine(ResourceKeys.OperateHtml1());
                bud.AppendLine(ResourceKeys.OperateHtml2());
                bud.AppendLine(ResourceKeys.HtmlClose());
                bud.AppendLine(ResourceKeys.OperateHtml3());
                bud.AppendLine(ResourceKeys.OperateHtml4());
                bud.AppendLine(ResourceKeys.HtmlClose());
                bud.AppendLine(ResourceKeys.OperateHtml5());
                bud.AppendLine(ResourceKeys.OperateHtml6());
                bud.AppendLine(ResourceKeys.HtmlClose());
                bud.AppendLine(ResourceKeys.ExportBtnOpen());
                bud.AppendLine(Lang.GetString(CultureTag, ResourceKeys.ExportTemplateLang()));
                bud.AppendLine(ResourceKeys.HtmlClose());
                bud.AppendLine(ResourceKeys.OperateHtml7());
                bud.AppendLine(ResourceKeys.OperateHtml8());
                bud.AppendLine(ResourceKeys.HtmlClose());
                bud.AppendLine(ResourceKeys.ImportBtnOpen());
                bud.AppendLine(Lang.GetString(CultureTag, ResourceKeys.ImportConfigDataLang()));
                bud.AppendLine(ResourceKeys.HtmlClose());
            }
            return bud.ToString();
        }
        /// <summary>
        /// Table list page with filtering. The settings and category pick lists are built first.
        /// Next the where text is derived from mtype, then extended by checkAndBuildWhere using the
        /// search text, time, stype and package, and only then are the tables queried.
        /// </summary>
        public IDesignActionResult Table(string searchtxt = "", int stime = 0, string mtype = "", string stype = "", string pkg = "")
        {
            StringBuilder sbrMsg = new StringBuilder();
            List<SysSetTable> list = null;
            //生成设置-系统设置列表
            List<SysSetting> listSetting = new List<SysSetting>();
            if (BasicInstance<SysSettingService>.Instance.AddRecord(CurrentSession.GetCultureTag(), out listSetting, ref sbrMsg))
            {
                ViewData[ResourceKeys.SysSetting()] = getString_SysSetting(listSetting);
            }

            //生成下拉列表
            List<SysCategory> listCategory = null;
            if (BasicInstance<SysCategoryService>.Instance.AddRecord(CurrentSession.GetCultureTag(), out listCategory, ref sbrMsg))
            {
                ViewData[ResourceKeys.SysCategory()] = getString_Obj(listCategory, listSetting);
            }

            // The All key stands for no entity-type filter. It stays in place when mtype is empty
            // or matches none of the four names below.
            string sbrWhere = ResourceKeys.All();

            if (!String.IsNullOrEmpty(mtype))
            {
                // mtype is compared with the enum member names using exact, case-sensitive string
                // equality. A match becomes EntityType_Value, then the member's integer value,
                // then WhereSame. For mtype equal to "View", the text is EntityType_Value +
                // ((int)EntityTableType.View) + WhereSame.
                if (mtype == EntityTableType.CustomView.ToString())
                {
                    sbrWhere = ResourceKeys.EntityType_Value() + ((int)EntityTableType.CustomView).ToString() + ResourceKeys.WhereSame();
                }
                else if (mtype == EntityTableType.View.ToString())
                {
                    sbrWhere = ResourceKeys.EntityType_Value() + ((int)EntityTableType.View).ToString() + ResourceKeys.WhereSame();
                }
                else if (mtype == EntityTableType.Virtual.ToString())
                {
                    sbrWhere = ResourceKeys.EntityType_Value() + ((int)EntityTableType.Virtual).ToString() + ResourceKeys.WhereSame();
                }
                else if (mtype == EntityTableType.Table.ToString())
                {
                    sbrWhere = ResourceKeys.EntityType_Value() + ((int)EntityTableType.Table).ToString() + ResourceKeys.WhereSame();
                }
            }

            PackageListCommon(CurrentSession.GetCultureTag(), sbrMsg);

            // sbrWhere is passed by ref, so the final filter comes back in it. The search text is
            // matched against the ColName and ColAlias columns. When this returns false, the table
            // query is skipped and only the message is shown.
            if (checkAndBuildWhere(ref sbrWhere, ResourceKeys.All(), searchtxt, new string[] { ResourceKeys.ColName(), ResourceKeys.ColAlias() }, stime, true, stype, pkg, sbrMsg))
            {
                if (BasicInstance<SetTableService>.Instance.FetchRecord(CurrentSession.GetCultureTag(), sbrWhere, out list, ref sbrMsg))
                {
                    ViewData[ResourceKeys.DataList()] = list;
                }
                else
                {
                    ViewData[ResourceKeys.ERROR()] = sbrMsg.ToString();
                }
            }
            else
            {
                ViewData[ResourceKeys.ERROR()] = sbrMsg.ToString();
            }
            return View();
        }
        /// <summary>
        /// edtype and id are stored before any lookups, so they reach the view even if a later
        /// service call fails.
        /// </summary>
        public IDesignActionResult TableEdit(string edtype, string id)
        {
            ViewData[ResourceKeys.edtype()] = edtype;
            ViewData[ResourceKeys.id()] = id;

            StringBuilder sbrMsg = new StringBuilder();
            PackageCommon(CurrentSession.GetCultureTag(), sbrMsg);

            //生成下拉列表
            List<SysSetting> listSetting = new List<SysSetting>();
            if (BasicInstance<SysSettingService>.Instance.AddRecord(CurrentSession.GetCultureTag(), out listSetting, ref sbrMsg))
            {
                ViewData[ResourceKeys.SysSetting()] = getString_SysSetting(listSetting);
            }

            //生成下拉列表
            List<SysCategory> listCategory = null;
            if (BasicInstance<SysCategoryService>.Instance.SelectAllCategories(out listCategory, ref sbrMsg))
            {
                // In add mode the first category is preselected, together with its AppNO. With no
                // categories, neither Category nor AppNO is set and the view gets no default.
                if (edtype == ResourceKeys.Add())
                {
                    if (listCategory.Count > 0)
                    {
                        SysCategory category = listCategory[0];
                        ViewData[ResourceKeys.AppNO()] = category.AppNO;
                        ViewData[ResourceKeys.Category()] = category.SNO;
                    }
                }
                ViewData[ResourceKeys.SysCategory()] = getString_Obj(listCategory, listSetting);
            }


            //生成下拉列表
            List<SysSetDatabase> listDatabase = null;
            // The database picker is built from the list this call returns through its out
            // parameter, using SNO as value and Name as text.
            if (BasicInstance<DatabaseService>.Instance.RemoveRecord(CurrentSession.GetCultureTag(), out listDatabase, ref sbrMsg))
            {
                ViewData[ResourceKeys.DatabaseList()] = PickListUtil.BuildPickListArray<SysSetDatabase>(listDatabase, x => x.SNO, x => x.Name);
            }
            return View();
        }
        /// <summary>
        /// The bool returned by the load is not checked: whatever the out parameter holds is
        /// returned, and callers learn of problems only through sbrMsg.
        /// </summary>
        private List<SysSetForm> GetFormsByTableSNO(string cultureTag, string tableSno, StringBuilder sbrMsg)
        {
            List<SysSetForm> listForm = new List<SysSetForm>();
            BasicInstance<SetFormService>.Instance.LoadListByRawField(cultureTag, ResourceKeys.TableSNOField(), tableSno, out listForm, ref sbrMsg);
            return listForm;
        }
        /// <summary>
        /// Prepares the copy-fields page. In edit mode the forms of the table are loaded; otherwise
        /// a single form is built from the posted formid and formalias. That means HasFormData is
        /// always 1 outside edit mode, and 1 in edit mode only when the table has at least one
        /// form.
        /// </summary>
        public IDesignActionResult CopyAddFields(string edtype, string id, string formid, string formalias)
        {
            string tableSno = id;
            ViewData[ResourceKeys.edtype()] = edtype;
            ViewData[ResourceKeys.id()] = tableSno;
            //view data
            StringBuilder sbrMsg = new StringBuilder();
            List<SysSetForm> listForm = new List<SysSetForm>();
            if (edtype == ResourceKeys.edit())
            {
                listForm = GetFormsByTableSNO(CurrentSession.GetCultureTag(), tableSno, sbrMsg);
            }
            else
            {
                listForm.Add(new SysSetForm { SNO = formid, Alias = formalias });
            }

            if (listForm.Count > 0)
            {
                ViewData[ResourceKeys.HasFormData()] = 1;
                if (edtype == ResourceKeys.edit())
                {
                    // In edit mode the posted formid is replaced by the first form of the table,
                    // so that form is preselected.
                    formid = listForm[0].SNO;
                }
                
            }
            else
            {
                ViewData[ResourceKeys.HasFormData()] = 0;
            }
            ViewData[ResourceKeys.formid()] = formid;
            ViewData[ResourceKeys.AllForm()] = PickListUtil.BuildPickListArray<SysSetForm>(listForm, x => x.SNO, x => x.Alias);

            string AppNO = ResourceKeys.All();
            string curtabsno = tableSno;
            List<SysSetTable> listTable = null;
            if (BasicInstance<SetTableService>.Instance.AddRecord(CurrentSession.GetCultureTag(), out listTable, ref sbrMsg))
            {
                // The predicate captures AppNO and curtabsno. For the row whose SNO equals the
                // current table, the row is left out of the picker and its Alias is written into
                // AppNO, which is what appNO receives below. If no row matches, or the table list
                // fails to load, AppNO keeps the All key.
                ViewData[ResourceKeys.AllTable()] = PickListUtil.BuildFilterPickListArray<SysSetTable>(listTable, x => {
                    if (x.SNO == curtabsno)
                    {
                        AppNO = x.Alias;
                        return false;
                    }
                    return true;
                }, x => x.SNO, x => x.Alias);
            }
            ViewData[ResourceKeys.appNO()] = AppNO;

            return View();
        }
        #endregion

        #region ExcelTableImport
        /// <summary>
        /// Prepares the batch-import page: settings and categories with the first category
        /// preselected, plus a database picker with a default selection.
        /// </summary>
        public IDesignActionResult TableBatchAdd()
        {
            StringBuilder sbrMsg = new StringBuilder();
            //生成下拉列表
            List<SysSetting> listSetting = new List<SysSetting>();
            if (BasicInstance<SysSettingService>.Instance.AddRecord(CurrentSession.GetCultureTag(), out listSetting, ref sbrMsg))
            {
                ViewData[ResourceKeys.SysSetting()] = getString_SysSetting(listSetting);
            }
            //生成下拉列表
            List<SysCategory> listCategory = null;
            if (BasicInstance<SysCategoryService>.Instance.SelectAllCategories(out listCategory, ref sbrMsg))
            {
                if (listCategory.Count > 0)
                {
                    SysCategory category = listCategory[0];
                    ViewData[ResourceKeys.AppNO()] = category.AppNO;
                    ViewData[ResourceKeys.Category()] = category.SNO;
                }
                ViewData[ResourceKeys.SysCategory()] = getString_Obj(listCategory, listSetting);
            }
            //生成下拉列表
            List<SysSetDatabase> listDatabase = null;
            // The default starts as the All key and is overwritten while scanning the databases
            // below.
            ViewData[ResourceKeys.defalutValue()] = ResourceKeys.All();
            if (BasicInstance<DatabaseService>.Instance.RemoveRecord(CurrentSession.GetCultureTag(), out listDatabase, ref sbrMsg))
            {
                ViewData[ResourceKeys.DatabaseList()] = PickListUtil.BuildPickListArray<SysSetDatabase>(listDatabase, x => x.SNO, x => x.Name);
                foreach (SysSetDatabase SysSetDatabase in listDatabase)
                {
                    // Every database with IsMain above zero overwrites the default, so the last
                    // one in list order wins. With A (IsMain 0), B (1) and C (1), the default is
                    // C's SNO.
                    if (SysSetDatabase.IsMain > 0)
                    {
                        ViewData[ResourceKeys.defalutValue()] = SysSetDatabase.SNO;
                    }
                }
            }
            return View();
        }
        /// <summary>
        /// Lists the physical tables of the chosen database that have no table definition yet.
        /// Failing to load the definitions or the database throws instead of rendering an error.
        /// The posted DbSNO, AppNO and Category are echoed so the next step keeps them.
        /// </summary>
        public IDesignActionResult TableBatchAddTables(string DbSNO, string AppNO, string Category)
        {
            StringBuilder sbrMsg = new StringBuilder();
            ViewData[ResourceKeys.DbSNO()] = DbSNO;
            ViewData[ResourceKeys.AppNOParam()] = AppNO;
            ViewData[ResourceKeys.CategoryParam()] = Category;
            List<SysSetTable> listSetTable = null;
            if (BasicInstance<SetTableService>.Instance.AddRecord(CurrentSession.GetCultureTag(), out listSetTable, ref sbrMsg) == false)
            {
                throw new Exception(ResourceKeys.TableListFailed());
            }

            SysSetDatabase setDatabase = null;
            if (BasicInstance<DatabaseService>.Instance.FetchRecord(CurrentSession.GetCultureTag(), DbSNO, out setDatabase, ref sbrMsg) == false)
            {
                throw new Exception(ResourceKeys.DatabaseNotFound());
            }
            // The names come straight from the database behind setDatabase, so the list reflects
            // the live schema, not the stored definitions.
            List<string> tableList = PhysicalFactory.GetAllTables(setDatabase);
            List<string> OutTables = new List<string>();
            List<string> ExcludeObjs = setDatabase.ExcludeObjs;
            foreach (string table in tableList)
            {
                // Four built-in object names (a SQL Server diagram table, two MySQL system tables
                // and SQLite's sequence table) are always skipped, whatever the exclusion list
                // says.
                if (table == ResourceKeys.OBJ_SQLSERVER_SYSTEMDIAGRAMS() || table == ResourceKeys.OBJ_MYSQL_UPGRADE() || table == ResourceKeys.OBJ_MYSQL_HELP_TOPIC() || table == ResourceKeys.OBJ_SQLITE_SQLITE_SEQUENCE())
                {
                    continue;
                }
                // Names in the database's own exclusion list are skipped by exact match.
                if (ExcludeObjs.Contains(table))
                {
                    continue;
                }
                // The physical name is turned into a class-style key: first camel case, then an
                // upper-case first letter. If ToCamelCase gives orderItem for order_item, the key
                // becomes OrderItem.
                string key = CaseConverter.ToCamelCase(table);
                key = CaseConverter.UpperFirstLetter(key);
                // A table counts as already defined when its derived key matches a definition's
                // Name, or its raw name matches a definition's view name. Only tables matching
                // neither are offered.
                if (SysSetTable.ContainsName(listSetTable, key) == false && SysSetTable.ContainsViewName(listSetTable, table) == false)
                {
                    OutTables.Add(table);
                }
            }

            // Each physical table name serves as both value and text in the picker.
            ViewData[ResourceKeys.PhysicalTables()] = PickListUtil.BuildPickListArray<string>(OutTables, x => x, x => x);
            // The exclusion list itself is passed on so the view can show or edit it.
            ViewData[ResourceKeys.ExcludeObjs()] = ExcludeObjs;
            return View();
        }
        #endregion

        #region ExcelImport

        /// <summary>
        /// Writes an Excel template to the response. The sheet description takes its name and size
        /// from the SysSetColumn sheet keys plus a default reference width. Two columns are
        /// defined, name and alias, with sizes 18 and 32 and reference widths 35.98 and 102.5. The
        /// handler key serves as the sheet name and, with PosterfixXLS appended, as the file name.
        /// The row hash passed is empty.
        /// </summary>
        public void exportTemplate(string edtype)
        {
            ZmActiveRequest request = Request;
            // ExportExcel
            string handler = ResourceKeys.excelhandlerExportExcel();
            // singleSheetFileName
            ZmHash singleSheetFileName = new ZmHash();

            singleSheetFileName.Add(ResourceKeys.ColName(), ResourceKeys.SysSetColumn_sheetname());
            singleSheetFileName.Add(ResourceKeys.ColSize(), ResourceKeys.SysSetColumn_sheetsize());

            singleSheetFileName.Add(ResourceKeys.ReferenceColWidth(), ResourceKeys.ReferenceColWidth_Default_Column());


            // singleSheetColumn
            ZmHashList singleSheetColumn = new ZmHashList();
            //1
            ZmHash columnZmHash1 = new ZmHash();
            columnZmHash1.Add(ResourceKeys.ColName(), ResourceKeys.colmn_Name());
            columnZmHash1.Add(ResourceKeys.ColSize(), 18);
            columnZmHash1.Add(ResourceKeys.ReferenceColWidth(), 35.98);
            singleSheetColumn.Add(columnZmHash1);
            //2
            ZmHash columnZmHash2 = new ZmHash();
            columnZmHash2.Add(ResourceKeys.ColName(), ResourceKeys.colmn_Alias());
            columnZmHash2.Add(ResourceKeys.ColSize(), 32);
            columnZmHash2.Add(ResourceKeys.ReferenceColWidth(), 102.5);
            singleSheetColumn.Add(columnZmHash2);

            // fileName
            string fileName = handler + ResourceKeys.PosterfixXLS();

            // singleSheetRow
            ZmHash singleSheetRow = new ZmHash();

            ExcelUtil.ExportSingleSheetHeadBodyToExcelResponse(singleSheetFileName, singleSheetColumn, handler, singleSheetRow, fileName, request);
        }
        /// <summary>
        /// Fills the given hash in place with the body-title style: size 24, bold, the configured
        /// font and background colours, top and right alignment, and thin borders on all four
        /// sides. The caller must pass the same hash on to AddBodyCellStyle.
        /// </summary>
        private void WriteStyle_BodyTitle(ZmHash FontStyle)
        {
            ExcelUtil.AddCellFontSize(FontStyle, 24);
            ExcelUtil.AddCellFontWeight(FontStyle, true);
            ExcelUtil.AddCellFontColor(FontStyle, ResourceKeys.BodyTitleFontColor());
            ExcelUtil.AddCellForegroundColor(FontStyle, ResourceKeys.BodyTitleBackColor());
            ExcelUtil.AddCellVerticalAlignmentTop(FontStyle);
            ExcelUtil.AddCellHorizontalAlignmentRight(FontStyle);
            ExcelUtil.AddCellBorderRightThin(FontStyle);
            ExcelUtil.AddCellBorderLeftThin(FontStyle);
            ExcelUtil.AddCellBorderTopThin(FontStyle);
            ExcelUtil.AddCellBorderBottomThin(FontStyle);

        }
        /// <summary>
        /// Exports a sheet with the same two columns as the template, but without reference widths
        /// and with explicit styling. The style hash must be filled before AddBodyCellStyle
        /// attaches it to the row hash. Rows 1 and 2 are set to height 100, and the ColName and
        /// ColSize columns to width 100.
        /// </summary>
        public void exportExcel()
        {
            ZmActiveRequest request = Request;

            // singleSheetFileName
            ZmHash singleSheetFileName = new ZmHash();

            singleSheetFileName.Add(ResourceKeys.ColName(), ResourceKeys.SysSetColumn_sheetname());
            singleSheetFileName.Add(ResourceKeys.ColSize(), ResourceKeys.SysSetColumn_sheetsize());


            // singleSheetColumn
            ZmHashList singleSheetColumn = new ZmHashList();
            //1
            ZmHash columnZmHash1 = new ZmHash();
            columnZmHash1.Add(ResourceKeys.ColName(), ResourceKeys.colmn_Name());
            columnZmHash1.Add(ResourceKeys.ColSize(), 18);
            singleSheetColumn.Add(columnZmHash1);
            //2
            ZmHash columnZmHash2 = new ZmHash();
            columnZmHash2.Add(ResourceKeys.ColName(), ResourceKeys.colmn_Alias());
            columnZmHash2.Add(ResourceKeys.ColSize(), 32);
            singleSheetColumn.Add(columnZmHash2);

            // fileName
            string fileName = ResourceKeys.ExportFileName();

            // singleSheetRow

            ZmHash singleSheetRow = new ZmHash();

            ZmHash BodyFontStyle = new ZmHash();
            WriteStyle_BodyTitle(BodyFontStyle);
            ExcelUtil.AddBodyCellStyle(singleSheetRow, BodyFontStyle);
            ExcelUtil.AddRowHeightStyle(singleSheetRow, 1, 100);
            ExcelUtil.AddRowHeightStyle(singleSheetRow, 2, 100);

            ExcelUtil.AddColWidthStyle(singleSheetRow, ResourceKeys.ColName(), 100);
            ExcelUtil.AddColWidthStyle(singleSheetRow, ResourceKeys.ColSize(), 100);

            // Unlike exportTemplate, the sheet and file names come from fixed resource keys, not
            // from the handler key.
            ExcelUtil.ExportSingleSheetHeadBodyToExcelResponse(singleSheetFileName, singleSheetColumn, ResourceKeys.ExportSheetName(), singleSheetRow, fileName, request);
        }

        /// <summary>
        /// Shows the import dialog. edtype and id are only echoed back for the upload form.
        /// </summary>
        public IDesignActionResult ExcelImport(string edtype, string id)
        {
            ViewData[ResourceKeys.edtype()] = edtype;
            ViewData[ResourceKeys.id()] = id;
            return View();
        }
        /// <summary>
        /// Parses the uploaded Excel file from the request. Only when exceltype equals the
        /// restoreconfigdata key is the parsed message handed to ImportTablesFromMessage. Any other
        /// type, including the default, returns the parse result untouched. Returning ret as a
        /// ZmHash needs ZmReturnMsg to be convertible to ZmHash.
        /// </summary>
        public ZmHash importExcel(string id = "", string edtype = "", string stype = "", string exceltype = "excelData")
        {
            ZmReturnMsg ret = ExcelUtil.ImportFromExcelRequest(Request);
            if (exceltype == ResourceKeys.restoreconfigdata())
            {
                ExcelImportExportUtil.ImportTablesFromMessage(ret, ResourceKeys.restoreconfigdata());
            }
            return ret;
        }
        #endregion

        #region Column
        public IDesignActionResult Column(string pid)
        {
            StringBuilder sbrMsg = new StringBuilder();
            List<SysSetColumn> list = null;
            // The column query is expressed as an example entity whose only set field is TableSNO,
            // so the columns of table pid are returned.
            if (BasicInstance<ColumnService>.Instance.FetchRecord(CurrentSession.GetCultureTag(), new SysSetColumn { TableSNO = pid }, out list, ref sbrMsg))
            {
                ViewData[ResourceKeys.DataList()] = list;
            }
            else
            {
                ViewData[ResourceKeys.ERROR()] = sbrMsg.ToString();
            }
            ViewData[ResourceKeys.TableSNO()] = pid;
            return View();
        }
        /// <summary>
        /// Prepares the multi-column editor. All posted values are echoed to ViewData first. The
        /// page then follows one of three paths on type: InitAllField starts from the setting
        /// columns; the edit type works on the existing table pid; any other type works from the
        /// form fid. Within those paths, stype picks between merging columns from another table
        /// (ResetAllField), copying a form's source table (SaveAsAddField) and plain defaults.
        /// listSrouce collects existing or source columns and ends up as the source-column picker,
        /// so it stays empty on paths that fill neither.
        /// </summary>
        public IDesignActionResult ColumnMutiEdit(string type, string stype, string pid, string fid, string sid, string AppNO, string Category, string DbSNO, string FormAppNO, string FormCategory, string MasterNO, string Name, string Alias, string AddMenuType, string AddMenuParent, string PackageNo, int popupID = 0)
        {
            ViewData[ResourceKeys.Type()] = type;
            ViewData[ResourceKeys.stype()] = stype;
            ViewData[ResourceKeys.fid()] = fid;
            ViewData[ResourceKeys.sourceid()] = sid;
            ViewData[ResourceKeys.AppNOParam()] = AppNO;
            ViewData[ResourceKeys.CategoryParam()] = Category;
            ViewData[ResourceKeys.DbSNO()] = DbSNO;
            ViewData[ResourceKeys.FormAppNO()] = FormAppNO;
            ViewData[ResourceKeys.FormCategory()] = FormCategory;
            ViewData[ResourceKeys.MasterNO()] = MasterNO;
            ViewData[ResourceKeys.Name()] = Name;
            ViewData[ResourceKeys.AddMenuType()] = AddMenuType;
            ViewData[ResourceKeys.AddMenuParent()] = AddMenuParent;
            ViewData[ResourceKeys.PackageNo()] = PackageNo;
            ViewData[ResourceKeys.Alias()] = Alias;
            // These are defaults; AddSettingAppKeyField replaces both when it finds a setting for
            // the app.
            ViewData[ResourceKeys.appKeyCol()] = ResourceKeys.AL_All();
            ViewData[ResourceKeys.appKeyValue()] = ResourceKeys.All();
            ViewData[ResourceKeys.popupID()] = popupID;
            StringBuilder sbrMsg = new StringBuilder();

            List<SysSetColumn> list = null;
            List<SysSetColumn> listSrouce = new List<SysSetColumn>();
            //table pickList
            List<SysSetTable> listTable = null;
            SysSetTable setTable = null;
            if (BasicInstance<SetTableService>.Instance.AddRecord(CurrentSession.GetCultureTag(), out listTable, ref sbrMsg))
            {
                ViewData[ResourceKeys.AllTable()] = PickListUtil.BuildPickListArray<SysSetTable>(listTable, x => x.SNO, x => x.Alias + ResourceKeys.x2025() + x.Name);

                if (string.IsNullOrEmpty(pid) == false)
                {
                    // setTable is only set when pid is non-empty and the table list loaded, and it
                    // remains null if pid names no table in that list.
                    setTable = SysSetTable.FindBySno(listTable, pid);
                }
            }
            List<SysPickList> listPickList = null;
            if (BasicInstance<PickListService>.Instance.AddRecord(CurrentSession.GetCultureTag(), out listPickList, ref sbrMsg))
            {
                ViewData[ResourceKeys.AllPickList()] = PickListUtil.BuildPickListArray<SysPickList>(listPickList, x => x.SNO, x => x.Alias + ResourceKeys.x2025() + x.Name);
            }
            // The global primary-key type is exposed both as its enum name and as a descriptive
            // text.
            PrimaryKeyType pkt = AppEnvironment.CurGlobal.PrimaryKeytype;
            ViewData[ResourceKeys.PrimaryKeyType_Value()] = pkt.ToString();
            ViewData[ResourceKeys.PrimaryKeyType_Text()] = ResourceKeys.PrimaryKeyTypeDesc();

            if (type == ResourceKeys.InitAllField())
            {
                list = GetPropertiesList(ref sbrMsg);
                ViewData[ResourceKeys.DataList()] = list;
            }
            else if (type == ResourceKeys.edit())
            {
                // The edit path needs setTable, so pid must name an existing table. The posted
                // AppNO is replaced by the table's SourceCode, which later drives the app key
                // column and setDefaultAndAiValue.
                AppNO = setTable.SourceCode;
                if (stype == ResourceKeys.ResetAllField())
                {
                    // The last argument, false, means merged columns keep their copied settings
                    // instead of being reset to editor defaults.
                    bool boolReset = ResetAllClumnByTable(CurrentSession.GetCultureTag(), pid, sid, false, out list, ref listSrouce, ref sbrMsg);
                    if (boolReset)
                    {
                        ViewData[ResourceKeys.DataList()] = list;
                    }
                    else
                    {
                        ViewData[ResourceKeys.ERROR()] = sbrMsg.ToString();
                    }
                }
                else if (BasicInstance<ColumnService>.Instance.FetchRecord(CurrentSession.GetCultureTag(), new SysSetColumn { TableSNO = pid }, out list, ref sbrMsg))
                {
                    // A table with no columns yet starts from the setting columns plus the default
                    // app key column, so the editor is never empty in edit mode.
                    if (list == null || list.Count == 0)
                    {
                        //一个都没有字段，默认添加主键列AppKey
                        list = GetPropertiesList(ref sbrMsg);
                        //添加默认的字段 
                        AddSettingAppKeyField(CurrentSession.GetCultureTag(), list, AppNO, DbSNO, sbrMsg);
                    }
                    ViewData[ResourceKeys.DataList()] = list;
                }
                else
                {
                    ViewData[ResourceKeys.ERROR()] = sbrMsg.ToString();
                }
                setDefaultAndAiValue(CurrentSession.GetCultureTag(), AppNO, sbrMsg);
            }
            else
            {
                if (stype == ResourceKeys.ResetAllField() || stype == ResourceKeys.SaveAsAddField())
                {
                    SysSetForm setForm = null;
                    if (BasicInstance<SetFormService>.Instance.FetchRecord(CurrentSession.GetCultureTag(), fid, out setForm, ref sbrMsg) == false)
                    {
                        ViewData[ResourceKeys.ERROR()] = sbrMsg.ToString();
                        // Returning early here skips the source-column picker, TableSNO and
                        // AiInfoViewData, so the view gets only the echoed values and the error.
                        return View();
                    }
                    // From here on FormAppNO is the form's own AppNO, not the posted value, and it
                    // is used by setDefaultAndAiValue below.
                    FormAppNO = setForm.AppNO;
                    if (stype == ResourceKeys.ResetAllField())
                    {
                        // true asks the merge to reset each added column's editor kind,
                        // visibility, disabled state, operator, format and default yes/no.
                        bool boolReset = ResetAllClumnByTable(CurrentSession.GetCultureTag(), pid, sid, true, out list, ref listSrouce, ref sbrMsg);
                        if (boolReset)
                        {
                            ViewData[ResourceKeys.DataList()] = list;
                        }
                        else
                        {
                            ViewData[ResourceKeys.ERROR()] = sbrMsg.ToString();
                        }
                    }
                    else if (stype == ResourceKeys.SaveAsAddField())
                    {
                        // Save-as starts with no columns of its own. The form's SearchFilter is
                        // used as a table SNO, and that table's columns only feed the source
                        // picker.
                        ViewData[ResourceKeys.DataList()] = new List<SysSetColumn>();
                        List<SysSetColumn> listColumnSource = null;
                        if (BasicInstance<ColumnService>.Instance.FetchRecord(CurrentSession.GetCultureTag(), new SysSetColumn { TableSNO = setForm.SearchFilter }, out listColumnSource, ref sbrMsg) == false)
                        {
                            ViewData[ResourceKeys.ERROR()] = sbrMsg.ToString();
                            return View();
                        }
                        listSrouce.AddRange(listColumnSource);
                    }
                    
                }
                else
                {
                    // Plain add: the setting columns plus the app key column for FormAppNO.
                    list = GetPropertiesList(ref sbrMsg);
                    //添加默认的字段 
                    AddSettingAppKeyField(CurrentSession.GetCultureTag(), list, FormAppNO, DbSNO, sbrMsg);
                    ViewData[ResourceKeys.DataList()] = list;
                }
                setDefaultAndAiValue(CurrentSession.GetCultureTag(), FormAppNO, sbrMsg);
            }
            ViewData[ResourceKeys.AllSrouceColumn()] = PickListUtil.BuildPickListArray<SysSetColumn>(listSrouce, x => x.Name, x => x.Alias);
            ViewData[ResourceKeys.TableSNO()] = pid;
            AiInfoViewData();
            return View();
        }
        /// <summary>
        /// Sets the AI context text only when appNO is non-empty, the setting loads and its HasUser
        /// flag is true. Because of &amp;&amp; short-circuiting, an empty appNO never reaches the
        /// service.
        /// </summary>
        private void setDefaultAndAiValue(string cultureTag, string appNO, StringBuilder sbrMsg)
        {
            SysSetting setting = null;
            if (string.IsNullOrEmpty(appNO) == false && BasicInstance<SysSettingService>.Instance.FetchRecord(cultureTag, appNO, out setting, ref sbrMsg))
            {
                if (setting.HasUser == true)
                {
                    ViewData[ResourceKeys.SysSetTable_ColumnList_aiContext()] = setting.GetNotice();
                }
            }
        }

        /// <summary>
        /// 重新生成添加的时候，重新生成向导的默认字段
        /// </summary>
        private bool ResetAllClumnByTable(string cultureTag, string tableSno, string sourceSNO, bool isCheckKeyType, out List<SysSetColumn> list, ref List<SysSetColumn> listSource, ref StringBuilder sbrMsg)
        {
            // tableSno is the target table and sourceSNO the table whose columns are copied. The
            // target's current columns are added to listSource for the picker. For each source
            // column: while the target already has columns, key columns (KeyType above zero) are
            // skipped; Collection properties and names the target already has are skipped too.
            // Every remaining column is turned into a new row of the target. Example: target {Id,
            // Name}, source {Id with KeyType 1, Name, Price, Lines as a Collection} gives only
            // Price.
            List<SysSetColumn> sourceList = null;
            if (BasicInstance<ColumnService>.Instance.FetchRecord(cultureTag, new SysSetColumn { TableSNO = tableSno }, out sourceList, ref sbrMsg) == false)
            {
                list = null;
                return false;
            }
            listSource.AddRange(sourceList);

            List<SysSetColumn> addColumnList = null;
            if (BasicInstance<ColumnService>.Instance.FetchRecord(cultureTag, new SysSetColumn { TableSNO = sourceSNO }, out addColumnList, ref sbrMsg) == false)
            {
                list = null;
                return false;
            }
            if (sourceList == null || addColumnList == null)
            {
                sbrMsg.Append(ResourceKeys.ColumnListNull());
            }
            list = new List<SysSetColumn>();
            foreach (SysSetColumn column in addColumnList)
            {
                if (sourceList.Count > 0)
                {
                    if (column.KeyType > 0)
                    {
                        continue;
                    }
                }


                if (column.PropType != EntityPropType.Collection && SysSetColumn.FindColumnByName(sourceList, column.Name) == null)
                {
                    // The fetched column objects are modified in place: SNO.NEW marks them as new
                    // rows, and TableSNO moves them to the target table.
                    column.SNO = SNO.NEW;
                    column.TableSNO = tableSno;
                    column.SupportNullCode = 1;
                    if (isCheckKeyType)
                    {
                        // The editor kind is derived from the column's property, key and data
                        // types. It must be set first, because the default yes/no below is
                        // computed from this extra text.
                        column.SetExtraText(SysSetColumn.GetEditorKindName(column.PropType, column.KeyType, column.DataType));
                        column.SetFieldShowType(FieldShowType.yes);
                        column.SetFieldDisabledType(FieldDisabledType.no);
                        column.SetFieldOperatorType(FieldOperatorType.none);
                        column.SetFieldFormat(ResourceKeys.All());
                        column.SetDefaultYesNo(ModelHelper.GetDefaultYesNo(column.GetExtraText()));
                    }


                    list.Add(column);
                }
            }
            return true;
        }



        /// <summary>
        /// list加入默认主键和名称字段
        /// </summary>
        public SysSetting AddSettingAppKeyField(string cultureTag, List<SysSetColumn> list, string appNO, string dbSNO, StringBuilder sbrMsg)
        {
            // EnsureAppKeyColumn works on list and may return a setting. Only when it does are the
            // app key label and value in ViewData replaced; otherwise the defaults set earlier
            // stay and null is returned.
            SysSetting setting = PageBuilder.EnsureAppKeyColumn(cultureTag, list, appNO, dbSNO, sbrMsg);
            if (setting != null)
            {
                ViewData[ResourceKeys.appKeyCol()] = ResourceKeys.AppName();//主键列 左侧显示的文字
                ViewData[ResourceKeys.appKeyValue()] = setting.AppKey;//APP键的值
                return setting;
            }
            return null;
        }
        private List<SysSetColumn> GetPropertiesList(ref StringBuilder sbrMsg)
        {
            // Thin wrapper that supplies the current session's culture tag.
            return PageBuilder.LoadSettingColumns(CurrentSession.GetCultureTag(), ref sbrMsg);
        }
        /// <summary>
        /// Prepares the single-column editor: table, pick-list and business-type pickers, then the
        /// entity type and column data of the owning table.
        /// </summary>
        public IDesignActionResult ColumnEdit(string edtype, string id, string pid, int popupID = 0)
        {
            ViewData[ResourceKeys.edtype()] = edtype;
            ViewData[ResourceKeys.id()] = id;
            ViewData[ResourceKeys.TableSNO()] = pid;
            ViewData[ResourceKeys.popupID()] = popupID;
            StringBuilder sbrMsg = new StringBuilder();

            //table pickList
            List<SysSetTable> listTable = null;
            if (BasicInstance<SetTableService>.Instance.AddRecord(CurrentSession.GetCultureTag(), out listTable, ref sbrMsg))
            {
                ViewData[ResourceKeys.AllTable()] = PickListUtil.BuildPickListArray<SysSetTable>(listTable, x => x.SNO, x => x.Alias + ResourceKeys.x2025() + x.Name);
            }

            List<SysPickList> listPickList = null;
            if (BasicInstance<PickListService>.Instance.AddRecord(CurrentSession.GetCultureTag(), out listPickList, ref sbrMsg))
            {
                ViewData[ResourceKeys.AllPickList()] = PickListUtil.BuildPickListArray<SysPickList>(listPickList, x => x.SNO, x => x.Alias + ResourceKeys.x2025() + x.Name);
            }

            // The business-type picker holds exactly one row, the All key with the AllType text;
            // no business types are loaded here.
            List<SysSetBusinessType> listBusinessType = new List<SysSetBusinessType>();
            listBusinessType.Add(new SysSetBusinessType { SNO = ResourceKeys.All(), BusinessName = ResourceKeys.AllType() });
            ViewData[ResourceKeys.AllBusinessType()] = PickListUtil.BuildPickListArray<SysSetBusinessType>(listBusinessType, x => x.SNO, x => x.BusinessName);


            EntityTableType entityType;
            SysSetTable tableSource;

            // When a column is edited from the column list without its table, pid is recovered
            // from the stored column's TableSNO before the table lookup.
            if (ResourceKeys.SysSetColumn() == edtype && string.IsNullOrEmpty(pid))
            {
                SysSetColumn setSourceColumn = null;
                // The cast makes the call bind to BasicCoreBase's FetchRecord, whose out parameter
                // is a single SysSetColumn, not the list form used in Column.
                if (((BasicCoreBase<SysSetColumn, ColumnService, ColumnDAL>)BasicInstance<ColumnService>.Instance).FetchRecord(CurrentSession.GetCultureTag(), new SysSetColumn { SNO = id }, out setSourceColumn, ref sbrMsg))
                {
                    pid = setSourceColumn.TableSNO;
                }
            }

            // If the table lookup fails, the page still renders, with entity type Table and no
            // formula or column data.
            entityType = EntityTableType.Table;
            tableSource = null;
            if (BasicInstance<SetTableService>.Instance.FetchRecord(CurrentSession.GetCultureTag(), new SysSetTable { SNO = pid }, out tableSource, ref sbrMsg))
            {
                entityType = tableSource.EntityType;

                string[,] formulaPickList = PickListUtil.BuildPickListArray<SysSetColumn>(tableSource.ColumnList, x => x.SNO, x => x.Alias + ResourceKeys.x2025() + x.Name);
                // A leading row (All key, FormulaNone text) is put before the columns so that no
                // formula column can be chosen.
                formulaPickList = PickListUtil.PrependPickRow(formulaPickList, ResourceKeys.All(), ResourceKeys.FormulaNone());

                ViewData[ResourceKeys.FormulaPickList()] = formulaPickList;

                // Each column becomes a hash with its SNO, combined label, name, alias and the
                // names of its data and property types, serialised as JSON for scripts in the
                // view.
                ZmHashList zhl = new ZmHashList();
                foreach (SysSetColumn column in tableSource.ColumnList)
                {
                    ZmHash zh = new ZmHash();

                    zh.Add(ResourceKeys.sSnoName(), column.SNO);
                    zh.Add(ResourceKeys.sColName2(), column.Alias + ResourceKeys.x2025() + column.Name);
                    zh.Add(ResourceKeys.ColName(), column.Name);
                    zh.Add(ResourceKeys.ColAlias(), column.Alias);
                    zh.Add(ResourceKeys.sDataType(), column.DataType.ToString());
                    zh.Add(ResourceKeys.sPropType(), column.PropType.ToString());
                    zhl.Add(zh);


                }

                ViewData[ResourceKeys.ColumnList()] = JsonHelper.HashListToJson(zhl);
                
            }

            ViewData[ResourceKeys.ColumnType()] = entityType;
            return View();
        }
        /// <summary>
        /// Code-edit page for a table. PackageFunCommonConfig prepares the shared ViewData, and
        /// edtype and id are echoed.
        /// </summary>
        public IDesignActionResult SetTableCodeEdit(string edtype, string id)
        {
            ViewData[ResourceKeys.edtype()] = edtype;
            ViewData[ResourceKeys.id()] = id;
            StringBuilder sbrMsg = new StringBuilder();
            PackageFunCommonConfig(CurrentSession.GetCultureTag(), sbrMsg);
            return View();
        }
        /// <summary>
        /// Only echoes edtype, idname and dbsno for the data-management view.
        /// </summary>
        public IDesignActionResult DbManageData(string edtype, string idname, string dbsno)
        {
            ViewData[ResourceKeys.edtype()] = edtype;
            ViewData[ResourceKeys.Idname()] = idname;
            ViewData[ResourceKeys.dbsno()] = dbsno;
            return View();
        }
        /// <summary>
        /// Lists all tables and views of the chosen database in one list, via the provider
        /// FrameRegister returns for it. IsEnabled is true for tables and false for views, which is
        /// the only way the view can tell them apart. When the database record is not found, the
        /// getSysSetDatabase message is appended and shown as the error.
        /// </summary>
        public IDesignActionResult DbManage(string dbsno)
        {
            ViewData[ResourceKeys.dbsno()] = dbsno;
            StringBuilder sbrMsg = new StringBuilder();
            SysSetDatabase setDatabase = null;
            if (BasicInstance<DatabaseService>.Instance.FetchRecord(CurrentSession.GetCultureTag(), new SysSetDatabase { SNO = dbsno }, out setDatabase, ref sbrMsg))
            {
                BaseProvider bp = FrameRegister.GetDatabaseProvider(setDatabase);

                ZmStringList szTable = bp.GetAllTables();
                ZmStringList szViews = bp.GetAllViews();
                List<RemarkModelBase> dbManageAllList = new List<RemarkModelBase>();
                // to class table
                foreach (string table in szTable)
                {
                    dbManageAllList.Add(new RemarkModelBase { Name = table, IsEnabled = true });
                }
                foreach (string view in szViews)
                {
                    dbManageAllList.Add(new RemarkModelBase { Name = view, IsEnabled = false });
                }
                ViewData[ResourceKeys.DataList()] = dbManageAllList;
            }
            else
            {
                sbrMsg.Append(ResourceKeys.getSysSetDatabase());
                ViewData[ResourceKeys.ERROR()] = sbrMsg.ToString();
            }
            return View();
        }

        /// <summary>
        /// Only echoes the table name and database SNO for the table view.
        /// </summary>
        public IDesignActionResult DbManageTable(string tablename, string dbsno)
        {
            ViewData[ResourceKeys.TableNamePara()] = tablename;
            ViewData[ResourceKeys.dbsno()] = dbsno;
            return View();
        }
        /// <summary>
        /// Only echoes the database SNO for the SQL page.
        /// </summary>
        public IDesignActionResult DbManageSql(string dbsno)
        {
            ViewData[ResourceKeys.dbsno()] = dbsno;
            return View();
        }

        /// <summary>
        /// Echoes the dialog parameters. isCreate is stored under the appendMode key, and the view
        /// receives rowIndex, field and stype unchanged.
        /// </summary>
        public IDesignActionResult MutiDbSqlEdit(int rowIndex, int isCreate, int popupID, string field = "", string stype = "")
        {
            ViewData[ResourceKeys.popupID()] = popupID;
            ViewData[ResourceKeys.appendMode()] = isCreate;
            ViewData[ResourceKeys.RowIndex()] = rowIndex;
            ViewData[ResourceKeys.field()] = field;
            ViewData[ResourceKeys.stype()] = stype;
            return View();
        }
        #endregion
    }
}
