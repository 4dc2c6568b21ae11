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

        internal override void WriteToJson(JObject json, PreCompileWrapper wrapper)
        {
            base.WriteToJson(json, wrapper);
            JsonHelper2.AddInt(wrapper, Level, json, ResourceKeys.StyleLevelKey());
            JsonHelper2.AddInt(wrapper, Weight, json, ResourceKeys.StyleWeightKey());
            JsonHelper2.AddInt(wrapper, Gap, json, ResourceKeys.StyleGapKey());
        }

        internal override void ReadFromJson(JObject json, PreCompileWrapper wrapper)
        {
            base.ReadFromJson(json, wrapper);
            Level = JsonHelper2.GetInt(wrapper, json, ResourceKeys.StyleLevelKey());
            Weight = JsonHelper2.GetInt(wrapper, json, ResourceKeys.StyleWeightKey());
            Gap = JsonHelper2.GetInt(wrapper, json, ResourceKeys.StyleGapKey());
        }
    }
}
