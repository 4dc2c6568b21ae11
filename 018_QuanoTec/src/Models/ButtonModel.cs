/*
 * Implements a button design model that persists two boolean bindings and five strings, then
 * writes the button's tag, attributes and binding scripts during HTML generation. GetTagName maps
 * Mode to one of four tag keys, and both render hooks branch on the result. OnRenderBefore writes
 * Target as content for every tag except ajvv, while OnRenderAfter writes it as an attribute for
 * ajvv only. Text fields that are empty or still at their initial ahvf value count as unset.
 * Current asks the model registry for a button instance.
 */
namespace Models
{
    /// <summary>
    /// 按钮控件模型
    /// </summary>
    internal class ButtonModel : QuanoTec.Design.BaseDesignModel
    {
        #region 序列化
        /// <summary>
        /// Both bindings start as new objects, so saving can pass them to AddAttrAlways before any
        /// load. LoadBindingsJson replaces them with objects built by BoolBindingAttr.ReadFrom.
        /// </summary>
        internal QuanoTec.Design.BoolBindingAttr PrimaryBinding = new QuanoTec.Design.BoolBindingAttr();

        internal QuanoTec.Design.BoolBindingAttr SecondaryBinding = new QuanoTec.Design.BoolBindingAttr();

        /// <summary>
        /// 按钮文字
        /// </summary>
        internal string Caption4 = Core2.ResourceKeys.ahvf();

        /// <summary>
        /// ToolTip
        /// </summary>
        internal string Tooltip = Core2.ResourceKeys.ahvf();

        internal string Target = Core2.ResourceKeys.avds();

        internal string Mode = Core2.ResourceKeys.ahpr();

        internal string Fallback = Core2.ResourceKeys.ahpr();

        #endregion 序列化

        #region 设计期属性

        /// <summary>
        /// 按钮控件
        /// </summary>
        public ButtonModel() : base()
        {
            this.SetTagStyle(QuanoTec.Design.ModelTagStyle.buttonControl);
        }

        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            Core.JsonHelper2.AddAttrAlways(wrapper, PrimaryBinding, json, Core2.ResourceKeys.bpel());
            Core.JsonHelper2.AddAttrAlways(wrapper, SecondaryBinding, json, Core2.ResourceKeys.bpem());
            Core.JsonHelper2.AddString(wrapper, Caption4, json, Core2.ResourceKeys.bpen());     //按钮文字
            Core.JsonHelper2.AddString(wrapper, Tooltip, json, Core2.ResourceKeys.bpeo());     //ToolTip 
            Core.JsonHelper2.AddString(wrapper, Target, json, Core2.ResourceKeys.bepl());
            Core.JsonHelper2.AddString(wrapper, Mode, json, Core2.ResourceKeys.bpep());
            Core.JsonHelper2.AddString(wrapper, Fallback, json, Core2.ResourceKeys.bpeq());

        }
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject json, Core.PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
            // The bindings are read through BoolBindingAttr.ReadFrom instead of JsonHelper2, but
            // under the same keys that SaveBindingsJson used for them.
            PrimaryBinding = QuanoTec.Design.BoolBindingAttr.ReadFrom(wrapper, json, Core2.ResourceKeys.bpel());
            SecondaryBinding = QuanoTec.Design.BoolBindingAttr.ReadFrom(wrapper, json, Core2.ResourceKeys.bpem());
            Caption4 = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bpen());
            Tooltip = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bpeo());
            Target = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bepl());
            Mode = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bpep());
            Fallback = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bpeq());
        }

        #endregion 设计期属性

        #region 运行期代码

        internal override System.Collections.Generic.List<string> GetClassList()
        {
            return base.GetClassList();
        }

        /// <summary>
        /// 控件标签
        /// </summary>
        /// <returns></returns>
        internal override string GetTagName()
        {
            // Three Mode values map to tags: asco and awbe map to themselves, and bper maps to
            // ajvv. Any other Mode falls through to augz.
            if (Mode == Core2.ResourceKeys.asco())
            {
                return Core2.ResourceKeys.asco();
            }
            else if (Mode == Core2.ResourceKeys.awbe())
            {
                return Core2.ResourceKeys.awbe();
            }
            else if (Mode == Core2.ResourceKeys.bper())
            {
                return Core2.ResourceKeys.ajvv();
            }
            return Core2.ResourceKeys.augz();
        }

        /// <param name="writer">代码生成器</param>
        internal override void OnRenderBefore(App.Codegen.HtmlPageWriter writer)
        {
            // Target becomes element content for every tag except ajvv. For ajvv, OnRenderAfter
            // writes it as the aizf attribute instead, so each tag gets Target exactly once.
            if (GetTagName() != Core2.ResourceKeys.ajvv())
            {
                writer.CurrentWriter().WriteString(Target);
            }
        }
        #endregion 运行期代码

        #region 其他代码

        public void AddTag(string tag)
        {
            // Null or empty tags and the three listed keys are ignored. Any other tag is loaded as
            // script into PrimaryBinding.
            if (!string.IsNullOrEmpty(tag))
            {
                if (tag == Core2.ResourceKeys.ahvp() || tag == Core2.ResourceKeys.bjim() || tag == Core2.ResourceKeys.bjsl())
                {
                    return;
                }
                else
                {
                    PrimaryBinding.LoadScript(tag);
                }
            }
        }

        internal override void OnRenderAfter(App.Codegen.HtmlPageWriter writer)
        {
            base.OnRenderAfter(writer);
            // The base output comes first. Then the primary binding is written through
            // WriteBinding, and the secondary binding through its own WriteScript.
            this.WriteBinding(writer, Core2.ResourceKeys.bjmo(), PrimaryBinding, Core2.ResourceKeys.ahvp());
            SecondaryBinding.WriteScript(writer, Core2.ResourceKeys.akoh(), Core2.ResourceKeys.ahvp());
            // Tooltip counts as unset when it is empty or still equals its initial ahvf value, and
            // in that case no attribute is written.
            if (!string.IsNullOrEmpty(Tooltip) && Tooltip != Core2.ResourceKeys.ahvf())
            {
                writer.CurrentWriter().WriteQuotedAttribute(Core2.ResourceKeys.auhi(), Tooltip, true);
            }
            if (GetTagName() == Core2.ResourceKeys.asco())
            {
                // For the asco tag, Caption4 and Fallback each go to their own attribute, and each
                // is left out when unset.
                if (!string.IsNullOrEmpty(Caption4) && Caption4 != Core2.ResourceKeys.ahvf())
                {
                    writer.CurrentWriter().WriteQuotedAttribute(Core2.ResourceKeys.ahqd(), Caption4, true);
                }
                if (!string.IsNullOrEmpty(Fallback) && Fallback != Core2.ResourceKeys.ahvf())
                {
                    writer.CurrentWriter().WriteQuotedAttribute(Core2.ResourceKeys.bpes(), Fallback, true);
                }
            }
            else
            {
                // Every other tag always gets the ahqd and auhb attributes, holding Fallback when
                // it is set and augz otherwise. It also always gets a bpet attribute, which falls
                // back to ahvf when Caption4 is unset.
                if (!string.IsNullOrEmpty(Fallback) && Fallback != Core2.ResourceKeys.ahvf())
                {
                    writer.CurrentWriter().WriteQuotedAttribute(Core2.ResourceKeys.ahqd(), Fallback, true);
                    writer.CurrentWriter().WriteQuotedAttribute(Core2.ResourceKeys.auhb(), Fallback, true);
                }
                else
                {
                    writer.CurrentWriter().WriteQuotedAttribute(Core2.ResourceKeys.ahqd(), Core2.ResourceKeys.augz(), true);
                    writer.CurrentWriter().WriteQuotedAttribute(Core2.ResourceKeys.auhb(), Core2.ResourceKeys.augz(), true);
                }
                if (!string.IsNullOrEmpty(Caption4) && Caption4 != Core2.ResourceKeys.ahvf())
                {
                    writer.CurrentWriter().WriteQuotedAttribute(Core2.ResourceKeys.bpet(), Caption4, true);
                }
                else
                {
                    writer.CurrentWriter().WriteQuotedAttribute(Core2.ResourceKeys.bpet(), Core2.ResourceKeys.ahvf(), true);
                }
            }
            if (GetTagName() == Core2.ResourceKeys.ajvv())
            {
                writer.CurrentWriter().WriteQuotedAttribute(Core2.ResourceKeys.aizf(), Target, true);
            }
        }

        internal static Models.ButtonModel Current()
        {
            // The as-cast returns null if the registry returns anything other than a ButtonModel
            // for this tag style.
            return Core.ModelRegistry2.Instance.CreateModelFor(QuanoTec.Design.ModelTagStyle.buttonControl) as Models.ButtonModel;
        }
        #endregion 其他代码
    }
}
