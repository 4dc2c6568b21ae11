using CPF;
using CPF.Cef;
using CPF.Controls;
using System;
using System.Net.Http.Headers;
using System.Net.Http;
using System.Runtime.InteropServices;

namespace com.jalvanix.ixritec.appcom.winapp.resource
{
    /// <summary>
    /// This class provides resources from data stored in memory on DotNet side within the process and sends it to
    /// blink engine. Method <see cref="UseDataServiceResourceAndService(string, string)"/> can be used to register it. <br/>
    /// After a domain has been registered using this method it is possible to access resources via a simple web browser URL
    /// like this: http://myDomain/Android.png (in this case the scheme is http and the domain for the assigned data structure is myDomain).
    /// </summary>
    public class ZmSchemeConfiguration : CefSchemeHandlerFactory, IDisposable
    {
        private GCHandle _gcHandler;
        private ZmResourceHandler _resourceHandler;

        /// <summary>
        /// The scheme for the registered resources (normally http or https)
        /// </summary>
        public string Scheme { get; }

        /// <summary>
        /// The domain name for the registered resources.
        /// </summary>
        public string DomainName { get; }

        /// <summary>
        /// Creates a handler factory for the given scheme/domain combination. It is normally created with the static Method UseDataServiceResourceAndService.
        /// </summary>
        /// <param name="scheme"></param>
        /// <param name="domainName"></param>
        public ZmSchemeConfiguration(string scheme, string domainName)
        {
            // A normal GCHandle keeps this factory reachable until Dispose(true) frees it.
            // UseDataServiceResourceAndService keeps the new instance only in a local, so the
            // managed object stays alive past that call.
            _gcHandler = GCHandle.Alloc(this);
            Scheme = scheme;
            DomainName = domainName;
        }

        /// <summary>
        /// Registers this data structure for a scheme(normally http or https)/domain combination.The Resources can be accessed with the scheme/domain combination.
        /// Repeated calls with the same parameters will overwrite previous registrations.
        /// </summary>
        /// <param name="scheme"></param>
        /// <param name="domainName"></param>
        public static void UseDataServiceResourceAndService(string scheme, string domainName)
        {
            var scheme2 = new ZmSchemeConfiguration(scheme, domainName);
            CefRuntime.RegisterSchemeHandlerFactory(scheme, domainName, scheme2);
        }
        protected CefResourceHandler GetResourceHandler(CefBrowser browser, CefFrame frame, CefRequest request)
        {
            return new ZmResourceHandler(this);
        }
        protected override CefResourceHandler Create(CefBrowser browser, CefFrame frame, string schemeName, CefRequest request)
        {
            // This runs for each matching request and returns a fresh handler every time.
            // _resourceHandler keeps only the most recent one.
            _resourceHandler = (ZmResourceHandler)GetResourceHandler(browser, frame, request);
            return _resourceHandler;
        }
        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                // The finalizer can never run while this handle is held, so the handle is freed
                // only on the disposing path. Free must run once per Alloc, because a second Free
                // on the same handle throws InvalidOperationException.
                _gcHandler.Free();
            }
            base.Dispose(isDisposing);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
