/*
 * Handles job settings records and runs a single job on demand. Add, delete, read and update bind
 * or key a SysSetJob, call SetJobService with the session key and write a JSON success flag; add
 * also returns the new serial number. The run action fetches the stored job and passes it to
 * JobTool together with a log callback. It then replies with the collected log text plus the job's
 * fields.
 */
using System.Text;
using QuanoTec.Sys.Global;
using QuanoTec.Util.Com;
using Core2;

namespace QuanoTec.WebApp.Service
{
    //SysSetJob 的相关服务类，新建记录 2025-07-26 14:58:18
    [QuanoTec.WebStart.Controllers.DesignRoute("SysSetJob/[action].aspx")]
    public class SysSetJobController : WebAppServiceBase
    {
        #region "新增方法"

        //新增方法，包括对表格相关字段的增加
        public void addData()
        {
            StringBuilder EmsgMessage = new StringBuilder();
            QuanoTec.Sys.Model.SysSetJob PObj = new QuanoTec.Sys.Model.SysSetJob();
            if (ModelFromPostData(PObj, ref EmsgMessage))
            {
                // The serial number is generated after binding, so any posted SerialNo is
                // overwritten.
                PObj.SerialNo = QuanoTec.Sys.Global.AppEnvironment.NewGuidString();
                if (QuanoTec.Sys.Service.BasicInstance<Services.SetJobService>.Instance.AddRecord(CurrentSession.GetSessionKey(), PObj, ref EmsgMessage))
                {
                    // The reply carries the generated serial number under the sFld_SNO key, unlike
                    // the plain success reply of the other add actions.
                    QuanoTec.Util.Com.JSON.WriteResponseWithData(Context, true, new QuanoTec.Util.Com.JSON().AddString(ResourceKeys.sFld_SNO(), PObj.SerialNo));
                    return;
                }
            }
            QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, EmsgMessage);
        }
        #endregion

        #region "删除对象"

        //删除实例的方法
        public void deleteData(string id)
        {
            StringBuilder EmsgMessage = new StringBuilder();
            QuanoTec.Sys.Model.SysSetJob PObj = new QuanoTec.Sys.Model.SysSetJob();
            PObj.SerialNo = id;
            // A null or empty id skips the service and returns false with no message.
            if (!string.IsNullOrEmpty(id))
            {
                if (QuanoTec.Sys.Service.BasicInstance<Services.SetJobService>.Instance.RemoveRecord(CurrentSession.GetSessionKey(), PObj, ref EmsgMessage))
                {
                    QuanoTec.Util.Com.JSON.WriteResponse(Context, true);
                    return;
                }
            }
            QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, EmsgMessage);
        }
        #endregion

        //用对象id或主键，查询当前数据
        public void getData(string id)
        {
            StringBuilder EmsgMessage = new StringBuilder();
            QuanoTec.Sys.Model.SysSetJob PObj = new QuanoTec.Sys.Model.SysSetJob();
            PObj.SerialNo = id;
            if (!string.IsNullOrEmpty(id))
            {
                QuanoTec.Sys.Model.SysSetJob obj = default;
                if (QuanoTec.Sys.Service.BasicInstance<Services.SetJobService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), PObj, out obj, ref EmsgMessage))
                {
                    // The fetched job writes its own values into the hash, so the reply holds
                    // whatever WriteData emits rather than a hand-picked list of fields.
                    com.jalvanix.ixritec.appcom.common.framework.ZmHash hash = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                    obj.WriteData(hash);
                    QuanoTec.Util.Com.JSON.WriteResponseWithHash(Context, true, hash);
                    return;
                }

            }
            QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, EmsgMessage);
        }


        //执行任务
        public void execJob(string id)
        {
            StringBuilder EmsgMessage = new StringBuilder();

            QuanoTec.Sys.Model.SysSetJob PObj = new QuanoTec.Sys.Model.SysSetJob();
            PObj.SerialNo = id;
            if (!string.IsNullOrEmpty(id))
            {
                QuanoTec.Sys.Model.SysSetJob obj = default;
                if (QuanoTec.Sys.Service.BasicInstance<Services.SetJobService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), PObj, out obj, ref EmsgMessage))
                {
                    QuanoTec.AppTools.JobTool jobTool = new QuanoTec.AppTools.JobTool();
                    // The log callback appends each message to EmsgMessage and ignores the log
                    // type and the numeric value; the same builder is also passed as the last
                    // argument, so text from both routes ends up in one string.
                    jobTool.ExecJobSingleOne(obj, new QuanoTec.Util.Com.DelLogWriter((QuanoTec.Util.Com.LogType SLogType, string OutMsg, int NValue) =>
                    {
                        EmsgMessage.AppendLine(OutMsg);
                    }), EmsgMessage);

                    com.jalvanix.ixritec.appcom.common.framework.ZmHash hash = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                    // The collected text goes under the WriteMsg key before the job's own fields
                    // are added to the same hash.
                    hash.Add(ResourceKeys.WriteMsg(), EmsgMessage.ToString());
                    obj.WriteData(hash);
                    // The response is true whenever the job record was fetched; how the run went
                    // shows only through the text in WriteMsg.
                    QuanoTec.Util.Com.JSON.WriteResponseWithHash(Context, true, hash);
                    return;
                }
            }
            // Reached when the id is empty or the fetch fails; in either case no job is run.
            QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, EmsgMessage);

        }

        #region "更新对象"

        //更新对象方法
        public void updateData()
        {
            StringBuilder EmsgMessage = new StringBuilder();
            QuanoTec.Sys.Model.SysSetJob PObj = new QuanoTec.Sys.Model.SysSetJob();
            // A binding failure skips UpdateRecord and falls through to the failure response
            // below.
            if (ModelFromPostData(PObj, ref EmsgMessage))
            {
                if (QuanoTec.Sys.Service.BasicInstance<Services.SetJobService>.Instance.UpdateRecord(CurrentSession.GetSessionKey(), PObj, ref EmsgMessage))
                {
                    QuanoTec.Util.Com.JSON.WriteResponse(Context, true);
                    return;
                }
            }

            QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, EmsgMessage);
        }
        #endregion

    }
}
