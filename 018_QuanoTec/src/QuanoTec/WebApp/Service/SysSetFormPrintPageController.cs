/*
 * Handles create, delete, read and update of print-page settings records. Each action calls the
 * SysSetFormPrintPageService instance with the current session key and answers with a JSON success
 * flag. Create and update bind the model from posted data, while delete and read build a model
 * holding only the serial number from the id. Each action returns early after a success response,
 * so the final failure response carries the messages that binding or the service left in the
 * builder.
 */
using System.Text;
using QuanoTec.Sys.Global;
using QuanoTec.Util.Com;
using Core2;

namespace QuanoTec.WebApp.Service
{
    //SysSetFormPrintPage 的相关服务类，新建记录 2025-07-26 14:57:49
    [QuanoTec.WebStart.Controllers.DesignRoute("SysSetFormPrintPage/[action].aspx")]
    public class SysSetFormPrintPageController : WebAppServiceBase
    {
        #region "新增方法"

        //新增方法，包括对表格相关字段的增加
        public void addData()
        {
            StringBuilder EmsgMessage = new StringBuilder();
            QuanoTec.Sys.Model.SysSetFormPrintPage PObj = new QuanoTec.Sys.Model.SysSetFormPrintPage();
            if (ModelFromPostData(PObj, ref EmsgMessage))
            {
                // The serial number is set after binding, so any SerialNo in the posted data is
                // replaced by a newly generated GUID string.
                PObj.SerialNo = QuanoTec.Sys.Global.AppEnvironment.NewGuidString();
                if (QuanoTec.Sys.Service.BasicInstance<Services.SysSetFormPrintPageService>.Instance.AddRecord(CurrentSession.GetSessionKey(), PObj, ref EmsgMessage))
                {
                    QuanoTec.Util.Com.JSON.WriteResponse(Context, true);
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
            QuanoTec.Sys.Model.SysSetFormPrintPage PObj = new QuanoTec.Sys.Model.SysSetFormPrintPage();
            PObj.SerialNo = id;
            // A null or empty id skips the service call and falls through to a false response
            // whose message builder is still empty.
            if (!string.IsNullOrEmpty(id))
            {
                if (QuanoTec.Sys.Service.BasicInstance<Services.SysSetFormPrintPageService>.Instance.RemoveRecord(CurrentSession.GetSessionKey(), PObj, ref EmsgMessage))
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
            QuanoTec.Sys.Model.SysSetFormPrintPage PObj = new QuanoTec.Sys.Model.SysSetFormPrintPage();
            PObj.SerialNo = id;
            if (!string.IsNullOrEmpty(id))
            {
                QuanoTec.Sys.Model.SysSetFormPrintPage obj = default;
                if (QuanoTec.Sys.Service.BasicInstance<Services.SysSetFormPrintPageService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), PObj, out obj, ref EmsgMessage))
                {
                    // Fields are added one by one under keys from ResourceKeys, so a model
                    // property shows up in the response only if it is in this chain; RowNo is sent
                    // as an integer and the others as strings.
                    var jsonMsg = new QuanoTec.Util.Com.JSON().AddString(ResourceKeys.sFld_SNO(), obj.SerialNo).AddString(ResourceKeys.Name(), obj.Name).AddString(ResourceKeys.FormSno(), obj.FormSno).AddString(ResourceKeys.PrintPageCode(), obj.PrintPageCode).AddString(ResourceKeys.PrintPageSno(), obj.PrintPageSno).AddInt(ResourceKeys.RowNo(), obj.RowNo).AddString(ResourceKeys.sFld_Remark(), obj.Remark);
                    QuanoTec.Util.Com.JSON.WriteResponseWithData(Context, true, jsonMsg);
                    return;
                }

            }
            QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, EmsgMessage);
        }
        #region "更新对象"

        //更新对象方法
        public void updateData()
        {
            StringBuilder EmsgMessage = new StringBuilder();
            QuanoTec.Sys.Model.SysSetFormPrintPage PObj = new QuanoTec.Sys.Model.SysSetFormPrintPage();
            if (ModelFromPostData(PObj, ref EmsgMessage))
            {
                // Updates with the posted values as bound; no new serial number is assigned here,
                // so SerialNo keeps whatever was posted.
                if (QuanoTec.Sys.Service.BasicInstance<Services.SysSetFormPrintPageService>.Instance.UpdateRecord(CurrentSession.GetSessionKey(), PObj, ref EmsgMessage))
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
