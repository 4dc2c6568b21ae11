/*
 * Removes entries from the shared OnlineUserList instance, either a single one by its login key or
 * all those of the current project, and reports the outcome as JSON.
 */
using com.jalvanix.ixritec;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QuanoTec.Sys.Service;
using QuanoTec.Sys.Core;
using QuanoTec.WebStart.Controllers;
using QuanoTec.Sys.Global;
using QuanoTec.Util.Com;
using DallaRen;
using com.jalvanix.ixritec.appcom.common.framework;

namespace QuanoTec.WebApp.Service
{
    /// <summary>
    /// 在线用户管理
    /// </summary>
    [DesignRoute("OnlineUserList/[action].aspx")]
    public class OnlineUserListController : WebAppServiceBase
    {

        public void kickOut(string id)
        {
            StringBuilder str = new StringBuilder();
            string logKey = id;
            // A null or empty id is refused before the list is touched.
            if (string.IsNullOrEmpty(logKey))
            {
                str.Append(ZmLangRes.LoginKey_Is_Required);
                JSON.WriteResponseWithBuilder(Context, false, str);
                return;
            }

            // A false result from Remove is answered with the data-modified message.
            bool sc = OnlineUserList.Instance.Remove(Context, logKey);
            if (sc == true)
            {
                JSON.WriteResponse(Context, true);
                return;
            }

            else
            {
                str.Append(ZmLangRes.Data_Is_Modified);
                JSON.WriteResponseWithBuilder(Context, false, str);
                return;
            }




        }

        /// <summary>
        /// 全部踢下线
        /// </summary>
        public void kickOutAll()
        {
            // Clears only entries for the current project id and always reports success.
            OnlineUserList.Instance.Clear(Context, AppEnvironment.CurProjectId);
            JSON.WriteResponse(Context, true);
        }

    }
}
