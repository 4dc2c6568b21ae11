/*
 * Turns table, condition, sorter and pager objects into SQL text, binds condition values as
 * command parameters, runs the text through ADO.NET commands, and returns rows as DataTable,
 * ZmHash or ZmHashList. Subclasses supply the engine-specific pieces (connection, command, adapter
 * and parameter binding) and can override the virtual Sql* text builders, the parameter tag and
 * the naming rules. Methods without the Cur prefix that are not handed a connection open a fresh
 * one for each call and close it in a finally block; the ExecParams, ExecNonQueryListParams and
 * ExecProcParams wrappers first reject text holding a ShieldedKeyWord entry. The Cur methods
 * instead work on the single connection kept in curConnection, which OpenAndBeginTransaction or
 * CurOpen must set first and which the caller ends with Commit or RollBack and then CurClose.
 * Result keys can be renamed between database and entity naming with ToDbName and ToEntityName.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

using Core2;
using com.jalvanix.ixritec.appcom.common.util;
using com.jalvanix.ixritec.appcom.common.framework;

namespace com.jalvanix.ixritec.appcom.common.db
{
    /// <summary>
    /// 表格工具类
    /// Name:Provider
    /// </summary>
    public abstract class BaseProvider : IDb
    {
        /// <summary>
        /// Value of TalreViaParam.KeyType that marks an identity column. The Insert overloads leave
        /// a parameter with this key type out of both the column list and the bound parameters,
        /// append SqlGetInsertIncreaseId to the statement, and read the generated key back with a
        /// scalar call instead of a non-query call.
        /// </summary>
        private const int KeyTypeIdentity = 1;

        /// <summary>
        /// Backing store of ConnectionString. Within this class only
        /// ParseConnectStringToDataBaseName reads it, splitting it on semicolons, so it must be set
        /// before that call.
        /// </summary>
        private string _ConnectionString;
        public string ConnectionString
        {
            get { return _ConnectionString; }
            set { _ConnectionString = value; }
        }

        private int _CommandTimeout;
        public int CommandTimeout
        {
            get { return _CommandTimeout; }
            set { _CommandTimeout = value; }
        }

        //different connection config
        public const String ConnectionConfigDataKeyHostName = "hostname";
        public const String ConnectionConfigDataKeyDatabase = "database";
        public const String ConnectionConfigDataKeyPort = "port";
        public const String ConnectionConfigDataKeyUserName = "username";
        public const String ConnectionConfigDataKeyPassword = "password";
        public const String ConnectionConfigDataKeyUrl = "url";
        public const String ConnectionConfigDataKeyConnection = "connection";

        /// <summary>
        /// The connection that every Cur* method runs on. It stays null until
        /// OpenAndBeginTransaction or CurOpen sets it, and it is a single field per provider
        /// instance, so all Cur calls made through the same provider share one connection and, once
        /// begun, one transaction. A provider holding it is therefore tied to one unit of work at a
        /// time.
        /// </summary>
        private ZmConnection curConnection;


        /// <summary>
        /// 获取已打开的数据库连接
        /// </summary>
        /// <returns></returns>
        public virtual ZmConnection GetConnectionOpened()
        {
            // Gets a new connection from the subclass and opens it. The caller owns the result and
            // must close it, as ExecParams, ExecNonQueryListParams, ExecProcParams and
            // ExecDataReader do in their finally blocks.
            ZmConnection cnt = this.GetConnection();
            cnt.Open();
            return cnt;
        }

        /// <summary>
        /// 获取数据库连接
        /// </summary>
        /// <returns></returns>
        public abstract ZmConnection GetConnection();

        public abstract DbDataAdapter CreateDbDataAdapter(DbCommand cmd);
        /// <summary>
        /// Binds one parameter with its value. TalreViaParamListToCommand calls it for each list
        /// entry with the entry's current ParamValue, and ReadOutValueToSqlParam later looks the
        /// parameter up by GetParameterTag plus ParamName, so implementations must name the command
        /// parameter that way.
        /// </summary>
        public abstract void AddCmdParam(DbCommand cmd, TalreViaParam parm, Object val);
        /// <summary>
        /// Every command built in this class comes from here, tied to the connection passed in,
        /// whether that is a fresh one or curConnection.
        /// </summary>
        public abstract DbCommand CreateCommand(ZmConnection connection);


        /// <summary>
        /// 执行一条 SELECT 语句并返回一个 DataTable。        
        /// </summary>
        public virtual DataTable ExecDataTable(string commandText)
        {
            // Runs on its own connection through ExecDataSet and keeps only the first result set;
            // any further result sets are read and dropped, and the return is null when the
            // command produced none.
            DataSet ds = ExecDataSet(commandText);
            return FirstDataTable(ds);
        }

        public DataTable FirstDataTable(DataSet ds)
        {
            // A command that yields no result set, such as a plain update, leaves the DataSet with
            // no tables, hence the null return; ds itself must not be null.
            if (ds.Tables.Count > 0)
            {
                return ds.Tables[0];
            }
            return null;
        }

        /// <summary>
        /// 执行一条 SELECT 语句并返回一个 DataTable。        
        /// </summary>
        public virtual DataTable ExecDataTableParams(string commandText, TalreViaParamList cmdParamlist)
        {
            // Parameter form of ExecDataTable; the connection is opened and closed inside
            // ExecDataSetParams, so the table is fully loaded before this returns.
            DataSet ds = ExecDataSetParams(commandText, cmdParamlist);
            return FirstDataTable(ds);
        }

        /// <summary>
        /// 在指定数据库连接下执行一条 SELECT 语句并返回一个 DataTable。        
        /// </summary>
        public virtual DataTable ExecDataTableConnection(string commandText, TalreViaParamList cmdParamlist, ZmConnection connection)
        {
            // Uses the caller's connection as it stands: it is neither opened nor closed here, so
            // the caller must open it first and close it afterwards.
            DataSet ds = ExecDataSetConnection(commandText, cmdParamlist, connection);
            return FirstDataTable(ds);
        }




        /// <summary>
        /// 执行一条 SELECT 语句并返回一个 DataTable。        
        /// </summary>
        public virtual DataTable ExecDataTablePaged(string commandText, int startRecord, int maxRecords)
        {
            // Passes a null parameter list, which TalreViaParamListToCommand treats as no
            // parameters, so commandText must hold literal values.
            return ExecDataTablePagedParams(commandText, startRecord, maxRecords, null);
        }

        /// <summary>
        /// 执行一条 SELECT 语句并返回一个 DataTable。        
        /// </summary>
        public virtual DataTable ExecDataTablePagedParams(string commandText, int startRecord, int maxRecords, TalreViaParamList cmdParamlist)
        {
            // ExecParams checks the text, opens a connection for just this call and closes it
            // after the lambda returns or throws; the lambda does the actual read on that
            // connection.
            return this.ExecParams(commandText, cmdParamlist, (connection) =>
            {
                return this.ExecDataTablePagedConnection(commandText, startRecord, maxRecords, cmdParamlist, connection);
            });
        }

        /// <summary>
        /// 执行一条 SELECT 语句并返回一个 DataTable。        
        /// </summary>
        public virtual DataTable ExecDataTablePagedConnection(string commandText, int startRecord, int maxRecords, TalreViaParamList cmdParamlist, ZmConnection connection)
        {
            DbCommand cmd = this.CreateCommand(connection);
            // Each entry of cmdParamlist becomes a command parameter through AddCmdParam; a null
            // or empty list adds none.
            this.TalreViaParamListToCommand(cmdParamlist, cmd);
            cmd.CommandType = CommandType.Text;
            // ProcessCommandText swaps the ajuf tag for the apnz text just before execution; the
            // keyword check in ExecParams has already seen the text before this swap.
            cmd.CommandText = ProcessCommandText(commandText);
            DbDataAdapter da = this.CreateDbDataAdapter(cmd);
            DataTable table = new DataTable();
            // DbDataAdapter.Fill(startRecord, maxRecords, table) reads the result from the server
            // and keeps rows startRecord through startRecord + maxRecords - 1, counted from zero:
            // for start 20 and max 10 it keeps the 21st to the 30th row. A maxRecords of 0 keeps
            // every row from startRecord on, and a negative value for either argument makes Fill
            // throw ArgumentException.
            da.Fill(startRecord, maxRecords, table);
            return table;
        }

        /// <summary>
        /// 执行一条 SELECT 语句并返回一个 DataSet。        
        /// </summary>
        public virtual DataSet ExecDataSet(string commandText)
        {
            // A null list binds no parameters; the text must hold literal values.
            return ExecDataSetParams(commandText, null);
        }

        /// <summary>
        /// 执行一条 SELECT 语句并返回一个 DataSet。        
        /// </summary>
        public virtual DataSet ExecDataSetParams(string commandText, TalreViaParamList cmdParamlist)
        {
            // Opens and closes a connection for this one statement through ExecParams.
            return this.ExecParams(commandText, cmdParamlist, (connection) =>
            {
                return this.ExecDataSetConnection(commandText, cmdParamlist, connection);
            });
        }

        /// <summary>
        /// 执行一条 SELECT 语句并返回一个 DataSet。        
        /// </summary>
        public virtual DataSet ExecDataSetConnection(string commandText, TalreViaParamList cmdParamlist, ZmConnection connection)
        {
            // Command setup shared with the other ...Connection methods: command from the
            // subclass, parameters bound, text mode, then tag replacement through
            // ProcessCommandText.
            DbCommand cmd = this.CreateCommand(connection);
            this.TalreViaParamListToCommand(cmdParamlist, cmd);
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = ProcessCommandText(commandText);
            DbDataAdapter da = this.CreateDbDataAdapter(cmd);
            DataSet ds = new DataSet();
            // Fill loads every result set the command returns into ds, one DataTable each, in the
            // order the command returns them.
            da.Fill(ds);
            return ds;
        }

        /// <summary>
        /// 执行一条 SELECT 语句并返回结果集的第一行第一列的值。        
        /// </summary>
        public virtual object ExecScalar(string commandText)
        {
            // Passes a null list, so the text must carry literal values.
            return ExecScalarParams(commandText, null);
        }

        /// <summary>
        /// 执行一条 SELECT 语句并返回结果集的第一行第一列的值。        
        /// </summary>
        public virtual object ExecScalarParams(string commandText, TalreViaParamList cmdParamlist)
        {
            // ExecScalarConnection runs inside ExecParams, so the keyword check and the connection
            // open and close happen around it.
            return this.ExecParams(commandText, cmdParamlist, (connection) =>
            {
                return this.ExecScalarConnection(commandText, cmdParamlist, connection);
            });
        }

        /// <summary>
        /// Private body shared by ExecScalarParams and CurExecScalarParams; it uses whatever
        /// connection it is given and leaves that connection open.
        /// </summary>
        private object ExecScalarConnection(string commandText, TalreViaParamList cmdParamlist, ZmConnection connection)
        {
            DbCommand cmd = this.CreateCommand(connection);
            this.TalreViaParamListToCommand(cmdParamlist, cmd);
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = ProcessCommandText(commandText);
            // ExecuteScalar returns the first column of the first row, or null when the result has
            // no rows; the insert methods use it to read the value produced by the
            // SqlGetInsertIncreaseId suffix.
            return cmd.ExecuteScalar();
        }


        /// <summary>
        /// 高级开发人员存在过滤查询
        /// </summary>
        /// <param name="mainTable"></param>
        /// <param name="subTables"></param>
        /// <param name="queryCondition"></param>
        /// <param name="Pager"></param>
        /// <param name="Sorter"></param>
        /// <param name="cmdParamlist"></param>
        /// <param name="statisticsData">统计数据</param>
        /// <returns></returns>
        public virtual ZmHashList SearchListParams(ZmQueryTable mainTable, ZmQueryTableList subTables, ZmQueryConditionList queryCondition, ZmPager Pager, ZmSorterList Sorter, TalreViaParamList cmdParamlist, ZmHash statisticsData)
        {
            //连接条件                        
            String joins = string.Empty;
            //条件
            StringBuilder conditions = new StringBuilder();
            // the condition values join the caller's parameters in a list of this query's own
            TalreViaParamList queryParamlist = new TalreViaParamList();
            // Caller parameters go in first, so the condition placeholders named by
            // ValueToParameter continue the count: with two caller parameters the first condition
            // value becomes zmvalue2. The caller's own list object is copied from, not added to.
            if (cmdParamlist != null)
            {
                queryParamlist.AddRange(cmdParamlist);
            }
            if (queryCondition != null && queryCondition.Count > 0)
            {
                // No aknd prefix is added here, unlike SearchList, because SearchListParamsCore
                // puts aknd in front of a non-empty condition string itself.
                BuilderQueryConditionList(queryCondition, conditions, queryParamlist);
            }
            //排序
            String orderbys = BuilderSorterList(Sorter, mainTable.TableAlias);
            //字段            
            ZmStringList mainFields = new ZmStringList();
            // Main-table columns come first in the select list; each sub-table then adds its own
            // after them, in list order.
            mainTable.PushQueyColumns(mainFields);
            // subTables must not be null; an empty list means no joins and only main-table
            // columns.
            foreach (ZmQueryTable table in subTables)
            {
                // Each join is assembled from ResourceKeys pieces, the sub-table's name, its alias
                // and its ExtraValue text, appended as given; this form puts aknl between name and
                // alias, where SearchList uses SqlSelectAs.
                joins += ResourceKeys.awqv() + table.TableName + ResourceKeys.aknl() + table.TableAlias + ResourceKeys.begb() + table.ExtraValue;
                table.PushQueyColumns(mainFields);
            }
            // If no table pushes any column the field list stays empty; there is no fallback field
            // text here as there is in SearchList.
            String fields = String.Join(ResourceKeys.aixa(), mainFields.ToArray());
            //分组
            ZmStringList groupBysList = new ZmStringList();
            // Group columns are gathered in the same table order as the select columns; an empty
            // result means no grouping in SearchListParamsCore.
            mainTable.PushGroupColumns(groupBysList);
            foreach (ZmQueryTable table in subTables)
            {
                table.PushGroupColumns(groupBysList);
            }
            String groupBys = String.Join(ResourceKeys.aixa(), groupBysList.ToArray());

            //表名
            String tables = ResourceKeys.aiym() + mainTable.TableName;
            // Without an alias the table name stands alone; the joins always follow, after the
            // apuv text.
            if (!StringUtil.IsNullOrEmpty(mainTable.TableAlias))
            {
                tables += ResourceKeys.aknl() + mainTable.TableAlias + ResourceKeys.aiym();
            }
            tables += ResourceKeys.apuv() + joins + ResourceKeys.aiym();

            // The combined list, holding caller values and then condition values, is what both the
            // count query and the page query bind.
            return SearchListParamsCore(Pager, tables, conditions.ToString(), orderbys, groupBys, queryParamlist, statisticsData, fields);
        }

        /// <summary>
        /// 列表查询核心方法
        /// </summary>
        /// <param name="pager"></param>
        /// <param name="tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <param name="cmdParamlist"></param>
        /// <returns></returns>
        public virtual ZmHashList SearchListParamsCore(ZmPager pager, String tables, String wheres, String orderbys, String groupBys, TalreViaParamList cmdParamlist, ZmHash statisticsData, params string[] fields)
        {
            //where 条件 SQL
            String whereStr = ResourceKeys.ahpr();
            // whereStr carries the aknd prefix and is used by the count text and the Fill path;
            // the raw wheres is kept for the select helpers, which add the prefix themselves.
            if (!StringUtil.IsNullOrEmpty(wheres))
            {
                whereStr = ResourceKeys.aknd() + wheres;
            }
            //Group 条件SQL
            String groupByStr = ResourceKeys.ahpr();
            // groupByStr and orderByStr are likewise prefixed copies, left as the ahpr text when
            // their inputs are empty.
            if (!string.IsNullOrEmpty(groupBys))
            {
                groupByStr = ResourceKeys.begc() + groupBys;
            }
            //order by 条件SQL
            String orderByStr = ResourceKeys.ahpr();
            if (!string.IsNullOrEmpty(orderbys))
            {
                orderByStr = ResourceKeys.begd() + orderbys;
            }

            //统计查询
            String statisFields = ResourceKeys.ahpr();
            // Each statisticsData entry maps an entity-named column to the aggregate function text
            // to apply to it; these extra columns ride along in the count query, so one round trip
            // returns both the row count and every statistic.
            if (statisticsData != null && statisticsData.Count > 0)
            {
                foreach (String col in statisticsData.Keys)
                {

                    String func = statisticsData.GetStringValue(col);
                    // The key goes through ToDbName; that database name serves as the column
                    // inside the function and again as the result column, and the loop below reads
                    // the value back under the same name.
                    String colDb = this.ToDbName(col);
                    // Each entry starts with the aixa separator, so statisFields begins with one
                    // and can follow the count column directly inside the bege template.
                    statisFields += ResourceKeys.aixa() + func + ResourceKeys.aiwz() + colDb + ResourceKeys.awjw() + colDb;
                }
            }

            //select Count(fields)  记录数 SQL
            String countSql = String.Format(ResourceKeys.bege() + statisFields + ResourceKeys.begf(), tables, whereStr);
            if (!String.IsNullOrEmpty(groupBys))
            {//分组已后的记录数 统计                    
                // With grouping the statistics text appears twice, once on each side of begg, and
                // {2} takes groupByStr, so the count refers to grouped rows.
                countSql = String.Format(ResourceKeys.bege() + statisFields + ResourceKeys.begg() + statisFields + ResourceKeys.begh(), tables, whereStr, groupByStr);
            }

            //总记录数
            int totalRecord = 0;

            // Without statistics the count is a single scalar; with them the first row of the
            // count query is read as a hash holding the count and each statistic.
            if (StringUtil.IsNullOrEmpty(statisFields))
            {
                // int.Parse of the scalar's text, so the count column must come back as integer
                // text.
                totalRecord = int.Parse(ExecScalarParams(countSql, cmdParamlist).ToString());
            }
            else
            {
                ZmHash statisticsResultData = ExecHashParams(countSql, cmdParamlist);
                // The row count is read from the begi column of that single result row.
                totalRecord = statisticsResultData.GetIntValue(ResourceKeys.begi());
                foreach (String statisData in statisticsData.Keys)
                {
                    String statisDataDbname = this.ToDbName(statisData);
                    object val = statisticsResultData.GetVal(statisDataDbname);
                    // A missing or NULL statistic, such as an aggregate taken over no rows, is
                    // reported as 0.
                    if (val == null)
                    {
                        val = 0;
                    }
                    // Results are written back into the caller's statisticsData, replacing each
                    // key's function text with its value, so the hash must be refilled with
                    // function names before it is passed in again.
                    statisticsData.SetValue(statisData, val);
                }
            }

            // RecordCount is set from the count above before the page itself is read.
            pager.RecordCount = totalRecord;
            //分页SQL 
            String wheresPage = wheres;
            // With grouping the group clause is appended to wheres, because the select helpers
            // take no group argument. The "1=1" serves as an always-true condition when wheres is
            // empty, so the text after the helper's aknd prefix still begins with a condition.
            if (!string.IsNullOrEmpty(groupBys))
            {
                wheresPage = (StringUtil.IsNullOrEmpty(wheres) ? "1=1" : wheres) + ResourceKeys.apuv() + groupByStr;
            }



            ZmHashList resLi = new ZmHashList();
            //随机分页方式
            if (pager.PageSize > 0)
            {
                // When parameters are present the page range is written into the SQL text through
                // SqlSelectStartLimit; otherwise ExecDataTablePaged reads rows and skips the early
                // ones in the adapter.
                if (null != cmdParamlist && cmdParamlist.Count > 0)
                {
                    // orderbys goes in without the begd prefix because SqlSelectStartLimit places
                    // it between behn and beho in its own template.
                    resLi = SelectPageNoSizeHashListParams(pager.PageNumber, pager.PageSize, tables, wheresPage, orderbys, cmdParamlist, fields);
                }
                else
                {
                    // Zero-based first row from the 1-based page number: page 3 of size 20 starts
                    // at 40. A PageNumber of 0 gives a negative start, which Fill rejects.
                    int start = pager.PageNumber * pager.PageSize - pager.PageSize;
                    int count = pager.PageSize;
                    // begj takes {0} the joined fields, {1} tables, {2} whereStr, {3} groupByStr
                    // and {4} orderByStr, each already prefixed where needed.
                    DataTable resTable = this.ExecDataTablePaged(string.Format(ResourceKeys.begj(), string.Join(ResourceKeys.aixa(), fields), tables, whereStr, groupByStr, orderByStr), start, count);
                    // FillFromDataTable copies the page's rows into the empty result list.
                    resLi.FillFromDataTable(resTable);
                }

            }
            else
            {
                // A PageSize of zero or less returns every matching row, still binding the merged
                // parameter list.
                resLi = this.SelectHashListParams(tables, wheresPage, orderbys, cmdParamlist, fields);
            }

            return resLi;
        }

        /// <summary>
        /// 普通查询
        /// </summary>
        /// <param name="mainTable"></param>
        /// <param name="subTables"></param>
        /// <param name="queryCondition"></param>
        /// <param name="Pager"></param>
        /// <param name="Sorter"></param>
        /// <returns></returns>
        public virtual ZmHashList SearchList(ZmQueryTable mainTable, ZmQueryTableList subTables, ZmQueryConditionList queryCondition, ZmPager Pager, ZmSorterList Sorter)
        {

            //连接条件                        
            String joins = string.Empty;
            //条件
            StringBuilder conditions = new StringBuilder();
            // the condition values go to the query as parameters
            TalreViaParamList queryParamlist = new TalreViaParamList();
            // Conditions start with aknd here because the begk/begl and begm/begn templates insert
            // them exactly as they stand.
            if (queryCondition != null && queryCondition.Count > 0)
            {
                conditions.Append(ResourceKeys.aknd());
                // Condition values become parameters zmvalue0, zmvalue1 and so on in this fresh
                // list, which both the count and the page query bind.
                BuilderQueryConditionList(queryCondition, conditions, queryParamlist);
            }
            //排序
            String orderbys = BuilderSorterList(Sorter, mainTable.TableAlias);
            // The sort text gets its prefix here too, since the page template inserts it
            // unchanged.
            if (!string.IsNullOrEmpty(orderbys))
            {
                orderbys = ResourceKeys.begd() + orderbys;
            }
            //字段            
            ZmStringList mainFields = new ZmStringList();
            mainTable.PushQueyColumns(mainFields);
            foreach (ZmQueryTable table in subTables)
            {
                // Joins here put SqlSelectAs between name and alias, each piece separated by aiym,
                // followed by begb and the ExtraValue text.
                joins += ResourceKeys.awqv() + table.TableName + ResourceKeys.aiym() + this.SqlSelectAs() + ResourceKeys.aiym() + table.TableAlias + ResourceKeys.begb() + table.ExtraValue;
                table.PushQueyColumns(mainFields);
            }
            String fields = String.Join(ResourceKeys.aixa(), mainFields.ToArray());
            // With no selected columns the ajsi text is used as the whole field list.
            if (string.IsNullOrEmpty(fields))
            {
                fields = ResourceKeys.ajsi();
            }
            //分组
            ZmStringList groupBysList = new ZmStringList();
            mainTable.PushGroupColumns(groupBysList);
            foreach (ZmQueryTable table in subTables)
            {
                table.PushGroupColumns(groupBysList);
            }
            String groupBys = String.Join(ResourceKeys.aixa(), groupBysList.ToArray());
            // groupBys carries its begc prefix and is only placed in the page query; the count
            // format's fifth argument is the ahpr text instead.
            if (!string.IsNullOrEmpty(groupBys))
            {
                groupBys = ResourceKeys.begc() + groupBys;
            }

            //count记录数 SQL
            int totalRecord = int.Parse(ExecScalarParams(string.Format(ResourceKeys.begk() + this.SqlSelectAs() + ResourceKeys.begl(), mainTable.TableName, mainTable.TableAlias, joins, conditions, ResourceKeys.ahpr()), queryParamlist).ToString());
            // Page 1 of size 10 starts at row 0, page 2 at row 10.
            int start = Pager.PageNumber * Pager.PageSize - Pager.PageSize;
            int count = Pager.PageSize;
            // RecordCount is set before the page is read, from the count just taken.
            Pager.RecordCount = totalRecord;
            // The page format reuses the first four arguments and adds {4} orderbys, {5} fields
            // and {6} groupBys; Fill then keeps count rows from start.
            DataTable resTable = this.ExecDataTablePagedParams(string.Format(ResourceKeys.begm() + this.SqlSelectAs() + ResourceKeys.begn(), mainTable.TableName, mainTable.TableAlias, joins, conditions, orderbys, fields, groupBys), start, count, queryParamlist);
            ZmHashList resLi = new ZmHashList();

            // The list is filled from the page table row by row.
            resLi.FillFromDataTable(resTable);
            return resLi;
        }

        /// <summary>
        /// 列表查询核心方法
        /// </summary>
        /// <param name="pager"></param>
        /// <param name="tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHashList SearchListCore(ZmPager pager, String tables, String wheres, String orderbys, String groupBys, params string[] fields)
        {
            //where 条件 SQL
            String whereStr = ResourceKeys.ahpr();
            // Same prefixing as SearchListParamsCore, but nothing is bound here, so wheres must
            // hold literal values.
            if (!StringUtil.IsNullOrEmpty(wheres))
            {
                whereStr = ResourceKeys.aknd() + wheres;
            }
            //Group 条件SQL
            String groupByStr = ResourceKeys.ahpr();
            if (!string.IsNullOrEmpty(groupBys))
            {
                groupByStr = ResourceKeys.begc() + groupBys;
            }
            //order by 条件SQL
            String orderByStr = ResourceKeys.ahpr();
            if (!string.IsNullOrEmpty(orderbys))
            {
                orderByStr = ResourceKeys.begd() + orderbys;
            }


            //count记录数 SQL
            String countSql = String.Format(ResourceKeys.bego(), tables, whereStr);
            if (!String.IsNullOrEmpty(groupBys))
            {//分组已后的记录数                    
                countSql = String.Format(ResourceKeys.begp(), tables, whereStr, groupByStr);
            }
            // ExecScalar opens its own connection; int.Parse needs the count as integer text.
            int totalRecord = int.Parse(ExecScalar(countSql).ToString());
            int start = pager.PageNumber * pager.PageSize - pager.PageSize;
            int count = pager.PageSize;
            pager.RecordCount = totalRecord;
            // There is no PageSize test here: the page is always read through Fill, and a PageSize
            // of 0 gives start 0 and maxRecords 0, which Fill treats as no limit, so every row
            // comes back.
            DataTable resTable = this.ExecDataTablePaged(string.Format(ResourceKeys.begj(), string.Join(ResourceKeys.aixa(), fields), tables, whereStr, groupByStr, orderByStr), start, count);
            ZmHashList resLi = new ZmHashList();

            resLi.FillFromDataTable(resTable);
            return resLi;
        }


        /// <summary>
        /// SQL列表查询
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="tableAliName"></param>
        /// <param name="joins"></param>
        /// <param name="groupBys"></param>
        /// <param name="queryCondition"></param>
        /// <param name="Pager"></param>
        /// <param name="Sorter"></param>
        /// <returns></returns>
        public virtual ZmHashList SearchListSql(String tableName, string tableAliName, String joins, String groupBys, ZmQueryConditionList queryCondition, ZmPager Pager, ZmSorterList Sorter, params string[] fields)
        {
            //条件
            StringBuilder conditions = new StringBuilder();
            if (queryCondition != null && queryCondition.Count > 0)
            {
                // No parameter list is passed, so condition values are written into the text as
                // they stand, quotes included.
                BuilderQueryConditionList(queryCondition, conditions);
            }
            //排序
            string orderTableAliName = tableName;
            // Sort columns are prefixed with the alias when one is given, otherwise with the table
            // name.
            if (!StringUtil.IsNullOrEmpty(tableAliName))
            {
                orderTableAliName = tableAliName;
            }
            String orderbys = BuilderSorterList(Sorter, orderTableAliName);

            //表名
            String tables = ResourceKeys.aiym() + tableName;
            if (!StringUtil.IsNullOrEmpty(tableAliName))
            {
                // An alias is attached with SqlSelectAs between aiym pieces.
                tables += ResourceKeys.aiym() + SqlSelectAs() + ResourceKeys.aiym() + tableAliName + ResourceKeys.aiym();
            }
            // joins is appended as raw SQL text after apuv; it may be empty.
            tables += ResourceKeys.apuv() + joins + ResourceKeys.aiym();

            // Conditions go to SearchListCore without aknd, which that method adds itself.
            return SearchListCore(Pager, tables, conditions.ToString(), orderbys, groupBys, fields);
        }


        /// <summary>
        /// SQL列表查询
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="tableAliName"></param>
        /// <param name="joins"></param>
        /// <param name="groupBys"></param>
        /// <param name="queryCondition"></param>
        /// <param name="Pager"></param>
        /// <param name="Sorter"></param>
        /// <returns></returns>
        public virtual ZmHashList SearchEntityListSql(String tableName, string tableAliName, String joins, String groupBys, ZmQueryConditionList queryCondition, ZmPager Pager, ZmSorterList Sorter, params string[] fields)
        {
            // Runs SearchListSql and then renames every row's keys to entity form in place.
            ZmHashList resList = SearchListSql(tableName, tableAliName, joins, groupBys, queryCondition, Pager, Sorter, fields);
            HashListToEntityName(resList);
            return resList;
        }

        /// <summary>
        /// 删除数据库表数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="queryCondition"></param>        
        public virtual int Delete(String tableName, ZmQueryConditionList queryCondition)
        {
            //条件
            StringBuilder conditions = new StringBuilder();
            // the condition values go to the query as parameters
            TalreViaParamList queryParamlist = new TalreViaParamList();
            // With no conditions, or an empty list, the statement has no condition part and so
            // applies to every row of the table.
            if (queryCondition != null && queryCondition.Count > 0)
            {
                conditions.Append(ResourceKeys.aknd());
                BuilderQueryConditionList(queryCondition, conditions, queryParamlist);
            }
            // Statement text is aswd, the table name and the conditions; the condition values are
            // bound from queryParamlist.
            return ExecNonQueryParams(ResourceKeys.aswd() + tableName + conditions.ToString(), queryParamlist);
        }

        /// <summary>
        /// 删除数据库表数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="queryCondition"></param>
        public virtual int DeleteWhere(String tableName, String whereStr)
        {
            // whereStr is raw SQL placed after aknd, so any values in it must already be literals;
            // an empty whereStr leaves the statement without a condition.
            String conditions = ResourceKeys.aswd() + tableName;
            if (!string.IsNullOrEmpty(whereStr))
            {
                conditions = conditions + ResourceKeys.aknd() + whereStr;
            }
            return ExecNonQuery(conditions);
        }

        /// <summary>
        /// 删除数据库表数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="queryCondition"></param>
        public virtual int DeleteWhereParams(String tableName, String whereStr, TalreViaParamList paramlist)
        {
            // Like DeleteWhere, but placeholders in whereStr are bound from paramlist, which may
            // be null.
            String sql = ResourceKeys.aswd() + tableName;
            if (!string.IsNullOrEmpty(whereStr))
            {
                sql = sql + ResourceKeys.aknd() + whereStr;
            }
            return ExecNonQueryParams(sql, paramlist);
        }


        /// <summary>
        /// 条件组建
        /// </summary>
        /// <param name="queryCondition"></param>
        /// <returns></returns>
        public virtual String BuilderQueryConditionListString(ZmQueryConditionList queryCondition)
        {
            // Returns the joined condition text with values written inline and no aknd prefix; a
            // null or empty list gives an empty string.
            StringBuilder conditions = new StringBuilder();
            if (queryCondition != null && queryCondition.Count > 0)
            {
                BuilderQueryConditionList(queryCondition, conditions);
            }
            return conditions.ToString();
        }

        /// <summary>
        /// 条件组建
        /// </summary>
        /// <param name="queryCondition"></param>
        /// <param name="paramlist">when given, each value (but the LIKE forms', which stay quoted text without
        /// quotes) goes into it as a parameter and the text holds its placeholder; without it the values
        /// are written into the text</param>
        /// <returns></returns>
        public virtual void BuilderQueryConditionList(ZmQueryConditionList queryCondition, StringBuilder conditions, TalreViaParamList paramlist = null)
        {
            // Each condition adds zero, one or two pieces to this list; they are joined at the end
            // with akgz, so all pieces must hold together.
            List<String> condList = new List<string>();
            foreach (ZmQueryCondition qcond in queryCondition)
            {
                // FieldName goes through ToDbName; the begr branch splits FieldName itself and
                // does not use this value.
                String dbCol = ToDbName(qcond.FieldName);
                // Relations are compared as string values against ResourceKeys texts, one branch
                // each; a relation that matches none of them adds nothing and raises no error.
                if (ResourceKeys.alyw() == qcond.Relation)
                {//条件
                    string morevalue = qcond.ValueString;
                    // An empty value drops the whole condition rather than producing a test.
                    if (!string.IsNullOrEmpty(morevalue))
                    {
                        // Every occurrence of the quote text is replaced with the ahpr text before
                        // the value is placed between aqiy and avei.
                        if (morevalue.Contains(ResourceKeys.aiyr()))
                        {
                            morevalue = morevalue.Replace(ResourceKeys.aiyr(), ResourceKeys.ahpr());
                        }

                        // This form is not turned into a parameter even when paramlist is given:
                        // the value goes into the text between aqiy and avei.
                        condList.Add(ResourceKeys.aiym() + dbCol + ResourceKeys.aqiy() + morevalue + ResourceKeys.avei());
                    }
                }
                else if (ResourceKeys.akie() == qcond.Relation)
                {
                    // The six comparison relations share one shape: column, operator text, then
                    // either a placeholder or, without paramlist, the value text as given. A null
                    // value becomes a null string parameter, or adds nothing to the text when
                    // inlined.
                    condList.Add(ResourceKeys.aiym() + dbCol + ResourceKeys.bahl() + ValueToParameter(paramlist, qcond.ValueString) + ResourceKeys.aiym());
                }
                else if (ResourceKeys.alyr() == qcond.Relation)
                {
                    condList.Add(ResourceKeys.aiym() + dbCol + ResourceKeys.begq() + ValueToParameter(paramlist, qcond.ValueString) + ResourceKeys.aiym());
                }
                else if (ResourceKeys.alys() == qcond.Relation)
                {
                    condList.Add(ResourceKeys.aiym() + dbCol + ResourceKeys.aihj() + ValueToParameter(paramlist, qcond.ValueString) + ResourceKeys.aiym());
                }
                else if (ResourceKeys.alyt() == qcond.Relation)
                {
                    condList.Add(ResourceKeys.aiym() + dbCol + ResourceKeys.ahvw() + ValueToParameter(paramlist, qcond.ValueString) + ResourceKeys.aiym());
                }
                else if (ResourceKeys.alyu() == qcond.Relation)
                {
                    condList.Add(ResourceKeys.aiym() + dbCol + ResourceKeys.aihh() + ValueToParameter(paramlist, qcond.ValueString) + ResourceKeys.aiym());
                }
                else if (ResourceKeys.alyv() == qcond.Relation)
                {
                    condList.Add(ResourceKeys.aiym() + dbCol + ResourceKeys.ahwi() + ValueToParameter(paramlist, qcond.ValueString) + ResourceKeys.aiym());
                }
                else if (ResourceKeys.begr() == qcond.Relation)
                { // 做OR属性值等于某数值,中间用|隔开
                    // An empty FieldName drops this condition.
                    if (!string.IsNullOrEmpty(qcond.FieldName))
                    {
                        // the value sits in the same quoted text as the LIKE branch's, so it loses its quotes as there
                        string orvalue = qcond.ValueString == null ? null : qcond.ValueString.Replace(ResourceKeys.aiyr(), ResourceKeys.ahpr());
                        // FieldName lists several columns split on '|': "name|code" gives two
                        // column tests against the same value, and each part goes through ToDbName
                        // on its own.
                        String[] orCols = qcond.FieldName.Split('|');
                        List<string> orSubConds = new List<string>();
                        foreach (String orCol in orCols)
                        {
                            // Each part uses the same aqiy/avei form as the single-column text
                            // branch, with the value written inline.
                            orSubConds.Add(ResourceKeys.aiym() + ToDbName(orCol) + ResourceKeys.aqiy() + orvalue + ResourceKeys.avei());
                        }
                        // The parts are joined with aqmj and wrapped between avuv and avuw, so
                        // they form one condition among the akgz-joined rest.
                        condList.Add(ResourceKeys.avuv() + String.Join(ResourceKeys.aqmj(), orSubConds) + ResourceKeys.avuw());
                    }
                }
                else if (ResourceKeys.aknk() == qcond.Relation)
                { //区间之间
                    // A range gives up to two conditions: begs with ValueString and begt with
                    // ValueStringEnd, each only when non-empty, so either bound can be left open
                    // and both empty adds nothing.
                    if (!string.IsNullOrEmpty(qcond.ValueString))
                    {
                        condList.Add(ResourceKeys.aiym() + dbCol + ResourceKeys.begs() + ValueToParameter(paramlist, qcond.ValueString) + ResourceKeys.aiym());
                    }
                    if (!string.IsNullOrEmpty(qcond.ValueStringEnd))
                    {
                        condList.Add(ResourceKeys.aiym() + dbCol + ResourceKeys.begt() + ValueToParameter(paramlist, qcond.ValueStringEnd) + ResourceKeys.aiym());
                    }
                }
                else if (ResourceKeys.begu() == qcond.Relation)
                {
                    // The four list relations place ValueListToParameters output between an
                    // opening text and aphd; begu and begx both open with akng, begv and begy both
                    // with begw.
                    condList.Add(ResourceKeys.aiym() + dbCol + ResourceKeys.akng() + ValueListToParameters(paramlist, qcond.ValueString) + ResourceKeys.aphd());
                }
                else if (ResourceKeys.begv() == qcond.Relation)
                {
                    condList.Add(ResourceKeys.aiym() + dbCol + ResourceKeys.begw() + ValueListToParameters(paramlist, qcond.ValueString) + ResourceKeys.aphd());
                }
                else if (ResourceKeys.begx() == qcond.Relation)
                {
                    condList.Add(ResourceKeys.aiym() + dbCol + ResourceKeys.akng() + ValueListToParameters(paramlist, qcond.ValueString) + ResourceKeys.aphd());
                }
                else if (ResourceKeys.begy() == qcond.Relation)
                {
                    condList.Add(ResourceKeys.aiym() + dbCol + ResourceKeys.begw() + ValueListToParameters(paramlist, qcond.ValueString) + ResourceKeys.aphd());
                }
            }
            // Pieces are joined with akgz and appended after whatever the caller already put in
            // conditions; with no pieces nothing is appended.
            conditions.Append(String.Join(ResourceKeys.akgz(), condList));
        }

        /// <summary>
        /// Puts one value, written as for the SQL text, into paramlist and returns its placeholder. A
        /// value wrapped in quotes, as ZmQueryConditionList writes text values, goes without them and
        /// with its doubled quotes made single; spaces around a value go, as they did in the SQL text.
        /// Without a list the value comes back as given.
        /// </summary>
        private string ValueToParameter(TalreViaParamList paramlist, string value)
        {
            // Without a list the value goes into the SQL text untouched, not even trimmed.
            if (paramlist == null)
            {
                return value;
            }
            string quote = ResourceKeys.aiyr();
            // Trimmed before the quote test, so a quoted value with surrounding spaces still has
            // its quotes removed.
            value = value == null ? null : value.Trim();
            // Quotes are stripped only when the value both starts and ends with the quote text and
            // is long enough to hold two of them; a lone quote is left in place.
            if (value != null && value.Length >= 2 * quote.Length && value.StartsWith(quote, StringComparison.Ordinal) && value.EndsWith(quote, StringComparison.Ordinal))
            {
                // With q for the quote text, the value qAqqBq becomes AqB: the outer pair goes and
                // each doubled quote inside becomes one.
                value = value.Substring(quote.Length, value.Length - 2 * quote.Length).Replace(quote + quote, quote);
            }
            // Names follow the list size at the moment of the call: with three entries already
            // present the value becomes zmvalue3 and the next one zmvalue4.
            string name = "zmvalue" + paramlist.Count;
            // Every value is added as a string parameter, whatever the column it is compared with.
            paramlist.AddStringParam(name, value, 0);
            // Returns the tag plus the name, for example @zmvalue3 with the default
            // GetParameterTag.
            return GetParameterTag().ToString() + name;
        }

        /// <summary>
        /// The IN form of ValueToParameter: each item of the comma-separated list gets its own parameter.
        /// A comma inside a quoted item stays in that item.
        /// </summary>
        private string ValueListToParameters(TalreViaParamList paramlist, string values)
        {
            // Without a list, or with an empty value, the text is returned as given and written
            // inline.
            if (paramlist == null || string.IsNullOrEmpty(values))
            {
                return values;
            }
            string quote = ResourceKeys.aiyr();
            List<string> items = new List<string>();
            // open stays true while the last item began with a quote and has not yet been closed
            // by a matching one.
            bool open = false;
            // Split on the aixa separator, keeping empty pieces so none are lost.
            foreach (string item in values.Split(new string[] { ResourceKeys.aixa() }, StringSplitOptions.None))
            {
                if (open)
                {
                    // A piece that follows an unclosed quote is glued back onto the previous item
                    // with the separator it was split on.
                    items[items.Count - 1] += ResourceKeys.aixa() + item;
                }
                else
                {
                    items.Add(item);
                }
                // The quote count is the length lost by removing every quote, divided by the quote
                // length; doubled quotes add two and keep the parity. With s as the separator and
                // q as the quote, qAsBqsC splits into qA, Bq and C: qA has one quote and stays
                // open, qAsBq then has two and closes, and C starts a new item, giving two items.
                string last = items[items.Count - 1].Trim();
                // an item that starts with a quote stays open while its quotes are odd in number
                open = last.StartsWith(quote, StringComparison.Ordinal) && (last.Length - last.Replace(quote, string.Empty).Length) / quote.Length % 2 == 1;
            }
            List<string> placeholders = new List<string>();
            foreach (string item in items)
            {
                // Each item is trimmed, unquoted and bound through ValueToParameter, so an IN list
                // of three items adds three parameters in order.
                placeholders.Add(ValueToParameter(paramlist, item));
            }
            // Placeholders are joined with the same separator, giving two placeholders for the two
            // items of the example above.
            return String.Join(ResourceKeys.aixa(), placeholders);
        }

        /// <summary>
        /// builder sorters
        /// </summary>
        /// <param name="sorters"></param>
        /// <returns></returns>
        public virtual String BuilderSorterList(ZmSorterList sorters, string defaultTableName = "")
        {
            // No sorters returns the ahpr text without looking at defaultTableName.
            if (null == sorters || sorters.Count == 0)
            {
                return ResourceKeys.ahpr();
            }
            List<string> orders = new List<string>();
            foreach (ZmSorter sorter in sorters)
            {
                String dbCol = ToDbName(sorter.FieldName);
                // The table prefix comes from the sorter's SortKey when that is set, otherwise
                // from defaultTableName.
                String tableAliName = defaultTableName;
                if (!string.IsNullOrEmpty(sorter.SortKey))
                {
                    tableAliName = sorter.SortKey;
                }
                if (!string.IsNullOrEmpty(tableAliName))
                {
                    // aige is appended to a non-empty prefix before the column name; with no
                    // prefix the column stands alone.
                    tableAliName += ResourceKeys.aige();
                }
                // A sorter whose field name maps to an empty database name is skipped.
                if (!string.IsNullOrEmpty(dbCol))
                {
                    // Direction is appended as given after aiym, so it must already be valid sort
                    // text.
                    orders.Add(ResourceKeys.aiym() + tableAliName + dbCol + ResourceKeys.aiym() + sorter.Direction);
                }
            }
            // Sort items are joined with begz; callers add the order prefix when they need one.
            return String.Join(ResourceKeys.begz(), orders);
        }




        /// <summary>
        /// 返回Hash列表
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public virtual ZmHash ExecHsHash(string sql)
        {
            // Runs on a fresh connection and keeps only the first row of the first result set; a
            // result with no rows gives an empty hash.
            DataTable table = ExecDataTable(sql);
            return this.DataTableToHash(table);
        }



        /// <summary>
        /// 增加数据库表对应实体的值
        /// 返回增加后主键的值
        /// </summary>        
        /// <param name="tableName"></param>
        /// <param name="paramlist"></param>
        /// <returns></returns>
        public virtual object InsertByParamList(String tableName, TalreViaParamList paramlist)
        {
            // Without identity the result is the affected-row count from ExecNonQueryParams, boxed
            // as object, not a key.
            return InsertByParamListCore(tableName, paramlist, false);
        }

        /// <summary>
        /// 增加数据库表对应实体的值
        /// 返回增加后主键的值
        /// </summary>        
        /// <param name="tableName"></param>
        /// <param name="paramlist"></param>
        /// <returns></returns>
        public virtual long InsertLongIdentityByParamList(String tableName, TalreViaParamList paramlist)
        {
            // Runs with the identity suffix and converts the scalar key through ZmUtil.toLong.
            return ZmUtil.toLong(InsertByParamListCore(tableName, paramlist, true));
        }
        /// <summary>
        /// 增加数据库表对应实体的值
        /// 返回增加后主键的值
        /// </summary>        
        /// <param name="tableName"></param>
        /// <param name="paramlist"></param>
        /// <returns></returns>
        public virtual int InsertIntIdentityByParamList(String tableName, TalreViaParamList paramlist)
        {
            // Runs with the identity suffix and converts the scalar key through ZmUtil.toInt.
            return ZmUtil.toInt(InsertByParamListCore(tableName, paramlist, true));
        }

        /// <summary>
        /// 增加数据库表对应实体的值
        /// 返回增加后主键的值
        /// </summary>        
        /// <param name="tableName"></param>
        /// <param name="paramlist"></param>
        /// <returns></returns>
        public virtual object InsertIdentityByParamList(String tableName, TalreViaParamList paramlist)
        {
            // Returns the scalar from the identity suffix without conversion.
            return InsertByParamListCore(tableName, paramlist, true);
        }

        /// <summary>
        /// InsertByParamList
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="paramlist"></param>
        /// <param name="hasIdentity"></param>
        /// <returns></returns>
        public virtual object InsertByParamListCore(String tableName, TalreViaParamList paramlist, bool hasIdentity)
        {
            List<string> cols = new List<string>();
            List<string> params_ = new List<string>();
            // Every parameter becomes a column here, KeyType ignored: ParamName serves both as
            // column name and, after the tag, as placeholder name, so names must match the table's
            // columns.
            foreach (TalreViaParam tfsqlParam in paramlist)
            {
                cols.Add(tfsqlParam.ParamName);
                params_.Add(GetParameterTag().ToString() + tfsqlParam.ParamName);
            }
            // Statement is aswb, table name, aiwz and the column list, azcs, the placeholder list
            // and aixb; for params a and b the lists hold a, b and @a, @b in the same order.
            String sqlstr = ResourceKeys.aswb() + tableName + ResourceKeys.aiwz() + String.Join(ResourceKeys.aixa(), cols) + ResourceKeys.azcs() + String.Join(ResourceKeys.aixa(), params_) + ResourceKeys.aixb();
            if (hasIdentity)
            {
                // The dialect suffix from SqlGetInsertIncreaseId follows the insert in the same
                // command text, so one scalar call runs both.
                sqlstr += SqlGetInsertIncreaseId();
            }

            object key;
            if (hasIdentity)
            {
                // The scalar is the first value the combined text returns, which the Identity
                // wrappers treat as the new key.
                key = ExecScalarParams(sqlstr, paramlist);
            }
            else
            {
                // Without identity the returned object holds the affected-row count.
                key = ExecNonQueryParams(sqlstr, paramlist);
            }
            return key;
        }

        /// <summary>
        /// 增加数据库表对应实体的值
        /// 返回增加后主键的值
        /// </summary>        
        /// <param name="tableName"></param>
        /// <param name="paramlist"></param>
        /// <returns></returns>
        public virtual void Insert(String tableName, ZmStr2StrHash sqlkeyvalues, TalreViaParamList paramlist, ZmStr2StrHash sqlkeykeyvalues, TalreViaParamList keylist)
        {
            List<string> cols = new List<string>();
            List<string> params_ = new List<string>();
            // Holds the identity parameter if one is found; a later identity entry replaces an
            // earlier one, so at most one key is read back.
            TalreViaParam ifkeit = null;
            // Key columns come first, then value columns, in list order; identity entries are left
            // out of both the column and the placeholder lists.
            foreach (TalreViaParam tfsqlParam in keylist)
            {
                if (tfsqlParam.KeyType == KeyTypeIdentity)
                {
                    ifkeit = tfsqlParam;
                }
                else
                {
                    cols.Add(tfsqlParam.ParamName);
                    params_.Add(GetParameterTag().ToString() + tfsqlParam.ParamName);
                }
            }

            foreach (TalreViaParam tfsqlParam in paramlist)
            {
                if (tfsqlParam.KeyType == KeyTypeIdentity)
                {
                    ifkeit = tfsqlParam;
                }
                else
                {
                    cols.Add(tfsqlParam.ParamName);
                    params_.Add(GetParameterTag().ToString() + tfsqlParam.ParamName);
                }
            }
            // Statement text is assembled as in InsertByParamListCore, from the non-identity
            // columns only.
            String sqlstr = ResourceKeys.aswb() + tableName + ResourceKeys.aiwz() + String.Join(ResourceKeys.aixa(), cols) + ResourceKeys.azcs() + String.Join(ResourceKeys.aixa(), params_) + ResourceKeys.aixb();
            if (ifkeit != null)
            {
                sqlstr += SqlGetInsertIncreaseId();
            }

            //增加值过滤主键
            TalreViaParamList newParamlist = new TalreViaParamList();
            // The bound list mirrors the column list: the same entries in the same order with
            // identity entries dropped, so every placeholder has a parameter and the identity
            // column receives no value.
            foreach (TalreViaParam tfsqlParam in keylist)
            {
                if (tfsqlParam.KeyType != KeyTypeIdentity)
                {
                    newParamlist.Add(tfsqlParam);
                }
            }
            foreach (TalreViaParam tfsqlParam in paramlist)
            {
                if (tfsqlParam.KeyType != KeyTypeIdentity)
                {
                    newParamlist.Add(tfsqlParam);
                }
            }
            if (ifkeit != null)
            {
                // The key comes back from the suffix statement; sqlkeykeyvalues must be non-null
                // and the key non-null here, since the key's ToString is stored under the identity
                // parameter's name.
                object key = ExecScalarParams(sqlstr, newParamlist);
                sqlkeykeyvalues[ifkeit.ParamName] = key.ToString();
            }
            else
            {
                // Without an identity column nothing is written back to the maps.
                ExecNonQueryParams(sqlstr, newParamlist);
            }
        }

        /// <summary>
        /// 增加数据库表对应实体的值
        /// 返回增加后主键的值
        /// </summary>        
        /// <param name="tableName"></param>
        /// <param name="paramlist"></param>
        /// <returns></returns>
        public virtual object Insert(String tableName, TalreViaParamList paramlist)
        {
            // Stays null when no parameter is an identity, so a null return means no key was read,
            // not that the insert failed.
            object key = null;
            List<string> cols = new List<string>();
            List<string> params_ = new List<string>();
            TalreViaParam ifkeit = null;
            // Only this one list is scanned; identity entries are held out of the column list as
            // in the overload above.
            foreach (TalreViaParam tfsqlParam in paramlist)
            {
                if (tfsqlParam.KeyType == KeyTypeIdentity)
                {
                    ifkeit = tfsqlParam;
                }
                else
                {
                    cols.Add(tfsqlParam.ParamName);
                    params_.Add(GetParameterTag().ToString() + tfsqlParam.ParamName);
                }
            }
            String sqlstr = ResourceKeys.aswb() + tableName + ResourceKeys.aiwz() + String.Join(ResourceKeys.aixa(), cols) + ResourceKeys.azcs() + String.Join(ResourceKeys.aixa(), params_) + ResourceKeys.aixb();
            if (ifkeit != null)
            {
                sqlstr += SqlGetInsertIncreaseId();
            }

            //增加值过滤主键
            TalreViaParamList newParamlist = new TalreViaParamList();
            foreach (TalreViaParam tfsqlParam in paramlist)
            {
                if (tfsqlParam.KeyType != KeyTypeIdentity)
                {
                    newParamlist.Add(tfsqlParam);
                }
            }

            if (ifkeit != null)
            {
                // Binds the list without the identity entry and reads the key from the suffix
                // statement.
                key = ExecScalarParams(sqlstr, newParamlist);
            }
            else
            {
                ExecNonQueryParams(sqlstr, newParamlist);
            }

            // The key is returned as the provider gives it, without conversion.
            return key;
        }



        /// <summary>
        /// 增加数据库表对应实体的值
        /// 返回增加后主键的值
        /// 使用方式 Insert(USysUserEntity.USER_TABLENAME, ret, paramlist);
        /// </summary>        
        /// <param name="tableName"></param>
        /// <param name="paramlist"></param>
        /// <returns></returns>
        public virtual void Insert(String tableName, ZmStr2StrHash sqlkeyvalues, TalreViaParamList paramlist)
        {
            List<string> cols = new List<string>();
            List<string> params_ = new List<string>();
            TalreViaParam ifkeit = null;
            // Single-list form of the insert above: identity entries are skipped and remembered,
            // the rest become columns.
            foreach (TalreViaParam tfsqlParam in paramlist)
            {
                if (tfsqlParam.KeyType == KeyTypeIdentity)
                {
                    ifkeit = tfsqlParam;
                }
                else
                {
                    cols.Add(tfsqlParam.ParamName);
                    params_.Add(GetParameterTag().ToString() + tfsqlParam.ParamName);
                }
            }
            String sqlstr = ResourceKeys.aswb() + tableName + ResourceKeys.aiwz() + String.Join(ResourceKeys.aixa(), cols) + ResourceKeys.azcs() + String.Join(ResourceKeys.aixa(), params_) + ResourceKeys.aixb();
            if (ifkeit != null)
            {
                sqlstr += SqlGetInsertIncreaseId();
            }

            //增加值过滤主键
            TalreViaParamList newParamlist = new TalreViaParamList();
            foreach (TalreViaParam parm in paramlist)
            {
                if (parm.KeyType != KeyTypeIdentity)
                {
                    newParamlist.Add(parm);
                }
            }
            if (ifkeit != null)
            {
                object key = ExecScalarParams(sqlstr, newParamlist);
                // The key's text is stored in sqlkeyvalues under the identity parameter's name,
                // replacing any earlier entry, so the caller can read it after the call.
                sqlkeyvalues[ifkeit.ParamName] = key.ToString();
            }
            else
            {
                ExecNonQueryParams(sqlstr, newParamlist);
            }
        }

        /// <summary>
        /// 批量增加数据库表对应实体的值
        /// </summary>        
        /// <param name="tableName"></param>
        /// <param name="paramlist"></param>
        /// <returns></returns>
        private void Insert(ZmHashList zmlist, String tableName, TalreViaParamList keylist, TalreViaParamList paramlist)
        {

            // Null or empty row lists do nothing; MergeTable and MergeTableUpdate can pass empty
            // lists.
            if (null == zmlist || zmlist.Count < 1)
            {
                return;
            }


            List<string> cols = new List<string>();
            List<string> params_ = new List<string>();
            TalreViaParam ifkeit = null;
            // Key columns are filtered for identity as in the single-row inserts, but value
            // columns are not: every paramlist entry becomes a column.
            foreach (TalreViaParam tfsqlParam in keylist)
            {
                if (tfsqlParam.KeyType == KeyTypeIdentity)
                {
                    ifkeit = tfsqlParam;
                }
                else
                {
                    cols.Add(tfsqlParam.ParamName);
                    params_.Add(GetParameterTag().ToString() + tfsqlParam.ParamName);
                }
            }

            foreach (TalreViaParam tfsqlParam in paramlist)
            {
                cols.Add(tfsqlParam.ParamName);
                params_.Add(GetParameterTag().ToString() + tfsqlParam.ParamName);
            }
            // The statement text is built once and reused for every row; only parameter values
            // change between rows.
            String sqlstr = ResourceKeys.aswb() + tableName + ResourceKeys.aiwz() + String.Join(ResourceKeys.aixa(), cols) + ResourceKeys.azcs() + String.Join(ResourceKeys.aixa(), params_) + ResourceKeys.aixb();
            if (ifkeit != null)
            {
                sqlstr += SqlGetInsertIncreaseId();
            }
            // One statement per row, each through ExecNonQueryParams or ExecScalarParams on its
            // own connection, with no enclosing transaction.
            foreach (ZmHash zm in zmlist)
            {
                //增加值过滤主键
                TalreViaParamList newParamlist = new TalreViaParamList();
                TalreViaParam iset = null;
                foreach (TalreViaParam tfsqlParam in keylist)
                {
                    if (tfsqlParam.KeyType != KeyTypeIdentity)
                    {
                        // Row values are looked up by ParamName, so hash keys must use the column
                        // names. The same TalreViaParam objects are reused for every row with
                        // ParamValue overwritten, so after the call the caller's keylist and
                        // paramlist hold the last row's values.
                        tfsqlParam.ParamValue = zm[tfsqlParam.ParamName];
                        newParamlist.Add(tfsqlParam);
                    }
                    else
                    {
                        // iset is the identity entry of keylist; it is non-null whenever ifkeit
                        // is, since both come from identity entries of the same keylist.
                        iset = tfsqlParam;
                    }
                }
                foreach (TalreViaParam tfsqlParam in paramlist)
                {
                    tfsqlParam.ParamValue = zm[tfsqlParam.ParamName];
                    newParamlist.Add(tfsqlParam);
                }
                if (ifkeit != null)
                {
                    object key = ExecScalarParams(sqlstr, newParamlist);
                    // The new key goes into the identity parameter and into the row's hash under
                    // the parameter's name, so the caller sees generated keys in zmlist.
                    iset.ParamValue = key;
                    zm.Set(ifkeit.ParamName, key);
                }
                else
                {
                    ExecNonQueryParams(sqlstr, newParamlist);
                }
            }
        }


        /// <summary>
        /// 修改数据库表对应实体的值,根据查询条件构造器
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="updatedataset">DataSet</param>
        /// <param name="queryCondition"></param>
        /// <returns></returns>
        public virtual void UpdateByConditions(String tableName, TalreViaParamList paramlist, ZmQueryConditionList queryCondition)
        {

            List<string> cols = new List<string>();

            foreach (TalreViaParam tfsqlParam in paramlist)
            {
                // Each entry becomes a set item of ParamName, ahyg and its placeholder, so names
                // must be column names.
                cols.Add(tfsqlParam.ParamName + ResourceKeys.ahyg() + GetParameterTag().ToString() + tfsqlParam.ParamName);
            }
            //条件
            StringBuilder conditions = new StringBuilder();
            // the condition values go to the query as parameters, after the new values
            TalreViaParamList queryParamlist = new TalreViaParamList();
            // New values go in first, so condition placeholders are numbered from the count of set
            // values: three set values make the first condition zmvalue3.
            queryParamlist.AddRange(paramlist);
            if (queryCondition != null && queryCondition.Count > 0)
            {
                conditions.Append(ResourceKeys.aknd());
                BuilderQueryConditionList(queryCondition, conditions, queryParamlist);
            }
            // Text is apoj, table, apok, the joined set items, apuv and the conditions, which
            // already begin with aknd when present; with no conditions every row of the table is
            // updated.
            String sqlstr = ResourceKeys.apoj() + tableName + ResourceKeys.apok() + String.Join(ResourceKeys.aixa(), cols) + ResourceKeys.apuv() + conditions.ToString();
            ExecNonQueryParams(sqlstr, queryParamlist);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="paramlist"></param>
        /// <param name="whereStr"></param>
        /// <param name="whereParamlist"></param>
        public virtual void UpdateWhereParams(String tableName, TalreViaParamList paramlist, String whereStr, TalreViaParamList whereParamlist)
        {

            List<string> cols = new List<string>();

            foreach (TalreViaParam tfsqlParam in paramlist)
            {
                cols.Add(tfsqlParam.ParamName + ResourceKeys.ahyg() + GetParameterTag().ToString() + tfsqlParam.ParamName);
            }
            //条件
            StringBuilder conditions = new StringBuilder();

            if (!string.IsNullOrEmpty(whereStr))
            {
                // whereStr is raw SQL; its placeholders must be supplied in whereParamlist.
                conditions.Append(ResourceKeys.aknd() + whereStr);
            }
            String sqlstr = ResourceKeys.apoj() + tableName + ResourceKeys.apok() + String.Join(ResourceKeys.aixa(), cols) + ResourceKeys.apuv() + conditions.ToString();
            if (null != whereParamlist && whereParamlist.Count > 0)
            {
                // Where-parameters are appended to the caller's paramlist itself, so that list
                // grows by whereParamlist's count on each call.
                paramlist.AddRange(whereParamlist);
            }
            ExecNonQueryParams(sqlstr, paramlist);
        }

        /// <summary>
        /// 修改数据库表对应实体的值,根据查询条件构造器
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="updatedataset">DataSet</param>
        /// <param name="queryCondition"></param>
        /// <returns></returns>
        public virtual void Update(String tableName, TalreViaParamList paramlist, ZmQueryConditionList queryCondition)
        {

            // Builds the same statement and parameter order as UpdateByConditions.
            List<string> cols = new List<string>();

            foreach (TalreViaParam tfsqlParam in paramlist)
            {
                cols.Add(tfsqlParam.ParamName + ResourceKeys.ahyg() + GetParameterTag().ToString() + tfsqlParam.ParamName);
            }
            //条件
            StringBuilder conditions = new StringBuilder();
            // the condition values go to the query as parameters, after the new values
            TalreViaParamList queryParamlist = new TalreViaParamList();
            // Set values first, then condition values numbered after them.
            queryParamlist.AddRange(paramlist);
            if (queryCondition != null && queryCondition.Count > 0)
            {
                conditions.Append(ResourceKeys.aknd());
                BuilderQueryConditionList(queryCondition, conditions, queryParamlist);
            }
            String sqlstr = ResourceKeys.apoj() + tableName + ResourceKeys.apok() + String.Join(ResourceKeys.aixa(), cols) + ResourceKeys.apuv() + conditions.ToString();
            ExecNonQueryParams(sqlstr, queryParamlist);
        }

        /// <summary>
        /// 修改数据库表对应实体的值
        /// </summary>
        /// <param name="tableName">更新表格</param>
        /// <param name="paramlist">更新值</param>
        /// <param name="keylist">where条件</param>
        public virtual void Update(String tableName, TalreViaParamList paramlist, TalreViaParamList keylist)
        {

            List<string> cols = new List<string>();
            List<string> wheres = new List<string>();
            // Each key column gives a ParamName-equals-placeholder test; the tests are joined with
            // akgz after aknd.
            foreach (TalreViaParam tfsqlParam in keylist)
            {
                wheres.Add(tfsqlParam.ParamName + ResourceKeys.ahyg() + GetParameterTag().ToString() + tfsqlParam.ParamName);
            }
            foreach (TalreViaParam tfsqlParam in paramlist)
            {
                cols.Add(tfsqlParam.ParamName + ResourceKeys.ahyg() + GetParameterTag().ToString() + tfsqlParam.ParamName);
            }
            // Set items and key tests use the same name-to-placeholder form, so values are matched
            // by name rather than position.
            String sqlstr = ResourceKeys.apoj() + tableName + ResourceKeys.apok() + String.Join(ResourceKeys.aixa(), cols) + ResourceKeys.aknd() + String.Join(ResourceKeys.akgz(), wheres);
            TalreViaParamList wheParamlist = new TalreViaParamList();
            // Key parameters are bound first, then value parameters.
            foreach (TalreViaParam tfsqlParam in keylist)
            {
                wheParamlist.Add(tfsqlParam);
            }
            foreach (TalreViaParam tfsqlParam in paramlist)
            {
                wheParamlist.Add(tfsqlParam);
            }
            ExecNonQueryParams(sqlstr, wheParamlist);
        }

        /// <summary>
        /// 修改数据库表对应实体的值
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="paramlist"></param>
        /// <param name="keylist"></param>
        public virtual void Update(String tableName, ZmStr2StrHash sqlkeyvalues, TalreViaParamList paramlist, ZmStr2StrHash sqlkeykeyvalues, TalreViaParamList keylist)
        {

            // Builds the same key-matched update as the overload above, binding keylist and then
            // paramlist.
            List<string> cols = new List<string>();
            List<string> wheres = new List<string>();
            foreach (TalreViaParam tfsqlParam in keylist)
            {
                wheres.Add(tfsqlParam.ParamName + ResourceKeys.ahyg() + GetParameterTag().ToString() + tfsqlParam.ParamName);
            }
            foreach (TalreViaParam tfsqlParam in paramlist)
            {
                cols.Add(tfsqlParam.ParamName + ResourceKeys.ahyg() + GetParameterTag().ToString() + tfsqlParam.ParamName);
            }
            String sqlstr = ResourceKeys.apoj() + tableName + ResourceKeys.apok() + String.Join(ResourceKeys.aixa(), cols) + ResourceKeys.aknd() + String.Join(ResourceKeys.akgz(), wheres);
            TalreViaParamList wheParamlist = new TalreViaParamList();
            foreach (TalreViaParam tfsqlParam in keylist)
            {
                wheParamlist.Add(tfsqlParam);
            }
            foreach (TalreViaParam tfsqlParam in paramlist)
            {
                wheParamlist.Add(tfsqlParam);
            }
            ExecNonQueryParams(sqlstr, wheParamlist);
        }


        /// <summary>
        /// AddCmdParamList
        /// </summary>
        /// <param name="cmdParamlist"></param>
        /// <param name="TFCommand"></param>
        public virtual void TalreViaParamListToCommand(TalreViaParamList cmdParamlist, DbCommand cmd)
        {
            // Null or empty lists add nothing. Values are read from ParamValue at the moment of
            // this call, which is why the batch methods set ParamValue on each entry before each
            // execute.
            if (cmdParamlist != null && cmdParamlist.Count > 0)
            {
                foreach (TalreViaParam TFSqlParam in cmdParamlist)
                {
                    AddCmdParam(cmd, TFSqlParam, TFSqlParam.ParamValue);
                }
            }
        }




        /// <summary>
        /// 合并表格
        /// </summary>
        /// <param name="zmlist"></param>
        /// <param name="NEW"></param>
        /// <param name="tableName"></param>
        /// <param name="queryCondition"></param>
        /// <param name="keyList"></param>
        /// <param name="paramlist"></param>
        public virtual void MergeTable(ZmHashList zmlist, bool isNew, String tableName, ZmQueryConditionList queryCondition, TalreViaParamList keylist, TalreViaParamList paramlist)
        {
            // For existing data the stored rows matching queryCondition are loaded and compared
            // with zmlist; for new data every row of zmlist is inserted.
            if (!isNew)
            {
                TalreViaParamList whereParamlist = new TalreViaParamList();
                // SqlWh writes FieldName and Relation into the text as given, without ToDbName,
                // and binds each value; queryCondition must not be null on this path.
                String sql = ResourceKeys.apqi() + tableName + ResourceKeys.aknd() + SqlWh(queryCondition, whereParamlist);
                // Loaded on a fresh connection; these are the stored rows MergeTableUpdate
                // compares against.
                ZmHashList orghslist = ExecHashListParams(sql, whereParamlist);
                MergeTableUpdate(zmlist, orghslist, tableName, keylist, paramlist);
            }
            else
            {
                // New data goes straight to the batch insert, one statement per row.
                this.Insert(zmlist, tableName, keylist, paramlist);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="zmlist"></param>
        /// <param name="NEW"></param>
        /// <param name="tableName"></param>
        /// <param name="queryCondition"></param>
        /// <param name="keyList"></param>
        /// <param name="paramlist"></param>
        public virtual void MergeTableUpdate(ZmHashList zmlist, ZmHashList orghslist, String tableName, TalreViaParamList keylist, TalreViaParamList paramlist)
        {
            // updateList receives new rows with no match among the stored rows and is inserted at
            // the end, despite its name; sameList receives new rows that do match and is updated.
            ZmHashList updateList = new ZmHashList();
            ZmHashList sameList = new ZmHashList();
            ZmHashList deleteList = new ZmHashList();
            //查询到的记录存在相同的 是修改
            //查询到的记录存在差异的，是新增
            GetHashListSameAndAdd(orghslist, zmlist, sameList, updateList, keylist);
            ZmHashList addList = new ZmHashList();

            // The second pass swaps the roles: stored rows with no match in zmlist go to
            // deleteList. With stored keys {1,2} and new keys {2,3}, key 1 is deleted, key 2
            // updated and key 3 inserted, in that order, each row as its own statement.
            GetHashListSameAndAdd(zmlist, orghslist, addList, deleteList, keylist);

            //删除ORG比NEW多的数据
            this.DeleteTable(deleteList, tableName, keylist, paramlist);
            //修改相同的数据
            this.UpdateTable(sameList, tableName, keylist, paramlist);
            //增加NEW比ORG多的数据
            this.Insert(updateList, tableName, keylist, paramlist);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="list"></param>
        /// <param name="tableName"></param>
        /// <param name="keylist"></param>
        /// <param name="paramlist"></param>
        public void UpdateTable(ZmHashList list, String tableName, TalreViaParamList keylist, TalreViaParamList paramlist)
        {
            // Null or empty lists do nothing.
            if (null == list || list.Count < 1)
            {
                return;
            }
            List<string> cols = new List<string>();
            List<string> wheres = new List<string>();
            foreach (TalreViaParam tfsqlParam in keylist)
            {
                wheres.Add(tfsqlParam.ParamName + ResourceKeys.ahyg() + GetParameterTag().ToString() + tfsqlParam.ParamName);
            }
            foreach (TalreViaParam tfsqlParam in paramlist)
            {
                cols.Add(tfsqlParam.ParamName + ResourceKeys.ahyg() + GetParameterTag().ToString() + tfsqlParam.ParamName);
            }
            // The statement text is built once; each row only supplies new parameter values.
            String sqlstr = ResourceKeys.apoj() + tableName + ResourceKeys.apok() + String.Join(ResourceKeys.aixa(), cols) + ResourceKeys.aknd() + String.Join(ResourceKeys.akgz(), wheres);
            foreach (ZmHash hash in list)
            {
                TalreViaParamList wheParamlist = new TalreViaParamList();
                foreach (TalreViaParam tfsqlParam in keylist)
                {
                    // Values come from the row by ParamName and overwrite the shared parameter
                    // objects, so after the loop keylist and paramlist hold the last row's values.
                    tfsqlParam.ParamValue = hash[tfsqlParam.ParamName];
                    wheParamlist.Add(tfsqlParam);
                }
                foreach (TalreViaParam tfsqlParam in paramlist)
                {
                    tfsqlParam.ParamValue = hash[tfsqlParam.ParamName];
                    wheParamlist.Add(tfsqlParam);
                }
                // Each row runs as its own statement on its own connection.
                ExecNonQueryParams(sqlstr, wheParamlist);
            }
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="list"></param>
        /// <param name="tableName"></param>
        /// <param name="keylist"></param>
        /// <param name="paramlist"></param>
        public void DeleteTable(ZmHashList list, String tableName, TalreViaParamList keylist, TalreViaParamList paramlist)
        {
            if (null == list || list.Count < 1)
            {
                return;
            }
            List<string> wheres = new List<string>();
            String where_cond = string.Empty;
            foreach (TalreViaParam tfsqlParam in keylist)
            {
                // Rows are identified by key columns only, using the same name-to-placeholder
                // tests as UpdateTable.
                wheres.Add(tfsqlParam.ParamName + ResourceKeys.ahyg() + GetParameterTag().ToString() + tfsqlParam.ParamName);
            }

            where_cond = String.Join(ResourceKeys.akgz(), wheres);

            // The statement is beha, the table name, azcb and the akgz-joined key tests.
            String sqlstr = ResourceKeys.beha() + tableName + ResourceKeys.azcb() + where_cond;
            foreach (ZmHash hash in list)
            {
                TalreViaParamList wheParamlist = new TalreViaParamList();
                foreach (TalreViaParam tfsqlParam in keylist)
                {
                    // Each row's key values are loaded into the shared key parameters before its
                    // delete runs.
                    tfsqlParam.ParamValue = hash[tfsqlParam.ParamName];
                    wheParamlist.Add(tfsqlParam);
                }
                ExecNonQueryParams(sqlstr, wheParamlist);
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="orghslist"></param>
        /// <param name="curhslist"></param>
        public void GetHashListSameAndAdd(ZmHashList orghslist, ZmHashList Qflist, ZmHashList samelist, ZmHashList addlist, TalreViaParamList keylist)
        {

            // Splits Qflist: each row goes to samelist if some row of orghslist has equal values
            // in every keylist column, else to addlist. Every pair is compared, so the work grows
            // with the product of the two list sizes.
            foreach (ZmHash hash in Qflist)
            {
                bool ifsame = false;
                foreach (ZmHash orghash in orghslist)
                {
                    bool ifsame_ = true;
                    // All key columns must match; the first mismatch ends the test for that pair.
                    foreach (TalreViaParam tfsqlParam in keylist)
                    {
                        if (!equalsObject(hash[tfsqlParam.ParamName], orghash[tfsqlParam.ParamName], tfsqlParam.DataType))
                        {
                            ifsame_ = false;
                            break;
                        }
                    }
                    // With an empty keylist every pair counts as equal, so every row lands in
                    // samelist when orghslist has any row.
                    if (ifsame_)
                    {
                        ifsame = true;
                        break;
                    }
                }
                // An empty orghslist sends every row to addlist.
                if (ifsame)
                {
                    samelist.Add(hash);
                }
                else
                {
                    addlist.Add(hash);
                }
            }
        }



        /// <summary>
        /// 主键值是否是相等的
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <param name="dataType"></param>
        /// <returns></returns>
        private bool equalsObject(object obj1, object obj2, string dataType)
        {
            // A null on either side counts as unequal, so a row with a null key never matches and
            // is treated as added or removed.
            if (null == obj1 || null == obj2)
            {
                return false;
            }
            // Compares text forms ordinally: an int 5 and a long 5 match, and so do 5 and "5", but
            // a decimal 5.0 and an int 5 do not, as their texts differ.
            return string.Equals(obj1.ToString(), obj2.ToString());
        }


        /// <summary>
        /// 格式化WHERE语句
        /// </summary>
        /// <param name="paramlist">receives each condition value as a parameter</param>
        /// <returns></returns>
        private string SqlWh(ZmQueryConditionList queryCondition, TalreViaParamList paramlist)
        {
            List<string> whList = new List<string>();
            foreach (ZmQueryCondition qcond in queryCondition)
            {
                // Field name and Relation go into the text unchanged, the relation serving
                // directly as the operator text; only the value is bound through ValueToParameter.
                string wh = qcond.FieldName + ResourceKeys.aiym() + qcond.Relation + ResourceKeys.aiym() + ValueToParameter(paramlist, qcond.ValueString);
                whList.Add(wh);

            }
            // Conditions are joined with akgz; an empty list yields an empty string.
            return String.Join(ResourceKeys.akgz(), whList);
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public virtual ZmHashList ExecHsHashList(string sql)
        {
            // Fresh-connection read of the first result set, converted row by row into hashes
            // keyed by column name.
            DataTable table = ExecDataTable(sql);
            return this.DataTableToHashList(table);
        }



        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        /// <param name="commandText"></param>
        /// <returns>影响的记录数</returns>        
        public virtual int ExecNonQuery(string commandText)
        {
            // Passes a null list, so the text must carry literal values.
            return ExecNonQueryParams(commandText, null);
        }

        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        /// <param name="commandText"></param>
        /// <returns>影响的记录数</returns>        
        public virtual int ExecNonQueryConnection(string sql, TalreViaParamList cmdParamlist, ZmConnection connection)
        {
            // Runs on the connection given without opening or closing it; both ExecNonQueryParams
            // and CurExecNonQueryParams end here.
            DbCommand cmd = this.CreateCommand(connection);
            this.TalreViaParamListToCommand(cmdParamlist, cmd);
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = ProcessCommandText(sql);
            // Returns the affected-row count as the provider reports it.
            return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// 处理SQL中的特殊标签
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public virtual string ProcessCommandText(string sql)
        {
            // Every occurrence of the ajuf tag is replaced with the apnz text; null, empty and
            // tag-free text pass through unchanged. It is virtual, so a subclass can rewrite text
            // further.
            if (!StringUtil.IsNullOrEmpty(sql) && StringUtil.Contains(sql, ResourceKeys.ajuf()))
            {
                return StringUtil.Replace(sql, ResourceKeys.ajuf(), ResourceKeys.apnz());
            }
            return sql;
        }


        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="cmdParamlist"></param>
        /// <returns></returns>
        public virtual int ExecNonQueryParams(string sql, TalreViaParamList cmdParamlist)
        {
            // ExecNonQueryConnection runs inside ExecParams, which checks the text and owns the
            // connection.
            return this.ExecParams(sql, cmdParamlist, (connection) =>
            {
                return this.ExecNonQueryConnection(sql, cmdParamlist, connection);
            });
        }

        /// <summary>
        /// 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="commandText"></param>
        /// <param name="cmdParamlist"></param>
        /// <param name="connection"></param>
        /// <returns></returns>
        public T ExecParams<T>(string commandText, TalreViaParamList cmdParamlist, ExecConnectionDel<T> del)
        {
            // The keyword check runs on the raw text before any connection is opened, so a
            // rejected command never reaches the database.
            bool hasException = CheckExistShieldedKeyWord(commandText);
            if (hasException)
            {
                // Rejection surfaces as a plain Exception carrying the behb message text.
                throw new Exception(ResourceKeys.behb());
            }

            T ret;
            // A fresh connection for each call; nothing here begins a transaction.
            ZmConnection connection = this.GetConnectionOpened();
            try
            {
                ret = del(connection);

            }
            catch (Exception ex)
            {
                // Rethrows the same exception object to the caller; the finally block below still
                // closes the connection.
                throw ex;
            }
            finally
            {
                // Closes the connection whether the delegate returned or threw.
                connection.Close();
            }

            return ret;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="commandText"></param>
        /// <param name="cmdParamlist"></param>
        /// <returns></returns>
        public virtual int[] ExecNonQueryList(string[] commandText)
        {
            // Passes a null parameter array, which ExecNonQueryListConnection treats as no
            // parameters for any command.
            return ExecNonQueryListParams(commandText, null);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="commandText"></param>
        /// <param name="cmdParamlist"></param>
        /// <returns></returns>
        public int[] ExecNonQueryListParams(string[] commandText, TalreViaParamList[] cmdParamlist)
        {
            // Every command is checked before any runs, so one blocked command stops the whole
            // batch with nothing executed.
            foreach (String cmd in commandText)
            {
                bool hasException = CheckExistShieldedKeyWord(cmd);
                if (hasException)
                {
                    throw new Exception(ResourceKeys.behb());
                }
            }

            int[] ret = null;
            // All commands share one connection, opened once and closed at the end; no transaction
            // is begun here, so statements that ran before a failing one stay applied.
            ZmConnection connection = this.GetConnectionOpened();
            try
            {
                ret = ExecNonQueryListConnection(commandText, cmdParamlist, connection);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                connection.Close();
            }

            return ret;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="commandText"></param>
        /// <param name="cmdParamlist"></param>
        /// <param name="connection"></param>
        /// <returns></returns>
        public virtual int[] ExecNonQueryListConnection(string[] commandText, TalreViaParamList[] cmdParamlist, ZmConnection connection)
        {
            // Index shared by the command array, the parameter array and the result array.
            int current = 0;//当前执行数量
            int[] res = new int[commandText.Length];
            foreach (String cmd in commandText)
            {
                DbCommand cmd_ = this.CreateCommand(connection);
                // When cmdParamlist is given it is indexed in step with commandText and must be at
                // least as long; single entries may be null for commands without parameters.
                this.TalreViaParamListToCommand(cmdParamlist != null ? cmdParamlist[current] : null, cmd_);
                cmd_.CommandType = CommandType.Text;
                cmd_.CommandText = ProcessCommandText(cmd);
                // Each command's affected-row count is stored at its own index; for three commands
                // res holds three counts in order.
                res[current] = cmd_.ExecuteNonQuery();
                current++;
            }
            return res;
        }
        /// <summary>
        /// 获取ADO.NET要区分的参数标志
        /// </summary>
        /// <returns></returns>
        public virtual char GetParameterTag()
        {
            // Default '@' prefix for placeholders; ReadOutValueToSqlParam also finds output
            // parameters by it, so a subclass that changes it must bind parameters under the same
            // prefix.
            return '@';
        }

        //SQL关键字屏蔽
        public virtual string[] ShieldedKeyWord
        {
            get
            {
                // A new array of 17 blocked fragments on each read; the property is virtual so a
                // subclass can change the list. Entries must be lower case to match at all, since
                // CheckExistShieldedKeyWord lowers the command text first.
                return new String[]{ResourceKeys.apsn(),ResourceKeys.apso(),ResourceKeys.apsp(),ResourceKeys.apsq(),
											ResourceKeys.apsr(),ResourceKeys.apss(),ResourceKeys.apst(),ResourceKeys.apsu(),
												ResourceKeys.behc(),ResourceKeys.apsv(),ResourceKeys.apsw(),ResourceKeys.apsx(),
												ResourceKeys.apsy(),ResourceKeys.apsz(),ResourceKeys.apta(),ResourceKeys.aptb(),
													ResourceKeys.aptc()};
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        protected bool CheckExistShieldedKeyWord(string strSQL)
        {
            // strSQL must not be null. ToLower uses the current culture.
            string strChkSQL = strSQL.ToLower();
            foreach (String shield in ShieldedKeyWord)
            {
                // Plain substring test anywhere in the text, including inside names and literal
                // values, so an identifier or value that contains a listed fragment also rejects
                // the command.
                if (strChkSQL.IndexOf(shield) > -1)
                {//检测存在 屏蔽字符
                    return true;
                }

            }
            return false;
        }

        /// <summary>
        /// 获取最上面的
        /// </summary>
        /// <param name="top"></param>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHashList SelectTopHashList(int top, String Tables, String wheres, String orderbys, params string[] fields)
        {
            // Builds the top-N select text and reads it on a fresh connection; wheres and orderbys
            // are raw SQL with literal values.
            String sql = SqlSelectTop(top, Tables, wheres, orderbys, fields);
            return ExecHsHashList(sql);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHashList SelectHashList(String Tables, String wheres, String orderbys, params string[] fields)
        {
            // Same as SelectTopHashList without a row limit.
            String sql = SqlSelect(Tables, wheres, orderbys, fields);
            return ExecHsHashList(sql);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHashList SelectHashListWhere(String Tables, String wheres, params string[] fields)
        {
            // No ordering: SqlSelectWhere passes the ahpr text as orderbys.
            String sql = SqlSelectWhere(Tables, wheres, fields);
            return ExecHsHashList(sql);
        }


        /// <summary>
        /// 获取最上面的
        /// </summary>
        /// <param name="top"></param>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHash SelectTopHash(int top, String Tables, String wheres, String orderbys, params string[] fields)
        {
            // Only the first row of the result is kept, whatever top is.
            String sql = SqlSelectTop(top, Tables, wheres, orderbys, fields);
            return ExecHsHash(sql);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHash SelectHash(String Tables, String wheres, String orderbys, params string[] fields)
        {
            // Returns the first row of an unlimited select; any further rows are read and dropped.
            String sql = SqlSelect(Tables, wheres, orderbys, fields);
            return ExecHsHash(sql);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHash SelectHashWhere(String Tables, String wheres, params string[] fields)
        {
            // First row of a select with no ordering clause.
            String sql = SqlSelectWhere(Tables, wheres, fields);
            return ExecHsHash(sql);
        }






        /// <summary>
        /// 获取 STR1 WHERE STR2
        /// </summary>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual String SqlSelectWhere(String Tables, String wheres, params string[] fields)
        {
            // Passes the ahpr text as orderbys, so SqlSelect adds an order clause only if that
            // text is non-empty.
            return SqlSelect(Tables, wheres, ResourceKeys.ahpr(), fields);
        }


        /// <summary>
        /// 获取 STR1 WHERE STR2 ORDER BY STR3
        /// </summary>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual String SqlSelect(String Tables, String wheres, String orderbys, params string[] fields)
        {
            // Text order: aknf, the aixa-joined fields, aknc and Tables, then aknd plus wheres and
            // angi plus orderbys, each only when non-empty. With no fields, aknf runs straight
            // into aknc.
            String sql = ResourceKeys.aknf();
            sql += String.Join(ResourceKeys.aixa(), fields);
            sql += ResourceKeys.aknc() + Tables;
            if (!string.IsNullOrEmpty(wheres))
            {
                sql += ResourceKeys.aknd() + wheres;
            }
            if (!string.IsNullOrEmpty(orderbys))
            {
                sql += ResourceKeys.angi() + orderbys;
            }
            return sql;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="top"></param>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual String SqlSelectTop(int top, String Tables, String wheres, String orderbys, params string[] fields)
        {
            String sql = ResourceKeys.aknf();
            // The limit piece is inserted right after aknf only when top is positive; top 0 or
            // below gives the same text as SqlSelect. With top 5 the piece is angk, 5 and aiym.
            if (top > 0)
            {
                sql = sql + ResourceKeys.angk() + top.ToString() + ResourceKeys.aiym();
            }
            sql += String.Join(ResourceKeys.aixa(), fields);
            sql += ResourceKeys.aknc() + Tables;
            if (!string.IsNullOrEmpty(wheres))
            {
                sql += ResourceKeys.aknd() + wheres;
            }
            if (!string.IsNullOrEmpty(orderbys))
            {
                sql += ResourceKeys.angi() + orderbys;
            }
            return sql;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="field"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        public virtual String SqlCastVarchar(String field, int len)
        {
            return ResourceKeys.behd() + field + ResourceKeys.behe();
        }

        /// <summary>
        /// SqlCaseWhen
        /// </summary>
        /// <param name="caseItem">如果为null则拼接成条件</param>
        /// <param name="elseResult"></param>
        /// <param name="whenAndThens">when then 的顺序拼接</param>
        /// <returns></returns>
        public virtual String SqlCaseWhen(string caseItem, String elseResult, params string[] whenAndThens)
        {
            string sql = ResourceKeys.behf();
            // A non-empty caseItem makes the form that compares caseItem with each when value;
            // without it each when entry must be a full condition.
            if (!string.IsNullOrEmpty(caseItem))
            {
                sql = sql + caseItem + ResourceKeys.aiym();
            }

            // whenAndThens is read in pairs: ("a","1","b","2") gives two when/then pieces. An odd
            // count makes whenAndThens[i + 1] throw IndexOutOfRangeException.
            for (int i = 0; i < whenAndThens.Length; i += 2)
            {
                sql = sql + ResourceKeys.behg() + whenAndThens[i] + ResourceKeys.behh() + whenAndThens[i + 1] + ResourceKeys.aiym();
            }
            // The else result and the closing behj text are added even when there are no pairs.
            sql = sql + ResourceKeys.behi() + elseResult + ResourceKeys.behj();
            return sql;
        }

        /// <summary>
        /// SqlConcat
        /// </summary>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual String SqlConcat(params string[] fields)
        {
            // Fields are joined with aiwx and wrapped in aiym; the method is virtual so a dialect
            // can return another form.
            return ResourceKeys.aiym() + String.Join(ResourceKeys.aiwx(), fields) + ResourceKeys.aiym();
        }

        /// <summary>
        /// SqlIsNull
        /// </summary>
        /// <param name="field"></param>
        /// <param name="nullValue"></param>
        /// <returns></returns>
        public virtual String SqlIsNull(String field, String nullValue)
        {
            // Two-argument function text: behk, field, aixa, the fallback value, aphd.
            return ResourceKeys.behk() + field + ResourceKeys.aixa() + nullValue + ResourceKeys.aphd();
        }

        /// <summary>
        /// 增加数据库表对应实体的值
        /// 返回增加后主键的值
        /// </summary>        
        /// <param name="tableName"></param>
        /// <param name="paramlist"></param>
        /// <returns></returns>
        public object InsertObjectIdentity(string sql)
        {
            // sql must be a complete insert statement; the identity suffix is appended and the
            // whole text runs as one scalar call on a fresh connection.
            sql += SqlGetInsertIncreaseId();
            return ExecScalar(sql);
        }

        /// <summary>
        /// 增加数据库表对应实体的值
        /// 返回增加后主键的值
        /// </summary>        
        /// <param name="tableName"></param>
        /// <param name="paramlist"></param>
        /// <returns></returns>
        public int InsertIdentity(string sql)
        {
            // Convert.ToInt32 turns a null scalar into 0 and throws InvalidCastException on
            // DBNull.
            return Convert.ToInt32(InsertObjectIdentity(sql));
        }

        /// <summary>
        /// 增加数据库表对应实体的值
        /// 返回增加后主键的值
        /// </summary>        
        /// <param name="tableName"></param>
        /// <param name="paramlist"></param>
        /// <returns></returns>
        public long InsertLongIdentity(string sql)
        {
            // Same conversion rules, to Int64.
            return Convert.ToInt64(InsertObjectIdentity(sql));
        }

        /// <summary>
        /// 获取插入为了自增的语句
        /// </summary>
        /// <returns></returns>
        public virtual string SqlGetInsertIncreaseId()
        {
            // Default suffix text; the method is virtual so a dialect can supply its own way of
            // returning the generated key.
            return ResourceKeys.behl();
        }

        /// <summary>
        /// 修改数据库表对应实体的值
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="paramlist"></param>
        /// <param name="keylist"></param>
        public virtual void UpdateByParamsAndKey(String tableName, TalreViaParamList paramlist, TalreViaParamList keylist)
        {
            // Passes nulls for the two ZmStr2StrHash arguments; the five-argument Update builds
            // the key-matched statement from paramlist and keylist alone.
            this.Update(tableName, null, paramlist, null, keylist);
        }

        /// <summary>
        /// 修改数据库表对应实体的值
        /// 使用方式 Insert(USysUserEntity.USER_TABLENAME, ret, paramlist);
        /// </summary>        
        /// <param name="tableName"></param>
        /// <param name="paramlist"></param>
        /// <returns></returns>
        public virtual void InsertByParamToKeyValues(String tableName, ZmStr2StrHash sqlkeyvalues, TalreViaParamList paramlist)
        {
            // The caller's paramlist is passed as keylist and an empty list as paramlist, so its
            // entries become the columns; a generated identity key is written into sqlkeyvalues.
            this.Insert(tableName, null, new TalreViaParamList(), sqlkeyvalues, paramlist);
        }

        /// <summary>
        /// 获取PageNoSize语句
        /// </summary>
        /// <param name="pageno">从1开始</param>
        /// <param name="size"></param>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHashList SelectPageNoSizeHashList(int pageno, int size, String Tables, String wheres, String orderbys, params string[] fields)
        {
            // pageno is 1-based; the range is computed by SqlSelectPageNoSize and applied in the
            // SQL text, not by Fill.
            String sql = SqlSelectPageNoSize(pageno, size, Tables, wheres, orderbys, fields);
            return ExecHsHashList(sql);
        }

        /// <summary>
        /// 获取PageNoSize语句 从0开始
        /// </summary>
        /// <param name="start">从0开始 = pageno*size-size</param>
        /// <param name="count">size</param>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHashList SelectStartLimitHashList(int start, int count, String Tables, String wheres, String orderbys, params string[] fields)
        {
            // start is zero-based; the row range is written into the SQL text by
            // SqlSelectStartLimit.
            String sql = SqlSelectStartLimit(start, count, Tables, wheres, orderbys, fields);
            return ExecHsHashList(sql);
        }


        /// <summary>
        /// 获取记录数
        /// </summary>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public virtual int SelectCount(String Tables, String wheres)
        {
            String sql = SqlSelectCount(Tables, wheres);
            // Convert.ToInt32 of the count scalar; a null scalar becomes 0.
            return Convert.ToInt32(ExecScalar(sql));
        }



        /// <summary>
        /// 获取记录数
        /// </summary>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public virtual long SelectCountLong(String Tables, String wheres)
        {
            String sql = SqlSelectCount(Tables, wheres);
            // Convert.ToInt64 of the count scalar, for counts past the Int32 range.
            return Convert.ToInt64(ExecScalar(sql));
        }

        /// <summary>
        /// 获取记录数
        /// </summary>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public virtual String SqlSelectCount(String Tables, String wheres)
        {
            // The behm text is the only select field and no ordering is added.
            return SqlSelectWhere(Tables, wheres, ResourceKeys.behm());
        }

        /// <summary>
        /// 获取PageNoSize语句
        /// </summary>
        /// <param name="pageno"></param>
        /// <param name="size"></param>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual String SqlSelectPageNoSize(int pageno, int size, String Tables, String wheres, String orderbys, params string[] fields)
        {
            // Turns a 1-based page into a zero-based start: page 3 of size 10 gives start 20 and
            // count 10.
            return SqlSelectStartLimit((pageno - 1) * size, size, Tables, wheres, orderbys, fields);
        }

        /// <summary>
        /// 获取PageNoSize语句 从0开始
        /// </summary>
        /// <param name="start">从0开始 = pageno*size-size</param>
        /// <param name="count">size</param>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual String SqlSelectStartLimit(int start, int count, String Tables, String wheres, String orderbys, params string[] fields)
        {
            String sql_columns = ResourceKeys.aknf();
            // orderbys sits between behn and beho ahead of the field list, inside the inner
            // select, so it must be plain sort items without a begd prefix.
            String sql = sql_columns + ResourceKeys.behn() + orderbys + ResourceKeys.beho();
            sql += String.Join(ResourceKeys.aixa(), fields);
            sql += ResourceKeys.aknc() + Tables;
            if (!string.IsNullOrEmpty(wheres))
            {
                sql += ResourceKeys.aknd() + wheres;
            }
            // The inner select is wrapped between behp and behq, and the outer text adds the row
            // bounds.
            String ssql = ResourceKeys.behp() + sql + ResourceKeys.behq();
            // The bounds written are start and start + count: start 20 with count 10 writes 20 and
            // 30.
            ssql = ssql + ResourceKeys.behr() + start.ToString() + ResourceKeys.behs() + (start + count).ToString() + ResourceKeys.aiym();
            return ssql;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        public virtual String QuoteName(String Name)
        {
            // Wraps the name between ajzs and apxo; virtual so a dialect can use its own
            // delimiters.
            return ResourceKeys.ajzs() + Name + ResourceKeys.apxo();
        }

        /// <summary>
        /// 转换为实体字段的命名方式
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        public virtual String ToEntityName(string Name)
        {
            //如果是大写的话 把数据库里面的名字的转化成小写 然后在下划线格式化
            if (IsNameUpperCase())
            {
                // Upper-case names are lowered first, so UnderScoreToCamelCase sees lower-case
                // words.
                return StringUtil.UnderScoreToCamelCase(Name.ToLower());
            }

            return StringUtil.UnderScoreToCamelCase(Name);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        public virtual String ToDbName(string Name)
        {
            //如果是大写的话 
            if (IsNameUpperCase())
            {
                // The reverse of ToEntityName: converted to underscore form, then upper-cased when
                // the schema's names are upper case.
                return StringUtil.camelCaseToUnderScore(Name).ToUpper();
            }
            return StringUtil.camelCaseToUnderScore(Name);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="hash"></param>
        public virtual void HashToEntityName(ZmHash hash)
        {
            // Renames are collected first and applied after the scan, as the key collection cannot
            // change while it is being enumerated.
            Dictionary<string, string> changeKeys = new Dictionary<string, string>();
            foreach (String hashKey in hash.Keys)
            {
                String EntityKey = ToEntityName(hashKey);
                // Keys already in entity form are left alone.
                if (hashKey != EntityKey)
                {
                    changeKeys.Add(hashKey, EntityKey);
                }
            }
            if (changeKeys.Count > 0)
            {
                foreach (String hashKey in changeKeys.Keys)
                {
                    Object val = hash[hashKey];
                    hash.Remove(hashKey);
                    // Set is used for the new key, so if that key already exists its value is
                    // replaced by the renamed one.
                    hash.Set(changeKeys[hashKey], val);
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="hashlist"></param>
        public virtual void HashListToEntityName(ZmHashList hashlist)
        {
            // Renames each row's keys in place; rows are not copied.
            foreach (ZmHash hash in hashlist)
            {
                HashToEntityName(hash);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="hash"></param>
        public virtual void HashToDbName(ZmHash hash)
        {
            Dictionary<string, string> changeKeys = new Dictionary<string, string>();
            foreach (String hashKey in hash.Keys)
            {
                String DbKey = ToDbName(hashKey);
                if (hashKey != DbKey)
                {
                    changeKeys.Add(hashKey, DbKey);
                }
            }
            if (changeKeys.Count > 0)
            {
                foreach (String hashKey in changeKeys.Keys)
                {
                    Object val = hash[hashKey];
                    hash.Remove(hashKey);
                    // Uses Add for the new key where HashToEntityName uses Set.
                    hash.Add(changeKeys[hashKey], val);
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="hashlist"></param>
        public virtual void HashListToDbName(ZmHashList hashlist)
        {
            foreach (ZmHash hash in hashlist)
            {
                HashToDbName(hash);
            }
        }




        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public ZmHash ExecHash(string sql)
        {
            return this.ExecHsHash(sql);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public ZmHashList ExecHashList(string sql)
        {
            return this.ExecHsHashList(sql);
        }



        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public ZmHash ExecHashEntity(string sql)
        {
            ZmHash hash = ExecHsHash(sql);
            HashToEntityName(hash);
            return hash;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public ZmHashList ExecHashEntityList(string sql)
        {
            ZmHashList hashlist = ExecHsHashList(sql);
            HashListToEntityName(hashlist);
            return hashlist;
        }


        /// <summary>
        /// 高级开发人员使用
        /// </summary>
        /// <param name="mainTable"></param>
        /// <param name="subTables"></param>
        /// <param name="queryCondition"></param>
        /// <param name="Pager"></param>
        /// <param name="Sorter"></param>
        /// <returns></returns>
        public virtual ZmHashList SearchEntityList(ZmQueryTable mainTable, ZmQueryTableList subTables, ZmQueryConditionList queryCondition, ZmPager Pager, ZmSorterList Sorter)
        {
            ZmHashList resList = this.SearchList(mainTable, subTables, queryCondition, Pager, Sorter);
            HashListToEntityName(resList);
            return resList;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="top"></param>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHashList SelectTopHashEntityList(int top, String Tables, String wheres, String orderbys, params string[] fields)
        {
            ZmHashList hashlist = this.SelectTopHashList(top, Tables, wheres, orderbys, fields);
            HashListToEntityName(hashlist);
            return hashlist;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHashList SelectHashEntityList(String Tables, String wheres, String orderbys, params string[] fields)
        {
            String sql = SqlSelect(Tables, wheres, orderbys, fields);
            ZmHashList hashlist = ExecHsHashList(sql);
            HashListToEntityName(hashlist);
            return hashlist;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHashList SelectHashEntityListWhere(String Tables, String wheres, params string[] fields)
        {
            String sql = SqlSelectWhere(Tables, wheres, fields);
            ZmHashList hashlist = ExecHsHashList(sql);
            HashListToEntityName(hashlist);
            return hashlist;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="top"></param>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHash SelectTopHashEntity(int top, String Tables, String wheres, String orderbys, params string[] fields)
        {
            String sql = SqlSelectTop(top, Tables, wheres, orderbys, fields);
            ZmHash hash = ExecHsHash(sql);
            HashToEntityName(hash);
            return hash;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHash SelectHashEntity(String Tables, String wheres, String orderbys, params string[] fields)
        {
            String sql = SqlSelect(Tables, wheres, orderbys, fields);
            ZmHash hash = ExecHsHash(sql);
            HashToEntityName(hash);
            return hash;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHash SelectHashEntityWhere(String Tables, String wheres, params string[] fields)
        {
            String sql = SqlSelectWhere(Tables, wheres, fields);
            ZmHash hash = ExecHsHash(sql);
            HashToEntityName(hash);
            return hash;
        }



        /// <summary>
        /// 
        /// </summary>
        /// <param name="pageno"></param>
        /// <param name="size"></param>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHashList SelectPageNoSizeHashEntityList(int pageno, int size, String Tables, String wheres, String orderbys, params string[] fields)
        {
            ZmHashList hashlist = SelectPageNoSizeHashList(pageno, size, Tables, wheres, orderbys, fields);
            HashListToEntityName(hashlist);
            return hashlist;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="start"></param>
        /// <param name="count"></param>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHashList SelectStartLimitHashEntityList(int start, int count, String Tables, String wheres, String orderbys, params string[] fields)
        {
            ZmHashList hashlist = SelectStartLimitHashList(start, count, Tables, wheres, orderbys, fields);
            HashListToEntityName(hashlist);
            return hashlist;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public virtual ZmHash DataTableToHash(DataTable table)
        {
            // table must not be null; a table with no rows gives an empty hash.
            ZmHash rtnval = new ZmHash();
            if (table.Rows.Count > 0)
            {
                foreach (DataColumn dc in table.Columns)
                {
                    // Only the first row is read; DBNull becomes a plain null, so callers can test
                    // values against null.
                    if (table.Rows[0][dc] != DBNull.Value)
                    {

                        rtnval.Add(dc.ColumnName, table.Rows[0][dc]);


                    }
                    else
                    {
                        rtnval.Add(dc.ColumnName, null);

                    }
                }
            }
            return rtnval;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public virtual ZmHashList DataTableToHashList(DataTable table)
        {
            ZmHashList records = new ZmHashList();
            // A null table or one with no rows gives an empty list, unlike DataTableToHash, which
            // needs a table.
            if (table != null && table.Rows.Count > 0)
            {
                foreach (DataRow dr in table.Rows)
                {
                    ZmHash rtnval = new ZmHash();
                    // Each row becomes one hash keyed by column name, with DBNull turned into
                    // null.
                    foreach (DataColumn dc in table.Columns)
                    {
                        if (dr[dc] != DBNull.Value)
                        {

                            rtnval.Add(dc.ColumnName, dr[dc]);
                        }
                        else
                        {
                            rtnval.Add(dc.ColumnName, null);

                        }
                    }
                    records.Add(rtnval);
                }
            }
            return records;
        }



        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public virtual ZmHash ExecHashParams(string sql, TalreViaParamList paramlist)
        {
            // First row of the first result set, with bound parameters, read on a fresh
            // connection.
            DataTable table = ExecDataTableParams(sql, paramlist);
            return this.DataTableToHash(table);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public virtual ZmHashList ExecHashListParams(string sql, TalreViaParamList paramlist)
        {
            // All rows of the first result set as hashes, with bound parameters, on a fresh
            // connection.
            DataTable table = ExecDataTableParams(sql, paramlist);
            return this.DataTableToHashList(table);
        }

        /// <summary>
        /// 获取最上面的
        /// </summary>
        /// <param name="top"></param>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHashList SelectTopHashListParams(int top, String Tables, String wheres, String orderbys, TalreViaParamList paramlist, params string[] fields)
        {
            // Same text as SelectTopHashList, with placeholders in wheres bound from paramlist.
            String sql = SqlSelectTop(top, Tables, wheres, orderbys, fields);
            return ExecHashListParams(sql, paramlist);
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHashList SelectHashListParams(String Tables, String wheres, String orderbys, TalreViaParamList paramlist, params string[] fields)
        {
            String sql = SqlSelect(Tables, wheres, orderbys, fields);
            return ExecHashListParams(sql, paramlist);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHashList SelectHashListWhereParams(String Tables, String wheres, TalreViaParamList paramlist, params string[] fields)
        {
            String sql = SqlSelectWhere(Tables, wheres, fields);
            return ExecHashListParams(sql, paramlist);
        }


        /// <summary>
        /// 获取最上面的一条
        /// </summary>
        /// <param name="top"></param>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHash SelectTopHashParams(int top, String Tables, String wheres, String orderbys, TalreViaParamList paramlist, params string[] fields)
        {
            String sql = SqlSelectTop(top, Tables, wheres, orderbys, fields);
            return ExecHashParams(sql, paramlist);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHash SelectHashParams(String Tables, String wheres, String orderbys, TalreViaParamList paramlist, params string[] fields)
        {
            String sql = SqlSelect(Tables, wheres, orderbys, fields);
            return ExecHashParams(sql, paramlist);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHash SelectHashWhereParams(String Tables, String wheres, TalreViaParamList paramlist, params string[] fields)
        {
            String sql = SqlSelectWhere(Tables, wheres, fields);
            return ExecHashParams(sql, paramlist);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pageno"></param>
        /// <param name="size"></param>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHashList SelectPageNoSizeHashListParams(int pageno, int size, String Tables, String wheres, String orderbys, TalreViaParamList paramlist, params string[] fields)
        {
            // The range is written into the SQL text through SqlSelectPageNoSize;
            // SearchListParamsCore takes this path when parameters are present.
            String sql = SqlSelectPageNoSize(pageno, size, Tables, wheres, orderbys, fields);
            return ExecHashListParams(sql, paramlist);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="start"></param>
        /// <param name="count"></param>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHashList SelectStartLimitHashListParams(int start, int count, String Tables, String wheres, String orderbys, TalreViaParamList paramlist, params string[] fields)
        {
            String sql = SqlSelectStartLimit(start, count, Tables, wheres, orderbys, fields);
            return ExecHashListParams(sql, paramlist);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public virtual int SelectCountParams(String Tables, String wheres, TalreViaParamList paramlist)
        {
            String sql = SqlSelectCount(Tables, wheres);
            // Convert.ToInt32 of the count scalar, with placeholders in wheres bound from
            // paramlist.
            return Convert.ToInt32(ExecScalarParams(sql, paramlist));
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public virtual long SelectCountLongParams(String Tables, String wheres, TalreViaParamList paramlist)
        {
            String sql = SqlSelectCount(Tables, wheres);
            return Convert.ToInt64(ExecScalarParams(sql, paramlist));
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public ZmHash ExecHashEntityParams(string sql, TalreViaParamList paramlist)
        {
            ZmHash hash = ExecHashParams(sql, paramlist);
            // Renames the keys to entity form in place after reading.
            HashToEntityName(hash);
            return hash;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public ZmHashList ExecHashEntityListParams(string sql, TalreViaParamList paramlist)
        {
            ZmHashList hashlist = ExecHashListParams(sql, paramlist);
            HashListToEntityName(hashlist);
            return hashlist;
        }



        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public virtual ZmHashList SelectTopHashEntityListParams(int top, string Tables, string wheres, string orderbys, TalreViaParamList paramlist, params string[] fields)
        {
            ZmHashList hashlist = SelectTopHashListParams(top, Tables, wheres, orderbys, paramlist, fields);
            HashListToEntityName(hashlist);
            return hashlist;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public virtual ZmHashList SelectHashEntityListParams(string Tables, string wheres, string orderbys, TalreViaParamList paramlist, params string[] fields)
        {
            String sql = SqlSelect(Tables, wheres, orderbys, fields);
            ZmHashList hashlist = ExecHashListParams(sql, paramlist);
            HashListToEntityName(hashlist);
            return hashlist;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public virtual ZmHashList SelectHashEntityListWhereParams(string Tables, string wheres, TalreViaParamList paramlist, params string[] fields)
        {
            String sql = SqlSelectWhere(Tables, wheres, fields);
            ZmHashList hashlist = ExecHashListParams(sql, paramlist);
            HashListToEntityName(hashlist);
            return hashlist;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public virtual ZmHash SelectTopHashEntityParams(int top, string Tables, string wheres, string orderbys, TalreViaParamList paramlist, params string[] fields)
        {
            String sql = SqlSelectTop(top, Tables, wheres, orderbys, fields);
            ZmHash hash = ExecHashParams(sql, paramlist);
            HashToEntityName(hash);
            return hash;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public virtual ZmHash SelectHashEntityParams(string Tables, string wheres, string orderbys, TalreViaParamList paramlist, params string[] fields)
        {
            String sql = SqlSelect(Tables, wheres, orderbys, fields);
            ZmHash hash = ExecHashParams(sql, paramlist);
            HashToEntityName(hash);
            return hash;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public virtual ZmHash SelectHashEntityWhereParams(string Tables, string wheres, TalreViaParamList paramlist, params string[] fields)
        {
            String sql = SqlSelectWhere(Tables, wheres, fields);
            ZmHash hash = ExecHashParams(sql, paramlist);
            HashToEntityName(hash);
            return hash;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="start"></param>
        /// <param name="count"></param>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="paramlist"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHashList SelectPageNoSizeHashEntityListParams(int pageno, int size, String Tables, String wheres, String orderbys, TalreViaParamList paramlist, params string[] fields)
        {
            ZmHashList hashlist = SelectPageNoSizeHashListParams(pageno, size, Tables, wheres, orderbys, paramlist, fields);
            HashListToEntityName(hashlist);
            return hashlist;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="start"></param>
        /// <param name="count"></param>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="paramlist"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHashList SelectStartLimitHashEntityListParams(int start, int count, String Tables, String wheres, String orderbys, TalreViaParamList paramlist, params string[] fields)
        {
            ZmHashList hashlist = SelectStartLimitHashListParams(start, count, Tables, wheres, orderbys, paramlist, fields);
            HashListToEntityName(hashlist);
            return hashlist;
        }

        #region 数据库兼容支持

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public virtual String getProviderName()
        {
            // Provider name that the is...Provider tests compare against; the default returns the
            // ahpr text and a subclass returns its own.
            return ResourceKeys.ahpr();
        }

        /// <summary>
        /// 是否支持存储过程
        /// </summary>
        /// <returns></returns>
        public virtual bool isSupportProcedure()
        {
            // Default answer is true; a subclass can return false.
            return true;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public virtual bool isMySqlProvider()
        {
            // Compares the provider name with the amjq text through StringUtil.Equal.
            return StringUtil.Equal(getProviderName(), ResourceKeys.amjq());
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public virtual bool isSqliteProvider()
        {
            // The appt text here is also the target name dataFormatConvert tests for its first
            // chain.
            return StringUtil.Equal(getProviderName(), ResourceKeys.appt());
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public virtual bool isSqlServerProvider()
        {
            // The amjp text here is also the target name dataFormatConvert tests for its second
            // chain.
            return StringUtil.Equal(getProviderName(), ResourceKeys.amjp());
        }
        #endregion

        #region 存储过程调用


        /// <summary>
        /// 通过存储过程调用 返回多条记录
        /// </summary>
        /// <param name="context"></param>
        /// <param name="procedureName"></param>  
        public virtual ZmHashList ExecProcHashListParams(String procedureName, TalreViaParamList cmdParamlist)
        {
            // Runs the procedure through ExecProcParams and converts only the first result set to
            // hashes; further result sets are read and dropped.
            return this.ExecProcParams<ZmHashList>(procedureName, cmdParamlist, (cmd, cnt) =>
            {
                DbDataAdapter da = this.CreateDbDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.Fill(ds);
                DataTable dt = this.FirstDataTable(ds);
                return this.DataTableToHashList(dt);
            });
        }
        /// <summary>
        /// 通过存储过程调用 返回一条记录
        /// </summary>
        /// <param name="context"></param>
        /// <param name="procedureName"></param>  
        public virtual ZmHash ExecProcHashParams(String procedureName, TalreViaParamList cmdParamlist)
        {
            // The procedure must return at least one result set, as DataTableToHash needs a table;
            // only its first row is kept.
            return this.ExecProcParams<ZmHash>(procedureName, cmdParamlist, (cmd, cnt) =>
            {
                DbDataAdapter da = this.CreateDbDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.Fill(ds);
                DataTable dt = this.FirstDataTable(ds);
                return this.DataTableToHash(dt);
            });
        }

        /// <summary>
        /// 通过存储过程调用 返回多张表结果
        /// </summary>
        /// <param name="context"></param>
        /// <param name="procedureName"></param>  
        public virtual ZmHash ExecProcMutiRecordParams(String procedureName, TalreViaParamList cmdParamlist)
        {
            // Every result set is kept: the hash maps bbee plus a zero-based index to each table's
            // rows, so three result sets give keys ending in 0, 1 and 2.
            return this.ExecProcParams<ZmHash>(procedureName, cmdParamlist, (cmd, cnt) =>
            {
                DbDataAdapter da = this.CreateDbDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.Fill(ds);
                ZmHash hash = new ZmHash();
                int dtno = 0;
                foreach (DataTable dt in ds.Tables)
                {
                    hash.Add(ResourceKeys.bbee() + dtno.ToString(), this.DataTableToHashList(dt));
                    dtno++;
                }
                return hash;
            });
        }

        /// <summary>
        /// 通过存储过程调用 返回 标量
        /// </summary>
        /// <param name="context"></param>
        /// <param name="procedureName"></param>
        /// <param name="paramNames"></param>
        /// <param name="paramValues"></param> 
        public virtual object ExecProcScalarParams(String procedureName, TalreViaParamList cmdParamlist)
        {
            // First column of the first row, or null when the procedure returns no rows.
            return this.ExecProcParams<object>(procedureName, cmdParamlist, (cmd, cnt) =>
            {
                return cmd.ExecuteScalar();
            });
        }

        /// <summary>
        /// 通过存储过程调用 返回影响的记录数
        /// </summary>
        /// <param name="context"></param>
        /// <param name="procedureName"></param>
        /// <param name="paramNames"></param>
        /// <param name="paramValues"></param> 
        public virtual int ExecProcNonQueryParams(String procedureName, TalreViaParamList cmdParamlist)
        {
            // Affected-row count as the provider reports it for the procedure.
            return this.ExecProcParams<int>(procedureName, cmdParamlist, (cmd, cnt) =>
            {
                return cmd.ExecuteNonQuery();
            });
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="context"></param>
        /// <param name="procedureName"></param>
        /// <param name="cmdParamlist"></param>
        /// <param name="exec"></param>
        /// <returns></returns>
        private T0 ExecProcParams<T0>(String procedureName, TalreViaParamList cmdParamlist, ExecCommandDel<T0> exec)
        {
            //执行过程  
            bool hasException = CheckExistShieldedKeyWord(procedureName);
            // Only the procedure name is checked; parameter values are bound, not written into
            // text.
            if (hasException)
            {
                throw new Exception(ResourceKeys.behb());
            }
            T0 ret;
            ZmConnection connection = this.GetConnectionOpened();
            try
            {
                DbCommand cmd = this.CreateCommand(connection);
                TalreViaParamListToCommand(cmdParamlist, cmd);
                // StoredProcedure mode sends the name as the command text and the parameters by
                // name.
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = procedureName;
                ret = exec(cmd, connection);
                // Output values are copied back after exec returns, once its results have been
                // read, because the provider sets them only at that point.
                this.ReadOutValueToSqlParam(cmd, cmdParamlist);


            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The connection is closed on success and on failure.
                connection.Close();
            }

            return ret;
        }


        /// <summary>
        /// 将过程中的output参数赋值给Param
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="cmdParamlist"></param>
        public virtual void ReadOutValueToSqlParam(DbCommand cmd, TalreViaParamList cmdParamlist)
        {
            if (null != cmdParamlist && cmdParamlist.Count > 0)
            {
                foreach (TalreViaParam param in cmdParamlist)
                {
                    if (param.isInOutTypeOut())
                    {
                        // Looks the command parameter up by GetParameterTag plus ParamName, so
                        // AddCmdParam must have named it that way; for ParamName total with the
                        // default tag the lookup key is @total.
                        param.setParamValue(cmd.Parameters[GetParameterTag().ToString() + param.ParamName].Value);
                    }

                }
            }
        }

        #endregion


        /// <summary>
        /// 执行SQL字符串，返回第一列数据。
        /// </summary>
        /// <param name="commandText"></param>
        /// <returns></returns>
        public virtual ZmStringList ExecFirstColumn(string commandText)
        {
            DataTable dt = this.ExecDataTable(commandText);
            ZmStringList rescol = new ZmStringList();
            // A null table or one without columns gives an empty list.
            if (null != dt && dt.Columns.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    // Each first-column value is cast to string, so the column must hold text; a
                    // number or a DBNull makes the cast throw InvalidCastException.
                    rescol.Add((string)row[0]);
                }
            }

            return rescol;
        }

        /// <summary>
        /// 获取数据库所有表格
        /// </summary>
        /// <returns></returns>
        public virtual ZmStringList GetAllTables()
        {
            // Virtual default that runs no query and returns an empty list.
            ZmStringList tableli = new ZmStringList();

            return tableli;
        }

        /// <summary>
        /// 获取数据库所有视图
        /// </summary>
        /// <returns></returns>
        public virtual ZmStringList GetAllViews()
        {
            // Virtual default that runs no query and returns an empty list.
            ZmStringList tableli = new ZmStringList();

            return tableli;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public string ParseConnectStringToDataBaseName()
        {
            Dictionary<string, string> keyValues = new Dictionary<string, string>();
            // ConnectionString must be set; it is split on ';' and pieces without '=' are ignored.
            foreach (string part in ConnectionString.Split(';'))
            {
                if (part.Contains('='))
                {
                    // The value taken is kv[1], the text between the first and the second '='.
                    string[] kv = part.Split('=');
                    // Keys are trimmed and lower-cased: " Foo = X" gives key foo and value X.
                    string k = kv[0].Trim().ToLower();

                    // Dictionary.Add throws ArgumentException when the same key appears twice,
                    // whatever its case in the string.
                    keyValues.Add(k, kv[1].Trim());
                }
            }
            // The apob key is preferred over apoc when both are present; with neither the ahpr
            // text is returned.
            if (keyValues.ContainsKey(ResourceKeys.apob()))
            {
                return keyValues[ResourceKeys.apob()];
            }
            else if (keyValues.ContainsKey(ResourceKeys.apoc()))
            {
                return keyValues[ResourceKeys.apoc()];
            }
            return ResourceKeys.ahpr();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public void ExecDataReader(string sql, TalreViaParamList cmdParamlist, Action<IDataReader> readCallBack)
        {
            // Opens its own connection; the reader is only valid inside readCallBack, as the
            // connection closes when this method ends.
            ZmConnection connection = this.GetConnectionOpened();
            try
            {
                DbCommand cmd = this.CreateCommand(connection);
                this.TalreViaParamListToCommand(cmdParamlist, cmd);
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = ProcessCommandText(sql);

                IDataReader reader = cmd.ExecuteReader();
                // The callback must finish all its reading before it returns.
                readCallBack(reader);

                // If the callback throws, this Close is skipped and only the connection close in
                // finally runs.
                reader.Close();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                connection.Close();
            }

        }



        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public virtual DataTable ExecReaderSchemaTable(string sql, TalreViaParamList cmdParamlist)
        {
            DataTable st = null;
            ExecDataReader(sql, cmdParamlist, (reader) =>
            {
                // GetSchemaTable describes the result columns, one row per column, without reading
                // data rows.
                st = reader.GetSchemaTable();
            });

            return st;
        }



        /// <summary>
        /// 返回的列表 key列 desc值 默认返回的是列名
        /// </summary>
        /// <returns></returns>
        public virtual System.Collections.Generic.Dictionary<String, String> FetchColumnDescription(string tableName)
        {
            // Virtual default that returns an empty map.
            System.Collections.Generic.Dictionary<String, String> resDesp = new Dictionary<string, string>();
            return resDesp;
        }

        /// <summary>
        /// 获取表结构描述
        /// </summary>
        /// <param name="tableName"></param>
        public virtual String FetchTableDescription(string tableName)
        {
            // Virtual default with no description: returns null.
            return null;
        }

        /// <summary>
        /// 获取表格的元数据
        /// </summary>
        /// <param name="pyTableName"></param>
        /// <param name="isSqlName"></param>
        /// <returns></returns>
        public virtual DataTable FetchSchemaTable(String pyTableName, bool isSqlName, bool isFetchExtendData)
        {
            String tableN = pyTableName;
            if (isSqlName)
            {
                // When isSqlName is set, pyTableName is taken as SQL text and wrapped between aiwz
                // and apqj.
                tableN = ResourceKeys.aiwz() + pyTableName + ResourceKeys.apqj();
            }
            // A top-1 select with the ajsi field text is run only so its column schema can be
            // read.
            String sql = SqlSelectTop(1, tableN, ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ajsi());
            DataTable schemaTable = this.ExecReaderSchemaTable(sql, null);

            // Extra schema data is fetched only for plain table names, through the virtual hook
            // below, which does nothing by default.
            if (isFetchExtendData && !isSqlName)
            {
                FetchSchemaTableExtendData(schemaTable, pyTableName);
            }
            return schemaTable;
        }


        /// <summary>
        /// 填充表元数据的扩展字段
        /// </summary>
        /// <param name="schemaTable"></param>
        public virtual void FetchSchemaTableExtendData(DataTable schemaTable, String pyTableName)
        {

        }

        /// <summary>
        /// 获取表格的自增信息
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public virtual ZmHash FetchIdentityInfo(string tableName, string columnName)
        {
            // Default reports seed 1 and step 1 under the appy and appz keys, whatever table and
            // column are given.
            ZmHash identityInfo = new ZmHash();
            long seed = 1;
            long step = 1;
            identityInfo.Add(ResourceKeys.appy(), seed);
            identityInfo.Add(ResourceKeys.appz(), step);
            return identityInfo;
        }

        /// <summary>
        /// 获取表格的主键列表
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public virtual ZmStringList GetPrimaryKeyList(string tableName)
        {
            // Virtual default that returns an empty list.
            ZmStringList tkeyli = new ZmStringList();
            return tkeyli;
        }



        /// <summary>
        /// 打开连接
        /// </summary>
        /// <returns></returns>
        public virtual ZmReturnMsg ConnectionTest()
        {
            try
            {
                //test connection
                GetConnectionOpened().Close();
                // Reaching here means the connection opened and closed without error; the ok
                // message carries the beht text.
                return ZmReturnMsg.OkMsg(ResourceKeys.beht());
            }
            catch (Exception e)
            {

                // Failures come back as an error message holding the exception text instead of
                // being thrown.
                return ZmReturnMsg.ErrorMsg(e.Message);
            }

        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        public virtual String SqlSelectAs()
        {
            // Text placed between a table name and its alias by SearchList, SearchListSql and
            // their Cur forms; virtual for dialects.
            return ResourceKeys.aiym();
        }

        /// <summary>
        /// 是否是是对类特性的 column
        /// </summary>
        /// <returns></returns>
        public virtual bool IsSysColumn(string colName)
        {
            // Default treats no column as a system column.
            return false;
        }


        /// <summary>
        /// 命名是否是大写
        /// </summary>
        /// <returns></returns>
        public virtual bool IsNameUpperCase()
        {
            // Default false, so ToDbName and ToEntityName leave letter case as it is.
            return false;
        }


        #region 建表以及事务处理



        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public ZmConnection getCurConnection()
        {
            // Null until OpenAndBeginTransaction or CurOpen runs.
            return this.curConnection;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public ZmConnection OpenAndBeginTransaction()
        {
            // Any connection already held in curConnection is replaced without being closed, so
            // close it first with CurClose.
            ZmConnection ret = GetConnectionOpened();
            this.curConnection = ret;
            // BeginTransaction is called on the stored connection after it is opened; Commit or
            // RollBack ends it.
            ret.BeginTransaction();
            return ret;
        }

        /// <summary>
        /// 
        /// </summary>
        public void CurClose()
        {
            // Closes curConnection but keeps the reference, so CurOpen can reopen the same object;
            // curConnection must be set.
            this.getCurConnection().Close();
        }

        /// <summary>
        /// 
        /// </summary>
        public void CurOpen()
        {
            // With no stored connection a newly opened one is stored; otherwise the stored one is
            // opened again. No transaction is begun either way.
            var cnt = this.getCurConnection();
            if (cnt == null)
                this.curConnection = GetConnectionOpened();
            else
                cnt.Open();
        }

        /// <summary>
        /// 
        /// </summary>
        public void RollBack()
        {
            // Ends the transaction on curConnection; the connection stays open until CurClose.
            this.getCurConnection().RollBack();
        }

        /// <summary>
        /// 
        /// </summary>
        public void Commit()
        {
            // Ends the transaction on curConnection; the connection stays open until CurClose.
            this.getCurConnection().Commit();
        }


        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        /// <param name="commandText"></param>
        /// <returns>影响的记录数</returns>        
        public virtual int CurExecNonQuery(string commandText)
        {
            // Passes a null list, so the text must carry literal values.
            return CurExecNonQueryParams(commandText, null);
        }

        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        /// <param name="commandText"></param>
        /// <param name="cmdParamlist"></param>
        /// <returns>影响的记录数</returns>        
        public virtual int CurExecNonQueryParams(string sql, TalreViaParamList cmdParamlist)
        {
            // Runs on curConnection as it is, without opening or closing it; the caller must have
            // opened it.
            ZmConnection connection = this.getCurConnection();
            return ExecNonQueryConnection(sql, cmdParamlist, connection);
        }


        /// <summary>
        /// 表格描述特殊替换的方法
        /// </summary>
        /// <param name="originalSqlScript"></param>
        /// <returns></returns>
        public virtual string replaceSqlFunsForMutiDb(string sqlScript)
        {
            ZmHash replaceFunKeyValues = new ZmHash();
            ZmHash replaceRawKeyValues = new ZmHash();
            // The virtual hook fills both maps; by default it adds nothing and the script comes
            // back unchanged.
            replaceSqlFunsSetKeyValues(replaceFunKeyValues, replaceRawKeyValues);
            foreach (String funkey in replaceFunKeyValues.Keys)
            {
                String replaceVal = replaceFunKeyValues.GetStringValue(funkey);
                // Function keys are replaced only where the name is directly followed by the aiwz
                // text, so the same word elsewhere is left alone.
                sqlScript = StringUtil.Replace(sqlScript, funkey + ResourceKeys.aiwz(), replaceVal + ResourceKeys.aiwz());
            }
            // Raw keys run after the function keys and replace every occurrence, including text
            // the function pass has just written.
            foreach (String rawkey in replaceRawKeyValues.Keys)
            {
                String replaceVal = replaceRawKeyValues.GetStringValue(rawkey);
                sqlScript = StringUtil.Replace(sqlScript, rawkey, replaceVal);
            }
            return sqlScript;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="replaceFunKeyValues"></param>
        /// <param name="replaceRawKeyValues"></param>
        public virtual void replaceSqlFunsSetKeyValues(ZmHash replaceFunKeyValues, ZmHash replaceRawKeyValues)
        {

        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        public virtual String SqlTrim(string expression)
        {
            // Function text of behu, the expression and aphd; the expression is inserted as SQL,
            // not quoted.
            return ResourceKeys.behu() + expression + ResourceKeys.aphd();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        public virtual String SqlYear(string expression)
        {
            // SqlYear, SqlMonth and SqlDay share this one-argument form, each with its own opening
            // text; all are virtual for dialects.
            return ResourceKeys.behv() + expression + ResourceKeys.aphd();
        }



        /// <summary>
        /// 
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        public virtual String SqlMonth(string expression)
        {
            return ResourceKeys.behw() + expression + ResourceKeys.aphd();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        public virtual String SqlDay(string expression)
        {
            return ResourceKeys.behx() + expression + ResourceKeys.aphd();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        public virtual String SqlLength(string expression)
        {
            return ResourceKeys.behy() + expression + ResourceKeys.aphd();
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        public virtual String SqlCeil(string expression)
        {
            return ResourceKeys.behz() + expression + ResourceKeys.aphd();
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public virtual String SqlRand()
        {
            // No argument: the beia text is returned whole.
            return ResourceKeys.beia();
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        public virtual String SqlRound(string expression)
        {
            // The SqlRound overloads add numType and then funType as further aixa-separated
            // arguments inside the same beib call.
            return ResourceKeys.beib() + expression + ResourceKeys.aphd();
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="expression"></param>
        /// <param name="numType"></param>
        /// <returns></returns>
        public virtual String SqlRound(string expression, string numType)
        {
            return ResourceKeys.beib() + expression + ResourceKeys.aixa() + numType + ResourceKeys.aphd();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="expression"></param>
        /// <param name="numType"></param>
        /// <returns></returns>
        public virtual String SqlRound(string expression, string numType, string funType)
        {
            return ResourceKeys.beib() + expression + ResourceKeys.aixa() + numType + ResourceKeys.aixa() + funType + ResourceKeys.aphd();
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="ctype">int|decimal|datetime|string</param>
        /// <param name="date"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public virtual string SqlConvertDate(string ctype, string date, string format)
        {
            // Three arguments in the order given: ctype, date, format, separated by aixa.
            return ResourceKeys.beic() + ctype + ResourceKeys.aixa() + date + ResourceKeys.aixa() + format + ResourceKeys.aphd();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        public virtual String SqlCast(string expression, string ctype)
        {
            string convtype = ctype;
            //mssql 和 mysql 所支持的类型不一样 需要转化一下
            if (!string.IsNullOrEmpty(ctype))
            {
                // When ctype has an argument part, only the text before the first '(' goes through
                // convertCastSqlType: for decimal(10,2) only decimal is converted and the rest is
                // kept.
                if (ctype.Contains(ResourceKeys.aiwz()))
                {
                    string[] ctypeyrafts = ctype.Split('(');
                    ctypeyrafts[0] = convertCastSqlType(ctypeyrafts[0]);
                    // The pieces are joined back with the aiwz text.
                    convtype = string.Join(ResourceKeys.aiwz(), ctypeyrafts);
                }
                else
                {
                    // A type without an argument part is converted whole; a null or empty ctype is
                    // used as is.
                    convtype = convertCastSqlType(ctype);
                }
            }
            // Result is beid, expression, aknl, the converted type and aphd.
            return ResourceKeys.beid() + expression + ResourceKeys.aknl() + convtype + ResourceKeys.aphd();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="ctype"></param>
        /// <returns></returns>
        public virtual string convertCastSqlType(string ctype)
        {
            // Virtual default that keeps the type name; a subclass maps type names here.
            return ctype;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public virtual String SqlUuid()
        {
            return ResourceKeys.beie();
        }



        /// <summary>
        /// 
        /// </summary>
        /// <param name="expression"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        public virtual String SqlLeft(string expression, string len)
        {
            // Two-argument function text; len is inserted as SQL text, so it can be a number or an
            // expression.
            return ResourceKeys.beif() + expression + ResourceKeys.aixa() + len + ResourceKeys.aphd();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        public virtual String SqlRight(string expression, string len)
        {
            // Same two-argument form as SqlLeft with the beig opening text.
            return ResourceKeys.beig() + expression + ResourceKeys.aixa() + len + ResourceKeys.aphd();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public virtual String SqlNow()
        {
            return ResourceKeys.beih();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="formatStr"></param>
        /// <param name="dstType"></param>
        /// <returns></returns>
        public virtual string dataFormatConvert(String formatStr, string dstType)
        {
            // Three fixed chains of Replace calls rewrite format tokens for a target: appt selects
            // the first, amjp the second, anything else the third.
            if (dstType == ResourceKeys.appt())//转sqlite
            {
                // Replacements run left to right, each on the output of the previous one, so a
                // later pair can match text an earlier pair produced; the order matters when pairs
                // are changed.
                return formatStr.Replace(
               ResourceKeys.bebu(), ResourceKeys.bebv()).Replace(
                  ResourceKeys.bebw(), ResourceKeys.bebx()).Replace(
                       ResourceKeys.beby(), ResourceKeys.bebz()).Replace(
                        ResourceKeys.beca(), ResourceKeys.becb()).Replace(
                         ResourceKeys.becc(), ResourceKeys.becd()).Replace(
                          ResourceKeys.bece(), ResourceKeys.becf()).Replace(
                          ResourceKeys.ahqp(), ResourceKeys.becd()).Replace(
                           ResourceKeys.becg(), ResourceKeys.becf()).Replace(
                          ResourceKeys.bech(), ResourceKeys.bebv());
            }

            if (dstType == ResourceKeys.amjp())//转sqlserver
            {
                // Several pairs here are pairs of the first chain reversed, such as becb back to
                // beca and bebv back to bebu.
                return formatStr.Replace(
                 ResourceKeys.bech(), ResourceKeys.bebu()).Replace(
                  ResourceKeys.bebx(), ResourceKeys.bebw()).Replace(
                       ResourceKeys.bebz(), ResourceKeys.beby()).Replace(
                        ResourceKeys.becb(), ResourceKeys.beca()).Replace(
                         ResourceKeys.becc(), ResourceKeys.ahqp()).Replace(
                          ResourceKeys.bece(), ResourceKeys.becg()).Replace(
                         ResourceKeys.becd(), ResourceKeys.ahqp()).Replace(
                          ResourceKeys.becf(), ResourceKeys.becg()).Replace(
                          ResourceKeys.bebv(), ResourceKeys.bebu());
            }

            // Chain used for any other target name.
            return formatStr.Replace(
                    ResourceKeys.bebu(), ResourceKeys.bech()).Replace(
                      ResourceKeys.bebw(), ResourceKeys.bebx()).Replace(
                           ResourceKeys.beby(), ResourceKeys.bebz()).Replace(
                            ResourceKeys.beca(), ResourceKeys.becb()).Replace(
                             ResourceKeys.ahqp(), ResourceKeys.becc()).Replace(
                              ResourceKeys.becg(), ResourceKeys.bece()).Replace(
                               ResourceKeys.becd(), ResourceKeys.becc()).Replace(
                               ResourceKeys.becf(), ResourceKeys.bece()).Replace(
                              ResourceKeys.bebv(), ResourceKeys.bech());
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="field"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public virtual string SqlFormat(string timestring, string format)
        {
            // Two arguments: timestring first, then format.
            return ResourceKeys.beii() + timestring + ResourceKeys.aixa() + format + ResourceKeys.aphd();
        }




        /// <summary>
        /// 
        /// </summary>
        /// <param name="field"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public virtual string SqlDateFormat(string timestring, string format)
        {
            // Two arguments: timestring first, then format, as in SqlFormat.
            return ResourceKeys.beij() + timestring + ResourceKeys.aixa() + format + ResourceKeys.aphd();
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="field"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public virtual string SqlStrftime(string format, string timestring)
        {
            // Here format comes first and timestring second, the reverse of SqlFormat and
            // SqlDateFormat.
            return ResourceKeys.beik() + format + ResourceKeys.aixa() + timestring + ResourceKeys.aphd();
        }



        /// <summary>
        /// 
        /// </summary>
        /// <param name="timeformat"></param>
        /// <param name="datestart"></param>
        /// <param name="dateend"></param>
        /// <returns></returns>
        public virtual string SqlDatediff(string timeformat, string datestart, string dateend)
        {
            // Arguments in order: timeformat, start, end.
            return ResourceKeys.beil() + timeformat + ResourceKeys.aixa() + datestart + ResourceKeys.aixa() + dateend + ResourceKeys.aphd();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="timeformat"></param>
        /// <param name="datestart"></param>
        /// <param name="dateend"></param>
        /// <returns></returns>
        public virtual string SqlTimestampdiff(string timeformat, string datestart, string dateend)
        {
            // Same argument order as SqlDatediff with the beim opening text.
            return ResourceKeys.beim() + timeformat + ResourceKeys.aixa() + datestart + ResourceKeys.aixa() + dateend + ResourceKeys.aphd();
        }


        /// <summary>
        /// 返回第一行第一列
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public virtual object CurExecScalar(string commandText)
        {
            // Passes a null list, so the text must carry literal values.
            return this.CurExecScalarParams(commandText, null);
        }

        /// <summary>
        /// 返回第一行第一列
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public virtual object CurExecScalarParams(string commandText, TalreViaParamList cmdParamlist)
        {
            // The same private ExecScalarConnection body as ExecScalarParams, here handed
            // curConnection.
            return CurExecParams(commandText, cmdParamlist, (connection) =>
            {
                return ExecScalarConnection(commandText, cmdParamlist, connection);
            });
        }






        /// <summary>
        /// 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="commandText"></param>
        /// <param name="cmdParamlist"></param>
        /// <param name="connection"></param>
        /// <returns></returns>
        public T CurExecParams<T>(string commandText, TalreViaParamList cmdParamlist, ExecConnectionDel<T> del)
        {
            bool hasException = CheckExistShieldedKeyWord(commandText);
            if (hasException)
            {
                throw new Exception(ResourceKeys.behb());
            }

            // Uses curConnection as it stands: nothing is opened, closed or caught here, so the
            // caller keeps the connection and its transaction across calls.
            ZmConnection cnt = this.getCurConnection();
            return del(cnt);
        }


        /// <summary>
        /// 执行一条 SELECT 语句并返回一个 DataTable。        
        /// </summary>
        public virtual DataTable CurExecDataTable(string commandText)
        {
            DataSet ds = CurExecDataSet(commandText);
            return FirstDataTable(ds);
        }

        /// <summary>
        /// 执行一条 SELECT 语句并返回一个 DataTable。        
        /// </summary>
        public virtual DataTable CurExecDataTableParams(string commandText, TalreViaParamList cmdParamlist)
        {
            DataSet ds = CurExecDataSetParams(commandText, cmdParamlist);
            return FirstDataTable(ds);
        }

        /// <summary>
        /// 执行一条 SELECT 语句并返回一个 DataTable。        
        /// </summary>
        public virtual DataTable CurExecDataTablePaged(string commandText, int startRecord, int maxRecords)
        {
            return CurExecDataTablePagedParams(commandText, startRecord, maxRecords, null);
        }

        /// <summary>
        /// 执行一条 SELECT 语句并返回一个 DataTable。        
        /// </summary>
        public virtual DataTable CurExecDataTablePagedParams(string commandText, int startRecord, int maxRecords, TalreViaParamList cmdParamlist)
        {
            return this.CurExecParams(commandText, cmdParamlist, (connection) =>
            {
                return this.CurExecDataTablePagedConnection(commandText, startRecord, maxRecords, cmdParamlist, connection);
            });
        }


        /// <summary>
        /// 执行一条 SELECT 语句并返回一个 DataTable。        
        /// </summary>
        public virtual DataTable CurExecDataTablePagedConnection(string commandText, int startRecord, int maxRecords, TalreViaParamList cmdParamlist, ZmConnection connection)
        {
            DbCommand cmd = this.CreateCommand(connection);
            TalreViaParamListToCommand(cmdParamlist, cmd);
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = ProcessCommandText(commandText);
            DbDataAdapter da = this.CreateDbDataAdapter(cmd);
            DataTable table = new DataTable();
            // Same Fill row skipping as ExecDataTablePagedConnection, on curConnection.
            da.Fill(startRecord, maxRecords, table);
            return table;
        }

        /// <summary>
        /// 执行一条 SELECT 语句并返回一个 DataSet。        
        /// </summary>
        public virtual DataSet CurExecDataSet(string commandText)
        {
            return CurExecDataSetParams(commandText, null);
        }

        /// <summary>
        /// 执行一条 SELECT 语句并返回一个 DataSet。        
        /// </summary>
        public virtual DataSet CurExecDataSetParams(string commandText, TalreViaParamList cmdParamlist)
        {
            return CurExecParams(commandText, cmdParamlist, (connection) =>
            {
                // Shares ExecDataSetConnection with the fresh-connection path.
                return ExecDataSetConnection(commandText, cmdParamlist, connection);
            });
        }

        #endregion

        #region 获取数据

        /// <summary>
        /// 高级开发人员使用
        /// </summary>
        /// <param name="mainTable"></param>
        /// <param name="subTables"></param>
        /// <param name="queryCondition"></param>
        /// <param name="Pager"></param>
        /// <param name="Sorter"></param>
        /// <returns></returns>
        public virtual ZmHashList CurSearchListParams(ZmQueryTable mainTable, ZmQueryTableList subTables, ZmQueryConditionList queryCondition, ZmPager Pager, ZmSorterList Sorter, TalreViaParamList cmdParamlist, ZmHash statisticsData)
        {

            //连接条件                        
            String joins = string.Empty;
            //条件
            StringBuilder conditions = new StringBuilder();
            // the condition values join the caller's parameters in a list of this query's own
            TalreViaParamList queryParamlist = new TalreViaParamList();
            // Builds the same text and merged parameter list as SearchListParams; only the core
            // call differs.
            if (cmdParamlist != null)
            {
                queryParamlist.AddRange(cmdParamlist);
            }
            if (queryCondition != null && queryCondition.Count > 0)
            {
                BuilderQueryConditionList(queryCondition, conditions, queryParamlist);
            }
            //排序
            String orderbys = BuilderSorterList(Sorter, mainTable.TableAlias);
            //字段            
            ZmStringList mainFields = new ZmStringList();
            mainTable.PushQueyColumns(mainFields);
            foreach (ZmQueryTable table in subTables)
            {
                joins += ResourceKeys.awqv() + table.TableName + ResourceKeys.aknl() + table.TableAlias + ResourceKeys.begb() + table.ExtraValue;
                table.PushQueyColumns(mainFields);
            }
            String fields = String.Join(ResourceKeys.aixa(), mainFields.ToArray());
            //分组
            ZmStringList groupBysList = new ZmStringList();
            mainTable.PushGroupColumns(groupBysList);
            foreach (ZmQueryTable table in subTables)
            {
                table.PushGroupColumns(groupBysList);
            }
            String groupBys = String.Join(ResourceKeys.aixa(), groupBysList.ToArray());

            //表名
            String tables = ResourceKeys.aiym() + mainTable.TableName;
            if (!StringUtil.IsNullOrEmpty(mainTable.TableAlias))
            {
                tables += ResourceKeys.aknl() + mainTable.TableAlias + ResourceKeys.aiym();
            }
            tables += ResourceKeys.apuv() + joins + ResourceKeys.aiym();

            // CurSearchListParamsCore reads the page on curConnection.
            return CurSearchListParamsCore(Pager, tables, conditions.ToString(), orderbys, groupBys, queryParamlist, statisticsData, fields);
        }

        /// <summary>
        /// 列表查询核心方法
        /// </summary>
        /// <param name="pager"></param>
        /// <param name="tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <param name="cmdParamlist"></param>
        /// <returns></returns>
        public virtual ZmHashList CurSearchListParamsCore(ZmPager pager, String tables, String wheres, String orderbys, String groupBys, TalreViaParamList cmdParamlist, ZmHash statisticsData, params string[] fields)
        {
            //where 条件 SQL
            String whereStr = ResourceKeys.ahpr();
            // Text building matches SearchListParamsCore step for step.
            if (!StringUtil.IsNullOrEmpty(wheres))
            {
                whereStr = ResourceKeys.aknd() + wheres;
            }
            //Group 条件SQL
            String groupByStr = ResourceKeys.ahpr();
            if (!string.IsNullOrEmpty(groupBys))
            {
                groupByStr = ResourceKeys.begc() + groupBys;
            }
            //order by 条件SQL
            String orderByStr = ResourceKeys.ahpr();
            if (!string.IsNullOrEmpty(orderbys))
            {
                orderByStr = ResourceKeys.begd() + orderbys;
            }

            //统计查询
            String statisFields = ResourceKeys.ahpr();
            if (statisticsData != null && statisticsData.Count > 0)
            {
                foreach (String col in statisticsData.Keys)
                {

                    String func = statisticsData.GetStringValue(col);
                    String colDb = this.ToDbName(col);
                    statisFields += ResourceKeys.aixa() + func + ResourceKeys.aiwz() + colDb + ResourceKeys.awjw() + colDb;
                }
            }

            //select Count(fields)  记录数 SQL
            String countSql = String.Format(ResourceKeys.bege() + statisFields + ResourceKeys.begf(), tables, whereStr);
            if (!String.IsNullOrEmpty(groupBys))
            {//分组已后的记录数 统计                    
                countSql = String.Format(ResourceKeys.bege() + statisFields + ResourceKeys.begg() + statisFields + ResourceKeys.begh(), tables, whereStr, groupByStr);
            }

            //总记录数
            int totalRecord = 0;

            if (StringUtil.IsNullOrEmpty(statisFields))
            {
                // Count and statistics are read as in SearchListParamsCore.
                totalRecord = int.Parse(ExecScalarParams(countSql, cmdParamlist).ToString());
            }
            else
            {
                ZmHash statisticsResultData = ExecHashParams(countSql, cmdParamlist);
                totalRecord = statisticsResultData.GetIntValue(ResourceKeys.begi());
                foreach (String statisData in statisticsData.Keys)
                {
                    String statisDataDbname = this.ToDbName(statisData);
                    object val = statisticsResultData.GetVal(statisDataDbname);
                    if (val == null)
                    {
                        val = 0;
                    }
                    statisticsData.SetValue(statisData, val);
                }
            }

            pager.RecordCount = totalRecord;


            //分页SQL 
            String wheresPage = wheres;
            if (!string.IsNullOrEmpty(groupBys))
            {
                // "1=1" again keeps a condition in front of the group clause when wheres is empty.
                wheresPage = (StringUtil.IsNullOrEmpty(wheres) ? "1=1" : wheres) + ResourceKeys.apuv() + groupByStr;
            }

            ZmHashList resLi = new ZmHashList();
            //随机分页方式
            if (pager.PageSize > 0)
            {
                if (null != cmdParamlist && cmdParamlist.Count > 0)
                {
                    // With parameters the range comes from SqlSelectPageNoSize text through
                    // CurExecHashListParams.
                    resLi = CurSelectPageNoSizeHashListParams(pager.PageNumber, pager.PageSize, tables, wheresPage, orderbys, cmdParamlist, fields);
                }
                else
                {
                    int start = pager.PageNumber * pager.PageSize - pager.PageSize;
                    int count = pager.PageSize;
                    // Without parameters the early rows are skipped by Fill inside
                    // CurExecDataTablePaged.
                    DataTable resTable = this.CurExecDataTablePaged(string.Format(ResourceKeys.begj(), string.Join(ResourceKeys.aixa(), fields), tables, whereStr, groupByStr, orderByStr), start, count);
                    resLi.FillFromDataTable(resTable);
                }

            }
            else
            {
                // A PageSize of zero or less returns all matching rows.
                resLi = this.CurSelectHashListParams(tables, wheresPage, orderbys, cmdParamlist, fields);
            }

            return resLi;
        }

        /// <summary>
        /// 普通查询
        /// </summary>
        /// <param name="mainTable"></param>
        /// <param name="subTables"></param>
        /// <param name="queryCondition"></param>
        /// <param name="Pager"></param>
        /// <param name="Sorter"></param>
        /// <returns></returns>
        public virtual ZmHashList CurSearchList(ZmQueryTable mainTable, ZmQueryTableList subTables, ZmQueryConditionList queryCondition, ZmPager Pager, ZmSorterList Sorter)
        {

            //连接条件                        
            String joins = string.Empty;
            //条件
            StringBuilder conditions = new StringBuilder();
            // the condition values go to the query as parameters
            TalreViaParamList queryParamlist = new TalreViaParamList();
            // Same statement building as SearchList; both the count and the page run on
            // curConnection.
            if (queryCondition != null && queryCondition.Count > 0)
            {
                conditions.Append(ResourceKeys.aknd());
                BuilderQueryConditionList(queryCondition, conditions, queryParamlist);
            }
            //排序
            String orderbys = BuilderSorterList(Sorter, mainTable.TableAlias);
            if (!string.IsNullOrEmpty(orderbys))
            {
                orderbys = ResourceKeys.begd() + orderbys;
            }
            //字段            
            ZmStringList mainFields = new ZmStringList();
            mainTable.PushQueyColumns(mainFields);
            foreach (ZmQueryTable table in subTables)
            {
                joins += ResourceKeys.awqv() + table.TableName + ResourceKeys.aiym() + this.SqlSelectAs() + ResourceKeys.aiym() + table.TableAlias + ResourceKeys.begb() + table.ExtraValue;
                table.PushQueyColumns(mainFields);
            }
            String fields = String.Join(ResourceKeys.aixa(), mainFields.ToArray());
            if (string.IsNullOrEmpty(fields))
            {
                fields = ResourceKeys.ajsi();
            }
            //分组
            ZmStringList groupBysList = new ZmStringList();
            mainTable.PushGroupColumns(groupBysList);
            foreach (ZmQueryTable table in subTables)
            {
                table.PushGroupColumns(groupBysList);
            }
            String groupBys = String.Join(ResourceKeys.aixa(), groupBysList.ToArray());
            if (!string.IsNullOrEmpty(groupBys))
            {
                groupBys = ResourceKeys.begc() + groupBys;
            }

            //count记录数 SQL
            int totalRecord = int.Parse(CurExecScalarParams(string.Format(ResourceKeys.begk() + this.SqlSelectAs() + ResourceKeys.begl(), mainTable.TableName, mainTable.TableAlias, joins, conditions, ResourceKeys.ahpr()), queryParamlist).ToString());
            // Zero-based start from the 1-based page: page 2 of size 15 starts at 15.
            int start = Pager.PageNumber * Pager.PageSize - Pager.PageSize;
            int count = Pager.PageSize;
            Pager.RecordCount = totalRecord;
            // The page text uses the same seven format arguments as SearchList.
            DataTable resTable = this.CurExecDataTablePagedParams(string.Format(ResourceKeys.begm() + this.SqlSelectAs() + ResourceKeys.begn(), mainTable.TableName, mainTable.TableAlias, joins, conditions, orderbys, fields, groupBys), start, count, queryParamlist);
            ZmHashList resLi = new ZmHashList();

            resLi.FillFromDataTable(resTable);
            return resLi;
        }

        /// <summary>
        /// 列表查询核心方法
        /// </summary>
        /// <param name="pager"></param>
        /// <param name="tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHashList CurSearchListCore(ZmPager pager, String tables, String wheres, String orderbys, String groupBys, params string[] fields)
        {
            //where 条件 SQL
            String whereStr = ResourceKeys.ahpr();
            if (!StringUtil.IsNullOrEmpty(wheres))
            {
                whereStr = ResourceKeys.aknd() + wheres;
            }
            //Group 条件SQL
            String groupByStr = ResourceKeys.ahpr();
            if (!string.IsNullOrEmpty(groupBys))
            {
                groupByStr = ResourceKeys.begc() + groupBys;
            }
            //order by 条件SQL
            String orderByStr = ResourceKeys.ahpr();
            if (!string.IsNullOrEmpty(orderbys))
            {
                orderByStr = ResourceKeys.begd() + orderbys;
            }


            //count记录数 SQL
            String countSql = String.Format(ResourceKeys.bego(), tables, whereStr);
            if (!String.IsNullOrEmpty(groupBys))
            {//分组已后的记录数                    
                countSql = String.Format(ResourceKeys.begp(), tables, whereStr, groupByStr);
            }
            // Count through CurExecScalar, on curConnection, with nothing bound.
            int totalRecord = int.Parse(CurExecScalar(countSql).ToString());
            int start = pager.PageNumber * pager.PageSize - pager.PageSize;
            int count = pager.PageSize;
            pager.RecordCount = totalRecord;
            // As in SearchListCore, a PageSize of 0 makes Fill return every row.
            DataTable resTable = this.CurExecDataTablePaged(string.Format(ResourceKeys.begj(), string.Join(ResourceKeys.aixa(), fields), tables, whereStr, groupByStr, orderByStr), start, count);
            ZmHashList resLi = new ZmHashList();

            resLi.FillFromDataTable(resTable);
            return resLi;
        }


        /// <summary>
        /// SQL列表查询
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="tableAliName"></param>
        /// <param name="joins"></param>
        /// <param name="groupBys"></param>
        /// <param name="queryCondition"></param>
        /// <param name="Pager"></param>
        /// <param name="Sorter"></param>
        /// <returns></returns>
        public virtual ZmHashList CurSearchListSql(String tableName, string tableAliName, String joins, String groupBys, ZmQueryConditionList queryCondition, ZmPager Pager, ZmSorterList Sorter, params string[] fields)
        {
            //条件
            StringBuilder conditions = new StringBuilder();
            if (queryCondition != null && queryCondition.Count > 0)
            {
                // Values go inline, as in SearchListSql.
                BuilderQueryConditionList(queryCondition, conditions);
            }
            //排序
            string orderTableAliName = tableName;
            if (!StringUtil.IsNullOrEmpty(tableAliName))
            {
                orderTableAliName = tableAliName;
            }
            String orderbys = BuilderSorterList(Sorter, orderTableAliName);

            //表名
            String tables = ResourceKeys.aiym() + tableName;
            if (!StringUtil.IsNullOrEmpty(tableAliName))
            {
                tables += ResourceKeys.aiym() + this.SqlSelectAs() + ResourceKeys.aiym() + tableAliName + ResourceKeys.aiym();
            }
            tables += ResourceKeys.apuv() + joins + ResourceKeys.aiym();

            // Conditions go to CurSearchListCore without aknd, which that method adds.
            return CurSearchListCore(Pager, tables, conditions.ToString(), orderbys, groupBys, fields);
        }


        /// <summary>
        /// SQL列表查询
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="tableAliName"></param>
        /// <param name="joins"></param>
        /// <param name="groupBys"></param>
        /// <param name="queryCondition"></param>
        /// <param name="Pager"></param>
        /// <param name="Sorter"></param>
        /// <returns></returns>
        public virtual ZmHashList CurSearchEntityListSql(String tableName, string tableAliName, String joins, String groupBys, ZmQueryConditionList queryCondition, ZmPager Pager, ZmSorterList Sorter, params string[] fields)
        {
            // Renames each row's keys to entity form after the read.
            ZmHashList resList = CurSearchListSql(tableName, tableAliName, joins, groupBys, queryCondition, Pager, Sorter, fields);
            HashListToEntityName(resList);
            return resList;
        }

        /// <summary>
        /// 删除数据库表数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="queryCondition"></param>        
        public virtual int CurDelete(String tableName, ZmQueryConditionList queryCondition)
        {
            //条件
            StringBuilder conditions = new StringBuilder();
            // the condition values go to the query as parameters
            TalreViaParamList queryParamlist = new TalreViaParamList();
            // As in Delete, no conditions means every row; here the statement runs on
            // curConnection, inside any transaction begun there.
            if (queryCondition != null && queryCondition.Count > 0)
            {
                conditions.Append(ResourceKeys.aknd());
                BuilderQueryConditionList(queryCondition, conditions, queryParamlist);
            }
            return CurExecNonQueryParams(ResourceKeys.aswd() + tableName + conditions.ToString(), queryParamlist);
        }

        /// <summary>
        /// 删除数据库表数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="queryCondition"></param>
        public virtual int CurDeleteWhere(String tableName, String whereStr)
        {
            // whereStr is raw SQL with literal values; an empty one leaves the statement without a
            // condition.
            String conditions = ResourceKeys.aswd() + tableName;
            if (!string.IsNullOrEmpty(whereStr))
            {
                conditions = conditions + ResourceKeys.aknd() + whereStr;
            }
            return CurExecNonQuery(conditions);
        }

        /// <summary>
        /// 删除数据库表数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="queryCondition"></param>
        public virtual int CurDeleteWhereParams(String tableName, String whereStr, TalreViaParamList paramlist)
        {
            // Placeholders in whereStr are bound from paramlist on curConnection.
            String sql = ResourceKeys.aswd() + tableName;
            if (!string.IsNullOrEmpty(whereStr))
            {
                sql = sql + ResourceKeys.aknd() + whereStr;
            }
            return CurExecNonQueryParams(sql, paramlist);
        }





        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public virtual ZmHash CurExecHsHash(string sql)
        {
            // First row of the first result set, read on curConnection.
            DataTable table = CurExecDataTable(sql);
            return this.DataTableToHash(table);
        }



        /// <summary>
        /// 增加数据库表对应实体的值
        /// 返回增加后主键的值
        /// </summary>        
        /// <param name="tableName"></param>
        /// <param name="paramlist"></param>
        /// <returns></returns>
        public virtual object CurInsertByParamList(String tableName, TalreViaParamList paramlist)
        {
            // Returns the affected-row count, boxed, when no identity is requested.
            return CurInsertByParamListCore(tableName, paramlist, false);
        }

        /// <summary>
        /// 增加数据库表对应实体的值
        /// 返回增加后主键的值
        /// </summary>        
        /// <param name="tableName"></param>
        /// <param name="paramlist"></param>
        /// <returns></returns>
        public virtual long CurInsertLongIdentityByParamList(String tableName, TalreViaParamList paramlist)
        {
            // Identity insert on curConnection, key converted through ZmUtil.toLong.
            return ZmUtil.toLong(CurInsertByParamListCore(tableName, paramlist, true));
        }
        /// <summary>
        /// 增加数据库表对应实体的值
        /// 返回增加后主键的值
        /// </summary>        
        /// <param name="tableName"></param>
        /// <param name="paramlist"></param>
        /// <returns></returns>
        public virtual int CurInsertIntIdentityByParamList(String tableName, TalreViaParamList paramlist)
        {
            // Identity insert on curConnection, key converted through ZmUtil.toInt.
            return ZmUtil.toInt(CurInsertByParamListCore(tableName, paramlist, true));
        }

        /// <summary>
        /// 增加数据库表对应实体的值
        /// 返回增加后主键的值
        /// </summary>        
        /// <param name="tableName"></param>
        /// <param name="paramlist"></param>
        /// <returns></returns>
        public virtual object CurInsertIdentityByParamList(String tableName, TalreViaParamList paramlist)
        {
            return CurInsertByParamListCore(tableName, paramlist, true);
        }

        /// <summary>
        /// InsertByParamList
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="paramlist"></param>
        /// <param name="hasIdentity"></param>
        /// <returns></returns>
        public virtual object CurInsertByParamListCore(String tableName, TalreViaParamList paramlist, bool hasIdentity)
        {
            List<string> cols = new List<string>();
            List<string> params_ = new List<string>();
            // Every entry becomes a column, KeyType ignored, as in InsertByParamListCore.
            foreach (TalreViaParam tfsqlParam in paramlist)
            {
                cols.Add(tfsqlParam.ParamName);
                params_.Add(GetParameterTag().ToString() + tfsqlParam.ParamName);
            }
            String sqlstr = ResourceKeys.aswb() + tableName + ResourceKeys.aiwz() + String.Join(ResourceKeys.aixa(), cols) + ResourceKeys.azcs() + String.Join(ResourceKeys.aixa(), params_) + ResourceKeys.aixb();
            if (hasIdentity)
            {
                sqlstr += SqlGetInsertIncreaseId();
            }

            object key;
            if (hasIdentity)
            {
                // Insert and key read run as one text on curConnection.
                key = CurExecScalarParams(sqlstr, paramlist);
            }
            else
            {
                key = CurExecNonQueryParams(sqlstr, paramlist);
            }
            return key;
        }

        /// <summary>
        /// 增加数据库表对应实体的值
        /// 返回增加后主键的值
        /// </summary>        
        /// <param name="tableName"></param>
        /// <param name="paramlist"></param>
        /// <returns></returns>
        public virtual void CurInsert(String tableName, ZmStr2StrHash sqlkeyvalues, TalreViaParamList paramlist, ZmStr2StrHash sqlkeykeyvalues, TalreViaParamList keylist)
        {
            List<string> cols = new List<string>();
            List<string> params_ = new List<string>();
            TalreViaParam ifkeit = null;
            // Key entries first, then value entries; identity entries are held back from both
            // lists.
            foreach (TalreViaParam tfsqlParam in keylist)
            {
                if (tfsqlParam.KeyType == KeyTypeIdentity)
                {
                    ifkeit = tfsqlParam;
                }
                else
                {
                    cols.Add(tfsqlParam.ParamName);
                    params_.Add(GetParameterTag().ToString() + tfsqlParam.ParamName);
                }
            }

            foreach (TalreViaParam tfsqlParam in paramlist)
            {
                if (tfsqlParam.KeyType == KeyTypeIdentity)
                {
                    ifkeit = tfsqlParam;
                }
                else
                {
                    cols.Add(tfsqlParam.ParamName);
                    params_.Add(GetParameterTag().ToString() + tfsqlParam.ParamName);
                }
            }
            String sqlstr = ResourceKeys.aswb() + tableName + ResourceKeys.aiwz() + String.Join(ResourceKeys.aixa(), cols) + ResourceKeys.azcs() + String.Join(ResourceKeys.aixa(), params_) + ResourceKeys.aixb();
            if (ifkeit != null)
            {
                sqlstr += SqlGetInsertIncreaseId();
            }

            //增加值过滤主键
            TalreViaParamList newParamlist = new TalreViaParamList();
            foreach (TalreViaParam tfsqlParam in keylist)
            {
                if (tfsqlParam.KeyType != KeyTypeIdentity)
                {
                    newParamlist.Add(tfsqlParam);
                }
            }
            foreach (TalreViaParam tfsqlParam in paramlist)
            {
                if (tfsqlParam.KeyType != KeyTypeIdentity)
                {
                    newParamlist.Add(tfsqlParam);
                }
            }
            if (ifkeit != null)
            {
                // Key text is stored in sqlkeykeyvalues under the identity name; that map must be
                // non-null when an identity entry exists.
                object key = CurExecScalarParams(sqlstr, newParamlist);
                sqlkeykeyvalues[ifkeit.ParamName] = key.ToString();
            }
            else
            {
                CurExecNonQueryParams(sqlstr, newParamlist);
            }
        }

        /// <summary>
        /// 增加数据库表对应实体的值
        /// 返回增加后主键的值
        /// </summary>        
        /// <param name="tableName"></param>
        /// <param name="paramlist"></param>
        /// <returns></returns>
        public virtual object CurInsert(String tableName, TalreViaParamList paramlist)
        {
            // A null return means no identity entry was present.
            object key = null;
            List<string> cols = new List<string>();
            List<string> params_ = new List<string>();
            TalreViaParam ifkeit = null;
            foreach (TalreViaParam tfsqlParam in paramlist)
            {
                if (tfsqlParam.KeyType == KeyTypeIdentity)
                {
                    ifkeit = tfsqlParam;
                }
                else
                {
                    cols.Add(tfsqlParam.ParamName);
                    params_.Add(GetParameterTag().ToString() + tfsqlParam.ParamName);
                }
            }
            String sqlstr = ResourceKeys.aswb() + tableName + ResourceKeys.aiwz() + String.Join(ResourceKeys.aixa(), cols) + ResourceKeys.azcs() + String.Join(ResourceKeys.aixa(), params_) + ResourceKeys.aixb();
            if (ifkeit != null)
            {
                sqlstr += SqlGetInsertIncreaseId();
            }

            //增加值过滤主键
            TalreViaParamList newParamlist = new TalreViaParamList();
            foreach (TalreViaParam tfsqlParam in paramlist)
            {
                if (tfsqlParam.KeyType != KeyTypeIdentity)
                {
                    newParamlist.Add(tfsqlParam);
                }
            }

            if (ifkeit != null)
            {
                // Binds the list without the identity entry and reads the key on curConnection.
                key = CurExecScalarParams(sqlstr, newParamlist);
            }
            else
            {
                CurExecNonQueryParams(sqlstr, newParamlist);
            }

            return key;
        }



        /// <summary>
        /// 增加数据库表对应实体的值
        /// 返回增加后主键的值
        /// 使用方式 Insert(USysUserEntity.USER_TABLENAME, ret, paramlist);
        /// </summary>        
        /// <param name="tableName"></param>
        /// <param name="paramlist"></param>
        /// <returns></returns>
        public virtual void CurInsert(String tableName, ZmStr2StrHash sqlkeyvalues, TalreViaParamList paramlist)
        {
            List<string> cols = new List<string>();
            List<string> params_ = new List<string>();
            TalreViaParam ifkeit = null;
            foreach (TalreViaParam tfsqlParam in paramlist)
            {
                if (tfsqlParam.KeyType == KeyTypeIdentity)
                {
                    ifkeit = tfsqlParam;
                }
                else
                {
                    cols.Add(tfsqlParam.ParamName);
                    params_.Add(GetParameterTag().ToString() + tfsqlParam.ParamName);
                }
            }
            String sqlstr = ResourceKeys.aswb() + tableName + ResourceKeys.aiwz() + String.Join(ResourceKeys.aixa(), cols) + ResourceKeys.azcs() + String.Join(ResourceKeys.aixa(), params_) + ResourceKeys.aixb();
            if (ifkeit != null)
            {
                sqlstr += SqlGetInsertIncreaseId();
            }

            //增加值过滤主键
            TalreViaParamList newParamlist = new TalreViaParamList();
            foreach (TalreViaParam parm in paramlist)
            {
                if (parm.KeyType != KeyTypeIdentity)
                {
                    newParamlist.Add(parm);
                }
            }
            if (ifkeit != null)
            {
                object key = CurExecScalarParams(sqlstr, newParamlist);
                // The generated key is stored as text under the identity parameter's name.
                sqlkeyvalues[ifkeit.ParamName] = key.ToString();
            }
            else
            {
                CurExecNonQueryParams(sqlstr, newParamlist);
            }
        }

        /// <summary>
        /// 批量增加数据库表对应实体的值
        /// </summary>        
        /// <param name="tableName"></param>
        /// <param name="paramlist"></param>
        /// <returns></returns>
        private void CurInsert(ZmHashList zmlist, String tableName, TalreViaParamList keylist, TalreViaParamList paramlist)
        {

            // Batch form on curConnection: one statement text, run once per row.
            if (null == zmlist || zmlist.Count < 1)
            {
                return;
            }


            List<string> cols = new List<string>();
            List<string> params_ = new List<string>();
            TalreViaParam ifkeit = null;
            foreach (TalreViaParam tfsqlParam in keylist)
            {
                if (tfsqlParam.KeyType == KeyTypeIdentity)
                {
                    ifkeit = tfsqlParam;
                }
                else
                {
                    cols.Add(tfsqlParam.ParamName);
                    params_.Add(GetParameterTag().ToString() + tfsqlParam.ParamName);
                }
            }

            foreach (TalreViaParam tfsqlParam in paramlist)
            {
                cols.Add(tfsqlParam.ParamName);
                params_.Add(GetParameterTag().ToString() + tfsqlParam.ParamName);
            }
            String sqlstr = ResourceKeys.aswb() + tableName + ResourceKeys.aiwz() + String.Join(ResourceKeys.aixa(), cols) + ResourceKeys.azcs() + String.Join(ResourceKeys.aixa(), params_) + ResourceKeys.aixb();
            if (ifkeit != null)
            {
                sqlstr += SqlGetInsertIncreaseId();
            }
            foreach (ZmHash zm in zmlist)
            {
                //增加值过滤主键
                TalreViaParamList newParamlist = new TalreViaParamList();
                TalreViaParam iset = null;
                foreach (TalreViaParam tfsqlParam in keylist)
                {
                    if (tfsqlParam.KeyType != KeyTypeIdentity)
                    {
                        // The shared parameter objects take each row's values in turn, so they end
                        // holding the last row's.
                        tfsqlParam.ParamValue = zm[tfsqlParam.ParamName];
                        newParamlist.Add(tfsqlParam);
                    }
                    else
                    {
                        iset = tfsqlParam;
                    }
                }
                foreach (TalreViaParam tfsqlParam in paramlist)
                {
                    tfsqlParam.ParamValue = zm[tfsqlParam.ParamName];
                    newParamlist.Add(tfsqlParam);
                }
                if (ifkeit != null)
                {
                    object key = CurExecScalarParams(sqlstr, newParamlist);
                    // Generated keys go back into the identity parameter and into each row's hash.
                    iset.ParamValue = key;
                    zm.Set(ifkeit.ParamName, key);
                }
                else
                {
                    CurExecNonQueryParams(sqlstr, newParamlist);
                }
            }
        }


        /// <summary>
        /// 修改数据库表对应实体的值,根据查询条件构造器
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="updatedataset">DataSet</param>
        /// <param name="queryCondition"></param>
        /// <returns></returns>
        public virtual void CurUpdateByConditions(String tableName, TalreViaParamList paramlist, ZmQueryConditionList queryCondition)
        {

            List<string> cols = new List<string>();

            foreach (TalreViaParam tfsqlParam in paramlist)
            {
                cols.Add(tfsqlParam.ParamName + ResourceKeys.ahyg() + GetParameterTag().ToString() + tfsqlParam.ParamName);
            }
            //条件
            StringBuilder conditions = new StringBuilder();
            // the condition values go to the query as parameters, after the new values
            TalreViaParamList queryParamlist = new TalreViaParamList();
            // Set values first, condition values after, as in UpdateByConditions.
            queryParamlist.AddRange(paramlist);
            if (queryCondition != null && queryCondition.Count > 0)
            {
                conditions.Append(ResourceKeys.aknd());
                BuilderQueryConditionList(queryCondition, conditions, queryParamlist);
            }
            String sqlstr = ResourceKeys.apoj() + tableName + ResourceKeys.apok() + String.Join(ResourceKeys.aixa(), cols) + ResourceKeys.apuv() + conditions.ToString();
            // Runs on curConnection; with no conditions every row of the table is updated.
            CurExecNonQueryParams(sqlstr, queryParamlist);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="paramlist"></param>
        /// <param name="whereStr"></param>
        /// <param name="whereParamlist"></param>
        public virtual void CurUpdateWhereParams(String tableName, TalreViaParamList paramlist, String whereStr, TalreViaParamList whereParamlist)
        {

            List<string> cols = new List<string>();

            foreach (TalreViaParam tfsqlParam in paramlist)
            {
                cols.Add(tfsqlParam.ParamName + ResourceKeys.ahyg() + GetParameterTag().ToString() + tfsqlParam.ParamName);
            }
            //条件
            StringBuilder conditions = new StringBuilder();

            if (!string.IsNullOrEmpty(whereStr))
            {
                conditions.Append(ResourceKeys.aknd() + whereStr);
            }
            String sqlstr = ResourceKeys.apoj() + tableName + ResourceKeys.apok() + String.Join(ResourceKeys.aixa(), cols) + ResourceKeys.apuv() + conditions.ToString();
            if (null != whereParamlist && whereParamlist.Count > 0)
            {
                // whereParamlist is appended into the caller's paramlist itself.
                paramlist.AddRange(whereParamlist);
            }
            CurExecNonQueryParams(sqlstr, paramlist);
        }

        /// <summary>
        /// 修改数据库表对应实体的值,根据查询条件构造器
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="updatedataset">DataSet</param>
        /// <param name="queryCondition"></param>
        /// <returns></returns>
        public virtual void CurUpdate(String tableName, TalreViaParamList paramlist, ZmQueryConditionList queryCondition)
        {

            // Same statement as CurUpdateByConditions.
            List<string> cols = new List<string>();

            foreach (TalreViaParam tfsqlParam in paramlist)
            {
                cols.Add(tfsqlParam.ParamName + ResourceKeys.ahyg() + GetParameterTag().ToString() + tfsqlParam.ParamName);
            }
            //条件
            StringBuilder conditions = new StringBuilder();
            // the condition values go to the query as parameters, after the new values
            TalreViaParamList queryParamlist = new TalreViaParamList();
            queryParamlist.AddRange(paramlist);
            if (queryCondition != null && queryCondition.Count > 0)
            {
                conditions.Append(ResourceKeys.aknd());
                BuilderQueryConditionList(queryCondition, conditions, queryParamlist);
            }
            String sqlstr = ResourceKeys.apoj() + tableName + ResourceKeys.apok() + String.Join(ResourceKeys.aixa(), cols) + ResourceKeys.apuv() + conditions.ToString();
            CurExecNonQueryParams(sqlstr, queryParamlist);
        }

        /// <summary>
        /// 修改数据库表对应实体的值
        /// </summary>
        /// <param name="tableName">更新表格</param>
        /// <param name="paramlist">更新值</param>
        /// <param name="keylist">where条件</param>
        public virtual void CurUpdate(String tableName, TalreViaParamList paramlist, TalreViaParamList keylist)
        {

            List<string> cols = new List<string>();
            List<string> wheres = new List<string>();
            foreach (TalreViaParam tfsqlParam in keylist)
            {
                wheres.Add(tfsqlParam.ParamName + ResourceKeys.ahyg() + GetParameterTag().ToString() + tfsqlParam.ParamName);
            }
            foreach (TalreViaParam tfsqlParam in paramlist)
            {
                cols.Add(tfsqlParam.ParamName + ResourceKeys.ahyg() + GetParameterTag().ToString() + tfsqlParam.ParamName);
            }
            // Set items, then aknd and key tests joined by akgz; values are matched to
            // placeholders by name.
            String sqlstr = ResourceKeys.apoj() + tableName + ResourceKeys.apok() + String.Join(ResourceKeys.aixa(), cols) + ResourceKeys.aknd() + String.Join(ResourceKeys.akgz(), wheres);
            TalreViaParamList wheParamlist = new TalreViaParamList();
            foreach (TalreViaParam tfsqlParam in keylist)
            {
                wheParamlist.Add(tfsqlParam);
            }
            foreach (TalreViaParam tfsqlParam in paramlist)
            {
                wheParamlist.Add(tfsqlParam);
            }
            CurExecNonQueryParams(sqlstr, wheParamlist);
        }

        /// <summary>
        /// 修改数据库表对应实体的值
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="paramlist"></param>
        /// <param name="keylist"></param>
        public virtual void CurUpdate(String tableName, ZmStr2StrHash sqlkeyvalues, TalreViaParamList paramlist, ZmStr2StrHash sqlkeykeyvalues, TalreViaParamList keylist)
        {

            // Same key-matched update as the overload above, bound keylist first.
            List<string> cols = new List<string>();
            List<string> wheres = new List<string>();
            foreach (TalreViaParam tfsqlParam in keylist)
            {
                wheres.Add(tfsqlParam.ParamName + ResourceKeys.ahyg() + GetParameterTag().ToString() + tfsqlParam.ParamName);
            }
            foreach (TalreViaParam tfsqlParam in paramlist)
            {
                cols.Add(tfsqlParam.ParamName + ResourceKeys.ahyg() + GetParameterTag().ToString() + tfsqlParam.ParamName);
            }
            String sqlstr = ResourceKeys.apoj() + tableName + ResourceKeys.apok() + String.Join(ResourceKeys.aixa(), cols) + ResourceKeys.aknd() + String.Join(ResourceKeys.akgz(), wheres);
            TalreViaParamList wheParamlist = new TalreViaParamList();
            foreach (TalreViaParam tfsqlParam in keylist)
            {
                wheParamlist.Add(tfsqlParam);
            }
            foreach (TalreViaParam tfsqlParam in paramlist)
            {
                wheParamlist.Add(tfsqlParam);
            }
            CurExecNonQueryParams(sqlstr, wheParamlist);
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="list"></param>
        /// <param name="tableName"></param>
        /// <param name="keylist"></param>
        /// <param name="paramlist"></param>
        public void CurUpdateTable(ZmHashList list, String tableName, TalreViaParamList keylist, TalreViaParamList paramlist)
        {
            if (null == list || list.Count < 1)
            {
                return;
            }
            List<string> cols = new List<string>();
            List<string> wheres = new List<string>();
            foreach (TalreViaParam tfsqlParam in keylist)
            {
                wheres.Add(tfsqlParam.ParamName + ResourceKeys.ahyg() + GetParameterTag().ToString() + tfsqlParam.ParamName);
            }
            foreach (TalreViaParam tfsqlParam in paramlist)
            {
                cols.Add(tfsqlParam.ParamName + ResourceKeys.ahyg() + GetParameterTag().ToString() + tfsqlParam.ParamName);
            }
            String sqlstr = ResourceKeys.apoj() + tableName + ResourceKeys.apok() + String.Join(ResourceKeys.aixa(), cols) + ResourceKeys.aknd() + String.Join(ResourceKeys.akgz(), wheres);
            foreach (ZmHash hash in list)
            {
                TalreViaParamList wheParamlist = new TalreViaParamList();
                foreach (TalreViaParam tfsqlParam in keylist)
                {
                    // Each row's values overwrite the shared parameters before its update runs on
                    // curConnection.
                    tfsqlParam.ParamValue = hash[tfsqlParam.ParamName];
                    wheParamlist.Add(tfsqlParam);
                }
                foreach (TalreViaParam tfsqlParam in paramlist)
                {
                    tfsqlParam.ParamValue = hash[tfsqlParam.ParamName];
                    wheParamlist.Add(tfsqlParam);
                }
                CurExecNonQueryParams(sqlstr, wheParamlist);
            }
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="list"></param>
        /// <param name="tableName"></param>
        /// <param name="keylist"></param>
        /// <param name="paramlist"></param>
        public void CurDeleteTable(ZmHashList list, String tableName, TalreViaParamList keylist, TalreViaParamList paramlist)
        {
            if (null == list || list.Count < 1)
            {
                return;
            }
            List<string> wheres = new List<string>();
            String where_cond = string.Empty;
            foreach (TalreViaParam tfsqlParam in keylist)
            {
                wheres.Add(tfsqlParam.ParamName + ResourceKeys.ahyg() + GetParameterTag().ToString() + tfsqlParam.ParamName);
            }

            where_cond = String.Join(ResourceKeys.akgz(), wheres);

            // Same delete text as DeleteTable: beha, table, azcb and the key tests.
            String sqlstr = ResourceKeys.beha() + tableName + ResourceKeys.azcb() + where_cond;
            foreach (ZmHash hash in list)
            {
                TalreViaParamList wheParamlist = new TalreViaParamList();
                foreach (TalreViaParam tfsqlParam in keylist)
                {
                    tfsqlParam.ParamValue = hash[tfsqlParam.ParamName];
                    wheParamlist.Add(tfsqlParam);
                }
                CurExecNonQueryParams(sqlstr, wheParamlist);
            }
        }



        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public virtual ZmHashList CurExecHsHashList(string sql)
        {
            // All rows of the first result set, read on curConnection.
            DataTable table = CurExecDataTable(sql);
            return this.DataTableToHashList(table);
        }


        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        /// <param name="commandText"></param>
        /// <returns>影响的记录数</returns>        
        public virtual int CurExecNonQueryConnection(string sql, TalreViaParamList cmdParamlist, ZmConnection connection)
        {
            // Same body as ExecNonQueryConnection: given connection, bound parameters, tag
            // replacement, affected-row count.
            DbCommand cmd = this.CreateCommand(connection);
            this.TalreViaParamListToCommand(cmdParamlist, cmd);
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = ProcessCommandText(sql);
            return cmd.ExecuteNonQuery();
        }




        /// <summary>
        /// 
        /// </summary>
        /// <param name="top"></param>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHashList CurSelectTopHashList(int top, String Tables, String wheres, String orderbys, params string[] fields)
        {
            // Top-N select read on curConnection.
            String sql = SqlSelectTop(top, Tables, wheres, orderbys, fields);
            return CurExecHsHashList(sql);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHashList CurSelectHashList(String Tables, String wheres, String orderbys, params string[] fields)
        {
            String sql = SqlSelect(Tables, wheres, orderbys, fields);
            return CurExecHsHashList(sql);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHashList CurSelectHashListWhere(String Tables, String wheres, params string[] fields)
        {
            String sql = SqlSelectWhere(Tables, wheres, fields);
            return CurExecHsHashList(sql);
        }


        /// <summary>
        /// 获取最上面的
        /// </summary>
        /// <param name="top"></param>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHash CurSelectTopHash(int top, String Tables, String wheres, String orderbys, params string[] fields)
        {
            String sql = SqlSelectTop(top, Tables, wheres, orderbys, fields);
            return CurExecHsHash(sql);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHash CurSelectHash(String Tables, String wheres, String orderbys, params string[] fields)
        {
            String sql = SqlSelect(Tables, wheres, orderbys, fields);
            return CurExecHsHash(sql);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHash CurSelectHashWhere(String Tables, String wheres, params string[] fields)
        {
            String sql = SqlSelectWhere(Tables, wheres, fields);
            return CurExecHsHash(sql);
        }






        /// <summary>
        /// 增加数据库表对应实体的值
        /// 返回增加后主键的值
        /// </summary>        
        /// <param name="tableName"></param>
        /// <param name="paramlist"></param>
        /// <returns></returns>
        public object CurInsertObjectIdentity(string sql)
        {
            // Appends the identity suffix and reads the key on curConnection.
            sql += SqlGetInsertIncreaseId();
            return CurExecScalar(sql);
        }

        /// <summary>
        /// 增加数据库表对应实体的值
        /// 返回增加后主键的值
        /// </summary>        
        /// <param name="tableName"></param>
        /// <param name="paramlist"></param>
        /// <returns></returns>
        public int CurInsertIdentity(string sql)
        {
            // A null scalar becomes 0 through Convert.ToInt32.
            return Convert.ToInt32(CurInsertObjectIdentity(sql));
        }

        /// <summary>
        /// 增加数据库表对应实体的值
        /// 返回增加后主键的值
        /// </summary>        
        /// <param name="tableName"></param>
        /// <param name="paramlist"></param>
        /// <returns></returns>
        public long CurInsertLongIdentity(string sql)
        {
            return Convert.ToInt64(CurInsertObjectIdentity(sql));
        }


        /// <summary>
        /// 修改数据库表对应实体的值
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="paramlist"></param>
        /// <param name="keylist"></param>
        public virtual void CurUpdateByParamsAndKey(String tableName, TalreViaParamList paramlist, TalreViaParamList keylist)
        {
            // Nulls for the two maps; keyed update on curConnection.
            this.CurUpdate(tableName, null, paramlist, null, keylist);
        }


        /// <summary>
        /// 修改数据库表对应实体的值
        /// 使用方式 Insert(USysUserEntity.USER_TABLENAME, ret, paramlist);
        /// </summary>        
        /// <param name="tableName"></param>
        /// <param name="paramlist"></param>
        /// <returns></returns>
        public virtual void CurInsertByParamToKeyValues(String tableName, ZmStr2StrHash sqlkeyvalues, TalreViaParamList paramlist)
        {
            // The caller's paramlist serves as keylist; the key lands in sqlkeyvalues.
            this.CurInsert(tableName, null, new TalreViaParamList(), sqlkeyvalues, paramlist);
        }

        /// <summary>
        /// 获取PageNoSize语句
        /// </summary>
        /// <param name="pageno">从1开始</param>
        /// <param name="size"></param>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHashList CurSelectPageNoSizeHashList(int pageno, int size, String Tables, String wheres, String orderbys, params string[] fields)
        {
            // pageno is 1-based; the range is written into the text and read on curConnection.
            String sql = SqlSelectPageNoSize(pageno, size, Tables, wheres, orderbys, fields);
            return CurExecHsHashList(sql);
        }

        /// <summary>
        /// 获取PageNoSize语句 从0开始
        /// </summary>
        /// <param name="start">从0开始 = pageno*size-size</param>
        /// <param name="count">size</param>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHashList CurSelectStartLimitHashList(int start, int count, String Tables, String wheres, String orderbys, params string[] fields)
        {
            String sql = SqlSelectStartLimit(start, count, Tables, wheres, orderbys, fields);
            return CurExecHsHashList(sql);
        }


        /// <summary>
        /// 获取记录数
        /// </summary>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public virtual int CurSelectCount(String Tables, String wheres)
        {
            String sql = SqlSelectCount(Tables, wheres);
            // Convert.ToInt32 of the count scalar read on curConnection.
            return Convert.ToInt32(CurExecScalar(sql));
        }



        /// <summary>
        /// 获取记录数
        /// </summary>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public virtual long CurSelectCountLong(String Tables, String wheres)
        {
            String sql = SqlSelectCount(Tables, wheres);
            return Convert.ToInt64(CurExecScalar(sql));
        }



        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public ZmHash CurExecHash(string sql)
        {
            return this.CurExecHsHash(sql);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public ZmHashList CurExecHashList(string sql)
        {
            return this.CurExecHsHashList(sql);
        }



        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public ZmHash CurExecHashEntity(string sql)
        {
            ZmHash hash = CurExecHsHash(sql);
            HashToEntityName(hash);
            return hash;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public ZmHashList CurExecHashEntityList(string sql)
        {
            ZmHashList hashlist = CurExecHsHashList(sql);
            HashListToEntityName(hashlist);
            return hashlist;
        }


        /// <summary>
        /// 高级开发人员使用
        /// </summary>
        /// <param name="mainTable"></param>
        /// <param name="subTables"></param>
        /// <param name="queryCondition"></param>
        /// <param name="Pager"></param>
        /// <param name="Sorter"></param>
        /// <returns></returns>
        public virtual ZmHashList CurSearchEntityList(ZmQueryTable mainTable, ZmQueryTableList subTables, ZmQueryConditionList queryCondition, ZmPager Pager, ZmSorterList Sorter)
        {
            // Renames each row's keys to entity form after the read.
            ZmHashList resList = this.CurSearchList(mainTable, subTables, queryCondition, Pager, Sorter);
            HashListToEntityName(resList);
            return resList;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="top"></param>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHashList CurSelectTopHashEntityList(int top, String Tables, String wheres, String orderbys, params string[] fields)
        {
            ZmHashList hashlist = this.CurSelectTopHashList(top, Tables, wheres, orderbys, fields);
            HashListToEntityName(hashlist);
            return hashlist;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHashList CurSelectHashEntityList(String Tables, String wheres, String orderbys, params string[] fields)
        {
            String sql = SqlSelect(Tables, wheres, orderbys, fields);
            ZmHashList hashlist = CurExecHsHashList(sql);
            HashListToEntityName(hashlist);
            return hashlist;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHashList CurSelectHashEntityListWhere(String Tables, String wheres, params string[] fields)
        {
            String sql = SqlSelectWhere(Tables, wheres, fields);
            ZmHashList hashlist = CurExecHsHashList(sql);
            HashListToEntityName(hashlist);
            return hashlist;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="top"></param>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHash CurSelectTopHashEntity(int top, String Tables, String wheres, String orderbys, params string[] fields)
        {
            String sql = SqlSelectTop(top, Tables, wheres, orderbys, fields);
            ZmHash hash = CurExecHsHash(sql);
            HashToEntityName(hash);
            return hash;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHash CurSelectHashEntity(String Tables, String wheres, String orderbys, params string[] fields)
        {
            String sql = SqlSelect(Tables, wheres, orderbys, fields);
            ZmHash hash = CurExecHsHash(sql);
            HashToEntityName(hash);
            return hash;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHash CurSelectHashEntityWhere(String Tables, String wheres, params string[] fields)
        {
            String sql = SqlSelectWhere(Tables, wheres, fields);
            ZmHash hash = CurExecHsHash(sql);
            HashToEntityName(hash);
            return hash;
        }



        /// <summary>
        /// 
        /// </summary>
        /// <param name="pageno"></param>
        /// <param name="size"></param>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHashList CurSelectPageNoSizeHashEntityList(int pageno, int size, String Tables, String wheres, String orderbys, params string[] fields)
        {
            ZmHashList hashlist = CurSelectPageNoSizeHashList(pageno, size, Tables, wheres, orderbys, fields);
            HashListToEntityName(hashlist);
            return hashlist;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="start"></param>
        /// <param name="count"></param>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHashList CurSelectStartLimitHashEntityList(int start, int count, String Tables, String wheres, String orderbys, params string[] fields)
        {
            ZmHashList hashlist = CurSelectStartLimitHashList(start, count, Tables, wheres, orderbys, fields);
            HashListToEntityName(hashlist);
            return hashlist;
        }







        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public virtual ZmHash CurExecHashParams(string sql, TalreViaParamList paramlist)
        {
            // First row of the first result set with bound parameters, read on curConnection.
            DataTable table = CurExecDataTableParams(sql, paramlist);
            return this.DataTableToHash(table);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public virtual ZmHashList CurExecHashListParams(string sql, TalreViaParamList paramlist)
        {
            // All rows of the first result set with bound parameters, read on curConnection.
            DataTable table = CurExecDataTableParams(sql, paramlist);
            return this.DataTableToHashList(table);
        }

        /// <summary>
        /// 获取最上面的
        /// </summary>
        /// <param name="top"></param>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHashList CurSelectTopHashListParams(int top, String Tables, String wheres, String orderbys, TalreViaParamList paramlist, params string[] fields)
        {
            String sql = SqlSelectTop(top, Tables, wheres, orderbys, fields);
            return CurExecHashListParams(sql, paramlist);
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHashList CurSelectHashListParams(String Tables, String wheres, String orderbys, TalreViaParamList paramlist, params string[] fields)
        {
            String sql = SqlSelect(Tables, wheres, orderbys, fields);
            return CurExecHashListParams(sql, paramlist);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHashList CurSelectHashListWhereParams(String Tables, String wheres, TalreViaParamList paramlist, params string[] fields)
        {
            String sql = SqlSelectWhere(Tables, wheres, fields);
            return CurExecHashListParams(sql, paramlist);
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="top"></param>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHash CurSelectTopHashParams(int top, String Tables, String wheres, String orderbys, TalreViaParamList paramlist, params string[] fields)
        {
            String sql = SqlSelectTop(top, Tables, wheres, orderbys, fields);
            return CurExecHashParams(sql, paramlist);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHash CurSelectHashParams(String Tables, String wheres, String orderbys, TalreViaParamList paramlist, params string[] fields)
        {
            String sql = SqlSelect(Tables, wheres, orderbys, fields);
            return CurExecHashParams(sql, paramlist);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHash CurSelectHashWhereParams(String Tables, String wheres, TalreViaParamList paramlist, params string[] fields)
        {
            String sql = SqlSelectWhere(Tables, wheres, fields);
            return CurExecHashParams(sql, paramlist);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pageno"></param>
        /// <param name="size"></param>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHashList CurSelectPageNoSizeHashListParams(int pageno, int size, String Tables, String wheres, String orderbys, TalreViaParamList paramlist, params string[] fields)
        {
            String sql = SqlSelectPageNoSize(pageno, size, Tables, wheres, orderbys, fields);
            // Range written into the SQL text; CurSearchListParamsCore takes this path when
            // parameters are present.
            return CurExecHashListParams(sql, paramlist);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="start"></param>
        /// <param name="count"></param>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHashList CurSelectStartLimitHashListParams(int start, int count, String Tables, String wheres, String orderbys, TalreViaParamList paramlist, params string[] fields)
        {
            String sql = SqlSelectStartLimit(start, count, Tables, wheres, orderbys, fields);
            return CurExecHashListParams(sql, paramlist);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public virtual int CurSelectCountParams(String Tables, String wheres, TalreViaParamList paramlist)
        {
            String sql = SqlSelectCount(Tables, wheres);
            // Convert.ToInt32 of the count scalar with bound parameters.
            return Convert.ToInt32(CurExecScalarParams(sql, paramlist));
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public virtual long CurSelectCountLongParams(String Tables, String wheres, TalreViaParamList paramlist)
        {
            String sql = SqlSelectCount(Tables, wheres);
            return Convert.ToInt64(CurExecScalarParams(sql, paramlist));
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public ZmHash CurExecHashEntityParams(string sql, TalreViaParamList paramlist)
        {
            ZmHash hash = CurExecHashParams(sql, paramlist);
            HashToEntityName(hash);
            return hash;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public ZmHashList CurExecHashEntityListParams(string sql, TalreViaParamList paramlist)
        {
            ZmHashList hashlist = CurExecHashListParams(sql, paramlist);
            HashListToEntityName(hashlist);
            return hashlist;
        }



        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public virtual ZmHashList CurSelectTopHashEntityListParams(int top, string Tables, string wheres, string orderbys, TalreViaParamList paramlist, params string[] fields)
        {
            ZmHashList hashlist = CurSelectTopHashListParams(top, Tables, wheres, orderbys, paramlist, fields);
            HashListToEntityName(hashlist);
            return hashlist;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public virtual ZmHashList CurSelectHashEntityListParams(string Tables, string wheres, string orderbys, TalreViaParamList paramlist, params string[] fields)
        {
            String sql = SqlSelect(Tables, wheres, orderbys, fields);
            ZmHashList hashlist = CurExecHashListParams(sql, paramlist);
            HashListToEntityName(hashlist);
            return hashlist;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public virtual ZmHashList CurSelectHashEntityListWhereParams(string Tables, string wheres, TalreViaParamList paramlist, params string[] fields)
        {
            String sql = SqlSelectWhere(Tables, wheres, fields);
            ZmHashList hashlist = CurExecHashListParams(sql, paramlist);
            HashListToEntityName(hashlist);
            return hashlist;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public virtual ZmHash CurSelectTopHashEntityParams(int top, string Tables, string wheres, string orderbys, TalreViaParamList paramlist, params string[] fields)
        {
            String sql = SqlSelectTop(top, Tables, wheres, orderbys, fields);
            ZmHash hash = CurExecHashParams(sql, paramlist);
            HashToEntityName(hash);
            return hash;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public virtual ZmHash CurSelectHashEntityParams(string Tables, string wheres, string orderbys, TalreViaParamList paramlist, params string[] fields)
        {
            String sql = SqlSelect(Tables, wheres, orderbys, fields);
            ZmHash hash = CurExecHashParams(sql, paramlist);
            HashToEntityName(hash);
            return hash;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public virtual ZmHash CurSelectHashEntityWhereParams(string Tables, string wheres, TalreViaParamList paramlist, params string[] fields)
        {
            String sql = SqlSelectWhere(Tables, wheres, fields);
            ZmHash hash = CurExecHashParams(sql, paramlist);
            HashToEntityName(hash);
            return hash;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="start"></param>
        /// <param name="count"></param>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="paramlist"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHashList CurSelectPageNoSizeHashEntityListParams(int pageno, int size, String Tables, String wheres, String orderbys, TalreViaParamList paramlist, params string[] fields)
        {
            ZmHashList hashlist = CurSelectPageNoSizeHashListParams(pageno, size, Tables, wheres, orderbys, paramlist, fields);
            HashListToEntityName(hashlist);
            return hashlist;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="start"></param>
        /// <param name="count"></param>
        /// <param name="Tables"></param>
        /// <param name="wheres"></param>
        /// <param name="orderbys"></param>
        /// <param name="paramlist"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public virtual ZmHashList CurSelectStartLimitHashEntityListParams(int start, int count, String Tables, String wheres, String orderbys, TalreViaParamList paramlist, params string[] fields)
        {
            ZmHashList hashlist = CurSelectStartLimitHashListParams(start, count, Tables, wheres, orderbys, paramlist, fields);
            HashListToEntityName(hashlist);
            return hashlist;
        }
        #endregion


        #region 存储过程调用


        /// <summary>
        /// 通过存储过程调用 返回多条记录
        /// </summary>
        /// <param name="context"></param>
        /// <param name="procedureName"></param>  
        public virtual ZmHashList CurExecProcHashListParams(String procedureName, TalreViaParamList cmdParamlist)
        {
            // First result set of the procedure as hashes, run on curConnection.
            return this.CurExecProcParams<ZmHashList>(procedureName, cmdParamlist, (cmd, cnt) =>
            {
                DbDataAdapter da = this.CreateDbDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.Fill(ds);
                DataTable dt = this.FirstDataTable(ds);
                return this.DataTableToHashList(dt);
            });
        }
        /// <summary>
        /// 通过存储过程调用 返回一条记录
        /// </summary>
        /// <param name="context"></param>
        /// <param name="procedureName"></param>  
        public virtual ZmHash CurExecProcHashParams(String procedureName, TalreViaParamList cmdParamlist)
        {
            // The procedure must return at least one result set; only its first row is kept.
            return this.CurExecProcParams<ZmHash>(procedureName, cmdParamlist, (cmd, cnt) =>
            {
                DbDataAdapter da = this.CreateDbDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.Fill(ds);
                DataTable dt = this.FirstDataTable(ds);
                return this.DataTableToHash(dt);
            });
        }

        /// <summary>
        /// 通过存储过程调用 返回多张表结果
        /// </summary>
        /// <param name="context"></param>
        /// <param name="procedureName"></param>  
        public virtual ZmHash CurExecProcMutiRecordParams(String procedureName, TalreViaParamList cmdParamlist)
        {
            // Every result set is kept under bbee plus its zero-based index.
            return this.CurExecProcParams<ZmHash>(procedureName, cmdParamlist, (cmd, cnt) =>
            {
                DbDataAdapter da = this.CreateDbDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.Fill(ds);
                ZmHash hash = new ZmHash();
                int dtno = 0;
                foreach (DataTable dt in ds.Tables)
                {
                    hash.Add(ResourceKeys.bbee() + dtno.ToString(), this.DataTableToHashList(dt));
                    dtno++;
                }
                return hash;
            });
        }

        /// <summary>
        /// 通过存储过程调用 返回 标量
        /// </summary>
        /// <param name="context"></param>
        /// <param name="procedureName"></param>
        /// <param name="paramNames"></param>
        /// <param name="paramValues"></param> 
        public virtual object CurExecProcScalarParams(String procedureName, TalreViaParamList cmdParamlist)
        {
            return this.CurExecProcParams<object>(procedureName, cmdParamlist, (cmd, cnt) =>
            {
                return cmd.ExecuteScalar();
            });
        }

        /// <summary>
        /// 通过存储过程调用 返回影响的记录数
        /// </summary>
        /// <param name="context"></param>
        /// <param name="procedureName"></param>
        /// <param name="paramNames"></param>
        /// <param name="paramValues"></param> 
        public virtual int CurExecProcNonQueryParams(String procedureName, TalreViaParamList cmdParamlist)
        {
            return this.CurExecProcParams<int>(procedureName, cmdParamlist, (cmd, cnt) =>
            {
                return cmd.ExecuteNonQuery();
            });
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="context"></param>
        /// <param name="procedureName"></param>
        /// <param name="cmdParamlist"></param>
        /// <param name="exec"></param>
        /// <returns></returns>
        private T0 CurExecProcParams<T0>(String procedureName, TalreViaParamList cmdParamlist, ExecCommandDel<T0> exec)
        {
            // Procedure name checked as in ExecProcParams.
            bool hasException = CheckExistShieldedKeyWord(procedureName);
            if (hasException)
            {
                throw new Exception(ResourceKeys.behb());
            }

            T0 ret;
            // Runs on curConnection with no try or finally: it is neither opened nor closed here,
            // so after a failure the connection is left open for the caller's RollBack.
            ZmConnection connection = this.getCurConnection();
            DbCommand cmd = this.CreateCommand(connection);
            TalreViaParamListToCommand(cmdParamlist, cmd);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = procedureName;
            ret = exec(cmd, connection);
            // Output values are copied back after the results have been read.
            this.ReadOutValueToSqlParam(cmd, cmdParamlist);

            return ret;
        }

        #endregion

        /// <summary>
        /// Body run on a connection: ExecParams hands it a freshly opened one, CurExecParams hands
        /// it curConnection.
        /// </summary>
        public delegate T ExecConnectionDel<T>(ZmConnection connection);

        /// <summary>
        /// Receives the prepared stored-procedure command and its connection; ExecProcParams and
        /// CurExecProcParams copy output values back after it returns.
        /// </summary>
        private delegate T0 ExecCommandDel<T0>(DbCommand cmd, ZmConnection connection);
    }
}
