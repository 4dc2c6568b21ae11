/*
 * Page base whose pre-init first loads the client's current settings into SettingData, and only
 * then runs the SystemPage access and menu setup.
 */
using System.Web;

using QuanoTec.Util.Com; 
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Service;
using QuanoTec.Sys.Resources;

using QuanoTec.Sys.Model;

namespace QuanoTec.WebApp.PortalBase
{
    public class SystemSettingPage : SystemPage
    {
        /// <summary>
        /// Value passed as the second argument when settings are loaded. Subclasses override it to
        /// return true.
        /// </summary>
        internal virtual bool ShouldUseDefaults()
        {
            return false;
        }
        protected override bool OnPagePreInit(object context)
        {
            // 获取客户端 已使用的设置
            this.SettingData = InitSystemSettingData(Request, ShouldUseDefaults());  

            return base.OnPagePreInit(context);
        }

        /// <summary>
        ///  获取客户端 已使用的设置
        /// </summary>
        internal string SettingData = string.Empty;
    }
}
