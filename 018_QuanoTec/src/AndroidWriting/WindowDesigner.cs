/*
 * Describes a modal window element in the page designer. It saves and loads its title, body,
 * footer, placement, window type, page address and script settings as JSON, and writes them as
 * attributes when the element is rendered. Rendering relies on shared state: RenderNamedChild
 * stores the head-image and head-text bindings in fields that OnRenderAfter reads at its end. The
 * visibility name worked out from TitleMode and TitleBinding is reused for the open, body and
 * footer script calls. WindowType decides both the tag chosen by GetTagName and which page, drawer
 * or mask attributes are written.
 */
using System;
using Newtonsoft.Json.Linq;
using App.Codegen;
using Core;
using Core2;
using Widgets;
using QuanoTec.Design;

namespace AndroidWriting
{
    internal class WindowDesigner : FlexModel
    {
        /// <summary>
        /// 设计标签类型 模态窗
        /// </summary>
        internal const string DesignerName = "zmwindowDesigner";

        /// <summary>
        /// Head-image binding captured by RenderNamedChild. While it is null or has an empty path,
        /// no header image class is written.
        /// </summary>
        private BindingEntry primaryValue;
        /// <summary>
        /// Head-text binding, captured and used the same way as primaryValue.
        /// </summary>
        private BindingEntry secondaryValue;
        /// <summary>
        /// Tag name that GetTagName computes for the file window type: either FileTagPrefix or the
        /// last segment of PageUrl.
        /// </summary>
        private string resolvedPath;

        internal string TitleText = ResourceKeys.Empty();
        internal string DefaultBodyText = ResourceKeys.Empty();
        internal ScriptAttr BodyScript = new ScriptAttr();
        internal string Placement = ResourceKeys.Empty();
        internal ModeAttr TitleMode = new ModeAttr();
        internal BoolBindingAttr TitleBinding = new BoolBindingAttr();
        internal ScriptAttr FooterScript = new ScriptAttr();
        internal ScriptAttr OpenScript = new ScriptAttr();
        /// <summary>
        /// Starts at the default type. LoadBindingsJson puts the default back whenever the stored
        /// value is null or empty, so a loaded instance never has an empty type.
        /// </summary>
        internal string WindowType = ResourceKeys.DefaultWindowType();
        internal string PageUrl = ResourceKeys.Empty();
        internal BoolBindingAttr MaskBinding = new BoolBindingAttr();
        internal string ExtraText = string.Empty;
        internal string FooterText = ResourceKeys.Empty();

        /// <summary>
        /// Writes the base properties first, then each window property under its key. These keys
        /// must stay identical to the ones LoadBindingsJson reads, or values are lost on a save and
        /// load. TitleBinding is stored under the Visible key and TitleMode under the Title key.
        /// </summary>
        internal override void SaveBindingsJson(JObject json, PreCompileWrapper context)
        {
            base.SaveBindingsJson(json, context);
            JsonHelper2.AddString(context, TitleText, json, ResourceKeys.WindowTitle());
            JsonHelper2.AddString(context, DefaultBodyText, json, ResourceKeys.BodyText());
            JsonHelper2.AddString(context, Placement, json, ResourceKeys.Placement());
            JsonHelper2.AddAttrAlways(context, TitleBinding, json, ResourceKeys.Visible());
            JsonHelper2.AddString(context, WindowType, json, ResourceKeys.WindowType());
            JsonHelper2.AddString(context, PageUrl, json, ResourceKeys.PageUrl());
            JsonHelper2.AddAttrAlways(context, MaskBinding, json, ResourceKeys.Mask());
            JsonHelper2.AddString(context, FooterText, json, ResourceKeys.FooterText());
            JsonHelper2.AddString(context, ExtraText, json, ResourceKeys.ExtraText());
            JsonHelper2.AddAttrAlways(context, TitleMode, json, ResourceKeys.Title());
            JsonHelper2.AddAttrAlways(context, BodyScript, json, ResourceKeys.BodyScript());
            JsonHelper2.AddAttrAlways(context, FooterScript, json, ResourceKeys.FooterScript());
            JsonHelper2.AddAttrAlways(context, OpenScript, json, ResourceKeys.OpenScript());
        }

        internal override void LoadBindingsJson(JObject json, PreCompileWrapper context)
        {
            base.LoadBindingsJson(json, context);

            TitleText = JsonHelper2.GetString(context, json, ResourceKeys.WindowTitle());
            DefaultBodyText = JsonHelper2.GetString(context, json, ResourceKeys.BodyText());
            Placement = JsonHelper2.GetString(context, json, ResourceKeys.Placement());
            TitleBinding = BoolBindingAttr.ReadFrom(context, json, ResourceKeys.Visible());
            TitleMode = JsonHelper2.GetAttrOrNew<ModeAttr>(context, json, ResourceKeys.Title());
            BodyScript = JsonHelper2.GetAttrOrNew<ScriptAttr>(context, json, ResourceKeys.BodyScript());
            FooterScript = JsonHelper2.GetAttrOrNew<ScriptAttr>(context, json, ResourceKeys.FooterScript());
            OpenScript = JsonHelper2.GetAttrOrNew<ScriptAttr>(context, json, ResourceKeys.OpenScript());
            WindowType = JsonHelper2.GetString(context, json, ResourceKeys.WindowType());
            // Restores the default type when the stored one is missing or empty. The type checks
            // in rendering and in GetTagName then see the same value a new instance starts with.
            if (string.IsNullOrEmpty(WindowType))
                WindowType = ResourceKeys.DefaultWindowType();
            PageUrl = JsonHelper2.GetString(context, json, ResourceKeys.PageUrl());
            MaskBinding = BoolBindingAttr.ReadFrom(context, json, ResourceKeys.Mask());
            FooterText = JsonHelper2.GetString(context, json, ResourceKeys.FooterText());
            ExtraText = JsonHelper2.GetString(context, json, ResourceKeys.ExtraText());
        }

        internal BindingEntry GetPrimaryValue()
        {
            return primaryValue;
        }

        internal void SetPrimaryValue(BindingEntry value)
        {
            primaryValue = value;
        }

        internal BindingEntry GetSecondaryValue()
        {
            return secondaryValue;
        }

        internal void SetSecondaryValue(BindingEntry value)
        {
            secondaryValue = value;
        }

        /// <summary>
        /// 按参数名保存头部图片和头部文字的绑定值
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="parameterName"></param>
        /// <param name="value"></param>
        internal override void RenderNamedChild(HtmlPageWriter writer, string parameterName, BindingEntry value)
        {
            // The head-image and head-text parameters are only remembered here; nothing is written
            // for them. They reach the output as header class values in OnRenderAfter, so they
            // must arrive before that method runs. Every other parameter name goes to the base
            // handler.
            if (parameterName == ResourceKeys.HeadImageBinding())
            {
                SetPrimaryValue(value);
                return;
            }
            if (parameterName == ResourceKeys.HeadTextBinding())
            {
                SetSecondaryValue(value);
                return;
            }
            base.OnWriteNamedChild(writer, parameterName, value);
        }

        internal override void OnRenderAfter(HtmlPageWriter writer)
        {
            writer.CurrentWriter().WriteClassAttribute(new string[] { ResourceKeys.WindowMarker() });

            if (!string.IsNullOrEmpty(Placement))
                writer.CurrentWriter().WriteQuotedAttribute(ResourceKeys.Placement(), Placement, true);

            if (!string.IsNullOrEmpty(TitleText))
                writer.CurrentWriter().WriteQuotedAttribute(ResourceKeys.WindowTitle(), TitleText, true);

            // bindName is the visibility variable reused by all three script calls below. If no
            // usable name is found it stays empty, and the script calls fall back to their no-key
            // form.
            string bindName = ResourceKeys.Empty();
            // In first mode the name comes from TitleBinding's script. For example, ScriptText "
            // :isOpen " is trimmed to ":isOpen" and then stripped of colons to "isOpen". A name
            // that equals the Yes or No key in lower case is not used as bindName, although the
            // visibility binding is still written.
            if (TitleMode.IsFirstMode())
            {
                if (!string.IsNullOrEmpty(TitleBinding.ScriptText))
                {
                    WriteBinding(writer, ResourceKeys.Visible(), TitleBinding, ResourceKeys.Yes());
                    string scriptName = TitleBinding.ScriptText.Trim().Trim(':');
                    if (!string.IsNullOrEmpty(scriptName) && scriptName.ToLower() != ResourceKeys.Yes() && scriptName.ToLower() != ResourceKeys.No())
                    {
                        bindName = scriptName;
                    }
                }
            }
            else if (!string.IsNullOrEmpty(TitleMode.Value))
            {
                // Otherwise TitleMode.Value names the variable directly. For example, "isOpen" is
                // registered with the writer starting at No, visibility is bound to Colon +
                // "isOpen", and bindName becomes "isOpen".
                writer.AddAttr(TitleMode.Value, ResourceKeys.No());
                WriteBinding(writer, ResourceKeys.Visible(), new BoolBindingAttr { ScriptText = ResourceKeys.Colon() + TitleMode.Value }, ResourceKeys.Yes());
                bindName = TitleMode.Value;
            }

            // The open script gets no leading text. When bindName is set, it gets a call of the
            // form CallOpen + bindName + Colon + Yes + CallClose. Its result flag is not used.
            WriteScriptBlock(writer, bindName, OpenScript, ResourceKeys.Empty(), ResourceKeys.Yes());

            // Both page types write the page address, even when PageUrl is empty; only the
            // full-page type also adds the full-screen flag.
            if (WindowType == ResourceKeys.PageType() || WindowType == ResourceKeys.FullPageType())
            {
                writer.CurrentWriter().WriteQuotedAttribute(ResourceKeys.Src(), PageUrl, true);
                if (WindowType == ResourceKeys.FullPageType())
                    writer.CurrentWriter().WriteQuotedAttribute(ResourceKeys.FullScreen(), ResourceKeys.TrueText(), true);
            }

            // Drawer types get Placement as their side and an explicit full-screen flag. Every
            // other type, page types included, gets the mask binding instead.
            if (WindowType == ResourceKeys.DrawerType() || WindowType == ResourceKeys.FullDrawerType())
            {
                // Placement is written a second time here, as the drawer side, so a drawer uses
                // the same value for both attributes.
                writer.CurrentWriter().WriteQuotedAttribute(ResourceKeys.DrawerSide(), Placement, true);
                if (WindowType == ResourceKeys.FullDrawerType())
                    writer.CurrentWriter().WriteQuotedAttribute(ResourceKeys.FullScreen(), ResourceKeys.TrueText(), true);
                else if (WindowType == ResourceKeys.DrawerType())
                    writer.CurrentWriter().WriteQuotedAttribute(ResourceKeys.FullScreen(), ResourceKeys.FalseText(), true);
            }
            else
            {
                WriteBinding(writer, ResourceKeys.Mask(), MaskBinding, ResourceKeys.No());
            }

            if (!string.IsNullOrEmpty(ExtraText))
                writer.CurrentWriter().WriteQuotedAttribute(ResourceKeys.ExtraText(), ExtraText, true);

            // If WriteScriptBlock returns false, DefaultBodyText is written as the body value when
            // it is present. If it returns true, the script text itself is written as the body
            // value when it is non-empty.
            if (!WriteScriptBlock(writer, bindName, BodyScript, ResourceKeys.OpenText(), ResourceKeys.No()))
            {
                if (!string.IsNullOrEmpty(DefaultBodyText))
                    writer.CurrentWriter().WriteIdValue(ResourceKeys.BodyText(), DefaultBodyText);
            }
            else if (!string.IsNullOrEmpty(BodyScript.ScriptText))
            {
                writer.CurrentWriter().WriteIdValue(ResourceKeys.BodyText(), BodyScript.ScriptText);
            }

            // Drawer types write the footer under the drawer-footer key and every other type uses
            // the footer-text key. This applies to both the plain-text branch and the script
            // branch below.
            string footerKey = ResourceKeys.FooterText();
            if (WindowType == ResourceKeys.DrawerType() || WindowType == ResourceKeys.FullDrawerType())
                footerKey = ResourceKeys.DrawerFooter();

            if (!WriteScriptBlock(writer, bindName, FooterScript, ResourceKeys.OpenText(), ResourceKeys.No()))
            {
                if (!string.IsNullOrEmpty(FooterText))
                    writer.CurrentWriter().WriteIdValue(footerKey, FooterText);
            }
            else if (!string.IsNullOrEmpty(FooterScript.ScriptText))
            {
                writer.CurrentWriter().WriteIdValue(footerKey, FooterScript.ScriptText);
            }

            //header
            if (GetPrimaryValue() != null && !string.IsNullOrEmpty(GetPrimaryValue().GetPath()))
            {
                string imagePath = GetPrimaryValue().GetPath();
                writer.CurrentWriter().WriteClassValue(ResourceKeys.HeaderImage(), imagePath);
            }

            if (GetSecondaryValue() != null && !string.IsNullOrEmpty(GetSecondaryValue().GetPath()))
            {
                string textPath = GetSecondaryValue().GetPath();
                writer.CurrentWriter().WriteClassValue(ResourceKeys.HeaderText(), textPath);
            }
        }

        /// <summary>
        /// Shared helper for the open, body and footer scripts. The first callback writes the given
        /// leading text. The second writes CallOpen + key + Colon + value + CallClose, or EmptyCall
        /// when there is no key. Returns whatever ScriptAttr.WriteScript reports, which the callers
        /// use to choose between script text and default text.
        /// </summary>
        private bool WriteScriptBlock(HtmlPageWriter writer, string key, ScriptAttr script, string text, string value)
        {
            return script.WriteScript(writer,
                () => writer.OuterOutput.WriteString(text),
                () =>
                {
                    if (!string.IsNullOrEmpty(key))
                    {
                        writer.OuterOutput.WriteString(ResourceKeys.CallOpen() + key + ResourceKeys.Colon() + value + ResourceKeys.CallClose());
                        return;
                    }
                    writer.OuterOutput.WriteString(ResourceKeys.EmptyCall());
                },
                null,
                null);
        }

        internal string GetResolvedPath()
        {
            return resolvedPath;
        }

        internal void SetResolvedPath(string value)
        {
            resolvedPath = value;
        }

        /// <summary>
        /// Resolves the tag name from WindowType and, as a side effect, registers a translation for
        /// it, so every call repeats that registration. The file type derives its tag from PageUrl.
        /// Drawer types share FullTag with the full-page type, and any other type gets the default
        /// window tag.
        /// </summary>
        internal override string GetTagName()
        {
            if (WindowType == ResourceKeys.FileType())
            {
                SetResolvedPath(ResourceKeys.FileTagPrefix());
                // Only the last path segment is kept: for example, "views/dlg/confirm" gives
                // "confirm", and a trailing slash leaves an empty segment. With no slash, the
                // FileTagPrefix value set just above stays in place.
                if (PageUrl.Contains('/'))
                {
                    string[] parts = PageUrl.Split('/');
                    SetResolvedPath(parts[parts.Length - 1]);
                }
                AddTransWithFormat(GetResolvedPath(), PageUrl);
                return GetResolvedPath();
            }
            if (WindowType == ResourceKeys.PageType())
            {
                AddTransSuffixed(ResourceKeys.PageTag());
                return ResourceKeys.PageTag();
            }
            if (WindowType == ResourceKeys.FullPageType())
            {
                AddTransSuffixed(ResourceKeys.FullTag());
                return ResourceKeys.FullTag();
            }
            if (WindowType == ResourceKeys.DrawerType() || WindowType == ResourceKeys.FullDrawerType())
            {
                AddTransSuffixed(ResourceKeys.FullTag());
                return ResourceKeys.FullTag();
            }
            return ResourceKeys.DefaultWindowTag();
        }

        /// <summary>
        /// Creates the instance through the model registry. The as cast yields null if the registry
        /// returns a different model type.
        /// </summary>
        internal static WindowDesigner GetWindowDesigner()
        {
            return ModelRegistry2.Instance.CreateModelFor(ResourceKeys.WindowDesignerName()) as WindowDesigner;
        }
    }
}
