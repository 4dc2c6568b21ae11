/*
 * Builds .sql script files from a source database's tables and views. For a table, buildTableSql
 * reads the schema into a SysSetTable and loads it into a TableSql, the subclass's
 * getInsertSqlTable supplies the rows, and TableSql.GenCode fills its builders. writeTableSql and
 * writeInsertsSql then write the CREATE part and the INSERT part to separate folders, each file
 * named after the table. Views are written per step into a subfolder, either from a definition
 * held in DictView or from source text that GetViewSql fetches and rewrites for the target
 * database. Both step methods remove the names they handle from the caller's shared allViews list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using com.jalvanix.ixritec.appcom.common.util;
using System.Data;
using System.Text;
using Storage;
using Utilities;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.Model;

namespace QuanoTec.Tools.GenSql
{

    
    public abstract class ConvertSqlBase
    {
        /// <summary>
        /// Views known in advance, keyed by view name. WriteSingleView builds a script from an
        /// entry here when its EntityType is View or CustomView, and otherwise reads the view text
        /// from the database.
        /// </summary>
        internal Dictionary<string,SysSetTable> DictView=new Dictionary<string, SysSetTable>();
        /// <summary>
        /// Each subclass returns the rows of a table whose values become INSERT statements.
        /// genTableSql hands the result to TableSql.datatable, where null means no INSERTs are
        /// generated.
        /// </summary>
        protected abstract DataTable getInsertSqlTable(SysSetDatabase database, string tablename);


        protected void writeInsertsSql( TableSql tsql, string writePath, string tablename)
        {
            // InsertDataList only gets entries when rows were formatted, so a table with no rows
            // or no data table gets no insert file at all.
            if (tsql.InsertDataList.Count <= 0)
            {
                return;
            }
            StringBuilder sb = new StringBuilder();
            // SetIdentityInsertBegin holds text only when TableSql found an identity key and the
            // target is SQL Server, so in that case the inserts are wrapped between the ON and OFF
            // statements.
            if (tsql.SetIdentityInsertBegin.Length > 2)
            {//说明有自增字段
                sb.Append(tsql.SetIdentityInsertBegin);
                sb.AppendLine();
                // The '--go' lines separate batches for SQL Server targets. Other targets get an
                // empty line instead.
                sb.AppendLine(tsql.DBType == DatabaseType.SqlServer ? "--go" : string.Empty);
                sb.AppendLine();
                sb.Append(tsql.InsertData);
                sb.AppendLine();
                sb.AppendLine(tsql.DBType == DatabaseType.SqlServer ? "--go" : string.Empty);
                sb.AppendLine();
                sb.Append(tsql.SetIdentityInsertEnd);
            }
            else
            {
                sb.Append(tsql.InsertData);
            }
            sb.AppendLine();
            WriteSqlFile(sb.ToString(), writePath, tablename);
        }

        /// <summary>
        /// Writes the CREATE TABLE text followed by LastPrimaryKeySql (the MySQL AUTO_INCREMENT
        /// change or the Oracle sequence) to &lt;tablename&gt;.sql. The comment statements in
        /// sbcomment only reach Output, not this file.
        /// </summary>
        protected void writeTableSql( TableSql tsql, string writePath, string tablename)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(tsql.CreateTable);
            sb.AppendLine();
            sb.Append(tsql.LastPrimaryKeySql);
            sb.AppendLine();
            WriteSqlFile(sb.ToString(), writePath, tablename);
        }
        /// <summary>
        /// 生成表格的建表语句和插入语句
        /// </summary>
        /// <param name="tsql"></param>
        /// <param name="tablename"></param>
        /// <param name="database"></param>
        /// <param name="writeDatabaseType"></param>
        /// <param name="sbrMsg"></param>
        /// <exception cref="Exception"></exception>
        protected void genTableSql( string cultureTag, TableSql tsql, string tablename, SysSetDatabase database, DatabaseType writeDatabaseType, StringBuilder sbrMsg)
        {
            // The schema and target type must be on tsql before GenCode runs, because every
            // generated statement reads tablemodel, collist and DBType.
            buildTableSql( tsql, tablename, database, writeDatabaseType, sbrMsg);
            var dt = getInsertSqlTable(database, tablename);
            tsql.datatable = dt;
            tsql.GenCode();
        }

        protected void buildTableSql(TableSql tsql, string tablename, SysSetDatabase database, DatabaseType writeDatabaseType, StringBuilder sbrMsg)
        {
            SysSetTable entityTable = new SysSetTable();
            // Name is derived from the physical table name through the StringUtil helpers.
            // PhysicalName keeps the name exactly as given, so the schema lookup uses it.
            entityTable.Name = StringUtil.FirstUpper(StringUtil.UnderScoreToCamelCase(tablename)) ;
            entityTable.PhysicalName = tablename;

            // A failed schema read throws with the messages gathered in sbrMsg, so the caller
            // writes no file for that table.
            if (PhysicalFactory.FillTableBySchema(ref entityTable, database, null, ref sbrMsg, false, true) == false)
            {
                throw new Exception(sbrMsg.ToString());
            }
            foreach (SysSetColumn dbcolumn in entityTable.ColumnList)
            {
                // A column named ID, in any letter case, gets KeyType 3. In TableSql any KeyType
                // above zero makes it a primary-key column, while only KeyType 1 makes it an
                // identity column.
                if (dbcolumn.Name.ToUpper() == "ID")
                {
                    dbcolumn.KeyType = 3;
                }
            }
            tsql.tablemodel = entityTable;
            tsql.collist = entityTable.ColumnList;
            tsql.DBType = writeDatabaseType;
        }
        protected void WriteSqlFile( string content, string writePath, string name)
        {
            // Overwrites an existing file of the same name, written as UTF-8 with a byte order
            // mark. The folder must already exist; only WriteViewsByStep creates its own folder.
            File.WriteAllText(Path.Combine(writePath, name + ".sql"), content, Encoding.UTF8);
        }

        #region 移除视图

        /// <summary>
        /// 在指定的步骤中移除视图名，用来给原系统过滤
        /// </summary>
        /// <param name="stepName"></param>
        /// <param name="stepList"></param>
        /// <param name="database"></param>
        /// <param name="writeDatabaseType"></param>
        /// <param name="writeViewsPath"></param>
        /// <param name="allViews"></param>
        /// <param name="sbrMsg"></param>
        protected void WriteViewsByStepRemove(string cultureTag, string stepName, List<string> stepList, SysSetDatabase database, DatabaseType writeDatabaseType, string writeViewsPath, List<string> allViews, StringBuilder sbrMsg)
        {
          
            // Takes the step's view names out of allViews without writing any file.
            foreach (string viewName in stepList)
            {

                if (allViews != null && allViews.Count > 0)
                {
                    if (allViews.Contains(viewName))
                    {
                        allViews.Remove(viewName);
                       
                    }
                }
            }

        }
        #endregion

        #region 输出指定步骤的视图
        /// <summary>
        /// 在指定的步骤中输出视图
        /// </summary>
        /// <param name="stepName"></param>
        /// <param name="stepList"></param>
        /// <param name="database"></param>
        /// <param name="writeDatabaseType"></param>
        /// <param name="writeViewsPath"></param>
        /// <param name="allViews"></param>
        /// <param name="sbrMsg"></param>
        protected void WriteViewsByStep(string cultureTag, string stepName, List<string> stepList, SysSetDatabase database, DatabaseType writeDatabaseType, string writeViewsPath, List<string> allViews, StringBuilder sbrMsg)
        {
            // Each step gets its own subfolder under writeViewsPath, created only when it is
            // missing.
            if (!Directory.Exists(Path.Combine(writeViewsPath, stepName)))
            {
                Directory.CreateDirectory(Path.Combine(writeViewsPath, stepName));
            }

            var writeStepPath = Path.Combine(writeViewsPath, stepName);
            foreach (string viewName in stepList)
            {
                // The name is removed from the shared list before writing. A view listed in
                // several steps is removed on its first step but still written again for every
                // step.
                if (allViews != null && allViews.Count > 0)
                {
                    if (allViews.Contains(viewName))
                    {
                        allViews.Remove(viewName);
                    }
                }
                this.WriteSingleView(cultureTag, viewName, database, writeDatabaseType, writeStepPath, sbrMsg);
            }

        }
        #endregion

        /// <summary>
        /// 写表格的数据和插入语句
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="tsql"></param>
        /// <param name="tablename"></param>
        /// <param name="database"></param>
        /// <param name="writeDatabaseType"></param>
        /// <param name="writeTablePath"></param>
        /// <param name="writeInsertsPath"></param>
        /// <param name="sbrMsg"></param>
        protected void WriteTableAndInserts(string cultureTag, TableSql tsql, string tablename, SysSetDatabase database, DatabaseType writeDatabaseType, string writeTablePath, string writeInsertsPath, StringBuilder sbrMsg)
        {

            // tsql is built completely before either file is written. If the schema read throws,
            // no file for this table is produced.
            this.genTableSql(cultureTag, tsql, tablename, database, writeDatabaseType, sbrMsg);
            this.writeTableSql(tsql, writeTablePath, tablename);
            this.writeInsertsSql(tsql, writeInsertsPath, tablename);
        }
        /// <summary>
        /// 写入单个视图
        /// </summary>
        /// <param name="cultureTag"></param>
        /// <param name="viewName"></param>
        /// <param name="database"></param>
        /// <param name="writeDatabaseType"></param>
        /// <param name="writeStepPath"></param>
        /// <param name="sbrMsg"></param>
        protected void WriteSingleView(string cultureTag, string viewName, SysSetDatabase database, DatabaseType writeDatabaseType, string writeStepPath, StringBuilder sbrMsg)
        {
            string sql=string.Empty;
            // Views held in DictView are rebuilt from their column list with SqlScriptBuilder.
            // Names missing from DictView, and held entries that are not views, fall back to the
            // text read from the source database.
            if (DictView.ContainsKey(viewName)) {
               
                if (DictView[viewName].EntityType == EntityTableType.View || DictView[viewName].EntityType == EntityTableType.CustomView)
                {
                    SysSetTable view = DictView[viewName];
                    //视图采用完整定义的方式导出
                    sql = SqlScriptBuilder.BuildTableScript(writeDatabaseType, CaseConverter.NormalizeWithUnderscore(view.Name), view.ViewName, PhysicalFactory.BeforeToDbColumns(view.ColumnList));
                }
                else
                {
                    sql = this.GetViewSql(viewName, database, writeDatabaseType, sbrMsg);
                }
            }
            else
            {
                sql = this.GetViewSql(viewName, database, writeDatabaseType, sbrMsg);
            }
            // The file is named after the view, so a view handled in two steps gets a file in each
            // step folder.
            this.WriteSqlFile(sql, writeStepPath, viewName);
        }
        /// <summary>
        /// 转换视图语句
        /// </summary>
        /// <param name="viewName"></param>
        /// <param name="database"></param>
        /// <param name="writeDatabaseType"></param>
        /// <param name="sbrMsg"></param>
        /// <returns></returns>
        protected string GetViewSql(string viewName, SysSetDatabase database, DatabaseType writeDatabaseType, StringBuilder sbrMsg)
        {
            // Runs the SelectViewSql query with the view name appended. The first column of each
            // returned row is treated as one line of view text.
            DataTable dataTable = ProviderFactory.CreateProvider(database).ExecDataSet(SqlGenetator.SelectViewSql(null) + viewName).Tables[0];
            StringBuilder sbrSql = new StringBuilder();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                string line = (string)dataRow[0];
                // A line whose trimmed text starts with CREATE is wrapped in a block comment, so
                // the script keeps the view body but not that header line.
                if (line.Trim().StartsWith("CREATE"))
                {
                    line = "/*" + line + "*/";
                }
                sbrSql.AppendLine(line);
            }
            string viewSql = sbrSql.ToString();
            // Removes the dbo schema prefix in three spellings. The match is case-sensitive, so
            // for example "[Dbo]." stays.
            viewSql = viewSql.Replace("[dbo].", string.Empty);
            viewSql = viewSql.Replace("dbo.", string.Empty);
            viewSql = viewSql.Replace("[DBO].", string.Empty);
            // These are plain text replacements that only match with the leading space and exact
            // casing. For example, " CONVERT(CHAR, x)" becomes " DATE_FORMAT(CHAR, x)" for MySQL
            // and " CONVERT(CHAR(50), x)" for other non-SQL Server targets.
            if (writeDatabaseType != DatabaseType.SqlServer)
            {

                viewSql = viewSql.Replace(" CONVERT(DATETIME, ", " CONVERT(DATETIME, '");
                if (writeDatabaseType == DatabaseType.MySql)
                {
                    viewSql = viewSql.Replace(" CONVERT(CHAR,", " DATE_FORMAT(CHAR,").Replace(" CONVERT(CHAR),", " DATE_FORMAT(CHAR),");
                    viewSql = viewSql.Replace(" CONVERT(VARCHAR,", " DATE_FORMAT(VARCHAR,").Replace(" CONVERT(VARCHAR),", " DATE_FORMAT(VARCHAR),");
                }
                else
                {
                    viewSql = viewSql.Replace(" CONVERT(CHAR,", " CONVERT(CHAR(50),");
                }
            }
            return viewSql;
        }

    }
}
