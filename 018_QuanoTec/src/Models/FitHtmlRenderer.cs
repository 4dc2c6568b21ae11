/*
 * Renders pages as HtmlPageWriter output in the FitHtml language, reading its data from a shared
 * ZmHash store (Hash) that RenderFromJson fills from JSON. Each Render override walks a list of
 * hashes found by a binding path. It pulls display values out of each item through dotted
 * "prefix.field" paths and hands them to a base rendering method, together with a running index
 * the caller passes by ref, so numbering continues across calls. A path prefix resolves to the
 * current item when it equals the binding's item name, and otherwise to a top-level entry of Hash.
 * ResolveTarget and the value tests follow the same rule, and ApplyAction and ApplyActionChild
 * write closing or opening output before delegating to the base.
 */
using System.Collections;
using System.Collections.Generic;
using App.Codegen;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using Core;
using DataAccess;
using Widgets;
using DallaRen;
using ResourceKeys = Core2.ResourceKeys;

namespace Models;

internal class FitHtmlRenderer : HtmlPageWriter
{
	internal override bool AllowsNesting
	{
		get { return false; }
	}

	internal FitHtmlRenderer()
	{
		Language = LanguageType.FitHtml;
	}

	/// <summary>
	/// Replaces any previous Hash wholesale, so earlier data and any scoped keys are gone. It must
	/// run before the Render methods, since all of them read Hash.
	/// </summary>
	internal void RenderFromJson(string json)
	{
		// Parses the JSON into a hash and makes it the shared store that Hash() returns.
		Hash = JsonHelper.JsonToHash(json);
	}

	/// <summary>
	/// For each item in the Hash list at binding's path, reads the nested list at childBinding's
	/// path and the firstBinding and secondBinding values, then calls RenderNavItem. When a binding
	/// or its path is missing, the value falls back to the ahpr string. The second value is passed
	/// before the first, and the first is passed twice. Starting at index 3 with two items, this
	/// renders 3 and 4 and leaves index at 5.
	/// </summary>
	internal override void RenderHashListSink(SiteNavModel model, string scope, BindingEntry binding, BindingEntry childBinding, BindingEntry firstBinding, BindingEntry secondBinding, string suffix, ref int index)
	{
		foreach (ZmHash hash in GetHashList(binding.GetPath()))
		{
			ZmHashList hashListValue = ReadHashList(hash, binding.GetItemName(), childBinding.GetPath());
			string text = ReadBoundValue(hash, binding.GetItemName(), firstBinding, ResourceKeys.ahpr());
			string text2 = ReadBoundValue(hash, binding.GetItemName(), secondBinding, ResourceKeys.ahpr());
			// The filter value names a key of the item itself and is read directly, not through a
			// dotted path.
			string stringValue = hash.GetStringValue(binding.GetFilterValue());
			RenderNavItem(model, binding, childBinding, firstBinding, secondBinding, scope, index, stringValue, text2, text, text, suffix, hashListValue, index.ToString(), false);
			index++;
		}
	}

	/// <summary>
	/// Does the same per-item extraction over a caller-supplied list and renders with
	/// RenderNavItemChild. Anything that is not a ZmHashList, null included, renders nothing and
	/// leaves index unchanged.
	/// </summary>
	internal override void RenderItemList(SiteNavModel model, IList items, string scope, BindingEntry binding, BindingEntry childBinding, BindingEntry firstBinding, BindingEntry secondBinding, string suffix, ref int index)
	{
		if (!(items is ZmHashList zmHashList))
		{
			return;
		}
		foreach (ZmHash item in zmHashList)
		{
			ZmHashList hashListValue = ReadHashList(item, binding.GetItemName(), childBinding.GetPath());
			string text = ReadBoundValue(item, binding.GetItemName(), firstBinding, ResourceKeys.ahpr());
			string text2 = ReadBoundValue(item, binding.GetItemName(), secondBinding, ResourceKeys.ahpr());
			string stringValue = item.GetStringValue(binding.GetFilterValue());
			RenderNavItemChild(model, binding, childBinding, firstBinding, secondBinding, scope, index, stringValue, text2, text, text, suffix, hashListValue, index.ToString(), false);
			index++;
		}
	}

	/// <summary>
	/// This is the leaf level of the same pattern, sending each item to RenderNavItemLeaf.
	/// </summary>
	internal override void RenderItemListChild(SiteNavModel model, IList items, string scope, BindingEntry binding, BindingEntry childBinding, BindingEntry firstBinding, BindingEntry secondBinding, string suffix, ref int index)
	{
		if (!(items is ZmHashList zmHashList))
		{
			return;
		}
		foreach (ZmHash item in zmHashList)
		{
			ZmHashList hashListValue = ReadHashList(item, binding.GetItemName(), childBinding.GetPath());
			string text = ReadBoundValue(item, binding.GetItemName(), firstBinding, ResourceKeys.ahpr());
			string text2 = ReadBoundValue(item, binding.GetItemName(), secondBinding, ResourceKeys.ahpr());
			string stringValue = item.GetStringValue(binding.GetFilterValue());
			RenderNavItemLeaf(model, binding, childBinding, firstBinding, secondBinding, scope, index, stringValue, text2, text, text, suffix, hashListValue, index.ToString(), false);
			index++;
		}
	}

	/// <summary>
	/// Group counterpart of RenderHashListSink: it reads the list from Hash at binding's path and
	/// calls RenderGroup with the same argument order.
	/// </summary>
	internal override void RenderHashListHtml(GroupDesignModel model, string scope, BindingEntry binding, BindingEntry childBinding, BindingEntry firstBinding, BindingEntry secondBinding, string suffix, ref int index)
	{
		foreach (ZmHash hash in GetHashList(binding.GetPath()))
		{
			ZmHashList hashListValue = ReadHashList(hash, binding.GetItemName(), childBinding.GetPath());
			string text = ReadBoundValue(hash, binding.GetItemName(), firstBinding, ResourceKeys.ahpr());
			string text2 = ReadBoundValue(hash, binding.GetItemName(), secondBinding, ResourceKeys.ahpr());
			string stringValue = hash.GetStringValue(binding.GetFilterValue());
			RenderGroup(model, binding, childBinding, firstBinding, secondBinding, scope, index, stringValue, text2, text, text, suffix, hashListValue, index.ToString(), false);
			index++;
		}
	}

    /// <summary>
    /// Caller-supplied list version that feeds RenderGroupChild; non-ZmHashList input is skipped
    /// without changing index.
    /// </summary>
    internal override void RenderItemListHtml(GroupDesignModel model, IList items, string scope, BindingEntry binding, BindingEntry childBinding, BindingEntry firstBinding, BindingEntry secondBinding, string suffix, ref int index)
    {
        if (!(items is ZmHashList zmHashList))
        {
            return;
        }
        foreach (ZmHash item in zmHashList)
        {
            ZmHashList hashListValue = ReadHashList(item, binding.GetItemName(), childBinding.GetPath());
            string text = ReadBoundValue(item, binding.GetItemName(), firstBinding, ResourceKeys.ahpr());
            string text2 = ReadBoundValue(item, binding.GetItemName(), secondBinding, ResourceKeys.ahpr());
            string stringValue = item.GetStringValue(binding.GetFilterValue());
            RenderGroupChild(model, binding, childBinding, firstBinding, secondBinding, scope, index, stringValue, text2, text, text, suffix, hashListValue, index.ToString(), false);
            index++;
        }
    }

    /// <summary>
    /// Feeds RenderGroupLeaf, with the same guard and extraction.
    /// </summary>
    internal override void RenderItemListChildHtml(GroupDesignModel model, IList items, string scope, BindingEntry binding, BindingEntry childBinding, BindingEntry firstBinding, BindingEntry secondBinding, string suffix, ref int index)
    {
        if (!(items is ZmHashList zmHashList))
        {
            return;
        }
        foreach (ZmHash item in zmHashList)
        {
            ZmHashList hashListValue = ReadHashList(item, binding.GetItemName(), childBinding.GetPath());
            string text = ReadBoundValue(item, binding.GetItemName(), firstBinding, ResourceKeys.ahpr());
            string text2 = ReadBoundValue(item, binding.GetItemName(), secondBinding, ResourceKeys.ahpr());
            string stringValue = item.GetStringValue(binding.GetFilterValue());
            RenderGroupLeaf(model, binding, childBinding, firstBinding, secondBinding, scope, index, stringValue, text2, text, text, suffix, hashListValue, index.ToString(), false);
            index++;
        }
    }

	/// <summary>
	/// Has no child list and no scope; the first and second values go to RenderConditionPanel in
	/// their natural order.
	/// </summary>
	internal override void RenderSimpleHashes(ConditionFilterModel model, BindingEntry binding, BindingEntry firstBinding, BindingEntry secondBinding, ref int index)
	{
		foreach (ZmHash hash in GetHashList(binding.GetPath()))
		{
			string text = ReadBoundValue(hash, binding.GetItemName(), firstBinding, ResourceKeys.ahpr());
			string text2 = ReadBoundValue(hash, binding.GetItemName(), secondBinding, ResourceKeys.ahpr());
			string stringValue = hash.GetStringValue(binding.GetFilterValue());
			RenderConditionPanel(model, index, stringValue, text, text2);
			index++;
		}
	}

	/// <summary>
	/// Builds a LookupContext whose Path is the item name and whose Target is the current item, so
	/// any ResolveTarget call made with it reads from this item instead of Hash. The values are
	/// passed first, third, second, fourth; fifthBinding and sixthBinding are handed on unread.
	/// </summary>
	internal override void RenderMappedHashes(ContentDesignModel model, string scope, BindingEntry binding, BindingEntry firstBinding, BindingEntry secondBinding, BindingEntry thirdBinding, BindingEntry fourthBinding, BindingEntry fifthBinding, BindingEntry sixthBinding, ref int index)
	{
		foreach (ZmHash hash in GetHashList(binding.GetPath()))
		{
			string text = ReadBoundValue(hash, binding.GetItemName(), firstBinding, ResourceKeys.ahpr());
			string text2 = ReadBoundValue(hash, binding.GetItemName(), secondBinding, ResourceKeys.ahpr());
			string text3 = ReadBoundValue(hash, binding.GetItemName(), thirdBinding, ResourceKeys.ahpr());
			string text4 = ReadBoundValue(hash, binding.GetItemName(), fourthBinding, ResourceKeys.ahpr());
			string stringValue = hash.GetStringValue(binding.GetFilterValue());
			FitHtmlRenderer renderer = this;
			LookupContext context = new LookupContext();
			context.SetPath(binding.GetItemName());
			context.SetTarget(hash);
			renderer.RenderContent(context, model, scope, index, index.ToString(), stringValue, text, text3, text2, text4, binding, fifthBinding, sixthBinding);
			index++;
		}
	}

	/// <summary>
	/// Publishes each item in the shared Hash under the binding's item name, and its index under
	/// the format-string key, so children visited by VisitChildren resolve item.field paths through
	/// the top-level lookup. Both keys are removed after the loop, so any value they held before
	/// this call is lost as well.
	/// </summary>
	internal override void RenderScopedHashes(ContainerModel2 container, string scope, BindingEntry binding, Dictionary<string, object> values, ref int index)
	{
		foreach (ZmHash item in GetHashList(binding.GetPath()))
		{
			Hash.SetValue(binding.GetItemName(), item);
			Hash.SetValue(binding.GetFormatString(), index);
			container.VisitChildren(this, scope, binding, values, index);
			index++;
		}
		Hash.Remove(binding.GetItemName());
		Hash.Remove(binding.GetFormatString());
	}

	/// <summary>
	/// Besides the three binding values, reads three more fields through fixed ResourceKeys paths,
	/// with aqcm as the item name. Those paths hit the current item only when their prefix equals
	/// aqcm; otherwise they are looked up in Hash.
	/// </summary>
	internal override void RenderWithFlag(ChartSection section, string scope, BindingEntry binding, BindingEntry firstBinding, BindingEntry secondBinding, BindingEntry thirdBinding, ref int index, bool flag)
	{
		foreach (ZmHash hash in GetHashList(binding.GetPath()))
		{
			string text = ReadBoundValue(hash, binding.GetItemName(), firstBinding, ResourceKeys.ahpr());
			string text2 = ReadBoundValue(hash, binding.GetItemName(), secondBinding, ResourceKeys.ahpr());
			string text3 = ReadBoundValue(hash, binding.GetItemName(), thirdBinding, ResourceKeys.ahpr());
			string stringValue = hash.GetStringValue(binding.GetFilterValue());
			string text4 = ReadPathValue(hash, ResourceKeys.aqcm(), ResourceKeys.bpkd(), ResourceKeys.ahpr());
			string text5 = ReadPathValue(hash, ResourceKeys.aqcm(), ResourceKeys.bpke(), ResourceKeys.ahpr());
			string text6 = ReadPathValue(hash, ResourceKeys.aqcm(), ResourceKeys.bpkf(), ResourceKeys.ahpr());
			RenderChartImage(section, scope, index, stringValue, text, text3, text2, index.ToString(), text4, text5, text6, flag);
			index++;
		}
	}

	internal override void RenderValueHashes(ConditionFilterModel model, string scope, BindingEntry binding, BindingEntry firstBinding, BindingEntry secondBinding, ref int index, bool flag)
	{
		foreach (ZmHash hash in GetHashList(binding.GetPath()))
		{
			string text = ReadBoundValue(hash, binding.GetItemName(), firstBinding, ResourceKeys.ahpr());
			string text2 = ReadBoundValue(hash, binding.GetItemName(), secondBinding, ResourceKeys.ahpr());
			string stringValue = hash.GetStringValue(binding.GetFilterValue());
			RenderConditionValue(model, scope, index, stringValue, text, text2, index.ToString(), flag);
			index++;
		}
	}

	/// <summary>
	/// This method and the next two share one shape and differ only in the target they call:
	/// RenderChartHeader, RenderChartBody or RenderChartField. Values are passed first, third,
	/// second.
	/// </summary>
	internal override void RenderChartHeaderHashes(ChartSection section, string scope, BindingEntry binding, BindingEntry firstBinding, BindingEntry secondBinding, BindingEntry thirdBinding, ref int index)
	{
		foreach (ZmHash hash in GetHashList(binding.GetPath()))
		{
			string text = ReadBoundValue(hash, binding.GetItemName(), firstBinding, ResourceKeys.ahpr());
			string text2 = ReadBoundValue(hash, binding.GetItemName(), secondBinding, ResourceKeys.ahpr());
			string text3 = ReadBoundValue(hash, binding.GetItemName(), thirdBinding, ResourceKeys.ahpr());
			string stringValue = hash.GetStringValue(binding.GetFilterValue());
			RenderChartHeader(section, scope, index, stringValue, text, text3, text2, index.ToString());
			index++;
		}
	}

	internal override void RenderPlainHashes(ChartSection section, string scope, BindingEntry binding, BindingEntry firstBinding, BindingEntry secondBinding, BindingEntry thirdBinding, ref int index)
	{
		foreach (ZmHash hash in GetHashList(binding.GetPath()))
		{
			string text = ReadBoundValue(hash, binding.GetItemName(), firstBinding, ResourceKeys.ahpr());
			string text2 = ReadBoundValue(hash, binding.GetItemName(), secondBinding, ResourceKeys.ahpr());
			string text3 = ReadBoundValue(hash, binding.GetItemName(), thirdBinding, ResourceKeys.ahpr());
			string stringValue = hash.GetStringValue(binding.GetFilterValue());
			RenderChartBody(section, scope, index, stringValue, text, text3, text2, index.ToString());
			index++;
		}
	}

	internal override void RenderPlainHashesChild(ChartSection section, string scope, BindingEntry binding, BindingEntry firstBinding, BindingEntry secondBinding, BindingEntry thirdBinding, ref int index)
	{
		foreach (ZmHash hash in GetHashList(binding.GetPath()))
		{
			string text = ReadBoundValue(hash, binding.GetItemName(), firstBinding, ResourceKeys.ahpr());
			string text2 = ReadBoundValue(hash, binding.GetItemName(), secondBinding, ResourceKeys.ahpr());
			string text3 = ReadBoundValue(hash, binding.GetItemName(), thirdBinding, ResourceKeys.ahpr());
			string stringValue = hash.GetStringValue(binding.GetFilterValue());
			RenderChartField(section, scope, index, stringValue, text, text3, text2, index.ToString());
			index++;
		}
	}

	/// <summary>
	/// A ZmHash target in context wins: the path is read against it with context.Path() as the item
	/// name. Without one, a dotted path is read from Hash, so "page.title" returns title from
	/// Hash's page entry. An undotted or empty path, or an empty top-level hash, returns fallback.
	/// </summary>
	internal override string ResolveTarget(LookupContext context, string path, string firstDefault, string secondDefault, string fallback, bool firstFlag = false, bool secondFlag = false)
	{
		if (context != null && context.Target() != null && context.Target() is ZmHash)
		{
			return ReadPathValue((ZmHash)context.Target(), context.Path(), path, fallback);
		}
		if (!string.IsNullOrEmpty(path) && path.Contains("."))
		{
			// Only the first two segments are used, so "a.b.c" reads key b of hash a and ignores
			// c.
			string[] array = path.Split('.');
			ZmHash hashValue = Hash.GetHashValue(array[0]);
			if (hashValue.Count > 0)
			{
				return hashValue.GetStringValue(array[1]);
			}
		}
		return fallback;
	}

	/// <summary>
	/// A null binding, or one with no path, yields fallback instead of a lookup.
	/// </summary>
	private string ReadBoundValue(ZmHash hash, string itemName, BindingEntry binding, string fallback)
	{
		if (binding == null || string.IsNullOrEmpty(binding.GetPath()))
		{
			return fallback;
		}
		return ReadPathValue(hash, itemName, binding.GetPath(), fallback);
	}

	/// <summary>
	/// With itemName "row", the path "row.name" reads name from the passed item, and "page.title"
	/// reads title from Hash's page entry. A path with no dot, or a prefix that resolves to an
	/// empty hash, gives fallback.
	/// </summary>
	private string ReadPathValue(ZmHash hash, string itemName, string path, string fallback)
	{
		if (!string.IsNullOrEmpty(path) && path.Contains("."))
		{
			string[] array = path.Split('.');
			ZmHash hashValue;
			if (array[0] == itemName)
			{
				hashValue = hash;
			}
			else
			{
				hashValue = Hash.GetHashValue(array[0]);
			}
			if (hashValue.Count > 0)
			{
				return hashValue.GetStringValue(array[1]);
			}
		}
		return fallback;
	}

	/// <summary>
	/// Unlike ReadPathValue, an undotted path here is a top-level list name read from Hash. Dotted
	/// paths follow the item-or-Hash prefix rule, and every other case returns a new empty list
	/// rather than null, so the foreach loops above can run over it.
	/// </summary>
	private ZmHashList ReadHashList(ZmHash hash, string itemName, string path)
	{
		if (!string.IsNullOrEmpty(path))
		{
			if (path.Contains("."))
			{
				string[] array = path.Split('.');
				ZmHash hashValue;
				if (array[0] == itemName)
				{
					hashValue = hash;
				}
				else
				{
					hashValue = Hash.GetHashValue(array[0]);
				}
				if (hashValue.Count > 0)
				{
					return hashValue.GetHashListValue(array[1]);
				}
			}
			else
			{
				return Hash.GetHashListValue(path);
			}
		}
		return new ZmHashList();
	}

	private ZmHashList GetHashList(string path)
	{
		return Hash.GetHashListValue(path);
	}

	/// <summary>
	/// This method and the four lookups below build the path scope + aige + key and resolve it with
	/// no context. The value therefore comes from Hash, and missing data compares as the ahpr
	/// string.
	/// </summary>
	internal override bool IsValueEqual(string scope, string key, string expected)
	{
		return ResolveTarget(null, scope + ResourceKeys.aige() + key, ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr()) == expected;
	}

	internal override bool IsValueDiffers(string scope, string key, string expected)
	{
		return ResolveTarget(null, scope + ResourceKeys.aige() + key, ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr()) != expected;
	}

	internal override string ReadValue(string scope, string key)
	{
		return ResolveTarget(null, scope + ResourceKeys.aige() + key, ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
	}

	/// <summary>
	/// True when the value equals any of ahxn, anhe or akfx.
	/// </summary>
	internal override bool IsSpecialValue(string scope, string key)
	{
		string text = ResolveTarget(null, scope + ResourceKeys.aige() + key, ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
		if (!(text == ResourceKeys.ahxn()) && !(text == ResourceKeys.anhe()))
		{
			return text == ResourceKeys.akfx();
		}
		return true;
	}

	/// <summary>
	/// Exact complement of IsSpecialValue: false for those three strings and true for anything
	/// else.
	/// </summary>
	internal override bool IsValueAllowed(string scope, string key)
	{
		string text = ResolveTarget(null, string.Concat(scope, ResourceKeys.aige(), key), ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
		if (!(text == ResourceKeys.ahxn()) && !(text == ResourceKeys.anhe()))
		{
			return text != ResourceKeys.akfx();
		}
		return false;
	}

	/// <summary>
	/// Empty override: nothing is written here and the base implementation is not called.
	/// </summary>
	internal override void AfterOptionWritten()
	{
	}

	/// <summary>
	/// Writes the select only when no class is current or when the current class is akls or asow,
	/// the two actions that ApplyAction and ApplyActionChild wrap.
	/// </summary>
	internal override void ApplySelects(string action, params string[] selects)
	{
		if (string.IsNullOrEmpty(currentClass) || currentClass == ResourceKeys.akls() || currentClass == ResourceKeys.asow())
		{
			AttrOutput.WritePrefixedSelect(action, selects);
		}
	}

	/// <summary>
	/// For akls or asow, the closing output is written before base.ApplyAction runs, so it comes
	/// before whatever the base emits. Any other action goes straight to the base.
	/// </summary>
	internal override void ApplyAction(string action)
	{
		if (action == ResourceKeys.akls())
		{
			AttrOutput.WriteStyleClose();
		}
		else if (action == ResourceKeys.asow())
		{
			AttrOutput.WriteScriptClose();
		}
		base.ApplyAction(action);
	}

	/// <summary>
	/// Mirror of ApplyAction: the matching opening output is written first, then the base handles
	/// the action.
	/// </summary>
	internal override void ApplyActionChild(string action)
	{
		if (action == ResourceKeys.akls())
		{
			AttrOutput.WriteStyleOpen();
		}
		else if (action == ResourceKeys.asow())
		{
			AttrOutput.WriteScriptOpen();
		}
		base.ApplyActionChild(action);
	}

	/// <summary>
	/// Divides by 75 and appends the botm suffix, so 150 gives "2" and 100 gives
	/// "1.3333333333333333". double.ToString uses the current culture, so the decimal separator can
	/// differ between machines.
	/// </summary>
	internal override string FormatLength(double value)
	{
		return (value / 75d).ToString() + ResourceKeys.botm();
	}
}
