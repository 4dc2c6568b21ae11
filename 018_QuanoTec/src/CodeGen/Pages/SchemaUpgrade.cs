/*
 * Upgrades a fixed set of system tables in a fixed order, then defers to the base
 * InstanceRecordUpgrade. Most steps share one pattern. First a list of SysSetColumn definitions is
 * built with AddIntColumn, AddTextColumn or AddNumericAssignment, the last taking a number such as
 * 255 or 2000. SyncTableColumns then reconciles that list with a named table, logging to the
 * context's LogBuilder. Finally ExecuteNonQuery runs one SQL statement taken from ResourceKeys.
 * The record step also rewrites queried rows one by one, and the field-type step renames script
 * entries through ReplaceScriptNames.
 */
using System.Collections.Generic;
using System.Text;
using System.Data; 

using QuanoTec.Util.Com;

using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Framework.ETL;

using com.jalvanix.ixritec.appcom.common.db;

using Core2;
using App.Export;
using App.Layouts;



namespace CodeGen.Pages
{
	internal class SchemaUpgrade : InstanceRecordUpgrade
	{
		/// <summary>
		/// In UpgradeRegistry this title becomes the upgrade tag of the step registered just before
		/// this one, SchemaUpgradeStep.
		/// </summary>
		internal override string GetBaseTitle()
		{
			return ResourceKeys.bqyk();
		}

		/// <summary>
		/// Base upgrade runs last, after every table step. The role and set-table steps run before
		/// UpgradeTrueTables and UpgradeFalseTables, which sync into the same table names (alqo and
		/// alqp).
		/// </summary>
		internal override void UpgradeSchema(InstallContext srcProvider)
		{

			UpgradeSysBaseColumns(srcProvider);
			UpgradeSysFlagTrue(srcProvider);
			UpgradeSysFlagFalse(srcProvider);
			UpgradeSysTaskTable(srcProvider);
			UpgradeSysRecordTable(srcProvider);
			UpgradeSysConfigTable(srcProvider);
			UpgradeSysLogTable(srcProvider);
			UpgradeSysDataTable(srcProvider);
			UpgradeSysMenuTable(srcProvider);
			UpgradeSysDeptTable(srcProvider);
			UpgradeSysRoleTable(srcProvider);
			UpgradeSysUserTable(srcProvider); 
			UpgradeSysSetTable(srcProvider);
			UpgradeTrueTables(srcProvider);
			UpgradeFalseTables(srcProvider);
			UpgradeFieldTypes(srcProvider);
			base.UpgradeSchema(srcProvider);
		}
		
		/// <summary>
		/// Builds a two-entry name map and hands it, with the current SysFieldTypeData, to
		/// ReplaceScriptNames. The two keys must differ, because Dictionary.Add throws on a
		/// duplicate key.
		/// </summary>
		internal void UpgradeFieldTypes(InstallContext provider) 
		{ 
			Dictionary<string, string> tiemparam = new Dictionary<string, string>();
			tiemparam.Add(ResourceKeys.bqyl(), ResourceKeys.auzq());
			tiemparam.Add(ResourceKeys.bqym(), ResourceKeys.aqon());

			ReplaceScriptNames(provider.LogBuilder, SysFieldTypeData.Current, tiemparam, provider.Database, ResourceKeys.ahpr()); 
		}
		
		internal void UpgradeTrueTables(InstallContext provider)
		{
			UpgradeFlaggedTable(provider, true, ResourceKeys.alqo(), ResourceKeys.anca());
		}
		
		internal void UpgradeFalseTables(InstallContext provider)
		{
			UpgradeFlaggedTable(provider, false, ResourceKeys.alqp(), ResourceKeys.anbv());
		} 
		 
		/// <summary>
		/// Syncs the same five columns into dbText: three int columns, then two text columns. The
		/// SQL is then built by placing upgradeSrc between a fixed prefix and a fixed suffix.
		/// isUpdateCfg is passed by both callers but not read in this body.
		/// </summary>
		private void UpgradeFlaggedTable(InstallContext provider, bool isUpdateCfg, string dbText, string upgradeSrc)
		{
			List<SysSetColumn> updatecols = new List<SysSetColumn>();
			AddIntColumn(updatecols, ResourceKeys.bqyn());
			AddIntColumn(updatecols, ResourceKeys.bqyo());
			AddIntColumn(updatecols, ResourceKeys.bqyp());
			AddTextColumn(updatecols, ResourceKeys.bqyq());
			AddTextColumn(updatecols, ResourceKeys.bqyr());
			
			SyncTableColumns(dbText, updatecols, provider.Database, provider.LogBuilder);
			
			ExecuteNonQuery(ResourceKeys.bqjo() + upgradeSrc + ResourceKeys.bqys(), provider.Database); 
		}
		
		/// <summary>
		/// Seven columns, six text and one int, go into the alqp table, the same table
		/// UpgradeFalseTables syncs later in the sequence.
		/// </summary>
		internal void UpgradeSysSetTable(InstallContext provider)
		{
			List<SysSetColumn> updatecols = new List<SysSetColumn>();
			AddTextColumn(updatecols, ResourceKeys.bqyt());
			AddTextColumn(updatecols, ResourceKeys.bqyu());
			AddTextColumn(updatecols, ResourceKeys.bqyv());
			AddIntColumn(updatecols, ResourceKeys.bqyw());
			AddTextColumn(updatecols, ResourceKeys.bqyx());
			AddTextColumn(updatecols, ResourceKeys.bqyy());
			AddTextColumn(updatecols, ResourceKeys.bqyz());
			SyncTableColumns(ResourceKeys.alqp(), updatecols, provider.Database, provider.LogBuilder);
			
			ExecuteNonQuery(ResourceKeys.bqza(), provider.Database); 
		}
		
		/// <summary>
		/// The bjek text column added here is also added to the department table in
		/// UpgradeSysDeptTable.
		/// </summary>
		internal void UpgradeSysUserTable(InstallContext provider)
		{
			List<SysSetColumn> updatecols = new List<SysSetColumn>();
			AddTextColumn(updatecols, ResourceKeys.bjek());
			AddIntColumn(updatecols, ResourceKeys.bjbr());
			AddNumericAssignment(updatecols, ResourceKeys.bjbs(), 255);
			AddTextColumn(updatecols, ResourceKeys.bjbt());
			AddTextColumn(updatecols, ResourceKeys.bjbu());
			SyncTableColumns(ResourceKeys.arcw(), updatecols, provider.Database, provider.LogBuilder);
			 
			ExecuteNonQuery(ResourceKeys.bqzb(), provider.Database); 
		}
		
		internal void UpgradeSysDeptTable(InstallContext provider)
		{
			List<SysSetColumn> updatecols = new List<SysSetColumn>();
			AddTextColumn(updatecols, ResourceKeys.bqkf());
			AddTextColumn(updatecols, ResourceKeys.bqkg());
			AddTextColumn(updatecols, ResourceKeys.bqkh());
			AddTextColumn(updatecols, ResourceKeys.bqki());
			AddTextColumn(updatecols, ResourceKeys.bqzc());
			AddIntColumn(updatecols, ResourceKeys.bqtz());
			AddIntColumn(updatecols, ResourceKeys.bqzd());
			AddTextColumn(updatecols, ResourceKeys.bjek());
			SyncTableColumns(ResourceKeys.aqjt(), updatecols, provider.Database, provider.LogBuilder);
			
			ExecuteNonQuery(ResourceKeys.bqze(), provider.Database);
		}

		internal void UpgradeSysRoleTable(InstallContext provider)
		{
			List<SysSetColumn> updatecols = new List<SysSetColumn>();
			AddTextColumn(updatecols, ResourceKeys.bqzf());
			AddTextColumn(updatecols, ResourceKeys.bqzg());
			AddTextColumn(updatecols, ResourceKeys.bqzh());
			SyncTableColumns(ResourceKeys.alqo(), updatecols, provider.Database, provider.LogBuilder);

			ExecuteNonQuery(ResourceKeys.bqzi(), provider.Database);
		}
		
		/// <summary>
		/// The three columns here also appear, with the same 100 sizes, in UpgradeSysDataTable's
		/// list.
		/// </summary>
		internal void UpgradeSysMenuTable(InstallContext provider)
		{
			List<SysSetColumn> updatecols = new List<SysSetColumn>();
			AddIntColumn(updatecols, ResourceKeys.asng());
			AddNumericAssignment(updatecols, ResourceKeys.asnh(), 100);
			AddNumericAssignment(updatecols, ResourceKeys.asnj(), 100);
			SyncTableColumns(ResourceKeys.bqgs(), updatecols, provider.Database, provider.LogBuilder);

			ExecuteNonQuery(ResourceKeys.bqzj(), provider.Database);
		}

		/// <summary>
		/// This column list is the union of other steps' lists for the ards table. It holds the
		/// base columns (born 500, baeo, boro, borp, borq 100), the task columns (asmx through
		/// asnf), borr 2000 and the menu columns (asng, asnh, asnj). Two extra 50-sized columns,
		/// bqvo and bqvp, complete it.
		/// </summary>
		internal void UpgradeSysDataTable(InstallContext provider)
		{
			List<SysSetColumn> updatecols = new List<SysSetColumn>();
			AddNumericAssignment(updatecols, ResourceKeys.born(), 500);
			AddIntColumn(updatecols, ResourceKeys.baeo());
			AddIntColumn(updatecols, ResourceKeys.boro());
			AddIntColumn(updatecols, ResourceKeys.borp());
			AddNumericAssignment(updatecols, ResourceKeys.borq(), 100);
			AddIntColumn(updatecols, ResourceKeys.asmx());
			AddNumericAssignment(updatecols, ResourceKeys.asmy(), 255);
			AddNumericAssignment(updatecols, ResourceKeys.asmz(), 100);
			AddNumericAssignment(updatecols, ResourceKeys.asna(), 100);
			AddNumericAssignment(updatecols, ResourceKeys.asnb(), 100);
			AddNumericAssignment(updatecols, ResourceKeys.asnc(), 100);
			AddIntColumn(updatecols, ResourceKeys.asnd());
			AddIntColumn(updatecols, ResourceKeys.asne());
			AddIntColumn(updatecols, ResourceKeys.asnf());
			AddNumericAssignment(updatecols, ResourceKeys.borr(), 2000);
			AddIntColumn(updatecols, ResourceKeys.asng());
			AddNumericAssignment(updatecols, ResourceKeys.asnh(), 100);
			AddNumericAssignment(updatecols, ResourceKeys.asnj(), 100);
			AddNumericAssignment(updatecols, ResourceKeys.bqvo(), 50);
			AddNumericAssignment(updatecols, ResourceKeys.bqvp(), 50);
			SyncTableColumns(ResourceKeys.ards(), updatecols, provider.Database, provider.LogBuilder);

			ExecuteNonQuery(ResourceKeys.bqzk(), provider.Database);
		}

		internal void UpgradeSysLogTable(InstallContext provider)
		{
			List<SysSetColumn> updatecols = new List<SysSetColumn>();
			AddIntColumn(updatecols, ResourceKeys.bqzl());
			AddIntColumn(updatecols, ResourceKeys.bqzm());
			AddIntColumn(updatecols, ResourceKeys.bqzn());
			AddIntColumn(updatecols, ResourceKeys.bqzo());
			AddIntColumn(updatecols, ResourceKeys.bqzp());
			AddIntColumn(updatecols, ResourceKeys.bqzq());
			SyncTableColumns(ResourceKeys.bqih(), updatecols, provider.Database, provider.LogBuilder);

			ExecuteNonQuery(ResourceKeys.bqzr(), provider.Database);
		}
		
		/// <summary>
		/// Only one column, borr sized 2000, is synced here; the same size is used for borr in the
		/// data table and the flagged system tables.
		/// </summary>
		internal void UpgradeSysConfigTable(InstallContext provider)
		{

			List<SysSetColumn> updatecols = new List<SysSetColumn>();
			AddNumericAssignment(updatecols, ResourceKeys.borr(), 2000);
			SyncTableColumns(ResourceKeys.bqgs(), updatecols, provider.Database, provider.LogBuilder);

			ExecuteNonQuery(ResourceKeys.bqzs(), provider.Database);
		}

		internal void UpgradeSysCacheTable(InstallContext provider)
		{
			TableExists(ResourceKeys.ardv(), provider.Database, provider.LogBuilder);
		}
		
		/// <summary>
		/// Returns nothing and does not test for the table. It builds an int target column (bghw)
		/// and an int source column (asne) and passes both to
		/// PhysicalFactory.RebuildColumnForSqlite for tableName.
		/// </summary>
		internal void TableExists(string tableName, SysSetDatabase database, StringBuilder sbOut)
		{

			List<SysSetColumn> cols = new List<SysSetColumn>();
			AddIntColumn(cols, ResourceKeys.bghw());
			
			List<SysSetColumn> srccols = new List<SysSetColumn>();
			AddIntColumn(srccols, ResourceKeys.asne());
			
			PhysicalFactory.RebuildColumnForSqlite(cols[0], srccols[0], tableName, database, sbOut);
		}
		
		/// <summary>
		/// Same task column set, with the same sizes, that UpgradeSysDataTable includes.
		/// </summary>
		internal void UpgradeSysTaskTable(InstallContext provider)
		{
			List<SysSetColumn> updatecols = new List<SysSetColumn>();
			AddIntColumn(updatecols, ResourceKeys.asmx());
			AddNumericAssignment(updatecols, ResourceKeys.asmy(), 255);
			AddNumericAssignment(updatecols, ResourceKeys.asmz(), 100);
			AddNumericAssignment(updatecols, ResourceKeys.asna(), 100);
			AddNumericAssignment(updatecols, ResourceKeys.asnb(), 100);
			AddNumericAssignment(updatecols, ResourceKeys.asnc(), 100);
			AddIntColumn(updatecols, ResourceKeys.asnd());
			AddIntColumn(updatecols, ResourceKeys.asne());
			AddIntColumn(updatecols, ResourceKeys.asnf());
			SyncTableColumns(ResourceKeys.bqgs(), updatecols, provider.Database, provider.LogBuilder);
			
			ExecuteNonQuery(ResourceKeys.bqzt(), provider.Database);
		}

		/// <summary>
		/// Uses SyncTableFull with empty lists on either side of the single 2048-sized column. The
		/// step then revisits every row returned by the bqzu query and updates the ardv table row
		/// by row.
		/// </summary>
		internal void UpgradeSysRecordTable(InstallContext provider)
		{
			List<SysSetColumn> updatecols = new List<SysSetColumn>();
			AddNumericAssignment(updatecols, ResourceKeys.bquz(), 2048);
			SyncTableFull(ResourceKeys.bqgs(), new List<SysSetColumn>(), updatecols, new List<SysSetColumn>(), provider.Database, provider.LogBuilder);

			// Each row gets its own parameter list; fields left empty add nothing to it.
			foreach (DataRow row in QueryDataTable(ResourceKeys.bqzu(), provider.Database).Rows)
			{
				TalreViaParamList setParams = new TalreViaParamList();

				string conditions = DbUtil.GetRowStringValue(row, ResourceKeys.atna());
				if (!string.IsNullOrEmpty(conditions))
				{
					// Non-empty conditions are parsed and stored in their joined form, capped at
					// 2048 like the column synced above.
					string joined = BoolConditionsInfo.CreateFromString(conditions).JoinMethodString();
					setParams.AddStringParam(ResourceKeys.atna(), joined, 2048);
				}

				// A missing or empty argt value sets bors to 1.
				if (string.IsNullOrEmpty(DbUtil.GetRowStringValue(row, ResourceKeys.argt())))
				{
					setParams.AddIntParam(ResourceKeys.bors(), 1);
				}

				// Each of the three fields, when non-empty, is wrapped in the aqcf prefix and aqcg
				// suffix. Values are wrapped without testing whether they already carry those
				// marks.
				bool isWrapped = false;

				string firstValue = DbUtil.GetRowStringValue(row, ResourceKeys.atmr());
				if (!string.IsNullOrEmpty(firstValue))
				{
					setParams.AddStringParam(ResourceKeys.atmr(), ResourceKeys.aqcf() + firstValue + ResourceKeys.aqcg(), 50);
					isWrapped = true;
				}

				string secondValue = DbUtil.GetRowStringValue(row, ResourceKeys.atmt());
				if (!string.IsNullOrEmpty(secondValue))
				{
					setParams.AddStringParam(ResourceKeys.atmt(), ResourceKeys.aqcf() + secondValue + ResourceKeys.aqcg(), 50);
					isWrapped = true;
				}

				string thirdValue = DbUtil.GetRowStringValue(row, ResourceKeys.atmv());
				if (!string.IsNullOrEmpty(thirdValue))
				{
					setParams.AddStringParam(ResourceKeys.atmv(), ResourceKeys.aqcf() + thirdValue + ResourceKeys.aqcg(), 50);
					isWrapped = true;
				}

				// atwv becomes 1 if at least one of the three fields was wrapped.
				if (isWrapped)
				{
					setParams.AddIntParam(ResourceKeys.atwv(), 1);
				}

				// Rows with nothing to change are skipped. A row whose only change is a wrapped
				// atmr, for example, gets two parameters, the wrapped value and atwv = 1, and is
				// updated. The WHERE text is built by placing the row id between ayzc and akhb,
				// with an empty where-parameter list.
				if (setParams.Count > 0)
				{
					TalreViaParamList whereParams = new TalreViaParamList();
					string rowId = DbUtil.GetRowStringValue(row, ResourceKeys.akhd());
					base.UpdateByParams(ResourceKeys.ardv(), setParams, ResourceKeys.ayzc() + rowId + ResourceKeys.akhb(), whereParams, provider.Database);
				}
			}
		}

		/// <summary>
		/// Adds the shared base columns (born 500, baeo, boro, borp, borq 100) to bqgs before any
		/// other step runs.
		/// </summary>
		private void UpgradeSysBaseColumns(InstallContext provider)
		{
			List<SysSetColumn> updatecols = new List<SysSetColumn>();
			AddNumericAssignment(updatecols, ResourceKeys.born(), 500);
			AddIntColumn(updatecols, ResourceKeys.baeo());
			AddIntColumn(updatecols, ResourceKeys.boro());
			AddIntColumn(updatecols, ResourceKeys.borp());
			AddNumericAssignment(updatecols, ResourceKeys.borq(), 100);
			SyncTableColumns(ResourceKeys.bqgs(), updatecols, provider.Database, provider.LogBuilder);

			ExecuteNonQuery(ResourceKeys.bqzv(), provider.Database);
		}

		internal void UpgradeSysFlagTrue(InstallContext provider)
		{
			UpgradeFlaggedSysTable(provider, true, ResourceKeys.arcv(), ResourceKeys.ardz());
		}

		internal void UpgradeSysFlagFalse(InstallContext provider)
		{
			UpgradeFlaggedSysTable(provider, false, ResourceKeys.ardc(), ResourceKeys.ardx());
		}

		/// <summary>
		/// Five columns go into dbText, reusing borr 2000 and born 500 from the base and config
		/// steps. The follow-up SQL is built by placing upgradeSrc between bqjo and bqzz.
		/// </summary>
		private void UpgradeFlaggedSysTable(InstallContext provider, bool isUpdateCfg, string dbText, string upgradeSrc)
		{
			List<SysSetColumn> updatecols = new List<SysSetColumn>();
			AddTextColumn(updatecols, ResourceKeys.bqzw());
			AddTextColumn(updatecols, ResourceKeys.bqzx());
			AddNumericAssignment(updatecols, ResourceKeys.borr(), 2000);
			AddIntColumn(updatecols, ResourceKeys.bqzy());
			AddNumericAssignment(updatecols, ResourceKeys.born(), 500);
			SyncTableColumns(dbText, updatecols, provider.Database, provider.LogBuilder);

			string sql = ResourceKeys.bqjo() + upgradeSrc + ResourceKeys.bqzz();
			ExecuteNonQuery(sql, provider.Database);
		}
		
	}
}
