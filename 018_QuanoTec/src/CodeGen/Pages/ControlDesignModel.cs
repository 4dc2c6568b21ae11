/*
 * Base model for bound page controls. It persists caption, hint, tag, an enabled flag and a
 * visibility binding, and writes them during rendering together with the control's data binding.
 * RenderNamedChild records the binding passed in for one named child path, and OnRenderAfter reads
 * it later, so the binding has to be set before rendering ends for the class and id values to
 * appear. Subclasses change this output through GetSourceTag, GetTargetTag and WriteTagBody.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Text;
using App.Codegen;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;

namespace CodeGen.Pages
{
    internal class ControlDesignModel : BaseDesignModel
    {
        internal String Caption5 = String.Empty;
        internal String Hint = String.Empty;
        internal bool IsEnabled = false;
        internal String Tag = Core2.ResourceKeys.avxz();
        internal BoolBindingAttr VisibleBinding = new BoolBindingAttr();
        internal override void SaveBindingsJson(JObject json,
        Core.PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            Core.JsonHelper2.AddString(wrapper, Caption5, json, Core2.ResourceKeys.bowm());
            Core.JsonHelper2.AddAttrAlways(wrapper, VisibleBinding, json, Core2.ResourceKeys.bown());
            Core.JsonHelper2.AddString(wrapper, Hint, json, Core2.ResourceKeys.apls());
            Core.JsonHelper2.AddString(wrapper, Tag, json, Core2.ResourceKeys.brah());
            Core.JsonHelper2.AddBool(wrapper, IsEnabled, json, Core2.ResourceKeys.bjwh());
        }
        internal override void LoadBindingsJson(JObject json,
        Core.PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
            Caption5 = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bowm());
            VisibleBinding = BoolBindingAttr.ReadFrom(wrapper, json, Core2.ResourceKeys.bown());
            Hint = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.apls());
            Tag = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.brah());
            IsEnabled = Core.JsonHelper2.GetBool(wrapper, json, Core2.ResourceKeys.bjwh());
        }
        /// <summary>
        /// Set by RenderNamedChild and read in OnRenderAfter; stays null until a child with the
        /// matching path is rendered.
        /// </summary>
        private Core.BindingEntry binding = null;
        internal Core.BindingEntry GetBinding()
        {
            return binding;
        }
        internal void SetBinding(Core.BindingEntry binding)
        {
            this.binding = binding;
        }
        internal virtual string GetSourceTag()
        {
            return Core2.ResourceKeys.brai();
        }
        internal virtual string GetTargetTag()
        {
            return Core2.ResourceKeys.aizf();
        }
        /// <summary>
        /// Called from WriteTranslationBody to emit one line that joins the ui name and the value
        /// between fixed pieces.
        /// </summary>
        internal virtual void WriteTagBody(UiTransWriter writer, String uiName, String value)
        {
            writer.WriteStringLine(Core2.ResourceKeys.auhz() + uiName + Core2.ResourceKeys.aiyi() + value + Core2.ResourceKeys.auia());
        }
        /// <summary>
        /// Only the aqbo child path stores its binding. Any other path is ignored here, and the
        /// base method is not called.
        /// </summary>
        internal override void RenderNamedChild(HtmlPageWriter
        writer, string pathValue, Core.BindingEntry bounding)
        {
            if (pathValue == Core2.ResourceKeys.aqbo())
            {
                SetBinding(bounding);
            }
        }
        internal override void OnRenderAfter(HtmlPageWriter
        writer)
        {
            base.OnRenderAfter(writer);

            HtmlPageWriter output = writer;
            // An empty caption is left out; the visibility binding is written in every case.
            if (!string.IsNullOrEmpty(Caption5))
            {
                output.CurrentWriter().WriteQuotedAttribute(Core2.ResourceKeys.bowm(), Caption5, true);
            }
            WriteBinding(writer, Core2.ResourceKeys.bjmo(), VisibleBinding, Core2.ResourceKeys.ahvp());
            // A null binding or an empty path skips both the class and the id values. When there
            // is no style name, the id falls back to a name built from the path: for a path a.b.c
            // it becomes a_b_c followed by the awzr suffix.
            if (GetBinding() != null && !string.IsNullOrEmpty(GetBinding().GetPath()))
            {
                string uiFullName = GetBinding().GetPath();
                writer.CurrentWriter().WriteClassValue(GetTargetTag(), uiFullName);
                String uiName = GetBinding().GetStyleName();
                if (string.IsNullOrEmpty(uiName) == true)
                {
                    uiName = uiFullName.Replace('.', '_') + Core2.ResourceKeys.awzr();
                }
                writer.CurrentWriter().WriteIdValue(GetSourceTag(), uiName);
            }
        }

        /// <summary>
        /// Writes one fixed line and does not call the base translation.
        /// </summary>
        internal override void WriteTranslation(UiTransWriter writer,
        Core.ProcessContext context)
        {
            writer.WriteStringLine(Core2.ResourceKeys.braj());
        }
        internal override void WriteTranslationBody(UiTransWriter writer,
        Core.ProcessContext context)
        {
            WriteTagBody(writer, context.Process().pathValue, Core2.ResourceKeys.akni());
        }

        /// <summary>
        /// Scans the inherited bindings collection for the aqbo label and returns its entry, or
        /// null when absent. Unlike GetBinding, it reads that stored collection, not the field
        /// filled during rendering.
        /// </summary>
        internal Core.BindingEntry GetDesignerBinding()
        {
            foreach (var label in this.bindings.Keys)
            {
                if (label == Core2.ResourceKeys.aqbo())
                {
                    return this.bindings[label];
                }
            }

            return null;
        }
    }
}
