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
	/// Every public method is an action under this route and answers in JSON. A failure reply
	/// carries whatever text the service calls appended to the builder.
	/// </summary>
	[DesignRoute("SysMsgTemplate/[action].aspx")]
	public class SysMsgTemplateController : WebAppServiceBase
	{

		 public void addData( )
		{
			StringBuilder ybb = new StringBuilder();
			QuanoTec.Sys.Model.SysMsgTemplate xq = new QuanoTec.Sys.Model.SysMsgTemplate();
            if (ModelFromPostData(xq, ref ybb))
			{
                // The key is set only after the posted data binds, so any SNO the client sent is
                // replaced by a fresh GUID string.
                xq.SNO = QuanoTec.Sys.Global.AppEnvironment.NewGuidString();
				if (QuanoTec.Sys.Service.BasicInstance<MessageTemplateService>.Instance.AddRecord(CurrentSession.GetRunEnv(), xq, ref ybb))
				{
					JSON.WriteResponse(Context, true);
				}
				else
				{
					JSON.WriteResponseWithBuilder(Context, false, ybb);
				}
			}
			else
			{
                JSON.WriteResponseWithBuilder(Context, false, ybb);
			}
		}

		 public void copyData( )
		{
			StringBuilder ybb = new StringBuilder();
			QuanoTec.Sys.Model.SysMsgTemplate xq = new QuanoTec.Sys.Model.SysMsgTemplate();
            if (ModelFromPostData(xq, ref ybb))
			{
				QuanoTec.Sys.Model.SysMsgTemplate dt = null;
				// The cloned record returned in dt is not sent back; the client gets only the
				// success flag.
				if (QuanoTec.Sys.Service.BasicInstance<MessageTemplateService>.Instance.CloneTemplate(CurrentSession.GetRunEnv(), xq,out dt, ref ybb))
				{
					JSON.WriteResponse(Context, true);
				}
				else
				{
					JSON.WriteResponseWithBuilder(Context, false, ybb);
				}
			}
			else
			{
                JSON.WriteResponseWithBuilder(Context, false, ybb);
			}
		}


		 public void deleteData(string id)
		{
			StringBuilder ybb = new StringBuilder();
			QuanoTec.Sys.Model.SysMsgTemplate xq = new QuanoTec.Sys.Model.SysMsgTemplate(){ SNO = id };
			// The empty check runs first, so RemoveRecord is never called for a null or empty id.
			// The client then gets a failure reply with an empty message.
			if (!string.IsNullOrEmpty(id) && QuanoTec.Sys.Service.BasicInstance<MessageTemplateService>.Instance.RemoveRecord(CurrentSession.GetRunEnv(), xq, ref ybb))
			{
                JSON.WriteResponse(Context, true);
			}
			else
			{
                JSON.WriteResponseWithBuilder(Context, false, ybb);
			}
		}

		 public void getData( string id)
		{
			StringBuilder ybb = new StringBuilder();
			QuanoTec.Sys.Model.SysMsgTemplate xq = new QuanoTec.Sys.Model.SysMsgTemplate(){ SNO = id };
			if (!string.IsNullOrEmpty(id))
			{
				QuanoTec.Sys.Model.SysMsgTemplate dt = null;
				// dt is read only when FetchRecord returns true.
				if (QuanoTec.Sys.Service.BasicInstance<MessageTemplateService>.Instance.FetchRecord(CurrentSession.GetRunEnv(), xq,out dt, ref ybb))
				{
					var dfd = new ZmHash();
                    dt.WriteData(dfd);
                    JSON.WriteResponseWithHash(Context, true, dfd);
				}
				else
				{
                    JSON.WriteResponseWithBuilder(Context, false, ybb);
				}
			}
			else
			{
                JSON.WriteResponseWithBuilder(Context, false, ybb);
			}
		}

		 public void getDataList( )
		{
			List<QuanoTec.Sys.Model.SysMsgTemplate> dt;
			StringBuilder ybb = new StringBuilder();
			if (QuanoTec.Sys.Service.BasicInstance<MessageTemplateService>.Instance.AddRecord(CurrentSession.GetRunEnv(), out dt, ref ybb))
			{
				var jsonList = ModelListToHashList(dt);
				JSON.WriteResponseWithList(Context, true, jsonList);
			}
			else
			{
                JSON.WriteResponseWithBuilder(Context, false, ybb);
			}
		}

		 public void updateData( )
		{
			StringBuilder ybb = new StringBuilder();
            QuanoTec.Sys.Model.SysMsgTemplate xq = new QuanoTec.Sys.Model.SysMsgTemplate();
            // UpdateRecord runs only if binding succeeded. Both failures share one reply built
            // from the same builder.
            if (ModelFromPostData(xq, ref ybb)&& QuanoTec.Sys.Service.BasicInstance<MessageTemplateService>.Instance.UpdateRecord(CurrentSession.GetRunEnv(), xq, ref ybb))
			{
				JSON.WriteResponse(Context, true);
			}
			else
			{
                JSON.WriteResponseWithBuilder(Context, false, ybb);
			}
		}
	}
}
