/*
 * Wraps a ZmFile, either created fresh or supplied, in a script-engine object, and also holds an
 * IGlobal reference. Neither constructor sets the global, so it stays null until SetGlobal is
 * called.
 */
namespace Bindings
{
	using com.jalvanix.ixritec.appcom.common.framework;
	using System.Runtime.CompilerServices;
	using DallaRen.Native;
	
	internal class FileObject : JsObject
	{
		private ZmFile file;
		
		private IGlobal global;
		
		internal FileObject(JsObject prototype) : base(prototype)
		{
			this.SetFile(new ZmFile());
		}
		
		internal FileObject(ZmFile zmFile, JsObject prototype) : base(prototype)
		{
			this.SetFile(zmFile);
		}
		
		[SpecialName]
		internal virtual ZmFile GetFile()
		{
			return this.file;
		}
		
		[SpecialName]
		internal virtual void SetFile(ZmFile value)
		{
			this.file = value;
		}
		
		[SpecialName]
		internal IGlobal GetGlobal()
		{
			return this.global;
		}
		
		[SpecialName]
		internal void SetGlobal(IGlobal value)
		{
			this.global = value;
		}
	}
}
