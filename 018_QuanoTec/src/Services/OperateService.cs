/*
 * Maintains operate records, which are identified by SerialNo and code. Each insert, update or
 * delete is followed by a FormularForm call that keeps formula data in step with the record's code
 * and Name. The list overload of AddRecord applies a batch of changes by dispatching on each
 * item's change type.
 */
namespace Services;

using Core2;
using DataAccess2;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using QuanoTec.Sys;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Sys.Formula;
using com.jalvanix.ixritec.appcom.common.framework;

internal class OperateService : BasicCoreBase<SysOperate, OperateService, SysOperateDAL>
{
	/// <summary>
	/// All four checks must pass: a non-null object, a SerialNo, a code and a DisplayName. Then
	/// both timestamps are set and the record is inserted. The formula batch runs only after a
	/// successful insert, and its result is returned.
	/// </summary>
	internal override bool AddRecord(string lang, SysOperate operate, ref StringBuilder errors)
	{
		if (!InputValidator.RequireNotNull(lang, operate, ResourceKeys.aqkn(), ref errors) || !InputValidator.RequireNonEmpty(lang, operate.SerialNo, ResourceKeys.aqko(), ref errors) || !InputValidator.RequireNonEmpty(lang, operate.GetCode(), ResourceKeys.aqkp(), ref errors) || !InputValidator.RequireValue(lang, operate.DisplayName, ResourceKeys.aqkq(), ref errors))
		{
			return false;
		}
		operate.EditTime = DateTime.Now;
		operate.CreatedTime = DateTime.Now;
		bool result = BasicCoreBase<SysOperate, OperateService, SysOperateDAL>.DALInstance.Add(operate, ref errors);
		if (result)
		{
			result = FormularForm.RunFormulaBatch(ResourceKeys.aiij(), operate.GetCode(), operate.Name, errors);
		}
		return result;
	}

	/// <summary>
	/// The stored record is loaded first so its formula list (by code and Name) can be captured
	/// before deletion. If the load fails, the ResourceKeys.aqkr() value is appended and false is
	/// returned without deleting anything.
	/// </summary>
	internal override bool RemoveRecord(string lang, SysOperate operate, ref StringBuilder errors)
	{
		SysOperate existing = null;
		if (this.FetchRecord(lang, operate, out existing, ref errors))
		{
			ZmHashList formulas = FormularForm.QueryFormulaList(existing.GetCode(), existing.Name);
			bool result = base.RemoveRecord(lang, operate, ref errors);
			if (result)
			{
				ZmHashList added = new ZmHashList();
				ZmHashList changed = new ZmHashList();
				result = FormularForm.CheckFormulaCall(ResourceKeys.ahvg(), added, changed, formulas, errors);
			}
			return result;
		}
		errors.Append(ResourceKeys.aqkr());
		return false;
	}

	/// <summary>
	/// Requires only a non-null object and a code, then deletes through the DAL's Delete5.
	/// </summary>
	internal bool RemoveOperate(string lang, SysOperate operate, ref StringBuilder errors)
	{
		if (!InputValidator.RequireNotNull(lang, operate, ResourceKeys.aqkn(), ref errors) || !InputValidator.RequireNonEmpty(lang, operate.GetCode(), ResourceKeys.amkp(), ref errors))
		{
			return false;
		}
		return BasicCoreBase<SysOperate, OperateService, SysOperateDAL>.DALInstance.Delete5(operate, ref errors);
	}

	/// <summary>
	/// Stops at the first failing item and returns false; items already saved stay saved. A null or
	/// empty list returns true. Items with any other change type are skipped.
	/// </summary>
	internal bool AddRecord(string lang, List<SysOperate> operates, ref StringBuilder errors)
	{
		if (operates != null && operates.Count > 0)
		{
			foreach (SysOperate item in operates)
			{
				if (item.GetChangeType() == DataChangeType.create)
				{
					if (string.IsNullOrEmpty(item.SerialNo))
					{
						// A new item without a serial gets SNO.NEW before validation, so the
						// SerialNo check in AddRecord passes.
						item.SerialNo = QuanoTec.Util.Com.SNO.NEW;
					}
					if (this.AddRecord(lang, item, ref errors))
					{
						continue;
					}
					return false;
				}
				if (item.GetChangeType() == DataChangeType.modify)
				{
					if (this.UpdateRecord(lang, item, ref errors))
					{
						continue;
					}
					return false;
				}
				if (item.GetChangeType() == DataChangeType.delete && !this.RemoveRecord(lang, item, ref errors))
				{
					return false;
				}
			}
		}
		return true;
	}

	internal bool FetchRecord(string lang, string key, out DataTable table, ref StringBuilder errors)
	{
		if (!InputValidator.RequireNonEmpty(lang, key, ResourceKeys.amkp(), ref errors))
		{
			table = null;
			return false;
		}
		return BasicCoreBase<SysOperate, OperateService, SysOperateDAL>.DALInstance.SelectDataTableByKey(key, out table, ref errors);
	}

	internal bool FetchRecord(string lang, SysOperate operate, out List<SysOperate> operates, ref StringBuilder errors)
	{
		if (!InputValidator.RequireNotNull(lang, operate, ResourceKeys.aqkn(), ref errors) || !InputValidator.RequireNonEmpty(lang, operate.GetCode(), ResourceKeys.amkp(), ref errors))
		{
			operates = null;
			return false;
		}
		return BasicCoreBase<SysOperate, OperateService, SysOperateDAL>.DALInstance.SelectList2(operate, out operates, ref errors);
	}

	/// <summary>
	/// Takes the formula list for the code and Name both before and after the update and compares
	/// their counts. Example: 2 before and 3 after runs the check with the ResourceKeys.aiij() key.
	/// 3 before and 2 after passes the earlier list with the ResourceKeys.ahvg() key. Equal counts
	/// rerun the formula batch instead.
	/// </summary>
	internal override bool UpdateRecord(string lang, SysOperate operate, ref StringBuilder errors)
	{
		if (!InputValidator.RequireNotNull(lang, operate, ResourceKeys.aqkn(), ref errors) || !InputValidator.RequireNonEmpty(lang, operate.SerialNo, ResourceKeys.aqko(), ref errors) || !InputValidator.RequireNonEmpty(lang, operate.GetCode(), ResourceKeys.aqkp(), ref errors) || !InputValidator.RequireValue(lang, operate.DisplayName, ResourceKeys.aqkq(), ref errors))
		{
			return false;
		}
		operate.EditTime = DateTime.Now;
		ZmHashList before = FormularForm.QueryFormulaList(operate.GetCode(), operate.Name);
		bool result = BasicCoreBase<SysOperate, OperateService, SysOperateDAL>.DALInstance.Update(operate, ref errors);
		if (result)
		{
			ZmHashList after = FormularForm.QueryFormulaList(operate.GetCode(), operate.Name);
			if (after.Count != before.Count)
			{
				ZmHashList added = new ZmHashList();
				ZmHashList changed = new ZmHashList();
				if (after.Count > before.Count)
				{
					result = FormularForm.CheckFormulaCall(ResourceKeys.aiij(), after, changed, changed, errors);
				}
				else
				{
					result = FormularForm.CheckFormulaCall(ResourceKeys.ahvg(), added, changed, before, errors);
				}
			}
			else
			{
				result = FormularForm.RunFormulaBatch(ResourceKeys.aiji(), operate.GetCode(), operate.Name, errors);
			}
		}
		return result;
	}
}
