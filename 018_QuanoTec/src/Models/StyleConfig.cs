using Core;
using Newtonsoft.Json.Linq;
using ResourceKeys = Core2.ResourceKeys;

namespace Models
{
    /// <summary>
    /// Horizontal layout of a translation page (TranslationPage sets it as its layout): level,
    /// weight and gap.
    /// </summary>
    internal class StyleConfig : Attributes.DefaultAttrB
    {
        public int Level;

        public int Weight;

        public int Gap;

        public FrameSpec Edge = new FrameSpec();

        public ContentSpec Footer = new ContentSpec();

        internal override void WriteToJson(JObject json, PreCompileWrapper wrapper)
        {
            base.WriteToJson(json, wrapper);
            JsonHelper2.AddInt(wrapper, Level, json, ResourceKeys.StyleLevelKey());
            JsonHelper2.AddInt(wrapper, Weight, json, ResourceKeys.StyleWeightKey());
            JsonHelper2.AddInt(wrapper, Gap, json, ResourceKeys.StyleGapKey());
            JsonHelper2.AddAttr(wrapper, Edge, json, ResourceKeys.StyleEdgeKey());
            JsonHelper2.AddAttr(wrapper, Footer, json, ResourceKeys.StyleFooterKey());
        }

        internal override void ReadFromJson(JObject json, PreCompileWrapper wrapper)
        {
            base.ReadFromJson(json, wrapper);
            Level = JsonHelper2.GetInt(wrapper, json, ResourceKeys.StyleLevelKey());
            Weight = JsonHelper2.GetInt(wrapper, json, ResourceKeys.StyleWeightKey());
            Gap = JsonHelper2.GetInt(wrapper, json, ResourceKeys.StyleGapKey());
            Edge = JsonHelper2.GetAttrOrNew<FrameSpec>(wrapper, json, ResourceKeys.StyleEdgeKey());
            Footer = JsonHelper2.GetAttrOrNew<ContentSpec>(wrapper, json, ResourceKeys.StyleFooterKey());
        }
    }
}
