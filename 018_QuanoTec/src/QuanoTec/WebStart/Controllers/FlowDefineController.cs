/*
 * Serves the design-time pages for defining flows and for the popups used while editing them. Each
 * action reads its request arguments and data for the current culture from singleton services,
 * stores the results in ViewData under keys from ResourceKeys, and returns its view;
 * FlowDefineEdit redirects instead when no system settings exist. FlowDesign, CfDesign and
 * FlowDefineEdit build the same pick lists of forms, reports, free pages and tables, while the
 * small popup actions mostly copy their arguments, such as row index, create flag and popup id,
 * into ViewData. Private helpers filter categories by application, serialise them to a string, and
 * build pick lists of databases.
 */
namespace QuanoTec.WebStart.Controllers
{
    using System;
    using System.Text;
    using System.Collections.Generic;


    using System.Linq;
    using System.IO;
    using com.jalvanix.ixritec.appcom.common.util;
    using com.jalvanix.ixritec.appcom.common.framework;
    using QuanoTec.WebApp.PortalBase;
    using QuanoTec.Sys.Service;
    using QuanoTec.Sys.Model;
    using QuanoTec.Sys.Global;
    using QuanoTec.Util;
    using QuanoTec.Flow;
    using QuanoTec.Framework;
    using QuanoTec.Framework.ETL;
    using Services;
    using ResourceKeys = Core2.ResourceKeys;


    /// <summary>
    /// Routes each action to ConfigTime/&lt;action name&gt;.aspx through the [action] token in the
    /// route template.
    /// </summary>
    [DesignRoute("ConfigTime/[action].aspx")]
    public class FlowDefineController : SystemSettingPage
    {
        /// <summary>
        /// Overrides the base page's hook so that it returns true for every action of this
        /// controller.
        /// </summary>
        internal override bool ShouldUseDefaults()
        {
            return true;
        }
        /// <summary>
        /// Builds the flow list page: the flow list is loaded only when at least one system setting
        /// exists, and the view always gets the flag telling whether settings were found.
        /// </summary>
        public IDesignActionResult FlowDefine()
        {
            StringBuilder s_Err = new StringBuilder();
            bool HasConfig = false;
            // One StringBuilder collects error text from every service call in this action; only
            // the flow load below shows it to the view.
            List<SysSetting> dbs = BasicInstance<SysSettingService>.Instance.GetSettingList(CurrentSession.GetCultureId(), ref s_Err);
            if (dbs != null && dbs.Count > 0)
            {
                HasConfig = true;
                List<SysFlowDefine> pLists;
                // A true result means the out list was filled; on false, the text gathered so far,
                // including anything the settings call wrote, goes to the view instead of the
                // list.
                if (BasicInstance<FlowDefineCore>.Instance.AddRecord(CurrentSession.GetCultureId(), out pLists, ref s_Err))
                {
                    ViewData[ResourceKeys.bomx()] = pLists;
                }
                else
                {
                    ViewData[ResourceKeys.bepi()] = s_Err.ToString();
                }
            }
            // Set on every path, so the view can tell "no settings" (false, no list key) apart
            // from a failed or successful flow load.
            ViewData[ResourceKeys.bxhw()] = HasConfig;
            return View();
        }
        /// <summary>
        /// Stores the designer's identifying arguments, and only when ft equals the key from
        /// ResourceKeys.baes() does it load the form, report, free-page and table pick lists;
        /// otherwise those keys get empty arrays.
        /// </summary>
        public IDesignActionResult FlowDesign(string id, string scripttype, string typekey, string subkey, string cuskey, string ft = "cf")
        {
            ViewData[ResourceKeys.ajwg()] = id;
            ViewData[ResourceKeys.bxhx()] = ft;
            ViewData[ResourceKeys.bxhy()] = scripttype;
            ViewData[ResourceKeys.bxhz()] = typekey;
            ViewData[ResourceKeys.bxia()] = subkey;
            ViewData[ResourceKeys.bxib()] = cuskey;
            if (ft == ResourceKeys.baes())
            {
                // Shared across the four loads below; the error text is collected but never
                // written to ViewData in this action.
                StringBuilder s_Err = new StringBuilder();
                List<SysSetForm> pLists;
                if (BasicInstance<SetFormService>.Instance.AddRecord(CurrentSession.GetCultureId(), out pLists, ref s_Err))
                {
                    // Two parallel lists are built from the same forms: one labelled with name and
                    // alias, one carrying each form's SearchFilter, both keyed by SNO so the view
                    // can look up a form's filter by its key.
                    ViewData[ResourceKeys.butr()] = PickListUtil.BuildPickListArray<SysSetForm>(pLists, c => c.SNO, c => c.Name + ResourceKeys.akgy() + c.Alias);
                    ViewData[ResourceKeys.bxic()] = PickListUtil.BuildPickListArray<SysSetForm>(pLists, c => c.SNO, c => c.SearchFilter);
                }
                List<SysReportMain> cPmLists;
                if (BasicInstance<SysReportService>.Instance.AddRecord(CurrentSession.GetCultureId(), out cPmLists, ref s_Err))
                {
                    ViewData[ResourceKeys.buwl()] = PickListUtil.BuildPickListArray<SysReportMain>(cPmLists, c => c.SNO, c => c.Name + ResourceKeys.akgy() + c.Alias);
                }
                List<SysFreePage> pages;
                if (BasicInstance<FreePageService>.Instance.AddRecord(CurrentSession.GetCultureId(), out pages, ref s_Err))
                {
                    // Only free pages whose FreeType is 0 are listed, labelled with app name,
                    // controller path, name and alias joined by the same separator.
                    ViewData[ResourceKeys.buwm()] = PickListUtil.BuildFilterPickListArray<SysFreePage>(pages, c => c.FreeType == 0, c => c.SNO, c => c.AppName + ResourceKeys.akgy() + c.GetControllerPath() + ResourceKeys.akgy() + c.Name + ResourceKeys.akgy() + c.Alias);
                }
                List<SysSetTable> sysTables;
                if (BasicInstance<SetTableService>.Instance.AddRecord(CurrentSession.GetCultureId(), out sysTables, ref s_Err))
                {
                    // Tables are labelled alias first, then name, with a separator different from
                    // the one used for forms and reports.
                    ViewData[ResourceKeys.busi()] = PickListUtil.BuildPickListArray<SysSetTable>(sysTables, c => c.SNO, c => c.Alias + ResourceKeys.ahve() + c.Name);
                }
            }
            else
            {
                // Empty two-dimensional arrays keep all five keys present on this path; on the
                // other path, a load that returns false leaves its key unset.
                ViewData[ResourceKeys.butr()] = new string[, ] { };
                ViewData[ResourceKeys.buwl()] = new string[, ] { };
                ViewData[ResourceKeys.buwm()] = new string[, ] { };
                ViewData[ResourceKeys.bxic()] = new string[, ] { };
                ViewData[ResourceKeys.busi()] = new string[, ] { };
            }
            // Runs after the pick lists are stored, on both paths.
            AddGlobalViewData();
            return View();
        }
        /// <summary>
        /// Same data as FlowDesign, plus three values derived from scripttype by FlowModelRegister:
        /// the script item list as JSON, the C# creator text for that list, and a hash of the items
        /// as JSON.
        /// </summary>
        public IDesignActionResult CfDesign(string id, string scripttype, string typekey, string subkey, string cuskey, string ft = "cf")
        {
            ViewData[ResourceKeys.ajwg()] = id;
            ViewData[ResourceKeys.bxhx()] = ft;
            ViewData[ResourceKeys.bxhy()] = scripttype;
            ViewData[ResourceKeys.bxhz()] = typekey;
            ViewData[ResourceKeys.bxia()] = subkey;
            ViewData[ResourceKeys.bxib()] = cuskey;
            if (ft == ResourceKeys.baes())
            {
                StringBuilder s_Err = new StringBuilder();
                List<SysSetForm> pLists;
                if (BasicInstance<SetFormService>.Instance.AddRecord(CurrentSession.GetCultureId(), out pLists, ref s_Err))
                {
                    ViewData[ResourceKeys.butr()] = PickListUtil.BuildPickListArray<SysSetForm>(pLists, c => c.SNO, c => c.Name + ResourceKeys.akgy() + c.Alias);
                    ViewData[ResourceKeys.bxic()] = PickListUtil.BuildPickListArray<SysSetForm>(pLists, c => c.SNO, c => c.SearchFilter);
                }
                List<SysReportMain> cPmLists;
                if (BasicInstance<SysReportService>.Instance.AddRecord(CurrentSession.GetCultureId(), out cPmLists, ref s_Err))
                {
                    ViewData[ResourceKeys.buwl()] = PickListUtil.BuildPickListArray<SysReportMain>(cPmLists, c => c.SNO, c => c.Name + ResourceKeys.akgy() + c.Alias);
                }
                List<SysFreePage> pages;
                if (BasicInstance<FreePageService>.Instance.AddRecord(CurrentSession.GetCultureId(), out pages, ref s_Err))
                {
                    ViewData[ResourceKeys.buwm()] = PickListUtil.BuildFilterPickListArray<SysFreePage>(pages, c => c.FreeType == 0, c => c.SNO, c => c.AppName + ResourceKeys.akgy() + c.GetControllerPath() + ResourceKeys.akgy() + c.Name + ResourceKeys.akgy() + c.Alias);
                }
                List<SysSetTable> sysTables;
                if (BasicInstance<SetTableService>.Instance.AddRecord(CurrentSession.GetCultureId(), out sysTables, ref s_Err))
                {
                    ViewData[ResourceKeys.busi()] = PickListUtil.BuildPickListArray<SysSetTable>(sysTables, c => c.SNO, c => c.Alias + ResourceKeys.ahve() + c.Name);
                }
            }
            else
            {
                ViewData[ResourceKeys.butr()] = new string[, ] { };
                ViewData[ResourceKeys.buwl()] = new string[, ] { };
                ViewData[ResourceKeys.buwm()] = new string[, ] { };
                ViewData[ResourceKeys.bxic()] = new string[, ] { };
                ViewData[ResourceKeys.busi()] = new string[, ] { };
            }
            AddGlobalViewData();
            // These three keys are filled on both branches of the ft test, because they depend
            // only on scripttype.
            ViewData[ResourceKeys.bxid()] = FlowModelRegister.getSysScriptItemListJson(scripttype);
            ViewData[ResourceKeys.bxie()] = FlowModelRegister.getSysScriptItemListCreatorCsharp(scripttype);
            ViewData[ResourceKeys.bxif()] = FlowModelRegister.getSysScriptItemHashJson(scripttype);
            return View();
        }
        /// <summary>
        /// Walks a directory tree depth first, adding each file name cut at its first dot and
        /// wrapped on both sides by the same ResourceKeys text. Files in a folder come before the
        /// contents of its subfolders; for example "flow.v2.json" adds "flow", and a name starting
        /// with a dot adds an empty middle.
        /// </summary>
        private void LoadFileNames(string path, List<string> fileNames)
        {
            string[] files = Directory.GetFiles(path);
            foreach (string file in files)
            {
                FileInfo fileInfo = new FileInfo(file);
                string fileName = fileInfo.Name.Split('.')[0];
                fileNames.Add(ResourceKeys.aiyr() + fileName + ResourceKeys.aiyr());
            }
            string[] dirs = Directory.GetDirectories(path);
            foreach (string dir in dirs)
            {
                LoadFileNames(dir, fileNames);
            }
        }
        /// <summary>
        /// Builds the flow definition editor, or redirects when there are no system settings, so
        /// everything below needs at least one setting.
        /// </summary>
        public IDesignActionResult FlowDefineEdit(string edtype, string id)
        {
            ViewData[ResourceKeys.brek()] = edtype;
            ViewData[ResourceKeys.ajwg()] = id;
            StringBuilder s_Err = new StringBuilder();
            // Common package data is stored first, using the same error buffer as the later calls.
            base.PackageCommon(CurrentSession.GetCultureId(), s_Err);
            List<SysSetting> dbs = BasicInstance<SysSettingService>.Instance.GetSettingList(CurrentSession.GetCultureId(), ref s_Err);
            if (dbs != null && dbs.Count > 0)
            {
                // The settings list is both a pick list (key SNO, label name plus title) and the
                // filter used for categories and the per-app option lists below.
                ViewData[ResourceKeys.bxig()] = PickListUtil.BuildPickListArray<SysSetting>(dbs, c => c.SNO, c => c.Name + ResourceKeys.akgy() + c.Title);
                List<SysCategory> categorys;
                if (BasicInstance<SysCategoryService>.Instance.AddRecord(CurrentSession.GetCultureId(), out categorys, ref s_Err))
                {
                    List<SysCategory> filterCategorys = new List<SysCategory>();
                    // Keeps only categories whose AppNO matches the SNO of a loaded setting; each
                    // check scans the whole settings list.
                    foreach (SysCategory log in categorys)
                    {
                        if (HaveApp(dbs, log.AppNO))
                        {
                            filterCategorys.Add(log);
                        }
                    }
                    ViewData[ResourceKeys.burp()] = GetCategoryDictionaryStr(filterCategorys);
                    // Defaults for app and category are chosen from the filtered categories only
                    // for the edit type equal to ResourceKeys.bbvb() and only when at least one
                    // category is left.
                    if (edtype == ResourceKeys.bbvb() && filterCategorys.Count > 0)
                    {
                        this.SetDefaultAppAndCategoryNo(filterCategorys, true);
                    }
                }
                // The ContainsKey checks keep any value already stored earlier in this request and
                // supply the fallback only when the key is still missing, so they must run after
                // the default-setting call above.
                if (!ViewData.ContainsKey(ResourceKeys.brsm()))
                {
                    ViewData[ResourceKeys.brsm()] = ResourceKeys.ahpr();
                }
                if (!ViewData.ContainsKey(ResourceKeys.brsn()))
                {
                    ViewData[ResourceKeys.brsn()] = ResourceKeys.ahpr();
                }
                List<SysSetForm> pLists;
                if (BasicInstance<SetFormService>.Instance.AddRecord(CurrentSession.GetCultureId(), out pLists, ref s_Err))
                {
                    ViewData[ResourceKeys.butr()] = PickListUtil.BuildPickListArray<SysSetForm>(pLists, c => c.SNO, c => c.Name + ResourceKeys.akgy() + c.Alias);
                    ViewData[ResourceKeys.bxic()] = PickListUtil.BuildPickListArray<SysSetForm>(pLists, c => c.SNO, c => c.SearchFilter);
                }
                List<SysReportMain> cPmLists;
                if (BasicInstance<SysReportService>.Instance.AddRecord(CurrentSession.GetCultureId(), out cPmLists, ref s_Err))
                {
                    ViewData[ResourceKeys.buwl()] = PickListUtil.BuildPickListArray<SysReportMain>(cPmLists, c => c.SNO, c => c.Name + ResourceKeys.akgy() + c.Alias);
                }
                List<SysFreePage> pages;
                if (BasicInstance<FreePageService>.Instance.AddRecord(CurrentSession.GetCultureId(), out pages, ref s_Err))
                {
                    ViewData[ResourceKeys.buwm()] = PickListUtil.BuildFilterPickListArray<SysFreePage>(pages, c => c.FreeType == 0, c => c.SNO, c => c.AppName + ResourceKeys.akgy() + c.GetControllerPath() + ResourceKeys.akgy() + c.Name + ResourceKeys.akgy() + c.Alias);
                }
                List<SysSetTable> sysTables;
                if (BasicInstance<SetTableService>.Instance.AddRecord(CurrentSession.GetCultureId(), out sysTables, ref s_Err))
                {
                    ViewData[ResourceKeys.busi()] = PickListUtil.BuildPickListArray<SysSetTable>(sysTables, c => c.SNO, c => c.Alias + ResourceKeys.ahve() + c.Name);
                }
                // Builds a map from a prefixed app key to that setting's option list, which
                // reaches the view as one JSON string.
                ZmHash hs = new ZmHash();
                foreach (SysSetting sysSetting in dbs)
                {
                    // The key is the ResourceKeys.aknj() prefix followed by the setting's SNO.
                    string appNo = ResourceKeys.aknj() + sysSetting.SNO;
                    ZmHashList optionList = new ZmHashList();
                    // The setting's origin is used as the ItemName when searching pick-list
                    // constants by category.
                    string fty = sysSetting.GetOrigin();
                    List<SysPickListConst> consts;
                    if (BasicInstance<PickListConstService>.Instance.FindByCategory(CurrentSession.GetCultureId(), new SysPickListConst {
                        ItemName = fty
                    }, out consts, ref s_Err))
                    {
                        // Each constant becomes a two-entry hash holding its Name and its Value.
                        consts.ForEach(pc =>
                        {
                            var opHs = new ZmHash();
                            opHs.Add(ResourceKeys.alls(), pc.Name);
                            opHs.Add(ResourceKeys.aizf(), pc.Value);
                            optionList.Add(opHs);
                        });
                    }
                    // Added even when the search returned false, so every setting gets an entry,
                    // possibly with an empty list.
                    hs.Add(appNo, optionList);
                }
                ViewData[ResourceKeys.bxih()] = JsonHelper.HashToJson(hs);
                return View();
            }
            return Redirect(ResourceKeys.bxii());
        }
        /// <summary>
        /// Linear search that returns true at the first setting whose SNO equals appSno; an empty
        /// list gives false.
        /// </summary>
        private bool HaveApp(List<SysSetting> appList, string appSno)
        {
            foreach (SysSetting sysSetting in appList)
            {
                if (sysSetting.SNO == appSno)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Serialises categories as two parallel sequences joined by the same separator: keys (SNO)
        /// and labels (name and alias joined), each item wrapped on both sides by the same text,
        /// placed between a fixed prefix, middle and suffix. Index i of the keys matches index i of
        /// the labels; a null or empty list gives just prefix, middle and suffix.
        /// </summary>
        private string GetCategoryDictionaryStr(List<SysCategory> categorys)
        {
            List<string> keyList = new List<string>();
            List<string> valueList = new List<string>();
            if (categorys != null)
            {
                foreach (SysCategory category in categorys)
                {
                    keyList.Add(ResourceKeys.aiyr() + category.SNO + ResourceKeys.aiyr());
                    valueList.Add(ResourceKeys.aiyr() + category.Name + ResourceKeys.ajsf() + category.Alias + ResourceKeys.aiyr());
                }
            }
            string val = ResourceKeys.bokw() + string.Join(ResourceKeys.aixa(), keyList) + ResourceKeys.bokx() + string.Join(ResourceKeys.aixa(), valueList) + ResourceKeys.boky();
            return val;
        }
        /// <summary>
        /// The picker popups below copy their arguments into ViewData unchanged; popupID, isCreate
        /// and rowIndex (where present) use the same keys in every one of them.
        /// </summary>
        public IDesignActionResult AllFunctionSelect(int rowIndex, int isCreate, int popupID)
        {
            ViewData[ResourceKeys.brwx()] = popupID;
            ViewData[ResourceKeys.awsx()] = isCreate;
            ViewData[ResourceKeys.buto()] = rowIndex;
            return View();
        }
        public IDesignActionResult MutiSelectData(int rowIndex, int isCreate, int popupID, string dataType)
        {
            ViewData[ResourceKeys.brwx()] = popupID;
            ViewData[ResourceKeys.awsx()] = isCreate;
            ViewData[ResourceKeys.buto()] = rowIndex;
            ViewData[ResourceKeys.bdez()] = dataType;
            return View();
        }
        /// <summary>
        /// The user, department and role pickers take an app SNO instead of a row index.
        /// </summary>
        public IDesignActionResult AllUserSelect(string appSno, int isCreate, int popupID)
        {
            ViewData[ResourceKeys.brwx()] = popupID;
            ViewData[ResourceKeys.awsx()] = isCreate;
            ViewData[ResourceKeys.bxij()] = appSno;
            return View();
        }
        public IDesignActionResult AllDepartmentSelect(string appSno, int isCreate, int popupID)
        {
            ViewData[ResourceKeys.brwx()] = popupID;
            ViewData[ResourceKeys.awsx()] = isCreate;
            ViewData[ResourceKeys.bxij()] = appSno;
            return View();
        }
        public IDesignActionResult AllRoleSelect(string appSno, int isCreate, int popupID)
        {
            ViewData[ResourceKeys.brwx()] = popupID;
            ViewData[ResourceKeys.awsx()] = isCreate;
            ViewData[ResourceKeys.bxij()] = appSno;
            return View();
        }
        public IDesignActionResult NamePackageSelect(int rowIndex, int isCreate, int popupID, string field = "")
        {
            ViewData[ResourceKeys.brwx()] = popupID;
            ViewData[ResourceKeys.awsx()] = isCreate;
            ViewData[ResourceKeys.buto()] = rowIndex;
            ViewData[ResourceKeys.ajdy()] = field;
            return View();
        }
        public IDesignActionResult RawCodeSet(int rowIndex, int isCreate, int popupID, string deviceType, string field = "")
        {
            ViewData[ResourceKeys.brwx()] = popupID;
            ViewData[ResourceKeys.awsx()] = isCreate;
            ViewData[ResourceKeys.bunl()] = deviceType;
            ViewData[ResourceKeys.buto()] = rowIndex;
            ViewData[ResourceKeys.ajdy()] = field;
            return View();
        }
        public IDesignActionResult BillCodeConfigSet(int rowIndex, int isCreate, int popupID, string field = "")
        {
            ViewData[ResourceKeys.brwx()] = popupID;
            ViewData[ResourceKeys.awsx()] = isCreate;
            ViewData[ResourceKeys.buto()] = rowIndex;
            ViewData[ResourceKeys.ajdy()] = field;
            return View();
        }
        /// <summary>
        /// Picks one database for listing tables and views. The loop first checks name against db
        /// and, for the two stype values that allow it, SNO against db, stopping at the first hit;
        /// otherwise it falls back to the last IsMain entry seen, then to
        /// AppEnvironment.MainBusinessDb.
        /// </summary>
        public IDesignActionResult DbConfigSet(int rowIndex, int isCreate, int popupID, string stype, string db)
        {
            ViewData[ResourceKeys.brwx()] = popupID;
            ViewData[ResourceKeys.awsx()] = isCreate;
            ViewData[ResourceKeys.buto()] = rowIndex;
            StringBuilder s_Err = new StringBuilder();
            List<SysSetDatabase> dbs;
            SysSetDatabase db4Select = null;
            SysSetDatabase mainDb = null;
            if (BasicInstance<DatabaseService>.Instance.LoadAllOrdered(CurrentSession.GetCultureId(), out dbs, ref s_Err))
            {
                ViewData[ResourceKeys.buse()] = PickListUtil.BuildPickListArray<SysSetDatabase>(dbs, c => c.SNO, c => c.Name);
                // Order matters: a match breaks out before the IsMain test, so mainDb only
                // reflects entries before the match. Example: entries A (IsMain 1), B, C with db
                // "C" selects C; with db "Z" nothing matches and A is used.
                foreach (SysSetDatabase dbTemp in dbs)
                {
                    if (dbTemp.Name == db)
                    {
                        db4Select = dbTemp;
                        break;
                    }
                    if (stype == ResourceKeys.aqnt() || stype == ResourceKeys.aqnq())
                    {
                        if (dbTemp.SNO == db)
                        {
                            db4Select = dbTemp;
                            break;
                        }
                    }
                    if (dbTemp.IsMain > 0)
                    {
                        mainDb = dbTemp;
                    }
                }
            }
            if (db4Select == null)
            {
                db4Select = mainDb;
                if (db4Select == null)
                {
                    db4Select = AppEnvironment.MainBusinessDb;
                }
            }
            // From here on db4Select is dereferenced without a null check, so one of the three
            // sources must have produced a database.
            ViewData[ResourceKeys.butm()] = db4Select.SNO;
            ViewData[ResourceKeys.aqng()] = stype;
            List<string> tables = PhysicalFactory.GetAllTableAndViews(db4Select);
            ViewData[ResourceKeys.bxik()] = PickListUtil.BuildPickListArray<string>(tables, c => c, c => c);
            // The "none" entry differs by stype: the plain form only for ResourceKeys.aqnt(), the
            // variable form for every other stype, including aqnq.
            if (stype == ResourceKeys.aqnt())
            {
                ViewData[ResourceKeys.bxil()] = PickListUtil.Sys_NoneStr;
            }
            else
            {
                ViewData[ResourceKeys.bxil()] = PickListUtil.Sys_NoneStrVariable;
            }
            // The flag passed on is true for the same two stype values that allow matching db by
            // SNO.
            PackageDbs(s_Err, stype == ResourceKeys.aqnt() || stype == ResourceKeys.aqnq());
            return View();
        }
        /// <summary>
        /// Stores two pick lists keyed by pick-list name and labelled name plus alias: static
        /// lists, and table-type lists. When hasVariable is true, the table-type lists are narrowed
        /// to those whose dynamic type is Table or PyTable; when false, every table-type list is
        /// included.
        /// </summary>
        private void PackageDbs(StringBuilder err, bool hasVariable)
        {
            List<SysPickList> pickingLists;

            // A false result leaves both keys unset; error text goes only into the caller's
            // buffer.
            if (BasicInstance<PickListService>.Instance.AddRecord(CurrentSession.GetCultureId(), out pickingLists, ref err))
            {
                ViewData[ResourceKeys.bxim()] = PickListUtil.BuildFilterPickListArray<SysPickList>(pickingLists, c => c.PickListType == PickListType.Static, c => c.Name, c => c.Name + ResourceKeys.ahpo() + c.Alias);
                ViewData[ResourceKeys.bxin()] = PickListUtil.BuildFilterPickListArray<SysPickList>(pickingLists, c => c.PickListType == PickListType.Table && (!hasVariable || c.GetDynamicType() == PickListDynamicType.Table || c.GetDynamicType() == PickListDynamicType.PyTable), c => c.Name, c => c.Name + ResourceKeys.ahpo() + c.Alias);
            }
        }
        /// <summary>
        /// Passes false, so the table pick list here contains every table-type pick list, whatever
        /// its dynamic type.
        /// </summary>
        public IDesignActionResult DbOutFieldsSet(int rowIndex, int isCreate, int popupID)
        {
            ViewData[ResourceKeys.brwx()] = popupID;
            ViewData[ResourceKeys.awsx()] = isCreate;
            ViewData[ResourceKeys.buto()] = rowIndex;
            StringBuilder s_Err = new StringBuilder();
            PackageDbs(s_Err, false);
            return View();
        }
        public IDesignActionResult HttpRequestSet(int rowIndex, int isCreate, int isConnector, int level, int popupID)
        {
            ViewData[ResourceKeys.brwx()] = popupID;
            ViewData[ResourceKeys.brfz()] = isConnector;
            ViewData[ResourceKeys.akem()] = level;
            ViewData[ResourceKeys.awsx()] = isCreate;
            ViewData[ResourceKeys.buto()] = rowIndex;
            return View();
        }
        public IDesignActionResult StaticDataEdit(int rowIndex, int isCreate, string scriptType, string resultType, int level, int popupID)
        {
            ViewData[ResourceKeys.brwx()] = popupID;
            ViewData[ResourceKeys.bxio()] = scriptType;
            ViewData[ResourceKeys.bulx()] = resultType;
            ViewData[ResourceKeys.akem()] = level;
            ViewData[ResourceKeys.awsx()] = isCreate;
            ViewData[ResourceKeys.buto()] = rowIndex;
            return View();
        }
        public IDesignActionResult FormulaEdit(int rowIndex, int isCreate, string scriptType, string resultType, int level, int popupID)
        {
            ViewData[ResourceKeys.brwx()] = popupID;
            ViewData[ResourceKeys.bxio()] = scriptType;
            ViewData[ResourceKeys.bulx()] = resultType;
            ViewData[ResourceKeys.akem()] = level;
            ViewData[ResourceKeys.awsx()] = isCreate;
            ViewData[ResourceKeys.buto()] = rowIndex;
            return View();
        }
        /// <summary>
        /// Unlike HttpRequestSet and HttpRequestAuth, isConnector arrives here as a string and is
        /// stored in that form.
        /// </summary>
        public IDesignActionResult HttpRequestDebug(int rowIndex, int isCreate, string isConnector, int level, int popupID)
        {
            ViewData[ResourceKeys.brwx()] = popupID;
            ViewData[ResourceKeys.brfz()] = isConnector;
            ViewData[ResourceKeys.akem()] = level;
            ViewData[ResourceKeys.awsx()] = isCreate;
            ViewData[ResourceKeys.buto()] = rowIndex;
            return View();
        }
        public IDesignActionResult HttpRequestAuth(int rowIndex, int isCreate, int isConnector, int level, int popupID)
        {
            ViewData[ResourceKeys.brwx()] = popupID;
            ViewData[ResourceKeys.brfz()] = isConnector;
            ViewData[ResourceKeys.akem()] = level;
            ViewData[ResourceKeys.awsx()] = isCreate;
            ViewData[ResourceKeys.buto()] = rowIndex;
            return View();
        }
        /// <summary>
        /// Stores the table and database pick lists, plus the SNO of the main database when one
        /// exists.
        /// </summary>
        public IDesignActionResult ChangeActionEdit(string name, int refreshOrLevel, int isCreate, int popupID, string convertType)
        {
            ViewData[ResourceKeys.brwx()] = popupID;
            ViewData[ResourceKeys.awsx()] = isCreate;
            ViewData[ResourceKeys.ajsv()] = name;
            ViewData[ResourceKeys.bkcx()] = convertType;
            ViewData[ResourceKeys.bkcw()] = refreshOrLevel;
            StringBuilder s_Err = new StringBuilder();
            List<SysSetTable> sysTables;
            if (BasicInstance<SetTableService>.Instance.AddRecord(CurrentSession.GetCultureId(), out sysTables, ref s_Err))
            {
                ViewData[ResourceKeys.busi()] = PickListUtil.BuildPickListArray<SysSetTable>(sysTables, c => c.SNO, c => c.Alias + ResourceKeys.ahve() + c.Name);
            }
            List<SysSetDatabase> dbs;
            if (BasicInstance<DatabaseService>.Instance.LoadAllOrdered(CurrentSession.GetCultureId(), out dbs, ref s_Err))
            {
                ViewData[ResourceKeys.buse()] = PickListUtil.BuildPickListArray<SysSetDatabase>(dbs, c => c.SNO, c => c.Name);
                // Takes the first database with IsMain greater than 0 and stops there; if none is
                // flagged, the key is left unset.
                foreach (SysSetDatabase dbTemp in dbs)
                {
                    if (dbTemp.IsMain > 0)
                    {
                        ViewData[ResourceKeys.bjwo()] = dbTemp.SNO;
                        break;
                    }
                }
            }
            return View();
        }
    }
}
