/*
 * Generates the markup and layout styles for a chart section whose shape depends on Kind127.
 * WriteContent computes two sets of sizes with ComputeValues, registers them as style attributes
 * and selects, and looks up four bindings. It then writes kind-specific blocks around two
 * RenderDataModel calls: a runtime call inside the first variant and a design-time call after the
 * variant attribute. Each block takes its items from the head binding when that binding has a
 * path, and otherwise from Items3 in order. WriteTitle and AddLines add the title line and the
 * kind class, and Level is round-tripped through JSON.
 */
using System.Collections.Generic;

namespace Widgets
{
    internal class ChartSection : Models.ContentDesignModel
    {
        internal int Level;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ChartSection() : base()
        {
        }

        /// <summary>
        /// Level is written after the base fields under its own key and read back from the same key
        /// in LoadBindingsJson.
        /// </summary>
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            Core.JsonHelper2.AddInt(wrapper, Level, json, Core2.ResourceKeys.bpbl());
        }

        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
            Level = Core.JsonHelper2.GetInt(wrapper, json, Core2.ResourceKeys.bpbl());
        }

        /// <summary>
        /// Writes the data block inside two nested header blocks. The outer block has a fixed
        /// class, and the inner block's class is built from the kind class name and Order. In
        /// design mode the items sit between a line element and a span element keyed avsj. In
        /// runtime mode they sit in a table, followed by extra rows for kinds 1 and 3. The two
        /// headers opened at the start are closed by the two closes at the end.
        /// </summary>
        void RenderDataModel(Widgets.ChartSection section, bool runtime)
        {
            QuanoTec.Sys.GenCode.UiTransWriter output = GetWriter().CurrentWriter();
            // Item names are the bjta key followed by Order, so items of one section do not share
            // a prefix with items of another section.
            string itemPrefix = Core2.ResourceKeys.bjta() + section.Order.ToString();
            string sourceName = GetWriter().GetKindClass(section.Kind127);
            Core.BindingEntry headEntry = GetWriter().FindBinding(section, Core2.ResourceKeys.aqcl());
            Core.BindingEntry bodyEntry = GetWriter().FindBinding(section, Core2.ResourceKeys.aqco());
            Core.BindingEntry markEntry = GetWriter().FindBinding(section, Core2.ResourceKeys.aqcq());
            Core.BindingEntry extraEntry = GetWriter().FindBinding(section, Core2.ResourceKeys.aqcr());
            output.WriteHeaderOpen();
            output.WriteClassAttribute(new string[] { Core2.ResourceKeys.bsof() });
            output.WriteIndent();
            output.WriteHeaderOpen();
            output.WriteClassAttribute(new string[] { Core2.ResourceKeys.bsog() + sourceName + Core2.ResourceKeys.bsoh() + section.Order.ToString() });
            output.WriteIndent();
            // In design mode the opening element gets two attributes, both set to ahxn. In runtime
            // mode a table is opened instead, and the matching branch further down closes
            // whichever element was opened.
            if (!runtime)
            {
                output.WriteLineElement(Core2.ResourceKeys.avsj());
                output.WriteQuotedAttribute(Core2.ResourceKeys.bshu(), Core2.ResourceKeys.ahxn(), true);
                output.WriteQuotedAttribute(Core2.ResourceKeys.bslf(), Core2.ResourceKeys.ahxn(), true);
            }
            else
            {
                output.WriteTableOpen();
            }
            output.WriteClassAttribute(new string[] { Core2.ResourceKeys.bsoi() + section.Order.ToString() });
            output.WriteIndent();
            int index = 0;
            // A head binding with a non-empty path takes priority: RenderWithFlag renders the
            // bound items and may advance index through the reference. The static Items3 entries
            // are used only when there is no such binding, and nothing is written when that list
            // is empty.
            if (headEntry != null && !string.IsNullOrEmpty(headEntry.GetPath()))
            {
                GetWriter().RenderWithFlag(section, itemPrefix, headEntry, bodyEntry, markEntry, extraEntry, ref index, runtime);
            }
            else if (section.Items3.Count > 0)
            {
                // The indices list holds 0, 1, 2 in step with the items, so indexText always
                // equals index. With three items, the calls receive index 0, 1 and 2 with the
                // texts "0", "1" and "2".
                List<int> indices = new List<int>();
                List<App.Codegen.ItemAttr> items = new List<App.Codegen.ItemAttr>();
                int counter = 0;
                foreach (App.Codegen.ItemAttr item in section.Items3)
                {
                    items.Add(item);//对象存储
                    indices.Add(counter);//存储索引值
                    counter++;
                }
                foreach (App.Codegen.ItemAttr item in items)
                {
                    string indexText = indices[index].ToString();
                    // Each static item passes its Code and Key, and the ahpr key fills the five
                    // remaining text slots.
                    GetWriter().RenderChartImage(section, itemPrefix, index, item.Code, item.Key, Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr(), indexText, Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr(), runtime);
                    index++;
                }
            }
            if (!runtime)
            {
                output.WriteSpanElement(Core2.ResourceKeys.avsj());
            }
            else
            {
                output.WriteTableClose();
            }
            // Extra rows are written only at runtime and only for kinds 1 and 3. Every other kind
            // adds nothing here.
            if (runtime)
            {
                if (section.Kind127 == 1)
                {
                    GetWriter().WriteDefaultRows();
                }
                else if (section.Kind127 == 3)
                {
                    output.WriteHeaderOpen();
                    output.WriteClassAttribute(new string[] { Core2.ResourceKeys.bsoj() });
                    output.WriteIndent();
                    GetWriter().WriteRow(Core2.ResourceKeys.bkiy());
                    output.WriteHeaderClose();
                    output.WriteHeaderOpen();
                    output.WriteClassAttribute(new string[] { Core2.ResourceKeys.bsok() });
                    output.WriteIndent();
                    GetWriter().WriteRow(Core2.ResourceKeys.bcmw());
                    output.WriteHeaderClose();
                }
            }
            output.WriteHeaderClose();
            output.WriteHeaderClose();
        }

        protected override void WriteContent(App.Codegen.HtmlPageWriter writer)
        {
            Widgets.ChartSection section = this;
            QuanoTec.Sys.GenCode.UiTransWriter output = writer.CurrentWriter();
            string itemPrefix = Core2.ResourceKeys.bjta() + section.Order.ToString();
            // Both layout objects come from as-casts. The geometry must be a GeometrySettings,
            // because ApplyLayoutRatio reads its Depth.
            Models.GeometrySettings geometry = section.GetLayoutHorizontal() as Models.GeometrySettings;
            Models.ModelDefaults defaults = section.GetLayoutVertical() as Models.ModelDefaults;
            // Multiplying by 1.0 gives a double whatever numeric type the getters return. Primary
            // sizes come from the effective ratio and secondary sizes from the effective scale.
            double primarySize = section.GetEffectiveRatio() * 1.0;
            double secondarySize = section.GetEffectiveScale() * 1.0;
            string styleName = Core2.ResourceKeys.bsol() + section.Order.ToString();
            Dictionary<string, double> primaryValues = new Dictionary<string, double>();
            // Each call fills a new dictionary with akej as the total and akek as the single
            // value. The second call passes defaults, whose static type is ModelDefaults, so the
            // ModelDefaults overload is chosen.
            ComputeValues(section.Kind127, primarySize, primaryValues, geometry, geometry);
            Dictionary<string, double> secondaryValues = new Dictionary<string, double>();
            ComputeValues(section.Kind127, secondarySize, secondaryValues, defaults, geometry);
            // LayoutMode 2 registers the primary sizes as mixed-size attributes, and any other
            // mode registers them as half-px. The secondary sizes are always registered as
            // double-px.
            if (this.LayoutMode == 2)
            {
                writer.AddMixedSizeAttributes(styleName, primaryValues);
            }
            else
            {
                writer.AddHalfPxAttributes(styleName, primaryValues);
            }
            writer.AddDoublePxAttributes(styleName, secondaryValues);
            string selectName = Core2.ResourceKeys.bsom() + section.Order.ToString();
            // The primary akek value is formatted as half-px inside the Begin and End scope, and
            // the secondary value is formatted as double-px afterwards. An asom action follows
            // each select, and the first of these is a child action.
            writer.BeginHalfPxScope();
            writer.ApplySelects(selectName, new string[]
            {
                Core2.ResourceKeys.bkfv(),
                writer.FormatHalfPx(primaryValues[Core2.ResourceKeys.akek()])
            });
            writer.EndHalfPxScope();
            writer.ApplyActionChild(Core2.ResourceKeys.asom());
            writer.ApplySelects(selectName, new string[]
            {
                Core2.ResourceKeys.bkfv(),
                writer.FormatDoublePx(secondaryValues[Core2.ResourceKeys.akek()])
            });
            writer.ApplyAction(Core2.ResourceKeys.asom());
            Core.BindingEntry headEntry = writer.FindBinding(section, Core2.ResourceKeys.aqcl());
            Core.BindingEntry bodyEntry = writer.FindBinding(section, Core2.ResourceKeys.aqco());
            Core.BindingEntry markEntry = writer.FindBinding(section, Core2.ResourceKeys.aqcq());
            Core.BindingEntry extraEntry = writer.FindBinding(section, Core2.ResourceKeys.aqcr());
            // The runtime blocks below are written after this variant declaration and before the
            // first empty declaration. The design-time data model follows the asor variant
            // attribute further down.
            output.WriteVariantDeclaration(new string[] { Core2.ResourceKeys.asor() });
            // Kind 4 adds a header block of fields before the data model. Kind 2 adds a table of
            // bodies after it, and kind 0 adds a header that wraps a table of chart headers. Kinds
            // 1 and 3 affect only the rows inside RenderDataModel.
            if (section.Kind127 == 4)
            {
                output.WriteHeaderOpen();
                output.WriteClassAttribute(new string[] { Core2.ResourceKeys.bson() });
                output.WriteIndent();
                int index = 0;
                // As in RenderDataModel, a bound head path replaces Items3. Index is passed by
                // reference, so the callee may advance it.
                if (headEntry != null && !string.IsNullOrEmpty(headEntry.GetPath()))
                {
                    writer.RenderPlainHashesChild(section, itemPrefix, headEntry, bodyEntry, markEntry, extraEntry, ref index);
                }
                else
                {
                    foreach (App.Codegen.ItemAttr item in section.Items3)
                    {
                        writer.RenderChartField(section, itemPrefix, index, item.Code, item.Key, Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr(), index.ToString());
                        index++;
                    }
                }
                output.WriteHeaderClose();
            }
            // The runtime rendering runs for every kind, between the kind 4 block and the kind 2
            // table.
            RenderDataModel(section, true);
            if (section.Kind127 == 2)
            {
                output.WriteTableOpen();
                output.WriteClassAttribute(new string[] { Core2.ResourceKeys.bsoo() });
                output.WriteIndent();
                int index = 0;
                if (headEntry != null && !string.IsNullOrEmpty(headEntry.GetPath()))
                {
                    writer.RenderPlainHashes(section, itemPrefix, headEntry, bodyEntry, markEntry, extraEntry, ref index);
                }
                else
                {
                    foreach (App.Codegen.ItemAttr item in section.Items3)
                    {
                        writer.RenderChartBody(section, itemPrefix, index, item.Code, item.Key, Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr(), index.ToString());
                        index++;
                    }
                }
                output.WriteTableClose();
            }
            if (section.Kind127 == 0)
            {
                output.WriteHeaderOpen();
                output.WriteClassAttribute(new string[] { Core2.ResourceKeys.bpgb() });
                output.WriteIndent();
                output.WriteTableOpen();
                output.WriteClassAttribute(new string[] { Core2.ResourceKeys.bsop() });
                output.WriteIndent();
                int index = 0;
                if (headEntry != null && !string.IsNullOrEmpty(headEntry.GetPath()))
                {
                    writer.RenderChartHeaderHashes(section, itemPrefix, headEntry, bodyEntry, markEntry, extraEntry, ref index);
                }
                else
                {
                    foreach (App.Codegen.ItemAttr item in section.Items3)
                    {
                        writer.RenderChartHeader(section, itemPrefix, index, item.Code, item.Key, Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr(), index.ToString());
                        index++;
                    }
                }
                output.WriteTableClose();
                output.WriteHeaderClose();
            }
            // The design-time data model is written after the asor variant attribute and closed by
            // another empty variant declaration.
            output.WriteEmptyVariantDeclaration();
            output.WriteVariantAttribute(new string[] { Core2.ResourceKeys.asor() });
            RenderDataModel(section, false);
            output.WriteEmptyVariantDeclaration();
        }

        /// <summary>
        /// Starts with size as the total and a third of size as the single value, then lets
        /// ApplyLayoutRatio replace both. For size 300 with Depth other than 1, the results are 300
        /// and 99.9999. With Depth 1, Margin 0.5 and Offset 0.2, they become 150 and 60.
        /// Dictionary.Add throws if either key is already present, so the caller must pass an empty
        /// dictionary.
        /// </summary>
        protected virtual double ComputeValues(int kind, double size, Dictionary<string, double> values, Models.GeometrySettings source, Models.GeometrySettings geometry)
        {
            double total = size;
            double single = size * 0.333333;
            ApplyLayoutRatio(geometry, ref total, ref single);
            values.Add(Core2.ResourceKeys.akej(), total);
            values.Add(Core2.ResourceKeys.akek(), single);
            return single;
        }

        private void ApplyLayoutRatio(Models.GeometrySettings geometry, ref double total, ref double single)
        {
            // Only Depth 1 changes the values, and both results scale the original total. That
            // total is copied first because it is overwritten before single is computed.
            if (geometry.Depth == 1)
            {
                double origin = total;
                total = origin * geometry.Margin;
                single = origin * geometry.Offset;
            }
        }

        /// <summary>
        /// Uses the same arithmetic as the GeometrySettings overload, with the scaling taken from
        /// the geometry argument. The same size therefore gives the same values under either
        /// overload.
        /// </summary>
        protected virtual double ComputeValues(int kind, double size, Dictionary<string, double> values, Models.ModelDefaults defaults, Models.GeometrySettings geometry)
        {
            double total = size;
            double single = size * 0.333333;
            ApplyLayoutRatio(geometry, ref total, ref single);
            values.Add(Core2.ResourceKeys.akej(), total);
            values.Add(Core2.ResourceKeys.akek(), single);
            return single;
        }

        protected override void WriteTitle(App.Codegen.HtmlPageWriter writer)
        {
            Models.ContentDesignModel model = this;
            QuanoTec.Sys.GenCode.UiTransWriter output = writer.CurrentWriter();
            string itemPrefix = Core2.ResourceKeys.bjta() + model.Order.ToString();
            Models.GeometrySettings geometry = model.GetLayoutHorizontal() as Models.GeometrySettings;
            Models.ModelDefaults defaults = model.GetLayoutVertical() as Models.ModelDefaults;
            // Count 0 gives the flags ahxn and ahxn, Count 1 gives ahvp and ahxn, and Count 2
            // gives ahvp and ahvp. Any other Count behaves like 1.
            string firstFlag = geometry.Count == 0 ? Core2.ResourceKeys.ahxn() : Core2.ResourceKeys.ahvp();
            string secondFlag = geometry.Count == 2 ? Core2.ResourceKeys.ahvp() : Core2.ResourceKeys.ahxn();
            string ratio = geometry.Ratio.ToString();
            string extra = geometry.Extent.ToString();
            // After a line break, the title line joins fixed keys with Order, the two flags,
            // Ratio, Extent and Kind127 into one string.
            writer.InnerOutput.WriteLine();
            writer.InnerOutput.WriteString(Core2.ResourceKeys.bsoq() + model.Order.ToString() + Core2.ResourceKeys.bsor() + firstFlag + Core2.ResourceKeys.bsos() + secondFlag + Core2.ResourceKeys.bsot() + ratio + Core2.ResourceKeys.bsou() + extra + Core2.ResourceKeys.bsov() + model.Kind127.ToString() + Core2.ResourceKeys.auia());
        }

        protected override void AddLines(List<string> lines)
        {
            // Adds one line: the bsow key followed by the writer's class name for this section's
            // kind.
            string kindName = GetWriter().GetKindClass(Kind127);
            lines.Add(Core2.ResourceKeys.bsow() + kindName);
        }
    }
}
