/*
 * Resolves a full type name to a Type by searching every assembly loaded in the current AppDomain,
 * and caches each result, misses included as null, so repeat lookups skip the search. GetInstance
 * hands out one shared instance, and a ReaderWriterLock guards the dictionary.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Collections.Generic;
using DallaRen;

namespace Binding{
	internal class CachedTypeResolver : ITypeResolver {
		private static CachedTypeResolver instance;
		internal static CachedTypeResolver GetInstance(){
			lock(typeof(CachedTypeResolver)){
				return instance ?? (instance = new CachedTypeResolver());
			}
		}
		public Type ResolveType(string fullname){
			cacheLock.AcquireReaderLock(-1);
			try{
				if(cache.ContainsKey(fullname))
					return cache[fullname];
				Type x = null;
				foreach(Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
					if((x = assembly.GetType(fullname)) != null)
						break;
				// Upgrading can briefly give up the reader lock, so another thread may store the
				// same key first; the indexer overwrites instead of throwing.
				cacheLock.UpgradeToWriterLock(-1);
				cache[fullname] = x;
				return x;
			}
			finally{
				// ReleaseLock frees whichever lock is held, reader or upgraded writer.
				cacheLock.ReleaseLock();
			}
		}
		private readonly Dictionary<string,Type> cache = new Dictionary<string,Type>();
		private readonly ReaderWriterLock cacheLock = new ReaderWriterLock();
	}
}
