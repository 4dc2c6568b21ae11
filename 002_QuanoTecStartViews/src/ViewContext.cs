/*
 * Carries the per-render data shared by a view, its partials and its layouts: an HTTP context, a
 * dynamic ViewBag and a ViewData dictionary. ViewContextViewData wraps a Dictionary and forwards
 * the IDictionary members to it, except that its indexer returns null for a missing key instead of
 * throwing.
 */
using System.Collections.Generic;
using System.Collections;

namespace QuanoTec.StartViews
{
    public class ViewContext
    {
        public ViewContext(HttpContext context)
        {
            HttpContext = context;
        }

        /// <summary>
        /// ExpandoObject lets views add members at run time.
        /// </summary>
        public object ViewBag { get; } = new System.Dynamic.ExpandoObject();

        /// <summary>
        /// Settable, so a caller can replace the whole dictionary at once.
        /// </summary>
        public ViewContextViewData ViewData { get; set; } = new ViewContextViewData();

        public HttpContext HttpContext { get; }

    }

    public class ViewContextViewData : IDictionary<string, object>
	{
		public Dictionary<string, object> ViewData { get; set; } = new Dictionary<string, object>();

		/// <summary>
		/// Setting adds or overwrites, so assigning a key twice keeps the last value.
		/// </summary>
		public object this[string key]
		{
			get
			{
				if (ViewData.ContainsKey(key))
				{
					return ViewData[key];
				}
				return null;
			}
			set
			{
				ViewData[key] = value;
			}
		}

		public ICollection<string> Keys => ViewData.Keys;

		public ICollection<object> Values => ViewData.Values;

		public int Count => ViewData.Count;

		public bool IsReadOnly => false;

		public void Add(string key, object value)
		{
			ViewData.Add(key, value);
		}

		public void Add(KeyValuePair<string, object> item)
		{
			ViewData.Add(item.Key, item.Value);
		}

		public void Clear()
		{
			ViewData.Clear();
		}

		/// <summary>
		/// Matches by key only; the value is ignored.
		/// </summary>
		public bool Contains(KeyValuePair<string, object> item)
		{
			return ViewData.ContainsKey(item.Key);
		}

		public bool ContainsKey(string key)
		{
			return ViewData.ContainsKey(key);
		}

		public void CopyTo(KeyValuePair<string, object>[] array, int arrayIndex)
		{
			((ICollection<KeyValuePair<string, object>>)ViewData).CopyTo(array, arrayIndex);
		}

		public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
		{
			return ViewData.GetEnumerator();
		}

		public bool Remove(string key)
		{
			return ViewData.Remove(key);
		}

		/// <summary>
		/// Removes by key alone, even when the stored value differs from item.Value.
		/// </summary>
		public bool Remove(KeyValuePair<string, object> item)
		{
			return ViewData.Remove(item.Key);
		}

		public bool TryGetValue(string key, out object value)
		{
			return ViewData.TryGetValue(key, out value);
		}

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ViewData.GetEnumerator();
        }
    }


}
