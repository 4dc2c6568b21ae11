/*
 * Wraps a JsonHelper in a script object on the given prototype, holding it in a field reached
 * through virtual accessors.
 */
using System.Runtime.CompilerServices;
using DallaRen.Native;

namespace Bindings
{
	internal class JsonHelperObject : JsObject
	{
		private com.jalvanix.ixritec.appcom.common.util.JsonHelper jsonHelper;
		/// <summary>
		/// Creates its own JsonHelper; the two-argument constructor stores the helper it is passed.
		/// </summary>
		internal JsonHelperObject(JsObject prototype)
			: base(prototype)
		{
			SetJsonHelper(new com.jalvanix.ixritec.appcom.common.util.JsonHelper());
		}

		internal JsonHelperObject(com.jalvanix.ixritec.appcom.common.util.JsonHelper helper, JsObject prototype)
			: base(prototype)
		{
			SetJsonHelper(helper);
		}

		[SpecialName]
		internal virtual com.jalvanix.ixritec.appcom.common.util.JsonHelper GetJsonHelper()
		{
			return jsonHelper;
		}

		[SpecialName]
		internal virtual void SetJsonHelper(com.jalvanix.ixritec.appcom.common.util.JsonHelper value)
		{
			jsonHelper = value;
		}
	}
}
