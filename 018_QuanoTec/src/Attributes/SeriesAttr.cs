/*
 * Defines the base series settings object and its style child, both following the shared attribute
 * pattern. Load reads the base class first, then each field under a ResourceKeys key, and save
 * writes each field back under the key it was read with. SeriesAttr is the base that LegendAttr
 * and ScatterSeriesAttr extend; it holds an id, a kind, a Values list and four nested child
 * objects. SeriesStyleAttr adds an enabled flag, a text and its own nested children.
 */
using System;
using System.Collections.Generic;

namespace Attributes
{
    /// <summary>
    /// Subclasses run this class's load and save first, so the keys used here (ajsv, ahqd, ajua,
    /// bjmm, bjlo, alls, bjmn) are present for every series subtype. Reusing one of them for a
    /// subclass field would make two fields read the same JSON value.
    /// </summary>
    internal class SeriesAttr : QuanoTec.Design.BaseAttr
    {
        private string id;
        public string GetId()
        {
            return id;
        }
        public void SetId(string c)
        {
            id = c;
        }

        private string kind;
        public string GetKind()
        {
            return kind;
        }
        public void SetKind(string c)
        {
            kind = c;
        }

        /// <summary>
        /// Replaced, not filled, by LoadBindingsJson, so references to the previous list stop
        /// tracking this object after a load.
        /// </summary>
        internal List<string> Values = new List<string>();

        private SeriesStyleAttr style;
        public SeriesStyleAttr GetStyle()
        {
            return style;
        }
        public void SetStyle(SeriesStyleAttr c)
        {
            style = c;
        }

        private AxisLayoutAttr item;
        public AxisLayoutAttr GetItem()
        {
            return item;
        }
        public void SetItem(AxisLayoutAttr c)
        {
            item = c;
        }

        /// <summary>
        /// Typed as the SeriesLabelOptions base, so a subclass such as Widgets.GridAttr can be
        /// assigned through SetComponent. Loading, however, passes SeriesLabelOptions itself as the
        /// type argument to GetOptionalAttr.
        /// </summary>
        private Models.SeriesLabelOptions component;
        public Models.SeriesLabelOptions GetComponent()
        {
            return component;
        }
        public void SetComponent(Models.SeriesLabelOptions c)
        {
            component = c;
        }

        private ChartLegendAttr axis;
        public ChartLegendAttr GetAxis()
        {
            return axis;
        }
        public void SetAxis(ChartLegendAttr c)
        {
            axis = c;
        }

        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.LoadBindingsJson(c, e);

            SetId(Core.JsonHelper2.GetNullableString(e, c, Core2.ResourceKeys.ajsv()));

            SetKind(Core.JsonHelper2.GetNullableString(e, c, Core2.ResourceKeys.ahqd()));

            Values = Core.JsonHelper2.GetStringList(e, c, Core2.ResourceKeys.ajua());

            SetStyle(Core.JsonHelper2.GetOptionalAttr<SeriesStyleAttr>(e, c, Core2.ResourceKeys.bjmm()));

            SetItem(Core.JsonHelper2.GetOptionalAttr<AxisLayoutAttr>(e, c, Core2.ResourceKeys.bjlo()));

            SetComponent(Core.JsonHelper2.GetOptionalAttr<Models.SeriesLabelOptions>(e, c, Core2.ResourceKeys.alls()));

            SetAxis(Core.JsonHelper2.GetOptionalAttr<ChartLegendAttr>(e, c, Core2.ResourceKeys.bjmn()));
        }

        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.SaveBindingsJson(c, e);
            Core.JsonHelper2.AddOptionalString(e, GetId(), c, Core2.ResourceKeys.ajsv());

            Core.JsonHelper2.AddOptionalString(e, GetKind(), c, Core2.ResourceKeys.ahqd());
            Core.JsonHelper2.AddNonEmptyList(e, Values, c, Core2.ResourceKeys.ajua());

            Core.JsonHelper2.AddAttr(e, GetStyle(), c, Core2.ResourceKeys.bjmm());

            Core.JsonHelper2.AddAttr(e, GetItem(), c, Core2.ResourceKeys.bjlo());

            Core.JsonHelper2.AddAttr(e, GetComponent(), c, Core2.ResourceKeys.alls());
            Core.JsonHelper2.AddAttr(e, GetAxis(), c, Core2.ResourceKeys.bjmn());
        }
    }

    /// <summary>
    /// Style settings for a series, kept under key bjmm in SeriesAttr.
    /// </summary>
    internal class SeriesStyleAttr : QuanoTec.Design.BaseAttr
    {
        /// <summary>
        /// Nullable bool keeps three states: on, off and not set.
        /// </summary>
        private Nullable<bool> enabled;
        public Nullable<bool> GetEnabled()
        {
            return enabled;
        }
        public void SetEnabled(Nullable<bool> c)
        {
            enabled = c;
        }

        private AxisLayoutAttr itemStyle;
        public AxisLayoutAttr GetItemStyle()
        {
            return itemStyle;
        }
        public void SetItemStyle(AxisLayoutAttr c)
        {
            itemStyle = c;
        }

        private Widgets.GridAttr grid;
        public Widgets.GridAttr GetGrid()
        {
            return grid;
        }
        public void SetGrid(Widgets.GridAttr c)
        {
            grid = c;
        }

        private string text;
        public string GetText()
        {
            return text;
        }
        public void SetText(string c)
        {
            text = c;
        }

        private TooltipAttr labelStyle;
        public TooltipAttr GetLabelStyle()
        {
            return labelStyle;
        }
        public void SetLabelStyle(TooltipAttr c)
        {
            labelStyle = c;
        }

        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.LoadBindingsJson(c, e);

            SetEnabled(Core.JsonHelper2.GetOptionalBool(e, c, Core2.ResourceKeys.bjmo()));
            // itemStyle uses bjlo, the same key SeriesAttr uses for item.
            SetItemStyle(Core.JsonHelper2.GetOptionalAttr<AxisLayoutAttr>(e, c, Core2.ResourceKeys.bjlo()));
            // grid uses alls, the key SeriesAttr uses for component. Here the type argument is
            // GridAttr rather than SeriesLabelOptions.
            SetGrid(Core.JsonHelper2.GetOptionalAttr<Widgets.GridAttr>(e, c, Core2.ResourceKeys.alls()));
            SetText(Core.JsonHelper2.GetNullableString(e, c, Core2.ResourceKeys.bjmp()));
            SetLabelStyle(Core.JsonHelper2.GetOptionalAttr<TooltipAttr>(e, c, Core2.ResourceKeys.bjly()));
        }

        /// <summary>
        /// Writes the same five keys the loader reads, in the same order.
        /// </summary>
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.SaveBindingsJson(c, e);

            Core.JsonHelper2.AddOptionalBool(e, GetEnabled(), c, Core2.ResourceKeys.bjmo());
            Core.JsonHelper2.AddAttr(e, GetItemStyle(), c, Core2.ResourceKeys.bjlo());
            Core.JsonHelper2.AddAttr(e, GetGrid(), c, Core2.ResourceKeys.alls());
            Core.JsonHelper2.AddOptionalString(e, GetText(), c, Core2.ResourceKeys.bjmp());
            Core.JsonHelper2.AddAttr(e, GetLabelStyle(), c, Core2.ResourceKeys.bjly());
        }
    }
}
