/*
 * Fronts the pay plugin. PayService looks up an IOnlinePay through HttpContextStatic.GetService on
 * first use and caches it. Every other method forwards to the matching plugin method, often under
 * a different name, and returns its result unchanged. If the lookup gives nothing usable, the
 * cache stays null and the lookup runs again on the next call.
 */
using DallaRen.Native;

namespace DataAccess2
{
    //<Name>
    //  支付模型
    //</Name>
    //<Note>
    //  以插件形式加入, 支付相关均通过此模型.
    //</Note>
    class OnlinePayService
    {
        /// <summary>
        /// Cached plugin instance, filled only by PayService.
        /// </summary>
        com.jalvanix.ixritec.plugin.pay.IOnlinePay payService;
        internal com.jalvanix.ixritec.plugin.pay.IOnlinePay PayService()
        {
            if (this.payService == null)
            {
                // A service that does not implement IOnlinePay becomes null through `as`, so it is
                // never cached.
                var c = com.jalvanix.ixritec.appcom.common.framework.HttpContextStatic.GetService(typeof(com.jalvanix.ixritec.plugin.pay.IOnlinePay));
                this.payService = c as com.jalvanix.ixritec.plugin.pay.IOnlinePay;
            }
            return this.payService;
        }
        internal void SetConfig(com.jalvanix.ixritec.appcom.common.framework.ZmHash c) {
            PayService().setConfig(c);
        }
        internal void NotifyReturn(com.jalvanix.ixritec.appcom.common.framework.ZmActiveRequest c,
            string e, bool i, com.jalvanix.ixritec.appcom.common.framework.ZmHash l,
            com.jalvanix.ixritec.appcom.common.framework.ZmHash n, bool o) {
            PayService().notifyReturn(c, e, i, l, n, o);
        }
        internal bool NotifyCheck(com.jalvanix.ixritec.appcom.common.framework.ZmActiveRequest c,
            string e, bool i, com.jalvanix.ixritec.appcom.common.framework.ZmHash l,
            com.jalvanix.ixritec.appcom.common.framework.ZmHash n) {
            return PayService().notifyCheck(c, e, i, l, n);
        }
        internal void PlaceUniOrder(com.jalvanix.ixritec.appcom.common.framework.ZmActiveRequest c,
            string e, string i, com.jalvanix.ixritec.appcom.common.framework.ZmHash l,
            com.jalvanix.ixritec.appcom.common.framework.ZmHash n) {
            // The plugin names this operation uniOrder, and the arguments keep their order.
            PayService().uniOrder(c, e, i, l, n);
        }
        internal void RedirectWxCode(com.jalvanix.ixritec.appcom.common.framework.ZmActiveRequest c) {
            // Maps to the plugin's wxRedirectCode and passes only the request.
            PayService().wxRedirectCode(c);
        }
        internal string DecryptAes(string c, string e, string i) {
            // The three strings go straight to AesDecrypt, so their order must match the plugin's.
            return PayService().AesDecrypt(c, e, i);
        }
        internal com.jalvanix.ixritec.appcom.common.framework.ZmHash DecryptAesHash(
            string c, string e, string i) {
            // Same inputs as DecryptAes, but the plugin returns the result as a ZmHash.
            return PayService().AesDecryptHash(c, e, i);
        }
        internal com.jalvanix.ixritec.appcom.common.framework.ZmHash ExchangeCodeForSession(string c) {
            return PayService().Code2Session(c);
        }

    }
}
