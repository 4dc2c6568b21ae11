/*
 * Wraps an HtmlHelper in a script object on the given prototype, holding it in a field reached
 * through virtual accessors.
 */
using System.Runtime.CompilerServices;
using DallaRen.Native;

namespace Bindings
{
	internal class HtmlHelperObject : JsObject
	{
		private com.jalvanix.ixritec.appcom.common.util.HtmlHelper htmlHelper;
		/// <summary>
		/// The one-argument constructor builds its own HtmlHelper, while the other stores the
		/// instance it is passed.
		/// </summary>
		internal HtmlHelperObject(JsObject prototype)
			: base(prototype)
		{
			SetHtmlHelper(new com.jalvanix.ixritec.appcom.common.util.HtmlHelper());
		}

		internal HtmlHelperObject(com.jalvanix.ixritec.appcom.common.util.HtmlHelper helper, JsObject prototype)
			: base(prototype)
		{
			SetHtmlHelper(helper);
		}

		[SpecialName]
		internal virtual com.jalvanix.ixritec.appcom.common.util.HtmlHelper GetHtmlHelper()
		{
			return htmlHelper;
		}

		[SpecialName]
		internal virtual void SetHtmlHelper(com.jalvanix.ixritec.appcom.common.util.HtmlHelper value)
		{
			htmlHelper = value;
		}
	}
}
