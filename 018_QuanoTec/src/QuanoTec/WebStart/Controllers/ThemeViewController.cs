/*
 * Registers a ConfigTime/[action].aspx controller on SystemPage that declares no actions of its
 * own.
 */
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Formula;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Util;
using QuanoTec.WebApp.PortalBase;

namespace QuanoTec.WebStart.Controllers
{
    [DesignRoute("ConfigTime/[action].aspx")]
    public class ThemeViewController : SystemPage
    {
    }
}
