/*
 * Design model for a sorting component. Four string settings (sort type, enable, style and style
 * set) are saved to and loaded from the module JSON under fixed keys. They are rendered later as
 * quoted attributes under the same keys. A data-source binding is captured when the matching named
 * child passes through RenderNamedChild, and OnRenderAfter writes it out, so that call has to come
 * first on the same instance. GetClassList adds an order-based class name when Order is positive.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Core;
using Core2;
using App.Codegen;

namespace CodeGen.Pages
{
    /// <summary>
    /// 排序组件的设计器
    /// </summary>
    internal class SorterDesigner : QuanoTec.Design.BaseDesignModel
    {
        #region 绑定属性

        /// <summary>
        /// 排序方式
        /// </summary>
        internal string SortType = ResourceKeys.ahpr();
        #region 是否可编辑
        /// <summary>
        /// 是否可编辑
        /// </summary>
        internal string enable = ResourceKeys.ahpr();
        #endregion

        #region 样式
        /// <summary>
        /// 样式
        /// </summary>
        internal string style = ResourceKeys.ahpr();
        #endregion
        #region 样式集
        /// <summary>
        /// 样式集
        /// </summary>
        internal string styleSet = ResourceKeys.ahpr();
        #endregion
        #endregion


        #region 常量

        /// <summary>
        /// 该设计器表示
        /// </summary>
        internal const string designId = "ctrsorterDesigner";
        /// <summary>
        /// 设计器名称
        /// </summary>
        internal const string moduleName = "排序";

        #endregion

        #region 属性

        /// <summary>
        /// Holds the data-source binding captured by RenderNamedChild. It stays null until a child
        /// with the data-source property name arrives, and OnRenderAfter checks for that null.
        /// </summary>
        private BindingEntry field;

        private BindingEntry GetField()
        {
            return field;
        }

        private void SetField(BindingEntry value)
        {
            field = value;
        }

        /// <summary>
        /// 获取支持数据派生的属性
        /// </summary>
        internal override List<string> GetClassList()
        {
            // Builds a new list instead of changing the base result, then appends the optional
            // order-based entry.
            List<string> list = new List<string>();
            list.AddRange(base.GetClassList());
            //特殊通道
            if(Order > 0)
            {
                // For example, Order 3 gives the resource prefix followed by "3". Order 0 or a
                // negative Order adds nothing, and an entry the base list already holds is not
                // added twice.
                string member = ResourceKeys.bjta() + Order.ToString();
                if (!list.Contains(member))
                {
                    list.Add(member);
                }
            }
            return list;
        }
        #endregion
        #region 生命周期

        #region 读取

        #region 属性名称

        internal override void SaveBindingsJson(JObject moduleJson, PreCompileWrapper cfg)
        {
            // The base bindings are written first, then each setting under its own key.
            // LoadBindingsJson reads these same keys, and OnRenderAfter also uses them as
            // attribute names.
            base.SaveBindingsJson(moduleJson, cfg);
            JsonHelper2.AddString(cfg, enable, moduleJson, ResourceKeys.ajdy());
            JsonHelper2.AddString(cfg, style, moduleJson, ResourceKeys.braf());
            JsonHelper2.AddString(cfg, styleSet, moduleJson, ResourceKeys.brag());
            JsonHelper2.AddString(cfg, SortType, moduleJson, ResourceKeys.bepl());
        }

        internal override void LoadBindingsJson(JObject moduleJson, PreCompileWrapper cfg)
        {
            base.LoadBindingsJson(moduleJson, cfg);
            // Each field is overwritten from its key, mirroring the four keys SaveBindingsJson
            // writes.
            enable = JsonHelper2.GetString(cfg, moduleJson, ResourceKeys.ajdy());
            style = JsonHelper2.GetString(cfg, moduleJson, ResourceKeys.braf());
            styleSet = JsonHelper2.GetString(cfg, moduleJson, ResourceKeys.brag());
            SortType = JsonHelper2.GetString(cfg, moduleJson, ResourceKeys.bepl());
        }
        #region 数据源
        /// <summary>
        /// 设置数据源绑定
        /// </summary>
        /// <param name="sw"></param>
        /// <param name="propertyName"></param>
        /// <param name="binding"></param>
        internal override void RenderNamedChild(HtmlPageWriter sw, string propertyName, BindingEntry binding)
        {
            // Only the data-source property name is kept. Every other named child is dropped here,
            // with no call to the base implementation.
            if (propertyName == ResourceKeys.aizf())
            {
                SetField(binding);
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// 写入属性
        /// </summary>
        /// <param name="sw"></param>
        internal override void OnRenderAfter(HtmlPageWriter sw)
        {
            // Base output comes before this component's own class value and attributes.
            base.OnRenderAfter(sw);
            //写入数据源
            if (GetField() != null && !string.IsNullOrEmpty(GetField().GetPath()))
            {
                // The data source is written as a class value only when a binding was captured and
                // its path is non-empty. Otherwise nothing is written for it.
                sw.CurrentWriter().WriteClassValue(ResourceKeys.aizf(), GetField().GetPath());
            }
            //写入指令绑定
            sw.CurrentWriter().WriteQuotedAttribute(ResourceKeys.bepl(),SortType.ToString(),true);
            //写入指令绑定
            sw.CurrentWriter().WriteQuotedAttribute(ResourceKeys.ajdy(),enable.ToString(),true);
            //写入指令绑定
            sw.CurrentWriter().WriteQuotedAttribute(ResourceKeys.brag(),styleSet.ToString(),true);
            //写入指令绑定
            sw.CurrentWriter().WriteQuotedAttribute(ResourceKeys.braf(),style.ToString(),true);
        }

        /// <summary>
        /// 获取该组件的标识
        /// </summary>
        /// <returns></returns>
        internal override string GetTagName()
        {
            // Tag name used for this component in the generated page.
            return ResourceKeys.arqv();
        }

        /// <summary>
        /// 获取当前组件的设计器实例
        /// </summary>
        /// <returns></returns>
        internal static SorterDesigner GetCurrent()
        {
            // Creates the model registered for this component's key; the `as` cast gives null if
            // the registry returns a different type.
            return ModelRegistry2.Instance.CreateModelFor(ResourceKeys.baau()) as SorterDesigner;
        }
        #endregion
        #endregion
    }
}
