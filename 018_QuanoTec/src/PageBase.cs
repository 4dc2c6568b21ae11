/*
 * PageBase is the page base class built on TopPage. Its OnPreInit takes a request key from the
 * query parameter named by defaultKey, or from the posted "dcID" field on POST requests, and puts
 * it in ViewData["dcID"]. The other helpers read query values or pass through to AppEnvironment
 * for host URLs and ids. WriteLog writes entries only when a user session can be resolved from the
 * current HttpContext.
 */
using Core;
using System.Runtime.CompilerServices;
using System.Web;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;
using QuanoTec.WebApp.PortalBase;

public class PageBase : TopPage
{
    /// <summary>
    /// Changed only through SetRequestKey, and stays null until OnPreInit or another caller sets
    /// it.
    /// </summary>
    private string requestKey;

    /// <summary>
    /// The query parameter that OnPreInit checks first for the request key.
    /// </summary>
    internal string defaultKey = "Control";
    public PageBase()
    {
    }

    internal string GetDefaultProjectKey()
    {
        return AppEnvironment.ReplaceLocalIpInUrl(Request, AppEnvironment.CurProjectHost());
    }

    internal string GetDesignKey()
    {
        return AppEnvironment.ReplaceLocalIpInUrl(Request, AppEnvironment.CurProject.DomainDesign);
    }

    internal string GetRunKey()
    {
        return AppEnvironment.ReplaceLocalIpInUrl(Request, AppEnvironment.CurProject.DomainRun);
    }

    internal string GetRequestKey()
    {
        return requestKey;
    }

    internal void SetRequestKey(string value)
    {
        requestKey = value;
    }

    internal int GetNextId()
    {
        return AppEnvironment.NextMaxId();
    }

    internal int GetSessionId()
    {
        return AppEnvironment.NextVirtualMaxId();
    }

    /// <summary>
    /// Gives 0 when the parameter is missing or empty, and also when it is not a valid int, because
    /// TryParse then leaves result at 0; for example "abc" gives 0.
    /// </summary>
    internal int GetQueryInt(string name)
    {
        string text = Request.QueryString(name);
        int result = 0;
        if (!string.IsNullOrEmpty(text))
        {
            int.TryParse(text, out result);
        }

        return result;
    }

    internal string GetQueryString(string name)
    {
        return Request.QueryString(name);
    }

    public override void OnPreInit(object context)
    {
        // A non-empty query value wins. The form field "dcID" is only checked when the query value
        // is empty and the request is a POST.
        string dcID = Request.QueryString(defaultKey);
        if (!string.IsNullOrEmpty(dcID))
        {
            SetRequestKey(dcID);
        }
        else if (Request.IsPost())
        {
            dcID = Request.QueryFormString("dcID");
            if (!string.IsNullOrEmpty(dcID))
            {
                SetRequestKey(dcID);
            }
        }

        // This runs even when neither source had a value, so ViewData then holds whatever
        // requestKey already was, which is null on a fresh page.
        ViewData["dcID"] = GetRequestKey();
    }

    public override void WriteLog(LogType logType, string msg, int projectId)
    {
        UserSession result = null;
        // When no session is found, result stays null and the message is dropped without being
        // enqueued.
        AuthenticationHelper.TryGetUserSession(HttpContext, out result, true);
        if (result != null)
        {
            Logger.Instance.Enqueue(msg, logType, result.RemoteIP, LogEventCode.EventCodeInternal14, result.CurrentUser.UserID, result.CurrentUser.SNO, projectId, true);
        }
    }
}
