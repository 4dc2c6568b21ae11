/*
 * Describes one form field in the designer: display mode, required and read-only flags, level,
 * kind and a set of text values. It is persisted to and from JSON and emitted as generated markup.
 * OnRenderBefore opens a header that resolves the module name and table path through the page
 * writer. It then picks one of three layouts from kind, isRequired and displayMode; RenderObjEt
 * supplies the element used by two of them. SaveBindingsJson and LoadBindingsJson mirror each
 * other key for key after deferring to the base class.
 */
using System.Collections.Generic;
using App.Codegen;
using Core;
using Newtonsoft.Json.Linq;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Global;
using ResourceKeys = Core2.ResourceKeys;

namespace Models
{
    internal class FormFieldModel : BaseDesignModel
    {
        /// <summary>
        /// The rendering branches check for 0, 1 and 2; 0 also adds a second, non-index element.
        /// </summary>
        internal int displayMode;
        internal bool isRequired;
        internal bool isReadOnly;
        internal int level;
        /// <summary>
        /// kind 0 selects the data-processing layout; any other value uses the element layouts.
        /// </summary>
        internal int kind;
        internal string titleText = string.Empty;
        internal string defaultValue = string.Empty;
        internal string placeholder = string.Empty;
        internal string controlName = string.Empty;
        internal string source = string.Empty;
        internal string caption = string.Empty;
        internal string fallbackValue = string.Empty;
        internal string alternateValue = string.Empty;
        internal string hint = string.Empty;
        internal string binding = string.Empty;

        public FormFieldModel()
        {
        }

        /// <summary>
        /// Returns binding whenever source is non-empty, even if binding itself is empty; with no
        /// source a fixed resource value is used instead.
        /// </summary>
        internal string ResolveBinding()
        {
            if (!string.IsNullOrEmpty(source))
            {
                return binding;
            }
            else
            {
                return ResourceKeys.boyy();
            }
        }

        internal override List<string> GetClassList()
        {
            List<string> lstAttr = base.GetClassList();
            // Appends this fixed class name after whatever the base class supplies.
            lstAttr.Add("dataProcessResult4Path");
            return lstAttr;
        }

        internal override void RenderTo(HtmlPageWriter objEt)
        {
            base.RenderTo(objEt);
        }

        internal override void OnRenderBefore(HtmlPageWriter objEt)
        {
            UiTransWriter genCodeWriter = objEt.CurrentWriter();
            FormFieldModel dataProce = this;
            // This outer header stays open across every branch and is closed by the final
            // WriteHeaderClose.
            genCodeWriter.WriteHeaderOpen();
            genCodeWriter.WriteClassAttribute(new string[] { "/**处理主数据为数据查询结果**/" + dataProce.Order.ToString() });
            genCodeWriter.WriteIndent();
            // name and path come from the writer's binding resolution: name is resolved from
            // ResolveBinding() and path from source.
            string name = objEt.ResolveModelBinding(dataProce, "模块名称", dataProce.ResolveBinding());
            string path = objEt.ResolveModelBinding(dataProce, "表名称", dataProce.source);
            objEt.ResolveModelBinding(dataProce, "数据加工处理", dataProce.outputText);
            genCodeWriter.WriteVariantDeclaration(new string[] { "" });

            if (kind == 0)
            {
                genCodeWriter.WriteHeaderOpen();
                genCodeWriter.WriteClassAttribute(new string[] { "/*数据查询或执行结果加工*/" });
                genCodeWriter.WriteIndent();

                genCodeWriter.WriteHeaderOpen();
                // Picks which data fallback expression is emitted, depending on whether global
                // caching is disabled.
                if (AppEnvironment.IsGlobalCacheDisabled())
                {
                    genCodeWriter.WriteClassAttribute(new string[] { "data=data||data1resultData" });
                }
                else
                {
                    genCodeWriter.WriteClassAttribute(new string[] { "data=data||this.state.data1resultData" });
                }

                // auth is the value quoted into the next attribute: path by default,
                // alternateValue for displayMode 1, and for displayMode 2 alternateValue when
                // required, otherwise fallbackValue. For example, displayMode 2 with isRequired
                // false gives fallbackValue.
                string auth = path;
                if (1 == displayMode)
                {
                    auth = alternateValue;
                }
                else if (2 == displayMode)
                {
                    if (isRequired)
                    {
                        auth = alternateValue;
                    }
                    else
                    {
                        auth = fallbackValue;
                    }
                }
                // The value concatenates Order, the chosen auth and a required-dependent resource
                // string between fixed resource pieces.
                genCodeWriter.WriteQuotedAttribute(ResourceKeys.bozh(), ResourceKeys.bozi() + dataProce.Order.ToString() + ResourceKeys.apgl() + auth + ResourceKeys.apgm() + (isRequired ? ResourceKeys.ahxn() : ResourceKeys.ahvp()) + ResourceKeys.aums(), true);
                genCodeWriter.WriteIndent();

                // Closes the data header; the next header wraps the CSS-prefixed module name, and
                // the second close after it ends the kind-0 header.
                genCodeWriter.WriteHeaderClose();


                genCodeWriter.WriteHeaderOpen();
                genCodeWriter.WriteClassAttribute(new string[] { ResourceKeys.bozj() });
                genCodeWriter.WriteOptionsAttribute(new string[] { ResourceKeys.bkfx(), CssNames.WrapWithCssPrefix(name) });
                genCodeWriter.WriteIndent();
                genCodeWriter.WriteHeaderClose();
                genCodeWriter.WriteHeaderClose();
            }
            else if (isRequired && displayMode != 0)
            {
                genCodeWriter.WriteLineElement(ResourceKeys.bjsg());
                genCodeWriter.WriteClassAttribute(new string[] { ResourceKeys.bozk() });
                genCodeWriter.WriteQuotedAttribute(ResourceKeys.ajxa(), alternateValue, true);
                genCodeWriter.WriteIndent();
                genCodeWriter.WriteSpanElement(ResourceKeys.bjsg());
            }
            else
            {
                // All remaining cases get the index form of the element.
                RenderObjEt(dataProce, name, path, true);
            }
            // Closes the variant opened after the first header, whichever branch ran.
            genCodeWriter.WriteEmptyVariantDeclaration();

            // displayMode 0 adds a second variant with the non-index element; when kind is not 0
            // the element is therefore written twice, once with and once without the index
            // attributes.
            if (displayMode == 0)
            {
                genCodeWriter.WriteVariantAttribute(new string[] { "" });
                RenderObjEt(dataProce, name, path, false);
                genCodeWriter.WriteEmptyVariantDeclaration();
            }
            genCodeWriter.WriteHeaderClose();
        }

        /// <summary>
        /// Writes one element inside its own header through GetWriter().CurrentWriter(), with an id
        /// built from Order plus the path, name and controlName attributes. isIndex adds seven more
        /// attributes, one reusing path and the others fixed resource values.
        /// </summary>
        private void RenderObjEt(FormFieldModel dataProce, string name, string path, bool isIndex)
        {
            UiTransWriter genCodeWriter = GetWriter().CurrentWriter();
            genCodeWriter.WriteHeaderOpen();
            genCodeWriter.WriteClassAttribute(new string[] { ResourceKeys.bozl() });
            genCodeWriter.WriteIndent();
            genCodeWriter.WriteLineElement(ResourceKeys.avbz());
            genCodeWriter.WriteClassAttribute(new string[] { ResourceKeys.bozm() });
            genCodeWriter.WriteQuotedAttribute(ResourceKeys.ajwg(), ResourceKeys.bozn() + dataProce.Order.ToString(), true);
            genCodeWriter.WriteQuotedAttribute(ResourceKeys.ajxa(), path, true);
            genCodeWriter.WriteQuotedAttribute(ResourceKeys.bozo(), name, true);
            genCodeWriter.WriteQuotedAttribute(ResourceKeys.auuo(), ResourceKeys.auuo(), true);
            genCodeWriter.WriteQuotedAttribute(ResourceKeys.ajwu(), dataProce.controlName, true);

            if (isIndex)
            {
                genCodeWriter.WriteQuotedAttribute(ResourceKeys.bozp(), path, true);
                genCodeWriter.WriteQuotedAttribute(ResourceKeys.bozq(), ResourceKeys.bozq(), true);
                genCodeWriter.WriteQuotedAttribute(ResourceKeys.bozr(), ResourceKeys.bozs(), true);
                genCodeWriter.WriteQuotedAttribute(ResourceKeys.bozt(), ResourceKeys.ahxn(), true);
                genCodeWriter.WriteQuotedAttribute(ResourceKeys.bozu(), ResourceKeys.bozv(), true);
                genCodeWriter.WriteQuotedAttribute(ResourceKeys.bozw(), ResourceKeys.bozw(), true);
                genCodeWriter.WriteQuotedAttribute(ResourceKeys.bozx(), ResourceKeys.ajvi(), true);
            }

            genCodeWriter.WriteIndent();
            genCodeWriter.WriteSpanElement(ResourceKeys.avbz());
            genCodeWriter.WriteHeaderClose();
        }

        internal override void OnConfigure(FeatureFlags options)
        {
            // Turns off OptionThree on the options passed in.
            options.OptionThree = false;
        }

        internal override void SaveBindingsJson(JObject json, PreCompileWrapper wrapper)
        {
            // Base values are written first, then each field under its own resource key.
            base.SaveBindingsJson(json, wrapper);
            JsonHelper2.AddInt(wrapper, displayMode, json, ResourceKeys.bozy());
            JsonHelper2.AddInt(wrapper, level, json, ResourceKeys.bozz());
            JsonHelper2.AddInt(wrapper, kind, json, ResourceKeys.bpaa());
            JsonHelper2.AddString(wrapper, titleText, json, ResourceKeys.bpab());
            JsonHelper2.AddString(wrapper, hint, json, ResourceKeys.bpac());
            JsonHelper2.AddString(wrapper, defaultValue, json, ResourceKeys.bpad());
            JsonHelper2.AddString(wrapper, placeholder, json, ResourceKeys.bpae());
            JsonHelper2.AddString(wrapper, controlName, json, ResourceKeys.bpaf());
            JsonHelper2.AddString(wrapper, source, json, ResourceKeys.ajxu());
            JsonHelper2.AddBool(wrapper, isRequired, json, ResourceKeys.bpag());
            JsonHelper2.AddBool(wrapper, isReadOnly, json, ResourceKeys.bpah());
            JsonHelper2.AddString(wrapper, fallbackValue, json, ResourceKeys.bpai());
            JsonHelper2.AddString(wrapper, alternateValue, json, ResourceKeys.bpaj());
            JsonHelper2.AddString(wrapper, caption, json, ResourceKeys.bpak());
            JsonHelper2.AddString(wrapper, binding, json, ResourceKeys.bpal());
        }

        internal override void LoadBindingsJson(JObject json, PreCompileWrapper wrapper)
        {
            // Each key here must match the one used in SaveBindingsJson for the field to
            // round-trip.
            base.LoadBindingsJson(json, wrapper);
            displayMode = JsonHelper2.GetInt(wrapper, json, ResourceKeys.bozy());
            level = JsonHelper2.GetInt(wrapper, json, ResourceKeys.bozz());
            kind = JsonHelper2.GetInt(wrapper, json, ResourceKeys.bpaa());
            titleText = JsonHelper2.GetString(wrapper, json, ResourceKeys.bpab());
            hint = JsonHelper2.GetString(wrapper, json, ResourceKeys.bpac());
            defaultValue = JsonHelper2.GetString(wrapper, json, ResourceKeys.bpad());
            placeholder = JsonHelper2.GetString(wrapper, json, ResourceKeys.bpae());
            controlName = JsonHelper2.GetString(wrapper, json, ResourceKeys.bpaf());
            source = JsonHelper2.GetString(wrapper, json, ResourceKeys.ajxu());
            isRequired = JsonHelper2.GetBool(wrapper, json, ResourceKeys.bpag());
            isReadOnly = JsonHelper2.GetBool(wrapper, json, ResourceKeys.bpah());
            fallbackValue = JsonHelper2.GetString(wrapper, json, ResourceKeys.bpai());
            alternateValue = JsonHelper2.GetString(wrapper, json, ResourceKeys.bpaj());
            caption = JsonHelper2.GetString(wrapper, json, ResourceKeys.bpak());
            binding = JsonHelper2.GetString(wrapper, json, ResourceKeys.bpal());
        }
    }
}
