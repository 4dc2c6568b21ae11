/*
 * Supplies services, scopes, per-thread items and root paths to HttpContextStatic without a web
 * host. Lookups go to a thread-local scoped provider set by CreateScope and otherwise fall back to
 * the root provider. FinishScope clears that override, so calls made between the two on one thread
 * resolve from the scope. Per-thread items live in a ThreadLocal dictionary created on first
 * write.
 */
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
namespace com.jalvanix.ixritec.appcom.common.framework
{
    public class LocalContextServiceProvider : IContextServiceProvider
    {

        private string webRootPath;
        private string contentRootPath;

        /// <summary>
        /// Webルートのディレクトリ
        /// 既定は実行ディレクトリ配下の wwwroot
        /// </summary>
		public string WebRootPath
        {
            get { return webRootPath; }
            set { webRootPath = value; }
        }

        /// <summary>
        /// コンテンツルートのディレクトリ
        /// 既定は実行ディレクトリ
        /// </summary>
        public string ContentRootPath
        {
            get { return contentRootPath; }
            set { contentRootPath = value; }
        }


        public IServiceProvider ServiceProvider;

        /// <summary>
        /// Each thread gets its own dictionary, so items set on one thread are not visible on
        /// another.
        /// </summary>
        private ThreadLocal<Dictionary<string, Object>> currentItems = new ThreadLocal<Dictionary<string, Object>>();

        public LocalContextServiceProvider(IServiceProvider serviceProvider)
        {

            // The default content root is the application's base directory, and the web root is
            // its wwwroot subfolder.
            string contentRoot = System.AppDomain.CurrentDomain.BaseDirectory;

            string webRoot = System.IO.Path.Combine(contentRoot, "wwwroot");

            ServiceProvider = serviceProvider;
            ContentRootPath = contentRoot;
            WebRootPath = webRoot;
        }

        public LocalContextServiceProvider(IServiceProvider serviceProvider, String ContentRoot, String WebRoot)
        {
            ServiceProvider = serviceProvider;
            ContentRootPath = ContentRoot;
            WebRootPath = WebRoot;
        }

        public IEnumerable<Object> GetServices(Type t)
        {
            return getservicePrivider().GetServices(t);
        }

        /// <summary>
        /// Created lazily on the first CreateScope; while a thread has a value here, that thread's
        /// lookups go to the scoped provider.
        /// </summary>
        ThreadLocal<IServiceProvider> overrider;
        IServiceProvider getservicePrivider()
        {
            if (overrider != null && overrider.Value != null)
            {
                return overrider.Value;
            }
            return getservice();
        }

        IServiceProvider getservice()
        {
            return ServiceProvider;
        }
        public Object GetService(Type t)
        {
            return getservicePrivider().GetService(t);
        }

        /// <summary>
        /// The scope always comes from the root provider, even inside another scope, and it
        /// replaces any override this thread already had, so scopes do not nest.
        /// </summary>
        public IServiceScope CreateScope()
        {
            var st = getservice();
            var scope = st.CreateScope();
            return overrideScope(scope);
        }

        IServiceScope overrideScope(IServiceScope obj)
        {
            LazyInitializer.EnsureInitialized(ref overrider);
            overrider.Value = obj.ServiceProvider;
            return obj;
        }

        /// <summary>
        /// Only clears the calling thread's override so lookups return to the root provider; the
        /// scope object is left to the caller.
        /// </summary>
        public void FinishScope(IServiceScope scope)
        {
            if (overrider != null && overrider.Value != null)
            {
                overrider.Value = null;
            }
        }

        public void SetCurrentItem(string key, Object val)
        {
            if (currentItems.Value == null)
            {
                currentItems.Value = new Dictionary<string, object>();
            }
            currentItems.Value[key] = val;
        }

        public Object GetCurrentItem(string key)
        {
            // A thread that never set an item, or a missing key, yields null rather than an
            // exception.
            if (currentItems.Value == null || !currentItems.Value.ContainsKey(key))
            {
                return null;
            }
            return currentItems.Value[key];
        }
    }
}
