/*
 * Exposes create, read, list, update and delete actions for business-type records on routes of the
 * form SysSetBusinessType/{action}.aspx. Each action delegates to the shared BusinessTypeService
 * instance and writes a JSON response to Context. Errors are collected in a StringBuilder that is
 * passed by ref to the binder and the service. Success paths write true with their data and return
 * early, so the trailing false response with sbError runs only on failure. The add and get actions
 * report Length, Precision and Scale only when the data type uses them, while the list action
 * sends the stored values unchanged.
 */
namespace QuanoTec.WebApp.Service
{
	[QuanoTec.WebStart.Controllers.DesignRoute("SysSetBusinessType/[action].aspx")]
	public class SysSetBusinessTypeController : QuanoTec.WebApp.Service.WebAppServiceBase
	{
		/// <summary>
		/// Binds the posted form into a new model, then assigns a fresh GUID string as its key
		/// before inserting. Because the key is set after binding, any SerialNo in the posted data
		/// is overwritten.
		/// </summary>
		public void addData()
		{
			var sbError = new System.Text.StringBuilder();
			var model = new QuanoTec.Sys.Model.SysSetBusinessType();
			if (ModelFromPostData(model, ref sbError))
			{
				model.SerialNo = QuanoTec.Sys.Global.AppEnvironment.NewGuidString();
				// L, P and S stay 0 unless the data type uses them: VARCHAR and CHAR report only
				// Length, NUMERIC reports Precision and Scale, and every other type reports all
				// three as 0. For example, a NUMERIC with Precision 10, Scale 2 and a stray Length
				// 50 is answered as 0, 10, 2. Only the response is adjusted; the model passed to
				// AddRecord keeps its posted values.
				int L = 0;
				int P = 0;
				int S = 0;
				switch (model.DataType)
				{
					case QuanoTec.Sys.Model.DbCommonDataType.VARCHAR:
					case QuanoTec.Sys.Model.DbCommonDataType.CHAR:
						L = model.Length;
						break;
					case QuanoTec.Sys.Model.DbCommonDataType.NUMERIC:
						P = model.Precision;
						S = model.Scale;
						break;
				}
				// If the insert fails, control falls through to the shared false response below,
				// carrying whatever was written into sbError.
				if (QuanoTec.Sys.Service.BasicInstance<Services.BusinessTypeService>.Instance.AddRecord(CurrentSession.GetCultureId(), model, ref sbError))
				{
					var json = new QuanoTec.Util.Com.JSON()
						.AddString(Core2.ResourceKeys.aizx(), model.SerialNo)
						.AddString(Core2.ResourceKeys.akfx(), model.Name)
						.AddString(Core2.ResourceKeys.akfy(), model.BusinessName)
						.AddEnum(Core2.ResourceKeys.akfz(), model.DataType)
						.AddInt(Core2.ResourceKeys.akga(), L)
						.AddInt(Core2.ResourceKeys.akgb(), P)
						.AddInt(Core2.ResourceKeys.akgx(), S)
						.AddString(Core2.ResourceKeys.alpg(), model.Remark);
					QuanoTec.Util.Com.JSON.WriteResponseWithData(Context, true, json);
					return;
				}
			}
			QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbError);
		}
		/// <summary>
		/// A null or empty id short-circuits before the service is called, so the failure response
		/// then carries an empty sbError.
		/// </summary>
		public void deleteData(string id)
		{
			var sbError = new System.Text.StringBuilder();
			var model = new QuanoTec.Sys.Model.SysSetBusinessType()
			{
				SerialNo = id,
			};
			if (!string.IsNullOrEmpty(id) && QuanoTec.Sys.Service.BasicInstance<Services.BusinessTypeService>.Instance.RemoveRecord(CurrentSession.GetCultureId(), model, ref sbError))
			{
				QuanoTec.Util.Com.JSON.WriteResponse(Context, true);
			}
			else
			{
				QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbError);
			}
		}
		/// <summary>
		/// Fetches one record by SerialNo and returns more fields than addData echoes, including
		/// timestamps, PackageNo, BusinessLabel, CanNull, BusinessRemark and BusinessCode.
		/// </summary>
		public void getData(string id)
		{
			var sbError = new System.Text.StringBuilder();
			var model = new QuanoTec.Sys.Model.SysSetBusinessType()
			{
				SerialNo = id,
			};
			if (!string.IsNullOrEmpty(id))
			{
				QuanoTec.Sys.Model.SysSetBusinessType queryModel;
				if (QuanoTec.Sys.Service.BasicInstance<Services.BusinessTypeService>.Instance.FetchRecord(CurrentSession.GetCultureId(), model, out queryModel, ref sbError))
				{
					// This is the same type-dependent zeroing as in addData, applied to the
					// fetched record.
					int L = 0;
					int P = 0;
					int S = 0;
					switch (queryModel.DataType)
					{
						case QuanoTec.Sys.Model.DbCommonDataType.VARCHAR:
						case QuanoTec.Sys.Model.DbCommonDataType.CHAR:
							L = queryModel.Length;
							break;
						case QuanoTec.Sys.Model.DbCommonDataType.NUMERIC:
							P = queryModel.Precision;
							S = queryModel.Scale;
							break;
					}
					var json = new QuanoTec.Util.Com.JSON()
						.AddString(Core2.ResourceKeys.akms(), queryModel.SerialNo)
						.AddString(Core2.ResourceKeys.akez(), queryModel.Name)
						.AddString(Core2.ResourceKeys.ailu(), queryModel.BusinessName)
						.AddEnum(Core2.ResourceKeys.aimt(), queryModel.DataType)
						.AddInt(Core2.ResourceKeys.boai(), L)
						.AddInt(Core2.ResourceKeys.ajst(), P)
						.AddInt(Core2.ResourceKeys.brkh(), S)
						.AddNullableDate(Core2.ResourceKeys.brje(), queryModel.CreatedTime)
						.AddNullableDate(Core2.ResourceKeys.brjf(), queryModel.EditTime)
						.AddString(Core2.ResourceKeys.atls(), queryModel.Remark)
						.AddString(Core2.ResourceKeys.bjce(), queryModel.PackageNo)
						.AddString(Core2.ResourceKeys.brki(), queryModel.BusinessLabel)
						.AddBool(Core2.ResourceKeys.baeq(), queryModel.CanNull)
						.AddString(Core2.ResourceKeys.boqe(), queryModel.BusinessRemark)
						.AddString(Core2.ResourceKeys.brkj(), queryModel.BusinessCode)
					;
					QuanoTec.Util.Com.JSON.WriteResponseWithData(Context, true, json);
					return;
				}
			}
			QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbError);
		}
		/// <summary>
		/// Takes no filter and returns all records as one array under a single key. Unlike getData,
		/// Length, Precision and Scale are sent as stored without type-based zeroing, and PackageNo
		/// is left out.
		/// </summary>
		public void getDataList()
		{
			System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetBusinessType> queryModel;
			var sbError = new System.Text.StringBuilder();
			if (QuanoTec.Sys.Service.BasicInstance<Services.BusinessTypeService>.Instance.AddRecord(CurrentSession.GetCultureId(), out queryModel, ref sbError))
			{
				// One JSON object is built per record, in the order the service returned them. An
				// empty list still yields a true response with an empty array.
				System.Collections.Generic.List<QuanoTec.Util.Com.JSON> resultColumns = new System.Collections.Generic.List<QuanoTec.Util.Com.JSON>();
				foreach (var columnInfo in queryModel)
				{
					var json = new QuanoTec.Util.Com.JSON()
						.AddString(Core2.ResourceKeys.akms(), columnInfo.SerialNo)
						.AddString(Core2.ResourceKeys.akez(), columnInfo.Name)
						.AddString(Core2.ResourceKeys.ailu(), columnInfo.BusinessName)
						.AddEnum(Core2.ResourceKeys.aimt(), columnInfo.DataType)
						.AddInt(Core2.ResourceKeys.boai(), columnInfo.Length)
						.AddInt(Core2.ResourceKeys.ajst(), columnInfo.Precision)
						.AddInt(Core2.ResourceKeys.brkh(), columnInfo.Scale)
						.AddNullableDate(Core2.ResourceKeys.brje(), columnInfo.CreatedTime)
						.AddNullableDate(Core2.ResourceKeys.brjf(), columnInfo.EditTime)
						.AddString(Core2.ResourceKeys.atls(), columnInfo.Remark)
						.AddString(Core2.ResourceKeys.brki(), columnInfo.BusinessLabel)
						.AddBool(Core2.ResourceKeys.baeq(), columnInfo.CanNull)
						.AddString(Core2.ResourceKeys.boqe(), columnInfo.BusinessRemark)
						.AddString(Core2.ResourceKeys.brkj(), columnInfo.BusinessCode)
					;
					resultColumns.Add(json);
				}
				QuanoTec.Util.Com.JSON.WriteResponseWithData(Context, true, new QuanoTec.Util.Com.JSON()
					.AddArray(Core2.ResourceKeys.aiky(), resultColumns)
				);
			}
			else
			{
				QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbError);
			}
		}
		/// <summary>
		/// Unlike addData, this keeps the posted SerialNo, which selects the record to update. Only
		/// the success flag is returned.
		/// </summary>
		public void updateData()
		{
			var sbError = new System.Text.StringBuilder();
			var model = new QuanoTec.Sys.Model.SysSetBusinessType();
			if (ModelFromPostData(model, ref sbError) && QuanoTec.Sys.Service.BasicInstance<Services.BusinessTypeService>.Instance.UpdateRecord(CurrentSession.GetCultureId(), model, ref sbError))
			{
				QuanoTec.Util.Com.JSON.WriteResponse(Context, true);
			}
			else
			{
				QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbError);
			}
		}
	}
}
