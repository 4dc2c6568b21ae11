/*
 * Exposes a native byte buffer to scripts as an indexable object. Reads with a non-negative
 * integer key, given as a numeric string or a number value, go to the buffer. Other keys go to
 * ordinary object properties. Each byte is boxed through the global's ObjectClass.Wrap, so
 * SetGlobal has to run before elements are read or enumerated.
 */
namespace Bindings
{
	using System.Collections.Generic;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using DallaRen.Native;
	
	[DefaultMember("Item")]
	internal class ByteArrayObject : JsObject
	{
		/// <summary>
		/// Neither constructor here sets this field, so it stays null until SetGlobal is called.
		/// </summary>
		private IGlobal global;
		
		internal ByteArrayObject(JsObject prototype) : base(prototype)
		{
			base.value = null;
		}
		
		internal ByteArrayObject(byte[] value, JsObject prototype) : base(prototype)
		{
			base.value = value;
		}
		
		[SpecialName]
		internal virtual byte[] GetBytes()
		{
			// Gives null when the object was built without bytes. GetLength, both enumerators and
			// GetElement all read Length on this result.
			if (base.value == null)
			{
				return null;
			}
			return (byte[])base.value;
		}
		
		[SpecialName]
		internal int GetLength()
		{
			return this.GetBytes().Length;
		}
		
		internal override IEnumerable<string> EnumerateKeys()
		{
			for (int i = 0; i < this.GetBytes().Length; i++)
			{
				yield return i.ToString();
			}
		}
		
		internal override IEnumerable<JsInstance> EnumerateValues()
		{
			byte[] buffer = this.GetBytes();
			for (int i = 0; i < buffer.Length; i++)
			{
				byte b = buffer[i];
				yield return this.GetGlobal().ObjectClass.Wrap(b);
			}
		}
		
		[SpecialName]
		internal override JsInstance GetProperty(string arg)
		{
			int index;
			// int.TryParse accepts signed text. So "3" reaches GetElement(3), while "-1" reaches
			// GetElement(-1) and falls back there to the base property. A name such as "foo" skips
			// element lookup.
			if (int.TryParse(arg, out index))
			{
				return this.GetElement(index);
			}
			return base.GetProperty(arg);
		}
		
		[SpecialName]
		internal override void SetProperty(string arg, JsInstance val)
		{
			int index;
			if (int.TryParse(arg, out index))
			{
				this.SetElement(index, val);
				return;
			}
			base.SetProperty(arg, val);
		}
		
		internal void SetElement(int index, JsInstance val)
		{
		}
		
		internal void SetNamed(string arg, object value)
		{
		}
		
		internal JsInstance GetElement(int index)
		{
			byte[] buffer = this.GetBytes();
			// An out-of-range index falls back to an ordinary property named by its decimal text.
			// For example, index 5 on a 3-byte buffer reads property "5".
			if (index < 0 || index >= buffer.Length)
			{
				return base.GetProperty(index.ToString());
			}
			byte b = buffer[index];
			return this.GetGlobal().ObjectClass.Wrap(b);
		}
		
		[SpecialName]
		internal override JsInstance GetByValue(JsInstance arg)
		{
			// Only whole, non-negative numbers count as indexes. 2.0 casts to 2, which equals 2.0,
			// so it reads element 2. 2.5 casts to 2, which differs from 2.5, so it reads property
			// "2.5". -1 fails the num2 >= 0 test.
			double num = arg.ToNumber();
			int num2 = (int)num;
			if (num2 == num && num2 >= 0)
			{
				return this.GetElement(num2);
			}
			return base.GetProperty(arg.ToString());
		}
		
		[SpecialName]
		internal override void SetByValue(JsInstance arg, JsInstance val)
		{
			// Uses the same integer test as GetByValue. Keys that fail it are stored as named
			// properties under their string form.
			double num = arg.ToNumber();
			int num2 = (int)num;
			if (num2 == num && num2 >= 0)
			{
				this.SetElement(num2, val);
				return;
			}
			base.SetProperty(arg.ToString(), val);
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
