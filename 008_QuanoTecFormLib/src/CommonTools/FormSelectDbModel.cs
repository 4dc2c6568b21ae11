/*
 * Holds the state behind the database selection dialog, where two parallel lists pair each display
 * name with a DatabaseType and BusDbTypeSelectedIndex indexes both. Choosing a type in the combo
 * box presets the data source, user name and password fields for that type. Computed properties
 * derive the status message, the password enablement and the row and button visibilities from the
 * stored values. The test, create and confirm commands each run CheckDbInput first. Confirm then
 * tests the connection and, only if that succeeds, returns this model as the window's
 * DialogResult.
 */
using CPF;
using CPF.Controls;
using CPF.Drawing;
using QuanoTec.AppTools;
using QuanoTec.Framework.ETL;
using QuanoTec.Framework;
using QuanoTec.Sys.Model;
using QuanoTec.Toolkit;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace QuanoTec.FormLib.CommonTools
{
    internal class FormSelectDbModel : CpfObject
    {
        /// <summary>
        /// Both lists are filled in the same order, so index 0 is SqlServer, 1 is MySql and 2 is
        /// SQLite in each; a new type must go into both at the same position. The user name starts
        /// enabled, SQLite passwords start off and the create button starts hidden.
        /// </summary>
        internal FormSelectDbModel()
        {
            var mainBusDbList = new  List<string>();
            var busDatabaseTypeList = new List<DatabaseType>();

            mainBusDbList.Add("SqlServer");
            busDatabaseTypeList.Add(DatabaseType.SQLSERVER);

            mainBusDbList.Add("MySql");
            busDatabaseTypeList.Add(DatabaseType.MYSQL);

            mainBusDbList.Add("SQLite");
            busDatabaseTypeList.Add(DatabaseType.SQLITE);

            this.BusDbTypeList = mainBusDbList;
            this.BusDatabaseTypeList = busDatabaseTypeList;
            this.MainBusUserNameIsEnabled = true;
            this.IsSqliteSupportPwd = false;
            this.CanCreateDb = false;
        }
        #region lb_dbText
        internal string lb_dbText
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }
        #endregion lb_dbText

        internal void Load()
        {
        }

        #region thisText
        internal string thisText
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }
        #endregion thisText

        /// <summary>
        /// This is not a CPF property, so changing it raises no notification; the computed
        /// properties read it at BusDbTypeSelectedIndex.
        /// </summary>
        [NotCpfProperty]
        internal List<DatabaseType> BusDatabaseTypeList { get; set; }
        /// <summary>
        /// 当前数据库类型列表
        /// </summary>
        internal List<string> BusDbTypeList
        {
            get { return GetValue<List<string>>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// 选择的数据库下标
        /// </summary>
        internal int BusDbTypeSelectedIndex
        {
            get { return GetValue<int>(); }
            set { SetValue(value); }
        }

        //当前选择的数据库类型
        [Computed(nameof(BusDbTypeSelectedIndex))]
        internal string MainBusDbTypeMsg
        {
            get {
                if(this.BusDatabaseTypeList==null || this.BusDatabaseTypeList.Count==0)
                {
                    return "";
                }
                else
                {
                    var dbType = this.BusDatabaseTypeList[this.BusDbTypeSelectedIndex];
                    var str = "当前数据库类型:" + dbType.ToString();

                    if(dbType == DatabaseType.SQLITE)
                    {
                        str = str + "用户名可以不填写";
                    }
                    return str;
                }
            }
        }

        /// <summary>
        /// Handles the combo box's SelectionChanged event and returns early on an empty list or an
        /// out-of-range index. SQLite gets a file path for its data source when a database name is
        /// requested, and its user name is cleared and disabled. Its password is also cleared
        /// unless SQLite passwords are allowed. SqlServer gets "." as data source and MySql gets
        /// "localhost", and both re-enable the user name.
        /// </summary>
        internal void BusDbTypeSelectedChanged(object sender, System.EventArgs e)
        {
            if(BusDatabaseTypeList==null || BusDatabaseTypeList.Count==0 || BusDbTypeSelectedIndex<0 || BusDbTypeSelectedIndex> BusDatabaseTypeList.Count -1)
            {
                return;
            }
            else
            {
                var dbType = BusDatabaseTypeList[BusDbTypeSelectedIndex];
                if(dbType == DatabaseType.SQLITE)
                {
                    if (this.IsSelectDbName)
                    {
                        // Example: with DefaultSqlitePath "data", an empty MainBusDbName gives
                        // Path.Combine("data", "db.db"), and the name "sales" gives
                        // Path.Combine("data", "sales.db").
                        this.busDataSource = Path.Combine(this.DefaultSqlitePath, (string.IsNullOrEmpty(this.MainBusDbName) ? "db" : this.MainBusDbName) + ".db");
                    }
                    else
                    {
                        this.busDataSource = "";
                    }


                    this.MainBusUserName = "";
                    this.MainBusUserNameIsEnabled = false;
                    
                    if(!this.IsSqliteSupportPwd)
                    {
                        this.MainBusUserPwd = "";
                    }
                }    
                else if(dbType == DatabaseType.SQLSERVER)
                {
                    this.busDataSource = ".";
                    this.MainBusUserNameIsEnabled = true;
                }
                else
                {
                    this.busDataSource = "localhost";
                    this.MainBusUserNameIsEnabled = true;
                }
            }
        }


        /// <summary>
        /// 数据源
        /// </summary>
        internal string busDataSource
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }


        /// <summary>
        /// 数据库名称
        /// </summary>
        internal string MainBusDbName
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        //用户名是否可用
        internal bool MainBusUserNameIsEnabled
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }
        /// <summary>
        /// 用户名称
        /// </summary>
        internal string MainBusUserName
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Recomputed when IsSqliteSupportPwd or the selected index changes. It is false only for
        /// SQLite without password support, and true otherwise, including when there is no type
        /// list.
        /// </summary>
        [Computed(nameof(IsSqliteSupportPwd),nameof(BusDbTypeSelectedIndex))]
        internal bool MainBusUserPwdIsEnabled
        {
            get
            {
                if (BusDatabaseTypeList == null || BusDatabaseTypeList.Count == 0)
                {
                    //默认是启用的
                    return true;
                }
                else
                {
                    var dbType = this.BusDatabaseTypeList[this.BusDbTypeSelectedIndex];
                    if (dbType == DatabaseType.SQLITE && (!this.IsSqliteSupportPwd))
                    {
                        //SQLITE的情况下,密码不可用
                        return false;
                    }

                    return true;
                }
            }
        }

        /// <summary>
        /// 密码
        /// </summary>
        internal string MainBusUserPwd
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// 数据库名称是否显示
        /// </summary>
        [Computed(nameof(IsSelectDbName))]
        internal Visibility IsSelectDbNameVisibility
        {
            get {
                if(this.IsSelectDbName)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Hidden;
                }
            }            
        }


        /// <summary>
        /// 是否选择数据库名称
        /// </summary>
        internal bool IsSelectDbName
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }
        
        /// <summary>
        /// 创建数据库按钮是否显示
        /// </summary>
        [Computed(nameof(CanCreateDb))]
        internal Visibility CanCreateDbVisibility
        {
            get
            {
                if (this.CanCreateDb)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// 是否可以创建数据库
        /// </summary>
        internal bool CanCreateDb
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// SQLite是否支持密码
        /// </summary>
        internal bool IsSqliteSupportPwd
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// 默认路径
        /// </summary>
        [NotCpfProperty]
        public string DefaultSqlitePath { get; internal set; }


        /// <summary>
        /// Shows a message only on success; invalid input returns here silently, and a failed
        /// connection is reported inside testDbConnectionSelf.
        /// </summary>
        internal void testDbConnection(Window win)
        {
            if (!CheckDbInput())
            {
                return;
            }

            if (this.testDbConnectionSelf())
            {
                MessageBox.Show("链接成功");
            }
        }

        /// <summary>
        /// Builds connection settings from the form and checks whether MainBusDbName already
        /// exists. If it does not, the database is created, and sbDes carries the description that
        /// is shown when creation fails.
        /// </summary>
        internal void create_empty_db_click(Window win)
        {
            if (!CheckDbInput())
            {
                return;
            }


            SysSetDatabase sysSetDatabase = new SysSetDatabase();
            sysSetDatabase.DbType = this.BusDatabaseTypeList[this.BusDbTypeSelectedIndex];
            sysSetDatabase.SetConnStrPart(sysSetDatabase.DbType,this.busDataSource,PhysicalFactory.GetDefaultDbName(sysSetDatabase.DbType,this.MainBusDbName),
                this.MainBusUserName,this.MainBusUserPwd,0,0);

            StringBuilder sbDes = new StringBuilder();
            if(PhysicalFactory.ExistDatabase(sysSetDatabase, this.MainBusDbName,ref sbDes))
            {
                MessageBox.Show("数据库已经存在!");
            }
            else
            {
                bool isSuccess = PhysicalFactory.CreateDatabase(sysSetDatabase, this.MainBusDbName, ref sbDes);
                if(isSuccess)
                {
                    MessageBox.Show("数据库创建成功!");
                }
                else
                {
                    MessageBox.Show($"数据库创建失败! {sbDes}");
                }
            }
        }

        /// <summary>
        /// 链接数据库
        /// </summary>
        private bool testDbConnectionSelf()
        {
            // For SQLite with CanCreateDb false, this reports success without connecting.
            // Otherwise it builds the connection and treats a successful table listing as a
            // working connection. On an exception it shows the message and returns false.
            SysSetDatabase sysSetDatabase = new SysSetDatabase();
            sysSetDatabase.DbType = this.BusDatabaseTypeList[this.BusDbTypeSelectedIndex];

            //SLITE没有创建数据库
            if(sysSetDatabase.DbType == DatabaseType.SQLITE && this.CanCreateDb==false)
            {
                return true;
            }

            sysSetDatabase.SetConnStrPart(sysSetDatabase.DbType, this.busDataSource, PhysicalFactory.GetDefaultDbName(sysSetDatabase.DbType,this.MainBusDbName),
                    this.MainBusUserName,this.MainBusUserPwd,0,0);
            
            try
            {
                PhysicalFactory.GetAllTables(sysSetDatabase);
                return true;
            }
            catch(System.Exception ess)
            {
                MessageBox.Show("链接失败，原因：" + ess.Message);
            }

            return false;
        }

        /// <summary>
        /// 验证数据库输入参数的正确性
        /// </summary>
        private bool CheckDbInput()
        {
            // Every check is skipped for SQLite. For other types the data source (limit 500) and
            // the user name and password (limit 50) must pass checkdataString. The database name
            // (limit 50) is checked only when IsSelectDbName is set.
            var dbType = this.BusDatabaseTypeList[this.BusDbTypeSelectedIndex];

            if (dbType!=DatabaseType.SQLITE)
            {
                //检查数据源
                if (!FormStartUtil.checkdataString(this.busDataSource, "数据源", 500, true))
                {
                    return false;
                }
                //数据库名称
                if (this.IsSelectDbName && !FormStartUtil.checkdataString(this.MainBusDbName, "数据库名称", 50, true))
                {
                    return false;
                }

                //用户名
                if (!FormStartUtil.checkdataString(this.MainBusUserName, "数据库用户名", 50, true))
                {
                    return false;
                }

                //密码
                if (!FormStartUtil.checkdataString(this.MainBusUserPwd, "数据库密码", 50, true))
                {
                    return false;
                }
            }

            return true;
        }


        internal void closeWin(Window win)
        {
            win.Close();
        }
        /// <summary>
        /// Runs the input check, then the connection test, and stores the model as DialogResult
        /// only after both pass. Cancel closes the window without setting DialogResult.
        /// </summary>
        private void saveWin(Window win)
        {
            if(!CheckDbInput())
            {
                return;
            }

            //链接数据库
            if(!this.testDbConnectionSelf())
            {
                return;
            }

            win.DialogResult = this;
            closeWin(win);
        }

        /// <summary>
        /// 设置当前数据类型
        /// </summary>
        internal void SetBusDbType(DatabaseType dbType)
        {
            // Finds the list position through FormUtil. Setting the index refreshes
            // MainBusDbTypeMsg and MainBusUserPwdIsEnabled through their Computed attributes.
            this.BusDbTypeSelectedIndex = FormUtil.GetListDatabaseTypeIndex(this.BusDatabaseTypeList,dbType);
        }

        /// <summary>
        /// 获取当前数据类型
        /// </summary>
        internal DatabaseType GetBusDbType()
        {
            // Reads the current selection from the DatabaseType list, which runs parallel to the
            // display names.
            return this.BusDatabaseTypeList[this.BusDbTypeSelectedIndex];
        }

    }

}
