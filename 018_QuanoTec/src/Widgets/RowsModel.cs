/*
 * Models one row of the page layout. Its children are the columns, and GetClassList and the render
 * hooks read its Kind128 and Variant. Loading fills Children from the parsed child list and from
 * any column list stored under the akes key. When rendering, Accept stores the writer and hands
 * the row to RenderRows. OnRenderBefore then passes the children to RenderColumns, and each
 * ColumnsModel sizes itself from this row's count, Variant and Kind128.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;
using QuanoTec.Design;

namespace Widgets
{
    /// <summary>
    /// row of data.<br />
    /// 列表.<br />
    /// </summary>
    internal class RowsModel : DataAccess.ContainerModel2
    {
        /// <summary>
        /// Defaults to 1 when the JSON lacks its key. GetClassList and ColumnsModel compare it with
        /// 2, 3 and 0.
        /// </summary>
        internal int Kind128;
        /// <summary>
        /// Layout variant. It defaults to 1 on load when absent, and together with the child count
        /// it drives IsMergeAllowed and the column size ratios.
        /// </summary>
        internal int Variant;

        public RowsModel()
        {
            SetTagStyle(ModelTagStyle.rowsInfo);
        }

        internal override void SaveBindingsJson(JObject json, Core.PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            Core.JsonHelper2.AddInt(wrapper, Kind128, json, Core2.ResourceKeys.bpfq());
            Core.JsonHelper2.AddInt(wrapper, Variant, json, Core2.ResourceKeys.bsph());
        }

        internal override void ReadChildren(JObject json, Core.PreCompileWrapper wrapper)
        {
            // Replaces Children with a new list before parsing, so earlier children are dropped.
            Children = new List<BaseDesignModel>();
            JToken token = json.GetValue(Core2.ResourceKeys.awke());
            BaseDesignModel.ParseModelList(Children, token, wrapper, true);
        }

        internal override void LoadBindingsJson(JObject json, Core.PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
            // A missing key gives 1 rather than relying on GetInt; an existing key is read as is,
            // even if it holds 0.
            if (json.GetValue(Core2.ResourceKeys.bpfq()) == null)
            {
                Kind128 = 1;
            }
            else
            {
                Kind128 = Core.JsonHelper2.GetInt(wrapper, json, Core2.ResourceKeys.bpfq());
            }

            if (json.GetValue(Core2.ResourceKeys.bsph()) == null)
            {
                Variant = 1;
            }
            else
            {
                Variant = Core.JsonHelper2.GetInt(wrapper, json, Core2.ResourceKeys.bsph());
            }

            // Columns stored under akes are appended after the base load, after any children
            // already present.
            List<PageGeneration.ColumnsModel> columns = (Core.JsonHelper2.GetAttrList<PageGeneration.ColumnsModel>(wrapper, json, Core2.ResourceKeys.akes()));
            if (columns != null && columns.Count > 0)
            {
                Children.AddRange(columns);
            }
        }

        internal override void Accept(App.Codegen.HtmlPageWriter writer)
        {
            SetWriter(writer);
            writer.RenderRows(this);
        }

        [SpecialName]
        internal override List<string> GetClassList()
        {
            List<string> classes = new List<string>();

            classes.AddRange(base.GetClassList());

            RowsModel self = this;
            GetWriter().CurrentWriter();
            // Kind128 of 0 or 1 takes bspj and 2 or more takes bspi; Variant 1 adds bspk, and
            // other variants add the ahpr() value.
            string kindClass = Kind128 < 2 ? Core2.ResourceKeys.bspj() : Core2.ResourceKeys.bspi();
            string variantClass = Variant == 1 ? Core2.ResourceKeys.bspk() : Core2.ResourceKeys.ahpr();
            classes.AddRange(new string[] { kindClass, variantClass });

            if (Kind128 == 3)
            {
                classes.Add(Core2.ResourceKeys.bspl());
            }

            // The count class joins bspm with the child count, so 3 columns give bspm followed by
            // 3. With no children it is the ahpr() value.
            string countClass = self.Children.Count > 0 ? Core2.ResourceKeys.bspm() + self.Children.Count.ToString() : Core2.ResourceKeys.ahpr();
            classes.AddRange(new string[] { Core2.ResourceKeys.bspm(), Core2.ResourceKeys.aqbk() + self.Order.ToString(), countClass });

            string mergeClass = this.IsMergeAllowed(self.Children.Count, Variant) ? Core2.ResourceKeys.bspn() : Core2.ResourceKeys.ahpr();
            classes.Add(mergeClass);

            return classes;
        }

        /// <summary>
        /// Only 2 columns with variant 1 or 3, or 3 columns with variant 1, return true. For
        /// example, count 2 with variant 2 returns false.
        /// </summary>
        protected virtual bool IsMergeAllowed(int count, int variant)
        {
            bool allowed = false;
            if (count == 2)
            {
                if (variant == 1 || variant == 3)
                {
                    allowed = true;
                }
            }
            else if (count == 3 && variant == 1)
            {
                allowed = true;
            }

            return allowed;
        }

        internal override void OnRenderBefore(App.Codegen.HtmlPageWriter writer)
        {
            // Column rendering is started from the row's pre-render hook, passing this row so
            // columns can read its properties.
            writer.RenderColumns(Children, this);
        }

        #region static to data
        internal static RowsModel Current()
        {
            ModelTagStyle style = ModelTagStyle.rowsInfo;
            // The as-cast returns null when the registry creates something other than a RowsModel.
            object model = Core.ModelRegistry2.Instance.CreateModelFor(style);
            return model as RowsModel;
        }
        #endregion
    }
}
