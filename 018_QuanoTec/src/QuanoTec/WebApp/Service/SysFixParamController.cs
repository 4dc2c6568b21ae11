/*
 * Reads and edits preset parameter records through the FixParamService singleton, scoped to the
 * session's current view. getData returns one record as a hash. updateData loads the stored
 * record, copies the editable fields from the posted form onto it and saves it. getParamList
 * builds a select-list of the parameters whose Target matches the paramType query value.
 */
using System;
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
/// 预设参数
/// </summary>

[DesignRoute("SysFixParam/[action].aspx")]
public class SysFixParamController : WebAppServiceBase
{
	//	获取数据
	public void getData(string id)
	{
		StringBuilder message = new StringBuilder();

		SysFixParam model = new SysFixParam();

		// The id goes to FetchRecord unchecked, so the service decides what an empty id returns.
		model.SerialNo = id;
		SysFixParam entity = null;

		if (FixParamService.Instance.FetchRecord(CurrentSession.CurrentView(), model, out entity, ref message))
		{
			ZmHash hash = new ZmHash();
			entity.WriteData(hash);

			JSON.WriteResponseWithHash(this.Context, true, hash);
			return;
		}


		JSON.WriteResponseWithBuilder(this.Context, false, message);
	}

	//	更新数据
	public void updateData()
	{
		StringBuilder message = new StringBuilder();

		SysFixParam model = new SysFixParam();

		if (ModelFromPostData(model, ref message))
		{
			SysFixParam entity = null;

			// The posted model serves only as the lookup key; the stored entity, not the posted
			// one, is what gets saved.
			if (FixParamService.Instance.FetchRecord(CurrentSession.CurrentView(), model, out entity, ref message))
			{
				// Only the fields listed below come from the form, so others on the stored record,
				// such as Target, keep their saved values.
				entity.IsEnabled = model.IsEnabled;
				entity.Alias = model.Alias;
				entity.ParamType = model.ParamType;
				entity.Hidden = model.Hidden;
				entity.ReserveType = model.ReserveType;
				entity.Tag = model.Tag;
				entity.FixType = model.FixType;
				entity.InputType = model.InputType;
				entity.Hint = model.Hint;
				entity.DefaultValue = model.DefaultValue;
				entity.ValueText = model.ValueText;
				entity.ValueCode = model.ValueCode;
				entity.OutputType = model.OutputType;
				entity.Category = model.Category;
				entity.Pattern = model.Pattern;
				entity.Format = model.Format;
				entity.Label = model.Label;
				entity.Comment = model.Comment;
				entity.ListCode = model.ListCode;
				entity.DateValue = model.DateValue;
				entity.DateValueEnd = model.DateValueEnd;
				entity.RelationType = model.RelationType;
				entity.OperatorName = model.OperatorName;
				entity.Source = model.Source;
				entity.Multiple = model.Multiple;
				entity.Expression = model.Expression;
				entity.Filter = model.Filter;
				entity.Formula = model.Formula;
				entity.Remark2 = model.Remark2;
				entity.Caption = model.Caption;
				entity.SourceName = model.SourceName;
				entity.DisplayName = model.DisplayName;
				entity.Remark = model.Remark;
				entity.RowNo = model.RowNo;
				// The edit time comes from the server's local clock, not from the client.
				entity.EditTime = DateTime.Now;

				if (FixParamService.Instance.UpdateRecord(CurrentSession.CurrentView(), entity, ref message))
				{
					JSON.WriteResponse(this.Context, true);
					return;
				}
			}
		}

		JSON.WriteResponseWithBuilder(this.Context, false, message);
	}

	private void getParamList()
	{
		string param_type = Context.Request.QueryString("paramType");

		StringBuilder message = new StringBuilder();

		List<SysFixParam> list = new List<SysFixParam>();

		SysFixParam model = new SysFixParam();

		model.Target = param_type;

		// This FetchRecord overload returns the parameters matching Target as a list.
		if (FixParamService.Instance.FetchRecord(CurrentSession.CurrentView(), model, out list, ref message))
		{
			StringBuilder sb = new StringBuilder();
			StringBuilder value = new StringBuilder();

			sb.Append(BasicMessageSchema.Head);
			value.Append(BasicMessageSchema.Head);

			bool hasAppend = false;

			foreach (SysFixParam item in list)
			{
				if (hasAppend)
				{
					sb.Append(BasicMessageSchema.LineSymbol);
					value.Append(BasicMessageSchema.LineSymbol);
				}

				// Display names here come from Alias plus Remark, so Alias "Rate" with Remark
				// "daily" becomes Rate, SpaceSymbol, daily and RightBracket.
				string showName = item.Alias;
				if (!string.IsNullOrEmpty(item.Remark))
				{
					showName += BasicMessageSchema.SpaceSymbol + item.Remark + BasicMessageSchema.RightBracket;
				}

				sb.Append(BasicMessageSchema.Quotes);
				sb.Append(showName.Replace(BasicMessageSchema.Quotes, "\\" + BasicMessageSchema.Quotes));
				sb.Append(BasicMessageSchema.Quotes);

				value.Append(BasicMessageSchema.Quotes);
				value.Append(item.SerialNo.Replace(BasicMessageSchema.Quotes, BasicMessageSchema.Quotes));
				value.Append(BasicMessageSchema.Quotes);

				hasAppend = true;
			}

			sb.Append(BasicMessageSchema.End);
			value.Append(BasicMessageSchema.End);

			// The list goes under the "param_set" key, and the reply also carries the collected
			// message text.
			JSON seldata = new JSON().AddStringFlag("param_set", BasicMessageSchema.Head + value + BasicMessageSchema.LineSymbol + sb + BasicMessageSchema.End, false);

			JSON.WriteResponseJson(this.Context, true, message.ToString(), seldata, string.Empty);
		}
	}
}
