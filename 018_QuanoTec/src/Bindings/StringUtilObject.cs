/*
 * Wraps a StringUtil in a script object on the given prototype, holding it in a field reached
 * through virtual accessors.
 */
using System.Runtime.CompilerServices;
using DallaRen.Native;

namespace Bindings
{
	internal class StringUtilObject : JsObject
	{
		private com.jalvanix.ixritec.appcom.common.util.StringUtil stringUtil;
		/// <summary>
		/// The one-argument constructor creates a fresh StringUtil; the other stores the given
		/// instance.
		/// </summary>
		internal StringUtilObject(JsObject prototype)
			: base(prototype)
		{
			SetStringUtil(new com.jalvanix.ixritec.appcom.common.util.StringUtil());
		}

		internal StringUtilObject(com.jalvanix.ixritec.appcom.common.util.StringUtil util, JsObject prototype)
			: base(prototype)
		{
			SetStringUtil(util);
		}

		[SpecialName]
		internal virtual com.jalvanix.ixritec.appcom.common.util.StringUtil GetStringUtil()
		{
			return stringUtil;
		}

		[SpecialName]
		internal virtual void SetStringUtil(com.jalvanix.ixritec.appcom.common.util.StringUtil value)
		{
			stringUtil = value;
		}

		/// <summary>
		/// Static pass-through to StringUtil.IsNullOrEmpty, so callers need no wrapped instance.
		/// </summary>
		internal static bool IsNullOrEmpty(string value)
		{
			return com.jalvanix.ixritec.appcom.common.util.StringUtil.IsNullOrEmpty(value);
		}
	}
}
