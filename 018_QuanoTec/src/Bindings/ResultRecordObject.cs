/*
 * Wraps a ThumbnailHelper in a script-engine object. The helper is created fresh when only a
 * prototype is given, or taken from the caller.
 */
namespace Bindings
{
	using Storage;
	using System.Runtime.CompilerServices;
	using DallaRen.Native;
	
	internal class ResultRecordObject : JsObject
	{
		private ThumbnailHelper record;
		
		internal ResultRecordObject(JsObject prototype) : base(prototype)
		{
			this.SetRecord(new ThumbnailHelper());
		}
		
		internal ResultRecordObject(ThumbnailHelper helper, JsObject prototype) : base(prototype)
		{
			this.SetRecord(helper);
		}
		
		[SpecialName]
		internal virtual ThumbnailHelper GetRecord()
		{
			return this.record;
		}
		
		[SpecialName]
		internal virtual void SetRecord(ThumbnailHelper value)
		{
			this.record = value;
		}
	}
}
