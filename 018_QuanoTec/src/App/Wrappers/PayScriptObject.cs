/*
 * Exposes an OnlinePayService to the script runtime as a JsObject. Each method forwards its
 * arguments unchanged to the held service and returns the service's result. The first constructor
 * creates a new service, and the second reuses one passed in. The virtual setter can swap the
 * service later. The plugin that does the work is resolved lazily inside OnlinePayService, not
 * here.
 */
using com.jalvanix.ixritec.appcom.common.framework;

using DallaRen.Expressions;
using DallaRen.Native;

namespace App.Wrappers
{
    class PayScriptObject : JsObject
    {
        /// <summary>
        /// Set in both constructors, and every other member reads it through the virtual getter.
        /// </summary>
        private DataAccess2.OnlinePayService payService;
        internal PayScriptObject(JsObject c) : base(c) {
            // Each wrapper made this way owns its own service instance, so plugin lookup happens
            // separately per instance.
            PayService(new DataAccess2.OnlinePayService());
        }
        internal PayScriptObject(DataAccess2.OnlinePayService c, JsObject e)
            : base(e) {
            PayService(c);
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal virtual DataAccess2.OnlinePayService PayService() {
            return payService;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal virtual void PayService(DataAccess2.OnlinePayService c) {
            payService = c;
        }
        internal void SetConfig(com.jalvanix.ixritec.appcom.common.framework.ZmHash c) {
            PayService().SetConfig(c);
        }
        internal void NotifyReturn(com.jalvanix.ixritec.appcom.common.framework.ZmActiveRequest c,
            string e, bool i, com.jalvanix.ixritec.appcom.common.framework.ZmHash l,
            com.jalvanix.ixritec.appcom.common.framework.ZmHash n, bool o) {
            // Arguments pass straight through in the order c, e, i, l, n, o, so callers must use
            // the order the plugin's notifyReturn expects.
            PayService().NotifyReturn(c, e, i, l, n, o);
        }
        internal bool NotifyCheck(com.jalvanix.ixritec.appcom.common.framework.ZmActiveRequest c,
            string e, bool i, com.jalvanix.ixritec.appcom.common.framework.ZmHash l,
            com.jalvanix.ixritec.appcom.common.framework.ZmHash n) {
            // The boolean result from the plugin's notifyCheck is returned unchanged.
            return PayService().NotifyCheck(c, e, i, l, n);
        }
        internal void PlaceUniOrder(com.jalvanix.ixritec.appcom.common.framework.ZmActiveRequest c,
            string e, string i, com.jalvanix.ixritec.appcom.common.framework.ZmHash l,
            com.jalvanix.ixritec.appcom.common.framework.ZmHash n) {
            // The service maps this call to the plugin's uniOrder and keeps the same argument
            // order.
            PayService().PlaceUniOrder(c, e, i, l, n);
        }
        internal void RedirectWxCode(com.jalvanix.ixritec.appcom.common.framework.ZmActiveRequest c) {
            PayService().RedirectWxCode(c);
        }
        internal string DecryptAes(string c, string e, string i) {
            return PayService().DecryptAes(c, e, i);
        }
        internal com.jalvanix.ixritec.appcom.common.framework.ZmHash DecryptAesHash(
            string c, string e, string i) {
            return PayService().DecryptAesHash(c, e, i);
        }
        /// <summary>
        /// Returns the plugin's Code2Session hash as is. No conversion happens on this layer.
        /// </summary>
        internal com.jalvanix.ixritec.appcom.common.framework.ZmHash ExchangeCodeForSession(string c) {
            return PayService().ExchangeCodeForSession(c);
        }
    }
}
