/*
 * Base for portal pages built on TopPage: at pre-init it looks up the user session, stores its
 * culture id in ViewData or flags the page for a no-session redirect, and then hands over to the
 * base pre-init. Most other helpers turn service lists (system settings, menus, categories,
 * masters, app packages) into HTML or into JavaScript-style literal text and place the results in
 * ViewData for the views. checkAndBuildWhere validates search filters and turns them into WHERE
 * clause text. CurrentSession, which pre-init fills, is what WriteLog later reads, so logging only
 * happens after pre-init has found a session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using Newtonsoft.Json.Linq;
using com.jalvanix.ixritec.appcom.common.util;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Util;
using QuanoTec.Util.Com;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Sys.Global;
using Core;
using Utilities;
using Logger = QuanoTec.Util.Com.Logger;

namespace QuanoTec.WebApp.PortalBase
{
    public class BasePage: TopPage
    {
        /// <summary>
        /// Per-page counter that starts at 1 and is advanced only through NextSerialNumber.
        /// </summary>
        protected int SerialNumber = 1;

        internal const string ViewportMetaDefault = "<meta name=\"viewport\" content=\"initial-scale=1.0, minimum-scale=1.0, maximum-scale=1.0, user-scalable=no\" />";
        internal const string ViewportMetaDeviceWidth = "<meta name=\"viewport\" content=\"width=device-width, initial-scale=1.0, minimum-scale=1.0, maximum-scale=1.0, user-scalable=no\" />";

        /// <summary>
        /// 是否是会话
        /// </summary>
        protected UserSession CurrentSession;
        
        /// <summary>
        /// 创建适移的Html标签
        /// </summary>
        /// <param name="litMeta"></param>
        protected void CreateMateHtml(ref string litMeta)
        {
            // Only mobile clients get the device-width viewport tag; otherwise the caller's value
            // is left exactly as it was passed in.
            if (IsMobileClient)
            {
                litMeta = ViewportMetaDeviceWidth;
            }
        }

        /// <summary>
        /// SerialNumber++到外部调用
        /// </summary>
        /// <returns></returns>
        internal int NextSerialNumber()
        {
            // Post-increment: it returns the current value and then advances the counter, so the
            // first call returns 1 and the second returns 2.
            return SerialNumber++;
        }

        /// <summary>
        /// 页面PreInit事件
        /// </summary>
        /// <param name="context">事件源</param>
        /// <returns>是否继续后续处理</returns>
        protected virtual bool OnPagePreInit(object context)
        {
            //创建会话
            AuthenticationHelper.TryGetUserSession(base.HttpContext, out CurrentSession, true);
            // The culture id is stored in ViewData only when a session exists; without one the
            // page sets RedirctNoSession instead, and the later handling of that flag is left to
            // the base page.
            if (CurrentSession != null)
            {
                ViewData[Core2.ResourceKeys.CurrentAuthCodeName] = CurrentSession.GetCultureId();
            }
            else
            {
                RedirctNoSession = true;
            }
            // Here the result is always true, so OnPreInit always continues into base.OnPreInit;
            // an override can return false to stop that step.
            return true;
        }

        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="logType">日志类型</param>
        /// <param name="msg">日志信息</param>
        /// <param name="projectId">项目id</param>
        public override void WriteLog(LogType logType, string msg, int projectId)
        {
            // Without a session nothing is logged at all, because the IP and user ids all come
            // from CurrentSession.
            if (this.CurrentSession != null)
            {
                UserSession userSession = this.CurrentSession;
                //写入日志
                Logger.Instance.Enqueue(msg, logType, userSession.RemoteIP, LogEventCode.EventCodeInternal14, userSession.CurrentUser.UserID, userSession.CurrentUser.SerialNo, projectId, true);
            }
        }        

        public override void OnPreInit(object context)
        {
            if (OnPagePreInit(context))
            {
                // The page's own session setup runs first, so CurrentSession and the culture
                // ViewData entry already exist when the base pre-init runs.
                base.OnPreInit(context);
            }
        }

        /// <summary>
        /// 是否具有系统管理员访问权限。
        /// </summary>
        protected bool AuthAccessAdministrator
        {
            get {
                return true;
            }
        }
        
        /// <summary>
        /// 是否具有访问应用权限。
        /// </summary>
        protected bool AuthAccessPortal
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// 是否具有访问系统权限。
        /// </summary>
        protected bool AuthAccessSystem
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// 创建表主数据
        /// </summary>
        /// <param name="collection"></param>
        /// <returns></returns>
        internal static string BuildMasterDataString(List<SysMaster> collection)
        {
            // Builds a JS-style fragment without braces. Two masters (SerialNo "A", Alias "x",
            // type T) and ("B", "y", U) give 'DataValue':['A','B'],'DataLabel':['x·T','y·U']. A
            // null or empty collection gives 'DataValue':[],'DataLabel':[].
            List<string> valList = new List<string>();
            List<string> labList = new List<string>();
            if (collection != null)
            {
                foreach (SysMaster master in collection)
                {
                    valList.Add("'" + master.SerialNo + "'");
                    labList.Add("'" + master.Alias + "·" + master.MasterType.ToString() + "'");
                }
            }

            return "'DataValue':[" + string.Join(",", valList) + "],'DataLabel':[" + string.Join(",", labList) + "]";
        }

        /// <summary>
        /// 转化成格式化字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        internal static string HtmlEncodeValue(string str)
        {
            return HttpUtility.HtmlEncode(str);
        }
    /// <summary>
    /// 转化成format string
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
        internal static String HtmlEncodeSafe(String str)
        {
            // The text is first passed through ScriptHelpers.PassThrough, and only that result is
            // HTML-encoded.
            return HttpUtility.HtmlEncode(ScriptHelpers.PassThrough(str));
        }

        /// <summary>
        /// 通过查询条件构造WHERE子句
        /// </summary>
        /// <param name="wherestr">创建的where子句字符串</param>
        /// <param name="tablepre">所要查找的表的前缀如[tablepre]appsno</param>
        /// <param name="searchtxt">模糊搜索的文本</param>
        /// <param name="searchtxtfields">模糊搜索的文本对的字段</param>
        /// <param name="stime">搜索的时间</param>
        /// <param name="issys">是否是系统应用</param>
        /// <param name="sysval">系统标识</param>
        /// <param name="nametitlevals">通用搜索的字段名称、字段标题及值的组合</param>
        /// <returns>是否创建成功</returns>
        protected bool checkAndBuildWhere(ref String wherestr,String tablepre,string searchtxt,string[] searchtxtfields,
            int stime, bool issys, string sysval, String pkg, StringBuilder sbrMsg, params string[] nametitlevals)
        {
            // Conditions are collected here and joined with " and " only at the end; any
            // validation failure returns false with a message in sbrMsg and leaves wherestr
            // unchanged.
            List<String> list = new List<String>();
            if (!String.IsNullOrEmpty(searchtxt))
            {
                // The search text is validated before any clause is built; it must consist only of
                // Chinese characters, digits and letters.
                if (!ValidUtil.IsChineseOrNumberOrWord(searchtxt))
                {
                    sbrMsg.Append("搜索文字只能输入汉字和数字及大小写字母");
                    return false;
                }
                List<String> searchList = new List<String>();
                // Each field becomes tablepre+field like '%text%'. With tablepre "a." and fields
                // Name and Title, the group becomes (a.Name like '%abc%' or a.Title like '%abc%').
                // An empty field array adds no group.
                foreach (var field in searchtxtfields)
                {
                    searchList.Add("" + tablepre + field + " like '%" + searchtxt + "%'");
                }
                if (searchList.Count > 0)
                {
                    list.Add("(" + String.Join(" or ", searchList) + ")");
                }
            }
            // stime picks the start of the window: 1 is midnight today, 2 is now minus 7 days, 6
            // is now minus 31 days, and 9 is now minus 365 days; 0 and any other value add no time
            // condition.
            if (stime > 0)
            {
                //today,lastweek,last30days,last365days
                /*
                    0：「不限」
                    1：「今天」
                    2：「最近7天」
                    6：「最近30天」
                    9：「最近365天」
                    */
                DateTime now = System.DateTime.Now;
                if (stime == 1)
                {
                    var today = new DateTime(now.Year, now.Month, now.Day);
                    DateBetween(tablepre, list, today);
                }
                else if (stime == 2)
                {
                    DateTime dt = now.Subtract(new TimeSpan(7, 0, 0, 0));
                    DateBetween(tablepre, list, dt);
                }
                else if (stime == 6)
                {
                    DateTime dt = now.Subtract(new TimeSpan(31, 0, 0, 0));
                    DateBetween(tablepre, list, dt);
                }
                else if (stime == 9)
                {
                    DateTime dt = now.Subtract(new TimeSpan(365, 0, 0, 0));
                    DateBetween(tablepre, list, dt);
                }
            }
            // The package name gets the same character check as the search text and is then
            // matched exactly against the PackageName column.
            if (!string.IsNullOrEmpty(pkg))
            {
                if (!ValidUtil.IsChineseOrNumberOrWord(pkg))
                {
                    sbrMsg.Append("应用包名只能输入汉字和数字及大小写字母");
                    return false;
                }
                list.Add("" + tablepre + "PackageName='" + pkg + "'");
            }
            // The system filter is applied only when issys is set; only "SYS1" and "SYS2" map to a
            // column, and any other sysval adds nothing.
            if (issys && !string.IsNullOrEmpty(sysval))
            {
                if (sysval == "SYS1")
                {
                    list.Add("" + tablepre + "IsSystem=1");
                }
                else if (sysval == "SYS2")
                {
                    list.Add("" + tablepre + "IsSystemApp=1");
                }
            }
            if (nametitlevals != null && nametitlevals.Length > 0)
            {
                // The extra arguments are read as triples of column name, display title and value,
                // so a length that is not a multiple of 3 fails before any triple is read.
                if (nametitlevals.Length % 3 != 0)
                {
                    sbrMsg.Append("通用搜索相关参数分组有误");
                    return false;
                }
                for (int i = 0; i < nametitlevals.Length; i = i + 3)
                {
                    String name = nametitlevals[i];
                    String title = nametitlevals[i + 1];
                    String val = nametitlevals[i + 2];
                    // An empty value skips its triple; a value that fails validation names that
                    // triple's title in the error message.
                    if (!String.IsNullOrEmpty(val))
                    {
                        if (!ValidUtil.IsChineseOrNumberOrWord(val))
                        {
                            sbrMsg.Append(title + "只能输入汉字和数字及大小写字母");
                            return false;
                        }
                        // The N prefix makes this a Unicode string literal, so Chinese search text
                        // compares as Unicode.
                        list.Add("" + tablepre + name + " like N'%" + val + "%'");
                    }
                }
            }

            if (list.Count > 0)
            {
                // An existing wherestr goes first. For example "a.Del=0" plus the search group
                // gives "a.Del=0 and (a.Name like ...)". When no new condition was added, wherestr
                // is returned unchanged.
                if (!String.IsNullOrEmpty(wherestr))
                {
                    list.Insert(0, wherestr);
                }
                wherestr = String.Join(" and ", list);
            }
            return true;
        }
        /// <summary>
        /// 查询指定时间之后
        /// </summary>
        /// <param name="tablepre">表前缀</param>
        /// <param name="list">表达式列表</param>
        /// <param name="tm">起始时间</param>
        private void DateBetween(String tablepre, List<String> list, DateTime tm)
        {
            // The bound is local time from DateTime.Now, written as yyyy-MM-dd HH:mm:ss, and the
            // comparison is inclusive (>=).
            list.Add("" + tablepre + "InsertTime>='" + tm.ToString("yyyy-MM-dd HH:mm:ss") + "'");
        }

        /// <summary>
        /// 初始化SysSettingList和SysSNO，用于系统设置Tab块
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="CanAppEmpty"></param>
        /// <returns></returns>
        protected string InitSystemSettingData(ZmActiveRequest request, bool canAppEmpty)
        {
            string OutSysSNO = StringUtil.Empty;
            List<SysSetting> SysSettingList = new List<SysSetting>();
            StringBuilder sbrMsg = new StringBuilder();
            List<SysSetting> outSysSettingList = new List<SysSetting>();
            // Everything in this block, including the two ViewData entries and the selected
            // serial, depends on AddRecord succeeding. On failure the list stays empty and
            // OutSysSNO stays empty.
            if (new SysSettingService().AddRecord(GetCultureTag(), out outSysSettingList, ref sbrMsg))
            {
                    SysSettingList = outSysSettingList;
                    ViewData["SysSettingList"] = SysSettingList;
                    OutSysSNO = SetCurrentSettingSno(Request, canAppEmpty, SysSettingList);
                    ViewData["SysSNO"] = OutSysSNO;
            }
            // This is still built when loading fails; the result is then empty arrays, or a single
            // empty entry when canAppEmpty is true.
            string SettingDataValueString = GetDataValueString(Request, canAppEmpty, SysSettingList);
            ViewData["SysSettingDataValueString"] = SettingDataValueString;
            List<String> phList = new List<String>();
            foreach (SysSetting sysSetting in SysSettingList)
            {
                String isselectedStr = StringUtil.Empty;
                // Only the entry whose serial matches the chosen one gets the isselected class; if
                // none is chosen, no entry is marked.
                if (OutSysSNO == sysSetting.SerialNo)
                {
                    isselectedStr = "isselected";
                }
                phList.Add("<li data-value=\"" + sysSetting.SerialNo + "\" class=\"select " + isselectedStr + "\">" + sysSetting.Title + "</li>");
            }
            var phHtml = "<ul>" + string.Join("", phList.ToArray()) + "</ul>"; //用于合并 字符串
            // The hidden input carries the chosen serial for the client side, and PageHolder
            // bundles it with the tab link and the list.
            string selectedVal = "<input type='hidden' class='selectedval' value='" + OutSysSNO + "' />";
            ViewData["PageHolder"] = selectedVal + "<a class='details' href='javascript:void(0);'><span class='sys_settings_tab'></span></a>" + phHtml;
            return OutSysSNO;
        }

        /// <summary>
        /// 获取设置里的DataValueString
        /// </summary>
        /// <param name="Request">ActiveRequest</param>
        /// <param name="CanAppEmpty">CanAppEmpty</param>
        /// <param name="SysSettingList">SysSettingList</param>
        /// <returns>DataValueString</returns>
        protected static string GetDataValueString(ZmActiveRequest Request, bool CanAppEmpty, List<SysSetting> SysSettingList)
        {
            List<string> strList = new List<string>();
            List<string> labList = new List<string>();
            // When an empty choice is allowed, an empty value and label pair leads both arrays, so
            // the client sees a blank option first.
            if (CanAppEmpty)
            {
                strList.Add("\"\"");
                labList.Add("\"" + "" + "\"");
            }
            foreach (SysSetting sysSetting in SysSettingList)
            {
                strList.Add("\"" + sysSetting.SerialNo + "\"");
                labList.Add("\"" + sysSetting.Title + "\"");
            }
            // Unlike BuildMasterDataString, the elements here are double-quoted inside
            // single-quoted keys.
            return "'DataValue':[" + String.Join(",", strList) + "],'DataLabel':[" + String.Join(",", labList) + "]";
        }

        /// <summary>
        /// 设置选中的SysSetting
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="CanAppEmpty"></param>
        /// <param name="SysSettingList"></param>
        /// <returns></returns>
        protected static string SetCurrentSettingSno(ZmActiveRequest Request, bool CanAppEmpty, List<SysSetting> SysSettingList)
        {
            // A setting whose serial equals the sysSno query value wins and ends the loop at once.
            string OutSysSNO = Request.QueryString("sysSno");
            string selectedSysSno = string.Empty;
            int appIndex = 0;
            string firstAppSno = string.Empty;
            foreach (SysSetting setting in SysSettingList)
            {
                if (setting.SerialNo == OutSysSNO)
                {
                    selectedSysSno = setting.SerialNo;
                    break;
                }

                // When an empty choice is not allowed, a setting whose Level equals the AppEmpty
                // status becomes the candidate; a later such setting overwrites an earlier one,
                // and a later query match still overrides it.
                if (!CanAppEmpty && Convert.ToInt32(setting.Level) == Convert.ToInt32(SysSetting.SysSettingActiveStatus.AppEmpty))
                {
                    selectedSysSno = setting.SerialNo;
                }

                // The first setting's serial is remembered so there is a fallback when nothing
                // else is selected.
                if (appIndex == 0)
                {
                    firstAppSno = setting.SerialNo;
                }
                appIndex++;
            }
            // The fallback applies only when an empty choice is disallowed. With CanAppEmpty true
            // and no query match, the result is an empty string; with an empty list it is always
            // empty.
            if (string.IsNullOrEmpty(selectedSysSno) && !CanAppEmpty)
            {
                selectedSysSno = firstAppSno;
            }

            return selectedSysSno;
        }

        /// <summary>
        /// 初始化菜单信息
        /// </summary>
        /// <param name="sysMenus"></param>
        /// <param name="tmpSysSettingList"></param>
        /// <returns></returns>
        protected string GetDataMenuString(List<SysMenu> sysMenus, List<SysSetting> tmpSysSettingList)
        {
            // Produces an object literal keyed by each setting's serial. A setting "S1" gives
            // 'S1':{'MasterSNO':...,'ActiveStatus':seq,'SubData':[...],'MenuData':[...]}, and
            // ActiveStatus is taken from Sequence.
            List<string> strList = new List<string>();
            foreach (SysSetting setting in tmpSysSettingList)
            {
                string appsno = setting.SerialNo;
                string menuDataValueStr = GetMenuDataValueStringByAppSNO(setting.SerialNo, sysMenus);
                string menuSubDataValueStr = GetMenuSubDataValueStringByAppSNO(setting.SerialNo, sysMenus);
                strList.Add("'" + appsno + "':{'MasterSNO':'" + setting.MasterNO + "','ActiveStatus':'" + setting.Sequence.ToString() + "','SubData':" + menuSubDataValueStr + ",'MenuData':" + menuDataValueStr + "}");
            }
            return "{" + string.Join(",", strList) + "}";
        }

        protected string GetSysSettingTitleg(List<SysSetting> tmpSysSettingList, string appno)
        {
            // Returns the first matching setting's title, or an empty string when no serial
            // matches.
            foreach (var setting in tmpSysSettingList)
            {
                if (appno == setting.SerialNo)
                {
                    return setting.Title;
                }
            }
            return string.Empty;
        }

        protected string GetMenuSubDataValueStringByAppSNO(string appSno, List<SysMenu> sysMenus)
        {
            List<string> strList = new List<string>();
            foreach (SysMenu sysMenu in sysMenus)
            {
                // Menus belong to an app when their Code equals the app serial.
                if (sysMenu.Code == appSno)//应用AppSNO一致
                {
                    // Non-Default menus are listed directly. A Default menu is replaced by its
                    // non-Default children, named "Parent·Child", so a Default menu "Tools" with
                    // child "Export" yields Name 'Tools·Export'.
                    if (Convert.ToInt32(sysMenu.TargetType) != Convert.ToInt32(SysMenu.SysMenuActiveStatus.Default))
                    {
                        strList.Add("{'SNO':'" + sysMenu.SerialNo + "','Name':'" + sysMenu.Name + "'}");
                    }
                    else
                    {
                        SetSubListString(sysMenu.GetChildren(), strList, sysMenu.Name + "·");
                    }
                }
            }
            return "[" + string.Join(",", strList) + "]";
        }

        private void SetSubListString(List<SysMenu> sysSubMenus, List<string> strList, string prename)
        {
            // Only one level is expanded: children that are themselves Default are dropped rather
            // than descended into, and a null or empty child list adds nothing.
            if (sysSubMenus != null && sysSubMenus.Count > 0)
            {
                foreach (SysMenu sysSubMenu in sysSubMenus)
                {
                    if (Convert.ToInt32(sysSubMenu.TargetType) != Convert.ToInt32(SysMenu.SysMenuActiveStatus.Default))
                    {
                        strList.Add("{'SNO':'" + sysSubMenu.SerialNo + "','Name':'" + prename + sysSubMenu.Name + "'}");
                    }
                }
            }
        }

        protected string GetMenuDataValueStringByAppSNO(string appSno, List<SysMenu> sysMenus)
        {
            List<string> strList = new List<string>();
            foreach (SysMenu sysMenu in sysMenus)
            {
                // Unlike the SubData variant, every matching menu is listed whatever its
                // TargetType, and no children are included.
                if (sysMenu.Code == appSno)//应用AppSNO一致
                {
                    strList.Add("{'SNO':'" + sysMenu.SerialNo + "','Name':'" + sysMenu.Name + "'}");
                }
            }
            return "[" + string.Join(",", strList) + "]";
        }


        /// <summary>
        /// 获取应用程序的分类的DataValueString
        /// </summary>
        /// <param name="outSysCategoryList"></param>
        /// <param name="tmpSysSettingList"></param>
        /// <returns></returns>
        protected string GetDataCategoryString(List<SysCategory> outSysCategoryList, List<SysSetting> tmpSysSettingList)
        {
            List<string> strList = new List<string>();
            foreach (SysSetting setting in tmpSysSettingList)
            {
                string appsno = setting.SerialNo;
                string menuDataValueStr = GetCategoryDataValueStringByAppSNO(setting.SerialNo, outSysCategoryList);
                // Same shape as GetDataMenuString, but each setting carries a single CateData
                // array.
                strList.Add("'" + appsno + "':{'MasterSNO':'" + setting.MasterNO + "','ActiveStatus':'" + setting.Sequence.ToString() + "','CateData':" + menuDataValueStr + "}");
            }
            return "{" + string.Join(",", strList) + "}";
        }


        /// <summary>
        /// 根据应用程序来获取属性的DataValueString
        /// </summary>
        /// <param name="appSno"></param>
        /// <param name="outSysCategoryList"></param>
        /// <returns></returns>
        protected string GetCategoryDataValueStringByAppSNO(string appSno, List<SysCategory> outSysCategoryList)
        {
            List<string> strList = new List<string>();
            foreach (SysCategory sysCategory in outSysCategoryList)
            {
                if (sysCategory.AppNO == appSno)//应用AppSNO一致
                {
                    // ignoreName is the lowercased text of IgnoreName, so a bool shows as 'true'
                    // or 'false'. Name joins the alias and the name with a middle dot.
                    strList.Add("{'SNO':'" + sysCategory.SerialNo + "','ignoreName':'" + sysCategory.IgnoreName.ToString().ToLower() + "','Name':'" + sysCategory.Alias + "·" + sysCategory.Name + "'}");
                }
            }
            return "[" + string.Join(",", strList) + "]";
        }


        /// <summary>
        /// 创建SysSettingList的SysMasterList值
        /// </summary>
        /// <param name="tmpSysSettingList"></param>
        /// <param name="MasterList"></param>
        /// <returns></returns>
        protected string GetMasterDataValueString(List<SysSetting> tmpSysSettingList, List<SysMaster> MasterList)
        {
            List<string> strList = new List<string>();
            foreach (SysSetting setting in tmpSysSettingList)
            {
                string appsno = setting.SerialNo;
                string menuDataValueStr = GetMasterDataValueStringByAppSNO(setting.SerialNo, MasterList);
                // Same shape as GetDataMenuString, but each setting carries a single MasterData
                // array.
                strList.Add("'" + appsno + "':{'MasterSNO':'" + setting.MasterNO + "','ActiveStatus':'" + setting.Sequence.ToString() + "','MasterData':" + menuDataValueStr + "}");
            }
            return "{" + string.Join(",", strList) + "}";
        }


        /// <summary>
        /// 根据AppSNO创建Master的值
        /// </summary>
        /// <param name="appSno"></param>
        /// <param name="MasterList"></param>
        /// <returns></returns>
        protected string GetMasterDataValueStringByAppSNO(string appSno, List<SysMaster> MasterList)
        {
            List<string> strList = new List<string>();
            foreach (SysMaster master in MasterList)
            {
                if (master.AppNO == appSno)//应用AppSNO一致
                {
                    // AppType, isAppType and isMasterType are written unquoted, so their ToString
                    // text must already be a valid literal for the client parser; MasterType is
                    // quoted.
                    strList.Add("{'SNO':'" + master.SerialNo + "','Name':'" + master.Alias + "·" + master.MasterType.ToString() + "','AppType':" + master.GenerateType.ToString() + ",'MasterType':'" + master.MasterType.ToString() + "','isAppType':" + master.GetDesignType().ToString() + ",'isMasterType':" + master.GetViewCodeType().ToString() + "}");
                }
            }
            return "[" + string.Join(",", strList) + "]";
        }

        #region PackageCommon
        /// <summary>
        /// 获取一个包，用于filter_packagename
        /// </summary>
        protected virtual void PackageCommon(String cultureTag, StringBuilder sbrMsg)
        {
            List<SysAppPackage> listPackage = null;
            // The service comes from the shared BasicInstance singleton rather than a new instance
            // per call.
            SysAppPackageService packageService = BasicInstance<SysAppPackageService>.Instance;
            if (packageService.AddRecord(cultureTag, out listPackage, ref sbrMsg))
            {
                // A placeholder with an empty SerialNo is put at index 0 so the pick list opens
                // with an unrestricted choice. When AddRecord fails, listPackage is not used and
                // ViewData is left untouched.
                listPackage.Insert(0, new SysAppPackage() { SerialNo = StringUtil.Empty, Name = "应用包名不限", Alias = "不限", Remark = "不限" });
                ViewData["PageList_Package"] = PickListUtil.BuildPickListArray<SysAppPackage>(listPackage, r => { return r.SerialNo; },
                    r => { return r.Alias + "·" + r.Name; });
            }
        }

        /// <summary>
        /// 获取一个应用程序包列表
        /// </summary>
        protected virtual void PackageListCommon(String cultureTag, StringBuilder sbrMsg)
        {
            List<SysAppPackage> listPackage = null;
            SysAppPackageService packageService = BasicInstance<SysAppPackageService>.Instance;
            if (packageService.AddRecord(cultureTag, out listPackage, ref sbrMsg))
            {
                // This is the same flow as PackageCommon with a different placeholder label and
                // ViewData key, so both lists can be on one page.
                listPackage.Insert(0, new SysAppPackage() { SerialNo = StringUtil.Empty, Name = "应用包列表", Alias = "应用包列表", Remark = "应用包列表" });
                ViewData["PageList_PackageList"] = PickListUtil.BuildPickListArray<SysAppPackage>(listPackage, r => { return r.SerialNo; },
                    r => { return r.Alias + "·" + r.Name; });
            }
        }
        #endregion
        #region PackageFun
        protected virtual void PackageFunCommonConfig(String cultureTag, StringBuilder sbrMsg)
        {
            ZmHash dictclass = new ZmHash();
            List<SysAppPackage> listPackage = null;
            SysAppPackageService packageService = BasicInstance<SysAppPackageService>.Instance;
            // PageListDataClass is added only when packages load. The placeholder gets RowNo 0 so
            // its RNO is defined alongside the real rows.
            if (packageService.AddRecord(cultureTag, out listPackage, ref sbrMsg))
            {
                listPackage.Insert(0, new SysAppPackage() { SerialNo = StringUtil.Empty, Name = "应用包名不限", Alias = "不限", Remark = "不限", RowNo = 0 });
                ZmHashList packarr = new ZmHashList();
                foreach (SysAppPackage appPackage in listPackage)
                {
                    ZmHash appCate = new ZmHash();
                    appCate.Add("DataValue", appPackage.SerialNo);
                    appCate.Add("DataLabel", appPackage.Alias + "·" + appPackage.Name);
                    appCate.Add("DataTitle", appPackage.Name);
                    appCate.Add("DataShortTitle", appPackage.Alias);
                    appCate.Add("RNO", appPackage.RowNo);
                    packarr.Add(appCate);
                }
                dictclass.Add("PageListDataClass", packarr);
            }
            // The function-type list is added whether or not packages loaded, so the JSON always
            // has PageListDataClassType.
            ZmHashList funTypeArr = PickListUtil.GetDataValueLabelHashList(PickListUtil.Sys_PackageFunType);
            dictclass.Add("PageListDataClassType", funTypeArr);
            // The whole hash is serialized to JSON once, after both parts have been added.
            ViewData["PageList_Package_Common_Config"] = JsonHelper.HashToJson(dictclass);
        }
        #endregion

    }
}
