/*
 * Thin static wrappers that store and read string values on a ZmActiveSession by key, passing
 * straight through to its SetStringValue and GetStringValue.
 */
using com.jalvanix.ixritec.appcom.common.framework;

namespace Storage;
#pragma warning disable
    
internal class SessionHelper
{
	/// <summary>
	/// 存储数据
	/// </summary>
	internal static void SetSessionValue(ZmActiveSession activeSession,string key, string v) {
		activeSession.SetStringValue(key, v);
	}

	/// <summary>
	/// 读取数据
	/// </summary>
	/// <returns></returns>
	internal static string GetSessionValue(ZmActiveSession activeSession,string key) {
		return activeSession.GetStringValue(key);
	}
} 
