/*
 * Script-side wrapper that holds a Storage.CacheAccess behind a JS prototype. The prototype-only
 * constructor creates a fresh CacheAccess, the two-argument one stores the given instance, and
 * both go through the virtual setter so subclasses can intercept it.
 */
using DallaRen.Native;

namespace Bindings
{
    internal class CacheHashObject : JsObject
    {
        internal CacheHashObject(JsObject prototype)
            : base(prototype)
        {
            this.SetCacheHash(new Storage.CacheAccess());
        }

        internal CacheHashObject(Storage.CacheAccess val, JsObject prototype)
            : base(prototype)
        {
            this.SetCacheHash(val);
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal virtual Storage.CacheAccess GetCacheHash()
        {
            return this.cacheAccess;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal virtual void SetCacheHash(Storage.CacheAccess val)
        {
            this.cacheAccess = val;
        }

        private Storage.CacheAccess cacheAccess;
    }
}
