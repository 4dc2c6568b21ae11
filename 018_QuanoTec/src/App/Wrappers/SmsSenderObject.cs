/*
 * Script-side object that holds one SmsSenderHelper instance and is built on the JsObject
 * prototype it is given. The instance is either created new or passed in by the caller. Afterwards
 * it is read and replaced only through the virtual get/set pair.
 */
using DallaRen.Native;
using App.Wrappers;
using App.Caching;
namespace App.Wrappers
{
	/// <summary>
	///<see cref="SmsSenderHelper">SmsSenderHelper</see>实体(JS用)
	///</summary>
	internal class SmsSenderObject : DallaRen.Native.JsObject
	{
		private com.jalvanix.ixritec.appcom.common.util.SmsSenderHelper smsSender;

		internal SmsSenderObject(DallaRen.Native.JsObject prototype) : base(prototype)
		{
			// The value goes through the virtual setter, so a subclass that overrides SetSmsSender
			// also sees the initial value.
			SetSmsSender(new com.jalvanix.ixritec.appcom.common.util.SmsSenderHelper());
		}

		internal SmsSenderObject(com.jalvanix.ixritec.appcom.common.util.SmsSenderHelper zMSmsSenderHelper, DallaRen.Native.JsObject prototype) : base(prototype)
		{
			SetSmsSender(zMSmsSenderHelper);
		}

		#region 属性

		[System.Runtime.CompilerServices.SpecialName]
		internal virtual com.jalvanix.ixritec.appcom.common.util.SmsSenderHelper GetSmsSender()
		{
			return smsSender;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal virtual void SetSmsSender(com.jalvanix.ixritec.appcom.common.util.SmsSenderHelper c)
		{
			smsSender = c;
		}
		#endregion

	}
}
