/*
 * Presents a .NET IList to script code as an array-like object: integer keys and whole
 * non-negative numeric keys go to the list, and every other key falls back to ordinary object
 * properties. Values are unwrapped with NativeValue on the way in and wrapped through the global's
 * ObjectClass on the way out. For that reason SetGlobal must be called before any item is read or
 * enumerated.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using System.Collections.Generic;
using DallaRen.Expressions;
using DallaRen.Native;

namespace App.Wrappers
{
	[System.Reflection.DefaultMember("Item")]
	internal class ListObject: JsObject
	{
		System.Collections.IList items;
		IZmScriptVisitor visitor;
		IGlobal globalObject;

		internal ListObject(JsObject prototype):base(prototype)
		{
			InitializeItems();
		}
		/// <summary>
		/// Called from the prototype-only constructor, so a subclass override runs before that
		/// subclass's own constructor body.
		/// </summary>
		protected virtual void InitializeItems()
		{
			SetItems(new ZmListBase<object>());
		}

		internal ListObject(System.Collections.IList value, JsObject prototype):base(prototype)
		{
			SetItems(value);
		}
		internal virtual System.Collections.IList GetItems()
		{
			return items;
		}

		internal virtual void SetItems(System.Collections.IList value)
		{
			items = value;
		}

		/// <summary>
		/// Adds the raw object without ToNativeValue conversion; AppendAll does the same for every
		/// element.
		/// </summary>
		internal virtual void Add2(object item)
		{
			GetItems().Add(item);
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal int GetCount()
		{
			return GetItems().Count;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal IZmScriptVisitor GetVisitor()
		{
			return visitor;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetVisitor(IZmScriptVisitor value)
		{
			visitor = value;
		}

		internal override IEnumerable<string> EnumerateKeys()
		{
			// Yields "0" up to Count minus one, reading Count again on each step.
			for (int index = 0; index < GetItems().Count; index++)
			{
				yield return index.ToString();
			}
		}

		internal override IEnumerable<JsInstance> EnumerateValues()
		{
			foreach (object item in GetItems())
			{
				yield return ToScriptValue(item);
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal override JsInstance GetProperty(string name)
		{
			int index;
			// Strings such as "-1" also parse here, but only indexes within the list reach the list indexer.
			if (int.TryParse(name, out index) && index >= 0 && index < GetItems().Count)
			{
				return GetItem(index);
			}
			return base.GetProperty(name);
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal override void SetProperty(string name, JsInstance value)
		{
			int index;
			// Any integer string, including a negative one or one past the end, goes to SetItem
			// with no range check, so the list's own indexer decides what happens.
			if (int.TryParse(name, out index))
			{
				SetItem(index, value);
				return;
			}
			base.SetProperty(name, value);
		}
		internal void SetItem(int index, JsInstance value)
		{
			GetItems()[index] = ToNativeValue(value);
		}

		internal JsInstance GetItem(int index)
		{
			return ToScriptValue(GetItems()[index]);
		}
		/// <summary>
		/// A null instance is stored as null rather than having NativeValue called on it.
		/// </summary>
		internal virtual object ToNativeValue(JsInstance jsinstance)
		{
			object classz = null;
            if (jsinstance != null)
            {
				classz = jsinstance.NativeValue();
            }
			return classz;
		}

		internal virtual JsInstance ToScriptValue(object value)
		{
			return globalObject.ObjectClass.CreateWrapped(value);
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal override JsInstance GetByValue(JsInstance key)
		{
			double num = key.ToNumber();
			int num2 = (int)num;
			// Example: key 3 gives num2 3 and reads item 3; key 2.5 truncates to 2, which differs
			// from 2.5, so the base property under key.ToString() is used instead. Unlike
			// GetProperty there is no upper bound check here.
			if (num2 == num && num2 >= 0)
			{
				return GetItem(num2);
			}
			return base.GetProperty(key.ToString());
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal override void SetByValue(JsInstance key, JsInstance value)
		{
			double num = key.ToNumber();
			int num2 = (int)num;
			if (num2 == num && num2 >= 0)
			{
				SetItem(num2, value);
				return;
			}
			base.SetProperty(key.ToString(), value);
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal IGlobal GetGlobal()
		{
			return globalObject;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void SetGlobal(IGlobal value)
		{
			globalObject = value;
		}

		internal virtual void AppendAll(System.Collections.IList tempList)
		{
			foreach (object item in tempList)
			{
				GetItems().Add(item);
			}
		}

	}
}
