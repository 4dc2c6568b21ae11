/*
 * Models a dropdown button element in the page designer. It holds text, font, color, class, width
 * and disabled settings, saves and loads them as JSON, and writes them as attributes after the
 * base element's output. The set methods fill the fields from plain strings, and SaveBindingsJson
 * and LoadBindingsJson use matching keys so values survive a save and load. GetClassList adds a
 * per-element id class derived from Order.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using AndroidWriting;
using App.Codegen;
using Core;
using Core2;
using QuanoTec.Design;
using QuanoTec.Module.DesignerModule;

namespace App.Scripting
{
    /// <summary>
    /// 下拉按钮模板标签设计类
    /// </summary>
    internal class DropdownButtonDesigner : BoundInputDesigner, ICmdbuttonDesigner
    {
        #region "样式提供外部使用 默认采用配置文件"
        /// <summary>
        /// 设计标签类型 下拉按钮
        /// </summary>
        internal const string DropdownText = "下拉按钮";
        /// <summary>
        /// The font fields are set together through setfontInfo and are rendered through the
        /// value-first attribute helper.
        /// </summary>
        internal string biFontName = ResourceKeys.Empty();
        internal string FontClass = ResourceKeys.Empty();
        internal string FontUnicode = ResourceKeys.Empty();
        internal string FontColor = ResourceKeys.Empty();
        /// <summary>
        /// Button width and dropdown width. Both are always saved and rendered, so 0 appears in the
        /// output when nothing was set.
        /// </summary>
        internal int biWidth;
        internal int MaxWidth;
        internal string biOnclick = ResourceKeys.Empty();
        /// <summary>
        /// 实例化一个设计对象并取得配置表格中所有属性
        /// </summary>
        /// <returns>返回配置表格中属性和值</returns>
        internal static DropdownButtonDesigner GetDropdownDesigner()
        {
            // The as cast returns null if the registry creates a different model for this tag
            // style.
            DropdownButtonDesigner tDesigner = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.ddbtnDesigner) as DropdownButtonDesigner;
            return tDesigner;
        }

        #endregion

        /// <summary>
        /// 按钮上面显示文本
        /// </summary>
        internal string biText = string.Empty;
        /// <summary>
        /// Saved and loaded under the DropdownLogo key.
        /// </summary>
        internal string DropdownType = ResourceKeys.Empty();
        internal string biDdclas = ResourceKeys.Empty();
        internal string biBdclas = ResourceKeys.Empty();
        internal string biIdclas = ResourceKeys.Empty();
        internal string biTdclas = ResourceKeys.Empty();
        internal string biBgcolor = ResourceKeys.Empty();
        internal string biBdcolor = ResourceKeys.Empty();
        internal string biTcolor = ResourceKeys.Empty();
        internal string ItemType = ResourceKeys.Empty();
        internal string biWtype = ResourceKeys.Empty();
        internal string biExtra = ResourceKeys.Empty();
        /// <summary>
        /// Disabled state held as a binding. It stays empty unless setDisabled or LoadBindingsJson
        /// gives it a script.
        /// </summary>
        internal BoolBindingAttr biDisabled = new BoolBindingAttr();

        #region 基本属性赋值和读取

        /// <summary>
        /// 让代码生成器直接获取标签类型的内置变量
        /// </summary>
        /// <returns>如果子类override的此方法，则设计的类型中，内置变量名必然相同</returns>
        internal override string GetTagName()
        {
            // Returns the same fixed tag for every dropdown button, whatever its settings.
            return ResourceKeys.DropdownButtonTag();
        }

        internal override List<string> GetClassList()
        {
            // Base classes come first, then one unique id class: for example, Order 3 gives
            // TempIdPrefix + "3".
            List<string> kyIDtemp = new List<string>();
            kyIDtemp.AddRange(base.GetClassList());

            string idtemp = ResourceKeys.TempIdPrefix() + Order.ToString();        //唯一的标签ID
            kyIDtemp.Add(idtemp);
            return kyIDtemp;
        }

        /// <summary>
        /// Writes the base properties first, then each field under its key. Widths go through
        /// AddInt and the disabled binding through AddAttrAlways, and each key matches one read in
        /// LoadBindingsJson.
        /// </summary>
        internal override void SaveBindingsJson(JObject json, PreCompileWrapper context)
        {
            base.SaveBindingsJson(json, context);
            JsonHelper2.AddString(context, biText, json, ResourceKeys.Text());
            JsonHelper2.AddString(context, biFontName, json, ResourceKeys.FontName());
            JsonHelper2.AddString(context, FontClass, json, ResourceKeys.FontClass());
            JsonHelper2.AddString(context, FontUnicode, json, ResourceKeys.FontUnicode());
            JsonHelper2.AddString(context, FontColor, json, ResourceKeys.FontColor());
            JsonHelper2.AddInt(context, biWidth, json, ResourceKeys.ButtonWidth());

            JsonHelper2.AddString(context, DropdownType, json, ResourceKeys.DropdownLogo());
            JsonHelper2.AddString(context, ItemType, json, ResourceKeys.ItemType());
            JsonHelper2.AddInt(context, MaxWidth, json, ResourceKeys.DropdownWidth());
            JsonHelper2.AddString(context, biDdclas, json, ResourceKeys.DropdownClass());
            JsonHelper2.AddString(context, biBdclas, json, ResourceKeys.BorderClass());
            JsonHelper2.AddString(context, biIdclas, json, ResourceKeys.IconClass());
            JsonHelper2.AddString(context, biBgcolor, json, ResourceKeys.BackgroundColor());
            JsonHelper2.AddString(context, biTdclas, json, ResourceKeys.TextClass());
            JsonHelper2.AddString(context, biExtra, json, ResourceKeys.ExtraAttr());
            JsonHelper2.AddString(context, biBdcolor, json, ResourceKeys.BorderColor());
            JsonHelper2.AddString(context, biWtype, json, ResourceKeys.WidthType());
            JsonHelper2.AddString(context, biTcolor, json, ResourceKeys.TextColor());
            JsonHelper2.AddAttrAlways(context, biDisabled, json, ResourceKeys.Disabled());

        }

        /// <summary>
        /// Reads back every field that SaveBindingsJson writes, in a different order; each read is
        /// done by key.
        /// </summary>
        internal override void LoadBindingsJson(JObject json, PreCompileWrapper context)
        {
            base.LoadBindingsJson(json, context);
            biText = JsonHelper2.GetString(context, json, ResourceKeys.Text());
            biFontName = JsonHelper2.GetString(context, json, ResourceKeys.FontName());
            FontClass = JsonHelper2.GetString(context, json, ResourceKeys.FontClass());
            FontUnicode = JsonHelper2.GetString(context, json, ResourceKeys.FontUnicode());
            FontColor = JsonHelper2.GetString(context, json, ResourceKeys.FontColor());
            biWidth = JsonHelper2.GetInt(context, json, ResourceKeys.ButtonWidth());

            ItemType = JsonHelper2.GetString(context, json, ResourceKeys.ItemType());
            DropdownType = JsonHelper2.GetString(context, json, ResourceKeys.DropdownLogo());
            MaxWidth = JsonHelper2.GetInt(context, json, ResourceKeys.DropdownWidth());
            biDdclas = JsonHelper2.GetString(context, json, ResourceKeys.DropdownClass());
            biBdclas = JsonHelper2.GetString(context, json, ResourceKeys.BorderClass());
            biIdclas = JsonHelper2.GetString(context, json, ResourceKeys.IconClass());
            biTdclas = JsonHelper2.GetString(context, json, ResourceKeys.TextClass());
            biBgcolor = JsonHelper2.GetString(context, json, ResourceKeys.BackgroundColor());
            biExtra = JsonHelper2.GetString(context, json, ResourceKeys.ExtraAttr());
            biBdcolor = JsonHelper2.GetString(context, json, ResourceKeys.BorderColor());
            biTcolor = JsonHelper2.GetString(context, json, ResourceKeys.TextColor());
            biWtype = JsonHelper2.GetString(context, json, ResourceKeys.WidthType());

            biDisabled = BoolBindingAttr.ReadFrom(context, json, ResourceKeys.Disabled());
        }

        #endregion

        internal override void OnRenderAfter(HtmlPageWriter writer)
        {
            // Base attributes are written first; the button text follows only when it is
            // non-empty.
            base.OnRenderAfter(writer);
            if (!string.IsNullOrEmpty(biText))
            {
                writer.CurrentWriter().WriteQuotedAttribute(ResourceKeys.Text(), biText, true);
            }

            // Argument order here is value first and key second, the reverse of
            // WriteQuotedAttribute.
            writer.CurrentWriter().WriteAttributeIfNotEmptySwapped(ItemType, ResourceKeys.ItemType());
            writer.CurrentWriter().WriteAttributeIfNotEmptySwapped(biFontName, ResourceKeys.FontName());
            writer.CurrentWriter().WriteAttributeIfNotEmptySwapped(FontClass, ResourceKeys.FontClass());
            writer.CurrentWriter().WriteAttributeIfNotEmptySwapped(FontUnicode, ResourceKeys.FontUnicode());
            writer.CurrentWriter().WriteAttributeIfNotEmptySwapped(FontColor, ResourceKeys.FontColor());
            writer.CurrentWriter().WriteAttributeIfNotEmptySwapped(DropdownType, ResourceKeys.DropdownLogo());

            writer.CurrentWriter().WriteAttributeIfNotEmptySwapped(biDdclas, ResourceKeys.DropdownClass());
            writer.CurrentWriter().WriteAttributeIfNotEmptySwapped(biBdclas, ResourceKeys.BorderClass());
            writer.CurrentWriter().WriteAttributeIfNotEmptySwapped(biIdclas, ResourceKeys.IconClass());
            writer.CurrentWriter().WriteAttributeIfNotEmptySwapped(biTdclas, ResourceKeys.TextClass());
            writer.CurrentWriter().WriteAttributeIfNotEmptySwapped(biBgcolor, ResourceKeys.BackgroundColor());
            writer.CurrentWriter().WriteAttributeIfNotEmptySwapped(biTcolor, ResourceKeys.TextColor());
            writer.CurrentWriter().WriteAttributeIfNotEmptySwapped(biBdcolor, ResourceKeys.BorderColor());
            writer.CurrentWriter().WriteAttributeIfNotEmptySwapped(biExtra, ResourceKeys.ExtraAttr());
            WriteBinding(writer, ResourceKeys.DisabledAttr(), this.biDisabled, ResourceKeys.No());
            writer.CurrentWriter().WriteAttributeIfNotEmptySwapped(biWtype, ResourceKeys.WidthType());
            // Both widths are written every time, as their decimal text.
            writer.CurrentWriter().WriteQuotedAttribute(ResourceKeys.ButtonWidth(), biWidth.ToString(), true);
            writer.CurrentWriter().WriteQuotedAttribute(ResourceKeys.DropdownWidth(), MaxWidth.ToString(), true);
        }

        /// <summary>
        /// Ignores null, empty, and the No, Null and False keys; any other string is loaded as the
        /// disabled script. A later ignored value does not clear a script that was loaded earlier.
        /// </summary>
        public void setDisabled(string pdisabled)
        {
            if (!string.IsNullOrEmpty(pdisabled))
            {
                if (pdisabled != ResourceKeys.No() && pdisabled != ResourceKeys.Null() && pdisabled != ResourceKeys.FalseText())
                    this.biDisabled.LoadScript(pdisabled);
            }
        }

        public void setDdtype(string pddtype)
        {
            this.DropdownType = pddtype;
        }

        public void setEffect(string peffect)
        {
            this.biOnclick = peffect;
        }

        public void setItype(string pitype)
        {
            this.ItemType = pitype;
        }

        public void setText(string ptext)
        {
            this.biText = ptext;
        }

        /// <summary>
        /// The width type is stored even when it is empty. Both widths are parsed only when pwtype
        /// is non-empty. Convert.ToInt32 gives 0 for null and throws FormatException for
        /// non-numeric text.
        /// </summary>
        public void setWidthInfo(string pwtype, string pawidth, string pmwidth)
        {
            this.biWtype = pwtype;
            if (!string.IsNullOrEmpty(pwtype))
                this.biWidth = Convert.ToInt32(pawidth);
            if (!string.IsNullOrEmpty(pwtype))
                this.MaxWidth = Convert.ToInt32(pmwidth);
        }

        /// <summary>
        /// Replaces all three colors with the values given.
        /// </summary>
        public void setColorInfo(string pbgcolor, string pbdcolor, string ptcolor)
        {
            this.biBgcolor = pbgcolor;
            this.biBdcolor = pbdcolor;
            this.biTcolor = ptcolor;
        }

        /// <summary>
        /// The arguments map pcls to biBdclas and pbcls to biDdclas, then picls and ptcls to the
        /// icon and text classes.
        /// </summary>
        public void setClassInfo(string pcls, string pbcls, string picls, string ptcls)
        {
            this.biBdclas = pcls;
            this.biDdclas = pbcls;
            this.biIdclas = picls;
            this.biTdclas = ptcls;
        }

        /// <summary>
        /// All four font fields are replaced with the values given, including empty ones.
        /// </summary>
        public void setfontInfo(string pfontname, string pfontclass, string pfontunicode, string pfontcolor)
        {
            this.biFontName = pfontname;
            this.FontClass = pfontclass;
            this.FontUnicode = pfontunicode;
            this.FontColor = pfontcolor;
        }
    }
}
