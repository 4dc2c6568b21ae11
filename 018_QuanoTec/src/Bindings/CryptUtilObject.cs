/*
 * Holds two script-engine wrappers, each owning one native helper. CryptUtilObject holds a
 * CryptUtil and SnapshotObject holds a RandomGenerator. Each one creates its helper when given
 * only a prototype, or takes one that is supplied.
 */
namespace Bindings
{
	using com.jalvanix.ixritec.appcom.common.util;
	using Storage;
	using System.Runtime.CompilerServices;
	using DallaRen.Native;
	
	internal class CryptUtilObject : JsObject
	{
		private CryptUtil crypto;
		
		internal CryptUtilObject(JsObject prototype) : base(prototype)
		{
			// The setter is virtual, so a subclass override runs here, before that subclass's own
			// constructor body.
			this.SetCrypto(new CryptUtil());
		}
		
		internal CryptUtilObject(CryptUtil cryptUtil, JsObject prototype) : base(prototype)
		{
			this.SetCrypto(cryptUtil);
		}
		
		[SpecialName]
		internal virtual CryptUtil GetCrypto()
		{
			return this.crypto;
		}
		
		[SpecialName]
		internal virtual void SetCrypto(CryptUtil value)
		{
			this.crypto = value;
		}
	}
	
	internal class SnapshotObject : JsObject
	{
		private RandomGenerator data;
		
		internal SnapshotObject(JsObject prototype) : base(prototype)
		{
			this.SetData(new RandomGenerator());
		}
		
		internal SnapshotObject(RandomGenerator generator, JsObject prototype) : base(prototype)
		{
			this.SetData(generator);
		}
		
		[SpecialName]
		internal virtual RandomGenerator GetData()
		{
			return this.data;
		}
		
		[SpecialName]
		internal virtual void SetData(RandomGenerator value)
		{
			this.data = value;
		}
	}
}
