using Core;
using Newtonsoft.Json.Linq;

namespace Attributes
{
    /// <summary>
    /// Base of the vertical layout settings (BaseDesignModel.GetLayoutVertical). It stores only the
    /// base bindings; subclasses add their fields in WriteToJson and ReadFromJson, which the JSON
    /// helpers reach through SaveBindingsJson and LoadBindingsJson.
    /// </summary>
    internal class DefaultAttrA : QuanoTec.Design.BaseAttr
    {
        internal override void SaveBindingsJson(JObject json, PreCompileWrapper wrapper)
        {
            WriteToJson(json, wrapper);
        }

        internal override void LoadBindingsJson(JObject json, PreCompileWrapper wrapper)
        {
            ReadFromJson(json, wrapper);
        }

        internal virtual void WriteToJson(JObject json, PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
        }

        internal virtual void ReadFromJson(JObject json, PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
        }
    }

    /// <summary>
    /// Base of the horizontal layout settings (BaseDesignModel.GetLayoutHorizontal). Saved and
    /// loaded the same way as DefaultAttrA.
    /// </summary>
    internal class DefaultAttrB : QuanoTec.Design.BaseAttr
    {
        internal override void SaveBindingsJson(JObject json, PreCompileWrapper wrapper)
        {
            WriteToJson(json, wrapper);
        }

        internal override void LoadBindingsJson(JObject json, PreCompileWrapper wrapper)
        {
            ReadFromJson(json, wrapper);
        }

        internal virtual void WriteToJson(JObject json, PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
        }

        internal virtual void ReadFromJson(JObject json, PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
        }
    }
}
