/*
 * Wraps a RequestHandler in a script-engine object so script code can reach it. The handler is
 * either created fresh with the object or passed in at construction.
 */
namespace Bindings
{
	using com.jalvanix.ixritec.appcom.common.framework;
	using Storage;
	using System.Runtime.CompilerServices;
	using DallaRen.Native;
	
	internal class ActiveRequestObject : JsObject
	{
		private RequestHandler handler;
		
		internal ActiveRequestObject(JsObject prototype) : base(prototype)
		{
			this.SetRequest(new RequestHandler());
		}
		
		internal ActiveRequestObject(RequestHandler requestHandler, JsObject prototype) : base(prototype)
		{
			this.SetRequest(requestHandler);
		}
		
		[SpecialName]
		internal virtual RequestHandler GetRequest()
		{
			return this.handler;
		}
		
		[SpecialName]
		internal virtual void SetRequest(RequestHandler value)
		{
			this.handler = value;
		}
		
		/// <summary>
		/// This overload does not replace the handler. It passes the request to whichever handler
		/// GetRequest currently returns.
		/// </summary>
		internal void SetRequest(ZmActiveRequest request)
		{
			this.GetRequest().ProcessRequest(request);
		}
	}
}
