/*
 * Design-time models for page components: each class keeps its editable settings in fields, saves
 * and reloads them through JsonHelper2 under ResourceKeys keys after the base class has handled
 * its own, and renders itself through an HtmlPageWriter. During rendering, GetTagName picks the
 * element, GetClassList builds its class names, and OnRenderBefore/OnRenderAfter write content and
 * attributes to writer.CurrentWriter(). SearchBar and ProgressBar keep a binding captured in
 * RenderNamedChild and read it back in OnRenderAfter, so that capture must come first for it to be
 * emitted. Nine classes expose a static ResolveDesigner that asks ModelRegistry2.Instance for a
 * model and casts it with `as`. ItemCollection saves and loads a list of CellItem attributes as
 * part of its own JSON.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using QuanoTec.Design;
using Core;
using Core2;
using Containers;
using CodeGen.Pages;
using App.Codegen;
using App.Layouts;

namespace App.Scripting
{
	/// <summary>
	/// Horizontal flex container whose settings are a split value and two source strings; apart
	/// from persisting them, it only adds an order-based class name on top of the base rendering.
	/// </summary>
	internal class LeftRightView : HorizontalFlex
	{
		internal const string LeftRightTitle = "左右视图";

		/// <summary>
		/// Starts at 50 and is replaced by whatever LoadBindingsJson reads under the akes key.
		/// </summary>
		internal int SplitRatio = 50;

		internal string PrimarySource = ResourceKeys.ahpr();

		internal string SecondarySource = ResourceKeys.ahpr();

		/// <summary>
		/// Calls base first so inherited bindings are written before these three; SubGrid and
		/// TopDownView write their fields under the same akes/bjnp/bepl keys.
		/// </summary>
		internal override void SaveBindingsJson(JObject json, PreCompileWrapper wrapper)
		{
			base.SaveBindingsJson(json, wrapper);
			JsonHelper2.AddInt(wrapper, SplitRatio, json, ResourceKeys.akes());
			JsonHelper2.AddString(wrapper, SecondarySource, json, ResourceKeys.bjnp());
			JsonHelper2.AddString(wrapper, PrimarySource, json, ResourceKeys.bepl());
		}

		/// <summary>
		/// Reads by key, so order differs from SaveBindingsJson without effect; each key here must
		/// match the one used when saving or the field loads from the wrong entry.
		/// </summary>
		internal override void LoadBindingsJson(JObject json, PreCompileWrapper wrapper)
		{
			base.LoadBindingsJson(json, wrapper);
			SplitRatio = JsonHelper2.GetInt(wrapper, json, ResourceKeys.akes());
			PrimarySource = JsonHelper2.GetString(wrapper, json, ResourceKeys.bepl());
			SecondarySource = JsonHelper2.GetString(wrapper, json, ResourceKeys.bjnp());
		}

		internal override string GetTagName()
		{
			return ResourceKeys.amlv();
		}

		/// <summary>
		/// Copies the base classes into a new list and appends bjta() joined with Order, so with
		/// Order 2 the extra class is bjta() + "2", and with Order 0 it is bjta() + "0".
		/// </summary>
		internal override List<string> GetClassList()
		{
			List<string> list = new List<string>();
			list.AddRange(base.GetClassList());
			string item = ResourceKeys.bjta() + Order.ToString();
			list.Add(item);
			return list;
		}

		/// <summary>
		/// Adds nothing of its own to the output; the override only forwards to the base renderer.
		/// </summary>
		internal override void OnRenderAfter(HtmlPageWriter writer)
		{
			base.OnRenderAfter(writer);
		}

		/// <summary>
		/// Returns null when the registry's model for leftrightDesigner is not a LeftRightView,
		/// because of the `as` cast.
		/// </summary>
		internal static LeftRightView ResolveDesigner()
		{
			return ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.leftrightDesigner) as LeftRightView;
		}
	}
	/// <summary>
	/// Vertical flex model with three optional text slots, a value key, a visibility binding and a
	/// named child binding that together decide which attributes are written after its children.
	/// </summary>
	internal class SearchBar : VerticalFlex
	{
		internal const string SearchBarTitle = "滚动列表";

		internal string HeaderText = string.Empty;

		internal string FooterText = string.Empty;

		internal string SubtitleText = string.Empty;

		internal string ValueKey = string.Empty;

		internal BoolBindingAttr VisibleFlag = new BoolBindingAttr();

		/// <summary>
		/// Set only by RenderNamedChild and read only in OnRenderAfter; it stays null until a child
		/// named bzng() is rendered.
		/// </summary>
		private BindingEntry valueBinding;

		/// <summary>
		/// Strings go through AddString while the boolean binding goes through AddAttrAlways;
		/// LoadBindingsJson reads it back with BoolBindingAttr.ReadFrom under the same bznf key.
		/// </summary>
		internal override void SaveBindingsJson(JObject json, PreCompileWrapper wrapper)
		{
			base.SaveBindingsJson(json, wrapper);
			JsonHelper2.AddString(wrapper, HeaderText, json, ResourceKeys.bvrx());
			JsonHelper2.AddString(wrapper, FooterText, json, ResourceKeys.bvrv());
			JsonHelper2.AddString(wrapper, SubtitleText, json, ResourceKeys.bvtj());
			JsonHelper2.AddString(wrapper, ValueKey, json, ResourceKeys.bvry());
			JsonHelper2.AddAttrAlways(wrapper, VisibleFlag, json, ResourceKeys.bznf());
		}

		internal override void LoadBindingsJson(JObject json, PreCompileWrapper wrapper)
		{
			base.LoadBindingsJson(json, wrapper);
			HeaderText = JsonHelper2.GetString(wrapper, json, ResourceKeys.bvrx());
			FooterText = JsonHelper2.GetString(wrapper, json, ResourceKeys.bvrv());
			SubtitleText = JsonHelper2.GetString(wrapper, json, ResourceKeys.bvtj());
			ValueKey = JsonHelper2.GetString(wrapper, json, ResourceKeys.bvry());
			// Replaces the field's BoolBindingAttr object with the one built from JSON.
			VisibleFlag = BoolBindingAttr.ReadFrom(wrapper, json, ResourceKeys.bznf());
		}

		internal override string GetTagName()
		{
			return ResourceKeys.avuj();
		}

		private BindingEntry GetValueBinding()
		{
			return valueBinding;
		}

		private void SetValueBinding(BindingEntry binding)
		{
			valueBinding = binding;
		}

		/// <summary>
		/// Handles only the child named bzng(), storing its binding for OnRenderAfter; every other
		/// name is ignored here and the base class is not called.
		/// </summary>
		internal override void RenderNamedChild(HtmlPageWriter writer, string name, BindingEntry binding)
		{
			if (name == ResourceKeys.bzng())
			{
				SetValueBinding(binding);
			}
		}

		/// <summary>
		/// Each text slot is written as an id value only when it is non-empty, so an empty or null
		/// text adds nothing to the element.
		/// </summary>
		internal override void OnRenderAfter(HtmlPageWriter writer)
		{
			if (!string.IsNullOrEmpty(HeaderText))
			{
				writer.CurrentWriter().WriteIdValue(ResourceKeys.bvrx(), HeaderText);
			}
			if (!string.IsNullOrEmpty(FooterText))
			{
				writer.CurrentWriter().WriteIdValue(ResourceKeys.bvrv(), FooterText);
			}
			if (!string.IsNullOrEmpty(SubtitleText))
			{
				writer.CurrentWriter().WriteIdValue(ResourceKeys.bvtj(), SubtitleText);
			}
			// The visibility binding is written under bznf() with ahvp() as the last argument, the
			// same call shape ListCell and TreeView use for their conditions.
			this.WriteBinding(writer, ResourceKeys.bznf(), VisibleFlag, ResourceKeys.ahvp());
			// When a stored binding has a path, its path is written as a class value under bzng()
			// and the method returns, so ValueKey and base.OnRenderAfter are not written in that
			// case.
			if (GetValueBinding() != null && !string.IsNullOrEmpty(GetValueBinding().GetPath()))
			{
				writer.CurrentWriter().WriteClassValue(ResourceKeys.bzng(), GetValueBinding().GetPath());
				return;
			}
			// Reached only when there is no bound path; ValueKey is then written as a quoted
			// attribute under bvry() if it is non-empty.
			if (!string.IsNullOrEmpty(ValueKey))
			{
				writer.CurrentWriter().WriteQuotedAttribute(ResourceKeys.bvry(), ValueKey, true);
			}
			base.OnRenderAfter(writer);
		}

		/// <summary>
		/// Unlike the order-suffix lists, this appends the tag name avuj() itself as a class to the
		/// base list.
		/// </summary>
		internal override List<string> GetClassList()
		{
			List<string> list = base.GetClassList();
			list.Add(ResourceKeys.avuj());
			return list;
		}

		internal static SearchBar ResolveDesigner()
		{
			return ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.searchbarDesigner) as SearchBar;
		}
	}
}
namespace CodeGen.Pages
{
	/// <summary>
	/// Base design model that, besides saving its row height and two strings, writes ContentText
	/// into the element before its children and appends an order-based class name.
	/// </summary>
	internal class SubGrid : BaseDesignModel
	{
		internal const string SubGridTitle = "子表格";

		internal int RowHeight = 50;

		/// <summary>
		/// Emitted raw by OnRenderBefore, so whatever is loaded under bepl becomes the element's
		/// leading content.
		/// </summary>
		internal string ContentText = ResourceKeys.ahpr();

		internal string SourceName = ResourceKeys.ahpr();

		internal override void SaveBindingsJson(JObject json, PreCompileWrapper wrapper)
		{
			base.SaveBindingsJson(json, wrapper);
			// Uses the same akes, bjnp and bepl keys as LeftRightView and TopDownView, each class
			// storing its own meaning under them.
			JsonHelper2.AddInt(wrapper, RowHeight, json, ResourceKeys.akes());
			JsonHelper2.AddString(wrapper, SourceName, json, ResourceKeys.bjnp());
			JsonHelper2.AddString(wrapper, ContentText, json, ResourceKeys.bepl());
		}

		internal override void LoadBindingsJson(JObject json, PreCompileWrapper wrapper)
		{
			base.LoadBindingsJson(json, wrapper);
			RowHeight = JsonHelper2.GetInt(wrapper, json, ResourceKeys.akes());
			ContentText = JsonHelper2.GetString(wrapper, json, ResourceKeys.bepl());
			SourceName = JsonHelper2.GetString(wrapper, json, ResourceKeys.bjnp());
		}

		internal override string GetTagName()
		{
			return ResourceKeys.brbh();
		}

		internal override List<string> GetClassList()
		{
			List<string> list = new List<string>();
			list.AddRange(base.GetClassList());
			string item = ResourceKeys.bjta() + Order.ToString();
			list.Add(item);
			return list;
		}

		internal override void OnRenderAfter(HtmlPageWriter writer)
		{
			base.OnRenderAfter(writer);
		}

		/// <summary>
		/// Does not call the base OnRenderBefore; it only writes ContentText through WriteString.
		/// </summary>
		internal override void OnRenderBefore(HtmlPageWriter writer)
		{
			writer.CurrentWriter().WriteString(ContentText);
		}

		internal static SubGrid ResolveDesigner()
		{
			return ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.subgridDesigner) as SubGrid;
		}
	}
}
namespace App.Scripting
{
	/// <summary>
	/// Vertical counterpart of LeftRightView with the same key layout: an int under akes and two
	/// source strings under bepl and bjnp, plus an order-based class name.
	/// </summary>
	internal class TopDownView : VerticalFlex
	{
		internal const string TopDownTitle = "上下视图";

		/// <summary>
		/// Default 50 until LoadBindingsJson overwrites it from the akes entry.
		/// </summary>
		internal int HeaderHeight = 50;

		internal string TopSource = ResourceKeys.ahpr();

		internal string BottomSource = ResourceKeys.ahpr();

		internal override void SaveBindingsJson(JObject json, PreCompileWrapper wrapper)
		{
			base.SaveBindingsJson(json, wrapper);
			JsonHelper2.AddInt(wrapper, HeaderHeight, json, ResourceKeys.akes());
			JsonHelper2.AddString(wrapper, BottomSource, json, ResourceKeys.bjnp());
			JsonHelper2.AddString(wrapper, TopSource, json, ResourceKeys.bepl());
		}

		internal override void LoadBindingsJson(JObject json, PreCompileWrapper wrapper)
		{
			base.LoadBindingsJson(json, wrapper);
			HeaderHeight = JsonHelper2.GetInt(wrapper, json, ResourceKeys.akes());
			TopSource = JsonHelper2.GetString(wrapper, json, ResourceKeys.bepl());
			BottomSource = JsonHelper2.GetString(wrapper, json, ResourceKeys.bjnp());
		}

		internal override string GetTagName()
		{
			return ResourceKeys.avtr();
		}

		internal override List<string> GetClassList()
		{
			List<string> list = new List<string>();
			list.AddRange(base.GetClassList());
			string item = ResourceKeys.bjta() + Order.ToString();
			list.Add(item);
			return list;
		}

		internal override void OnRenderAfter(HtmlPageWriter writer)
		{
			base.OnRenderAfter(writer);
		}

		internal static TopDownView ResolveDesigner()
		{
			return ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.topdownDesigner) as TopDownView;
		}
	}
	/// <summary>
	/// Vertical flex model for a list cell: two optional texts, three boolean condition bindings
	/// and an optional child found by name, all written after its own children.
	/// </summary>
	internal class ListCell : VerticalFlex
	{
		internal const string ListCellTitle = "滚动列表";

		internal string CellTitle = string.Empty;

		internal string CellSubtitle = string.Empty;

		/// <summary>
		/// The three conditions are saved under bzmx, bznb and bznc, but rendered under the
		/// differently named keys bslx, bzne and bznd.
		/// </summary>
		internal BoolBindingAttr FirstCondition = new BoolBindingAttr();

		internal BoolBindingAttr SecondCondition = new BoolBindingAttr();

		internal BoolBindingAttr ThirdCondition = new BoolBindingAttr();

		internal override void SaveBindingsJson(JObject json, PreCompileWrapper wrapper)
		{
			base.SaveBindingsJson(json, wrapper);
			JsonHelper2.AddString(wrapper, CellTitle, json, ResourceKeys.bpvj());
			JsonHelper2.AddString(wrapper, CellSubtitle, json, ResourceKeys.bsma());
			JsonHelper2.AddAttrAlways(wrapper, FirstCondition, json, ResourceKeys.bzmx());
			JsonHelper2.AddAttrAlways(wrapper, SecondCondition, json, ResourceKeys.bznb());
			JsonHelper2.AddAttrAlways(wrapper, ThirdCondition, json, ResourceKeys.bznc());
		}

		internal override void LoadBindingsJson(JObject json, PreCompileWrapper wrapper)
		{
			base.LoadBindingsJson(json, wrapper);
			CellTitle = JsonHelper2.GetString(wrapper, json, ResourceKeys.bpvj());
			CellSubtitle = JsonHelper2.GetString(wrapper, json, ResourceKeys.bsma());
			FirstCondition = BoolBindingAttr.ReadFrom(wrapper, json, ResourceKeys.bzmx());
			SecondCondition = BoolBindingAttr.ReadFrom(wrapper, json, ResourceKeys.bznb());
			ThirdCondition = BoolBindingAttr.ReadFrom(wrapper, json, ResourceKeys.bznc());
		}

		internal override string GetTagName()
		{
			return ResourceKeys.avdj();
		}

		/// <summary>
		/// Texts are written only when non-empty; the conditions are always passed to WriteBinding,
		/// in the order third, second, first.
		/// </summary>
		internal override void OnRenderAfter(HtmlPageWriter writer)
		{
			if (!string.IsNullOrEmpty(CellTitle))
			{
				writer.CurrentWriter().WriteIdValue(ResourceKeys.bpvj(), CellTitle);
			}
			if (!string.IsNullOrEmpty(CellSubtitle))
			{
				writer.CurrentWriter().WriteIdValue(ResourceKeys.bsma(), CellSubtitle);
			}
			this.WriteBinding(writer, ResourceKeys.bznd(), ThirdCondition, ResourceKeys.ahvp());
			this.WriteBinding(writer, ResourceKeys.bzne(), SecondCondition, ResourceKeys.ahvp());
			this.WriteBinding(writer, ResourceKeys.bslx(), FirstCondition, ResourceKeys.ahvp());
			// Looks up a binding named aqcl() for this model in the writer; when one exists it is
			// written as a child before the base rendering finishes.
			BindingEntry binding = writer.FindBinding(this, ResourceKeys.aqcl());
			if (binding != null)
			{
				this.WriteChild(writer, binding);
			}
			base.OnRenderAfter(writer);
		}

		internal override List<string> GetClassList()
		{
			List<string> list = base.GetClassList();
			list.Add(ResourceKeys.avdj());
			return list;
		}

		internal static ListCell ResolveDesigner()
		{
			return ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.zmlistcellDesigner) as ListCell;
		}
	}
	/// <summary>
	/// Same fields, JSON keys and render order as ListCell, but without the named child lookup and
	/// with avdv() as tag and extra class.
	/// </summary>
	internal class ScrollList : VerticalFlex
	{
		internal const string ScrollListTitle = "滚动列表";

		internal string ItemTitle = string.Empty;

		internal string ItemSubtitle = string.Empty;

		internal BoolBindingAttr FirstCondition = new BoolBindingAttr();

		internal BoolBindingAttr SecondCondition = new BoolBindingAttr();

		internal BoolBindingAttr ThirdCondition = new BoolBindingAttr();

		internal override void SaveBindingsJson(JObject json, PreCompileWrapper wrapper)
		{
			base.SaveBindingsJson(json, wrapper);
			JsonHelper2.AddString(wrapper, ItemTitle, json, ResourceKeys.bpvj());
			JsonHelper2.AddString(wrapper, ItemSubtitle, json, ResourceKeys.bsma());
			JsonHelper2.AddAttrAlways(wrapper, FirstCondition, json, ResourceKeys.bzmx());
			JsonHelper2.AddAttrAlways(wrapper, SecondCondition, json, ResourceKeys.bznb());
			JsonHelper2.AddAttrAlways(wrapper, ThirdCondition, json, ResourceKeys.bznc());
		}

		internal override void LoadBindingsJson(JObject json, PreCompileWrapper wrapper)
		{
			base.LoadBindingsJson(json, wrapper);
			ItemTitle = JsonHelper2.GetString(wrapper, json, ResourceKeys.bpvj());
			ItemSubtitle = JsonHelper2.GetString(wrapper, json, ResourceKeys.bsma());
			FirstCondition = BoolBindingAttr.ReadFrom(wrapper, json, ResourceKeys.bzmx());
			SecondCondition = BoolBindingAttr.ReadFrom(wrapper, json, ResourceKeys.bznb());
			ThirdCondition = BoolBindingAttr.ReadFrom(wrapper, json, ResourceKeys.bznc());
		}

		internal override string GetTagName()
		{
			return ResourceKeys.avdv();
		}

		/// <summary>
		/// Writes the title and subtitle only if non-empty, then the three condition bindings from
		/// third to first, then the base output.
		/// </summary>
		internal override void OnRenderAfter(HtmlPageWriter writer)
		{
			if (!string.IsNullOrEmpty(ItemTitle))
			{
				writer.CurrentWriter().WriteIdValue(ResourceKeys.bpvj(), ItemTitle);
			}
			if (!string.IsNullOrEmpty(ItemSubtitle))
			{
				writer.CurrentWriter().WriteIdValue(ResourceKeys.bsma(), ItemSubtitle);
			}
			this.WriteBinding(writer, ResourceKeys.bznd(), ThirdCondition, ResourceKeys.ahvp());
			this.WriteBinding(writer, ResourceKeys.bzne(), SecondCondition, ResourceKeys.ahvp());
			this.WriteBinding(writer, ResourceKeys.bslx(), FirstCondition, ResourceKeys.ahvp());
			base.OnRenderAfter(writer);
		}

		internal override List<string> GetClassList()
		{
			List<string> list = base.GetClassList();
			list.Add(ResourceKeys.avdv());
			return list;
		}

		internal static ScrollList ResolveDesigner()
		{
			return ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.zmlistDesigner) as ScrollList;
		}
	}
	/// <summary>
	/// Same shape as ScrollList for a list header, using avcz() as both its tag name and its added
	/// class.
	/// </summary>
	internal class ListHeader : VerticalFlex
	{
		internal const string ListHeaderTitle = "滚动列表头";

		internal string HeaderTitle = string.Empty;

		internal string HeaderSubtitle = string.Empty;

		internal BoolBindingAttr FirstCondition = new BoolBindingAttr();

		internal BoolBindingAttr SecondCondition = new BoolBindingAttr();

		internal BoolBindingAttr ThirdCondition = new BoolBindingAttr();

		internal override void SaveBindingsJson(JObject json, PreCompileWrapper wrapper)
		{
			base.SaveBindingsJson(json, wrapper);
			JsonHelper2.AddString(wrapper, HeaderTitle, json, ResourceKeys.bpvj());
			JsonHelper2.AddString(wrapper, HeaderSubtitle, json, ResourceKeys.bsma());
			JsonHelper2.AddAttrAlways(wrapper, FirstCondition, json, ResourceKeys.bzmx());
			JsonHelper2.AddAttrAlways(wrapper, SecondCondition, json, ResourceKeys.bznb());
			JsonHelper2.AddAttrAlways(wrapper, ThirdCondition, json, ResourceKeys.bznc());
		}

		internal override void LoadBindingsJson(JObject json, PreCompileWrapper wrapper)
		{
			base.LoadBindingsJson(json, wrapper);
			HeaderTitle = JsonHelper2.GetString(wrapper, json, ResourceKeys.bpvj());
			HeaderSubtitle = JsonHelper2.GetString(wrapper, json, ResourceKeys.bsma());
			FirstCondition = BoolBindingAttr.ReadFrom(wrapper, json, ResourceKeys.bzmx());
			SecondCondition = BoolBindingAttr.ReadFrom(wrapper, json, ResourceKeys.bznb());
			ThirdCondition = BoolBindingAttr.ReadFrom(wrapper, json, ResourceKeys.bznc());
		}

		internal override string GetTagName()
		{
			return ResourceKeys.avcz();
		}

		internal override void OnRenderAfter(HtmlPageWriter writer)
		{
			if (!string.IsNullOrEmpty(HeaderTitle))
			{
				writer.CurrentWriter().WriteIdValue(ResourceKeys.bpvj(), HeaderTitle);
			}
			if (!string.IsNullOrEmpty(HeaderSubtitle))
			{
				writer.CurrentWriter().WriteIdValue(ResourceKeys.bsma(), HeaderSubtitle);
			}
			this.WriteBinding(writer, ResourceKeys.bznd(), ThirdCondition, ResourceKeys.ahvp());
			this.WriteBinding(writer, ResourceKeys.bzne(), SecondCondition, ResourceKeys.ahvp());
			this.WriteBinding(writer, ResourceKeys.bslx(), FirstCondition, ResourceKeys.ahvp());
			base.OnRenderAfter(writer);
		}

		internal override List<string> GetClassList()
		{
			List<string> list = base.GetClassList();
			list.Add(ResourceKeys.avcz());
			return list;
		}

		internal static ListHeader ResolveDesigner()
		{
			return ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.zmlistheaderDesigner) as ListHeader;
		}
	}
	/// <summary>
	/// Vertical flex model for a tree: label, item source, child key, id key, parent key and a
	/// check condition are saved as JSON and written as attributes after its children.
	/// </summary>
	internal class TreeView : VerticalFlex
	{
		internal const string TreeTitle = "树tree";

		internal string LabelText = string.Empty;

		internal string ItemsSource = string.Empty;

		internal string ChildrenKey = string.Empty;

		/// <summary>
		/// Starts as ResourceKeys.akjy() but LoadBindingsJson overwrites it with the value stored
		/// under bznj.
		/// </summary>
		internal string IdKey = ResourceKeys.akjy();

		internal BoolBindingAttr CheckCondition = new BoolBindingAttr();

		internal string ParentKey = string.Empty;

		/// <summary>
		/// JSON keys differ from the ones used when rendering; for example ItemsSource is saved
		/// under bznh but rendered under bsmr.
		/// </summary>
		internal override void SaveBindingsJson(JObject json, PreCompileWrapper wrapper)
		{
			base.SaveBindingsJson(json, wrapper);
			JsonHelper2.AddString(wrapper, LabelText, json, ResourceKeys.bsmu());
			JsonHelper2.AddString(wrapper, ItemsSource, json, ResourceKeys.bznh());
			JsonHelper2.AddString(wrapper, ChildrenKey, json, ResourceKeys.bsmq());
			JsonHelper2.AddString(wrapper, ParentKey, json, ResourceKeys.bzni());
			JsonHelper2.AddString(wrapper, IdKey, json, ResourceKeys.bznj());
			JsonHelper2.AddAttrAlways(wrapper, CheckCondition, json, ResourceKeys.bvtf());
		}

		internal override void LoadBindingsJson(JObject json, PreCompileWrapper wrapper)
		{
			base.LoadBindingsJson(json, wrapper);
			LabelText = JsonHelper2.GetString(wrapper, json, ResourceKeys.bsmu());
			ItemsSource = JsonHelper2.GetString(wrapper, json, ResourceKeys.bznh());
			ChildrenKey = JsonHelper2.GetString(wrapper, json, ResourceKeys.bsmq());
			ParentKey = JsonHelper2.GetString(wrapper, json, ResourceKeys.bzni());
			IdKey = JsonHelper2.GetString(wrapper, json, ResourceKeys.bznj());
			CheckCondition = BoolBindingAttr.ReadFrom(wrapper, json, ResourceKeys.bvtf());
		}

		internal override string GetTagName()
		{
			return ResourceKeys.asdc();
		}

		/// <summary>
		/// After the base handling, every named child binding adds a class value whose name is the
		/// child's name and whose value is its binding path.
		/// </summary>
		internal override void OnWriteNamedChild(HtmlPageWriter writer, string name, BindingEntry binding)
		{
			base.OnWriteNamedChild(writer, name, binding);
			writer.CurrentWriter().WriteClassValue(name, binding.GetPath());
		}

		internal override void OnRenderAfter(HtmlPageWriter writer)
		{
			if (!string.IsNullOrEmpty(ItemsSource))
			{
				writer.CurrentWriter().WriteIdValue(ResourceKeys.bsmr(), ItemsSource);
			}
			this.WriteBinding(writer, ResourceKeys.bsmp(), CheckCondition, ResourceKeys.ahvp());
			if (!string.IsNullOrEmpty(ChildrenKey))
			{
				writer.CurrentWriter().WriteIdValue(ResourceKeys.bsmq(), ChildrenKey);
			}
			// IdKey and ParentKey are written on every render even when empty, unlike the other
			// tree attributes, which are skipped when empty.
			writer.CurrentWriter().WriteQuotedAttribute(ResourceKeys.bsms(), IdKey, true);
			writer.CurrentWriter().WriteQuotedAttribute(ResourceKeys.bsmt(), ParentKey, true);
			if (!string.IsNullOrEmpty(LabelText))
			{
				writer.CurrentWriter().WriteIdValue(ResourceKeys.bsmu(), LabelText);
			}
			base.OnRenderAfter(writer);
		}

		internal override List<string> GetClassList()
		{
			List<string> list = base.GetClassList();
			list.Add(ResourceKeys.asdc());
			return list;
		}

		internal static TreeView ResolveDesigner()
		{
			return ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.zmtreeDesigner) as TreeView;
		}
	}
}
namespace CodeGen.Pages
{
	/// <summary>
	/// Base design model for a progress bar: a percent value, a height and leading content text,
	/// plus a bound value captured from a named child and written after rendering.
	/// </summary>
	internal class ProgressBar : BaseDesignModel
	{
		internal const string DesignerName = "progressDesigner";

		internal const string ProgressTitle = "进度条";

		/// <summary>
		/// Default 50 under akes, while BarHeight defaults to 7 under aker; both are replaced on
		/// load.
		/// </summary>
		internal int PercentValue = 50;

		internal int BarHeight = 7;

		internal string ContentText = ResourceKeys.ahpr();

		private BindingEntry valueBinding;

		internal override void SaveBindingsJson(JObject json, PreCompileWrapper wrapper)
		{
			base.SaveBindingsJson(json, wrapper);
			JsonHelper2.AddInt(wrapper, PercentValue, json, ResourceKeys.akes());
			JsonHelper2.AddInt(wrapper, BarHeight, json, ResourceKeys.aker());
			JsonHelper2.AddString(wrapper, ContentText, json, ResourceKeys.bepl());
		}

		/// <summary>
		/// Adds the order class only when Order is above zero and the base list does not already
		/// hold it: with Order 3 it adds bjta() + "3", with Order 0 it adds nothing.
		/// </summary>
		internal override List<string> GetClassList()
		{
			List<string> list = new List<string>();
			list.AddRange(base.GetClassList());
			if (Order > 0)
			{
				string text = ResourceKeys.bjta() + Order.ToString();
				if (!list.Contains(text))
				{
					list.Add(text);
				}
			}
			return list;
		}

		private BindingEntry GetValueBinding()
		{
			return valueBinding;
		}

		private void SetValueBinding(BindingEntry binding)
		{
			valueBinding = binding;
		}

		/// <summary>
		/// Keeps only the binding of the child named aizf(); other names are ignored and the base
		/// is not called.
		/// </summary>
		internal override void RenderNamedChild(HtmlPageWriter writer, string name, BindingEntry binding)
		{
			if (name == ResourceKeys.aizf())
			{
				SetValueBinding(binding);
			}
		}

		/// <summary>
		/// Base output is written first, then the stored binding's path as a class value under
		/// aizf(), only if a binding was captured and its path is non-empty.
		/// </summary>
		internal override void OnRenderAfter(HtmlPageWriter writer)
		{
			base.OnRenderAfter(writer);
			if (GetValueBinding() != null && !string.IsNullOrEmpty(GetValueBinding().GetPath()))
			{
				writer.CurrentWriter().WriteClassValue(ResourceKeys.aizf(), GetValueBinding().GetPath());
			}
		}

		internal override void LoadBindingsJson(JObject json, PreCompileWrapper wrapper)
		{
			base.LoadBindingsJson(json, wrapper);
			PercentValue = JsonHelper2.GetInt(wrapper, json, ResourceKeys.akes());
			BarHeight = JsonHelper2.GetInt(wrapper, json, ResourceKeys.aker());
			ContentText = JsonHelper2.GetString(wrapper, json, ResourceKeys.bepl());
		}

		internal override string GetTagName()
		{
			return ResourceKeys.avru();
		}

		/// <summary>
		/// Writes ContentText raw as the element's leading content and skips the base
		/// OnRenderBefore.
		/// </summary>
		internal override void OnRenderBefore(HtmlPageWriter writer)
		{
			writer.CurrentWriter().WriteString(ContentText);
		}

		internal static ProgressBar ResolveDesigner()
		{
			// Looks the model up by the string ResourceKeys.baav() instead of a ModelTagStyle
			// value, then casts with `as`, giving null on a type mismatch.
			return ModelRegistry2.Instance.CreateModelFor(ResourceKeys.baav()) as ProgressBar;
		}
	}
}
namespace PageGeneration
{
	/// <summary>
	/// Control model holding a maximum count, a collapsible flag and a list of CellItem entries,
	/// all saved and loaded together with the base bindings.
	/// </summary>
	internal class ItemCollection : ControlDesignModel
	{
		internal int MaxItems = 5;

		internal bool IsCollapsible;

		/// <summary>
		/// Holds the CellItem entries whose own SaveBindingsJson and LoadBindingsJson define each
		/// item's JSON shape inside the ajer list.
		/// </summary>
		internal List<CellItem> Items = new List<CellItem>();

		internal ItemCollection()
		{
		}

		internal override void SaveBindingsJson(JObject json, PreCompileWrapper wrapper)
		{
			base.SaveBindingsJson(json, wrapper);
			JsonHelper2.AddInt(wrapper, MaxItems, json, ResourceKeys.auhi());
			JsonHelper2.AddBool(wrapper, IsCollapsible, json, ResourceKeys.btim());
			JsonHelper2.AddList(wrapper, Items, json, ResourceKeys.ajer());
		}

		internal override void LoadBindingsJson(JObject json, PreCompileWrapper wrapper)
		{
			base.LoadBindingsJson(json, wrapper);
			MaxItems = JsonHelper2.GetInt(wrapper, json, ResourceKeys.auhi());
			IsCollapsible = JsonHelper2.GetBool(wrapper, json, ResourceKeys.btim());
			// Replaces the whole list with a new one built by GetAttrList<CellItem>, so items
			// added before loading are not kept.
			Items = JsonHelper2.GetAttrList<CellItem>(wrapper, json, ResourceKeys.ajer());
		}
	}
}
namespace App.Layouts
{
	/// <summary>
	/// One entry of an ItemCollection: a value, a label and a selected flag stored under aizf, ajtx
	/// and bnqp.
	/// </summary>
	internal class CellItem : BaseAttr
	{
		internal string Value = string.Empty;

		internal string Label = string.Empty;

		internal bool Selected;

		internal override void SaveBindingsJson(JObject json, PreCompileWrapper wrapper)
		{
			SaveBindingsJson(json, wrapper);
			// The value uses the aizf key, the same key ProgressBar uses to name its bound child.
			JsonHelper2.AddString(wrapper, Value, json, ResourceKeys.aizf());
			JsonHelper2.AddString(wrapper, Label, json, ResourceKeys.ajtx());
			JsonHelper2.AddBool(wrapper, Selected, json, ResourceKeys.bnqp());
		}

		internal override void LoadBindingsJson(JObject json, PreCompileWrapper wrapper)
		{
			LoadBindingsJson(json, wrapper);
			Value = JsonHelper2.GetString(wrapper, json, ResourceKeys.aizf());
			Label = JsonHelper2.GetString(wrapper, json, ResourceKeys.ajtx());
			Selected = JsonHelper2.GetBool(wrapper, json, ResourceKeys.bnqp());
		}
	}
}
