/*
 * Lets a CefWebView decide its popups: for a non-empty target URL with NewWindowRequested set,
 * that delegate's return value answers OnBeforePopup, where true cancels CEF's own popup window;
 * otherwise CPF's default popup handling runs.
 */
using CPF.Cef;
namespace com.jalvanix.ixritec.cpfcef
{
    internal class CefWebViewLifeSpanHandler:CpfCefLifeSpanHandler
    {
        protected override bool OnBeforePopup(CefBrowser browser, CefFrame frame, string targetUrl, string targetFrameName, CefWindowOpenDisposition targetDisposition, bool userGesture, CefPopupFeatures popupFeatures, CefWindowInfo windowInfo, ref CefClient client, CefBrowserSettings settings, ref CefDictionaryValue extraInfo, ref bool noJavascriptAccess)
        {
            if(!string.IsNullOrEmpty(targetUrl))
            {
                if ((WebBrowser as CefWebView).NewWindowRequested != null)
                {
                  return  (WebBrowser as CefWebView).NewWindowRequested(targetUrl, browser);
                }
            }
            return base.OnBeforePopup(browser, frame, targetUrl, targetFrameName, targetDisposition, userGesture, popupFeatures, windowInfo, ref client, settings, ref extraInfo, ref noJavascriptAccess);
        }
    }
}
