/*
 * Exposes a ZmHash key-value store as a script object: each constructor stores a hash, and every
 * other member reaches it through GetHash rather than the field. The one-argument constructor gets
 * a new hash from InitializeHash, while the two-argument form stores the hash it is given. Reads,
 * writes, key checks and the typed getters all pass straight through to ZmHash, with SetValue as
 * the only member that adds its own logic.
 */
using System;
using System.Runtime.CompilerServices;
using com.jalvanix.ixritec.appcom.common.framework;
using DallaRen;
using DallaRen.Expressions;
using DallaRen.Native;

namespace Bindings
{
	internal class HashObject : JsObject
	{
		private ZmHash hash;
		internal HashObject(JsObject prototype)
			: base(prototype)
		{
			InitializeHash();
		}

		/// <summary>
		/// Virtual, so a subclass may supply a different starting hash; the base version stores a
		/// new ZmHash.
		/// </summary>
		internal virtual void InitializeHash()
		{
			SetHash(new ZmHash());
		}

		internal HashObject(ZmHash hash, JsObject prototype)
			: base(prototype)
		{
			SetHash(hash);
		}

		[SpecialName]
		internal virtual ZmHash GetHash()
		{
			return hash;
		}

		[SpecialName]
		internal virtual void SetHash(ZmHash value)
		{
			hash = value;
		}

		/// <summary>
		/// Calls ZmHash.Add without checking the key first, unlike SetValue.
		/// </summary>
		internal void AddValue(string key, object value)
		{
			GetHash().Add(key, value);
		}

		/// <summary>
		/// Upsert: an existing key has its value replaced through the indexer and a missing key is
		/// added, so callers need not test HasKey first.
		/// </summary>
		internal void SetValue(string key, object value)
		{
			if (GetHash().ContainsKey(key))
			{
				GetHash()[key] = value;
			}
			else
			{
				GetHash().Add(key, value);
			}
		}

		[SpecialName]
		internal int Count2()
		{
			return GetHash().Count;
		}

		internal object GetValue2(string key)
		{
			return GetHash().GetVal(key);
		}

		internal ZmHashList GetHashList(string key)
		{
			return GetHash().GetHashListValue(key);
		}

		internal ZmObjectList GetObjectList(string key)
		{
			return GetHash().GetObjectListValue(key);
		}

		internal int GetInt(string key)
		{
			return GetHash().GetIntValue(key);
		}

		internal ZmHash GetHashValue2(string key)
		{
			return GetHash().GetHashValue(key);
		}

		internal string GetString(string key)
		{
			return GetHash().GetStringValue(key);
		}

		internal bool GetBool(string key)
		{
			return GetHash().GetBoolValue(key);
		}

		/// <summary>
		/// Both null and a hash with zero entries count as empty.
		/// </summary>
		internal static bool IsEmpty(ZmHash value)
		{
			if (value == null)
			{
				return true;
			}
			return value.Count == 0;
		}

		internal bool HasKey(string key)
		{
			return GetHash().ContainsKey(key);
		}

		internal ZmStringList GetKeyList2()
		{
			return GetHash().GetKeyList();
		}

		/// <summary>
		/// The nullable getters hand the key to the matching ZmHash method and add no conversion of
		/// their own.
		/// </summary>
		public int? GetNullableInt(string key)
		{
			return GetHash().GetNullableIntValue(key);
		}

		public long? GetNullableLong(string key)
		{
			return GetHash().GetNullableLongValue(key);
		}

		public DateTime? GetNullableDateTime(string key)
		{
			return GetHash().GetNullableDateTimeValue(key);
		}

		public float? GetNullableFloat(string key)
		{
			return GetHash().GetNullableFloatValue(key);
		}

		public double? GetNullableDouble(string key)
		{
			return GetHash().GetNullableDoubleValue(key);
		}

		public decimal? GetNullableDecimal(string key)
		{
			return GetHash().GetNullableDecimalValue(key);
		}

		public bool? GetNullableBool(string key)
		{
			return GetHash().GetNullableBooleanValue(key);
		}
	}
}
