/*
 * Typed list of ZmQueryTable objects; its internal constructor keeps creation inside this
 * assembly.
 */
using Newtonsoft.Json;
using com.jalvanix.ixritec.appcom.common.util;
using Storage;

namespace com.jalvanix.ixritec.appcom.common.framework
{
	/// <summary>
	/// 查询的表对象的容器
	/// </summary>
	public class ZmQueryTableList:ZmListBase<ZmQueryTable>
	{
		internal ZmQueryTableList()
		{
		}
	}
}
