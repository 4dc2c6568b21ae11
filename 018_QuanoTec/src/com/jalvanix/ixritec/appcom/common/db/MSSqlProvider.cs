/*
 * SQL Server version of BaseProvider. It creates SqlClient connections, commands and adapters, and
 * turns parameter descriptions into typed SqlParameters. It reads table and column descriptions,
 * identity seed and step, primary keys, and table and view names by running queries through the
 * base class's ExecDataTable and ExecFirstColumn. The Sql* overrides return SQL text built by
 * joining fixed resource strings around the caller's expressions. ConnectionString should be set,
 * through a constructor or the property, before GetConnection is used.
 */
namespace com.jalvanix.ixritec.appcom.common.db
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using QuanoTec.Util.Com;
    using System.Data.SqlClient;
    using com.jalvanix.ixritec.appcom.common.framework;

    /// <summary>
    /// Sql Server 数据库实现系统
    /// </summary>
    public class MSSqlProvider : BaseProvider
    {
        #region 构造子

        /// <summary>
        /// Chains to the two-argument constructor with an empty connection string and a command
        /// timeout of 3600.
        /// </summary>
        public MSSqlProvider()
            : this(string.Empty)
        {
        }

        public MSSqlProvider(string connectionString)
            : this(connectionString, 3600)
        {
        }

        public MSSqlProvider(string connectionString, int commandTimeout)
        {
            this.ConnectionString = connectionString;
            this.CommandTimeout = commandTimeout;
        }

        /// <summary>
        /// Creates a new SqlConnection from the current ConnectionString on every call and wraps it
        /// in ZmConnection.
        /// </summary>
        public override ZmConnection GetConnection()
        {
            return new ZmConnection(new SqlConnection(this.ConnectionString));
        }

        #endregion

        /// <summary>
        /// 初始化命令参数
        /// </summary>
        public override void AddCmdParam(DbCommand cmd, TalreViaParam parm, object val)
        {
            // The cast uses as, so a command that is not a SqlCommand gives null and the next
            // Parameters access throws. Commands should come from CreateCommand.
            SqlCommand sqlcmd = cmd as SqlCommand;
            SqlDbType dbtype = this.ToSqlDbType(parm.DataType);
            // For NVarChar, a LenSize of 8000 or more adds the parameter with size -1, which
            // SqlClient treats as nvarchar(max). For example, LenSize 8000 gives size -1, while
            // LenSize 4000 adds the parameter with no size.
            if (dbtype == SqlDbType.NVarChar && parm.LenSize >= 8000)
            {
                sqlcmd.Parameters.Add(this.GetParameterTag().ToString() + parm.ParamName, dbtype, -1);
            }
            else
            {
                sqlcmd.Parameters.Add(this.GetParameterTag().ToString() + parm.ParamName, dbtype);
            }

            // A null val becomes DBNull.Value so SQL NULL is sent. The lookup key must be built
            // the same way (tag plus ParamName) as in the Add call above.
            sqlcmd.Parameters[this.GetParameterTag().ToString() + parm.ParamName].Value = val == null ? DBNull.Value : val;
            // Direction is set only for output-type parameters. All other parameters keep the
            // default Input direction.
            if(parm.isInOutTypeOut())
            {
                sqlcmd.Parameters[this.GetParameterTag().ToString() + parm.ParamName].Direction = parm.getParameterDirection();
            }
        }

        /// <summary>
        /// 新增数据类型 DataType 1字符串类型转义为mssql数据库类型 type
        /// </summary>
        private SqlDbType ToSqlDbType(string dataType)
        {
            // Checks run in order with ordinal string equality, and the first match wins. A null
            // type, or any string not matched below, falls through to NVarChar.
            if (dataType != null)
            {
                if (dataType == Core2.ResourceKeys.akrr())
                {
                    return SqlDbType.Image;
                }

                if (dataType == Core2.ResourceKeys.akrs() || dataType == Core2.ResourceKeys.aino())
                {
                    return SqlDbType.DateTime;
                }

                if (dataType == Core2.ResourceKeys.akrq())
                {
                    return SqlDbType.Float;
                }

                if (dataType == Core2.ResourceKeys.aibu())
                {
                    return SqlDbType.Int;
                }

                if (dataType == Core2.ResourceKeys.aici() || dataType == Core2.ResourceKeys.akrv())
                {
                    return SqlDbType.BigInt;
                }

                if (dataType == Core2.ResourceKeys.ainp())
                {
                    return SqlDbType.Decimal;
                }

                if (dataType == Core2.ResourceKeys.akrw() || dataType == Core2.ResourceKeys.ahzn())
                {
                    return SqlDbType.Bit;
                }
            }

            return SqlDbType.NVarChar;
        }

        /// <summary>
        /// Like AddCmdParam, this depends on cmd being a SqlCommand. Any other type reaches the
        /// adapter as null.
        /// </summary>
        public override DbDataAdapter CreateDbDataAdapter(DbCommand cmd)
        {
            return new SqlDataAdapter(cmd as SqlCommand);
        }

        /// <summary>
        /// Lets the ZmConnection wrapper set up the new command before it is returned.
        /// </summary>
        public override DbCommand CreateCommand(ZmConnection connection)
        {
            var cmd = new SqlCommand();
            connection.InitCommand(cmd);
            return cmd;
        }

        public override string getProviderName()
        {
            return Core2.ResourceKeys.amjp();
        }

        public override string FetchTableDescription(string tableName)
        {
            // The table name is placed between two fixed strings to form the query.
            DataTable table = this.ExecDataTable(Core2.ResourceKeys.aprg() + tableName + Core2.ResourceKeys.aiyr());
            // Only the first row's description column is used. A null table or an empty result
            // falls back to the base implementation.
            if (table != null && table.Rows.Count > 0)
            {
                return QuanoTec.Util.Com.DbUtil.GetRowStringValue(table.Rows[0], Core2.ResourceKeys.aizf());
            }

            return base.FetchTableDescription(tableName);
        }

        /// <summary>
        /// 获取数据表字段描述定义
        /// </summary>
        public override Dictionary<string, string> FetchColumnDescription(string tableName)
        {
            var dict = new Dictionary<string, string>();

            // These three starting values are all replaced below before they are used.
            string sql = Core2.ResourceKeys.ahpr();
            string strColName = Core2.ResourceKeys.ahpr();
            string strDescription = Core2.ResourceKeys.ahpr();

            sql = Core2.ResourceKeys.aprd();

            sql = sql + Core2.ResourceKeys.apre();
            sql = sql + Core2.ResourceKeys.aprf()
                + tableName + Core2.ResourceKeys.aiyr();
            strColName = Core2.ResourceKeys.ajsv();
            strDescription = Core2.ResourceKeys.aizf();

            if (!string.IsNullOrEmpty(sql))
            {
                DataTable dt = this.ExecDataTable(sql);
                DataRowCollection drc = dt.Rows;
                // Maps column name to description. A repeated column name makes Dictionary.Add
                // throw ArgumentException.
                foreach (DataRow dr in drc)
                {
                    dict.Add(QuanoTec.Util.Com.DbUtil.GetRowStringValue(dr, strColName), QuanoTec.Util.Com.DbUtil.GetRowStringValue(dr, strDescription));
                }
            }

            return dict;
        }

        public override ZmHash FetchIdentityInfo(string tableName, string columnName)
        {
            var hash = new ZmHash();
            // Seed and Step stay at 1 when no row names the column.
            long Seed = 1;
            long Step = 1;
            DataTable dt = this.ExecDataTable(Core2.ResourceKeys.apqn() + tableName + Core2.ResourceKeys.apqo());
            // Every matching row overwrites Seed and Step, so if several rows match, the last one
            // wins. For example, rows for columns A and B with columnName B give B's seed and
            // step.
            foreach (DataRow dr in dt.Rows)
            {
                if (QuanoTec.Util.Com.DbUtil.GetRowStringValue(dr, Core2.ResourceKeys.ajsv()) == columnName)
                {
                    Seed = Convert.ToInt64(dr[Core2.ResourceKeys.apqp()]);
                    Step = Convert.ToInt64(dr[Core2.ResourceKeys.apqq()]);
                }
            }

            // The result always holds both keys, whether or not a match was found.
            hash.Add(Core2.ResourceKeys.appy(), Seed);
            hash.Add(Core2.ResourceKeys.appz(), Step);
            return hash;
        }

        public override ZmStringList GetPrimaryKeyList(string tableName)
        {
            var list = new ZmStringList();
            DataTable dt = this.ExecDataTable(Core2.ResourceKeys.apqr() + tableName + Core2.ResourceKeys.aiyr());
            foreach (DataRow dr in dt.Rows)
            {
                // The direct string cast throws InvalidCastException if the key column holds
                // DBNull.
                list.Add((string)dr[Core2.ResourceKeys.apqs()]);
            }

            return list;
        }

        public override string SqlCastVarchar(string field, int len)
        {
            // The length goes into the text through ToString. For example, len 50 puts "50"
            // between the two closing strings.
            return Core2.ResourceKeys.behd() + field + Core2.ResourceKeys.bohc() + len.ToString() + Core2.ResourceKeys.bohd();
        }

        public override ZmStringList GetAllTables()
        {
            // Returns the first column of each row that the fixed query gives back.
            return this.ExecFirstColumn(Core2.ResourceKeys.apsg());
        }

        public override ZmStringList GetAllViews()
        {
            return this.ExecFirstColumn(Core2.ResourceKeys.apsk());
        }

        /// <summary>
        /// Fills caller-supplied maps of function-name replacements. The bcix entry goes into the
        /// raw map and all the others go into the function map. Some pairs are the reverse of the
        /// MySqlProvider mapping.
        /// </summary>
        public override void replaceSqlFunsSetKeyValues(ZmHash replaceFunKeyValues, ZmHash replaceRawKeyValues)
        {
            replaceFunKeyValues.Add(Core2.ResourceKeys.aiui(), Core2.ResourceKeys.aiup());
            replaceFunKeyValues.Add(Core2.ResourceKeys.aiuu(), Core2.ResourceKeys.aiip());
            replaceFunKeyValues.Add(Core2.ResourceKeys.aiuz(), Core2.ResourceKeys.aiip());
            replaceFunKeyValues.Add(Core2.ResourceKeys.bebm(), Core2.ResourceKeys.aiwp());
            replaceFunKeyValues.Add(Core2.ResourceKeys.aitf(), Core2.ResourceKeys.bohe());
            replaceRawKeyValues.Add(Core2.ResourceKeys.bcix(), Core2.ResourceKeys.bohe());
            replaceFunKeyValues.Add(Core2.ResourceKeys.aiqe(), Core2.ResourceKeys.aiqg());
            replaceFunKeyValues.Add(Core2.ResourceKeys.aiqp(), Core2.ResourceKeys.aiqn());
        }

        public override string SqlTrim(string expression)
        {
            return Core2.ResourceKeys.bohf() + expression + Core2.ResourceKeys.bohg();
        }

        public override string SqlCeil(string expression)
        {
            return Core2.ResourceKeys.bohh() + expression + Core2.ResourceKeys.aphd();
        }

        public override string SqlUuid()
        {
            return Core2.ResourceKeys.bohi();
        }

        public override string SqlDateFormat(string timestring, string format)
        {
            // Converts the format for this provider's name before it is placed as the second
            // argument.
            return Core2.ResourceKeys.beii() + timestring + Core2.ResourceKeys.aixa() + this.dataFormatConvert(format, this.getProviderName()) + Core2.ResourceKeys.aphd();
        }

        public override string SqlStrftime(string format, string timestring)
        {
            // Produces the same text as SqlDateFormat. Only the order of the parameters is
            // swapped.
            return Core2.ResourceKeys.beii() + timestring + Core2.ResourceKeys.aixa() + this.dataFormatConvert(format, this.getProviderName()) + Core2.ResourceKeys.aphd();
        }

        public override string SqlTimestampdiff(string timeformat, string datestart, string dateend)
        {
            // The unit text comes first, then the start date, then the end date, separated by the
            // same separator string.
            return Core2.ResourceKeys.beil() + timeformat + Core2.ResourceKeys.aixa() + datestart + Core2.ResourceKeys.aixa() + dateend + Core2.ResourceKeys.aphd();
        }

        public override string SqlRound(string expression)
        {
            // Takes a single expression. Unlike the MySQL override, it has no numeric-type
            // argument.
            return Core2.ResourceKeys.beib() + expression + Core2.ResourceKeys.bohj();
        }
    }
}
