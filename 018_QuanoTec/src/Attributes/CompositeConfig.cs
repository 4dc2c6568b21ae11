using Core;
using Newtonsoft.Json.Linq;
using ResourceKeys = Core2.ResourceKeys;

namespace Attributes
{
    /// <summary>
    /// Layout of a design model (BaseDesignModel.Layout): the horizontal settings in Primary and the
    /// vertical ones in Secondary. Each is saved as its own object; on load the values are read into
    /// the instances already set, so a model keeps its own settings types.
    /// </summary>
    internal class CompositeConfig : QuanoTec.Design.BaseAttr
    {
        internal DefaultAttrB Primary = new DefaultAttrB();

        internal DefaultAttrA Secondary = new DefaultAttrA();

        internal override void SaveBindingsJson(JObject json, PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            JsonHelper2.AddAttr(wrapper, Primary, json, ResourceKeys.LayoutHorizontalKey());
            JsonHelper2.AddAttr(wrapper, Secondary, json, ResourceKeys.LayoutVerticalKey());
        }

        internal override void LoadBindingsJson(JObject json, PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
            Primary?.LoadNestedBindings(wrapper, json, ResourceKeys.LayoutHorizontalKey());
            Secondary?.LoadNestedBindings(wrapper, json, ResourceKeys.LayoutVerticalKey());
        }
    }
}
