/*
 * Wraps the root IServiceProvider along with the content and web root paths and resolves services
 * for the current request. Lookups prefer the scope provider stored in a per-thread slot, then the
 * request's RequestServices, then the root provider. CreateScope fills that slot and FinishScope
 * empties it, so both must be called on the same thread.
 */
using System;
using System.Collections.Generic;

using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;

namespace com.jalvanix.ixritec.appcom.common.framework
{
    public class ContextServiceProvider : IContextServiceProvider
    {

		public IServiceProvider ServiceProvider;

		public string WebRootPath { get; set; }
		public string ContentRootPath { get; set; }
		public ContextServiceProvider(IServiceProvider serviceProvider, string ContentRoot, string WebRoot)
		{
			this.ServiceProvider = serviceProvider;
			this.ContentRootPath = ContentRoot;
			this.WebRootPath = WebRoot;
		}
		public HttpContext Current
		{
			get
			{
				if (ServiceProvider == null)
					return null;
				// The cast needs the registered accessor to be HttpContextAccessor itself; another
				// implementation throws InvalidCastException, and none registered returns null.
				IHttpContextAccessor accessor = (HttpContextAccessor)ServiceProvider.GetService(typeof(IHttpContextAccessor));
				if (accessor == null)
				{
					return null;
				}
				return accessor?.HttpContext;
			}
		}

		public void SetCurrentItem(string key, object val)
		{
			// Needs a live request: outside one Current is null and this throws
			// NullReferenceException.
			Current.Items[key] = val;
		}

		public object GetCurrentItem(string key)
		{
			return Current.Items[key];
		}

		public IEnumerable<object> GetServices(Type t)
		{
			return GetServiceProvider().GetServices(t);
		}
		System.Threading.ThreadLocal<IServiceProvider> threadLocalServiceProvider = new System.Threading.ThreadLocal<IServiceProvider>();

		private IServiceProvider GetServiceProvider()
		{
			if (threadLocalServiceProvider != null && threadLocalServiceProvider.Value != null)
			{
				return threadLocalServiceProvider.Value;
			}
			return GetInitServiceProvider();
		}
		private IServiceProvider GetInitServiceProvider()
		{
			if (this.Current == null)
				return ServiceProvider;
			return this.Current.RequestServices;
		}
		public object GetService(Type t)
		{
			IServiceProvider sp = GetServiceProvider();
			return sp.GetService(t);
		}

		public IServiceScope CreateScope()
		{
			// The new scope is made from the request or root provider, not from a scope already in
			// the slot, so a nested call replaces the outer scope's provider in the slot.
			IServiceProvider sp = GetInitServiceProvider();
			var ss = sp.CreateScope();
			return ProcessServiceScope(ss);
		}

		private IServiceScope ProcessServiceScope(IServiceScope serviceScope)
		{
			// The scope's provider is stored in the shared ThreadLocal, so it is seen only on
			// the thread that called CreateScope.
			threadLocalServiceProvider.Value = serviceScope.ServiceProvider;
			return serviceScope;
		}

		public void FinishScope(IServiceScope scope)
		{
			// Clears the slot whatever scope is passed and does not dispose it; the caller's using
			// block does that.
			if (threadLocalServiceProvider != null && threadLocalServiceProvider.Value != null)
			{
				threadLocalServiceProvider.Value = null;
			}
		}
	}
}
