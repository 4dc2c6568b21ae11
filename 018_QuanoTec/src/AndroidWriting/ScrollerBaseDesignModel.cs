/*
 * A shared parent for the scroller models. Each override only forwards to FlexModel, so this class
 * adds no settings, JSON keys or output of its own.
 */
using Newtonsoft.Json.Linq;
using Core;
using App.Codegen;

namespace AndroidWriting
{
    class ScrollerBaseDesignModel : Widgets.FlexModel
    {
        public ScrollerBaseDesignModel()
        {
        }
        internal override void LoadBindingsJson(JObject jarr, PreCompileWrapper pro)
        {
            base.LoadBindingsJson(jarr, pro);
        }
        internal override void SaveBindingsJson(JObject jarr, PreCompileWrapper pro)
        {
            base.SaveBindingsJson(jarr, pro);
        }
        internal override void OnRenderAfter(HtmlPageWriter writer)
        {
            base.OnRenderAfter(writer);
        }
    }
}
