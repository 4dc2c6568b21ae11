/*
 * Describes a tooltip element: a bound-input model that also carries tooltip text, stores it under
 * the text key after the base fields, and renders it as a title attribute on a tooltip tag.
 * TableCellDesigner builds one directly around a header caption, and Instance asks the model
 * registry for the tooltip style.
 */
using Newtonsoft.Json.Linq;
using QuanoTec.Design;
using Core;
using Core2;
using App.Codegen;
using AndroidWriting;
namespace App.Scripting
{
    /// <summary>
    /// 文字提示
    /// </summary>
    internal class TooltipDesigner : BoundInputDesigner
    {
        internal const string TooltipLabel = "文字提示";

        #region ============序列化===============
        internal override void SaveBindingsJson(JObject jObject, PreCompileWrapper context)
        {
            base.SaveBindingsJson(jObject, context);
            JsonHelper2.AddString(context, TooltipText, jObject, ResourceKeys.Text());
        }
        internal override void LoadBindingsJson(JObject jObject, PreCompileWrapper context)
        {
            base.LoadBindingsJson(jObject, context);
            TooltipText = JsonHelper2.GetString(context, jObject, ResourceKeys.Text());
        }
        #endregion


        #region=============重载===============

        internal override string GetTagName()
        {
            return ResourceKeys.TooltipTag();
        }
        internal override void OnRenderAfter(HtmlPageWriter writer)
        {
            base.OnRenderAfter(writer);
            // Skipped when empty, so an untouched tooltip adds no title.
            if (!string.IsNullOrEmpty(TooltipText))
            {
                writer.CurrentWriter().WriteQuotedAttribute(ResourceKeys.TitleAttribute(), TooltipText, true);
            }
        }

        /// <summary>
        /// The as-cast yields null if the registry returns a model of another type for this style.
        /// </summary>
        internal static TooltipDesigner Instance()
        {
            return ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.tooltipDesigner) as TooltipDesigner;
        }
        #endregion

        internal string TooltipText = string.Empty;
    }
}
