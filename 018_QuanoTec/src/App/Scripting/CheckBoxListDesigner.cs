/*
 * Designer for a multi-select list control that persists a layout number, a title and a list of
 * text/value items, and renders them into the page. Rendering writes the layout and title as
 * attributes on the current element. For layout 6 only, it also appends a data entry holding the
 * items to the page's outer output. Translation declares a name from the process path plus the
 * same bzmq suffix that rendering uses, so the two outputs share a name when the paths agree.
 */
using System;
using System.Collections.Generic;
using System.Text;
using App.Codegen;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;

namespace App.Scripting
{
    internal class CheckBoxListDesigner : AndroidWriting.PathUploadDesigner
    {
        internal const string DesignerTag = "checkboxlistDesigner";
        internal const string CheckBoxListLabel = "多选列表";
        public const string BuildChangedName = "BuildChanged";
        internal String Title = String.Empty;
        /// <summary>
        /// Defaults to 12, which skips the item data block in OnRenderAfter; only a loaded or
        /// assigned value of 6 emits it.
        /// </summary>
        internal int Layout5 = 12;
        internal System.Collections.Generic.List<App.Layouts.ListItem> Items7 = new System.Collections.Generic.List<App.Layouts.ListItem>();

        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject json,
        Core.PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            Core.JsonHelper2.AddInt(wrapper, Layout5, json, Core2.ResourceKeys.bvuz());
            Core.JsonHelper2.AddString(wrapper, Title, json, Core2.ResourceKeys.bzmn());
            Core.JsonHelper2.AddList(wrapper, Items7, json, Core2.ResourceKeys.bzmo());
        }
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject json,
        Core.PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
            Layout5 = Core.JsonHelper2.GetInt(wrapper, json, Core2.ResourceKeys.bvuz());
            Title = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bzmn());
            Items7 = Core.JsonHelper2.GetAttrList<App.Layouts.ListItem>(wrapper, json, Core2.ResourceKeys.bzmo());
        }
        internal override void OnRenderAfter(HtmlPageWriter
        writer)
        {
            HtmlPageWriter output = writer;
            output.CurrentWriter().WriteQuotedAttribute(Core2.ResourceKeys.bzmp(), Layout5.ToString(), true);
            output.CurrentWriter().WriteQuotedAttribute(Core2.ResourceKeys.bzmn(), Title, true);
            // Only layout 6 writes the items out. The entry is named from the binding path plus
            // bzmq, the suffix WriteTranslation also appends.
            if (Layout5 == 6)
            {
                string dataName = GetBinding().GetPath() + Core2.ResourceKeys.bzmq();
                output.OuterOutput.WriteCommaIfNotEmpty();
                output.OuterOutput.WriteLine();
                output.OuterOutput.WriteString(dataName);
                output.OuterOutput.WriteString(Core2.ResourceKeys.bzmr());
                // With no items the entry still gets its name, the bzmr piece and the closing bthb
                // piece, but no item block. With two items, each writes its Text and Value between
                // fixed pieces followed by bzmv, and ahoy closes the block.
                if (this.Items7.Count > 0)
                {
                    output.OuterOutput.WriteString(Core2.ResourceKeys.bzms());
                    output.OuterOutput.WriteString(Core2.ResourceKeys.bzmt());
                    foreach (var item in this.Items7)
                    {
                        output.OuterOutput.WriteString(Core2.ResourceKeys.bzmu() + item.Text + Core2.ResourceKeys.btrw() + item.Value + Core2.ResourceKeys.aiyq());
                        output.OuterOutput.WriteString(Core2.ResourceKeys.bzmv());
                    }
                    output.OuterOutput.WriteString(Core2.ResourceKeys.ahoy());
                }
                output.OuterOutput.WriteString(Core2.ResourceKeys.bthb());
            }
            // Base rendering runs last here, after this control's attributes and outer entry have
            // been written.
            base.OnRenderAfter(writer);
        }
        internal override void WriteTranslation(UiTransWriter writer,
         Core.ProcessContext context)
        {
            base.WriteTranslation(writer, context);

            string uiName = context.Process().pathValue + Core2.ResourceKeys.bzmq();
            writer.WriteStringLine(Core2.ResourceKeys.aumx() + uiName + Core2.ResourceKeys.axdr());

            writer.WriteStringLine(Core2.ResourceKeys.apzj() + uiName + Core2.ResourceKeys.bzmw());
            writer.WriteStringLine(Core2.ResourceKeys.ahoy());
        }
        internal override string GetTagName()
        {
            return Core2.ResourceKeys.arou();
        }

        internal static CheckBoxListDesigner GetInstance()
        {
            // The as cast yields null if the registry builds a model of another type for this key.
            CheckBoxListDesigner instance = Core.ModelRegistry2.Instance.CreateModelFor(Core2.ResourceKeys.babc()) as CheckBoxListDesigner;

            return instance;
        }
    }
}
