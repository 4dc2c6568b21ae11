/*
 * Generates table-definition and insert SQL script files for WriteDatabaseType from the
 * SrcDatabase data, writing them into folders under TemplatePath named after that type. Start runs
 * one of two paths. When IsGenRun is set, it scripts the source tables and views that the base
 * class's DictView lists. Otherwise it walks a fixed chain of tables tied to appPackage.SerialNo.
 * In that chain, serial-number lists filled by earlier calls become IN filters for later calls, so
 * the call order matters. Every query in the chain also adds per-row key records to one shared
 * ZmHash, which is finally published as BillConfig. SrcDatabase, WriteDatabaseType, TemplatePath,
 * appPackage and, for the package path, sysGlobal must be set before Start.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using com.jalvanix.ixritec.appcom.common.framework;

namespace QuanoTec.Tools.GenSql
{
    /// <summary>
    /// 转换SQLITE数据库类
    /// </summary>
    public class AppPackageConvertSql : ConvertSqlBase
    {
        #region 属性

        /// <summary>
        /// 原数据源设置
        /// </summary>
        private QuanoTec.Sys.Model.SysSetDatabase _SrcDatabase;
        /// <summary>
        /// 是否生成运行实例
        /// </summary>
        public bool IsGenRun = false;

        /// <summary>
        /// 原数据源设置
        /// </summary>
        public QuanoTec.Sys.Model.SysSetDatabase SrcDatabase
        {
            get { return _SrcDatabase; }
            set { _SrcDatabase = value; }
        }

        /// <summary>
        /// 写入数据库类型
        /// </summary>
        private QuanoTec.Sys.Model.DatabaseType _WriteDatabaseType;
        /// <summary>
        /// 写入数据库类型
        /// </summary>
        public QuanoTec.Sys.Model.DatabaseType WriteDatabaseType
        {
            get { return _WriteDatabaseType; }
            set { _WriteDatabaseType = value; }
        }

        /// <summary>
        /// 模板存放路径
        /// </summary>
        private string _TemplatePath;
        /// <summary>
        /// 模板存放路径
        /// </summary>
        public string TemplatePath
        {
            get { return _TemplatePath; }
            set { _TemplatePath = value; }
        }

        /// <summary>
        /// 移动应用包
        /// </summary>
        private QuanoTec.Sys.Model.SysAppPackage _appPackage;
        /// <summary>
        /// 移动应用包
        /// </summary>
        public QuanoTec.Sys.Model.SysAppPackage appPackage
        {
            get { return _appPackage; }
            internal set { _appPackage = value; }
        }
        /// <summary>
        /// Backing field for BillConfig. It is assigned only at the end of the package branch of
        /// StartAppPackged.
        /// </summary>
        private ZmHash _BillConfig;
        
        /// <summary>
        /// Maps a table name to the ZmHashList of row records that buildRows made for that table.
        /// Only tables whose query returned at least one row have an entry. It keeps its previous
        /// value, null at first, when Start runs the IsGenRun branch.
        /// </summary>
        public ZmHash BillConfig 
        {
            get { return _BillConfig; }
            private set { _BillConfig = value; }
        }

        /// <summary>
        /// 软件管理全局种子
        /// </summary>
        private QuanoTec.Sys.Model.SysGlobal _sysGlobal;
        /// <summary>
        /// Its SerialNo is added to the filter list used by the last tree query of the package
        /// branch, so it must be set before Start runs with IsGenRun false.
        /// </summary>
        public QuanoTec.Sys.Model.SysGlobal sysGlobal
        {
            get { return _sysGlobal; }
            internal set { _sysGlobal = value; }
        }
        #endregion
        #region 函数

        /// <summary>
        /// 生成脚本
        /// </summary>
        public void Start(StringBuilder sbrMsg)
        {
            // Start does nothing itself and forwards sbrMsg, which the helpers use to collect
            // messages.
            StartAppPackged(sbrMsg);
        }

        /// <summary>
        /// 生成代码
        /// </summary>
        private void StartAppPackged(StringBuilder sbrMsg)
        {
            // The properties are read once into locals, so every helper call in this run gets the
            // same source database and target type.
            QuanoTec.Sys.Model.SysSetDatabase srcDatabase = SrcDatabase;
            QuanoTec.Sys.Model.DatabaseType databaseType = WriteDatabaseType;
            // Output root is TemplatePath joined with the enum name. For example, TemplatePath "T"
            // and type SQLite give "T/SQLite", with the table and insert folders below it.
            string writeFilePath = Path.Combine(TemplatePath, databaseType.ToString());
            string cultureTag = QuanoTec.Sys.Global.AppEnvironment.CultureTag;
            string appPackageTablesSql = Path.Combine(writeFilePath, Core2.ResourceKeys.aqmh());
            string appPackageInsertsSql = Path.Combine(writeFilePath, Core2.ResourceKeys.bmaw());
            // Both output folders are created up front because every later write goes into one of
            // them. Directory.CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(appPackageTablesSql))
            {
                Directory.CreateDirectory(appPackageTablesSql);
            }
            if (!Directory.Exists(appPackageInsertsSql))
            {
                Directory.CreateDirectory(appPackageInsertsSql);
            }
            // Run mode scripts only objects that the DictView configuration names. Package mode
            // instead selects rows by the package serial number.
            if (IsGenRun)
            {
                // Every physical table of the source is checked against the run list. A DictView
                // name that has no physical table is silently skipped.
                List<string> allTables = QuanoTec.Framework.ETL.PhysicalFactory.GetAllTables(srcDatabase);
                List<string> al_run_table = new List<string>();
                List<string> al_run_view = new List<string>();
                getTables_Views_Run(al_run_table, al_run_view);
                foreach (var item in allTables)
                {
                    if (al_run_table.Contains(item))
                    {
                        TableSql tablesql = new TableSql();
                        // isExec stays false because here the generated SQL is written to script
                        // files. ConvertSql.WriteTable sets it true when it executes against a
                        // database.
                        tablesql.isExec = false;
                        WriteTableAndInserts(cultureTag, tablesql, item, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);
                    }
                }

                // Views are written after the tables, into their own folder with a subfolder named
                // by the bnok resource. Only views that appear in al_run_view are written.
                List<string> allViews = QuanoTec.Framework.ETL.PhysicalFactory.GetAllViews(srcDatabase);
                string viewTablesSql = Path.Combine(writeFilePath, Core2.ResourceKeys.bnoj());
                string viewTablesSql_Project = Core2.ResourceKeys.bnok();
                if (!Directory.Exists(viewTablesSql))
                {
                    Directory.CreateDirectory(viewTablesSql);
                }
                string viewTablesSql_run = Path.Combine(viewTablesSql, viewTablesSql_Project);
                if (!Directory.Exists(viewTablesSql_run))
                {
                    Directory.CreateDirectory(viewTablesSql_run);
                }
                foreach (var item in allViews)
                {
                    if (al_run_view.Contains(item))
                    {
                        WriteSingleView(cultureTag, item, srcDatabase, databaseType, viewTablesSql_run, sbrMsg);
                    }
                }
            }
            else
            {
                // hms collects row records per table across every call below. al gathers serial
                // numbers from several tables and drives the IN filters of the later calls.
                ZmHash hms = new ZmHash();
                List<string> al = new List<string>();
                // This overload filters by the package serial and records each row's serial in al.
                // From here on, al is the parent list for the later tree and IN-filtered queries.
                getTableData_Inserts(hms, al, Core2.ResourceKeys.anbv(), appPackage.SerialNo, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);
                // The child-table overload ties each table to parent table anbv and the package
                // serial through the projectTablename column. It collects no serial numbers.
                getTableData_Inserts(hms, Core2.ResourceKeys.ardx(), Core2.ResourceKeys.atrw(), Core2.ResourceKeys.anbv(), appPackage.SerialNo, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);
                getTableData_Inserts(hms, Core2.ResourceKeys.atsz(), Core2.ResourceKeys.atrw(), Core2.ResourceKeys.anbv(), appPackage.SerialNo, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);
                getTableData_Inserts(hms, Core2.ResourceKeys.atua(), Core2.ResourceKeys.atrw(), Core2.ResourceKeys.anbv(), appPackage.SerialNo, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);
                getTableData_Inserts(hms, Core2.ResourceKeys.atee(), Core2.ResourceKeys.atcy(), Core2.ResourceKeys.anbv(), appPackage.SerialNo, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);
                getTableData_Inserts(hms, Core2.ResourceKeys.ardy(), Core2.ResourceKeys.atrw(), Core2.ResourceKeys.anbv(), appPackage.SerialNo, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);
                // The plain overload filters by the package serial only and does not add to any
                // list.
                getTableData_Inserts(hms, Core2.ResourceKeys.anbn(), appPackage.SerialNo, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);
                getTableData_Inserts(hms, Core2.ResourceKeys.anbm(), appPackage.SerialNo, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);

                List<string> al_cust = new List<string>();
                // The al_cust serials are kept in their own list so they can be passed alone as
                // the tree filter below. They are also merged into al for the later queries.
                getTableData_Inserts(hms, al_cust, Core2.ResourceKeys.anbo(), appPackage.SerialNo, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);
                al.AddRange(al_cust);

                // The tree query selects anbp rows that match the package serial, or whose atfz
                // column is in al_cust. The serials it finds go into al.
                getTreeTableData_Inserts(hms, al, appPackage.SerialNo, Core2.ResourceKeys.anbp(), Core2.ResourceKeys.atfz(), al_cust, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);
                getTableData_Inserts(hms, Core2.ResourceKeys.anbq(), appPackage.SerialNo, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);

                List<string> al_std_tmp = new List<string>();
                // The al_std_tmp serials are not merged into al. They are used only in the
                // combined all_tables list further down.
                getTableData_Inserts(hms, al_std_tmp, Core2.ResourceKeys.anbr(), appPackage.SerialNo, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);
                getTableData_Inserts(hms, Core2.ResourceKeys.ancb(), appPackage.SerialNo, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);
                getTableData_Inserts(hms, Core2.ResourceKeys.anbx(), appPackage.SerialNo, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);
                getTableData_Inserts(hms, Core2.ResourceKeys.anbz(), appPackage.SerialNo, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);

                // The anca serials join al. The next five calls then select child tables through
                // parent anca and column auaq.
                getTableData_Inserts(hms, al, Core2.ResourceKeys.anca(), appPackage.SerialNo, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);
                getTableData_Inserts(hms, Core2.ResourceKeys.ardz(), Core2.ResourceKeys.auaq(), Core2.ResourceKeys.anca(), appPackage.SerialNo, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);
                getTableData_Inserts(hms, Core2.ResourceKeys.aqyq(), Core2.ResourceKeys.auaq(), Core2.ResourceKeys.anca(), appPackage.SerialNo, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);
                getTableData_Inserts(hms, Core2.ResourceKeys.areb(), Core2.ResourceKeys.auaq(), Core2.ResourceKeys.anca(), appPackage.SerialNo, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);
                getTableData_Inserts(hms, Core2.ResourceKeys.area(), Core2.ResourceKeys.auaq(), Core2.ResourceKeys.anca(), appPackage.SerialNo, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);
                getTableData_Inserts(hms, Core2.ResourceKeys.aubz(), Core2.ResourceKeys.auaq(), Core2.ResourceKeys.anca(), appPackage.SerialNo, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);

                // The same pattern as for anca: anbt serials join al, and atpb is selected as its
                // child through column aqlh.
                getTableData_Inserts(hms, al, Core2.ResourceKeys.anbt(), appPackage.SerialNo, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);
                getTableData_Inserts(hms, Core2.ResourceKeys.atpb(), Core2.ResourceKeys.aqlh(), Core2.ResourceKeys.anbt(), appPackage.SerialNo, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);

                getTableData_Inserts(hms, Core2.ResourceKeys.ancc(), appPackage.SerialNo, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);
                getTableData_Inserts(hms, Core2.ResourceKeys.anbs(), appPackage.SerialNo, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);

                List<string> al_des_cat = new List<string>();
                // The al_des_cat serials stay separate from al. They reach only the all_tables
                // filter, as does child table aqyr, which is selected through column aqmm.
                getTableData_Inserts(hms, al_des_cat, Core2.ResourceKeys.ancd(), appPackage.SerialNo, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);
                getTableData_Inserts(hms, Core2.ResourceKeys.aqyr(), Core2.ResourceKeys.aqmm(), Core2.ResourceKeys.ancd(), appPackage.SerialNo, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);
                getTableData_Inserts(hms, Core2.ResourceKeys.ance(), appPackage.SerialNo, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);

                List<string> al_view = new List<string>();
                // The al_view serials are also kept out of al and used only in all_tables.
                getTableData_Inserts(hms, al_view, Core2.ResourceKeys.anbw(), appPackage.SerialNo, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);
                getTableData_Inserts(hms, Core2.ResourceKeys.anby(), appPackage.SerialNo, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);

                getTableData_Inserts(hms, Core2.ResourceKeys.anbu(), appPackage.SerialNo, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);

                // The applets table gets a literal where clause built around the package serial.
                // No row records are kept for it, so it never appears in BillConfig.
                getTableData_applets(Core2.ResourceKeys.aqyo(), Core2.ResourceKeys.ayzc() + appPackage.SerialNo + Core2.ResourceKeys.akhb(), srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);
                
                // A fresh list is passed, so the serials this tree query finds are discarded. Its
                // IN filter is al as it stands after every call above.
                getTreeTableData_Inserts(hms, new List<string>(), appPackage.SerialNo, Core2.ResourceKeys.ardv(), Core2.ResourceKeys.atlk(), al, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);

                // all_tables is the union of al, al_des_cat, al_view, al_std_tmp and the global
                // serial. Values repeated across the lists are not removed; they only repeat
                // inside the IN list.
                List<string> all_tables = new List<string>();
                all_tables.AddRange(al);
                all_tables.AddRange(al_des_cat);
                all_tables.AddRange(al_view);
                all_tables.AddRange(al_std_tmp);
                // sysGlobal must be non-null here; otherwise reading SerialNo throws a
                // NullReferenceException.
                all_tables.Add(sysGlobal.SerialNo);

                List<string> al_r_project = new List<string>();
                getTreeTableData_Inserts(hms, al_r_project, appPackage.SerialNo, Core2.ResourceKeys.atot(), Core2.ResourceKeys.atlk(), all_tables, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);
                // These IN-filtered calls use al. If al is empty they write nothing and add
                // nothing to hms.
                getTableData_Inserts(hms, Core2.ResourceKeys.ardw(), Core2.ResourceKeys.arhy(), al, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);
                getTableData_Inserts(hms, Core2.ResourceKeys.aqyp(), Core2.ResourceKeys.atlk(), al, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);

                // al_project extends al with the package's own serial, so atzk rows linked
                // directly to the package are also selected.
                List<string> al_project = new List<string>();
                al_project.AddRange(al);
                al_project.Add(appPackage.SerialNo);
                getTableData_Inserts(hms, Core2.ResourceKeys.atzk(), Core2.ResourceKeys.atlk(), al_project, srcDatabase, databaseType, appPackageTablesSql, appPackageInsertsSql, sbrMsg);

                // BillConfig is replaced by the hms built during this run and holds one entry per
                // table that returned rows.
                this.BillConfig = hms;
            }
            sbrMsg.ToString();
        }

        /// <summary>
        /// Fills the two run lists from DictView without adding duplicates. For a View or
        /// CustomView entry, its PhysicalTableName goes to the view list and its ViewName to the
        /// table list. Any other entry adds only its PhysicalTableName to the table list. For
        /// example, a view entry with physical name V and view name T adds V to al_run_view and T
        /// to al_run_table.
        /// </summary>
        private void getTables_Views_Run(List<string> al_run_table, List<string> al_run_view)
        {
            foreach (var item in DictView.Keys)
            {
                QuanoTec.Sys.Model.SysSetTable sysSetTable = DictView[item];
                if (sysSetTable.EntityType == QuanoTec.Sys.Model.EntityTableType.View
                    || sysSetTable.EntityType == QuanoTec.Sys.Model.EntityTableType.CustomView)
                {
                    if (!al_run_view.Contains(sysSetTable.PhysicalTableName))
                    {
                        al_run_view.Add(sysSetTable.PhysicalTableName);
                    }
                    if (!al_run_table.Contains(sysSetTable.ViewName))
                    {
                        al_run_table.Add(sysSetTable.ViewName);
                    }
                }
                else
                {
                    if (!al_run_table.Contains(sysSetTable.PhysicalTableName))
                    {
                        al_run_table.Add(sysSetTable.PhysicalTableName);
                    }
                }
            }

        }

        /// <summary>
        /// 写树形表数据
        /// </summary>
        private void getTreeTableData_Inserts(
            ZmHash hms,
            List<string> al,
            string appPackageSNO,
            string tablename,
            string projectTablename,
            List<string> inTables,
            QuanoTec.Sys.Model.SysSetDatabase database,
            QuanoTec.Sys.Model.DatabaseType databaseType,
            string writeFilePath,
            string writeInsertsPath,
            StringBuilder sbrMsg)
        {
            // The clause begins with a fragment built from the source database's IfNullString, so
            // the text of the where clause depends on the source database type.
            string ifnullStr = database.IfNullString + Core2.ResourceKeys.bnol();
            // The base condition compares against appPackageSNO, which is concatenated straight
            // into the SQL text. The same akhb resource also closes the IN list below.
            string querysql = Core2.ResourceKeys.aiym() + ifnullStr + Core2.ResourceKeys.akne() + appPackageSNO + Core2.ResourceKeys.akhb();
            // When inTables is empty, only the package condition is used. Otherwise a second
            // condition on the projectTablename column is appended, using the inTables list.
            if (inTables.Count > 0)
            {
                // The list text is ayyn, then the values joined by ahty, then akhb. For example,
                // ["A","B"] becomes ayyn + "A" + ahty + "B" + akhb.
                string in_sno = Core2.ResourceKeys.ayyn() + string.Join(Core2.ResourceKeys.ahty(), inTables) + Core2.ResourceKeys.akhb();
                querysql += Core2.ResourceKeys.azar() + ifnullStr + Core2.ResourceKeys.azas() + projectTablename + Core2.ResourceKeys.akng() + in_sno + Core2.ResourceKeys.azat();
            }
            DataTable dt = getInsertSqlTableWhere(database, tablename, querysql);

            ZmHashList al_data = new ZmHashList();
            foreach (DataRow dr in dt.Rows)
            {
                // Each row's serial is read from the akhd column and added to al once. Later
                // callers reuse al as a filter, so repeated serials would only lengthen their IN
                // lists.
                string sno = QuanoTec.Util.Com.DbUtil.GetRowStringValue(dr, Core2.ResourceKeys.akhd());
                if (!al.Contains(sno))
                {
                    al.Add(sno);
                }
                buildRows(al_data, sno, dr, tablename, projectTablename);
            }
            // The table is recorded in hms only if rows came back. The script is written even when
            // the query returned no rows.
            putAppPackageConfigData(hms, al_data, tablename);
            DataView(tablename, database, databaseType, writeFilePath, writeInsertsPath, dt, sbrMsg);
        }

        /// <summary>
        /// 写表数据
        /// </summary>
        private void getTableData_Inserts(
            ZmHash hms,
            string tablename,
            string projectTablename,
            List<string> al,
            QuanoTec.Sys.Model.SysSetDatabase database,
            QuanoTec.Sys.Model.DatabaseType databaseType,
            string writeFilePath,
            string writeInsertsPath,
            StringBuilder sbrMsg)

        {
            // With an empty list there is no query, no script file and no hms entry. This avoids
            // building an IN clause with no values.
            if (al.Count > 0)
            {
                string in_sno = Core2.ResourceKeys.ayyn() + string.Join(Core2.ResourceKeys.ahty(), al) + Core2.ResourceKeys.akhb();

                // The clause is aiym, then the projectTablename column, then akng, then the joined
                // list, then aphd. Serial values are concatenated directly into the SQL text.
                string querysql = Core2.ResourceKeys.aiym() + projectTablename + Core2.ResourceKeys.akng() + in_sno + Core2.ResourceKeys.aphd();
                DataTable dt = getInsertSqlTableWhere(database, tablename, querysql);
                ZmHashList al_data = new ZmHashList();

                foreach (DataRow dr in dt.Rows)
                {
                    string sno = QuanoTec.Util.Com.DbUtil.GetRowStringValue(dr, Core2.ResourceKeys.akhd());
                    buildRows(al_data, sno, dr, tablename, projectTablename);
                }
                putAppPackageConfigData(hms, al_data, tablename);
                DataView(tablename, database, databaseType, writeFilePath, writeInsertsPath, dt, sbrMsg);
            }

        }

        /// <summary>
        /// 写应用包表数据并记录编号
        /// </summary>
        private void getTableData_Inserts(
            ZmHash hms,
            List<string> al,
            string tablename,
            string appPackageSNO,
            QuanoTec.Sys.Model.SysSetDatabase database,
            QuanoTec.Sys.Model.DatabaseType databaseType,
            string writeFilePath,
            string writeInsertsPath,
            StringBuilder sbrMsg)
        {
            // The package filter is ayzg + serial + akhb, the same clause the next overload uses.
            // This overload differs only by collecting serials into al.
            string querysql = Core2.ResourceKeys.ayzg() + appPackageSNO + Core2.ResourceKeys.akhb();
            DataTable dt = getInsertSqlTableWhere(database, tablename, querysql);

            ZmHashList al_data = new ZmHashList();
            foreach (DataRow dr in dt.Rows)
            {
                string sno = QuanoTec.Util.Com.DbUtil.GetRowStringValue(dr, Core2.ResourceKeys.akhd());
                if (!al.Contains(sno))
                {
                    al.Add(sno);
                }
                // ahpr is passed as the column name. buildRows adds the atcy entry only when that
                // name is not null or empty.
                buildRows(al_data, sno, dr, tablename, Core2.ResourceKeys.ahpr());
            }
            putAppPackageConfigData(hms, al_data, tablename);
            DataView(tablename, database, databaseType, writeFilePath, writeInsertsPath, dt, sbrMsg);
        }

        /// <summary>
        /// 写应用包表数据
        /// </summary>
        private void getTableData_Inserts(
            ZmHash hms,
            string tablename,
            string appPackageSNO,
            QuanoTec.Sys.Model.SysSetDatabase database,
            QuanoTec.Sys.Model.DatabaseType databaseType,
            string writeFilePath,
            string writeInsertsPath,
            StringBuilder sbrMsg)
        {
            string querysql = Core2.ResourceKeys.ayzg() + appPackageSNO + Core2.ResourceKeys.akhb();
            DataTable dt = getInsertSqlTableWhere(database, tablename, querysql);

            ZmHashList al_data = new ZmHashList();
            foreach (DataRow dr in dt.Rows)
            {
                string sno = QuanoTec.Util.Com.DbUtil.GetRowStringValue(dr, Core2.ResourceKeys.akhd());
                buildRows(al_data, sno, dr, tablename, Core2.ResourceKeys.ahpr());
            }
            putAppPackageConfigData(hms, al_data, tablename);
            DataView(tablename, database, databaseType, writeFilePath, writeInsertsPath, dt, sbrMsg);
        }

        /// <summary>
        /// 写从表数据
        /// </summary>
        private void getTableData_Inserts(
            ZmHash hms,
            string tablename,
            string projectTablename,
            string parentTablename,
            string appPackageSNO,
            QuanoTec.Sys.Model.SysSetDatabase database,
            QuanoTec.Sys.Model.DatabaseType databaseType,
            string writeFilePath,
            string writeInsertsPath,
            StringBuilder sbrMsg)
        {
            // The child filter combines the projectTablename column, parentTablename and
            // appPackageSNO between fixed resource fragments, so the child is selected through its
            // parent's link to the package.
            string querysql = Core2.ResourceKeys.aiym() + projectTablename + Core2.ResourceKeys.bnom() + parentTablename + Core2.ResourceKeys.bnon() + appPackageSNO + Core2.ResourceKeys.atbh();
            DataTable dt = getInsertSqlTableWhere(database, tablename, querysql);

            ZmHashList al_data = new ZmHashList();
            foreach (DataRow dr in dt.Rows)
            {
                string sno = QuanoTec.Util.Com.DbUtil.GetRowStringValue(dr, Core2.ResourceKeys.akhd());
                buildRows(al_data, sno, dr, tablename, projectTablename);
            }
            putAppPackageConfigData(hms, al_data, tablename);
            DataView(tablename, database, databaseType, writeFilePath, writeInsertsPath, dt, sbrMsg);
        }

        /// <summary>
        /// 写小程序表数据
        /// </summary>
        private void getTableData_applets(
            string tablename,
            string tableWhere,
            QuanoTec.Sys.Model.SysSetDatabase database,
            QuanoTec.Sys.Model.DatabaseType databaseType,
            string writeFilePath,
            string writeInsertsPath,
            StringBuilder sbrMsg)
        {
            // The caller's where clause is used as is. No row records are built, so the table
            // never reaches hms or BillConfig.
            DataTable dt = getInsertSqlTableWhere(database, tablename, tableWhere);
            DataView(tablename, database, databaseType, writeFilePath, writeInsertsPath, dt, sbrMsg);
        }
        /// <summary>
        /// Empty result sets are left out, so every key in hms names a table that had at least one
        /// row.
        /// </summary>
        private void putAppPackageConfigData(ZmHash hms, ZmHashList al_data, string tablename)
        {
            if (al_data.Count > 0)
            {
                hms.Add(tablename, al_data);
            }
        }
        /// <summary>
        /// Builds one record per row. akhd holds the serial. ajsv comes from the ajsv column if
        /// present, else ahpr. apls comes from the apls column, else the asqy column, else ahpr.
        /// atcy is taken from the cnsTableName column when a name is given. For example, a row with
        /// asqy "X" but no apls column gets apls = "X".
        /// </summary>
        private void buildRows(ZmHashList al_data, string sno, DataRow dr, string mTableName, string cnsTableName)
        {
            ZmHash rowData = new ZmHash();
            rowData.Add(Core2.ResourceKeys.akhd(), sno);
            DataColumnCollection columns = dr.Table.Columns;
            string dpSNO = Core2.ResourceKeys.ahpr();
            if (columns.Contains(Core2.ResourceKeys.ajsv()))
            {
                dpSNO = QuanoTec.Util.Com.DbUtil.GetRowStringValue(dr, Core2.ResourceKeys.ajsv());
            }
            rowData.Add(Core2.ResourceKeys.ajsv(), dpSNO);

            string psSNO = Core2.ResourceKeys.ahpr();
            if (columns.Contains(Core2.ResourceKeys.apls()))
            {
                psSNO = QuanoTec.Util.Com.DbUtil.GetRowStringValue(dr, Core2.ResourceKeys.apls());
            }
            else if (columns.Contains(Core2.ResourceKeys.asqy()))
            {
                psSNO = QuanoTec.Util.Com.DbUtil.GetRowStringValue(dr, Core2.ResourceKeys.asqy());
            }

            rowData.Add(Core2.ResourceKeys.apls(), psSNO);

            if (!string.IsNullOrEmpty(cnsTableName))
            {
                rowData.Add(Core2.ResourceKeys.atcy(), QuanoTec.Util.Com.DbUtil.GetRowStringValue(dr, cnsTableName));
            }
            al_data.Add(rowData);
        }

        /// <summary>
        /// 表数据
        /// </summary>
        private void DataView(
            string tablename,
            QuanoTec.Sys.Model.SysSetDatabase database,
            QuanoTec.Sys.Model.DatabaseType databaseType,
            string writeFilePath,
            string writeInsertsPath,
            DataTable dt,
            StringBuilder sbrMsg)
        {
             
            // Each table gets a fresh, non-executing TableSql. buildTableSql fills in the
            // definition first, and the data table must be set before GenCode, which produces the
            // insert statements written by writeInsertsSql.
            TableSql tablesql = new TableSql();
            tablesql.isExec = false;
            buildTableSql(tablesql, tablename, database, databaseType, sbrMsg);
            tablesql.datatable = dt;
            tablesql.GenCode();
            writeInsertsSql(tablesql, writeInsertsPath, tablename);
        }

        /// <summary>
        /// 得到插入临时的SQL的DataSet数据集合
        /// </summary>
        /// <param name="database">数据库类型</param>
        /// <param name="tablename">比较表名</param>
        /// <param name="where">查询条件</param>
        /// <returns></returns>
        protected DataTable getInsertSqlTableWhere(QuanoTec.Sys.Model.SysSetDatabase database, string tablename, string where)
        {
            // A new provider is created for every query from the database settings passed in, so
            // this method keeps no connection state between calls.
            QuanoTec.Framework.ADO.IProvider provider = QuanoTec.Framework.ETL.ProviderFactory.CreateProvider(database);

            // The query is apqi + table name. aknd and the where text are appended only for a
            // non-empty where, so a null or empty where reads the whole table.
            string sql = Core2.ResourceKeys.apqi() + tablename;

            if (!string.IsNullOrEmpty(where))
            {
                sql += Core2.ResourceKeys.aknd() + where;
            }
            // Only the first table of the returned data set is used.
            DataTable dt = provider.ExecDataSet(sql).Tables[0];
            return dt;
        }

 
        /// <summary>
        /// This override of the ConvertSqlBase method reads the whole table with no filter. Only
        /// the package queries above use getInsertSqlTableWhere.
        /// </summary>
        protected override DataTable getInsertSqlTable(QuanoTec.Sys.Model.SysSetDatabase database, string tablename)
        {
            QuanoTec.Framework.ADO.IProvider provider = QuanoTec.Framework.ETL.ProviderFactory.CreateProvider(database);
            string sql = Core2.ResourceKeys.apqi() + tablename;
            DataTable dt = provider.ExecDataSet(sql).Tables[0];
            return dt;
        }
        #endregion
    }
}
