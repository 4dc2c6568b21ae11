/*
 * Script object backed by a list that exposes its elements under index keys, while other names
 * fall through to ordinary properties; string-keyed and value-keyed access both end in GetAt or
 * SetAt on the list.
 */
using System.Collections.Generic;
using DataAccess2;
using DallaRen.Expressions;
using DallaRen.Native;
namespace App.Wrappers;

[System.Reflection.DefaultMember("Item")]
internal class ScriptArray : JsObject
{
	private RequestContext<object> items;

	private IZmScriptVisitor visitor;

	internal ScriptArray(JsObject prototype)
		: base(prototype)
	{
		SetItems(new RequestContext<object>());
	}

	internal ScriptArray(RequestContext<object> list, JsObject prototype)
		: base(prototype)
	{
		SetItems(list);
	}

	internal virtual RequestContext<object> GetItems()
	{
		return items;
	}

	internal virtual void SetItems(RequestContext<object> list)
	{
		items = list;
	}

	internal void AddItem(JsObject item)
	{
		GetItems().Add(item);
	}

	internal int GetCount()
	{
		return GetItems().Count;
	}

	internal IZmScriptVisitor GetVisitor()
	{
		return visitor;
	}

	internal void SetVisitor(IZmScriptVisitor value)
	{
		visitor = value;
	}

	internal override IEnumerable<string> EnumerateKeys()
	{
		// A three-element list yields "0", "1", "2".
		for (int index = 0; index < GetItems().Count; index++)
		{
			yield return index.ToString();
		}
	}

	internal override IEnumerable<JsInstance> EnumerateValues()
	{
		// The cast expects each element to be a JsObject or null, which is what AddItem and SetAt
		// store.
		foreach (JsObject item in GetItems())
		{
			yield return item;
		}
	}

	internal override JsInstance GetProperty(string name)
	{
		int index;
		// Strings such as "-1" also parse here, but only indexes within the list reach the list indexer.
		if (int.TryParse(name, out index) && index >= 0 && index < GetItems().Count)
		{
			return GetAt(index);
		}
		return base.GetProperty(name);
	}

	internal override void SetProperty(string name, JsInstance value)
	{
		int index;
		// Any integer name counts as an index here, and the list is never grown, so the index must
		// already exist.
		if (int.TryParse(name, out index))
		{
			SetAt(index, value);
		}
		else
		{
			base.SetProperty(name, value);
		}
	}

	internal void SetAt(int index, JsInstance value)
	{
		JsObject jsObject = null;
		if (value != null)
		{
			// Values that are not a JsObject, such as numbers, are stored as null.
			jsObject = value as JsObject;
		}
		GetItems()[index] = jsObject;
	}

	internal void SetPlaceholder(string ps, object v)
	{
	}

	internal JsObject GetAt(int index)
	{
		return GetItems()[index] as JsObject;
	}

	internal override JsInstance GetByValue(JsInstance key)
	{
		double num = key.ToNumber();
		// Only whole, non-negative numbers index the list: 2.0 reads element 2, while 2.5
		// truncates to 2, fails the equality test and is looked up as property "2.5" through
		// base.GetProperty, which bypasses this class's override.
		int num2 = (int)num;
		if (num2 == num && num2 >= 0)
		{
			return GetAt(num2);
		}
		return base.GetProperty(key.ToString());
	}

	internal override void SetByValue(JsInstance key, JsInstance value)
	{
		double num = key.ToNumber();
		int num2 = (int)num;
		if (num2 == num && num2 >= 0)
		{
			SetAt(num2, value);
		}
		else
		{
			base.SetProperty(key.ToString(), value);
		}
	}
}
