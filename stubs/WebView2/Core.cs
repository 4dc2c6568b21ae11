// Stand-in for Microsoft.Web.WebView2.Core (CoreWebView2Environment, CoreWebView2Controller, CoreWebView2,
// its web resource requests, cookies and event args). No Edge runtime is present: the environment reports
// the runtime missing (GetAvailableBrowserVersionString throws WebView2RuntimeNotFoundException), and a
// controller made anyway loads no page: Navigate raises NavigationStarting, hands the page request to
// the WebResourceRequested handlers whose filter matches (waiting for their deferral), then
// NavigationCompleted. Scripts give "null"; cookies are kept in memory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Microsoft.Web.WebView2.Core
{
    public class WebView2RuntimeNotFoundException : Exception
    {
        public WebView2RuntimeNotFoundException() : base("Couldn't find a compatible Webview2 Runtime installation to host WebViews.") { }
    }

    public enum CoreWebView2WebResourceContext
    {
        All, Document, Stylesheet, Image, Media, Font, Script, XmlHttpRequest, Fetch, TextTrack, EventSource, Websocket, Manifest, SignedExchange, Ping, CspViolationReport, Other
    }

    public class CoreWebView2Environment
    {
        /// <summary>The installed runtime's version; none is installed here.</summary>
        public static string GetAvailableBrowserVersionString(string browserExecutableFolder = null)
        {
            throw new WebView2RuntimeNotFoundException();
        }

        public static Task<CoreWebView2Environment> CreateAsync(string browserExecutableFolder = null, string userDataFolder = null, object options = null)
        {
            return Task.FromResult(new CoreWebView2Environment());
        }

        public Task<CoreWebView2Controller> CreateCoreWebView2ControllerAsync(IntPtr parentWindow)
        {
            return Task.FromResult(new CoreWebView2Controller(new CoreWebView2(this)));
        }

        public CoreWebView2WebResourceResponse CreateWebResourceResponse(Stream content, int statusCode, string reasonPhrase, string headers)
        {
            var r = new CoreWebView2WebResourceResponse { Content = content, StatusCode = statusCode, ReasonPhrase = reasonPhrase };
            if (!string.IsNullOrEmpty(headers))
            {
                foreach (var line in headers.Split('\n'))
                {
                    int pos = line.IndexOf(':');
                    if (pos > 0) r.Headers.AppendHeader(line.Substring(0, pos).Trim(), line.Substring(pos + 1).Trim());
                }
            }
            return r;
        }
    }

    public class CoreWebView2Controller
    {
        internal CoreWebView2Controller(CoreWebView2 core) { CoreWebView2 = core; }

        public CoreWebView2 CoreWebView2 { get; }
        public bool IsVisible { get; set; } = true;

        public void Close()
        {
        }
    }

    public class CoreWebView2Settings
    {
        public string UserAgent { get; set; }
    }

    public class CoreWebView2
    {
        readonly List<string> history = new List<string>();
        int position = -1;
        readonly List<(string filter, CoreWebView2WebResourceContext context)> filters = new();
        readonly Dictionary<string, object> hostObjects = new Dictionary<string, object>();
        ulong navigationId;

        internal CoreWebView2(CoreWebView2Environment environment)
        {
            Environment = environment;
        }

        public CoreWebView2Environment Environment { get; }
        public CoreWebView2Settings Settings { get; } = new CoreWebView2Settings();
        public CoreWebView2CookieManager CookieManager { get; } = new CoreWebView2CookieManager();
        public string Source => position >= 0 ? history[position] : "about:blank";
        public string DocumentTitle { get; private set; } = "";
        public bool CanGoBack => position > 0;
        public bool CanGoForward => position < history.Count - 1;

        public event EventHandler<CoreWebView2NavigationStartingEventArgs> NavigationStarting;
        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;
        public event EventHandler<CoreWebView2WebResourceRequestedEventArgs> WebResourceRequested;
        public event EventHandler<CoreWebView2WebMessageReceivedEventArgs> WebMessageReceived;
        public event EventHandler<CoreWebView2NewWindowRequestedEventArgs> NewWindowRequested;
        public event EventHandler<object> DocumentTitleChanged;

        public void AddWebResourceRequestedFilter(string uri, CoreWebView2WebResourceContext resourceContext)
        {
            filters.Add((uri, resourceContext));
        }

        public void AddHostObjectToScript(string name, object rawObject)
        {
            hostObjects[name] = rawObject;
        }

        public void Navigate(string uri)
        {
            if (position < history.Count - 1) history.RemoveRange(position + 1, history.Count - position - 1);
            history.Add(uri);
            position = history.Count - 1;
            Load(uri);
        }

        public void GoBack()
        {
            if (!CanGoBack) return;
            position--;
            Load(history[position]);
        }

        public void GoForward()
        {
            if (!CanGoForward) return;
            position++;
            Load(history[position]);
        }

        public void Reload()
        {
            if (position >= 0) Load(history[position]);
        }

        /// <summary>Developer tools need the engine; nothing opens here.</summary>
        public void OpenDevToolsWindow()
        {
        }

        /// <summary>No script engine: the result is the JSON "null".</summary>
        public Task<string> ExecuteScriptAsync(string javaScript)
        {
            return Task.FromResult("null");
        }

        /// <summary>Printing needs the engine: reports failure.</summary>
        public Task<bool> PrintToPdfAsync(string resultFilePath, object printSettings = null)
        {
            return Task.FromResult(false);
        }

        /// <summary>
        /// Raises NavigationStarting; when not cancelled, the page request goes to the
        /// WebResourceRequested handlers (where a filter matches) and, once their deferral ends,
        /// NavigationCompleted follows with the status of the response.
        /// </summary>
        void Load(string uri)
        {
            var id = ++navigationId;
            var starting = new CoreWebView2NavigationStartingEventArgs(uri, id);
            NavigationStarting?.Invoke(this, starting);
            if (starting.Cancel) return;
            int status = 0;
            bool ok = false;
            if (WebResourceRequested != null && filters.Any(f => Matches(f.filter, uri)))
            {
                var args = new CoreWebView2WebResourceRequestedEventArgs(new CoreWebView2WebResourceRequest { Uri = uri, Method = "GET" }, CoreWebView2WebResourceContext.Document);
                WebResourceRequested(this, args);
                args.Completion.Wait();
                if (args.Response != null)
                {
                    status = args.Response.StatusCode;
                    ok = status >= 200 && status < 400;
                    DocumentTitle = ReadTitle(args.Response);
                    DocumentTitleChanged?.Invoke(this, null);
                }
            }
            NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs(ok, status, id));
        }

        static string ReadTitle(CoreWebView2WebResourceResponse response)
        {
            if (response.Content == null || !response.Content.CanRead) return "";
            if (response.Content.CanSeek) response.Content.Position = 0;
            string html = new StreamReader(response.Content).ReadToEnd();
            int start = html.IndexOf("<title>", StringComparison.OrdinalIgnoreCase);
            int end = start < 0 ? -1 : html.IndexOf("</title>", start, StringComparison.OrdinalIgnoreCase);
            return end > start ? html.Substring(start + 7, end - start - 7).Trim() : "";
        }

        /// <summary>WebView2 filters are wildcard patterns: '*' matches any run of characters.</summary>
        static bool Matches(string filter, string uri)
        {
            var regex = "^" + System.Text.RegularExpressions.Regex.Escape(filter).Replace("\\*", ".*").Replace("\\?", ".") + "$";
            return System.Text.RegularExpressions.Regex.IsMatch(uri, regex, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }
    }

    public class CoreWebView2Deferral : IDisposable
    {
        readonly TaskCompletionSource<bool> done;
        internal CoreWebView2Deferral(TaskCompletionSource<bool> done) { this.done = done; }

        public void Complete() => done.TrySetResult(true);
        public void Dispose() => Complete();
    }

    public class CoreWebView2HttpRequestHeaders : IEnumerable<KeyValuePair<string, string>>
    {
        readonly List<KeyValuePair<string, string>> headers = new();

        public void SetHeader(string name, string value)
        {
            headers.RemoveAll(h => string.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase));
            headers.Add(new KeyValuePair<string, string>(name, value));
        }

        public string GetHeader(string name) => headers.FirstOrDefault(h => string.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase)).Value;
        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() => headers.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class CoreWebView2HttpResponseHeaders : IEnumerable<KeyValuePair<string, string>>
    {
        readonly List<KeyValuePair<string, string>> headers = new();

        public void AppendHeader(string name, string value) => headers.Add(new KeyValuePair<string, string>(name, value));
        public string GetHeader(string name) => headers.FirstOrDefault(h => string.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase)).Value;
        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() => headers.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class CoreWebView2WebResourceRequest
    {
        public string Uri { get; set; }
        public string Method { get; set; }
        public Stream Content { get; set; }
        public CoreWebView2HttpRequestHeaders Headers { get; } = new CoreWebView2HttpRequestHeaders();
    }

    public class CoreWebView2WebResourceResponse
    {
        public Stream Content { get; set; }
        public int StatusCode { get; set; }
        public string ReasonPhrase { get; set; }
        public CoreWebView2HttpResponseHeaders Headers { get; } = new CoreWebView2HttpResponseHeaders();
    }

    public class CoreWebView2WebResourceRequestedEventArgs : EventArgs
    {
        readonly TaskCompletionSource<bool> deferred = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        bool hasDeferral;

        public CoreWebView2WebResourceRequestedEventArgs(CoreWebView2WebResourceRequest request, CoreWebView2WebResourceContext resourceContext)
        {
            Request = request;
            ResourceContext = resourceContext;
        }

        public CoreWebView2WebResourceRequest Request { get; }
        public CoreWebView2WebResourceContext ResourceContext { get; }
        public CoreWebView2WebResourceResponse Response { get; set; }

        public CoreWebView2Deferral GetDeferral()
        {
            hasDeferral = true;
            return new CoreWebView2Deferral(deferred);
        }

        /// <summary>Ends when the handler's deferral completes, or at once when none was taken.</summary>
        internal Task Completion => hasDeferral ? deferred.Task : Task.CompletedTask;
    }

    public class CoreWebView2NavigationStartingEventArgs : EventArgs
    {
        public CoreWebView2NavigationStartingEventArgs(string uri, ulong navigationId) { Uri = uri; NavigationId = navigationId; }
        public string Uri { get; }
        public ulong NavigationId { get; }
        public bool Cancel { get; set; }
    }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
        public CoreWebView2NavigationCompletedEventArgs(bool isSuccess, int httpStatusCode, ulong navigationId)
        {
            IsSuccess = isSuccess; HttpStatusCode = httpStatusCode; NavigationId = navigationId;
        }
        public bool IsSuccess { get; }
        public int HttpStatusCode { get; }
        public ulong NavigationId { get; }
    }

    public class CoreWebView2WebMessageReceivedEventArgs : EventArgs
    {
        readonly string message;
        public CoreWebView2WebMessageReceivedEventArgs(string message) { this.message = message; }
        public string TryGetWebMessageAsString() => message;
    }

    public class CoreWebView2NewWindowRequestedEventArgs : EventArgs
    {
        public CoreWebView2NewWindowRequestedEventArgs(string uri) { Uri = uri; }
        public string Uri { get; }
        public bool Handled { get; set; }
    }

    public class CoreWebView2Cookie
    {
        internal CoreWebView2Cookie() { }
        public string Name { get; internal set; }
        public string Value { get; set; }
        public string Domain { get; internal set; }
        public string Path { get; internal set; }
        /// <summary>The Unix epoch (UTC) stands for a session cookie, as in WebView2.</summary>
        public DateTime Expires { get; set; } = DateTime.SpecifyKind(new DateTime(1970, 1, 1), DateTimeKind.Utc);
    }

    /// <summary>Cookies kept in memory for the run.</summary>
    public class CoreWebView2CookieManager
    {
        readonly List<CoreWebView2Cookie> cookies = new List<CoreWebView2Cookie>();

        public CoreWebView2Cookie CreateCookie(string name, string value, string domain, string path)
        {
            return new CoreWebView2Cookie { Name = name, Value = value, Domain = domain, Path = path };
        }

        public void AddOrUpdateCookie(CoreWebView2Cookie cookie)
        {
            lock (cookies)
            {
                cookies.RemoveAll(c => c.Name == cookie.Name && c.Domain == cookie.Domain && c.Path == cookie.Path);
                cookies.Add(cookie);
            }
        }

        /// <summary>Deletes the cookies of that name whose domain the uri's host ends with.</summary>
        public void DeleteCookies(string name, string uri)
        {
            string host = System.Uri.TryCreate(uri, UriKind.Absolute, out var u) ? u.Host : null;
            lock (cookies) cookies.RemoveAll(c => c.Name == name && (host == null || host.EndsWith(c.Domain.TrimStart('.'), StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>The cookies sent to uri: domain matching its host (all when uri is empty), not expired.</summary>
        public Task<List<CoreWebView2Cookie>> GetCookiesAsync(string uri)
        {
            string host = System.Uri.TryCreate(uri ?? "", UriKind.Absolute, out var u) ? u.Host : null;
            var epoch = DateTime.SpecifyKind(new DateTime(1970, 1, 1), DateTimeKind.Utc);
            lock (cookies)
            {
                return Task.FromResult(cookies.Where(c => (host == null || host.EndsWith((c.Domain ?? "").TrimStart('.'), StringComparison.OrdinalIgnoreCase))
                    && (c.Expires <= epoch || c.Expires > DateTime.Now)).ToList());
            }
        }
    }
}
