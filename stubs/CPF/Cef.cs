// Stand-in for the CPF UI framework's Chromium browser control and its CEF types (CPF.Cef: WebBrowser,
// CpfCefApp, CpfCefClient and handler bases, Cef* values, cookies, scheme factories, [JSFunction]).
// No browser is run: a page is not loaded, the load events the code waits for are raised, scripts
// return null and cookies are kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CPF.Controls;

namespace CPF.Cef
{
    /// <summary>Marks a model method that page scripts may call.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class JSFunctionAttribute : Attribute
    {
    }

    public static class CefRuntime
    {
        static readonly Dictionary<(string, string), CefSchemeHandlerFactory> factories = new();

        /// <summary>No Chromium is loaded here.</summary>
        public static string ChromeVersion => "0.0.0.0";

        public static bool RegisterSchemeHandlerFactory(string schemeName, string domainName, CefSchemeHandlerFactory factory)
        {
            lock (factories) factories[(schemeName, domainName)] = factory;
            return true;
        }
    }

    public class CpfCefApp
    {
        protected virtual void OnBeforeCommandLineProcessing(string processType, CefCommandLine commandLine)
        {
        }
    }

    public class CefCommandLine
    {
        readonly Dictionary<string, string> switches = new Dictionary<string, string>();

        public void AppendSwitch(string name) => switches[name] = null;
        public void AppendSwitch(string name, string value) => switches[name] = value;
    }

    public class CefBrowser
    {
        internal CefBrowserHost host = new CefBrowserHost();
    }

    public class CefFrame
    {
    }

    public class CefRequest
    {
    }

    /// <summary>Printing is not available: Print does nothing, PrintToPdf reports failure.</summary>
    public class CefBrowserHost
    {
        public void Print()
        {
        }

        public void PrintToPdf(string path, CefPdfPrintSettings settings, CefPdfPrintCallback callback)
        {
            callback?.Finished(path, false);
        }
    }

    public class CefBrowserSettings
    {
        public string DefaultEncoding { get; set; }
    }

    public enum CefWindowOpenDisposition
    {
        Unknown,
        CurrentTab,
        SingletonTab,
        NewForegroundTab,
        NewBackgroundTab,
        NewPopup,
        NewWindow,
    }

    public class CefPopupFeatures
    {
    }

    public class CefWindowInfo
    {
    }

    public class CefDictionaryValue
    {
    }

    public class CefClient
    {
    }

    public class CefPdfPrintSettings
    {
    }

    public abstract class CefPdfPrintCallback
    {
        protected internal abstract void OnPdfPrintFinished(string path, bool ok);
        internal void Finished(string path, bool ok) => OnPdfPrintFinished(path, ok);
    }

    public abstract class CefResourceHandler
    {
    }

    public abstract class CefSchemeHandlerFactory
    {
        protected internal abstract CefResourceHandler Create(CefBrowser browser, CefFrame frame, string schemeName, CefRequest request);

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    public class CefCookie
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string Domain { get; set; }
        public string Path { get; set; }
        public DateTime? Expires { get; set; }
    }

    public abstract class CefCookieVisitor
    {
        protected internal abstract bool Visit(CefCookie cookie, int count, int total, out bool delete);
    }

    /// <summary>Cookies kept in memory for the run.</summary>
    public class CefCookieManager
    {
        readonly List<(string url, CefCookie cookie)> cookies = new();

        public bool SetCookie(string url, CefCookie cookie, object callback)
        {
            lock (cookies)
            {
                cookies.RemoveAll(c => c.cookie.Name == cookie.Name && c.cookie.Domain == cookie.Domain);
                cookies.Add((url, cookie));
            }
            return true;
        }

        public bool DeleteCookies(string url, string cookieName, object callback)
        {
            lock (cookies)
                cookies.RemoveAll(c => (url == null || c.url == url) && (cookieName == null || c.cookie.Name == cookieName));
            return true;
        }

        public bool VisitAllCookies(CefCookieVisitor visitor)
        {
            List<CefCookie> list;
            lock (cookies) list = cookies.Select(c => c.cookie).Where(c => c.Expires == null || c.Expires > DateTime.Now).ToList();
            for (int i = 0; i < list.Count; i++)
            {
                if (!visitor.Visit(list[i], i, list.Count, out var delete)) break;
                if (delete) DeleteCookies(null, list[i].Name, null);
            }
            return true;
        }
    }

    public class CefRequestContext
    {
        static readonly CefRequestContext global = new CefRequestContext();
        readonly CefCookieManager cookieManager = new CefCookieManager();

        public static CefRequestContext GetGlobalContext() => global;

        public CefCookieManager GetCookieManager(object callback) => cookieManager;
    }

    public class LoadEndEventArgs : EventArgs
    {
    }

    /// <summary>Never raised here: nothing is fetched, so nothing fails.</summary>
    public class LoadErrorEventArgs : EventArgs
    {
    }

    /// <summary>The handlers a browser client is built from; each knows its browser control.</summary>
    public class CpfCefHandler
    {
        public WebBrowser WebBrowser { get; internal set; }
    }

    public class CpfCefRenderHandler : CpfCefHandler { }
    public class CpfCefDisplayHandler : CpfCefHandler { }
    public class CpfCefJSDialogHandler : CpfCefHandler { }
    public class CpfCefContextMenuHandler : CpfCefHandler { }
    public class CpfCefLoadHandler : CpfCefHandler { }

    public class CpfCefLifeSpanHandler : CpfCefHandler
    {
        /// <summary>Return true to cancel the popup; by default popups are allowed.</summary>
        protected virtual bool OnBeforePopup(CefBrowser browser, CefFrame frame, string targetUrl, string targetFrameName, CefWindowOpenDisposition targetDisposition, bool userGesture, CefPopupFeatures popupFeatures, CefWindowInfo windowInfo, ref CefClient client, CefBrowserSettings settings, ref CefDictionaryValue extraInfo, ref bool noJavascriptAccess)
        {
            return false;
        }
    }

    public class CpfCefClient : CefClient
    {
        public CpfCefClient(WebBrowser webBrowser) { WebBrowser = webBrowser; }

        public WebBrowser WebBrowser { get; }
        public CpfCefRenderHandler RenderHandler { get; set; }
        public CpfCefDisplayHandler DisplayHandler { get; set; }
        public CpfCefJSDialogHandler JSDialogHandler { get; set; }
        public CpfCefLifeSpanHandler LifeSpanHandler { get; set; }
        public CpfCefContextMenuHandler ContextMenuHandler { get; set; }
        public CpfCefLoadHandler LoadHandler { get; set; }

        internal IEnumerable<CpfCefHandler> Handlers => new CpfCefHandler[] { RenderHandler, DisplayHandler, JSDialogHandler, LifeSpanHandler, ContextMenuHandler, LoadHandler }.Where(h => h != null);
    }

    /// <summary>
    /// The browser control. Setting Url records it in the history and raises LoadEnd (the page is
    /// not fetched); scripts are not run and give null.
    /// </summary>
    public class WebBrowser : Control
    {
        readonly List<string> history = new List<string>();
        int position = -1;
        CpfCefClient client;
        readonly CefBrowser browser = new CefBrowser();

        public string Url
        {
            get => GetValue<string>();
            set
            {
                if (value == Url) return;
                SetValue(value);
                if (position < history.Count - 1) history.RemoveRange(position + 1, history.Count - position - 1);
                history.Add(value);
                position = history.Count - 1;
                Load();
            }
        }

        public string Title { get => GetValue<string>(); set => SetValue(value); }

        public CefBrowserHost BrowserHost => browser.host;

        public event EventHandler<LoadEndEventArgs> LoadEnd { add => AddHandler(value, nameof(LoadEnd)); remove => RemoveHandler(value, nameof(LoadEnd)); }
        public event EventHandler<LoadErrorEventArgs> LoadError { add => AddHandler(value, nameof(LoadError)); remove => RemoveHandler(value, nameof(LoadError)); }

        protected virtual CpfCefClient OnCreateWebBrowser(CefBrowserSettings settings)
        {
            return new CpfCefClient(this);
        }

        void EnsureClient()
        {
            if (client != null) return;
            client = OnCreateWebBrowser(new CefBrowserSettings());
            foreach (var h in client.Handlers) h.WebBrowser = this;
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            EnsureClient();
            if (!string.IsNullOrEmpty(Url)) Load();
        }

        void Load()
        {
            if (!IsInitialized) return;
            EnsureClient();
            var e = new LoadEndEventArgs();
            RaiseEvent(ref e, nameof(LoadEnd));
        }

        public Task<object> ExecuteJavaScript(string script)
        {
            return Task.FromResult<object>(null);
        }

        public bool CanGoBack() => position > 0;
        public bool CanGoForward() => position < history.Count - 1;

        public void GoBack()
        {
            if (!CanGoBack()) return;
            position--;
            SetValue(history[position], nameof(Url));
            Load();
        }

        public void GoForward()
        {
            if (!CanGoForward()) return;
            position++;
            SetValue(history[position], nameof(Url));
            Load();
        }

        public void Refresh() => Load();

        /// <summary>Developer tools are not available here.</summary>
        public void ShowDev()
        {
        }
    }
}
