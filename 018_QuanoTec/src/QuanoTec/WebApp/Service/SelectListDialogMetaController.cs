/*
 * Looks up a record named by the modeltype and gid query values and returns either its name or its
 * name remark as a JSON string value. getRemarkModel picks the service by model type,
 * businessprocess or sysreportmain, and fetches the record with the current operation session.
 * Both getters send an empty string when the lookup yields nothing, and mark the reply successful
 * in every case.
 */
using com.jalvanix.ixritec;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using Services;
using System;
using System.Text;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;
using QuanoTec.WebStart.Controllers;
using DallaRen;


namespace QuanoTec.WebApp.Service
{
    [DesignRoute("SelectListDialogMeta/[action].aspx")]
    public class SelectListDialogMetaController : WebAppServiceBase
    {

        /// <summary>
        /// Both query values are trimmed and must be non-empty; an unknown model type or a fetch
        /// that returns false gives null, and a found record is cast to RemarkModelBase.
        /// </summary>
        RemarkModelBase getRemarkModel()
        {
            string mt = (Context.Request.QueryString(SysConst.modeltype) ?? string.Empty).Trim();
            if (string.IsNullOrEmpty(mt))
            {
                return null;
            }
            string cid = (Context.Request.QueryString(SysConst.gid) ?? string.Empty).Trim();
            if (string.IsNullOrEmpty(cid))
            {
                return null;
            }
            StringBuilder sb = new StringBuilder();
            object modelec;
            switch (mt)
            {
                case "businessprocess":
                    if (BasicInstance<SetFormService>.Instance.FetchRecord(CurrentSession.GetOptSession(), cid, out modelec,
                        ref sb) == true)
                    {
                        return (RemarkModelBase)modelec;
                    }
                    break;
                case "sysreportmain":
                    if (BasicInstance<SysReportService>.Instance.FetchRecord(CurrentSession.GetOptSession(), cid, out modelec,
                        ref sb) == true)
                    {
                        return (RemarkModelBase)modelec;
                    }
                    break;
                default:
                    break;
            }
            return null;
        }


        /// <summary>
        /// 获取名称图
        /// </summary>
        void GetNamePng()
        {

            string result = string.Empty;
            RemarkModelBase model = this.getRemarkModel();
            if (model != null)
            {
                result = model.Name;
            }


            // The value goes under the stringValue key whether or not a model was found.
            JSON jasonObj = new JSON().AddString(SysConst.stringValue, result);

            JSON.WriteResponseWithData(Context, true, jasonObj);
        }

        /// <summary>
        /// 获取备注
        /// </summary>
        void GetRemarkPng()
        {

            string result = string.Empty;
            RemarkModelBase model = this.getRemarkModel();
            if (model != null)
            {
                // Same lookup as GetNamePng; only the field read differs.
                result = model.NameRemark;
            }

            JSON jasonObj = new JSON().AddString(SysConst.stringValue, result);

            JSON.WriteResponseWithData(Context, true, jasonObj);
        }

    }
}
