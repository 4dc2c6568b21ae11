using System.Data.SqlClient;
using System.Text;
using QuanoTec.Util.Com;
using QuanoTec.WebStart.Controllers;
using Services;
using com.jalvanix.ixritec.appcom.common.framework;

namespace QuanoTec.WebApp.Service
{
	[DesignRoute("SysPackageFun/[action].aspx")]
	public class SysPackageFunController : WebAppServiceBase
	{

		 public void addData( )
		{
			StringBuilder ybb = new StringBuilder();
			QuanoTec.Sys.Model.SysPackageFun xq = new QuanoTec.Sys.Model.SysPackageFun();
			if (ModelFromPostData(xq, ref ybb))
			{
                // Any SNO the client posted is overwritten with a new GUID string before the
                // record is stored.
                xq.SNO = QuanoTec.Sys.Global.AppEnvironment.NewGuidString();
				if (QuanoTec.Sys.Service.BasicInstance<PackageFunService>.Instance.AddRecord(CurrentSession.GetRunEnv(), xq, ref ybb))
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
			QuanoTec.Sys.Model.SysPackageFun xq = new QuanoTec.Sys.Model.SysPackageFun(){ SNO = id };
			// With a null or empty id, RemoveRecord is not called and the reply is a failure with
			// no message text.
			if (!string.IsNullOrEmpty(id) && QuanoTec.Sys.Service.BasicInstance<PackageFunService>.Instance.RemoveRecord(CurrentSession.GetRunEnv(), xq, ref ybb))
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
			QuanoTec.Sys.Model.SysPackageFun xq = new QuanoTec.Sys.Model.SysPackageFun(){ SNO = id };
			if (!string.IsNullOrEmpty(id))
			{
				QuanoTec.Sys.Model.SysPackageFun dt = null;
				// dt is used only after FetchRecord returns true. An empty id never reaches the
				// service.
				if (QuanoTec.Sys.Service.BasicInstance<PackageFunService>.Instance.FetchRecord(CurrentSession.GetRunEnv(), xq,out dt, ref ybb))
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


		 public void updateData( )
		{
			StringBuilder ybb = new StringBuilder();
            QuanoTec.Sys.Model.SysPackageFun xq = new QuanoTec.Sys.Model.SysPackageFun();
            // The && keeps UpdateRecord from running on a model that failed to bind.
            if (ModelFromPostData(xq, ref ybb)&& QuanoTec.Sys.Service.BasicInstance<PackageFunService>.Instance.UpdateRecord(CurrentSession.GetRunEnv(), xq, ref ybb))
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
