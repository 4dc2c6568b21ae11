using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;

namespace com.jalvanix.ixritec.appcom.common.framework
{
    /// <summary>
    /// Per-request service access over the dependency injection container.
    /// </summary>
    public interface IContextServiceProvider
    {
        /// <summary>
        /// Gets the service object of the specified type.
        /// </summary>
        /// <param name="t">An object that specifies the type of service object to get.</param>
        /// <returns>Service object of type serviceType. -or- Returns null if there is no service object of type serviceType.</returns>
        object GetService(Type t);
        /// <summary>
        /// Returns every service registered for t, where GetService returns a single one.
        /// </summary>
        IEnumerable<object> GetServices(Type t);
        /// <summary>
        /// Create a new ServiceProvider mapped to a new range of the IOC container.
        /// After all business is processed, IServiceScope must be destroyed collaboratively.
        ///
        /// Generally speaking, every time a client requests it, the server maps a corresponding ServiceProvider for it.
        /// And at the end of the request execution, the corresponding ServiceProvider should be destroyed as well.
        /// </summary>
        IServiceScope CreateScope();
        /// <summary>
        /// Destroy the current ServiceProvider.
        /// </summary>
        /// <param name="scope">The Scope created.</param>
        void FinishScope(IServiceScope scope);

        /// <summary>
        /// Stores a value under a key in the current context.
        /// You can visit it later.
        /// </summary>
        void SetCurrentItem(string key,object val);
        /// <summary>
        /// Returns the value stored by SetCurrentItem under the same key in the current context.
        /// </summary>
        object GetCurrentItem(string key);
        /// <summary>
        /// Can be accessed during the current application life cycle.
        /// </summary>
        string ContentRootPath { get; }
        /// <summary>
        /// Can be accessed during the current application life cycle.
        /// </summary>
        string WebRootPath { get; }
    }
}
