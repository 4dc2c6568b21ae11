/*
 * Builds and runs table-creation SQL from stored table and column definitions, and brings those
 * definitions in line with tables that already exist in a database. The script path runs from
 * GenSql or BatchGenSql into the private GenTableSql. That method loads the column definitions and
 * a create-table query result, passes them to TableSql to generate the script, and calls
 * ExecTableSql when the physical table is absent. The reverse path, from physical tables back to
 * definitions, runs through CreateTableList and CreateSetDataTable for new tables, and through
 * CreateTableListColumns, CreateSetDataTableColumns and CompareList for column differences. Each
 * method is static and reports problems by appending text to a caller-supplied message builder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using Services;
using QuanoTec.Framework.ADO;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;

namespace QuanoTec.Tools.GenSql
{
    public class TableSqlTool
    {
        /// <summary>
        /// 生成指定数据表的SQL脚本
        /// </summary>
        public static void GenSql(DatabaseType databaseType, SysSetDatabase DbBus, List<string> AllPhysicalTables, string tablename, string CultureTag, StringBuilder sbrMsg, bool isRun)
        {
            SysSetTable t = new SysSetTable();
            t.Name = tablename;
            SysSetTable currentTableModel = null;
            // If the lookup by name fails, no script is generated, and sbrMsg holds only whatever
            // message the service wrote.
            if (BasicInstance<SetTableService>.Instance.FetchByName(CultureTag, t, out currentTableModel, ref sbrMsg))
            {
                StringBuilder sbrOut = new StringBuilder();
                // The script goes into its own builder first, so on failure only the failure text
                // reaches sbrMsg, not a partial script.
                if (!GenTableSql(databaseType, DbBus, AllPhysicalTables, sbrOut, CultureTag, sbrMsg, currentTableModel, isRun))
                {
                    sbrMsg.Append(Core2.ResourceKeys.TableSqlFailed());
                    return;
                }
                sbrMsg.Append(sbrOut);
            }
        }

        public static void TestFillTable(string CultureTag, StringBuilder sbrMsg)
        {
            SysSetTable t = new SysSetTable();
            t.Name = Core2.ResourceKeys.AllFieldTypesTableName();
            SysSetTable currentTableModel = null;
            // Loads the definition stored under a fixed resource table name, then has the service
            // sync its physical table; if the fetch fails, nothing is synced.
            if (BasicInstance<SetTableService>.Instance.FetchByName(CultureTag, t, out currentTableModel, ref sbrMsg))
            {
                BasicInstance<SetTableService>.Instance.SyncPhysicalTable(CultureTag, currentTableModel, ref sbrMsg);
            }
        }
        private static void GenTableSql(DatabaseType DBType, string path, StringBuilder sbrOut)
        {
            // The file name is the database type's enum name plus a resource suffix, and the false
            // append flag overwrites any earlier file for that type.
            string filepath = Path.Combine(path, DBType.ToString() + Core2.ResourceKeys.TableScriptFileSuffix());
            using (StreamWriter sw = new StreamWriter(filepath, false, Encoding.UTF8))
            {
                sw.Write(sbrOut);
                sw.Close();
            }
        }

        private static bool GenTableSql(DatabaseType DBType, SysSetDatabase DbBus, List<string> AllPhysicalTables, StringBuilder sbrOut, string CultureTag, StringBuilder sbrMsg, SysSetTable currentTableModel, bool isRun)
        {
            //创建字段集
            SysSetColumn query = new SysSetColumn();
            query.TableSNO = currentTableModel.SerialNo;
            List<SysSetColumn> columnList = null;
            // Columns are matched to the table by its serial number; if the fetch fails, the
            // method returns false and appends no script.
            if (BasicInstance<ColumnService>.Instance.FetchRecord(CultureTag, query, out columnList, ref sbrMsg))
            {
                currentTableModel.ColumnList = columnList;
                // The create-table query runs against AppEnvironment.MainBusinessDb, not DbBus,
                // and only the first result table is passed on.
                IProvider provider = ProviderFactory.CreateProvider(AppEnvironment.MainBusinessDb);
                DataTable datatable = null;
                try
                {
                    datatable = provider.ExecDataSet(Core2.ResourceKeys.ShowCreateTablePrefix() + currentTableModel.PhysicalTableName).Tables[0];
                }
                catch (Exception e)
                {
                    // A failing query ends this table with its exception message, so BatchGenSql
                    // lists it among the failed tables.
                    sbrMsg.AppendLine(e.Message);
                    return false;
                }
                TableSql tsql = new TableSql();
                tsql.tablemodel = currentTableModel;
                tsql.collist = columnList;
                tsql.datatable = datatable;
                tsql.DBType = DBType;
                tsql.isExec = isRun;
                tsql.GenCode();
                // The generated script is appended whether or not isRun is set.
                sbrOut.Append(tsql.Output);

                if (isRun)
                {
                    // The presence check ignores case, and a table that already exists is skipped
                    // yet still counts as success, so a second run creates nothing new.
                    if (!Utility.ContainStringNoCase(AllPhysicalTables, tsql.getTableName(currentTableModel)))
                    {
                        //如确实执行,则判断物理表不存在,则执行sql脚本
                        return ExecTableSql(CultureTag, sbrMsg, tsql, DbBus);
                    }
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// 执行指定模型表脚本,返回是否成功
        /// </summary>
        public static bool ExecTableSql(string cultureTag, StringBuilder sbrMsg, TableSql tsql, SysSetDatabase DbBus)
        {
            var DbType = tsql.DBType;
            bool exec = false;
            exec = PhysicalFactory.ExecSql(DbBus, tsql.CreateTable, sbrMsg);
            // Inserts, the primary-key statement and the view run only after the create statement
            // succeeds.
            if (exec)
            {
                foreach (StringBuilder item in tsql.InsertDataList)
                {
                    StringBuilder sql;
                    // A length above 2 marks a non-empty identity wrapper; each insert is then
                    // wrapped in its own begin and end statements, otherwise the builder runs as
                    // it is.
                    if (tsql.SetIdentityInsertBegin.Length > 2)
                    {
                        sql = new StringBuilder();
                        sql.Append(tsql.SetIdentityInsertBegin);
                        sql.Append(item);
                        sql.Append(tsql.SetIdentityInsertEnd);
                    }
                    else
                    {
                        sql = item;
                    }

                    if (!PhysicalFactory.ExecSql(DbBus, sql, sbrMsg))
                    {
                        // The first failing insert stops the run, and the created table and any
                        // rows already inserted stay in place.
                        return false;
                    }
                }
                if (tsql.LastPrimaryKeySql.Length > 2)
                {
                    exec = PhysicalFactory.ExecSql(DbBus, tsql.LastPrimaryKeySql, sbrMsg);
                }
                // exec is overwritten by each later statement, so the result reflects the last one
                // run: if the primary-key statement fails but the view statement succeeds, true is
                // returned.
                if (tsql.IsView)
                {
                    //如果是视图,则建立视图
                    exec = PhysicalFactory.ExecSql(DbBus, tsql.CreateView, sbrMsg);
                }
                return exec;
            }
            return false;
        }

        public static string BatchGenSql(DatabaseType databaseType, string path, SysSetDatabase DbBus, List<string> AllPhysicalTables, bool isRun)
        {
            string strRet = Core2.ResourceKeys.Finished();
            string strCultureTag = Core2.ResourceKeys.DefaultCultureTag();
            StringBuilder sbrMsg = new StringBuilder();
            StringBuilder sbrOut = new StringBuilder();
            List<SysSetTable> tables = null;
            Dictionary<string, string> dict = new Dictionary<string, string>();
            // The service call fills tables with the table definitions under the default culture
            // tag.
            if (BasicInstance<SetTableService>.Instance.AddRecord(strCultureTag, out tables, ref sbrMsg))
            {
                foreach (SysSetTable item in tables)
                {
                    StringBuilder sbrOut2 = new StringBuilder();
                    // Each table's script is appended to the shared sbrOut, but its errors go into
                    // a fresh sbrOut2, so failures can be reported table by table.
                    if (!GenTableSql(databaseType, DbBus, AllPhysicalTables, sbrOut, strCultureTag, sbrOut2, item, isRun))
                    {
                        // Table names are dictionary keys, so a second failing table with the same
                        // Name would make Add throw.
                        dict.Add(item.Name, sbrOut2.ToString());
                        sbrMsg.Append(sbrOut2);
                    }
                }
            }
            // The returned text is either the failure report, giving each failed table's name, a
            // header and its messages, or the full script when every table succeeded.
            if (dict.Count > 0)
            {
                StringBuilder sb1 = new StringBuilder();
                foreach (string item in dict.Keys)
                {
                    sb1.AppendLine(item);
                    sb1.AppendLine(Core2.ResourceKeys.TableColumnsHeader());
                    sb1.AppendLine(dict[item]);
                }
                strRet = sb1.ToString();
            }
            else
            {
                strRet = sbrOut.ToString();
            }
            //生成SQL脚本到目录下
            GenTableSql(databaseType, path, sbrOut);
            return strRet;
        }

        public static bool CreateTableListColumns(string CultureTag, List<string> allPyTableNames, SysSetDatabase database, ref StringBuilder sbrMsg)
        {
     
            // Keys are physical table names. Values list the columns found only in the physical
            // table (puprs) or only in the definition (setdts), and tables with no difference get
            // no entry.
            Dictionary<string, List<string>> puprs = new Dictionary<string, List<string>>();
            Dictionary<string, List<string>> setdts = new Dictionary<string, List<string>>();
            foreach (string pytablename in allPyTableNames)
            {
                List<string> addPys = new List<string>();
                List<string> addSets = new List<string>();
                // Processing stops at the first table whose comparison fails.
                if (!CreateSetDataTableColumns(CultureTag, pytablename, database, ref addPys, ref addSets, ref sbrMsg))
                {
                    return false;
                }
                if (addPys.Count > 0)
                {
                    puprs.Add(pytablename, addPys);
                }
                if (addSets.Count > 0)
                {                    
                    setdts.Add(pytablename, addSets);
                }
            }
            int countpy = puprs.Count;
            int countset = setdts.Count;

            return true;
        }

        /// <summary>
        /// 创建指定数据表的字段列表,返回是否成功
        /// </summary>
        public static bool CreateSetDataTableColumns(string CultureTag, string tablename, SysSetDatabase database, ref List<string> addPys, ref List<string> addSets, ref StringBuilder sbrMsg)
        {
            SysSetTable t = new SysSetTable();
            t.Name = tablename;
            SysSetTable currentTableModel = null;
            if (BasicInstance<SetTableService>.Instance.FetchByName(CultureTag, t, out currentTableModel, ref sbrMsg))
            {
                //使用pychsicalfactory获取pytablemodel
                SysSetTable pytablemodel = new SysSetTable();
                pytablemodel.Name = tablename;
                // FillTableBySchema fills pytablemodel's ColumnList from the live database schema
                // named by database.
                if (!PhysicalFactory.FillTableBySchema(ref pytablemodel, database, null, ref sbrMsg, false, false))
                {
                    return false;
                }
                //比较对应的字段信息,获取增减列表

                List<string> pytablenames = new List<string>();

                pytablemodel.ColumnList.ForEach(c => pytablenames.Add(c.Name));

                List<string> setTablenames = new List<string>();

                currentTableModel.ColumnList.ForEach(c => setTablenames.Add(c.Name));

                // addPys receives the physical columns missing from the definition, and addSets
                // receives the reverse; both ref lists are replaced, not appended to.
                addPys = CompareList(pytablenames, setTablenames);
                addSets = CompareList(setTablenames, pytablenames);

                // Differences are written back only for the table whose name matches the
                // PostTableName resource.
                if (tablename == Core2.ResourceKeys.PostTableName())
                {
                    var columns = PhysicalFactory.CompareTable(pytablemodel, currentTableModel, database.DbType, ref sbrMsg);
                    //拿本列表与setdt比较,看有无不同列
                    currentTableModel.ColumnList.Clear();

                    // Only columns returned by CompareTable with Created set are saved through
                    // ColumnService, and the first failed update returns false.
                    foreach (SysSetColumn column in columns)
                    {
                        if (column.Created)
                        {
                            if (!BasicInstance<ColumnService>.Instance.UpdateRecord(CultureTag, column, ref sbrMsg))
                            {
                                return false;
                            }
                        }
                    }

                }

                return true;
            }
            return false;
        }

        public static bool CreateTableList(string CultureTag, List<string> inPys, SysSetDatabase database, ref StringBuilder sbrMsg)
        {
            // Tables are created one at a time, and the loop stops at the first failure;
            // definitions created before it remain.
            foreach (string pytablename in inPys)
            {
                if (!CreateSetDataTable(CultureTag, pytablename, database, ref sbrMsg))
                {
                    return false;
                }   
            }
            return true;
        }

        /// <summary>
        /// Returns the items of the first list that are absent from the second, keeping their order
        /// and any duplicates, and case matters. For example, ["Id","Name","Age"] against
        /// ["Id","name"] yields ["Name","Age"].
        /// </summary>
        public static List<string> CompareList(List<string> allPyTableNames, List<string> tableNames)
        {
            List<string> toUpdate = new List<string>();
            foreach (string pytablename in allPyTableNames)
            {
                if (!tableNames.Contains(pytablename))
                {
                    toUpdate.Add(pytablename);
                }
            }
            return toUpdate;
        }

        /// <summary>
        /// Works like CompareList but also appends each match to the caller's sameTableNames, which
        /// is not cleared first. For example, ["A","B"] against ["B"] returns ["A"] and adds "B".
        /// </summary>
        public static List<string> CompareListWithSame(List<string> allPyTableNames, List<string> tableNames, List<string> sameTableNames)
        {
            List<string> toUpdate = new List<string>();
            foreach (string pytablename in allPyTableNames)
            {
                if (!tableNames.Contains(pytablename))
                {
                    toUpdate.Add(pytablename);
                }
                else
                {
                    sameTableNames.Add(pytablename);
                }
            }
            return toUpdate;
        }

        public static bool CreateSetDataTable(string CultureTag, string tablename, SysSetDatabase database, ref StringBuilder sbrMsg)
        {
            //获取表描述
            string tabledesc = PhysicalFactory.FetchTableDescription(tablename, database, ref sbrMsg);
            //数据库的SNO
            string DbSNO = Core2.ResourceKeys.DefaultDbSno();

            // The new record gets SNO.NEW, the default database serial and the current time for
            // both timestamps, and is marked enabled and non-system.
            SysSetTable table = new SysSetTable
            {
                SerialNo = SNO.NEW,
                DbSNO = DbSNO,
                Name = tablename,
                Alias = string.IsNullOrEmpty(tabledesc) ? tablename : tabledesc,
                CreatedTime = DateTime.Now,
                EditTime = DateTime.Now,
                IsSystem = false,
                RowNo = 0,
                IsEnabled = true,
                Remark = Core2.ResourceKeys.Finished(),
            };

            if (BasicInstance<SetTableService>.Instance.AddRecord(CultureTag, table, ref sbrMsg))
            {
                SysSetTable t = new SysSetTable();
                t.Name = tablename;
                SysSetTable currentTableModel = null;
                // The record is reloaded by name to get the stored model with its serial number,
                // and the && means physical columns are created only if that fetch succeeds.
                if (BasicInstance<SetTableService>.Instance.FetchByName(CultureTag, t, out currentTableModel, ref sbrMsg)
                    && BasicInstance<SetTableService>.Instance.CreatePhysicalColumns(CultureTag, database, currentTableModel, ref sbrMsg))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
