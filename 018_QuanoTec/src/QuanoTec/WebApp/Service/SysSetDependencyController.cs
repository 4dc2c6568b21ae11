/*
 * Exposes web actions that add, update, delete and fetch dependency records through
 * DependencyService, using the same sberr pattern in which success returns early and every failure
 * ends in a single error response. Add and update first run ValidateDependency on the bound
 * entity, and a rejection writes its own error response and returns before the service is called.
 * Delete and fetch need only SerialNo.
 */
using System.Text;

using com.jalvanix.ixritec.appcom.common;
using com.jalvanix.ixritec.appcom.common.framework;

using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
using QuanoTec.Util;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;
using Services;

using QuanoTec.WebStart.Controllers;

namespace QuanoTec.WebApp.Service
{
    [DesignRoute("SysSetDependency/[action].aspx")]
    public class SysSetDependencyController : WebAppServiceBase
    {
        /// <summary>
        /// The GUID is assigned before validation. A validation failure writes the response and
        /// returns, so AddRecord is never called and the trailing failure write does not run a
        /// second time.
        /// </summary>
        public void addData()
        {
            StringBuilder sberr = new StringBuilder();
            SysSetDependency entity = new SysSetDependency();
            if (ModelFromPostData(entity,ref sberr))
            {
                entity.SerialNo = AppEnvironment.NewGuidString();
                if (!ValidateDependency(entity, true, sberr))
                {
                    JSON.WriteResponseWithBuilder(Context, false, sberr); return;
                }
                if (BasicInstance<DependencyService>.Instance.AddRecord(CurrentSession.GetSessionId(), entity, ref sberr))
                {
                    JSON.WriteResponse(Context, true);
                    return;
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, sberr);
        }
        /// <summary>
        /// The only rule is that an appPackage record cannot have Code equal to SourceField.
        /// Example: appPackage with Code "X" and SourceField "X" appends the message and returns
        /// false; the same values with any other FunctionType return true.
        /// </summary>
        private bool ValidateDependency(SysSetDependency entity, bool isNew, StringBuilder sberr)
        {
            if (entity.FunctionType == BillFunctionType.appPackage && entity.Code == entity.SourceField)
            {
                /*
                不能自己依赖自己
                You cannot depend on yourself
                */
                sberr.Append(Lang.SysSetDependency.ItCanNotDependOnself);
                return false;
            }
            return true;
        }
        /// <summary>
        /// A null or empty id short-circuits before RemoveRecord, so the failure response then
        /// carries an empty sberr.
        /// </summary>
        public void deleteData(string id)
        {
            StringBuilder sberr = new StringBuilder();
            SysSetDependency entitytag = new SysSetDependency();
            entitytag.SerialNo = id;
            if (!string.IsNullOrEmpty(id) && BasicInstance<DependencyService>.Instance.RemoveRecord(CurrentSession.GetSessionId(), entitytag, ref sberr))
            {
                JSON.WriteResponse(Context, true);
                return;
            }
            JSON.WriteResponseWithBuilder(Context, false, sberr);
        }
        /// <summary>
        /// The fetched record is serialised with WriteData into a ZmHash; an empty id skips the
        /// fetch and returns an empty error.
        /// </summary>
        public void getData(string id)
        {
            StringBuilder sberr = new StringBuilder();
            SysSetDependency entitytag = new SysSetDependency();
            entitytag.SerialNo = id;
            if (!string.IsNullOrEmpty(id))
            {
                SysSetDependency entity = null;
                if (BasicInstance<DependencyService>.Instance.FetchRecord(CurrentSession.GetSessionId(), entitytag, out entity, ref sberr))
                {
                    ZmHash dic = new ZmHash();
                    entity.WriteData(dic);
                    JSON.WriteResponseWithHash(Context, true, dic);
                    return;
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, sberr);
        }
        /// <summary>
        /// Runs the same validation as addData on the posted entity as bound, then updates it
        /// without assigning a new SerialNo.
        /// </summary>
        public void updateData()
        {
            StringBuilder sberr = new StringBuilder();
            SysSetDependency entity = new SysSetDependency();
            if (ModelFromPostData(entity,ref sberr))
            {
                if (!ValidateDependency(entity, false, sberr))
                {
                    JSON.WriteResponseWithBuilder(Context, false, sberr); return;
                }
                if (BasicInstance<DependencyService>.Instance.UpdateRecord(CurrentSession.GetSessionId(), entity, ref sberr))
                {
                    JSON.WriteResponse(Context, true);
                    return;
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, sberr);
        }
    }
}
