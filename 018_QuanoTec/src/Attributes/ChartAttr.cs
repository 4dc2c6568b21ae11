/*
 * Defines a tree of chart settings objects that each hold optional values and copy them to and
 * from a Newtonsoft JObject. Every class pairs two methods. LoadBindingsJson calls the base class
 * first, then reads each field with a JsonHelper2 getter under a ResourceKeys key.
 * SaveBindingsJson calls the base first, then writes each field back under the key it was read
 * with. ChartAttr sits at the top, holding a SeriesItemAttr list plus title, data set and two axis
 * children. Nested objects are read with GetOptionalAttr or GetAttrList and written with AddAttr
 * or AddNonEmptyList, and the same PreCompileWrapper is passed through every call.
 */
using System;
using System.Collections.Generic;

namespace Attributes
{
    /// <summary>
    /// Root chart settings: caption, width, height and format as scalars, plus child objects for
    /// the title, the data set, both axes and a list of series items. Each child is its own
    /// BaseAttr subclass with its own load and save.
    /// </summary>
    internal class ChartAttr : QuanoTec.Design.BaseAttr
    {
        private string caption;
        public string GetCaption()
        {
            return caption;
        }
        public void SetCaption(string c)
        {
            caption = c;
        }

        /// <summary>
        /// Nullable so that a width that was never set stays distinct from a width of zero; height
        /// below follows the same rule.
        /// </summary>
        private int? width;
        public int? GetWidth()
        {
            return width;
        }
        public void SetWidth(int? c)
        {
            width = c;
        }

        private int? height;
        public int? GetHeight()
        {
            return height;
        }
        public void SetHeight(int? c)
        {
            height = c;
        }

        private string format;
        public string GetFormat()
        {
            return format;
        }
        public void SetFormat(string c)
        {
            format = c;
        }

        private TitleAttr title;
        public TitleAttr GetTitle()
        {
            return title;
        }
        public void SetTitle(TitleAttr c)
        {
            title = c;
        }

        private DataSetAttr dataSet;
        public DataSetAttr GetDataSet()
        {
            return dataSet;
        }
        public void SetDataSet(DataSetAttr c)
        {
            dataSet = c;
        }

        /// <summary>
        /// The X and Y axes share the ChartLegendAttr type but use different keys, bjlh and bjmh,
        /// so swapping the keys in either load or save would swap the two axes.
        /// </summary>
        private ChartLegendAttr xAxis;
        public ChartLegendAttr GetXAxis()
        {
            return xAxis;
        }
        public void SetXAxis(ChartLegendAttr c)
        {
            xAxis = c;
        }

        private ChartLegendAttr yAxis;
        public ChartLegendAttr GetYAxis()
        {
            return yAxis;
        }
        public void SetYAxis(ChartLegendAttr c)
        {
            yAxis = c;
        }

        /// <summary>
        /// Starts as an empty list. LoadBindingsJson replaces this instance with the list
        /// GetAttrList returns rather than filling it, so code that kept a reference to the old
        /// list won't see the loaded items.
        /// </summary>
        internal List<SeriesItemAttr> Series = new List<SeriesItemAttr>();

        /// <summary>
        /// Reads this chart's own values from c only after the base class has read its members from
        /// the same object. The wrapper e is handed to every helper call, including those that
        /// build the nested title, data set and axis objects.
        /// </summary>
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.LoadBindingsJson(c, e);

            Series = Core.JsonHelper2.GetAttrList<Attributes.SeriesItemAttr>(e, c, Core2.ResourceKeys.bjma());
            SetCaption(Core.JsonHelper2.GetNullableString(e, c, Core2.ResourceKeys.bjmb()));
            SetWidth(Core.JsonHelper2.GetOptionalInt(e, c, Core2.ResourceKeys.bjmc()));
            SetHeight(Core.JsonHelper2.GetOptionalInt(e, c, Core2.ResourceKeys.bjmd()));
            SetFormat(Core.JsonHelper2.GetNullableString(e, c, Core2.ResourceKeys.bjme()));
            SetTitle(Core.JsonHelper2.GetOptionalAttr<Attributes.TitleAttr>(e, c, Core2.ResourceKeys.bjmf()));
            SetDataSet(Core.JsonHelper2.GetOptionalAttr<Attributes.DataSetAttr>(e, c, Core2.ResourceKeys.bjmg()));
            SetXAxis(Core.JsonHelper2.GetOptionalAttr<Attributes.ChartLegendAttr>(e, c, Core2.ResourceKeys.bjlh()));
            SetYAxis(Core.JsonHelper2.GetOptionalAttr<Attributes.ChartLegendAttr>(e, c, Core2.ResourceKeys.bjmh()));
        }

        /// <summary>
        /// Mirrors LoadBindingsJson key for key and in the same order, so each field is stored
        /// under exactly the key it is later read from. Changing a key here without changing it in
        /// the loader would break the round trip.
        /// </summary>
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.SaveBindingsJson(c, e);

            Core.JsonHelper2.AddNonEmptyList(e, Series, c, Core2.ResourceKeys.bjma());
            Core.JsonHelper2.AddOptionalString(e, GetCaption(), c, Core2.ResourceKeys.bjmb());
            Core.JsonHelper2.AddOptionalBool(e, GetWidth(), c, Core2.ResourceKeys.bjmc());
            Core.JsonHelper2.AddOptionalBool(e, GetHeight(), c, Core2.ResourceKeys.bjmd());
            Core.JsonHelper2.AddOptionalString(e, GetFormat(), c, Core2.ResourceKeys.bjme());
            Core.JsonHelper2.AddAttr(e, GetTitle(), c, Core2.ResourceKeys.bjmf());
            Core.JsonHelper2.AddAttr(e, GetDataSet(), c, Core2.ResourceKeys.bjmg());
            Core.JsonHelper2.AddAttr(e, GetXAxis(), c, Core2.ResourceKeys.bjlh());
            Core.JsonHelper2.AddAttr(e, GetYAxis(), c, Core2.ResourceKeys.bjmh());
        }

    }
}
namespace Models
{
    /// <summary>
    /// A SeriesAttr subtype that adds index, text and offset. Its base calls load and save every
    /// inherited SeriesAttr member on the same JObject. None of its three keys (boyi, boyj, boyk)
    /// repeats a key SeriesAttr uses, so inherited and added values don't overwrite each other.
    /// </summary>
    internal class LegendAttr : Attributes.SeriesAttr
    {
        private int? index;
        public int? GetIndex()
        {
            return index;
        }
        public void SetIndex(int? c)
        {
            index = c;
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

        private int? offset;
        public int? GetOffset()
        {
            return offset;
        }
        public void SetOffset(int? c)
        {
            offset = c;
        }

        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.LoadBindingsJson(c, e);

            // boyj and boyk are also the keys ScatterSeriesAttr uses for its label and opacity.
            SetIndex(Core.JsonHelper2.GetOptionalInt(e, c, Core2.ResourceKeys.boyi()));
            SetText(Core.JsonHelper2.GetNullableString(e, c, Core2.ResourceKeys.boyj()));
            SetOffset(Core.JsonHelper2.GetOptionalInt(e, c, Core2.ResourceKeys.boyk()));
        }

        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.SaveBindingsJson(c, e);

            Core.JsonHelper2.AddOptionalBool(e, GetIndex(), c, Core2.ResourceKeys.boyi());
            Core.JsonHelper2.AddOptionalString(e, GetText(), c, Core2.ResourceKeys.boyj());
            Core.JsonHelper2.AddOptionalBool(e, GetOffset(), c, Core2.ResourceKeys.boyk());
        }

    }
}
namespace Attributes
{
    /// <summary>
    /// Title block with name, subtitle and hint strings and nullable left and top values.
    /// </summary>
    internal class TitleAttr : QuanoTec.Design.BaseAttr
    {
        private string name;
        public string GetName()
        {
            return name;
        }
        public void SetName(string c)
        {
            name = c;
        }

        private string subtitle;
        public string GetSubtitle()
        {
            return subtitle;
        }
        public void SetSubtitle(string c)
        {
            subtitle = c;
        }

        private string hint;
        public string GetHint()
        {
            return hint;
        }
        public void SetHint(string c)
        {
            hint = c;
        }

        private int? left;
        public int? GetLeft()
        {
            return left;
        }
        public void SetLeft(int? c)
        {
            left = c;
        }

        private int? top;
        public int? GetTop()
        {
            return top;
        }
        public void SetTop(int? c)
        {
            top = c;
        }

        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.LoadBindingsJson(c, e);
            SetName(Core.JsonHelper2.GetNullableString(e, c, Core2.ResourceKeys.bjmi()));
            // aqza, the subtitle key, is also used by DataLabelAttr for its Tags list and by
            // ToolTipAttr for its tip. Each class reads it from the JObject it is given.
            SetSubtitle(Core.JsonHelper2.GetNullableString(e, c, Core2.ResourceKeys.aqza()));
            SetHint(Core.JsonHelper2.GetNullableString(e, c, Core2.ResourceKeys.awcf()));
            SetLeft(Core.JsonHelper2.GetOptionalInt(e, c, Core2.ResourceKeys.awir()));
            // awii, the key for top, is also read by ToolTipAttr as its scale.
            SetTop(Core.JsonHelper2.GetOptionalInt(e, c, Core2.ResourceKeys.awii()));
        }
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.SaveBindingsJson(c, e);

            Core.JsonHelper2.AddOptionalString(e, GetName(), c, Core2.ResourceKeys.bjmi());
            Core.JsonHelper2.AddOptionalString(e, GetSubtitle(), c, Core2.ResourceKeys.aqza());
            Core.JsonHelper2.AddOptionalString(e, GetHint(), c, Core2.ResourceKeys.awcf());
            Core.JsonHelper2.AddOptionalBool(e, GetLeft(), c, Core2.ResourceKeys.awir());
            Core.JsonHelper2.AddOptionalBool(e, GetTop(), c, Core2.ResourceKeys.awii());
        }
    }

    /// <summary>
    /// One entry of ChartAttr.Series, holding a key string and a nullable rank.
    /// </summary>
    internal class SeriesItemAttr : QuanoTec.Design.BaseAttr
    {
        private string key;
        public string GetKey()
        {
            return key;
        }
        public void SetKey(string c)
        {
            key = c;
        }

        private int? rank;
        public int? GetRank()
        {
            return rank;
        }
        public void SetRank(int? c)
        {
            rank = c;
        }

        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.LoadBindingsJson(c, e);
            // ajsv is the same key SeriesAttr uses for its id.
            SetKey(Core.JsonHelper2.GetNullableString(e, c, Core2.ResourceKeys.ajsv()));
            SetRank(Core.JsonHelper2.GetOptionalInt(e, c, Core2.ResourceKeys.aiir()));
        }
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.SaveBindingsJson(c, e);

            Core.JsonHelper2.AddOptionalString(e, GetKey(), c, Core2.ResourceKeys.ajsv());
            Core.JsonHelper2.AddOptionalBool(e, GetRank(), c, Core2.ResourceKeys.aiir());
        }
    }

}
namespace Attributes
{
    /// <summary>
    /// Holds only a DataLabelAttr under key bjmj. GetLabel returns null until SetLabel or a load
    /// assigns one.
    /// </summary>
    internal class DataSetAttr : QuanoTec.Design.BaseAttr
    {
        private DataLabelAttr label;
        public DataLabelAttr GetLabel()
        {
            return label;
        }
        public void SetLabel(DataLabelAttr c)
        {
            label = c;
        }

        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.LoadBindingsJson(c, e);
            SetLabel(Core.JsonHelper2.GetOptionalAttr<Attributes.DataLabelAttr>(e, c, Core2.ResourceKeys.bjmj()));
        }

        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.SaveBindingsJson(c, e);

            Core.JsonHelper2.AddAttr(e, GetLabel(), c, Core2.ResourceKeys.bjmj());
        }
    }

    /// <summary>
    /// Label settings: a description, a nullable size and a Tags string list.
    /// </summary>
    internal class DataLabelAttr : QuanoTec.Design.BaseAttr
    {
        private string description;
        public string GetDescription()
        {
            return description;
        }
        public void SetDescription(string c)
        {
            description = c;
        }

        private int? size;
        public int? GetSize()
        {
            return size;
        }
        public void SetSize(int? c)
        {
            size = c;
        }

        /// <summary>
        /// Like ChartAttr.Series, this list is swapped for a new instance from GetStringList on
        /// load instead of being filled.
        /// </summary>
        internal List<string> Tags = new List<string>();

        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.LoadBindingsJson(c, e);

            // Tags are read under aqza, the key TitleAttr uses for its subtitle.
            Tags = Core.JsonHelper2.GetStringList(e, c, Core2.ResourceKeys.aqza());
            SetDescription(Core.JsonHelper2.GetNullableString(e, c, Core2.ResourceKeys.bjmk()));
            SetSize(Core.JsonHelper2.GetOptionalInt(e, c, Core2.ResourceKeys.bjml()));
        }

        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, Core.PreCompileWrapper e)
        {
            base.SaveBindingsJson(c, e);
            Core.JsonHelper2.AddNonEmptyList(e, Tags, c, Core2.ResourceKeys.aqza());
            Core.JsonHelper2.AddOptionalString(e, GetDescription(), c, Core2.ResourceKeys.bjmk());
            Core.JsonHelper2.AddOptionalBool(e, GetSize(), c, Core2.ResourceKeys.bjml());
        }
    }
}
