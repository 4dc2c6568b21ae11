/*
 * Manages form-tab settings records through add, delete, read and update actions. Each calls the
 * SetFormTabService instance with the session key and replies with a JSON success flag. Add and
 * update take the posted data, while delete and read take an id. Every success path returns early,
 * so the single failure response at the end of each action runs only when binding fails, the id is
 * empty or the service call fails.
 */
using System.Text;
using QuanoTec.Sys.Global;
using QuanoTec.Util.Com;
using Core2;

namespace QuanoTec.WebApp.Service
{
    //SysSetFormTab 的相关服务类，新建记录 2025-07-26 14:58:07
    [QuanoTec.WebStart.Controllers.DesignRoute("SysSetFormTab/[action].aspx")]
    public class SysSetFormTabController : WebAppServiceBase
    {
        #region "新增方法"

        //新增方法，包括对表格相关字段的增加
        public void addData()
        {
            StringBuilder EmsgMessage = new StringBuilder();
            QuanoTec.Sys.Model.SysSetFormTab PObj = new QuanoTec.Sys.Model.SysSetFormTab();
            if (ModelFromPostData(PObj, ref EmsgMessage))
            {
                // A newly generated GUID string replaces any posted SerialNo, so the client cannot
                // choose the key of a new tab.
                PObj.SerialNo = QuanoTec.Sys.Global.AppEnvironment.NewGuidString();
                if (QuanoTec.Sys.Service.BasicInstance<Services.SetFormTabService>.Instance.AddRecord(CurrentSession.GetSessionKey(), PObj, ref EmsgMessage))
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
            QuanoTec.Sys.Model.SysSetFormTab PObj = new QuanoTec.Sys.Model.SysSetFormTab();
            PObj.SerialNo = id;
            // A null or empty id skips RemoveRecord and yields a false response with an empty
            // message.
            if (!string.IsNullOrEmpty(id))
            {
                if (QuanoTec.Sys.Service.BasicInstance<Services.SetFormTabService>.Instance.RemoveRecord(CurrentSession.GetSessionKey(), PObj, ref EmsgMessage))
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
            QuanoTec.Sys.Model.SysSetFormTab PObj = new QuanoTec.Sys.Model.SysSetFormTab();
            PObj.SerialNo = id;
            if (!string.IsNullOrEmpty(id))
            {
                QuanoTec.Sys.Model.SysSetFormTab obj = default;
                if (QuanoTec.Sys.Service.BasicInstance<Services.SetFormTabService>.Instance.FetchRecord(CurrentSession.GetSessionKey(), PObj, out obj, ref EmsgMessage))
                {
                    // Each field is named explicitly, including URL and TabCode; IsEnabled is sent
                    // as a boolean and RowNo as an integer.
                    var jsonMsg = new QuanoTec.Util.Com.JSON().AddString(ResourceKeys.sFld_SNO(), obj.SerialNo).AddString(ResourceKeys.Name(), obj.Name).AddString(ResourceKeys.FormSno(), obj.FormSno).AddString(ResourceKeys.URL(), obj.URL).AddString(ResourceKeys.TabCode(), obj.TabCode).AddBool(ResourceKeys.IsEnabled(), obj.IsEnabled).AddInt(ResourceKeys.RowNo(), obj.RowNo).AddString(ResourceKeys.sFld_Remark(), obj.Remark);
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
            QuanoTec.Sys.Model.SysSetFormTab PObj = new QuanoTec.Sys.Model.SysSetFormTab();
            // If binding fails, UpdateRecord is not called and the binding messages are returned.
            if (ModelFromPostData(PObj, ref EmsgMessage))
            {
                if (QuanoTec.Sys.Service.BasicInstance<Services.SetFormTabService>.Instance.UpdateRecord(CurrentSession.GetSessionKey(), PObj, ref EmsgMessage))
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
