/*
 * MySQL version of BaseProvider. It builds MySqlClient connections, commands and adapters, and
 * names parameters with '?' instead of the base tag. It produces MySQL-specific SQL text,
 * including paging that appends a limit clause to a composed SELECT. It reads schema details by
 * running queries through the base execution helpers. FetchSchemaTableExtendData adds a type-name
 * column to a schema table, and the description methods read table and column comments. The
 * parameterless constructor leaves ConnectionString at the base default, so set it before calling
 * GetConnection.
 */
namespace com.jalvanix.ixritec.appcom.common.db
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using MySql.Data.MySqlClient;
    using QuanoTec.Util.Com;
    using com.jalvanix.ixritec.appcom.common.framework;

    /// <summary>
    /// Mysql 数据库的数据库方言模型的实现
    /// </summary>
    public class MySqlProvider : BaseProvider
    {
        public MySqlProvider()
        {
        }

        /// <summary>
        /// Sets only the connection string. Unlike MSSqlProvider, no command timeout is assigned
        /// here.
        /// </summary>
        public MySqlProvider(string constr)
        {
            this.ConnectionString = constr;
        }

        public override ZmConnection GetConnection()
        {
            return new ZmConnection(new MySqlConnection(this.ConnectionString));
        }

        /// <summary>
        /// 初始化命令参数
        /// </summary>
        public override void AddCmdParam(DbCommand cmd, TalreViaParam parm, object val)
        {
            // The cast uses as, so a non-MySqlCommand gives null and the Parameters access below
            // throws.
            MySqlCommand sqlcmd = cmd as MySqlCommand;
            MySqlDbType dbtype = this.ToMySqlDbType(parm.DataType);

            // A VarChar with LenSize of 8000 or more is added with size -1. Otherwise the
            // parameter is added without a size.
            if (dbtype == MySqlDbType.VarChar && parm.LenSize >= 8000)
            {
                sqlcmd.Parameters.Add(this.GetParameterTag().ToString() + parm.ParamName, dbtype, -1);
            }
            else
            {
                sqlcmd.Parameters.Add(this.GetParameterTag().ToString() + parm.ParamName, dbtype);
            }

            // A null value is sent as DBNull.Value. The name must match the one used in Add, which
            // includes the '?' tag from GetParameterTag.
            sqlcmd.Parameters[this.GetParameterTag().ToString() + parm.ParamName].Value = val == null ? DBNull.Value : val;
            if (parm.isInOutTypeOut())
            {
                sqlcmd.Parameters[this.GetParameterTag().ToString() + parm.ParamName].Direction = parm.getParameterDirection();
            }
        }

        /// <summary>
        /// 新增数据类型 DataType 1字符串类型转义为mysql数据库类型 type
        /// </summary>
        private MySqlDbType ToMySqlDbType(string dataType)
        {
            // Same order of checks as in the SQL Server mapping, returning MySqlDbType values.
            // Null or unmatched strings become VarChar.
            if (dataType != null)
            {
                if (dataType == Core2.ResourceKeys.akrr())
                {
                    return MySqlDbType.Blob;
                }

                if (dataType == Core2.ResourceKeys.akrs() || dataType == Core2.ResourceKeys.aino())
                {
                    return MySqlDbType.DateTime;
                }

                if (dataType == Core2.ResourceKeys.akrq())
                {
                    return MySqlDbType.Float;
                }

                if (dataType == Core2.ResourceKeys.aibu())
                {
                    return MySqlDbType.Int32;
                }

                if (dataType == Core2.ResourceKeys.aici() || dataType == Core2.ResourceKeys.akrv())
                {
                    return MySqlDbType.Int64;
                }

                if (dataType == Core2.ResourceKeys.ainp())
                {
                    return MySqlDbType.Decimal;
                }

                if (dataType == Core2.ResourceKeys.akrw() || dataType == Core2.ResourceKeys.ahzn())
                {
                    return MySqlDbType.Bit;
                }
            }

            return MySqlDbType.VarChar;
        }

        public override DbDataAdapter CreateDbDataAdapter(DbCommand cmd)
        {
            return new MySqlDataAdapter(cmd as MySqlCommand);
        }

        public override DbCommand CreateCommand(ZmConnection connection)
        {
            var cmd = new MySqlCommand();
            connection.InitCommand(cmd);
            return cmd;
        }

        /// <summary>
        /// Returns a fixed SQL string meant for fetching the last inserted id.
        /// </summary>
        public override string SqlGetInsertIncreaseId()
        {
            return Core2.ResourceKeys.bohk();
        }

        /// <summary>
        /// Overrides the base tag. Parameter names built in AddCmdParam therefore start with '?',
        /// so SQL text must refer to them as ?name.
        /// </summary>
        public override char GetParameterTag()
        {
            return '?';
        }

        public override string SqlCastVarchar(string field, int len)
        {
            // The len argument is not used in the output text.
            return Core2.ResourceKeys.behd() + field + Core2.ResourceKeys.bohl();
        }

        public override string SqlConcat(params string[] fields)
        {
            // Joins the fields with the separator inside one call. An empty fields array leaves
            // nothing between the brackets.
            return Core2.ResourceKeys.apjy() + string.Join(Core2.ResourceKeys.aixa(), fields) + Core2.ResourceKeys.aphd();
        }

        public override string SqlIsNull(string field, string nullValue)
        {
            return Core2.ResourceKeys.bohm() + field + Core2.ResourceKeys.aixa() + nullValue + Core2.ResourceKeys.aphd();
        }

        public override string SqlSelectTop(int top, string Tables, string wheres, string orderbys, params string[] fields)
        {
            // A top query is a limit query that starts at offset 0.
            return this.SqlSelectStartLimit(0, top, Tables, wheres, orderbys, fields);
        }

        public override string SqlSelectStartLimit(int start, int count, string Tables, string wheres, string orderbys, params string[] fields)
        {
            // Builds the statement in this order: fields, table list, optional where, optional
            // order by, optional limit.
            string sql = Core2.ResourceKeys.aknf();
            sql += string.Join(Core2.ResourceKeys.aixa(), fields);
            sql = sql + Core2.ResourceKeys.aknc() + Tables;
            // A null or empty wheres skips that clause entirely. orderbys is handled the same way
            // below.
            if (!string.IsNullOrEmpty(wheres))
            {
                sql = sql + Core2.ResourceKeys.aknd() + wheres;
            }

            if (!string.IsNullOrEmpty(orderbys))
            {
                sql = sql + Core2.ResourceKeys.angi() + orderbys;
            }

            // The limit clause is added only when start or count is positive. For example, start
            // 20 and count 10 add "20", the separator and "10", while start 0 and count 0 add
            // nothing.
            if (start > 0 || count > 0)
            {
                sql = sql + Core2.ResourceKeys.apii() + start.ToString() + Core2.ResourceKeys.aixa() + count.ToString();
            }

            return sql;
        }

        public override string QuoteName(string Name)
        {
            // Wraps the name in the same string on both sides. The name itself is not changed.
            return Core2.ResourceKeys.beda() + Name + Core2.ResourceKeys.beda();
        }

        public override string getProviderName()
        {
            return Core2.ResourceKeys.amjq();
        }

        public override void FetchSchemaTableExtendData(DataTable schemaTable, string pyTableName)
        {
            string sql = Core2.ResourceKeys.apqm() + pyTableName + Core2.ResourceKeys.aiym();
            var dict = new Dictionary<string, string>();
            // Reads column 0 as the field name and column 1 as its type text. A repeated name
            // throws on Add, and GetString throws on a NULL value.
            this.ExecDataReader(sql, new TalreViaParamList(), r =>
            {
                while (r.Read())
                {
                    dict.Add(r.GetString(0), r.GetString(1));
                }
            });
            // Columns.Add throws if a column with this name already exists, so each schema table
            // can be processed only once.
            DataColumn newColumn = schemaTable.Columns.Add(Core2.ResourceKeys.appn(), typeof(string));

            foreach (DataRow row in schemaTable.Rows)
            {
                string fieldName = QuanoTec.Util.Com.DbUtil.GetRowStringValue(row, Core2.ResourceKeys.appo());
                if (dict.ContainsKey(fieldName))
                {
                    string typeVal = dict[fieldName];
                    // Keeps only the text before the first '(' and trims it. For example,
                    // varchar(255) becomes varchar.
                    if (typeVal.Contains('('))
                    {
                        typeVal = typeVal.Split('(')[0].Trim();
                    }

                    // Rows with no matching field name keep DBNull in the new column.
                    row[newColumn] = typeVal;
                }
            }
        }

        public override string FetchTableDescription(string tableName)
        {
            // The database name is taken from the connection string, because the description query
            // needs both the database name and the table name.
            string dbname = this.ParseConnectStringToDataBaseName();
            DataTable table = this.ExecDataTable(Core2.ResourceKeys.aprh() + dbname + Core2.ResourceKeys.apjq() + tableName + Core2.ResourceKeys.aiyr());
            if (table != null && table.Rows.Count > 0)
            {
                // Uses the first row's comment column. An empty or null result falls back to the
                // base implementation.
                return QuanoTec.Util.Com.DbUtil.GetRowStringValue(table.Rows[0], Core2.ResourceKeys.apri());
            }

            return base.FetchTableDescription(tableName);
        }

        /// <summary>
        /// 获取数据表字段描述定义
        /// </summary>
        public override Dictionary<string, string> FetchColumnDescription(string tableName)
        {
            var dict = new Dictionary<string, string>();

            string sql = Core2.ResourceKeys.ahpr();
            string strColName = Core2.ResourceKeys.ahpr();
            string strDescription = Core2.ResourceKeys.ahpr();

            // Uses the same query prefix as FetchSchemaTableExtendData but different result
            // columns. The starting values above are overwritten here.
            sql = Core2.ResourceKeys.apqm()
                + tableName + Core2.ResourceKeys.aiym();
            strColName = Core2.ResourceKeys.andx();
            strDescription = Core2.ResourceKeys.ajtp();

            if (!string.IsNullOrEmpty(sql))
            {
                DataTable dt = this.ExecDataTable(sql);
                DataRowCollection drc = dt.Rows;
                // A duplicate column name in the result makes Dictionary.Add throw
                // ArgumentException.
                foreach (DataRow dr in drc)
                {
                    dict.Add(QuanoTec.Util.Com.DbUtil.GetRowStringValue(dr, strColName), QuanoTec.Util.Com.DbUtil.GetRowStringValue(dr, strDescription));
                }
            }

            return dict;
        }

        public override ZmStringList GetAllTables()
        {
            return this.ExecFirstColumn(Core2.ResourceKeys.bohn());
        }

        public override ZmStringList GetAllViews()
        {
            return this.ExecFirstColumn(Core2.ResourceKeys.boho());
        }

        /// <summary>
        /// Mostly the reverse of the SQL Server function-name mappings. The bcix entry goes into
        /// the raw map with a MySQL-specific value.
        /// </summary>
        public override void replaceSqlFunsSetKeyValues(ZmHash replaceFunKeyValues, ZmHash replaceRawKeyValues)
        {
            replaceFunKeyValues.Add(Core2.ResourceKeys.aiup(), Core2.ResourceKeys.aiui());
            replaceFunKeyValues.Add(Core2.ResourceKeys.aiip(), Core2.ResourceKeys.aiuz());
            replaceFunKeyValues.Add(Core2.ResourceKeys.aiuu(), Core2.ResourceKeys.aiuz());
            replaceFunKeyValues.Add(Core2.ResourceKeys.aitb(), Core2.ResourceKeys.aitf());
            replaceRawKeyValues.Add(Core2.ResourceKeys.bcix(), Core2.ResourceKeys.bohp());
            replaceFunKeyValues.Add(Core2.ResourceKeys.aiqg(), Core2.ResourceKeys.aiqe());
            replaceFunKeyValues.Add(Core2.ResourceKeys.aiqp(), Core2.ResourceKeys.aiqn());
        }

        public override string SqlLength(string expression)
        {
            return Core2.ResourceKeys.bohq() + expression + Core2.ResourceKeys.aphd();
        }

        public override string SqlConvertDate(string ctype, string date, string format)
        {
            // ctype and format are ignored. Only the date expression is wrapped.
            return Core2.ResourceKeys.bohr() + date + Core2.ResourceKeys.aphd();
        }

        public override string SqlNow()
        {
            return Core2.ResourceKeys.bohs();
        }

        public override string SqlFormat(string timestring, string format)
        {
            // Converts the format using this provider's name before placing it as the second
            // argument.
            return Core2.ResourceKeys.beij() + timestring + Core2.ResourceKeys.aixa() + this.dataFormatConvert(format, this.getProviderName()) + Core2.ResourceKeys.aphd();
        }

        public override string SqlStrftime(string format, string timestring)
        {
            // Same output as SqlFormat. Only the parameter order differs.
            return Core2.ResourceKeys.beij() + timestring + Core2.ResourceKeys.aixa() + this.dataFormatConvert(format, this.getProviderName()) + Core2.ResourceKeys.aphd();
        }

        public override string SqlDatediff(string timeformat, string datestart, string dateend)
        {
            // Passes the unit, the start date and the end date in that order.
            return Core2.ResourceKeys.beim() + timeformat + Core2.ResourceKeys.aixa() + datestart + Core2.ResourceKeys.aixa() + dateend + Core2.ResourceKeys.aphd();
        }

        public override string convertCastSqlType(string ctype)
        {
            // Four specific type strings, checked in two pairs, all become the ahuz string. Any
            // other ctype is returned unchanged.
            if (ctype == Core2.ResourceKeys.avqi() || ctype == Core2.ResourceKeys.aijk())
            {
                return Core2.ResourceKeys.ahuz();
            }

            if (ctype == Core2.ResourceKeys.avqg() || ctype == Core2.ResourceKeys.aiiw())
            {
                return Core2.ResourceKeys.ahuz();
            }

            return ctype;
        }

        public override string SqlRound(string expression, string numType, string funType)
        {
            // numType becomes the second argument. funType is not used.
            return Core2.ResourceKeys.beib() + expression + Core2.ResourceKeys.aixa() + numType + Core2.ResourceKeys.aphd();
        }
    }
}
