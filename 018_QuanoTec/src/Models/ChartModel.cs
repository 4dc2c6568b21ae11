/*
 * Models a chart component in the designer: it holds the title, legend, tooltip and toolbox
 * settings plus a list of series, saves and loads them as JSON, and writes the chart's markup and
 * script during page rendering. Rendering goes through OnRenderAfter. It writes attributes, then a
 * components JSON built by WriteComponents and stripped of one nested key, then the virtual
 * WriteBody chain of header, series block, name section and footer, which subclasses can override
 * piece by piece. Loading rebuilds Series through ReadSeries, which picks a SeriesAttr subclass
 * for each entry with CreateSeriesByType. InitSeries seeds one series from the virtual
 * CreateSeries, so subclasses choose the default series type.
 */
namespace Models
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using App.Codegen;
    using Attributes;
    using Core;
    using Core2;
    using QuanoTec.Design;
    using QuanoTec.Sys;
    using QuanoTec.Sys.GenCode;
    using FieldOptions = Attributes.FieldOptions;

    class ChartModel : BaseDesignModel
    {
        /// <summary>
        /// Public and replaced wholesale by LoadBindingsJson; WriteSeries uses each item's position
        /// in this list as its index in the generated script, so reordering the list changes the
        /// output.
        /// </summary>
        public List<SeriesAttr> Series = new List<SeriesAttr>();

        private List<string> tagNames;
        private ColumnOptions title;
        private FieldOptions legend;
        private SeriesTemplateAttr tooltip;
        private FilterOptions toolbox;
        private string modelName;

        internal List<string> TagNames()
        {
            return tagNames;
        }

        internal void SetTagNames(List<string> value)
        {
            tagNames = value;
        }

        public ColumnOptions Title()
        {
            return title;
        }

        public void SetTitle(ColumnOptions value)
        {
            title = value;
        }

        public FieldOptions Legend()
        {
            return legend;
        }

        public void SetLegend(FieldOptions value)
        {
            legend = value;
        }

        public SeriesTemplateAttr Tooltip()
        {
            return tooltip;
        }

        public void SetTooltip(SeriesTemplateAttr value)
        {
            tooltip = value;
        }

        public FilterOptions Toolbox()
        {
            return toolbox;
        }

        public void SetToolbox(FilterOptions value)
        {
            toolbox = value;
        }

        internal string ModelName()
        {
            return modelName;
        }

        internal void SetModelName(string value)
        {
            modelName = value;
        }

        /// <summary>
        /// The tag name and the only class-list entry come from the same resource key.
        /// </summary>
        internal override string GetTagName()
        {
            return ResourceKeys.avdy();
        }

        internal override List<string> GetClassList()
        {
            return new List<string>() { ResourceKeys.avdy() };
        }

        /// <summary>
        /// Each call appends one more series rather than replacing the list. The series comes from
        /// CreateSeries, so subclasses decide its concrete type. Its kind is this model's tag style
        /// text with one resource substring replaced by another.
        /// </summary>
        internal virtual void InitSeries()
        {
            SeriesAttr funnel = CreateSeries();
            funnel.SetKind(TagStyleText.Replace(ResourceKeys.bowz(), ResourceKeys.ahpr()));
            this.Series.Add(funnel);
        }

        /// <summary>
        /// The base returns a plain SeriesAttr; the chart subclasses override this to return a
        /// specialized series with their own defaults.
        /// </summary>
        internal virtual SeriesAttr CreateSeries()
        {
            return new SeriesAttr();
        }

        /// <summary>
        /// Output order matters to the generated page: attributes first (binding path, style,
        /// parent attribute, JSON text), then the script part with the components JSON, the binding
        /// path, the body from WriteBody and a closing string. base.OnRenderAfter runs only after
        /// all of this has been written.
        /// </summary>
        internal override void OnRenderAfter(HtmlPageWriter maker)
        {
            maker.CurrentWriter().WriteQuotedAttribute(ResourceKeys.boxa(), ResourceKeys.boxb(), true);
            BindingEntry modelChartOption = maker.FindBinding(this, ResourceKeys.aqcl());
            // str keeps this default unless a binding exists under the aqcl key; the path
            // attribute itself is written only when the binding is found.
            string str = ResourceKeys.boxc();
            if (modelChartOption != null)
            {
                str = modelChartOption.GetPath();
                maker.CurrentWriter().WriteQuotedAttribute(ResourceKeys.boxd(), modelChartOption.GetPath(), true);
            }
            maker.CurrentWriter().WriteStyleAttribute(GetParentAttribute());
            maker.CurrentWriter().WriteQuotedAttribute(ResourceKeys.bjnn(), GetParentAttribute(), true);
            maker.CurrentWriter().WriteQuotedAttribute(ResourceKeys.boxe(), ToJsonText(), true);
            UiTransWriter uiTransWriter = maker.CurrentWriter();
            uiTransWriter.WriteCommaIfNotEmpty();
            uiTransWriter.WriteLine();
            uiTransWriter.WriteString(ToJsonText());
            uiTransWriter.WriteString(ResourceKeys.bkhl());
            // A separate JObject and a fresh PreCompileWrapper collect the components, so the page
            // maker is not used for this serialization.
            JObject jo = new JObject();
            WriteComponents(jo, new PreCompileWrapper());
            // The model-name key is dropped if present, so only component settings reach the
            // script JSON.
            if (jo.ContainsKey(ResourceKeys.bows()))
            {
                jo.Remove(ResourceKeys.bows());
            }
            RemoveNestedKeys(jo);
            string json = jo.ToString(Formatting.Indented);
            uiTransWriter.WriteString(ResourceKeys.boxf() + json + ResourceKeys.aiyq());
            uiTransWriter.WriteLine();
            uiTransWriter.WriteString(ResourceKeys.boxg() + str + ResourceKeys.auit());
            uiTransWriter.WriteLine();
            WriteBody(maker, uiTransWriter);
            uiTransWriter.WriteString(ResourceKeys.barz());
            base.OnRenderAfter(maker);
        }

        internal override void OnRenderBefore(HtmlPageWriter maker)
        {
            base.OnRenderBefore(maker);
        }

        /// <summary>
        /// Removes the avxj key from every object nested below jo, recursing into object values and
        /// into objects held in arrays, but never from jo itself. Array items that are not objects,
        /// including nested arrays, are skipped and not searched. Example: for {k:0, a:{k:1,
        /// b:{k:2}}, c:[{k:3}]}, where k is that key, the result keeps k:0 and loses the other
        /// three.
        /// </summary>
        private void RemoveNestedKeys(JObject jo)
        {
            foreach (JProperty property in jo.Properties())
            {
                JToken valToken = property.Value;
                if (valToken != null)
                {
                    if (valToken.Type == JTokenType.Array)
                    {
                        JArray array = valToken as JArray;
                        if (array != null)
                        {
                            foreach (JToken subToken in array)
                            {
                                if (subToken != null && subToken.Type == JTokenType.Object)
                                {
                                    JObject subObj = subToken as JObject;
                                    if (subObj != null)
                                    {
                                        subObj.Remove(ResourceKeys.avxj());
                                        RemoveNestedKeys(subObj);
                                    }
                                }
                            }
                        }
                    }
                    else if (valToken.Type == JTokenType.Object)
                    {
                        JObject subObj = valToken as JObject;
                        if (subObj != null)
                        {
                            subObj.Remove(ResourceKeys.avxj());
                            RemoveNestedKeys(subObj);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fixed body order: header, series block, name section, footer; each step is virtual, so a
        /// subclass can replace one part without redoing the rest.
        /// </summary>
        protected virtual void WriteBody(HtmlPageWriter maker, UiTransWriter transWriter)
        {
            WriteHeader(maker, transWriter);
            WriteSeriesBlock(maker, transWriter);
            WriteNameSection(maker, transWriter);
            WriteFooter(maker, transWriter);
        }

        protected virtual void WriteFooter(HtmlPageWriter maker, UiTransWriter transWriter)
        {
            transWriter.WriteLine();
            transWriter.WriteString(ResourceKeys.ahoy());
            transWriter.WriteLine();
        }

        /// <summary>
        /// Writes one script entry per series first, then the script text tied to the model name.
        /// </summary>
        protected virtual void WriteSeriesBlock(HtmlPageWriter maker, UiTransWriter transWriter)
        {
            WriteSeriesList(maker, transWriter);
            WriteScriptText(transWriter, ModelName());
        }

        /// <summary>
        /// A null or empty Series writes nothing; the index passed on is the series' position in
        /// the list.
        /// </summary>
        protected virtual void WriteSeriesList(HtmlPageWriter maker, UiTransWriter transWriter)
        {
            if (Series != null && Series.Count > 0)
            {
                for (int i = 0; i < Series.Count; i++)
                {
                    SeriesAttr funnel = Series[i];
                    WriteSeries(maker, transWriter, funnel, i);
                }
            }
        }

        /// <summary>
        /// A series with no short-name binding, giving null or empty, writes nothing at all. Six
        /// kinds also need the caption from GetSeriesCaption: awfq, bowx, avtg and boww share one
        /// line format, boww then adds a second line with the index, bowy uses another separator,
        /// and awgk first writes one line each for caption and short name before its indexed line.
        /// Any other kind gets a single indexed line with only the short name. A null caption
        /// concatenates as an empty string. Example: index 1, unlisted kind, short name X gives
        /// boxh + "1" + boxq + X + auit.
        /// </summary>
        protected virtual void WriteSeries(HtmlPageWriter maker, UiTransWriter transWriter, SeriesAttr funnel, int index)
        {
            string regionCode = GetShortName(maker, funnel);
            if (!string.IsNullOrEmpty(regionCode))
            {
                transWriter.WriteLine();
                if (funnel.GetKind() == ResourceKeys.awfq() || funnel.GetKind() == ResourceKeys.bowx()
                    || funnel.GetKind() == ResourceKeys.avtg() || funnel.GetKind() == ResourceKeys.bowy()
                    || funnel.GetKind() == ResourceKeys.awgk() || funnel.GetKind() == ResourceKeys.boww())
                {
                    string dataRegion = GetSeriesCaption(maker, funnel);
                    if (funnel.GetKind() == ResourceKeys.awfq() || funnel.GetKind() == ResourceKeys.bowx() || funnel.GetKind() == ResourceKeys.avtg())
                    {
                        transWriter.WriteString(ResourceKeys.boxh() + index.ToString() + ResourceKeys.boxi() + dataRegion + ResourceKeys.apns() + regionCode + ResourceKeys.auit());
                    }
                    else if (funnel.GetKind() == ResourceKeys.awgk())
                    {
                        transWriter.WriteString(ResourceKeys.awyl() + dataRegion + ResourceKeys.boxj() + dataRegion + ResourceKeys.auit());
                        transWriter.WriteLine();
                        transWriter.WriteString(ResourceKeys.awyl() + regionCode + ResourceKeys.boxj() + regionCode + ResourceKeys.auit());
                        transWriter.WriteLine();
                        transWriter.WriteString(ResourceKeys.boxh() + index.ToString() + ResourceKeys.boxk() + dataRegion + ResourceKeys.boxl() + regionCode + ResourceKeys.boxm());
                    }
                    else if (funnel.GetKind() == ResourceKeys.bowy())
                    {
                        transWriter.WriteString(ResourceKeys.boxh() + index.ToString() + ResourceKeys.boxn() + dataRegion + ResourceKeys.apns() + regionCode + ResourceKeys.auit());
                    }
                    else if (funnel.GetKind() == ResourceKeys.boww())
                    {
                        transWriter.WriteString(ResourceKeys.boxh() + index.ToString() + ResourceKeys.boxi() + dataRegion + ResourceKeys.apns() + regionCode + ResourceKeys.auit());
                        transWriter.WriteLine();
                        transWriter.WriteString(ResourceKeys.boxo() + index.ToString() + ResourceKeys.boxp());
                    }
                }
                else
                {
                    transWriter.WriteString(ResourceKeys.boxh() + index.ToString() + ResourceKeys.boxq() + regionCode + ResourceKeys.auit());
                }
                transWriter.WriteLine();
            }
        }

        /// <summary>
        /// Override point for the caption; the base uses the full-name binding, so it can return
        /// null when none exists.
        /// </summary>
        protected virtual string GetSeriesCaption(HtmlPageWriter maker, SeriesAttr funnel)
        {
            return GetFullName(maker, funnel);
        }

        /// <summary>
        /// Writes the line built from GetParentAttribute, then the series end block.
        /// </summary>
        protected virtual void WriteNameSection(HtmlPageWriter maker, UiTransWriter transWriter)
        {
            transWriter.WriteLine();
            transWriter.WriteString(ResourceKeys.boxr() + GetParentAttribute() + ResourceKeys.auit());
            transWriter.WriteLine();
            WriteSeriesEnd(maker, transWriter);
        }

        protected virtual void WriteSeriesEnd(HtmlPageWriter maker, UiTransWriter transWriter)
        {
            transWriter.WriteLine();
            transWriter.WriteString(ResourceKeys.boxs());
            transWriter.WriteLine();
        }

        protected virtual void WriteHeader(HtmlPageWriter maker, UiTransWriter transWriter)
        {
            transWriter.WriteLine();
            transWriter.WriteString(ResourceKeys.boxt());
            transWriter.WriteLine();
        }

        /// <summary>
        /// Returns the target name of the binding found under the awfx key, or null when no binding
        /// exists; WriteSeries skips the series in that case.
        /// </summary>
        protected virtual string GetShortName(HtmlPageWriter maker, BaseAttr attr)
        {
            BindingEntry entry = maker.FindBinding(attr, ResourceKeys.awfx());
            if (entry != null)
            {
                return entry.GetTargetName();
            }
            return null;
        }

        /// <summary>
        /// Same lookup as GetShortName but under the awft key; null when unbound.
        /// </summary>
        protected virtual string GetFullName(HtmlPageWriter maker, BaseAttr attr)
        {
            BindingEntry entry = maker.FindBinding(attr, ResourceKeys.awft());
            if (entry != null)
            {
                return entry.GetTargetName();
            }
            return null;
        }

        /// <summary>
        /// Built only from Order, so two charts with the same Order produce the same text.
        /// </summary>
        public virtual string ToJsonText()
        {
            return ResourceKeys.boxu() + Order.ToString() + ResourceKeys.bfun();
        }

        public virtual string GetDescription()
        {
            return ResourceKeys.boxv() + Order.ToString() + ResourceKeys.bfrt();
        }

        /// <summary>
        /// GetDescription starts with this same prefix and Order, followed by a suffix.
        /// </summary>
        public virtual string GetParentAttribute()
        {
            return ResourceKeys.boxv() + Order.ToString();
        }

        #region Ui文本化

        /// <summary>
        /// Writes the base fields, then the model name, then the components; the components part is
        /// the same one OnRenderAfter embeds in the script.
        /// </summary>
        internal override void SaveBindingsJson(JObject jo, PreCompileWrapper maker)
        {
            base.SaveBindingsJson(jo, maker);
            JsonHelper2.AddString(maker, ModelName(), jo, ResourceKeys.bows());
            WriteComponents(jo, maker);
        }

        internal virtual void WriteComponents(JObject jo, PreCompileWrapper maker)
        {
            JsonHelper2.AddAttr(maker, Title(), jo, ResourceKeys.ajwu());
            JsonHelper2.AddAttr(maker, Legend(), jo, ResourceKeys.asax());
            JsonHelper2.AddAttr(maker, Tooltip(), jo, ResourceKeys.bjro());
            JsonHelper2.AddAttr(maker, Toolbox(), jo, ResourceKeys.bowt());
            JsonHelper2.AddList(maker, Series, jo, ResourceKeys.bowu());
            JsonHelper2.AddNonEmptyList(maker, TagNames(), jo, ResourceKeys.aqza());
        }

        /// <summary>
        /// Reads back the keys SaveBindingsJson writes. Series is replaced by a new list, not
        /// appended to, so series added earlier by InitSeries are discarded.
        /// </summary>
        internal override void LoadBindingsJson(JObject jo, PreCompileWrapper maker)
        {
            base.LoadBindingsJson(jo, maker);
            SetTitle(JsonHelper2.GetOptionalAttr<ColumnOptions>(maker, jo, ResourceKeys.ajwu()));
            SetLegend(JsonHelper2.GetOptionalAttr<FieldOptions>(maker, jo, ResourceKeys.asax()));
            SetTooltip(JsonHelper2.GetOptionalAttr<SeriesTemplateAttr>(maker, jo, ResourceKeys.bjro()));
            SetToolbox(JsonHelper2.GetOptionalAttr<FilterOptions>(maker, jo, ResourceKeys.bowt()));
            SetTagNames(JsonHelper2.GetStringList(maker, jo, ResourceKeys.aqza()));
            Series = ReadSeries(maker, jo, ResourceKeys.bowu());
            SetModelName(JsonHelper2.GetString(maker, jo, ResourceKeys.bows()));
        }

        /// <summary>
        /// Returns an empty list when the key is missing or its value is not an array; array
        /// entries that are not objects are skipped. Each object's ahqd value picks the series
        /// class, and that instance then loads its own fields from the entry.
        /// </summary>
        internal List<SeriesAttr> ReadSeries(PreCompileWrapper maker, JObject jo, string key)
        {
            List<SeriesAttr> items = new List<SeriesAttr>();
            JToken valToken = jo.GetValue(key);
            if (valToken != null && valToken.Type == JTokenType.Array)
            {
                JArray array = valToken as JArray;
                if (array != null)
                {
                    foreach (JToken subToken in array)
                    {
                        if (subToken != null && subToken.Type == JTokenType.Object)
                        {
                            JObject subObj = subToken as JObject;
                            if (subObj != null)
                            {
                                string genre = JsonHelper2.GetString(maker, subObj, ResourceKeys.ahqd());
                                SeriesAttr item = CreateSeriesByType(genre);
                                item.LoadBindingsJson(subObj, maker);
                                items.Add(item);
                            }
                        }
                    }
                }
            }

            return items;
        }

        /// <summary>
        /// A null or unmatched genre falls back to a plain SeriesAttr. Of these keys, avtg, awgk,
        /// boww, awfq, bowy and bowx are also the kinds WriteSeries treats specially; bowv and ajtd
        /// are not among them.
        /// </summary>
        public SeriesAttr CreateSeriesByType(string genre)
        {
            if (genre != null)
            {
                if (genre == ResourceKeys.bowv()) { return new BarChartSeries(); }
                if (genre == ResourceKeys.ajtd()) { return new MapSeriesOptions(); }
                if (genre == ResourceKeys.avtg()) { return new MapOptions(); }
                if (genre == ResourceKeys.awgk()) { return new LegendAttr(); }
                if (genre == ResourceKeys.boww()) { return new ElementStyle(); }
                if (genre == ResourceKeys.awfq()) { return new PieSeriesOptions(); }
                if (genre == ResourceKeys.bowy()) { return new ScatterSeriesAttr(); }
                if (genre == ResourceKeys.bowx()) { return new TextSeries(); }
            }
            return new SeriesAttr();
        }
        #endregion
    }
}
