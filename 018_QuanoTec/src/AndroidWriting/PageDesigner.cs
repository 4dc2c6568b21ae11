/*
 * Design-time model for a paging widget. It saves and loads one page-changed script along with its
 * base bindings, and renders in one of two modes picked by IsKindSecondary. In secondary mode the
 * tag and extra class come from fixed resource keys, and RenderNamedChild captures up to three
 * bindings by key. OnRenderAfter then writes each captured binding path as a class value, followed
 * by the script. In the other mode, OnRenderBefore renders scoped hashes under a scope built from
 * Order, and VisitChildren writes a header holding one or two option forms driven by the select
 * binding's path. The captured bindings live in instance fields, so RenderNamedChild has to run
 * before OnRenderAfter for their paths to be emitted.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Text;
using QuanoTec.Design;

namespace AndroidWriting
{
    /// <summary>
    /// 分页控件
    /// </summary>
    internal class PageDesigner : Widgets.FlexModel
    {
        /// <summary>
        /// Constant identity of the widget type: a numeric id here, with the internal name and
        /// display caption below.
        /// </summary>
        internal const int PageDesignerTypeId = 297;

        internal const string PageDesignerName = "spageDesigner";

        internal const string PageDesignerCaption = "分页";

        /// <summary>
        /// Script saved and loaded under the bvva key and written by OnRenderAfter in secondary
        /// mode only; it starts as ResourceKeys.ahpr().
        /// </summary>
        internal string PageChangedScript = Core2.ResourceKeys.ahpr();
        /// <summary>
        /// These three bindings are filled only by RenderNamedChild and stay null until a matching
        /// key arrives; OnRenderAfter skips any binding that is null or has an empty path.
        /// </summary>
        private Core.BindingEntry currentPageBinding;
        private Core.BindingEntry pageSizeBinding;
        private Core.BindingEntry totalBinding;

        internal override void SaveBindingsJson(JObject json, Core.PreCompileWrapper wrapper)
        {
            // Base bindings go first, then the script under bvva; LoadBindingsJson reads the same
            // key, so the two keys must change together.
            base.SaveBindingsJson(json, wrapper);
            Core.JsonHelper2.AddString(wrapper, PageChangedScript, json, Core2.ResourceKeys.bvva());
        }

        internal override void LoadBindingsJson(JObject json, Core.PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
            // The loaded value replaces the field default as returned, with no fallback, unlike
            // the id and name fallbacks in the tab designers.
            PageChangedScript = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bvva());
        }

        internal override List<string> GetClassList()
        {
            // Starts from the base class list and appends exactly one more class, chosen by mode.
            List<string> classes = base.GetClassList();
            if (IsKindSecondary())
            {
                classes.Add(Core2.ResourceKeys.avui());
            }
            else
            {
                classes.Add(Core2.ResourceKeys.bvvb());
            }
            return classes;
        }

        internal override string GetTagName()
        {
            // Only secondary mode replaces the tag; the other mode keeps the base tag name.
            if (IsKindSecondary())
            {
                return Core2.ResourceKeys.avdt();
            }
            return base.GetTagName();
        }

        internal override void RenderTo(App.Codegen.HtmlPageWriter writer)
        {
            base.RenderTo(writer);
        }

        internal override void OnRenderAfter(App.Codegen.HtmlPageWriter writer)
        {
            base.OnRenderAfter(writer);
            // Nothing beyond the base output is written outside secondary mode.
            if (IsKindSecondary())
            {
                // Each binding is checked for null and empty path before its path is written.
                // Example: if only the current-page binding was captured, with a non-empty path,
                // one class value is written under aqfy and the other two checks fall through.
                if (GetCurrentPageBinding() != null && !string.IsNullOrEmpty(GetCurrentPageBinding().GetPath()))
                {
                    writer.CurrentWriter().WriteClassValue(Core2.ResourceKeys.aqfy(), GetCurrentPageBinding().GetPath());
                }
                if (GetPageSizeBinding() != null && !string.IsNullOrEmpty(GetPageSizeBinding().GetPath()))
                {
                    writer.CurrentWriter().WriteClassValue(Core2.ResourceKeys.aqfz(), GetPageSizeBinding().GetPath());
                }
                if (GetTotalBinding() != null && !string.IsNullOrEmpty(GetTotalBinding().GetPath()))
                {
                    writer.CurrentWriter().WriteClassValue(Core2.ResourceKeys.bvvc(), GetTotalBinding().GetPath());
                }
                // The script is written on every secondary render, even when none of the three
                // bindings was captured.
                WriteScript(writer, Core2.ResourceKeys.brai(), PageChangedScript);
            }
        }

        /// <summary>
        /// Private accessors for the captured bindings; OnRenderAfter reads them only through these
        /// getters.
        /// </summary>
        private Core.BindingEntry GetCurrentPageBinding()
        {
            return currentPageBinding;
        }

        private void SetCurrentPageBinding(Core.BindingEntry binding)
        {
            currentPageBinding = binding;
        }

        private Core.BindingEntry GetPageSizeBinding()
        {
            return pageSizeBinding;
        }

        private void SetPageSizeBinding(Core.BindingEntry binding)
        {
            pageSizeBinding = binding;
        }

        private Core.BindingEntry GetTotalBinding()
        {
            return totalBinding;
        }

        private void SetTotalBinding(Core.BindingEntry binding)
        {
            totalBinding = binding;
        }

        /// <summary>
        /// Writes nothing; it only records the binding whose key matches one of three keys. Keys
        /// are compared with ==, which is ordinal string equality. An unknown key is ignored, and a
        /// repeated key replaces the earlier binding.
        /// </summary>
        internal override void RenderNamedChild(App.Codegen.HtmlPageWriter writer, string key, Core.BindingEntry binding)
        {
            if (key == Core2.ResourceKeys.aqfy())
            {
                SetCurrentPageBinding(binding);
                // The early return skips the remaining comparisons once a key has matched.
                return;
            }
            if (key == Core2.ResourceKeys.aqfz())
            {
                SetPageSizeBinding(binding);
                return;
            }
            if (key == Core2.ResourceKeys.akmq())
            {
                SetTotalBinding(binding);
            }
        }

        internal override void OnRenderBefore(App.Codegen.HtmlPageWriter writer)
        {
            // Secondary mode keeps base behaviour; the other mode replaces it entirely and does
            // not call base.
            if (IsKindSecondary())
            {
                base.OnRenderBefore(writer);
                return;
            }
            // Scope is the bjta prefix followed by Order, e.g. Order 3 gives the prefix then "3",
            // so pagers with different Order values get distinct scopes.
            string scope = string.Concat(Core2.ResourceKeys.bjta(), Order.ToString());
            Core.BindingEntry binding = writer.FindBinding(this, Core2.ResourceKeys.aqcl());
            // RenderScopedHashes takes the index by ref, starting at zero; the value it leaves is
            // not used afterwards.
            int index = 0;
            writer.RenderScopedHashes(this, scope, binding, null, ref index);
        }

        internal override void VisitChildren(App.Codegen.HtmlPageWriter writer, string scope, Core.BindingEntry binding, Dictionary<string, object> values, int depth)
        {
            // In the non-secondary mode this writes the pager's header markup instead of visiting
            // children through base.
            if (IsKindSecondary())
            {
                base.VisitChildren(writer, scope, binding, values, depth);
                return;
            }
            // Each of the four bindings is dereferenced below without a null check, so FindBinding
            // has to return an entry for every one of these keys.
            Core.BindingEntry classBinding = writer.FindBinding(this, Core2.ResourceKeys.aqfv());
            Core.BindingEntry selectBinding = writer.FindBinding(this, Core2.ResourceKeys.aqfs());
            Core.BindingEntry textBinding = writer.FindBinding(this, Core2.ResourceKeys.aqcq());
            Core.BindingEntry actionBinding = writer.FindBinding(this, Core2.ResourceKeys.aqcr());
            // Class, text and action are each resolved from their binding's path, converter and
            // fallback, with ahpr as the extra argument and both flags false.
            string classText = writer.ResolveTargetText(classBinding.GetPath(), classBinding.GetConverterName(), classBinding.GetFallbackValue(), Core2.ResourceKeys.ahpr(), false, false);
            string text = writer.ResolveTargetText(textBinding.GetPath(), textBinding.GetConverterName(), textBinding.GetFallbackValue(), Core2.ResourceKeys.ahpr(), false, false);
            string action = writer.ResolveTargetText(actionBinding.GetPath(), actionBinding.GetConverterName(), actionBinding.GetFallbackValue(), Core2.ResourceKeys.ahpr(), false, false);
            // The select binding is resolved the same way, but its result is not kept; only its
            // path drives the branch below.
            writer.ResolveTargetText(selectBinding.GetPath(), selectBinding.GetConverterName(), selectBinding.GetFallbackValue(), Core2.ResourceKeys.ahpr(), false, false);
            writer.CurrentWriter().WriteHeaderOpen();
            // One class value is formed by joining the bvvd prefix, the resolved class text and
            // the aiym suffix.
            writer.CurrentWriter().WriteClassAttribute(new string[] { string.Concat(Core2.ResourceKeys.bvvd(), classText, Core2.ResourceKeys.aiym()) });
            writer.CurrentWriter().WriteIndent();
            // Option forms are written only when the select path is non-empty and contains at
            // least one dot.
            if (!string.IsNullOrEmpty(selectBinding.GetPath()))
            {
                // Only the first two segments are used. Example: "Order.Status" passes "Order" and
                // "Status" to IsSpecialValue. "Status" has a single segment and writes no form.
                string[] parts = selectBinding.GetPath().Split('.');
                if (parts.Length > 1)
                {
                    bool isSpecial = writer.IsSpecialValue(parts[0], parts[1]);
                    if (isSpecial)
                    {
                        // Special form: class bvve, the resolved action as handler, and the
                        // resolved text as content.
                        writer.CurrentWriter().WriteFormOpen();
                        writer.CurrentWriter().WriteClassAttribute(new string[] { Core2.ResourceKeys.bvve() });
                        writer.CurrentWriter().WriteHandlerValue(action);
                        writer.CurrentWriter().WriteIndent();
                        writer.CurrentWriter().WriteString(text);
                        writer.CurrentWriter().WriteFormClose();
                    }
                    // Default form with the fixed aizb handler. It is written when the value is
                    // not special or when the writer forces a default option, so both forms can
                    // appear together.
                    if (writer.ForceDefaultOption() || !isSpecial)
                    {
                        writer.CurrentWriter().WriteFormOpen();
                        writer.CurrentWriter().WriteClassAttribute(new string[] { Core2.ResourceKeys.bvvf() });
                        writer.CurrentWriter().WriteHandlerValue(Core2.ResourceKeys.aizb());
                        writer.CurrentWriter().WriteIndent();
                        writer.CurrentWriter().WriteString(text);
                        writer.CurrentWriter().WriteFormClose();
                    }
                    // Called once after the forms, and only within the dotted-path branch.
                    writer.AfterOptionWritten();
                }
            }
            // The header is closed on every non-secondary path, even when no form was written.
            writer.CurrentWriter().WriteHeaderClose();
        }

        internal static PageDesigner FindInstance()
        {
            // The as cast yields null if the registry returns something other than a PageDesigner.
            return Core.ModelRegistry2.Instance.CreateModelFor(Core2.ResourceKeys.babg()) as PageDesigner;
        }
    }
}
