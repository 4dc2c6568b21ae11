/*
 * Two service cores sit over their DAL instances: FlowDefineCore validates and time-stamps flow
 * definitions and builds a ZmHash that lists the columns of a set table, while FreeControllerCore
 * adds, updates, copies and removes free controllers. Failure is reported by returning false, with
 * messages appended to the bizLogInfo builder that is handed from call to call. BuildFieldHash
 * resolves a set table, either directly or through a pick list of table type, and passes it to
 * FillColumnHash, which may fetch more set tables for collection columns. SaveController relies on
 * FetchByName, FetchRecord, AddRecord and VerifyController running in that order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuanoTec.Sys.Resources;
using QuanoTec.Sys.Service;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Global;
using com.jalvanix.ixritec.appcom.common.framework;
using DataAccess2;
using Utilities;
using ResourceKeys = Core2.ResourceKeys;

namespace Services
{
	internal class FlowDefineCore : BasicCoreBase<SysFlowDefine, FlowDefineCore, SysFlowDefineDAL>
	{
		/// <summary>
		/// The checks short-circuit, so the first failing one ends the method: later fields go
		/// unchecked and nothing is written. CreatedTime and EditTime come from two separate
		/// DateTime.Now reads, so they can differ slightly.
		/// </summary>
		internal override bool AddRecord(string session, SysFlowDefine data, ref System.Text.StringBuilder bizLogInfo)
		{
			if (!InputValidator.RequireNotNull(session, data, ResourceKeys.apyp(), ref bizLogInfo) ||
				!InputValidator.RequireNonEmpty(session, data.SerialNo, ResourceKeys.apyq(), ref bizLogInfo) ||
				!InputValidator.RequireValue(session, data.Name, ResourceKeys.apyr(), ref bizLogInfo))

				return false;

			data.EditTime = System.DateTime.Now;
			data.CreatedTime = System.DateTime.Now;
			return DALInstance.Add(data, ref bizLogInfo);
		}

		/// <summary>
		/// Runs the same checks as AddRecord but refreshes only EditTime, so CreatedTime keeps
		/// whatever value the incoming object carries.
		/// </summary>
		internal override bool UpdateRecord(string session, SysFlowDefine data, ref System.Text.StringBuilder bizLogInfo)
		{
			if (!InputValidator.RequireNotNull(session, data, ResourceKeys.apyp(), ref bizLogInfo) ||
				!InputValidator.RequireNonEmpty(session, data.SerialNo, ResourceKeys.apyq(), ref bizLogInfo) ||
				!InputValidator.RequireValue(session, data.Name, ResourceKeys.apyr(), ref bizLogInfo))

				return false;

			data.EditTime = System.DateTime.Now;
			return DALInstance.Update(data, ref bizLogInfo);
		}

		/// <summary>
		/// The session argument is not used here; category goes straight to the DAL condition
		/// query.
		/// </summary>
		internal bool FetchRecord(string session, string category, out List<SysFlowDefine> dataList, ref System.Text.StringBuilder bizLogInfo)
		{
			return DALInstance.ListByCondition(category, out dataList, ref bizLogInfo);
		}

		/// <summary>
		/// There are three outcomes. For apys, apyt or apyu, byTableCol is looked up as a set
		/// table. For apyv, apyw or apyx, byTableCol names a pick list that must be of table type,
		/// and its SourceTable is looked up. Any other type yields an empty ZmHash and true. A
		/// failed lookup leaves dataSourceHash null and returns false.
		/// </summary>
		internal bool BuildFieldHash(string session, string hashStructType, string byTableCol, out ZmHash dataSourceHash, ref System.Text.StringBuilder bizLogInfo)
		{
			dataSourceHash = null;

			if (hashStructType == ResourceKeys.apys() || hashStructType == ResourceKeys.apyt() || hashStructType == ResourceKeys.apyu())
			{

				SysSetTable st = null;

				if (BasicInstance<SetTableService>.Instance.FetchRecord(session, new SysSetTable() { SerialNo = byTableCol }, out st, ref bizLogInfo))
				{
					dataSourceHash = new ZmHash();

					FillColumnHash(session, st, dataSourceHash, hashStructType, bizLogInfo);

					return true;
				}
			}
			else if (hashStructType == ResourceKeys.apyv() || hashStructType == ResourceKeys.apyw() || hashStructType == ResourceKeys.apyx())
			{
				SysPickList pl = null;

				if (BasicInstance<PickListService>.Instance.FetchRecord(session, new SysPickList() { SerialNo = byTableCol }, out pl, ref bizLogInfo) &&
					pl.PickListType == PickListType.Table)
				{
					SysSetTable st = null;

					if (BasicInstance<SetTableService>.Instance.FetchRecord(session, new SysSetTable() { SerialNo = pl.SourceTable }, out st, ref bizLogInfo))
					{
						dataSourceHash = new ZmHash();

						// Maps the pick-list type onto its direct counterpart so ConvertName
						// styles the names the same way: apyw becomes apyt, apyx becomes apyu, and
						// apyv falls back to apys.
						string hashStructType2 = ResourceKeys.apys();

						if (hashStructType == ResourceKeys.apyw())
							hashStructType2 = ResourceKeys.apyt();
						else if (hashStructType == ResourceKeys.apyx())
							hashStructType2 = ResourceKeys.apyu();

						FillColumnHash(session, st, dataSourceHash, hashStructType2, bizLogInfo);

						// The two extra columns are appended to the list that FillColumnHash
						// stored under aknp, so the pick-list hash carries the source table's
						// columns followed by these two entries.
						ZmHashList  dataList = dataSourceHash.GetHashListValue(ResourceKeys.aknp());
						AddColumnHash(dataList, ResourceKeys.aknj(), ResourceKeys.apyy(), ResourceKeys.aipx());
						AddColumnHash(dataList, ResourceKeys.akni(), ResourceKeys.apyz(), ResourceKeys.aipx());

						return true;
					}
				}
			}
			else
			{
				dataSourceHash = new ZmHash();
				return true;
			}

			return false;
		}

		/// <summary>
		/// Stores structType under both aksl and ahqd, in the same way FillColumnHash stores dType
		/// under both keys. The new hash is returned, but the callers here ignore it.
		/// </summary>
		private static ZmHash AddColumnHash(ZmHashList ds, string name, string structType, string alias)
		{
			ZmHash colHash2 = new ZmHash();
			colHash2.Add(ResourceKeys.ajsv(), name);
			colHash2.Add(ResourceKeys.aksl(), structType);
			colHash2.Add(ResourceKeys.ahqd(), structType);
			colHash2.Add(ResourceKeys.akso(), alias);

			ds.Add(colHash2);

			return colHash2;
		}

		/// <summary>
		/// Builds one hash per entry of st.ColumnList, in order, then stores the whole list under
		/// aknp with SetValue. A collection column's type becomes apza plus the sub-table name plus
		/// aihj when the referenced set table is found; otherwise it keeps its DataType string.
		/// </summary>
		public static void FillColumnHash(string session, SysSetTable st, ZmHash dsHash, string hashStructType, StringBuilder bizLogInfo)
		{
			ZmHashList colHashList = new ZmHashList();

			foreach (SysSetColumn sc in st.ColumnList)
			{
				ZmHash colHash = new ZmHash();
				colHash.Add(ResourceKeys.ajsv(),  ConvertName(sc.Name, hashStructType));

				string dType = sc.DataType.ToString();

				colHash.Add(ResourceKeys.akso(), sc.Alias);

				switch(sc.PropType)

				{
					case EntityPropType.NameValues:
					case EntityPropType.Reference:
					case EntityPropType.RefNameValues:
						
						// For name-value and reference columns, a VARCHAR helper entry goes into
						// the list before the column's own hash. Its name is the raw name plus
						// ajto, converted afterwards, and its alias is the column alias plus apyz.
						AddColumnHash(colHashList, 
							ConvertName(sc.Name + ResourceKeys.ajto(), hashStructType),
							DbCommonDataType.VARCHAR.ToString(), sc.Alias + ResourceKeys.apyz());

						break;
					case EntityPropType.Collection:
						SysSetTable subST = null;

						if (BasicInstance<SetTableService>.Instance.FetchRecord(session, new SysSetTable() { SerialNo = sc.RefSno }, out subST, ref bizLogInfo))
						{
							dType = ResourceKeys.apza() + subST.Name + ResourceKeys.aihj();
						}

						break;
				}

				colHash.Add(ResourceKeys.aksl(), dType);
				colHash.Add(ResourceKeys.ahqd(), dType);

				colHashList.Add(colHash);
			}

			dsHash.SetValue(ResourceKeys.aknp(), colHashList);
		}

		/// <summary>
		/// apyu lowers the first letter and apyt normalizes with underscores. Every other type,
		/// including apys, returns the name unchanged.
		/// </summary>
		private static string ConvertName(string name, string hashStructType)
		{
			if (hashStructType == ResourceKeys.apyu())
				return CaseConverter.LowerFirstLetter(name);
			else if (hashStructType == ResourceKeys.apyt())
				return CaseConverter.NormalizeWithUnderscore(name);

			return name; 
		}
	}

	internal class FreeControllerCore : BasicCoreBase<SysFreeController, FreeControllerCore, SysFreeControllerDAL>
	{
		#region: Constructors

		public FreeControllerCore() : base()
		{
		}

		#endregion
		#region: Modification Functions

		/// <summary>
		/// The order matters: input checks come first, then the AllowList skip check, then a name
		/// lookup. Any existing controller with this name, whatever its serial, rejects the add.
		/// </summary>
		internal override bool AddRecord(string session, SysFreeController data, ref System.Text.StringBuilder bizLogInfo)
		{
			if (!InputValidator.RequireNotNull(session, data, ResourceKeys.apxy(), ref bizLogInfo) ||
				!InputValidator.RequireNonEmpty(session, data.SerialNo, ResourceKeys.aiky(), ref bizLogInfo) ||
				!InputValidator.RequireValue(session, data.Name, ResourceKeys.apxz(), ref bizLogInfo) ||
				!InputValidator.ValidateIdentifier(session, data.Name, ResourceKeys.apxz(), ref bizLogInfo))

				return false;


			if (AllowList.ShouldSkip(data.Name))
			{
				var strError = Lang.GetString(session, ResourceKeys.apyg());
				bizLogInfo.AppendLine(string.Format(strError, data.Name));
				return false;
			}

			SysFreeController controller = null;

			if (DALInstance.SelectByName(data, out controller, ref bizLogInfo))
			{
				var strError = Lang.GetString(session, ResourceKeys.apya());
				bizLogInfo.AppendLine(string.Format(strError, data.Name));
				return false;
			}
			else
			{
				data.EditTime = System.DateTime.Now;
				data.CreatedTime = System.DateTime.Now;

				if (DALInstance.Add(data, ref bizLogInfo))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Copies the controller stored at data.SerialNo under a new name. The name must be free;
		/// the source record is then fetched, given a new GUID serial plus data's Name and Alias,
		/// and added. nameCheck returns the clashing controller when the name is taken, and the new
		/// copy otherwise. Once AddRecord succeeds the method returns true, whatever
		/// VerifyController and the page calls report.
		/// </summary>
		internal bool SaveController(string session, SysFreeController data, bool withPage, out SysFreeController nameCheck, ref System.Text.StringBuilder bizLogInfo)
		{
			if (!InputValidator.RequireNotNull(session, data, ResourceKeys.apxy(), ref bizLogInfo) ||
				!InputValidator.RequireNonEmpty(session, data.SerialNo, ResourceKeys.aiky(), ref bizLogInfo) ||
				!InputValidator.RequireValue(session, data.Name, ResourceKeys.apxz(), ref bizLogInfo))
			{
				nameCheck = null;
				return false;
			}

			// nameCheck is reused for both lookups. After this check passes, FetchRecord
			// overwrites it.
			if (FetchByName(session, data, out nameCheck, ref bizLogInfo) && nameCheck != null)
			{
				var strError = Lang.GetString(session, ResourceKeys.apyb());
				bizLogInfo.AppendLine(string.Format(strError, data.Name));
				return false;
			}
			
			if (FetchRecord(session, data, out nameCheck, ref bizLogInfo))
			{
				// The fetched object is changed in place, while data.SerialNo still holds the
				// source serial used for the page lookup below.
				nameCheck.SerialNo = AppEnvironment.NewGuidString();
				nameCheck.Name = data.Name;
				nameCheck.Alias = data.Alias;

				if (AddRecord(session, nameCheck, ref bizLogInfo))
				{
					VerifyController(session, nameCheck, ref bizLogInfo);

					// Without withPage, each source page gets a new serial and the copy's serial
					// as RouteKey. It is added, and RemovePage is then called on the same page
					// object.
					if (!withPage)
					{
						List<SysFreePage> pages = null;

						if (BasicInstance<FreePageService>.Instance.FetchRecord(session, data.SerialNo, out pages, ref bizLogInfo) && pages != null)
						{
							foreach (SysFreePage page in pages)
							{
								page.SerialNo = AppEnvironment.NewGuidString();
								page.RouteKey = nameCheck.SerialNo;
								BasicInstance<FreePageService>.Instance.AddRecord(session, page, ref bizLogInfo);
								BasicInstance<FreePageService>.Instance.RemovePage(session, page, ref bizLogInfo);
							}
						}
					}

					return true;
				}
			}

			return false;
		}

		internal bool FetchRecord(string session, string category, out List<SysFreeController> controllers, ref System.Text.StringBuilder bizLogInfo)
		{
			return DALInstance.SelectListByAppNO(session, category, out controllers, ref bizLogInfo);
		}

		/// <summary>
		/// The controller row is deleted first, and its pages are removed one by one afterwards.
		/// Their results are not checked, so true means only that the controller delete succeeded.
		/// </summary>
		internal override bool RemoveRecord(string session, SysFreeController data, ref System.Text.StringBuilder bizLogInfo)
		{
			if (!InputValidator.RequireNotNull(session, data, ResourceKeys.apxy(), ref bizLogInfo) ||
				!InputValidator.RequireNonEmpty(session, data.SerialNo, ResourceKeys.aiky(), ref bizLogInfo) ||
				!DALInstance.DeleteCore(data, ref bizLogInfo))

				return false;

			List<SysFreePage> pgList = null;

			if (BasicInstance<FreePageService>.Instance.FetchRecord(session, data.SerialNo, out pgList, ref bizLogInfo) && pgList != null)
			{
				foreach (SysFreePage pg in pgList)
				{
					BasicInstance<FreePageService>.Instance.RemoveRecord(session, pg, ref bizLogInfo);
				}
			}

			return true;
		}

		internal override bool FetchRecord(string session, SysFreeController data, out SysFreeController searchData, ref System.Text.StringBuilder bizLogInfo)
		{
			// Null data returns false with a null result and never reaches the base lookup.
			if (data == null)
			{
				searchData = null;
				return false;
			}

			if (base.FetchRecord(session, data, out searchData, ref bizLogInfo))
				return true;

			return false;
		}

		internal override bool FetchByName(string session, SysFreeController data, out SysFreeController res, ref System.Text.StringBuilder bizLogInfo)
		{
			// Has the same null guard as FetchRecord, applied to the name lookup.
			if (data == null)
			{
				res = null;
				return false;
			}

			if (base.FetchByName(session, data, out res, ref bizLogInfo))
				return true;

			return false;
		}


		/// <summary>
		/// Needs only a non-null object that has a serial; the write itself is done by
		/// DALInstance.Update6.
		/// </summary>
		internal  bool VerifyController(string session, SysFreeController data, ref System.Text.StringBuilder bizLogInfo)
		{
			if (!InputValidator.RequireNotNull(session, data, ResourceKeys.apxy(), ref bizLogInfo) ||
				!InputValidator.RequireNonEmpty(session, data.SerialNo, ResourceKeys.aiky(), ref bizLogInfo))
				return false;

			if (DALInstance.Update6(data, ref bizLogInfo))
			{
				return true;
			}

			return false;
		}

		internal override bool UpdateRecord(string session, SysFreeController data, ref System.Text.StringBuilder bizLogInfo)
		{
			if (!InputValidator.RequireNotNull(session, data, ResourceKeys.apxy(), ref bizLogInfo) ||
				!InputValidator.RequireNonEmpty(session, data.SerialNo, ResourceKeys.aiky(), ref bizLogInfo) ||
				!InputValidator.RequireValue(session, data.Name, ResourceKeys.apyf(), ref bizLogInfo) ||
				!InputValidator.ValidateIdentifier(session, data.Name, ResourceKeys.apxz(), ref bizLogInfo))

				return false;

			if (AllowList.ShouldSkip(data.Name))
			{
				var strError = Lang.GetString(session, ResourceKeys.apyg());
				bizLogInfo.AppendLine(string.Format(strError, data.Name));
				return false;
			}

			SysFreeController existing = null;

			// A name held by this same serial is not a clash, so saving without renaming passes.
			// The && makes sure existing is read only after a match.
			if (DALInstance.SelectByName(data, out existing, ref bizLogInfo) && !data.SerialNo.Equals(existing.SerialNo))
			{
				var strError = Lang.GetString(session, ResourceKeys.apya());
				bizLogInfo.AppendLine(string.Format(strError, data.Name));
				return false;
			}

			// A category equal to AppNO is stored as empty. For example, AppNO "A1" with Category
			// "A1" saves an empty category.
			if (data.AppNO == data.Category)
			{
				data.Category = string.Empty;
			}

			data.EditTime = System.DateTime.Now;

			// Update runs first, and Update6 runs only if it succeeded; returning true needs both.
			if (DALInstance.Update(data, ref bizLogInfo) && DALInstance.Update6(data, ref bizLogInfo))
				return true;

			return false;
		}

		#endregion
	}
}
