/*
 * Keeps cached values in a string-keyed dictionary. Set adds or replaces an entry, and Get and
 * Remove return null for a missing key, so a stored null looks the same as an absent one. Dispose
 * only clears the entries, and the cache stays usable afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace QuanoTec.ZmTemplate.Caching;

public class MemoryCache : ICache, IEnumerable, IDisposable
{
    private Dictionary<string, object> storage;

    public MemoryCache() {
        storage = new Dictionary<string, object>();
    }

    public int Count => storage.Count;

    public void Set(string key, object value) {
        storage[key] = value;
    }

    public object Get(string key) {
        object value;
        if (storage.TryGetValue(key, out value)) {
            return value;
        } else {
            return null;
        }
    }

    public object Remove(string key) {
        var value = Get(key);
        storage.Remove(key);

        return value;
    }

    /// <summary>
    /// Enumerates the dictionary's KeyValuePair&lt;string, object&gt; entries.
    /// </summary>
    public IEnumerator GetEnumerator() {
        return storage.GetEnumerator();
    }

    public void Dispose() {
        storage.Clear();
    }
}
