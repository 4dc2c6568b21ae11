/*
 * Holds the ZmQueryCondition behind one script query condition object. A new empty condition is
 * created when only a prototype is given; otherwise the caller's condition is kept and shared by
 * reference, and script methods read and change it through GetCondition.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using DallaRen;
using DallaRen.Native;
namespace App.Wrappers
{
	internal class QueryConditionObject:DallaRen.Native.JsObject
	{
		private com.jalvanix.ixritec.appcom.common.framework.ZmQueryCondition condition;
		internal QueryConditionObject(DallaRen.Native.JsObject c)
			: base(c)
		{
			this.SetCondition(new com.jalvanix.ixritec.appcom.common.framework.ZmQueryCondition());
		}
		internal QueryConditionObject(com.jalvanix.ixritec.appcom.common.framework.ZmQueryCondition c, DallaRen.Native.JsObject e)
			: base(e)
		{
			// Keeps the caller's condition, so script changes are seen by the native code that
			// passed it in.
			this.SetCondition(c);
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal virtual com.jalvanix.ixritec.appcom.common.framework.ZmQueryCondition GetCondition()
		{
			return this.condition;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal virtual void SetCondition(com.jalvanix.ixritec.appcom.common.framework.ZmQueryCondition c)
		{
			this.condition = c;
		}
	}
}
