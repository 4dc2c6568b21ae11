/*
 * Exposes create, clone, delete, read, list and update endpoints for message template records.
 * Each action parses or builds a SysMsgTemplate, hands it to the MessageTemplateService singleton
 * with the session's run environment, and turns the boolean result into a JSON response. Errors
 * travel in a per-request StringBuilder that the service appends to by ref, and on failure its
 * text is what the client receives. The actions share no state beyond the session and response
 * context inherited from the base class.
 */
using System.Data.SqlClient;
using System.Text;
using QuanoTec.Util.Com;
using System.Collections.Generic;
using QuanoTec.WebStart.Controllers;
using Services;
using com.jalvanix.ixritec.appcom.common.framework;

namespace QuanoTec.WebApp.Service
{
	/// <summary>
	/// The [action] placeholder in this route selects which public method handles a request.
	/// </summary>
	[DesignRoute("SysMsgTemplate/[action].aspx")]
	public class SysMsgTemplateController : WebAppServiceBase
	{

		 public void addData( )
		{
			StringBuilder sbError = new StringBuilder();
			QuanoTec.Sys.Model.SysMsgTemplate model = new QuanoTec.Sys.Model.SysMsgTemplate();
            if (ModelFromPostData(model, ref sbError))
			{
                // The key is set after parsing, so any SNO in the posted data is replaced by a
                // fresh GUID string.
                model.SNO = QuanoTec.Sys.Global.AppEnvironment.NewGuidString();
				if (QuanoTec.Sys.Service.BasicInstance<MessageTemplateService>.Instance.AddRecord(CurrentSession.GetRunEnv(), model, ref sbError))
				{
					JSON.WriteResponse(Context, true);
				}
				else
				{
					JSON.WriteResponseWithBuilder(Context, false, sbError);
				}
			}
			else
			{
                JSON.WriteResponseWithBuilder(Context, false, sbError);
			}
		}

		 public void copyData( )
		{
			StringBuilder sbError = new StringBuilder();
			QuanoTec.Sys.Model.SysMsgTemplate model = new QuanoTec.Sys.Model.SysMsgTemplate();
            if (ModelFromPostData(model, ref sbError))
			{
				QuanoTec.Sys.Model.SysMsgTemplate dt = null;
				// Only the success flag is sent back; the clone delivered in dt is not included in
				// the response.
				if (QuanoTec.Sys.Service.BasicInstance<MessageTemplateService>.Instance.CloneTemplate(CurrentSession.GetRunEnv(), model,out dt, ref sbError))
				{
					JSON.WriteResponse(Context, true);
				}
				else
				{
					JSON.WriteResponseWithBuilder(Context, false, sbError);
				}
			}
			else
			{
                JSON.WriteResponseWithBuilder(Context, false, sbError);
			}
		}


		 public void deleteData(string id)
		{
			StringBuilder sbError = new StringBuilder();
			QuanoTec.Sys.Model.SysMsgTemplate model = new QuanoTec.Sys.Model.SysMsgTemplate(){ SNO = id };
			// A null or empty id short-circuits before the service call, so the failure response
			// carries an empty error builder.
			if (!string.IsNullOrEmpty(id) && QuanoTec.Sys.Service.BasicInstance<MessageTemplateService>.Instance.RemoveRecord(CurrentSession.GetRunEnv(), model, ref sbError))
			{
                JSON.WriteResponse(Context, true);
			}
			else
			{
                JSON.WriteResponseWithBuilder(Context, false, sbError);
			}
		}

		 public void getData( string id)
		{
			StringBuilder sbError = new StringBuilder();
			QuanoTec.Sys.Model.SysMsgTemplate model = new QuanoTec.Sys.Model.SysMsgTemplate(){ SNO = id };
			if (!string.IsNullOrEmpty(id))
			{
				QuanoTec.Sys.Model.SysMsgTemplate dt = null;
				// The id-only model serves as the lookup key; on success it is the fetched dt that
				// is serialized through WriteData into a ZmHash.
				if (QuanoTec.Sys.Service.BasicInstance<MessageTemplateService>.Instance.FetchRecord(CurrentSession.GetRunEnv(), model,out dt, ref sbError))
				{
					var hash = new ZmHash();
                    dt.WriteData(hash);
                    JSON.WriteResponseWithHash(Context, true, hash);
				}
				else
				{
                    JSON.WriteResponseWithBuilder(Context, false, sbError);
				}
			}
			else
			{
                JSON.WriteResponseWithBuilder(Context, false, sbError);
			}
		}

		 public void getDataList( )
		{
			List<QuanoTec.Sys.Model.SysMsgTemplate> dt;
			StringBuilder sbError = new StringBuilder();
			// The list is read through the AddRecord overload that yields an out list, and each
			// model is converted by ModelListToHashList before it is written.
			if (QuanoTec.Sys.Service.BasicInstance<MessageTemplateService>.Instance.AddRecord(CurrentSession.GetRunEnv(), out dt, ref sbError))
			{
				var jsonList = ModelListToHashList(dt);
				JSON.WriteResponseWithList(Context, true, jsonList);
			}
			else
			{
                JSON.WriteResponseWithBuilder(Context, false, sbError);
			}
		}

		 public void updateData( )
		{
			StringBuilder sbError = new StringBuilder();
            QuanoTec.Sys.Model.SysMsgTemplate model = new QuanoTec.Sys.Model.SysMsgTemplate();
            // Because of &&, UpdateRecord runs only if parsing succeeded, and both kinds of
            // failure share the same error response.
            if (ModelFromPostData(model, ref sbError)&& QuanoTec.Sys.Service.BasicInstance<MessageTemplateService>.Instance.UpdateRecord(CurrentSession.GetRunEnv(), model, ref sbError))
			{
				JSON.WriteResponse(Context, true);
			}
			else
			{
                JSON.WriteResponseWithBuilder(Context, false, sbError);
			}
		}
	}
}
