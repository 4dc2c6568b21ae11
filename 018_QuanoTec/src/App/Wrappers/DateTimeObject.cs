/*
 * Script-side object that holds one DateTimeUtil instance and is built on the JsObject prototype
 * it is given. The instance is either created new or passed in by the caller. Afterwards it is
 * read and replaced only through the virtual get/set pair.
 */
using DallaRen.Native;
using App.Wrappers;
using App.Caching;
namespace App.Wrappers
{
	/// <summary>
	///<see cref="DateTimeUtil">DateTimeUtil</see>实体(JS用)
	///</summary>
	internal class DateTimeObject : DallaRen.Native.JsObject
	{
		private com.jalvanix.ixritec.appcom.common.framework.DateTimeUtil dateTimeUtil;

		internal DateTimeObject(DallaRen.Native.JsObject prototype) : base(prototype)
		{
			// The value goes through the virtual setter, so a subclass that overrides
			// SetDateTimeUtil also sees the initial value.
			SetDateTimeUtil(new com.jalvanix.ixritec.appcom.common.framework.DateTimeUtil());
		}

		internal DateTimeObject(com.jalvanix.ixritec.appcom.common.framework.DateTimeUtil zMDateTimeUtil, DallaRen.Native.JsObject prototype) : base(prototype)
		{
			SetDateTimeUtil(zMDateTimeUtil);
		}

		#region 属性

		[System.Runtime.CompilerServices.SpecialName]
		internal virtual com.jalvanix.ixritec.appcom.common.framework.DateTimeUtil GetDateTimeUtil()
		{
			return dateTimeUtil;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal virtual void SetDateTimeUtil(com.jalvanix.ixritec.appcom.common.framework.DateTimeUtil c)
		{
			dateTimeUtil = c;
		}
		#endregion

	}
}
