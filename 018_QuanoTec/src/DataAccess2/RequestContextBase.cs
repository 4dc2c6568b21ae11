/*
 * A generic list that also reaches per-request data: the current business database from
 * AppEnvironment, and a SystemDataCache from the current HTTP context items, which the session,
 * primary and secondary data getters chain through.
 */
using System.Collections.Generic;
using com.jalvanix.ixritec.appcom.common.db;
using com.jalvanix.ixritec.appcom.common.framework;
using Core2;
using QuanoTec.Sys.Global;
namespace DataAccess2;

internal class RequestContextBase<T0>
	: List<T0>
{
	private SystemDataCache cache;

	internal BaseProvider GetDbProvider()
	{
		return FindBusinessDb();
	}

	internal BaseProvider FindBusinessDb()
	{
		return AppEnvironment.GetCurBusinessDb();
	}

	internal SystemDataCache GetContextItem()
	{
		// Cached per instance after the first non-null lookup; a null result is looked up again on
		// the next call.
		if (cache == null)
		{
			cache = HttpContextStatic.GetCurrentItem(ResourceKeys.akjo()) as SystemDataCache;
		}
		return cache;
	}

	internal Core.PickListCache GetRequestSession()
	{
		return GetContextItem().GetContextInfo();
	}

	internal Storage.EntityResolver GetPrimaryData()
	{
		return GetRequestSession().Definition;
	}

	internal Storage.CodeTableLookup GetSecondaryData()
	{
		return GetRequestSession().Settings;
	}
}
