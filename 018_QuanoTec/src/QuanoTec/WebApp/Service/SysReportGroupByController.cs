/*
 * Handles add, delete, bulk delete and next-row-number requests for SysReportGroupBy records
 * through ReportGroupByService. Add returns the new SerialNo. Both delete actions reply on success
 * with QueryAllDataListKey set to true instead of a bare flag, and any failure returns the text
 * gathered in msg.
 */
using System.Text;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.WebStart.Controllers;
using QuanoTec.Util.Com;
using Services;
using Core2;
namespace QuanoTec.WebApp.Service
{
    /// <summary>
    /// 报表区域汇总配置
    /// </summary>
    [DesignRoute("SysReportGroupBy/[action].aspx")]
    public class SysReportGroupByController : WebAppServiceBase
    {
        #region 增删改查

        /// <summary>
        /// A fresh GUID string becomes SerialNo after binding, overwriting any posted value, and is
        /// returned under SerialNoKey on success.
        /// </summary>
        public void addData()
        {
            StringBuilder msg = new StringBuilder();
            SysReportGroupBy model = new SysReportGroupBy();
            if (this.ModelFromPostData(model, ref msg))
            {
                model.SerialNo = QuanoTec.Sys.Global.AppEnvironment.NewGuidString();
                if (BasicInstance<ReportGroupByService>.Instance.AddRecord(this.CurrentSession.GetSessionKey(), model, ref msg))
                    QuanoTec.Util.Com.JSON.WriteResponseWithData(this.Context, true, new JSON().AddString(ResourceKeys.SerialNoKey(), model.SerialNo));
                else
                    QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
            }
            else
                QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
        }

        /// <summary>
        /// A null or empty id short-circuits RemoveRecord and replies false with an empty msg.
        /// </summary>
        public void deleteData(string id)
        {
            StringBuilder msg = new StringBuilder();
            SysReportGroupBy model = new SysReportGroupBy();
            model.SerialNo = id;

            if (!string.IsNullOrEmpty(id)
                && BasicInstance<ReportGroupByService>.Instance.RemoveRecord(this.CurrentSession.GetSessionKey(), model, ref msg))
                QuanoTec.Util.Com.JSON.WriteResponseWithData(this.Context, true, new JSON().AddBool(ResourceKeys.QueryAllDataListKey(), true));
            else
                QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
        }

        /// <summary>
        /// Uses the FetchRecord overload that returns a count for the posted model. A count of 0
        /// skips ClearGroupBy and still succeeds, while any other count also needs ClearGroupBy to
        /// succeed; for example, count 4 succeeds only if ClearGroupBy returns true.
        /// </summary>
        public void deleteDataByRNO()
        {
            StringBuilder msg = new StringBuilder();
            SysReportGroupBy model = new SysReportGroupBy();
            if (this.ModelFromPostData(model, ref msg))
            {
                int iCount = 0;
                if (BasicInstance<ReportGroupByService>.Instance.FetchRecord(this.CurrentSession.GetSessionKey(), model, out iCount, ref msg)
                      && (iCount == 0 || BasicInstance<ReportGroupByService>.Instance.ClearGroupBy(this.CurrentSession.GetSessionKey(), model, ref msg)))
                    QuanoTec.Util.Com.JSON.WriteResponseWithData(this.Context, true, new JSON().AddBool(ResourceKeys.QueryAllDataListKey(), true));
                else
                    QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
            }
            else
                QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
        }

        /// <summary>
        /// Binding is checked first, so a failed bind never calls FindRowNo. The reply is
        /// FindRowNo's count plus one under MaxRowNoKey, so a count of 5 returns 6 and a count of 0
        /// returns 1.
        /// </summary>
        public void getDataMaxRNO()
        {
            StringBuilder msg = new StringBuilder();
            SysReportGroupBy model = new SysReportGroupBy();
            int count = 0;
            if (this.ModelFromPostData(model, ref msg) && BasicInstance<ReportGroupByService>.Instance.FindRowNo(this.CurrentSession.GetSessionKey(), model, out count, ref msg))
            {
                QuanoTec.Util.Com.JSON.WriteResponseWithData(this.Context, true, new JSON().AddInt(ResourceKeys.MaxRowNoKey(), count + 1));
            }
            else
                QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(this.Context, false, msg);
        }
        #endregion
    }
}
