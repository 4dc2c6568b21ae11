/*
 * Adds two bindable string properties, a bound value and a bound source, to a flex model. Both are
 * read from and written to the model's JSON under their resource keys. After the base attributes
 * are rendered, each is emitted as a quoted HTML attribute when it is non-empty. Load and save
 * each handle these fields first and then defer to the base class.
 */
using Newtonsoft.Json.Linq;
using Core;
using Core2;
using App.Codegen;
using Widgets;
namespace AndroidWriting
{
    internal class BoundInputDesigner : FlexModel
    {
        #region ============序列化===============
        internal override void LoadBindingsJson(JObject jObject, PreCompileWrapper context)
        {
            BoundValue = JsonHelper2.GetString(context, jObject, ResourceKeys.BoundValueKey());
            BoundSource = JsonHelper2.GetString(context, jObject, ResourceKeys.BoundSourceKey());
            base.LoadBindingsJson(jObject, context);
        }
        internal override void SaveBindingsJson(JObject jObject, PreCompileWrapper context)
        {
            JsonHelper2.AddString(context, BoundSource, jObject, ResourceKeys.BoundSourceKey());
            JsonHelper2.AddString(context, BoundValue, jObject, ResourceKeys.BoundValueKey());
            base.SaveBindingsJson(jObject, context);
        }
        #endregion

        internal override void OnRenderAfter(HtmlPageWriter writer)
        {
            base.OnRenderAfter(writer);
            // Empty is the default, so a model with nothing bound writes neither attribute.
            if (!string.IsNullOrEmpty(BoundValue))
            {
                writer.CurrentWriter().WriteQuotedAttribute(ResourceKeys.BoundValueKey(), BoundValue, true);
            }
            if (!string.IsNullOrEmpty(BoundSource))
            {
                writer.CurrentWriter().WriteQuotedAttribute(ResourceKeys.BoundSourceKey(), BoundSource, true);
            }
        }

        internal string BoundSource = string.Empty;
        internal string BoundValue = string.Empty;
    }
}
