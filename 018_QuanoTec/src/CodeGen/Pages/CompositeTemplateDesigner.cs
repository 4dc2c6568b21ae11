/*
 * Design model for a composite template component. It stores one Title string in the module JSON
 * next to the base class's bindings and reads it back under the same key. Its rendered content is
 * a fixed resource string.
 */
using Newtonsoft.Json.Linq;
using Core;
using Core2;
using App.Codegen;

namespace CodeGen.Pages
{
    /// <summary>
    /// 组合模板组件的设计器
    /// </summary>
    internal class CompositeTemplateDesigner : QuanoTec.Design.BaseDesignModel
    {
        #region 属性

        #region 模板

        /// <summary>
        /// 模板
        /// </summary>
        internal string Title = ResourceKeys.ahpr();
        #endregion

        #endregion

        #region 常量

        /// <summary>
        /// 当前组件的标识
        /// </summary>
        internal const string CompositeTemplateDesignerName = "compositeTemplateDesigner";
        /// <summary>
        /// 组件名称
        /// </summary>
        internal const string CompositeTemplateTitle = "组合模板";

        #endregion

        internal override void SaveBindingsJson(JObject moduleJson, PreCompileWrapper cfg)
        {
            // Base class bindings go into the same module JSON object before the Title entry is
            // added.
            base.SaveBindingsJson(moduleJson, cfg);
            JsonHelper2.AddString(cfg, Title, moduleJson, ResourceKeys.brad());
        }

        internal override void LoadBindingsJson(JObject moduleJson, PreCompileWrapper cfg)
        {
            base.LoadBindingsJson(moduleJson, cfg);
            // Reads the key that SaveBindingsJson writes, so a saved Title round-trips and
            // replaces the field's initial value.
            Title = JsonHelper2.GetString(cfg, moduleJson, ResourceKeys.brad());
        }
        /// <summary>
        /// 写入详细配置
        /// </summary>
        /// <param name="sw"></param>
        internal override void RenderContent(HtmlPageWriter sw)
        {
            // The output depends on neither Title nor any loaded state; the same resource string
            // is written on every call.
            sw.CurrentWriter().WriteString(ResourceKeys.brae());
        }
        /// <summary>
        /// 获取该设计器实例
        /// </summary>
        /// <returns></returns>
        internal static CompositeTemplateDesigner GetCurrent()
        {
            // The registry builds a model for this component's key; the `as` cast returns null if
            // that model is not a CompositeTemplateDesigner.
            return ModelRegistry2.Instance.CreateModelFor(ResourceKeys.baan()) as CompositeTemplateDesigner;
        }
    }
}
