/*
 * Supplies the SQLite side of BaseProvider on Microsoft.Data.Sqlite. Connections are
 * SqliteConnection objects wrapped in ZmConnection, commands are bound to that connection and its
 * current transaction, and each TalreViaParam becomes a typed SqliteParameter. Most other members
 * return SQL text in SQLite syntax, built by joining the caller's fragments exactly as passed, so
 * field names, expressions and table names reach the SQL unchanged. FetchSchemaTableExtendData,
 * GetAllTables and GetAllViews use the base class's query helpers to read the database's own
 * catalog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using Microsoft.Data.Sqlite;
using QuanoTec.Util.Com;

namespace com.jalvanix.ixritec.appcom.common.db
{
    public class SQLiteProvider : BaseProvider
    {
        public SQLiteProvider()
        {
        }


        public SQLiteProvider(string constr)
        {
            ConnectionString = constr;
        }

        
        /// <summary>
        /// Each call makes a new, unopened connection from ConnectionString; the caller opens and
        /// closes it through ZmConnection.
        /// </summary>
        public override ZmConnection GetConnection()
        {
            return new ZmConnection(new SqliteConnection(ConnectionString));
        }

        /// <summary>
        /// cmd is expected to be a SqliteCommand, as made by CreateCommand. A Text type with
        /// LenSize 8000 or more gets size -1, and other parameters get no size. A null val is
        /// stored as DBNull.Value so that the parameter is sent as SQL NULL.
        /// </summary>
        public override void AddCmdParam(DbCommand cmd, TalreViaParam parm, object val)
        {
            var sqliteCommand = cmd as SqliteCommand;
            var sqliteType = GetSqliteType(parm.DataType);
            if (sqliteType == SqliteType.Text && parm.LenSize >= 8000)
            {
                sqliteCommand.Parameters.Add(GetParameterTag() + parm.ParamName, sqliteType, -1);
            }
            else
            {
                sqliteCommand.Parameters.Add(GetParameterTag() + parm.ParamName, sqliteType);
            }

            sqliteCommand.Parameters[GetParameterTag() + parm.ParamName].Value = val == null ? DBNull.Value : val;
        }
        /// <summary>
        /// Compares with == against the ZmCommonDataType and resource type names, so matching is
        /// exact and case-sensitive. Null, DATE, DATETIME, VARCHAR and any unknown name end as
        /// Text. INT and the long and bool names give Integer, NUMERIC and the decimal name give
        /// Real, and LOB gives Blob.
        /// </summary>
        private SqliteType GetSqliteType(string type)
        {
            if (type == null)
            {
                return SqliteType.Text;
            }
            if (type == ZmCommonDataType.LOB)
            {
                return SqliteType.Blob;
            }
            if (type == ZmCommonDataType.INT)
            {
                return SqliteType.Integer;
            }
            if (type == ZmCommonDataType.NUMERIC)
            {
                return SqliteType.Real;
            }
            if (type == Core2.ResourceKeys.DecimalTypeName())
            {
                return SqliteType.Real;
            }
            if (type == Core2.ResourceKeys.LongTypeName())
            {
                return SqliteType.Integer;
            }
            if (type == Core2.ResourceKeys.LongTypeAlias())
            {
                return SqliteType.Integer;
            }
            if (type == Core2.ResourceKeys.BoolTypeName())
            {
                return SqliteType.Integer;
            }
            if (type == Core2.ResourceKeys.BoolTypeAlias())
            {
                return SqliteType.Integer;
            }
            if (type == ZmCommonDataType.DATE)
            {
                return SqliteType.Text;
            }
            if (type == ZmCommonDataType.DATETIME)
            {
                return SqliteType.Text;
            }

            return SqliteType.Text;
        }
        public override DbDataAdapter CreateDbDataAdapter(DbCommand cmd)
        {
            return new SqliteDataAdapter(cmd as SqliteCommand);
        }

        /// <summary>
        /// InitCommand attaches the connection and whatever transaction exists at this moment; a
        /// transaction begun later is not seen by this command.
        /// </summary>
        public override DbCommand CreateCommand(ZmConnection connection)
        {
            var sqliteCommand = new SqliteCommand();
            connection.InitCommand(sqliteCommand);
            return sqliteCommand;
        }

        /// <summary>
        /// LAST_INSERT_ROWID is tracked per connection, so this must run on the same connection as
        /// the insert.
        /// </summary>
        public override string SqlGetInsertIncreaseId()
        {
            return "SELECT LAST_INSERT_ROWID()";
        }

        /// <summary>
        /// For example, fields a and b give (a||b).
        /// </summary>
        public override string SqlConcat(params string[] fields)
        {
            return "(" + string.Join("||", fields) + ")";
        }

        public override string SqlIsNull(string field, string nullValue)
        {
            return "IFNULL(" + field + "," + nullValue + ")";
        }

        /// <summary>
        /// A top of 0 adds no LIMIT clause, so all rows come back.
        /// </summary>
        public override string SqlSelectTop(int top, string Tables, string wheres, string orderbys,
            params string[] fields)
        {
            return SqlSelectStartLimit(0, top, Tables, wheres, orderbys, fields);
        }


        /// <summary>
        /// Empty wheres or orderbys leave out that clause. SQLite reads "LIMIT start,count" as
        /// offset then row count, so start 20 and count 10 give "LIMIT 20,10", which returns rows
        /// 21 to 30.
        /// </summary>
        public override string SqlSelectStartLimit(int start, int count, string Tables, string wheres, string orderbys,
            params string[] fields)
        {
            var text = "SELECT ";
            text = text + string.Join(",", fields) + " FROM " + Tables;
            if (!string.IsNullOrEmpty(wheres))
            {
                text = text + " WHERE " + wheres;
            }

            if (!string.IsNullOrEmpty(orderbys))
            {
                text = text + " ORDER BY " + orderbys;
            }

            if (start > 0 || count > 0)
            {
                text = text + " LIMIT " + start.ToString() + "," + count.ToString();
            }

            return text;
        }

        public override string getProviderName()
        {
            return "SQLite";
        }

        /// <summary>
        /// SQLite has no stored procedures, so this reports false.
        /// </summary>
        public override bool isSupportProcedure()
        {
            return false;
        }

        

        /// <summary>
        /// Queries PRAGMA table_info, mapping the second result column to the third. Sizes written in
        /// parentheses are then copied into the matching FIELD_Name rows: "(18,6)" sets decimal
        /// length 18 and scale 6, and "(50)" sets length 50. pyTableName goes into the SQL as
        /// written, so it must carry its own quotes. A repeated key makes Add throw.
        /// </summary>
        public override void FetchSchemaTableExtendData(DataTable schemaTable, string pyTableName)
        {
            var dictionary = new Dictionary<string, string>();
            ExecDataReader("PRAGMA table_info(" + pyTableName + ");", new TalreViaParamList(),
                delegate(IDataReader idr)
                {
                    while (idr.Read())
                    {
                        dictionary.Add(idr.GetString(1), idr.GetString(2));
                    }
                });
            foreach (DataRow dataRow in schemaTable.Rows)
            {
                var rowStringValue = DbUtil.GetRowStringValue(dataRow, "FIELD_Name");
                if (dictionary.ContainsKey(rowStringValue))
                {
                    var text = dictionary[rowStringValue];
                    if (text.Contains('(') && text.Contains(')'))
                    {
                        var text2 = text.Split('(')[1].Split(')')[0].Trim();
                        if (text2.Contains(','))
                        {
                            var array = text2.Split(',');
                            // Convert.ToInt32 throws FormatException if a size inside the
                            // parentheses is not a number.
                            var num = Convert.ToInt32(array[0].Trim());
                            var num2 = Convert.ToInt32(array[1].Trim());
                            dataRow[Core2.ResourceKeys.DBTableDecimalLength()] = num;
                            dataRow[Core2.ResourceKeys.DBTableDecimalScale()] = num2;
                        }
                        else
                        {
                            var num3 = Convert.ToInt32(text2.Trim());
                            dataRow[Core2.ResourceKeys.DBTableLength()] = num3;
                        }
                    }
                }
            }
        }

        public override ZmStringList GetAllTables()
        {
            // sqlite_master also lists SQLite's own tables, such as sqlite_sequence, when they
            // exist.
            return ExecFirstColumn(
                "SELECT tbl_name FROM sqlite_master where type ='table'");
        }

        public override ZmStringList GetAllViews()
        {
            return ExecFirstColumn(
                "SELECT tbl_name FROM sqlite_master where type ='view'");
        }

        /// <summary>
        /// Registers names from other dialects for rewriting: function names go into
        /// replaceFunKeyValues and whole tokens into replaceRawKeyValues. Both nvl and nvl2 become
        /// IFNULL.
        /// </summary>
        public override void replaceSqlFunsSetKeyValues(ZmHash replaceFunKeyValues, ZmHash replaceRawKeyValues)
        {
            replaceFunKeyValues.Add("ifnull", "IFNULL");
            replaceFunKeyValues.Add("nvl", "IFNULL");
            replaceFunKeyValues.Add("nvl2", "IFNULL");
            replaceRawKeyValues.Add("getdate", "NOW()");
            replaceRawKeyValues.Add("sysdate", "NOW()");
            replaceFunKeyValues.Add("substring", "SUBSTR");
        }

        /// <summary>
        /// STRFTIME returns text that is zero-padded for month and day, so "%m" gives "03" rather
        /// than 3.
        /// </summary>
        public override string SqlYear(string expression)
        {
            return "STRFTIME('%Y', " + expression + ")";
        }

        public override string SqlMonth(string expression)
        {
            return "STRFTIME('%m', " + expression + ")";
        }

        public override string SqlDay(string expression)
        {
            return "STRFTIME('%d', " + expression + ")";
        }

        public override string SqlLength(string expression)
        {
            return "LENGTH(" + expression + ")";
        }

        public override string SqlRand()
        {
            return "RANDOM()";
        }

        

        public override string SqlConvertDate(string ctype, string date, string format)
        {
            return "STRFTIME(" + date + ")";
        }

        public override string SqlUuid()
        {
            return "NEWID()";
        }

        /// <summary>
        /// SUBSTR is 1-based, so "abcdef" with len 3 gives "abc".
        /// </summary>
        public override string SqlLeft(string expression, string len)
        {
            return "SUBSTR(" + expression + ",1," + len + ")";
        }

        /// <summary>
        /// A negative start counts from the end, so SUBSTR('abcdef',-(2)) gives "ef". len is
        /// wrapped in parentheses so that an expression is negated as a whole.
        /// </summary>
        public override string SqlRight(string expression, string len)
        {
            return "SUBSTR(" + expression + ",-(" + len + "))";
        }

        public override string SqlNow()
        {
            return "NOW()";
        }

        /// <summary>
        /// The format is converted by the base dataFormatConvert for this provider's name before it
        /// reaches STRFTIME.
        /// </summary>
        public override string SqlFormat(string timestring, string format)
        {
            return "STRFTIME(" + dataFormatConvert(format, getProviderName()) + "," + timestring + ")";
        }

        public override string SqlDateFormat(string timestring, string format)
        {
            return "STRFTIME(" + dataFormatConvert(format, getProviderName()) + "," + timestring + ")";
        }

        public override string SqlDatediff(string timeformat, string datestart, string dateend)
        {
            return SqlTimestampdiff(timeformat, datestart, dateend);
        }

        /// <summary>
        /// Returns the factor for a unit; "day" and any unlisted unit give 1.0.
        /// </summary>
        private double GetPrecision(string unit)
        {
            if (!(unit == "day"))
            {
                if (unit == "hour")
                {
                    return 24.0;
                }

                if (unit == "minute")
                {
                    return 1440.0;
                }

                if (unit == "second")
                {
                    return 86400.0;
                }

                if (unit == "month")
                {
                    return 0.033;
                }

                if (unit == "year")
                {
                    return 0.0027;
                }

                return 1.0;
            }

            return 1.0;
        }

        /// <summary>
        /// timeformat is trimmed and lowercased, so " Hour " selects 24. Days come straight from
        /// the julianday difference, unrounded; other units place the factor and both dates into
        /// the ROUND template built from the resource keys. The factor is printed with the
        /// invariant culture so it keeps a "." decimal point under any locale.
        /// </summary>
        public override string SqlTimestampdiff(string timeformat, string datestart, string dateend)
        {
            var text = timeformat.Trim().ToLower();
            var precision = GetPrecision(text);
            if (text == "day")
            {
                return "julianday(" + dateend + ")-julianday(" + datestart + ")";
            }

            return "ROUND(" + precision.ToString(System.Globalization.CultureInfo.InvariantCulture) + Core2.ResourceKeys.ScaledDiffStart() + dateend + Core2.ResourceKeys.ScaledDiffMiddle() + datestart + Core2.ResourceKeys.ScaledDiffEnd();
        }

        /// <summary>
        /// Matching is exact and case-sensitive. nchar, nvarchar2, char and varchar2 all become
        /// NVARCHAR, datetime becomes DATE, and other names pass through unchanged.
        /// </summary>
        public override string convertCastSqlType(string ctype)
        {
            if (ctype == "nchar" || ctype == "nvarchar2")
            {
                return "NVARCHAR";
            }

            if (ctype == "char" || ctype == "varchar2")
            {
                return "NVARCHAR";
            }

            if (ctype == "datetime")
            {
                return "DATE";
            }

            return ctype;
        }

        /// <summary>
        /// numType becomes ROUND's digits argument, so "2" rounds to two decimal places.
        /// </summary>
        public override string SqlRound(string expression, string numType, string funType)
        {
            return "ROUND(" + expression + "," + numType + ")";
        }
    }
}
