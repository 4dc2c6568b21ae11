/*
 * Builds the tables and views of a target database from SrcDatabase, either by running the
 * generated SQL against a destination database or by writing script files under TemplatePath.
 * Start picks the path from IsGenTemplate and WriteDatabaseType. For a SQLite template, it first
 * creates a fresh database file and then copies into it table by table, unless IsProjectDb and
 * IsDataAll are both set. IsProjectDb limits the tables to ProjectTables and skips views unless
 * IsDataAll is also set. The getInsertSqlTable override filters which rows are read per table name
 * while a template is being generated. IsForceDelete decides whether target tables and views that
 * already exist are dropped and rebuilt or left alone.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using QuanoTec.Sys.Model;

namespace QuanoTec.Tools.GenSql
{
    /// <summary>
    /// 转换SQLITE数据库类
    /// </summary>
    public class ConvertSql : ConvertSqlBase
    {
        #region 属性

        /// <summary>
        /// 原数据源设置
        /// </summary>
        private QuanoTec.Sys.Model.SysSetDatabase _SrcDatabase;
        /// <summary>
        /// 原数据源设置
        /// </summary>
        public QuanoTec.Sys.Model.SysSetDatabase SrcDatabase
        {
            get { return _SrcDatabase; }
            set { _SrcDatabase = value; }
        }

        /// <summary>
        /// 是否生成数据库模版
        /// </summary>
        private bool _IsGenTemplate;
        /// <summary>
        /// 是否生成数据库模版
        /// </summary>
        public bool IsGenTemplate
        {
            get { return _IsGenTemplate; }
            set { _IsGenTemplate = value; }
        }

        /// <summary>
        /// 写入数据源设置
        /// </summary>
        private QuanoTec.Sys.Model.SysSetDatabase _DstDatabase;
        /// <summary>
        /// 写入数据源设置
        /// </summary>
        public QuanoTec.Sys.Model.SysSetDatabase DstDatabase
        {
            get { return _DstDatabase; }
            set { _DstDatabase = value; }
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
        /// 是否强制删除目标表
        /// </summary>
        private bool _IsForceDelete;
        /// <summary>
        /// 是否强制删除目标表
        /// </summary>
        public bool IsForceDelete
        {
            get { return _IsForceDelete; }
            set { _IsForceDelete = value; }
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
        /// 是否只导出部分项目实例，不设置的话，非标准的
        /// </summary>
        private bool _IsProjectDb;
        /// <summary>
        /// 是否只导出部分项目实例，不设置的话，非标准的
        /// </summary>
        public bool IsProjectDb
        {
            get { return _IsProjectDb; }
            set { _IsProjectDb = value; }
        }

        /// <summary>
        /// 是否只生成数据
        /// </summary>
        public bool IsDataAll = false;
        #endregion

        #region 函数 

        /// <summary>
        /// 生成脚本
        /// </summary>
        public void Start(StringBuilder sbrMsg)
        {
            // The choice works like this. With no template, copy into DstDatabase by table. With a
            // SQLite template, rebuild the SQLite file and copy into it, except with IsProjectDb
            // and IsDataAll, which write scripts. With a template for any other type, write
            // scripts.
            if (IsGenTemplate)
            {
                if (WriteDatabaseType == QuanoTec.Sys.Model.DatabaseType.SQLite)
                {
                    if (IsProjectDb && IsDataAll)
                    {
                        GenTemplateByCode(sbrMsg);
                        return;
                    }
                    // The template file is TemplatePath/SQLite/avse+aqxy. Any existing DstDatabase
                    // is replaced by settings that point at this file.
                    string sqliteName = Core2.ResourceKeys.avse();
                    string sqliteFileName = sqliteName + Core2.ResourceKeys.aqxy();
                    string templateDbFilePath = Path.Combine(Path.Combine(TemplatePath, WriteDatabaseType.ToString()), sqliteFileName);
                    this.DstDatabase = new QuanoTec.Sys.Model.SysSetDatabase();
                    this.DstDatabase.Name = sqliteName;
                    this.DstDatabase.DbType = WriteDatabaseType;
                    this.DstDatabase.DbDbName = sqliteName;
                    this.DstDatabase.DbDataSource = templateDbFilePath;
                    // An existing file is deleted so that CreateDatabase starts from an empty
                    // database.
                    if (File.Exists(templateDbFilePath))
                    {
                        File.Delete(templateDbFilePath);
                    }
                    QuanoTec.Framework.ETL.PhysicalFactory.CreateDatabase(this.DstDatabase, sqliteFileName, ref sbrMsg);
                    GenTemplateByTable(sbrMsg);
                }
                else
                {
                    GenTemplateByCode(sbrMsg);
                }
            }
            else
            {
                GenTemplateByTable(sbrMsg);
            }
        }

        /// <summary>
        /// 生成代码
        /// </summary>
        private void GenTemplateByCode(StringBuilder sbrMsg)
        {
            QuanoTec.Sys.Model.SysSetDatabase srcDatabase = SrcDatabase;
            QuanoTec.Sys.Model.DatabaseType databaseType = WriteDatabaseType;
            // Scripts go under TemplatePath/<type>, in the same aqmh and bmaw subfolders that
            // AppPackageConvertSql uses.
            string writeFilePath = Path.Combine(TemplatePath, databaseType.ToString());

            List<string> allTables = QuanoTec.Framework.ETL.PhysicalFactory.GetAllTables(srcDatabase);
            string cultureTag = QuanoTec.Sys.Global.AppEnvironment.CultureTag;
            string writeTablesSqlFilePath = Path.Combine(writeFilePath, Core2.ResourceKeys.aqmh());
            string writeInsertsSqlFilePath = Path.Combine(writeFilePath, Core2.ResourceKeys.bmaw());
            if (!Directory.Exists(writeTablesSqlFilePath))
            {
                Directory.CreateDirectory(writeTablesSqlFilePath);
            }
            if (!Directory.Exists(writeInsertsSqlFilePath))
            {
                Directory.CreateDirectory(writeInsertsSqlFilePath);
            }
            foreach (string item in allTables)
            {
                string tablename = item;
                // Every table passes unless IsProjectDb is set without IsDataAll. In that case
                // only names in ProjectTables are scripted. For example, with IsProjectDb true and
                // IsDataAll false, a table not listed is skipped.
                if (!IsProjectDb || IsDataAll||ProjectTables.Contains(tablename))
                {
                    TableSql tablesql = new TableSql();
                    tablesql.isExec = false;
                    this.WriteTableAndInserts(cultureTag, tablesql, item, srcDatabase, databaseType, writeTablesSqlFilePath, writeInsertsSqlFilePath, sbrMsg);
                }

            }

            // Views are scripted only when the tables were not restricted to ProjectTables.
            if (!IsProjectDb || IsDataAll)
            {
                List<string> allViews = QuanoTec.Framework.ETL.PhysicalFactory.GetAllViews(srcDatabase);
                string writeViewsSqlFilePath = Path.Combine(writeFilePath, Core2.ResourceKeys.bnoj());
                if (!Directory.Exists(writeViewsSqlFilePath))
                {
                    Directory.CreateDirectory(writeViewsSqlFilePath);
                }
                // Outside project mode, each of the three view groups is written into its own step
                // folder: bnoo, bnop and bnok. allViews is passed to each of these calls.
                if (!IsProjectDb)
                {
                    WriteViewsByStepRemove(cultureTag, Core2.ResourceKeys.bnoo(), ViewProjects_Step001, srcDatabase, databaseType, writeViewsSqlFilePath, allViews, sbrMsg);
                    WriteViewsByStepRemove(cultureTag, Core2.ResourceKeys.bnop(), ViewProjects_Step002, srcDatabase, databaseType, writeViewsSqlFilePath, allViews, sbrMsg);
                    WriteViewsByStepRemove(cultureTag, Core2.ResourceKeys.bnok(), ViewProjects_Step003, srcDatabase, databaseType, writeViewsSqlFilePath, allViews, sbrMsg);
                }
                if (IsDataAll)
                {
                    // With IsDataAll, every source view is written into the bnok folder and no
                    // view list is passed.
                    WriteViewsByStep(cultureTag, Core2.ResourceKeys.bnok(), allViews, srcDatabase, databaseType, writeViewsSqlFilePath, null, sbrMsg);
                }

            }



            sbrMsg.ToString();
        }
        /// <summary>
        /// Rows are filtered only while a template is generated and IsDataAll is off. aknd is then
        /// appended once, followed by exactly one clause. In project mode, four listed tables get
        /// bnot and all others get bnou. Otherwise anbo gets bnov, anbt and atpb get a clause that
        /// uses the ID list from GetSRChildTableIDs, and all others get bnou.
        /// </summary>
        protected override DataTable getInsertSqlTable(QuanoTec.Sys.Model.SysSetDatabase database, string tablename)
        {
            QuanoTec.Framework.ADO.IProvider provider = QuanoTec.Framework.ETL.ProviderFactory.CreateProvider(database);
            string sql = Core2.ResourceKeys.apqi() + tablename;
            if (IsGenTemplate && !IsDataAll)
            {
                sql += Core2.ResourceKeys.aknd();
                if (IsProjectDb)
                {
                    if (tablename == Core2.ResourceKeys.bnoq()
                        || tablename == Core2.ResourceKeys.bnor()
                        || tablename == Core2.ResourceKeys.asqu()
                        || tablename == Core2.ResourceKeys.bnos())
                    {
                        sql += Core2.ResourceKeys.bnot();
                    }
                    else
                    {
                        sql += Core2.ResourceKeys.bnou();
                    }
                }
                else
                {
                    if (tablename == Core2.ResourceKeys.anbo())
                    {
                        sql += Core2.ResourceKeys.bnov();
                    }
                    else if (tablename == Core2.ResourceKeys.anbt())
                    {
                        sql += Core2.ResourceKeys.bnow() + GetSRChildTableIDs() + Core2.ResourceKeys.aiym();
                    }
                    else if (tablename == Core2.ResourceKeys.atpb())
                    {
                        sql += Core2.ResourceKeys.bnox() + GetSRChildTableIDs() + Core2.ResourceKeys.aiym();
                    }
                    else
                    {
                        sql += Core2.ResourceKeys.bnou();
                    }
                }
            }
            DataTable dt = provider.ExecDataSet(sql).Tables[0];
            return dt;
        }

        /// <summary>
        /// 得到系统角色的子节点的ID
        /// </summary>
        /// <returns></returns>
        string GetSRChildTableIDs()
        {
            // The list is fixed. Eight resource values are joined by aixa between apjt and aphd,
            // with no database lookup.
            List<string> allTables = new List<string>();
            allTables.Add(Core2.ResourceKeys.bnoy());
            allTables.Add(Core2.ResourceKeys.bnoz());
            allTables.Add(Core2.ResourceKeys.bnpa());
            allTables.Add(Core2.ResourceKeys.bnpb());
            allTables.Add(Core2.ResourceKeys.bnpc());
            allTables.Add(Core2.ResourceKeys.bnpd());
            allTables.Add(Core2.ResourceKeys.bnpe());
            allTables.Add(Core2.ResourceKeys.bnpf());
            string allids = Core2.ResourceKeys.apjt() + string.Join(Core2.ResourceKeys.aixa(), allTables) + Core2.ResourceKeys.aphd();
            return allids;
        }

        private void GenTemplateByTable(StringBuilder sbrMsg)
        {
            // The table lists of both databases are read once. Each source table is then passed
            // along with whether the destination already has it.
            bool isForceDelete = IsForceDelete;
            QuanoTec.Sys.Model.SysSetDatabase srcDatabase = SrcDatabase;
            QuanoTec.Sys.Model.SysSetDatabase dstDatabase = DstDatabase;
            List<string> allTables = QuanoTec.Framework.ETL.PhysicalFactory.GetAllTables(srcDatabase);
            List<string> allTables_dst = QuanoTec.Framework.ETL.PhysicalFactory.GetAllTables(dstDatabase);
            string cultureTag = QuanoTec.Sys.Global.AppEnvironment.CultureTag;
            foreach (string item in allTables)
            {
                string tablename = item;
                if (!IsProjectDb || IsDataAll||ProjectTables.Contains(tablename))
                {
                    Dictionary<string, string> foreignProperty = new Dictionary<string, string>();
                    WriteTable(cultureTag, item, foreignProperty, srcDatabase, dstDatabase, allTables_dst.Contains(tablename), isForceDelete, sbrMsg);
                }

            }
            // Views are handled only when the tables were not restricted to ProjectTables.
            if (!IsProjectDb || IsDataAll)
            {
                List<string> allViews_dst = QuanoTec.Framework.ETL.PhysicalFactory.GetAllViews(dstDatabase);
                List<string> allViews_src = QuanoTec.Framework.ETL.PhysicalFactory.GetAllViews(srcDatabase);
                // Outside project mode, the views in the three step groups are removed from the
                // source list, so they are never copied here.
                if (!IsProjectDb)
                {
                    List<string> allViews_excepts = new List<string>();
                    allViews_excepts.AddRange(ViewProjects_Step001);
                    allViews_excepts.AddRange(ViewProjects_Step002);
                    allViews_excepts.AddRange(ViewProjects_Step003);
                    foreach (var item in allViews_excepts)
                    {
                        if (allViews_src.Contains(item))
                        {
                            allViews_src.Remove(item);
                        }
                    }
                }

                // Views are copied only with IsDataAll. Each one is checked against the
                // destination's view list.
                if (IsDataAll)
                {
                    foreach (string item in allViews_src)
                    {
                        WriteView(cultureTag, item, srcDatabase, dstDatabase, allViews_dst.Contains(item), isForceDelete, sbrMsg);
                    }
                }

            }

            sbrMsg.ToString();
        }


        /// <summary>
        /// Outcomes by case. If the table exists and isForceDelete is false, nothing is done. If it
        /// exists and isForceDelete is true, it is dropped and recreated. If it is missing, it is
        /// created. The create SQL is generated from the source before the drop runs, and isExec is
        /// true so the TableSql is executed against dstDatabase.
        /// </summary>
        private void WriteTable(string cultureTag, string tablename, Dictionary<string, string> foreignProperty, QuanoTec.Sys.Model.SysSetDatabase srcDatabase, QuanoTec.Sys.Model.SysSetDatabase dstDatabase, bool isContainTable, bool isForceDelete, StringBuilder sbrMsg)
        {
            if (isContainTable && !isForceDelete)
            {
                //如果存在表并且不强制删除，就返回不执行。
                return;
            }
            //以下语句就是创建表的情况
            TableSql tablesql = new TableSql();
            tablesql.isExec = true;
            this.genTableSql(cultureTag, tablesql, tablename, srcDatabase, dstDatabase.DbType, sbrMsg);
            if (isForceDelete && isContainTable)
            {
                //如果强制删除，并且存在该表，就删除表。
                QuanoTec.Framework.ETL.PhysicalFactory.ExecSql(dstDatabase, Core2.ResourceKeys.bnpg() + tablename, sbrMsg);
            }
            TableSqlTool.ExecTableSql(cultureTag, sbrMsg, tablesql, dstDatabase);

        }
        /// <summary>
        /// Three groups of view names. GenTemplateByCode writes each group to its own folder, and
        /// GenTemplateByTable excludes them from the copy.
        /// </summary>
        private List<string> ViewProjects_Step001 = new List<string>() {
                Core2.ResourceKeys.bnph(),
                Core2.ResourceKeys.bnpi(),
                Core2.ResourceKeys.bnpj(),
                Core2.ResourceKeys.bnpk(),
                Core2.ResourceKeys.bnpl(),
                Core2.ResourceKeys.azdv()
            };
        private List<string> ViewProjects_Step002 = new List<string>() {
                Core2.ResourceKeys.bnpm(),
                Core2.ResourceKeys.bnpn(),
                Core2.ResourceKeys.bnpo(),
                Core2.ResourceKeys.bnpp()
            };

        private List<string> ViewProjects_Step003 = new List<string>() {
                Core2.ResourceKeys.azdu()
            };

        /// <summary>
        /// Seven table names allowed in project mode. Four of them also get the special bnot row
        /// filter in getInsertSqlTable.
        /// </summary>
        private List<string> ProjectTables = new List<string>() {
             Core2.ResourceKeys.bnoq(),
             Core2.ResourceKeys.bnos(),
             Core2.ResourceKeys.bnor(),
             Core2.ResourceKeys.asqu(),
             Core2.ResourceKeys.asrj(),
             Core2.ResourceKeys.asts(),
             Core2.ResourceKeys.asvb()
            };


        /// <summary>
        /// Follows the same exist/force rules as WriteTable, but drops with the apgo prefix. The
        /// view SQL is taken from the source and produced for the destination's DbType before any
        /// drop.
        /// </summary>
        private void WriteView(
            string cultureTag,
            string viewname,

           QuanoTec.Sys.Model.SysSetDatabase srcDatabase,
           QuanoTec.Sys.Model.SysSetDatabase dstDatabase,
            bool isContainView, bool isForceDelete, StringBuilder sbrMsg)
        {
            if (isContainView && !isForceDelete)
            {
                //如果存在表并且不强制删除，就返回不执行。
                return;
            }

            //以下语句就是创建表的情况
            string viewSql = GetViewSql(viewname, srcDatabase, dstDatabase.DbType, sbrMsg);
            if (isForceDelete && isContainView)
            {
                //如果强制删除，并且存在该表，就删除表。
                QuanoTec.Framework.ETL.PhysicalFactory.ExecSql(dstDatabase, Core2.ResourceKeys.apgo() + viewname, sbrMsg);
            }
            QuanoTec.Framework.ETL.PhysicalFactory.ExecSql(dstDatabase, viewSql, sbrMsg);

        }

        #endregion
    }
}
