/*
 * Holds the design-time settings of a condition filter component and turns them into page output.
 * Each class saves its fields into a JObject and loads them back: the base class is called first,
 * then each field is read or written under a fixed ResourceKeys key. A field's save key and load
 * key must match. Nested settings objects go through AddAttrAlways/GetAttr and lists go through
 * AddList/GetAttrList, so the JSON nests the same way the objects do. At render time,
 * OnRenderBefore uses the page's bindings and the model's filter and sort lists to decide which
 * blocks to write. It writes markup through the page's current UiTransWriter and script members
 * into the page's outer and inner outputs, and ties them together with names built from the
 * model's Order.
 */
using System;
using System.Collections.Generic;
using App.Codegen;
using Attributes;
using Core;
using Core2;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys;
using QuanoTec.Sys.Global;
// ReSharper disable once CheckNamespace

namespace Models
{
	/// <summary>
	/// Design model whose fields are stored under keys that must stay the same between
	/// SaveBindingsJson and LoadBindingsJson. Keys are paired by field, not by position, so the two
	/// methods may list fields in any order.
	/// </summary>
	internal class ConditionFilterModel : BaseDesignModel
	{
		#region 公共属性
		internal int RowCount;
		internal int ColumnCount;
		internal int GapX;
		internal int GapY;
		/// <summary>
		/// The initializers on this and the other object fields only give values until
		/// LoadBindingsJson runs. Loading assigns whatever GetAttr returns.
		/// </summary>
		internal HeaderSettings HeaderBar = new HeaderSettings();
		internal GridSettings Grid = new GridSettings();
		/// <summary>
		/// Drives the filter rows in OnRenderBefore. An entry is rendered only when both its Key
		/// and its Title are non-empty.
		/// </summary>
		internal List<TableConfig> FilterItems = new List<TableConfig>();
		internal NameList Layout2 = new NameList();
		/// <summary>
		/// When true, the filter panel is rendered even if FilterItems is empty, and an extra block
		/// with two buttons is added.
		/// </summary>
		internal bool ShowBlank;
		/// <summary>
		/// When non-empty, these entries are rendered instead of the bound sort data. They also
		/// make hasSort true on their own.
		/// </summary>
		internal List<ToggleConfig> SortItems = new List<ToggleConfig>();
		internal List<SpacerBlock> GroupItems = new List<SpacerBlock>();
		internal string TitleText = string.Empty;
		internal string Name = string.Empty;
		internal string Category = string.Empty;
		internal string Tooltip = string.Empty;
		internal SeriesConfig Button = new SeriesConfig();
		internal string Footer = string.Empty;
		internal List<EmptyBlock> Params = new List<EmptyBlock>();
		internal string Template = string.Empty;
		internal int PageSize;
		internal string Description2 = string.Empty;
		internal GroupConfig Border = new GroupConfig();
		internal TagList Header = new TagList();
		#endregion

		public ConditionFilterModel()
			: base()
		{
		}

		/// <summary>
		/// Calls the base first, then writes each field. To add a property, add a matching Add call
		/// here and a Get call in LoadBindingsJson, both using the same key.
		/// </summary>
		internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject json, PreCompileWrapper context)
		{
			#region <<生成设计代码>> 先将属性加载到Json,再封装成字符串.
			base.SaveBindingsJson(json, context);
			#region 加载属性信息
			JsonHelper2.AddAttrAlways(context, Border, json, ResourceKeys.bpab());
			JsonHelper2.AddAttrAlways(context, Header, json, ResourceKeys.bpac());
			JsonHelper2.AddInt(context, RowCount, json, ResourceKeys.bozy());
			JsonHelper2.AddInt(context, ColumnCount, json, ResourceKeys.bpbl());
			JsonHelper2.AddInt(context, GapX, json, ResourceKeys.bpbm());
			JsonHelper2.AddInt(context, GapY, json, ResourceKeys.bpbn());
			JsonHelper2.AddAttrAlways(context, HeaderBar, json, ResourceKeys.bpbo());
			JsonHelper2.AddAttrAlways(context, Grid, json, ResourceKeys.bpbp());
			JsonHelper2.AddList(context, FilterItems, json, ResourceKeys.bpbq());
			JsonHelper2.AddAttrAlways(context, Layout2, json, ResourceKeys.bpbr());
			JsonHelper2.AddBool(context, ShowBlank, json, ResourceKeys.bpbs());
			JsonHelper2.AddList(context, SortItems, json, ResourceKeys.bpbt());
			JsonHelper2.AddList(context, GroupItems, json, ResourceKeys.bpbu());
			JsonHelper2.AddString(context, TitleText, json, ResourceKeys.bpbv());
			JsonHelper2.AddString(context, Name, json, ResourceKeys.bpbw());
			JsonHelper2.AddString(context, Category, json, ResourceKeys.bpbx());
			JsonHelper2.AddString(context, Tooltip, json, ResourceKeys.bpby());
			JsonHelper2.AddAttrAlways(context, Button, json, ResourceKeys.bpbz());
			JsonHelper2.AddString(context, Footer, json, ResourceKeys.bpca());
			JsonHelper2.AddList(context, Params, json, ResourceKeys.bbps());
			JsonHelper2.AddString(context, Template, json, ResourceKeys.bpcb());
			JsonHelper2.AddInt(context, PageSize, json, ResourceKeys.bpcc());
			JsonHelper2.AddString(context, Description2, json, ResourceKeys.ajsw());
			#endregion
			#endregion
		}

		/// <summary>
		/// Calls the base first, then assigns every field, including the ones that had default
		/// instances. Each read uses the same key the field was saved under.
		/// </summary>
		internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject json, PreCompileWrapper context)
		{
			base.LoadBindingsJson(json, context);
			#region <<属性解析>> 从Json中把属性值加载到变量
			#region 属性赋值
			Border = JsonHelper2.GetAttr<GroupConfig>(context, json, ResourceKeys.bpab());
			Header = JsonHelper2.GetAttr<TagList>(context, json, ResourceKeys.bpac());
			RowCount = JsonHelper2.GetInt(context, json, ResourceKeys.bozy());
			ColumnCount = JsonHelper2.GetInt(context, json, ResourceKeys.bpbl());
			GapX = JsonHelper2.GetInt(context, json, ResourceKeys.bpbm());
			GapY = JsonHelper2.GetInt(context, json, ResourceKeys.bpbn());
			HeaderBar = JsonHelper2.GetAttr<HeaderSettings>(context, json, ResourceKeys.bpbo());
			Grid = JsonHelper2.GetAttr<GridSettings>(context, json, ResourceKeys.bpbp());
			FilterItems = JsonHelper2.GetAttrList<TableConfig>(context, json, ResourceKeys.bpbq());
			Layout2 = JsonHelper2.GetAttr<NameList>(context, json, ResourceKeys.bpbr());
			ShowBlank = JsonHelper2.GetBool(context, json, ResourceKeys.bpbs());
			SortItems = JsonHelper2.GetAttrList<ToggleConfig>(context, json, ResourceKeys.bpbt());
			GroupItems = JsonHelper2.GetAttrList<SpacerBlock>(context, json, ResourceKeys.bpbu());
			TitleText = JsonHelper2.GetString(context, json, ResourceKeys.bpbv());
			Name = JsonHelper2.GetString(context, json, ResourceKeys.bpbw());
			Category = JsonHelper2.GetString(context, json, ResourceKeys.bpbx());
			Tooltip = JsonHelper2.GetString(context, json, ResourceKeys.bpby());
			Button = JsonHelper2.GetAttr<SeriesConfig>(context, json, ResourceKeys.bpbz());
			Footer = JsonHelper2.GetString(context, json, ResourceKeys.bpca());
			Params = JsonHelper2.GetAttrList<EmptyBlock>(context, json, ResourceKeys.bbps());
			Template = JsonHelper2.GetString(context, json, ResourceKeys.bpcb());
			PageSize = JsonHelper2.GetInt(context, json, ResourceKeys.bpcc());
			Description2 = JsonHelper2.GetString(context, json, ResourceKeys.ajsw());
			#endregion
			#endregion
		}

		/// <summary>
		/// Returns a single class name. It is the same key that OnRenderBefore writes as the class
		/// of the root header.
		/// </summary>
		internal override List<string> GetClassList()
		{
			return new List<string>() { ResourceKeys.bpcd() };
		}

		/// <summary>
		/// Writes one component. First it registers selects in the default scope. Then it opens the
		/// root header and writes three script members to OuterOutput. After that come the optional
		/// query/action row, filter panel and sort/submit bar, each chosen by flags computed up
		/// front. Finally it closes the root, may write a statement to InnerOutput, and calls the
		/// base last.
		/// </summary>
		internal override void OnRenderBefore(HtmlPageWriter page)
		{
			ConditionFilterModel model = this;
			UiTransWriter ui = page.CurrentWriter();
			// The model's Order is appended so several instances on one page get distinct ids. For
			// example, Order 3 gives the prefix followed by "3".
			String scopeId = ResourceKeys.bjta() + model.Order.ToString();
			// Begin and End must stay paired so the selects registered between them land in the
			// default scope.
			page.BeginDefaultScope();
			page.ApplySelects(scopeId + ResourceKeys.bpce(), new[] { ResourceKeys.akej(), ResourceKeys.bpcf() });
			page.EndDefaultScope();
			// Root header. It is closed near the end of the method, just before the InnerOutput
			// step.
			ui.WriteHeaderOpen();
			ui.WriteClassAttribute(new[] { ResourceKeys.bpcd() });
			ui.WriteIndent();
			// These four names use the same prefix-plus-Order scheme. They link the script members
			// written to OuterOutput to the markup elements that carry them through
			// WriteClassIdValue.
			String submitName = ResourceKeys.bpcg() + model.Order.ToString();
			String resetName = ResourceKeys.bpch() + model.Order.ToString();
			String stateName = ResourceKeys.bpci() + model.Order.ToString();
			String loadName = ResourceKeys.bpcj() + model.Order.ToString();
			BindingEntry queryBinding = page.FindBinding(model, ResourceKeys.aqee());
			// A binding counts only if it exists and has a non-empty path. A binding with an empty
			// path is treated the same as no binding.
			Boolean hasQuery = queryBinding != null && !String.IsNullOrEmpty(queryBinding.GetPath());
			BindingEntry actionBinding = page.FindBinding(model, ResourceKeys.aqdn());
			Boolean hasAction = actionBinding != null && !String.IsNullOrEmpty(actionBinding.GetPath());
			Boolean hasFilters = model.FilterItems != null && model.FilterItems.Count > 0;
			// The filter panel shows when there are filter items or ShowBlank is set. This flag
			// also controls the submit area in the sort bar.
			Boolean showFilterPanel = hasFilters || model.ShowBlank;
			BindingEntry sortBinding = page.FindBinding(model, ResourceKeys.aqeo());
			// Because && binds tighter than ||, this is true when SortItems has entries, or when
			// the sort binding has a non-empty path.
			Boolean hasSort = model.SortItems != null && model.SortItems.Count > 0 || (sortBinding != null && !String.IsNullOrEmpty(sortBinding.GetPath()));
			// Declares the state member before the submit and reset members below, which both
			// refer to stateName.
			page.AddAttr(stateName, ResourceKeys.ahvp());
			// Writes the submit and reset members. Each is separated by a comma when the output
			// already has content, and each appends a different suffix to stateName. The load
			// member follows with its own suffix.
			page.OuterOutput.WriteCommaIfNotEmpty();
			page.OuterOutput.WriteLine();
			page.OuterOutput.WriteString(submitName);
			page.OuterOutput.WriteString(ResourceKeys.bpck());
			page.OuterOutput.WriteString(stateName + ResourceKeys.bpcl());
			page.OuterOutput.WriteString(ResourceKeys.bpcm());
			page.OuterOutput.WriteCommaIfNotEmpty();
			page.OuterOutput.WriteLine();
			page.OuterOutput.WriteString(resetName);
			page.OuterOutput.WriteString(ResourceKeys.bpck());
			page.OuterOutput.WriteString(stateName + ResourceKeys.bjim());
			page.OuterOutput.WriteString(ResourceKeys.bpcm());
			page.OuterOutput.WriteCommaIfNotEmpty();
			page.OuterOutput.WriteLine();
			page.OuterOutput.WriteString(loadName);
			page.OuterOutput.WriteString(ResourceKeys.bpcn());
			// Both operands are already-evaluated booleans, so the block is written when either
			// the query binding or the action binding has a path.
			if (hasQuery | hasAction)
			{
				ui.WriteHeaderOpen();
				ui.WriteClassAttribute(new[] { ResourceKeys.bpco() });
				ui.WriteBindingValue(ResourceKeys.bout());
				ui.WriteIndent();
				// Inner left header. It is written and closed even when only hasAction is true, so
				// it can be left empty.
				ui.WriteHeaderOpen();
				ui.WriteClassAttribute(new[] { ResourceKeys.bpcp() });
				ui.WriteIndent();
				if (hasQuery)
				{
					ui.WriteFieldOpen();
					ui.WriteClassAttribute(new[] { ResourceKeys.bpcq() });
					ui.WriteIndent();
					ui.WriteString(ResourceKeys.bpcr());
					ui.WriteFieldClose();
					// The label and value bindings are looked up only here. They may be null if
					// the page has none for these keys.
					BindingEntry labelBinding = page.FindBinding(model, ResourceKeys.aqeh());
					BindingEntry valueBinding = page.FindBinding(model, ResourceKeys.aqej());
					// The index starts at 0 and is passed by ref so RenderValueHashes can advance
					// it. isFirst is passed by value, so only the callee sees changes to it.
					Int32 index = 0;
					Boolean isFirst = true;
					page.RenderValueHashes(model, scopeId, queryBinding, labelBinding, valueBinding, ref index, isFirst);
				}
				ui.WriteHeaderClose();
				// Right-hand header that holds the action button, when there is one.
				ui.WriteHeaderOpen();
				ui.WriteClassAttribute(new[] { ResourceKeys.bpcs() });
				ui.WriteIndent();
				if (hasAction)
				{
					ui.WriteButtonOpen();
					ui.WriteClassAttribute(new[] { ResourceKeys.bpct() });
					ui.WriteQuotedAttribute(ResourceKeys.ahqd(), ResourceKeys.ajtx(), true);
					ui.WriteQuotedAttribute(ResourceKeys.ajsv(), ResourceKeys.bpct(), true);
					ui.WriteQuotedAttribute(ResourceKeys.ajwg(), ResourceKeys.bpct(), true);
					ui.WriteQuotedAttribute(ResourceKeys.aqfc(), ResourceKeys.bpcu(), true);
					ui.WriteQuotedAttribute(ResourceKeys.bpcv(), ResourceKeys.bpcw(), true);
					// Builds the button's target from the action binding's path, converter name
					// and fallback value. actionBinding is non-null here because hasAction is
					// true.
					String target = page.ResolveTarget(null, actionBinding.GetPath(), actionBinding.GetConverterName(), actionBinding.GetFallbackValue(), ResourceKeys.ahpr(), true, false);
					ui.WriteQuotedAttribute(ResourceKeys.aizf(), target, true);
					ui.WriteIndent();
					ui.WriteButtonClose();
					ui.WriteLineElement(ResourceKeys.avsi());
					// The load name is attached only when the page allows nesting. That links this
					// element to the load member written to OuterOutput.
					if (page.AllowsNesting)
					{
						ui.WriteClassIdValue(loadName);
					}
					// The global cache setting decides which of two fixed strings follows the
					// button.
					if (AppEnvironment.IsGlobalCacheDisabled())
					{
						ui.WriteString(ResourceKeys.bpcx());
					}
					else
					{
						ui.WriteString(ResourceKeys.bpcy());
					}
				}
				// Closes the right header, then the outer header opened at the start of this
				// block.
				ui.WriteHeaderClose();
				ui.WriteHeaderClose();
			}
			if (showFilterPanel)
			{
				ui.WriteHeaderOpen();
				ui.WriteClassAttribute(new[] { ResourceKeys.bpcz() });
				// With nesting, the panel gets a binding tied to stateName, an inner expression on
				// the state, and the reset id. Without nesting, none of these are written.
				if (page.AllowsNesting)
				{
					ui.WriteBindingValue(ResourceKeys.bpda() + stateName);
					ui.WriteJoinedValues(new[] { ui.BuildInnerExpression(stateName, ResourceKeys.bpdb(), ResourceKeys.ahpr()) });
					ui.WriteClassIdValue(resetName);
				}
				ui.WriteIndent();
				ui.WriteHeaderOpen();
				ui.WriteClassAttribute(new[] { ResourceKeys.bpdc() });
				// With nesting, the inner container gets its own state expression, using a
				// different key from the one on the outer panel.
				if (page.AllowsNesting)
				{
					ui.WriteJoinedValues(new[] { ui.BuildInnerExpression(stateName, ResourceKeys.bpdd(), ResourceKeys.ahpr()) });
				}
				ui.WriteIndent();
				ui.WriteHeaderOpen();
				ui.WriteClassAttribute(new[] { ResourceKeys.bpde() });
				ui.WriteIndent();
				if (hasFilters)
				{
					foreach (TableConfig item in model.FilterItems)
					{
						// Entries missing a Key or a Title are skipped silently. Nothing is
						// written for them, so they leave no empty row.
						if (!string.IsNullOrEmpty(item.Key) && !string.IsNullOrEmpty(item.Title))
						{
							// Three bindings are built for this entry alone. The list binding uses
							// item.Title as its path and item.Footer as its filter value. The
							// caption binding uses a fixed prefix plus item.Caption. The value
							// binding uses a fixed path.
							BindingEntry listEntry = new BindingEntry();
							listEntry.SetItemName(ResourceKeys.aqcm());
							listEntry.SetFilterValue(item.Footer);
							listEntry.SetPath(item.Title);
							listEntry.Kind = DatasBindingType.List;
							BindingEntry listBinding = listEntry;
							BindingEntry captionEntry = new BindingEntry();
							captionEntry.SetPath(ResourceKeys.aqcp() + item.Caption);
							captionEntry.Kind = DatasBindingType.Propery;
							BindingEntry captionBinding = captionEntry;
							BindingEntry valueEntry = new BindingEntry();
							valueEntry.SetPath(ResourceKeys.aqek());
							valueEntry.Kind = DatasBindingType.Propery;
							BindingEntry valueBinding = valueEntry;
							ui.WriteHeaderOpen();
							ui.WriteClassAttribute(new[] { ResourceKeys.bpdf() });
							ui.WriteIndent();
							ui.WriteHeaderOpen();
							ui.WriteClassAttribute(new[] { ResourceKeys.bpdg() });
							ui.WriteIndent();
							ui.WriteFieldOpen();
							ui.WriteClassAttribute(new[] { ResourceKeys.bpdh() });
							ui.WriteIndent();
							ui.WritePanelOpen();
							ui.WriteClassAttribute(new[] { ResourceKeys.bpdi() });
							ui.WriteIndent();
							// item.Key is written as the visible label text of the row.
							ui.WriteString(item.Key);
							ui.WritePanelClose();
							ui.WriteFieldClose();
							ui.WriteHeaderClose();
							ui.WriteHeaderOpen();
							ui.WriteClassAttribute(new[] { ResourceKeys.bpdj() });
							ui.WriteIndent();
							// The index is reset for each filter item, so numbering in
							// RenderSimpleHashes starts at 0 every row.
							Int32 itemIndex = 0;
							page.RenderSimpleHashes(model, listBinding, captionBinding, valueBinding, ref itemIndex);
							ui.WriteHeaderClose();
							ui.WriteHeaderClose();
						}
					}
				}
				if (model.ShowBlank)
				{
					// The blank block reuses the row classes of the filter items, but writes a
					// fixed label and an empty value header in place of bound hashes.
					ui.WriteHeaderOpen();
					ui.WriteClassAttribute(new[] { ResourceKeys.bpdk() });
					ui.WriteIndent();
					ui.WriteHeaderOpen();
					ui.WriteClassAttribute(new[] { ResourceKeys.bpdg() });
					ui.WriteIndent();
					ui.WriteFieldOpen();
					ui.WriteClassAttribute(new[] { ResourceKeys.bpdh() });
					ui.WriteIndent();
					ui.WriteFieldOpen();
					ui.WriteClassAttribute(new[] { ResourceKeys.bpdi() });
					ui.WriteIndent();
					ui.WriteString(ResourceKeys.bpdl());
					ui.WriteFieldClose();
					ui.WriteFieldClose();
					ui.WriteHeaderClose();
					ui.WriteHeaderOpen();
					ui.WriteClassAttribute(new[] { ResourceKeys.bpdj() });
					ui.WriteIndent();
					ui.WriteHeaderClose();
					ui.WriteHeaderOpen();
					ui.WriteClassAttribute(new[] { ResourceKeys.bpdm() });
					ui.WriteIndent();
					// First of two buttons. It differs from the second by its id/name key and by
					// an extra attribute.
					ui.WriteButtonOpen();
					ui.WriteClassAttribute(new[] { ResourceKeys.ahpr() });
					ui.WriteQuotedAttribute(ResourceKeys.ahqd(), ResourceKeys.ajtx(), true);
					ui.WriteQuotedAttribute(ResourceKeys.ajsv(), ResourceKeys.bpdn(), true);
					ui.WriteQuotedAttribute(ResourceKeys.ajwg(), ResourceKeys.bpdn(), true);
					ui.WriteQuotedAttribute(ResourceKeys.aqfc(), ResourceKeys.bpdo(), true);
					ui.WriteQuotedAttribute(ResourceKeys.bpcv(), ResourceKeys.bpcw(), true);
					ui.WriteQuotedAttribute(ResourceKeys.bpdp(), ResourceKeys.bpdq(), true);
					ui.WriteIndent();
					ui.WriteButtonClose();
					ui.WriteFieldOpen();
					ui.WriteClassAttribute(new[] { ResourceKeys.bpdr() });
					ui.WriteIndent();
					ui.WriteString(ResourceKeys.bjfy());
					ui.WriteFieldClose();
					// Second button, followed by its own text field.
					ui.WriteButtonOpen();
					ui.WriteClassAttribute(new[] { ResourceKeys.ahpr() });
					ui.WriteQuotedAttribute(ResourceKeys.ahqd(), ResourceKeys.ajtx(), true);
					ui.WriteQuotedAttribute(ResourceKeys.ajsv(), ResourceKeys.bpds(), true);
					ui.WriteQuotedAttribute(ResourceKeys.ajwg(), ResourceKeys.bpds(), true);
					ui.WriteQuotedAttribute(ResourceKeys.aqfc(), ResourceKeys.bpdo(), true);
					ui.WriteQuotedAttribute(ResourceKeys.bpcv(), ResourceKeys.bpcw(), true);
					ui.WriteIndent();
					ui.WriteButtonClose();
					ui.WriteFieldOpen();
					ui.WriteClassAttribute(new[] { ResourceKeys.bpdt() });
					ui.WriteIndent();
					ui.WriteString(ResourceKeys.bhvj());
					ui.WriteFieldClose();
					ui.WriteHeaderClose();
					ui.WriteHeaderClose();
				}
				// Closes the items header opened just after the state container.
				ui.WriteHeaderClose();
				// Footer holding the reset control. It is linked to the reset member by resetName.
				ui.WriteHeaderOpen();
				ui.WriteClassAttribute(new[] { ResourceKeys.bpdu() });
				ui.WriteIndent();
				ui.WritePanelOpen();
				ui.WriteClassAttribute(new[] { ResourceKeys.bpdv() });
				ui.WriteClassIdValue(resetName);
				ui.WriteIndent();
				ui.WriteString(ResourceKeys.bhmb());
				ui.WritePanelClose();
				ui.WriteHeaderClose();
				// Closes the state container and then the filter panel header.
				ui.WriteHeaderClose();
				ui.WriteHeaderClose();
			}
			// The bar is written whenever there is sort content or a filter panel. The filter
			// panel alone is enough, because the submit area lives in this bar.
			if (hasSort || showFilterPanel)
			{
				ui.WriteHeaderOpen();
				ui.WriteClassAttribute(new[] { ResourceKeys.bpdw() });
				// With nesting, the bar gets a binding only when there is no sort content, i.e.
				// when only the submit area will appear.
				if (page.AllowsNesting && !hasSort)
				{
					ui.WriteBindingValue(ResourceKeys.bouw());
				}
				ui.WriteIndent();
				// Local SortItems take precedence. When the list has entries, any sort binding is
				// ignored.
				if (model.SortItems != null && model.SortItems.Count > 0)
				{
					foreach (ToggleConfig toggle in model.SortItems)
					{
						ui.WriteHeaderOpen();
						// The class suffix depends on Collapsed: one key for collapsed entries,
						// another otherwise.
						ui.WriteClassAttribute(new[] { ResourceKeys.bpdx() + (toggle.Collapsed ? ResourceKeys.bpdy() : ResourceKeys.ahpr()) });
						ui.WriteIndent();
						ui.WriteRowWithClass();
						// toggle.Tooltip is used as the element's id, and toggle.Color as its
						// text.
						ui.WriteIdAttribute(toggle.Tooltip);
						ui.WriteTitleAttribute(ResourceKeys.bkes());
						ui.WriteIndent();
						ui.WriteFieldOpen();
						ui.WriteClassAttribute(new[] { ResourceKeys.bkjn() });
						ui.WriteIndent();
						ui.WriteString(toggle.Color);
						ui.WriteFieldClose();
						// Only collapsed entries get the extra field containing two empty form
						// elements.
						if (toggle.Collapsed)
						{
							ui.WriteFieldOpen();
							ui.WriteClassAttribute(new[] { ResourceKeys.bkjo() });
							ui.WriteIndent();
							ui.WriteFormOpen();
							ui.WriteClassAttribute(new[] { ResourceKeys.bpdz() });
							ui.WriteIndent();
							ui.WriteFormClose();
							ui.WriteFormOpen();
							ui.WriteClassAttribute(new[] { ResourceKeys.bkjs() });
							ui.WriteIndent();
							ui.WriteFormClose();
							ui.WriteFieldClose();
						}
						ui.WriteRowClose();
						ui.WriteHeaderClose();
					}
				}
				else
				{
					// These bindings are looked up even when the sort binding turns out to be
					// unusable. In that case they go unused.
					BindingEntry sortNameBinding = page.FindBinding(model, ResourceKeys.aqer());
					BindingEntry sortTextBinding = page.FindBinding(model, ResourceKeys.aqet());
					BindingEntry sortValueBinding = page.FindBinding(model, ResourceKeys.aqev());
					BindingEntry sortOrderBinding = page.FindBinding(model, ResourceKeys.aqex());
					Int32 sortIndex = 0;
					// The check is repeated because this branch is also reached when only the
					// filter panel is shown and there is no sort binding.
					if (sortBinding != null && !String.IsNullOrEmpty(sortBinding.GetPath()))
					{
						page.RenderConditionHashes(model, scopeId, sortBinding, sortNameBinding, sortTextBinding, sortValueBinding, sortOrderBinding, ref sortIndex);
					}
				}
				// The submit area is tied to the filter panel. With nesting, it carries submitName
				// so it links to the submit member.
				if (showFilterPanel)
				{
					ui.WriteHeaderOpen();
					ui.WriteClassAttribute(new[] { ResourceKeys.bpea() });
					if (page.AllowsNesting)
					{
						ui.WriteClassIdValue(submitName);
					}
					ui.WriteIndent();
					ui.WriteLineElement(ResourceKeys.ajtx());
					ui.WriteClassAttribute(new[] { ResourceKeys.bpeb() });
					ui.WriteIndent();
					ui.WriteString(ResourceKeys.bpec());
					ui.WriteSpan(ResourceKeys.ajtx());
					ui.WriteLineElement(ResourceKeys.avsi());
					// The global cache setting picks the class, one attribute value and the text
					// of the second element. This follows the same rule as the action button.
					if (AppEnvironment.IsGlobalCacheDisabled())
					{
						ui.WriteClassAttribute(new[] { ResourceKeys.bped() });
						ui.WriteQuotedAttribute(ResourceKeys.bpee(), ResourceKeys.bpef(), true);
						ui.WriteIndent();
						ui.WriteString(ResourceKeys.bpeg());
					}
					else
					{
						ui.WriteClassAttribute(new[] { ResourceKeys.bpeh() });
						ui.WriteQuotedAttribute(ResourceKeys.bpee(), ResourceKeys.bpei(), true);
						ui.WriteIndent();
						ui.WriteString(ResourceKeys.bpej());
					}
					ui.WriteSpan(ResourceKeys.avsi());
					ui.WriteHeaderClose();
				}
				ui.WriteHeaderClose();
			}
			// Closes the root header opened at the top of the method.
			ui.WriteHeaderClose();
			// Without nesting, one statement containing the Order is written to InnerOutput.
			if (!page.AllowsNesting)
			{
				page.InnerOutput.WriteLine();
				page.InnerOutput.WriteString(ResourceKeys.bpek() + model.Order.ToString() + ResourceKeys.aums());
            }
			// The base is called after this model has written its markup, so any base output
			// follows it.
			base.OnRenderBefore(page);
        }

        /// <summary>
        /// Asks the registry for a model for the conditionFilter tag. The as cast yields null if
        /// the registry returns some other type.
        /// </summary>
        internal static ConditionFilterModel GetCurrent()
        {
            return ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.conditionFilter) as ConditionFilterModel;
        }
    }
}

namespace Attributes
{
	/// <summary>
	/// Wraps a single HeaderText stored under one key, so its JSON nests as a child object.
	/// </summary>
	internal class HeaderSettings : BaseAttr
	{
		public HeaderText Content = new HeaderText();

		internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject json, PreCompileWrapper context)
		{
			#region <<生成设计代码>> 先将属性加载到Json,再封装成字符串.

			base.SaveBindingsJson(json, context);
			#region 加载属性信息
			JsonHelper2.AddAttrAlways(context, Content, json, ResourceKeys.bjtl());
			#endregion

			#endregion
		}

		internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject json, PreCompileWrapper context)
		{
			base.LoadBindingsJson(json, context);
			#region <<属性解析>> 从Json中把属性值加载到变量

			#region 属性赋值
			Content = JsonHelper2.GetAttr<HeaderText>(context, json, ResourceKeys.bjtl());
			#endregion

			#endregion
		}
	}

	/// <summary>
	/// Stores a string and an int under their own keys, using the same save/load pairing as the
	/// models.
	/// </summary>
	internal class HeaderText : BaseAttr
	{
		public string Text = string.Empty;

		public int Level;

		internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject json, PreCompileWrapper context)
		{
			#region <<生成设计代码>> 先将属性加载到Json,再封装成字符串.

			base.SaveBindingsJson(json, context);
			#region 加载属性信息
			JsonHelper2.AddString(context, Text, json, ResourceKeys.bjtm());
			JsonHelper2.AddInt(context, Level, json, ResourceKeys.bjtn());
			#endregion

			#endregion
		}

		internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject json, PreCompileWrapper context)
		{
			base.LoadBindingsJson(json, context);
			#region <<属性解析>> 从Json中把属性值加载到变量

			#region 属性赋值
			Text = JsonHelper2.GetString(context, json, ResourceKeys.bjtm());
			Level = JsonHelper2.GetInt(context, json, ResourceKeys.bjtn());
			#endregion

			#endregion
		}
	}

	/// <summary>
	/// Columns and Rows are written as lists, and Heading and Title as nested objects. Each Load
	/// call uses the key of the matching Save call.
	/// </summary>
	internal class GridSettings : BaseAttr
	{
		public List<ColumnSettings> Columns = new List<ColumnSettings>();

		public List<RowSettings> Rows = new List<RowSettings>();

		public ChartConfig Heading = new ChartConfig();

		public TitleSettings Title = new TitleSettings();

		internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject json, PreCompileWrapper context)
		{
			#region <<生成设计代码>> 先将属性加载到Json,再封装成字符串.

			base.SaveBindingsJson(json, context);
			#region 加载属性信息
			JsonHelper2.AddList(context, Columns, json, ResourceKeys.bjto());
			JsonHelper2.AddList(context, Rows, json, ResourceKeys.bjtp());
			JsonHelper2.AddAttrAlways(context, Heading, json, ResourceKeys.bjtq());
			JsonHelper2.AddAttrAlways(context, Title, json, ResourceKeys.bjtr());
			#endregion

			#endregion
		}

		internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject json, PreCompileWrapper context)
		{
			base.LoadBindingsJson(json, context);
			#region <<属性解析>> 从Json中把属性值加载到变量

			#region 属性赋值
			Columns = JsonHelper2.GetAttrList<ColumnSettings>(context, json, ResourceKeys.bjto());
			Rows = JsonHelper2.GetAttrList<RowSettings>(context, json, ResourceKeys.bjtp());
			Heading = JsonHelper2.GetAttr<ChartConfig>(context, json, ResourceKeys.bjtq());
			Title = JsonHelper2.GetAttr<TitleSettings>(context, json, ResourceKeys.bjtr());
			#endregion

			#endregion
		}
	}

	/// <summary>
	/// Uses the same seven keys as RowSettings. MinWidth and MinHeight share a key, as do MaxWidth
	/// and MaxHeight, so both classes produce JSON of the same shape.
	/// </summary>
	internal class ColumnSettings : BaseAttr
	{
		public int Order;

		public int MinWidth;

		public int MaxWidth;

		public int Align;

		public int Padding;

		/// <summary>
		/// The only double in this class. It goes through AddDouble and GetDouble, while every
		/// other field uses the int helpers.
		/// </summary>
		public double Scale;

		public int Sort;

		internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject json, PreCompileWrapper context)
		{
			#region <<生成设计代码>> 先将属性加载到Json,再封装成字符串.

			base.SaveBindingsJson(json, context);
			#region 加载属性信息
			JsonHelper2.AddInt(context, Order, json, ResourceKeys.apfj());
			JsonHelper2.AddInt(context, MinWidth, json, ResourceKeys.aqbx());
			JsonHelper2.AddInt(context, MaxWidth, json, ResourceKeys.axhj());
			JsonHelper2.AddInt(context, Align, json, ResourceKeys.awcz());
			JsonHelper2.AddInt(context, Padding, json, ResourceKeys.bjts());
			JsonHelper2.AddDouble(context, Scale, json, ResourceKeys.aqby());
			JsonHelper2.AddInt(context, Sort, json, ResourceKeys.bjtt());
			#endregion

			#endregion
		}

		internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject json, PreCompileWrapper context)
		{
			base.LoadBindingsJson(json, context);
			#region <<属性解析>> 从Json中把属性值加载到变量

			#region 属性赋值
			Order = JsonHelper2.GetInt(context, json, ResourceKeys.apfj());
			MinWidth = JsonHelper2.GetInt(context, json, ResourceKeys.aqbx());
			MaxWidth = JsonHelper2.GetInt(context, json, ResourceKeys.axhj());
			Align = JsonHelper2.GetInt(context, json, ResourceKeys.awcz());
			Padding = JsonHelper2.GetInt(context, json, ResourceKeys.bjts());
			Scale = JsonHelper2.GetDouble(context, json, ResourceKeys.aqby());
			Sort = JsonHelper2.GetInt(context, json, ResourceKeys.bjtt());
			#endregion

			#endregion
		}
	}

	/// <summary>
	/// Indent is stored under the same key that ColumnSettings and RowSettings use for Order. Each
	/// class reads only its own object, so the keys do not clash.
	/// </summary>
	internal class TitleSettings : BaseAttr
	{
		public int Indent;

		public string Caption = string.Empty;

		public int Margin;

		internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject json, PreCompileWrapper context)
		{
			#region <<生成设计代码>> 先将属性加载到Json,再封装成字符串.

			base.SaveBindingsJson(json, context);
			#region 加载属性信息
			JsonHelper2.AddInt(context, Indent, json, ResourceKeys.apfj());
			JsonHelper2.AddString(context, Caption, json, ResourceKeys.bjtu());
			JsonHelper2.AddInt(context, Margin, json, ResourceKeys.bjtv());
			#endregion

			#endregion
		}

		internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject json, PreCompileWrapper context)
		{
			base.LoadBindingsJson(json, context);
			#region <<属性解析>> 从Json中把属性值加载到变量

			#region 属性赋值
			Indent = JsonHelper2.GetInt(context, json, ResourceKeys.apfj());
			Caption = JsonHelper2.GetString(context, json, ResourceKeys.bjtu());
			Margin = JsonHelper2.GetInt(context, json, ResourceKeys.bjtv());
			#endregion

			#endregion
		}
	}

	/// <summary>
	/// Mirrors ColumnSettings with height fields in place of width fields. Any change to the keys
	/// here should be mirrored there to keep the shapes the same.
	/// </summary>
	internal class RowSettings : BaseAttr
	{
		public int Order;

		public int MinHeight;

		public int MaxHeight;

		public int Align;

		public int Padding;

		public double Scale;

		public int Sort;

		internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject json, PreCompileWrapper context)
		{
			#region <<生成设计代码>> 先将属性加载到Json,再封装成字符串.

			base.SaveBindingsJson(json, context);
			#region 加载属性信息
			JsonHelper2.AddInt(context, Order, json, ResourceKeys.apfj());
			JsonHelper2.AddInt(context, MinHeight, json, ResourceKeys.aqbx());
			JsonHelper2.AddInt(context, MaxHeight, json, ResourceKeys.axhj());
			JsonHelper2.AddInt(context, Align, json, ResourceKeys.awcz());
			JsonHelper2.AddInt(context, Padding, json, ResourceKeys.bjts());
			JsonHelper2.AddDouble(context, Scale, json, ResourceKeys.aqby());
			JsonHelper2.AddInt(context, Sort, json, ResourceKeys.bjtt());
			#endregion

			#endregion
		}

		internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject json, PreCompileWrapper context)
		{
			base.LoadBindingsJson(json, context);
			#region <<属性解析>> 从Json中把属性值加载到变量

			#region 属性赋值
			Order = JsonHelper2.GetInt(context, json, ResourceKeys.apfj());
			MinHeight = JsonHelper2.GetInt(context, json, ResourceKeys.aqbx());
			MaxHeight = JsonHelper2.GetInt(context, json, ResourceKeys.axhj());
			Align = JsonHelper2.GetInt(context, json, ResourceKeys.awcz());
			Padding = JsonHelper2.GetInt(context, json, ResourceKeys.bjts());
			Scale = JsonHelper2.GetDouble(context, json, ResourceKeys.aqby());
			Sort = JsonHelper2.GetInt(context, json, ResourceKeys.bjtt());
			#endregion

			#endregion
		}
	}
}
