/*
 * Provides a window and its view model for editing, testing, restoring and deleting a project
 * database connection. The window builds its layout in code, binds text to model properties by
 * name, and routes each button to a model method by name, passing the window itself as the
 * argument. NewWin calls Load before the window exists and sets the model as both DataContext and
 * CommandContext, so bindings and commands resolve against the same object. The model keeps the
 * database type, data source, name, user and password as property values; computed properties
 * rebuild the connection string and status text whenever those values change. Saving runs the same
 * connection test as the test button and closes the window with the model as its result only when
 * that test succeeds.
 */
using System;
using CPF;
using CPF.Controls;
using System.Data.Common;
using QuanoTec.Sys.Model;

namespace QuanoTec.FormLib.CommonTools
{
    class FormModifyProjectDb : CPF.Controls.Window 
    {
 
/// <summary>
/// Binding paths such as "CurDbTypeStr", "ProjectDbConStr", "MainBusDbTypeMsg" and "thisText", and
/// command names such as "saveWin", must match model member names exactly. Renaming a model member
/// silently breaks the link. Each command passes this window as its parameter, which is why every
/// handler takes a Window.
/// </summary>
protected override void InitializeComponent()
{
this.LoadStyleFile("res://QuanoTec.FormLib/Stylesheet1.css");
this.Title="修改项目数据库";
this.Width=750f;
this.Height=400f;
this.Background=null;
			this.Children.Add(new CPF.Controls.WindowFrame(this,  new CPF.Controls.Panel(){Width="100%",Height="100%",Children={new  CPF.Controls.Panel(){MarginLeft=19f,MarginTop=20f,Classes="oneLine",IsGroup=true,Children={
new  CPF.Controls.TextBlock(){MarginLeft=7f,Text="数据库类型",Classes="label"}
,
new  CPF.Controls.TextBlock(){Height=30f,Width=358f,MarginLeft=107f,Bindings={{"Text", "CurDbTypeStr", (object)null, BindingMode.TwoWay}},Classes="label"}
,
new  CPF.Controls.TextBlock(){MarginLeft=480f,Text="数据库类型选择",Classes="label"}
}
,Height=38f,Width=650f}
,
new  CPF.Controls.Panel(){MarginLeft=19f,MarginTop=60f,Classes="oneLine",IsGroup=true,Children={
new  CPF.Controls.TextBlock(){MarginLeft=7f,Text="连接信息",Classes="label"}
,
new  CPF.Controls.TextBlock(){Height=90f,Width=358f,MarginLeft=107f,Bindings={{"Text", "ProjectDbConStr"}},Classes="singleLine,textBox"}
,
new  CPF.Controls.Button(){Width=89f,Height=34f,MarginLeft=480f,Content="修改",Commands={{"Click","modifyConnectStr", null, this}},Classes="primary"}
}
,Height=120f,Width=650f}
,
new  CPF.Controls.Panel(){MarginLeft=19f,MarginTop=200f,Classes="oneLine",IsGroup=true,Children={
new  CPF.Controls.TextBlock(){MarginLeft=7f,Text="还原数据库",Classes="label"}
,
new  CPF.Controls.Button(){Width=89f,Height=34f,MarginLeft=107f,Content="还原数据库",Commands={{"Click","restoreProjectDb", null, this}},Classes="primary"}
,
new  CPF.Controls.Button(){Width=89f,Height=34f,MarginLeft=240f,Content="删除数据库",Commands={{"Click","deleteProjectDb", null, this}}}
,
new  CPF.Controls.Button(){Width=89f,Height=34f,MarginLeft=480f,Content="数据库测试",Commands={{"Click","testDbConnection", null, this}}}
}
,Height=38f,Width=650f}
,
new  CPF.Controls.TextBlock(){MarginTop=240f,Bindings={{"Text", "MainBusDbTypeMsg"}},Classes="label"}
,
new  CPF.Controls.TextBlock(){MarginBottom=50f,Bindings={{"Text", "thisText"}}}
,
new  CPF.Controls.Button(){Width=89f,Height=34f,MarginLeft=411f,MarginTop=310f,Content="确定",Commands={{"Click","saveWin", null, this}},Classes="primary"}
,
new  CPF.Controls.Button(){Width=89f,Height=34f,MarginLeft=556f,MarginTop=310f,Content="取消",Commands={{"Click","closeWin", null, this}}}
}
}
));
}

        protected override void OnInitialized()
        {
            base.OnInitialized();
        }
        /// <summary>
        /// Load runs before the window is constructed, so any values it sets are already present
        /// when the bindings first read them.
        /// </summary>
        internal static FormModifyProjectDb NewWin(FormModifyProjectDbModel mainModel)
        {
            mainModel.Load(); 
            return new FormModifyProjectDb() { DataContext = mainModel, CommandContext = mainModel};
        }
    }

    /// <summary>
    /// Each settable property stores its value through GetValue and SetValue, so changes raise
    /// notifications that refresh bindings and Computed properties.
    /// </summary>
    class FormModifyProjectDbModel:CpfObject
    {
        internal FormModifyProjectDbModel() {

        }

        internal string lb_dbText
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        internal void Load()
        {

        }


        /// <summary>
        /// Bound to the bottom text block of the window.
        /// </summary>
        internal string thisText
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Recomputed whenever CurDbType changes. For MDB_Sqlite the text gains a note that the
        /// user name may be left empty. Other types show only the type name.
        /// </summary>
        [Computed(nameof(CurDbType))]
        internal string MainBusDbTypeMsg
        {
            get
            {
                var descptxt = "当前数据库类型:" + CurDbType.ToString();
                if (CurDbType == DatabaseType.MDB_Sqlite)
                {
                    descptxt += "用户名可以不填写";
                }
                return descptxt;
            }
        }
       

        /// <summary>
        /// Depends on all five connection inputs, so editing any one of them refreshes the
        /// displayed string. BuildConnStr takes the name before the user and password, not in the
        /// attribute's order.
        /// </summary>
        [Computed(nameof(CurDbType), nameof(ProjectDbDataSource), nameof(ProjectDbUserName), nameof(ProjectDbUserPwd), nameof(ProjectDbDbName))]
        internal string ProjectDbConStr
        {
            get { return QuanoTec.Sys.Global.AppEnvironment.BuildConnStr(CurDbType,  ProjectDbDataSource, ProjectDbDbName, ProjectDbUserName,  ProjectDbUserPwd); }
        }

        internal string ProjectDbDataSource
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        internal string ProjectDbUserName
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }
        internal string ProjectDbUserPwd
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }
       
        internal string ProjectDbDbName
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }


        [Computed(nameof(CurDbType))]
        internal string CurDbTypeStr
        {
            get
            {
                return CurDbType.ToString();
            }
        }

        internal DatabaseType CurDbType
        {
            get { return GetValue<DatabaseType>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Only success is reported here. Every failure message comes from testDbConnectionSelf.
        /// </summary>
        internal void testDbConnection(CPF.Controls.Window win)
        {
            if (!CheckDbInput())
            {
                return;
            }
            if (testDbConnectionSelf()) {
                CPF.Controls.MessageBox.Show("链接成功", null, null);
            }

        }

        /// <summary>
        /// Builds two descriptors. masterDb connects to the project database name itself, while
        /// infodb connects to the type's default database from GetDefaultDbName and is used to
        /// check that the project database exists. A database passes only if it exists and contains
        /// a "sys_project" table. Every false return has already shown a message, so callers stay
        /// silent on failure.
        /// </summary>
        private bool testDbConnectionSelf() {

            Sys.Model.SysSetDatabase masterDb = new Sys.Model.SysSetDatabase() { };
            masterDb.SetConnStrPart(CurDbType,
               ProjectDbDataSource,
               ProjectDbDbName,
               ProjectDbUserName,
               ProjectDbUserPwd, 0, 0);
            var infodb = new Sys.Model.SysSetDatabase();
            infodb.Name = ProjectDbDbName;
            infodb.DbType = CurDbType;
            infodb.SetConnStrPart(CurDbType,
              ProjectDbDataSource,
              Framework.ETL.PhysicalFactory.GetDefaultDbName(CurDbType,ProjectDbDbName),
              ProjectDbUserName,
              ProjectDbUserPwd, 0, 0);
            System.Text.StringBuilder info = new System.Text.StringBuilder();
            // This call sits outside the try block, so an exception thrown by it is not turned
            // into the "connection failed" message.
            if (!Framework.ETL.PhysicalFactory.ExistDatabase(infodb, ProjectDbDbName, ref info))
            {
                CPF.Controls.MessageBox.Show("项目数据库不存在", null, null);
                return false;
            }
            try
            {
                // Tables are listed through the connection to the project database itself. An
                // exception here, such as a refused login, is reported with its message.
                var tables = Framework.ETL.PhysicalFactory.GetAllTables(masterDb);
                if (tables.Count > 0 && tables.Contains("sys_project"))
                {
                    return true;
                }
                else {
                    CPF.Controls.MessageBox.Show("当前数据库不符合要求！", null, null);
                }
            }
            catch (Exception ex)
            {
                CPF.Controls.MessageBox.Show("链接失败，原因：" + ex.Message, null, null);
            }
            return false;
        }

        private Boolean CheckDbInput()
        {
            return true;
        }

        internal void closeWin(CPF.Controls.Window win)
        {
            win.Close();
        }

        /// <summary>
        /// Creates the project database from scratch. It refuses when the database already exists,
        /// so the user must delete it first. Messages collected in info during initialisation are
        /// shown at the end, whatever the outcome.
        /// </summary>
        internal void restoreProjectDb(CPF.Controls.Window win) {
            var bd_busDbName = ProjectDbDbName;
            var bd_busDataSource = ProjectDbDataSource;
            var bd_busUserName = ProjectDbUserName;
            var bd_busUserPwd = ProjectDbUserPwd;

            // For MDB_Sqlite the data source is a file path, and the database name is derived from
            // that path instead of the entered name.
            if (CurDbType == DatabaseType.MDB_Sqlite)
            {
                bd_busDbName = Framework.ETL.PhysicalFactory.GetSqliteDbNameByPath(bd_busDataSource);
            }
            var masterDb_busDbName = Framework.ETL.PhysicalFactory.GetDefaultDbName(CurDbType, bd_busDbName);
            System.Text.StringBuilder info = new System.Text.StringBuilder();

            var masterDb = new Sys.Model.SysSetDatabase() { Name = masterDb_busDbName, DbType = CurDbType };
            masterDb.SetConnStrPart(CurDbType,
               bd_busDataSource,
              masterDb_busDbName,
               bd_busUserName,
               bd_busUserPwd, 0, 0);
            var infodb = new Sys.Model.SysSetDatabase() { Name = bd_busDbName, DbType = CurDbType };
            infodb.SetConnStrPart(CurDbType,
              bd_busDataSource,
              bd_busDbName,
              bd_busUserName,
              bd_busUserPwd, 0, 0);

            // The existence check runs over the default-database connection, because the target
            // database is not expected to exist yet.
            if (Framework.ETL.PhysicalFactory.ExistDatabase(masterDb, bd_busDbName, ref info))
            {
                CPF.Controls.MessageBox.Show("当前数据库已经存在，如果想重新还原该数据库，请先删除该数据库！", null, null);
                return;
            }
            var initDb = new QuanoTec.Tools.SoftInit.ProjectDbInit();
            var filePath = bd_busDataSource;

            // InitDb receives the containing directory for MDB_Sqlite rather than the file path.
            // For other types it receives the data source unchanged.
            if (CurDbType == DatabaseType.MDB_Sqlite)
            {
                filePath = new System.IO.FileInfo(filePath).DirectoryName;
            }
            initDb.InitDb(infodb, masterDb, filePath, info);
            CPF.Controls.MessageBox.Show(info.ToString(), null, null);

        }

        /// <summary>
        /// Deletion proceeds only when ShowSync returns a boxed true. Null, false or any non-bool
        /// result, such as closing the box, cancels the operation.
        /// </summary>
        internal void deleteProjectDb(CPF.Controls.Window win) {
            var delApprove = CPF.Controls.MessageBox.ShowSync("将删除当前" + this.CurDbTypeStr + "的数据库，是否确认该操作？"+"点击关闭为取消删除,OK为确定删除！");
            if (delApprove != null && delApprove is bool && ((bool)delApprove))
            {

                var bd_busDbName = ProjectDbDbName;
                var masterDb_busDbName = Framework.ETL.PhysicalFactory.GetDefaultDbName(CurDbType, ProjectDbDbName);
                var bd_busDataSource = ProjectDbDataSource;
                var bd_busUserName = ProjectDbUserName;
                var bd_busUserPwd = ProjectDbUserPwd;

                // The descriptor is named after the project database but connects to the default
                // database, and the drop is issued through that connection.
                Sys.Model.SysSetDatabase info = new Sys.Model.SysSetDatabase() { Name = bd_busDbName, DbType = CurDbType };
                info.SetConnStrPart(CurDbType,
                    bd_busDataSource,
                    masterDb_busDbName, bd_busUserName,
                    bd_busUserPwd, 0, 0);
                System.Text.StringBuilder strInfo = new System.Text.StringBuilder();

                if (!Framework.ETL.PhysicalFactory.ExistDatabase(info, bd_busDbName, ref strInfo))
                {
                    CPF.Controls.MessageBox.Show("本来数据库就不存在，无需删除", null, null);
                    return;
                }

                if (Framework.ETL.PhysicalFactory.DeleteDatabase(info, bd_busDbName, ref strInfo))
                {
                    CPF.Controls.MessageBox.Show("删除成功", null, null);
                    return;
                }

                // Reached only when DeleteDatabase returns false. strInfo then holds the reason
                // reported by the factory.
                CPF.Controls.MessageBox.Show(strInfo.ToString(), null, null);

            }
        }

        /// <summary>
        /// Seeds a FormSelectDbModel with the current values and opens it modally. A null result
        /// means the dialog was cancelled and nothing changes. Otherwise the chosen values are
        /// copied back, and each assignment refreshes the computed connection string and messages.
        /// </summary>
        internal void modifyConnectStr(CPF.Controls.Window win) {
            FormSelectDbModel mod = new FormSelectDbModel();
            mod.SetBusDbType(this.CurDbType);
 
            var bd_busDbName = ProjectDbDbName;
            // For MDB_Sqlite the name shown in the dialog comes from the file path, matching what
            // restoreProjectDb uses.
            if (CurDbType == DatabaseType.MDB_Sqlite)
            {
                bd_busDbName = Framework.ETL.PhysicalFactory.GetSqliteDbNameByPath(ProjectDbDataSource);
            }
            mod.MainBusDbName= bd_busDbName;
            mod.busDataSource = ProjectDbDataSource;
            mod.MainBusUserName = ProjectDbUserName;
            mod.MainBusUserPwd = ProjectDbUserPwd;
            mod.IsSelectDbName = true;
            mod.DefaultSqlitePath = QuanoTec.Sys.Global.AppEnvironment.ProjectPath;

            var retVal = FormSelectDb.NewWin(mod).ShowDialogSync(win);
            if (retVal != null) {
                var retModel = (FormSelectDbModel)retVal;
                this.CurDbType = retModel.GetBusDbType();
                this.ProjectDbDataSource=retModel.busDataSource;
                this.ProjectDbDbName=retModel.MainBusDbName;
                this.ProjectDbUserName=retModel.MainBusUserName;
                this.ProjectDbUserPwd=retModel.MainBusUserPwd;
            }
        }

        /// <summary>
        /// If the connection test fails, the window stays open, because testDbConnectionSelf has
        /// already shown why. On success DialogResult is set before Close, so the caller of
        /// ShowDialogSync receives this model.
        /// </summary>
        void saveWin(CPF.Controls.Window win) {

            if (!CheckDbInput())
            {
                return;
            }
            if (!( testDbConnectionSelf() ))
            {
                return;
            }
            win.DialogResult = this;
            closeWin(win);
        }

        /// <summary>
        /// Setting the type through here triggers the same computed updates as a direct assignment
        /// to CurDbType.
        /// </summary>
        internal void SetBusDbType(DatabaseType dbType)
        {
            this.CurDbType = dbType;
        }
        internal DatabaseType GetBusDbType()
        {
            return this.CurDbType;
        }
    }
}
