/*
 * Serves record endpoints for operations, plus two form-scaffolding actions. The record actions
 * parse a SysOperate from the post and call the OperateService singleton with the session's run
 * environment. They report the boolean outcome as JSON, with service errors collected in a
 * per-request StringBuilder. Adding an operation also resolves its script: free-page operations
 * look up a SysFreePage through FreePageService and use its RouteKey, and all others use their own
 * code. getFormToFormData delegates to ScaffoldBuilder and forwards the ZmReturnMsg it returns.
 */
using System.Data;
using System.Data.SqlClient;
using System.Text;
using QuanoTec.Util.Com;
using System.Linq;
using Services;
using Core;
using com.jalvanix.ixritec.appcom.common.framework;

namespace QuanoTec.WebApp.Service
{
    [QuanoTec.WebStart.Controllers.DesignRoute("SysOperate/[action].aspx")]
    public class SysOperateController : WebAppServiceBase
    {
        public void fastCreate()
        {
            StringBuilder sbError = new StringBuilder();
            QuanoTec.Sys.Model.SysOperateCreate model = new QuanoTec.Sys.Model.SysOperateCreate();
            if (ModelFromPostData(model, ref sbError))
            {
                // Once parsing succeeds, the reply is flagged success and carries a ZmReturnMsg
                // built by ErrorMsg from ResourceKeys.biby(); no service is called.
                ZmReturnMsg dt = ZmReturnMsg.ErrorMsg(Core2.ResourceKeys.biby());
                JSON.WriteResponseWithHash(Context, true, dt);
            }
            else
            {
                JSON.WriteResponseWithBuilder(Context, false, sbError);
            }
        }

        public void addData()
        {
            StringBuilder sbError = new StringBuilder();
            QuanoTec.Sys.Model.SysOperate model = new QuanoTec.Sys.Model.SysOperate();
            if (ModelFromPostData(model, ref sbError))
            {
                // SNO is assigned before the script is resolved and the record is stored,
                // replacing any posted key.
                model.SNO = QuanoTec.Sys.Global.AppEnvironment.NewGuidString();
                if (model.PageType == QuanoTec.Sys.Model.OpPageType.FreePage)
                {
                    QuanoTec.Sys.Model.SysFreePage df = null;
                    // The free page is looked up by the operation's own code. If it can't be
                    // fetched, a localized Lang.mpur message is appended and the method returns
                    // before AddRecord, so nothing is stored.
                    if (!QuanoTec.Sys.Service.BasicInstance<FreePageService>.Instance.FetchRecord(CurrentSession.GetRunEnv(), new QuanoTec.Sys.Model.SysFreePage() { SNO = model.GetCode() }, out df, ref sbError))
                    {
                        sbError.Append(QuanoTec.Sys.Resources.Lang.GetString(CurrentSession.GetRunEnv(), QuanoTec.Sys.Resources.Lang.mpur));
                        JSON.WriteResponseWithBuilder(Context, false, sbError);
                        return;
                    }
                    // The script must be set before AddRecord so that the stored record carries
                    // it; for a free page it is the page's RouteKey rather than the code.
                    model.SetScript(df.RouteKey);
                }
                else
                {
                    model.SetScript(model.GetCode());
                }
                if (QuanoTec.Sys.Service.BasicInstance<OperateService>.Instance.AddRecord(CurrentSession.GetRunEnv(), model, ref sbError))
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
            QuanoTec.Sys.Model.SysOperate model = new QuanoTec.Sys.Model.SysOperate() { SNO = id };
            // An empty id skips the service and yields a failure with no error text.
            if (!string.IsNullOrEmpty(id) && QuanoTec.Sys.Service.BasicInstance<OperateService>.Instance.RemoveRecord(CurrentSession.GetRunEnv(), model, ref sbError))
            {
                JSON.WriteResponse(Context, true);
            }
            else
            {
                JSON.WriteResponseWithBuilder(Context, false, sbError);
            }
        }
        public void createFormToFormData()
        {
            StringBuilder sbError = new StringBuilder();
            var meta = HashFromPostData();
            var model = new QuanoTec.Sys.Model.SysOperateFormCreate();
            // The posted hash is read into a SysOperateFormCreate; the reply is the same
            // ZmReturnMsg that fastCreate builds, flagged success.
            model.ReadData(meta);
            ZmReturnMsg dt = ZmReturnMsg.ErrorMsg(Core2.ResourceKeys.biby());
            JSON.WriteResponseWithHash(Context, true, dt);
        }
        public void getFormToFormData(string id,string otherId,string ttype,int ismain,string pcol)
        {
            StringBuilder sbError = new StringBuilder();
            // All parameters go straight to ScaffoldBuilder, and success is judged from the
            // returned message's status, not from sbError.
            ZmReturnMsg dt = ScaffoldBuilder.ValidateAndLoadForms(CurrentSession.GetRunEnv(), id,otherId,ttype, ismain, pcol, sbError);
            if(dt.IsStatusOk())
            {
                JSON.WriteResponseWithHash(Context, true, dt);
                
            }
            else
            {
                // On failure only MsgContent is sent, as a plain message; sbError's contents are
                // not written in either branch.
                JSON.WriteResponseWithMessage(Context, false, dt.MsgContent);
            }
        }

        public void getData(string id)
        {
            StringBuilder sbError = new StringBuilder();
            QuanoTec.Sys.Model.SysOperate model = new QuanoTec.Sys.Model.SysOperate() { SNO = id };
            if (!string.IsNullOrEmpty(id))
            {
                QuanoTec.Sys.Model.SysOperate dt = null;
                // The fetched operation is serialized via WriteData; a failed fetch returns
                // whatever the service appended to sbError.
                if (QuanoTec.Sys.Service.BasicInstance<OperateService>.Instance.FetchRecord(CurrentSession.GetRunEnv(), model, out dt, ref sbError))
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

        public void updateData()
        {
            StringBuilder sbError = new StringBuilder();
            QuanoTec.Sys.Model.SysOperate model = new QuanoTec.Sys.Model.SysOperate();
            // Because of &&, a parsing failure skips UpdateRecord.
            if (ModelFromPostData(model, ref sbError) && QuanoTec.Sys.Service.BasicInstance<OperateService>.Instance.UpdateRecord(CurrentSession.GetRunEnv(), model, ref sbError))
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
