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
            StringBuilder ybb = new StringBuilder();
            QuanoTec.Sys.Model.SysOperateCreate xq = new QuanoTec.Sys.Model.SysOperateCreate();
            if (ModelFromPostData(xq, ref ybb))
            {
                // The posted data is bound, and binding errors are reported. After that the reply
                // is a fixed message object sent with a true flag.
                ZmReturnMsg dt = ZmReturnMsg.ErrorMsg(Core2.ResourceKeys.biby());
                JSON.WriteResponseWithHash(Context, true, dt);
            }
            else
            {
                JSON.WriteResponseWithBuilder(Context, false, ybb);
            }
        }

        public void addData()
        {
            StringBuilder ybb = new StringBuilder();
            QuanoTec.Sys.Model.SysOperate xq = new QuanoTec.Sys.Model.SysOperate();
            if (ModelFromPostData(xq, ref ybb))
            {
                xq.SNO = QuanoTec.Sys.Global.AppEnvironment.NewGuidString();
                // Free pages take their script from the RouteKey of the free page whose SNO equals
                // this operation's code. Every other page type uses the code itself.
                if (xq.PageType == QuanoTec.Sys.Model.OpPageType.FreePage)
                {
                    QuanoTec.Sys.Model.SysFreePage df = null;
                    if (!QuanoTec.Sys.Service.BasicInstance<FreePageService>.Instance.FetchRecord(CurrentSession.GetRunEnv(), new QuanoTec.Sys.Model.SysFreePage() { SNO = xq.GetCode() }, out df, ref ybb))
                    {
                        // The localized text is appended after anything the fetch already wrote.
                        // The add stops here, so OperateService is never called for a free page
                        // that cannot be found.
                        ybb.Append(QuanoTec.Sys.Resources.Lang.GetString(CurrentSession.GetRunEnv(), QuanoTec.Sys.Resources.Lang.mpur));
                        JSON.WriteResponseWithBuilder(Context, false, ybb);
                        return;
                    }
                    // df is set here, because a failed fetch returned above.
                    xq.SetScript(df.RouteKey);
                }
                else
                {
                    xq.SetScript(xq.GetCode());
                }
                // The script must be set before the add, because it is part of the stored record.
                if (QuanoTec.Sys.Service.BasicInstance<OperateService>.Instance.AddRecord(CurrentSession.GetRunEnv(), xq, ref ybb))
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
            QuanoTec.Sys.Model.SysOperate xq = new QuanoTec.Sys.Model.SysOperate() { SNO = id };
            // An empty id skips RemoveRecord and answers with an empty failure message.
            if (!string.IsNullOrEmpty(id) && QuanoTec.Sys.Service.BasicInstance<OperateService>.Instance.RemoveRecord(CurrentSession.GetRunEnv(), xq, ref ybb))
            {
                JSON.WriteResponse(Context, true);
            }
            else
            {
                JSON.WriteResponseWithBuilder(Context, false, ybb);
            }
        }
        public void createFormToFormData()
        {
            StringBuilder ybb = new StringBuilder();
            var meta = HashFromPostData();
            var xq = new QuanoTec.Sys.Model.SysOperateFormCreate();
            // The posted hash is read into the model, but the reply does not depend on it. It is
            // the same fixed message object as in fastCreate.
            xq.ReadData(meta);
            ZmReturnMsg dt = ZmReturnMsg.ErrorMsg(Core2.ResourceKeys.biby());
            JSON.WriteResponseWithHash(Context, true, dt);
        }
        public void getFormToFormData(string id,string otherId,string ttype,int ismain,string pcol)
        {
            StringBuilder ybb = new StringBuilder();
            // Success comes from the returned message's status, not from a bool. On failure only
            // its MsgContent is sent, not the builder.
            ZmReturnMsg dt = ScaffoldBuilder.ValidateAndLoadForms(CurrentSession.GetRunEnv(), id,otherId,ttype, ismain, pcol, ybb);
            if(dt.IsStatusOk())
            {
                JSON.WriteResponseWithHash(Context, true, dt);
                
            }
            else
            {
                JSON.WriteResponseWithMessage(Context, false, dt.MsgContent);
            }
        }

        public void getData(string id)
        {
            StringBuilder ybb = new StringBuilder();
            QuanoTec.Sys.Model.SysOperate xq = new QuanoTec.Sys.Model.SysOperate() { SNO = id };
            if (!string.IsNullOrEmpty(id))
            {
                QuanoTec.Sys.Model.SysOperate dt = null;
                // dt is read only when FetchRecord returns true.
                if (QuanoTec.Sys.Service.BasicInstance<OperateService>.Instance.FetchRecord(CurrentSession.GetRunEnv(), xq, out dt, ref ybb))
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

        public void updateData()
        {
            StringBuilder ybb = new StringBuilder();
            QuanoTec.Sys.Model.SysOperate xq = new QuanoTec.Sys.Model.SysOperate();
            // UpdateRecord runs only when binding succeeded. Both failures answer from the same
            // builder.
            if (ModelFromPostData(xq, ref ybb) && QuanoTec.Sys.Service.BasicInstance<OperateService>.Instance.UpdateRecord(CurrentSession.GetRunEnv(), xq, ref ybb))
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
