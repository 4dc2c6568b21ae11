/*
 * Provides add, delete, read and update endpoints for package-function records. Each action is a
 * thin bridge between posted data or an id and the PackageFunService singleton. Every action
 * passes the session's run environment and a per-request StringBuilder that the service fills with
 * errors. It then writes a bare success flag, the record as a ZmHash, or the error text as JSON.
 */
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
			StringBuilder sbError = new StringBuilder();
			QuanoTec.Sys.Model.SysPackageFun model = new QuanoTec.Sys.Model.SysPackageFun();
			if (ModelFromPostData(model, ref sbError))
			{
                // A new GUID string replaces any posted SNO before the record is stored.
                model.SNO = QuanoTec.Sys.Global.AppEnvironment.NewGuidString();
				if (QuanoTec.Sys.Service.BasicInstance<PackageFunService>.Instance.AddRecord(CurrentSession.GetRunEnv(), model, ref sbError))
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
			QuanoTec.Sys.Model.SysPackageFun model = new QuanoTec.Sys.Model.SysPackageFun(){ SNO = id };
			// Null or empty ids never reach RemoveRecord and produce a failure with an empty
			// message.
			if (!string.IsNullOrEmpty(id) && QuanoTec.Sys.Service.BasicInstance<PackageFunService>.Instance.RemoveRecord(CurrentSession.GetRunEnv(), model, ref sbError))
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
			QuanoTec.Sys.Model.SysPackageFun model = new QuanoTec.Sys.Model.SysPackageFun(){ SNO = id };
			if (!string.IsNullOrEmpty(id))
			{
				QuanoTec.Sys.Model.SysPackageFun dt = null;
				// The id-only model is the lookup key; the record written back is the fetched dt.
				if (QuanoTec.Sys.Service.BasicInstance<PackageFunService>.Instance.FetchRecord(CurrentSession.GetRunEnv(), model,out dt, ref sbError))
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


		 public void updateData( )
		{
			StringBuilder sbError = new StringBuilder();
            QuanoTec.Sys.Model.SysPackageFun model = new QuanoTec.Sys.Model.SysPackageFun();
            // UpdateRecord runs only when the post parsed, and either failure returns sbError.
            if (ModelFromPostData(model, ref sbError)&& QuanoTec.Sys.Service.BasicInstance<PackageFunService>.Instance.UpdateRecord(CurrentSession.GetRunEnv(), model, ref sbError))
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
