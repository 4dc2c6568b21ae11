/*
 * Wraps a MathUtil in a script-engine object. The helper is created fresh when only a prototype is
 * given, or taken from the caller.
 */
namespace Bindings
{
	using com.jalvanix.ixritec.appcom.common.util;
	using System.Runtime.CompilerServices;
	using DallaRen.Native;
	
	internal class MathUtilObject : JsObject
	{
		private MathUtil math;
		
		internal MathUtilObject(JsObject prototype) : base(prototype)
		{
			this.SetMath(new MathUtil());
		}
		
		internal MathUtilObject(MathUtil mathUtil, JsObject prototype) : base(prototype)
		{
			this.SetMath(mathUtil);
		}
		
		[SpecialName]
		internal virtual MathUtil GetMath()
		{
			return this.math;
		}
		
		[SpecialName]
		internal virtual void SetMath(MathUtil value)
		{
			this.math = value;
		}
	}
}
