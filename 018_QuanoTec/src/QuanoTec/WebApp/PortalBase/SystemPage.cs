/*
 * Base page that prepares system pages during pre-init. It checks access for non-super users and
 * puts the current user, a per-session menu model and global settings into ViewData.
 * BuildLeftModel fills a label dictionary with InitLang. It then appends top menus in a fixed
 * order: system menus, administrator menus, then workflow definition menus, each group gated by
 * AuthAccessSystem or AuthAccessAdministrator. Config.useLocalConfig picks a shorter or longer
 * variant of the system and administrator groups. Further helpers choose a default app and
 * category, and put default operation button sets into ViewData.
 */
using System.Collections.Generic;
using System.Text;
using System.Web;
using QuanoTec.Util.Com;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Resources;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using Core;
using QuanoTec.WebApp.Common;


namespace QuanoTec.WebApp.PortalBase
{
    /// <summary>
    /// 是系统使用页面的基类。
    /// 页面出现初始化时，会先执行这个页面的OnPagePreInit()
    /// </summary>
    public class SystemPage : BasePage
    {
        /// <summary>
        /// Routes pre-init to the private implementation.
        /// </summary>
        protected override bool OnPagePreInit(object context)
        {
            return OnPagePreInit_P(context);
        }
        private bool OnPagePreInit_P(object c)
        {
            // The base pre-initialization runs before any check here.
            base.OnPagePreInit(c);

            // When RedirctNoSession is true, the whole block is skipped: no access check and no
            // ViewData. The method still returns true.
            if (!this.RedirctNoSession)
            {
                // Super users skip the access check. Any other user without AuthAccessSystem gets
                // a message written for their language, and false is returned so the page stops
                // here.
                if (CurrentSession != null && !CurrentSession.CurrentUser.IsSuper)
                {
                    if (!AuthAccessSystem)
                    {
                        AuthenticationHelper.WriteMessage(Request, CurrentSession.Lang);
                        return false;
                    }
                }

                //向ViewData["Session"]赋值
                ViewData["Session"] = CurrentSession.CurrentUser;

                // The menu model is built only once per session and cached in BaseInfo under
                // "LeftModel". Later requests in the same session reuse it, so changes in the
                // access flags are not reflected until a new session. The check is repeated inside
                // the lock so a second caller does not add the same key again.
                if (!CurrentSession.BaseInfo.ContainsKey("LeftModel"))
                {
                    lock (this)
                    {
                        if (!CurrentSession.BaseInfo.ContainsKey("LeftModel"))
                        {
                            QuanoTec.WebApp.Models.LeftModel mod = BuildLeftModel();
                            CurrentSession.BaseInfo.Add("LeftModel", mod);
                        }
                    }
                }
                //向ViewData["LeftModel"]赋值
                ViewData["LeftModel"] = CurrentSession.BaseInfo["LeftModel"];

                //向ViewData["curGlobal"]等赋值
                AddGlobalViewData();
            }
            return true;
        }
        /// <summary>
        /// The order of the Init* calls fixes the order of the top menus, and so the label
        /// TopSelectText shows. Take a user with both access flags and useLocalConfig false. That
        /// user gets five tops: the control panel, the toolbox, system management, log management
        /// and workflow definition.
        /// </summary>
        internal QuanoTec.WebApp.Models.LeftModel BuildLeftModel()
        {
            Dictionary<string, string> Lang = new Dictionary<string, string>();
            List<SysMenu> TopMenuList = new List<SysMenu>();

            QuanoTec.WebApp.Models.LeftModel left = new QuanoTec.WebApp.Models.LeftModel();
            // Must run before the Init* calls, because they index Lang by key. A key absent from
            // Lang would throw KeyNotFoundException.
            InitLang(Lang);

            #region 组装菜单

            if (AuthAccessSystem)
            {
                #region 系统菜单

                InitAuthAccessSystem(TopMenuList, Lang);


                #endregion
            }

            // Administrator menus are added independently of AuthAccessSystem, so an
            // administrator-only user gets just this group.
            if (AuthAccessAdministrator)
            {
                InitAuthAccessAdministrator(TopMenuList, Lang);
            }

            // Workflow menus come after the administrator menus, under the same flag as the first
            // group.
            if (AuthAccessSystem)
            {
                InitAuthCommon(TopMenuList, Lang);
            }
            #endregion

            left.Lang = Lang;
            left.TopMenuList = TopMenuList;

            return left;
        }

        /// <summary>
        /// Copies the array into a new List so it can be handed to SetChildren.
        /// </summary>
        protected List<SysMenu> GetChildrenList(SysMenu[] list)
        {
            List<SysMenu> children = new List<SysMenu>();

            children.AddRange(list);

            return children;
        }

        /// <summary>
        /// Adds one top node with ten children. The names here are resource keys as written, not
        /// looked up in Lang. Every Tag is empty, so each State.Target in the JSON is empty.
        /// </summary>
        protected void InitAuthCommon(List<SysMenu> TopMenuList, Dictionary<string, string> Lang)
        {
            #region 基础数据菜单
            List<SysMenu> list = TopMenuList;
            SysMenu top = new SysMenu();
            top.Name = "w_WorkflowDefine";
            top.Target = "workflow_define/toplist";

            top.SetChildren(GetChildrenList(new SysMenu[]
            {
                new SysMenu() { Name = "w_FormWorkflow", Target = "workflow_define/formworkflow", Tag = string.Empty },
                new SysMenu() { Name = "w_briefAgendaMgr", Target = "BriefAgenda/list", Tag = string.Empty },
                new SysMenu() { Name = "w_BusinessDefine", Target = "form_runtime/BusinessList", Tag = string.Empty },
                new SysMenu() { Name = "w_UserSetTaskAssignees", Target = "Toolkit/FlowTaskAssignRule", Tag = string.Empty },
                new SysMenu() { Name = "w_modelDefine", Target = "workflow_define/modeldb", Tag = string.Empty },
                new SysMenu() { Name = "w_viewDefine", Target = "workflow_define/form_view", Tag = string.Empty },
                new SysMenu() { Name = "w_systemDerivation", Target = "workflow_define/SystemDerivation_List", Tag = string.Empty },
                new SysMenu() { Name = "w_fuctionRule", Target = "workflow_define/FuctionRule/list", Tag = string.Empty },
                new SysMenu() { Name = "w_BusinessDataTableStructure", Target = "workflow_define/workflow_table", Tag = string.Empty },
                new SysMenu() { Name = "w_DataRulesComputingDesign", Target = "workflow_define/RuleSet/list", Tag = string.Empty },
            }));
            list.Add(top);
            #endregion
        }
        /// <summary>
        /// If useLocalConfig is false, this adds system management with seven children and log
        /// management with four. If it is true, it adds only system management with two children.
        /// Some names are translated through Lang and the others are left as keys.
        /// </summary>
        protected void InitAuthAccessAdministrator(List<SysMenu> TopMenuList, Dictionary<string, string> Lang)
        {
            #region 系统管理
            List<SysMenu> list = TopMenuList;
            SysMenu top;
            if (!Config.useLocalConfig)
            {
                top = new SysMenu();
                top.Name = Lang["w_system_manage"];
                top.Target = "SysAdmin/SysApp_List";

                top.SetChildren(GetChildrenList(new SysMenu[]
                {
                    new SysMenu() { Name = Lang["w_app_manage"], Target = "SysAdmin/SysApp_List" , Tag="_blank" }
                    ,new SysMenu() { Name = "w_app_popedom", Target = "SysMap/List", Tag = string.Empty }
                    , new SysMenu() { Name = "w_menu_manage", Target = "SysAdmin/SysMenu_List", Tag = string.Empty }
                    , new SysMenu() { Name = "w_search_manage", Target = "SysAdmin/Search_List", Tag = string.Empty }
                    , new SysMenu() { Name = "w_option_manage", Target = "sm_Op_Default/List", Tag = string.Empty }
            ,new SysMenu() { Name = Lang["w_parameters_manage"], Target = "Parameter/List", Tag = string.Empty }
            ,new SysMenu() { Name = "w_debug_setting", Target = "InventDebug/DebugSetting", Tag = string.Empty },
                }));
                list.Add(top);
            }
            else
            {
                top = new SysMenu();
                top.Name = Lang["w_system_manage"];
                top.Target = "SysAdmin/SysApp_List";

                top.SetChildren(GetChildrenList(new SysMenu[]
                {
                    new SysMenu() { Name = Lang["w_app_manage"], Target = "SysAdmin/SysApp_List" , Tag="_blank" }
            ,new SysMenu() { Name = Lang["w_parameters_manage"], Target = "Parameter/List", Tag = string.Empty },
                }));
                list.Add(top);
            }

            // The log menu exists only when the local configuration is not used.
            if (!Config.useLocalConfig)
            {
                list = TopMenuList;
                top = new SysMenu();
                top.Name = "w_log_manage";
                top.Target = "SysLog/LogList";

                // All four log entries open the same LogList page and differ only in the type
                // query parameter; the first has none.
                top.SetChildren(GetChildrenList(new SysMenu[]
                {
                    new SysMenu() { Name = Lang["w_operation_log"], Target = "SysLog/LogList", Tag = string.Empty }
                    , new SysMenu() { Name = "w_login_log", Target = "SysLog/LogList?type=user_login", Tag = string.Empty }
                    , new SysMenu() { Name = "w_system_log", Target = "SysLog/LogList?type=system", Tag = string.Empty }
                    ,new SysMenu() { Name = "w_record_log", Target = "SysLog/LogList?type=erp_record", Tag = string.Empty },
                }));
                list.Add(top);
            }
            #endregion
        }
        /// <summary>
        /// With the local configuration, this adds one control-panel top holding a single publish
        /// entry. Otherwise it adds two tops. The first is a control panel whose first two children
        /// are fragment anchors on the same Admin_Index page. The second is a toolbox of seven
        /// entries.
        /// </summary>
        protected void InitAuthAccessSystem(List<SysMenu> TopMenuList, Dictionary<string, string> Lang)
        {
            SysMenu top;
            if (Config.useLocalConfig)
            {
                List<SysMenu> list = TopMenuList;
                top = new SysMenu();
                top.Name = Lang["w_control_panel"];
                top.Target = "SysAdmin/SysAppPublish_List";

                top.SetChildren(GetChildrenList(new SysMenu[]
                {
                    new SysMenu() { Name = Lang["w_app_publish"],  Target = "SysAdmin/SysAppPublish_List", Tag = string.Empty }
                }));
                list.Add(top);
            }
            else
            {
                List<SysMenu> list = TopMenuList;
                top = new SysMenu();
                // In this branch the name is the raw key, while the publish variant above uses the
                // translated label.
                top.Name = "w_control_panel";
                top.Target = "SysAdmin/Admin_Index";

                top.SetChildren(GetChildrenList(new SysMenu[]
                {
                    new SysMenu() { Name = Lang["w_system_parameter"], Target = "SysAdmin/Admin_Index#SystemParametersManager", Tag = string.Empty }
                    , new SysMenu() { Name = Lang["w_home_parameter"], Target = "SysAdmin/Admin_Index#HomePageParametersManager", Tag = string.Empty }
                    , new SysMenu() { Name = Lang["w_app_publish"],  Target = "SysAdmin/SysAppPublish_List", Tag = string.Empty }
                }));
                list.Add(top);
                #region 工具箱菜单项
                list = TopMenuList;
                top = new SysMenu();
                // The toolbox top reuses the control-panel label and opens the publish list.
                top.Name = Lang["w_control_panel"];
                top.Target = "SysAdmin/SysAppPublish_List";

                top.SetChildren(GetChildrenList(new SysMenu[]
                {
                    new SysMenu() { Name = Lang["w_AllModelsConsistency"], Target = "Toolkit/DbAllTablesConsistency", Tag = string.Empty },
                    new SysMenu() { Name = Lang["w_GenProjectClass"], Target = "SysTool/GenDatabaseProject", Tag = string.Empty },
                    new SysMenu() { Name = Lang["w_DataImport"], Target = "Toolkit/ImportAll2", Tag = string.Empty },
                    new SysMenu() { Name = "w_DataExport", Target = "Toolkit/ExportAll2", Tag = string.Empty },
                    new SysMenu() { Name = "w_CreateScript", Target = "Toolkit/CreateScript", Tag = string.Empty },
                    new SysMenu() { Name = "w_SystemReset", Target = "Toolkit/SystemReset", Tag = string.Empty },
                    new SysMenu() { Name = "w_GenTablesScript", Target = "Toolkit/GenTablesScript", Tag = string.Empty }
                }));
                list.Add(top);
                #endregion
            }
        }

        /// <summary>
        /// Resolves each key through the resources for the session's language and stores the result
        /// under the same key. Dictionary.Add throws on a duplicate key, so calling this twice on
        /// the same dictionary would fail.
        /// </summary>
        protected void InitLang(Dictionary<string, string> Lang)
        {
            Lang.Add("w_cockpit", Sys.Resources.Lang.GetString(CurrentSession.Lang, "w_cockpit"));
            Lang.Add("w_system_parameter", Sys.Resources.Lang.GetString(CurrentSession.Lang, "w_system_parameter"));
            Lang.Add("w_home_parameter", Sys.Resources.Lang.GetString(CurrentSession.Lang, "w_home_parameter"));
            Lang.Add("w_control_panel", Sys.Resources.Lang.GetString(CurrentSession.Lang, "w_control_panel"));
            Lang.Add("w_AllModelsConsistency", Sys.Resources.Lang.GetString(CurrentSession.Lang, "w_AllModelsConsistency"));
            Lang.Add("w_WorkflowDefine", Sys.Resources.Lang.GetString(CurrentSession.Lang, "w_WorkflowDefine"));
            Lang.Add("w_toolkit", Sys.Resources.Lang.GetString(CurrentSession.Lang, "w_toolkit"));
            Lang.Add("w_app_publish", Sys.Resources.Lang.GetString(CurrentSession.Lang, "w_app_publish"));
            Lang.Add("w_GenProjectClass", Sys.Resources.Lang.GetString(CurrentSession.Lang, "w_GenProjectClass"));
            Lang.Add("w_modelDefine", Sys.Resources.Lang.GetString(CurrentSession.Lang, "w_modelDefine"));
            Lang.Add("w_DataImport", Sys.Resources.Lang.GetString(CurrentSession.Lang, "w_DataImport"));
            Lang.Add("w_system_manage", Sys.Resources.Lang.GetString(CurrentSession.Lang, "w_system_manage"));
            Lang.Add("w_menu_manage", Sys.Resources.Lang.GetString(CurrentSession.Lang, "w_menu_manage"));
            Lang.Add("w_app_manage", Sys.Resources.Lang.GetString(CurrentSession.Lang, "w_app_manage"));
            Lang.Add("w_app_popedom", Sys.Resources.Lang.GetString(CurrentSession.Lang, "w_app_popedom"));
            Lang.Add("w_search_manage", Sys.Resources.Lang.GetString(CurrentSession.Lang, "w_search_manage"));
            Lang.Add("w_option_manage", Sys.Resources.Lang.GetString(CurrentSession.Lang, "w_option_manage"));
            Lang.Add("w_appstore", Sys.Resources.Lang.GetString(CurrentSession.Lang, "w_appstore"));
            Lang.Add("w_parameters_manage", Sys.Resources.Lang.GetString(CurrentSession.Lang, "w_parameters_manage"));
            Lang.Add("w_flow_parameter", Sys.Resources.Lang.GetString(CurrentSession.Lang, "w_flow_parameter"));
            Lang.Add("w_log_manage", Sys.Resources.Lang.GetString(CurrentSession.Lang, "w_log_manage"));
            Lang.Add("w_login_log", Sys.Resources.Lang.GetString(CurrentSession.Lang, "w_login_log"));
            Lang.Add("w_system_log", Sys.Resources.Lang.GetString(CurrentSession.Lang, "w_system_log"));
            Lang.Add("w_record_log", Sys.Resources.Lang.GetString(CurrentSession.Lang, "w_record_log"));
            Lang.Add("w_operation_log", Sys.Resources.Lang.GetString(CurrentSession.Lang, "w_operation_log"));
            Lang.Add("w_ModelSynchronization", Sys.Resources.Lang.GetString(CurrentSession.Lang, "w_ModelSynchronization"));
            Lang.Add("w_user", Sys.Resources.Lang.GetString(CurrentSession.Lang, "w_user"));
            Lang.Add("w_Portal", Sys.Resources.Lang.GetString(CurrentSession.Lang, "w_Portal"));
            Lang.Add("w_password", Sys.Resources.Lang.GetString(CurrentSession.Lang, "w_password"));
            Lang.Add("w_ExitSystem", Sys.Resources.Lang.GetString(CurrentSession.Lang, "w_ExitSystem"));
            Lang.Add("w_api_testing", Sys.Resources.Lang.GetString(CurrentSession.Lang, "w_api_testing"));
            Lang.Add("w_app_store", Sys.Resources.Lang.GetString(CurrentSession.Lang, "w_app_store"));
        }

        /// <summary>
        /// 设置默认app和categoryno
        /// </summary>
        /// <param name="outSysCategoryList"></param>
        public void SetDefaultAppAndCategoryNo(List<SysCategory> outSysCategoryList, bool IgnoreName)
        {
            // Picks the last category whose IgnoreName equals the argument: the loop does not stop
            // at the first match. If none matches, it falls back to the first item. For example,
            // with IgnoreName values [true, false, true] and argument true, the third item is
            // picked. An empty list leaves ViewData unchanged.
            SysCategory sc = null;

            foreach (SysCategory item in outSysCategoryList)
            {
                if (item.IgnoreName == IgnoreName)
                {
                    sc = item;
                }
            }

            if (sc == null && outSysCategoryList.Count > 0)
            {
                sc = outSysCategoryList[0];
            }

            if (sc != null)
            {
                ViewData["AppNO"] = sc.AppNO;
                ViewData["SNO"] = sc.SerialNo;
            }
        }

        /// <summary>
        /// Read sets all five button entries. Design sets the four detail entries, ReadList sets
        /// only the normal-list entry, and any other status sets nothing.
        /// </summary>
        protected void SetDefaultButtonViewData(string stype)
        {
            if (stype == SStatus.Read || stype == SStatus.Design)
            {
                ViewData["DefaultOperateDetailEdit"] = QuanoTec.Sys.Model.SysDefaultOperate.CreateDefaultDetail().SerializePairs();
                ViewData["DefaultOperateDetailList"] = QuanoTec.Sys.Model.SysDefaultOperate.FourthDetail.SerializePairs();
                ViewData["DefaultOperateDetailView"] = QuanoTec.Sys.Model.SysDefaultOperate.FifthDetail.SerializePairs();
                ViewData["DefaultOperateDetailPrint"] = QuanoTec.Sys.Model.SysDefaultOperate.ThirdDetail.SerializePairs();

            }
            if (stype == SStatus.Read || stype == SStatus.ReadList)
            {
                ViewData["DefaultOperateNormalList"] = QuanoTec.Sys.Model.SysDefaultOperate.SixthDetail.SerializePairs();
            }
        }
    }
}
