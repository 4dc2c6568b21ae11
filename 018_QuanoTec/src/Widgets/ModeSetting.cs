using Core;
using Newtonsoft.Json.Linq;
using ResourceKeys = Core2.ResourceKeys;

namespace Widgets
{
    /// <summary>
    /// Link settings of a component (ComponentAttr.StateField): the ResourceOptions values plus the
    /// mode. HtmlPageWriter writes the settings only in mode 2, under the same key a script value
    /// uses to override the mode.
    /// </summary>
    internal class ModeSetting : Models.ResourceOptions
    {
        internal int ModeValue;

        internal override void WriteToJson(JObject c, PreCompileWrapper e)
        {
            base.WriteToJson(c, e);
            JsonHelper2.AddInt(e, ModeValue, c, ResourceKeys.aqbm());
        }

        internal override void ReadFromJson(JObject c, PreCompileWrapper e)
        {
            base.ReadFromJson(c, e);
            ModeValue = JsonHelper2.GetInt(e, c, ResourceKeys.aqbm());
        }
    }
}
