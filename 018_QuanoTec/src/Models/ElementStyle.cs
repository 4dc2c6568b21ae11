/*
 * Holds groups of optional settings (nullable numbers, flags, strings, string lists and nested
 * attribute objects) that are read from and written to a Newtonsoft JObject. Each class overrides
 * LoadBindingsJson and SaveBindingsJson. Each override calls the base version first, then handles
 * its own fields through Core.JsonHelper2, one key per field. A field's key comes from a
 * Core2.ResourceKeys method, and load and save use the same key for it. Nested objects are passed
 * to the generic GetOptionalAttr and AddAttr helpers with their type, and the PreCompileWrapper is
 * handed unchanged to every helper call.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Models {
	/// <summary>
	/// Extends SeriesAttr with sixteen optional settings: five nullable ints, one nullable bool,
	/// one string and nine nested attribute objects of various types. Every one starts as null
	/// until a setter or LoadBindingsJson assigns it.
	/// </summary>
	internal class ElementStyle : Attributes.SeriesAttr {
		/// <summary>
		/// level has no setter bearing its name. It is written by the SetEnabled overload that
		/// takes int?, which the compiler picks whenever the argument's type is int?.
		/// </summary>
		System.Nullable<int> level = null;
		public System.Nullable<int> GetLevel() {
			return level;
		}

		/// <summary>
		/// Overload chosen for int? arguments. It stores into level, while the bool? overload
		/// further down stores into enabled.
		/// </summary>
		public void SetEnabled(System.Nullable<int> c) {
			level = c;
		}

		private System.Nullable<int> offset = null;
		public System.Nullable<int> GetOffset() {
			return offset;
		}

		public void SetOffset(System.Nullable<int> c) {
			offset = c;
		}

		private System.Nullable<int> span = null;
		public System.Nullable<int> GetSpan() {
			return span;
		}

		public void SetSpan(System.Nullable<int> c) {
			span = c;
		}

		/// <summary>
		/// Read and written under its own key, separate from level, even though both are set
		/// through methods named SetEnabled.
		/// </summary>
		private System.Nullable<bool> enabled = null;
		public System.Nullable<bool> GetEnabled() {
			return enabled;
		}

		/// <summary>
		/// Overload chosen for bool? arguments, so a bool? value always lands in enabled and never
		/// in level.
		/// </summary>
		public void SetEnabled(System.Nullable<bool> c) {
			enabled = c;
		}

		/// <summary>
		/// primary and secondary share the ChartLegendAttr type but use different keys, so each is
		/// loaded and saved independently of the other.
		/// </summary>
		private Attributes.ChartLegendAttr primary = null;
		public Attributes.ChartLegendAttr GetPrimary() {
			return primary;
		}

		public void SetPrimary(Attributes.ChartLegendAttr c) {
			primary = c;
		}

		private Attributes.ChartLegendAttr secondary = null;
		public Attributes.ChartLegendAttr GetSecondary() {
			return secondary;
		}

		public void SetSecondary(Attributes.ChartLegendAttr c) {
			secondary = c;
		}

		/// <summary>
		/// Typed as SeriesLabelOptions from this namespace, unlike the other nested fields, which
		/// come from Attributes or are local attribute types.
		/// </summary>
		private SeriesLabelOptions border = null;
		public SeriesLabelOptions GetBorder() {
			return border;
		}

		public void SetBorder(SeriesLabelOptions c) {
			border = c;
		}

		private Attributes.FilterAttr fill = null;
		public Attributes.FilterAttr GetFill() {
			return fill;
		}

		public void SetFill(Attributes.FilterAttr c) {
			fill = c;
		}

		private Attributes.ListAttr outline = null;
		public Attributes.ListAttr GetOutline() {
			return outline;
		}

		public void SetOutline(Attributes.ListAttr c) {
			outline = c;
		}

		private TextAttr shadow = null;
		public TextAttr GetShadow() {
			return shadow;
		}

		public void SetShadow(TextAttr c) {
			shadow = c;
		}

		private VisibleAttr glow = null;
		public VisibleAttr GetGlow() {
			return glow;
		}

		public void SetGlow(VisibleAttr c) {
			glow = c;
		}

		private Attributes.FlagAttr frame = null;
		public Attributes.FlagAttr GetFrame() {
			return frame;
		}

		public void SetFrame(Attributes.FlagAttr c) {
			frame = c;
		}

		/// <summary>
		/// The only plain string field here; GetNullableString fills it on load and
		/// AddOptionalString writes it on save.
		/// </summary>
		private string label = null;
		public string GetLabel() {
			return label;
		}

		public void SetLabel(string c) {
			label = c;
		}

		private Attributes.ToggleAttr legend = null;
		public Attributes.ToggleAttr GetLegend() {
			return legend;
		}

		public void SetLegend(Attributes.ToggleAttr c) {
			legend = c;
		}

		/// <summary>
		/// minValue and maxValue are stored independently; nothing here checks that one is not
		/// above the other.
		/// </summary>
		private System.Nullable<int> minValue = null;
		public System.Nullable<int> GetMinValue() {
			return minValue;
		}

		public void SetMinValue(System.Nullable<int> c) {
			minValue = c;
		}

		private System.Nullable<int> maxValue = null;
		public System.Nullable<int> GetMaxValue() {
			return maxValue;
		}

		public void SetMaxValue(System.Nullable<int> c) {
			maxValue = c;
		}

		/// <summary>
		/// Reads the base class's fields first, then each field from its own key in c. Each setter
		/// call replaces the field with whatever the helper returns for that key, so a value set
		/// before loading does not survive the call.
		/// </summary>
		internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e) {
			base.LoadBindingsJson(c, e);
			// GetOptionalInt yields int?, so this call binds to SetEnabled(int?) and fills level.
			// The GetOptionalBool call a few lines down binds to SetEnabled(bool?) and fills
			// enabled. Changing either helper's return type would redirect the value to the other
			// field.
			SetEnabled(Core.JsonHelper2.GetOptionalInt(e, c, Core2.ResourceKeys.bjmc()));
			SetOffset(Core.JsonHelper2.GetOptionalInt(e, c, Core2.ResourceKeys.boxz()));
			SetSpan(Core.JsonHelper2.GetOptionalInt(e, c, Core2.ResourceKeys.bjmd()));
			SetEnabled(Core.JsonHelper2.GetOptionalBool(e, c, Core2.ResourceKeys.boya()));
			// The explicit type argument must match the field's declared type, or the setter call
			// will not compile.
			SetPrimary(Core.JsonHelper2.GetOptionalAttr<Attributes.ChartLegendAttr>(e, c, Core2.ResourceKeys.bjlh()));
			SetSecondary(Core.JsonHelper2.GetOptionalAttr<Attributes.ChartLegendAttr>(e, c, Core2.ResourceKeys.bjmh()));
			SetBorder(Core.JsonHelper2.GetOptionalAttr<SeriesLabelOptions>(e, c, Core2.ResourceKeys.bjlg()));
			SetFill(Core.JsonHelper2.GetOptionalAttr<Attributes.FilterAttr>(e, c, Core2.ResourceKeys.boyb()));
			SetOutline(Core.JsonHelper2.GetOptionalAttr<Attributes.ListAttr>(e, c, Core2.ResourceKeys.boyc()));
			// shadow and glow use the local TextAttr and VisibleAttr types, which derive from
			// ToolTipAttr rather than BaseAttr.
			SetShadow(Core.JsonHelper2.GetOptionalAttr<TextAttr>(e, c, Core2.ResourceKeys.ajzn()));
			SetGlow(Core.JsonHelper2.GetOptionalAttr<VisibleAttr>(e, c, Core2.ResourceKeys.ajwu()));
			SetFrame(Core.JsonHelper2.GetOptionalAttr<Attributes.FlagAttr>(e, c, Core2.ResourceKeys.bjli()));
			SetLabel(Core.JsonHelper2.GetNullableString(e, c, Core2.ResourceKeys.boyd()));
			SetLegend(Core.JsonHelper2.GetOptionalAttr<Attributes.ToggleAttr>(e, c, Core2.ResourceKeys.avru()));
			SetMinValue(Core.JsonHelper2.GetOptionalInt(e, c, Core2.ResourceKeys.aiis()));
			SetMaxValue(Core.JsonHelper2.GetOptionalInt(e, c, Core2.ResourceKeys.aiir()));
		}

		/// <summary>
		/// Writes the base fields first, then each field under the same key Load reads it from. The
		/// two key lists must stay in step: a key changed in only one method means that field is
		/// not restored on a round trip.
		/// </summary>
		internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e) {
			base.SaveBindingsJson(c, e);
			Core.JsonHelper2.AddOptionalBool(e, GetLevel(), c, Core2.ResourceKeys.bjmc());
			Core.JsonHelper2.AddOptionalBool(e, GetOffset(), c, Core2.ResourceKeys.boxz());
			Core.JsonHelper2.AddOptionalBool(e, GetSpan(), c, Core2.ResourceKeys.bjmd());
			Core.JsonHelper2.AddOptionalBool(e, GetEnabled(), c, Core2.ResourceKeys.boya());
			// Unset nested objects reach AddAttr as null, just as unset scalar values reach the
			// Add helpers as null.
			Core.JsonHelper2.AddAttr(e, GetPrimary(), c, Core2.ResourceKeys.bjlh());
			Core.JsonHelper2.AddAttr(e, GetSecondary(), c, Core2.ResourceKeys.bjmh());
			Core.JsonHelper2.AddAttr(e, GetBorder(), c, Core2.ResourceKeys.bjlg());
			Core.JsonHelper2.AddAttr(e, GetFill(), c, Core2.ResourceKeys.boyb());
			Core.JsonHelper2.AddAttr(e, GetOutline(), c, Core2.ResourceKeys.boyc());
			Core.JsonHelper2.AddAttr(e, GetShadow(), c, Core2.ResourceKeys.ajzn());
			Core.JsonHelper2.AddAttr(e, GetGlow(), c, Core2.ResourceKeys.ajwu());
			Core.JsonHelper2.AddAttr(e, GetFrame(), c, Core2.ResourceKeys.bjli());
			Core.JsonHelper2.AddOptionalString(e, GetLabel(), c, Core2.ResourceKeys.boyd());
			Core.JsonHelper2.AddAttr(e, GetLegend(), c, Core2.ResourceKeys.avru());
			Core.JsonHelper2.AddOptionalBool(e, GetMinValue(), c, Core2.ResourceKeys.aiis());
			Core.JsonHelper2.AddOptionalBool(e, GetMaxValue(), c, Core2.ResourceKeys.aiir());
		}
	}
}
namespace Attributes {
	/// <summary>
	/// Optional settings group with two flags, a title, a priority number, a required flag, a
	/// string list and a nested AxisLayoutAttr.
	/// </summary>
	internal class FilterAttr : QuanoTec.Design.BaseAttr {
		/// <summary>
		/// Starts as an empty list. Load replaces it with the list returned by GetStringList
		/// instead of adding to it, so a reference to the old list taken before loading will not
		/// see the loaded entries.
		/// </summary>
		internal List<string> tags = new List<string>{};
		System.Nullable<bool> active = null;
		public System.Nullable<bool> GetActive() {
			return active;
		}

		public void SetActive(System.Nullable<bool> c) {
			active = c;
		}

		private string title = null;
		public string GetTitle() {
			return title;
		}

		public void SetTitle(string c) {
			title = c;
		}

		private System.Nullable<bool> visible = null;
		public System.Nullable<bool> GetVisible() {
			return visible;
		}

		public void SetVisible(System.Nullable<bool> c) {
			visible = c;
		}

		/// <summary>
		/// priority has no setter bearing its name. It is written by the SetActive overload that
		/// takes int?.
		/// </summary>
		private System.Nullable<int> priority = null;
		public System.Nullable<int> GetPriority() {
			return priority;
		}

		/// <summary>
		/// Overload chosen for int? arguments. It stores into priority, while SetActive(bool?)
		/// stores into active.
		/// </summary>
		public void SetActive(System.Nullable<int> c) {
			priority = c;
		}

		private System.Nullable<bool> required = null;
		public System.Nullable<bool> GetRequired() {
			return required;
		}

		public void SetRequired(System.Nullable<bool> c) {
			required = c;
		}

		private AxisLayoutAttr nested = null;
		public AxisLayoutAttr GetNested() {
			return nested;
		}

		public void SetNested(AxisLayoutAttr c) {
			nested = c;
		}

		internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e) {
			base.LoadBindingsJson(c, e);
			// GetOptionalBool yields bool?, so this binds to SetActive(bool?). The GetOptionalInt
			// call below binds to SetActive(int?) and fills priority.
			SetActive(Core.JsonHelper2.GetOptionalBool(e, c, Core2.ResourceKeys.awsu()));
			SetTitle(Core.JsonHelper2.GetNullableString(e, c, Core2.ResourceKeys.apxj()));
			SetVisible(Core.JsonHelper2.GetOptionalBool(e, c, Core2.ResourceKeys.bjll()));
			// Assigned directly because the list has no setter; this is the step that replaces the
			// initial empty list.
			tags = Core.JsonHelper2.GetStringList(e, c, Core2.ResourceKeys.bjlm());
			SetActive(Core.JsonHelper2.GetOptionalInt(e, c, Core2.ResourceKeys.auhi()));
			SetRequired(Core.JsonHelper2.GetOptionalBool(e, c, Core2.ResourceKeys.bjln()));
			SetNested(Core.JsonHelper2.GetOptionalAttr<AxisLayoutAttr>(e, c, Core2.ResourceKeys.bjlo()));
		}

		internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e) {
			base.SaveBindingsJson(c, e);
			Core.JsonHelper2.AddOptionalBool(e, GetActive(), c, Core2.ResourceKeys.awsu());
			Core.JsonHelper2.AddOptionalString(e, GetTitle(), c, Core2.ResourceKeys.apxj());
			Core.JsonHelper2.AddOptionalBool(e, GetVisible(), c, Core2.ResourceKeys.bjll());
			// The list is passed as is, and after a load it is the object GetStringList returned.
			Core.JsonHelper2.AddNonEmptyList(e, tags, c, Core2.ResourceKeys.bjlm());
			Core.JsonHelper2.AddOptionalBool(e, GetPriority(), c, Core2.ResourceKeys.auhi());
			Core.JsonHelper2.AddOptionalBool(e, GetRequired(), c, Core2.ResourceKeys.bjln());
			Core.JsonHelper2.AddAttr(e, GetNested(), c, Core2.ResourceKeys.bjlo());
		}
	}
}
namespace Attributes {
	/// <summary>
	/// Holds a single optional flag, stored under the same key that FilterAttr, TextAttr,
	/// ToggleAttr and VisibleAttr use for their first flag. Each class reads that key from its own
	/// JObject.
	/// </summary>
	internal class FlagAttr : QuanoTec.Design.BaseAttr {
		private System.Nullable<bool> flag = null;
		public System.Nullable<bool> GetFlag() {
			return flag;
		}

		public void SetFlag(System.Nullable<bool> c) {
			flag = c;
		}

		/// <summary>
		/// Reads the base fields, then the flag. The flag becomes whatever GetOptionalBool returns
		/// for the key, replacing any earlier value.
		/// </summary>
		internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e) {
			base.LoadBindingsJson(c, e);
			SetFlag(Core.JsonHelper2.GetOptionalBool(e, c, Core2.ResourceKeys.awsu()));
		}

		internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e) {
			base.SaveBindingsJson(c, e);
			Core.JsonHelper2.AddOptionalBool(e, GetFlag(), c, Core2.ResourceKeys.awsu());
		}
	}
}
namespace Models {
	/// <summary>
	/// Extends ToolTipAttr with three nullable ints, two nullable bools and two strings.
	/// </summary>
	internal class TextAttr : Attributes.ToolTipAttr {
		/// <summary>
		/// size is written by the SetBold overload that takes int?, and weight below by the
		/// SetItalic overload that takes int?. The bool? overloads of the same names write bold and
		/// italic.
		/// </summary>
		System.Nullable<int> size = null;
		public System.Nullable<int> GetSize() {
			return size;
		}

		public void SetBold(System.Nullable<int> c) {
			size = c;
		}

		private System.Nullable<int> weight = null;
		public System.Nullable<int> GetWeight() {
			return weight;
		}

		public void SetItalic(System.Nullable<int> c) {
			weight = c;
		}

		private System.Nullable<int> index = null;
		public System.Nullable<int> GetIndex() {
			return index;
		}

		public void SetIndex(System.Nullable<int> c) {
			index = c;
		}

		private string caption = null;
		public string GetCaption() {
			return caption;
		}

		public void SetCaption(string c) {
			caption = c;
		}

		private System.Nullable<bool> bold = null;
		public System.Nullable<bool> GetBold() {
			return bold;
		}

		public void SetBold(System.Nullable<bool> c) {
			bold = c;
		}

		private System.Nullable<bool> italic = null;
		public System.Nullable<bool> GetItalic() {
			return italic;
		}

		public void SetItalic(System.Nullable<bool> c) {
			italic = c;
		}

		private string hint = null;
		public string GetHint() {
			return hint;
		}

		public void SetHint(string c) {
			hint = c;
		}

		/// <summary>
		/// Loads bold and italic first through the bool? overloads, then the two strings, then size
		/// and weight through the int? overloads of the same setter names. Each pair touches
		/// different fields, so their order does not change the result.
		/// </summary>
		internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e) {
			base.LoadBindingsJson(c, e);
			SetBold(Core.JsonHelper2.GetOptionalBool(e, c, Core2.ResourceKeys.awsu()));
			SetItalic(Core.JsonHelper2.GetOptionalBool(e, c, Core2.ResourceKeys.boye()));
			SetHint(Core.JsonHelper2.GetNullableString(e, c, Core2.ResourceKeys.bjmi()));
			SetCaption(Core.JsonHelper2.GetNullableString(e, c, Core2.ResourceKeys.awcf()));
			// GetOptionalInt returns int?, so this is SetBold(int?) and fills size, not bold.
			SetBold(Core.JsonHelper2.GetOptionalInt(e, c, Core2.ResourceKeys.akej()));
			// Likewise SetItalic(int?) fills weight, not italic.
			SetItalic(Core.JsonHelper2.GetOptionalInt(e, c, Core2.ResourceKeys.akek()));
			SetIndex(Core.JsonHelper2.GetOptionalInt(e, c, Core2.ResourceKeys.awir()));
		}

		/// <summary>
		/// Writes the fields in the same key order Load reads them, after the base fields.
		/// </summary>
		internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e) {
			base.SaveBindingsJson(c, e);
			Core.JsonHelper2.AddOptionalBool(e, GetBold(), c, Core2.ResourceKeys.awsu());
			Core.JsonHelper2.AddOptionalBool(e, GetItalic(), c, Core2.ResourceKeys.boye());
			Core.JsonHelper2.AddOptionalString(e, GetHint(), c, Core2.ResourceKeys.bjmi());
			Core.JsonHelper2.AddOptionalString(e, GetCaption(), c, Core2.ResourceKeys.awcf());
			Core.JsonHelper2.AddOptionalBool(e, GetSize(), c, Core2.ResourceKeys.akej());
			Core.JsonHelper2.AddOptionalBool(e, GetWeight(), c, Core2.ResourceKeys.akek());
			Core.JsonHelper2.AddOptionalBool(e, GetIndex(), c, Core2.ResourceKeys.awir());
		}
	}
}
namespace Attributes {
	/// <summary>
	/// Optional settings group with a name, a rank, a code, a string list and a nested
	/// AxisLayoutAttr. Several of its keys match FilterAttr's (title, tags and nested) and
	/// TextAttr's (size), but each object is read from its own JObject.
	/// </summary>
	internal class ListAttr : QuanoTec.Design.BaseAttr {
		/// <summary>
		/// Starts empty, and Load swaps in a new list object rather than filling this one, as with
		/// FilterAttr's tags.
		/// </summary>
		internal List<string> items = new List<string>{};
		private string name = null;
		public string GetName() {
			return name;
		}

		public void SetName(string c) {
			name = c;
		}

		private System.Nullable<int> rank = null;
		public System.Nullable<int> GetRank() {
			return rank;
		}

		public void SetRank(System.Nullable<int> c) {
			rank = c;
		}

		private string code = null;
		public string GetCode() {
			return code;
		}

		public void SetCode(string c) {
			code = c;
		}

		private AxisLayoutAttr nested = null;
		public AxisLayoutAttr GetNested() {
			return nested;
		}

		public void SetNested(AxisLayoutAttr c) {
			nested = c;
		}

		/// <summary>
		/// Reads base fields first, then each field from its key. The list is assigned directly
		/// since it has no setter.
		/// </summary>
		internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e) {
			base.LoadBindingsJson(c, e);
			SetName(Core.JsonHelper2.GetNullableString(e, c, Core2.ResourceKeys.apxj()));
			SetRank(Core.JsonHelper2.GetOptionalInt(e, c, Core2.ResourceKeys.akej()));
			SetCode(Core.JsonHelper2.GetNullableString(e, c, Core2.ResourceKeys.aiuu()));
			items = Core.JsonHelper2.GetStringList(e, c, Core2.ResourceKeys.bjlm());
			SetNested(Core.JsonHelper2.GetOptionalAttr<AxisLayoutAttr>(e, c, Core2.ResourceKeys.bjlo()));
		}

		/// <summary>
		/// Mirrors Load's keys in the same order, so a saved object loads back into the same
		/// fields.
		/// </summary>
		internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e) {
			base.SaveBindingsJson(c, e);
			Core.JsonHelper2.AddOptionalString(e, GetName(), c, Core2.ResourceKeys.apxj());
			Core.JsonHelper2.AddOptionalBool(e, GetRank(), c, Core2.ResourceKeys.akej());
			Core.JsonHelper2.AddOptionalString(e, GetCode(), c, Core2.ResourceKeys.aiuu());
			Core.JsonHelper2.AddNonEmptyList(e, items, c, Core2.ResourceKeys.bjlm());
			Core.JsonHelper2.AddAttr(e, GetNested(), c, Core2.ResourceKeys.bjlo());
		}
	}
}
namespace Attributes {
	/// <summary>
	/// Holds a single optional flag under the shared first-flag key, with the same load and save
	/// shape as FlagAttr but a different type name.
	/// </summary>
	internal class ToggleAttr : QuanoTec.Design.BaseAttr {
		private System.Nullable<bool> toggled = null;
		public System.Nullable<bool> GetToggled() {
			return toggled;
		}

		public void SetToggled(System.Nullable<bool> c) {
			toggled = c;
		}

		/// <summary>
		/// The flag becomes whatever GetOptionalBool returns for the key, replacing any previous
		/// value.
		/// </summary>
		internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e) {
			base.LoadBindingsJson(c, e);
			SetToggled(Core.JsonHelper2.GetOptionalBool(e, c, Core2.ResourceKeys.awsu()));
		}

		internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e) {
			base.SaveBindingsJson(c, e);
			Core.JsonHelper2.AddOptionalBool(e, GetToggled(), c, Core2.ResourceKeys.awsu());
		}
	}
}
namespace Models {
	/// <summary>
	/// Extends ToolTipAttr with one optional visibility flag, so the ToolTipAttr fields are handled
	/// by the base calls before it.
	/// </summary>
	internal class VisibleAttr : Attributes.ToolTipAttr {
		private System.Nullable<bool> visible = null;
		public System.Nullable<bool> GetVisible() {
			return visible;
		}

		public void SetVisible(System.Nullable<bool> c) {
			visible = c;
		}

		/// <summary>
		/// Base fields first, then the flag from the shared first-flag key.
		/// </summary>
		internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e) {
			base.LoadBindingsJson(c, e);
			SetVisible(Core.JsonHelper2.GetOptionalBool(e, c, Core2.ResourceKeys.awsu()));
		}

		internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e) {
			base.SaveBindingsJson(c, e);
			Core.JsonHelper2.AddOptionalBool(e, GetVisible(), c, Core2.ResourceKeys.awsu());
		}
	}
}
namespace Attributes {
	/// <summary>
	/// Optional settings group with an expression string, an editable flag, a maximum length, a
	/// nested SeriesLabelOptions and a nested AxisLayoutAttr.
	/// </summary>
	internal class BindingAttr : QuanoTec.Design.BaseAttr {
		private string expression = null;
		public string GetExpression() {
			return expression;
		}

		public void SetExpression(string c) {
			expression = c;
		}

		private System.Nullable<bool> editable = null;
		public System.Nullable<bool> GetEditable() {
			return editable;
		}

		public void SetEditable(System.Nullable<bool> c) {
			editable = c;
		}

		/// <summary>
		/// maxLength has no setter bearing its name. It is written by the SetEditable overload that
		/// takes int?.
		/// </summary>
		private System.Nullable<int> maxLength = null;
		public System.Nullable<int> GetMaxLength() {
			return maxLength;
		}

		/// <summary>
		/// Overload chosen for int? arguments. It stores into maxLength, while SetEditable(bool?)
		/// stores into editable.
		/// </summary>
		public void SetEditable(System.Nullable<int> c) {
			maxLength = c;
		}

		private Models.SeriesLabelOptions item = null;
		public Models.SeriesLabelOptions GetItem() {
			return item;
		}

		public void SetItem(Models.SeriesLabelOptions c) {
			item = c;
		}

		private AxisLayoutAttr nested = null;
		public AxisLayoutAttr GetNested() {
			return nested;
		}

		public void SetNested(AxisLayoutAttr c) {
			nested = c;
		}

		/// <summary>
		/// Reads the base fields, then each field from its own key. The nested AxisLayoutAttr uses
		/// the same key as in FilterAttr and ListAttr.
		/// </summary>
		internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e) {
			base.LoadBindingsJson(c, e);
			SetExpression(Core.JsonHelper2.GetNullableString(e, c, Core2.ResourceKeys.avtg()));
			// GetOptionalBool yields bool?, so this fills editable. The next call's int? result
			// binds to the other overload and fills maxLength.
			SetEditable(Core.JsonHelper2.GetOptionalBool(e, c, Core2.ResourceKeys.bjlp()));
			SetEditable(Core.JsonHelper2.GetOptionalInt(e, c, Core2.ResourceKeys.bjlq()));
			SetItem(Core.JsonHelper2.GetOptionalAttr<Models.SeriesLabelOptions>(e, c, Core2.ResourceKeys.alls()));
			SetNested(Core.JsonHelper2.GetOptionalAttr<AxisLayoutAttr>(e, c, Core2.ResourceKeys.bjlo()));
		}

		/// <summary>
		/// Writes each field under the key Load reads it from, so a round trip restores expression,
		/// the two nested objects and the remaining settings to the same fields.
		/// </summary>
		internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e) {
			base.SaveBindingsJson(c, e);
			Core.JsonHelper2.AddOptionalString(e, GetExpression(), c, Core2.ResourceKeys.avtg());
			Core.JsonHelper2.AddOptionalBool(e, GetEditable(), c, Core2.ResourceKeys.bjlp());
			Core.JsonHelper2.AddOptionalBool(e, GetMaxLength(), c, Core2.ResourceKeys.bjlq());
			Core.JsonHelper2.AddAttr(e, GetItem(), c, Core2.ResourceKeys.alls());
			Core.JsonHelper2.AddAttr(e, GetNested(), c, Core2.ResourceKeys.bjlo());
		}
	}
}
