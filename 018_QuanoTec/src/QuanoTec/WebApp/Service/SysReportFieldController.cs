/*
 * Serves fetch and update requests for SysReportField records through ReportFieldService, replying
 * with a JSON success flag, the record's WriteData hash, or the error text collected in msg.
 */
using System.Text;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.WebStart.Controllers;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Util.Com;
using Services;
using DataAccess2;
namespace QuanoTec.WebApp.Service
{
    /// <summary>
    /// 系统报表字段配置
    /// </summary>
    [DesignRoute("SysReportField/[action].aspx")]
    public class SysReportFieldController : WebAppServiceBase
    {
        #region 增删改查

        /// <summary>
        /// The id is used as SerialNo without an empty check, so a null or empty id still reaches
        /// FetchRecord. The call goes through BasicCoreBase&lt;SysReportField, ReportFieldService,
        /// ReportFieldDal&gt;, so the FetchRecord used is the one that type declares.
        /// </summary>
        public void getData(string id)
        {
            StringBuilder msg = new StringBuilder();
            SysReportField model = new SysReportField();
            model.SerialNo = id;
            SysReportField newModel = null;
            if (((BasicCoreBase<SysReportField, ReportFieldService, ReportFieldDal>)BasicInstance<ReportFieldService>.Instance).FetchRecord(this.CurrentSession.GetSessionKey(), model, out newModel, ref msg))
            {
                ZmHash m_data = new ZmHash();
                newModel.WriteData(m_data);//设置数据对象
                QuanoTec.Util.Com.JSON.WriteResponseWithHash(this.Context, true, m_data);
            }
            else
                QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
        }

        /// <summary>
        /// Sends the bound model straight to UpdateRecord without reading the stored record first,
        /// so the posted fields decide the saved values.
        /// </summary>
        public void updateData()
        {
            StringBuilder msg = new StringBuilder();
            SysReportField model = new SysReportField();
            if (this.ModelFromPostData(model, ref msg))
            {
                if (BasicInstance<ReportFieldService>.Instance.UpdateRecord(this.CurrentSession.GetSessionKey(), model, ref msg))
                    QuanoTec.Util.Com.JSON.WriteResponse(this.Context, true);
                else
                    QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
            }
            else
                QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
        }
        #endregion
    }
}
