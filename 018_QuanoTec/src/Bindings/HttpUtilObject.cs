/*
 * Wraps an HttpUtil in a script object on the given prototype, either creating a new one or
 * storing the one passed in.
 */
using System.Runtime.CompilerServices;
using com.jalvanix.ixritec.appcom.common.framework;
using DallaRen.Native;

namespace Bindings
{
	internal class HttpUtilObject : JsObject
	{
		private HttpUtil httpUtil;

		internal HttpUtilObject(JsObject prototype)
			: base(prototype)
		{
			SetHttpUtil(new HttpUtil());
		}

		internal HttpUtilObject(HttpUtil util, JsObject prototype)
			: base(prototype)
		{
			SetHttpUtil(util);
		}

		[SpecialName]
		internal virtual HttpUtil GetHttpUtil()
		{
			return httpUtil;
		}

		[SpecialName]
		internal virtual void SetHttpUtil(HttpUtil value)
		{
			httpUtil = value;
		}
	}
}
