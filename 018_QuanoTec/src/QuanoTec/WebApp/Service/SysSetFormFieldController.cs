/*
 * Serves form-field records through routed actions. Each action builds a SysSetFormField, keyed by
 * the request id or filled from posted data, and calls the shared FormFieldService instance with
 * the current session key. It then writes a JSON response whose success flag follows the service
 * result. The read action turns the fetched record into a hash through WriteData. The single-field
 * actions share one fetch-modify-update sequence: they load the stored record by serial number,
 * change one property and save the whole record back, so the other stored values are kept.
 */
using System.Text;
using QuanoTec.Sys.Global;
using QuanoTec.Util.Com;

namespace QuanoTec.WebApp.Service
{
    //SysSetFormField 的相关服务类，新建记录 2025-07-26 14:57:34
    [QuanoTec.WebStart.Controllers.DesignRoute("SysSetFormField/[action].aspx")]
    public class SysSetFormFieldController : WebAppServiceBase
    {
        //用对象id或主键，查询当前数据
        public void getData(string id)
        {
            // Collects any error text the service calls append; this builder is what the false
            // response carries.
            StringBuilder EmsgMessage = new StringBuilder();
            QuanoTec.Sys.Model.SysSetFormField PObj = new QuanoTec.Sys.Model.SysSetFormField();
            // Nothing here checks for an empty id, so a null or empty id reaches FetchRecord as is
            // and the outcome depends on that service.
            PObj.SerialNo = id;
            QuanoTec.Sys.Model.SysSetFormField result = default;
            if (QuanoTec.Sys.Service.BasicInstance<Services.FormFieldService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), PObj, out result, ref EmsgMessage))
            {
                // On success the record copies its values into a fresh hash through WriteData, and
                // that hash becomes the data of the true response.
                com.jalvanix.ixritec.appcom.common.framework.ZmHash hash = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                result.WriteData(hash);
                QuanoTec.Util.Com.JSON.WriteResponseWithHash(Context, true, hash);
            }
            else
            {
                // A failed fetch gives a false response with whatever message FetchRecord
                // appended.
                QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, EmsgMessage);
            }
        }
        #region "更新对象"

        //更新对象方法
        public void updateData()
        {
            StringBuilder EmsgMessage = new StringBuilder();
            QuanoTec.Sys.Model.SysSetFormField PObj = new QuanoTec.Sys.Model.SysSetFormField();
            // ModelFromPostData fills the model from the posted request; if it fails, UpdateRecord
            // is skipped and control drops to the shared failure response below.
            if (ModelFromPostData(PObj, ref EmsgMessage))
            {
                if (QuanoTec.Sys.Service.BasicInstance<Services.FormFieldService>.Instance.UpdateRecord(CurrentSession.GetSessionKey(), PObj, ref EmsgMessage))
                {
                    QuanoTec.Util.Com.JSON.WriteResponse(Context, true);
                    // Returning here means the failure response at the end is written only when a
                    // step above fails.
                    return;
                }
            }

            // Reached when either binding or UpdateRecord fails, carrying the messages either step
            // appended.
            QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, EmsgMessage);
        }

        //GET 更新 对象页面
        public void updateDataGet(string id, bool display)
        {
            StringBuilder EmsgMessage = new StringBuilder();
            QuanoTec.Sys.Model.SysSetFormField PObj = new QuanoTec.Sys.Model.SysSetFormField();
            PObj.SerialNo = id;
            QuanoTec.Sys.Model.SysSetFormField obj = default;
            // Fetches by the serial-number string rather than by the model object as getData does;
            // PObj only holds the id.
            if (QuanoTec.Sys.Service.BasicInstance<Services.FormFieldService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), PObj.SerialNo, out obj, ref EmsgMessage))
            {
                // Only Display changes; the rest of obj is the stored record, so UpdateRecord
                // writes back the existing value of every other property, e.g. a field stored with
                // Width 120 keeps Width 120.
                obj.Display = display;
                if (QuanoTec.Sys.Service.BasicInstance<Services.FormFieldService>.Instance.UpdateRecord(CurrentSession.GetSessionKey(), obj, ref EmsgMessage))
                    QuanoTec.Util.Com.JSON.WriteResponse(Context, true);
                else
                    QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, EmsgMessage);
            }
            else
            {
                QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, EmsgMessage);
            }
        }

        /// <summary>
        /// Uses the same fetch-modify-update sequence as updateDataGet but sets RowNo to val;
        /// nothing here checks the range, so 0 or a negative number is saved as given.
        /// </summary>
        public void updateDataFieldOrder(string id, int val)
        {
            StringBuilder EmsgMessage = new StringBuilder();
            QuanoTec.Sys.Model.SysSetFormField PObj = new QuanoTec.Sys.Model.SysSetFormField();
            PObj.SerialNo = id;
            QuanoTec.Sys.Model.SysSetFormField obj = default;
            if (QuanoTec.Sys.Service.BasicInstance<Services.FormFieldService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), PObj.SerialNo, out obj, ref EmsgMessage))
            {
                obj.RowNo = val;
                if (QuanoTec.Sys.Service.BasicInstance<Services.FormFieldService>.Instance.UpdateRecord(CurrentSession.GetSessionKey(), obj, ref EmsgMessage))
                    QuanoTec.Util.Com.JSON.WriteResponse(Context, true);
                else
                    QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, EmsgMessage);
            }
            else
            {
                QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, EmsgMessage);
            }
        }
        /// <summary>
        /// Sets Width to val through the same sequence; if the record cannot be fetched, the
        /// response is false and nothing is written.
        /// </summary>
        public void updateDataFieldWidth(string id, int val)
        {
            StringBuilder EmsgMessage = new StringBuilder();
            QuanoTec.Sys.Model.SysSetFormField PObj = new QuanoTec.Sys.Model.SysSetFormField();
            PObj.SerialNo = id;
            QuanoTec.Sys.Model.SysSetFormField obj = default;
            if (QuanoTec.Sys.Service.BasicInstance<Services.FormFieldService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), PObj.SerialNo, out obj, ref EmsgMessage))
            {
                obj.Width = val;
                if (QuanoTec.Sys.Service.BasicInstance<Services.FormFieldService>.Instance.UpdateRecord(CurrentSession.GetSessionKey(), obj, ref EmsgMessage))
                    QuanoTec.Util.Com.JSON.WriteResponse(Context, true);
                else
                    QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, EmsgMessage);
            }
            else
            {
                QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, EmsgMessage);
            }
        }
        /// <summary>
        /// Sets Name to val through the same sequence; a null or empty val is stored as given
        /// because nothing here checks it.
        /// </summary>
        public void updateDataFieldName(string id, string val)
        {
            StringBuilder EmsgMessage = new StringBuilder();
            QuanoTec.Sys.Model.SysSetFormField PObj = new QuanoTec.Sys.Model.SysSetFormField();
            PObj.SerialNo = id;
            QuanoTec.Sys.Model.SysSetFormField obj = default;
            if (QuanoTec.Sys.Service.BasicInstance<Services.FormFieldService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), PObj.SerialNo, out obj, ref EmsgMessage))
            {
                obj.Name = val;
                if (QuanoTec.Sys.Service.BasicInstance<Services.FormFieldService>.Instance.UpdateRecord(CurrentSession.GetSessionKey(), obj, ref EmsgMessage))
                    QuanoTec.Util.Com.JSON.WriteResponse(Context, true);
                else
                    QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, EmsgMessage);
            }
            else
            {
                QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, EmsgMessage);
            }
        }
        #endregion
    }
}
