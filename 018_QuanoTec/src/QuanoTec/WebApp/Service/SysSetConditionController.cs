/*
 * Provides add, delete, get and update actions for condition records on
 * SysSetCondition/{action}.aspx. Each action is a thin wrapper over the shared ConditionService
 * instance and writes a JSON true or false response to Context. Binding and service failures are
 * reported through the StringBuilder those calls fill by ref. Unlike the column and business-type
 * controllers, getData serializes the fetched record through its own WriteData into a ZmHash
 * instead of building JSON field by field.
 */
namespace QuanoTec.WebApp.Service
{
	[QuanoTec.WebStart.Controllers.DesignRoute("SysSetCondition/[action].aspx")]
	public class SysSetConditionController : QuanoTec.WebApp.Service.WebAppServiceBase
	{
		public void addData()
		{
			var sbError = new System.Text.StringBuilder();
			var model = new QuanoTec.Sys.Model.SysSetCondition();
			if (ModelFromPostData(model, ref sbError))
			{
				// The key is generated here after binding, so a posted SerialNo is ignored. Only
				// the success flag is returned, not the new key.
				model.SerialNo = QuanoTec.Sys.Global.AppEnvironment.NewGuidString();
				if (QuanoTec.Sys.Service.BasicInstance<Services.ConditionService>.Instance.AddRecord(CurrentSession.GetCultureId(), model, ref sbError))
				{
					QuanoTec.Util.Com.JSON.WriteResponse(Context, true);
					return;
				}
			}
			QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbError);
		}
		public void deleteData(string id)
		{
			var sbError = new System.Text.StringBuilder();
			var model = new QuanoTec.Sys.Model.SysSetCondition()
			{
				SerialNo = id,
			};
			// A null or empty id skips the service and returns a failure with an empty error
			// builder.
			if (!string.IsNullOrEmpty(id) && QuanoTec.Sys.Service.BasicInstance<Services.ConditionService>.Instance.RemoveRecord(CurrentSession.GetCultureId(), model, ref sbError))
			{
				QuanoTec.Util.Com.JSON.WriteResponse(Context, true);
			}
			else
			{
				QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbError);
			}
		}
		public void getData(string id)
		{
			var sbError = new System.Text.StringBuilder();
			var model = new QuanoTec.Sys.Model.SysSetCondition()
			{
				SerialNo = id,
			};
			if (!string.IsNullOrEmpty(id))
			{
				QuanoTec.Sys.Model.SysSetCondition queryModel;
				if (Sys.Service.BasicInstance<Services.ConditionService>.Instance.FetchRecord(CurrentSession.GetCultureId(), model, out queryModel, ref sbError))
				{
					var vMap = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
					queryModel.WriteData(vMap);
					QuanoTec.Util.Com.JSON.WriteResponseWithHash(Context, true, vMap);
					return;
				}
			}
			QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbError);
		}
		public void updateData()
		{
			var sbError = new System.Text.StringBuilder();
			var model = new QuanoTec.Sys.Model.SysSetCondition();
			if (ModelFromPostData(model, ref sbError) && QuanoTec.Sys.Service.BasicInstance<Services.ConditionService>.Instance.UpdateRecord(CurrentSession.GetCultureId(), model, ref sbError))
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
