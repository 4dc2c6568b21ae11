/*
 * Models a multi-line text box whose tag and source tag come from resource keys. Its column and
 * row counts are stored in JSON and rendered as the cols and rows attributes. Load replaces the
 * defaults of 50 and 7 with the values read for those keys.
 */
using Newtonsoft.Json.Linq;
using Core;
using Core2;
using App.Codegen;
using CodeGen.Pages;
namespace PageGeneration
{
    /// <summary>
    /// 多行文本框
    /// </summary>
    internal class TextareaDesigner : ControlDesignModel
    {
        internal const int TextareaDesignerCode = 201;
        internal const string TextareaDesignerKey = "textareaDesigner";
        internal const string TextareaLabel = "多行文本";

        #region ============序列化===============
        internal override void SaveBindingsJson(JObject jObject, PreCompileWrapper context)
        {
            base.SaveBindingsJson(jObject, context);
            JsonHelper2.AddInt(context, Width, jObject, ResourceKeys.Cols());
            JsonHelper2.AddInt(context, Height, jObject, ResourceKeys.Rows());
        }
        internal override void LoadBindingsJson(JObject jObject, PreCompileWrapper context)
        {
            base.LoadBindingsJson(jObject, context);
            Width = JsonHelper2.GetInt(context, jObject, ResourceKeys.Cols());
            Height = JsonHelper2.GetInt(context, jObject, ResourceKeys.Rows());
        }
        #endregion

        internal override string GetSourceTag()
        {
            return ResourceKeys.TextareaSourceTag();
        }
        internal override void OnRenderAfter(HtmlPageWriter writer)
        {
            base.OnRenderAfter(writer);
            // Both attributes are written unconditionally, with no empty check, so a model that
            // was never loaded renders cols 50 and rows 7.
            writer.CurrentWriter().WriteQuotedAttribute(ResourceKeys.Cols(), Width.ToString(), true);
            writer.CurrentWriter().WriteQuotedAttribute(ResourceKeys.Rows(), Height.ToString(), true);
        }
        internal override string GetTagName()
        {
            return ResourceKeys.TextareaTag();
        }
        /// <summary>
        /// Creates the model through the registry by name; the as-cast gives null if a different
        /// type is registered.
        /// </summary>
        internal static TextareaDesigner Instance()
        {
            return ModelRegistry2.Instance.CreateModelFor(ResourceKeys.TextareaDesignerName()) as TextareaDesigner;
        }

        //设置行列数
        internal int Width = 50;
        internal int Height = 7;
    }
}
