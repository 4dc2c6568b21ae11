/*
 * Checkbox designer built on the shared control model. It adds a group name to the persisted JSON
 * and swaps in its own source and target tags for the bound id and class values. It also replaces
 * the base translation line with one that names the process path. Rendering puts its own
 * attributes ahead of the base output.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Text;
using App.Codegen;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;

namespace PageGeneration
{
    internal class CheckBoxDesigner : CodeGen.Pages.ControlDesignModel
    {
        internal const string CheckBoxLabel = "多选框";
        internal const string DesignerTag = "checkboxDesigner";

        internal String GroupName = String.Empty;

        internal override void SaveBindingsJson(JObject json,
        Core.PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            Core.JsonHelper2.AddString(wrapper, GroupName, json, Core2.ResourceKeys.aqza());
        }
        internal override void LoadBindingsJson(JObject json,
        Core.PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);

            GroupName = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.aqza());
        }
        /// <summary>
        /// Overriding both tags changes the keys that the base OnRenderAfter uses for the bound id
        /// and class values.
        /// </summary>
        internal override string GetSourceTag()
        {
            return Core2.ResourceKeys.bjnp();
        }
        internal override string GetTargetTag()
        {
            return Core2.ResourceKeys.bovk();
        }
        /// <summary>
        /// Does not call the base, so the base's fixed translation line is not written for this
        /// control.
        /// </summary>
        internal override void WriteTranslation(UiTransWriter writer,
        Core.ProcessContext context)
        {
            string uiName = context.Process().pathValue;
            writer.WriteStringLine(Core2.ResourceKeys.btgl() + uiName + Core2.ResourceKeys.btgm());
        }
        internal override void WriteTranslationBody(UiTransWriter writer,
        Core.ProcessContext context)
        {
            string uiName = context.Process().pathValue;
            WriteTagBody(writer, uiName, Core2.ResourceKeys.akni());
        }
        internal override void OnRenderAfter(HtmlPageWriter
        writer)
        {
            // These attributes are written before base.OnRenderAfter, so they come ahead of the
            // caption, visibility and binding values. An empty group name is left out, while Order
            // is written every time.
            if (!string.IsNullOrEmpty(GroupName))
            {
                writer.CurrentWriter().WriteQuotedAttribute(Core2.ResourceKeys.aqza(), GroupName, true);
            }
            writer.CurrentWriter().WriteQuotedAttribute(Core2.ResourceKeys.aizf(), Order.ToString(), true);
            base.OnRenderAfter(writer);
        }
        internal override string GetTagName()
        {
            return Core2.ResourceKeys.avcb();
        }

        internal static CheckBoxDesigner GetInstance()
        {
            // Returns null when the registry's model for btgn is not of this type.
            CheckBoxDesigner instance = Core.ModelRegistry2.Instance.CreateModelFor(Core2.ResourceKeys.btgn()) as CheckBoxDesigner;
            return instance;
        }
    }
}
