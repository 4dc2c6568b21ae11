/*
 * Exposes AJAX actions that add, delete, read and update nested report records through
 * NestedReportService, answering each call with a JSON success flag. Each action builds a
 * SysReportNested model from posted form data or from the id argument and passes it to the service
 * with the current session's connection name. Binding and service errors collect in a per-call
 * StringBuilder that goes back with a false flag. Success paths write their response and return
 * early, so the trailing failure write runs only when a step fails.
 */
using System;
using System.Text;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.WebStart.Controllers;
using QuanoTec.Util.Com;
using Services;

namespace QuanoTec.WebApp.Service;

//********************************************代码构造工具类代码生成说明***********************************//
//     *
//     * 编码提示:将 SysReportNested 的数据记录转换成动态Web可供AJAX调用的后台服务端接口，
//     *
//     * 即:https://localhost/SysReportNested/[action].aspx   可用的Action有:
//     *   
//     *  addData   说明:增加一行记录 [说明:如果报错则返回false,执行成功则返回true]
//     * 
//     *  deleteData 名称:	说明:删除一行记录
//     * [返回参数] 成功返回true，失败返回false
//     *
//     * getData 名称:	说明:读取一行记录,并附带上级报表的名称
//     * 读取一行记录 成功返回true，失败返回false
//     *
//     * updateData 名称:	说明:修改一行记录 [说明:如果报错则返回false,执行成功则返回true]
//     *
//**********************************************************************************************************
[DesignRoute("SysReportNested/[action].aspx")]
public class SysReportNestedController : WebAppServiceBase
{
    public void addData()
    {
        StringBuilder msg = new StringBuilder();
        SysReportNested m = new SysReportNested();
        if (ModelFromPostData(m,ref msg))
        {
            // The serial number is set after binding, so a new record gets a fresh GUID even if
            // the post carried one.
            m.SerialNo =AppEnvironment.NewGuidString();
            if (BasicInstance<NestedReportService>.Instance.AddRecord(CurrentSession.GetConnectionName(), m,ref msg))
            {
                JSON.WriteResponse(Context,true);
                return;
            }
        }
        JSON.WriteResponseWithBuilder(Context, false, msg);
    }
    public void deleteData(String id)
    {
        StringBuilder msg = new StringBuilder();
        SysReportNested m = new SysReportNested()
        {
            SerialNo = id
        };
        // A null or empty id skips the service call and falls through to a false response whose
        // message is empty.
        if (!string.IsNullOrEmpty(id))
        {
            if (BasicInstance<NestedReportService>.Instance.RemoveRecord(CurrentSession.GetConnectionName(), m, ref msg))
            {
                JSON.WriteResponse(Context, true);
                return;
            }
        }
        JSON.WriteResponseWithBuilder(Context, false, msg);
    }
    public void getData(String id)
    {
        StringBuilder msg = new StringBuilder();
        SysReportNested m = new SysReportNested()
        {
            SerialNo = id
        };
        if (!string.IsNullOrEmpty(id))
        {
            SysReportNested outM = null;
            if (BasicInstance<NestedReportService>.Instance.FetchRecord(CurrentSession.GetConnectionName(), m, out outM, ref msg))
            {
                string reportName = string.Empty;
                // If there is no parent key or the parent lookup fails, reportName stays empty but
                // the record is still returned with true; any lookup error left in msg is not
                // sent.
                if (!string.IsNullOrEmpty(outM.ReportName))
                {
                    SysReportMain parentReport= null;
                    if (BasicInstance<SysReportService>.Instance.FetchRecord(CurrentSession.GetConnectionName(), outM.ReportName, out parentReport, ref msg))
                    {
                        reportName=parentReport.Name;
                    }
                }
                // Keys map caza to ReportCode, cayz to the parent key in ReportName, cayzName to
                // the parent's Name, cazb to ReportRemark and RNO to RowNo.
                var jsonData = new JSON()
                    .AddString("SNO", outM.SerialNo)
                    .AddString("caza", outM.ReportCode)
                    .AddString("cayz", outM.ReportName)
                    .AddString("cayzName", reportName)
                    .AddString("cazb", outM.ReportRemark)
                    .AddInt("RNO", outM.RowNo);
                JSON.WriteResponseWithData(Context, true, jsonData);
                return;
            }
        }
        JSON.WriteResponseWithBuilder(Context, false, msg);
    }
  public void updateData()
    {
        StringBuilder msg = new StringBuilder();
        SysReportNested m = new SysReportNested();
        // Unlike addData, SerialNo is not reassigned, so the model keeps whatever serial number
        // binding read from the posted data.
        if (ModelFromPostData(m,ref msg))
        {
            if (BasicInstance<NestedReportService>.Instance.UpdateRecord(CurrentSession.GetConnectionName(),m,ref msg))
            {
                JSON.WriteResponse(Context, true);
                return;
            }
        }
        JSON.WriteResponseWithBuilder(Context, false, msg);
    }
}
