/*
 * Hosts the general ConfigTime pages: the home page, framework and navigation frames, cache
 * counters, categories, generation and document pages, code editor dialogs and renaming. The home
 * page's link data comes from GetConfigTimeDefaultData. It reads the global settings, looks up the
 * configured launch page through LoadGenData, and builds a design URL and a run URL with
 * GetRealDomain, falling back to a fixed path on any error. GenDocs walks the menu tree taken from
 * ViewData. For each menu code with a matching cheat-sheet folder it calls DoGenDocs, which copies
 * the per-action doc files and writes one combined .doc.html page per submenu.
 */
using System;
using System.Collections.Generic;
using System.Net.Mime;
using System.Text;
using System.Text.Json.Nodes;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using HtmlAgilityPack;
using Newtonsoft.Json;
using QuanoTec.AppTools;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Resources;
using QuanoTec.Util.Com;
using QuanoTec.WebApp.Models;
using QuanoTec.WebApp.PortalBase;
using System.Data;
using System.IO;
using QuanoTec.Sys.Core;
using Services;
using Storage;
using static Core2.ResourceKeys;

namespace QuanoTec.WebStart.Controllers
{
    /// <summary>
    /// 取得Page的汇总信息。根据界面的要求，加载不同的数据类型。
    /// </summary>
    [DesignRoute("ConfigTime/[action].aspx")]
    public class ConfigTimeController : SystemPage
    {
        /// <summary>
        /// 首页
        /// </summary>
        /// <returns>View</returns>
        public IDesignActionResult Index()
        {
            return View();
        }


        /// <summary>
        /// 主页
        /// </summary>
        /// <returns></returns>
        public IDesignActionResult Default()
        {
            if (CurrentSession != null)
            {
                // The visit is logged with the session's remote IP, user id and serial number,
                // plus the current project id.
                Logger.Instance.Enqueue("Log in Default", LogType.UserOperation, CurrentSession.RemoteIP, LogEventCode.EventCodeInternal22, CurrentSession.CurrentUser.UserID, CurrentSession.CurrentUser.SerialNo, AppEnvironment.CurProjectId);
                if (!CurrentSession.CurrentUser.IsSuper)
                {
                    // Non-super users get a toast script and stylesheet injected as raw HTML
                    // through AlertMsg. It shows the localized Lab_ReadingSysone text 90 ms after
                    // the page runs it.
                    ViewData["AlertMsg"] = "<script src=\"/js:YPickerLib/ToastLib/toastMessage.js\"> </script> <link rel=\"stylesheet\" href=\"/js:YPickerLib/ToastLib/toastMessage.css\">" + @"<div id=""sysreadtoastpoint""><script>setTimeout(function () { XToast.error(""" + Lang.GetString(CurrentSession.GetReqCultureTag(), "Lab_ReadingSysone") + @"""); }, 90);</script></div>";
                }

            }
            StringBuilder sbrMsg = new StringBuilder();
            // The scheme follows the current request, so the generated links use https exactly
            // when this page was reached over https.
            ViewData["TableData"] = GetConfigTimeDefaultData(CurrentSession.GetReqCultureTag(), Request.IsHttpsRequest(), sbrMsg);

            ViewData["warningMessage"] = sbrMsg.ToString();
            return View();
        }
        /// <summary>
        /// 取得配置时间默认主页图片数据
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        public static ZmHash GetConfigTimeDefaultData(string cultureTag, bool isHttps, StringBuilder sbrMsg)
        {
            SysGlobal sysGlobal = GlobalCacheDataUtil.GetGlobalSettings(cultureTag, sbrMsg);
            SysProject curProject = AppEnvironment.CurProject;
            ZmHash retHash = new ZmHash();
            // PageCount and LangInfo come straight from the global settings: the module code, and
            // the company code, product code and name joined by spaces.
            retHash.Add("PageCount", sysGlobal.ModuleCode);
            retHash.Add("LangInfo", sysGlobal.CompanyCode + " " + sysGlobal.ProductCode + " " + sysGlobal.Name);
            // Both path parts start as the fixed DesignDomain text and are replaced only when the
            // launch page is found. The catch restores them, so an exception anywhere in the
            // lookup still yields usable URLs.
            string DesignDomainOrCode = "DesignDomain";
            string webnameSpace = "DesignDomain";
            try
            {
                // The launch entry of the page configs names the namespace, URL prefix, app,
                // master and parameters that identify the home page.
                ZmHash launchPageConfigs = sysGlobal.ListPageConfigsHash.GetHashValue("launch");
                string NameSpace = launchPageConfigs.GetStringValue("NameSpace");
                string URLPrefix = launchPageConfigs.GetStringValue("URLPrefix");
                string AppName = launchPageConfigs.GetStringValue("AppName");
                string MasterName = launchPageConfigs.GetStringValue("MasterName");
                string parms = launchPageConfigs.GetStringValue("DefParameters");
                string DefaultParameter = launchPageConfigs.GetStringValue("DefaultParameter");
                ZmHash ParametersHashs = new ZmHash();
                {
                    // DefParameters is parsed as key=value pairs split on &. A piece without = is
                    // skipped, and a piece with several = keeps only the text up to the second
                    // one. For example, a=1&b&c=2=3 gives a→1 and c→2.
                    if (!string.IsNullOrEmpty(parms))
                    {
                        foreach (string parameter in parms.Split('&'))
                        {
                            string[] kv = parameter.Split('=');
                            if (kv.Length > 1)
                            {
                                ParametersHashs.Add(kv[0], kv[1]);
                            }
                        }
                    }

                }
                //取得首页的ID
                string PageKey = ZmNameSpace.JoinNotEmpty(ZmNameSpace.PathSplit, NameSpace, URLPrefix, AppName, MasterName);
                //搜索Page
                DataRow page = LoadGenData.GetSinglePage(PageKey, ParametersHashs, false, ZmNameSpace.TableSplit);
                // With no matching page the DesignDomain defaults stay. PageKey joins the
                // non-empty namespace, prefix, app and master with PathSplit, and GetRealDomain
                // reuses it.
                if (page != null)
                {
                    // PageFrom decides in GetRealDomain which URL shape the launch path takes.
                    // FilePath may be empty and is then left out.
                    int PageFrom = DbUtil.GetRowIntValue(page, "PageFrom");
                    string FilePath = page["FilePath"].ToString();
                    //取得webnameSpace
                    webnameSpace = GetRealDomain(PageFrom, false, NameSpace, URLPrefix, AppName, MasterName, parms, PageKey, DefaultParameter, FilePath);
                    //取得launchNameSpace
                    DesignDomainOrCode = GetRealDomain(PageFrom, true, NameSpace, URLPrefix, AppName, MasterName, parms, PageKey, DefaultParameter, FilePath);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteSystem("GetConfigTimeDefaultData:" + ex.Message);
                DesignDomainOrCode = "DesignDomain";
                webnameSpace = "DesignDomain";
            }
            // DomainDesign pairs the project's design host with the path built with isLaunch
            // false. DomainRun pairs the run host with the path built with isLaunch true.
            string Protocol = "http://";
            if (isHttps)
            {
                Protocol = "https://";
            }
            //launch
            retHash.Add("DomainDesign", Protocol + curProject.DomainDesign + webnameSpace);
            //web
            retHash.Add("DomainRun", Protocol + curProject.DomainRun + DesignDomainOrCode);
            return retHash;
        }
        /// <summary>
        /// 取得真正的命名空间
        /// </summary>
        /// <returns></returns>
        private static string GetRealDomain(int PageFrom, bool isLaunch, string NameSpace, string URLPrefix, string AppName, string MasterName, string parms, string PageKey, string DefaultParameter, string FilePath)
        {
            string ret = NullString;
            // Only the launch path of a page whose PageFrom is 1 gets the app-rooted shape. That
            // shape is PathSplit + app root, then PathSplit + the four names joined with
            // TableSplit, then ParaSplit + parms when present. Every other case uses the PageKey
            // shape below.
            if (isLaunch && PageFrom == 1)
            {
                //取得首页的域名
                string RealAppName = NameSpace;
                if (string.IsNullOrEmpty(RealAppName))
                {
                    // An empty namespace falls back to the first TableSplit-separated part of
                    // DefaultParameter. An exception here is caught by the caller, which then uses
                    // the fixed fallback.
                    RealAppName = DefaultParameter.Split(ZmNameSpace.TableSplit)[0];
                }
                ret = ZmNameSpace.PathSplit + RealAppName;
                ret = ret + ZmNameSpace.PathSplit + ZmNameSpace.JoinNotEmpty(ZmNameSpace.TableSplit, NameSpace, URLPrefix, AppName, MasterName);
                if (!string.IsNullOrEmpty(parms))
                {
                    ret = ret + ZmNameSpace.ParaSplit + parms;
                }
            }
            else
            {
                // This shape is PathSplit + PageKey, then PathSplit + FilePath when non-empty,
                // then ParaSplit + parms when non-empty. With FilePath x.html and no parms, that
                // gives PathSplit + PageKey + PathSplit + x.html.
                ret = ZmNameSpace.PathSplit + PageKey;
                if (!string.IsNullOrEmpty(FilePath))
                {
                    ret = ret + ZmNameSpace.PathSplit + FilePath;
                }
                if (!string.IsNullOrEmpty(parms))
                {
                    ret = ret + ZmNameSpace.ParaSplit + parms;
                }
            }
            return ret;
        }


        /// <summary>
        /// 打开一个框架界面
        /// </summary>
        /// <returns></returns>
        public IDesignActionResult FrameWork()
        {
            return View();
        }


        /// <summary>
        /// 左边导航加载html
        /// </summary>
        /// <returns></returns>
        public IDesignActionResult Left()
        {

            // BuildLeftModel produces the navigation menus, which are passed as the view model.
            LeftModel leftInfo = BuildLeftModel();
            return View(leftInfo);
        }


        /// <summary>
        /// 缓存管理首页
        /// </summary>
        /// <returns></returns>
        public IDesignActionResult CacheMng()
        {
            StringBuilder sbrMsg = new StringBuilder();

            // Counter names and values from the runtime options go to the view as Loading. The
            // message buffer is not used.
            Dictionary<string, long> t = RuntimeOptions.GetInstance().CreateCounters();
            ViewData["Loading"] = t;
            return View();
        }


        /// <summary>
        /// 得到操作。
        /// </summary>
        /// <param name="CultureTag">CultureTag</param>
        /// <param name="table">table</param>
        /// <returns>string</returns>
        public static string CategoryGetOperate(string CultureTag, SysCategory table)
        {
            // Same three operation entries as the app package version, but with Category
            // permission names. Delete again uses the Edit permission, and the table argument is
            // not read.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(@"{""Name"":""view"",");
            sb.AppendLine(Lang.GetString(CultureTag, "VIEW"));
            sb.AppendLine(@",""permExp"":""CategoryPermCtrl_View""},");
            sb.AppendLine(@"{""Name"":""edit"",");
            sb.AppendLine(Lang.GetString(CultureTag, "EDIT"));
            sb.AppendLine(@",""permExp"":""CategoryPermCtrl_Edit""},");
            sb.AppendLine(@"{""Name"":""delete"",");
            sb.AppendLine(Lang.GetString(CultureTag, "DELETE"));
            sb.AppendLine(@",""permExp"":""CategoryPermCtrl_Edit""},");
            return sb.ToString();
        }

        /// <summary>
        /// 分类列表
        /// </summary>
        public IDesignActionResult Category()
        {
            string rCode = this.InitSystemSettingData(Request, true);
            StringBuilder sbrMsg = new StringBuilder();
            List<SysCategory> CategoryLst = null;
            // With no code from InitSystemSettingData, the service first tries AddRecord. If that
            // fails, or a code came back, FetchRecord loads by that code. Only when both fail does
            // the message reach the view.
            if (string.IsNullOrEmpty(rCode) && BasicInstance<SysCategoryService>.Instance.AddRecord(CurrentSession.GetReqCultureTag(), out CategoryLst, ref sbrMsg))
            {
                ViewData["CategoryLst"] = CategoryLst;
            }
            else if (BasicInstance<SysCategoryService>.Instance.FetchRecord(CurrentSession.GetReqCultureTag(), rCode, out CategoryLst, ref sbrMsg))
            {
                ViewData["CategoryLst"] = CategoryLst;
            }
            else
            {
                ViewData["warningMessage"] = sbrMsg.ToString();
            }
            return View();
        }


        /// <summary>
        /// 编辑页面
        /// </summary>

        public IDesignActionResult CategoryEdit(string edtype, string id)
        {
            this.InitSystemSettingData(Request, false);
            StringBuilder sbrMsg = new StringBuilder();
            // PackageCommon runs after settings initialization. The messages it writes to sbrMsg
            // are not passed to the view.
            this.PackageCommon(CurrentSession.GetReqCultureTag(), sbrMsg);
            ViewData["edtype"] = edtype;
            ViewData["id"] = id;
            return View();
        }


        /// <summary>
        /// Create代码
        /// </summary>
        public IDesignActionResult GenCode()
        {
            StringBuilder sbrMsg = new StringBuilder();

            return View();
        }


        /// <summary>
        /// CreateDocs
        /// </summary>
        public string GenDocs()
        {
            StringBuilder sbrMsg = new StringBuilder();

            // Source folders per menu code sit under WebApp\wwwroot\main\ConfigTime\CheatSheets
            // below the root path. The backslashes are part of the literals.
            string DocRootPath = System.IO.Path.Combine(AppEnvironment.RootPath, @"WebApp\wwwroot\main", @"ConfigTime\CheatSheets");
            //首先取页面清单
            LeftModel leftInfo = ViewData["MenuData"] as LeftModel;

            // Combined pages are written per top-menu name below this css_js\Runable\CheatSheets
            // root.
            string DocTargetRootPath = System.IO.Path.Combine(AppEnvironment.RootPath, @"WebApp\wwwroot", @"css_js\Runable\CheatSheets");
            int pages = 0;

            // Requires ViewData["MenuData"] to hold a LeftModel before this runs, because the
            // as-cast yields null for anything else.
            foreach (SysMenu topMenu in leftInfo.TopMenuList)
            {
                string topName = topMenu.Name;

                foreach (SysMenu subMenu in topMenu.GetChildren())
                {
                    string subName = subMenu.Name;
                    string URL = subMenu.Tag;
                    // The menu code is the tag's last PathSplit segment up to its first dot. For
                    // example, a tag whose last segment is UserList.aspx gives UserList.
                    if (URL.Contains(ZmNameSpace.PathSplit))
                    {
                        string[] kArray = URL.Split(ZmNameSpace.PathSplit);
                        URL = kArray[kArray.Length - 1];
                    }

                    string MenuCode = URL.Split('.')[0].Trim();
                    string SearchFilePath = System.IO.Path.Combine(DocRootPath, MenuCode);

                    // Only submenus with a matching source folder are processed and counted. The
                    // count is returned as plain text.
                    if (System.IO.Directory.Exists(SearchFilePath))
                    {
                        DoGenDocs(SearchFilePath, System.IO.Path.Combine(DocTargetRootPath, topName), subName, MenuCode);
                        pages++;
                    }

                }
            }
            return "Changed pages is:" + pages.ToString();

        }

        /// <summary>
        /// DoGenDocs
        /// </summary>
        private void DoGenDocs(string SearchFilePath, string TargetDocRootPath, string PageFileName, string menucode)
        {
            // The per-top-menu target folder is created on demand before the combined page is
            // written there.
            if (!System.IO.Directory.Exists(TargetDocRootPath))
            {
                System.IO.Directory.CreateDirectory(TargetDocRootPath);
            }
            StringBuilder sb = new StringBuilder();
            // Each *.OpCmds.json file in the source folder adds one section to the single combined
            // text in sb.
            foreach (string fileName in System.IO.Directory.GetFiles(SearchFilePath, "*.OpCmds.json"))
            {
                ZmHash hash = JsonHelper.JsonToHash(System.IO.File.ReadAllText(fileName, Encoding.UTF8));
                //标题
                string Caption = hash.GetStringValue("Caption");

                sb.AppendLine(@"        /************************" + Caption);
                sb.AppendLine(@"");

                //生成文件
                string DocTargetPath = System.IO.Path.Combine(UcConst.SubDocPath, menucode);
                // Copies go to UcConst.SubDocPath\menucode, not to TargetDocRootPath. For
                // Edit.OpCmds.json the file Edit.doc.html must exist in the source folder or
                // File.Copy throws, and an existing copy is overwritten.
                if (!System.IO.Directory.Exists(DocTargetPath))
                {
                    System.IO.Directory.CreateDirectory(DocTargetPath);
                }

                string DocTargetFile = new System.IO.FileInfo(fileName).Name.Replace(".OpCmds.json", ".doc.html");

                System.IO.File.Copy(System.IO.Path.Combine(SearchFilePath, DocTargetFile), System.IO.Path.Combine(DocTargetPath, DocTargetFile), true);

                //iframe
                sb.AppendLine(@"");
                // The iframe src is the web path of the copied file under
                // /css_js/Runable/CheatSheets/menucode.
                sb.AppendLine(@"          <iframe src=""/css_js/Runable/CheatSheets/" + menucode + "/" + DocTargetFile + "\" width=\"100%\" id=\"ChildFrame1\" name=\"ChildFrame1\" frameborder=\"0\" scrolling=\"no\" onload=\"LoadFinish\"  allowtransparency=\"true\"></iframe>");
                sb.AppendLine(@"");
                //子界面
                ZmHashList SubActionList = hash.GetHashListValue("SubJumpCmds");
                if (SubActionList.Count > 0)
                {
                    sb.AppendLine(@"        <hr />");
                    foreach (ZmHash SubActionHash in SubActionList)
                    {
                        string subActionFile = SubActionHash.GetStringValue("ActionName");
                        // Sub-jump entries named CurrentAction are skipped. Other names are
                        // written only as an opening comment marker followed by a blank line.
                        if (subActionFile != "CurrentAction")
                        {
                            sb.AppendLine(@"        <!-- " + subActionFile);
                            sb.AppendLine(@"");
                        }

                    }
                }
                //差异显示
                ZmHashList DiffActionList = hash.GetHashListValue("SubActions");
                // Each SubActions entry adds its name plus the text from GetActionContentVisible,
                // which is empty for names it does not know.
                if (DiffActionList.Count > 0)
                {
                    sb.AppendLine(@"        <hr />");
                    foreach (ZmHash SubActionHash in DiffActionList)
                    {
                        string subActionFile = SubActionHash.GetStringValue("ActionName");
                        sb.AppendLine(@"        <!-- " + subActionFile);
                        //生成页面
                        sb.AppendLine(GetActionContentVisible(subActionFile, Caption));
                    }
                }

            }

            // The combined text is written once per submenu as its name plus .doc.html, replacing
            // any earlier file. A folder with no OpCmds files yields an empty page.
            System.IO.File.WriteAllText(System.IO.Path.Combine(TargetDocRootPath, PageFileName + ".doc.html"), sb.ToString(), Encoding.UTF8);

        }

        /// <summary>
        /// GetActionContentVisible
        /// </summary>
        private string GetActionContentVisible(string subActionFile, string caption)
        {
            // Matches fixed action names and returns a short line built from the caption. The copy
            // and cancel cases instead return a page-jump reference to a ui.json file, and any
            // other name gives NullString.
            switch (subActionFile)
            {
                case "新規":
                    return "新規" + caption + "!";
                case "查看":
                    return "查看" + caption + "!";
                case "编辑":
                    return "编辑" + caption + "!";
                case "删除":
                    return "删除" + caption + "!";
                case "复写":
                    return @"页面跳转，参照：[/css_js/Runable/CheatSheets/" + caption + "], 页面跳转部分文件为：Copy.ui.json";
                case "保存":
                    return "保存" + caption + "!";
                case "取消":
                    return @"页面跳转，参照：[/css_js/Runable/CheatSheets/], 页面跳转部分文件为：Reflesh.ui.json";
                default:
                    return NullString;
            }
        }

        /// <summary>
        /// 选择列表框
        /// </summary>
        public IDesignActionResult SelectListDialog(string type)
        {
            ViewData["type"] = type;
            return View();
        }

        /// <summary>
        /// 代码编辑框
        /// </summary>
        public IDesignActionResult SingleCodeEditor(string language, int popupID)
        {
            ViewData["MainDomain"] = this.MainDomain;
            ViewData["language"] = language;
            ViewData["popupID"] = popupID;
            return View();
        }

        /// <summary>
        /// 代码编辑框
        /// </summary>
        public IDesignActionResult RemoteCodeEditor(string rootp, string defaultp)
        {
            // Null or empty arguments are normalized to NullString before reaching the view.
            ViewData["rootp"] = string.IsNullOrEmpty(rootp) ? NullString : rootp;
            ViewData["defaultp"] = string.IsNullOrEmpty(defaultp) ? NullString : defaultp;
            return View();
        }

        /// <summary>
        /// 复合模板编辑框
        /// </summary>
        public IDesignActionResult CompositeTemplateEditor(string ctype, int popupID)
        {
            ViewData["MainDomain"] = this.MainDomain;
            ViewData["ctype"] = ctype;
            ViewData["popupID"] = popupID;
            return View();
        }

        /// <summary>
        /// MainDomain
        /// </summary>
        public string MainDomain
        {
            get
            {
                // Computed on every access from the current project host, passed through
                // ReplaceLocalIpInUrl with the current request.
                return AppEnvironment.ReplaceLocalIpInUrl(Request, AppEnvironment.CurProjectHost());
            }
        }

        /// <summary>
        /// 修改名称
        /// </summary>
        public IDesignActionResult ReName(string edtype, string id)
        {
            StringBuilder sbrMsg = new StringBuilder();

            ViewData["edtype"] = edtype;
            ViewData["id"] = id;
            // edtype must name a ReNameBillType member, matched case-insensitively, or Enum.Parse
            // throws. The member's integer value selects the rename table.
            DataTable dt = ReNameTool.SelectReNameTable((int)Enum.Parse<ReNameBillType>(edtype, true));
            ZmHashList tHashList = new ZmHashList();
            // A null or empty table yields an empty JSON list. Otherwise each row contributes its
            // Name, RealOption and System_Translate columns.
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    ZmHash zHash = new ZmHash();
                    zHash.Add("Name", DbUtil.GetRowStringValue(row, "Name"));
                    zHash.Add("RealOption", DbUtil.GetRowStringValue(row, "RealOption"));
                    zHash.Add("System_Translate", DbUtil.GetRowStringValue(row, "System_Translate"));
                    tHashList.Add(zHash);
                }
            }
            ViewData["JsonString"] = JsonHelper.HashListToJson(tHashList);
            return View();
        }

    }
}
