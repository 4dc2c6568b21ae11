/*
 * Three designers for bound input controls, each extending the shared control model. Each persists
 * its own settings in SaveBindingsJson and LoadBindingsJson under fixed keys, and writes them as
 * attributes or bindings in OnRenderAfter after the base output. The location and text-button
 * designers also collect extra bindings in RenderNamedChild. They keep these in their own fields
 * and pass unmatched paths to the base, which keeps the main binding. OnRenderAfter then turns the
 * stored bindings into class values, and for location also into an event entry in the outer
 * output.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using App.Codegen;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;

namespace PageGeneration
{
    internal class LocationDesigner : CodeGen.Pages.ControlDesignModel
    {
        public const string LocationChangedName = "LocationChanged";
        internal const string DesignerTag = "ctrlocationDesigner";
        internal const string LocationLabel = "定位";
        /// <summary>
        /// Each of these four switches is saved, loaded and rendered under the same key, so a key
        /// change has to be made in all three methods.
        /// </summary>
        internal BoolBindingAttr ShowLatitude = new BoolBindingAttr();
        internal BoolBindingAttr ShowLongitude = new BoolBindingAttr();
        internal BoolBindingAttr ShowAddress = new BoolBindingAttr();
        internal BoolBindingAttr ShowExtra = new BoolBindingAttr();

        internal override void SaveBindingsJson(JObject json,
        Core.PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            Core.JsonHelper2.AddAttrAlways(wrapper, ShowLatitude, json, Core2.ResourceKeys.btgo());
            Core.JsonHelper2.AddAttrAlways(wrapper, ShowLongitude, json, Core2.ResourceKeys.btgp());
            Core.JsonHelper2.AddAttrAlways(wrapper, ShowAddress, json, Core2.ResourceKeys.btgq());
            Core.JsonHelper2.AddAttrAlways(wrapper, ShowExtra, json, Core2.ResourceKeys.btgr());
        }
        /// <summary>
        /// Loading replaces each switch with a new object from BoolBindingAttr.ReadFrom, so any
        /// reference kept to an old object no longer follows the model.
        /// </summary>
        internal override void LoadBindingsJson(JObject json,
        Core.PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);

            ShowLatitude = BoolBindingAttr.ReadFrom(wrapper, json, Core2.ResourceKeys.btgo());
            ShowLongitude = BoolBindingAttr.ReadFrom(wrapper, json, Core2.ResourceKeys.btgp());
            ShowAddress = BoolBindingAttr.ReadFrom(wrapper, json, Core2.ResourceKeys.btgq());
            ShowExtra = BoolBindingAttr.ReadFrom(wrapper, json, Core2.ResourceKeys.btgr());
        }
        /// <summary>
        /// The source tag equals the base default, while the target tag becomes anix, which changes
        /// the key of the main binding's class value.
        /// </summary>
        internal override string GetSourceTag()
        {
            return Core2.ResourceKeys.brai();
        }
        internal override string GetTargetTag()
        {
            return Core2.ResourceKeys.anix();
        }

        /// <summary>
        /// Does not call the base. Writes two fixed lines, then declares a name made from the
        /// process path plus btgu. OnRenderAfter puts the same suffix on the binding path for its
        /// event entry, so both names match when the paths do.
        /// </summary>
        internal override void WriteTranslation(UiTransWriter writer,
        Core.ProcessContext context)
        {
            writer.WriteStringLine(Core2.ResourceKeys.btgs());
            writer.WriteStringLine(Core2.ResourceKeys.btgt());
            string uiName = context.Process().pathValue + Core2.ResourceKeys.btgu();
            writer.WriteStringLine(Core2.ResourceKeys.aumx() + uiName + Core2.ResourceKeys.axdr());

            writer.WriteStringLine(Core2.ResourceKeys.apzj() + uiName + Core2.ResourceKeys.btgv());
            writer.WriteStringLine(Core2.ResourceKeys.ahoy());
        }
        internal override void WriteTranslationBody(UiTransWriter writer,
        Core.ProcessContext context)
        {
            string uiName = context.Process().pathValue;
            WriteTagBody(writer, uiName, Core2.ResourceKeys.akni());
        }

        /// <summary>
        /// The bpat path stores the start binding and bpas stores the end binding, each returning
        /// early. Any other path goes to the base, which sets the main binding only for aqbo. The
        /// SetBinding called here is this class's own, so it fills startBinding, not the base field
        /// that GetBinding reads.
        /// </summary>
        internal override void RenderNamedChild(HtmlPageWriter
        writer, string pathValue, Core.BindingEntry bounding)
        {
            if (pathValue == Core2.ResourceKeys.bpat())
            {
                SetBinding(bounding);
                return;
            }
            if (pathValue == Core2.ResourceKeys.bpas())
            {
                SetEndBinding(bounding);
                return;
            }
            base.RenderNamedChild(writer, pathValue, bounding);
        }

        internal override void OnRenderAfter(HtmlPageWriter
        writer)
        {
            // Base output comes first: caption, visibility, and the main binding's class and id
            // values.
            base.OnRenderAfter(writer);
            HtmlPageWriter output = writer;
            WriteBinding(writer, Core2.ResourceKeys.btgp(), ShowLongitude, Core2.ResourceKeys.ahvp());
            WriteBinding(writer, Core2.ResourceKeys.btgo(), ShowLatitude, Core2.ResourceKeys.ahvp());
            WriteBinding(writer, Core2.ResourceKeys.btgq(), ShowAddress, Core2.ResourceKeys.ahvp());
            WriteBinding(writer, Core2.ResourceKeys.btgr(), ShowExtra, Core2.ResourceKeys.ahvp());

            // Each start or end binding that has a path adds a class value keyed by the same name
            // as its child path, plus one function name. With start path p.s and end path p.e, the
            // list holds p.s followed by btgw and p.e followed by btgx, joined later with the aixa
            // separator.
            List<string> funnames = new List<string>();
            if (GetStartBinding() != null && !string.IsNullOrEmpty(GetStartBinding().GetPath()))
            {
                string uiFullName = GetStartBinding().GetPath();
                output.CurrentWriter().WriteClassValue(Core2.ResourceKeys.bpat(), uiFullName);
                funnames.Add(uiFullName + Core2.ResourceKeys.btgw());
            }
            if (GetEndBinding() != null && !string.IsNullOrEmpty(GetEndBinding().GetPath()))
            {
                string uiFullName2 = GetEndBinding().GetPath();
                output.CurrentWriter().WriteClassValue(Core2.ResourceKeys.bpas(), uiFullName2);
                funnames.Add(uiFullName2 + Core2.ResourceKeys.btgx());
            }
            // With no start or end binding, nothing goes to the outer output. Otherwise the entry
            // is named from the main binding's path, read through GetBinding without a null check,
            // so that binding has to be set whenever a start or end binding is.
            if (funnames.Count > 0)
            {
                string eventName = GetBinding().GetPath() + Core2.ResourceKeys.btgu();
                // A comma goes in only when the outer output already holds text, and then the
                // entry begins on a new line.
                output.OuterOutput.WriteCommaIfNotEmpty();
                output.OuterOutput.WriteLine();
                output.OuterOutput.WriteString(eventName);
                output.OuterOutput.WriteString(Core2.ResourceKeys.btgy());
                output.OuterOutput.WriteString(Core2.ResourceKeys.btgz() + string.Join(Core2.ResourceKeys.aixa(), funnames) + Core2.ResourceKeys.btha());
                output.OuterOutput.WriteString(Core2.ResourceKeys.bthb());
            }
        }
        internal override string GetTagName()
        {
            return Core2.ResourceKeys.arqk();
        }

        internal static LocationDesigner GetInstance()
        {
            // Returns null if the registry's model for baay is not a LocationDesigner.
            LocationDesigner instance = Core.ModelRegistry2.Instance.CreateModelFor(Core2.ResourceKeys.baay()) as LocationDesigner;

            return instance;
        }

        /// <summary>
        /// Filled through this class's SetBinding, which hides the base method of the same
        /// signature. A call made through a ControlDesignModel reference reaches the base method
        /// and sets the main binding instead.
        /// </summary>
        private Core.BindingEntry startBinding;
        internal Core.BindingEntry GetStartBinding()
        {
            return startBinding;
        }
        internal void SetBinding(Core.BindingEntry startBinding)
        {
            this.startBinding = startBinding;
        }

        /// <summary>
        /// Filled only by RenderNamedChild for the bpas path.
        /// </summary>
        private Core.BindingEntry endBinding;
        internal Core.BindingEntry GetEndBinding()
        {
            return endBinding;
        }
        internal void SetEndBinding(Core.BindingEntry endBinding)
        {
            this.endBinding = endBinding;
        }
    }

    internal class TimeDesigner : CodeGen.Pages.ControlDesignModel
    {
        internal const string TimeLabel = "时间组件";
        internal const string DesignerTag = "ctrtimeDesigner";
        /// <summary>
        /// Format and DisplayFormat start from their own resource values; the other strings start
        /// from ahpr until loaded.
        /// </summary>
        internal String Format = Core2.ResourceKeys.bthc();
        internal String DisplayFormat = Core2.ResourceKeys.bthd();
        internal String StartText = Core2.ResourceKeys.ahpr();
        internal String EndText = Core2.ResourceKeys.ahpr();
        internal BoolBindingAttr ShowClear = new BoolBindingAttr();
        internal BoolBindingAttr ShowNow = new BoolBindingAttr();
        internal BoolBindingAttr IsReadOnly = new BoolBindingAttr();
        internal BoolBindingAttr AllowInput = new BoolBindingAttr();
        internal String Placeholder = Core2.ResourceKeys.ahpr();

        internal BoolBindingAttr IsRange = new BoolBindingAttr();

        internal String FontName = Core2.ResourceKeys.ahpr();
        /// <summary>
        /// The save order differs from the load order. Entries are keyed, so only the key for each
        /// field has to match between the two methods.
        /// </summary>
        internal override void SaveBindingsJson(JObject json,
        Core.PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);

            Core.JsonHelper2.AddAttrAlways(wrapper, IsReadOnly, json, Core2.ResourceKeys.bcmv());
            Core.JsonHelper2.AddAttrAlways(wrapper, AllowInput, json, Core2.ResourceKeys.bthe());
            Core.JsonHelper2.AddAttrAlways(wrapper, ShowClear, json, Core2.ResourceKeys.bthf());
            Core.JsonHelper2.AddString(wrapper, Placeholder, json, Core2.ResourceKeys.bthg());

            Core.JsonHelper2.AddString(wrapper, FontName, json, Core2.ResourceKeys.bram());
            Core.JsonHelper2.AddAttrAlways(wrapper, ShowNow, json, Core2.ResourceKeys.bthh());
            Core.JsonHelper2.AddString(wrapper, Format, json, Core2.ResourceKeys.bkij());
            Core.JsonHelper2.AddString(wrapper, DisplayFormat, json, Core2.ResourceKeys.atmz());
            Core.JsonHelper2.AddString(wrapper, StartText, json, Core2.ResourceKeys.bthi());
            Core.JsonHelper2.AddString(wrapper, EndText, json, Core2.ResourceKeys.bthj());
            Core.JsonHelper2.AddAttrAlways(wrapper, IsRange, json, Core2.ResourceKeys.bthk());
        }
        internal override void LoadBindingsJson(JObject json,
          Core.PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);

            // As with the location switches, loading replaces every BoolBindingAttr instance
            // rather than updating it.
            IsReadOnly = BoolBindingAttr.ReadFrom(wrapper, json, Core2.ResourceKeys.bcmv());
            ShowClear = BoolBindingAttr.ReadFrom(wrapper, json, Core2.ResourceKeys.bthf());
            ShowNow = BoolBindingAttr.ReadFrom(wrapper, json, Core2.ResourceKeys.bthh());
            AllowInput = BoolBindingAttr.ReadFrom(wrapper, json, Core2.ResourceKeys.bthe());
            Placeholder = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bthg());
            FontName = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bram());
            Format = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bkij());
            DisplayFormat = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.atmz());
            StartText = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bthi());
            EndText = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bthj());
            IsRange = BoolBindingAttr.ReadFrom(wrapper, json, Core2.ResourceKeys.bthk());
        }
        internal override void OnRenderAfter(HtmlPageWriter
        writer)
        {
            // Formats and range texts go out as plain attributes and the five switches as
            // bindings, all after the base output; Placeholder is written last.
            base.OnRenderAfter(writer);
            WriteAttribute(writer, Core2.ResourceKeys.bkij(), Format);
            WriteAttribute(writer, Core2.ResourceKeys.atmz(), DisplayFormat);
            WriteAttribute(writer, Core2.ResourceKeys.bthi(), StartText);
            WriteAttribute(writer, Core2.ResourceKeys.bthj(), EndText);
            WriteBinding(writer, Core2.ResourceKeys.bthf(), ShowClear, Core2.ResourceKeys.ahvp());
            WriteBinding(writer, Core2.ResourceKeys.bthh(), ShowNow, Core2.ResourceKeys.ahvp());
            WriteBinding(writer, Core2.ResourceKeys.bcmv(), IsReadOnly, Core2.ResourceKeys.ahvp());
            WriteBinding(writer, Core2.ResourceKeys.bthe(), AllowInput, Core2.ResourceKeys.ahvp());
            WriteBinding(writer, Core2.ResourceKeys.bthk(), IsRange, Core2.ResourceKeys.ahvp());
            WriteAttribute(writer, Core2.ResourceKeys.bthg(), Placeholder);
        }
        internal override string GetTagName()
        {
            return Core2.ResourceKeys.arre();
        }

        internal static TimeDesigner GetInstance()
        {
            // Like the other factories, returns null when the registry's model for bthl is of
            // another type.
            TimeDesigner instance = Core.ModelRegistry2.Instance.CreateModelFor(Core2.ResourceKeys.bthl()) as TimeDesigner;

            return instance;
        }
    }

    internal class TextButtonDesigner : CodeGen.Pages.ControlDesignModel
    {
        internal const string DesignerTag = "ctrtxtbtnDesigner";
        internal const string ButtonLabel = "输入按钮";
        /// <summary>
        /// The switches are persisted with AddAttrAlways and read back with
        /// BoolBindingAttr.ReadFrom, while the string fields use AddString and GetString.
        /// </summary>
        internal BoolBindingAttr ShowButton = new BoolBindingAttr();
        internal BoolBindingAttr IsReadOnly = new BoolBindingAttr();
        internal BoolBindingAttr ShowClear = new BoolBindingAttr();
        internal BoolBindingAttr ShowVisible = new BoolBindingAttr();
        /// <summary>
        /// Name, Description3 and IconPath start from their own resource values; the size, tooltip,
        /// url and style strings start from ahpr.
        /// </summary>
        internal String Name = Core2.ResourceKeys.ambk();
        internal String Description3 = Core2.ResourceKeys.amkl();
        internal String Width = Core2.ResourceKeys.ahpr();
        internal String Height = Core2.ResourceKeys.ahpr();
        internal BoolBindingAttr ShowIcon = new BoolBindingAttr();

        internal String IconPath = Core2.ResourceKeys.aijc();
        internal BoolBindingAttr ShowTooltip = new BoolBindingAttr();
        internal String Tooltip = Core2.ResourceKeys.ahpr();
        internal String Url = Core2.ResourceKeys.ahpr();

        internal String Color = Core2.ResourceKeys.ahpr();
        internal String BackColor = Core2.ResourceKeys.ahpr();
        internal String FontName = Core2.ResourceKeys.ahpr();
        internal String FontSize = Core2.ResourceKeys.ahpr();
        internal String Align = Core2.ResourceKeys.ahpr();
        internal String Margin = Core2.ResourceKeys.ahpr();
        internal String Padding = Core2.ResourceKeys.ahpr();
        internal String Border = Core2.ResourceKeys.ahpr();

        internal override void SaveBindingsJson(JObject json,
        Core.PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            Core.JsonHelper2.AddAttrAlways(wrapper, ShowButton, json, Core2.ResourceKeys.bthm());
            Core.JsonHelper2.AddAttrAlways(wrapper, IsReadOnly, json, Core2.ResourceKeys.bthn());
            Core.JsonHelper2.AddAttrAlways(wrapper, ShowClear, json, Core2.ResourceKeys.btho());
            Core.JsonHelper2.AddAttrAlways(wrapper, ShowVisible, json, Core2.ResourceKeys.bthp());
            Core.JsonHelper2.AddString(wrapper, Name, json, Core2.ResourceKeys.bthq());
            Core.JsonHelper2.AddString(wrapper, Description3, json, Core2.ResourceKeys.bthr());
            Core.JsonHelper2.AddString(wrapper, Width, json, Core2.ResourceKeys.bths());
            Core.JsonHelper2.AddString(wrapper, Height, json, Core2.ResourceKeys.btht());

            Core.JsonHelper2.AddAttrAlways(wrapper, ShowIcon, json, Core2.ResourceKeys.bthu());

            Core.JsonHelper2.AddString(wrapper, IconPath, json, Core2.ResourceKeys.bthv());
            Core.JsonHelper2.AddAttrAlways(wrapper, ShowTooltip, json, Core2.ResourceKeys.bthw());
            Core.JsonHelper2.AddString(wrapper, Url, json, Core2.ResourceKeys.bthx());
            Core.JsonHelper2.AddString(wrapper, Tooltip, json, Core2.ResourceKeys.bthy());

            Core.JsonHelper2.AddString(wrapper, Color, json, Core2.ResourceKeys.brak());
            Core.JsonHelper2.AddString(wrapper, BackColor, json, Core2.ResourceKeys.bral());
            Core.JsonHelper2.AddString(wrapper, FontName, json, Core2.ResourceKeys.bram());
            Core.JsonHelper2.AddString(wrapper, FontSize, json, Core2.ResourceKeys.bran());
            Core.JsonHelper2.AddString(wrapper, Align, json, Core2.ResourceKeys.bthz());
            Core.JsonHelper2.AddString(wrapper, Margin, json, Core2.ResourceKeys.btia());
            Core.JsonHelper2.AddString(wrapper, Padding, json, Core2.ResourceKeys.btib());
            Core.JsonHelper2.AddString(wrapper, Border, json, Core2.ResourceKeys.btic());
        }
        /// <summary>
        /// Load assigns every field that Save writes, in a different order. The key pairs must
        /// match field by field, or a saved value will not come back.
        /// </summary>
        internal override void LoadBindingsJson(JObject json,
          Core.PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);

            ShowButton = BoolBindingAttr.ReadFrom(wrapper, json, Core2.ResourceKeys.bthm());
            IsReadOnly = BoolBindingAttr.ReadFrom(wrapper, json, Core2.ResourceKeys.bthn());
            ShowClear = BoolBindingAttr.ReadFrom(wrapper, json, Core2.ResourceKeys.btho());
            ShowVisible = BoolBindingAttr.ReadFrom(wrapper, json, Core2.ResourceKeys.bthp());

            Color = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.brak());
            BackColor = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bral());
            FontName = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bram());
            FontSize = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bran());
            Align = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bthz());
            Margin = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.btia());
            Padding = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.btib());
            Border = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.btic());
            Name = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bthq());
            Description3 = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bthr());
            Width = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bths());
            Height = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.btht());
            ShowIcon = BoolBindingAttr.ReadFrom(wrapper, json, Core2.ResourceKeys.bthu());
            IconPath = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bthv());
            ShowTooltip = BoolBindingAttr.ReadFrom(wrapper, json, Core2.ResourceKeys.bthw());
            Url = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bthx());
            Tooltip = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bthy());
        }
        internal override void OnRenderAfter(HtmlPageWriter
                writer)
        {
            // After the base output, the switches go through WriteBinding. Sizes, name, style
            // strings, icon path and description go through WriteAttribute, and Url and Tooltip go
            // through WriteScript.
            base.OnRenderAfter(writer);

            WriteBinding(writer, Core2.ResourceKeys.bthn(), IsReadOnly, Core2.ResourceKeys.ahvp());
            WriteBinding(writer, Core2.ResourceKeys.bthm(), ShowButton, Core2.ResourceKeys.ahvp());
            WriteBinding(writer, Core2.ResourceKeys.btho(), ShowClear, Core2.ResourceKeys.ahvp());
            WriteBinding(writer, Core2.ResourceKeys.bthp(), ShowVisible, Core2.ResourceKeys.ahvp());
            WriteAttribute(writer, Core2.ResourceKeys.bths(), Width);
            WriteAttribute(writer, Core2.ResourceKeys.btht(), Height);
            WriteAttribute(writer, Core2.ResourceKeys.bthq(), Name);

            WriteAttribute(writer, Core2.ResourceKeys.brak(), Color);
            WriteAttribute(writer, Core2.ResourceKeys.bral(), BackColor);
            WriteAttribute(writer, Core2.ResourceKeys.bram(), FontName);
            WriteAttribute(writer, Core2.ResourceKeys.bran(), FontSize);
            WriteAttribute(writer, Core2.ResourceKeys.bthz(), Align);
            WriteAttribute(writer, Core2.ResourceKeys.btia(), Margin);
            WriteAttribute(writer, Core2.ResourceKeys.btib(), Padding);
            WriteAttribute(writer, Core2.ResourceKeys.btic(), Border);

            WriteAttribute(writer, Core2.ResourceKeys.bthv(), IconPath);
            WriteAttribute(writer, Core2.ResourceKeys.bthr(), Description3);
            WriteBinding(writer, Core2.ResourceKeys.bthu(), ShowIcon, Core2.ResourceKeys.ahvp());
            WriteBinding(writer, Core2.ResourceKeys.bthw(), ShowTooltip, Core2.ResourceKeys.ahvp());
            WriteScript(writer, Core2.ResourceKeys.bthx(), Url);
            WriteScript(writer, Core2.ResourceKeys.bthy(), Tooltip);

            // The secondary binding, when it has a path, adds a class value keyed bowl, the same
            // name that RenderNamedChild matched when storing it.
            if (GetBinding2() != null && !string.IsNullOrEmpty(GetBinding2().GetPath()))
            {
                string uiFullName = GetBinding2().GetPath();
                writer.CurrentWriter().WriteClassValue(Core2.ResourceKeys.bowl(), uiFullName);
            }
        }
        internal override string GetSourceTag()
        {
            return Core2.ResourceKeys.brai();
        }
        /// <summary>
        /// Returns the base tag unchanged, so the main binding's class value keeps the base key.
        /// </summary>
        internal override string GetTargetTag()
        {
            return base.GetTargetTag();
        }

        /// <summary>
        /// Replaces the base translation with its own fixed line, while the body step still runs
        /// the base version.
        /// </summary>
        internal override void WriteTranslation(UiTransWriter writer,
        Core.ProcessContext context)
        {
            writer.WriteStringLine(Core2.ResourceKeys.btid());
        }

        internal override void WriteTranslationBody(UiTransWriter writer,
        Core.ProcessContext context)
        {
            base.WriteTranslationBody(writer, context);
        }

        internal override void RenderNamedChild(HtmlPageWriter
        writer, string pathValue, Core.BindingEntry bounding)
        {
            // The bowl path stores the secondary binding and returns. Other paths go to the base,
            // which keeps the main binding for aqbo, so one control can hold both bindings.
            if (pathValue == Core2.ResourceKeys.bowl())
            {
                SetBinding(bounding);
                return;
            }
            base.RenderNamedChild(writer, pathValue, bounding);
        }
        internal override string GetTagName()
        {
            return Core2.ResourceKeys.arrp();
        }

        internal static TextButtonDesigner GetInstance()
        {
            TextButtonDesigner instance = Core.ModelRegistry2.Instance.CreateModelFor(Core2.ResourceKeys.babb()) as TextButtonDesigner;

            return instance;
        }

        /// <summary>
        /// Filled through this class's SetBinding, which hides the base one. Calls through a base
        /// reference set the main binding instead.
        /// </summary>
        private Core.BindingEntry binding2;
        internal Core.BindingEntry GetBinding2()
        {
            return binding2;
        }
        internal void SetBinding(Core.BindingEntry binding2)
        {
            this.binding2 = binding2;
        }
    }
}
