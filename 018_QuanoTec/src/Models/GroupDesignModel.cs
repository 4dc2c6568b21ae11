/*
 * Models a group block that saves a number, a version and a list of NavItem children to JSON and
 * renders them as a table. The constructor sets GroupLayoutSettings as the horizontal layout and
 * GroupSettings as the vertical one. OnRenderBefore writes a height attribute set, then the table
 * and its rows, before letting the base class run. The rows come from a data source binding when
 * it has a path, and otherwise from the top-level children.
 */
namespace Models
{
    using Core2;
    using QuanoTec.Sys.GenCode;
    using App.Codegen;
    using Core;
    using QuanoTec.Design;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Newtonsoft.Json.Linq;

    internal class GroupDesignModel : BaseDesignModel
    {
        /// <summary>
        /// Saved under the same bozy key that ContentDesignModel uses for Kind127, and appended to
        /// the class names built here.
        /// </summary>
        internal int Number;

        internal int Version;

        internal List<NavItem> Children = new List<NavItem>();

        /// <summary>
        /// 构造函数
        /// </summary>
        public GroupDesignModel() : base()
        {
            this.SetLayoutHorizontal(new GroupLayoutSettings());
            this.SetLayoutVertical(new GroupSettings());
        }

        /// <summary>
        /// 以Json格式返回对象属性值
        /// </summary>
        internal override void SaveBindingsJson(JObject json, PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            JsonHelper2.AddInt(wrapper, this.Number, json, ResourceKeys.bozy());
            JsonHelper2.AddInt(wrapper, this.Version, json, ResourceKeys.bkap());
            JsonHelper2.AddList(wrapper, this.Children, json, ResourceKeys.bpgt());
        }

        /// <summary>
        /// 通过Json格式的属性值初始化对象
        /// </summary>
        internal override void LoadBindingsJson(JObject json, PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
            this.Number = JsonHelper2.GetInt(wrapper, json, ResourceKeys.bozy());
            this.Version = JsonHelper2.GetInt(wrapper, json, ResourceKeys.bkap());
            this.Children = JsonHelper2.GetAttrList<NavItem>(wrapper, json, ResourceKeys.bpgt());
        }

        /// <summary>
        /// One class made of bpgu followed by Number, so Number 2 gives bpgu + "2".
        /// </summary>
        internal override List<String> GetClassList()
        {
            return new List<string> { ResourceKeys.bpgu() + this.Number.ToString() };
        }

        internal override void OnRenderBefore(HtmlPageWriter writer)
        {
            GroupDesignModel model = this;
            UiTransWriter output = writer.CurrentWriter();

            // Unlike ContentDesignModel, the scale factor is used without the 98 percent shrink,
            // and only a height entry under akej is emitted.
            double height = model.GetScaleFactor();

            string sizeName = ResourceKeys.bpgv() + model.Order.ToString();
            Dictionary<string, double> sizes = new Dictionary<string, double>();
            sizes.Add(ResourceKeys.akej(), height);
            writer.AddHalfPxAttributes(sizeName, sizes);

            string dataName = ResourceKeys.bjta() + model.Order.ToString();

            output.WriteTableOpen();
            output.WriteClassAttribute(new string[] { ResourceKeys.bpgw() + model.Number.ToString() });
            output.WriteIndent();
            string columnId = writer.PageData._colId;

            BindingEntry source = writer.FindBinding(model, ResourceKeys.aqcl());
            BindingEntry keyBinding = writer.FindBinding(model, ResourceKeys.aqkg());
            BindingEntry textBinding = writer.FindBinding(model, ResourceKeys.aqcq());
            BindingEntry valueBinding = writer.FindBinding(model, ResourceKeys.aqcr());

            int index = 0;
            if (source != null && !String.IsNullOrEmpty(source.GetPath()))
            {
                writer.RenderHashListHtml(model, dataName, source, keyBinding, textBinding, valueBinding, columnId, ref index);
            }
            else
            {
                // Starts from the children FilterByCaption returns for an empty caption, then
                // renders only those that are not highlighted and have an empty Caption. Each
                // rendered child gets its own sub-list, filtered by its Label.
                foreach (NavItem item in writer.FilterByCaption(model.Children, String.Empty))
                {
                    if (!(item.IsHighlighted || !String.IsNullOrEmpty(item.Caption)))
                    {
                        IList subItems = writer.FilterByCaption(model.Children, item.Label);
                        writer.RenderGroup(model, source, keyBinding, textBinding, valueBinding, dataName, index, item.Label, item.Tooltip, item.Icon, item.Description, columnId, subItems, index.ToString(), false);
                        // index grows only for rendered items, so skipped children leave no gaps:
                        // three kept items get 0, 1 and 2.
                        index++;
                    }
                }
            }

            output.WriteTableClose();
            // The base runs after the table is closed, so its output follows the whole table.
            base.OnRenderBefore(writer);
        }
    }
}
