/*
 * Declares RequestToken, a type with no members, and RequestTokenObject, the script-engine wrapper
 * that holds one. The token is either created fresh or supplied, and is reached through virtual
 * get and set methods.
 */
namespace Storage
{
	internal class RequestToken
	{
	}
}

namespace Bindings
{
	using com.jalvanix.ixritec.appcom.common.framework;
	using Storage;
	using System.Runtime.CompilerServices;
	using DallaRen.Native;
	
	internal class RequestTokenObject : JsObject
	{
		private RequestToken token;
		
		internal RequestTokenObject(JsObject prototype) : base(prototype)
		{
			this.SetToken(new RequestToken());
		}
		
		internal RequestTokenObject(RequestToken requestToken, JsObject prototype) : base(prototype)
		{
			this.SetToken(requestToken);
		}
		
		[SpecialName]
		internal virtual RequestToken GetToken()
		{
			return this.token;
		}
		
		[SpecialName]
		internal virtual void SetToken(RequestToken value)
		{
			this.token = value;
		}
		
		internal void SetRequest(ZmActiveRequest request)
		{
		}
	}
}
