/*
 * Exposes create, copy, delete, fetch, list and update actions for SysCategory records through the
 * SysCategoryService singleton, each working against the session's current view. Write actions
 * read the record from the posted form. Service errors collect in a StringBuilder passed by ref
 * and are sent in a single failure reply when no success path returned first. deleteDataByTable
 * removes the column settings tied to a category through ColumnService rather than the category
 * itself.
 */
using System.Collections.Generic;
using System.Text;
using Services;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;
using QuanoTec.WebStart.Controllers;
using ZmHash = com.jalvanix.ixritec.appcom.common.framework.ZmHash;

namespace QuanoTec.WebApp.Service;

/// <summary>
/// 数据库分类默认值
/// </summary>

[DesignRoute("SysCategory/[action].aspx")]
public class SysCategoryController : WebAppServiceBase
{
	//	添加数据
	public void addData()
	{
		StringBuilder message = new StringBuilder();

		SysCategory model = new SysCategory();

		if (ModelFromPostData(model, ref message))
		{
			// The server-made GUID overrides any serial number sent by the client.
			model.SerialNo = AppEnvironment.NewGuidString();

			if (SysCategoryService.Instance.AddRecord(CurrentSession.CurrentView(), model, ref message))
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

		SysCategory model = new SysCategory();

		if (ModelFromPostData(model, ref message))
		{
			SysCategory newModel = null;

			// The copy in newModel is dropped; the client learns only whether the copy was saved.
			if (SysCategoryService.Instance.SaveAsNewCategory(CurrentSession.CurrentView(), model, out newModel, ref message))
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

		SysCategory model = new SysCategory();

		model.SerialNo = id;

		// The && keeps an empty id from reaching RemoveRecord, and the failure reply then carries
		// no message text.
		if (!string.IsNullOrEmpty(id) &&
			SysCategoryService.Instance.RemoveRecord(CurrentSession.CurrentView(), model, ref message))
		{
			JSON.WriteResponse(this.Context, true);
			return;
		}

		JSON.WriteResponseWithBuilder(this.Context, false, message);
	}

	public void deleteDataByTable()
	{
		StringBuilder message = new StringBuilder();

		SysCategory model = new SysCategory();

		if (ModelFromPostData(model, ref message))
		{
			SysSetColumn param = new SysSetColumn();

			// The posted category's serial number is used as the table key, so the removal targets
			// the column settings matched by that key. The category record itself is not removed
			// here.
			param.TableSNO = model.SerialNo;

			if (ColumnService.Instance.Remove(CurrentSession.CurrentView(), param, ref message))
			{
				JSON.WriteResponse(this.Context, true);
				return;
			}
		}

		JSON.WriteResponseWithBuilder(this.Context, false, message);
	}

	//	获取数据
	public void getData(string id)
	{
		StringBuilder message = new StringBuilder();

		SysCategory model = new SysCategory();

		model.SerialNo = id;

		// An empty id skips the fetch and gets a failure reply with an empty message.
		if (!string.IsNullOrEmpty(id))
		{
			SysCategory entity = null;

			if (SysCategoryService.Instance.FetchRecord(CurrentSession.CurrentView(), model, out entity, ref message))
			{
				ZmHash hash = new ZmHash();
				entity.WriteData(hash);

				JSON.WriteResponseWithHash(this.Context, true, hash);
				return;
			}
		}

		JSON.WriteResponseWithBuilder(this.Context, false, message);
	}

	//	获取数据列表
	public void getDataList()
	{
		StringBuilder message = new StringBuilder();

		// Uses the same select-list layout as the package list: serial numbers in value and
		// display names in sb, kept in matching order.
		if (SysCategoryService.Instance.AddRecord(CurrentSession.CurrentView(), out List<SysCategory> list, ref message))
		{
			StringBuilder sb = new StringBuilder();
			StringBuilder value = new StringBuilder();

			sb.Append(BasicMessageSchema.Head);
			value.Append(BasicMessageSchema.Head);

			bool hasAppend = false;

			foreach (SysCategory model in list)
			{
				if (hasAppend)
				{
					sb.Append(BasicMessageSchema.LineSymbol);
					value.Append(BasicMessageSchema.LineSymbol);
				}

				string showName = model.Name;
				// An alias turns, for example, Name "Sales" with Alias "S" into Sales,
				// SpaceSymbol, S and RightBracket.
				if (!string.IsNullOrEmpty(model.Alias))
				{
					showName += BasicMessageSchema.SpaceSymbol + model.Alias + BasicMessageSchema.RightBracket;
				}

				sb.Append(BasicMessageSchema.Quotes);
				sb.Append(showName.Replace(BasicMessageSchema.Quotes, "\\" + BasicMessageSchema.Quotes));
				sb.Append(BasicMessageSchema.Quotes);

				value.Append(BasicMessageSchema.Quotes);
				value.Append(model.SerialNo.Replace(BasicMessageSchema.Quotes, BasicMessageSchema.Quotes));
				value.Append(BasicMessageSchema.Quotes);

				hasAppend = true;
			}

			sb.Append(BasicMessageSchema.End);
			value.Append(BasicMessageSchema.End);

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

		SysCategory model = new SysCategory();

		// No serial number is set here, so the posted form decides which category is updated.
		if (ModelFromPostData(model, ref message))
		{
			if (SysCategoryService.Instance.UpdateRecord(CurrentSession.CurrentView(), model, ref message))
			{
				JSON.WriteResponse(this.Context, true);
				return;
			}
		}

		JSON.WriteResponseWithBuilder(this.Context, false, message);
	}

}
