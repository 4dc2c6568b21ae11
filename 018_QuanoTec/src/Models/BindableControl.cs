/*
 * A form control whose output depends on whether its source binding resolves to a non-empty value.
 * With a source, OnRenderBefore writes a label that carries the value attributes, and the element
 * itself carries only the source, as an attribute or as its id. Without a source, no label is
 * written and the element carries the value from the value binding or DefaultValue, plus
 * ValueText. For the secondary kind, both render steps read the BindingEntry objects that
 * RenderNamedChild stores, so they see null until that call has matched a name. Save and load
 * persist ValueText, Source and DefaultValue.
 */
using System.Collections.Generic;
using QuanoTec.Sys.GenCode;
using QuanoTec.Design;
using QuanoTec.Sys;
using Newtonsoft.Json.Linq;
using App.Codegen;
using Core;
using Core2;
using Case = QuanoTec.Design.BaseDesignModel;
namespace Models
{
    internal class BindableControl : QuanoTec.Design.BaseDesignModel
    {
        internal string ValueText = string.Empty;
        internal LabelAttr Source = new LabelAttr();
        internal string DefaultValue = string.Empty;
        /// <summary>
        /// Set only by RenderNamedChild and read only by the secondary-kind render branches.
        /// </summary>
        private BindingEntry sourceBinding = null;
        private BindingEntry valueBinding = null;
        internal override void SaveBindingsJson(JObject c, PreCompileWrapper e)
        {
            base.SaveBindingsJson(c, e);
            JsonHelper2.AddString(e, ValueText, c, ResourceKeys.bkku());
            JsonHelper2.AddAttrAlways(e, Source, c, ResourceKeys.bpac());
            JsonHelper2.AddString(e, DefaultValue, c, ResourceKeys.bjvb());
        }
        internal override void LoadBindingsJson(JObject c, PreCompileWrapper e)
        {
            base.LoadBindingsJson(c, e);
            ValueText = JsonHelper2.GetString(e, c, ResourceKeys.bkku());
            Source = JsonHelper2.GetAttr<LabelAttr>(e, c, ResourceKeys.bpac());
            DefaultValue = JsonHelper2.GetString(e, c, ResourceKeys.bjvb());
        }
        internal override List<string> GetClassList()
        {
            // The result is one fixed class plus exactly one of two others, and base classes are
            // not included; for example, HasSource true gives bpfh and bpfi.
            List<string> c = new List<string>();
            c.Add(ResourceKeys.bpfh());
            if (HasSource())
            {
                c.Add(ResourceKeys.bpfi());
            }
            else
            {
                c.Add(ResourceKeys.bpfj());
            }

            return c;
        }
        internal override string GetTagName()
        {
            // The tag follows the same source test as the class list, so the two always agree.
            if (HasSource())
            {
                return ResourceKeys.ajxt();
            }

            return ResourceKeys.ajvm();
        }
        internal bool HasSource()
        {
            // The test uses the model's stored writer from GetWriter(), not the writer passed to a
            // render call, and passes Source.Tooltip along with the source binding name.
            return !string.IsNullOrEmpty(GetWriter().ResolveModelBinding(this, ResourceKeys.awbw(), Source.Tooltip));
        }
        private BindingEntry GetSourceBinding()
        {
            return sourceBinding;
        }
        private void SetSourceBinding(BindingEntry c)
        {
            sourceBinding = c;
        }
        private BindingEntry GetValueBinding()
        {
            return valueBinding;
        }
        private void SetValueBinding(BindingEntry c)
        {
            valueBinding = c;
        }
        internal override void RenderNamedChild(HtmlPageWriter c, string e, BindingEntry i)
        {
            // Only the two known binding names are stored; a call with any other name has no
            // effect.
            if (e == ResourceKeys.awbw())
            {
                SetSourceBinding(i);
            }
            else
            if (e == ResourceKeys.aqca())
            {
                SetValueBinding(i);
            }
        }
        internal override void OnRenderAfter(HtmlPageWriter c)
        {
            base.OnRenderAfter(c);
            var b = this;
            var i = c.CurrentWriter();
            // The secondary kind reads the captured BindingEntry objects, while the other kind
            // resolves the bindings through the page writer each time.
            if (IsKindSecondary())
            {
                var j = this.GetChildOrDefault(GetSourceBinding(), Source.Tooltip);
                if (!string.IsNullOrEmpty(j))
                {
                    i.WriteQuotedAttribute(ResourceKeys.boui(), ResourceKeys.akfx(), true);
                    // An empty binding writes the resolved text as a literal attribute; otherwise
                    // the binding's path is written through WriteClassValue.
                    if (this.IsEmptyChild(GetSourceBinding()))
                    {
                        c.CurrentWriter().WriteQuotedAttribute(ResourceKeys.ajww(), j, true);
                    }
                    else
                    {
                        c.CurrentWriter().WriteClassValue(ResourceKeys.ajww(), GetSourceBinding().GetPath());
                    }

                    // Returning here leaves the value and ValueText attributes off the element,
                    // because the label from OnRenderBefore already carries them.
                    return;
                }

                i.WriteQuotedAttribute(ResourceKeys.bkij(), ResourceKeys.bkik(), true);
                var k = this.GetChildOrDefault(GetValueBinding(), b.DefaultValue);
                if (this.IsEmptyChild(GetValueBinding()))
                {
                    // A null result is replaced with ResourceKeys.ahpr(), so the value attribute
                    // is always written.
                    i.WriteQuotedAttribute(ResourceKeys.ajxa(), k ?? ResourceKeys.ahpr(), true);
                }
                else
                {
                    i.WriteClassValue(ResourceKeys.ajxa(), k ?? ResourceKeys.ahpr());
                }

                i.WriteQuotedAttribute(ResourceKeys.bkku(), ValueText, true);
            }
            else
            {
                // This is the same source check as HasSource, but it goes through the writer
                // passed in.
                var l = c.ResolveModelBinding(this, ResourceKeys.awbw(), Source.Tooltip);
                if (!string.IsNullOrEmpty(l))
                {
                    i.WriteQuotedAttribute(ResourceKeys.boui(), ResourceKeys.akfx(), true);
                    // The resolved source becomes the element's id.
                    i.WriteIdAttribute(l);
                    return;
                }

                i.WriteQuotedAttribute(ResourceKeys.bkij(), ResourceKeys.bkik(), true);
                var m = c.ResolveModelBinding(b, ResourceKeys.aqca(), b.DefaultValue);
                i.WriteQuotedAttribute(ResourceKeys.ajxa(), m, true);
                i.WriteQuotedAttribute(ResourceKeys.bkku(), ValueText, true);
            }
        }
        internal override void OnRenderBefore(HtmlPageWriter c)
        {
            var b = this;
            var i = c.CurrentWriter();
            // The label is written only when a source is present, matching the early return in
            // OnRenderAfter that keeps the value attributes off the element.
            if (IsKindSecondary())
            {
                if (!string.IsNullOrEmpty(this.GetChildOrDefault(GetSourceBinding(), Source.Tooltip)))
                {
                    i.WriteLabelOpen();
                    i.WriteClassAttribute(new string[] { ResourceKeys.bpfk() });
                    i.WriteQuotedAttribute(ResourceKeys.bkij(), ResourceKeys.bkik(), true);
                    var j = this.GetChildOrDefault(GetValueBinding(), b.DefaultValue);
                    if (this.IsEmptyChild(GetValueBinding()))
                    {
                        i.WriteQuotedAttribute(ResourceKeys.ajxa(), j ?? ResourceKeys.ahpr(), true);
                    }
                    else
                    {
                        i.WriteClassValue(ResourceKeys.ajxa(), j ?? ResourceKeys.ahpr());
                    }

                    i.WriteQuotedAttribute(ResourceKeys.bkku(), ValueText, true);
                    i.WriteIndent();
                    i.WriteLabelClose();
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(c.ResolveModelBinding(b, ResourceKeys.awbw(), b.Source.Tooltip)))
                {
                    i.WriteLabelOpen();
                    i.WriteClassAttribute(new string[] { ResourceKeys.bpfk() });
                    i.WriteQuotedAttribute(ResourceKeys.bkij(), ResourceKeys.bkik(), true);
                    var k = c.ResolveModelBinding(b, ResourceKeys.aqca(), b.DefaultValue);
                    i.WriteQuotedAttribute(ResourceKeys.ajxa(), k, true);
                    i.WriteQuotedAttribute(ResourceKeys.bkku(), ValueText, true);
                    i.WriteIndent();
                    i.WriteLabelClose();
                }
            }

            // Base runs last here, unlike OnRenderAfter, so any label is written before the base
            // output.
            base.OnRenderBefore(c);
        }
    }
}
