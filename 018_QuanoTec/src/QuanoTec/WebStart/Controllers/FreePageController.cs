/*
 * Serves the configuration-time design pages for free pages: the page list of one free controller,
 * the page editor, a control picker popup and the conversion of a form into a free page. Actions
 * take the culture id from the session and call singleton services through
 * BasicInstance<T>.Instance, sharing one StringBuilder for error text. They pass everything to the
 * view through ViewData. The edit and conversion actions first resolve a controller number (pid)
 * to its app number, then load masters, categories, menu data and databases, with masters and
 * menus scoped by that app number. GetOperate builds the static HTML for one row's operation
 * links.
 */
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
using QuanoTec.Sys.Service;
using QuanoTec.Util;
using QuanoTec.WebApp.PortalBase;
using System;
using System.Collections.Generic;
using System.Text;
using Services;
using com.jalvanix.ixritec.appcom.common.util;

namespace QuanoTec.WebStart.Controllers
{
    /// <summary>
    /// Uses the same ConfigTime route template as FreeControllerController.
    /// </summary>
    [DesignRoute("ConfigTime/[action].aspx")]
    public class FreePageController : SystemSettingPage
    {
        /// <summary>
        /// The first three lines are emitted for every page. System pages stop there, while other
        /// pages get three more link groups, with captions localized through Lang.GetString for
        /// CultureTag.
        /// </summary>
        public static string GetOperate(string CultureTag, SysFreePage table)
        {
            var sb = new StringBuilder();
            sb.AppendLine(@"<a class='help_img icon-dzsj' ></a>");
            sb.AppendLine(Lang.GetString(CultureTag, Names.bjxq));
            sb.AppendLine(@"<a class='help_img icon-copy'></a>");
            if (!table.IsSystem)
            {
                sb.AppendLine(@"<a class='help_img icon-pltz'>");
                sb.AppendLine(Lang.GetString(CultureTag, Names.plqry));
                sb.AppendLine(@"<a class='help_img icon-copy'></a>");
                sb.AppendLine(@"<a class='help_img icon-delete'>");
                sb.AppendLine(Lang.GetString(CultureTag, Names.qysjq));
                sb.AppendLine(@"<a class='help_img icon-copy'></a>");
                sb.AppendLine(@"<a class='help_img icon-ybj'>");
                sb.AppendLine(Lang.GetString(CultureTag, Names.yifuzhiqyq));
                sb.AppendLine(@"<a class='help_img icon-copy'></a>");
            }
            return sb.ToString();
        }
        /// <summary>
        /// Lists the pages of the free controller given by pid. A non-empty pid sets isFromFun even
        /// if the controller lookup then fails; in that case dftCtl is null and no title is set.
        /// </summary>
        public IDesignActionResult FreePage(string pid)
        {
            //功能编号
            ViewData[View_Names.pid] = pid;
            var kym_pid = pid;
            var isFromFun = false;
            ViewData[View_Names.kym_pid] = kym_pid;
            SysFreeController funCtrl = null;
            var msg = new StringBuilder();
            if (!String.IsNullOrEmpty(kym_pid))
            {
                isFromFun = true;
                SysFreeController _funCtrl = null;
                var findFunCtrl = new SysFreeController() { SNO = kym_pid };
                if (BasicInstance<FreeControllerCore>.Instance.FetchRecord(this.CurrentSession.GetCultureId(), findFunCtrl, out _funCtrl, ref msg))
                {
                    funCtrl = _funCtrl;
                    var strTitle = funCtrl.Alias + Names.yfzpageld + funCtrl.Name + Names.moban;
                    // Overwrites SettingData with the controller's app number, so the rest of this
                    // request works with that app. The same value is exposed to the view as kym.
                    this.SettingData = funCtrl.AppNO;
                    //标题
                    ViewData[View_Names.strTitle] = strTitle;
                    ViewData[View_Names.kym] = this.SettingData;
                }
            }
            ViewData[View_Names.isFromFun] = isFromFun;
            ViewData[View_Names.dftCtl] = funCtrl;

            ViewData[View_Names.isNewUX] = "";

            List<SysFreePage> sysCols = null;
            // Pages are fetched by pid even when pid is empty. On failure the message may also
            // hold text from the controller lookup, because msg is shared.
            if (BasicInstance<FreePageService>.Instance.FetchByName(this.CurrentSession.GetCultureId(), kym_pid, out sysCols, ref msg))
            {
                ViewData[View_Names.gridItems] = sysCols;
            }
            else
            {
                ViewData[View_Names.message] = msg.ToString();
            }
            return View();
        }

        /// <summary>
        /// Prepares the page editor. popupID defaults to 0 when the caller omits it.
        /// </summary>
        public IDesignActionResult FreePageEdit(string edtype, string id, string pid, int popupID = 0)
        {
            ViewData[View_Names.edType] = edtype;
            ViewData[View_Names.id] = id;
            ViewData[View_Names.popupID] = popupID;

            var msg = new StringBuilder();
            PackageCommon(this.CurrentSession.GetCultureId(), msg);

            var isSystem = false;
            //功能编号
            if (String.IsNullOrEmpty(pid))
            {
                // When pid is empty, the page record is looked up by id and its RouteKey is used
                // as pid. If that lookup fails, pid stays empty.
                SysFreePage page;
                var _p = new SysFreePage() { SNO = id };
                if (BasicInstance<FreePageService>.Instance.FetchRecord(this.CurrentSession.GetCultureId(), _p, out page, ref msg))
                {
                    pid = page.RouteKey;
                }
            }
            ViewData[View_Names.pid] = pid;

            SysFreeController funCtrl = null;
            var queryFun = new SysFreeController() { SNO = pid };
            var lastAppNo = "";
            // A found controller supplies the app number and the system flag. Otherwise lastAppNo
            // stays empty and isSystem stays false, and the master and menu data below are built
            // for an empty app number.
            if (BasicInstance<FreeControllerCore>.Instance.FetchRecord(this.CurrentSession.GetCultureId(), queryFun, out funCtrl, ref msg))
            {
                lastAppNo = funCtrl.AppNO;
                isSystem = funCtrl.IsSystem;
            }
            ViewData[View_Names.appno] = lastAppNo;
            ViewData[View_Names.isSystem] = isSystem;

            List<SysMaster> masters = null;
            if (BasicInstance<SysMasterService>.Instance.AddRecord(this.CurrentSession.GetCultureId(), out masters, ref msg))
            {
                ViewData[View_Names.getMaster] = GetMasterDataValueStringByAppSNO(lastAppNo, masters);
            }
            List<SysCategory> sysCategory = null;
            if (BasicInstance<SysCategoryService>.Instance.AddRecord(this.CurrentSession.GetCultureId(), out sysCategory, ref msg))
            {
                ViewData[View_Names.Category] = BuildCategoryArray(sysCategory);
            }
            // The menu tree is loaded once and reused for both the submenu data and the main menu
            // list, each filtered by lastAppNo.
            var menus = BasicInstance<MenuService>.Instance.GetMenuTree(this.CurrentSession, "", ref msg);
            ViewData[View_Names.parentMenu_subData] = GetMenuSubDataValueStringByAppSNO(lastAppNo, menus);
            //获取主菜单
            ViewData[View_Names.getMenu] = GetMenuDataValueStringByAppSNO(lastAppNo, menus);

            List<SysSetDatabase> sysSetDatabase = null;
            if (BasicInstance<DatabaseService>.Instance.LoadAllOrdered(this.CurrentSession.GetCultureId(), out sysSetDatabase, ref msg))
            {
                ViewData[View_Names.Database] = PickListUtil.BuildPickListArray(sysSetDatabase, c => c.SNO, c => c.Name);
            }

            // Adds the shared function configuration entries. It receives msg, but its outcome is
            // not checked here.
            PackageFunCommonConfig(this.CurrentSession.GetCultureId(), msg);

            return View();
        }
        /// <summary>
        /// Uses the same framing as FreeControllerController.BuildCategoryArray, but each label
        /// carries only Alias. Example: one category with SNO C1 and Alias Sales gives salkh, then
        /// C1 wrapped in yhh, then slakh, then Sales wrapped in yhh, then reakh.
        /// </summary>
        private string BuildCategoryArray(List<SysCategory> enumList)
        {
            var bindvalues = new List<string>();
            var names = new List<string>();
            if (enumList != null)
            {
                foreach (var item in enumList)
                {
                    bindvalues.Add(Names.yhh + item.SNO + Names.yhh);
                    names.Add(Names.yhh + item.Alias + Names.yhh);
                }
            }
            return Names.salkh + string.Join(Names.dh, bindvalues) + Names.slakh + string.Join(Names.dh, names) + Names.reakh;
        }

        #region popup
        /// <summary>
        /// Popup that forwards the view code type, level, app number and popupID to the view.
        /// </summary>
        public IDesignActionResult AllControlsSelect(int viewCodeType, int level, string appNo, int popupID)
        {
            ViewData[View_Names.popupID] = popupID;
            ViewData[View_Names.viewCodeLevel] = level;
            ViewData[View_Names.viewCodeType] = viewCodeType;
            ViewData[View_Names.queryAppNo] = appNo;
            return View();
        }
        #endregion
        #region 功能扩展

        /// <summary>
        /// Prepares the conversion of form fid into a free page. When create is 0, the controller
        /// pid is looked up and its name, alias, category and app number replace the passed-in
        /// values. Any other create value skips the lookup, because the &amp;&amp; short-circuits,
        /// and cname, calias, categoryno and appno are used as given.
        /// </summary>
        public IDesignActionResult FormToFree(string edtype, string fid, int create, string pid, string cname, string calias, string appno, string categoryno)
        {
            ViewData[View_Names.edType] = edtype;
            ViewData[View_Names.fid] = fid;
            ViewData[View_Names.create] = create;

            var msg = new StringBuilder();
            PackageCommon(this.CurrentSession.GetCultureId(), msg);

            var isSystem = false;
            ViewData[View_Names.pid] = pid;
            SysFreeController funCtrl = null;
            var queryFun = new SysFreeController() { SNO = pid };
            var lastAppNo = appno;
            if (create == 0 && BasicInstance<FreeControllerCore>.Instance.FetchRecord(this.CurrentSession.GetCultureId(), queryFun, out funCtrl, ref msg))
            {
                lastAppNo = funCtrl.AppNO;
                isSystem = funCtrl.IsSystem;
                cname = funCtrl.Name;
                calias = funCtrl.Alias;
                categoryno = funCtrl.Category;
            }
            //提取单据概要信息
            var form = new SysSetForm();
            // If the form cannot be fetched, the action aborts with Texts.fidError.
            if (!BasicInstance<SetFormService>.Instance.FetchRecord(this.CurrentSession.GetCultureId(), new SysSetForm() { SNO = fid }, out form, ref msg))
            {
                throw new Exception(Texts.fidError);
            }
            ViewData[View_Names.formEntity] = form;
            // entityName comes from form.Name through LowerFirstLetter. defFunName appends Texts.x
            // to entityName, and defPageCName appends Texts.xy to the form's Alias.
            string enName = Utilities.CaseConverter.LowerFirstLetter(form.Name);
            ViewData[View_Names.entityName] = enName;
            ViewData[View_Names.chsName] = form.Alias;
            ViewData[View_Names.defFunName] = enName + Texts.x;
            ViewData[View_Names.defPageCName] = form.Alias + Texts.xy;
            ViewData[View_Names.packageNo] = form.PackageNo;
            //获取数据表信息
            SysSetTable sysSetTable = null;
            // The form's SearchFilter is used as the table SNO. If that table cannot be fetched,
            // the exception text appends everything accumulated in msg, including messages from
            // earlier calls.
            if (!BasicInstance<SetTableService>.Instance.FetchRecord(this.CurrentSession.GetCultureId(), new SysSetTable() { SNO = form.SearchFilter }, out sysSetTable, ref msg))
            {
                throw new Exception(Texts.yjsjbyjbxxpzcwWW + msg.ToString());
            }
            ViewData[View_Names.sysSetTable] = sysSetTable;
            //转换成Hash后输出做为扩展定义的默认值
            var configHash = sysSetTable.ToHashData();
            ViewData[View_Names.allDefaultFields] = JsonHelper.HashToJson(configHash);

            // These are written after the optional controller lookup, so they hold either the
            // controller's values or the arguments as given.
            ViewData[View_Names.cname] = cname;
            ViewData[View_Names.calias] = calias;
            ViewData[View_Names.categoryno] = categoryno;
            ViewData[View_Names.appno] = lastAppNo;
            ViewData[View_Names.isSystem] = isSystem;
            List<SysMaster> masters = null;
            if (BasicInstance<SysMasterService>.Instance.AddRecord(this.CurrentSession.GetCultureId(), out masters, ref msg))
            {
                ViewData[View_Names.getMaster] = GetMasterDataValueStringByAppSNO(lastAppNo, masters);
            }
            List<SysCategory> sysCategory = null;
            if (BasicInstance<SysCategoryService>.Instance.AddRecord(this.CurrentSession.GetCultureId(), out sysCategory, ref msg))
            {
                ViewData[View_Names.Category] = BuildCategoryArray(sysCategory);
            }
            var menus = BasicInstance<MenuService>.Instance.GetMenuTree(this.CurrentSession, "", ref msg);
            ViewData[View_Names.parentMenu_subData] = GetMenuSubDataValueStringByAppSNO(lastAppNo, menus);
            //获取主菜单
            ViewData[View_Names.getMenu] = GetMenuDataValueStringByAppSNO(lastAppNo, menus);

            List<SysSetDatabase> sysSetDatabase = null;
            if (BasicInstance<DatabaseService>.Instance.LoadAllOrdered(this.CurrentSession.GetCultureId(), out sysSetDatabase, ref msg))
            {
                ViewData[View_Names.Database] = PickListUtil.BuildPickListArray(sysSetDatabase, c => c.SNO, c => c.Name);
            }

            return View();
        }

        #endregion
    }
}
