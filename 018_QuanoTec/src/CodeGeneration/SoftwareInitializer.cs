/*
 * Turns one shared init configuration, with its list of generation steps, into a full set of
 * system records, then writes them out. BuildInstallData works in memory only: it creates the
 * global settings, the main database record and the first user, and walks the steps in fixed
 * passes that fill each step's settings, masters, categories, forms, tables, pick lists and menus.
 * SaveAllData then writes those objects through the data-access classes and runs insert builders
 * whose returned keys feed later inserts. SaveInitData can run afterwards for steps that carry
 * filter text. State moves only through GetInitConfig() and the per-step GenerateModel objects, so
 * the build pass must finish before any save.
 */
using App.Codegen;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using Containers;
using Core;
using Core2;
using Models;
using PageGeneration;
using System;
using System.Collections.Generic;
using System.Text;
using Widgets;
using QuanoTec.AppTools;
using QuanoTec.Design;
using QuanoTec.Framework.ADO;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.DAL;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Tools.SoftInit;
using QuanoTec.Util;
using QuanoTec.Util.Com;

namespace CodeGeneration
{
    /// <summary>
    /// Has no fields of its own; every value built here is parked on the InitConfig from
    /// GetInitConfig() or on a GenerateModel step, and the Save methods later read the same objects
    /// back.
    /// </summary>
    internal class SoftwareInitializer : SysSetupBuilder
    {
        /// <summary>
        /// Each pass below runs over all steps before the next pass starts, so a later pass can
        /// rely on what an earlier pass set on any step. For example, AddFunctionMenus reads
        /// model.Menu, which BuildMenuTree set, and may add menus to the secondary step. None of
        /// the Save methods is called from here.
        /// </summary>
        internal void BuildInstallData(StringBuilder sb)
        {
            // The global and database records go onto the config first because ConfigureAccount
            // and ConfigureAppPackage later write into GetSysGlobal(), and InitFunction reads
            // KeyType from the same config.
            QuanoTec.Sys.Model.SysGlobal sysGlobal = CreateSysGlobal(sb);
            GetInitConfig().SetSysGlobal(sysGlobal);
            GetInitConfig().SetSysSetDatabase(CreateSysSetDatabase(sb));
            // InitFunction gives each step its Setting, masters and categories. Later passes call
            // model.Setting.Set... and read ParentCategory, so this pass has to come first.
            foreach (var item in GetInitConfig().InitSteps)
            {
                InitFunction(item, sb);
            }
            // A single PickListBuilder is shared by every later pass and by all steps, so lists
            // built for one step stay in the same builder while the next step is handled.
            var pickListBuilder = new PickListBuilder();
            pickListBuilder.SetInitConfig(GetInitConfig());
            InitGlobalPickLists(GetInitConfig(), pickListBuilder, sb);
            foreach (var item in GetInitConfig().InitSteps)
            {
                // When ModeType is 2, this pass, the menu-tree pass and the account pass are
                // skipped for every step. Free controllers and the JSON config in the last pass
                // still run.
                if (GetInitConfig().ModeType != 2)
                {
                    ConfigureAppPackage(item, pickListBuilder, sb);
                }
            }
            foreach (var item in GetInitConfig().InitSteps)
            {
                if (GetInitConfig().ModeType != 2)
                {
                    BuildMenuTree(item, pickListBuilder, sb);
                }
            }
            foreach (var item in GetInitConfig().InitSteps)
            {
                if (GetInitConfig().ModeType != 2)
                {
                    ConfigureAccount(item, pickListBuilder, sb);
                }
            }
            // Last per-step pass. Only the function-menu call depends on ModeType;
            // BuildFreeController and BuildJsonConfig run for every step in any mode.
            foreach (var item in GetInitConfig().InitSteps)
            {
                if (GetInitConfig().ModeType != 2)
                {
                    AddFunctionMenus(item, sb);
                }
                BuildFreeController(item, sb);
                BuildJsonConfig(item, GetInitConfig(), sb);
            }
            // Runs after all step passes because it reads the primary step's ParentCategory and
            // SubController and its FreeController serial, which those passes fill in.
            BuildGlobalPages(sysGlobal, sb);
            CreateSysUser(sb);
        }

        /// <summary>
        /// Builds the first user in memory only. SaveSysUser writes it later from
        /// GetInitConfig().Sysuser.
        /// </summary>
        private void CreateSysUser(StringBuilder sb)
        {
            QuanoTec.Sys.Model.SysUser user = new QuanoTec.Sys.Model.SysUser();
            InitBasicFields(user);
            user.UserID = GetInitConfig().UserAccount;
            // The Phone field receives the MD5 digest of the configured password, not the plain
            // password.
            user.Phone = CryptKit.MD5(GetInitConfig().UserPassword);
            user.IsSuper = true;
            user.DisplayName = ResourceKeys.blxd();
            user.Remark = ResourceKeys.blxe();
            user.Name = GetInitConfig().UserAccount;
            // The serial comes from KeyMigrator.BuildInitKey using the user name, so the serial
            // depends only on the configured account.
            user.SerialNo = KeyMigrator.BuildInitKey(InitSnoKey.SysUser, user.Name);
            GetInitConfig().Sysuser = user;
        }

        /// <summary>
        /// Builds the main database record that CreateSysGlobal also points at: both use
        /// DefaultDbSno, here as SerialNo and there as ViewPath.
        /// </summary>
        private QuanoTec.Sys.Model.SysSetDatabase CreateSysSetDatabase(StringBuilder sb)
        {
            QuanoTec.Sys.Model.SysSetDatabase database = new QuanoTec.Sys.Model.SysSetDatabase();
            InitPackageFields(database);
            database.SerialNo = DefaultDbSno;
            // IsMain = 1 marks this record as the main database.
            database.IsMain = 1;
            database.Name = GetInitConfig().GetTemplateName();
            database.Remark = GetInitConfig().GetTemplateName();
            database.DbType = GetMainBusDbType();
            // Copies the main business-database connection settings from the config into the
            // record.
            GetInitConfig().WriteMainBusTo(database);
            database.ColKeyAlias = ResourceKeys.ajyg();
            database.ViewNameStr = ResourceKeys.amcf();
            database.KeyType = GetInitConfig().KeyType;
            // The column key name follows the same rule as the DatabaseName text in
            // CreateSysGlobal. KeyNameType 1 uses the configured KeyName; any other value uses the
            // resource default.
            if (GetInitConfig().KeyNameType == 1)
            {
                database.ColKeyName = GetInitConfig().KeyName;
            }
            else
            {
                database.ColKeyName = ResourceKeys.axkd();
            }
            return database;
        }

        /// <summary>
        /// Runs only for the active step, in the third pass, after ConfigureAppPackage. The account
        /// table is initialised here only for the old account type. ConfigureAppPackage handles the
        /// new type, so at most one of the two runs per step.
        /// </summary>
        private void ConfigureAccount(GenerateModel model, PickListBuilder pickListBuilder, StringBuilder sb)
        {
            if (model.IsActive)
            {
                if (!AppEnvironment.IsNewAccountType)
                {
                    AccountInitializer accountInitializer = new AccountInitializer();
                    accountInitializer.SetInitConfig(GetInitConfig());
                    accountInitializer.InitAccount(model, sb, true);
                    if (GetInitConfig().GetAccountTable() != null)
                    {
                        // The Sys global keeps related values in pairs: a flag set to 1 next to a
                        // serial. Here Offset = 1 goes with Region = the account table serial. The
                        // same pattern appears below as Batch/Proxy and Threads/Endpoint.
                        GetInitConfig().GetSysGlobal().SetOffset(1);
                        GetInitConfig().GetSysGlobal().SetRegion(GetInitConfig().GetAccountTable().SerialNo);
                    }
                    // The login account pick list is built from the account table, its key column
                    // and a column looked up by a resource name. It is saved later in SaveFunction
                    // for the active step.
                    GetInitConfig().LoginAccountPick = pickListBuilder.CreateColumnPickList(model, GetInitConfig().GetAccountTable(), GetInitConfig().AccountKeyColumn, this.FindColumnByName(GetInitConfig().GetAccountTable(), ResourceKeys.blxf()), sb);
                }
                // The OAuth client, log table and auth-login builders run for the active step
                // whatever the account type is.
                OauthClientInitializer oauthInitializer = new OauthClientInitializer();
                oauthInitializer.SetInitConfig(GetInitConfig());
                oauthInitializer.InitializeOauthClient(model, sb);
                if (GetInitConfig().OauthClientTable != null)
                {
                    GetInitConfig().GetSysGlobal().SetBatch(1);
                    GetInitConfig().GetSysGlobal().SetProxy(GetInitConfig().OauthClientTable.SerialNo);
                }
                LogSetupBuilder logBuilder = new LogSetupBuilder();
                logBuilder.SetInitConfig(GetInitConfig());
                logBuilder.BuildLogTable(model, sb);
                AuthLoginBuilder authLoginBuilder = new AuthLoginBuilder();
                authLoginBuilder.SetInitConfig(GetInitConfig());
                authLoginBuilder.BuildAuthLogin(model, sb);
                if (GetInitConfig().AuthLoginAccountColumn != null)
                {
                    GetInitConfig().GetSysGlobal().SetThreads(1);
                    GetInitConfig().GetSysGlobal().SetEndpoint(GetInitConfig().AuthLoginAccountColumn.SerialNo);
                }
                // Cert, Limit and Quota are set after the builders, so they overwrite whatever a
                // builder may have set on the global.
                GetInitConfig().GetSysGlobal().SetCert(ResourceKeys.ahpr());
                GetInitConfig().GetSysGlobal().SetLimit(0);
                GetInitConfig().GetSysGlobal().SetQuota(0);
            }
        }

        /// <summary>
        /// Runs in the last pass, so model.Menu is already the root menu that BuildMenuTree
        /// created. Menus get sort numbers counting up from RowNo + 100; for example, a RowNo of
        /// 9000 gives 9100 to the first menu added here and 9101 to the next.
        /// </summary>
        private void AddFunctionMenus(GenerateModel model, StringBuilder sb)
        {
            QuanoTec.Sys.Model.SysMenu menu = model.Menu;
            int sort = menu.RowNo + 100;
            MenuBuilder menuBuilder = new MenuBuilder();
            menuBuilder.SetInitConfig(GetInitConfig());
            // InitializeMenus runs on a new MenuBuilder for this step, separate from the builder
            // used in BuildMenuTree.
            menuBuilder.InitializeMenus(model, sb);
            if (model.IsActive)
            {
                model.menuList.Add(menuBuilder.CreateFormMenu(model, sb, GetInitConfig().GetMainForm(), sort++, menu.SerialNo, model.PageTitle, GetDefaultIcon(), GetNoneIconType()));
            }
            else if (model.IsRoleBased && !string.IsNullOrEmpty(model.Name) && model.PickList != null)
            {
                AccountInitializer accountInitializer = new AccountInitializer();
                accountInitializer.SetInitConfig(GetInitConfig());
                // Passing false here, instead of the true used for the active step, runs the
                // account initialisation in its secondary form for this role-based step.
                accountInitializer.InitAccount(model, sb, false);
                model.menuList.Add(menuBuilder.CreateFormMenu(model, sb, model.SummaryForm, sort++, menu.SerialNo, model.PageTitle, GetDefaultIcon(), GetNoneIconType()));
            }
            PageControllerBuilder codeGenerator = new PageControllerBuilder();
            codeGenerator.SetInitConfig(GetInitConfig());
            codeGenerator.BuildControllerCode(model, sb);
            // Steps flagged IsIndexed get a menu for a free page looked up by a resource name
            // inside their FreeController.
            if (model.IsIndexed)
            {
                QuanoTec.Sys.Model.SysFreePage freePage = this.FindFreePageByName(model.FreeController, ResourceKeys.blxg());
                model.menuList.Add(menuBuilder.CreateFreePageMenu(model, sb, freePage, model.FreeController.Name, sort++, menu.SerialNo, model.PageTitle, GetDefaultIcon(), GetNoneIconType()));
            }
            if (model.IsActive)
            {
                model.menuList.Add(menuBuilder.CreateFormMenu(model, sb, GetInitConfig().OauthClientForm, sort++, menu.SerialNo, model.PageTitle, GetDefaultIcon(), GetNoneIconType()));
                model.menuList.Add(menuBuilder.CreateReportMenu(model, sb, GetInitConfig().AuthLoginReport, sort++, menu.SerialNo, model.PageTitle, GetDefaultIcon(), GetNoneIconType()));
                model.menuList.Add(menuBuilder.CreateReportMenu(model, sb, GetInitConfig().LogReport, sort++, menu.SerialNo, model.PageTitle, GetDefaultIcon(), GetNoneIconType()));
            }
            else
            {
                if (model.PrintForm != null)
                {
                    GenerateModel printTarget = GetInitConfig().FindSecondaryStep();
                    printTarget.menuList.Add(menuBuilder.CreateFormMenu(printTarget, sb, model.PrintForm, sort++, printTarget.Menu.SerialNo, printTarget.PageTitle, GetDefaultIcon(), GetNoneIconType()));
                }
                if (model.DashboardForm != null)
                {
                    GenerateModel dashboardTarget = GetInitConfig().FindSecondaryStep();
                    dashboardTarget.menuList.Add(menuBuilder.CreateFormMenu(dashboardTarget, sb, model.DashboardForm, sort++, dashboardTarget.Menu.SerialNo, dashboardTarget.PageTitle, GetDefaultIcon(), GetNoneIconType()));
                }
                if (model.ChartForm != null)
                {
                    GenerateModel chartTarget = GetInitConfig().FindSecondaryStep();
                    chartTarget.menuList.Add(menuBuilder.CreateFormMenu(chartTarget, sb, model.ChartForm, sort++, chartTarget.Menu.SerialNo, chartTarget.PageTitle, GetDefaultIcon(), GetNoneIconType()));
                }
            }
        }

        /// <summary>
        /// Only visible steps get free-page code. Their SecondaryMaster exists because InitFunction
        /// creates it only when IsVisible is true.
        /// </summary>
        private void BuildFreeController(GenerateModel model, StringBuilder sb)
        {
            if (model.IsVisible)
            {
                PageCodeWriter pageWriter = new PageCodeWriter();
                pageWriter.SetInitConfig(GetInitConfig());
                pageWriter.GenerateFreeCode(model, sb);
                // ExtraJson2 is built by putting SubController.SerialNo between two resource
                // strings, so SubController has to be set by the time this line runs.
                model.SecondaryMaster.ExtraJson2 = ResourceKeys.blxh() + model.SubController.SerialNo + ResourceKeys.blxi();
                AddPackageItems(model, sb);
            }
        }

        /// <summary>
        /// Public entry point that runs FreePageBuilder for a step. BuildFreeController calls it
        /// after the free code has been written.
        /// </summary>
        public void AddPackageItems(GenerateModel model, StringBuilder sb)
        {
            FreePageBuilder freePageBuilder = new FreePageBuilder();
            freePageBuilder.SetInitConfig(GetInitConfig());
            freePageBuilder.Generate(model, sb);
        }

        /// <summary>
        /// Root menus use one of two icons, chosen by UsesFontAwesome. GetListMenuIcon uses the
        /// same switch for list-form menus.
        /// </summary>
        private string GetRootMenuIcon()
        {
            if (this.UsesFontAwesome)
            {
                return ResourceKeys.blxj();
            }
            return ResourceKeys.blxk();
        }

        private string GetListMenuIcon()
        {
            if (this.UsesFontAwesome)
            {
                return ResourceKeys.blxl();
            }
            return ResourceKeys.blxm();
        }

        private string GetDefaultIcon()
        {
            return ResourceKeys.ahpr();
        }

        /// <summary>
        /// Most menus are created with the None icon type and the default icon. Only the root menu
        /// and the list-form menu use the Icon type.
        /// </summary>
        private QuanoTec.Sys.Model.IconImageType GetNoneIconType()
        {
            return QuanoTec.Sys.Model.IconImageType.None;
        }

        private QuanoTec.Sys.Model.IconImageType GetIconType()
        {
            return QuanoTec.Sys.Model.IconImageType.Icon;
        }

        /// <summary>
        /// Runs in the first menu-related pass. With IsAppPackage set, it builds two package
        /// records: one named with the step alias plus a suffix, one with the bare alias.
        /// SaveSettingAndMasters writes both before anything else for the step.
        /// </summary>
        internal void ConfigureAppPackage(GenerateModel model, PickListBuilder pickListBuilder, StringBuilder sb)
        {
            if (GetInitConfig().IsAppPackage)
            {
                model.AppPackage = this.CreateAppPackage(model, model.Alias + ResourceKeys.blxn(), model.QualifyFolder(ResourceKeys.blxo()), sb);
                model.BasePackage = this.CreateAppPackage(model, model.Alias, model.QualifyFolder(ResourceKeys.blxp()), sb);
            }
            // The new account type initialises the account here, one pass earlier than the old
            // type does in ConfigureAccount. The Offset/Region pairing and the login pick list
            // that follow mirror that method.
            if (model.IsActive && AppEnvironment.IsNewAccountType)
            {
                AccountInitializer accountInitializer = new AccountInitializer();
                accountInitializer.SetInitConfig(GetInitConfig());
                accountInitializer.InitAccount(model, sb, true);
                if (GetInitConfig().GetAccountTable() != null)
                {
                    GetInitConfig().GetSysGlobal().SetOffset(1);
                    GetInitConfig().GetSysGlobal().SetRegion(GetInitConfig().GetAccountTable().SerialNo);
                }
                GetInitConfig().LoginAccountPick = pickListBuilder.CreateColumnPickList(model, GetInitConfig().GetAccountTable(), GetInitConfig().AccountKeyColumn, this.FindColumnByName(GetInitConfig().GetAccountTable(), ResourceKeys.blxf()), sb);
            }
        }

        /// <summary>
        /// Builds the step's menu tree and, when the step has a user function, its tables, forms
        /// and pick lists. The root menu gets sort 9000 and becomes model.Menu, which
        /// AddFunctionMenus reads in a later pass.
        /// </summary>
        internal void BuildMenuTree(GenerateModel model, PickListBuilder pickListBuilder, StringBuilder sb)
        {
            MenuBuilder menuBuilder = new MenuBuilder();
            menuBuilder.SetInitConfig(GetInitConfig());
            menuBuilder.InitializeMenus(model, sb);
            int sort = 9000;
            QuanoTec.Sys.Model.SysMenu rootMenu = menuBuilder.CreateNothingMenu(model, sb, ResourceKeys.blxq(), ResourceKeys.avhp(), sort++, model.PageTitle, this.GetRootMenuIcon(), GetIconType());
            this.SetPackageNo(rootMenu, model, false);
            model.menuList.Add(rootMenu);
            model.Menu = rootMenu;
            // Everything in this block is skipped when userFunType is Empty. SaveFunction and
            // SaveMenusAndBindings use the same check, so such steps end up with only the root
            // menu and, if active, the report and page pair below.
            if (model.userFunType != QuanoTec.Tools.SoftInit.UserFunType.Empty)
            {
                TableSetupBuilder sysSetBuilder = new TableSetupBuilder();
                sysSetBuilder.SetInitConfig(GetInitConfig());
                sysSetBuilder.Generate(model, sb);
                model.Setting.HasUser = true;
                // The three optional blocks need the flag, an inactive step and more than one init
                // step. SaveFunction and SaveMenusAndBindings repeat exactly these guards, so any
                // change has to be made in all three places.
                if (model.IsHidden && !model.IsActive && GetInitConfig().InitSteps.Count > 1)
                {
                    ConfigureSubFunctions(model, pickListBuilder, sb);
                }
                if (model.IsUnique && !model.IsActive && GetInitConfig().InitSteps.Count > 1)
                {
                    ConfigureLinkedColumns(model, pickListBuilder, sb);
                }
                if (model.IsRequired && !model.IsActive && GetInitConfig().InitSteps.Count > 1)
                {
                    // Static pick list with one entry. Depth = 1 together with Pattern = its
                    // serial records on the Setting that the list exists. InitFunction had reset
                    // these to 0 and a default value.
                    var xDict = new Dictionary<string, string>() { { ResourceKeys.aizx(), ResourceKeys.almg() } };
                    model.PrintLookup = pickListBuilder.CreateStaticPickList(model, model.Alias + ResourceKeys.blja(), model.QualifyName(ResourceKeys.blxr()), xDict, sb);
                    model.Setting.SetDepth(1);
                    model.Setting.SetPattern(model.PrintLookup.SerialNo);
                }
                DetailFormBuilder detailFormBuilder = new DetailFormBuilder();
                detailFormBuilder.SetInitConfig(GetInitConfig());
                detailFormBuilder.BuildDetailForm(model, sb);
                // When a source table exists, Rank/Label record it. The step's PickList is built
                // only when Name is non-empty, and AddFunctionMenus and SaveMenusAndBindings later
                // test for that PickList.
                if (model.SourceTable != null)
                {
                    model.Setting.SetRank(1);
                    model.Setting.SetLabel(model.SourceTable.SerialNo);
                    if (!string.IsNullOrEmpty(model.Name))
                    {
                        model.PickList = pickListBuilder.CreateColumnPickList(model, model.SourceTable, model.AuditColumn, this.FindColumnByName(model.SourceTable, ResourceKeys.akez()), sb);
                    }
                }
                // The lookup list is created for every step that reaches this point, and its
                // serial goes into Notice. SaveFunction saves it without a null check.
                model.LookupList = pickListBuilder.CreateColumnPickList(model, model.Table, model.Column, this.FindColumnByName(model.Table, ResourceKeys.akez()), sb);
                model.Setting.SetNotice(model.LookupList.SerialNo);
                if (model.ChartForm != null && !string.IsNullOrEmpty(model.Name))
                {
                    QuanoTec.Sys.Model.SysSetColumn auditColumn = model.AuditColumn;
                    QuanoTec.Sys.Model.SysSetColumn nameColumn = QuanoTec.Sys.Model.SysSetColumn.FindColumnByName(model.Table.ColumnList, model.PascalName);
                    this.CreateSubFormRelation(model, model.ChartForm, model.HelpForm, auditColumn, nameColumn, null, sb, true);
                }
                // The summary pick list starts out built from the same table and columns as
                // LookupList. It then gets resource prefixes on Name and Alias and a fresh serial
                // from BuildInitKey on the new name, so its serial differs from LookupList's.
                if (!model.IsActive)
                {
                    model.SummaryPickList = pickListBuilder.CreateColumnPickList(model, model.Table, model.Column, this.FindColumnByName(model.Table, ResourceKeys.akez()), sb);
                    model.SummaryPickList.Name = ResourceKeys.alye() + model.SummaryPickList.Name;
                    model.SummaryPickList.Alias = ResourceKeys.ancl() + model.SummaryPickList.Alias;
                    model.SummaryPickList.SerialNo = KeyMigrator.BuildInitKey(InitSnoKey.SPL, model.SummaryPickList.Name);
                    // The key column is looked up by model.Name, and its Name and Alias feed the
                    // summary condition that SaveFunction saves next to SummaryPickList.
                    QuanoTec.Sys.Model.SysSetColumn keyColumn = this.FindColumnByName(model.Table, model.Name);
                    QuanoTec.Sys.Model.SysSetCondition condition = this.CreateCondition(model, model.SummaryPickList.SerialNo, model.Table, keyColumn, keyColumn.Name, keyColumn.Alias, sb);
                    model.SummaryCondition = condition;
                }
                // AddDetailMenu, AddFormMenus, AddWorkflowMenu and AddReportMenus take sort by
                // value, so their increments do not move this method's counter. After the root
                // takes 9000, the detail, form-settings and workflow report menus each get 9001,
                // the workflow group menu also takes 9001, and the main and list menus take 9002
                // and 9003.
                if (model.IsRoleBased)
                {
                    AddDetailMenu(model, pickListBuilder, menuBuilder, rootMenu, sort, sb);
                }
                if (model.userFunType == QuanoTec.Tools.SoftInit.UserFunType.RoleFunDepartment || model.userFunType == QuanoTec.Tools.SoftInit.UserFunType.WorkFlow)
                {
                    AddFormMenus(model, pickListBuilder, menuBuilder, rootMenu, sort, sb);
                    if (model.userFunType == QuanoTec.Tools.SoftInit.UserFunType.WorkFlow)
                    {
                        // AddWorkflowMenu sets Visible to true. If Visible is already true, the
                        // step is marked IsReadOnly instead, and SaveFunction then skips
                        // SaveWorkflowPages for it.
                        if (!model.Setting.GetVisible())
                        {
                            AddWorkflowMenu(model, pickListBuilder, menuBuilder, rootMenu, sort, sb);
                        }
                        else
                        {
                            model.IsReadOnly = true;
                        }
                        QuanoTec.Sys.Model.SysMenu workflowMenu = menuBuilder.CreateNothingMenu(model, sb, ResourceKeys.amaj(), ResourceKeys.anch(), sort++, model.PageTitle, GetDefaultIcon(), GetNoneIconType());
                        model.menuList.Add(workflowMenu);
                        this.SetPackageNo(workflowMenu, model, false);
                        AddReportMenus(model, pickListBuilder, menuBuilder, workflowMenu, sort, sb);
                    }
                }
                QuanoTec.Sys.Model.SysMenu mainMenu = menuBuilder.CreateFormMenu(model, sb, model.MainForm, sort++, rootMenu.SerialNo, model.PageTitle, GetDefaultIcon(), GetNoneIconType());
                // Inactive steps keep the main form menu but get a replacement title and a URL
                // built around LowerCamelName.
                if (!model.IsActive)
                {
                    mainMenu.Title = ResourceKeys.alub();
                    mainMenu.Url = ResourceKeys.blxs() + model.LowerCamelName + ResourceKeys.ahoy();
                }
                model.menuList.Add(mainMenu);
                model.menuList.Add(menuBuilder.CreateFormMenu(model, sb, model.ListForm, sort++, rootMenu.SerialNo, model.PageTitle, this.GetListMenuIcon(), GetIconType()));
            }
            // Only the active step gets the report page and the page pair. These calls take sort
            // by ref, so each menu they add advances this counter, and the extra increments leave
            // a gap before each one.
            if (model.IsActive)
            {
                sort++;
                AddReportPage(model, pickListBuilder, menuBuilder, rootMenu, ref sort, sb);
                sort++;
                AddPagePair(model, pickListBuilder, menuBuilder, rootMenu, ref sort, sb);
            }
        }

        /// <summary>
        /// Builds the setup form and a print pick list from SummaryTable. Spread = 1 with Mask =
        /// the list serial records it on the Setting. SaveSubFunctions writes these objects under
        /// the same guard.
        /// </summary>
        internal void ConfigureSubFunctions(GenerateModel model, PickListBuilder pickListBuilder, StringBuilder sb)
        {
            SetupFormBuilder setupFormBuilder = new SetupFormBuilder();
            setupFormBuilder.SetInitConfig(GetInitConfig());
            setupFormBuilder.BuildSetupForm(model, sb);
            model.PrintPickList = pickListBuilder.CreateColumnPickList(model, model.SummaryTable, model.PrintColumn, this.FindColumnByName(model.SummaryTable, ResourceKeys.atfq()), sb);
            model.Setting.SetSpread(1);
            model.Setting.SetMask(model.PrintPickList.SerialNo);
        }

        /// <summary>
        /// Saved with package-number flag true, like the other objects SaveFunction saves with
        /// true.
        /// </summary>
        internal void SaveSubFunctions(GenerateModel model, StringBuilder sb)
        {
            this.SetPackageNo(model.SummaryTable, model, true);
            this.SaveSetTable(model.SummaryTable, sb);
            this.SetPackageNo(model.PrintForm, model, true);
            this.SaveSetForm(model.PrintForm, sb);
            this.SetPackageNo(model.PrintPickList, model, true);
            SavePickList(model.PrintPickList, sb);
        }

        /// <summary>
        /// Counterpart of ConfigureSubFunctions for the chart table: it builds the dashboard pick
        /// list and records it through Margin = 1 and Stamp = its serial. SaveLinkedColumns writes
        /// it.
        /// </summary>
        internal void ConfigureLinkedColumns(GenerateModel model, PickListBuilder pickListBuilder, StringBuilder sb)
        {
            FormSetupBuilder formSetupBuilder = new FormSetupBuilder();
            formSetupBuilder.SetInitConfig(GetInitConfig());
            formSetupBuilder.BuildSetupTable(model, sb);
            model.DashboardPickList = pickListBuilder.CreateColumnPickList(model, model.ChartTable, model.DashboardColumn, this.FindColumnByName(model.ChartTable, ResourceKeys.blrw()), sb);
            model.Setting.SetMargin(1);
            model.Setting.SetStamp(model.DashboardPickList.SerialNo);
        }

        internal void SaveLinkedColumns(GenerateModel model, StringBuilder sb)
        {
            this.SetPackageNo(model.ChartTable, model, true);
            this.SaveSetTable(model.ChartTable, sb);
            this.SetPackageNo(model.DashboardForm, model, true);
            this.SaveSetForm(model.DashboardForm, sb);
            this.SetPackageNo(model.DashboardPickList, model, true);
            SavePickList(model.DashboardPickList, sb);
        }

        /// <summary>
        /// Builds the role-based detail structure: operate table, status pick list (serial to Tip),
        /// detail table and setup, then a collection column on ParentTable that points at
        /// DetailTable, and a sub-form relation between EditForm and DetailForm. Enabled is set to
        /// true at the end. SaveDetailPages persists it.
        /// </summary>
        internal void AddDetailMenu(GenerateModel model, PickListBuilder pickListBuilder, MenuBuilder menuBuilder, QuanoTec.Sys.Model.SysMenu parentMenu, int sort, StringBuilder sb)
        {
            OperateSetupBuilder operateBuilder = new OperateSetupBuilder();
            operateBuilder.SetInitConfig(GetInitConfig());
            operateBuilder.BuildOperateTable(model, sb);
            model.StatusList = pickListBuilder.CreateColumnPickList(model, model.ParentTable, model.CodeColumn, this.FindColumnByName(model.ParentTable, ResourceKeys.blta()), sb);
            model.Setting.SetTip(model.StatusList.SerialNo);
            DetailSetupBuilder detailBuilder = new DetailSetupBuilder();
            detailBuilder.SetInitConfig(GetInitConfig());
            detailBuilder.BuildDetailTable(model, sb);
            SysSetGenerator setupGenerator = new SysSetGenerator();
            setupGenerator.SetInitConfig(GetInitConfig());
            setupGenerator.GenerateSetup(model, sb);
            // Footer receives SignColumn's serial, so SignColumn has to be set by the builders
            // that ran just above.
            model.Setting.SetFooter(model.SignColumn.SerialNo);
            QuanoTec.Sys.Model.SysSetColumn codeColumn = model.CodeColumn;
            QuanoTec.Sys.Model.SysSetColumn labelColumn = model.LabelColumn;
            QuanoTec.Sys.Model.SysSetColumn collectionColumn = operateBuilder.CreateCollectionColumn(model, model.ParentTable, ResourceKeys.blxt(), model.DetailTable.Alias, model.DetailTable, labelColumn);
            operateBuilder.CreateSubFormRelation(model, model.EditForm, model.DetailForm, codeColumn, labelColumn, collectionColumn, sb, false);
            model.menuList.Add(menuBuilder.CreateFormMenu(model, sb, model.EditForm, sort++, parentMenu.SerialNo, model.PageTitle, GetDefaultIcon(), GetNoneIconType()));
            model.Setting.SetEnabled(true);
        }

        /// <summary>
        /// Saves the objects that AddDetailMenu's builders created, each one stamped first with the
        /// step's package number using flag false.
        /// </summary>
        internal void SaveDetailPages(GenerateModel model, StringBuilder sb)
        {
            this.SetPackageNo(model.DetailTable, model, false);
            this.SaveSetTable(model.DetailTable, sb);
            this.SetPackageNo(model.DetailForm, model, false);
            this.SaveSetForm(model.DetailForm, sb);
            this.SetPackageNo(model.BridgeTable, model, false);
            this.SaveSetTable(model.BridgeTable, sb);
            this.SetPackageNo(model.PreviewForm, model, false);
            this.SaveSetForm(model.PreviewForm, sb);
            this.SetPackageNo(model.ParentTable, model, false);
            this.SaveSetTable(model.ParentTable, sb);
            this.SetPackageNo(model.EditForm, model, false);
            this.SaveSetForm(model.EditForm, sb);
            this.SetPackageNo(model.StatusList, model, false);
            SavePickList(model.StatusList, sb);
        }

        /// <summary>
        /// Builds the centre file table and form. On the global, IsEnabled4 plus Channel = the
        /// table serial record them. SaveCenterFiles writes the same two objects.
        /// </summary>
        internal void AddCenterFilePage(GenerateModel model, PickListBuilder pickListBuilder, MenuBuilder menuBuilder, QuanoTec.Sys.Model.SysMenu parentMenu, ref int sort, StringBuilder sb)
        {
            TablePageBuilder tablePageBuilder = new TablePageBuilder();
            tablePageBuilder.SetInitConfig(GetInitConfig());
            tablePageBuilder.GenerateTable(model, sb);
            GetInitConfig().GetSysGlobal().IsEnabled4 = true;
            GetInitConfig().GetSysGlobal().SetChannel(GetInitConfig().CenterFileTable.SerialNo);
            model.menuList.Add(menuBuilder.CreateFormMenu(model, sb, GetInitConfig().CenterFileForm, sort++, parentMenu.SerialNo, model.PageTitle, GetDefaultIcon(), GetNoneIconType()));
        }

        internal void SaveCenterFiles(GenerateModel model, StringBuilder sb)
        {
            this.SaveSetTable(GetInitConfig().CenterFileTable, sb);
            this.SaveSetForm(GetInitConfig().CenterFileForm, sb);
        }

        /// <summary>
        /// Active-step page pair: table setup and child table builders, then Quota = 1 with
        /// Anchor/Bucket holding the related and export table serials, and menus for the export and
        /// import forms using the shared sort counter.
        /// </summary>
        internal void AddPagePair(GenerateModel model, PickListBuilder pickListBuilder, MenuBuilder menuBuilder, QuanoTec.Sys.Model.SysMenu parentMenu, ref int sort, StringBuilder sb)
        {
            TableSetupBuilder tableSetupBuilder = new TableSetupBuilder();
            tableSetupBuilder.SetInitConfig(GetInitConfig());
            tableSetupBuilder.Generate(model, sb);
            ChildTableBuilder childTableBuilder = new ChildTableBuilder();
            childTableBuilder.SetInitConfig(GetInitConfig());
            childTableBuilder.GenerateChildTable(model, sb);
            model.Setting.SetQuota(1);
            model.Setting.SetAnchor(model.RelatedTable.SerialNo);
            model.Setting.SetBucket(model.ExportTable.SerialNo);
            model.menuList.Add(menuBuilder.CreateFormMenu(model, sb, model.ExportForm, sort++, parentMenu.SerialNo, model.PageTitle, GetDefaultIcon(), GetNoneIconType()));
            model.menuList.Add(menuBuilder.CreateFormMenu(model, sb, model.ImportForm, sort++, parentMenu.SerialNo, model.PageTitle, GetDefaultIcon(), GetNoneIconType()));
        }

        /// <summary>
        /// Writes what AddPagePair built. The related-items insert runs only for the active step or
        /// an unnamed one; SaveFunction reaches this method only for the active step.
        /// </summary>
        internal void SavePages(GenerateModel model, StringBuilder sb)
        {
            this.SaveSetTable(model.RelatedTable, sb);
            this.SaveSetForm(model.ExportForm, sb);
            this.SaveSetTable(model.ExportTable, sb);
            this.SaveSetForm(model.ImportForm, sb);
            SavePickList(model.ImportPickList, sb);
            SavePickList(model.ImportLookup, sb);
            this.SaveCondition(model.Condition, sb);
            if (model.IsActive || string.IsNullOrEmpty(model.Name))
            {
                this.ExecuteInsert(model.RelatedItems);
            }
        }

        /// <summary>
        /// Builds the owner table and form for the active step. Chunk = 1 with Token = the owner
        /// table serial records them, and the form menu advances the caller's sort through ref.
        /// </summary>
        internal void AddReportPage(GenerateModel model, PickListBuilder pickListBuilder, MenuBuilder menuBuilder, QuanoTec.Sys.Model.SysMenu parentMenu, ref int sort, StringBuilder sb)
        {
            FormPageBuilder formPageBuilder = new FormPageBuilder();
            formPageBuilder.SetInitConfig(GetInitConfig());
            formPageBuilder.BuildPage(model, sb);
            model.Setting.SetChunk(1);
            model.Setting.SetToken(model.OwnerTable.SerialNo);
            model.menuList.Add(menuBuilder.CreateFormMenu(model, sb, model.OwnerForm, sort++, parentMenu.SerialNo, model.PageTitle, GetDefaultIcon(), GetNoneIconType()));
        }

        /// <summary>
        /// ExistSysParamTypePick lets the shared parameter-type pick list be written only when the
        /// config says it does not exist yet.
        /// </summary>
        internal void SaveParamPages(GenerateModel model, StringBuilder sb)
        {
            if (!GetInitConfig().ExistSysParamTypePick)
            {
                SavePickList(GetInitConfig().SysParamTypePick, sb);
            }
            this.SaveSetTable(model.OwnerTable, sb);
            this.SaveSetForm(model.OwnerForm, sb);
            if (model.IsActive || string.IsNullOrEmpty(model.Name))
            {
                // The same OwnerItems builder is executed twice, once before RegisterInitDefaults
                // receives it and once after.
                this.ExecuteInsert(model.OwnerItems);
                FormPageBuilder.RegisterInitDefaults(model.OwnerItems, GetInitConfig(), model);
                this.ExecuteInsert(model.OwnerItems);
            }
        }

        /// <summary>
        /// Workflow report structure. It builds two static pick lists, with four and two entries
        /// (the second one's serial goes to Origin), then reports, a collection column on ViewTable
        /// that points at ExtensionTable (serial to Notes), and a controller. It finishes with two
        /// report menus and a free-page menu under the workflow group menu, and sets Active to
        /// true.
        /// </summary>
        internal void AddReportMenus(GenerateModel model, PickListBuilder pickListBuilder, MenuBuilder menuBuilder, QuanoTec.Sys.Model.SysMenu parentMenu, int sort, StringBuilder sb)
        {
            ColumnSetBuilder columnSetBuilder = new ColumnSetBuilder();
            columnSetBuilder.SetInitConfig(GetInitConfig());
            columnSetBuilder.BuildColumnSet(model, sb);
            var aHash = new Dictionary<string, string>() {
                    { ResourceKeys.aizx(), ResourceKeys.alnm() },
                    { ResourceKeys.akfx(), ResourceKeys.alnn() },
                    { ResourceKeys.akfy(), ResourceKeys.bhpi() },
                    { ResourceKeys.akfz(), ResourceKeys.bier() }
                    };
            model.PickList2 = pickListBuilder.CreateStaticPickList(model, model.Alias + ResourceKeys.blxu(), ResourceKeys.blxv(), aHash, sb);
            aHash = new Dictionary<string, string>() {
                    { ResourceKeys.amhy(), ResourceKeys.blxw() },
                    { ResourceKeys.bbku(), ResourceKeys.blxx() }
                    };
            model.LookupList2 = pickListBuilder.CreateStaticPickList(model, model.Alias + ResourceKeys.bbzu(), ResourceKeys.blxy(), aHash, sb);
            model.Setting.SetOrigin(model.LookupList2.SerialNo);
            ReportPageBuilder reportPageBuilder = new ReportPageBuilder();
            reportPageBuilder.SetInitConfig(GetInitConfig());
            reportPageBuilder.BuildReports(model, sb);
            QuanoTec.Sys.Model.SysSetColumn ownerColumn = model.OwnerColumn;
            model.SortColumn2 = columnSetBuilder.CreateCollectionColumn(model, model.ViewTable, ResourceKeys.ayew(), model.ExtensionTable.Alias, model.ExtensionTable, ownerColumn);
            model.Setting.SetNotes(model.SortColumn2.SerialNo);
            ControllerGenerator controllerGenerator = new ControllerGenerator();
            controllerGenerator.SetInitConfig(GetInitConfig());
            controllerGenerator.GenerateController(model, sb);
            model.menuList.Add(menuBuilder.CreateReportMenu(model, sb, model.ReportHeader, sort++, parentMenu.SerialNo, model.PageTitle, GetDefaultIcon(), GetNoneIconType()));
            model.menuList.Add(menuBuilder.CreateReportMenu(model, sb, model.ReportFooter, sort++, parentMenu.SerialNo, model.PageTitle, GetDefaultIcon(), GetNoneIconType()));
            model.menuList.Add(menuBuilder.CreateFreePageMenu(model, sb, model.FreePage, model.ReportController.Name, sort++, parentMenu.SerialNo, model.PageTitle, GetDefaultIcon(), GetNoneIconType()));
            model.Setting.SetActive(true);
        }

        /// <summary>
        /// Saves the workflow report objects. This runs for every WorkFlow step, even when
        /// SaveWorkflowPages is skipped because the step is read-only.
        /// </summary>
        internal void SaveReportPages(GenerateModel model, StringBuilder sb)
        {
            this.SetPackageNo(model.ExtensionTable, model, false);
            this.SaveSetTable(model.ExtensionTable, sb);
            this.SetPackageNo(model.ViewTable, model, false);
            this.SaveSetTable(model.ViewTable, sb);
            this.SetPackageNo(model.LookupList2, model, false);
            SavePickList(model.LookupList2, sb);
            this.SetPackageNo(model.PickList2, model, false);
            SavePickList(model.PickList2, sb);
            this.SetPackageNo(model.ReportHeader, model, false);
            this.SaveReportMain(model.ReportHeader, sb);
            this.SetPackageNo(model.ReportFooter, model, false);
            this.SaveReportMain(model.ReportFooter, sb);
            this.SetPackageNo(model.ReportController, model, false);
            this.SaveFreeController(model, model.ReportController, sb);
        }

        /// <summary>
        /// Tree list and scheduled task builders, then a collection column on ReferenceTable that
        /// points at ChildTable, and a sub-form relation between FormSettings and ReportForm. It
        /// adds one menu and sets Locked to true. SaveFormPages writes these objects, including
        /// TypeList.
        /// </summary>
        internal void AddFormMenus(GenerateModel model, PickListBuilder pickListBuilder, MenuBuilder menuBuilder, QuanoTec.Sys.Model.SysMenu parentMenu, int sort, StringBuilder sb)
        {
            TreeListBuilder treeListBuilder = new TreeListBuilder();
            treeListBuilder.SetInitConfig(GetInitConfig());
            treeListBuilder.BuildTreeList(model, pickListBuilder, sb);
            ScheduledTaskBuilder scheduledTaskBuilder = new ScheduledTaskBuilder();
            scheduledTaskBuilder.SetInitConfig(GetInitConfig());
            scheduledTaskBuilder.BuildScheduledTask(model, sb);
            QuanoTec.Sys.Model.SysSetColumn createdColumn = model.CreatedColumn;
            QuanoTec.Sys.Model.SysSetColumn nameColumn = model.NameColumn;
            QuanoTec.Sys.Model.SysSetColumn collectionColumn = treeListBuilder.CreateCollectionColumn(model, model.ReferenceTable, ResourceKeys.blxz(), model.ChildTable.Alias, model.ChildTable, nameColumn);
            treeListBuilder.CreateSubFormRelation(model, model.FormSettings, model.ReportForm, createdColumn, nameColumn, collectionColumn, sb, false);
            model.menuList.Add(menuBuilder.CreateFormMenu(model, sb, model.FormSettings, sort++, parentMenu.SerialNo, model.PageTitle, GetDefaultIcon(), GetNoneIconType()));
            model.Setting.SetLocked(true);
        }

        internal void SaveFormPages(GenerateModel model, StringBuilder sb)
        {
            this.SetPackageNo(model.ChildTable, model, false);
            this.SaveSetTable(model.ChildTable, sb);
            this.SetPackageNo(model.ReportForm, model, false);
            this.SaveSetForm(model.ReportForm, sb);
            this.SetPackageNo(model.ReferenceTable, model, false);
            this.SaveSetTable(model.ReferenceTable, sb);
            this.SetPackageNo(model.FormSettings, model, false);
            this.SaveSetForm(model.FormSettings, sb);
            this.SetPackageNo(model.TypeList, model, false);
            SavePickList(model.TypeList, sb);
        }

        /// <summary>
        /// Saves only the join table and the main report that AddWorkflowMenu's builder set up.
        /// </summary>
        internal void SaveWorkflowPages(GenerateModel model, StringBuilder sb)
        {
            this.SetPackageNo(model.JoinTable, model, false);
            this.SaveSetTable(model.JoinTable, sb);
            this.SetPackageNo(model.ReportMain, model, false);
            this.SaveReportMain(model.ReportMain, sb);
        }

        /// <summary>
        /// Builds the workflow report table, adds its report menu and sets Visible to true.
        /// BuildMenuTree reads that flag to choose between this call and marking the step
        /// read-only.
        /// </summary>
        internal void AddWorkflowMenu(GenerateModel model, PickListBuilder pickListBuilder, MenuBuilder menuBuilder, QuanoTec.Sys.Model.SysMenu parentMenu, int sort, StringBuilder sb)
        {
            ReportSetupBuilder reportSetupBuilder = new ReportSetupBuilder();
            reportSetupBuilder.SetInitConfig(GetInitConfig());
            reportSetupBuilder.BuildReportTable(model, sb);
            model.menuList.Add(menuBuilder.CreateReportMenu(model, sb, model.ReportMain, sort++, parentMenu.SerialNo, model.PageTitle, GetDefaultIcon(), GetNoneIconType()));
            model.Setting.SetVisible(true);
        }

        /// <summary>
        /// Write order matters. Global, user and database records come first, then global pick
        /// lists, then four passes over all steps. SaveLoginBinding may store the login binding's
        /// key, SaveMenusAndBindings passes that key and produces Items/ChildItems keys, and
        /// SaveAccountBindings reads those keys. So each pass must finish for all steps before the
        /// next begins.
        /// </summary>
        internal void SaveAllData(StringBuilder sb)
        {
            SaveSysGlobal(sb);
            SaveSysUser(sb);
            SaveSysSetDatabase(sb);
            SaveGlobalPickLists(sb);
            foreach (var item in GetInitConfig().InitSteps)
            {
                SaveFunction(item, sb);
            }
            foreach (var item in GetInitConfig().InitSteps)
            {
                SaveLoginBinding(item, sb);
            }
            foreach (var item in GetInitConfig().InitSteps)
            {
                SaveMenusAndBindings(item, sb);
            }
            foreach (var item in GetInitConfig().InitSteps)
            {
                SaveAccountBindings(item, sb);
            }
        }

        private void SaveSysUser(StringBuilder sb)
        {
            new DataAccess2.SysUserDal().Add(GetInitConfig().Sysuser, ref sb);
        }

        private void SaveSysSetDatabase(StringBuilder sb)
        {
            new SysSetDatabaseDal().Add(GetInitConfig().GetSysSetDatabase(), ref sb);
        }

        private void SaveSysGlobal(StringBuilder sb)
        {
            new SysGlobalDal().Add(GetInitConfig().GetSysGlobal(), ref sb);
        }

        /// <summary>
        /// Per-step save. Settings, masters and categories are written in every mode. The function
        /// tables, forms, pick lists, free controller and active-step extras are written only when
        /// ModeType is not 2. Visible steps finally get their portal masters, sub controller and
        /// the shared controller system.
        /// </summary>
        internal void SaveFunction(GenerateModel model, StringBuilder sb)
        {
            this.SaveSettingAndMasters(model, sb);
            if (GetInitConfig().ModeType != 2)
            {
                if (model.userFunType != QuanoTec.Tools.SoftInit.UserFunType.Empty)
                {
                    // These guards repeat the ones in BuildMenuTree exactly, so only objects that
                    // were built are saved.
                    if (model.IsHidden && !model.IsActive && GetInitConfig().InitSteps.Count > 1)
                    {
                        this.SaveSubFunctions(model, sb);
                    }
                    if (model.IsUnique && !model.IsActive && GetInitConfig().InitSteps.Count > 1)
                    {
                        this.SaveLinkedColumns(model, sb);
                    }
                    if (model.PrintLookup != null)
                    {
                        this.SetPackageNo(model.PrintLookup, model, true);
                        SavePickList(model.PrintLookup, sb);
                    }
                    // SourceTable and Table are saved with package flag true, while MainForm and
                    // ListForm use false. The flag is passed through unchanged to SetPackageNo.
                    this.SetPackageNo(model.SourceTable, model, true);
                    this.SaveSetTable(model.SourceTable, sb);
                    this.SetPackageNo(model.MainForm, model, false);
                    this.SaveSetForm(model.MainForm, sb);
                    if (model.ChartForm != null)
                    {
                        this.SetPackageNo(model.ChartForm, model, true);
                        this.SaveSetForm(model.ChartForm, sb);
                        this.SetPackageNo(model.HelpForm, model, true);
                        this.SaveSetForm(model.HelpForm, sb);
                    }
                    if (model.PickList != null)
                    {
                        this.SetPackageNo(model.PickList, model, true);
                        SavePickList(model.PickList, sb);
                    }
                    this.SetPackageNo(model.Table, model, true);
                    this.SaveSetTable(model.Table, sb);
                    this.SetPackageNo(model.ListForm, model, false);
                    this.SaveSetForm(model.ListForm, sb);
                    this.SetPackageNo(model.LookupList, model, true);
                    SavePickList(model.LookupList, sb);
                    if (model.SummaryPickList != null)
                    {
                        this.SetPackageNo(model.SummaryPickList, model, true);
                        SavePickList(model.SummaryPickList, sb);
                        this.SaveCondition(model.SummaryCondition, sb);
                    }
                    if (model.IsRoleBased)
                    {
                        this.SaveDetailPages(model, sb);
                    }
                    if (model.userFunType == QuanoTec.Tools.SoftInit.UserFunType.RoleFunDepartment || model.userFunType == QuanoTec.Tools.SoftInit.UserFunType.WorkFlow)
                    {
                        this.SaveFormPages(model, sb);
                        if (model.userFunType == QuanoTec.Tools.SoftInit.UserFunType.WorkFlow)
                        {
                            if (!model.IsReadOnly)
                            {
                                this.SaveWorkflowPages(model, sb);
                            }
                            this.SaveReportPages(model, sb);
                        }
                    }
                }
                // FreeController is saved for every step outside mode 2, so it is expected to be
                // set even for steps whose userFunType is Empty.
                this.SaveFreeController(model, model.FreeController, sb);
                if (model.PackageFunction != null)
                {
                    this.SetPackageFunNo(model.PackageFunction, model, false);
                    this.SavePackageFun(model.PackageFunction, sb);
                }
                // Objects held once on the config (account, OAuth, log and auth-login tables,
                // forms and reports) are saved only while handling the active step. If more than
                // one step were active, they would be written once per active step.
                if (model.IsActive)
                {
                    this.SaveSetTable(GetInitConfig().GetAccountTable(), sb);
                    this.SaveSetForm(GetInitConfig().GetMainForm(), sb);
                    SavePickList(GetInitConfig().LoginAccountPick, sb);
                    this.SaveSetTable(GetInitConfig().OauthClientTable, sb);
                    this.SaveSetForm(GetInitConfig().OauthClientForm, sb);
                    this.SaveSetTable(GetInitConfig().LogTable, sb);
                    this.SaveReportMain(GetInitConfig().LogReport, sb);
                    this.SaveSetTable(GetInitConfig().AuthLoginTable, sb);
                    this.SaveReportMain(GetInitConfig().AuthLoginReport, sb);
                    this.SaveParamPages(model, sb);
                    this.SavePages(model, sb);
                }
            }
            if (model.IsVisible)
            {
                // SubMaster, OwnerMaster and SecondaryMaster exist only for visible steps,
                // matching InitFunction. Only SecondaryMaster gets a package number here.
                this.SaveMaster(model.SubMaster, sb);
                this.SaveMaster(model.OwnerMaster, sb);
                this.SetPackageNo(model.SecondaryMaster, model, false);
                this.SaveMaster(model.SecondaryMaster, sb);
                this.SaveFreeController(model, model.SubController, sb);
                this.SaveControllerSys(sb);
            }
        }

        /// <summary>
        /// Stores the login binding once per active step when the new account type is on and the
        /// mode is not 2. With key types other than 2, its returned key is what
        /// SaveMenusAndBindings passes to ChildItems.
        /// </summary>
        private void SaveLoginBinding(GenerateModel model, StringBuilder sb)
        {
            if (GetInitConfig().ModeType != 2 && model.IsActive && AppEnvironment.IsNewAccountType)
            {
                this.ExecuteInsert(GetInitConfig().GetLoginBinding());
            }
        }

        private void SaveMenusAndBindings(GenerateModel model, StringBuilder sb)
        {
            if (!model.IsActive && model.IsRoleBased && !string.IsNullOrEmpty(model.Name) && model.PickList != null)
            {
                this.SaveSetForm(model.SummaryForm, sb);
            }
            if (GetInitConfig().ModeType != 2)
            {
                // The step's whole menu list is saved, including menus that other steps'
                // AddFunctionMenus added to it.
                this.SaveMenus(model.menuList, sb);
                if (model.userFunType != QuanoTec.Tools.SoftInit.UserFunType.Empty)
                {
                    // Keys from the optional print and chart inserts are collected in the order
                    // they run and bound positionally to Items' parameters. When both run, values
                    // holds [PrintItems key, ChartItems key]; when neither does, the array is
                    // empty.
                    List<object> values = new List<object>();
                    if (model.IsHidden && !model.IsActive && GetInitConfig().InitSteps.Count > 1)
                    {
                        this.ExecuteInsert(model.PrintItems);
                        values.Add(model.PrintItems.GetValue());
                    }
                    if (model.IsUnique && !model.IsActive && GetInitConfig().InitSteps.Count > 1)
                    {
                        this.ExecuteInsert(model.ChartItems);
                        values.Add(model.ChartItems.GetValue());
                    }
                    this.ExecuteInsert(model.Items, values.ToArray());
                    // ChildItems gets the login binding's key followed by the Items key under the
                    // new account type, and only the Items key under the old one. The number of
                    // parameters it expects differs to match.
                    if (AppEnvironment.IsNewAccountType)
                    {
                        this.ExecuteInsert(model.ChildItems, GetInitConfig().GetLoginBinding().GetValue(), model.Items.GetValue());
                    }
                    else
                    {
                        this.ExecuteInsert(model.ChildItems, model.Items.GetValue());
                    }
                }
            }
        }

        /// <summary>
        /// Saves the config's shared controller system with no step, so SaveFreeController calls
        /// SetPackageNo with a null model for it and its pages.
        /// </summary>
        public void SaveControllerSys(StringBuilder sb)
        {
            this.SaveFreeController(null, GetInitConfig().ControllerSys, sb);
        }

        /// <summary>
        /// Old account type only. For each step, the Items key is added when the step has a
        /// PickList and is inactive, and then the ChildItems key is added. With steps A (active)
        /// and B (inactive, with PickList), values becomes [A.ChildItems, B.Items, B.ChildItems].
        /// These values fill the login binding's parameters in that order.
        /// </summary>
        private void SaveAccountBindings(GenerateModel model, StringBuilder sb)
        {
            if (GetInitConfig().ModeType != 2 && model.IsActive && !AppEnvironment.IsNewAccountType)
            {
                List<object> values = new List<object>();
                foreach (var item in GetInitConfig().InitSteps)
                {
                    if (item.PickList != null && !item.IsActive)
                    {
                        values.Add(item.Items.GetValue());
                    }
                    values.Add(item.ChildItems.GetValue());
                }
                this.ExecuteInsert(GetInitConfig().GetLoginBinding(), values.ToArray());
            }
        }

        /// <summary>
        /// Runs one insert builder against the application database. The n-th entry of
        /// items.Parameters is bound to aN[n], so callers must pass values in parameter order and
        /// at least as many values as there are parameters.
        /// </summary>
        private void ExecuteInsert(InsertSqlBuilder items, params object[] aN)
        {
            IProvider provider = ProviderFactory.CreateProvider(GetAppDatabase());
            provider.ConnectionString = GetAppDatabase().ConnStr;
            int num = 0;
            foreach (var item in items.Parameters)
            {
                provider.AddParameter(item, aN[num]);
                num++;
            }
            // The second argument tells the builder whether the key is generated on insert, which
            // is true for every KeyType except 2. With KeyType 2 the statement only executes.
            // Otherwise the scalar it returns is stored through SetValue, so GetValue on this
            // builder returns it to later inserts.
            string sql = items.BuildInsertSql(GetAppDatabase().DbType, GetInitConfig().KeyType != 2);
            if (GetInitConfig().KeyType == 2)
            {
                provider.ExecNonQuery(sql);
            }
            else
            {
                items.SetValue(provider.ExecScalar(sql));
            }
        }

        /// <summary>
        /// Packages come first, then the Setting, then the default (tertiary) and manage masters,
        /// then the parent category before the default category. Each object except the packages is
        /// stamped with the step's package number right before its write.
        /// </summary>
        private void SaveSettingAndMasters(GenerateModel model, StringBuilder sb)
        {
            if (model.AppPackage != null)
            {
                SaveAppPackage(model.AppPackage, sb);
            }
            if (model.BasePackage != null)
            {
                SaveAppPackage(model.BasePackage, sb);
            }
            var fdSetting = new SysSettingDal();
            SetPackageNo(model.Setting, model, false);
            fdSetting.Add(model.Setting, ref sb);
            SetPackageNo(model.TertiaryMaster, model, false);
            SaveMaster(model.TertiaryMaster, sb);
            SetPackageNo(model.Master, model, false);
            SaveMaster(model.Master, sb);
            SetPackageNo(model.ParentCategory, model, false);
            SaveCategory(model.ParentCategory, sb);
            SetPackageNo(model.Category, model, false);
            SaveCategory(model.Category, sb);
        }

        private void SaveAppPackage(QuanoTec.Sys.Model.SysAppPackage appPackage, StringBuilder sb)
        {
            new SysAppPackageDal().Add(appPackage, ref sb);
        }

        /// <summary>
        /// Each master is added and then passed to UpdateModel in a second write through the same
        /// DAL instance.
        /// </summary>
        private void SaveMaster(QuanoTec.Sys.Model.SysMaster master, StringBuilder sb)
        {
            var fdSysMasterDAL = new SysMasterDal();
            fdSysMasterDAL.Add(master, ref sb);
            fdSysMasterDAL.UpdateModel(master, ref sb);
        }

        private void SaveCategory(QuanoTec.Sys.Model.SysCategory category, StringBuilder sb)
        {
            new SysCategoryDal().Add(category, ref sb);
        }

        /// <summary>
        /// Uses a new DAL object for each menu. Menus are written in list order, which is the order
        /// the builder methods added them.
        /// </summary>
        internal void SaveMenus(List<QuanoTec.Sys.Model.SysMenu> menus, StringBuilder sb)
        {
            foreach (QuanoTec.Sys.Model.SysMenu menu in menus)
            {
                new DataAccess2.SysMenuDal().Add(menu, ref sb);
            }
        }

        private void SavePackageFun(QuanoTec.Sys.Model.SysPackageFun packageFun, StringBuilder sb)
        {
            new DataAccess2.SysPackageFunDAL().Add(packageFun, ref sb);
        }

        /// <summary>
        /// The controller is added, then updated through Update6. After that each page is stamped
        /// with the same package number and saved through SaveFreePage, which also adds and then
        /// updates.
        /// </summary>
        private void SaveFreeController(GenerateModel model, QuanoTec.Sys.Model.SysFreeController controller, StringBuilder sb)
        {
            var fdSql = new DataAccess2.SysFreeControllerDAL();
            SetPackageNo(controller, model, false);
            fdSql.Add(controller, ref sb);
            fdSql.Update6(controller, ref sb);
            foreach (var item in controller.pages)
            {
                SetPackageNo(item, model, false);
                this.SaveFreePage(item, sb);
            }
        }

        private void SaveFreePage(QuanoTec.Sys.Model.SysFreePage page, StringBuilder sb)
        {
            var fdSql = new DataAccess2.SysFreePageDAL();
            fdSql.Add(page, ref sb);
            fdSql.Update7(page, ref sb);
        }

        /// <summary>
        /// Static so that other builders can save pick lists without an instance. The list row is
        /// written before its constant items.
        /// </summary>
        internal static void SavePickList(QuanoTec.Sys.Model.SysPickList pickList, StringBuilder sb)
        {
            new DataAccess2.PickListDal().Add(pickList, ref sb);
            foreach (var item in pickList.constItems)
            {
                SavePickListConst(item, sb);
            }
        }

        private void SaveCondition(QuanoTec.Sys.Model.SysSetCondition condition, StringBuilder sb)
        {
            new DataAccess2.SetConditionDal().Add(condition, ref sb);
        }

        internal static void SavePickListConst(QuanoTec.Sys.Model.SysPickListConst pickListConst, StringBuilder sb)
        {
            new DataAccess2.PickListConstDal().Add(pickListConst, ref sb);
        }

        /// <summary>
        /// The report row is written first, then its fields, then its operations.
        /// </summary>
        private void SaveReportMain(QuanoTec.Sys.Model.SysReportMain report, StringBuilder sb)
        {
            new DataAccess2.SysReportMainDal().Add(report, ref sb);
            foreach (var item in report.ReportFields)
            {
                SaveReportField(item, sb);
            }
            foreach (var item in report.operations)
            {
                SaveOperate(item, sb);
            }
        }

        private void SaveReportField(QuanoTec.Sys.Model.SysReportField field, StringBuilder sb)
        {
            new DataAccess2.ReportFieldDal().Add(field, ref sb);
        }

        /// <summary>
        /// The form row comes first, then fields, operations and sub-forms (a null or empty
        /// SubForms list is skipped). UpdateFields runs last, after all child rows exist.
        /// </summary>
        private void SaveSetForm(QuanoTec.Sys.Model.SysSetForm form, StringBuilder sb)
        {
            var fdSql = new DataAccess2.SysSetFormDAL();
            fdSql.Add(form, ref sb);
            foreach (var item in form.Fields)
            {
                SaveFormField(item, sb);
            }
            foreach (var item in form.Operates)
            {
                SaveOperate(item, sb);
            }
            if (form.SubForms != null && form.SubForms.Count > 0)
            {
                foreach (var item in form.SubForms)
                {
                    SaveSubForm(item, sb);
                }
            }
            fdSql.UpdateFields(form, false, ref sb);
        }

        private void SaveOperate(QuanoTec.Sys.Model.SysOperate operate, StringBuilder sb)
        {
            new DataAccess2.SysOperateDAL().Add(operate, ref sb);
        }

        private void SaveSubForm(QuanoTec.Sys.Model.SysSetSubForm subForm, StringBuilder sb)
        {
            new DataAccess2.SubFormSettingsDAL().Add(subForm, ref sb);
            foreach (var item in subForm.formRelations)
            {
                SaveFormRelation(item, sb);
            }
        }

        private void SaveFormRelation(QuanoTec.Sys.Model.SysSetFormRelation relation, StringBuilder sb)
        {
            new DataAccess2.FormRelationDal().Add(relation, ref sb);
        }

        private void SaveFormField(QuanoTec.Sys.Model.SysSetFormField field, StringBuilder sb)
        {
            new DataAccess2.FormFieldDal().Add(field, ref sb);
        }

        /// <summary>
        /// The table metadata row is added, and updated through Update9 only when HasAnyValue
        /// reports values for it. Its columns follow. Finally DDL text generated for the
        /// application database's type runs against that database.
        /// </summary>
        internal void SaveSetTable(QuanoTec.Sys.Model.SysSetTable table, StringBuilder sb)
        {
            var fdSql = new DataAccess2.SysSetTableDal();
            fdSql.Add(table, ref sb);
            if (fdSql.HasAnyValue(table))
            {
                fdSql.Update9(table, ref sb);
            }
            foreach (var item in table.ColumnList)
            {
                SaveSetColumn(item, sb);
            }
            string sql = GenerateTableSql(table, GetAppDatabase().DbType);
            SaveTableSql(sql, sb);
        }

        /// <summary>
        /// The SQL runs with an empty field-value dictionary, so no placeholder values are supplied
        /// to ExecuteSqlScript.
        /// </summary>
        internal void SaveTableSql(string sql, StringBuilder sb)
        {
            Dictionary<string, string> aDictFieldValues = new Dictionary<string, string>();
            ExecuteSqlScript(GetAppDatabase(), sql, GetAppDatabase().ConnStr, aDictFieldValues, sb);
        }

        internal void SaveSetColumn(QuanoTec.Sys.Model.SysSetColumn column, StringBuilder sb)
        {
            new DataAccess2.ColumnDAL().Add(column, ref sb);
        }

        /// <summary>
        /// Runs for every step in the last build pass. The FlowScriptBuilder output always replaces
        /// Setting.Alias. Visible steps with a table also get Lane = 1, and Shape is reset before
        /// it may be replaced with JSON.
        /// </summary>
        internal static void BuildJsonConfig(GenerateModel md, InitConfig cc, StringBuilder sb)
        {
            var fdInitAppPackage = new FlowScriptBuilder();
            md.Setting.Alias = fdInitAppPackage.BuildScript(md, cc, sb);
            if (md.IsVisible && md.Table != null)
            {
                md.Setting.SetLane(1);
                md.Setting.SetShape(ResourceKeys.ahpr());
                // JSON is written only when at least one of the print or chart insert builders has
                // its matching destination column. It holds a list with one entry carrying the
                // source table serial, a true flag and the list of link columns that AddLinkColumn
                // fills.
                if ((md.PrintItems != null && md.HelpColumn != null) || (md.ChartItems != null && md.FooterColumn != null))
                {
                    ZmHashList aL = new ZmHashList();
                    ZmHash aH = new ZmHash();
                    aH.Add(ResourceKeys.akhd(), md.SourceTable.SerialNo);
                    aH.Add(ResourceKeys.anip(), true);
                    ZmHashList aLTable = new ZmHashList();
                    AddLinkColumn(aLTable, md.PrintItems, md.HelpColumn, md, cc);
                    AddLinkColumn(aLTable, md.ChartItems, md.FooterColumn, md, cc);
                    aH.Add(ResourceKeys.akes(), aLTable);
                    aL.Add(aH);
                    md.Setting.SetShape(JsonHelper.HashListToJson(aL));
                }
            }
        }

        /// <summary>
        /// Adds an entry only when both the insert builder and the destination column exist. With
        /// KeyType 2 it embeds the builder's current value. With other key types no insert has run
        /// yet during the build, so a fixed resource value goes in that slot instead.
        /// </summary>
        private static void AddLinkColumn(ZmHashList aL, InsertSqlBuilder eField, QuanoTec.Sys.Model.SysSetColumn dstKeyColumn, GenerateModel md, InitConfig cc)
        {
            if (eField != null && dstKeyColumn != null)
            {
                ZmHash aHColumn = new ZmHash();
                aHColumn.Add(ResourceKeys.akhd(), dstKeyColumn.SerialNo);
                aHColumn.Add(ResourceKeys.anfy(), ResourceKeys.ahvb());
                if (cc.KeyType == 2)
                {
                    aHColumn.Add(ResourceKeys.aydk(), eField.GetValue());
                }
                else
                {
                    aHColumn.Add(ResourceKeys.aydk(), ResourceKeys.akfx());
                }
                aL.Add(aHColumn);
            }
        }

        /// <summary>
        /// Creates the step's Setting, categories and masters. Setting.SerialNo is the step's
        /// PageTitle, and the same PageTitle is used as AppNO on every master and category, which
        /// ties them to the setting.
        /// </summary>
        private void InitFunction(GenerateModel model, StringBuilder sb)
        {
            model.ViewName = ResourceKeys.ahpr();
            var dfSetting = new QuanoTec.Sys.Model.SysSetting();
            InitPackageFields(dfSetting);
            dfSetting.SerialNo = model.PageTitle;
            dfSetting.SetDisplayName(model.Alias);
            dfSetting.Title = model.Prefix;
            dfSetting.GroupCode = ResourceKeys.ahpr();
            dfSetting.GroupCode = model.EntityName;
            dfSetting.Scope = model.ViewName;
            dfSetting.Sequence = model.SortOrder;
            dfSetting.GenerateType = model.GenerateType;
            if (model.IsVisible)
            {
                // IgnoreName mirrors IsVisible: true for visible steps, false for the rest.
                dfSetting.IgnoreName = true;
            }
            else
            {
                dfSetting.IgnoreName = false;
            }
            dfSetting.Level = model.ProjectLevel;
            dfSetting.AppKey = model.Name;
            dfSetting.KeyType = (QuanoTec.Sys.Model.PrimaryKeyType)GetInitConfig().KeyType;
            // Retry, Slot and Bay turn IsLocked, IsNullable and IsIndexed into 1 or 0. The
            // Depth/Spread/Margin flags and their Pattern/Mask/Stamp partners are reset here so
            // that steps skipping the optional builds keep the defaults.
            dfSetting.SetRetry(model.IsLocked ? 1 : 0);
            dfSetting.SetDepth(0);
            dfSetting.SetSpread(0);
            dfSetting.SetMargin(0);
            dfSetting.SetPattern(ResourceKeys.ahpr());
            dfSetting.SetMask(ResourceKeys.ahpr());
            dfSetting.SetStamp(ResourceKeys.ahpr());
            dfSetting.SetSlot(model.IsNullable ? 1 : 0);
            dfSetting.SetBay(model.IsIndexed ? 1 : 0);
            dfSetting.SetLane(0);
            dfSetting.SetShape(ResourceKeys.ahpr());
            dfSetting.SetTone(ResourceKeys.ahpr());
            dfSetting.SetStep(0);
            dfSetting.SetHue(ResourceKeys.ahpr());
            dfSetting.SetTint(ResourceKeys.ahpr());

            model.Setting = dfSetting;
            InitCategories(model, sb);
            var fdCurrentMaster = new QuanoTec.Sys.Model.SysMaster();
            InitPackageFields(fdCurrentMaster);
            fdCurrentMaster.AppNO = model.PageTitle;
            fdCurrentMaster.MasterType = QuanoTec.Sys.Model.MasterPageType.Manage;
            fdCurrentMaster.Name = model.Alias + ResourceKeys.avan();
            fdCurrentMaster.Alias = model.QualifyName(ResourceKeys.awlu());
            // The manage master's serial comes from its name, which is the alias plus a suffix.
            // The same string is stored as model.TableName and as the Setting's MasterNO, linking
            // the setting to this master.
            string fsMasterNo = KeyMigrator.BuildInitKey(InitSnoKey.SysMaster, fdCurrentMaster.Name);
            model.TableName = fsMasterNo;
            fdCurrentMaster.SerialNo = dfSetting.MasterNO = fsMasterNo;
            string fsCodeName = ZmNameSpace.JoinNotEmpty(ResourceKeys.ajsh(), model.FullNamespaceDetailAlternate, model.ResolveDirectory, model.ResolveDirectory + ResourceKeys.ajwr());
            string fsFullClsStr = ResourceKeys.blya() + fsCodeName + ResourceKeys.blyb();
            string fsClsExtends = ResourceKeys.blyc();
            // Multi-page steps get the class string plus an extends clause in ExtraJson2;
            // single-page steps get the class string plus a closing resource.
            if (!model.IsSinglePage)
            {
                fdCurrentMaster.ExtraJson2 = fsFullClsStr + fsClsExtends;
            }
            else
            {
                fdCurrentMaster.ExtraJson2 = fsFullClsStr + ResourceKeys.ahoy();
            }
            MasterGenerator.Generate(GetInitConfig(), model, fdCurrentMaster, MasterTemplateType.ManageMaster, sb);
            fdCurrentMaster.SetDesignType(DesignTypeEnum.None);
            fdCurrentMaster.GenerateType = model.GenerateType;
            // Single-page steps (GenerateType SinglePage) use the VueServer view code; all others
            // use PurePage. The default master below follows the same rule.
            fdCurrentMaster.SetViewCodeType(model.GenerateType == GenerateTypeEnum.SinglePage ? ViewCodeTypeEnum.VueServer : ViewCodeTypeEnum.PurePage);
            model.Master = fdCurrentMaster;
            var fdDefaultMaster = new QuanoTec.Sys.Model.SysMaster();
            InitPackageFields(fdDefaultMaster);
            fdDefaultMaster.AppNO = model.PageTitle;
            fdDefaultMaster.MasterType = QuanoTec.Sys.Model.MasterPageType.Default;
            fdDefaultMaster.Name = model.Alias + ResourceKeys.ahvf();
            fdDefaultMaster.Alias = model.QualifyName(ResourceKeys.blyd());
            fdDefaultMaster.SerialNo = KeyMigrator.BuildInitKey(InitSnoKey.SysMaster, fdDefaultMaster.Name);
            if (!model.IsSinglePage)
            {
                fdDefaultMaster.ExtraJson2 = fsFullClsStr + fsClsExtends;
            }
            else
            {
                fdDefaultMaster.ExtraJson2 = fsFullClsStr + ResourceKeys.ahoy();
            }
            MasterGenerator.Generate(GetInitConfig(), model, fdDefaultMaster, MasterTemplateType.DefaultMaster, sb);
            fdDefaultMaster.SetDesignType(DesignTypeEnum.None);
            fdDefaultMaster.GenerateType = model.GenerateType;
            fdDefaultMaster.SetViewCodeType(model.GenerateType == GenerateTypeEnum.SinglePage ? ViewCodeTypeEnum.VueServer : ViewCodeTypeEnum.PurePage);
            model.TertiaryMaster = fdDefaultMaster;
            // Only visible steps get the portal, mobile portal and design masters. SaveFunction
            // saves them under the same IsVisible check.
            if (model.IsVisible)
            {
                var fdPortalMaster = new QuanoTec.Sys.Model.SysMaster();
                InitPackageFields(fdPortalMaster);
                fdPortalMaster.AppNO = model.PageTitle;
                fdPortalMaster.MasterType = QuanoTec.Sys.Model.MasterPageType.Default;
                // The portal and mobile portal masters use fixed resource names, not alias-based
                // ones, so their serials from BuildInitKey do not depend on the step.
                fdPortalMaster.Name = ResourceKeys.azdb();
                fdPortalMaster.Alias = ResourceKeys.blye();
                fdPortalMaster.SerialNo = KeyMigrator.BuildInitKey(InitSnoKey.SysMaster, fdPortalMaster.Name);
                MasterGenerator.Generate(GetInitConfig(), model, fdPortalMaster, MasterTemplateType.Portal, sb);
                fdPortalMaster.ExtraJson2 = ResourceKeys.blyf();
                fdPortalMaster.SetDesignType(DesignTypeEnum.None);
                fdPortalMaster.GenerateType = GenerateTypeEnum.MutiPageNoVue;
                fdPortalMaster.SetViewCodeType(ViewCodeTypeEnum.VueServer);
                model.SubMaster = fdPortalMaster;
                var fdPortalMobileMaster = new QuanoTec.Sys.Model.SysMaster();
                InitPackageFields(fdPortalMobileMaster);
                fdPortalMobileMaster.AppNO = model.PageTitle;
                fdPortalMobileMaster.MasterType = QuanoTec.Sys.Model.MasterPageType.Default;
                fdPortalMobileMaster.Name = ResourceKeys.blyg();
                fdPortalMobileMaster.Alias = ResourceKeys.blyh();
                fdPortalMobileMaster.SerialNo = KeyMigrator.BuildInitKey(InitSnoKey.SysMaster, fdPortalMobileMaster.Name);
                // The mobile portal master gets only ApplyMasterDefaults, not a template Generate
                // call like the others.
                MasterGenerator.ApplyMasterDefaults(GetInitConfig(), model, fdPortalMobileMaster, sb);
                fdPortalMobileMaster.ExtraJson2 = ResourceKeys.blyi();
                fdPortalMobileMaster.SetDesignType(DesignTypeEnum.None);
                fdPortalMobileMaster.GenerateType = GenerateTypeEnum.MutiPage;
                fdPortalMobileMaster.SetViewCodeType(ViewCodeTypeEnum.VueServer);
                model.OwnerMaster = fdPortalMobileMaster;

                var fdPortalDesignMaster = new QuanoTec.Sys.Model.SysMaster();
                InitPackageFields(fdPortalDesignMaster);
                fdPortalDesignMaster.AppNO = model.PageTitle;
                fdPortalDesignMaster.MasterType = QuanoTec.Sys.Model.MasterPageType.Default;
                fdPortalDesignMaster.Name = model.Alias + ResourceKeys.azda();
                fdPortalDesignMaster.Alias = model.QualifyName(ResourceKeys.blyj());
                fdPortalDesignMaster.SerialNo = KeyMigrator.BuildInitKey(InitSnoKey.SysMaster, fdPortalDesignMaster.Name);
                // The design master gets fixed layout values (limit 1, threshold 1200, minimum 2,
                // ratio 1) and the OnLine design type; BuildFreeController later sets its
                // ExtraJson2.
                fdPortalDesignMaster.SetLimit(1);
                fdPortalDesignMaster.SetThreshold(1200);
                fdPortalDesignMaster.SetMinimum(2);
                fdPortalDesignMaster.SetRatio(1);
                MasterGenerator.Generate(GetInitConfig(), model, fdPortalDesignMaster, MasterTemplateType.DesignDefault, sb);
                fdPortalDesignMaster.SetDesignType(DesignTypeEnum.OnLine);
                fdPortalDesignMaster.GenerateType = GenerateTypeEnum.MutiPage;
                fdPortalDesignMaster.SetViewCodeType(ViewCodeTypeEnum.VueServer);
                model.SecondaryMaster = fdPortalDesignMaster;

                // Builds the design master's page layout in memory. The header holds a row with a
                // logo and a site navigation, followed by a spacer row; the footer holds a row
                // with three empty columns. The whole model is serialised into PageName.
                var oCurrentPage = new MasterModel();
                oCurrentPage.Header.outputText = ResourceKeys.awxa();
                oCurrentPage.Header.headerIndex = 1;
                var oHeaderRow = new HorizontalFlex();
                oHeaderRow.Order = NextSequence();
                oHeaderRow.Caption = ResourceKeys.blyk();
                oHeaderRow.Depth = 1;
                var oLogo = new PageModel();
                oLogo.outputText = ResourceKeys.awwv();
                oLogo.Order = 153;
                oLogo.Content = GetInitConfig().DefaultPath;
                oHeaderRow.Children.Add(oLogo);
                var oSiteNav = new SiteNavModel();
                oSiteNav.outputText = ResourceKeys.awww();
                oSiteNav.Order = 150;

                var oNavItem = new NavItem();
                oNavItem.Label = ResourceKeys.aqcn();
                oNavItem.Tooltip = ResourceKeys.blyl();
                oNavItem.IsHighlighted = false;
                oNavItem.Target = ResourceKeys.bkif();
                oNavItem.Description = oNavItem.Icon = ResourceKeys.bhre();
                oSiteNav.Items5.Add(oNavItem);

                oNavItem = new NavItem();
                oNavItem.Label = ResourceKeys.bhjo();
                oNavItem.Tooltip = ResourceKeys.blym();
                oNavItem.IsHighlighted = false;
                oNavItem.Target = ResourceKeys.bkif();
                oNavItem.Description = oNavItem.Icon = ResourceKeys.bhjp();
                oSiteNav.Items5.Add(oNavItem);

                // A third navigation item is added only outside mode 2 and when the primary step
                // has a user function. Its tooltip is built from the primary step's type name,
                // category and directory when that step is single-page, and from its namespace and
                // directory otherwise.
                if (GetInitConfig().ModeType != 2 && GetInitConfig().FindPrimaryStep().userFunType != QuanoTec.Tools.SoftInit.UserFunType.Empty)
                {
                    oNavItem = new NavItem();
                    oNavItem.Label = ResourceKeys.blyn();
                    if (GetInitConfig().FindPrimaryStep().IsSinglePage)
                    {
                        oNavItem.Tooltip = ResourceKeys.ango() + GetInitConfig().FindPrimaryStep().Alias + ResourceKeys.angp() + ZmNameSpace.JoinNotEmpty(ResourceKeys.akgy(), GetInitConfig().FindPrimaryStep().GetTypeName, GetInitConfig().FindPrimaryStep().ParentCategory.ResolvedName, GetInitConfig().FindPrimaryStep().ResolveDirectory, ResourceKeys.ayrs());
                    }
                    else
                    {
                        oNavItem.Tooltip = ResourceKeys.ajsh() + ZmNameSpace.JoinNotEmpty(ResourceKeys.ajsh(), GetInitConfig().FindPrimaryStep().FullNamespaceDetailAlternate, GetInitConfig().FindPrimaryStep().ResolveDirectory) + ResourceKeys.ayrt();
                    }
                    oNavItem.IsHighlighted = false;
                    oNavItem.Target = ResourceKeys.bkif();
                    oNavItem.Description = oNavItem.Icon = ResourceKeys.ayrj();
                    oSiteNav.Items5.Add(oNavItem);
                }
                oHeaderRow.Children.Add(oSiteNav);
                oCurrentPage.Header.Children.Add(oHeaderRow);

                var oSpaceRow = new RowsModel();
                oSpaceRow.Order = 20;
                oCurrentPage.Header.Children.Add(oSpaceRow);

                oCurrentPage.Footer.outputText = ResourceKeys.awxc();
                var oToolRow = new RowsModel();
                oToolRow.Order = 4;
                oCurrentPage.Footer.Children.Add(oToolRow);

                for (int iTool = 0; iTool < 3; iTool++)
                {
                    oToolRow.Children.Add(new ColumnsModel());
                }

                fdPortalDesignMaster.PageName = ((BaseAttr)oCurrentPage).ToJsonText();
            }
        }

        /// <summary>
        /// Creates the manage and default categories. Visible steps use bare resource names; other
        /// steps prefix them with their alias. Each serial comes from its name, so two visible
        /// steps would get the same category serials.
        /// </summary>
        private void InitCategories(GenerateModel model, StringBuilder sb)
        {
            var fdCategoryManage = new QuanoTec.Sys.Model.SysCategory();
            InitPackageFields(fdCategoryManage);
            if (model.IsVisible)
            {
                fdCategoryManage.Name = ResourceKeys.azcz();
            }
            else
            {
                fdCategoryManage.Name = model.Alias + ResourceKeys.azcz();
            }
            fdCategoryManage.Alias = ResourceKeys.almg();
            fdCategoryManage.AppNO = model.PageTitle;
            // The manage category has IgnoreName = true and the default one has false, which
            // SaveSettingAndMasters writes as is.
            fdCategoryManage.IgnoreName = true;
            fdCategoryManage.SerialNo = KeyMigrator.BuildInitKey(InitSnoKey.SysCategory, fdCategoryManage.Name);
            model.ParentCategory = fdCategoryManage;

            var fdCategoryDefault = new QuanoTec.Sys.Model.SysCategory();
            InitPackageFields(fdCategoryDefault);
            if (model.IsVisible)
            {
                fdCategoryDefault.Name = ResourceKeys.avan();
            }
            else
            {
                fdCategoryDefault.Name = model.Alias + ResourceKeys.avan();
            }
            fdCategoryDefault.IgnoreName = false;
            fdCategoryDefault.Alias = ResourceKeys.awlt();
            fdCategoryDefault.AppNO = model.PageTitle;
            fdCategoryDefault.SerialNo = KeyMigrator.BuildInitKey(InitSnoKey.SysCategory, fdCategoryDefault.Name);
            model.Category = fdCategoryDefault;
        }

        /// <summary>
        /// Assembles the global list-page configuration text in fsPageMemo from the primary and
        /// secondary steps and stores it on the Sys global together with the serialised config.
        /// </summary>
        private void BuildGlobalPages(QuanoTec.Sys.Model.SysGlobal sysGlobal, StringBuilder sb)
        {
            var fdBackSetColumnsAuth = this.GetInitConfig().FindPrimaryStep();
            string fsColKeyName = fdBackSetColumnsAuth.ResolveDirectory;
            var fdAuthSetColumns = this.GetInitConfig().FindSecondaryStep();
            _ = fdAuthSetColumns.ResolveDirectory;
            var fdAuthLogin = fdBackSetColumnsAuth;
            // By default the auth-login entries use the primary step. They switch to the secondary
            // step only when there are at least two steps, the primary has no user function and
            // the secondary has one.
            if (this.GetInitConfig().InitSteps.Count > 1 && fdBackSetColumnsAuth.userFunType == QuanoTec.Tools.SoftInit.UserFunType.Empty && fdAuthSetColumns.userFunType != QuanoTec.Tools.SoftInit.UserFunType.Empty)
            {
                fdAuthLogin = fdAuthSetColumns;
            }
            // Outside mode 2, each section below is filled with free-page lines for a step. In
            // mode 2 the sections get MasterGenerator's default lines instead.
            bool fbExistTable = this.GetInitConfig().ModeType != 2;
            sysGlobal.OutputDirectory = ResourceKeys.ahpr();
            var fsPageMemo = new StringBuilder();
            fsPageMemo.AppendLine(ResourceKeys.aiyn());
            // Modes 0 and 2 point the first section at the primary step's sub controller. Other
            // modes point it at the auth-login step's directory.
            if (this.GetInitConfig().ModeType == 0 || this.GetInitConfig().ModeType == 2)
            {
                fsPageMemo.AppendLine(ResourceKeys.blyo());
                MasterGenerator.AppendFreePageLines(fsPageMemo, fdBackSetColumnsAuth.GetTypeName, fdBackSetColumnsAuth.ParentCategory.ResolvedName, fdBackSetColumnsAuth.SubController.CodeIgnoreName, ResourceKeys.aqcn(), ZmNameSpace.JoinNotEmpty(ResourceKeys.akgy(), fdBackSetColumnsAuth.Alias, fdBackSetColumnsAuth.ParentCategory.Name, fdBackSetColumnsAuth.SubController.Name), ResourceKeys.anbj());
                fsPageMemo.AppendLine(ResourceKeys.ahoy());
            }
            else
            {
                fsPageMemo.AppendLine(ResourceKeys.blyo());
                MasterGenerator.AppendFreePageLines(fsPageMemo, fdAuthLogin.GetTypeName, fdAuthLogin.ParentCategory.ResolvedName, fdAuthLogin.ResolveDirectory, ResourceKeys.ayrs(), ZmNameSpace.JoinNotEmpty(ResourceKeys.akgy(), fdAuthLogin.Alias, fdAuthLogin.ParentCategory.Name, fdAuthLogin.ResolveDirectory), ResourceKeys.anbj());
                fsPageMemo.AppendLine(ResourceKeys.ahoy());
            }
            fsPageMemo.AppendLine(ResourceKeys.aixa());
            fsPageMemo.AppendLine(ResourceKeys.blyp());
            if (fbExistTable)
            {
                MasterGenerator.AppendFreePageLines(fsPageMemo, fdBackSetColumnsAuth.GetTypeName, fdBackSetColumnsAuth.ParentCategory.ResolvedName, fsColKeyName, ResourceKeys.avht(), ZmNameSpace.JoinNotEmpty(ResourceKeys.akgy(), fdBackSetColumnsAuth.Alias, fdBackSetColumnsAuth.ParentCategory.Name, fdBackSetColumnsAuth.ResolveDirectory), ResourceKeys.anbj());
            }
            else
            {
                MasterGenerator.AppendDefaultLines(fsPageMemo);
            }
            fsPageMemo.AppendLine(ResourceKeys.ahoy());
            fsPageMemo.AppendLine(ResourceKeys.aixa());
            fsPageMemo.AppendLine(ResourceKeys.blyq());
            if (fbExistTable)
            {
                MasterGenerator.AppendFreePageLines(fsPageMemo, fdAuthLogin.GetTypeName, fdAuthLogin.ParentCategory.ResolvedName, fdAuthLogin.ResolveDirectory, ResourceKeys.ayrs(), ZmNameSpace.JoinNotEmpty(ResourceKeys.akgy(), fdAuthLogin.Alias, fdAuthLogin.ParentCategory.Name, fdAuthLogin.ResolveDirectory), ResourceKeys.anbj());
            }
            else
            {
                MasterGenerator.AppendDefaultLines(fsPageMemo);
            }
            fsPageMemo.AppendLine(ResourceKeys.ahoy());
            fsPageMemo.AppendLine(ResourceKeys.aixa());
            fsPageMemo.AppendLine(ResourceKeys.blyr());
            if (fbExistTable)
            {
                MasterGenerator.AppendFreePageLines(fsPageMemo, fdAuthLogin.GetTypeName, fdAuthLogin.ParentCategory.ResolvedName, fdAuthLogin.ResolveDirectory, ResourceKeys.blys(), ZmNameSpace.JoinNotEmpty(ResourceKeys.akgy(), fdAuthLogin.Alias, fdAuthLogin.ParentCategory.Name, fdAuthLogin.ResolveDirectory), ResourceKeys.anbj());
            }
            else
            {
                MasterGenerator.AppendDefaultLines(fsPageMemo);
            }
            fsPageMemo.AppendLine(ResourceKeys.ahoy());
            fsPageMemo.AppendLine(ResourceKeys.aixa());
            fsPageMemo.AppendLine(ResourceKeys.blyt());
            if (fbExistTable)
            {
                MasterGenerator.AppendFreePageLines(fsPageMemo, fdBackSetColumnsAuth.GetTypeName, fdBackSetColumnsAuth.ParentCategory.ResolvedName, fsColKeyName, ResourceKeys.azvf(), ZmNameSpace.JoinNotEmpty(ResourceKeys.akgy(), fdBackSetColumnsAuth.Alias, fdBackSetColumnsAuth.ParentCategory.Name, fdBackSetColumnsAuth.ResolveDirectory), ResourceKeys.anbj());
            }
            else
            {
                MasterGenerator.AppendDefaultLines(fsPageMemo);
            }
            fsPageMemo.AppendLine(ResourceKeys.ahoy());
            fsPageMemo.AppendLine(ResourceKeys.aixa());
            fsPageMemo.AppendLine(ResourceKeys.blyu());
            if (fbExistTable)
            {
                MasterGenerator.AppendFreePageLines(fsPageMemo, fdBackSetColumnsAuth.GetTypeName, fdBackSetColumnsAuth.ParentCategory.ResolvedName, fsColKeyName, ResourceKeys.blyv(), ZmNameSpace.JoinNotEmpty(ResourceKeys.akgy(), fdBackSetColumnsAuth.Alias, fdBackSetColumnsAuth.ParentCategory.Name, fdBackSetColumnsAuth.ResolveDirectory), ResourceKeys.anbj());
            }
            else
            {
                MasterGenerator.AppendDefaultLines(fsPageMemo);
            }
            fsPageMemo.AppendLine(ResourceKeys.ahoy());
            fsPageMemo.AppendLine(ResourceKeys.aixa());
            fsPageMemo.AppendLine(ResourceKeys.blyw());
            if (fbExistTable)
            {
                MasterGenerator.AppendFreePageLines(fsPageMemo, fdBackSetColumnsAuth.GetTypeName, fdBackSetColumnsAuth.ParentCategory.ResolvedName, fsColKeyName, ResourceKeys.blyx(), ZmNameSpace.JoinNotEmpty(ResourceKeys.akgy(), fdBackSetColumnsAuth.Alias, fdBackSetColumnsAuth.ParentCategory.Name, fdBackSetColumnsAuth.ResolveDirectory), ResourceKeys.anbj());
            }
            else
            {
                MasterGenerator.AppendDefaultLines(fsPageMemo);
            }
            fsPageMemo.AppendLine(ResourceKeys.ahoy());
            fsPageMemo.AppendLine(ResourceKeys.blyy());
            fsPageMemo.AppendLine(ResourceKeys.blyz());
            // fbMustAppendLine records whether an entry has been written. The first entry gets no
            // separator line and every later one is preceded by one.
            var fbMustAppendLine = false;
            if (this.GetInitConfig().ModeType == 0 || this.GetInitConfig().ModeType == 2)
            {
                fsPageMemo.AppendLine(ResourceKeys.aiyn());
                MasterGenerator.AppendPageLines(fsPageMemo, ResourceKeys.bhre(), ResourceKeys.azwp(), ResourceKeys.blza(), UsesFontAwesome ? ResourceKeys.aqyd() : ResourceKeys.aqyc(), UsesFontAwesome ? ResourceKeys.blzc() : ResourceKeys.blzb(), UsesFontAwesome ? ResourceKeys.blze() : ResourceKeys.blzd(), 0, false);
                fsPageMemo.AppendLine(ResourceKeys.aixa());
                MasterGenerator.AppendFreePageLines(fsPageMemo, fdBackSetColumnsAuth.GetTypeName, fdBackSetColumnsAuth.ParentCategory.ResolvedName, fdBackSetColumnsAuth.SubController.CodeIgnoreName, ResourceKeys.aqcn(), ZmNameSpace.JoinNotEmpty(ResourceKeys.akgy(), fdBackSetColumnsAuth.Alias, fdBackSetColumnsAuth.ParentCategory.Name, fdBackSetColumnsAuth.SubController.Name), ResourceKeys.anbj());
                fsPageMemo.AppendLine(ResourceKeys.ahoy());
                fbMustAppendLine = true;
            }
            else if (this.GetInitConfig().ModeType == 1 && this.GetInitConfig().InitSteps.Count == 1)
            {
                fsPageMemo.AppendLine(ResourceKeys.aiyn());
                MasterGenerator.AppendPageLines(fsPageMemo, ResourceKeys.bhre(), ResourceKeys.azwp(), ResourceKeys.blza(), UsesFontAwesome ? ResourceKeys.aqyd() : ResourceKeys.aqyc(), UsesFontAwesome ? ResourceKeys.blzc() : ResourceKeys.blzb(), UsesFontAwesome ? ResourceKeys.blze() : ResourceKeys.blzd(), 0, false);
                fsPageMemo.AppendLine(ResourceKeys.aixa());
                MasterGenerator.AppendFreePageLines(fsPageMemo, fdBackSetColumnsAuth.GetTypeName, fdBackSetColumnsAuth.ParentCategory.ResolvedName, fsColKeyName, ResourceKeys.ayrs(), ZmNameSpace.JoinNotEmpty(ResourceKeys.akgy(), fdBackSetColumnsAuth.Alias, fdBackSetColumnsAuth.ParentCategory.Name, fdBackSetColumnsAuth.ResolveDirectory), ResourceKeys.anbj());
                fsPageMemo.AppendLine(ResourceKeys.ahoy());
                fbMustAppendLine = true;
            }

            // Up to two extra entries come from GetOtherSteps: the first for list index 0 and the
            // second for index 1. If there is no second step, a fallback entry built from the
            // auth-login step takes its place. For example, with mode 1, one step and an empty
            // other-steps list, the output is the first entry, then a separator, then the
            // fallback.
            if (this.GetInitConfig().ModeType != 2)
            {
                var zsSetColumnsList = this.GetInitConfig().GetOtherSteps();
                if (zsSetColumnsList.Count > 0)
                {
                    var zsSetColumns = zsSetColumnsList[0];
                    if (!fbMustAppendLine)
                    {
                        fbMustAppendLine = true;
                    }
                    else
                    {
                        fsPageMemo.AppendLine(ResourceKeys.aixa());
                    }
                    fsPageMemo.AppendLine(ResourceKeys.aiyn());
                    MasterGenerator.AppendPageLines(fsPageMemo, zsSetColumns.GetShortPrefix, ResourceKeys.azwq(), ResourceKeys.blzf(), UsesFontAwesome ? ResourceKeys.aqyd() : ResourceKeys.aqyc(), !UsesFontAwesome ? ResourceKeys.awcb() : ResourceKeys.azwv(), !UsesFontAwesome ? ResourceKeys.awcc() : ResourceKeys.azww(), 0, false);
                    fsPageMemo.AppendLine(ResourceKeys.aixa());
                    MasterGenerator.AppendFreePageLines(fsPageMemo, zsSetColumns.GetTypeName, zsSetColumns.ParentCategory.ResolvedName, zsSetColumns.ResolveDirectory, ResourceKeys.aqif(), ZmNameSpace.JoinNotEmpty(ResourceKeys.akgy(), zsSetColumns.Alias, zsSetColumns.ParentCategory.Name, zsSetColumns.ResolveDirectory), ResourceKeys.anbj());
                    fsPageMemo.AppendLine(ResourceKeys.ahoy());
                }

                if (zsSetColumnsList.Count > 1)
                {
                    var zsSetColumns = zsSetColumnsList[1];
                    if (!fbMustAppendLine)
                    {
                        fbMustAppendLine = true;
                    }
                    else
                    {
                        fsPageMemo.AppendLine(ResourceKeys.aixa());
                    }
                    fsPageMemo.AppendLine(ResourceKeys.aiyn());
                    MasterGenerator.AppendPageLines(fsPageMemo, zsSetColumns.GetShortPrefix, ResourceKeys.azws(), ResourceKeys.blzg(), UsesFontAwesome ? ResourceKeys.aqyd() : ResourceKeys.aqyc(), !UsesFontAwesome ? ResourceKeys.awcb() : ResourceKeys.azwv(), !UsesFontAwesome ? ResourceKeys.awcc() : ResourceKeys.azww(), 0, false);
                    fsPageMemo.AppendLine(ResourceKeys.aixa());
                    MasterGenerator.AppendFreePageLines(fsPageMemo, zsSetColumns.GetTypeName, zsSetColumns.ParentCategory.ResolvedName, zsSetColumns.ResolveDirectory, ResourceKeys.aqif(), ZmNameSpace.JoinNotEmpty(ResourceKeys.akgy(), zsSetColumns.Alias, zsSetColumns.ParentCategory.Name, zsSetColumns.ResolveDirectory), ResourceKeys.anbj());
                    fsPageMemo.AppendLine(ResourceKeys.ahoy());
                }
                else
                {
                    if (!fbMustAppendLine)
                    {
                        fbMustAppendLine = true;
                    }
                    else
                    {
                        fsPageMemo.AppendLine(ResourceKeys.aixa());
                    }
                    fsPageMemo.AppendLine(ResourceKeys.aiyn());
                    MasterGenerator.AppendPageLines(fsPageMemo, ResourceKeys.blwy(), ResourceKeys.azws(), ResourceKeys.blzg(), UsesFontAwesome ? ResourceKeys.aqyd() : ResourceKeys.aqyc(), UsesFontAwesome ? ResourceKeys.azxb() : ResourceKeys.blzh(), UsesFontAwesome ? ResourceKeys.azxc() : ResourceKeys.blzi(), 0, false);
                    fsPageMemo.AppendLine(ResourceKeys.aixa());
                    MasterGenerator.AppendFreePageLines(fsPageMemo, fdAuthLogin.GetTypeName, fdAuthLogin.ParentCategory.ResolvedName, fdAuthLogin.ResolveDirectory, ResourceKeys.aqif(), ZmNameSpace.JoinNotEmpty(ResourceKeys.akgy(), fdAuthLogin.Alias, fdAuthLogin.ParentCategory.Name, fdAuthLogin.ResolveDirectory), ResourceKeys.anbj());
                    fsPageMemo.AppendLine(ResourceKeys.ahoy());
                }

                if (this.GetInitConfig().ModeType != 1 || this.GetInitConfig().InitSteps.Count != 1)
                {
                    if (!fbMustAppendLine)
                    {
                        fbMustAppendLine = true;
                    }
                    else
                    {
                        fsPageMemo.AppendLine(ResourceKeys.aixa());
                    }
                    fsPageMemo.AppendLine(ResourceKeys.aiyn());
                    MasterGenerator.AppendPageLines(fsPageMemo, ResourceKeys.ayrj(), ResourceKeys.azwr(), ResourceKeys.blzj(), UsesFontAwesome ? ResourceKeys.aqyd() : ResourceKeys.aqyc(), !UsesFontAwesome ? ResourceKeys.awdi() : ResourceKeys.azwt(), !UsesFontAwesome ? ResourceKeys.awdj() : ResourceKeys.azwu(), 0, false);
                    fsPageMemo.AppendLine(ResourceKeys.aixa());
                    MasterGenerator.AppendFreePageLines(fsPageMemo, fdAuthLogin.GetTypeName, fdAuthLogin.ParentCategory.ResolvedName, fdAuthLogin.ResolveDirectory, ResourceKeys.ayrs(), ZmNameSpace.JoinNotEmpty(ResourceKeys.akgy(), fdAuthLogin.Alias, fdAuthLogin.ParentCategory.Name, fdAuthLogin.ResolveDirectory), ResourceKeys.anbj());
                    fsPageMemo.AppendLine(ResourceKeys.ahoy());
                }
            }
            else
            {
                if (!fbMustAppendLine)
                {
                    fbMustAppendLine = true;
                }
                else
                {
                    fsPageMemo.AppendLine(ResourceKeys.aixa());
                }
                fsPageMemo.AppendLine(ResourceKeys.aiyn());
                MasterGenerator.AppendPageLines(fsPageMemo, ResourceKeys.bhjp(), ResourceKeys.azws(), ResourceKeys.blzg(), UsesFontAwesome ? ResourceKeys.aqyd() : ResourceKeys.aqyc(), !UsesFontAwesome ? ResourceKeys.awcb() : ResourceKeys.azwv(), !UsesFontAwesome ? ResourceKeys.awcc() : ResourceKeys.azww(), 0, false);
                fsPageMemo.AppendLine(ResourceKeys.aixa());
                MasterGenerator.AppendFreePageLines(fsPageMemo, fdBackSetColumnsAuth.GetTypeName, fdBackSetColumnsAuth.ParentCategory.ResolvedName, fdBackSetColumnsAuth.SubController.CodeIgnoreName, ResourceKeys.bhjo(), ZmNameSpace.JoinNotEmpty(ResourceKeys.akgy(), fdBackSetColumnsAuth.Alias, fdBackSetColumnsAuth.ParentCategory.Name, fdBackSetColumnsAuth.SubController.Name), ResourceKeys.anbj());
                fsPageMemo.AppendLine(ResourceKeys.ahoy());
            }
            fsPageMemo.AppendLine(ResourceKeys.apxo());
            fsPageMemo.AppendLine(ResourceKeys.ahoy());
            fsPageMemo.AppendLine(ResourceKeys.ahoy());
            // HostName receives the primary step's free controller serial only when that
            // controller exists; otherwise it is left unchanged.
            if (fdBackSetColumnsAuth.FreeController != null)
            {
                sysGlobal.SetHostName(fdBackSetColumnsAuth.FreeController.SerialNo);
            }
            // Every single quote in the assembled text becomes a double quote before the text is
            // stored.
            sysGlobal.ListPageConfigsJson = fsPageMemo.ToString().Replace('\'', '"');
            sysGlobal.TemplateName = SerializeConfig(this.GetInitConfig());
        }

        /// <summary>
        /// Returns an empty string unless there are at least two steps and at least one of them is
        /// role-based. Otherwise each role-based step gives one text made of its alias, type name,
        /// category and directory, and the texts are joined with a resource separator.
        /// </summary>
        private string BuildLoginTypes(InitConfig config)
        {
            List<string> loginTypeList = new List<string>();
            if (config.InitSteps.Count > 1)
            {
                foreach (var frame in config.InitSteps)
                {
                    if (frame.IsRoleBased)
                    {
                        loginTypeList.Add(ResourceKeys.blzk() + frame.Alias + ResourceKeys.blzl() + frame.GetTypeName + ResourceKeys.apns() + frame.ParentCategory.ResolvedName + ResourceKeys.apns() + frame.ResolveDirectory + ResourceKeys.blzm());
                    }
                }
                if (loginTypeList.Count > 0)
                {
                    return String.Join(ResourceKeys.behi(), loginTypeList);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds the global settings record. Its ViewPath is DefaultDbSno, the same serial that
        /// CreateSysSetDatabase gives the main database record.
        /// </summary>
        private QuanoTec.Sys.Model.SysGlobal CreateSysGlobal(StringBuilder sb)
        {
            QuanoTec.Sys.Model.SysGlobal sysGlobal = new QuanoTec.Sys.Model.SysGlobal();
            InitBasicFields(sysGlobal);
            sysGlobal.SerialNo = KeyMigrator.BuildInitKey(InitSnoKey.SysGlobal);
            sysGlobal.ViewPath = DefaultDbSno;
            sysGlobal.Name = GetInitConfig().GetTemplateName();
            sysGlobal.ModuleCode = GetInitConfig().DefaultPath;
            sysGlobal.CompanyCode = GetInitConfig().SiteCode;
            sysGlobal.ProductCode = GetInitConfig().ProjectCode;
            sysGlobal.DefaultAppCodeName = GetInitConfig().TempPath;
            sysGlobal.DefaultCategoryCodeName = GetInitConfig().LogPath;
            sysGlobal.ModelPath = GetInitConfig().BackupPath;
            sysGlobal.Architecture = GetInitConfig().TargetArchitecture;
            sysGlobal.ReportRoot = ResourceKeys.ahpr();
            sysGlobal.SetWidth(0);
            sysGlobal.SetPort(0);
            // The key configuration is copied into three numbered slots: RetryCount takes
            // KeyNameType, LogPath takes KeyName and Timeout takes KeyType.
            sysGlobal.SetRetryCount(GetInitConfig().KeyNameType);
            sysGlobal.SetLogPath(GetInitConfig().KeyName);
            sysGlobal.SetTimeout(GetInitConfig().KeyType);
            sysGlobal.SetTitle(QuanoTec.Sys.Global.Config.MinSupportCfgVersion);
            sysGlobal.ProjectSecret = ResourceKeys.ahpr();
            sysGlobal.ProjectVersion = ResourceKeys.ahpr();
            sysGlobal.ResourceRoot = ResourceKeys.blzn();
            sysGlobal.AppStyle = DefaultPackagePrefix;
            sysGlobal.SetInterval(0);
            sysGlobal.SetDelay(0);
            sysGlobal.SetAttempts(0);
            sysGlobal.SetOwner(ResourceKeys.ahpr());
            sysGlobal.SetContact(ResourceKeys.ahpr());
            sysGlobal.SetNotes(ResourceKeys.ahpr());
            sysGlobal.PrivacyAgreement = ResourceKeys.ahpr();
            sysGlobal.RunVersionCode = ResourceKeys.blzo();
            sysGlobal.RunUpgradeScript = ResourceKeys.ahpr();
            sysGlobal.RunUpgradeCls = ResourceKeys.ahpr();
            sysGlobal.RunUpgradeNamePackage = ResourceKeys.ahpr();
            sysGlobal.IconType = 0;
            sysGlobal.SetPrintType(QuanoTec.Sys.Model.SysPrintType.html);
            sysGlobal.SetSecondaryPrintType(QuanoTec.Sys.Model.SysPrintType.none);
            sysGlobal.SetPrintPath(ResourceKeys.ahpr());
            sysGlobal.DebugLevel = SysDebugLevel.Debug;
            sysGlobal.Manufacturer = ResourceKeys.ahpr();
            sysGlobal.WebsiteUrl = ResourceKeys.ahpr();
            sysGlobal.SetRevision(GetInitConfig().BillTemplateType);
            sysGlobal.ServicePath = ResourceKeys.aufj() + GetInitConfig().BuildFullKey() + ResourceKeys.blzp();
            // Key descriptor defaults (value size 100, generation type 2, no validation) hold for
            // any KeyType other than 0 and 1. Types 1 and 0 each swap in their own key resource
            // and use size 0, generation type 1 and validation 1.
            var feKey = ResourceKeys.aipu();
            int feValueSize = 100;
            int feValueGenType = 2;
            int feNeedValidate = 0;
            if (GetInitConfig().KeyType == 1)
            {
                feKey = ResourceKeys.akrv();
                feValueSize = 0;
                feValueGenType = 1;
                feNeedValidate = 1;
            }
            else if (GetInitConfig().KeyType == 0)
            {
                feKey = ResourceKeys.aibu();
                feValueSize = 0;
                feValueGenType = 1;
                feNeedValidate = 1;
            }
            // The key column name follows the same KeyNameType rule as CreateSysSetDatabase. With
            // KeyType 2, for instance, the numbers written into the text are 100, 2 and 0.
            sysGlobal.DatabaseName = ResourceKeys.blzq() + ((GetInitConfig().KeyNameType == 1) ? GetInitConfig().KeyName : ResourceKeys.axkd()) + ResourceKeys.blzr() +
                    feKey + ResourceKeys.blzs() + feValueSize.ToString() + ResourceKeys.blzt() + feValueGenType.ToString() + ResourceKeys.blzu() + feNeedValidate.ToString() + ResourceKeys.blzv();
            sysGlobal.DataSource = ResourceKeys.blzw();
            return sysGlobal;
        }

        /// <summary>
        /// Static, so BuildGlobalPages can store the whole config as text in the global's
        /// TemplateName.
        /// </summary>
        internal static string SerializeConfig(InitConfig config)
        {
            var fd = new FlowScriptBuilder2();
            return fd.BuildScript(config);
        }

        /// <summary>
        /// Separate from SaveAllData; it processes only steps whose FilterText is non-empty and
        /// skips the rest.
        /// </summary>
        internal void SaveInitData(StringBuilder sb)
        {
            foreach (var item in GetInitConfig().InitSteps)
            {
                if (!string.IsNullOrEmpty(item.FilterText))
                {
                    GenerateInitData(item, sb);
                }
            }
        }

        /// <summary>
        /// FilterText is parsed into InitDataContent. The step's Category serial and Master serial
        /// go in the main- and detail-form positions, and the primary step's PageTitle and parent
        /// category serial go in as well, together with the main database record and the current
        /// culture tag.
        /// </summary>
        private void GenerateInitData(GenerateModel model, StringBuilder sb)
        {
            var initData = new InitDataContent();
            initData.FormJson(model.FilterText);
            string sAppNo = model.PageTitle;
            string sMainFormNo = model.Category.SerialNo;
            string sDetailFormNo = model.Master.SerialNo;
            GenerateTypeEnum eGenerateType = model.Master.GenerateType;
            var oSysSetDatabase = GetInitConfig().GetSysSetDatabase();
            string cultureTag = AppEnvironment.CultureTag;
            var attr = GetInitConfig().FindPrimaryStep();
            AiUtil.GenerateFormsCore(cultureTag,
                initData, oSysSetDatabase, sAppNo, sMainFormNo, sDetailFormNo, eGenerateType,
                attr.PageTitle, attr.ParentCategory.SerialNo, GetDefaultIcon(), GetNoneIconType(),
                sb);
        }

        /// <summary>
        /// Replaces the config's global pick lists with a freshly built set; the passed
        /// PickListBuilder is not used.
        /// </summary>
        private void InitGlobalPickLists(InitConfig config, PickListBuilder pickListBuilder, StringBuilder sb)
        {
            config.GlobalPickList = BuildGlobalPickLists(sb);
        }

        /// <summary>
        /// Static, so the same number lists can be built without a config. It produces five lists
        /// in this order: 1970–2070 as plain numbers, then 1–12, 1–31, 0–24 and 0–60 formatted by
        /// TwoDigits.
        /// </summary>
        internal static List<QuanoTec.Sys.Model.SysPickList> BuildGlobalPickLists(StringBuilder sb)
        {
            List<QuanoTec.Sys.Model.SysPickList> pHashList = new List<QuanoTec.Sys.Model.SysPickList>();

            AddNumberPickList(pHashList, ResourceKeys.blzx(), ResourceKeys.blzy(), 1970, 2070, i => i.ToString() ?? ResourceKeys.ahpr(), sb);
            AddNumberPickList(pHashList, ResourceKeys.blzz(), ResourceKeys.bmaa(), 1, 12, TwoDigits, sb);
            AddNumberPickList(pHashList, ResourceKeys.bmab(), ResourceKeys.bmac(), 1, 31, TwoDigits, sb);
            AddNumberPickList(pHashList, ResourceKeys.bmad(), ResourceKeys.bmae(), 0, 24, TwoDigits, sb);
            AddNumberPickList(pHashList, ResourceKeys.bmaf(), ResourceKeys.bmag(), 0, 60, TwoDigits, sb);
            return pHashList;
        }

        /// <summary>
        /// Numbers below 10 get a resource prefix in front of their digits, while larger ones come
        /// out as plain digits. For example, 7 becomes the prefix followed by "7", and 12 becomes
        /// "12".
        /// </summary>
        private static string TwoDigits(int i)
        {
            if (i < 10)
            {
                return ResourceKeys.aizx() + i.ToString();
            }
            return i.ToString() ?? ResourceKeys.ahpr();
        }

        /// <summary>
        /// Both ends of the range are included, so 0 to 24 gives 25 entries and 1970 to 2070 gives
        /// 101. Each key is the number's own text and each value is the formatted text. The keys
        /// cannot repeat; if min is greater than max, the list is built empty.
        /// </summary>
        private static void AddNumberPickList(List<QuanoTec.Sys.Model.SysPickList> pHashList, string name, string eType, int min, int max, Func<int, string> getTextFunc, StringBuilder sb)
        {
            Dictionary<string, string> tstPickListDict = new Dictionary<string, string>();
            for (int i = min; i <= max; i++)
            {
                string s = getTextFunc(i);
                tstPickListDict.Add(i.ToString() ?? ResourceKeys.ahpr(), s);
            }
            var tstSysPickList = PickListBuilder.BuildStaticPickList(null, name, eType, tstPickListDict, sb);
            pHashList.Add(tstSysPickList);
        }

        private void SaveGlobalPickLists(StringBuilder sb)
        {
            SavePickLists(this.GetInitConfig().GlobalPickList, sb);
        }

        /// <summary>
        /// A null list is skipped; each pick list is saved with its constant items through
        /// SavePickList.
        /// </summary>
        internal static void SavePickLists(List<QuanoTec.Sys.Model.SysPickList> pickLists, StringBuilder sb)
        {
            if (pickLists != null)
            {
                foreach (var item in pickLists)
                {
                    SavePickList(item, sb);
                }
            }
        }
    }
}
