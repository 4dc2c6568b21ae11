/*
 * Serves the package actions: create, copy, delete, fetch and update, plus read-only lists of
 * bills, functions and dependencies. Each write action fills a SysAppPackage from the posted form
 * with ModelFromPostData and passes it, with the session's current view, to the
 * SysAppPackageService singleton. It answers success as soon as the service call succeeds. A
 * StringBuilder passed by ref collects the service's error text, and a path that falls through
 * ends in one failure reply carrying that text. Read actions that take an id check it with
 * ValidUtil.isNormalChar before querying.
 */
using System.Collections.Generic;
using System.Text;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;
using QuanoTec.WebStart.Controllers;
using ZmHash = com.jalvanix.ixritec.appcom.common.framework.ZmHash;
using ZmHashList = com.jalvanix.ixritec.appcom.common.framework.ZmHashList;
using com.jalvanix.ixritec.appcom.common.util;
using static Core2.ResourceKeys;

namespace QuanoTec.WebApp.Service;

/// <summary>
/// 构件包清单维护
/// </summary>

[DesignRoute("SysAppPackage/[action].aspx")]
public class SysAppPackageController : WebAppServiceBase
{
	/// <summary>
	/// When true, getDependencyRefPackageAll reads its result from the test file instead of asking
	/// the service.
	/// </summary>
	public bool isTest;
	
	//	添加数据
	public void addData()
	{
		StringBuilder message = new StringBuilder();

		SysAppPackage model = new SysAppPackage();

		if (ModelFromPostData(model, ref message))
		{
			// A fresh GUID replaces any serial number that came with the posted form, so a new
			// record never takes a client-chosen key.
			model.SerialNo = AppEnvironment.NewGuidString();

			if (SysAppPackageService.Instance.AddRecord(CurrentSession.CurrentView(), model, ref message))
			{
				JSON.WriteResponse(this.Context, true);
				return;
			}
		}

		JSON.WriteResponseWithBuilder(this.Context, false, message);
	}

	//	复制添加
	public void copyData()
	{
		StringBuilder message = new StringBuilder();

		SysAppPackage model = new SysAppPackage();

		if (ModelFromPostData(model, ref message))
		{
			SysAppPackage newModel = null;

			// The saved copy comes back in newModel but is not sent to the client; the reply says
			// only whether the copy worked.
			if (SysAppPackageService.Instance.SaveAsNewPackage(CurrentSession.CurrentView(), model, out newModel, ref message))
			{
				JSON.WriteResponse(this.Context, true);
				return;
			}
		}

		JSON.WriteResponseWithBuilder(this.Context, false, message);
	}

	//	删除数据
	public void deleteData(string id)
	{
		StringBuilder message = new StringBuilder();

		SysAppPackage model = new SysAppPackage();

		model.SerialNo = id;

		// An empty id never reaches the service, so the reply is a failure with an empty message.
		if (!string.IsNullOrEmpty(id) &&
			SysAppPackageService.Instance.RemoveRecord(CurrentSession.CurrentView(), model, ref message))
		{
			JSON.WriteResponse(this.Context, true);
			return;
		}

		JSON.WriteResponseWithBuilder(this.Context, false, message);
	}

	//	获取数据
	public void getData(string id)
	{
		StringBuilder message = new StringBuilder();
		
		SysAppPackage model;
		// Bill and ModelTable are built-in entries answered from constants rather than looked up,
		// and an empty id is treated as ModelTable.
		if (id == BasicSchemaNo.Bill)
		{
			model = new SysAppPackage();
			model.SerialNo = id;
			model.Name = BasicSchemaNo.BillName;
			model.Alias = BasicSchemaNo.BillAlias;
			ZmHash hash = new ZmHash();
			model.WriteData(hash);

			JSON.WriteResponseWithHash(this.Context, true, hash);
			return;
		} 
		
		if (id == BasicSchemaNo.ModelTable || string.IsNullOrEmpty(id))
		{
			model = new SysAppPackage();
			model.SerialNo = id;
			model.Name = BasicSchemaNo.ModelTable;
			model.Alias = BasicSchemaNo.ModelTableAlias;
			ZmHash hash = new ZmHash();
			model.WriteData(hash);

			JSON.WriteResponseWithHash(this.Context, true, hash);
			return;
		}

		model = new SysAppPackage();

		model.SerialNo = id;

		if (!string.IsNullOrEmpty(id))
		{
			SysAppPackage entity = null;

			if (SysAppPackageService.Instance.FetchRecord(CurrentSession.CurrentView(), model, out entity, ref message))
			{
				ZmHash hash = new ZmHash();
				entity.WriteData(hash);

				JSON.WriteResponseWithHash(this.Context, true, hash);
				return;
			}
		}

		JSON.WriteResponseWithBuilder(this.Context, false, message);
	}

	//	获取数据
	public void getBillData(string id)
	{
		StringBuilder message = new StringBuilder();

		// Ids that fail ValidUtil.isNormalChar are rejected before they reach the query.
		if (!ValidUtil.isNormalChar(id))
		{
			message.AppendLine(ResxCommonJS_Msg_Common_InvalidDataDefinition);
			JSON.WriteResponseWithBuilder(this.Context, false, message);
			return;
		}

		ZmHashList db = JSON.FromDataTable(SysAppPackageService.Instance.SelectBillDataTableByPackageNo(id));
		JSON.WriteResponseWithList(this.Context, true, db);
	}
	
	
	//	获取数据
	public void getPackageFunData(string id)
	{
		StringBuilder message = new StringBuilder();

		if (!ValidUtil.isNormalChar(id))
		{
			message.AppendLine(ResxCommonJS_Msg_Common_InvalidDataDefinition);
			JSON.WriteResponseWithBuilder(this.Context, false, message);
			return;
		}

		ZmHashList db = JSON.FromDataTable(SysAppPackageService.Instance.SelectPackageFunTableByPackageNo(id));

		foreach (ZmHash hash in db)
		{
			// Adds a readable name next to the numeric type. A value with no PackageFunTypeEnum
			// member prints as its number, so an unmatched 7 becomes "7".
			PackageFunTypeEnum typeEnum = (PackageFunTypeEnum)hash.GetIntValue(BasicSchemaField.FunType);
			hash.Add(BasicSchemaField.FunTypeName, typeEnum.ToString());
		}
		
		JSON.WriteResponseWithList(this.Context, true, db);
	}
	
	

	//	获取数据
	/// <summary>
	/// 构建包依赖的包列表
	/// </summary>
	/// <param name="id">构建包唯一标识</param>
	public void getDependencyRefPackage(string id)
	{
		StringBuilder message = new StringBuilder();

		if (!ValidUtil.isNormalChar(id))
		{
			message.AppendLine(ResxCommonJS_Msg_Common_InvalidDataDefinition);
			JSON.WriteResponseWithBuilder(this.Context, false, message);
			return;
		}

		// The service already returns a ZmHashList here, so no DataTable conversion is needed,
		// unlike the bill and function lists.
		ZmHashList dt = SysAppPackageService.Instance.GetDependencyBillDataTableByPackageNo(id);
		JSON.WriteResponseWithList(this.Context, true, dt);
	}



	//	获取数据
	/// <summary>
	/// 引用该包的构建包列表
	/// </summary>
	/// <param name="id">构建包唯一标识</param>
	public void getRefDependencyPackage(string id)
	{
		StringBuilder message = new StringBuilder();

		if (!ValidUtil.isNormalChar(id))
		{
			message.AppendLine(ResxCommonJS_Msg_Common_InvalidDataDefinition);
			JSON.WriteResponseWithBuilder(this.Context, false, message);
			return;
		}

		ZmHashList dt = SysAppPackageService.Instance.getRefDependencyPackage(id);
		
		JSON.WriteResponseWithList(this.Context, true, dt);
	}

	/// <summary>
	/// Builds one entry per package from its own fields plus a References list of its dependencies.
	/// The packages are read with the culture tag rather than the session view, and each one costs
	/// one extra dependency query. If the package list cannot be read, the reply is still success,
	/// with an empty list.
	/// </summary>
	public void getDependencyRefPackageAll()
	{
		string culture = AppEnvironment.CultureTag;
		
		ZmHashList data = new ();
		
		if (isTest)
		{
			// The test file is parsed as a whole hash list and returned unchanged.
			data=JsonHelper.ParseHashList( System.IO.File.ReadAllText(AppCFCenter.FilePath.TestReferencesByAppPackage, Encoding.UTF8));
		}
		else
		{
			StringBuilder message = new StringBuilder();
			// This AddRecord overload fills list with the packages, and that list drives the loop
			// below.
			if (SysAppPackageService.Instance.AddRecord(culture, out List<SysAppPackage> list, ref message))
			{
				foreach (SysAppPackage item in list)
				{
					ZmHash vr = new ZmHash();
					item.WriteData(vr);
					ZmHashList dt = SysAppPackageService.Instance.GetDependencyBillDataTableByPackageNo(item.SerialNo);
					vr.Add(BasicSchemaField.References, dt);
					data.Add(vr);
				}
			}
		}
		
		JSON.WriteResponseWithList(Context, true, data);
	}


	//	获取数据列表
	public void getDataList()
	{
		StringBuilder message = new StringBuilder();

		// Builds a select-list reply from all packages. value holds the serial numbers and sb the
		// display names, in the same order, so position n in each describes the same package.
		if (SysAppPackageService.Instance.AddRecord(CurrentSession.CurrentView(), out List<SysAppPackage> list, ref message))
		{
			StringBuilder sb = new StringBuilder();
			StringBuilder value = new StringBuilder();

			sb.Append(BasicMessageSchema.Head);
			value.Append(BasicMessageSchema.Head);

			bool hasAppend = false;

			foreach (SysAppPackage model in list)
			{
				// hasAppend puts LineSymbol only between entries. With an empty list, both parts
				// are just Head followed by End.
				if (hasAppend)
				{
					sb.Append(BasicMessageSchema.LineSymbol);
					value.Append(BasicMessageSchema.LineSymbol);
				}

				string showName = model.Name;
				// With an alias, the display name becomes Name, SpaceSymbol, Alias and
				// RightBracket; without one it is the bare Name.
				if (!string.IsNullOrEmpty(model.Alias))
				{
					showName += BasicMessageSchema.SpaceSymbol + model.Alias + BasicMessageSchema.RightBracket;
				}

				sb.Append(BasicMessageSchema.Quotes);
				// Quotes inside the display name are escaped with a backslash so they don't end
				// the quoted string early.
				sb.Append(showName.Replace(BasicMessageSchema.Quotes, "\\" + BasicMessageSchema.Quotes));
				sb.Append(BasicMessageSchema.Quotes);

				value.Append(BasicMessageSchema.Quotes);
				value.Append(model.SerialNo.Replace(BasicMessageSchema.Quotes, BasicMessageSchema.Quotes));
				value.Append(BasicMessageSchema.Quotes);

				hasAppend = true;
			}

			sb.Append(BasicMessageSchema.End);
			value.Append(BasicMessageSchema.End);

			// Both parts are wrapped under the BasicSchemaField.JSON key in the order Head,
			// values, LineSymbol, names, End.
			JSON seldata = new JSON().AddStringFlag(BasicSchemaField.JSON, BasicMessageSchema.Head + value + BasicMessageSchema.LineSymbol + sb + BasicMessageSchema.End, false);

			JSON.WriteResponseWithData(this.Context, true, seldata);
			return;
		}

		JSON.WriteResponseWithBuilder(this.Context, false, message);
	}

	//	更新数据
	public void updateData()
	{
		StringBuilder message = new StringBuilder();

		SysAppPackage model = new SysAppPackage();

		// Unlike addData, no serial number is assigned here, so the posted form decides which
		// record is updated.
		if (ModelFromPostData(model, ref message))
		{
			if (SysAppPackageService.Instance.UpdateRecord(CurrentSession.CurrentView(), model, ref message))
			{
				JSON.WriteResponse(this.Context, true);
				return;
			}
		}

		JSON.WriteResponseWithBuilder(this.Context, false, message);
	}
}
