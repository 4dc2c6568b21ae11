/*
 * Models a content block that saves its layout numbers, an ItemAttr list and a ControlAttr list to
 * JSON, and renders itself as two nested header elements through HtmlPageWriter. The constructor
 * installs GeometrySettings, used for widths, and ModelDefaults, used for heights; WriteContent
 * reads both back to size the outer, inner, optional extra and cell parts. OnRenderBefore emits
 * the content before the base runs, while RenderTo and OnRenderAfter add a title and meta
 * attributes after it. The part names and the data name all end in Order, tying one block's output
 * together.
 */
namespace Models
{
    using Core2;
    using Core;
    using QuanoTec.Design;
    using QuanoTec.Sys.GenCode;
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json.Linq;
    using App.Codegen;
    using Attributes;
    using com.jalvanix.ixritec.appcom.common.framework;

    internal class ContentDesignModel : BaseDesignModel
    {
        /// <summary>
        /// Compared with 1 and 2 to choose branches and appended to class names; GroupDesignModel
        /// stores its Number under the same bozy key.
        /// </summary>
        internal int Kind127;

        internal int Rows;

        internal int Columns;

        internal int Padding;

        internal int LayoutMode;

        internal List<ItemAttr> Items3 = new List<ItemAttr>();

        internal List<ControlAttr> Metas = new List<ControlAttr>();

        internal string Title = String.Empty;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ContentDesignModel() : base()
        {
            // WriteContent reads these back from GetLayoutHorizontal and GetLayoutVertical with
            // as-casts to exactly these two types.
            this.SetLayoutHorizontal(new GeometrySettings());
            this.SetLayoutVertical(new ModelDefaults());
        }

        /// <summary>
        /// 以Json格式返回对象属性值
        /// </summary>
        internal override void SaveBindingsJson(JObject json, PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            JsonHelper2.AddInt(wrapper, this.Kind127, json, ResourceKeys.bozy());
            JsonHelper2.AddInt(wrapper, this.Rows, json, ResourceKeys.bpfl());
            JsonHelper2.AddInt(wrapper, this.Columns, json, ResourceKeys.bpfm());
            JsonHelper2.AddInt(wrapper, this.Padding, json, ResourceKeys.bpfn());
            JsonHelper2.AddList(wrapper, this.Items3, json, ResourceKeys.bpab());
            JsonHelper2.AddList(wrapper, this.Metas, json, ResourceKeys.bpfo());
            JsonHelper2.AddString(wrapper, this.Title, json, ResourceKeys.bpfp());
            JsonHelper2.AddInt(wrapper, this.LayoutMode, json, ResourceKeys.bpfq());
        }

        /// <summary>
        /// 通过Json格式的属性值初始化对象
        /// </summary>
        internal override void LoadBindingsJson(JObject json, PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
            this.Kind127 = JsonHelper2.GetInt(wrapper, json, ResourceKeys.bozy());
            this.Rows = JsonHelper2.GetInt(wrapper, json, ResourceKeys.bpfl());
            this.Columns = JsonHelper2.GetInt(wrapper, json, ResourceKeys.bpfm());
            this.Padding = JsonHelper2.GetInt(wrapper, json, ResourceKeys.bpfn());
            this.Items3 = JsonHelper2.GetAttrList<ItemAttr>(wrapper, json, ResourceKeys.bpab());
            this.Metas = JsonHelper2.GetAttrList<ControlAttr>(wrapper, json, ResourceKeys.bpfo());
            this.Title = JsonHelper2.GetString(wrapper, json, ResourceKeys.bpfp());
            this.LayoutMode = JsonHelper2.GetInt(wrapper, json, ResourceKeys.bpfq());
        }

        internal override List<String> GetClassList()
        {
            List<string> classes = new List<string>();
            this.AddLines(classes);
            return classes;
        }

        /// <summary>
        /// Adds one class made of bpfs, a prefix, bpft and Kind127. The prefix is ahpr unless
        /// Kind127 is 1, when bpfr is used. For Kind127 3 the class is bpfs + ahpr + bpft + "3".
        /// </summary>
        protected virtual void AddLines(List<String> classes)
        {
            ContentDesignModel model = this;
            string prefix = ResourceKeys.ahpr();
            if (model.Kind127 == 1)
            {
                prefix = ResourceKeys.bpfr();
            }
            classes.Add(ResourceKeys.bpfs() + prefix + ResourceKeys.bpft() + model.Kind127.ToString());
        }

        /// <summary>
        /// The base output comes first, then a new line with the block's Order between two fixed
        /// strings.
        /// </summary>
        internal override void RenderTo(HtmlPageWriter writer)
        {
            base.RenderTo(writer);
            this.WriteTitle(writer);
        }

        protected virtual void WriteTitle(HtmlPageWriter writer)
        {
            writer.InnerOutput.WriteLine();
            writer.InnerOutput.WriteString(ResourceKeys.bpfu() + this.Order.ToString() + ResourceKeys.aums());
        }

        internal override void OnRenderAfter(HtmlPageWriter writer)
        {
            base.OnRenderAfter(writer);
            this.WriteMetaTags(writer);
        }

        /// <summary>
        /// Writes three quoted attributes on the current writer. The third's value is bjta plus
        /// Order, the same dataName WriteContent builds, so for Order 4 both are bjta + "4".
        /// </summary>
        protected virtual void WriteMetaTags(HtmlPageWriter writer)
        {
            writer.CurrentWriter().WriteQuotedAttribute(ResourceKeys.bpfv(), this.Order.ToString(), true);
            writer.CurrentWriter().WriteQuotedAttribute(ResourceKeys.bpfw(), ResourceKeys.ahxn(), true);
            writer.CurrentWriter().WriteQuotedAttribute(ResourceKeys.ajwg(), ResourceKeys.bjta() + this.Order.ToString(), true);
        }

        /// <summary>
        /// Content is written before the base runs, so it comes ahead of anything
        /// base.OnRenderBefore writes.
        /// </summary>
        internal override void OnRenderBefore(HtmlPageWriter writer)
        {
            this.WriteContent(writer);
            base.OnRenderBefore(writer);
        }

        /// <summary>
        /// Sizes are computed in stages that feed each other: outer from the scaled factors, inner
        /// from the outer result, and cell from the inner result plus its akek entry. The markup is
        /// then filled from the data source binding or, failing that, from Items3.
        /// </summary>
        protected virtual void WriteContent(HtmlPageWriter writer)
        {
            ContentDesignModel model = this;
            UiTransWriter output = writer.CurrentWriter();
            string dataName = ResourceKeys.bjta() + model.Order.ToString();
            GeometrySettings geometry = model.GetLayoutHorizontal() as GeometrySettings;
            ModelDefaults defaults = model.GetLayoutVertical() as ModelDefaults;
            // Both extents are shrunk to 98 percent, so a ratio factor of 500 gives a width of 490
            // and a scale factor of 200 gives a height of 196.
            double width = model.GetRatioFactor() * 0.98;
            double height = model.GetScaleFactor() * 0.98;
            // Only LayoutMode 2 counts as manual; 0, 1 or any other value takes the automatic
            // path.
            bool isManual = model.LayoutMode == 2;
            string outerName = ResourceKeys.bpfx() + model.Order.ToString();
            Dictionary<string, double> outerWidths = new Dictionary<string, double>();
            double outerWidth = writer.ComputeLabelWidth(model.Kind127, width, outerWidths, geometry);
            Dictionary<string, double> outerHeights = new Dictionary<string, double>();
            double outerHeight = writer.ComputeLabelWidth(model.Kind127, height, outerHeights, defaults);
            writer.AddSizeAttributes(outerName, outerWidths, isManual);
            writer.AddHalfPxAttributes(outerName, outerHeights);
            string innerName = ResourceKeys.bpfy() + model.Order.ToString();
            Dictionary<string, double> innerWidths = new Dictionary<string, double>();
            double innerWidth = writer.ComputeContentWidth(model, model.Kind127, outerWidth, innerWidths, geometry);
            Dictionary<string, double> innerHeights = new Dictionary<string, double>();
            double innerHeight = writer.ComputeContentWidth(model, model.Kind127, outerHeight, innerHeights, defaults);
            // In manual mode the inner widths are adjusted against the outer width before they are
            // emitted; the cell stage repeats this against the inner width.
            if (isManual)
            {
                writer.AdjustWidth(outerWidth, innerWidths);
            }
            writer.AddSizeAttributes(innerName, innerWidths, isManual);
            writer.AddHalfPxAttributes(innerName, innerHeights);
            string extraName = ResourceKeys.bpfz() + model.Order.ToString();
            if (model.Kind127 == 2)
            {
                Dictionary<string, double> extraHeights = new Dictionary<string, double>();
                writer.ComputeCompactWidth(model, model.Kind127, outerHeight, extraHeights, defaults);
                writer.AddHalfPxAttributes(extraName, extraHeights);
            }
            string cellName = ResourceKeys.bpga() + model.Order.ToString();
            Dictionary<string, double> cellWidths = new Dictionary<string, double>();
            // Reads innerWidths[akek] and innerHeights[akek], so ComputeContentWidth must have
            // stored that key; otherwise the indexer throws KeyNotFoundException.
            writer.ComputeContentSize(model, model.Kind127, innerWidth, innerWidths[ResourceKeys.akek()], cellWidths, geometry);
            Dictionary<string, double> cellHeights = new Dictionary<string, double>();
            writer.ComputeContentSize(model, model.Kind127, innerHeight, innerHeights[ResourceKeys.akek()], cellHeights, defaults);
            if (isManual)
            {
                writer.AdjustWidth(innerWidth, cellWidths);
            }
            writer.AddSizeAttributes(cellName, cellWidths, isManual);
            writer.AddHalfPxAttributes(cellName, cellHeights);
            // The outer header carries class bpgb, and the inner one gets bpgc plus Kind127, so
            // Kind127 2 yields bpgc + "2".
            output.WriteHeaderOpen();
            output.WriteClassAttribute(new string[] { ResourceKeys.bpgb() });
            output.WriteIndent();
            output.WriteHeaderOpen();
            output.WriteClassAttribute(new string[] { ResourceKeys.bpgc() + model.Kind127.ToString() });
            // For Kind127 1 the inner header also carries geometry.Repeat as the bpgd attribute.
            if (model.Kind127 == 1)
            {
                output.WriteQuotedAttribute(ResourceKeys.bpgd(), geometry.Repeat.ToString(), true);
            }
            output.WriteIndent();
            // All seven bindings are looked up in advance; only source decides the branch, and the
            // rest are passed on to RenderMappedHashes.
            BindingEntry source = writer.FindBinding(model, ResourceKeys.aqcl());
            BindingEntry codeBinding = writer.FindBinding(model, ResourceKeys.aqco());
            BindingEntry textBinding = writer.FindBinding(model, ResourceKeys.aqcq());
            BindingEntry valueBinding = writer.FindBinding(model, ResourceKeys.aqcr());
            BindingEntry tagBinding = writer.FindBinding(model, ResourceKeys.bjvc());
            BindingEntry keyBinding = writer.FindBinding(model, ResourceKeys.aqkg());
            BindingEntry extraBinding = writer.FindBinding(model, ResourceKeys.bpge());
            // The position counter is shared with RenderMappedHashes by ref and raised per item in
            // the Items3 loop, so each entry gets the next number.
            int index = 0;
            // A source binding with a non-empty path wins over Items3. With neither, nothing is
            // rendered between the headers.
            if (source != null && !String.IsNullOrEmpty(source.GetPath()))
            {
                writer.RenderMappedHashes(model, dataName, source, codeBinding, textBinding, valueBinding, tagBinding, keyBinding, extraBinding, ref index);
            }
            else if (!(model.Items3 == null || model.Items3.Count <= 0))
            {
                foreach (ItemAttr item in model.Items3)
                {
                    string tooltip = ResourceKeys.ahpr();
                    if (item.Option != null)
                    {
                        tooltip = item.Option.Tooltip;
                    }
                    // Key, Title and Tag go in under the keys ItemAttr saves them with, and the
                    // tooltip under LabelAttr's Tooltip key. Code, however, goes under ajwg rather
                    // than ItemAttr's bbxq.
                    ZmHash itemHash = new ZmHash();
                    itemHash.Add(ResourceKeys.ajwg(), item.Code);
                    itemHash.Add(ResourceKeys.bjvb(), item.Key);
                    itemHash.Add(ResourceKeys.ajxu(), tooltip);
                    itemHash.Add(ResourceKeys.aihp(), item.Title);
                    itemHash.Add(ResourceKeys.bjvc(), item.Tag);
                    LookupContext context = new LookupContext() { isRequired = true };
                    context.SetPath(ResourceKeys.aqcm());
                    context.SetTarget(itemHash);
                    // The index is passed both as an int and as its string, such as 0 and "0" for
                    // the first item; the last three arguments are null on this path.
                    writer.RenderContent(context, model, dataName, index, index.ToString(), item.Code, item.Key, tooltip, item.Title, item.Tag, null, null, null);
                    index++;
                }
            }

            // Closes the inner header. For Kind127 1, default rows follow it inside the outer
            // header, which closes last.
            output.WriteHeaderClose();
            if (model.Kind127 == 1)
            {
                writer.WriteDefaultRows();
            }
            output.WriteHeaderClose();
        }
    }
}
