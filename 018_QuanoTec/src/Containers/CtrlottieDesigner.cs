/*
 * Design model for an animation component built on the flex model. Plain strings (mode, path,
 * background, default source) and three binding attributes (loop flag, source script, fallback
 * script) are saved to and read from the module JSON. Named children with two specific property
 * names are kept as primary and secondary bindings, and all other names go to the base class.
 * OnRenderAfter then picks one source from Mode, the captured bindings and DefaultSource, and adds
 * the background and the two script bindings. The captured bindings must be stored by
 * RenderNamedChild before OnRenderAfter runs to affect the output.
 */
using Newtonsoft.Json.Linq;
using QuanoTec.Design;
using Core;
using Core2;
using App.Codegen;

namespace Containers
{
    /// <summary>
    /// 动画组件的设计器
    /// </summary>
    internal class CtrlottieDesigner : Widgets.FlexModel
    {
        #region 常量

        /// <summary>
        /// 当前组件的标识
        /// </summary>
        internal const string CtrlottieDesignerKey = "ctrlottieDesigner";

        #endregion

        #region 绑定属性

        /// <summary>
        /// 渲染方式
        /// </summary>
        internal string Mode = ResourceKeys.ajxa();

        /// <summary>
        /// 路径
        /// </summary>
        internal string Path = ResourceKeys.ahpr();

        /// <summary>
        /// 备用脚本绑定
        /// </summary>
        internal ScriptAttr FallbackBinding = new ScriptAttr();

        /// <summary>
        /// 来源脚本绑定
        /// </summary>
        internal ScriptAttr SourceBinding = new ScriptAttr();

        /// <summary>
        /// 循环标志
        /// </summary>
        internal BoolBindingAttr LoopFlag = new BoolBindingAttr();

        /// <summary>
        /// 默认来源
        /// </summary>
        internal string DefaultSource = string.Empty;

        /// <summary>
        /// 背景
        /// </summary>
        internal string Background = ResourceKeys.ahpr();

        /// <summary>
        /// Binding captured for one of the two handled property names. OnRenderAfter uses its path
        /// as the source when Mode does not select the secondary mode.
        /// </summary>
        private BindingEntry primaryBinding;

        /// <summary>
        /// Binding captured under the property name whose key also serves as the Mode value that
        /// selects it in OnRenderAfter.
        /// </summary>
        private BindingEntry secondaryBinding;

        #endregion


        #region 生命周期

        #region 读取

        internal override void SaveBindingsJson(JObject moduleJson, PreCompileWrapper cfg)
        {
            // Base bindings are written first. DefaultSource is stored under the same key that
            // OnRenderAfter uses for the rendered source attribute, and Mode's initial value is
            // that same key.
            base.SaveBindingsJson(moduleJson, cfg);
            JsonHelper2.AddString(cfg, Mode, moduleJson, ResourceKeys.bobf());
            JsonHelper2.AddString(cfg, Path, moduleJson, ResourceKeys.ajer());
            JsonHelper2.AddAttrAlways(cfg, LoopFlag, moduleJson, ResourceKeys.bvuf());
            JsonHelper2.AddString(cfg, Background, moduleJson, ResourceKeys.bvug());
            JsonHelper2.AddString(cfg, DefaultSource, moduleJson, ResourceKeys.ajxa());
            JsonHelper2.AddAttrAlways(cfg, FallbackBinding, moduleJson, ResourceKeys.bvuh());
            JsonHelper2.AddAttrAlways(cfg, SourceBinding, moduleJson, ResourceKeys.bvui());
        }

        internal override void LoadBindingsJson(JObject moduleJson, PreCompileWrapper cfg)
        {
            base.LoadBindingsJson(moduleJson, cfg);
            // Reads the same keys SaveBindingsJson writes, in a different order. Each field is
            // independent, so the order does not change the result.
            Path = JsonHelper2.GetString(cfg, moduleJson, ResourceKeys.ajer());
            FallbackBinding = JsonHelper2.GetAttrOrNew<ScriptAttr>(cfg, moduleJson, ResourceKeys.bvuh());
            SourceBinding = JsonHelper2.GetAttrOrNew<ScriptAttr>(cfg, moduleJson, ResourceKeys.bvui());
            LoopFlag = BoolBindingAttr.ReadFrom(cfg, moduleJson, ResourceKeys.bvuf());
            Background = JsonHelper2.GetString(cfg, moduleJson, ResourceKeys.bvug());
            DefaultSource = JsonHelper2.GetString(cfg, moduleJson, ResourceKeys.ajxa());
            Mode = JsonHelper2.GetString(cfg, moduleJson, ResourceKeys.bobf());
        }
        #endregion

        internal BindingEntry GetPrimaryBinding()
        {
            return primaryBinding;
        }

        internal void SetPrimaryBinding(BindingEntry value)
        {
            primaryBinding = value;
        }

        internal BindingEntry GetSecondaryBinding()
        {
            return secondaryBinding;
        }

        internal void SetSecondaryBinding(BindingEntry value)
        {
            secondaryBinding = value;
        }

        /// <summary>
        /// 设置绑定
        /// </summary>
        /// <param name="sw"></param>
        /// <param name="propertyName"></param>
        /// <param name="binding"></param>
        internal override void RenderNamedChild(HtmlPageWriter sw, string propertyName, BindingEntry binding)
        {
            // Dispatch on property name: two names are kept locally, and any other name is passed
            // to the base class's OnWriteNamedChild.
            if (propertyName == ResourceKeys.blvd())
            {
                SetPrimaryBinding(binding);
            }
            else if (propertyName == ResourceKeys.bvuj())
            {
                SetSecondaryBinding(binding);
            }
            else
            {
                base.OnWriteNamedChild(sw, propertyName, binding);
            }
        }
        /// <summary>
        /// 写入自定义token
        /// </summary>
        /// <param name="sw"></param>
        internal override void OnRenderAfter(HtmlPageWriter sw)
        {
            // A fixed class entry is written before any source or script output, whatever the
            // mode.
            sw.CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.bvuk() });
            // When Mode equals the secondary key, only the secondary binding's path can be
            // written. In that mode the primary binding and DefaultSource are never emitted, even
            // if the secondary binding is missing.
            if (Mode == ResourceKeys.bvuj())
            {
                if (GetSecondaryBinding() != null && !string.IsNullOrEmpty(GetSecondaryBinding().GetPath()))
                {
                    string secondaryPath = GetSecondaryBinding().GetPath();
                    sw.CurrentWriter().WriteClassValue(ResourceKeys.ajer(), secondaryPath);
                }
            }
            else if (GetPrimaryBinding() != null && !string.IsNullOrEmpty(GetPrimaryBinding().GetPath()))
            {
                // Outside the secondary mode, a primary binding with a non-empty path takes
                // precedence over DefaultSource.
                string primaryPath = GetPrimaryBinding().GetPath();
                sw.CurrentWriter().WriteClassValue(ResourceKeys.ajxa(), primaryPath);
            }
            else if (!string.IsNullOrEmpty(DefaultSource))
            {
                // Used only when there is no usable primary binding. For example, if the primary
                // binding is null and DefaultSource is "a", a quoted attribute with value "a" is
                // written; an empty DefaultSource writes no source at all.
                sw.CurrentWriter().WriteQuotedAttribute(ResourceKeys.ajxa(), DefaultSource, true);
            }

            if (!string.IsNullOrEmpty(Background))
            {
                // Background is written only when non-empty, so an empty value leaves the
                // attribute out.
                sw.CurrentWriter().WriteQuotedAttribute(ResourceKeys.bvug(), Background, true);
            }
            // WriteScript gets two callbacks that write resource strings to the outer output. The
            // id value follows only if WriteScript returns true and the script text is non-empty.
            if (SourceBinding.WriteScript(sw, () => { sw.OuterOutput.WriteString(ResourceKeys.ahpr()); }, () => { sw.OuterOutput.WriteString(ResourceKeys.bzml()); }, null, null) && !string.IsNullOrEmpty(SourceBinding.ScriptText))
            {
                sw.CurrentWriter().WriteIdValue(ResourceKeys.bvul(), SourceBinding.ScriptText);
            }
            // The same pattern as the source script, with different callback strings and a
            // different id key.
            if (FallbackBinding.WriteScript(sw, () => { sw.OuterOutput.WriteString(ResourceKeys.awqz()); }, () => { sw.OuterOutput.WriteString(ResourceKeys.bzmm()); }, null, null) && !string.IsNullOrEmpty(FallbackBinding.ScriptText))
            {
                sw.CurrentWriter().WriteIdValue(ResourceKeys.bvum(), FallbackBinding.ScriptText);
            }
        }

        /// <summary>
        /// 获取标识
        /// </summary>
        /// <returns></returns>
        internal override string GetTagName()
        {
            // Tag name under which this component is emitted.
            return ResourceKeys.avea();
        }
        #endregion

        /// <summary>
        /// 获取当前组件的设计器实例
        /// </summary>
        /// <returns></returns>
        internal static CtrlottieDesigner GetCurrent()
        {
            // Creates the model registered for this component's key; the `as` cast returns null if
            // the created model is not a CtrlottieDesigner.
            return ModelRegistry2.Instance.CreateModelFor(ResourceKeys.babx()) as CtrlottieDesigner;
        }

    }
}
