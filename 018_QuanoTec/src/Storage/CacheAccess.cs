/*
 * Static facade over a BaseCache for string, int, ZmHash and ZmHashList values, with plain setters
 * and setters that take a lifetime in seconds. No cache instance is kept here: every call goes
 * through the Cache property, which calls ZmConfig.CreateDefaultCache again on each access.
 * SetValue and SetValueForSeconds pick the typed setter from the runtime type of the value.
 */
using com.jalvanix.ixritec.appcom.common.framework;

namespace Storage;

internal class CacheAccess
{
	public static BaseCache Cache
	{
		get
		{
			return ZmConfig.CreateDefaultCache();
		}
	}

	public static string GetString(string key)
	{
		return Cache.GetCacheString(key);
	}

	public static void SetString(string key, string value)
	{
		Cache.SetCacheString(key, value);
	}

	public static void SetStringForSeconds(string key, string value, int seconds)
	{
		Cache.SetCacheStringSeconds(key, value, seconds);
	}

	public static ZmHash GetHash(string key)
	{
		return Cache.GetCacheHash(key);
	}

	public static void SetHash(string key, ZmHash value)
	{
		Cache.SetCacheHash(key, value);
	}

	public static void SetHashForSeconds(string key, ZmHash value, int seconds)
	{
		Cache.SetCacheHashSeconds(key, value, seconds);
	}

	public static void Remove(string key)
	{
		Cache.RemoveCache(key);
	}

	public static int GetInt(string key)
	{
		return Cache.GetCacheInt(key);
	}

	public static void SetInt(string key, int value)
	{
		Cache.SetCacheInt(key, value);
	}

	public static void SetIntForSeconds(string key, int value, int seconds)
	{
		Cache.SetCacheIntSeconds(key, value, seconds);
	}

	public static ZmHashList GetHashList(string key)
	{
		return Cache.GetCacheHashList(key);
	}

	public static void SetHashList(string key, ZmHashList value)
	{
		Cache.SetCacheHashList(key, value);
	}

	public static void SetHashListForSeconds(string key, ZmHashList value, int seconds)
	{
		Cache.SetCacheHashListSeconds(key, value, seconds);
	}

	/// <summary>
	/// A null value is ignored, and the key keeps any old entry. A ZmHash, ZmHashList or boxed int
	/// goes to its typed setter; anything else is cast to string, so a boxed long, for example,
	/// throws InvalidCastException.
	/// </summary>
	internal static void SetValue(string key, object value)
	{
		if (value != null)
		{
			if (value is ZmHash)
			{
				SetHash(key, (ZmHash)value);
			}
			else if (value is ZmHashList)
			{
				SetHashList(key, (ZmHashList)value);
			}
			else if (value is int)
			{
				SetInt(key, (int)value);
			}
			else
			{
				SetString(key, (string)value);
			}
		}
	}

	/// <summary>
	/// Same type dispatch and null handling as SetValue, passing seconds on to each timed setter.
	/// </summary>
	public static void SetValueForSeconds(string key, object value, int seconds)
	{
		if (value != null)
		{
			if (value is ZmHash)
			{
				SetHashForSeconds(key, (ZmHash)value, seconds);
			}
			else if (value is ZmHashList)
			{
				SetHashListForSeconds(key, (ZmHashList)value, seconds);
			}
			else if (value is int)
			{
				SetIntForSeconds(key, (int)value, seconds);
			}
			else
			{
				SetStringForSeconds(key, (string)value, seconds);
			}
		}
	}

	/// <summary>
	/// Builds a new InMemoryCache on each call; the Cache property does not use it.
	/// </summary>
	public static BaseCache CreateInMemoryCache()
	{
		return new InMemoryCache();
	}
}
