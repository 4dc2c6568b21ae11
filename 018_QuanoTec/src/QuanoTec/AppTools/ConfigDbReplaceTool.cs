/*
 * Rewrites text stored in configuration database tables, either by running per-column SQL
 * statements or by loading rows into memory and writing back only the values that changed.
 * ReplaceCfgDb walks every physical table and column, uses GetColumnDataType to keep string-typed
 * columns, and hands each one to ReplaceCfgDbSingle. That method either runs an update or, in find
 * mode, only queries and logs where a key occurs. ReplaceCfgDb6 converts rule placeholders in one
 * table, and two internal helpers send linked-server setup commands. Quoted values pass through
 * EscapeSqlText before being concatenated into SQL.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Services;
using Utilities;
using QuanoTec.Framework.ADO;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;

namespace QuanoTec.AppTools
{
	public class ConfigDbReplaceTool
	{
		/// <summary>
		/// Loads every row of ZCFG06D and rewrites its RULE1 column through UpdateRuleColumn, then
		/// writes one fixed log line.
		/// </summary>
		public static void ReplaceCfgDb6(SysSetDatabase database, Dictionary<string, string> replaceList, StringBuilder sbrMsg, DelLogWriter log)
		{
			DataTable dataTable = ProviderFactory.CreateProvider(database).ExecDataSet("select * from ZCFG06D").Tables[0];
			ConfigDbReplaceTool.UpdateRuleColumn(database, dataTable, "RULE1");
			log.Invoke(LogType.SystemInformation, "已修改-表名:", 78);
		}

		private static void UpdateRuleColumn(SysSetDatabase d, DataTable tab, string str_col)
		{
			foreach (object obj in tab.Rows)
			{
				DataRow dataRow = (DataRow)obj;
				string text = ConfigDbReplaceTool.ConvertRuleExpression(dataRow[str_col].ToString());
				string text2 = dataRow["ID"].ToString();
				string cmdText = Core2.ResourceKeys.azbl() + str_col + Core2.ResourceKeys.azbm() + ConfigDbReplaceTool.EscapeSqlText(text2) + "'";
				IProvider provider = ProviderFactory.CreateProvider(d);
				provider.AddParameter("@rule1", text);
				provider.ExecNonQuery(cmdText);
			}
		}

		/// <summary>
		/// Two passes run in sequence, and the second pass sees the first pass's output. ${Name}
		/// and then +{Name} are each replaced by their own pair of fragments around the captured
		/// name, after CaseConverter.LowerFirstLetter. The group needs at least one character, so
		/// "${}" is left unchanged.
		/// </summary>
		private static string ConvertRuleExpression(string str)
		{
			string text = "\\$\\{(?<fieldname>.[^\\}]*)\\}";
			string input = Regex.Replace(str, text, new MatchEvaluator((Match m) => Core2.ResourceKeys.aqcd() + CaseConverter.LowerFirstLetter(m.Groups[Core2.ResourceKeys.aknj()].Value) + Core2.ResourceKeys.apzl()));
			text = "\\+\\{(?<fieldname>.[^\\}]*)\\}";
			return Regex.Replace(input, text, new MatchEvaluator((Match m) => Core2.ResourceKeys.bnps() + CaseConverter.LowerFirstLetter(m.Groups[Core2.ResourceKeys.aknj()].Value) + Core2.ResourceKeys.bnpt()));
		}

		/// <summary>
		/// Only TEXT and VARCHAR columns are processed here, with no extra filter ("1=1"). In find
		/// mode nothing is written, and per-table success lines are suppressed so the log holds
		/// only hits.
		/// </summary>
		public static void ReplaceCfgDb(SysSetDatabase database, Dictionary<string, string> replaceList, StringBuilder sbrMsg, DelLogWriter log, bool isFind = false)
		{
			List<string> list = PhysicalFactory.GetAllTables(database);
			foreach (string tableName in list)
			{
				DataTable dataTable = PhysicalFactory.QuerySchemaTable(database, tableName, null, false, false);
				foreach (object obj in dataTable.Rows)
				{
					DataRow dataRow = (DataRow)obj;
					string text = Convert.ToString(dataRow["COLUMN_NAME"]);
					DbCommonDataType dbCommonDataType = ConfigDbReplaceTool.GetColumnDataType(dataTable, text, database, dataRow);
					if (dbCommonDataType == DbCommonDataType.TEXT || dbCommonDataType == DbCommonDataType.VARCHAR)
					{
						ConfigDbReplaceTool.ReplaceCfgDbSingle(tableName, text, dbCommonDataType, database, replaceList, "1=1", log, isFind);
					}
				}
				if (!isFind)
				{
					log.Invoke(LogType.SystemInformation, "替换成功-表名:" + tableName, 78);
				}
			}
		}

		/// <summary>
		/// Runs a single replacement against one fixed table and column, collecting log output into
		/// a local builder. The filter starts with " and" because it is appended after a condition
		/// in the generated SQL; the earlier "1=1" assignment is overwritten before use.
		/// </summary>
		public static void TestReplaceDb()
		{
			StringBuilder stringBuilder = new StringBuilder();
			string tableName = "bakcfg_tableset_zcfg01a";
			string colName = "rule1";
			DbCommonDataType dataType = DbCommonDataType.TEXT;
			SysSetDatabase database = AppEnvironment.PRIMARY_DB;
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			dictionary.Add("jdbc_userName", "sample.db_user");
			DelLogWriter log = delegate(LogType type, string msg, int logMsgType)
			{
				stringBuilder.Append(msg);
			};
			string addWheres = "1=1";
			addWheres = " and stylecode in ('XT-JCZL-BGLBSZ', 'XT-JCZL-WRY')";
			ConfigDbReplaceTool.ReplaceCfgDbSingle(tableName, colName, dataType, database, dictionary, addWheres, log, false);
		}

		/// <summary>
		/// Issues one statement per replaceList key, in the dictionary's enumeration order, so a
		/// later key can match text produced by an earlier replacement. Each key gets a fresh
		/// provider.
		/// </summary>
		public static void ReplaceCfgDbSingle(string tableName, string colName, DbCommonDataType dataType, SysSetDatabase database, Dictionary<string, string> replaceList, string addWheres, DelLogWriter log, bool isFind = false)
		{
			foreach (string text in replaceList.Keys)
			{
				string newStr = replaceList[text];
				string setStrSql = colName;
				string wheres = "1=1";
				if (!isFind)
				{
					// On SQL Server, TEXT columns are wrapped in Convert(nvarchar(max), …) so the
					// surrounding expression works on nvarchar(max) instead of the legacy text
					// type. Both operands are evaluated because this is a non-short-circuit &.
					if (dataType == DbCommonDataType.TEXT & database.DbType == DatabaseType.SqlServer)
					{
						setStrSql = "Convert(nvarchar(max)," + colName + ")";
					}
					wheres = "update " + tableName + " set " + colName + Core2.ResourceKeys.azby() + setStrSql + Core2.ResourceKeys.apgl() + ConfigDbReplaceTool.EscapeSqlText(text) + Core2.ResourceKeys.ahty() + ConfigDbReplaceTool.EscapeSqlText(newStr) + Core2.ResourceKeys.azbz() + colName + Core2.ResourceKeys.aqiy() + ConfigDbReplaceTool.EscapeSqlText(text) + Core2.ResourceKeys.avei() + addWheres;
				}
				else
				{
					wheres = Core2.ResourceKeys.azca() + tableName + Core2.ResourceKeys.azcb() + colName + Core2.ResourceKeys.aqiy() + ConfigDbReplaceTool.EscapeSqlText(text) + Core2.ResourceKeys.avei() + addWheres;
				}
				IProvider provider = ProviderFactory.CreateProvider(database);
				if (isFind)
				{
					// A hit is reported when the query returns at least one row; an empty or null
					// result is silent.
					DataSet dataSet = provider.ExecDataSet(wheres);
					if (dataSet != null && dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
					{
						log.Invoke(LogType.SystemInformation, "查询-存在表名:" + tableName + "--列名:" + colName, 70);
					}
				}
				else
				{
					provider.ExecNonQuery(wheres);
				}
			}
		}

		/// <summary>
		/// Falls back to NA when neither branch matches. The colName argument is not read; values
		/// come from dataRow.
		/// </summary>
		private static DbCommonDataType GetColumnDataType(DataTable dtColInfo, string colName, SysSetDatabase database, DataRow dataRow)
		{
			DbCommonDataType dbCommonDataType = DbCommonDataType.NA;
			if (dtColInfo.Columns.Contains("TYPE_NAME"))
			{
				string text = Convert.ToString(dataRow["TYPE_NAME"]);
				int num = DataConvert.ToInt32(dataRow["PRECISION"]);
				int num2 = DataConvert.ToInt32(dataRow["LENGTH"]);
				int num3 = DataConvert.ToInt32(dataRow["SCALE"]);
				// Lengths of 255 and above are treated as unknown (0). A nonzero length then
				// clears precision, so for example length 50 gives precision 0 and length 300
				// keeps its precision. The resulting length is passed in both of the last two
				// positions of ParseDbType.
				if (num2 >= 255)
				{
					num2 = 0;
				}
				if (num2 > 0)
				{
					num = 0;
				}
				dbCommonDataType = DataTypeMapper.ParseDbType(text, database.DbType, num, num2, num2);
			}
			else if (Convert.ToString(dataRow["DataType"]).Contains("varchar"))
			{
				dbCommonDataType = DbCommonDataType.VARCHAR;
			}
			return dbCommonDataType;
		}

		/// <summary>
		/// Unlike ReplaceCfgDb, this also includes CHAR columns and skips the "ID" column, which is
		/// used as the row key. Tables that are null or empty are skipped without a log line. Other
		/// tables are logged even when nothing changed.
		/// </summary>
		public static void ReplaceCfgDbMemory(SysSetDatabase database, Dictionary<string, string> replaceList, StringBuilder sbrMsg, DelLogWriter log)
		{
			string text = "ID";
			List<string> list = PhysicalFactory.GetAllTables(database);
			foreach (string text2 in list)
			{
				DataTable dataTable = LoadGenData.SelectSql("select * from " + text2 + Core2.ResourceKeys.aiym());
                if (dataTable != null)
                {
                    if (dataTable.Rows.Count != 0)
                    {
                        DataTable dataTable2 = PhysicalFactory.QuerySchemaTable(database, text2, null, false, false);
                        Dictionary<string, DbCommonDataType> dictionary = new Dictionary<string, DbCommonDataType>();
                        foreach (object obj in dataTable2.Rows)
                        {
                            DataRow dataRow = (DataRow)obj;
                            string columnName = Convert.ToString(dataRow["COLUMN_NAME"]);
                            if (!(columnName == text))
                            {
                                DbCommonDataType dbCommonDataType = ConfigDbReplaceTool.GetColumnDataType(dataTable2, columnName, database, dataRow);
                                if (dbCommonDataType == DbCommonDataType.TEXT || dbCommonDataType == DbCommonDataType.VARCHAR || dbCommonDataType == DbCommonDataType.CHAR)
                                {
                                    // Add throws if the schema lists the same column name twice.
                                    dictionary.Add(columnName, dbCommonDataType);
                                }
                            }
                        }
                        if (dictionary.Count > 0)
                        {
                            foreach (object obj2 in dataTable.Rows)
                            {
                                DataRow dataRow2 = (DataRow)obj2;
                                Dictionary<string, string> dictionary2 = new Dictionary<string, string>();
                                foreach (string text3 in dictionary.Keys)
                                {
                                    string rowStringValue = DbUtil.GetRowStringValue(dataRow2, text3);
                                    if (!string.IsNullOrEmpty(rowStringValue))
                                    {
                                        string text4 = rowStringValue;
                                        // Replacements chain in key order: with {"a":"b","b":"c"},
                                        // a value "a" becomes "b" and then "c".
                                        foreach (string key in replaceList.Keys)
                                        {
                                            string newValue = replaceList[key];
                                            text4 = text4.Replace(key, newValue);
                                        }
                                        // Only columns whose value actually changed are collected,
                                        // so unchanged rows produce no update.
                                        if (!(rowStringValue == text4))
                                        {
                                            dictionary2.Add(text3, text4);
                                        }
                                    }
                                }
                                if (dictionary2.Count > 0)
                                {
                                    string rowStringValue2 = DbUtil.GetRowStringValue(dataRow2, text);
                                    IProvider provider = ProviderFactory.CreateProvider(database);
                                    List<string> list2 = new List<string>();
                                    foreach (string text5 in dictionary2.Keys)
                                    {
                                        // Each changed column is bound under its own name and
                                        // referenced as ParameterTag plus that name, for example
                                        // "col=@col" when the tag is "@". The row is then matched
                                        // by its escaped ID value.
                                        provider.AddParameter(text5, dictionary2[text5]);
                                        list2.Add(text5 + "=" + provider.ParameterTag.ToString() + text5);
                                    }
                                    string cmdText = "update " + text2 + " set " + string.Join(",", list2) + " where " + text + "='" + ConfigDbReplaceTool.EscapeSqlText(rowStringValue2) + "'";
                                    provider.ExecNonQuery(cmdText);
                                }
                            }
                        }
                        log.Invoke(LogType.SystemInformation, "已修改-表名:" + text2, 78);
                    }
                }

			}
		}

		internal static void RunTableSql(SysSetDatabase database, string server, string dataSource, string user, string password, StringBuilder sbrMsg, DelLogWriter log)
		{
			// Concatenates the escaped user, password, server and data source between fixed
			// fragments, executes the command once, then logs that the Oracle database link step
			// completed.
			string cmdText = Core2.ResourceKeys.azce() + ConfigDbReplaceTool.EscapeSqlText(user) + Core2.ResourceKeys.azcf() + ConfigDbReplaceTool.EscapeSqlText(password) + Core2.ResourceKeys.azcg() + ConfigDbReplaceTool.EscapeSqlText(server) + Core2.ResourceKeys.azch() + ConfigDbReplaceTool.EscapeSqlText(dataSource) + Core2.ResourceKeys.akhb();
			ProviderFactory.CreateProvider(database).ExecNonQuery(cmdText);
			log.Invoke(LogType.SystemInformation, "创建ORACLE DBLINK完成", 79);
		}

		internal static void WriteLogRecord(SysSetDatabase database, int timeout, string user, string password, string ip, string port, int connectTimeout, int commandTimeout, StringBuilder sbrMsg, DelLogWriter log)
		{
			// The timeout values are integers and are not escaped. The connect and command
			// timeouts are wrapped in tripled quotes, so 30 becomes '''30''', which SQL reads as a
			// string containing '30' with its quotes.
			string cmdText = "exec sp_testLinkedServer '" + timeout.ToString() + "','" + ConfigDbReplaceTool.EscapeSqlText(user) + "','''" + connectTimeout.ToString() + "''','''" + commandTimeout.ToString() + "''','" + ConfigDbReplaceTool.EscapeSqlText(password) + "','" + ConfigDbReplaceTool.EscapeSqlText(ip) + Core2.ResourceKeys.azcp() + ConfigDbReplaceTool.EscapeSqlText(port) + Core2.ResourceKeys.azcq();
			ProviderFactory.CreateProvider(database).ExecNonQuery(cmdText);
			log.Invoke(LogType.SystemInformation, "创建SQLSERVER DBLINK完成", 80);
		}

		/// <summary>
		/// Doubles each single quote, so a'b becomes a''b, and returns null for null. It is applied
		/// to values placed inside quoted literals; table and column names are concatenated
		/// unchanged.
		/// </summary>
		private static string EscapeSqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
	}
}
