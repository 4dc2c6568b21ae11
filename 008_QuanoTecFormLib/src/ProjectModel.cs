/*
 * Backs the project create/edit window. Load fills the template list, copies a SysProject into
 * bindable properties, builds the role-point rows and checks whether the configuration database
 * needs an upgrade. While the user edits, the selected database type, creation type and key-name
 * type drive the computed labels, colours, sizes and visibilities. saveWin validates the input,
 * writes it back into SProject through SaveControls, rejects duplicate names or domains, then
 * creates or modifies the project through ProjectTool and closes the window. Load reads the
 * project passed to it but does not store it, so the SProject property must also be set before
 * saving, upgrading or using the role-point buttons.
 */
using System;
using System.Collections.Generic;
using CPF;
using CPF.Controls;
using CPF.Drawing;
using CPF.Mvvm;
using com.jalvanix.ixritec.appcom.common.framework;using com.jalvanix.ixritec.appcom.common.util;using QuanoTec.AppTools;
using QuanoTec.FormLib.CommonTools;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Global;
using QuanoTec.FormLib;
using QuanoTec.Framework.ETL;
using System.Data.Common;
using EV = QuanoTec.Sys.Global.AppEnvironment;


namespace QuanoTec.FormLib
{
    /// <summary>
    /// Properties read and write CpfObject's keyed storage under a key equal to their own name, so
    /// a renamed property needs its key string changed too. Members marked NotCpfProperty, and the
    /// auto-properties, are plain CLR properties outside that storage.
    /// </summary>
    internal class ProjectModel : CpfObject
    {
        /// <summary>
        /// New makes saveWin call Create instead of Modify, and makes refreshDbInfo overwrite the
        /// database name and port choice; any other status keeps them.
        /// </summary>
        internal FormStatus Formstatus;

        internal int ProjectId
        {
            get { return GetValue<int>("ProjectId"); }
            set { SetValue(value, "ProjectId"); }
        }

        internal string Name
        {
            get { return GetValue<string>("Name"); }
            set { SetValue(value, "Name"); }
        }
        internal string DisplayFullName
        {
            get { return GetValue<string>("DisplayFullName"); }
            set { SetValue(value, "DisplayFullName"); }
        }
        internal DateTime IDT
        {
            get { return GetValue<DateTime>("IDT"); }
            set { SetValue(value, "IDT"); }
        }
        /// <summary>
        /// Only the values 0, 9 and 100 are tested by the computed button properties below, and
        /// CheckNeedUpgrade tests 9 on the SysProject.
        /// </summary>
        internal int ProjectState
        {
            get { return GetValue<int>("ProjectState"); }
            set { SetValue(value, "ProjectState"); }
        }

        #region IsComputed==true

        /// <summary>
        /// Recomputed whenever ProjectState changes: state 0 gives the first label, every other
        /// state gives the second.
        /// </summary>
        [Computed(nameof(ProjectState))]
        internal string DeployBtnContent
        {
            get
            {
                if (ProjectState == 0)
                {
                    return "部署";
                }
                return "卸载";
            }
        }

        /// <summary>
        /// Visible only for states 0, 9 and 100; for example state 5 hides the deploy button.
        /// </summary>
        [Computed(nameof(ProjectState))]
        internal CPF.Visibility DeployBtnVisibility
        {
            get
            {
                if (ProjectState == 0 || ProjectState == 9 || ProjectState == 100)
                {
                    return CPF.Visibility.Visible;
                }
                return CPF.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Deleting is offered only while ProjectState is 0.
        /// </summary>
        [Computed(nameof(ProjectState))]
        internal CPF.Visibility DeleteBtnVisibility
        {
            get
            {
                if (ProjectState == 0)
                {
                    return CPF.Visibility.Visible;
                }
                return CPF.Visibility.Hidden;
            }
        }
        #endregion

        internal string ACV_text
        {
            get { return GetValue<string>("ACV_text"); }
            set { SetValue(value, "ACV_text"); }
        }

        internal string FirstSpace
        {
            get { return GetValue<string>("FirstSpace"); }
            set { SetValue(value, "FirstSpace"); }
        }
        internal string Title
        {
            get { return GetValue<string>("Title"); }
            set { SetValue(value, "Title"); }
        }

        internal string PackageFile
        {
            get { return GetValue<string>("PackageFile"); }
            set { SetValue(value, "PackageFile"); }
        }

        /// <summary>
        /// 生成类型
        /// 工程生成类型：  0 新建一个空白项目     1 从预设项目模版新建一个项目
        /// </summary>
        internal int CreateTypeSelectedIndex
        {
            // Besides the 0 and 1 in the summary, RefreshByCbx and CheckSaved treat 2 as creating
            // from a template package file.
            get { return GetValue<int>("CreateTypeSelectedIndex"); }
            set { SetValue(value, "CreateTypeSelectedIndex"); }
        }
        internal string CreateType_text
        {
            get { return GetValue<string>("CreateType_text"); }
            set { SetValue(value, "CreateType_text"); }
        }

        /// <summary>
        /// SaveControls turns any index above 0 into "iconfont" and 0 into "fa"; LoadControls maps
        /// "iconfont" back to 1 and anything else to 0.
        /// </summary>
        internal int IconFontSelectedIndex
        {
            get { return GetValue<int>("IconFontSelectedIndex"); }
            set { SetValue(value, "IconFontSelectedIndex"); }
        }
        internal string IconFont_text
        {
            get { return GetValue<string>("IconFont_text"); }
            set { SetValue(value, "IconFont_text"); }
        }
        internal int ModeTypeSelectedIndex
        {
            get { return GetValue<int>("ModeTypeSelectedIndex"); }
            set { SetValue(value, "ModeTypeSelectedIndex"); }
        }
        
        internal int KeyTypeSelectedIndex
        {
            get { return GetValue<int>("KeyTypeSelectedIndex"); }
            set { SetValue(value, "KeyTypeSelectedIndex"); }
        }
        /// <summary>
        /// Index 1 shows the custom key name box and turns on the KeyName checks in CheckSaved;
        /// CheckRolePointAllSaved uses KeyName whenever the index is above 0.
        /// </summary>
        internal int KeyNameTypeSelectedIndex
        {
            get { return GetValue<int>("KeyNameTypeSelectedIndex"); }
            set { SetValue(value, "KeyNameTypeSelectedIndex"); }
        }
        /// <summary>
        /// Must be at least two English letters starting with an upper-case letter when a custom
        /// key name is chosen, e.g. "Code" passes and "code" fails.
        /// </summary>
        internal string KeyName
        {
            get { return GetValue<string>("KeyName"); }
            set { SetValue(value, "KeyName"); }
        }

        /// <summary>
        /// Indexes both BusDbTypeList and BusDatabaseTypeList, which the constructor fills in the
        /// same order: 0 is MsSql, 1 is MySql and 2 is SQLite.
        /// </summary>
        internal int BusDbTypeSelectedIndex
        {
            get { return GetValue<int>("BusDbTypeSelectedIndex"); }
            set { SetValue(value, "BusDbTypeSelectedIndex"); }
        }

        /// <summary>
        /// Set by the first BusDbTypeSelectedChanged call so that only the changes after it refresh
        /// the database fields.
        /// </summary>
        bool BusDbTypeHasChanged = false;

        #region IsComputed==true,计算属性

        /// <summary>
        /// Empty when the type list is missing or empty; otherwise the type name, plus an extra
        /// note for SQLite. It indexes the list directly, so the selected index must be in range.
        /// </summary>
        [Computed(nameof(BusDbTypeSelectedIndex))]
        internal string MainBusDbTypeMsg
        {
            get
            {
                if (BusDatabaseTypeList == null || BusDatabaseTypeList.Count == 0)
                {
                    return "";
                }
                DatabaseType dt = BusDatabaseTypeList[BusDbTypeSelectedIndex];
                string msg = "当前数据库类型:" + dt.ToString();
                if (dt == DatabaseType.SQLite)
                {
                    msg = msg + "用户名不可以填写";
                }
                return msg;
            }
        }
        /// <summary>
        /// Grey for SQLite to show the user name does not apply; Wheat for every other type or when
        /// there is no list.
        /// </summary>
        [Computed(nameof(BusDbTypeSelectedIndex))]
        internal ViewFill MainBusUserNameForeColor
        {
            get
            {
                if (BusDatabaseTypeList == null || BusDatabaseTypeList.Count == 0)
                {
                    return Color.Wheat;
                }
                else if (BusDatabaseTypeList[BusDbTypeSelectedIndex] == DatabaseType.SQLite)
                {
                    return Color.Gray;
                }
                return Color.Wheat;
            }
        }
        /// <summary>
        /// Disables the user name box only for SQLite, matching CheckSaved and SaveControls, which
        /// skip or clear the user name for SQLite.
        /// </summary>
        [Computed(nameof(BusDbTypeSelectedIndex))]
        internal bool MainBusUserNameIsEnabled
        {
            get
            {
                if (BusDatabaseTypeList == null || BusDatabaseTypeList.Count == 0)
                {
                    return true;
                }
                else if (BusDatabaseTypeList[BusDbTypeSelectedIndex] == DatabaseType.SQLite)
                {
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// 是否为文件型数据库
        /// </summary>
        [Computed(nameof(BusDbTypeSelectedIndex))]
        internal CPF.Visibility IsFileDbVisibility
        {
            // Visible only when SQLite is selected, i.e. when NotFileDb returns false.
            get
            {
                if (NotFileDb())
                {
                    return CPF.Visibility.Hidden;
                }
                else
                {
                    return CPF.Visibility.Visible;
                }
            }
        }
        /// <summary>
        /// The inverse of IsFileDbVisibility: visible for server databases and when the type list
        /// is missing.
        /// </summary>
        [Computed(nameof(BusDbTypeSelectedIndex))]
        internal CPF.Visibility NotFileDbVisibility
        {
            get
            {
                if (NotFileDb())
                {
                    return CPF.Visibility.Visible;
                }
                else
                {
                    return CPF.Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Depends on two properties: the port number box appears only for a server database with
        /// "custom port" (index 1) chosen, e.g. MySql with index 1 shows it, SQLite with index 1
        /// does not.
        /// </summary>
        [Computed(nameof(BusDbTypeSelectedIndex), nameof(BusDbPortSelectedIndex))]
        internal CPF.Visibility BusDbPortNumVisibility
        {
            get
            {
                if (NotFileDb() && BusDbPortSelectedIndex > 0)
                {
                    return CPF.Visibility.Visible;
                }
                else
                {
                    return CPF.Visibility.Hidden;
                }
            }
        }
        [Computed(nameof(BusDbTypeSelectedIndex))]
        internal int busDataSourceWidth
        {
            get
            {
                // SQLite gets a wider data source box (260) because the server-only fields are
                // hidden; server types use 220.
                if(!NotFileDb())
                {
                    return 260;
                }
                return 220;
            }
        }
        [Computed(nameof(BusDbTypeSelectedIndex))]
        internal int busDataSourceMarginLeft
        {
            get
            {
                // The left margin moves with the same test: 203 for SQLite, 107 for server
                // databases.
                if (!NotFileDb())
                {
                    return 203;
                }
                return 107;
            }
        }
        #endregion

        /// <summary>
        /// 是否为非文件数据库
        /// </summary>
        private bool NotFileDb()
        {
            // A missing or empty type list counts as a server database, so the window falls back
            // to the server layout; only SQLite returns false.
            if (BusDatabaseTypeList == null || BusDatabaseTypeList.Count == 0)
            {
                return true;
            }
            else if (BusDatabaseTypeList[BusDbTypeSelectedIndex] == DatabaseType.SQLite)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Ignores the first selection event after construction by only setting the flag; every
        /// later change refreshes the database fields.
        /// </summary>
        internal void BusDbTypeSelectedChanged(object sender, EventArgs e)
        {
            if (BusDbTypeHasChanged)
            {
                refreshDbInfo();
            }
            else
            {
                BusDbTypeHasChanged = true;
            }
        }
        internal void setDefaultDbSqlite()
        {
            // Index 2 is SQLite by the constructor's order; refreshDbInfo then picks the
            // project-path option and a file name like "shop.db" for Name "shop".
            BusDbTypeSelectedIndex = 2;
            refreshDbInfo();
        }
        /// <summary>
        /// 数据库类型发生变化后，刷新界面显示的数据库项
        /// </summary>
        private void refreshDbInfo()
        {
            // Returns without change when there is no type list or the index lies outside it, e.g.
            // -1 while nothing is selected.
            if (BusDatabaseTypeList == null || BusDatabaseTypeList.Count == 0 || BusDbTypeSelectedIndex < 0 || BusDbTypeSelectedIndex > BusDatabaseTypeList.Count - 1)
            {
                return;
            }
            // For SQLite the path type becomes 1, the second entry of BusDbPathTypeList (the
            // project path), and the file is named after the project.
            if (BusDatabaseTypeList[BusDbTypeSelectedIndex] == DatabaseType.SQLite)
            {
                BusDbPathTypeSelectedIndex = 1;
                busDataSource = Name + ".db";
            }
            // Only new projects have the database name copied from the project name and the port
            // reset to default; editing an existing project keeps its saved values.
            if (Formstatus == FormStatus.New)
            {
                MainBusDbName = Name;
                BusDbPortSelectedIndex = 0;
            }
        }

        /// <summary>
        /// Display strings for the database type combo box; their order must match
        /// BusDatabaseTypeList.
        /// </summary>
        internal List<string> BusDbTypeList
        {
            get { return GetValue<List<string>>("BusDbTypeList"); }
            set { SetValue(value, "BusDbTypeList"); }
        }

        /// <summary>
        /// Enum values parallel to BusDbTypeList; kept out of the CPF storage, so changing it
        /// raises no binding updates.
        /// </summary>
        [NotCpfProperty]
        internal List<DatabaseType> BusDatabaseTypeList { get; set; }

        internal int TemplateIdSelectedIndex
        {
            get { return GetValue<int>("TemplateIdSelectedIndex"); }
            set { SetValue(value, "TemplateIdSelectedIndex"); }
        }

        /// <summary>
        /// Same pattern as BusDbTypeHasChanged: the first BusDbPathTypeSelectedChanged call only
        /// sets it.
        /// </summary>
        bool busDbPathTypeHashChanged = false;

        #region IsComputed==true

        /// <summary>
        /// Recomputed when CreateTypeSelectedIndex or TemplatePackageVisible changes; the flag
        /// itself is set by RefreshByCbx.
        /// </summary>
        [Computed(nameof(CreateTypeSelectedIndex), nameof(TemplatePackageVisible))]
        internal CPF.Visibility TemplatePackageVisibility
        {
            get
            {
                if (TemplatePackageVisible)
                {
                    return CPF.Visibility.Visible;
                }
                else
                {
                    return CPF.Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Shows the template choice when RefreshByCbx has set TemplateIdVisible, which happens for
        /// any creation type other than 0 and 2.
        /// </summary>
        [Computed(nameof(CreateTypeSelectedIndex), nameof(TemplateIdVisible))]
        internal CPF.Visibility TemplateIdVisibility
        {
            get
            {
                if (TemplateIdVisible)
                {
                    return CPF.Visibility.Visible;
                }
                else
                {
                    return CPF.Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Visible only when neither the template choice nor the package field is shown, which
        /// RefreshByCbx produces for creation type 0.
        /// </summary>
        [Computed(nameof(CreateTypeSelectedIndex), nameof(TemplateIdVisible), nameof(TemplatePackageVisible))]
        internal CPF.Visibility TemplateIdNoVisibility
        {
            get
            {
                if (!TemplateIdVisible && !TemplatePackageVisible)
                {
                    return CPF.Visibility.Visible;
                }
                else
                {
                    return CPF.Visibility.Hidden;
                }
            }
        }
        /// <summary>
        /// Shows the custom key name input only for KeyNameTypeSelectedIndex 1.
        /// </summary>
        [Computed(nameof(KeyNameTypeSelectedIndex))]
        internal CPF.Visibility KeyNameTypeVisibility
        {
            get
            {
                if (KeyNameTypeSelectedIndex == 1)
                {
                    return CPF.Visibility.Visible;
                }
                else
                {
                    return CPF.Visibility.Hidden;
                }
            }
        }
        /// <summary>
        /// Hidden for creation type 0 and visible for every other creation type.
        /// </summary>
        [Computed(nameof(CreateTypeSelectedIndex))]
        internal CPF.Visibility RolePointVisibility
        {
            get
            {
                if (CreateTypeSelectedIndex == 0)
                {
                    return CPF.Visibility.Hidden;
                }
                else
                {
                    return CPF.Visibility.Visible;
                }
            }
        }

        internal bool IsNeedUpgrade
        {
            get { return GetValue<bool>("IsNeedUpgrade"); }
            set { SetValue(value, "IsNeedUpgrade"); }
        }
        /// <summary>
        /// Shows the upgrade control only after CheckNeedUpgrade has found an out-of-date
        /// configuration database.
        /// </summary>
        [Computed(nameof(IsNeedUpgrade))]
        internal CPF.Visibility IsNeedUpgradeVisibility
        {
            get
            {
                if(IsNeedUpgrade)
                {
                    return CPF.Visibility.Visible;
                }
                else
                {
                    return CPF.Visibility.Hidden;
                }
            }
        }
        #endregion

        /// <summary>
        /// RefreshByCbx sets this flag and TemplatePackageVisible together so that at most one of
        /// them is true.
        /// </summary>
        internal bool TemplateIdVisible
        {
            get { return GetValue<bool>("TemplateIdVisible"); }
            set { SetValue(value, "TemplateIdVisible"); }
        }

        internal bool TemplatePackageVisible
        {
            get { return GetValue<bool>("TemplatePackageVisible"); }
            set { SetValue(value, "TemplatePackageVisible"); }
        }
        /// <summary>
        /// For SQLite this holds the database file, either a bare "Name.db" or a full path; for
        /// server types it holds the user's data source. SaveControls stores it as
        /// MainBusDataSource.
        /// </summary>
        internal string busDataSource
        {
            get { return GetValue<string>("busDataSource"); }
            set { SetValue(value, "busDataSource"); }
        }
        internal string MainBusDbName
        {
            get { return GetValue<string>("MainBusDbName"); }
            set { SetValue(value, "MainBusDbName"); }
        }
        internal string MainBusUserName
        {
            get { return GetValue<string>("MainBusUserName"); }
            set { SetValue(value, "MainBusUserName"); }
        }
        internal string MainBusUserPwd
        {
            get { return GetValue<string>("MainBusUserPwd"); }
            set { SetValue(value, "MainBusUserPwd"); }
        }
        internal string DomainDesign
        {
            get { return GetValue<string>("DomainDesign"); }
            set { SetValue(value, "DomainDesign"); }
        }
        internal string UserAccount
        {
            get { return GetValue<string>("UserAccount"); }
            set { SetValue(value, "UserAccount"); }
        }
        internal string UserPassword
        {
            get { return GetValue<string>("UserPassword"); }
            set { SetValue(value, "UserPassword"); }
        }
        internal string DomainRun
        {
            get { return GetValue<string>("DomainRun"); }
            set { SetValue(value, "DomainRun"); }
        }
        internal string ProductSpace
        {
            get { return GetValue<string>("ProductSpace"); }
            set { SetValue(value, "ProductSpace"); }
        }
        internal string Notes
        {
            get { return GetValue<string>("Notes"); }
            set { SetValue(value, "Notes"); }
        }

        /// <summary>
        /// 
        /// 页面显示的数据模型
        /// 
        /// </summary>
        internal List<string> TemplateList
        {
            get { return GetValue<List<string>>("TemplateList"); }
            set { SetValue(value, "TemplateList"); }
        }

        /// <summary>
        /// 业务数据库的默认路径
        /// </summary>
        internal int BusDbPathTypeSelectedIndex
        {
            get { return GetValue<int>("BusDbPathTypeSelectedIndex"); }
            set { SetValue(value, "BusDbPathTypeSelectedIndex"); }
        }
        /// <summary>
        /// After the first ignored event, a non-empty Name rebuilds the SQLite file location. Index
        /// above 0 gives "Name.db"; index 0 joins EV.ProjectPath, FirstSpace, ProductSpace and
        /// Name, e.g. "com", "demo", "shop" gives ProjectPath/com/demo/shop/shop.db. An empty Name
        /// leaves busDataSource as it is.
        /// </summary>
        internal void BusDbPathTypeSelectedChanged(object sender, EventArgs e)
        {
            if (busDbPathTypeHashChanged)
            {
                if (!string.IsNullOrEmpty(Name))
                {
                    if (BusDbPathTypeSelectedIndex > 0)
                    {
                        busDataSource = Name + ".db";
                    }
                    else
                    {
                        busDataSource = System.IO.Path.Combine(EV.ProjectPath, FirstSpace, ProductSpace, Name, Name + ".db");
                    }
                }
            }
            else
            {
                busDbPathTypeHashChanged = true;
            }
        }
        internal List<string> BusDbPathTypeList
        {
            get { return GetValue<List<string>>("BusDbPathTypeList"); }
            set { SetValue(value, "BusDbPathTypeList"); }
        }
        /// <summary>
        /// 主库端口选择
        /// </summary>
        internal int BusDbPortSelectedIndex
        {
            get { return GetValue<int>("BusDbPortSelectedIndex"); }
            set { SetValue(value, "BusDbPortSelectedIndex"); }
        }
        internal void BusDbPortSelectedChanged(object sender, EventArgs e)
        {
        }

        internal List<string> BusDbPortList
        {
            get { return GetValue<List<string>>("BusDbPortList"); }
            set { SetValue(value, "BusDbPortList"); }
        }

        /// <summary>
        /// 主库端口
        /// </summary>
        internal string BusDbPortNum
        {
            get { return GetValue<string>("BusDbPortNum"); }
            set { SetValue(value, "BusDbPortNum"); }
        }

        /// <summary>
        /// Builds the display list and the enum list in step, so an index chosen in the combo box
        /// maps to the same position in BusDatabaseTypeList; reordering one without the other
        /// breaks every type lookup.
        /// </summary>
        internal ProjectModel()
        {
            List<string> dbtype = new List<string>();
            List<DatabaseType> dbTypeList = new List<DatabaseType>();
            dbtype.Add("SqlServer");
            dbTypeList.Add(DatabaseType.MsSql);
            dbtype.Add("MySql");
            dbTypeList.Add(DatabaseType.MySql);
            dbtype.Add("SQLite");
            dbTypeList.Add(DatabaseType.SQLite);
            BusDbTypeList = dbtype;
            BusDatabaseTypeList = dbTypeList;
            BusDbPathTypeList = new List<string> { "绝对路径", "项目路径" };
            BusDbPortList = new List<string>() { "默认端口", "自定义端口" };
        }

        /// <summary>
        /// The project being edited; saveWin, upgradeCfgDb and the role-point buttons all act on
        /// it.
        /// </summary>
        [NotCpfProperty]
        internal SysProject SProject { get; set; }
        /// <summary>
        /// Rows shown in the role-point grid; the create and delete handlers change this list and
        /// SProject.SysRolepoint together so both stay in step.
        /// </summary>
        internal CPF.Collection<RolePointModel> RolePointList
        {
            get { return GetValue<CPF.Collection<RolePointModel>>("RolePointList"); }
            set { SetValue(value, "RolePointList"); }
        }

        /// <summary>
        /// Reruns refreshDbInfo after the name field loses focus, so a new project's database name
        /// and SQLite file name follow the name just typed.
        /// </summary>
        internal void txt_Name_LostFocus(FormProjectEdit win)
        {
            refreshDbInfo();
        }

        /// <summary>
        /// Saved as AppPackageType 1 when true and 0 when false; LoadControls treats only 1 as
        /// true.
        /// </summary>
        internal bool IsAppPackage
        {
            get { return GetValue<bool>("IsAppPackage"); }
            set { SetValue(value, "IsAppPackage"); }
        }
        /// <summary>
        /// 将现有的Cfg库升级到最新
        /// </summary>
        internal void upgradeCfgDb(FormProjectEdit ctr)
        {
            // Uses the control's root window as owner of the modal upgrade dialog and passes the
            // version CheckNeedUpgrade read from the configuration database.
            CPF.Controls.Window win = ctr.Root as CPF.Controls.Window;
            FormUpgradeCfgDb.NewWin(SProject, CurCfgDbVersion).ShowDialog(win);
        }
        internal void closeWin(FormProjectEdit win)
        {
            win.Close();
        }
        internal void saveWin(FormProjectEdit win)
        {
            // The && chain stops at the first empty field, so the user sees one "cannot be empty"
            // message at a time.
            if (NotNull(Name, "项目名称") && NotNull(FirstSpace, "命名空间/包名 头") && NotNull(ProductSpace, "命名空间/包名 尾") && NotNull(Title, "项目标题"))
            {
                // Field format checks run before the role-point checks; either failure leaves the
                // window open with nothing saved.
                if (!CheckSaved())
                {
                    return;
                }
                if (!CheckRolePointAllSaved())
                {
                    return;
                }

                ZmReturnMsg returnResult = new ZmReturnMsg();

                ProjectTool tool = new ProjectTool();
                // The edited values are copied into SProject before the duplicate checks, so the
                // checks compare the new values and SProject holds them even when a check below
                // returns early.
                SaveControls(SProject);
                // isModify is true for any status other than New; it and the project id are passed
                // to each uniqueness check.
                bool isModify = FormStatus.New != Formstatus;
                int projectId = SProject.ProjectId;
                // Name, business database name, design-time domain and run-time domain are checked
                // in that order; the first duplicate shows its message and stops the save.
                if (tool.CheckFieldValueSame("name", SProject.Name, isModify, projectId))
                {
                    MessageBox.Show("已经存在名称为" + SProject.Name + "的项目！");
                    return;
                }
                else if (tool.CheckFieldValueSame("mainBusDbName", SProject.MainBusDbName, isModify, projectId))
                {
                    MessageBox.Show("已经存在数据库名称为" + SProject.MainBusDbName + "的项目！");
                    return;
                }
                else if (tool.CheckFieldValueSame("domainDesign", SProject.DomainDesign, isModify, projectId))
                {
                    MessageBox.Show("已经存在设计时域名为" + SProject.DomainDesign + "的项目！");
                    return;
                }
                else if (tool.CheckFieldValueSame("domainRun", SProject.DomainRun, isModify, projectId))
                {
                    MessageBox.Show("已经存在运行时域名为" + SProject.DomainRun + "的项目！");
                    return;
                }
                // The second argument to BeforeSaveProj is true only when creating, matching the
                // Create/Modify choice.
                if (Formstatus == FormStatus.New)
                {
                    tool.BeforeSaveProj(SProject, true); 
                    tool.Create(SProject, returnResult);
                }
                else
                {
                    tool.BeforeSaveProj(SProject, false);
                    tool.Modify(SProject, returnResult);
                }
                // The window's DialogResult is this model, so the caller receives the edited model
                // after the window closes.
                win.DialogResult = this;
                closeWin(win);
            }
        }

        /// <summary>
        /// 检查角色名称和应用Id是否有重复
        /// </summary>
        private bool CheckRolePointAllSaved()
        {
            // One pass counts level types and reserves names, judging by the messages: 0 the root,
            // 5 the unique, 9 the page. One row must be type 5; with several rows none may be 5
            // and exactly one each must be 0 and 9. Rows 0, 9, 3 pass; 0, 0, 9 fail.
            int total = 0;
            int rootCount = 0;
            int pageCount = 0;
            int selfCount = 0;
            ZmHash rodict = new ZmHash();
            ZmHash kwdict = new ZmHash();
            ZmHash keydict = new ZmHash();
            foreach (RolePointModel rolePointModel in RolePointList)
            {
                total++;
                if (rolePointModel.RolePoint.getLevelType() == 0)
                {
                    rootCount++;
                }
                else if (rolePointModel.RolePoint.getLevelType() == 5)
                {
                    selfCount++;
                }
                else if (rolePointModel.RolePoint.getLevelType() == 9)
                {
                    pageCount++;
                }
                // The first repeated role name ends the check; ErrorMsg's result is returned
                // directly as this method's result.
                if (rodict.ContainsKey(rolePointModel.Name))
                {
                    return FormStartUtil.ErrorMsg("存在相同名称的角色终端角色终端:" + rolePointModel.Name);
                }
                rodict.Add(rolePointModel.Name, rolePointModel.Title);
                // Upper-cases the first letter to build reserved names: role "admin" reserves
                // "AdminUser" and "AdminApp", and also "AdminAppId" when its LevelType is 0.
                string firstCharUpName = StringUtil.ToUpper(StringUtil.SubString(rolePointModel.Name, 0, 1)) + StringUtil.SubString(rolePointModel.Name, 1);
                kwdict.Add(firstCharUpName + "User", rolePointModel.Title + "用户");
                kwdict.Add(firstCharUpName + "App", rolePointModel.Title + "应用");
                if (rolePointModel.LevelType == 0)
                {
                    kwdict.Add(firstCharUpName + "AppId", rolePointModel.Title + "应用编号");
                }
            }
            // An empty role list is rejected before the count rules, since those rules assume at
            // least one row.
            if (total < 1)
            {
                return FormStartUtil.ErrorMsg("至少要输入一个角色终端");
            }

            if (total == 1)
            {
                if (selfCount != 1)
                {
                    return FormStartUtil.ErrorMsg("只有一个角色终端时终端级别要选择唯一终端");
                }
            }
            else
            {
                if (selfCount > 0)
                {
                    return FormStartUtil.ErrorMsg("有多个终端时，终端级别不能选择为唯一终端");
                }

                if (rootCount != 1)
                {
                    return FormStartUtil.ErrorMsg("根终端需要有且只有一个");
                }
                if (pageCount != 1)
                {
                    return FormStartUtil.ErrorMsg("页终端需要有且只有一个");
                }

            }


            // 检查终端字段重名
            string sysDefindPriKey = "Id";
            // The default primary key name is "Id"; any KeyNameTypeSelectedIndex above 0 replaces
            // it with KeyName.
            if (KeyNameTypeSelectedIndex > 0)
            {
                sysDefindPriKey = KeyName;
            }
            // Second pass over rows with an AppKey: it may not equal the primary key name, repeat
            // another row's AppKey or match a reserved name. For example, AppKey "AdminAppId"
            // beside a root role "admin" is rejected and the message shows that reserved name's
            // title.
            foreach (RolePointModel rolePointModel in RolePointList)
            {
                if (!StringUtil.IsNullOrEmpty(rolePointModel.AppKey))
                {
                    if (StringUtil.Equal(sysDefindPriKey, rolePointModel.AppKey))
                    {
                        return FormStartUtil.ErrorMsg("终端字段名称不能和系统默认主键名称相同:" + sysDefindPriKey);
                    }
                    if (keydict.ContainsKey(rolePointModel.AppKey))
                    {
                        return FormStartUtil.ErrorMsg("不同终端的字段不能相同:" + rolePointModel.AppKey);
                    }
                    keydict.Add(rolePointModel.AppKey, rolePointModel.Title);
                    if (kwdict.ContainsKey(rolePointModel.AppKey))
                    {
                        string title=kwdict.GetStringValue(rolePointModel.AppKey);
                        return FormStartUtil.ErrorMsg("终端字段不能和系统默认创建数据名称相同:" + rolePointModel.AppKey+",名称:"+ title);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 检测用户输入的数据是否满足条件
        /// </summary>
        private bool CheckSaved()
        {
            // Checks stop at the first failure. Length limits are 50 for both package parts, 100
            // for Name and 50 for Title; the package parts and Name must also pass
            // checkOnlyLowAndShow.
            if (!FormStartUtil.checkdataString(FirstSpace, "首包名", 50))
            {
                return false;
            }
            if (!FormStartUtil.checkOnlyLowAndShow(FirstSpace, "首包名"))
            {
                return false;
            }
            if (!FormStartUtil.checkdataString(ProductSpace, "次包名", 50))
            {
                return false;
            }
            if (!FormStartUtil.checkOnlyLowAndShow(ProductSpace, "次包名"))
            {
                return false;
            }
            if (!FormStartUtil.checkdataString(Name, "名称", 100))
            {
                return false;
            }
            if (!FormStartUtil.checkOnlyLowAndShow(Name, "名称"))
            {
                return false;
            }
            if (!FormStartUtil.checkdataString(Title, "标题", 50))
            {
                return false;
            }
            if (!FormStartUtil.checkLetterAndChinese(Title))
            {
                MessageBox.Show("标题中不能包含特殊字符，只能包括汉字，下划线，字母和数字");
                return false;
            }
            // Creation type 1 needs at least one template in ProjectTemplateList; type 2 needs a
            // package file path; type 0 needs neither.
            if(CreateTypeSelectedIndex == 1)
            {
                if(ProjectTemplateList.Count<1)
                {
                    MessageBox.Show("必须选择一个模板");
                    return false;
                }
            }
            else if(CreateTypeSelectedIndex == 2)
            {
                if(string.IsNullOrEmpty(PackageFile))
                {
                    MessageBox.Show("必须选择一个模板文件包");
                    return false;
                }
            }
            // The data source is limited to 500 characters and the database name to 50 for every
            // type.
            if (!FormStartUtil.checkdataString(busDataSource, "数据源", 500))
            {
                return false;
            }

            if (!FormStartUtil.checkdataString(MainBusDbName, "数据库名称", 50))
            {
                return false;
            }
            // Server databases need a user name and password, and a numeric port when a custom
            // port is chosen; SQLite instead needs busDataSource to be a valid path.
            if (BusDatabaseTypeList[BusDbTypeSelectedIndex] != DatabaseType.SQLite)
            {
                if (!FormStartUtil.checkdataString(MainBusUserName, "数据库用户名", 50))
                {
                    return false;
                }
                if (!FormStartUtil.checkdataString(MainBusUserPwd, "数据库密码", 50))
                {
                    return false;
                }
                if (BusDbPortSelectedIndex > 0)
                {
                    if (!FormStartUtil.checkdataInt(BusDbPortNum, "数据库名称"))
                    {
                        return false;
                    }
                }
            }
            else
            {
                if (!FormStartUtil.IsPathValid(busDataSource))
                {
                    MessageBox.Show("数据源/文件路径不合法！");
                    return false;
                }
            }
            if (KeyNameTypeSelectedIndex == 1)
            {
                string myKeyName = KeyName;
                // "Ab" passes; "A", "ab" and "A1" fail on length, case and letters-only in turn.
                if (string.IsNullOrEmpty(myKeyName) || myKeyName.Length < 2)
                {
                    MessageBox.Show("主键名称不能为空且不少于两个字符！");
                    return false;
                }
                if (myKeyName[0].ToString().ToUpper() != myKeyName[0].ToString())
                {
                    MessageBox.Show("主键名称首字母需要大写！");
                    return false;
                }
                if (!FormStartUtil.checkOnlyEnLetters(myKeyName))
                {
                    MessageBox.Show("主键名称中只能包含英文字母！");
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Copies every editable field into proj, the reverse of LoadControls, normalising the
        /// fields that do not apply to the chosen database type.
        /// </summary>
        private void SaveControls(SysProject proj)
        {
            proj.setFirstSpace(FirstSpace);
            proj.setProductSpace(ProductSpace);
            proj.setName(Name);
            proj.setTitle(Title);
            proj.setCreateType(CreateTypeSelectedIndex);
            proj.IconFont = IconFontSelectedIndex > 0 ? "iconfont" : "fa";
            proj.ModeType = ModeTypeSelectedIndex;
            proj.KeyType = KeyTypeSelectedIndex;
            proj.KeyNameType = KeyNameTypeSelectedIndex;
            proj.KeyName = KeyName;

            proj.PackageFile = PackageFile;
            // Converts the selected template row into its TemplateId, or 0 when no row is
            // selected.
            proj.setTemplateId(SaveCmdData(TemplateIdSelectedIndex, ProjectTemplateList, "TemplateId"));

            DatabaseType dbtype = BusDatabaseTypeList[BusDbTypeSelectedIndex];
            proj.setMainBusDbType((int)dbtype);
            proj.setRemark(Notes);
            // Server types always store path type 0. A custom port is parsed from the text, and
            // "abc", "0" or "-5" all store 0, the same value as the default port; SQLite clears
            // port, user name and password.
            if (dbtype != DatabaseType.SQLite)
            {
                proj.MainBusDbPathType = 0;
                if (BusDbPortSelectedIndex > 0)
                {
                    int port = 0;
                    int.TryParse(BusDbPortNum, out port);
                    if (port > 0)
                    {
                        proj.MainBusDbPort = port;
                    }
                    else
                    {
                        proj.MainBusDbPort = 0;
                    }
                }
                else
                {
                    proj.MainBusDbPort = 0;
                }
                proj.MainBusUserName = MainBusUserName;
                proj.MainBusUserPwd = MainBusUserPwd;
            }
            else
            {
                proj.MainBusDbPathType = BusDbPathTypeSelectedIndex;
                proj.MainBusDbPort = 0;
                proj.MainBusUserName = "";
                proj.MainBusUserPwd = "";
            }
            proj.MainBusDataSource = busDataSource;
            proj.MainBusDbName = MainBusDbName;
            proj.DomainDesign = DomainDesign;
            proj.DomainRun = DomainRun;
            proj.UserAccount = UserAccount;
            proj.UserPassword = UserPassword;
            proj.AppPackageType = IsAppPackage ? 1 : 0;
            return;
        }

        private int SaveCmdData(int selectedIndex, ZmHashList projectTemplateList, string field)
        {
            // Returns the field of the selected row; an index outside the list, such as -1, gives
            // 0.
            if (selectedIndex >= 0 && selectedIndex < projectTemplateList.Count)
            {
                return projectTemplateList[selectedIndex].GetIntValue(field);
            }
            return 0;
        }
        /// <summary>
        /// Fills the bindable properties from proj. Template rows must already be loaded, because
        /// the template index is looked up in ProjectTemplateList.
        /// </summary>
        private void LoadControls(SysProject proj)
        {
            FirstSpace = proj.getFirstSpace();
            ProductSpace = proj.getProductSpace();
            Name = proj.getName();
            Title = proj.getTitle();
            CreateTypeSelectedIndex = proj.getCreateType();
            IconFontSelectedIndex = proj.IconFont == "iconfont" ? 1 : 0;
            LoadCmbData(ProjectTemplateList, proj.getTemplateId(), "TemplateId");
            PackageFile = proj.PackageFile;
            // Maps the stored enum value back to its position in BusDatabaseTypeList.
            BusDbTypeSelectedIndex = FormUtil.GetListDatabaseTypeIndex(BusDatabaseTypeList, (DatabaseType)proj.getMainBusDbType());
            Notes = proj.getRemark();
            BusDbPathTypeSelectedIndex = proj.MainBusDbPathType;

            busDataSource = proj.MainBusDataSource;
            // A stored port above 0 means a custom port and fills the port box; 0 means the
            // default port with an empty box.
            if (proj.MainBusDbPort > 0)
            {
                BusDbPortSelectedIndex = 1;
                BusDbPortNum = proj.MainBusDbPort.ToString();
            }
            else
            {
                BusDbPortSelectedIndex = 0;
                BusDbPortNum = "";
            }
            MainBusDbName = proj.MainBusDbName;
            MainBusUserName = proj.MainBusUserName;
            MainBusUserPwd = proj.MainBusUserPwd;
            DomainDesign = proj.DomainDesign;
            DomainRun = proj.DomainRun;
            UserAccount = proj.UserAccount;
            UserPassword = proj.UserPassword;

            ModeTypeSelectedIndex = proj.ModeType;
            KeyTypeSelectedIndex= proj.KeyType;
            KeyNameTypeSelectedIndex = proj.KeyNameType;
            KeyName = proj.KeyName;
            IsAppPackage = proj.AppPackageType == 1;
            return;
        }

        /// <summary>
        /// Despite its generic parameters it always writes TemplateIdSelectedIndex: the first row
        /// whose field equals val wins, and when none matches the index is left as it was.
        /// </summary>
        private void LoadCmbData(ZmHashList hashList, int val, string field)
        {
            int index = 0;
            foreach (ZmHash item in hashList)
            {
                if (val == item.GetIntValue(field))
                {
                    TemplateIdSelectedIndex = index;
                    return;
                }
                index++;
            }
        }

        /// <summary>
        /// Shows one message naming the empty field and returns false; null and "" are both treated
        /// as empty.
        /// </summary>
        private bool NotNull(string txt, string title)
        {
            if (string.IsNullOrEmpty(txt))
            {
                MessageBox.Show(title + "不能为空！");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 将角色终端控件显示的数据，绑定到编辑项目环境的ProjectModel模型对象上
        /// </summary>
        /// <param name="taskList">项目编辑环境中的ProjectModel对象中的RolePoint</param>
        private void BindProjectPoint(ZmListBase<SysRolePoint> taskList)
        {

            CPF.Collection<RolePointModel> items = new CPF.Collection<RolePointModel>();
            foreach (SysRolePoint item in taskList)
            {
                RolePointModel newItem = new RolePointModel
                {
                    Name = item.getName(),
                    Title = item.getTitle(),
                    AppKey = item.getAppKey(),
                    Note = item.getNote(),
                    PointId = item.getPointId(),
                    ProjectId = item.getProjectId(),
                    RolePoint = item
                };
                newItem.LevelType_text = item.getLevelType_text();
                newItem.FunType_text = item.getFunType_text();
                newItem.GenType_text = item.getGenType_text();
                items.Add(newItem);
            }
            RolePointList = items;
            return;
        }

        /// <summary>
        /// Rows line up with TemplateList, which FillCombox builds from each row's Title;
        /// SaveCmdData and LoadCmbData depend on that alignment.
        /// </summary>
        internal ZmHashList ProjectTemplateList { get; set; }

        internal void Load(SysProject SProject)
        {
            ProjectTemplateTool tool = new ProjectTemplateTool();
            // Templates load first because LoadControls needs them to set the template index; the
            // role points and upgrade check follow.
            ProjectTemplateList = tool.GetALLProjectTemplate();
            FillCombox(ProjectTemplateList, "Title");
            LoadControls(SProject);
            BindProjectPoint(SProject.getSysRolePoint());
            CheckNeedUpgrade(SProject);
            return;
        }

        /// <summary>
        /// Resets IsNeedUpgrade, then only for project state 9 reads version_code from sys_global
        /// in the project's primary database. A null result leaves CurCfgDbVersion unchanged and no
        /// upgrade is flagged.
        /// </summary>
        private void CheckNeedUpgrade(SysProject project)
        {
            IsNeedUpgrade = false;
            if(project.getProjectState() == 9)
            {
                object version = ProviderFactory.CreateProvider(EV.GetProjectPrimaryDB(project)).ExecScalar("select version_code from sys_global");
                if (version != null)
                {
                    CurCfgDbVersion = version.ToString();
                    if(EV.CheckIsNeedUpgradeByVersion(CurCfgDbVersion))
                    {
                        IsNeedUpgrade = true;
                    }
                }
            }
        }

        /// <summary>
        /// Set only by CheckNeedUpgrade and passed to the upgrade dialog.
        /// </summary>
        public string CurCfgDbVersion { get; set; }

        private void FillCombox(ZmHashList hashList, string field)
        {
            List<string> lst = new List<string>();
            foreach (ZmHash hash in hashList)
            {
                lst.Add(hash.GetStringValue(field));
            }
            TemplateList = lst;
        }

        /// <summary>
        /// Fills defaults into the given project through ProjectTool; it does not load them into
        /// the window's properties.
        /// </summary>
        internal void InsertDefault(SysProject SProject)
        {
            ProjectTool tool = new ProjectTool();
            tool.SetProjDefault(SProject);
        }

        internal void btn_deleteRule_Click(RolePointModel rolePointModel, FormProjectEdit win)
        {
            // Removes the same SysRolePoint object from the project and the row from the grid,
            // keeping the two lists in step.
            SProject.SysRolepoint.Remove(rolePointModel.RolePoint);
            RolePointList.Remove(rolePointModel);
        }

        internal void btn_modifyrole_Click(RolePointModel rolePointModel, FormProjectEdit win)
        {
            // Edits a copy made through writeToData/readFormData, so cancelling the dialog leaves
            // the original untouched. On OK the result is copied back into the original
            // SysRolePoint, the same object held in SProject's list, and the row is reloaded and
            // its texts refreshed.
            SysRolePoint rp = new SysRolePoint();
            ZmHash hash = new ZmHash();
            rolePointModel.RolePoint.writeToData(hash);
            rp.readFormData(hash);

            RolePointModel rolePointModel1 = new RolePointModel();
            rolePointModel1.RolePoint = rp;
            rolePointModel1.Load();
            rolePointModel1.Formstatus = FormStatus.Modify;
            FormRolePointEdit win1 = new FormRolePointEdit();
            win1.DataContext = rolePointModel1;
            win1.CommandContext = rolePointModel1;
            if (win1.ShowDialogSync(win) is RolePointModel newit)
            {
                RolePointModel newItem = newit;
                ZmHash hash1 = new ZmHash();
                newItem.RolePoint.writeToData(hash1);
                rolePointModel.RolePoint.readFormData(hash1);
                rolePointModel.Load();
                RefreshRulePointDisplay(rolePointModel);
            }
        }

        /// <summary>
        /// Refreshes the three display texts from the underlying SysRolePoint after an edit.
        /// </summary>
        private void RefreshRulePointDisplay(RolePointModel item)
        {
            item.LevelType_text = item.RolePoint.getLevelType_text();
            item.FunType_text = item.RolePoint.getFunType_text();
            item.GenType_text = item.RolePoint.getGenType_text();
        }
        internal void btn_createRule_Click(FormProjectEdit win)
        {
            // The new role point gets the project's id; only when the dialog returns a model is it
            // added to both SProject.SysRolepoint and the grid.
            RolePointModel rolePointModel = new RolePointModel();
            rolePointModel.InsertDefault(SProject.getProjectId());
            rolePointModel.Load();
            FormRolePointEdit win1 = new FormRolePointEdit();
            win1.DataContext = rolePointModel;
            win1.CommandContext = rolePointModel;
            if (win1.ShowDialogSync(win) is RolePointModel newit)
            {
                RolePointModel newItem = newit;
                RefreshRulePointDisplay(newItem);

                SProject.SysRolepoint.Add(newItem.RolePoint);
                RolePointList.Add(newItem);
            }
        }


        internal void cb_CreateType_SelectedValueChanged(object sender, Object e)
        {
            RefreshByCbx();
        }

        internal void cb_IconFont_SelectedValueChanged(object sender, Object e)
        {
        }
        internal void cb_ModeType_SelectedValueChanged(object sender, Object e)
        {
        }
        internal void cb_KeyType_SelectedValueChanged( object sender, Object e)
        {
        }
        internal void cb_KeyNameType_SelectedValueChanged( object sender, Object e)
        {
        }

        /// <summary>
        /// Maps creation type to the two visibility flags: 0 shows neither, 2 the package file, any
        /// other value the template choice.
        /// </summary>
        private void RefreshByCbx()
        {
            if (CreateTypeSelectedIndex == 0)
            {
                TemplateIdVisible = false;
                TemplatePackageVisible = false;
            }
            else if(CreateTypeSelectedIndex == 2)
            {
                TemplatePackageVisible = true;
                TemplateIdVisible = false;
            }
            else
            {
                TemplatePackageVisible = false;
                TemplateIdVisible = true;
            }
        }
        /// <summary>
        /// 检查用户界面数据库连接参数是否可以连接成功
        /// </summary>
        internal void testDbConnection(FormProjectEdit win)
        {
            // Builds a connection from the current fields, using the default database name for the
            // type. Server types prove the connection by listing tables, while SQLite reports
            // success without a query; any exception is shown with its message. MySQL users other
            // than "root" get an extra permission note.
            if (!CheckDbInput())
            {
                return;
            }
            SysSetDatabase db = new SysSetDatabase();
            db.DbType = BusDatabaseTypeList[BusDbTypeSelectedIndex];
            db.SetConnStrPart(db.DbType, busDataSource, PhysicalFactory.GetDefaultDbName(db.DbType, MainBusDbName), MainBusUserName, MainBusUserPwd, 0, 0);
            try
            {
                if (db.DbType != DatabaseType.SQLite)
                {
                    PhysicalFactory.GetAllTables(db);
                }
                string msg = "链接成功!部署项目请确保用户名拥有创建数据库等写入权限。";
                if (db.DbType == DatabaseType.MySql)
                {
                    if (MainBusUserName != "root")
                    {
                        msg += " mysql数据库用户名" + MainBusUserName + "需要有类似root用户的权限";
                    }
                }
                MessageBox.Show(msg);
            }
            catch (Exception ex)
            {
                MessageBox.Show("链接失败，原因：" + ex.Message);
            }
        }

        private bool CheckDbInput()
        {
            return true;

        }

        private async void findImportFile(CPF.Controls.Window win)
        {
            // Lets the user pick a zip file; the first chosen path goes into PackageFile, and
            // cancelling leaves it unchanged.
            OpenFileDialog open = new OpenFileDialog();
            open.Filters.Add(new FileDialogFilter { Name = "项目模板包zip压缩文件", Extensions = "zip" });
            var list = await open.ShowAsync(win);
            if (list != null && list.Length > 0)
            {
                PackageFile = list[0];
            }
            return;
        }
    }

}
