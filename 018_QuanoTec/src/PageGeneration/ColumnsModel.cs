/*
 * Models one column inside a row. It saves and loads Codes, Span and Index as JSON, parses its
 * children, and during HTML rendering works out its share of the row's width and height. The
 * parent RowsModel is set through SetRows, and rendering reads its Order, child count, Variant,
 * Kind128 and Rule margins. Accept must run before the render hooks, because ReellaTectios reads
 * size tables from GetWriter() rather than from the writer passed in.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;
using QuanoTec.Design;

namespace PageGeneration
{
    /// <summary>
    /// columns of data.<br />
    /// </summary>
    internal class ColumnsModel : DataAccess.ContainerModel2
    {
        /// <summary>
        /// Integer codes read by GetClassList; the code 150 adds the bspq() class.
        /// </summary>
        internal List<int> Codes = new List<int>();
        internal int Span;
        /// <summary>
        /// Position of this column within its row. It is used in CSS class names, in the selector
        /// string and in the attribute written by OnRenderAfter.
        /// </summary>
        internal int Index = 0;
        #region 直接关系对象

        /// <summary>
        /// Parent row set from outside through SetRows. GetClassList and OnRenderBefore use it
        /// without a null check, so it must be set before rendering.
        /// </summary>
        private Widgets.RowsModel rows;

        [SpecialName]
        internal Widgets.RowsModel GetRows()
        {
            return rows;
        }

        [SpecialName]
        internal void SetRows(Widgets.RowsModel value)
        {
            rows = value;
        }
        #endregion
        public ColumnsModel()
        {
            // Tags every new instance as colsInfo.
            SetTagStyle(ModelTagStyle.colsInfo);
        }

        internal override void SaveBindingsJson(JObject json, Core.PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            Core.JsonHelper2.AddList(wrapper, Codes, json, Core2.ResourceKeys.bspo());
            Core.JsonHelper2.AddInt(wrapper, Span, json, Core2.ResourceKeys.bspp());
            Core.JsonHelper2.AddInt(wrapper, Index, json, Core2.ResourceKeys.aqcn());
        }

        internal override void LoadBindingsJson(JObject json, Core.PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
            // Applied again after the base load, so the tag style is colsInfo whatever the base
            // load leaves behind.
            SetTagStyle(ModelTagStyle.colsInfo);
            Codes = Core.JsonHelper2.GetIntList(wrapper, json, Core2.ResourceKeys.bspo());
            Span = Core.JsonHelper2.GetInt(wrapper, json, Core2.ResourceKeys.bspp());
            Index = Core.JsonHelper2.GetInt(wrapper, json, Core2.ResourceKeys.aqcn());
            EnsureOrder();
        }

        internal override void Accept(App.Codegen.HtmlPageWriter writer)
        {
            // Stores the writer first; GetWriter() is used later by ReellaTectios and
            // GetClassList.
            SetWriter(writer);
            writer.RenderColumn(this);
        }

        internal override void ReadChildren(JObject json, Core.PreCompileWrapper wrapper)
        {
            JToken token = json.GetValue(Core2.ResourceKeys.awke());
            // Appends to the existing Children list rather than replacing it, unlike
            // RowsModel.ReadChildren, and passes false where RowsModel passes true.
            BaseDesignModel.ParseModelList(Children, token, wrapper, false);
        }
        #region 总设计图-PC端

        /// <summary>
        /// Overrides width and height with table ratios for rows of 2, 3 or 4 columns. Both keys
        /// start at the ahpr() value, which acts as "no change", and any other count leaves both
        /// ref values as passed. For example, count 2, variant 2 and index 0 picks widthKey bkhv
        /// and heightKey bkho. With span 0, width becomes FontSizeRatios[bkhv] and height becomes
        /// LineHeightRatios[bkho].
        /// </summary>
        private void ReellaTectios(ref double width, ref double height, int index, int count, int variant, int span)
        {
            string widthKey = Core2.ResourceKeys.ahpr();
            string heightKey = Core2.ResourceKeys.ahpr();
            if (count == 2)
            {
                widthKey = Core2.ResourceKeys.bkhv();
                if (variant == 1)
                {
                    heightKey = Core2.ResourceKeys.bkhq();
                }
                else if (variant == 2)
                {
                    if (index == 0)
                    {
                        heightKey = Core2.ResourceKeys.bkho();
                    }
                    else
                    {
                        heightKey = Core2.ResourceKeys.bkhr();
                    }
                }
                else if (variant == 3)
                {
                    if (index == 1)
                    {
                        heightKey = Core2.ResourceKeys.bkho();
                    }
                    else
                    {
                        heightKey = Core2.ResourceKeys.bkhr();
                    }
                }
            }
            else if (count == 3)
            {
                widthKey = Core2.ResourceKeys.bkhu();
                if (variant == 1)
                {
                    heightKey = Core2.ResourceKeys.bkhp();
                }
                else if (variant == 2)
                {
                    // With 3 columns and variant 2, only the first column keeps the caller's
                    // height; variant 3 does the same for the last column.
                    if (index != 0)
                    {
                        heightKey = Core2.ResourceKeys.bkhq();
                    }
                }
                else if (variant == 3)
                {
                    if (index != 2)
                    {
                        heightKey = Core2.ResourceKeys.bkhq();
                    }
                }
            }
            else if (count == 4)
            {
                widthKey = Core2.ResourceKeys.bkht();
                if (variant == 1)
                {
                    heightKey = Core2.ResourceKeys.bkhq();
                }
                else if (variant == 2)
                {
                    // With 4 columns, variant 2 leaves index 0 unchanged and variant 3 leaves
                    // index 3 unchanged; the other columns get bkhp.
                    if (index != 0)
                    {
                        heightKey = Core2.ResourceKeys.bkhp();
                    }
                }
                else if (variant == 3)
                {
                    if (index != 3)
                    {
                        heightKey = Core2.ResourceKeys.bkhp();
                    }
                }
            }

            // Width changes only for counts 2 to 4. A positive span looks up ColumnWidthRatios by
            // span instead of the count-based key, so Span takes precedence over the count table.
            if (widthKey != Core2.ResourceKeys.ahpr())
            {
                if (span > 0)
                {
                    width = GetWriter().ColumnWidthRatios[span];
                }
                else
                {
                    width = GetWriter().FontSizeRatios[widthKey];
                }
            }

            // Height is only replaced when one of the branches above chose a key.
            if (heightKey != Core2.ResourceKeys.ahpr())
            {
                height = GetWriter().LineHeightRatios[heightKey];
            }
        }
        #endregion

        #region 总设计图-PC端-需求列表
        [SpecialName]
        internal override List<string> GetClassList()
        {
            List<string> classes = new List<string>();

            // Base classes come first, then the column's own classes in a fixed order.
            classes.AddRange(base.GetClassList());
            ColumnsModel self = this;
            string index = self.Index.ToString();
            string wideClass = Core2.ResourceKeys.ahpr();
            if (self.Codes.Contains(150))
            {
                wideClass = Core2.ResourceKeys.bspq();
            }

            Widgets.RowsModel parentRows = self.GetRows();

            // The selector is built as bspm + parent row Order + bspr + Index + bsps;
            // OnRenderBefore builds the same string for its style rules.
            string selector = Core2.ResourceKeys.bspm() + parentRows.Order.ToString() + Core2.ResourceKeys.bspr() + index + Core2.ResourceKeys.bsps();
            classes.AddRange(new string[] { Core2.ResourceKeys.bspt(), Core2.ResourceKeys.bspt() + index + Core2.ResourceKeys.aiym() + selector, wideClass });


            // When the column has children, the ahpr() value is still added as an entry, so the
            // list length does not depend on whether Children is empty.
            string emptyClass = Core2.ResourceKeys.ahpr();
            if (self.Children.Count < 1)
            {
                emptyClass = Core2.ResourceKeys.bspu();
            }

            classes.Add(emptyClass);

            return classes;
        }
        #endregion

        #region 总设计图-PC端-设计图
        internal override void OnRenderBefore(App.Codegen.HtmlPageWriter writer)
        {
            ColumnsModel self = this;
            string index = self.Index.ToString();
            string selector = Core2.ResourceKeys.bspm() + GetRows().Order.ToString() + Core2.ResourceKeys.bspr() + index + Core2.ResourceKeys.bsps();
            // The starting width is an even share of the row: 4 columns give 0.25, and a row with
            // no children gives 1.0, which avoids dividing by zero.
            double width = GetRows().Children.Count > 0 ? 1.0 / (1.0 * GetRows().Children.Count) : 1.0;
            double height = 1;

            // May replace the even share with a table ratio; for counts other than 2, 3 or 4,
            // width stays at 1/count and height at 1.
            this.ReellaTectios(ref width, ref height, self.Index, GetRows().Children.Count, GetRows().Variant, self.Span);

            // Only rows with Kind128 equal to 3 subtract the writer's DefaultScale from the width.
            double scale = GetRows().Kind128 == 3 ? writer.DefaultScale : 0.0;

            // The row's left and right margins are combined and converted by the writer, then
            // subtracted from the width fraction. Top and bottom margins are subtracted from the
            // height fraction in the same way.
            double horizontal = GetRows().Rule.EndField.Left + GetRows().Rule.EndField.Right;
            double vertical = GetRows().Rule.EndField.Top + GetRows().Rule.EndField.Bottom;
            width *= (1.0 - scale - writer.ToRemFromHalfPx(horizontal));
            height *= (1.0 - writer.ToRemFromPx(vertical));

            // The factors are stored before RenderColumnChildren runs, so any use of them during
            // child rendering sees the adjusted values.
            self.SetRatioFactor(width);
            self.SetScaleFactor(height);
            writer.RenderColumnChildren(Children, this);
            // Each Begin scope is closed by its matching End call before the next scope opens; the
            // width rule is written in the half-px scope and the height rule in the double-px
            // scope.
            writer.BeginHalfPxScope();
            if (GetRows().Kind128 > 0)
            {
                // Rows with Kind128 above 0 format the width with FormatHalfPx; Kind128 of 0 or
                // less uses FormatLength.
                writer.ApplySelects(selector, new string[] { Core2.ResourceKeys.akej(), writer.FormatHalfPx(width) });
            }
            else
            {
                writer.ApplySelects(selector, new string[] { Core2.ResourceKeys.akej(), writer.FormatLength(width) });
            }

            writer.EndHalfPxScope();
            writer.BeginDoublePxScope();
            writer.ApplySelects(selector, new string[] { Core2.ResourceKeys.akej(), writer.FormatDoublePx(height) });
            writer.EndDoublePxScope();
        }

        internal override void OnRenderAfter(App.Codegen.HtmlPageWriter writer)
        {
            // The base output is written first, then the column Index is added as an attribute on
            // the current writer.
            base.OnRenderAfter(writer);
            writer.CurrentWriter().WriteAttribute(Core2.ResourceKeys.boup(), Index.ToString());

        }
        #endregion

        #region static to data
        internal static ColumnsModel Current()
        {
            ModelTagStyle style = ModelTagStyle.colsInfo;
            // Asks the shared registry for a colsInfo model; the as-cast gives null if the created
            // object is not a ColumnsModel.
            object model = Core.ModelRegistry2.Instance.CreateModelFor(style);
            return model as ColumnsModel;
        }
        #endregion
    }
}
