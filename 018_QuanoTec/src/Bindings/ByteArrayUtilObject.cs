/*
 * Wraps a ByteArrayUtil in a script object built on the given prototype, holding the instance in a
 * field reached through virtual get and set accessors.
 */
using System.Runtime.CompilerServices;
using TalreLio.Core;
using DallaRen.Native;

namespace Bindings
{
	internal class ByteArrayUtilObject : JsObject
	{
		private ByteArrayUtil util;
		/// <summary>
		/// Without an instance argument, the object creates and stores a fresh ByteArrayUtil.
		/// </summary>
		internal ByteArrayUtilObject(JsObject prototype)
			: base(prototype)
		{
			SetUtil(new ByteArrayUtil());
		}

		internal ByteArrayUtilObject(ByteArrayUtil util, JsObject prototype)
			: base(prototype)
		{
			SetUtil(util);
		}

		[SpecialName]
		internal virtual ByteArrayUtil GetUtil()
		{
			return util;
		}

		[SpecialName]
		internal virtual void SetUtil(ByteArrayUtil value)
		{
			util = value;
		}

		/// <summary>
		/// Static pass-through, so callers need no wrapped instance to run the check.
		/// </summary>
		internal static bool IsNullOrEmpty(byte[] byteArray)
		{
			return ByteArrayUtil.IsNullOrEmpty(byteArray);
		}
	}
}
