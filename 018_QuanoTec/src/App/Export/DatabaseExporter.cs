/*
 * Rebuilds one tool-position table per project in a SQL Server database described by
 * CreateDatabaseSettings. ExportAll reads the project list, with each project's row and column
 * counts, and hands each project to ExportProject. ExportProject places that project's tools into
 * a grid by position. If TableExists reports the table, it runs PhysicalFactory's alter step on
 * it, then creates the table with one column per grid column and inserts one record per grid row,
 * formatting cells through GetCellValue. One settings object and one error builder are shared by
 * every call for all projects.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Global;
using QuanoTec.Util.Com;
using QuanoTec.Framework.ETL;
using ResourceKeys = Core2.ResourceKeys;

namespace App.Export
{
	/// <summary>
	/// 按项目把工具排列数据导出到工具数据库
	/// </summary>
	internal class DatabaseExporter
	{
		/// <summary>
		/// 读取项目表，按项目导出工具排列表
		/// </summary>
		internal static void ExportAll()
		{
			StringBuilder errMsg = new StringBuilder();

			// 项目表放在sqlserver，读取的sql语句用sqlserver的标准语法
			SysSetDatabase toolDbSql = CreateDatabaseSettings();

			// Each returned row supplies a project code plus two integers that size that project's
			// grid.
			DataTable projTable = LoadGenData.SelectSql(ResourceKeys.bbhy(), toolDbSql);

			string langTag = AppEnvironment.CultureTag; // 取得活动的语言标识

			foreach (DataRow projDr in projTable.Rows)
			{
				string projCode = DbUtil.GetRowStringValue(projDr, ResourceKeys.bbhz());
				// The same two column keys are read again per tool in ExportProject, where they
				// hold 1-based positions instead of sizes.
				int maxRow = DbUtil.GetRowIntValue(projDr, ResourceKeys.bbia());
				int maxCol = DbUtil.GetRowIntValue(projDr, ResourceKeys.bbib());

				// errMsg is shared, so messages from every project accumulate in one builder.
				ExportProject(langTag, projCode, maxRow, maxCol, toolDbSql, errMsg);
			}
		}

		/// <summary>
		/// 导出一个项目的工具排列表
		/// </summary>
		/// <param name="langTag"></param>
		/// <param name="projCode"></param>
		/// <param name="maxRow"></param>
		/// <param name="maxCol"></param>
		/// <param name="toolDbSql">项目表放在sqlserver，读取的sql语句用sqlserver的标准语法</param>
		/// <param name="errMsg"></param>
		private static void ExportProject(string langTag, string projCode, int maxRow, int maxCol, SysSetDatabase toolDbSql, StringBuilder errMsg)
		{
			// projCode is spliced as-is between two fixed query fragments.
			DataTable dt = LoadGenData.SelectSql(ResourceKeys.bbic() + projCode + ResourceKeys.aiyr(), toolDbSql);

			// Cells no tool lands on stay null; GetCellValue later turns them into the ahpr value.
			string[,] contentArr = new string[maxRow, maxCol]; // 有序的工具表相关数据

			foreach (DataRow dr in dt.Rows)
			{
				string toolCode = DbUtil.GetRowStringValue(dr, ResourceKeys.avlp());
				string toolName = DbUtil.GetRowStringValue(dr, ResourceKeys.alqf());
				int rowIdx = DbUtil.GetRowIntValue(dr, ResourceKeys.bbia());
				int colIdx = DbUtil.GetRowIntValue(dr, ResourceKeys.bbib());

				// Positions are 1-based, so row 2, column 3 fills contentArr[1, 2]; a position of
				// 0 or beyond maxRow/maxCol throws IndexOutOfRangeException, and a repeated
				// position keeps the last tool read.
				contentArr[rowIdx - 1, colIdx - 1] = toolCode + ResourceKeys.ahve() + toolName;
			}

			string tableName = ResourceKeys.akeq() + projCode; // 项目工具顺序原始表

			List<string> fields = new List<string>();
			List<string> defines = new List<string>();
			// For maxCol = 3 this yields three field names ending in 1, 2 and 3, each with the
			// bbid suffix in its definition; maxCol = 0 leaves both lists empty.
			for (int i = 0; i < maxCol; i++)
			{
				string fieldName = ResourceKeys.ajvl() + (i + 1).ToString();
				fields.Add(fieldName);
				defines.Add(fieldName + ResourceKeys.bbid());
			}

			// 表已存在则先处理已有表，再建表
			if (TableExists(tableName, toolDbSql, errMsg))
			{
				PhysicalFactory.ExecNamedAlterStatement(tableName, toolDbSql, ref errMsg);
			}
			// 执行sql
			LoadGenData.ExecNonQuery(ResourceKeys.apox() + tableName + ResourceKeys.aiwz() + string.Join(ResourceKeys.aixa(), defines.ToArray()) + ResourceKeys.bbie(), toolDbSql);

			// 逐行写入数据
			for (int i = 0; i < maxRow; i++)
			{
				// Values are collected in column order so they line up with the names in fields.
				List<string> datas = new List<string>();

				for (int j = 0; j < maxCol; j++)
				{
					datas.Add(GetCellValue(contentArr, i, j));
				}

				// One insert runs per grid row, so maxRow inserts happen even for rows with no
				// tools.
				LoadGenData.ExecNonQuery(ResourceKeys.aswb() + tableName + ResourceKeys.aiwz() + string.Join(ResourceKeys.aixa(), fields.ToArray()) + ResourceKeys.aswc() + string.Join(ResourceKeys.aixa(), datas.ToArray()) + ResourceKeys.aixb(), toolDbSql);
			}
		}

		/// <summary>
		/// 在工具数据库中检查表是否存在
		/// </summary>
		/// <param name="tableName"></param>
		/// <param name="toolDbSql">项目表放在sqlserver，读取的sql语句用sqlserver的标准语法</param>
		/// <param name="errMsg"></param>
		/// <returns></returns>
		internal static bool TableExists(string tableName, SysSetDatabase toolDbSql, StringBuilder errMsg)
		{
			// When the check itself fails, false is returned, so the caller skips the alter step
			// and goes straight to creating the table.
			if (!PhysicalFactory.CheckTableExists(tableName, out bool answer, toolDbSql, ref errMsg))
			{
				return false;
			}
			return answer;
		}

		/// <summary>
		/// 生成项目的一个单元格的值
		/// </summary>
		/// <param name="contentArr"></param>
		/// <param name="i"></param>
		/// <param name="j"></param>
		/// <returns></returns>
		private static string GetCellValue(string[,] contentArr, int i, int j)
		{
			string letter = contentArr[i, j];
			// Both null (never-filled cells) and empty strings take the ahpr value.
			if (string.IsNullOrEmpty(letter))
			{
				letter = ResourceKeys.ahpr();
			}
			else
			{
				// Every ASCII apostrophe is swapped for ‘ before the value is quoted.
				letter = letter.Replace('\'', '‘'); // 另外一种单引号，避免 入库出错
			}
			// The value is wrapped on both sides with aiyr, the same fragment that closes the
			// project query.
			return ResourceKeys.aiyr() + letter + ResourceKeys.aiyr();
		}

		/// <summary>
		///  工具数据库
		/// </summary>
		/// <returns></returns>
		public static SysSetDatabase CreateDatabaseSettings()
		{
			// A new settings object is built on every call; Name and DbDbName come from the same
			// key and Remark copies Name.
			SysSetDatabase sys = new SysSetDatabase();
			sys.DbType = DatabaseType.SqlServer;
			sys.DbDataSource = ResourceKeys.aige();
			sys.DbUserName = ResourceKeys.basw();
			sys.DbUserPwd = ResourceKeys.basx();
			sys.DbDbName = ResourceKeys.bbif();
			sys.Name = ResourceKeys.bbif();
			sys.Remark = sys.Name;
			sys.IsEnabled = true;
			return sys;
		}
	}
}
