/*
 * Reads table schemas from a MySQL source database, merges them into the form tables held in
 * DocDataContent.Current, and reshapes table and column names, types and control tags for a SQL
 * Server database. RunOaImport drives the run: it loads the source schemas, loads column and table
 * definitions from the SQL Server database, registers scenes, appends source tables the document
 * lacks, then renames, normalizes and validates every document table. Messages from each step go
 * into one StringBuilder, which is written to a file at the end. Every member is static, so
 * DocDataContent.Current and the static fields are state shared across calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Model;
using Newtonsoft.Json.Linq;
using QuanoTec.Framework.ETL;
using com.jalvanix.ixritec.appcom.common.util;
using Services;
using Utilities;
using QuanoTec.Toolkit.Test;

namespace App.Export
{
	/// <summary>
	/// Holds only static members; callers use it without creating an instance.
	/// </summary>
	internal class OaSchemaImporter
	{
		/// <summary>
		/// Pairs each source type key with a target type value; several keys share one target
		/// value, and one entry maps a value to itself.
		/// </summary>
		private static Dictionary<string, string> FieldTypeMap = new Dictionary<string, string> {
			{ Core2.ResourceKeys.bbyy(), Core2.ResourceKeys.bbyz() },
			{ Core2.ResourceKeys.bbza(), Core2.ResourceKeys.bbzb() },
			{ Core2.ResourceKeys.bbzc(), Core2.ResourceKeys.bbzd() },
			{ Core2.ResourceKeys.bbze(), Core2.ResourceKeys.bbzd() },
			{ Core2.ResourceKeys.bbzf(), Core2.ResourceKeys.bbzg() },
			{ Core2.ResourceKeys.bbzh(), Core2.ResourceKeys.bbzi() },
			{ Core2.ResourceKeys.bbzj(), Core2.ResourceKeys.bbzk() },
			{ Core2.ResourceKeys.aluj(), Core2.ResourceKeys.aluj() },
			{ Core2.ResourceKeys.bbzl(), Core2.ResourceKeys.bbzm() },
			{ Core2.ResourceKeys.bbzn(), Core2.ResourceKeys.bbzo() },
			{ Core2.ResourceKeys.bbzp(), Core2.ResourceKeys.aluj() },
			{ Core2.ResourceKeys.bbzq(), Core2.ResourceKeys.bbzo() },
			{ Core2.ResourceKeys.bbzr(), Core2.ResourceKeys.bbzm() },
			{ Core2.ResourceKeys.bbzs(), Core2.ResourceKeys.bbzt() },
			{ Core2.ResourceKeys.bbzu(), Core2.ResourceKeys.bbzm() },
			{ Core2.ResourceKeys.bbzv(), Core2.ResourceKeys.bbzw() },
			{ Core2.ResourceKeys.bbzx(), Core2.ResourceKeys.bbzy() },
			{ Core2.ResourceKeys.bbzz(), Core2.ResourceKeys.bcaa() },
			{ Core2.ResourceKeys.bcab(), Core2.ResourceKeys.bcac() },
			{ Core2.ResourceKeys.bcad(), Core2.ResourceKeys.bcae() },
			{ Core2.ResourceKeys.bcaf(), Core2.ResourceKeys.bcae() },
			{ Core2.ResourceKeys.bcag(), Core2.ResourceKeys.bcae() },
			{ Core2.ResourceKeys.bcah(), Core2.ResourceKeys.bcai() },
			{ Core2.ResourceKeys.bcaj(), Core2.ResourceKeys.bcak() },
			{ Core2.ResourceKeys.bcal(), Core2.ResourceKeys.bcak() },
			{ Core2.ResourceKeys.bcam(), Core2.ResourceKeys.bcak() },
			{ Core2.ResourceKeys.bcan(), Core2.ResourceKeys.bbzm() },
			{ Core2.ResourceKeys.bcao(), Core2.ResourceKeys.bbzm() },
			{ Core2.ResourceKeys.bcap(), Core2.ResourceKeys.bbzi() },
			{ Core2.ResourceKeys.bcaq(), Core2.ResourceKeys.bcar() },
			{ Core2.ResourceKeys.alfb(), Core2.ResourceKeys.bcas() },
			{ Core2.ResourceKeys.bcat(), Core2.ResourceKeys.bcau() },
			{ Core2.ResourceKeys.bcav(), Core2.ResourceKeys.aluj() }
		};

		/// <summary>
		/// 存储文档的所有对应场景 
		/// </summary>
		private static List<string> SceneList = new List<string>();

		/// <summary>
		/// 是否只加载名称包含指定标识的表
		/// </summary>
		public static bool OnlyFilteredTables = false;

		/// <summary>
		/// Describes the MySQL source database on the standard port 3306; Remark copies Name, and
		/// the database is marked enabled.
		/// </summary>
		public static SysSetDatabase CreateMySqlSettings()
		{
			SysSetDatabase analyDb = new SysSetDatabase()
			{
				DbType = DatabaseType.MySql,
				DbDataSource = Core2.ResourceKeys.bccr(),
				DbUserName = Core2.ResourceKeys.bccs(),
				DbUserPwd = Core2.ResourceKeys.bccs(),
				DbDbName = Core2.ResourceKeys.bcgx(),
				DbPort = 3306,
				Name = Core2.ResourceKeys.bcgx()
			};
			analyDb.Remark = analyDb.Name;
			analyDb.IsEnabled = true;
			return analyDb;
		}

		/// <summary>
		/// Runs the full import in a fixed order, because each step reads what the previous one
		/// left in the context or in DocDataContent.Current.
		/// </summary>
		public static void RunOaImport()
		{
			StringBuilder sbrMsg = new StringBuilder();

			SysSetDatabase database = CreateMySqlSettings();

			// Every physical table name in the source; LoadTableSchemas may keep only some of them
			// when OnlyFilteredTables is set.
			List<string> allTables = PhysicalFactory.GetAllTables(database);

			// 获取原有表结构的所有字段信息
			Dictionary<string, SysSetTable> tableDics = LoadTableSchemas(allTables, database, sbrMsg);

			//校验目标库表结构
			Dictionary<string, FieldDefinition> colDic = new Dictionary<string, FieldDefinition>();
			// Column definitions are keyed by column code and table definitions by schema name,
			// matching the keys LoadDictionaries uses.
			Dictionary<string, TableDefinition> tabDic = new Dictionary<string, TableDefinition>();
			SysSetDatabase targetDb = CreateSqlServerSettings();
			// Loads both dictionaries from the SQL Server database, so they reflect what that
			// database already holds before anything is changed.
			LoadDictionaries(colDic, tabDic, targetDb);

			// Scenes are registered before any table is appended, so templates exist by the time
			// table definitions are consulted.
			RegisterScenes(tabDic);
			TestImportOaContext context = new TestImportOaContext
			{
				sbrMsg = sbrMsg,
				database = database,
				tableDics = tableDics,
				allTables = allTables
			};
			// Gives the context both definition dictionaries; this must happen before
			// AppendMissingTables and ProcessDocTables, which look up StyleInfoMap() and
			// TemplateInfoMap() by key.
			context.StyleInfoMap(colDic);
			context.StyleInfoMap(tabDic);
			// Appending first means tables taken from the source also pass through the renaming
			// and validation in ProcessDocTables.
			AppendMissingTables(context);
			ProcessDocTables(context);

			WorkbookExporter exportHelper = new WorkbookExporter();
			string doc = Core2.ResourceKeys.awlw();
			// Exports the workbook only after every table has been renamed and normalized, so it
			// holds the final names and types.
			exportHelper.ExportFormWorkbook(doc);

			// 输出设计文档的所有场景
			foreach (var value in SceneList)
			{
				// Each scene adds three pieces to the message text: a separator, then the scene
				// wrapped in two different pairs of delimiters.
				sbrMsg.Append(Core2.ResourceKeys.bcbd());

				sbrMsg.Append(Core2.ResourceKeys.aiww() + value + Core2.ResourceKeys.avaw());
				sbrMsg.Append(Core2.ResourceKeys.aiww() + value + Core2.ResourceKeys.aiww());
			}

			// 输出到文件
			WriteFile(Core2.ResourceKeys.bbqr(), sbrMsg.ToString());
		}

		/// <summary>
		/// Builds a target table name from a raw name: text replacement, prefix removal, camel
		/// casing, identifier cleanup, underscore normalization, and a prefix when the result is a
		/// reserved word.
		/// </summary>
		private static string BuildTableName(string value)
		{
			string result = value;
			// Replaces the matched text wherever it appears, while the next call only replaces the
			// name when it equals the matched text exactly.
			result = ReplaceText(result, Core2.ResourceKeys.bcgy(), Core2.ResourceKeys.bcgz());
			result = ReplaceText(result, Core2.ResourceKeys.bcha(), Core2.ResourceKeys.bchb(), true);

			if (result.StartsWith(Core2.ResourceKeys.bchc()))
            {
				// Drops exactly three characters once the prefix check matches.
				result = result.Substring(3);
            }

			result = CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(result));
			result = SysSetDatabase.ToSafeIdentifier(result);
			result = SysSetDatabase.replaceColumnName(result);
			result = CaseConverter.NormalizeWithUnderscore(result);

			// Only a name with no underscore is checked against reserved words; any name with an
			// underscore keeps its form.
			if (!result.Contains('_') && InputValidator.IsReservedWord(result))
            {
				result = Core2.ResourceKeys.bbup() + result;
            }

			return result;
		}

		/// <summary>
		/// Returns update when alloneExp is true and value equals cur exactly; otherwise replaces
		/// every occurrence of cur. With cur "ab" and update "x", "ab_ab" becomes "x_x" in
		/// substring mode but stays unchanged in whole-value mode.
		/// </summary>
		private static string ReplaceText(string value, string cur, string update, bool alloneExp = false)
		{
			if (alloneExp)
			{
				if (value == cur)
				{
					return update;
				}
			}
			else
			{
				if (value.Contains(cur))
				{
					return value.Replace(cur, update);
				}
			}

			return value;
		}

		/// <summary>
		/// Applies the same casing, cleanup and reserved-word steps as BuildTableName, without the
		/// replacements and prefix removal, and with a different reserved-word prefix.
		/// </summary>
		private static string BuildColumnName(string value)
		{
			string result = CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(value));
			result = SysSetDatabase.ToSafeIdentifier(result);
			result = SysSetDatabase.replaceColumnName(result);
			result = CaseConverter.NormalizeWithUnderscore(result);

			if (!result.Contains('_') && InputValidator.IsReservedWord(result))
            {
				result = Core2.ResourceKeys.bbur() + result;
            }

			return result;
		}

		/// <summary>
		/// Builds table and column definitions from the document tables, then from source tables
		/// not in the document, and writes them to the SQL Server database.
		/// </summary>
		private static void ExportDictionaries(TestImportOaContext context)
		{
			Dictionary<string, FieldDefinition> colDic = new Dictionary<string, FieldDefinition>();
			Dictionary<string, TableDefinition> tabDic = new Dictionary<string, TableDefinition>();

			foreach (string key in DocDataContent.Current.formTable.Keys)
			{
				SysSetTable table = DocDataContent.Current.formTable[key];
				// Document tables carry their package number as DataType; source-only tables below
				// get a fixed resource value instead.
				tabDic.Add(key, new TableDefinition
				{
					SchemaName = key,
					TableName = table.Alias,
					ColumnName = BuildTableName(key),
					DataType = table.PackageNo
				});

				foreach (var item in table.ColumnList)
				{
					if (colDic.ContainsKey(item.ColumnDbName))
					{
						// SortOrder counts how many tables share a column code: 1 for the first
						// table, then one more for each further table, so a code found in three
						// tables ends at 3.
						colDic[item.ColumnDbName].SortOrder++;
					}
					else
					{
						colDic.Add(item.ColumnDbName, new FieldDefinition
						{
							Code = item.ColumnDbName,
							Caption = item.Alias,
							Description = BuildColumnName(item.ColumnDbName),
							SortOrder = 1,
							ParentCode = item.tagType.ToString(),
							Formula = item.RefSno,
							Unit = Core2.ResourceKeys.ahpr(),
							Remark = Core2.ResourceKeys.ahpr(),
							DefaultValue = item.DataType.ToString()
						});
					}
				}
			}

			foreach (var key in context.tableDics.Keys)
			{
				// Skips tables the document already holds, so each key is added to tabDic only
				// once across both loops.
				if (DocDataContent.Current.formTable.ContainsKey(key))
					continue;

				SysSetTable table = context.tableDics[key];
				tabDic.Add(key, new TableDefinition
				{
					SchemaName = key,
					TableName = table.Alias,
					ColumnName = BuildTableName(table.PhysicalName),
					DataType = Core2.ResourceKeys.ahpr()
				});


				foreach (var item in table.ColumnList)
				{
					if (colDic.ContainsKey(item.ColumnDbName))
					{
						colDic[item.ColumnDbName].SortOrder++;
					}
					else
					{
						colDic.Add(item.ColumnDbName, new FieldDefinition
						{
							Code = item.ColumnDbName,
							Caption = item.Alias,
							Description = BuildColumnName(item.ColumnDbName),
							SortOrder = 1,
							ParentCode = Core2.ResourceKeys.ahpr(),
							Formula = Core2.ResourceKeys.ahpr(),
							Unit = Core2.ResourceKeys.ahpr(),
							Remark = Core2.ResourceKeys.ahpr(),
							DefaultValue = item.DataType.ToString()
						});
					}
				}
			}

			// Tables are created first and field rows inserted afterwards, in dictionary order.
			SysSetDatabase analyDb = CreateSqlServerSettings();
			foreach (string name in tabDic.Keys)
			{
				tabDic[name].ExecuteCreateTable(analyDb);
			}
			foreach (string name in colDic.Keys)
			{
				colDic[name].ExecuteInsert(analyDb);
			}
		}

		/// <summary>
		/// Deletes any existing file first, then writes the full text in one call.
		/// </summary>
		private static void WriteFile(string file, string fileData)
		{
			if (File.Exists(file))
			{
				// 如果文件已存在，则删除
				File.Delete(file);
			}
			File.WriteAllText(file, fileData);
		}

		/// <summary>
		/// Renames a table and its columns from the definitions, then forces known columns to fixed
		/// names, types and tags, and finally normalizes types and lengths.
		/// </summary>
		private static void RenameTableColumns(TestImportOaContext context, string key, SysSetTable table)
		{
			// Without a table definition for this key, the table keeps its alias and name.
			if (context.TemplateInfoMap().ContainsKey(key))
            {
				table.Alias = context.TemplateInfoMap()[key].TableName;
				table.Name = CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(context.TemplateInfoMap()[key].ColumnName));
			}

			foreach (var item in table.ColumnList)
			{
				// A matching column definition supplies the caption as alias and the camel-cased
				// description as name; the fixed cases below may still overwrite these.
				if (context.StyleInfoMap().ContainsKey(item.ColumnDbName))
				{
					item.Alias = context.StyleInfoMap()[item.ColumnDbName].Caption;
					item.Name = CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(context.StyleInfoMap()[item.ColumnDbName].Description));
				}

				if (item.ColumnDbName == Core2.ResourceKeys.anit())
                {
					item.DataType = DbCommonDataType.DATETIME;
					item.Name = Core2.ResourceKeys.awvx();
					item.tagType = TagType.ctrdatetime;
				}
				else if (item.ColumnDbName == Core2.ResourceKeys.bchd())
                {
					item.DataType = DbCommonDataType.DATETIME;
					item.Name = Core2.ResourceKeys.awvy();
					item.tagType = TagType.ctrdatetime;
				}
				else if (item.ColumnDbName == Core2.ResourceKeys.bche())
                {
					item.DataType = DbCommonDataType.DATETIME;
					item.Name = Core2.ResourceKeys.bchf();
					item.tagType = TagType.ctrdatetime;
				}
				else if (item.ColumnDbName == Core2.ResourceKeys.bchg())
                {
					item.DataType = DbCommonDataType.INT;
					item.Name = Core2.ResourceKeys.bbbx();
					item.PropType = EntityPropType.NameValues;
					item.tagType = TagType.picklist;
					item.RefSno = Core2.ResourceKeys.awol();
				}
				else if (item.ColumnDbName == Core2.ResourceKeys.anfx())
                {
					item.DataType = DbCommonDataType.INT;
					item.Name = Core2.ResourceKeys.bbyj();
					item.Alias = Core2.ResourceKeys.bchh();

					// Keeps a column that is already a picklist as it is, so its existing RefSno
					// is not replaced.
					if (item.tagType != TagType.picklist)
                    {
						item.PropType = EntityPropType.NameValues;
						item.tagType = TagType.picklist;
						item.RefSno = Core2.ResourceKeys.awol();
					}
				}
				else if (item.ColumnDbName == Core2.ResourceKeys.ahqd())
                {
					item.DataType = DbCommonDataType.INT;
					item.Name = Core2.ResourceKeys.bchi();

					if (item.tagType != TagType.picklist)
					{
						item.PropType = EntityPropType.NameValues;
						item.tagType = TagType.picklist;
						item.RefSno = Core2.ResourceKeys.awol();
					}
				}
				else if (item.ColumnDbName == Core2.ResourceKeys.bchj())
                {
					item.DataType = DbCommonDataType.INT;
					item.Name = Core2.ResourceKeys.bchk();
				}
				else if (item.ColumnDbName == Core2.ResourceKeys.akeh())
                {
					item.DataType = DbCommonDataType.VARCHAR;
					item.Length = 500;
					item.Name = Core2.ResourceKeys.bchl();
					item.PropType = EntityPropType.ValueText;
					item.tagType = TagType.ctrimage;
				}
				else if (item.ColumnDbName == Core2.ResourceKeys.ajer())
                {
					item.Name = Core2.ResourceKeys.bchm();
					item.tagType = TagType.textarea;
				}
				else if (item.ColumnDbName == Core2.ResourceKeys.bchn())
                {
					item.Name = Core2.ResourceKeys.bcho();
				}
				else if (item.ColumnDbName == Core2.ResourceKeys.bbhn())
                {
					item.Name = Core2.ResourceKeys.bbya();
				}
				else if (item.ColumnDbName == Core2.ResourceKeys.bchp())
                {
					item.Name = Core2.ResourceKeys.bbfd();
				}

				// Type normalization runs after the fixed cases, so columns set there are adjusted
				// too; a VARCHAR of length 20 becomes 50, while 100 stays 100.
				if (item.DataType == DbCommonDataType.VARCHAR || item.DataType == DbCommonDataType.CHAR)
				{
					if (item.Length < 50)
						item.Length = 50;
				}
				else if (item.DataType == DbCommonDataType.BOOL)
				{
					// BOOL转为INT
					item.DataType = DbCommonDataType.INT;
				}
				else if (item.DataType == DbCommonDataType.DECIMAL)
				{
					// 数值型长度精度
					item.DataType = DbCommonDataType.NUMERIC;
					// DECIMAL columns become NUMERIC with precision 9 and scale 2, whatever they
					// had before.
					item.Precision = 9;
					item.Scale = 2;
				}

				// 主键设置
				if (item.KeyType > 0)
                {
					item.tagType = TagType.vdata;
					item.KeyType = 2;
					item.DataType = DbCommonDataType.VARCHAR;
					item.Length = 50;
				}
				else if (item.ColumnDbName == Core2.ResourceKeys.bbxq())
                {
					item.tagType = TagType.vdata;
					item.DataType = DbCommonDataType.VARCHAR;
					item.Length = 50;
				}
				else if (item.PropType == EntityPropType.RefNameValues)
				{
					item.DataType = DbCommonDataType.VARCHAR;
					item.Length = 50;
				}
				else if (item.PropType == EntityPropType.NameValues)
                {
					// Only NameValues columns whose RefSno equals one of these three values become
					// RefNameValues picklists; any other NameValues column keeps its type.
					if (item.RefSno == Core2.ResourceKeys.aluj() ||
						item.RefSno == Core2.ResourceKeys.bbqy() ||
						item.RefSno == Core2.ResourceKeys.bbxr()
						)
					{
						item.DataType = DbCommonDataType.VARCHAR;
						item.Length = 50;
						item.PropType = EntityPropType.RefNameValues;
						item.tagType = TagType.picklist;
					}
				}
				else if (item.tagType == TagType.ctrimage)
                {
					// Image columns that are already VARCHAR keep their length, so the 500 set for
					// the fixed image column above is not cut to 50.
					if (item.DataType != DbCommonDataType.VARCHAR)
                    {
						item.DataType = DbCommonDataType.VARCHAR;
						item.Length = 50;
					}
				}
			}
		}

		/// <summary>
		/// Checks each document table's column SQL types, renames its columns, gives every picklist
		/// a new generated name, then checks that picklist and main/sub relation references still
		/// resolve by alias.
		/// </summary>
		private static void ProcessDocTables(TestImportOaContext context)
		{
			foreach (string key in DocDataContent.Current.formTable.Keys)
			{
				SysSetTable table = DocDataContent.Current.formTable[key];
				List<SysSetColumn> columns = SysSetColumn.BuildSqlTypeText(table.ColumnList);
				// A count of zero and a count above one each add a message; the table is renamed
				// in both cases.
				if (columns.Count == 0)
				{
					context.sbrMsg.AppendLine(Core2.ResourceKeys.awne() + table.Alias + Core2.ResourceKeys.aiym());
				}
				else if (columns.Count > 1)
				{
					context.sbrMsg.AppendLine(Core2.ResourceKeys.awnf() + table.Alias + Core2.ResourceKeys.aiym());
				}
				RenameTableColumns(context, key, table);
			}
			foreach (string key in DocDataContent.Current.DyPicklistList.Keys)
			{
				DyPicklist picklist = DocDataContent.Current.DyPicklistList[key];
				// NextPlName produces the new picklist name from the table name with a lowercased
				// first letter.
				string key2 = DocDataContent.Current.NextPlName(StringUtil.FirstLower(picklist.table.Name));
				picklist.name = key2;
			}
			Dictionary<string, StaticPicklist> DicList = DocDataContent.Current.StaticDicList;
			foreach (string key in DocDataContent.Current.StaticDicList.Keys)
			{
				StaticPicklist spicklist = DicList[key];
				string dicId = spicklist.name;
				// The static picklist's old name moves into remark, and the name generated from
				// the old remark becomes its new name.
				string key3 = DocDataContent.Current.NextPlName(Core2.ResourceKeys.bbrc() + spicklist.remark);
				spicklist.remark = dicId;
				spicklist.name = key3;
			}

			//validate
			foreach (string key in DocDataContent.Current.DyPicklistList.Keys)
			{
				DyPicklist picklist2 = DocDataContent.Current.DyPicklistList[key];
				// Validation runs after renaming, so lookups use the aliases the tables hold after
				// RenameTableColumns.
				SysSetTable table = DocDataContent.Current.FindTableByAlias(picklist2.table.Alias);
				if (table == null)
				{
					context.sbrMsg.AppendLine(Core2.ResourceKeys.bbrd() + picklist2.table.Alias);
				}
				else
				{
					if (SysSetColumn.FindColumnByAlias(table.ColumnList, picklist2.keycol.Alias) == null)
					{
						context.sbrMsg.AppendLine(Core2.ResourceKeys.bbre() + picklist2.table.Alias + Core2.ResourceKeys.aiym() + picklist2.keycol.Alias);
					}
					if (SysSetColumn.FindColumnByAlias(table.ColumnList, picklist2.valuecol.Alias) == null)
					{
						context.sbrMsg.AppendLine(Core2.ResourceKeys.bbrf() + picklist2.table.Alias + Core2.ResourceKeys.aiym() + picklist2.valuecol.Alias);
					}
				}
			}
			// Checks both sides of each main/sub relation separately, so a missing main table
			// still lets the sub table be checked.
			foreach (MainSubRelation relation in DocDataContent.Current.FormMainSubRelationList)
			{
				SysSetTable table = DocDataContent.Current.FindTableByAlias(relation.MainTable.Alias);
				if (table == null)
				{
					context.sbrMsg.AppendLine(Core2.ResourceKeys.bbrg() + relation.MainTable.Alias);
				}
				else
				{
					if (SysSetColumn.FindColumnByAlias(table.ColumnList, relation.MainCol.Alias) == null)
					{
						context.sbrMsg.AppendLine(Core2.ResourceKeys.bbrh() + relation.MainTable.Alias + Core2.ResourceKeys.aiym() + relation.MainCol.Alias);
					}
				}
				table = DocDataContent.Current.FindTableByAlias(relation.SubTable.Alias);
				if (table == null)
				{
					context.sbrMsg.AppendLine(Core2.ResourceKeys.bbri() + relation.SubTable.Alias);
				}
				else
				{
					if (SysSetColumn.FindColumnByAlias(table.ColumnList, relation.SubCol.Alias) == null)
					{
						context.sbrMsg.AppendLine(Core2.ResourceKeys.bbrj() + relation.SubTable.Alias + Core2.ResourceKeys.aiym() + relation.SubCol.Alias);
					}
				}
			}
		}

		/// <summary>
		/// 扩充OA单据文档中没有的字段属性
		/// </summary>
		internal static void ApplyFieldOverrides(TestImportOaContext context, SysSetTable table, bool desOaTable)
		{
			// Only columns that have a definition and are not marked dirty are changed; any other
			// column is left as loaded.
			foreach (SysSetColumn column in table.ColumnList)
			{
				if (context.StyleInfoMap().ContainsKey(column.ColumnDbName) && !column.IsDirty)
				{
					FieldDefinition field = context.StyleInfoMap()[column.ColumnDbName];
					if (column.KeyType > 0)
					{
						column.tagType = TagType.vdata;
						// Key columns get the hidden-data tag and RowNo 2, which places them by
						// the sort at the end of this method.
						column.RowNo = 2;
					}
					else 
					{
						// When TryBindDictColumn returns false, the column only has its remark
						// reset below.
						if (OaFormImporter.DictParser.TryBindDictColumn(context, column, table))
						{
							if (field.ParentCode == Core2.ResourceKeys.alho())
							{
								column.tagType = TagType.picklist;
								column.Remark = Core2.ResourceKeys.ahpr();
								column.PropType = EntityPropType.RefNameValues;
								// Formula, Unit and Remark of the definition supply the picklist
								// reference and the values passed to ResolvePicklistColumn.
								column.RefSno = context.StyleInfoMap()[column.ColumnDbName].Formula;
								OaFormImporter.ResolvePicklistColumn(context, column, context.StyleInfoMap()[column.ColumnDbName].Unit, context.StyleInfoMap()[column.ColumnDbName].Remark);
							}
							else
							{
								column.PropType = EntityPropType.Single;
								column.tagType = SysSetColumn.GetTagType(column.PropType, column.KeyType, column.DataType);

								if (column.DataType == DbCommonDataType.BOOL)
                                {
									column.DataType = DbCommonDataType.INT;
                                }

								column.Remark = Core2.ResourceKeys.ahpr();
								column.PropType = EntityPropType.Single;
								// The tag is worked out again because the BOOL to INT change above
								// can change the tag GetTagType returns.
								column.tagType = SysSetColumn.GetTagType(column.PropType, column.KeyType, column.DataType);
							}
						}
						else
						{
							column.Remark = Core2.ResourceKeys.ahpr();
						}
						// For source tables matched against the design document, the original
						// column is kept but hidden from the form; AppendMissingTables passes
						// false, so its columns stay visible.
						if (desOaTable)
						{
							// 用于去设计文档里面匹配的，OA里面的源始字段不保留
							column.SetFieldShowType(FieldShowType.notinform);
						}
					}
				}
			}
			// OrderBy is stable, so columns with equal RowNo keep their order; RowNo values 0, 5,
			// 2 come out as 0, 2, 5.
			table.ColumnList = table.ColumnList.OrderBy(c => c.RowNo).ToList();
		}

		/// <summary>
		/// Adds each source table that the document lacks, but only when its table definition
		/// carries a non-empty DataType.
		/// </summary>
		private static void AppendMissingTables(TestImportOaContext context)
		{
			// 新建表不存在的情况下，从oa表里面补进去
			// 原始的OA表单信息不进行覆盖，需要的自行进行覆盖处理
			foreach (string key in context.tableDics.Keys)
			{
				if (!DocDataContent.Current.formTable.ContainsKey(key))
				{
					SysSetTable newTable = context.tableDics[key];
					// The indexer throws if a source table has no table definition, which stops
					// the whole import.
					TableDefinition field = context.TemplateInfoMap()[key];
					if (!string.IsNullOrEmpty(field.DataType))
                    {
						newTable.SetScriptPath(field.DataType);
						newTable.PackageNo = field.DataType;
						ApplyFieldOverrides(context, newTable, false);
						// Adding under PhysicalName matches the key checked above, since
						// LoadTableSchema sets PhysicalName to the same table name used as the
						// dictionary key.
						DocDataContent.Current.formTable.Add(newTable.PhysicalName, newTable);
					}
				}
			}
		}

		/// <summary>
		/// Fills both dictionaries from two queries against the given database; a repeated code or
		/// schema name makes Add throw.
		/// </summary>
		private static void LoadDictionaries(Dictionary<string, FieldDefinition> colDic, Dictionary<string, TableDefinition> tabDic, SysSetDatabase analyDb)
		{
			string strSql1 = Core2.ResourceKeys.bbuq();
			var ds = LoadGenData.SelectSql(strSql1, analyDb);
			foreach(DataRow dr in ds.Rows)
			{
				var xx = new FieldDefinition();
				xx.LoadFromRow(dr);
				colDic.Add(xx.Code, xx);
			}

			string strSql2 = Core2.ResourceKeys.bbum();
			ds = LoadGenData.SelectSql(strSql2, analyDb);
			foreach (DataRow dr in ds.Rows)
			{
				var xx = new TableDefinition();
				xx.LoadFromRow(dr);
				tabDic.Add(xx.SchemaName, xx);
			}
		}

		/// <summary>
		/// Registers a template for every table definition with a non-empty DataType, pairing that
		/// value with the scene keyword MapScene returns.
		/// </summary>
		private static void RegisterScenes(Dictionary<string, TableDefinition> tabDic)
		{
			foreach (string key in tabDic.Keys)
			{
				TableDefinition field = tabDic[key];
				if (!string.IsNullOrEmpty(field.DataType))
				{
					string scenes = MapScene(field.DataType);

					DocDataContent.Current.AddAppTemplate(field.DataType, scenes);
				}
			}
		}

		/// <summary>
		/// 映射为设计文档里面使用的场景关键字
		/// </summary>
		private static string MapScene(string scene)
        {
			// Compares against a fixed list of values; any value not listed returns the same
			// keyword as the baya() case.
			if (scene == Core2.ResourceKeys.baxx())
			{
				return Core2.ResourceKeys.baxw();
			}
			if (scene == Core2.ResourceKeys.baxt())
			{
				return Core2.ResourceKeys.baxs();
			}
			if (scene == Core2.ResourceKeys.bayo())
			{
				return Core2.ResourceKeys.bayn();
			}
			if (scene == Core2.ResourceKeys.bayc())
			{
				return Core2.ResourceKeys.bayb();
			}
			if (scene == Core2.ResourceKeys.baya())
			{
				return Core2.ResourceKeys.baxz();
			}
			if (scene == Core2.ResourceKeys.baye())
			{
				return Core2.ResourceKeys.bayd();
			}
			if (scene == Core2.ResourceKeys.bayg())
			{
				return Core2.ResourceKeys.bayf();
			}
			if (scene == Core2.ResourceKeys.bayk())
			{
				return Core2.ResourceKeys.bayj();
			}
			if (scene == Core2.ResourceKeys.baxv())
			{
				return Core2.ResourceKeys.baxu();
			}
			return Core2.ResourceKeys.baxz();
		}

		/// <summary>
		/// Describes the SQL Server database that holds the definitions; unlike
		/// CreateMySqlSettings, DbPort is left unset.
		/// </summary>
		public static SysSetDatabase CreateSqlServerSettings()
		{
			//返回OA导入数据库
			SysSetDatabase analyDb = new SysSetDatabase()
			{
				DbType = DatabaseType.SqlServer,
				DbDataSource = Core2.ResourceKeys.aige(),
				DbUserName = Core2.ResourceKeys.basw(),
				DbUserPwd = Core2.ResourceKeys.basx(),
				DbDbName = Core2.ResourceKeys.bchq(),
				Name = Core2.ResourceKeys.bchq()
			};
			analyDb.Remark = analyDb.Name;
			analyDb.IsEnabled = true;
			return analyDb;
		}

		/// <summary>
		/// With OnlyFilteredTables false every table is loaded; with it true only names containing
		/// the filter text are loaded. A repeated table name makes Add throw.
		/// </summary>
		private static Dictionary<string, SysSetTable> LoadTableSchemas(List<string> allTables, SysSetDatabase database, StringBuilder log)
		{
			Dictionary<string, SysSetTable> tableDics = new Dictionary<string, SysSetTable>();
			foreach(var tableName in allTables)
            {
				if (!OnlyFilteredTables || tableName.Contains(Core2.ResourceKeys.bbue()))
                {
					var source = LoadTableSchema(database, tableName, log);
					tableDics.Add(tableName, source);
				}
			}
			return tableDics;
		}

		internal static SysSetTable LoadTableSchema(SysSetDatabase database, string tableName, StringBuilder log)
		{
			SysSetTable onlyTable = new SysSetTable();
			// The table's Name is the camel-cased form with an upper first letter, while
			// PhysicalName below keeps the raw table name.
			onlyTable.Name = CaseConverter.UpperFirstLetter(CaseConverter.ToCamelCase(tableName));
			if (!PhysicalFactory.FillTableBySchema(ref onlyTable, database, null, ref log, false, true))
			{
				// A schema that cannot be read throws and ends the whole import instead of
				// skipping the table.
				throw new Exception(Core2.ResourceKeys.bbuf());
			}
			onlyTable.PhysicalName = tableName;
			foreach (SysSetColumn col in onlyTable.ColumnList)
			{
				// Only empty aliases are filled: one known column gets a fixed alias and every
				// other column uses its own name.
				if (string.IsNullOrEmpty(col.Alias))
                {
					// 引擎中文别名
					if (col.Name == Core2.ResourceKeys.axkd())
                    {
						col.Alias = Core2.ResourceKeys.ajyg();
					}
					else
                    {
						col.Alias = col.Name;
					}
				}
			}
			return onlyTable;
		}
	}
}
