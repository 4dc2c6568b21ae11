/*
 * Holds a private REFRESH action that only writes a success JSON response and touches no cache or
 * other state.
 */
using QuanoTec.WebApp.PortalBase;
using QuanoTec.WebStart.Controllers;
using QuanoTec.Sys.Service;
namespace QuanoTec.WebApp.Service
{
    using Framework = com.jalvanix.ixritec.appcom.common.framework;

    [DesignRoute("SYS_CacheMng/[action].aspx")]
    public class SYS_CacheMngController : WebAppServiceBase
    {
        private void REFRESH()
        {
            Util.Com.JSON.WriteResponse(Context, true);
        }
    }
}
