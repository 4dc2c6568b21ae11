/*
 * Registers a CEF scheme handler factory for one scheme and domain pair. The factory builds a
 * ZmResourceHandler for each request. Each factory holds a GCHandle on itself, so the managed
 * object stays alive while CEF may still call it.
 */
using System;
using CPF;
using CPF.Cef;
using CPF.Mac;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using CPF.Linux;

namespace com.jalvanix.ixritec.appcom.winapp.resource
{
    public class ZmSchemeConfiguration : CefSchemeHandlerFactory, IDisposable
    {
        /// <summary>
        /// Normal handle from GCHandle.Alloc that keeps this instance from being collected; it is
        /// released only by Dispose(true).
        /// </summary>
        private GCHandle _gchandler;
        private ZmResourceHandler _resourceHandler;
        public string Scheme { get; }
        public string DomainName { get; }
        public ZmSchemeConfiguration(string scheme, string domainName)
        {
            _gchandler = GCHandle.Alloc(this);
            this.Scheme = scheme;
            this.DomainName = domainName;
        }

        public static void UseDataServiceResourceAndService(string scheme, string domainName)
        {
            var zmschemeConfig = new ZmSchemeConfiguration(scheme, domainName);
            // The factory instance is handed to CEF and not kept here; its handle stays allocated
            // until something disposes it.
            CefRuntime.RegisterSchemeHandlerFactory(scheme, domainName, zmschemeConfig);
        }

        protected CefResourceHandler GetResourceHandler(CefBrowser browser, CefFrame frame, CefRequest request)
        {
            return new ZmResourceHandler(this);
        }
        protected override CefResourceHandler Create(CefBrowser browser, CefFrame frame, string schemeName, CefRequest request)
        {
            // Each request overwrites this field, so it only ever points at the most recently
            // created handler.
            this._resourceHandler = (ZmResourceHandler)this.GetResourceHandler(browser, frame, request);
            return this._resourceHandler;
        }


        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                // The handle is freed only on explicit disposal; Free on an already freed handle
                // throws, so Dispose(true) must run once.
                _gchandler.Free();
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
