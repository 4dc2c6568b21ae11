using com.jalvanix.ixritec.appcom.winapp.browser;
using com.jalvanix.ixritec.appcom.winapp.resource;
using System.Collections.Generic;


namespace com.jalvanix.ixritec.cpfcef
{
    /// <summary>
    /// Tab window for the CEF build; the views come from CreateWebView2 and the start and home
    /// addresses come from ZmCefApp. Without a ZmCefApp (the plain WebView app) the start page of
    /// WebViewRunTime is used for both and no extra tabs are offered.
    /// </summary>
    public class StartForm : StartFormBase
    {
        /// <summary>
        /// The extra tab buttons come straight from ZmCefApp's dictionary, so changes to it show up
        /// here too.
        /// </summary>
        public override Dictionary<string,string> GetAfterTabsBtnDictionary()
        {
            if (ZmCefApp.Instance == null)
            {
                return new Dictionary<string, string>();
            }
            return ZmCefApp.Instance.DefaultAddUrlList;
        }

        public StartFormModel GetStartFormModel()
        {
            return DataContext as StartFormModel;
        }

        /// <summary>
        /// Binds the view's Title to bindProp on bindObject, so the page title reaches whatever the
        /// caller bound it to.
        /// </summary>
        public override WebView2 CreateWebView2(string bindProp, object bindObject)
        {
            if (ZmCefApp.Instance == null)
            {
                return base.CreateWebView2(bindProp, bindObject);
            }
            LannoMexView2 lannoMexView2 = new LannoMexView2()
            {
                Name = "LannoMexView2",
                Width = "100%",
                Height = "100%",
                MarginTop = 0f,
                MarginLeft = 0f,
                MarginRight = 0f,
                MarginBottom = 0f
            };
            lannoMexView2.Bindings.Add("Title", bindProp, bindObject);
            return lannoMexView2;
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            webBrowser.Url = this.StartUrl;
        }


        public override void runHomePageClick(CPF.CpfObject obj, object eventArgs)
        {
            webBrowser.Url = ZmCefApp.Instance == null ? WebViewRunTime.Current.StartUrl : ZmCefApp.Instance.HomeRun;
        }

        /// <summary>
        /// Read from ZmCefApp on every access, never cached.
        /// </summary>
        public string StartUrl
        {
            get {
                if (ZmCefApp.Instance == null)
                {
                    return WebViewRunTime.Current.StartUrl;
                }
                return ZmCefApp.Instance.GetStartUrl();
            }
        }

    }
}
